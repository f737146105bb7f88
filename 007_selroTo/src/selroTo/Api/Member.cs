/*
 * A dimension member within a hierarchy, with Detail or Aggregate type, a weight, level values,
 * children, one Parent and a Parents array. IComparable allows ordering, IChangeable tracks edits,
 * and the name changes only through Rename.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// Summary description for IMember.
    /// </summary>
    [ComVisible(false)]
    public interface Member : Meta, INotifyObject, IComparable, IChangeable
    {
        Dimension Dimension
        { get;}

        MemberType Type
        { get; set;}

        void Rename(String newName);

        double Weight
        { get; set;}

        int Level
        { get;}

        int MaxLevel
        { get;}

        ReferencedMembers Children
        { get; }

        Member Parent
        { get;}

        MembersArray Parents
        { get;}
    }
}
