using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using InstMgr.CommitTypes;

namespace InstMgr.Components
{
    /// <summary>
    /// Shows the commit log: each committed change, and the errors of the failed ones.
    /// </summary>
    public class ErrorViewer : ListView
    {
        private bool existErrors;

        public ErrorViewer()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
            this.Columns.Add("Operation", 300);
            this.Columns.Add("Result", 300);
        }

        public bool ExistErrors
        {
            get { return existErrors; }
        }

        /// <summary>
        /// A failed entry shows its exception chain as "outer; inner; ".
        /// </summary>
        public IList<CommitNodeLog> Log
        {
            set
            {
                Items.Clear();
                existErrors = false;
                foreach (CommitNodeLog entry in value)
                {
                    StringBuilder result = new StringBuilder(entry.Exception == null ? "Done" : string.Empty);
                    for (Exception e = entry.Exception; e != null; e = e.InnerException)
                        result.Append(e.Message).Append("; ");
                    existErrors |= entry.Exception != null;
                    Items.Add(new ListViewItem(new string[] { entry.LogMessage, result.ToString() }));
                }
            }
        }
    }
}
