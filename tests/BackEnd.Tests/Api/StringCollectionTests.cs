namespace BackEnd.Tests.Api
{
  using System.Linq;
  using selroTo.Api;
  using Xunit;

  public class StringCollectionTests
  {
    [Fact]
    public void EditsAreSeenThroughEveryView()
    {
      IStringCollection fields = new StringCollection();
      fields.Add("Region");
      fields.Add("Product");
      fields.Add("Month");
      Assert.True(fields.Remove("Product"));
      fields[1] = "Year";

      IStringArray array = fields;
      Assert.Equal(new[] { "Region", "Year" }, array.ToArray());
      Assert.Equal(new[] { "Region", "Year" }, array.ToList());

      obneDor._StringCollection com = fields;
      Assert.Equal(2, com.Count);
      Assert.Equal(1, com.IndexOf("Year"));
      Assert.False(com.Contains("Product"));
    }
  }
}
