/*
 * Alias group record that adds the owning dimension's internal id to the common metadata fields.
 */
using System;
using selroTo.Tcp.RW;
using selroTo.Api;
using selroTo.GarroRen;

namespace selroTo.Tcp.DTO
{
  /// <summary>
  /// Data Transfer Object that represents an alias group
  /// </summary>
  public class AliasGroup : BaseMetaData
  {
    private uint dimensionId;

    public AliasGroup() : base(MetaType.AliasGroup) {
    }

    internal AliasGroup(selroTo.Api.AliasGroup ag) : this(){
      Name = ag.Name;
      dimensionId = ((InternalObject)ag.Dimension).InternalId;
    }

    public uint DimensionId {
      get {
        return dimensionId;
      }
      set {
        dimensionId = value;
      }
    }

    /// <summary>
    /// The dimension id goes out before the base fields, and Read consumes it in the same position,
    /// so both orders must change together.
    /// </summary>
    public override void Write (Writer writer) {
      writer.Write(DimensionId);
      base.Write(writer);
    }
 

    public override void Read(Reader reader) {
      DimensionId = reader.ReadUInt32();
      base.Read (reader);
    }




  }
}
