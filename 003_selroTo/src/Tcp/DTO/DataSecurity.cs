/*
 * Data-level security entry with a rule string, locked group and state. Its fields go on the wire
 * before BaseSecurity's: rule, locked group, state, group id, level, then the common metadata.
 * Through the Identity members, Id mirrors Name and InternalId is the same value as UniqueKey.
 */
using System;
using selroTo.Tcp.RW;
using selroTo.Api;
using selroTo.GarroRen;

namespace selroTo.Tcp.DTO
{
  public class DataSecurity : BaseSecurity, Identity
  {
    public DataSecurity() : base(MetaType.DataSecurity){
    }

    public DataSecurity(uint propertyMask) : base(propertyMask, MetaType.DataSecurity) {
    }

    /// <summary>
    /// Copies the fact security's name, rule, state and internal id; the internal id becomes
    /// UniqueKey, and so also InternalId.
    /// </summary>
    public DataSecurity(FactSecurity factSecurity) : base(MetaType.DataSecurity) {
      securityString = String.Empty;
      Name = factSecurity.Name;
      SecurityString = factSecurity.Rule;
      State = (selroTo.Api.SecurityLevel)factSecurity.State;
      UniqueKey = ((InternalObject)factSecurity).InternalId;
    }

    private string securityString = string.Empty;
    private int lockedGroup;
    private SecurityLevel state;

    public string SecurityString {
      get {
        return securityString;
      }
      set {
        securityString = value;
      }
    }

    public int LockedGroup {
      get {
        return lockedGroup;
      }
      set {
        lockedGroup = value;
      }
    }

    public SecurityLevel State {
      get {
        return state;
      }
      set {
        state = value;
      }
    }

 
    public override void Read(Reader reader) {

      SecurityString = reader.ReadString();
      LockedGroup = reader.ReadInt32();
      State = (SecurityLevel)reader.ReadInt32();

      base.Read (reader);
    }

    public override void Write(Writer writer) {

      writer.Write(SecurityString);
      writer.Write(LockedGroup);
      writer.Write((int)State);

      base.Write (writer);
    }



    #region Identity Members

    public string Id {
      get {
        return this.Name;
      }
    }

    /// <summary>
    /// Setting InternalId changes UniqueKey, which Write sends in the common metadata block.
    /// </summary>
    public uint InternalId {
      get {
        return this.UniqueKey;
      }
      set {
        this.UniqueKey = value;
      }
    }

    #endregion
  }
}
