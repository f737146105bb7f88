/*
 * Lets the user pick an OLAP server and one of its databases, then writes an OLAPOpen formula with
 * host, database and provider into a chosen Excel cell. The constructor binds the reference edit
 * to the active cell and pre-fills the server text from any OLAPOpen formula already there. Load
 * fills the combo with a "None" entry plus the refreshed servers. Changing the server resolves it
 * through SelectedServer into m_server, which the database list, the connection test and OK all
 * read. An idle handler keeps OK and Test Connection enabled only while a database is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using selroTo.Api;
using selroTo.Excel.garroRen;
using selroTo.Windows.Forms;

namespace selroTo.Excel
{
    public partial class fmConnectionWizard : selroTo.Windows.Forms.fmBase
    {
        /// <summary>
        /// Server whose databases are listed; set by bnServerQuery_Click and
        /// cbServers_SelectionChangeCommitted, and read by OK and Test Connection.
        /// </summary>
        private selroTo.Api.Server m_server;
        /// <summary>
        /// Created once here and reused each time the "..." button shows it.
        /// </summary>
        fmSvrIdWizard svrIdWzrd;

        public fmConnectionWizard(Microsoft.Office.Interop.Excel._Application xlApp)
        {
            // Must run first, since reFormula and cbServers exist only after it.
            InitializeComponent();
            reFormula.xlApp = xlApp;
            reFormula.SelectedRange = xlApp.ActiveCell;
            ImportFormula(xlApp.ActiveCell);
            // Application.Idle is a static event, so it is removed again in FormClosing; otherwise
            // the closed form would stay referenced and keep being called.
            Application.Idle += new EventHandler(Application_Idle);
            svrIdWzrd = new fmSvrIdWizard();
        }

        /// <summary>
        /// A selected Server item is returned as is. Typed text that matches no item and is not
        /// "none" (any case) is registered through Factory.Servers.Add, appended and selected.
        /// Selecting "None" yields null, because that item is a string and not null. Setting
        /// SelectedItem raises SelectedIndexChanged, which re-enters bnServerQuery_Click; by then
        /// the item is a Server, so the nested read takes the first branch. Errors are shown in
        /// ExceptionForm and give null.
        /// </summary>
        protected Api.Server SelectedServer
        {
            get
            {
                try
                {
                    Server svr = null;
                    if (cbServers.SelectedItem is Api.Server)
                    {
                        svr = (Server)cbServers.SelectedItem;
                    }
                    else if (cbServers.SelectedItem == null
                        && !string.IsNullOrEmpty(cbServers.Text)
                        && string.Compare(cbServers.Text, "none", true) != 0)
                    {
                        svr = Factory.Servers.Add(cbServers.Text);
                        this.cbServers.Items.Add(svr);
                        cbServers.SelectedItem = svr;
                    }
                    return svr;
                }
                catch (Exception x)
                {
                    ExceptionForm form = new ExceptionForm(x);
                    form.ShowDialog();
                    return null;
                }
            }
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            // Runs whenever the message queue empties, so button state follows the list selection
            // without per-control handlers.
            bnOK.Enabled = bnDatabaseQuery.Enabled = (lvDatabases.SelectedItems.Count != 0);
        }

        private void fmConnectionWizard_Load(object sender, EventArgs e)
        {
            // Refreshed before listing, so the combo starts from the current server set.
            Factory.Servers.Refresh();
            cbServers.Items.Add("None");
            foreach (Server svr in Factory.Servers)
            {
                cbServers.Items.Add(svr);
            }
            // "None" sits at index 0 and is chosen when no formula supplied text; text matching an
            // item selects that item, and unmatched text stays typed for SelectedServer to resolve
            // later.
            if (string.IsNullOrEmpty(cbServers.Text)) cbServers.SelectedIndex = 0;
            else if (FindExactStr(cbServers.Text)) cbServers.SelectedIndex = cbServers.FindStringExact(cbServers.Text);
            reFormula.bHasFocus = true;
            ((INotifyCollection<ServersArray>)Factory.Servers).OnDelete += svrs_OnDelete;
        }

        /// <summary>
        /// Appends each server in the notified batch to the combo.
        /// </summary>
        private void svrs_OnAdd(ServersArray array)
        {
            foreach (Server svr in array)
            {
                cbServers.Items.Add(svr);
            }
        }

        /// <summary>
        /// Subscribed in Load and removed in FormClosing; drops deleted servers from the combo.
        /// </summary>
        private void svrs_OnDelete(ServersArray array)
        {
            foreach (Server svr in array)
            {
                cbServers.Items.Remove(svr);
            }
        }

        /// <summary>
        /// Attached only to the current m_server's database collection, so the list follows that
        /// server alone.
        /// </summary>
        private void Databases_OnDelete(DatabasesInfoArray items)
        {
            foreach (DatabaseInfo info in items)
            {
                lvDatabases.Items.Remove(info);
            }
        }

        private void Databases_OnAdd(DatabasesInfoArray items)
        {
            foreach (DatabaseInfo info in items)
            {
                lvDatabases.Items.Add(info);
            }
        }

        /// <summary>
        /// Fires for programmatic changes too, such as the index set in Load, so every selection
        /// reloads the database list.
        /// </summary>
        private void cmbServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            bnServerQuery_Click(sender, e);
        }

        /// <summary>
        /// Needs m_server set. The list is cleared first, so a failed load or the "none" server
        /// leaves it empty; "none" still returns true. Enumerating Databases is where a connection
        /// failure surfaces, wrapped with the server name.
        /// </summary>
        private bool PopulateDatabaseList()
        {
            lvDatabases.Items.Clear();
            try
            {
                if (String.Compare(m_server.Name, "none", true) != 0)
                {
                    foreach (DatabaseInfo info in m_server.Databases)
                    {
                        lvDatabases.Items.Add(info);
                    }
                }
                return true;
            }
            catch (Exception x)
            {
                Exception xx = new Exception("selroTo Excel was unable to establish a connection with server: " + m_server.Name, x);
                ExceptionForm form = new ExceptionForm(xx);
                form.ShowDialog();
                return false;
            }
        }

        private void bnServerQuery_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            m_server = SelectedServer;

            if (m_server != null)
            {
                bool success = PopulateDatabaseList();
                // Row 1 of the table holds the Database label and list; they are enabled only when
                // loading succeeded.
                foreach (Control control in tableLayoutPanel1.Controls)
                {
                    if (this.tableLayoutPanel1.GetRow(control) == 1)
                    {
                        control.Enabled = success;
                    }
                }
                if (success) lvDatabases.Select();
            } 
            else lvDatabases.Items.Clear();
            Cursor.Current = Cursors.Default;
        }

        private void bnDatabaseQuery_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (this.lvDatabases.SelectedItems.Count > 0)
            {
                try
                {
                    // Opens with empty user name and password and disposes at once; only the
                    // success of the open matters.
                    Api.Database db = Factory.Databases.Open(this.m_server.Provider, this.m_server.FullHost, this.lvDatabases.Text, "", "");
                    ((IDisposable)db).Dispose();
                    MessageBox.Show("Your connection is valid.");
                }
                catch ( System.Exception eConn)
                {
                    string sInner = eConn.InnerException != null ? eConn.InnerException.Message.ToLower() : string.Empty;

                    // Messages are lowercased, so "Credentials" in either the error or its inner
                    // error counts as a reachable server that needs a login.
                    if ((eConn.Message.ToLower() + sInner).Contains("credentials"))
                    {
                        MessageBox.Show("Your connection is valid, but a username and password will be required for login.");
                    }
                    else
                    {
                        ExceptionForm form = new ExceptionForm(eConn);
                        form.ShowDialog();
                    }
                }
            }
            else MessageBox.Show("Please select a database from the list.");
            Cursor.Current = Cursors.Default;
        }

        private void bnServersRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Refreshes the shared server collection; the combo changes only through its
            // subscribed notifications.
            Factory.Servers.Refresh();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Reads an existing OLAPOpen formula in the cell back into the dialog. It splits on the
        /// comma, since the Formula property always uses commas as argument separators, whatever
        /// the locale. It expects at least two arguments and a closing parenthesis as the last
        /// character.
        /// </summary>
        private void ImportFormula(Microsoft.Office.Interop.Excel.Range rCell)
        {
            string sFormula = (string)rCell.Formula;
            if (sFormula.ToLower().Contains("olapopen"))
            {
                // For =OLAPOpen("h","d","p") this keeps "h","d","p") and the next line drops the
                // closing parenthesis, leaving three quoted arguments to split.
                sFormula = sFormula.Substring(sFormula.IndexOf("(") + 1);
                sFormula = sFormula.Substring(0, sFormula.Length - 1);
                string[] sParams = sFormula.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                FormulaParam p1 = new FormulaParam(sParams[0], rCell.Application);
                // A cell reference argument shows its address in the combo; any other argument
                // shows its value.
                cbServers.Text = p1.ParamType == ParamType.Reference ? p1.RefAddress : p1.Value.ToString();
                FormulaParam p2 = new FormulaParam(sParams[1], rCell.Application);
                foreach (ListViewItem item in this.lvDatabases.Items)
                {
                    if (item.Text == p2.Value.ToString())
                    {
                        item.Selected = true;
                        break;
                    }
                }
            }
        }

        private void bnCancel_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // A FullHost of "olap1", database "Sales" and provider "MSOLAP" give
            // =OLAPOpen("olap1", "Sales", "MSOLAP"). Only the top-left cell of the chosen range
            // receives it.
            string sFormula = string.Format("=OLAPOpen(\"{0}\", \"{1}\", \"{2}\")", m_server.FullHost, lvDatabases.Text, m_server.Provider);
            reFormula.SelectedRange.Cells[1, 1].Formula = sFormula;
            // Recalculates at once so the cell shows the connection result before the dialog
            // closes.
            reFormula.SelectedRange.Calculate();
            // An owning slice wizard refreshes its OLAPOpen list and remembers this range as its
            // open cell.
            if (Owner is fmSliceWizard)
            {
                ((fmSliceWizard)Owner).UpdateOLAPOpens();
                ((fmSliceWizard)Owner).rOpen = reFormula.SelectedRange;
            }
            Cursor.Current = Cursors.Default;
            Close();
        }

        private void fmConnectionWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            Application.Idle -= new EventHandler(Application_Idle);
            ((INotifyCollection<ServersArray>)Factory.Servers).OnDelete -= svrs_OnDelete;
            // Lets an owning slice wizard react to this dialog closing, whether by OK, Cancel or
            // the window frame.
            if (Owner is fmSliceWizard)
            {
                ((fmSliceWizard)Owner).ConnectionWizardClosed();
            }
        }

        /// <summary>
        /// Raised only for a selection the user commits. Handlers move from the old server's
        /// databases to the new one's before reloading, so updates from the old server no longer
        /// reach the list; unlike bnServerQuery_Click, focus stays in the combo.
        /// </summary>
        private void cbServers_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            //remove the DB event handlers from the previous server
            if (m_server != null)
            {
                ((INotifyCollection<DatabasesInfoArray>)m_server.Databases).OnAdd -= this.Databases_OnAdd;
                ((INotifyCollection<DatabasesInfoArray>)m_server.Databases).OnDelete -= this.Databases_OnDelete;
            }
            m_server = SelectedServer;
            //add the DB event handlers to the new server
            if (m_server != null)
            {
                ((INotifyCollection<DatabasesInfoArray>)m_server.Databases).OnAdd += this.Databases_OnAdd;
                ((INotifyCollection<DatabasesInfoArray>)m_server.Databases).OnDelete += this.Databases_OnDelete;
            }
            if (m_server != null)
            {
                bool success = PopulateDatabaseList();
                foreach (Control control in tableLayoutPanel1.Controls)
                {
                    if (this.tableLayoutPanel1.GetRow(control) == 1)
                    {
                        control.Enabled = success;
                    }
                }
            }
            else
            {
                lvDatabases.Items.Clear();
            }
            Cursor.Current = Cursors.Default;
        }

        private void cbServers_KeyUp(object sender, KeyEventArgs e)
        {
            // Return or Tab counts as leaving the box, so a typed server name resolves straight
            // away.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                cbServers_Leave(sender, e);
            }
        }

        private void cbServers_Leave(object sender, EventArgs e)
        {
            // Only text matching no existing item triggers the lookup, which through
            // SelectedServer adds a new server.
            if (cbServers.Text != string.Empty && !FindExactStr(cbServers.Text))
            {
                bnServerQuery_Click(sender, e);
            }
        }

        /// <summary>
        /// FindStringExact ignores case and returns -1 on a miss; empty text returns false without
        /// searching.
        /// </summary>
        private bool FindExactStr(string searchString)
        {
            bool blnSig = false;
            if (searchString != string.Empty)
            {
                int index = cbServers.FindStringExact(searchString);
                if (index != -1) blnSig = true;
            }
            return blnSig;
        }

        private void btnSvrIdWizard_Click(object sender, EventArgs e)
        {
            if (svrIdWzrd.ShowDialog() == DialogResult.OK)
            {
                string newSvrId = svrIdWzrd.ServerId;
                Server aServer = null;
                // An id already in Factory.Servers reuses that server; otherwise a new one is
                // added, and a null result leaves the combo unchanged.
                if (!((IMetaCollection<Server>)Factory.Servers).TryGetValue(newSvrId, out aServer))
                {
                    aServer = Factory.Servers.Add(newSvrId);
                    if (aServer != null)
                    { cbServers.Items.Add(aServer); }
                    else return;
                }
                // Selecting raises SelectedIndexChanged, which loads this server's databases.
                cbServers.SelectedItem = aServer;
            }
        }
    }
}
