/*
 * Security entry for a metadata object, built from an access right. It takes the principal's id as
 * group, the access as level, the right's own id as UniqueKey, and its name.
 */
using selroTo.Api;
using selroTo.GarroRen;

namespace selroTo.Tcp.DTO
{
  public class MetaObjectSecurity : BaseSecurity, Identity
  {
    public MetaObjectSecurity() : base(MetaType.MetaSecurity){
    }

    public MetaObjectSecurity(uint propertyMask) : base(propertyMask, MetaType.MetaSecurity) {
    }

    public MetaObjectSecurity(AccessRight accessRight) : this(){
      GroupId = (int)((InternalObject)accessRight.Principal).InternalId;
      Level = accessRight.Access;
      UniqueKey = ((InternalObject)accessRight).InternalId;
      Name = accessRight.Name;
    }

    /// <summary>
    /// Id is kept apart from Name and is not part of the inherited Read or Write.
    /// </summary>
    private string m_id = string.Empty;

    #region Identity Members

    public string Id {
      get {
        return m_id; 
      }
      set{
        m_id = value;
      }
    }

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
