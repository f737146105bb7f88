using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using selroTo.Api;
using selroTo.Excel.garroRen;
using selroTo.ReportingObjects;

namespace selroTo.Windows.Forms
{
    /// <summary>A user control that can be used to set the Row, Columns and Pages in a Slice.
    /// </summary>
    public partial class ucSliceDimMemberSetup : UserControl
    {
        /// <summary>
        /// These fields belong to each instance, so every control keeps its own pivot, click
        /// position and button flag.
        /// </summary>
        private Pivot m_pPivot;
        private int m_iXCoord;
        private int m_iYCoord;
        private bool m_bShowPivotButtons;

        /// <summary>The constructor when no Slice is passed across.
        /// </summary>
        public ucSliceDimMemberSetup()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A getter and setter for the public property pPivot which when set to an existing reportSlice will display the Slice structure in user control.
        /// </summary>
        public Pivot pPivot
        {
            get { return m_pPivot; }
            // A null value is ignored and the previous pivot is kept. The control edits a clone,
            // and the getter hands back that same clone rather than a fresh copy.
            set { if (value != null) m_pPivot = (Pivot)value.Clone(); }
        }
      

        /// <summary>
        /// A setter for the boolean value that determines whether to display the buttons for changing the row and column structure of the pivot view
        /// </summary>
        public bool ShowPivotButtons
        {
            set { m_bShowPivotButtons = value; }
        }

        /// <summary>
        /// Upon control load set the reporting dimensions of the list view boxes to be their respective dimension type.
        /// </summary>
        private void ucSliceDimMemberSetup_Load(object sender, System.EventArgs e)
        {
            // These tags must be set before any drop or Options click, because the drop handler
            // and the Options handler cast Tag to ReportDimensionType.
            lvPage.Tag = ReportDimensionType.Page;
            lvColumn.Tag = ReportDimensionType.Column;
            lvRow.Tag = ReportDimensionType.Row;
            bnColumnOptions.Tag = ReportDimensionType.Column;
            bnRowOptions.Tag = ReportDimensionType.Row;
        }

