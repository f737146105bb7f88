namespace BackEnd.Tests.Provider
{
  using System;
  using System.IO;
  using System.Text;
  using selroTo;
  using selroTo.Api;
  using selroTo.Tcp.RW;
  using Xunit;
  using Dto = selroTo.Tcp.DTO;

  /// <summary>
  /// The records the TCP provider sends and reads, through their own Write and Read.
  /// </summary>
  public class WireRecordTests
  {
    private static Reader RoundTrip(Action<Writer> write)
    {
      Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
      MemoryStream stream = new MemoryStream();
      Writer writer = new Writer(new BinaryWriter(stream, latin1));
      write(writer);
      writer.Flush();
      return new Reader(new BinaryReader(new MemoryStream(stream.ToArray()), latin1));
    }

    [Fact]
    public void MemberRecordRoundTrips()
    {
      Dto.Member sent = new Dto.Member { Name = "Q1", UniqueKey = 42, DimensionId = 7, Weight = 0.5, IsAggregate = true, IsNew = true };
      Dto.Member read = new Dto.Member();
      read.Read(RoundTrip(sent.Write));

      Assert.Equal("Q1", read.Name);
      Assert.Equal(42u, read.InternalId);
      Assert.Equal(7u, read.DimensionId);
      Assert.Equal(0.5, read.Weight);
      Assert.Equal(MemberType.Aggregate, ((selroTo.GarroRen.Impl.MemberInfo)read).type);
      Assert.True(read.IsNew);
      Assert.False(read.IsPersistent);
    }

    [Fact]
    public void CubeRecordKeepsItsDimensionsAndSettings()
    {
      Dto.Cube sent = new Dto.Cube { Name = "Sales", UniqueKey = 9, CubeType = CubeType.NumericOnly, Formula = "[A]=[B]*2", Description = "Réel" };
      sent.AddDimension(3);
      sent.AddDimension(5);
      sent.AddDimension(3);
      Dto.Cube read = new Dto.Cube();
      read.Read(RoundTrip(sent.Write));

      Assert.Equal(new uint[] { 3, 5 }, Array.ConvertAll(read.CubeDimensions, d => d.DimensionId));
      Assert.Equal(CubeType.NumericOnly, read.CubeType);
      Assert.Equal("[A]=[B]*2", read.Formula);
      Assert.Equal("Réel", read.Description);
      Assert.Equal(new object[] { "Sales", 9u, MetaType.Cube }, new object[] { read.Name, read.UniqueKey, read.MetaType });
    }

    [Fact]
    public void CellValuesRoundTripAndReachTheApiAsFactValues()
    {
      Dto.Value[] sent = { new Dto.Value(12.5), new Dto.Value("n/a"), new Dto.Value(), (Dto.Value)new FactValue { Discriminator = FactValueType.Error } };
      Reader reader = RoundTrip(w => Array.ForEach(sent, v => v.Write(w)));
      FactValue[] read = Array.ConvertAll(sent, v => (FactValue)reader.ReadValue());

      Assert.Equal(12.5, read[0].DoubleValue);
      Assert.Equal("n/a", read[1].StringValue);
      Assert.Equal(new object[] { FactValueType.Double, 0.0 }, new object[] { read[2].Discriminator, read[2].DoubleValue });
      Assert.Equal(new object[] { FactValueType.Error, "#NUM" }, new object[] { read[3].Discriminator, read[3].StringValue });
    }

    [Fact]
    public void VariantsOfEachKindRoundTrip()
    {
      Reader reader = RoundTrip(w =>
      {
        new Dto.Variant(-3).Write(w);
        new Dto.Variant("Berlin").Write(w);
        new Dto.Variant(true).Write(w);
        new Dto.Variant(2.25).Write(w);
        new Dto.Variant().Write(w);
      });

      Assert.Equal(-3, (int)reader.ReadVariant());
      Assert.Equal("Berlin", (string)reader.ReadVariant());
      Assert.True((bool)reader.ReadVariant());
      Assert.Equal(2.25, (double)reader.ReadVariant());
      Assert.Equal(Dto.VariantType.VT_EMPTY, reader.ReadVariant().Type);
    }

    [Fact]
    public void ArraysRoundTrip()
    {
      uint[][] points = { new uint[] { 1, 2, 3 }, new uint[0], new uint[] { uint.MaxValue } };
      Reader reader = RoundTrip(w => { w.Write(points); w.Write(new[] { "Jan", "", "Feb" }); });

      Assert.Equal(points, reader.ReadUInt32ArrayArray());
      Assert.Equal(new[] { "Jan", "", "Feb" }, reader.ReadStringArray());
    }

    [Fact]
    public void ServerNameWithTwoInstancesFailsWithTheResourceMessage()
    {
      string machine, instance;
      selroTo.Server.Proxy.ParseServerName(" olap \\ prod ", out machine, out instance);
      Assert.Equal(new[] { "olap", "prod" }, new[] { machine, instance });

      SelrotoException e = Assert.Throws<SelrotoException>(() => selroTo.Server.Proxy.ParseServerName("a\\b\\c", out machine, out instance));
      Assert.False(string.IsNullOrEmpty(e.Message));
      Assert.Equal(Resources.ExceptionMessages.GetString("EM_InvalidServerName"), e.Message);
      Assert.Equal(Resources.ExceptionCodes.GetString("EC_InvalidServerName"), e.Code.Name);
    }
  }
}
