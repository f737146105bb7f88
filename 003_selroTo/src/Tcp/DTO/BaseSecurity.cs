/*
 * Adds a group id and security level to the common metadata, writing both as 32-bit integers ahead
 * of the base fields.
 */
using System;
using selroTo.Api;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	/// <summary>
  /// Data Transfer Object that represents security settings
	/// </summary>
  public class BaseSecurity :  BaseMetaData
	{
    protected BaseSecurity(MetaType metaType) : base(metaType) {
    }

    protected BaseSecurity(uint propertyMask, MetaType metaType) : base(propertyMask, metaType) {
    }

    private int groupId;
    private SecurityLevel level;

    public int GroupId {
      get {
        return groupId;
      }
      set {
        groupId = value;
      }
    }

    public SecurityLevel Level {
      get {
        return level;
      }
      set {
        level = value;
      }
    }

    public override void Read(Reader reader) {
      GroupId = reader.ReadInt32();
      // Any integer casts to SecurityLevel without a check, so unknown values from the stream are
      // kept as they are.
      Level = (SecurityLevel)reader.ReadInt32();

      base.Read (reader);
    }

    public override void Write(Writer writer) {
      writer.Write(GroupId);
      writer.Write((int)Level);

      base.Write (writer);
    }
	}
}
