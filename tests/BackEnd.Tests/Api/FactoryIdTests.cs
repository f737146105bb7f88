namespace BackEnd.Tests.Api
{
  using selroTo.Api;
  using Xunit;

  public class FactoryIdTests
  {
    [Fact]
    public void DatabaseIdRoundTrips()
    {
      string id = Factory.CreateDatabaseId(Provider.selroToAdo, " OlapHost ", "Sales", "admin");
      Assert.Equal("selroToAdo:olaphost:sales:admin", id);

      Provider provider;
      string host, db, user;
      Assert.True(Factory.TryToParseDatabaseId(id, out provider, out host, out db, out user));
      Assert.Equal(Provider.selroToAdo, provider);
      Assert.Equal(new[] { "olaphost", "sales", "admin" }, new[] { host, db, user });
    }

    [Fact]
    public void ServerIdRoundTripsAndDefaultsToTcpProvider()
    {
      Provider provider;
      string host;
      Assert.True(Factory.TryToParseServerId(Factory.CreateServerId(Provider.selroToAdo, "localhost"), out provider, out host));
      Assert.Equal(Provider.selroToAdo, provider);
      Assert.Equal("localhost", host);

      Assert.True(Factory.TryToParseServerId("localhost", out provider, out host));
      Assert.Equal(Provider.selroTo, provider);
    }

    [Fact]
    public void MalformedIdsAreRejected()
    {
      Provider provider;
      string host, db, user;
      Assert.False(Factory.TryToParseDatabaseId("Other:localhost", out provider, out host, out db, out user));
      Assert.Equal(Provider.Unknown, provider);
      Assert.Equal("", host + db + user);
      Assert.False(Factory.TryToParseServerId("selroTo:localhost:olap", out provider, out host));
      Assert.Equal(Provider.Unknown, provider);

      // The COM class reports the same through its own provider enum.
      obneDor.Provider comProvider;
      Assert.False(new obneDor.Factory().TryToParseDatabaseId("Other:localhost", out comProvider, out host, out db, out user));
      Assert.Equal(obneDor.Provider.Provider_Unknown, comProvider);
    }
  }
}
