namespace BackEnd.Tests.Olap
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using selroTo;
  using selroTo.Api;
  using selroTo.Api.FactoryHelper;
  using selroTo.GarroRen;
  using Xunit;

  /// <summary>
  /// The API's jobs through Factory and the TCP provider, against the OlapServer stand-in.
  /// </summary>
  [Collection("OlapServer")]
  public class OlapJobTests
  {
    [Fact]
    public void CellsAreReadWrittenAndConsolidatedByWeight()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Cube sales = db.Cubes["Sales"];
        Coordinate revenue = sales.CreateCoordinate(new[] { "France", "Apples", "Jan", "Revenue" }, false);
        Assert.Equal(120.0, sales.Read(revenue).DoubleValue);

        sales.Write(revenue, (FactValue)200.0);
        Assert.Equal(200.0, sales.Read(revenue).DoubleValue);
        // Profit = Revenue - Cost; Europe = France + Germany; All Products = Apples + Pears
        Assert.Equal(128.0, sales.Read(sales.CreateCoordinate(new[] { "France", "Apples", "Jan", "Profit" }, false)).DoubleValue);

        Coordinates points = sales.CreateCoordinates();
        points.Add(sales.CreateCoordinate(new[] { "Europe", "All Products", "Jan", "Revenue" }, false));
        points.Add(sales.CreateCoordinate(new[] { "USA", "Pears", "Feb", "Cost" }, false));
        FactDataArray bulk = sales.BulkReadData(points);
        Assert.Equal(680.0, bulk[0].FactValue.DoubleValue);
        Assert.True(bulk[0].Aggregate);
        Assert.False(bulk[0].Editable);
        Assert.Equal(144.0, bulk[1].FactValue.DoubleValue);
        Assert.True(bulk[1].Editable);

        FactData[] table = sales.TableReadData(new[]
        {
          new TableDimension { fieldPosition = AxisType.Row, memberNames = new[] { "France", "Germany" } },
          new TableDimension { fieldPosition = AxisType.Page, memberNames = new[] { "Apples" } },
          new TableDimension { fieldPosition = AxisType.Page, memberNames = new[] { "Jan" } },
          new TableDimension { fieldPosition = AxisType.Column, memberNames = new[] { "Revenue", "Cost", "Profit" } }
        });
        Assert.Equal(new[] { 200.0, 72, 128, 150, 90, 60 }, table.Select(f => f.FactValue.DoubleValue));

        // a consolidated cell takes no value
        Coordinate europe = sales.CreateCoordinate(new[] { "Europe", "Apples", "Jan", "Revenue" }, false);
        sales.Write(europe, (FactValue)1.0);
        Assert.Equal(350.0, sales.Read(europe).DoubleValue);
        db.Close();
      }
    }
  
    [Fact]
    public void AComClientTakesAndSetsACellValueAsAVariant()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Cube sales = db.Cubes["Sales"];
        obneDor._FactValue value = sales.Read(sales.CreateCoordinate(new[] { "France", "Apples", "Jan", "Revenue" }, false));
        Assert.Equal(120.0, value.ToObject());
        value.FromObject(7);
        Assert.Equal(7.0, value.DoubleValue);
        value.FromObject("seven");
        Assert.Equal("seven", value.ToObject());
        db.Close();
      }
    }

    [Fact]
    public void ServersAreAddedByHostAndPortAndListTheirDatabases()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Server added = Factory.Servers.Add(Provider.selroTo, server.Host);
        Assert.Same(added, Factory.Servers[Factory.CreateServerId(Provider.selroTo, server.Host)]);
        Assert.Equal(new[] { "Sales", "Secure" }, added.Databases.Select(d => d.Name).OrderBy(n => n));
        // a program with the TCP provider beside it and not the ADO one lists the server too
        Assert.Contains(added.FullHost, ServersWithTheTcpProviderAlone());
        Factory.Servers.Remove(added);
      }
    }

    private static string[] ServersWithTheTcpProviderAlone()
    {
      string bin = Path.GetDirectoryName(typeof(OlapJobTests).Assembly.Location), dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(dir);
      foreach (string file in new[] { "selroTo.Api.dll", "selroTo.dll", "BackEnd.Tests.dll" })
        File.Copy(Path.Combine(bin, file), Path.Combine(dir, file));
      AppDomain domain = AppDomain.CreateDomain("TCP provider alone", null, new AppDomainSetup { ApplicationBase = dir });
      try
      {
        domain.DoCallBack(ListServers);
        return (string[])domain.GetData("servers");
      }
      finally
      {
        AppDomain.Unload(domain);
        Directory.Delete(dir, true);
      }
    }

    /// <summary>In that domain: the servers' full hosts, or the failure's name (an exception does not cross back whole).</summary>
    private static void ListServers()
    {
      try
      {
        AppDomain.CurrentDomain.SetData("servers", InstanceProvider.ServersL1.Select(s => s.FullHost).ToArray());
      }
      catch (Exception e)
      {
        AppDomain.CurrentDomain.SetData("servers", new[] { e.GetType().Name });
      }
    }

    [Fact]
    public void ADatabaseIdNamesItsServerByHostAndPort()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales", "admin");
        Provider provider;
        string host, name, user;
        Assert.True(Factory.TryToParseDatabaseId(db.Id, out provider, out host, out name, out user));
        Assert.Equal(new[] { "selroTo", server.Host, "sales", "admin" }, new[] { provider.ToString(), host, name, user });
        Server added = Factory.Servers.Add(Factory.CreateServerId(provider, host));
        Assert.Equal(new object[] { "127.0.0.1", server.Port }, new object[] { added.Host, added.Port });
        Factory.Servers.Remove(added);
        db.Close();
      }
    }

    [Fact]
    public void AnUnloadDropsTheHandlesOfTheDatabaseUnderEveryUserOnly()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database secure = server.Open("Secure", "admin", "admin123");
        Database sales = server.Open("Sales");
        Database salesAdmin = server.Open("Sales", "admin");
        salesAdmin.Unload();
        Assert.False(Factory.Databases.Contains(sales.Id));
        Assert.Same(secure, Factory.Databases[secure.Id]);
        Assert.Same(secure, Factory.Databases[Factory.Databases.IndexOf(secure.Id)]);
        secure.Close();
      }
    }

    [Fact]
    public void DatabasesAreCreatedSavedClosedAndReconnected()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database sales = server.Open("Sales");
        string file = Path.Combine(server.Data, "Plan.xml");
        Database plan = Factory.Databases.Create(Provider.selroTo, server.Host, "Plan", file, "", "");
        Assert.Equal("Plan", plan.Name);
        plan.Dimensions.Add(plan.Dimensions.NewItem("Year"));
        plan.Save();
        Assert.Contains("Year", File.ReadAllText(file));
        Factory.Databases.Close(plan.Id);

        Cube cube = sales.Cubes["Sales"];
        Coordinate at = cube.CreateCoordinate(new[] { "Canada", "Pears", "Mar", "Cost" }, false);
        cube.Write(at, (FactValue)42.0);
        sales.Save();

        // the server goes away and comes back with what was saved
        server.Stop();
        server.Start();
        sales.Connection.EnsureConnect();
        Assert.Equal(42.0, cube.Read(at).DoubleValue);
        sales.Close();
      }
    }
  
    private static string[] Names<T>(System.Collections.Generic.IEnumerable<T> items) where T : Meta
    {
      return items.Select(m => m.Name).ToArray();
    }

    [Fact]
    public void DimensionsAndMembersAreBrowsedAndEdited()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Assert.Equal(new[] { "Region", "Product", "Month", "Measure" }, Names(db.Dimensions));
        Dimension region = db.Dimensions["Region"];
        Assert.Equal(new[] { "World", "Europe", "America", "France", "Germany", "USA", "Canada" }, Names(region.Members));
        Assert.Equal(new[] { "World" }, Names(region.Roots));
        Assert.Equal(new[] { "France", "Germany" }, Names(region.Members["Europe"].Children));
        Member france = region.Members["France"];
        Assert.Equal("Europe", france.Parents[0].Name);
        Assert.Equal(2, france.Level);
        Assert.Equal(2, region.MaxLevel);
        Assert.Equal(MemberType.Detail, france.Type);
        Assert.Equal(MemberType.Aggregate, region.Members["Europe"].Type);
        Assert.Equal(4, region.FindMembersByLevel(2).Count);
        Assert.Equal(-1.0, db.Dimensions["Measure"].Members["Cost"].Weight);
        Assert.Equal(-1.0, db.Dimensions["Measure"].Members["Profit"].Children["Cost"].Weight);

        AliasGroup codes = region.AliasGroups["Codes"];
        Assert.Equal(new[] { "FR", "DE", "US", "CA" }, Names(codes.Aliases));
        Assert.Equal("France", codes.AliasToMember("FR").Name);
        Assert.Equal("DE", codes.MemberToAlias("Germany"));
        PropertyGroup manager = region.PropertyGroups["Manager"];
        Assert.Equal(new[] { "Europe=Ann", "America=Bob" }, manager.Properties.Select(p => p.Member.Name + "=" + p.Value));
        Assert.Equal(new[] { "Germany", "USA" }, Names(region.Subsets["Big markets"].Members));
        region.Subsets.Add(region.Subsets.NewItem("Small"));
        region.Subsets["Small"].Members.Add("Canada");
        region.Subsets["Small"].Members.Add("France");

        // a new dimension with a hierarchy; a member renamed, one deleted, then the dimension
        db.Dimensions.Add(db.Dimensions.NewItem("Channel"));
        Dimension channel = db.Dimensions["Channel"];
        foreach (string name in new[] { "All", "Shop", "Web" })
          channel.Members.Add(channel.Members.NewItem(name));
        channel.Members["All"].Children.Add(channel.Members["Shop"]);
        channel.Members["All"].Children.Add(channel.Members["Web"]);
        Member web = channel.Members["Web"];
        web.Rename("Online");
        web.ApplyChanges();
        channel.Members.Remove("Shop");
        db.Refresh();
        channel = db.Dimensions["Channel"];
        Assert.Equal(new[] { "Canada", "France" }, Names(db.Dimensions["Region"].Subsets["Small"].Members));
        Assert.Equal(new[] { "All", "Online" }, Names(channel.Members));
        Assert.Equal(new[] { "Online" }, Names(channel.Members["All"].Children));
        db.Dimensions.Remove("Channel");
        Assert.Equal(4, db.Dimensions.Count);
        db.Close();
      }
    }

    [Fact]
    public void ANewAliasGroupTakesAliases()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Dimension region = db.Dimensions["Region"];
        AliasGroup names = region.AliasGroups.NewItem("Names");
        region.AliasGroups.Add(names);
        names.Aliases.Add(names.Aliases.NewItem(region.Members["Germany"], "Deutschland"));
        db.Refresh();
        Assert.Equal("Germany", db.Dimensions["Region"].AliasGroups["Names"].AliasToMember("Deutschland").Name);
        db.Close();
      }
    }

    [Fact]
    public void AMemberInsertedBeforeAnotherMovesTheLaterOnesDown()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Dimension region = db.Dimensions["Region"];
        Assert.Equal(7, region.Members.Count);
        region.Members.InsertBefore(region.Members["Germany"], region.Members.NewItem("Spain"));
        Assert.Equal(new[] { 4, 5, 6 }, new[] { "Spain", "Germany", "USA" }.Select(n => region.Members.IndexOf(n)));
        db.Close();
      }
    }

    [Fact]
    public void ACubeSubsetIsCleared()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        CubeDimension region = db.Cubes["Sales"].Dimensions["Region"];
        ((IEditableMetaCollection<CubeMember>)region.Subsets["Big markets"].Members).Clear();
        db.Refresh();
        Assert.Empty(db.Dimensions["Region"].Subsets["Big markets"].Members);
        db.Close();
      }
    }

    [Fact]
    public void ACubeSubsetsMembersAreCopiedAsTheyAreAfterAnEdit()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        CubeDimension region = server.Open("Sales").Cubes["Sales"].Dimensions["Region"];
        CubeSubset big = region.Subsets["Big markets"];
        IMetaCollection<Member> members = (IMetaCollection<Member>)big.Members;
        Assert.Equal(new[] { "Germany", "USA" }, Names(new List<Member>(members.List)));
        ((IEditableMetaCollection<CubeMember>)big.Members).Remove("USA");
        ((IEditableMetaCollection<CubeMember>)big.Members).Add(region.Members["France"]);
        Assert.Equal(new[] { "Germany", "France" }, Names(new List<Member>(members.List)));
      }
    }

    [Fact]
    public void AFreshFirstLevelCollectionFindsAMemberAndAnAliasById()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        // the provider's own database, without the proxies that read each list before a lookup
        Database db = InstanceProvider.CreateDatabaseL1(Provider.selroTo, false, server.Host, "Sales", null, "", "");
        CubeDimension region = db.Cubes["Sales"].Dimensions["Region"];
        int index;
        Assert.Equal("Germany", ((IMetaCollection<CubeMember>)region.Members).ItemEx("Germany", out index).Name);
        Assert.Equal(4, index);
        Assert.Equal("DE", ((IMetaCollection<CubeAlias>)region.AliasGroups["Codes"].Aliases).ItemEx("DE", out index).Name);
        Assert.Equal(1, index);
        db.Close();
      }
    }

    [Fact]
    public void ACubeAliasIsMadeFromAMemberAndAName()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        CubeDimension region = server.Open("Sales").Cubes["Sales"].Dimensions["Region"];
        Alias alias = ((Aliases)region.AliasGroups["Codes"].Aliases).NewItem(region.Members["Germany"], "DE");
        Assert.Equal(new[] { "DE", "Germany" }, new[] { alias.Name, alias.Member.Name });
      }
    }

    [Fact]
    public void ProxiesNotYetReadAreDumpedAndLookedUp()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Assert.Equal(new[] { "Region", null }, db.Dimensions.GetValues(new[] { "Region", "Nowhere" }).Select(d => d == null ? null : d.Name));
        Assert.Equal("France", db.Dimensions["Region"].Members["France"].Name);
        Assert.Equal("Region", db.Cubes["Sales"].Dimensions["Region"].Name);
        DumpWriter dump = new DumpWriter();
        db.Dump(dump, CacheLevel.Level_2);
        Assert.Contains("France", dump.Text.ToString());
        db.Close();
      }
    }

    private class DumpWriter : IDumpWriter
    {
      public readonly System.Text.StringBuilder Text = new System.Text.StringBuilder();
      public int WriteLine(string str) { Text.AppendLine(str); return str.Length; }
      public int Write(string str) { Text.Append(str); return str.Length; }
      public int Write(char ch, int repeat) { Text.Append(ch, repeat); return repeat; }
    }

    [Fact]
    public void AChildWeighsInItsParentWithTheWeightOfItsLink()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = Factory.Databases.Create(Provider.selroTo, server.Host, "Weights", Path.Combine(server.Data, "Weights.xml"), "", "");
        db.Dimensions.Add(db.Dimensions.NewItem("Item"));
        Dimension item = db.Dimensions["Item"];
        foreach (string name in new[] { "P", "A", "B" })
          item.Members.Add(item.Members.NewItem(name));
        item.Members["P"].Children.Add(item.Members["A"]);
        Member b = item.Members["B"];
        b.Weight = 0.5;
        item.Members["P"].Children.Add(b);
        db.Cubes.Add(db.Cubes.NewItem("Values", CubeType.NumericOnly));
        db.Cubes["Values"].Dimensions.Add(db.Cubes["Values"].Dimensions.NewItem("Item"));
        db.Refresh();
        Cube values = db.Cubes["Values"];
        values.Write(values.CreateCoordinate(new[] { "A" }, false), (FactValue)10.0);
        values.Write(values.CreateCoordinate(new[] { "B" }, false), (FactValue)4.0);
        Func<Database, double> p = d => d.Cubes["Values"].Read(d.Cubes["Values"].CreateCoordinate(new[] { "P" }, false)).DoubleValue;
        Assert.Equal(12.0, p(db));
        db.Close();

        // B's weight under P
        db = server.Open("Weights");
        Member link = db.Dimensions["Item"].Members["P"].Children["B"];
        link.Weight = 0.25;
        link.ApplyChanges();
        Assert.Equal(11.0, p(db));
        db.Close();
        Assert.Equal(11.0, p(server.Open("Weights")));
      }
    }
  
    [Fact]
    public void CubesAreListedWithTheirDimensionsAndANewCubeTakesValues()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Assert.Equal(new[] { "Sales", "Budget" }, Names(db.Cubes));
        Cube budget = db.Cubes["Budget"];
        Assert.Equal(CubeType.AlphaNumeric, budget.Type);
        Assert.Equal(new[] { "Region", "Month" }, Names(budget.Dimensions));
        Assert.Equal("to be planned", budget.Read(budget.CreateCoordinate(new[] { "USA", "Mar" }, false)).StringValue);

        db.Cubes.Add(db.Cubes.NewItem("Plan", CubeType.NumericOnly));
        Cube plan = db.Cubes["Plan"];
        plan.Dimensions.Add(plan.Dimensions.NewItem("Region"));
        plan.Dimensions.Add(plan.Dimensions.NewItem("Month"));
        db.Refresh();
        plan = db.Cubes["Plan"];
        Assert.Equal(new[] { "Region", "Month" }, Names(plan.Dimensions));
        plan.Write(plan.CreateCoordinate(new[] { "USA", "Feb" }, false), (FactValue)5.0);
        plan.Write(plan.CreateCoordinate(new[] { "Canada", "Mar" }, false), (FactValue)2.5);
        Assert.Equal(7.5, plan.Read(plan.CreateCoordinate(new[] { "America", "Q1" }, false)).DoubleValue);
        db.Close();
      }
    }

    [Fact]
    public void ACubeIsRemoved()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        db.Cubes.Remove("Budget");
        Assert.Equal(new[] { "Sales" }, Names(db.Cubes));
        db.Refresh();
        Assert.Equal(new[] { "Sales" }, Names(db.Cubes));
        db.Close();
      }
    }

    [Fact]
    public void SecuredDatabaseKeepsUsersGroupsAndRights()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        // ann reads through her group's rights, but may not write
        Cube ledger = server.Open("Secure", "ann", "ann12345").Cubes["Ledger"];
        Coordinate cash = ledger.CreateCoordinate(new[] { "Cash", "H1" }, false);
        Assert.Equal(750.0, ledger.Read(ledger.CreateCoordinate(new[] { "Net", "Year" }, false)).DoubleValue);
        ledger.Write(cash, (FactValue)999.0);
        Assert.Equal(100.0, ledger.Read(cash).DoubleValue);

        Database admin = server.Open("Secure", "admin", "admin123");
        admin.Security.Users.Add(admin.Security.Users.NewItem("bob", "bob12345"));
        admin.Security.Groups.Add(admin.Security.Groups.NewItem("Writers", ""));
        Assert.Equal(new[] { "admin", "ann", "bob" }, Names(admin.Security.Users));

        // a user without rights is refused
        Database bob = server.Open("Secure", "bob", "bob12345");
        SelrotoException refused = Assert.Throws<SelrotoException>(() => bob.Cubes["Ledger"].Read(bob.Cubes["Ledger"].CreateCoordinate(new[] { "Cash", "H1" }, false)));
        Assert.Equal("Failed", refused.Code.Name);
        Factory.Databases.Close(bob.Id);

        admin.Security.Groups["Writers"].Users.Add("bob");
        Assert.True(admin.Security.Groups["Writers"].ContainUser("bob"));
        CubeAccessRightGroup write = admin.Cubes["Ledger"].Groups.NewItem("Writers");
        admin.Cubes["Ledger"].Groups.Add(write);
        write.Access = MetaAccess.Add;
        write.ApplyChanges();
        foreach (string dimension in new[] { "Account", "Period" })
          admin.Dimensions[dimension].Groups.Add(admin.Dimensions[dimension].Groups.NewItem("Writers"));
        ((SecurityUser)admin.Security.Users["bob"]).ChangePassword("bob12345", "bob98765");

        Assert.Throws<garroRenException>(() => server.Open("Secure", "bob", "bob12345"));
        ledger = server.Open("Secure", "bob", "bob98765").Cubes["Ledger"];
        cash = ledger.CreateCoordinate(new[] { "Cash", "H1" }, false);
        ledger.Write(cash, (FactValue)111.0);
        Assert.Equal(111.0, ledger.Read(cash).DoubleValue);
        Assert.Equal(new[] { "Readers:Read", "Writers:Add" }, admin.Cubes["Ledger"].Groups.Select(g => g.Principal.Name + ":" + g.Access));
        Cube secured = admin.Cubes["Ledger"];
        Assert.Equal(FactAccess.Read, secured.GetAccessToPoint(secured.CreateCoordinate(new[] { "Cash", "H1" }, false), admin.Security.Groups["Readers"]));
        Assert.False(admin.Security.Users["ann"].CanAddDimensionsAndCubes);
        Assert.True(admin.Security.Users["admin"].CanAddDimensionsAndCubes);
      }
    }

    [Fact]
    public void AWrongPasswordIsRefused()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Exception e = Assert.ThrowsAny<Exception>(() => server.Open("Secure", "ann", "wrong"));
        Assert.Equal("InvalidCredential", ((SelrotoException)e.InnerException).Code.Name);
      }
    }

    [Fact]
    public void AnUnknownDatabaseIsRefused()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Exception e = Assert.ThrowsAny<Exception>(() => server.Open("Nowhere"));
        Assert.Equal("Cannot connect to the database 'Nowhere'.", e.Message);
        Assert.Equal("DatabaseNotOpen", ((SelrotoException)e.InnerException).Code.Name);
      }
    }

    [Fact]
    public void AnUnknownMemberIsRefused()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Cube sales = server.Open("Sales").Cubes["Sales"];
        Assert.Throws<ArgumentException>(() => sales.CreateCoordinate(new[] { "Atlantis", "Apples", "Jan", "Revenue" }, false));
      }
    }
  }
}
