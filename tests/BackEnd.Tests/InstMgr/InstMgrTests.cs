using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using InstMgr;
using InstMgr.CommitTypes;
using InstMgr.Components;
using InstMgrCore.ServerManagement;
using Microsoft.Win32;
using ServiceManager;
using Xunit;

namespace BackEnd.Tests.InstMgr
{
    /// <summary>
    /// InstMgr's jobs through its main window, against the service-manager stand-in (a temp folder)
    /// and Mono's registry (a temp folder).
    /// </summary>
    [Collection("Forms")]
    public class InstMgrTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "instmgr-" + Guid.NewGuid().ToString("N"));
        private MainForm form;

        public InstMgrTests()
        {
            Environment.SetEnvironmentVariable("SERVICEMANAGER_DIR", dir);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\selroTo", false);
        }

        public void Dispose()
        {
            if (form != null)
                form.Dispose();
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        [Fact]
        public void EditInstances_AddRenameDeletePropertiesLogOn_Committed()
        {
            Register("", "/opt/olap/server");
            Register("Old", "/opt/olap/old");
            Register("Gone", "/opt/olap/gone");
            Open();
            Assert.Equal("Multi instance server settings", Find<Label>("lblCommentHeader").Text);
            TreeView tv = Find<TreeView>("tvServers");

            tv.SelectedNode = tv.Nodes[0];
            KeyUp(tv, Keys.Insert);
            TreeNode added = tv.Nodes[0].LastNode;
            Assert.StartsWith("InstName", added.Text);
            EndLabelEdit(added, "New");
            tv.SelectedNode = added;
            Find<TextBox>("txtPathToBinary").Text = "/opt/olap/new";
            Find<TextBox>("txtDescription").Text = "New instance";
            Find<ComboBox>("cbStartupType").SelectedItem = ServerStartupType.Manual;

            tv.SelectedNode = ServerNode(tv, "Default server");
            Find<RadioButton>("rbThisAccount").Checked = true;
            Find<TextBox>("txtAccount").Text = @"OLAP\svc";
            Find<TextBox>("txtPassword").Text = Find<TextBox>("txtConfirm").Text = "secret";

            tv.SelectedNode = ServerNode(tv, "Old");
            KeyUp(tv, Keys.F2);
            EndLabelEdit(tv.SelectedNode, "Renamed");

            tv.SelectedNode = ServerNode(tv, "Gone");
            AnswerMessageBox("Yes");
            KeyUp(tv, Keys.Delete);
            Assert.Null(ServerNode(tv, "Gone"));

            Click("btnNext");
            Click("btnCommit");
            Assert.Equal("All operation was complete successfully.", Find<Label>("lblComment").Text);

            Assert.Equal(new[] { "", "New", "Renamed" }, Server.ValidServers.Select(s => s.ServerName).OrderBy(n => n));
            Assert.Empty(Server.WrongServers);
            Service created = ServiceControlManager.QueryServiceConfig("selroToServer$New");
            Assert.Equal(new object[] { "/opt/olap/new", "New instance", ServiceStartMode.Manual },
                new object[] { created.BinaryPath, created.Description, created.StartType });
            Assert.Equal("/opt/olap/old", ServiceControlManager.QueryServiceConfig("selroToServer$Renamed").BinaryPath);
            Assert.Equal(@"OLAP\svc", ServiceControlManager.QueryServiceConfig("selroToServer").Account);
        }

        [Fact]
        public void RepairPage_RepairsAndRemovesBrokenInstances()
        {
            Register("", "/opt/olap/server");
            Register("Lost", "/opt/olap/lost");
            ServiceControlManager.DeleteService("selroToServer$Lost");
            ServiceControlManager.CreateService("selroToServer$Stray", "Stray", ServiceStartMode.Manual, "/opt/stray", null, null);
            Open();
            Assert.Equal("Repair servers", Find<Label>("lblCommentHeader").Text);
            ListView rows = Find<ListView>("rvServers");
            Assert.Equal(new[] { "Lost Service has wrong state.", "Stray Registry has wrong state." },
                rows.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));

            KeyDown(rows, Keys.Down);
            Click("btnRemove");
            KeyDown(rows, Keys.Up);
            Click("btnRepair");
            Assert.Empty(rows.Items);

            Click("btnNext");
            Assert.Equal("Multi instance server settings", Find<Label>("lblCommentHeader").Text);
            Assert.False(Find<Button>("btnBack").Enabled);
            Assert.Equal(new[] { "Default server", "Lost" }, Find<TreeView>("tvServers").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));
            Assert.Empty(Server.WrongServers);
            Assert.Equal("/opt/olap/lost", ServiceControlManager.QueryServiceConfig("selroToServer$Lost").BinaryPath);
            Assert.DoesNotContain(ServiceControlManager.EnumServices(), s => s.Name == "selroToServer$Stray");
        }

        [Fact]
        public void ReviewAndCommit_ListsChanges_LogsTheFailedOne()
        {
            Register("", "/opt/olap/server");
            Register("A", "/opt/olap/a");
            Register("B", "/opt/olap/b");
            Open();
            TreeView tv = Find<TreeView>("tvServers");
            tv.SelectedNode = ServerNode(tv, "A");
            Find<TextBox>("txtDescription").Text = "changed";
            tv.SelectedNode = ServerNode(tv, "B");
            AnswerMessageBox("Yes");
            KeyUp(tv, Keys.Delete);

            Click("btnNext");
            Assert.Equal("Commit changes", Find<Label>("lblCommentHeader").Text);
            TreeNode review = Find<TreeView>("tvResut").Nodes[0];
            Assert.Equal("Servers manipulations ( Deleted: 1; Modified: 1)", review.Text);
            Assert.Equal(new[] { "A ( Description = changed )", "B" }, review.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));

            ServiceControlManager.DeleteService("selroToServer$B");
            Click("btnCommit");
            Assert.Equal("Some operations failed.", Find<Label>("lblComment").Text);
            Assert.Equal(new[] { "A ( Description = changed ) (Modified): Done", "B (Deleted): Server commit changes failed; Service manager error 1060.; "
                + "The specified service does not exist as an installed service.; " },
                Find<ErrorViewer>("").Items.Cast<ListViewItem>().Select(i => i.Text + ": " + i.SubItems[1].Text).OrderBy(n => n));
            Assert.Equal("changed", ServiceControlManager.QueryServiceConfig("selroToServer$A").Description);
        }

        [Fact]
        public void DeleteAnEditedServer_Unregisters()
        {
            Register("", "/opt/olap/server");
            Register("B", "/opt/olap/b");
            Open();
            TreeView tv = Find<TreeView>("tvServers");
            tv.SelectedNode = ServerNode(tv, "B");
            Find<TextBox>("txtDescription").Text = "changed";
            AnswerMessageBox("Yes");
            KeyUp(tv, Keys.Delete);
            tv.SelectedNode = ServerNode(tv, "Default server");

            Click("btnNext");
            Assert.Equal("Servers manipulations ( Deleted: 1)", Find<TreeView>("tvResut").Nodes[0].Text);
            Click("btnCommit");
            Assert.DoesNotContain(ServiceControlManager.EnumServices(), s => s.Name == "selroToServer$B");
        }

        [Fact]
        public void RepairPage_ClickBesideTheCells_SelectsNoRow()
        {
            Register("", "/opt/olap/server");
            Register("Lost", "/opt/olap/lost");
            ServiceControlManager.DeleteService("selroToServer$Lost");
            Open();
            ListView rows = Find<ListView>("rvServers");
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rows,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, rows.ClientSize.Height - 2, 0) });
            Click("btnRepair");
            Assert.Single(rows.Items);
        }

        [Fact]
        public void Wizard_RepairFirst_ThenInstances_ThenReview()
        {
            Register("", "/opt/olap/server");
            ServiceControlManager.CreateService("selroToServer$Stray", "Stray", ServiceStartMode.Manual, "/opt/stray", null, null);
            Open();
            Func<string> step = () => Find<Label>("lblCommentHeader").Text + (Find<Button>("btnBack").Enabled ? " back" : "")
                + (Find<Button>("btnNext").Enabled ? " next" : "") + (Find<Button>("btnCommit").Enabled ? " commit" : "");
            List<string> steps = new List<string> { step() };
            foreach (string button in new[] { "btnNext", "btnBack", "btnNext", "btnNext", "btnBack" })
            {
                Click(button);
                steps.Add(step());
            }
            Assert.Equal(new[] { "Repair servers next", "Multi instance server settings back next", "Repair servers next",
                "Multi instance server settings back next", "Commit changes back commit", "Repair servers next" }, steps);
        }

        [Fact]
        public void Commit_FailedNode_IsLogged_AndItsSubtreeSkipped()
        {
            List<string> committed = new List<string>();
            Node failed = new Node("fail", true, committed, new Node("failChild", false, committed));
            Node ok = new Node("ok", false, committed, new Node("okChild", false, committed));
            ResultSettings result = new ResultSettings();
            result.AddCommitSubtree(new Node("root", false, committed, failed, ok));

            result.Commit();

            Assert.True(result.CommitFailed);
            Assert.Equal(new[] { "ok", "okChild" }, committed);
            Assert.Equal(new[] { "fail (Modified) refused", "ok (Modified) ", "okChild (Modified) " },
                result.CommitLog.Select(l => l.LogMessage + " " + (l.Exception == null ? "" : l.Exception.Message)));
            Assert.Equal(CommitType.Modified, failed.Type);
            Assert.Equal(CommitType.Nothing, ok.Type);
        }

        [Fact]
        public void Commit_FailedGrandchild_FailsTheCommit()
        {
            List<string> committed = new List<string>();
            Node parent = new Node("parent", false, committed, new Node("child", true, committed));
            ResultSettings result = new ResultSettings();
            result.AddCommitSubtree(new Node("root", false, committed, parent));

            result.Commit();

            Assert.True(result.CommitFailed);
            Assert.Equal(CommitType.Modified, parent.Type);
        }

        private class Node : CommitNode
        {
            private readonly string name;
            private readonly bool fails;
            private readonly List<string> committed;

            public Node(string name, bool fails, List<string> committed, params Node[] children) : base(CommitType.Modified)
            {
                this.name = name;
                this.fails = fails;
                this.committed = committed;
                nodes.AddRange(children);
            }

            public override string Description { get { return name; } }

            public override void Commit()
            {
                if (fails)
                    throw new CommitException("refused", this);
                committed.Add(name);
            }
        }

        private static void Register(string name, string path)
        {
            Server server = new Server(name);
            server.PathToBinary = path;
            server.Register();
        }

        private void Open()
        {
            form = new MainForm();
            form.Show();
            Application.DoEvents();
        }

        private T Find<T>(string name) where T : Control
        {
            return Descendants(form).OfType<T>().Single(c => name == "" || c.Name == name);
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private static TreeNode ServerNode(TreeView tv, string text)
        {
            return tv.Nodes[0].Nodes.Cast<TreeNode>().SingleOrDefault(n => n.Text == text);
        }

        private void Click(string button)
        {
            Find<Button>(button).PerformClick();
            Application.DoEvents();
        }

        private static void KeyUp(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        private static void KeyDown(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// Types the label into the tree's open edit box and ends the edit.
        /// </summary>
        private static void EndLabelEdit(TreeNode node, string label)
        {
            node.TreeView.Controls.OfType<TextBox>().Single().Text = label;
            node.EndEdit(false);
        }

        /// <summary>
        /// Clicks the button of the next message box as soon as it is shown.
        /// </summary>
        private static void AnswerMessageBox(string button)
        {
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                Button answer = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<Button>()).FirstOrDefault(b => b.Text == button);
                if (answer == null)
                    return;
                timer.Dispose();
                answer.PerformClick();
            };
            timer.Start();
        }
    }
}
