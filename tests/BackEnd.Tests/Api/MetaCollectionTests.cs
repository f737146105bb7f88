namespace BackEnd.Tests.Api
{
  using System;
  using System.Collections.Generic;
  using selroTo.Api;
  using Xunit;

  public class MetaCollectionTests
  {
    FakeMember a = new FakeMember("North"), b = new FakeMember("South"), c = new FakeMember("East");

    [Fact]
    public void FindsItemsByIdIgnoringCase()
    {
      var members = new MetaCollection<Member>(new Member[] { a, b });

      Assert.Same(b, members["SOUTH"]);
      Assert.Equal(1, members.IndexOf("south"));
      Member found;
      Assert.False(members.TryGetValue("West", out found));
      Assert.Equal(new Member[] { b, null }, members.GetValues(new[] { "South", "West" }));
      Assert.Throws<KeyNotFoundException>(() => members["West"]);
      Assert.Throws<ArgumentException>(() => members.Add(new FakeMember("north")));
    }

    [Fact]
    public void InsertAndRemoveKeepPositionsByIdInStep()
    {
      var members = new MetaCollection<Member>(new Member[] { a, b });

      members.Insert(0, c);
      int idx;
      Assert.Same(b, members.ItemEx("South", out idx));
      Assert.Equal(2, idx);
      Assert.Equal(new Member[] { c, a, b }, members.List);

      Assert.True(members.Remove(a));
      Assert.False(members.Remove(a));
      Assert.False(members.Contains("North"));
      Assert.Equal(1, members.IndexOf(b));
      Assert.Equal(-1, members.IndexOf(new FakeMember("South")));
    }

    [Fact]
    public void CustomSubsetCollectsItsMembersInOrder()
    {
      var subset = new CustomSubset();
      subset.AddMember(b);
      subset.AddMember(a);

      Assert.Equal(new Member[] { b, a }, subset.Members.List);
      Assert.Same(a, subset.Members["north"]);
    }
  }
}
