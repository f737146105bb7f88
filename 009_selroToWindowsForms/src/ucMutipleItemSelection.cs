using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using selroTo.Windows.Forms.Properties;

namespace selroTo.Windows.Forms
{
	/// <summary>
	/// UserControl to manage the selection and order of a set of objects of some type.
	/// </summary>
	/// <typeparam name="T">Any type</typeparam>
	public partial class ucMutipleItemSelection<T> : UserControl
	{
		// Three lists representing the complete list of objects,
		// the list of available objects (that is, the complete list minus the selected objects),
		// and the selected objects themselves.
		List<T> m_lCompleteList;
		List<T> m_lAvailableItems;
		List<T> m_lSelectedItems;
		bool m_bAllowDuplicates;		// Indicates whether objects can appear more than once in the selected list.
		string m_strItemDescription;	// Describes the kind of objects manipulated by the user control.

		#region Constructors

		// Without a list set, the control starts with an empty one.
		public ucMutipleItemSelection() : this(new List<T>(), false) { }

		public ucMutipleItemSelection(List<T> lCompleteList) : this(lCompleteList, false)
		{
			// The chained constructor has already stored this list; the assignment repeats it.
			m_lCompleteList = lCompleteList;
		}

		public ucMutipleItemSelection(List<T> lCompleteList, bool bAllowDuplicates)
		{
			InitializeComponent();

			m_lCompleteList = lCompleteList;
			m_bAllowDuplicates = bAllowDuplicates;
		}

		#endregion

		#region Properties

		public List<T> CompleteList
		{
			set { m_lCompleteList = value; }
		}

		public List<T> SelectedItems
		{
			get { return m_lSelectedItems; }
			set { m_lSelectedItems = value; }
		}

		public bool AllowDuplicates
		{
			get { return m_bAllowDuplicates; }

			set { m_bAllowDuplicates = value; }
		}

		public string ItemDescription
		{
			get { return m_strItemDescription; }

			set { m_strItemDescription = value; }
		}
		#endregion

		#region Event Handlers

		private void ucMultipleItemSelection_Load(object sender, EventArgs e)
		{
			// With no description set, the label falls back to the type name.
			lblItem1.Text = (m_strItemDescription == null ? typeof(T).Name : m_strItemDescription) + ":";
			lblItem2.Text = lblItem1.Text;

			// Without a complete list, nothing is built and the available and selected lists stay
			// null.
			if (m_lCompleteList != null) 
			{
				// With no preset selection, every item starts as available.
				if (m_lSelectedItems == null)
				{
					m_lAvailableItems = new List<T>(m_lCompleteList);
					m_lSelectedItems = new List<T>();
				}
				else
				{
					m_lAvailableItems = new List<T>();
					// With a preset selection, items already selected (compared by Equals) are
					// left out unless duplicates are allowed.
					foreach (T item in m_lCompleteList)
						if (m_bAllowDuplicates || !m_lSelectedItems.Contains(item)) m_lAvailableItems.Add(item);
				}

				UpdateDisplay();
			}
		}

		private void bnFilter_Click(object sender, EventArgs e)
		{
			List<T> lItems = m_lAvailableItems;

			Cursor.Current = Cursors.WaitCursor;
			lvItemList.BeginUpdate();

			lvItemList.Items.Clear();
			// Sorting is cleared before the rows are added, so "As Entered" (index 0) keeps the
			// order of the available list.
			lvItemList.Sorting = SortOrder.None;
			lvItemList.Items.AddRange(FilterDimensionList(lItems, txtFilter.Text));
			if (cbOrder.SelectedIndex == 1)
			{
				lvItemList.Sorting = SortOrder.Ascending;
				lvItemList.Sort();
			}
			if (cbOrder.SelectedIndex == 2)
			{
				lvItemList.Sorting = SortOrder.Descending;
				lvItemList.Sort();
			}

			Cursor.Current = Cursors.Default;
			lvItemList.EndUpdate();
		}

		private void bnAddSelected_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem li in lvItemList.SelectedItems)
			{
				if (li.Tag != null)
				{
					// With duplicates allowed, the available list is left whole so the same item
					// can be added again.
					if (!m_bAllowDuplicates) m_lAvailableItems.Remove((T)li.Tag);
					m_lSelectedItems.Add((T)li.Tag);
				}
			}

