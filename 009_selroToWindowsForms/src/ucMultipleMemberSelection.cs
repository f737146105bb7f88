/*
 * Builds an ordered list of a dimension's members. The embedded member selection control on the
 * left supplies candidates, and the buttons or drag-and-drop copy them into the list view on the
 * right, where each item's Tag holds its Member. Setting dDimension passes the dimension on to the
 * left control, and Load then fills the combo box with the dimension's alias group names after its
 * first entry. The chosen alias group is stored in m_agDisplayGroup, which sets the text of every
 * list item created later and is reapplied to the existing items when the choice changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using selroTo.Api;

namespace selroTo.Windows.Forms
{
    public partial class ucMultipleMemberSelection : UserControl
    {
        public ucMultipleMemberSelection()
        {
            InitializeComponent();
        }

        #region Properties

        Dimension m_dDimension = null;
        /// <summary>
        /// Set this before the control loads: Load fills the alias group combo box only when a
        /// dimension is already present.
        /// </summary>
        public Dimension dDimension
        {
            get { return m_dDimension; }
            set 
            {
                m_dDimension = value;
                ucMemberSelection1.dDimension = m_dDimension;
            }
        }

        /// <summary>
        /// Null means items show member names; otherwise their text comes from MemberToAlias on the
        /// member id. Every method that builds or relabels list items reads this field.
        /// </summary>
        AliasGroup m_agDisplayGroup = null;

        #endregion //Properties

        #region Public Methods

        /// <summary>
        /// Returns the tagged members in list order, so the result reflects any reordering done
        /// with the up and down buttons or by dropping. An empty list gives an empty array.
        /// </summary>
        public Member[] SelectedMembers
        {
            get
            {
                Member[] mmSelectedMembers = new Member[lvSelectedMembers.Items.Count];
                for (int i = 0; i < mmSelectedMembers.Length; i++)
                {
                    mmSelectedMembers[i] = (Member)lvSelectedMembers.Items[i].Tag;
                }
                return mmSelectedMembers;
            }

            // Replaces all current items. Each item's Name is set to the member id, matching the
            // items created by the add buttons.
            set
            {
                lvSelectedMembers.BeginUpdate();
                lvSelectedMembers.Items.Clear();
                ListViewItem lvi;
                foreach (Member m in value)
                {
                    if (m_agDisplayGroup == null) lvi = new ListViewItem(m.Name);
                    else lvi = new ListViewItem(m_agDisplayGroup.MemberToAlias(m.Id));
                    lvi.Tag = m;
                    lvi.Name = m.Id;
                    lvSelectedMembers.Items.Add(lvi);
                }
                lvSelectedMembers.EndUpdate();

            }
        }

        private void ucMultipleMemberSelection_Load(object sender, EventArgs e)
        {
            if (m_dDimension != null)
            {
                foreach (AliasGroup ag in m_dDimension.AliasGroups)
                {
                    cbAliasGroups.Items.Add(ag.Name);
                }
                // Index 0 is the "Use Member Names" entry added in the designer. Setting the index
                // in code does not raise SelectionChangeCommitted, so m_agDisplayGroup is left
                // unchanged.
                cbAliasGroups.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Appends each non-null member selected on the left after the existing items. A member
        /// that is already listed gets a second item.
        /// </summary>
        private void bnAddSelected_Click(object sender, EventArgs e)
        {
            lvSelectedMembers.BeginUpdate();
            ListViewItem lvi;
            foreach (Member m in ucMemberSelection1.SelectedMembers)
            {
                if (m != null)
                {
                    if (m_agDisplayGroup == null) lvi = new ListViewItem(m.Name);
                    else lvi = new ListViewItem(m_agDisplayGroup.MemberToAlias(m.Id));
                    lvi.Tag = m;
                    lvi.Name = m.Id;
                    lvSelectedMembers.Items.Add(lvi);
                }
            }
            lvSelectedMembers.EndUpdate();
        }

        /// <summary>
        /// Unlike adding the selected members, this first clears the list and then fills it with
        /// every member the left control is currently displaying.
        /// </summary>
        private void bnAddAll_Click(object sender, EventArgs e)
        {
            lvSelectedMembers.BeginUpdate();
            lvSelectedMembers.Items.Clear();
            ListViewItem lvi;
            foreach (Member m in ucMemberSelection1.DisplayedMembers)
            {
                if (m_agDisplayGroup == null) lvi = new ListViewItem(m.Name);
                else lvi = new ListViewItem(m_agDisplayGroup.MemberToAlias(m.Id));
                lvi.Tag = m;
                lvi.Name = m.Id;
                lvSelectedMembers.Items.Add(lvi);
            }
            lvSelectedMembers.EndUpdate();
        }

        private void bnRemoveSelected_Click(object sender, EventArgs e)
        {
            lvSelectedMembers.BeginUpdate();
            while (lvSelectedMembers.SelectedItems.Count > 0) lvSelectedMembers.Items.Remove(lvSelectedMembers.SelectedItems[0]);
            lvSelectedMembers.EndUpdate();
        }

        private void bnRemoveAll_Click(object sender, EventArgs e)
        {
            lvSelectedMembers.Items.Clear();
        }

        private void bnSelectAll_Click(object sender, EventArgs e)
        {
            lvSelectedMembers.BeginUpdate();
            for (int i = 0; i < lvSelectedMembers.Items.Count; i++)
                lvSelectedMembers.Items[i].Selected = true;
            lvSelectedMembers.EndUpdate();
        }

        private void bnUnselect_Click(object sender, EventArgs e)
        {
            lvSelectedMembers.SelectedItems.Clear();
        }

        private void bnInvert_Click(object sender, EventArgs e)
        {
            lvSelectedMembers.BeginUpdate();
            for (int i = 0; i < lvSelectedMembers.Items.Count; i++)
                lvSelectedMembers.Items[i].Selected = !lvSelectedMembers.Items[i].Selected;
            lvSelectedMembers.EndUpdate();
        }

        /// <summary>
        /// Only the first selected item moves. For example, an item at index 2 is removed and
        /// reinserted at index 1. At index 0 nothing happens.
        /// </summary>
        private void bnUp_Click(object sender, EventArgs e)
        {
            if (lvSelectedMembers.SelectedIndices.Count > 0)
            {
                int intIndex = lvSelectedMembers.SelectedIndices[0];
                if (intIndex > 0)
                {
                    ListViewItem lvi = lvSelectedMembers.SelectedItems[0];
                    lvSelectedMembers.Items.RemoveAt(intIndex);
                    lvSelectedMembers.Items.Insert(intIndex - 1, lvi);
                }
            }
        }

        private void bnDown_Click(object sender, EventArgs e)
        {
            if (lvSelectedMembers.SelectedIndices.Count > 0)
            {
                int intIndex = lvSelectedMembers.SelectedIndices[0];
                // With 4 items, the last one has index 3; 3 + 1 < 4 is false, so it stays where it
                // is.
                if (intIndex + 1 < lvSelectedMembers.Items.Count)
                {
                    ListViewItem lvi = lvSelectedMembers.SelectedItems[0];
                    lvSelectedMembers.Items.RemoveAt(intIndex);
                    lvSelectedMembers.Items.Insert(intIndex + 1, lvi);
                }
            }
        }

        /// <summary>
        /// This handler is attached to DragOver, so the effect is re-evaluated as the pointer
        /// moves. It accepts a single item or an array of items under their type-name formats.
        /// </summary>
        private void lvSelectedMembers_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem") || e.Data.GetDataPresent("System.Windows.Forms.ListViewItem[]"))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void lvSelectedMembers_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem") || e.Data.GetDataPresent("System.Windows.Forms.ListViewItem[]"))
            {
                ListViewItem[] lviArray;
                if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem"))
                {
                    lviArray = new ListViewItem[1];
                    lviArray[0] = (ListViewItem)e.Data.GetData("System.Windows.Forms.ListViewItem");
                }
                else
                    lviArray = (ListViewItem[])e.Data.GetData("System.Windows.Forms.ListViewItem[]");

                // The drop position comes in screen coordinates and must be converted to client
                // coordinates before hit-testing for the item under the pointer.
                Point pntPoint = ((ListView)sender).PointToClient(new Point(e.X, e.Y));
                ListViewItem lvi = ((ListView)sender).GetItemAt(pntPoint.X, pntPoint.Y);
                foreach (ListViewItem l in lviArray)
                {
                    // The Tag of every dropped item must hold a Member. Its Name is reset to the
                    // member id so it matches the items created by the other methods.
                    l.Name = ((Member)l.Tag).Id;
                    if (lvi != null)
                    {
                        // Each goes just before the item under the pointer, whose index grows with
                        // every insert, so the dropped items keep their dragged order. With no item
                        // under the pointer they are appended.
                        lvSelectedMembers.Items.Insert(lvi.Index, l);
                    }
                    else
                        lvSelectedMembers.Items.Add(l);
                }
            }
        }

        /// <summary>
        /// Index 0 clears the alias group. Any other index looks up the group by its name in the
        /// dimension. The left control is then reloaded with the new group, and the existing items
        /// are relabeled to match.
        /// </summary>
        private void cbAliasGroups_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cbAliasGroups.SelectedIndex == 0) m_agDisplayGroup = null;
            else m_agDisplayGroup = m_dDimension.AliasGroups[(String)cbAliasGroups.SelectedItem];
            ucMemberSelection1.DisplayGroup = m_agDisplayGroup;
            ucMemberSelection1.Reload();

            Member m;
            foreach (ListViewItem lvi in lvSelectedMembers.Items)
            {
                m = (Member)lvi.Tag;
                lvi.Text = (m_agDisplayGroup == null) ? m.Name : m_agDisplayGroup.MemberToAlias(m.Id); 
            }
        }

        #endregion //Public Methods
    }
}
