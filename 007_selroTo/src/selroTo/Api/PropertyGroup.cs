/*
 * Named group of per-member properties in a dimension. Its MemberToProperty returns the value
 * string for a member id, while Properties.MemberToProperty returns the Property object.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IPropertyGroup.
    /// </summary>
    [ComVisible(false)]
    public interface PropertyGroup : Meta, INotifyObject
    {
        Properties Properties { get; }

        String MemberToProperty(String strMemberId);

        Dimension Dimension { get; }

    }
}
