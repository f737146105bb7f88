namespace BackEnd.Tests.Forms
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Reflection;
  using System.Windows.Forms;
  using BackEnd.Tests.Reporting;
  using selroTo.Api;
  using selroTo.ReportingObjects;
  using selroTo.Windows.Forms;
  using Xunit;

  /// <summary>
  /// The controls and dialogs of selroTo.Windows.Forms (Xvfb), driven through their own controls, on the
  /// database Sales of the OlapServer stand-in. Forms tests share one collection: one window at a time.
  /// </summary>
  [Collection("Forms")]
  public class FormsTests : IClassFixture<SalesDatabase>, IDisposable
  {
    private readonly SalesDatabase sales;
    private readonly List<Form> shown = new List<Form>();
    private Exception failure;

    public FormsTests(SalesDatabase sales)
    {
      this.sales = sales;
    }

    public void Dispose()
    {
      shown.ForEach(f => f.Dispose());
      Assert.Null(failure);
    }

    private Dimension Region { get { return sales.Db.Dimensions["Region"]; } }

    private T Show<T>(T control) where T : Control
    {
      Form form = control as Form ?? new Form { ClientSize = new Size(control.Width + 20, control.Height + 20), Controls = { control } };
      shown.Add(form);
      form.Show();
      Application.DoEvents();
      return control;
    }

    private static T Find<T>(Control root, string name) where T : Control
    {
      return Descendants(root).OfType<T>().First(c => c.Name == name);
    }

    private static IEnumerable<Control> Descendants(Control root)
    {
      return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }

    private static void Click(Control root, string button)
    {
      Find<Button>(root, button).PerformClick();
      Application.DoEvents();
    }

    private static void Raise(Control control, string on, EventArgs e)
    {
      control.GetType().GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
      Application.DoEvents();
    }

    /// <summary>
    /// Right-clicks a control: its context menu opens for it.
    /// </summary>
    private static void RightClick(Control control)
    {
      Point at = control.PointToScreen(new Point(5, 5));
      object[] message = { Message.Create(control.Handle, 0x7B, control.Handle, (IntPtr)((at.Y << 16) | at.X)) };
      typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, message);
      Application.DoEvents();
    }

    /// <summary>
    /// Drops data on a list over an item (or below its items), as a drag from another control ends.
    /// </summary>
    private static void Drop(ListView list, object data, ListViewItem over)
    {
      Point at = list.PointToScreen(over == null ? new Point(5, list.ClientSize.Height - 3) : new Point(over.Bounds.X + 5, over.Bounds.Y + 3));
      Raise(list, "OnDragDrop", new DragEventArgs(new DataObject(data), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.Move));
    }

    /// <summary>
    /// Acts in the next dialog of type T once it is shown modally, then clicks its OK (Cancel if it stays open).
    /// </summary>
    private void Answer<T>(Action<T> act) where T : Form
    {
      Timer timer = new Timer { Interval = 20 };
      timer.Tick += (s, e) =>
      {
        T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
        if (dialog == null)
          return;
        timer.Dispose();
        try
        {
          act(dialog);
          Click(dialog, "bnOK");
        }
        catch (Exception error)
        {
          failure = error;
        }
        if (dialog.DialogResult == DialogResult.None)
          dialog.DialogResult = DialogResult.Cancel;
      };
      timer.Start();
    }

    private static string Texts(ListView list)
    {
      return string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Text));
    }

    [Fact]
    public void MemberSelectionFiltersByTextLevelSubsetAndOrder()
    {
      ucMemberSelection pick = Show(new ucMemberSelection { dDimension = Region });
      Func<string> listed = () => ReportingTests.Names(pick.DisplayedMembers);
      Assert.Equal("World,Europe,America,France,Germany,USA,Canada", listed());

      Find<TextBox>(pick, "txtFilter").Text = "A";
      Find<RadioButton>(pick, "rbEnds").Checked = true;
      Click(pick, "bnFilter");
      Assert.Equal("America,USA,Canada", listed());
      // members of level 2 only (their parents are on level 1), last name first
      CheckedListBox levels = Find<CheckedListBox>(pick, "clbLevel");
      levels.SetItemChecked(0, false);
      levels.SetItemChecked(1, false);
      Find<ComboBox>(pick, "cbOrder").SelectedIndex = 2;
      Click(pick, "bnFilter");
      Assert.Equal("USA,Canada", listed());
      Find<ComboBox>(pick, "cbSubsets").SelectedItem = "Big markets";
      Find<TextBox>(pick, "txtFilter").Text = "r";
      Find<RadioButton>(pick, "rbContains").Checked = true;
      Find<ComboBox>(pick, "cbOrder").SelectedIndex = 1;
      Click(pick, "bnFilter");
      Assert.Equal("Germany", listed());
      ListView list = Find<ListView>(pick, "lvMemberList");
      list.Items[0].Selected = true;
      Assert.Equal("Germany", pick.SelectedMember.Name);

      // the hierarchy loads one level below what is shown
      Find<TabControl>(pick, "tabControl1").SelectedIndex = 1;
      TreeView tree = Find<TreeView>(pick, "tvHierarchy");
      TreeNode world = tree.Nodes[0].Nodes[0];
      Func<string> loaded = () => string.Join(",", world.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.Nodes.Count));
      Assert.Equal("Europe:0,America:0", loaded());
      world.Expand();
      Assert.Equal("Europe:2,America:2", loaded());
      world.Nodes[1].Expand();
      tree.SelectedNode = world.Nodes[1].Nodes[1];
      Assert.Equal("Canada", pick.SelectedMember.Name);
    }

    [Fact]
    public void MultipleMemberSelectionBuildsAnOrderedList()
    {
      ucMultipleMemberSelection multi = Show(new ucMultipleMemberSelection { dDimension = Region });
      ListView available = Find<ListView>(multi, "lvMemberList"), chosen = Find<ListView>(multi, "lvSelectedMembers");
      Action<ListView, int[]> select = (list, rows) =>
      {
        list.SelectedItems.Clear();
        foreach (int row in rows)
          list.Items[row].Selected = true;
      };
      select(available, new[] { 3, 5 });
      Click(multi, "bnAddSelected");
      select(available, new[] { 4 });
      Click(multi, "bnAddSelected");
      Assert.Equal("France,USA,Germany", ReportingTests.Names(multi.SelectedMembers));
      select(chosen, new[] { 2 });
      Click(multi, "bnUp");
      select(chosen, new[] { 0 });
      Click(multi, "bnDown");
      Assert.Equal("Germany,France,USA", ReportingTests.Names(multi.SelectedMembers));
      Click(multi, "bnInvert");
      Click(multi, "bnRemoveSelected");
      Assert.Equal("France", ReportingTests.Names(multi.SelectedMembers));

      // dragged members go before the member they are dropped on
      Drop(chosen, new[] { (ListViewItem)available.Items[6].Clone(), (ListViewItem)available.Items[1].Clone() }, chosen.Items[0]);
      Assert.Equal("Canada,Europe,France", ReportingTests.Names(multi.SelectedMembers));
      // names or the aliases of a group label both lists
      ComboBox aliases = Find<ComboBox>(multi, "cbAliasGroups");
      aliases.SelectedItem = "Codes";
      Raise(aliases, "OnSelectionChangeCommitted", EventArgs.Empty);
      Assert.Equal("CA,Europe,FR", Texts(chosen));
      Assert.Equal("FR", available.Items[3].Text);
      Click(multi, "bnAddAll");
      Assert.Equal(7, multi.SelectedMembers.Length);
      Click(multi, "bnRemoveAll");
      Assert.Empty(multi.SelectedMembers);
    }

    [Fact]
    public void ItemAndDimensionListsTakeDroppedRows()
    {
      fmDrillThrough drill = Show(new fmDrillThrough(sales.Sales.CreateCoordinate(new[] { "France", "Apples", "Jan", "Revenue" }, false)));
      ListView fields = Find<ListView>(drill, "lvSelectedItems"), rest = Find<ListView>(drill, "lvItemList");
      // a drag starts allowing a move only
      DragEventArgs enter = new DragEventArgs(new DataObject(fields.Items[0].Clone()), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
      Raise(fields, "OnDragEnter", enter);
      Assert.Equal(DragDropEffects.Move, enter.Effect & enter.AllowedEffect);
      // a field dropped on a later one goes before it; one dropped on the left list leaves the selection
      Drop(fields, fields.Items[0].Clone(), fields.Items[2]);
      Drop(rest, fields.Items[3].Clone(), null);
      Assert.Equal("Product,Region,Month | Measure", Texts(fields) + " | " + Texts(rest));

      ucMultipleDimensionSelection dims = Show(new ucMultipleDimensionSelection { cCube = sales.Sales });
      ListView available = Find<ListView>(dims, "lvDimensionList"), chosen = Find<ListView>(dims, "lvSelectedDimensions");
      enter = new DragEventArgs(new DataObject(available.Items[0].Clone()), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
      Raise(chosen, "OnDragEnter", enter);
      Assert.Equal(DragDropEffects.Move, enter.Effect & enter.AllowedEffect);
      Drop(chosen, available.Items[2].Clone(), null);
      Drop(chosen, available.Items[0].Clone(), chosen.Items[0]);
      Assert.Equal("Region,Month | Product,Measure", Texts(chosen) + " | " + Texts(available));
    }

    private ucSliceDimMemberSetup SliceSetup()
    {
      ucSliceDimMemberSetup setup = Show(new ucSliceDimMemberSetup { pPivot = new selroTo.Excel.garroRen.Slice(sales.Db, "Sales").pPivot, ShowPivotButtons = true });
      setup.RefreshPivotDisplay();
      return setup;
    }

    private static string Axes(ucSliceDimMemberSetup setup)
    {
      return string.Join(" | ", new[] { "lvPage", "lvColumn", "lvRow" }.Select(name => string.Join(",", Find<ListView>(setup, name).Items.Cast<ListViewItem>()
        .Select(i => i.Text + (name == "lvPage" ? "" : ((ReportDimension)i.Tag).iStackedIndex.ToString()) + ":" + i.SubItems[1].Text))));
    }

    [Fact]
    public void SliceSetupMovesDimensionsBetweenAxesAndRenumbersThem()
    {
      ucSliceDimMemberSetup setup = SliceSetup();
      ListView page = Find<ListView>(setup, "lvPage"), columns = Find<ListView>(setup, "lvColumn"), rows = Find<ListView>(setup, "lvRow");
      Assert.Equal("Region:World,Product:All Products | Month1:All | Measure1:All", Axes(setup));

      Drop(rows, page.Items[0], rows.Items[0]);
      Assert.Equal("Product:All Products | Month1:All | Region1:All,Measure2:All", Axes(setup));
      Drop(rows, rows.Items[1], rows.Items[0]);
      Assert.Equal("Product:All Products | Month1:All | Measure1:All,Region2:All", Axes(setup));
      Drop(rows, columns.Items[0], null);
      Assert.Equal("Product:All Products |  | Measure1:All,Region2:All,Month3:All", Axes(setup));
      Drop(columns, rows.Items[1], null);
      Drop(rows, rows.Items[0], rows.Items[1]);
      Assert.Equal("Product:All Products | Region1:All | Month1:All,Measure2:All", Axes(setup));
      Assert.Equal(ReportDimensionType.Column, setup.pPivot.Dimensions["Region"].Position);
    }

    [Fact]
    public void SliceSetupsKeepTheirOwnPivots()
    {
      ucSliceDimMemberSetup first = SliceSetup(), second = SliceSetup();
      Drop(Find<ListView>(first, "lvRow"), Find<ListView>(first, "lvPage").Items[0], null);
      Assert.Equal(ReportDimensionType.Row, first.pPivot.Dimensions["Region"].Position);
      Assert.Equal(ReportDimensionType.Page, second.pPivot.Dimensions["Region"].Position);
    }

    [Fact]
    public void SliceSetupMenuAndDialogsChooseMembersAndOptions()
    {
      ucSliceDimMemberSetup setup = SliceSetup();
      ListView rows = Find<ListView>(setup, "lvRow"), page = Find<ListView>(setup, "lvPage");
      ReportDimension measure = setup.pPivot.Dimensions["Measure"];
      // a right click on a row opens the member menu; a level is an item of its submenu
      Action<int, string> choose = (row, item) =>
      {
        rows.Items[row].Selected = true;
        RightClick(rows);
        ToolStripItemCollection items = rows.ContextMenuStrip.Items;
        (items.Find(item, false).FirstOrDefault() ?? ((ToolStripMenuItem)items[3]).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item)).PerformClick();
        Application.DoEvents();
      };
      choose(0, "onlyAggregateMembersToolStripMenuItem");
      Assert.Equal("Aggregates", rows.Items[0].SubItems[1].Text);
      choose(0, "1");
      Assert.Equal("Level:1", rows.Items[0].SubItems[1].Text);
      Answer<fmOLAPMember>(d => Find<ListView>(d, "lvMemberList").Items[0].Selected = true);
      choose(0, "childrenOfSpecificMemberToolStripMenuItem");
      Assert.Equal("Children:Profit", rows.Items[0].SubItems[1].Text);
      Answer<fmMultipleMembers>(d =>
      {
        Click(d, "bnRemoveAll");
        Find<ListView>(d, "lvMemberList").Items[2].Selected = true;
        Click(d, "bnAddSelected");
      });
      choose(0, "aSpecificListOfMembersToolStripMenuItem");
      Assert.Equal("Cost;", rows.Items[0].SubItems[1].Text);
      Assert.Equal("Cost", ReportingTests.Names(measure.Members));
      Drop(rows, page.Items[0], null);
      Answer<fmOLAPSubset>(d => Find<ListView>(d, "lvSubsets").Items[0].Selected = true);
      choose(1, "namedSubsetToolStripMenuItem");
      Assert.Equal("Region:Subset:Big markets", rows.Items[1].Text + ":" + rows.Items[1].SubItems[1].Text);

      // the page member is picked by a double click; the row options come back in the pivot
      page.Items[0].Selected = true;
      Answer<fmOLAPMember>(d => Find<ListView>(d, "lvMemberList").Items[2].Selected = true);
      Raise(page, "OnDoubleClick", EventArgs.Empty);
      Assert.Equal("Pears", page.Items[0].SubItems[1].Text);
      Answer<fmPivotRowColSettings>(d =>
      {
        Find<CheckBox>(d, "cbHideEmpty").Checked = true;
        Find<TextBox>(d, "txtConstraint").Text = "Revenue > 100";
      });
      Click(setup, "bnRowOptions");
      Assert.Equal("True Revenue > 100 False", setup.pPivot.GridParams.bHideEmptyRows + " " + setup.pPivot.GridParams.strRowConstraints + " " + setup.pPivot.GridParams.bHideEmptyCols);
    }

    [Fact]
    public void ConnectionDialogsReturnServerIdAndCredentials()
    {
      fmSvrIdWizard wizard = Show(new fmSvrIdWizard());
      Click(wizard, "bnOK");
      Assert.Equal(DialogResult.None, wizard.DialogResult);
      Find<ComboBox>(wizard, "cbProvider").SelectedItem = Provider.selroTo;
      Find<TextBox>(wizard, "txtHost").Text = " 127.0.0.1:34323 ";
      Click(wizard, "bnOK");
      Assert.Equal(DialogResult.OK, wizard.DialogResult);
      Assert.Equal(Factory.CreateServerId(Provider.selroTo, "127.0.0.1:34323"), wizard.ServerId);

      fmLogin login = Show(new fmLogin("127.0.0.1:34323", "Secure"));
      Assert.Equal("Secure on 127.0.0.1:34323", Find<Label>(login, "lblDatabase").Text);
      Find<TextBox>(login, "txtUsername").Text = "ann";
      Find<TextBox>(login, "txtPassword").Text = "ann12345";
      Click(login, "bnOK");
      Assert.Equal(DialogResult.OK, login.DialogResult);
      Assert.Equal("ann/ann12345", login.strUsername + "/" + login.strPassword);

      ExceptionForm error = Show(new ExceptionForm(new InvalidOperationException("outer", new ArgumentException("inner"))));
      Assert.Equal("outer", Find<Label>(error, "lblMessage").Text);
      Assert.Contains("ArgumentException: inner", Find<TextBox>(error, "txtDetails").Text);
    }

    [Fact]
    public void AnItemSelectionFiltersWhatItIsGiven()
    {
      ucMutipleItemSelection<string> none = Show(new ucMutipleItemSelection<string>());
      Click(none, "bnFilter");
      Assert.Empty(Find<ListView>(none, "lvItemList").Items);

      // Add All takes the rows the filter shows; the others stay available
      ucMutipleItemSelection<string> items = Show(new ucMutipleItemSelection<string>(new List<string> { "Region", "Product", "Month" }));
      Find<TextBox>(items, "txtFilter").Text = "on";
      Click(items, "bnFilter");
      Click(items, "bnAddAll");
      Assert.Equal("Product", Texts(Find<ListView>(items, "lvItemList")));
      Assert.Equal(new[] { "Region", "Month" }, items.SelectedItems);
    }

    [Fact]
    public void CubeDialogsReturnDimensionDrillThroughAndDump()
    {
      fmOLAPDimension pick = Show(new fmOLAPDimension(sales.Db, sales.Sales));
      ListView dims = Find<ListView>(pick, "lvDimensions");
      Assert.Equal("Region,Product,Month,Measure", Texts(dims));
      Click(pick, "bnOK");
      Assert.Equal(DialogResult.None, pick.DialogResult);
      dims.Items[2].Selected = true;
      Click(pick, "bnOK");
      Assert.Equal(DialogResult.OK, pick.DialogResult);
      Assert.Equal(3, pick.Cube.Dimensions.IndexOf(pick.SelectedDimension.Id) + 1);
      fmOLAPDimension all = Show(new fmOLAPDimension(sales.Db));
      Find<ListView>(all, "lvDimensions").Items[3].Selected = true;
      Click(all, "bnOK");
      Assert.Equal(4, all.Cube == null ? sales.Db.Dimensions.IndexOf(all.SelectedDimension) + 1 : 0);

      fmDrillThrough drill = Show(new fmDrillThrough(sales.Sales.CreateCoordinate(new[] { "France", "Apples", "Jan", "Revenue" }, false)));
      Find<CheckBox>(drill, "cbExpress").Checked = true;
      ListView fields = Find<ListView>(drill, "lvSelectedItems");
      fields.Items[3].Selected = true;
      Click(drill, "bnUp");
      Click(drill, "bnUnselect");
      fields.Items[1].Selected = true;
      Click(drill, "bnRemoveSelected");
      Click(drill, "bnOK");
      Assert.Equal(DialogResult.OK, drill.DialogResult);
      Assert.Equal("True False Region,Measure,Month", drill.DrillThrough.IsExpress + " " + drill.DrillThrough.IsToRelational + " " + string.Join(",", drill.DrillThrough.DisplayOrder));

      // the first level breaks the connection (the stand-in leaves the session on an operation it does not serve)
      Database secure = Factory.Databases.Open(Provider.selroTo, sales.Host, "Secure", "admin", "admin123");
      fmDumpView dump = Show(new fmDumpView(new[] { secure }));
      Assert.Contains("Dumping Database (level#1)", Find<TextBox>(dump, "txtDump").Text);
      Find<ComboBox>(dump, "cbLevel").SelectedItem = CacheLevel.Level_2;
      Assert.Contains("Dumping Database (level#2)", Find<TextBox>(dump, "txtDump").Text);
    }
  }
}
