/*
 * Alias record for the TCP layer, built from an API alias by copying its name and the internal ids
 * of its group and member.
 */
using System;
using selroTo.Tcp.RW;
using selroTo.Api;
using selroTo.GarroRen;

namespace selroTo.Tcp.DTO
{
  /// <summary>
  /// Data Transfer Object that represents an alias
  /// </summary>
  public class Alias : MemberMetaData
  {
    public Alias() : base(MetaType.Alias) {
    }

    public Alias(uint propertyMask) : base(propertyMask, MetaType.Alias) {
    }

    internal Alias(selroTo.Api.Alias alias) : this() {

      Name = alias.Name;
      GroupId = ((InternalObject)alias.Group).InternalId;
      MemberId = ((InternalObject)alias.Member).InternalId;
    }

    protected override void InputReader(Reader reader, uint metaFlag) {

      switch (metaFlag) {
        // Flag 1 in the property mask means a nested Member record follows the alias fields; other
        // flags are ignored.
        case 1:
          //
          // Member
          //
          member = new Member(1);
          member.Read(reader);
          break;

      }

    }

  }
}
