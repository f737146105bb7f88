/*
 * Lists servers whose registry or service state is wrong, one row per ServerRepairConfig, with the
 * config kept in the row's Tag so that each button handler can read it back. The repair and remove
 * handlers act either on the selected row or on every row, and delete a row once its action
 * succeeds. When a repair or bulk removal fails, the messages of the exception chain are written
 * into the row's Description column and the row stays. IsAllRepaired therefore turns true only
 * when every listed server has been repaired or removed.
 */
namespace InstMgr.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using InstMgrCore.Exceptions;
    using InstMgrCore.ServerManagement;

    /// <summary>
    /// RepairServer.
    /// </summary>
    public partial class RepairServer : SettingsControl // RepairServer.cs
    {
        /// <summary>
        /// CommentHeader.
        /// </summary>
        private static readonly string commentHeader = "Repair servers";

        /// <summary>
        /// Comment.
        /// </summary>
        private static readonly string comment = "Repair or remove servers with wrong state.";

        /// <summary>
        /// Initializes a new instance of the <see cref="RepairServer"/> class.
        /// </summary>
        /// <param name="wrongServers">Wrong servers.</param>
        public RepairServer(IEnumerable<ServerRepairConfig> wrongServers)
        {
            this.InitializeComponent();
            // A null sequence leaves the list empty, so IsAllRepaired is true at once.
            if (wrongServers != null)
            {
                foreach (ServerRepairConfig serverRepairConfig in wrongServers)
                {
                    // When both error codes are non-zero, the two messages are joined with no
                    // separator, as in "Registry has wrong state.Service has wrong state."; when
                    // both are zero the row is still added, with an empty description.
                    StringBuilder errorStatus = new StringBuilder();
                    if (serverRepairConfig.RegistryError != 0)
                    {
                        errorStatus.Append("Registry has wrong state.");
                    }

                    if (serverRepairConfig.ServiceError != 0)
                    {
                        errorStatus.Append("Service has wrong state.");
                    }

                    // Only the displayed text becomes "Default server"; the config in Tag keeps
                    // the empty name, and that name is what later repair and remove calls receive.
                    ListViewItem tmp = this.rvServers.AddRow(
                        serverRepairConfig.ServerName == string.Empty ? "Default server" : serverRepairConfig.ServerName,
                        errorStatus.ToString());
                    tmp.Tag = serverRepairConfig;
                }
            }
        }

        /// <summary>
        /// Gets the comment header.
        /// </summary>
        /// <value>The comment header.</value>
        public override string CommentHeader
        {
            get { return RepairServer.commentHeader; }
        }

        /// <summary>
        /// Gets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public override string Comment
        {
            get { return RepairServer.comment; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is all repaired.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is all repaired; otherwise, <c>false</c>.
        /// </value>
        public bool IsAllRepaired
        {
            get
            {
                // Failed rows stay in the list, so this stays false while any repair or removal
                // has not succeeded.
                return this.rvServers.Items.Count == 0;
            }
        }

        /// <summary>
        /// Handles single repair click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void btnRepair_Click(object sender, EventArgs e)
        {
            // MultiSelect is false, so at most one row is acted on; with no selection the click
            // does nothing.
            if (this.rvServers.SelectedItem == null)
            {
                return;
            }

            ServerRepairConfig config = (ServerRepairConfig)this.rvServers.SelectedItem.Tag;
            try
            {
                Server.Repair(config);
            }
            catch (Exception exc)
            {
                StringBuilder builder = new StringBuilder();
                bool coreException = false;
                // Walks the exception chain from outermost to innermost, so outer "A" with inner
                // "B" yields "A; B; ", and notes whether any level is a CoreException.
                while (exc != null)
                {
                    if (!coreException && exc is CoreException)
                    {
                        coreException = true;
                    }

                    builder.Append(exc.Message).Append("; ");
                    exc = exc.InnerException;
                }

                // A CoreException anywhere in the chain ends the program with the collected text;
                // any other failure only updates the Description column and keeps the row.
                if (coreException)
                {
                    Program.ExitWithError(builder.ToString());
                }
                else
                {
                    this.rvServers.SelectedItem.SubItems[1].Text = builder.ToString();
                }

                return;
            }

            // Reached only when Repair returned without throwing.
            this.rvServers.Items.Remove(this.rvServers.SelectedItem);
        }

        /// <summary>
        /// Handles repair all click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void btnRepairAll_Click(object sender, EventArgs e)
        {
            // n advances only past failed rows; after a success RemoveAt shifts the next row into
            // index n. With three rows where only the second fails: row 0 is removed, the old row
            // 1 fails and n becomes 1, the old row 2 is removed at index 1, leaving one row.
            int n = 0;
            while (n < this.rvServers.Items.Count)
            {
                ServerRepairConfig config = (ServerRepairConfig)this.rvServers.Items[n].Tag;
                try
                {
                    Server.Repair(config);
                }
                catch (Exception exc)
                {
                    StringBuilder builder = new StringBuilder();
                    // Unlike the single repair, there is no CoreException check here; every
                    // failure is recorded in its row and the loop goes on.
                    while (exc != null)
                    {
                        builder.Append(exc.Message).Append("; ");
                        exc = exc.InnerException;
                    }

                    // Writes the text to column 1 (Description) of row n, then moves n past the
                    // failed row.
                    this.rvServers[n++, 1] = builder.ToString();
                    continue;
                }

                this.rvServers.Items.RemoveAt(n);
            }
        }

        /// <summary>
        /// Handles remove click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.rvServers.SelectedItem == null)
            {
                return;
            }

            ServerRepairConfig config = (ServerRepairConfig)this.rvServers.SelectedItem.Tag;
            // There is no catch here: if RemoveWrongServer throws, the exception leaves the
            // handler and the row is not removed.
            Server.RemoveWrongServer(config.ServerName);
            this.rvServers.Items.Remove(this.rvServers.SelectedItem);
        }

        /// <summary>
        /// Handles remove all click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            // Uses the same index scheme as repair all: n grows only on failure, and a successful
            // removal shifts the next row into place.
            int n = 0;
            while (n < this.rvServers.Items.Count)
            {
                ServerRepairConfig config = (ServerRepairConfig)this.rvServers.Items[n].Tag;
                try
                {
                    Server.RemoveWrongServer(config.ServerName);
                }
                catch (Exception exc)
                {
                    StringBuilder builder = new StringBuilder();
                    while (exc != null)
                    {
                        builder.Append(exc.Message).Append("; ");
                        exc = exc.InnerException;
                    }

                    this.rvServers[n++, 1] = builder.ToString();
                    continue;
                }

                this.rvServers.Items.RemoveAt(n);
            }
        }
    }
}