        /// <summary>
        /// For each selection allow a drop down menu to be viewed which allows modification of the dimension members.
        /// </summary>
        private void cmsMemberOptions_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ReportDimension reportDimension;
            reportDimension = RDimSelected();
            if (reportDimension != null)
            {
                int maxLevel = ((Dimension)reportDimension.Dimension).MaxLevel;
                // Cleared on every opening so that levels from a previously selected dimension do
                // not pile up.
                membersAtLevelToolStripMenuItem.DropDownItems.Clear();
                // Levels run from 0 to MaxLevel inclusive, so a MaxLevel of 3 gives the four items
                // "0" to "3".
                for (int i = 0; i <= maxLevel; i++)
                {
                    ToolStripDropDownItem tsmi;
                    tsmi = new ToolStripMenuItem();
                    tsmi.Text = i.ToString();
                    // The item carries its dimension, so the click handler does not need to read
                    // the selection again.
                    tsmi.Tag = reportDimension;
                    membersAtLevelToolStripMenuItem.DropDownItems.Add(tsmi);
                }
            }
        }
        /// <summary>
        /// When invoked allows the user to include all dimension members from the drop down menu.
        /// </summary>
        private void allMembersToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ReportDimension reportDimension;
            reportDimension = RDimSelected();
            if (reportDimension != null)
            {
                reportDimension.Filter.DimensionFilterType = DimensionFilterType.All;
                RefreshPivotDisplay();
            }
        }
        /// <summary>
        /// When invoked allows the user to select member options of "Detail members".
        /// </summary>
        private void onlyDetailMembersToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ReportDimension reportDimension;
            reportDimension = RDimSelected();
            if (reportDimension != null)
            {
                reportDimension.Filter.DimensionFilterType = DimensionFilterType.Detailed;
                RefreshPivotDisplay();
            }
        }
        /// <summary>
        /// When invoked allows the user to select member options of "Aggregate members".
        /// </summary>
        private void onlyAggregateMembersToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ReportDimension reportDimension;
            reportDimension = RDimSelected();
            if (reportDimension != null)
            {
                reportDimension.Filter.DimensionFilterType = DimensionFilterType.Aggregate;
                RefreshPivotDisplay();
            }
        }
        /// <summary>
        /// API (drop down) filter: Dimension members - (All members; Only detail members; Only aggregate members, Members at level (x); classified subset; Children of specific member; specific list of members)
        /// </summary>
        private void membersAtLevelToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ((ReportDimension)e.ClickedItem.Tag).Filter = new CubeDimensionFilter(Convert.ToInt32(e.ClickedItem.Text));
            // The level comes from parsing the item text, so the text must stay a plain integer.
            RefreshPivotDisplay();
        }

        /// <summary>
        /// When invoked allows the user to select to select named subset of the selected dimension.
        /// </summary>
        private void namedSubsetToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ReportDimension reportDimension;
            reportDimension = RDimSelected();
            if (reportDimension != null)
            {
                fmOLAPSubset subsetForm = new fmOLAPSubset(reportDimension.Dimension);
                if (subsetForm.ShowDialog() == DialogResult.OK)
                {
                    reportDimension.Filter = new CubeDimensionFilter((CubeSubset)(object)subsetForm.SelectedSubset);
                    RefreshPivotDisplay();
                }
            }
        }

        /// <summary>
        /// When invoked allows the user to select a specific member to display in the view (using the fmOLAPMember form wrapper).
        /// </summary>
        private void childrenOfSpecificMemberToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ReportDimension reportDimension;
            reportDimension = RDimSelected();
            if (reportDimension != null)
            {
                fmOLAPMember memberForm = new fmOLAPMember(reportDimension.Dimension);
                if (memberForm.ShowDialog() == DialogResult.OK)
                {
                    reportDimension.Filter = new CubeDimensionFilter((CubeMember)(object)memberForm.SelectedMember);
                    RefreshPivotDisplay();
                }
            }
        }

        /// <summary>
        /// When invoked allows the user to select a specific list of members to display in the view (using the fmMultipleMembers form wrapper).
        /// </summary>
        private void aSpecificListOfMembersToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ReportDimension reportDimension;
            reportDimension = RDimSelected();
            if (reportDimension != null)
            { 
                fmMultipleMembers frmMultiMember;
                // Any members already chosen are passed in to pre-select them in the dialog.
                if (reportDimension.Members.Count > 0)
                {
                    Member[] members = new Member[reportDimension.Members.Count];
                    ulong i = 0;
                    foreach (Member member in reportDimension.Members)
                    {
                        members[i] = member;
                        i++;
                    }
                    frmMultiMember = new fmMultipleMembers(reportDimension.Dimension, members);
                }
                else
                {
                    frmMultiMember = new fmMultipleMembers(reportDimension.Dimension);
                }
                if (frmMultiMember.ShowDialog() == DialogResult.OK)
                {
                    // The filter type is switched to a named set first, and then the member list
                    // is replaced as a whole.
                    reportDimension.Filter.DimensionFilterType = DimensionFilterType.Specific;
                    System.Collections.Generic.List<CubeMember> l = new System.Collections.Generic.List<CubeMember>(frmMultiMember.SelectedMembers.Length);
                    foreach(Member m in frmMultiMember.SelectedMembers)
                    {
                        CubeMember cm = (CubeMember)m;
                        l.Add(cm);
                    }
                    reportDimension.Members = l;
                    RefreshPivotDisplay();
                }
            }
        }

        /// <summary>
        /// If the user selects to "Double-click" the page dimension member list then get the active OLAPMember and allow this selection to be selected.
        /// </summary>
        private void lvPage_DoubleClick(object sender, System.EventArgs e)
        {
            ReportDimension reportDimension = (ReportDimension)lvPage.SelectedItems[0].Tag;
            fmOLAPMember memberForm = new fmOLAPMember(reportDimension.Dimension);
            if (memberForm.ShowDialog() == DialogResult.OK)
            {
                reportDimension.PageMember = (CubeMember)(object)memberForm.SelectedMember;
                RefreshPivotDisplay();
            }
        }

        /// <summary>
        /// Refresh the Slice display once all relevant selection options are decided.
        /// </summary>
        public void RefreshPivotDisplay()
        {
            Cursor.Current = Cursors.WaitCursor;
            if (m_bShowPivotButtons)
            {
                // The right anchor is taken off while the width changes so the list views keep
                // their size. It is put back afterwards so that later resizing stretches them.
                lvPage.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lvColumn.Anchor = AnchorStyles.Left;
                lvRow.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                // 449 matches the designer width. 373 is used when the Options buttons are hidden.
                this.Width = 449;
                bnRowOptions.Visible = true;
                bnColumnOptions.Visible = true;
                lvPage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                lvColumn.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                lvRow.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            else
            {
                lvPage.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lvColumn.Anchor = AnchorStyles.Left;
                lvRow.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                bnRowOptions.Visible = false;
                bnColumnOptions.Visible = false;
                this.Width = 373;
                lvPage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                lvColumn.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                lvRow.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            lvPage.Items.Clear();
            lvColumn.Items.Clear();
            lvRow.Items.Clear();
            // Column and row items are keyed by iStackedIndex, so two dimensions in the same list
            // with the same index make Hashtable.Add throw.
            Hashtable htRowDims = new Hashtable();
            Hashtable htColDims = new Hashtable();
            ListViewItem lvi;
            foreach (ReportDimension rd in m_pPivot.Dimensions)
            {
                lvi = new ListViewItem(new string[] { rd.Name, ReportDimension.FormatMemberSelection(rd, true) });
                lvi.Tag = rd;
                switch (rd.Position)
                {
                    case ReportDimensionType.Page:
                        lvPage.Items.Add(lvi);
                        break;
                    case ReportDimensionType.Column:
                        htColDims.Add(rd.iStackedIndex, lvi);
                        break;
                    case ReportDimensionType.Row:
                        htRowDims.Add(rd.iStackedIndex, lvi);
                        break;
                    // Any other position is shown as a row and shares the row key space.
                    default:
                        htRowDims.Add(rd.iStackedIndex, lvi);
                        break;
                }
            }
            ArrayList arr = new ArrayList();
            foreach (DictionaryEntry de in htColDims)
            {
                arr.Add(de.Key);
            }
            // Hashtable enumeration order is not defined, so the keys are sorted to list
            // dimensions by stacked index.
            arr.Sort();
            foreach (int iKey in arr)
            {
                lvColumn.Items.Add((ListViewItem)htColDims[iKey]);
            }
            arr.Clear();
            foreach (DictionaryEntry de in htRowDims)
            {
                arr.Add(de.Key);
            }
            arr.Sort();
            foreach (int iKey in arr)
            {
                lvRow.Items.Add((ListViewItem)htRowDims[iKey]);
            }
            Cursor.Current = Cursors.Default;
        }

        #region Private helper methods
        private selroTo.ReportingObjects.ReportDimension RDimSelected()
        {
            ListView lv;
            // SourceControl is the list the menu was opened from. lvPage has no context menu, so
            // page dimensions never reach this method. With no selection this returns null and the
            // menu handlers do nothing.
            lv = (ListView)cmsMemberOptions.SourceControl;
            if (lv != null)
            {
                if (lv.SelectedItems.Count > 0)
                {
                    return (ReportDimension)lv.SelectedItems[0].Tag;
                }
            }
            return null;
        }
        #endregion

        #region Drag items around the lists

        #region mouse down
        private void lv_ItemDrag(object sender, ItemDragEventArgs e)
        {
            System.Windows.Forms.ListView lv = (System.Windows.Forms.ListView)sender;
            // The item travels as a ListViewItem, which is the data format that DragEnter and
            // DragDrop look for.
            lv.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        #endregion

        #region drag enter
        private void lv_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem")) e.Effect = DragDropEffects.Move;
        }
        #endregion

        #region drop
        private void lv_DragDrop(object sender, DragEventArgs e)
        {
            Point point;
            System.Windows.Forms.ListView lvDestination = (System.Windows.Forms.ListView)sender;
            // Drop coordinates arrive in screen space and must be converted to find the item under
            // the pointer.
            point = lvDestination.PointToClient(new Point(e.X, e.Y));
            System.Windows.Forms.ListViewItem movingItem = (System.Windows.Forms.ListViewItem)e.Data.GetData("System.Windows.Forms.ListViewItem");
            System.Windows.Forms.ListViewItem dropItem = lvDestination.GetItemAt(point.X, point.Y);
            ((ReportDimension)movingItem.Tag).Position = (ReportDimensionType)lvDestination.Tag;
            // Lists are told apart by Name, which separates a move between lists from a reorder
            // within one list.
            if (lvDestination.Name != movingItem.ListView.Name)
            {
                if (dropItem != null)
                {
                    ((ReportDimension)movingItem.Tag).iStackedIndex = dropItem.Index + 1;
                    for (int i = dropItem.Index; i < lvDestination.Items.Count; i++)
                    {
                        ((ReportDimension)lvDestination.Items[i].Tag).iStackedIndex = i + 2;
                    }

                }
                else
                {
                    ((ReportDimension)movingItem.Tag).iStackedIndex = lvDestination.Items.Count + 1;
                }

                // The items after the moved one in the source list close the gap. With four items
                // and index 1 moved out, indexes 2 and 3 get 2 and 3.
                for (int i = movingItem.Index + 1; i < movingItem.ListView.Items.Count; i++)
                {
                    ((ReportDimension)movingItem.ListView.Items[i].Tag).iStackedIndex = i;
                }
            }
            else
            {
                // In a reorder, a drop on empty space targets the last position, which is Count
                // rather than Count + 1 because the item is already in the list.
                if (dropItem != null)
                    ((ReportDimension)movingItem.Tag).iStackedIndex = dropItem.Index + 1;
                else
                    ((ReportDimension)movingItem.Tag).iStackedIndex = lvDestination.Items.Count;

                // Moving down: the items between the old and new positions shift up by one. With
                // four items, moving index 0 onto index 2 gives it 3, and indexes 1 and 2 get 1
                // and 2.
                for (int i = movingItem.Index + 1; i < ((ReportDimension)movingItem.Tag).iStackedIndex; i++)
                {
                    ((ReportDimension)lvDestination.Items[i].Tag).iStackedIndex = i;
                }
                // Moving up: the items from the new position to the old one shift down by one.
                // Moving index 3 onto index 1 gives it 2, and indexes 1 and 2 get 3 and 4.
                for (int i = ((ReportDimension)movingItem.Tag).iStackedIndex; i <= movingItem.Index; i++)
                {
                    ((ReportDimension)lvDestination.Items[i - 1].Tag).iStackedIndex = i + 1;
                }
            }
            // The lists are rebuilt from the new positions and indexes. The ListViewItems shown so
            // far are discarded.
            RefreshPivotDisplay();
        }
        #endregion

        /// <summary>
        /// when one of the ListViews is double clicked show the member options context menu.
        /// </summary>
        private void lv_DoubleClick(object sender, EventArgs e)
        {
            // The menu opens at the last mouse-up point recorded for this list.
            cmsMemberOptions.Show((ListView)sender, m_iXCoord, m_iYCoord);
        }

        /// <summary>
        /// when one of the list views is clicked on with the linked context menu, then record location.
        /// </summary>
        private void lv_MouseUp(object sender, MouseEventArgs e)
        {
            m_iXCoord = e.X;
            m_iYCoord = e.Y;
        }

        /// <summary>
        /// Display dialog box for modify Row & Column properties.
        /// </summary>
        private void bnRowColumnOptions_Click(object sender, EventArgs e)
        {
            fmPivotRowColSettings fPivotOptions = new fmPivotRowColSettings(this.pPivot, (ReportDimensionType)((Button)sender).Tag);
            // On OK the pivot returned by the dialog is stored directly, without going through the
            // cloning setter.
            if (fPivotOptions.ShowDialog() == DialogResult.OK) m_pPivot = fPivotOptions.pPivot;
        }
        #endregion
    }
}
