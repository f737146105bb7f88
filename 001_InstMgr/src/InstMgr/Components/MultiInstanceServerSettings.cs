/*
 * Lets the user view, add, rename and delete server instances in a tree and edit each one's log-on
 * account and general properties, recording every change as a commit node instead of applying it
 * at once. ReloadState fills the tree from Server.ValidServers; each server node's Tag holds a
 * ServerSettings object, and the same object is added to the ServersContainer exposed as
 * CommitRoot. Selection drives the data flow: BeforeSelect writes the editor controls back into
 * the previously shown node through UpdateData, and AfterSelect loads the newly selected node into
 * the editors. A node whose log-on input is invalid is flagged WrongState and keeps a snapshot of
 * the editor values, so that input can be shown again and UpdateData() can refuse to finish.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using InstMgrCore.ServerManagement;
using InstMgrCore.Exceptions;

using InstMgr.CommitTypes;

using ServiceState = InstMgrCore.ServerManagement.ServiceState;

namespace InstMgr.Components
{
	/// <summary>
	/// The tree has one root node ("Servers", built in InitializeComponent) with no Tag, and server
	/// nodes sit directly beneath it, one level deep.
	/// </summary>
	public class MultiInstanceServerSettings : SettingsControl
	{
		#region Utils

		/// <summary>
		/// Server instance counter
		/// </summary>
		static int counter = 1;

		/// <summary>
		/// Default server name
		/// </summary>
		const string defaultServerName = "Default server";

		/// <summary>
		/// Comment header of commit changes
		/// </summary>
		const string commentHeader = "Multi instance server settings";

		/// <summary>
		/// Comment string
		/// </summary>
		const string comment = "Add/Remove servers.";

		#endregion Utils

		#region Fields

		/// <summary>
		/// Node that was selected last
		/// </summary>
		private TreeNode lostSelectionNode;

		/// <summary>
		/// Root node of servers tree
		/// </summary>
		private readonly TreeNode root;

		/// <summary>
		/// Container of servers commit nodes
		/// </summary>
		private readonly ServersContainer serviceContainer;

		#endregion Fields

		#region Private classes

		/// <summary>
		/// Server instance container
		/// </summary>
		private class ServerSettings : CommitNode
		{
			/// <summary>
			/// Server instance
			/// </summary>
			private readonly Server server;


			/// <summary>
			/// Set by UpdateData when the log-on editor reports a wrong password or a badly formed
			/// account. While it is true, UpdateData() returns false for the whole control.
			/// </summary>
			private bool isWrongState = false;

			/// <summary>
			/// Holds the editor snapshot written by SaveState while the node is in the wrong state.
			/// It is cleared when the log-on account is null.
			/// </summary>
			private object tag = null;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="serverName">Server name</param>
			/// <param name="type">Type of commit</param>
			public ServerSettings(string serverName, CommitType type) : this(new Server(serverName), type){}

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="server">Server</param>
			/// <param name="type">Type of commit</param>
			public ServerSettings(Server server, CommitType type) : base(type)
			{
				this.server = server;
			}

			/// <summary>
			/// Copy constructor for deleted server instance (renaming)
			/// </summary>
			/// <param name="serverName">New name of server</param>
			/// <param name="copy">Old server settings</param>
			public ServerSettings(string serverName, ServerSettings copy) :
				base(CommitType.Added, copy.nodes)
			{
				// Renaming a registered server produces a new Added record built from the old
				// server. It takes over the old node's children, wrong-state flag and saved
				// snapshot, so invalid input survives the rename.
				server = Server.Create(serverName, copy.server);
				isWrongState = copy.isWrongState;
				tag = copy.tag;
			}

			/// <summary>
			/// Server for manipulation
			/// </summary>
			public Server ServerInstance
			{
				get { return server; }
			}

			/// <summary>
			/// Description
			/// </summary>
			public override string Description
			{
				get
				{
					// An empty server name is shown as the default server label.
					StringBuilder desc = new StringBuilder(
						server.ServerName == string.Empty ?
							defaultServerName : server.ServerName);

					// Details are listed only for Modified records and are read from bit flags in
					// a fixed order: 8 startup type, 2 path, 1 account, 4 description. For
					// example, Modifications = 3 gives "name ( Path = p; Account = a )".
					if (server.Modifications != 0u &&
						Type == CommitType.Modified)
					{
						desc.Append(" ( ");
						if ((server.Modifications & 8u) != 0)
						{
							desc.Append("StartupType = ").Append(server.StartupType.ToString()).Append("; ");
						}

						if ((server.Modifications & 2u) != 0)
						{
							desc.Append("Path = ").Append(server.PathToBinary).Append("; ");
						}

						if ((server.Modifications & 1u) != 0)
						{
							desc.Append("Account = ").Append(server.Account).Append("; ");
						}

						if ((server.Modifications & 4u) != 0)
						{
							desc.Append("Description = ").Append(server.Description).Append("; ");
						}

						// Strips the "; " left after the last entry before the closing bracket is
						// added.
						desc.Remove(desc.Length - 2, 2);
						desc.Append(" )");
					}

					return desc.ToString();
				}
			}


			/// <summary>
			/// Is wrong state
			/// </summary>
			public bool WrongState
			{
				get { return isWrongState; }
				set { isWrongState = value; }
			}

			/// <summary>
			/// Tag contents temporary data
			/// </summary>
			public object Tag
			{
				get { return tag; }
				set { tag = value; }
			}


			/// <summary>
			/// Commit changes
			/// </summary>
			/// <exception cref="CommitException">Commit changes failed</exception>
			public override void Commit()
			{
				try
				{
					// Added registers the server, Deleted unregisters it and Modified applies the
					// property changes. Nothing makes no call.
					switch (Type)
					{
						case CommitType.Added:
							server.Register();
							break;
						case CommitType.Deleted:
							server.UnRegister();
							break;
						case CommitType.Modified:
							server.CommitChanges();
							break;
					}
				}
				catch (ServerException e)
				{
					// Wraps the failure with this node, so the caller can tell which server
					// failed.
					throw new CommitException("Server commit changes failed", this, e);
				}
			}
		}

		/// <summary>
		/// Servers container.
		/// </summary>
		private class ServersContainer : CommitNode
		{
			#region CommitNode implementation
			/// <summary>
			/// Type of container
			/// </summary>
			public override CommitType Type
			{
				// The type is never stored. It is Modified as soon as any child has a type other
				// than Nothing, and Nothing otherwise, including when there are no children.
				get
				{
					foreach (CommitNode node in Nodes)
					{
						if (node.Type != CommitType.Nothing)
						{
							return CommitType.Modified;
						}
					}

					return CommitType.Nothing;
				}
			}

			/// <summary>
			/// Description
			/// </summary>
			public override string Description
			{
				get
				{
					StringBuilder text = new StringBuilder();

					text.Append("Servers manipulations");

					// Children of type Nothing are not counted. Two Added and one Deleted give
					// "Servers manipulations ( Added: 2; Deleted: 1)". With no changes, only the
					// header is returned.
					int added = 0, deleted = 0, modified = 0;
					foreach (CommitNode node in Nodes)
					{
						switch (node.Type)
						{
							case CommitType.Added:
								added++;
								break;
							case CommitType.Deleted:
								deleted++;
								break;
							case CommitType.Modified:
								modified++;
								break;
						}
					}

					if (added != 0 || deleted != 0 || modified != 0)
					{
						text.Append(" ( ");
						if (added != 0)
						{
							text.Append("Added: ").Append(added).Append("; ");
						}

						if (deleted != 0)
						{
							text.Append("Deleted: ").Append(deleted).Append("; ");
						}

						if (modified != 0)
						{
							text.Append("Modified: ").Append(modified).Append("; ");
						}

						text.Remove(text.Length - 2, 2);
						text.Append(')');
					}

					return text.ToString();
				}
			}
			/// <summary>
			/// Commit changes
			/// </summary>
			public override void Commit() { }
			#endregion CommitNode implementation
		}

		#endregion Private classes

		#region Ctor

		/// <summary>
		/// Constructor
		/// </summary>
		public MultiInstanceServerSettings()
		{
			// Must run first, because root is read from the tree's first node, which
			// InitializeComponent creates.
			InitializeComponent();

			serviceContainer = new ServersContainer();
			root = tvServers.Nodes[0];

			// Set access to controls
			SetAccessToControls(null);
		}
		#endregion Ctor

		#region SettingsControl implementation

		/// <summary>
		/// Root commit node
		/// </summary>
		public override CommitNode CommitRoot
		{
			// The children are the settings of the visible server nodes plus Deleted records whose
			// nodes have already been removed from the tree.
			get { return serviceContainer; }
		}

		/// <summary>
		/// Comment header of commit changes
		/// </summary>
		public override string CommentHeader
		{
			get { return commentHeader; }
		}

		/// <summary>
		/// Comment string
		/// </summary>
		public override string Comment
		{
			get { return comment; }
		}

		/// <summary>
		/// Standard control icon
		/// </summary>
		public override Image Icon
		{
			// Uses the single 32-pixel image filled into imageIcon.
			get { return imageIcon.Images[0]; }
		}

		/// <summary>
		/// Initial servers
		/// </summary>
		private static IList<ServerSettings> InitialServers
		{
			get
			{
				// Builds a new list on every read. Each valid server is wrapped with
				// CommitType.Nothing, so an unchanged reload contributes no commits.
				List<ServerSettings> settings= new List<ServerSettings>();

				Server[] instances = Server.ValidServers;
				foreach (Server si in instances)
				{
					ServerSettings ss = new ServerSettings(si, CommitType.Nothing);
					settings.Add(ss);
				}

				return settings;
			}
		}

		/// <summary>
		/// Restore settings
		/// </summary>
		public override void ReloadState()
		{
			// Clearing first keeps a reload from duplicating nodes and discards all pending Added,
			// Deleted and Modified records.
			ClearState();

			IList<ServerSettings> servers = InitialServers;

			TreeNode settingsNode;
			foreach (ServerSettings s in servers)
			{
				// The default server is labelled with the fixed default name instead of its own
				// name.
				settingsNode = root.Nodes.Add(
					(s.ServerInstance.DefaultServer ?
					defaultServerName : s.ServerInstance.ServerName));
				settingsNode.Tag = s;

				SetNodeStatus(settingsNode);

				// The tree node and the container share one ServerSettings object, so edits made
				// through the tree are exactly what gets committed.
				serviceContainer.Nodes.Add(s);
			}

			root.ExpandAll();
		}

		/// <summary>
		/// Update modified data
		/// </summary>
		/// <returns>True if is updated</returns>
		/// <remarks>Saves current data when correct and need to modify server state</remarks>
		public override bool UpdateData()
		{
			// Flushes the current editor values into the selected node first, so input not yet
			// saved by a selection change is also validated.
			UpdateData(tvServers.SelectedNode);

			// Stops at the first node with settings that is in the wrong state: that node is
			// selected, its editors are enabled and its snapshot is restored, and false is
			// returned. A node without settings is selected but does not stop the scan.
			foreach (TreeNode node in root.Nodes)
			{
				if (!IsValidStateOfNode(node))
				{
					tvServers.SelectedNode = node;
					SetAccessToControls(node);
					if (node.Tag != null)
					{
						LoadState((ServerSettings) node.Tag);
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Update data
		/// </summary>
		/// <returns>Is updated succesfully</returns>
		private bool UpdateData(TreeNode node)
		{
			// No selection counts as success.
			if (node == null) { return true; }

			try
			{
				ServerSettings settings = (ServerSettings) node.Tag;
				// The root node has no settings, so it reports failure.
				if (settings == null) { return false; }

				// A null account means nothing to validate, so the flag is cleared and any saved
				// snapshot is dropped. Otherwise the log-on control's error flags decide.
				if (logOn.Account == null)
				{
					settings.WrongState = false;
					settings.Tag = null;
				}
				else
					settings.WrongState = (logOn.WrongPassword || logOn.AccountWrongFormat);

				if (settings.WrongState)
				{
					// Invalid input is kept only as a snapshot; the server object is left
					// untouched.
					SaveState(settings);
				}
				else
				{
					// Values are copied only when they differ. An Added record stays Added, so a
					// new server is still registered rather than modified.
					if (settings.ServerInstance.Account != logOn.Account ||
						settings.ServerInstance.Password != logOn.Password)
					{
						settings.ServerInstance.Account = logOn.Account;
						settings.ServerInstance.Password = logOn.Password;
						if (settings.Type != CommitType.Added)
						{
							settings.Type = CommitType.Modified;
						}
					}

					// All three general properties are copied together as soon as any one of them
					// differs.
					if (settings.ServerInstance.Description != gspServiceProperties.Description ||
						settings.ServerInstance.PathToBinary != gspServiceProperties.PathToBinary ||
						settings.ServerInstance.StartupType != gspServiceProperties.StartupType)
					{
						settings.ServerInstance.Description =		gspServiceProperties.Description;
						settings.ServerInstance.PathToBinary =		gspServiceProperties.PathToBinary;
						settings.ServerInstance.StartupType =		gspServiceProperties.StartupType;

						if (settings.Type != CommitType.Added)
						{
							settings.Type = CommitType.Modified;
						}
					}
				}

				return (!settings.WrongState);
			}
			catch (Exception e)
			{
				// Any exception is shown to the user and counts as a failed update.
				MessageBox.Show(e.Message);
				return false;
			}
		}
		#endregion SettingsControl implementation

		#region Clear state

		/// <summary>
		/// Clear control state
		/// </summary>
		private void ClearState()
		{
			// Resets the last-shown node as well, so the next BeforeSelect does not write editor
			// values into a node that has been removed.
			root.Nodes.Clear();
			serviceContainer.RemoveAllNodes();
			lostSelectionNode = null;
		}
		#endregion Clear state

		#region Add/Remove servers
		
		/// <summary>
		/// Add new server to tree
		/// </summary>
		/// <param name="parent">Parent node</param>
		private void AddNewServerToTree(TreeNode parent)
		{
			// Adding is allowed only under the root, which is the only node without a parent.
			if (CheckToAddElements(parent))
			{
				string serverName = string.Format("InstName{0}", counter++);
				TreeNode newNode = parent.Nodes.Add(serverName);
				ServerSettings newSetting = new ServerSettings(serverName, CommitType.Added);
				newNode.Tag = newSetting;

				SetNodeStatus(newNode);

				// The new server is recorded as Added at once, before its name has been confirmed.
				serviceContainer.Nodes.Add(newSetting);

				parent.Expand();
				// The final name is checked in tvServers_AfterLabelEdit.
				newNode.BeginEdit();
			}
		}

		/// <summary>
		/// Modify server name
		/// </summary>
		/// <param name="node">Node</param>
		private static void ModifyServerName(TreeNode node)
		{
			// Renaming follows the same rule as deleting: not the root and not the default server.
			if (CheckToDelete(node))
			{
				node.BeginEdit();
			}
		}

		/// <summary>
		/// Delete server
		/// </summary>
		/// <param name="node">Node</param>
		private void DeleteServer(TreeNode node)
		{
			if (CheckToDelete(node))
			{
				if (MessageBox.Show(
					string.Format("Are you sure want to delete server \"{0}\"?", node.Text),
					string.Empty,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					ServerSettings settings = (ServerSettings) node.Tag;
					// A server that exists is marked Deleted, along with its child records, and
					// stays in the container so Commit unregisters it. A server never registered
					// is simply dropped.
					if (settings.ServerInstance.IsExist)
					{
						settings.SetRecursiveType(CommitType.Deleted);
					}
					else
					{
						serviceContainer.Nodes.Remove(settings);
					}

					// Forgets the removed node so the next BeforeSelect does not update it.
					if (lostSelectionNode == node) { lostSelectionNode = null; }
					node.Remove();
				}
			}
		}

		#endregion Add/Remove servers

		#region Set access to controls
		
		/// <summary>
		/// Set access to controls
		/// </summary>
		/// <param name="node">Tree node</param>
		private void SetAccessToControls(TreeNode node)
		{
			// Add is enabled only on the root; rename and delete only on non-default server nodes;
			// the editors only on nodes that carry settings.
			tvcmAddChild.Enabled =
				CheckToAddElements(node);

			tvcmModifyServerName.Enabled = tvcmDeleteServer.Enabled =
				CheckToDelete(node);

			logOn.Enabled = gspServiceProperties.Enabled =
				(node != null && node.Tag != null);

			// The node is stored in the menu items' Tag, so their click handlers act on this node
			// rather than on a later selection.
			tvcmDeleteServer.Tag = tvcmModifyServerName.Tag = tvcmAddChild.Tag = node;
		}

		#endregion Set access to controls

		#region Service states

		/// <summary>
		/// Save current setting
		/// </summary>
		private void SaveState(ServerSettings ss)
		{
			// The snapshot is keyed by each editor control's Name, and the values are opaque
			// objects supplied by those controls.
			if (ss != null)
			{
				Dictionary<string, object> savedValues = new Dictionary<string, object>();
				savedValues.Add(logOn.Name, logOn.Values);
				savedValues.Add(gspServiceProperties.Name, gspServiceProperties.Values);


				ss.Tag = savedValues;
			}
		}

		/// <summary>
		/// Load setting
		/// </summary>
		private void LoadState(ServerSettings ss)
		{
			// Values are restored only when the Tag holds a snapshot dictionary; otherwise the
			// editors are left as they are.
			if (ss != null &&
				ss.Tag != null && ss.Tag is Dictionary<string, object>)
			{
				Dictionary<string, object> savedValues = (Dictionary<string, object>) ss.Tag;

				logOn.Values =
					savedValues[logOn.Name];

				gspServiceProperties.Values =
					savedValues[gspServiceProperties.Name];
			}
		}

		#endregion Service states

		#region Display current service settings

		/// <summary>
		/// Display connected data in control
		/// </summary>
		/// <param name="node">Node</param>
		private void DisplayData(TreeNode node)
		{
			// Both editors are reset first, so a node without settings, such as the root, shows no
			// values left over from the previous node.
			logOn.Reset();
			gspServiceProperties.Reset();

			if (node != null && node.Tag != null)
			{
				ServerSettings ss = (ServerSettings) node.Tag;
				// A node in the wrong state shows the user's rejected input rather than the
				// server's stored values.
				if (ss.WrongState)
				{
					LoadState(ss);
				}
				else
				{
					DisplayData(ss);
				}
				// Remembers the node, so the next BeforeSelect saves the editor values into it.
				lostSelectionNode = node;
			}
			else
			{
				lostSelectionNode = null;
			}
		}

		/// <summary>
		/// Display connected data in control
		/// </summary>
		/// <param name="ss">Server settings holder</param>
		private void DisplayData(ServerSettings ss)
		{
			// Fills the editors from the server object itself, including its current account and
			// password.
			logOn.Account = ss.ServerInstance.Account;
			logOn.Password = ss.ServerInstance.Password;

			gspServiceProperties.ServerName = ss.ServerInstance.ServerName;
			gspServiceProperties.StartupType = ss.ServerInstance.StartupType;
			gspServiceProperties.Description = ss.ServerInstance.Description;
			gspServiceProperties.PathToBinary = ss.ServerInstance.PathToBinary;
		}
		#endregion Display current service settings


		#region Static logic

		/// <summary>
		/// Check state of node
		/// </summary>
		/// <param name="node">Node to check</param>
		/// <returns>True if the node holds settings in a valid state</returns>
		private static bool IsValidStateOfNode(TreeNode node)
		{
			// The root has no settings and is therefore never valid.
			return ((node != null && node.Tag != null &&
				!((ServerSettings) node.Tag).WrongState));
		}

		/// <summary>
		/// Check to add elements
		/// </summary>
		/// <param name="node">Parent node</param>
		/// <returns>True value in there</returns>
		private static bool CheckToAddElements(TreeNode node)
		{
			// In this tree only the root has no parent.
			return (node != null && node.Parent == null);
		}

		/// <summary>
		/// Check to delete
		/// </summary>
		/// <param name="node">Node</param>
		/// <returns>True value in there</returns>
		private static bool CheckToDelete(TreeNode node)
		{
			return (node != null && node.Parent != null && !IsDefaultServer(node));
		}

		/// <summary>
		/// Check default server
		/// </summary>
		/// <param name="node">Check node</param>
		/// <returns>True value in there</returns>
		private static bool IsDefaultServer(TreeNode node)
		{
			// A node without settings, such as the root, is never the default server.
			if (node == null || node.Tag == null) { return false; }

			return ((ServerSettings) node.Tag).ServerInstance.DefaultServer;
		}

		/// <summary>
		/// Set node status
		/// </summary>
		/// <param name="node">Node</param>
		private static void SetNodeStatus(TreeNode node)
		{
			if (node == null || node.Tag == null) { return; }
			ServerSettings settings = (ServerSettings)node.Tag;

			// Image indexes are 1 running, 2 paused, 3 stopped, 4 unknown and 5 for a server that
			// does not exist yet; index 0 is the tree default used by the root. Any other state
			// keeps the node's previous image.
			if (settings.ServerInstance.IsExist)
			{
				switch (settings.ServerInstance.State)
				{
					case ServiceState.Running:
						node.ImageIndex = node.SelectedImageIndex = 1;
						break;
					case ServiceState.Paused:
						node.ImageIndex = node.SelectedImageIndex = 2;
						break;
					case ServiceState.Stoped:
						node.ImageIndex = node.SelectedImageIndex = 3;
						break;
					case ServiceState.Unknown:
						node.ImageIndex = node.SelectedImageIndex = 4;
						break;
				}
			}
			else
			{
				node.ImageIndex = node.SelectedImageIndex = 5;
			}
		}
		#endregion Static logic

		#region Event handlers

		/// <summary>
		/// Acts on the node stored in the menu item's Tag by SetAccessToControls.
		/// </summary>
		private void tvcmAddChild_Click(object sender, EventArgs e)
		{
			AddNewServerToTree((TreeNode) tvcmAddChild.Tag);
		}

		private void tvcmDeleteServer_Click(object sender, EventArgs e)
		{
			DeleteServer((TreeNode) tvcmDeleteServer.Tag);
		}

		private void tvcmModifyServerName_Click(object sender, EventArgs e)
		{
			ModifyServerName((TreeNode) tvcmModifyServerName.Tag);
		}

		
		private void tvServers_KeyUp(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// Insert always adds under the root, whatever node is selected.
				case Keys.Insert:
					AddNewServerToTree(root);
					break;
				case Keys.F2:
					ModifyServerName(tvServers.SelectedNode);
					break;
				case Keys.Delete:
					DeleteServer(tvServers.SelectedNode);
					break;
				// The selection can change through the keyboard, so the menu state is refreshed
				// from the new selection.
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					SetAccessToControls(tvServers.SelectedNode);
					break;
			}
		}

		private void tvServers_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// The result is ignored, so leaving invalid input only flags the node; UpdateData()
			// enforces validity later.
			UpdateData(lostSelectionNode);
		}

		private void tvServers_AfterSelect(object sender, TreeViewEventArgs e)
		{
			DisplayData(e.Node);
		}

		private void tvServers_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// The root and the default server cannot be renamed.
			if (e.Node == root || IsDefaultServer(e.Node))
			{
				e.CancelEdit = true;
			}
			else if (e.Label == defaultServerName)
			{
				e.CancelEdit = true;
				e.Node.BeginEdit();
			}
			else
			{
				// Names must be unique among servers. A null label means the edit ended without a
				// change, so the node's current text is checked instead; either clash cancels the
				// edit and reopens it.
				foreach (TreeNode node in root.Nodes)
				{
					if (node != e.Node && (node.Text == e.Label ||
						(e.Label == null && node.Text == e.Node.Text)))
					{
						e.CancelEdit = true;
						e.Node.BeginEdit();
						return;
					}
				}

				if (e.Label != null)
				{
					ServerSettings settings = (ServerSettings) e.Node.Tag;

					// A node that had no settings gets a new Added record.
					if (settings == null)
					{
						settings = new ServerSettings(e.Label, CommitType.Added);
						e.Node.Tag = settings;
						serviceContainer.Nodes.Add(settings);
					}
					else
					{
						bool towIfExistPassword = false;
						// A registered server is not renamed in place. The old record is marked
						// Deleted and stays in the container, and a new Added copy replaces the
						// node's Tag. For example, renaming existing "A" to "B" leaves "A" Deleted
						// and "B" Added.
						if (settings.ServerInstance.IsExist)
						{
							settings.Type = CommitType.Deleted;

							settings = new ServerSettings(e.Label, settings);
							e.Node.Tag = settings;
							serviceContainer.Nodes.Add(settings);

							// If the copied server has an account, the user is asked to enter the
							// password again.
							towIfExistPassword = !String.IsNullOrEmpty(settings.ServerInstance.Account);

						}
						else
						{
							// A server not yet registered is still Added, so its name can be
							// changed directly.
							settings.ServerInstance.ServerName = e.Label;
						}

						if (towIfExistPassword)
						{
							logOn.SetPasswordFail();
							MessageBox.Show("Server has been changed. Please, enter password again.");
						}
					}
				}
			}
		}

		
		private void tvServers_MouseDown(object sender, MouseEventArgs e)
		{
			TreeViewHitTestInfo info = tvServers.HitTest(e.Location);
			TreeNode node = null;
			if (info != null && info.Node != null)
			{
				node = info.Node;
			}

			// A right click selects the node under the cursor, or clears the selection on empty
			// space. The menu opens only for nodes that are not the default server.
			if (e.Button == MouseButtons.Right)
			{
				tvServers.SelectedNode = node;
				if (node != null && !IsDefaultServer(node))
				{
					tvContextMenu.Show(PointToScreen(e.Location));
				}
			}

			// Enablement and the menu items' target follow the node under the cursor for every
			// button.
			SetAccessToControls(node);
		}

		private void MultiInstanceServerSettings_VisibleChanged(object sender, EventArgs e)
		{
			// When the control becomes visible, menu state and editors are refreshed from the
			// current selection.
			if (Visible)
			{
				SetAccessToControls(tvServers.SelectedNode);
				DisplayData(tvServers.SelectedNode);
			}
		}

		#endregion Event handlers

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private SplitContainer verticalSplitter;
		private TreeView tvServers;
		private ContextMenuStrip tvContextMenu;
		private ToolStripMenuItem tvcmAddChild;
		private ToolStripMenuItem tvcmDeleteServer;
		private ToolStripMenuItem tvcmModifyServerName;
		private LogOnControl logOn;
		private GeneralServerProperties gspServiceProperties;
		private ImageList treeImageList;
		private ImageList imageIcon;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the container that owns the image lists and the context menu.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			TreeNode nodeRoot = new TreeNode("Servers");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiInstanceServerSettings));
			this.verticalSplitter = new SplitContainer();
			this.tvServers = new TreeView();
			this.treeImageList = new ImageList(this.components);
			this.gspServiceProperties = new GeneralServerProperties();
			this.logOn = new LogOnControl();
			this.tvContextMenu = new ContextMenuStrip(this.components);
			this.tvcmAddChild = new ToolStripMenuItem();
			this.tvcmDeleteServer = new ToolStripMenuItem();
			this.tvcmModifyServerName = new ToolStripMenuItem();
			this.imageIcon = new ImageList(this.components);
			this.verticalSplitter.Panel1.SuspendLayout();
			this.verticalSplitter.Panel2.SuspendLayout();
			this.verticalSplitter.SuspendLayout();
			this.tvContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// verticalSplitter
			// 
			this.verticalSplitter.Dock = DockStyle.Fill;
			this.verticalSplitter.Location = new Point(0, 0);
			this.verticalSplitter.Name = "verticalSplitter";
			this.verticalSplitter.Panel1.Controls.Add(this.tvServers);
			this.verticalSplitter.Panel2.Controls.Add(this.gspServiceProperties);
			this.verticalSplitter.Panel2.Controls.Add(this.logOn);
			this.verticalSplitter.Size = new Size(580, 318);
			this.verticalSplitter.SplitterDistance = 193;
			this.verticalSplitter.TabIndex = 0;
			// 
			// tvServers
			// 
			this.tvServers.Dock = DockStyle.Fill;
			this.tvServers.HideSelection = false;
			this.tvServers.ImageIndex = 0;
			this.tvServers.ImageList = this.treeImageList;
			this.tvServers.LabelEdit = true;
			this.tvServers.Location = new Point(0, 0);
			this.tvServers.Name = "tvServers";
			nodeRoot.Name = "nodeRoot";
			nodeRoot.Text = "Servers";
			this.tvServers.Nodes.AddRange(new TreeNode[] { nodeRoot });
			this.tvServers.SelectedImageIndex = 0;
			this.tvServers.Size = new Size(193, 318);
			this.tvServers.TabIndex = 0;
			this.tvServers.AfterLabelEdit += new NodeLabelEditEventHandler(this.tvServers_AfterLabelEdit);
			this.tvServers.AfterSelect += new TreeViewEventHandler(this.tvServers_AfterSelect);
			this.tvServers.KeyUp += new KeyEventHandler(this.tvServers_KeyUp);
			this.tvServers.BeforeSelect += new TreeViewCancelEventHandler(this.tvServers_BeforeSelect);
			this.tvServers.MouseDown += new MouseEventHandler(this.tvServers_MouseDown);
			// 
			// treeImageList
			// 
			this.treeImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
			BlankImages.Fill(this.treeImageList, 6, 16);
			this.treeImageList.TransparentColor = Color.Fuchsia;
			this.treeImageList.Images.SetKeyName(0, "services.bmp");
			this.treeImageList.Images.SetKeyName(1, "servicerunning.bmp");
			this.treeImageList.Images.SetKeyName(2, "servicepaused.bmp");
			this.treeImageList.Images.SetKeyName(3, "servicestoped.bmp");
			this.treeImageList.Images.SetKeyName(4, "serviceunknown.bmp");
			this.treeImageList.Images.SetKeyName(5, "serverAdded.bmp");
			// 
			// gspServiceProperties
			// 
			this.gspServiceProperties.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gspServiceProperties.Description = "";
			this.gspServiceProperties.Enabled = false;
			this.gspServiceProperties.Location = new Point(2, 0);
			this.gspServiceProperties.Name = "gspServiceProperties";
			this.gspServiceProperties.PathToBinary = "";
			this.gspServiceProperties.ServerName = "";
			this.gspServiceProperties.Size = new Size(376, 170);
			this.gspServiceProperties.StartupType = ServerStartupType.Automatic;
			this.gspServiceProperties.TabIndex = 2;
			this.gspServiceProperties.Values = resources.GetObject("gspServiceProperties.Values");
			// 
			// logOn
			// 
			this.logOn.Account = ".\\LocalSystem";
			this.logOn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.logOn.Location = new Point(2, 176);
			this.logOn.Name = "logOn";
			this.logOn.Password = "";
			this.logOn.Size = new Size(376, 138);
			this.logOn.TabIndex = 1;
			this.logOn.Values = resources.GetObject("logOn.Values");
			// 
			// tvContextMenu
			// 
			this.tvContextMenu.Items.AddRange(new ToolStripItem[] {
				this.tvcmAddChild,
				this.tvcmDeleteServer,
				this.tvcmModifyServerName});
			this.tvContextMenu.Name = "tvContextMenu";
			this.tvContextMenu.Size = new Size(202, 70);
			// 
			// tvcmAddChild
			// 
			this.tvcmAddChild.Name = "tvcmAddChild";
			this.tvcmAddChild.ShortcutKeyDisplayString = "Insert";
			this.tvcmAddChild.Size = new Size(201, 22);
			this.tvcmAddChild.Text = "Add Server";
			this.tvcmAddChild.Click += new EventHandler(this.tvcmAddChild_Click);
			// 
			// tvcmDeleteServer
			// 
			this.tvcmDeleteServer.Name = "tvcmDeleteServer";
			this.tvcmDeleteServer.ShortcutKeyDisplayString = "Delete";
			this.tvcmDeleteServer.Size = new Size(201, 22);
			this.tvcmDeleteServer.Text = "Delete Server";
			this.tvcmDeleteServer.Click += new EventHandler(this.tvcmDeleteServer_Click);
			// 
			// tvcmModifyServerName
			// 
			this.tvcmModifyServerName.Name = "tvcmModifyServerName";
			this.tvcmModifyServerName.ShortcutKeyDisplayString = "F2";
			this.tvcmModifyServerName.Size = new Size(201, 22);
			this.tvcmModifyServerName.Text = "Modify Server Name";
			this.tvcmModifyServerName.Click += new EventHandler(this.tvcmModifyServerName_Click);
			// 
			// imageIcon
			// 
			this.imageIcon.ImageStream = ((ImageListStreamer)(resources.GetObject("imageIcon.ImageStream")));
			BlankImages.Fill(this.imageIcon, 1, 32);
			this.imageIcon.TransparentColor = Color.Fuchsia;
			this.imageIcon.Images.SetKeyName(0, "services32.bmp");
			// 
			// MultiInstanceServerSettings
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.verticalSplitter);
			this.Name = "MultiInstanceServerSettings";
			this.Size = new Size(580, 318);
			this.VisibleChanged += new EventHandler(this.MultiInstanceServerSettings_VisibleChanged);
			this.verticalSplitter.Panel1.ResumeLayout(false);
			this.verticalSplitter.Panel2.ResumeLayout(false);
			this.verticalSplitter.ResumeLayout(false);
			this.tvContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion Component Designer generated code
	}
}
