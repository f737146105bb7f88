/*
 * Shared base for records tied to a group and a member, which put both ids ahead of the common
 * metadata fields.
 */
using selroTo.Tcp.RW;
using selroTo.Api;


namespace selroTo.Tcp.DTO
{
  /// <summary>
  /// Base class for aliases, members and attributes
  /// </summary>
  public class MemberMetaData : BaseMetaData
  {
    private uint groupId;
    private uint memberId;
    /// <summary>
    /// Stays null unless a subclass fills it while reading, as Alias does when property flag 1 is
    /// set; there is no setter.
    /// </summary>
    protected Member member;

    /// <summary>
    /// Creates an unitialized MetaData item of the given type
    /// </summary>
    protected MemberMetaData(MetaType metaType) : base(metaType) {
    }

    protected MemberMetaData(uint propertyMask, MetaType metaType) : base(propertyMask, metaType) {
    }

    public uint GroupId {
      get {
        return groupId;
      }
      set {
        groupId = value;
      }
    }

    public uint MemberId {
      get {
        return memberId;
      }
      set {
        memberId = value;
      }
    }

    public Member Member {
      get {
        return member;
      }
    }

    public override void Write(Writer writer) {

      writer.Write(GroupId);
      writer.Write(MemberId);

      base.Write(writer);
    }

    public override void Read(Reader reader) {

      // Assigns the backing fields directly, in the same order Write sends them.
      groupId = reader.ReadUInt32();
      memberId = reader.ReadUInt32();

      base.Read(reader);
    }

  }
}