			UpdateDisplay();
		}

		private void bnAddAll_Click(object sender, EventArgs e)
		{
			// Only the rows currently shown are added, and these may have been narrowed by the
			// filter.
			foreach (ListViewItem li in lvItemList.Items)
				if (li.Tag != null)
					m_lSelectedItems.Add((T)li.Tag);
			// Rows hidden by the filter stay available.
			if (!m_bAllowDuplicates) m_lAvailableItems.RemoveAll(m_lSelectedItems.Contains);

			UpdateDisplay();
		}

		private void bnRemoveSelected_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem li in lvSelectedItems.SelectedItems)
			{
				if (li.Tag != null)
				{
					if (!m_bAllowDuplicates) m_lAvailableItems.Add((T)li.Tag);
					// Remove drops only the first equal entry, so with duplicates one click takes
					// out one copy per selected row.
					m_lSelectedItems.Remove((T)li.Tag);
				}
			}

			UpdateDisplay();
		}

		private void bnRemoveAll_Click(object sender, EventArgs e)
		{
			// The available list is rebuilt from the complete list, so it returns to the original
			// order.
			m_lAvailableItems = new List<T>(m_lCompleteList);
			m_lSelectedItems = new List<T>();

			UpdateDisplay();
		}

		private void bnSelectAll_Click(object sender, EventArgs e)
		{
			lvSelectedItems.BeginUpdate();
			for (int i = 0; i < lvSelectedItems.Items.Count; i++)
				lvSelectedItems.Items[i].Selected = true;

			lvSelectedItems.EndUpdate();
		}

		private void bnUnselect_Click(object sender, EventArgs e)
		{
			lvSelectedItems.SelectedItems.Clear();
		}

		private void bnInvert_Click(object sender, EventArgs e)
		{
			lvSelectedItems.BeginUpdate();
			for (int i = 0; i < lvSelectedItems.Items.Count; i++)
				lvSelectedItems.Items[i].Selected = !lvSelectedItems.Items[i].Selected;

			lvSelectedItems.EndUpdate();
		}

		private void bnUp_Click(object sender, EventArgs e)
		{
			if (lvSelectedItems.SelectedIndices.Count == 0) return;

			// Only the first selected row moves, one position per click.
			int iSelectedIndex = lvSelectedItems.SelectedIndices[0];

			if (iSelectedIndex > 0)
			{
				ListViewItem li = lvSelectedItems.SelectedItems[0];
				lvSelectedItems.Items.RemoveAt(iSelectedIndex);
				lvSelectedItems.Items.Insert(iSelectedIndex - 1, li);

				// The backing list is reordered only while the index is inside it, so the view and
				// m_lSelectedItems stay in step when their lengths match.
				if (m_lSelectedItems != null && iSelectedIndex < m_lSelectedItems.Count)
				{
					T item = m_lSelectedItems[iSelectedIndex];
					m_lSelectedItems.RemoveAt(iSelectedIndex);
					m_lSelectedItems.Insert(iSelectedIndex - 1, item);
				}
			}
		}

		private void bnDown_Click(object sender, EventArgs e)
		{
			if (lvSelectedItems.SelectedIndices.Count == 0) return;

			int iSelectedIndex = lvSelectedItems.SelectedIndices[0];

			if (iSelectedIndex + 1 < lvSelectedItems.Items.Count)
			{
				ListViewItem li = lvSelectedItems.SelectedItems[0];
				lvSelectedItems.Items.RemoveAt(iSelectedIndex);
				lvSelectedItems.Items.Insert(iSelectedIndex + 1, li);

				// The index plus one must be a valid position in the backing list. With 3 items,
				// index 2 cannot move down.
				if (m_lSelectedItems != null && iSelectedIndex + 1 < m_lSelectedItems.Count)
				{
					T item = m_lSelectedItems[iSelectedIndex];
					m_lSelectedItems.RemoveAt(iSelectedIndex);
					m_lSelectedItems.Insert(iSelectedIndex + 1, item);
				}
			}
		}

		/// <summary>
		/// A clone is dragged, so the source row stays in place until UpdateDisplay rebuilds both
		/// lists.
		/// </summary>
		private void lvItems_ItemDrag(object sender, ItemDragEventArgs e)
		{
			((ListView)sender).DoDragDrop(((ListViewItem)e.Item).Clone(), DragDropEffects.Move);
		}

		private void lvItems_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ListViewItem)))
				e.Effect = DragDropEffects.Move;
			else
				e.Effect = DragDropEffects.None;
		}

		private void lvItems_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ListViewItem)))
			{
				Point point = ((ListView)sender).PointToClient(new Point(e.X, e.Y));
				ListViewItem copiedItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
				ListViewItem targetItem = ((ListView)sender).GetItemAt(point.X, point.Y);

				// Without duplicates, an item dragged from the selected list is taken out of it first.
				int iFrom = m_bAllowDuplicates ? -1 : m_lSelectedItems.IndexOf((T)copiedItem.Tag);
				if (iFrom >= 0) m_lSelectedItems.RemoveAt(iFrom);

				// Only a drop onto the selected list adds the item to
				// the selection. The item is inserted before the one under the cursor, or appended
				// when the drop lands on empty space.
				if ((ListView)sender == lvSelectedItems)
				{
					int iTarget = targetItem != null ? targetItem.Index : -1;
					if (iFrom >= 0 && iFrom < iTarget) iTarget--;
					if (iTarget >= 0) m_lSelectedItems.Insert(iTarget, (T)copiedItem.Tag);
					else m_lSelectedItems.Add((T)copiedItem.Tag);
				}
				else if (iFrom >= 0) m_lAvailableItems.Add((T)copiedItem.Tag);

				// When duplicates are allowed, the available list loses the item only on a drop
				// onto lvItemList. Otherwise the left list keeps every item so it can be picked
				// again.
				if ((ListView)sender == lvItemList ? m_bAllowDuplicates : !m_bAllowDuplicates)
					m_lAvailableItems.Remove((T)copiedItem.Tag);

				UpdateDisplay();
			}
		}
		#endregion

		#region Utility Functions

		/// <summary>
		/// Generates a variable-size list of ListViewItem objects representing the items in a given list,
		/// filtering the items displayed through a string passed as a filter.
		/// Filtering is accomplished by selecting items whose string representations contain the given filter,
		/// regardless of capitalization.
		/// </summary>
		/// <param name="lItems">List of items to be filtered by strTextFilter.</param>
		/// <param name="strTextFilter">Filter string.</param>
		/// <returns>A variable-size list of ListViewItem objects representing the items in lItems containing
		/// strTextFilter as substring.</returns>
		private ListViewItem[] FilterDimensionList(List<T> lItems, string strTextFilter)
		{
			List<ListViewItem> lFilteredItems = new List<ListViewItem>();
			ListViewItem li;

			foreach (T item in lItems)
				if (item.ToString().ToLower().IndexOf(strTextFilter.ToLower()) != -1)
				{
					li = new ListViewItem(item.ToString());
					li.Tag = item;
					lFilteredItems.Add(li);
				}

			return lFilteredItems.ToArray();
		}

		/// <summary>
		/// Updates the display of available and selected items according to the contents of the
		/// underlying lists: m_lAvailableItems (or m_lCompleteList) and m_lSelectedItems
		/// </summary>
		private void UpdateDisplay()
		{
			// Fill ListView widgets 
			lvItemList.BeginUpdate();
			lvItemList.Items.Clear();

			// Build an array of ListViewItem objects
			ListViewItem[] liArray;
			// With duplicates allowed, the left list always shows the complete list, whatever has
			// been selected.
			if (!m_bAllowDuplicates)
			{
				liArray = new ListViewItem[m_lAvailableItems.Count];
				for (int i = 0; i < liArray.Length; i++)
				{
					T item = m_lAvailableItems[i];
					ListViewItem li = new ListViewItem(item.ToString());
					li.Tag = m_lAvailableItems[i];
					liArray[i] = li;
				}
			}
			else
			{
				liArray = new ListViewItem[m_lCompleteList.Count];
				for (int i = 0; i < liArray.Length; i++)
				{
					T item = m_lCompleteList[i];
					ListViewItem li = new ListViewItem(item.ToString());
					li.Tag = m_lCompleteList[i];
					liArray[i] = li;
				}
			}

			lvItemList.Items.AddRange(liArray);
			lvItemList.EndUpdate();

			lvSelectedItems.BeginUpdate();
			lvSelectedItems.Items.Clear();

			// The selected list is always rebuilt in m_lSelectedItems order, so its row indices
			// match the list's indices.
			liArray = new ListViewItem[m_lSelectedItems.Count];
			for (int i = 0; i < liArray.Length; i++)
			{
				ListViewItem li = new ListViewItem(m_lSelectedItems[i].ToString());
				li.Tag = m_lSelectedItems[i];
				liArray[i] = li;
			}

			lvSelectedItems.Items.AddRange(liArray);
			lvSelectedItems.EndUpdate();
		}

		#endregion

	}
}
