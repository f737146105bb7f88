namespace selroTo.Api
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represent a member in a cube dimension. A member is always 
  /// owned by a dimension but has an optional parent in the hierarchy
  /// formed by the dimension.
  /// </summary>
  [ComVisible(false)]
  public interface CubeMember : Member, IComparable
  {
    /// <summary>
    /// Gets the dimension that is owning this member.
    /// </summary>
    CubeDimension Dimension { get; }

    /// <summary>
    /// Gets the collection of child objects.
    /// </summary>
    ReferencedCubeMembers Children { get; }

    /// <summary>
    /// Gets a reference to the parent member of the current instance.
    /// </summary>
    CubeMember Parent { get; }

    /// <summary>
    /// Gets the collection of all members in all dimensions.  
    /// <para>
    /// <note type="note">
    /// The  collection will contain null where the parent member of the current
    /// instance doesn't belongs to a dimension. For example given the following
    /// hierarchy [x] formed by members that belongs to dimensions [y] we will get
    /// the following collection.  
    /// <list type="bullet">
    /// <item>
    /// <description>[x]Year [y]Time</description> 
    /// </item>
    /// <item>
    /// <description>&nbsp;&nbsp;[x]Q1 [y]Time</description>
    /// </item>
    /// <item>
    /// <description>Parents.Length == 2</description>
    /// </item>
    /// <item>
    /// <description>Parents[0] = [x]Q1 [y]Time, Parents[1] = null</description>
    /// </item>
    /// </list>
    /// 
    /// <list type="bullet">
    /// <item>
    /// <description>[x]Year [y]Time</description> 
    /// </item>
    /// <item>
    /// <description>&nbsp;&nbsp;[x]Q1 [y]Time</description>
    /// </item>
    /// <item>
    /// <description>&nbsp;&nbsp;&nbsp;&nbsp;[x]QClass [y]Category</description> 
    /// </item>
    /// <item>
    /// <description>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;[x]EMEA [y]Region</description> 
    /// </item>
    /// <item>
    /// <description>Parents.Length == 4</description>
    /// </item>
    /// <item>
    /// <description>Parents[0] = [x]EMEA [y]Region, Parents[1] = [x]QClass [y]Category, Parents[2] = [x]Q1 [y]Time, Parents[3] = null.</description>
    /// </item>
    /// </list>
    /// </note>
    /// </para>
    /// <para>
    /// Note that the collection is ordered where the first item in the collection
    /// is the parent [right next to this object] and so forth.
    /// </para>
    /// </summary>
    CubeMembersArray Parents { get; }
  }
}
