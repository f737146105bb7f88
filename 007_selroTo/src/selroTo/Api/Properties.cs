/*
 * Editable collection of Property items. NewItem pairs a member with a string value, and
 * MemberToProperty looks one up by member id.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IProperties.
    /// </summary>
    [ComVisible(false)]
    public interface Properties : IEditableMetaCollection<Property>, INotifyCollection<PropertiesArray>
    {
        Property MemberToProperty(String strMemberId);

        Property NewItem(Member member, String value);
    }
}
