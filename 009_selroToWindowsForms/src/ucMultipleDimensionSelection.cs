/*
 * Splits a cube's dimensions into two ordered collections, available and selected, and mirrors
 * them in two list views. Load builds the available collection from the cube minus any preset
 * selection. Each add, remove and drop handler edits the collections first and then calls
 * UpdateDisplay, which rebuilds both lists from them. Each row's Tag holds its CubeDimension, so
 * handlers map rows back to collection entries. The filter button changes only what the available
 * list shows, never the collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using selroTo;
using selroTo.Api;

namespace selroTo.Windows.Forms
{
    public partial class ucMultipleDimensionSelection : UserControl
    {
        // members
        private Cube m_cCube;
        /// <summary>
        /// Cube dimensions not in the selected collection; Load and the add-all and remove-all
        /// handlers replace this instance.
        /// </summary>
        private MetaCollection<CubeDimension> m_dAvailableDims;
        /// <summary>
        /// Order matters here: drag and drop inserts at a row position, and UpdateDisplay shows
        /// rows in this order.
        /// </summary>
        private MetaCollection<CubeDimension> m_dSelectedDims;

        public ucMultipleDimensionSelection()
        {
            InitializeComponent();
        }

        public Cube cCube
        {
            get { return m_cCube ; }
            set { m_cCube = value; }
        }

        /// <summary>
        /// Setting this before Load keeps that selection. Add-all and remove-all assign new
        /// instances, so a reference read earlier no longer tracks the control.
        /// </summary>
        public MetaCollection<CubeDimension> SelectedDimensions
        {
            get { return m_dSelectedDims; }
            set { m_dSelectedDims = value; }
        }

        private void ucMultipleDimensionSelection_Load(object sender, EventArgs e)
        {
            // Without a cube, Load creates no collections and fills neither list.
            if (m_cCube != null)
            {
                if (m_dSelectedDims == null)
                {
                    // With no preset selection, every cube dimension starts as available.
                    m_dAvailableDims = new MetaCollection<CubeDimension>(m_cCube.Dimensions);
                    m_dSelectedDims = new MetaCollection<CubeDimension>();
                }
                else
                {
                    // Available keeps the cube's order and skips anything already in the preset
                    // selection.
                    m_dAvailableDims = new MetaCollection<CubeDimension>();
                    foreach (CubeDimension d in m_cCube.Dimensions)
                        if (!m_dSelectedDims.Contains(d)) m_dAvailableDims.Add(d);
                }
                UpdateDisplay();
            }
        }

        // filter displayed available dimensions by text and sort order
        private void bnFilter_Click(object sender, EventArgs e)
        {
            // Filters the full available collection each time, so filters don't stack; an empty
            // filter shows every available dimension.
            MetaCollection<CubeDimension> dimList = m_dAvailableDims;
            Cursor.Current = Cursors.WaitCursor;
            lvDimensionList.BeginUpdate();
            lvDimensionList.Items.Clear();
            // Sorting is reset before AddRange so the items arrive in collection order. Index 0
            // ("As Entered") or no choice leaves them that way.
            lvDimensionList.Sorting = SortOrder.None;
            lvDimensionList.Items.AddRange(FilterDimensionList(dimList, txtFilter.Text));

            if (cbOrder.SelectedIndex == 1)
            {
                lvDimensionList.Sorting = SortOrder.Ascending;
                lvDimensionList.Sort();
            }
            if (cbOrder.SelectedIndex == 2)
            {
                lvDimensionList.Sorting = SortOrder.Descending;
                lvDimensionList.Sort();
            }
            
            Cursor.Current = Cursors.Default;
            lvDimensionList.EndUpdate();
        }

        // move selected dimensions from available list to selected list
        private void bnAddSelected_Click(object sender, EventArgs e)
        {
            // Moved dimensions are appended to the end of the selected collection.
            foreach (ListViewItem lvDim in lvDimensionList.SelectedItems)
                if (lvDim.Tag != null)
                {
                    m_dAvailableDims.Remove((CubeDimension)lvDim.Tag);
                    m_dSelectedDims.Add((CubeDimension)lvDim.Tag);
                }
            // UpdateDisplay rebuilds the available list from the collection, which also drops any
            // filter or sort that was shown.
            UpdateDisplay();
        }

        // move all dimensions from available list to selected list
        private void bnAddAll_Click(object sender, EventArgs e)
        {
            // Rebuilt from the cube's order, so any earlier order of the selected collection is
            // lost.
            m_dSelectedDims = new MetaCollection<CubeDimension>(m_cCube.Dimensions);
            m_dAvailableDims = new MetaCollection<CubeDimension>();
            UpdateDisplay();
        }

        // remove selected dimension from selected list
        private void bnRemoveSelected_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvDim in lvSelectedDimensions.SelectedItems)
                if (lvDim.Tag != null)
                {
                    m_dAvailableDims.Add((CubeDimension)lvDim.Tag);
                    m_dSelectedDims.Remove((CubeDimension)lvDim.Tag);
                }
            UpdateDisplay();
        }

        // remove all dimensions from selected list
        private void bnRemoveAll_Click(object sender, EventArgs e)
        {
            // Everything returns to available in the cube's order.
            m_dAvailableDims = new MetaCollection<CubeDimension>(m_cCube.Dimensions);
            m_dSelectedDims = new MetaCollection<CubeDimension>();
            UpdateDisplay();
        }

        // select all
        private void bnSelectAll_Click(object sender, EventArgs e)
        {
            lvSelectedDimensions.BeginUpdate();
            for (int i = 0; i < lvSelectedDimensions.Items.Count; i++)
                lvSelectedDimensions.Items[i].Selected = true;
            lvSelectedDimensions.EndUpdate();
        }

        // unsdelect all
        private void bnUnselect_Click(object sender, EventArgs e)
        {
            // Clears only the highlight; the items stay in the list.
            lvSelectedDimensions.SelectedItems.Clear();
        }

        // invert selection
        private void bnInvert_Click(object sender, EventArgs e)
        {
            lvSelectedDimensions.BeginUpdate();
            for (int i = 0; i < lvSelectedDimensions.Items.Count; i++)
                lvSelectedDimensions.Items[i].Selected = !lvSelectedDimensions.Items[i].Selected;
            lvSelectedDimensions.EndUpdate();
        }

        #region Drag & Drop Item Order functions

        /// <summary>
        /// Drags a clone of the item; the drop handler reads the dimension from the clone's Tag.
        /// </summary>
        private void lvMemberList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ((ListView)sender).DoDragDrop(((ListViewItem)e.Item).Clone(), DragDropEffects.Move);
        }

        /// <summary>
        /// Only ListViewItem data is accepted as a drop.
        /// </summary>
        private void lvSelectedDimensions_DragEnter(object sender, DragEventArgs e)
        {
            // check if desired object type is available
            if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem"))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void lvSelectedDimensions_DragDrop(object sender, DragEventArgs e)
        {
            // dragging to this list raises event - adding dragged dimension to list of dimensions
            if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem"))
            {
                // Drop coordinates are in screen space and must be converted before GetItemAt can
                // find the row under the cursor.
                Point cp  = ((ListView)sender).PointToClient(new Point(e.X, e.Y));
                ListViewItem moveListItem = (ListViewItem) e.Data.GetData("System.Windows.Forms.ListViewItem");
                ListViewItem dropTargetItem = ((ListView)sender).GetItemAt(cp.X, cp.Y);
                // Keys the item by dimension Id so ContainsKey detects a dimension already
                // selected. Such a drop changes nothing, so it also can't reorder the item.
                moveListItem.Name = ((Dimension) moveListItem.Tag).Id;
                if (!lvSelectedDimensions.Items.ContainsKey(moveListItem.Name))
                {  
                    // Row index equals collection index after UpdateDisplay. Example: with
                    // [A,B,C], dropping X on B (index 1) gives [A,X,B,C]. A drop below the last
                    // row appends instead.
                    if (dropTargetItem != null)
                        m_dSelectedDims.Insert(dropTargetItem.Index, (CubeDimension) moveListItem.Tag);
                    else
                        m_dSelectedDims.Add((CubeDimension)moveListItem.Tag);
                    m_dAvailableDims.Remove((CubeDimension)moveListItem.Tag);
                }
                UpdateDisplay();
            }
        }
         
        #endregion

        // filter dimension list by text
        private ListViewItem[] FilterDimensionList(MetaCollection<CubeDimension> dimList, string strTextFilter)
        {
            // Case-insensitive substring match. Filter "reg" matches "Region" and "Sub-Region"; an
            // empty filter matches all, because IndexOf("") is 0.
            ArrayList lvItems = new ArrayList();
            foreach (CubeDimension d in dimList)
                if (d.Name.ToLower().IndexOf(strTextFilter.ToLower()) != -1)
                {
                    ListViewItem lvi = new ListViewItem(d.Name);
                    lvi.Tag = d;
                    lvItems.Add(lvi);
                }
            return (ListViewItem[])lvItems.ToArray(typeof(ListViewItem));
        }

        // refresh lists of available and selected dimensions
        private void UpdateDisplay()
        {
            // available list
            int i;
            lvDimensionList.BeginUpdate();
            lvDimensionList.Items.Clear();
            // Row i is built from collection item i, which the drop handler's index-based Insert
            // relies on.
            ListViewItem[] lvItems = new ListViewItem[m_dAvailableDims.Count];
            for (i = 0; i < lvItems.Length; i++)
            {
                ListViewItem lvi = new ListViewItem(m_dAvailableDims[i].Name);
                lvi.Tag = m_dAvailableDims[i];
                lvItems[i] = lvi;
            }
            lvDimensionList.Items.AddRange(lvItems);
            lvDimensionList.EndUpdate();
            // selection list
            lvSelectedDimensions.BeginUpdate();
            lvSelectedDimensions.Items.Clear();
            ListViewItem[] lvSelItems = new ListViewItem[m_dSelectedDims.Count];
            for (i = 0; i < lvSelItems.Length; i++)
            {
                ListViewItem lvi = new ListViewItem(m_dSelectedDims[i].Name);
                lvi.Tag = m_dSelectedDims[i];
                lvSelItems[i] = lvi;
            }
            lvSelectedDimensions.Items.AddRange(lvSelItems);
            lvSelectedDimensions.EndUpdate();
        }

    }
}
