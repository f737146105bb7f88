/*
 * Lets a user browse and pick members of a Dimension in two ways: a flat, filterable list on the
 * All Members tab and a tree, built a level at a time, on the Hierarchy tab. After dDimension is
 * set, Reload (also run on Load) fills the subset combo, the level checklist, the list and the
 * tree root. Each member's label is its Name, or its alias from DisplayGroup when one is set, and
 * changing DisplayGroup relabels existing items in place. List items and tree nodes carry their
 * Member in Tag, which the selection properties and drag handlers read back. Apply rebuilds the
 * list from the chosen subset, text filter, match mode and checked levels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using selroTo.Api;
using selroTo.Windows.Forms;

namespace selroTo.Windows.Forms
{
    public partial class ucMemberSelection : UserControl
    {
        #region Members

            /// <summary>
            /// Reload does nothing while this is null.
            /// </summary>
            private Dimension m_dDimension;
            ArrayList alSelectedLevels;
            /// <summary>
            /// When null, labels use the member's Name; otherwise MemberToAlias of its Id.
            /// </summary>
            private AliasGroup m_agDisplayGroup;

        #endregion

        #region Constructor

            public ucMemberSelection()
            {
                alSelectedLevels = new ArrayList();
                InitializeComponent();
            }

        #endregion

        #region Properties

            /// <summary>
            /// The setter only stores the value; call Reload afterwards to repopulate the controls.
            /// </summary>
            public Dimension dDimension
            {
                get { return m_dDimension; }
                set { m_dDimension = value; }
            }

            /// <summary>
            /// Affects only the list view; the list drag handler also uses it to choose between a
            /// single item and an array as the drag payload.
            /// </summary>
            public bool bMultiSelect
            {
                get { return lvMemberList.MultiSelect; }
                set { lvMemberList.MultiSelect = value; }
            }

            /// <summary>
            /// On the All tab this returns the Tags of the selected list items; on the Hierarchy
            /// tab at most one member, and none when the untagged root node is selected. Returns an
            /// empty list, never null, when nothing is selected.
            /// </summary>
            public ArrayList SelectedMembers
            {
                get
                {
                    ArrayList alMembers = new ArrayList();

                    if (tabControl1.SelectedTab == tpAll)
                    {
                        foreach (ListViewItem lviItem in lvMemberList.SelectedItems)
                        {
                            alMembers.Add(lviItem.Tag);
                        }
                    }
                    else if (tvHierarchy.SelectedNode != null && tvHierarchy.SelectedNode.Tag is Member)
                    {
                        alMembers.Add(tvHierarchy.SelectedNode.Tag);
                    }

                    return alMembers;
                }
            }

            /// <summary>
            /// On the All tab this is every item left after the last filter; on the Hierarchy tab
            /// it is only the selected node's member, not the visible tree.
            /// </summary>
            public ArrayList DisplayedMembers
            {
                get
                {
                    ArrayList alMembers = new ArrayList();

                    if (tabControl1.SelectedTab == tpAll)
                    {
                        foreach (ListViewItem lviItem in lvMemberList.Items)
                        {
                            alMembers.Add(lviItem.Tag);
                        }
                    }
                    else if (tvHierarchy.SelectedNode != null && tvHierarchy.SelectedNode.Tag is Member)
                    {
                        alMembers.Add(tvHierarchy.SelectedNode.Tag);
                    }

                    return alMembers;
                }
            }

            /// <summary>
            /// With multi-select on, this returns only the first selected item; it is null when
            /// nothing is selected or the root node is selected.
            /// </summary>
            public Member SelectedMember
            {
                get
                {
                    if (tabControl1.SelectedTab == tpAll)
                    {
                        if (lvMemberList.SelectedItems.Count > 0)
                        {
                            return (Member)(lvMemberList.SelectedItems[0].Tag);
                        }
                    }
                    else if (tvHierarchy.SelectedNode != null)
                    {
                        if (tvHierarchy.SelectedNode.Tag is Member)
                        {
                            return (Member)(tvHierarchy.SelectedNode.Tag);
                        }
                    }

                    return null;
                }
            }

            /// <summary>
            /// Setting this relabels the existing list items and tree nodes at once without
            /// rebuilding them.
            /// </summary>
            public AliasGroup DisplayGroup
            {
                get { return m_agDisplayGroup; }
                set 
                {
                    m_agDisplayGroup = value;
                    DisplayGroupUpdated();
                }
            }
        #endregion

        #region Methods

            private void ucMemberSelection_Load(object sender, EventArgs e)
            {
                Reload();
            }

            /// <summary>
            /// Rebuilds every control from the dimension, so earlier filter results and tree
            /// expansions are lost. The level checklist gets MaxLevel + 1 entries, all checked, so
            /// MaxLevel 2 yields Level 0, Level 1 and Level 2, and item i stands for level i in
            /// MemberInLevelFilter.
            /// </summary>
            public void Reload()
            {
                if (m_dDimension != null)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    cbSubsets.Items.Clear();
                    clbLevel.Items.Clear();
                    tvHierarchy.Nodes.Clear();

                    // Update the Subset combo box, we assume that the dimension has a built in All subset
                    cbSubsets.BeginUpdate();
                        // bnFilter_Click treats this entry, in any case, as the dimension's full
                        // member list rather than a named subset.
                        cbSubsets.Items.Add("All");

                        foreach (Subset ssSubset in m_dDimension.Subsets)
                        {
                            cbSubsets.Items.Add(ssSubset.Name);
                        }
                    cbSubsets.EndUpdate();

                    // Index 0 picks All and As Entered, so Apply starts from the whole dimension
                    // in source order.
                    cbSubsets.SelectedIndex = 0;
                    cbOrder.SelectedIndex = 0;
                    // Build the level selection

                    for (int iCounter = 0; iCounter <= m_dDimension.MaxLevel; iCounter++)
                    {
                        clbLevel.Items.Add("Level " + iCounter, true);
                    }

                    // Build the All member selection

                    lvMemberList.BeginUpdate();
                        lvMemberList.Items.Clear();

                        // Filled index by index, so the list order matches the dimension's Members
                        // order before any sort.
                        ListViewItem[] alviMemberList = new ListViewItem[m_dDimension.Members.Count];

                        for (int iCounter=0; iCounter < m_dDimension.Members.Count; iCounter++)
                        {
                            ListViewItem lviMember;

                            if (m_agDisplayGroup == null)
                            {
                                lviMember = new ListViewItem(m_dDimension.Members[iCounter].Name);
                            }
                            else
                            {
                                lviMember = new ListViewItem(m_agDisplayGroup.MemberToAlias(m_dDimension.Members[iCounter].Id));
                            }

                            lviMember.Tag = m_dDimension.Members[iCounter];
                            
                            alviMemberList[iCounter] = lviMember;
                        }

                        lvMemberList.Items.AddRange(alviMemberList);
                    lvMemberList.EndUpdate();

                    // Build the Hierarchy

                    tvHierarchy.BeginUpdate();
                        // The root node has no Tag, so the selection properties and the drag
                        // handler ignore it; only the dimension's root members are added below it
                        // here.
                        tvHierarchy.Nodes.Add(m_dDimension.Name);

                        foreach (Member memRoot in m_dDimension.Roots)
                        {
                            AddChild(tvHierarchy.Nodes[0], memRoot);
                        }

                        // Expanding raises BeforeExpand, which loads the children of each root
                        // member so they show expand glyphs.
                        tvHierarchy.Nodes[0].Expand();
                    Cursor.Current = Cursors.Default;
                    tvHierarchy.EndUpdate();
                }
            }

            /// <summary>
            /// Relabels every list item, then walks the tree from each top node; the untagged root
            /// keeps the dimension name.
            /// </summary>
            private void DisplayGroupUpdated()
            {
                Cursor.Current = Cursors.WaitCursor;
                lvMemberList.BeginUpdate();

                foreach (ListViewItem lviMember in lvMemberList.Items)
                {
                    Member memMember = (Member)(lviMember.Tag);

                    lviMember.Text =
                        (m_agDisplayGroup == null) ?
                        memMember.Name :
                        m_agDisplayGroup.MemberToAlias(memMember.Id);
                }
                lvMemberList.EndUpdate();
                
                tvHierarchy.BeginUpdate();

                foreach (TreeNode tnMember in tvHierarchy.Nodes)
                {
                    RecursiveMemberDisplayUpdate(tnMember);
                }
                Cursor.Current = Cursors.Default;
                tvHierarchy.EndUpdate();
            }

            /// <summary>
            /// Only nodes loaded so far are relabeled; nodes added later by AddChild take the
            /// current alias when they are created.
            /// </summary>
            private void RecursiveMemberDisplayUpdate(TreeNode tnMember)
            {
                if (tnMember.Tag is Member)
                {
                    Member memMember = (Member)(tnMember.Tag);

                    tnMember.Text =
                        (m_agDisplayGroup == null) ?
                        memMember.Name :
                        m_agDisplayGroup.MemberToAlias(memMember.Id);
                }

                foreach (TreeNode tnChild in tnMember.Nodes)
                {
                    RecursiveMemberDisplayUpdate(tnChild);
                }
            }

            /// <summary>
            /// tnParent.Tag must be a Member, or the cast throws; BeforeExpand only passes children
            /// of the expanded node, which are always tagged.
            /// </summary>
            private void AddChildren(TreeNode tnParent)
            {
                foreach (Member memChild in ((Member)(tnParent.Tag)).Children)
                {
                    AddChild(tnParent, memChild);
                }
            }

            /// <summary>
            /// Detail members get the Det image keys and every other type the Agg keys.
            /// </summary>
            private void AddChild(TreeNode tnParent, Member memChild)
            {
                TreeNode tnMember = new TreeNode();

                tnMember.Tag = memChild;
                tnMember.Text = (m_agDisplayGroup == null) ? memChild.Name : m_agDisplayGroup.MemberToAlias(memChild.Id);

                if (memChild.Type == MemberType.Detail)
                {
                    tnMember.ImageKey = "Det.bmp";
                    tnMember.SelectedImageKey = "DetSel.bmp";
                }
                else
                {
                    tnMember.ImageKey = "Agg.bmp";
                    tnMember.SelectedImageKey = "AggSel.bmp";
                }
                
                tnParent.Nodes.Add(tnMember);
            }
        #endregion

        #region All Tab

            /// <summary>
            /// The source is the whole dimension when the subset text is All, otherwise the subset
            /// looked up by the combo's text. The results replace the list and are then sorted if
            /// an order other than As Entered is chosen.
            /// </summary>
            private void bnFilter_Click(object sender, EventArgs e)
            {
                MemberFilterType mftType;
                IMetaCollection<Member> memberCollection;

                if (cbSubsets.Text.ToLower() != "all")
                {
                    memberCollection = m_dDimension.Subsets[cbSubsets.Text].Members;
                }
                else
                {
                    memberCollection = m_dDimension.Members;
                }

                Cursor.Current = Cursors.WaitCursor;

                lvMemberList.BeginUpdate();
                lvMemberList.Items.Clear();

                // Disable sorting for performance - this also resets the user selection 
                // in the column headers as planned.
                lvMemberList.Sorting = SortOrder.None;

                if (rbBegins.Checked)
                {
                    mftType = MemberFilterType.BeginsWith;
                }
                else if (rbEnds.Checked)
                {
                    mftType = MemberFilterType.EndsWith;
                }
                else
                {
                    mftType = MemberFilterType.Contains;
                }

                lvMemberList.Items.AddRange(FilterMemberList(memberCollection, txtFilter.Text, mftType, clbLevel.CheckedIndices));

                // Index 1 sorts ascending and index 2 descending, both by item text, which is the
                // displayed label; index 0 keeps source order.
                if (cbOrder.SelectedIndex == 1)
                {
                    lvMemberList.Sorting = SortOrder.Ascending;
                    lvMemberList.Sort();
                }

                if (cbOrder.SelectedIndex == 2)
                {
                    lvMemberList.Sorting = SortOrder.Descending;
                    lvMemberList.Sort();
                }
                
                Cursor.Current = Cursors.Default;
                lvMemberList.EndUpdate();
            }

            /// <summary>
            /// Matches against the displayed label, so with an alias group the filter applies to
            /// the alias rather than the Name. All three modes ignore case, and an empty filter
            /// text matches every member. The level test is skipped when the dimension has no
            /// roots.
            /// </summary>
            private ListViewItem[] FilterMemberList(IMetaCollection<Member> memList, string strTextFilter, MemberFilterType mftType, CheckedListBox.CheckedIndexCollection ciCollection)
            {
                ArrayList alListViewItemList = new ArrayList();
                string strDisplayFilter;
                
                foreach (Member gMember in memList)
                {
                    strDisplayFilter = (m_agDisplayGroup == null) ? gMember.Name : m_agDisplayGroup.MemberToAlias(gMember.Id);

                    bool blnInclude = false;

                    switch (mftType)
                    {
                            case MemberFilterType.BeginsWith:
                                blnInclude = strDisplayFilter.StartsWith(strTextFilter, StringComparison.OrdinalIgnoreCase);
                                break;
                            case MemberFilterType.EndsWith:
                                blnInclude = strDisplayFilter.EndsWith(strTextFilter, StringComparison.OrdinalIgnoreCase);
                                break;
                            default:
                                // For example, label North East and filter EAST both lower-case to
                                // contain east, so the member is included.
                                blnInclude = strDisplayFilter.ToLower().Contains(strTextFilter.ToLower());
                                break;
                    }

					if (blnInclude)
					{
						if (m_dDimension.Roots.Count == 0 || MemberInLevelFilter(gMember, ciCollection))
						{
							ListViewItem lvi = new ListViewItem(strDisplayFilter);
							lvi.Tag = gMember;
							alListViewItemList.Add(lvi);
						}	
					}
                }

                return ((ListViewItem[])alListViewItemList.ToArray(typeof(ListViewItem)));
            }

			/// <summary>
			/// A member's level is taken as its parent's Level + 1 and compared with the checked
			/// indices, since checklist item i is Level i. With no levels checked every member
			/// passes. Example: a member whose parent has Level 0 passes when Level 1 is checked,
			/// because 0 + 1 == 1; with several parents, any one qualifying is enough.
			/// </summary>
			protected bool MemberInLevelFilter(Member mem, CheckedListBox.CheckedIndexCollection ciCollection)
			{
				if (ciCollection == null || ciCollection.Count == 0)
				{
					return true;
				}

				foreach (Member memBase in mem.Parents)
				{
					for (int iCounter = 0; iCounter < ciCollection.Count; iCounter++)
					{
						if (memBase.Level + 1 == ciCollection[iCounter])
						{
							return true;
						}
					}
				}

				// Check to see if we should include the Root
				if (ciCollection[0] == 0 && mem.Parents.Count == 0)
				{
					return true;
				}

				return false;
			}
        #endregion

            #region Event delegates

                /// <summary>
                /// The payload is a clone of the dragged item with single select, or an array of
                /// clones of all selected items otherwise, so drop targets must accept both a
                /// ListViewItem and a ListViewItem array.
                /// </summary>
                private void lvMemberList_ItemDrag(object sender, ItemDragEventArgs e)
                {
                    if (!bMultiSelect)
                    {
                        ((ListView)sender).DoDragDrop(((ListViewItem)(e.Item)).Clone(), DragDropEffects.Copy);
                    }
                    else
                    {
                        List<ListViewItem> lviList = new List<ListViewItem>();
                        ListViewItem lviNew;

                        foreach (ListViewItem lviItem in ((ListView)sender).SelectedItems)
                        {
                            lviNew = (ListViewItem)(lviItem.Clone());
                            lviList.Add(lviNew);
                        }

                        DoDragDrop(lviList.ToArray(), DragDropEffects.Copy);
                    }
                }

                /// <summary>
                /// Wraps the node's Member in a new ListViewItem labelled like the list items, so
                /// drop targets receive the same type as a single-item list drag; the untagged root
                /// cannot be dragged.
                /// </summary>
                private void tvHierarchy_ItemDrag(object sender, ItemDragEventArgs e)
                {
                    TreeNode tnSelected = (TreeNode)(e.Item);

                    if (tnSelected.Tag is Member)
                    {
                        ListViewItem lviMember;

                        if (m_agDisplayGroup == null)
                        {
                            lviMember = new ListViewItem(((Member)(tnSelected.Tag)).Name);
                        }
                        else
                        {
                            lviMember = new ListViewItem(m_agDisplayGroup.MemberToAlias(((Member)(tnSelected.Tag)).Id));
                        }

                        lviMember.Tag = tnSelected.Tag;
                        DoDragDrop(lviMember, DragDropEffects.Copy);
                    }
                }

                /// <summary>
                /// The expanded node's children already exist; this loads their children so each
                /// one shows an expand glyph. Children that already have nodes are skipped, which
                /// prevents duplicates when a node is expanded again, and leaf members simply add
                /// nothing.
                /// </summary>
                private void tvHierarchy_BeforeExpand(object sender, TreeViewCancelEventArgs e)
                {
                    TreeNode tnSelected = e.Node;

                    Cursor.Current = Cursors.WaitCursor;
                    
                    tvHierarchy.BeginUpdate();

                    foreach (TreeNode tnChild in tnSelected.Nodes)
                    {
                        if (tnChild.Nodes.Count == 0)
                        {
                            AddChildren(tnChild);
                        }
                    }

                    Cursor.Current = Cursors.Default;
                    tvHierarchy.EndUpdate();
                }
            #endregion
    }
}
