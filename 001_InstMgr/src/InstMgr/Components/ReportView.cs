/*
 * A ListView in owner-drawn details mode that tracks one selected cell (row, column), shades it,
 * and edits cells through a single hidden TextBox placed over them. A double-click or Enter calls
 * BeginEdit, which moves the box over the cell and raises BeforeCellEdit. Pressing Enter in the
 * box, leaving it, or left-clicking the list calls EndEdit, which writes the text back, raises
 * AfterCellEdit and deletes rows whose cells hold only spaces. Ctrl+Left/Right inside the box
 * moves editing across rows. editCeilPos holds the cell under edit and selectedCeilPos the
 * highlighted one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InstMgr.Components
{
	internal class ReportView : ListView
	{
		readonly TextBox edit;
		private _AfterCellEdit afterCellEdit;
		private _BeforeCellEdit beforeCellEdit;
		/// <summary>
		/// Null while no edit is in progress; BeginEdit sets it and EndEdit clears it.
		/// </summary>
		private CeilPos? editCeilPos = null;
		/// <summary>
		/// Starts at (0,0) even when there are no rows, so every reader checks it against
		/// Items.Count before indexing.
		/// </summary>
		private CeilPos selectedCeilPos = new CeilPos(0, 0);
		private bool isEditable = true;
		/// <summary>
		/// Guard for EndEdit: it is false only while EndEdit runs, so a nested call returns at
		/// once. One such call is the Leave handler, firing when the box hides or focus moves.
		/// </summary>
		private bool isEditFinishing = true;
		readonly ToolTip toolTip = new ToolTip();

		private struct CeilPos
		{
			public int Row;
			public int Column;

			public CeilPos(int row, int column)
			{
				Row = row;
				Column = column;
			}
		}

		public ReportView()
		{
			GridLines = true;
			View = View.Details;
			LabelWrap = false;
			MultiSelect = false;
			Resize += ReportViewResize;
			MouseDown += ReportViewMouseDown;
			MouseMove += ReportViewMouseMove;
			DrawItem += ReportViewDrawItem;
			DrawSubItem += ReportViewDrawSubItem;
			DrawColumnHeader += ReportViewDrawColumnHeader;
			KeyDown += ReportViewKeyDown;
			// Private no-op handlers keep both delegates non-null, so BeginEdit and EndEdit can
			// invoke them without a null check.
			afterCellEdit += ReportView_CellEditStub;
			beforeCellEdit += ReportView_CellEditStub;
			// Routes all painting through the DrawItem, DrawSubItem and DrawColumnHeader handlers
			// wired above.
			OwnerDraw = true;
			edit = new TextBox();
			edit.Hide();
			// Parenting the box to the list lets GetCeilRect's client coordinates position it
			// directly over a cell.
			edit.Parent = this;
			edit.KeyPress += EditKeyPress;
			edit.KeyUp += EditKeyUp;
			edit.Leave += EditLeave;
			// Zero delays make the tooltip appear as soon as the pointer moves over a cell.
			toolTip.AutoPopDelay = 0;
			toolTip.InitialDelay = 0;
			toolTip.ReshowDelay = 0;
			toolTip.ShowAlways = true;
		}

		public bool IsEditable
		{
			get { return isEditable; }
			set { isEditable = value; }
		}

		#region this[,] & this[]

		/// <summary>
		/// Reads outside the row or column range return an empty string; writes outside it are
		/// ignored.
		/// </summary>
		public string this[int row, int column]
		{
			get
			{
				if (column < Columns.Count && column >= 0 && row < Items.Count && row >= 0)
				{
					return Items[row].SubItems[column].Text;
				}
				return String.Empty;
			}
			set
			{
				if (column < Columns.Count && column >= 0 && row < Items.Count && row >= 0)
				{
					Items[row].SubItems[column].Text = value;
				}
			}
		}

		/// <summary>
		/// The getter builds one entry per column, and an invalid row yields an empty array. The
		/// setter copies as many values as both sides allow: with 3 columns and 5 values only the
		/// first 3 are written.
		/// </summary>
		public string[] this[int row]
		{
			get
			{
				if (row >= 0 && row < Items.Count)
				{
					string[] result = new string[Columns.Count];
					for (int i = 0; i < Columns.Count; i++)
					{
						result[i] = Items[row].SubItems[i].Text;
					}
					return result;
				}
				return new string[0];
			}
			set
			{
				if (row >= 0 && row < Items.Count)
				{
					for (int i = 0; i < Columns.Count && i < value.Length; i++)
					{
						Items[row].SubItems[i].Text = value[i];
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Based on the tracked cell, not on the ListView's own SelectedItems.
		/// </summary>
		public ListViewItem SelectedItem
		{
			get
			{
				if (Items.Count != 0 && selectedCeilPos.Row < Items.Count && selectedCeilPos.Row >= 0)
				{
					return Items[selectedCeilPos.Row];
				}
				return null;
			}
		}

		public event _AfterCellEdit AfterCellEdit
		{
			add { afterCellEdit += value; }
			remove { afterCellEdit -= value; }
		}

		public event _BeforeCellEdit BeforeCellEdit
		{
			add { beforeCellEdit += value; }
			remove { beforeCellEdit -= value; }
		}

		public void SetSelectedRowSubitem(int pos, string value)
		{
			// An empty list gets a blank row first, so the selected row 0 exists before writing.
			if (Items.Count == 0)
			{
				AddEmptyRow();
			}
			if (pos < Columns.Count && pos >= 0 && selectedCeilPos.Row < Items.Count && selectedCeilPos.Row >= 0)
			{
				Items[selectedCeilPos.Row].SubItems[pos].Text = value;
			}
		}

		public string GetSelectedRowSubitem(int pos)
		{
			if (pos < Columns.Count && pos >= 0 && selectedCeilPos.Row < Items.Count && selectedCeilPos.Row >= 0)
			{
				return Items[selectedCeilPos.Row].SubItems[pos].Text;
			}
			return String.Empty;
		}

		/// <summary>
		/// The first string becomes the item text (column 0). Extra strings beyond the column count
		/// are dropped and missing ones are padded: with 4 columns, AddRow("a","b") gives
		/// "a","b","","".
		/// </summary>
		public ListViewItem AddRow(params string[] subitems)
		{
			if (subitems.Length == 0)
			{
				throw new Exception("Function has to include some params");
			}
			ListViewItem item = Items.Add(subitems[0]);
			int i = 1;
			for (; i < Columns.Count && i < subitems.Length; i++)
			{
				item.SubItems.Add(subitems[i]);
			}
			// Restarts at subitems.Length because the first loop already filled every column below
			// it.
			for (i = subitems.Length; i < Columns.Count; i++)
			{
				item.SubItems.Add(System.String.Empty);
			}
			return item;
		}

		public bool IsEmptyRow(int row)
		{
			bool result = true;
			for (int i = 0; i < Items[row].SubItems.Count; i++)
			{
				// Only spaces are stripped, so a cell holding a tab or newline still counts as
				// non-empty.
				if (Items[row].SubItems[i].Text.Replace(" ", System.String.Empty) != System.String.Empty)
				{
					result = false;
					break;
				}
			}
			return result;
		}

		public void RemoveEmptyRows()
		{
			// The index advances only when a row is kept, because RemoveAt shifts the next row
			// into position i.
			for (int i = 0; i < Items.Count; )
			{
				if (IsEmptyRow(i))
				{
					Items.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
		}

		public void BeginEdit(ListViewItem item)
		{
			BeginEdit(new CeilPos(item.Index, 0));
		}

		protected ListViewItem AddEmptyRow()
		{
			ListViewItem result = Items.Add(System.String.Empty);
			// Items.Add already created column 0, so one more sub-item is added per remaining
			// column.
			for (int i = 0; i < Columns.Count - 1; i++)
			{
				result.SubItems.Add(System.String.Empty);
			}
			return result;
		}

		private void BeginEdit(CeilPos ceilPos)
		{
			if (!isEditable)
			{
				return;
			}
			// Out-of-range cells are ignored silently. Callers such as the mouse and key handlers
			// pass positions that may be -1 or past the end.
			if (ceilPos.Row < 0 || ceilPos.Row >= Items.Count ||
			    ceilPos.Column < 0 || ceilPos.Column >= Items[ceilPos.Row].SubItems.Count)
			{
				return;
			}
			// The edited cell also becomes the highlighted one, and Invalidate repaints the
			// highlight.
			editCeilPos = selectedCeilPos = ceilPos;
			Invalidate();
			edit.Bounds = GetCeilRect(ceilPos);
			string value = Items[ceilPos.Row].SubItems[ceilPos.Column].Text;
			// Handlers run before the box is filled. The box shows the value captured above, so a
			// handler that changes the sub-item text does not change what appears in the box.
			beforeCellEdit(this,
               new CellEventArgs(ceilPos.Row, ceilPos.Column, value, Items[ceilPos.Row],
                                 Items[ceilPos.Row].SubItems[ceilPos.Column]));
			edit.Text = value;
			edit.Show();
			edit.Focus();
			edit.SelectAll();
		}

		private void EndEdit()
		{
			if (!IsEditable || !isEditFinishing)
			{
				return;
			}
			isEditFinishing = false;
			if (editCeilPos.HasValue)
			{
				string value = edit.Text;
				// The text is stored before AfterCellEdit is raised, so handlers see the new value
				// in the item.
				Items[editCeilPos.Value.Row].SubItems[editCeilPos.Value.Column].Text = value;
				edit.Hide();
				afterCellEdit(this,
                           new CellEventArgs(editCeilPos.Value.Row, editCeilPos.Value.Column, value,
                                             Items[editCeilPos.Value.Row],
                                             Items[editCeilPos.Value.Row].SubItems[editCeilPos.Value.Column]));
				editCeilPos = null;
			}
			// Runs even when nothing was being edited, so any left click on the list also purges
			// blank rows.
			RemoveEmptyRows();
			// Keeps the selection inside the shrunken list; if every row was removed it becomes
			// -1.
			if (selectedCeilPos.Row >= Items.Count)
			{
				selectedCeilPos.Row = Items.Count - 1;
				Invalidate();
			}
			// Returns keyboard focus to the list so arrow keys reach ReportViewKeyDown.
			Focus();
			isEditFinishing = true;
		}

		private Rectangle GetCeilRect(int row, int column)
		{
			ListViewItem.ListViewSubItem subitem = Items[row].SubItems[column];
			Rectangle bounds = subitem.Bounds;
			// A ListView reports the whole row as the bounds of sub-item 0, so the width is cut to
			// where column 1 starts. For example, column 1 starting at x=100 gives a width of 100.
			if (column == 0 && Columns.Count > 1)
			{
				bounds.Width = Items[row].SubItems[column + 1].Bounds.Left - bounds.Left;
			}
			return bounds;
		}

		private Rectangle GetCeilRect(CeilPos ceilPos)
		{
			return GetCeilRect(ceilPos.Row, ceilPos.Column);
		}

		private CeilPos GetSelectedSubItem(Point location)
		{
			CeilPos subItemCords = new CeilPos(-1, -1);
			if (Items.Count == 0)
			{
				return subItemCords;
			}
			ListViewHitTestInfo hit = HitTest(location);
			// For a click below the last row, the column is chosen by X using row 0's bounds and
			// the last row is selected. An X outside every column leaves (-1,-1).
			if (hit.Item == null)
			{
				for (int i = 0; i < Columns.Count; i++)
				{
					Rectangle rect = Items[0].SubItems[i].Bounds;
					if (rect.Left < location.X && location.X < rect.Right)
					{
						subItemCords = new CeilPos(Items.Count - 1, i);
					}
				}
			}
			else
			{
				subItemCords = new CeilPos(Items.IndexOf(hit.Item), GetColumnByItemRect(hit.Item, hit.SubItem.Bounds));
			}
			return subItemCords;
		}

		private CeilPos GetEditSubItem(Point location)
		{
			CeilPos selectedSubItemCords = new CeilPos(-1, -1);
			ListViewHitTestInfo hit = HitTest(location);
			// When HitTest finds no item, every cell rectangle is scanned for the point; (-1,-1)
			// is returned if none contains it.
			if (hit.Item == null)
			{
				for (int i = 0, j = 0; Items.Count * i <= Width && (j < Items.Count); j++)
				{
					for (int k = 0; k < Items[j].SubItems.Count; k++)
					{
						if (GetCeilRect(j, k).Contains(location))
						{
							return new CeilPos(j, k);
						}
					}
				}
			}
			else
			{
				selectedSubItemCords = new CeilPos(Items.IndexOf(hit.Item),
                                                  GetColumnByItemRect(hit.Item, hit.SubItem.Bounds));
			}
			return selectedSubItemCords;
		}

		/// <summary>
		/// Finds a column by matching bounds. If nothing matches, the result equals the sub-item
		/// count, which BeginEdit rejects as out of range.
		/// </summary>
		private static int GetColumnByItemRect(ListViewItem item, Rectangle subRect)
		{
			int result = 0;
			foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
			{
				if (subItem.Bounds == subRect)
				{
					break;
				}
				result++;
			}
			return result;
		}


		#region TextEdit Events

		private void EditKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' && isEditable)
			{
				EndEdit();
			}
		}

		private void EditKeyUp(object sender, KeyEventArgs e)
		{
			// Navigation applies only while a cell is being edited and Ctrl is held.
			if (!editCeilPos.HasValue || IsEditable == false || e.Control == false)
			{
				return;
			}
			switch (e.KeyCode)
			{
				case Keys.Left:
					{
						// Copied before EndEdit because EndEdit clears editCeilPos. Editing
						// restarts only when the move wraps to the previous row's last column, and
						// row 0 stays row 0.
						CeilPos ceilPos = editCeilPos.Value;
						EndEdit();
						ceilPos.Column--;
						if (ceilPos.Column < 0)
						{
							ceilPos.Column = Columns.Count - 1;
							ceilPos.Row = Math.Max(0, ceilPos.Row - 1);
							BeginEdit(ceilPos);
						}
					}
					break;
				case Keys.Right:
					{
						CeilPos ceilPos = editCeilPos.Value;
						EndEdit();
						ceilPos.Column++;
						if (ceilPos.Column >= Columns.Count)
						{
							// Appends a blank row at the end so a following row exists when the
							// last row was being edited, then edits column 0 of the next row.
							AddEmptyRow();
							ceilPos.Column = 0;
							ceilPos.Row++;
							BeginEdit(ceilPos);
						}
					}
					break;
			}
		}

		private void EditLeave(object sender, EventArgs e)
		{
			if (isEditable)
			{
				EndEdit();
			}
		}

		#endregion

		#region ReportViewEvents

		private void ReportViewMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && Columns.Count != 0)
			{
				// Any left click first commits an edit in progress.
				EndEdit();
				if (e.Clicks == 2)
				{
					if (IsEditable)
					{
						// GetEditSubItem returns -1 coordinates when the point lies in no cell,
						// and then no edit starts.
						selectedCeilPos = GetEditSubItem(e.Location);
						if (selectedCeilPos.Row != -1 && selectedCeilPos.Column != -1)
						{
							BeginEdit(selectedCeilPos);
							return;
						}
					}
					else
					{
						selectedCeilPos = GetSelectedSubItem(e.Location);
						Invalidate();
						return;
					}
				}
				else
				{
					selectedCeilPos = GetSelectedSubItem(e.Location);
					Invalidate();
				}
			}
		}

		private void ReportViewMouseMove(object sender, MouseEventArgs e)
		{
			ListViewHitTestInfo hit = HitTest(e.Location);
			if (hit.SubItem == null)
			{
				toolTip.Hide(this);
			}
			else
			{
				// Shows the tooltip only when the text differs from the one currently assigned.
				if (hit.SubItem.Text != toolTip.GetToolTip(this))
				{
					toolTip.Show(hit.SubItem.Text, this, e.X, e.Y + Cursor.Size.Height / 2);
				}
			}
		}

		private void ReportViewKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up:
					selectedCeilPos.Row = Math.Max(selectedCeilPos.Row - 1, 0);
					break;
				case Keys.Down:
					selectedCeilPos.Row = Math.Min(selectedCeilPos.Row + 1, Items.Count - 1);
					break;
				case Keys.Right:
					// Moving right from the last column wraps to column 0 of the next row, and
					// from the last row to row 0. With 3 columns, column 2 is greater than 1 and
					// wraps.
					if (selectedCeilPos.Column > Columns.Count - 2)
					{
						selectedCeilPos.Column = 0;
						if (selectedCeilPos.Row < Items.Count - 1)
						{
							selectedCeilPos.Row++;
						}
						else
						{
							selectedCeilPos.Row = 0;
						}
					}
					else
					{
						selectedCeilPos.Column++;
					}
					break;
				case Keys.Left:
					if (selectedCeilPos.Column - 1 < 0)
					{
						selectedCeilPos.Column = Columns.Count - 1;
						selectedCeilPos.Row--;
						if (selectedCeilPos.Row < 0)
						{
							selectedCeilPos.Row = Items.Count - 1;
						}
					}
					else
					{
						selectedCeilPos.Column--;
					}
					break;
				case Keys.Enter:
					BeginEdit(selectedCeilPos);
					break;
			}
			Invalidate();
		}

		private void ReportViewResize(object sender, EventArgs e)
		{
			if (Columns.Count != 0)
			{
				// Integer division splits the width evenly; 350 pixels over 3 columns gives 116
				// each. The open edit box is then moved to the cell's new bounds.
				int itemWidth = Size.Width / Columns.Count;
				foreach (ColumnHeader columns in Columns)
				{
					columns.Width = itemWidth;
				}
				if (edit.Visible && editCeilPos.HasValue)
				{
					edit.Bounds = GetCeilRect(editCeilPos.Value);
				}
			}
		}

		private static void ReportViewDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawText(TextFormatFlags.VerticalCenter);
		}

		private void ReportViewDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			if (e.ColumnIndex == selectedCeilPos.Column && e.ItemIndex == selectedCeilPos.Row)
			{
				// GetCeilRect limits the shading in column 0 to that column instead of the whole
				// row.
				e.Graphics.FillRectangle(new SolidBrush(Color.LightGray), GetCeilRect(selectedCeilPos));
			}
			e.DrawText();
		}

		/// <summary>
		/// Left empty so no item-level painting happens; cells are painted in
		/// ReportViewDrawSubItem.
		/// </summary>
		private static void ReportViewDrawItem(object sender, DrawListViewItemEventArgs e)
		{
		}

		#endregion

		public delegate void _AfterCellEdit(object sender, CellEventArgs e);
		public delegate void _BeforeCellEdit(object sender, CellEventArgs e);

		private static void ReportView_CellEditStub(object sender, CellEventArgs e)
		{
		}
	}
}
