/*
 * One dimension of a database, exposing its members, root members, subsets, property and alias
 * groups, and per-group access rights. Description can be edited, and IChangeable reports pending
 * edits through IsModified and commits them with ApplyChanges.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IDimension.
    /// </summary>
    [ComVisible(false)]
    public interface Dimension : Meta, INotifyObject, IChangeable
    {
        String Description
        { get; set; }

        int MaxLevel
        { get;}

        Database Database
        { get;}

        Members Members 
        { get;}

        ReferencedMembers Roots 
        { get;}

        Subsets Subsets
        { get;}

        PropertyGroups PropertyGroups
        { get;}

        AliasGroups AliasGroups
        { get; }

        DimensionAccessRightGroups Groups
        { get;}

        /// <summary>
        /// Returns the read-only MembersArray rather than the editable Members collection; MaxLevel
        /// is the upper level on this dimension.
        /// </summary>
        MembersArray FindMembersByLevel(int level);
    }
}
