/*
 * Immutable event data for one list view cell: its row and column indices, a label string, and the
 * owning item and subitem objects, all set once at construction and exposed read-only.
 */
using System;
using System.Windows.Forms;

namespace InstMgr.Components
{
    internal class CellEventArgs : EventArgs
    {
        private readonly int row;
        private readonly int column;
        private readonly string label;
        private readonly ListViewItem item;
        private readonly ListViewItem.ListViewSubItem subItem;

        /// <summary>
        /// Stores the arguments exactly as given, with no checks, so the indices are not validated
        /// against the item or subitem, and any object argument may be null.
        /// </summary>
        public CellEventArgs(int row, int column, string label,
            ListViewItem item, ListViewItem.ListViewSubItem subItem)
        {
            this.row = row;
            this.column = column;
            this.label = label;
            this.item = item;
            this.subItem = subItem;
        }

        public int Row
        {
            get
            {
                return row;
            }
        }

        public int Column
        {
            get
            {
                return column;
            }
        }

        public string Label
        {
            get
            {
                return label;
            }
        }

        public ListViewItem Item
        {
            get
            {
                return item;
            }
        }

        public ListViewItem.ListViewSubItem SubItem
        {
            get
            {
                return subItem;
            }
        }
    }
}
