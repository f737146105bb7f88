/*
 * Lets COM clients use the typed metadata lists of the Api layer through the obneDor interfaces.
 * The lists cover dimensions, members, properties, property groups, security groups and users,
 * access rights and fact security. Each class derives from MetaArray, MetaCollection or
 * CubeMetaArray, which hold the items; the classes declare no fields of their own and forward
 * every obneDor member to the base. On the way in, each argument is cast from its obneDor type to
 * the Api type, and on the way out each item is cast back. Array classes give COM read access
 * only, while collection classes also forward index assignment, Add and Remove; the CubeMetaArray
 * classes also answer as the plain Api array of their base item type. Every cast is a plain cast,
 * so an object passed in or read out must implement both the obneDor and the Api interface of its
 * kind, or InvalidCastException is thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using DSO = Microsoft.AnalysisServices;
using Microsoft.AnalysisServices;

namespace selroTo.Arrays
{
    /// <summary>
    /// This is a read-only COM view of slice dimensions. COM clients see
    /// obneDor.SliceDimensionsArray as the default interface. Each COM member casts its
    /// argument to the Api type and forwards to the typed base list, so COM and .NET callers share
    /// one list.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.SliceDimensionsArray))]
    public class SliceDimensionsArray : MetaArray<Api.SliceDimension>, Api.SliceDimensionsArray, Api.IArray<Api.SliceDimension>,
        System.Collections.Generic.IEnumerable<Api.SliceDimension>,
        Api.MetaArray,
        Api.IArray<Api.Meta>,
        System.Collections.Generic.IEnumerable<Api.Meta>,
        obneDor.SliceDimensionsArray,
        System.Collections.IEnumerable
    {
        #region obneDor.SliceDimensionsArray Members

        /// <summary>
        /// This explicit member can only be reached through an obneDor.SliceDimensionsArray
        /// reference. COM callers land here, while .NET callers holding the class see the base's
        /// Api-typed members directly.
        /// </summary>
        bool obneDor.SliceDimensionsArray.Contains(obneDor._SliceDimension item)
        {
            // The simple name this.Contains binds to the base's Api-typed Contains, not back to
            // this explicit member, so there is no recursion. An argument that does not implement
            // Api.SliceDimension throws InvalidCastException before any lookup runs.
            return this.Contains((Api.SliceDimension)item);
        }

        /// <summary>
        /// The position comes straight from the base list, so a COM caller and a .NET caller get
        /// the same index for the same item.
        /// </summary>
        int obneDor.SliceDimensionsArray.IndexOf(obneDor._SliceDimension item)
        {
            return this.IndexOf((Api.SliceDimension)item);
        }

        /// <summary>
        /// Only a getter is declared, so COM clients cannot replace slice dimensions through this
        /// view.
        /// </summary>
        obneDor._SliceDimension obneDor.SliceDimensionsArray.this[int index]
        {
            get
            {
                // Reads the Api-typed element from the base, then casts it to the COM type. An
                // element that implements Api.SliceDimension but not obneDor._SliceDimension reads
                // fine from .NET but throws InvalidCastException here.
                return (obneDor._SliceDimension)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.SliceDimensionsArray.GetEnumerator()
        {
            // Hands out the base class's non-generic enumerator, so COM enumeration walks the same
            // items in the same order as .NET code does.
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// Unlike the array classes, this derives from MetaCollection, and its COM interface also has
    /// write members. Index assignment, Add and Remove all forward to the base, so a change made
    /// from COM is seen by .NET code holding the same object.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.DimensionsCollection))]
    public class DimensionsCollection : MetaCollection<Api.Dimension>, Api.DimensionsCollection, Api.ICollection<Api.Dimension>, Api.IArray<Api.Dimension>,
            System.Collections.Generic.IEnumerable<Api.Dimension>,
            Api.MetaCollection,
            Api.ICollection<Api.Meta>,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.DimensionsCollection,
            System.Collections.IEnumerable
        {
        #region obneDor.DimensionsCollection Members

        bool obneDor.DimensionsCollection.Contains(obneDor._Dimension item)
        {
            // The argument is cast before the base search, so a COM object lacking Api.Dimension
            // fails with InvalidCastException rather than returning false.
            return this.Contains((Api.Dimension)item);
        }

        int obneDor.DimensionsCollection.IndexOf(obneDor._Dimension item)
        {
            return this.IndexOf((Api.Dimension)item);
        }


        obneDor._Dimension obneDor.DimensionsCollection.this[int index]
        {
            get
            {
                // A stored dimension must also implement obneDor._Dimension for this read to
                // succeed.
                return (obneDor._Dimension)this[index];
            }
            set
            {
                // Casts the COM value down to Api.Dimension and stores it through the base
                // indexer; checking the index range is left to the base.
                this[index] = (Api.Dimension)value;
            }
        }

        System.Collections.IEnumerator obneDor.DimensionsCollection.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void obneDor.DimensionsCollection.Add(obneDor._Dimension Item)
        {
            // The cast runs before the base Add, so an object that lacks Api.Dimension throws and
            // is never added.
            Add((Api.Dimension)Item);
        }

    bool obneDor.DimensionsCollection.Remove(obneDor._Dimension Item)
    {
        // Returns the base Remove result unchanged to the COM caller.
        return Remove((Api.Dimension)Item);
    }

    #endregion
}
    /// <summary>
    /// Has the same write-through shape as DimensionsCollection, typed to cube dimensions. It
    /// derives from MetaCollection rather than CubeMetaArray, so it declares none of the plain-type
    /// re-implementations that the cube arrays below carry.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.CubeDimensionsCollection))]
    public class CubeDimensionsCollection : MetaCollection<Api.CubeDimension>, Api.CubeDimensionsCollection, Api.ICollection<Api.CubeDimension>, Api.IArray<Api.CubeDimension>,
            System.Collections.Generic.IEnumerable<Api.CubeDimension>,
            Api.MetaCollection,
            Api.ICollection<Api.Meta>,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.CubeDimensionsCollection,
            System.Collections.IEnumerable
        {
        #region obneDor.CubeDimensionsCollection Members

        bool obneDor.CubeDimensionsCollection.Contains(obneDor._CubeDimension item)
        {
            // Converts the COM argument to Api.CubeDimension and asks the base list whether it
            // holds it.
            return this.Contains((Api.CubeDimension)item);
        }

        int obneDor.CubeDimensionsCollection.IndexOf(obneDor._CubeDimension item)
        {
            // Index lookup is delegated to the base after the same cast.
            return this.IndexOf((Api.CubeDimension)item);
        }


        obneDor._CubeDimension obneDor.CubeDimensionsCollection.this[int index]
        {
            get
            {
                // Reading through COM needs the stored cube dimension to implement
                // obneDor._CubeDimension as well.
                return (obneDor._CubeDimension)this[index];
            }
            set
            {
                // Writes through the base indexer after narrowing the COM value to
                // Api.CubeDimension.
                this[index] = (Api.CubeDimension)value;
            }
        }

        System.Collections.IEnumerator obneDor.CubeDimensionsCollection.GetEnumerator()
        {
            // Enumeration from COM uses the base enumerator, so it sees the same items as .NET
            // enumeration.
            return base.GetEnumerator();
        }

        void obneDor.CubeDimensionsCollection.Add(obneDor._CubeDimension Item)
        {
            // A failed cast throws before the base Add runs, which leaves the collection
            // unchanged.
            Add((Api.CubeDimension)Item);
        }

        bool obneDor.CubeDimensionsCollection.Remove(obneDor._CubeDimension Item)
        {
            // The boolean returned by the base Remove reaches the COM caller as is.
            return Remove((Api.CubeDimension)Item);
        }

        #endregion
    }

    /// <summary>
    /// A read-only COM view of members that follows the SliceDimensionsArray pattern: Contains,
    /// IndexOf, a get-only indexer and enumeration, with no setter, Add or Remove on the COM side.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.MembersArray))]
    public class MembersArray : MetaArray<Api.Member>, Api.MembersArray, Api.IArray<Api.Member>,
        System.Collections.Generic.IEnumerable<Api.Member>,
        Api.MetaArray,
        Api.IArray<Api.Meta>,
        System.Collections.Generic.IEnumerable<Api.Meta>,
        obneDor.MembersArray,
        System.Collections.IEnumerable
    {
        #region obneDor.MembersArray Members

        bool obneDor.MembersArray.Contains(obneDor._Member item)
        {
            // Casts to Api.Member so the base's typed Contains does the search.
            return this.Contains((Api.Member)item);
        }

        int obneDor.MembersArray.IndexOf(obneDor._Member item)
        {
            return this.IndexOf((Api.Member)item);
        }


        obneDor._Member obneDor.MembersArray.this[int index]
        {
            get
            {
                // A member held in the base must implement obneDor._Member, or this read throws
                // InvalidCastException.
                return (obneDor._Member)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.MembersArray.GetEnumerator()
        {
            // Returns the base enumerator unchanged, so COM For Each sees the base order.
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// Holds cube members through CubeMetaArray&lt;Api.CubeMember, Api.Member&gt; and also answers
    /// as a plain Api.MembersArray. Code written against ordinary members can therefore take this
    /// same object as a list of members.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.CubeMembersArray))]
    public class CubeMembersArray : CubeMetaArray<Api.CubeMember, Api.Member>, Api.CubeMembersArray, Api.IArray<Api.CubeMember>,
            System.Collections.Generic.IEnumerable<Api.CubeMember>,
            Api.MembersArray,
            Api.IArray<Api.Member>,
            System.Collections.Generic.IEnumerable<Api.Member>,
            Api.MetaArray,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.CubeMembersArray,
            System.Collections.IEnumerable
    {
        #region obneDor.CubeMembersArray Members

        /// <summary>
        /// Api.MembersArray declares its own Member-typed GetEnumerator, so this class must give it
        /// an explicit body; the body maps it onto the IEnumerable&lt;Api.Member&gt;
        /// implementation.
        /// </summary>
        System.Collections.Generic.IEnumerator<selroTo.Api.Member> selroTo.Api.MembersArray.GetEnumerator()
        {
            // The cast selects the IEnumerable<Api.Member> member, which is a different interface
            // slot, so the call does not come back into this method.
            return ((System.Collections.Generic.IEnumerable<Api.Member>)this).GetEnumerator();
        }

        selroTo.Api.Member[] selroTo.Api.MembersArray.ToArray()
        {
            // The Api.CubeMember[] from the cube-typed ToArray is returned as Api.Member[] through
            // array covariance. The runtime array type stays CubeMember[], so storing a Member
            // that is not a CubeMember into the result throws ArrayTypeMismatchException.
            return ((Api.IArray<Api.CubeMember>)this).ToArray();
        }

        selroTo.Api.Member selroTo.Api.MembersArray.this[int index]
        {
            // Reads through the cube-typed indexer and widens the CubeMember to Member; the base
            // checks the index, not this getter.
            get { return ((Api.IArray<Api.CubeMember>)this)[index]; }
        }

        bool obneDor.CubeMembersArray.Contains(obneDor._CubeMember item)
        {
            // COM lookups cast to Api.CubeMember, so they search the cube-typed list, not the
            // Member view.
            return this.Contains((Api.CubeMember)item);
        }

        int obneDor.CubeMembersArray.IndexOf(obneDor._CubeMember item)
        {
            return this.IndexOf((Api.CubeMember)item);
        }


        obneDor._CubeMember obneDor.CubeMembersArray.this[int index]
        {
            get
            {
                // The unqualified this[index] here is the base's cube-typed indexer, whose result
                // is then cast to the COM type.
                return (obneDor._CubeMember)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.CubeMembersArray.GetEnumerator()
        {
            // COM enumeration uses the non-generic base enumerator, separate from the Member-typed
            // one above.
            return base.GetEnumerator();
        }

        #endregion
    }

    #region Collections

    /// <summary>
    /// A writable list of cube members for COM, based on MetaCollection. Its declaration names only
    /// cube-member interfaces, so it does not re-implement a Member-typed view the way
    /// CubeMembersArray does.
    /// </summary>
    public class CubeMembersCollection : MetaCollection<Api.CubeMember>, Api.CubeMembersCollection, Api.ICollection<Api.CubeMember>, Api.IArray<Api.CubeMember>,
            System.Collections.Generic.IEnumerable<Api.CubeMember>,
            obneDor.CubeMembersCollection,
            System.Collections.IEnumerable
        {
        #region obneDor.CubeMembersCollection Members

        bool obneDor.CubeMembersCollection.Contains(obneDor._CubeMember item)
        {
            // Narrows the COM argument to Api.CubeMember before the base search.
            return this.Contains((Api.CubeMember)item);
        }

        int obneDor.CubeMembersCollection.IndexOf(obneDor._CubeMember item)
        {
            return this.IndexOf((Api.CubeMember)item);
        }


        obneDor._CubeMember obneDor.CubeMembersCollection.this[int index]
        {
            get
            {
                // A stored item must implement obneDor._CubeMember for this read to succeed.
                return (obneDor._CubeMember)this[index];
            }
            set
            {
                // Stores through the base indexer; an object that lacks Api.CubeMember throws
                // before anything is replaced.
                this[index] = (Api.CubeMember)value;
            }
        }

        System.Collections.IEnumerator obneDor.CubeMembersCollection.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void obneDor.CubeMembersCollection.Add(obneDor._CubeMember Item)
        {
            // The cast comes before the base Add, so a failed cast adds nothing.
            Add((Api.CubeMember)Item);
        }

        bool obneDor.CubeMembersCollection.Remove(obneDor._CubeMember Item)
        {
            // The base Remove result is passed back unchanged.
            return Remove((Api.CubeMember)Item);
        }
        #endregion
    }
    #endregion
    /// <summary>
    /// A read-only COM view of properties that casts and forwards each COM member to
    /// MetaArray&lt;Api.Property&gt;.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.PropertiesArray))]
    public class PropertiesArray : MetaArray<Api.Property>, Api.PropertiesArray, Api.IArray<Api.Property>, System.Collections.Generic.IEnumerable<Api.Property>,
        Api.MetaArray,
        Api.IArray<Api.Meta>,
        System.Collections.Generic.IEnumerable<Api.Meta>,
        obneDor.PropertiesArray,
        System.Collections.IEnumerable
    {
        #region obneDor.PropertiesArray Members

        bool obneDor.PropertiesArray.Contains(obneDor._Property item)
        {
            // Casting to Api.Property lets the base's typed Contains handle the search.
            return this.Contains((Api.Property)item);
        }

        int obneDor.PropertiesArray.IndexOf(obneDor._Property item)
        {
            return this.IndexOf((Api.Property)item);
        }


        obneDor._Property obneDor.PropertiesArray.this[int index]
        {
            get
            {
                // The read fails with InvalidCastException if a stored property lacks
                // obneDor._Property.
                return (obneDor._Property)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.PropertiesArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// Holds cube properties and also answers as a plain Api.PropertiesArray, mirroring
    /// CubeMembersArray with Property in place of Member.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.CubePropertiesArray))]
    public class CubePropertiesArray : CubeMetaArray<Api.CubeProperty, Api.Property>, Api.CubePropertiesArray, Api.IArray<Api.CubeProperty>,
            System.Collections.Generic.IEnumerable<Api.CubeProperty>,
            Api.PropertiesArray,
            Api.IArray<Api.Property>,
            System.Collections.Generic.IEnumerable<Api.Property>,
            Api.MetaArray,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.CubePropertiesArray,
            System.Collections.IEnumerable
    {
        #region obneDor.CubePropertiesArray Members

        System.Collections.Generic.IEnumerator<selroTo.Api.Property> selroTo.Api.PropertiesArray.GetEnumerator()
        {
            // The cast to IEnumerable<Api.Property> reaches that interface's member, so this
            // Api.PropertiesArray member does not call itself.
            return ((System.Collections.Generic.IEnumerable<Api.Property>)this).GetEnumerator();
        }

        selroTo.Api.Property[] selroTo.Api.PropertiesArray.ToArray()
        {
            // Array covariance returns the CubeProperty[] as Property[]; its runtime type still
            // rejects storing a non-cube Property with ArrayTypeMismatchException.
            return ((Api.IArray<Api.CubeProperty>)this).ToArray();
        }

        selroTo.Api.Property selroTo.Api.PropertiesArray.this[int index]
        {
            // Reads a CubeProperty through the cube-typed indexer and widens it to Property.
            get { return ((Api.IArray<Api.CubeProperty>)this)[index]; }
        }

        bool obneDor.CubePropertiesArray.Contains(obneDor._CubeProperty item)
        {
            // COM membership checks run against the cube-typed list after the cast.
            return this.Contains((Api.CubeProperty)item);
        }

        int obneDor.CubePropertiesArray.IndexOf(obneDor._CubeProperty item)
        {
            return this.IndexOf((Api.CubeProperty)item);
        }


        obneDor._CubeProperty obneDor.CubePropertiesArray.this[int index]
        {
            get
            {
                // The base cube-typed element is cast to obneDor._CubeProperty for the COM caller.
                return (obneDor._CubeProperty)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.CubePropertiesArray.GetEnumerator()
        {
            // This is the non-generic enumerator for COM, not the Property-typed one above.
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// A read-only COM view of property groups over MetaArray&lt;Api.PropertyGroup&gt;.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.PropertyGroupsArray))]
    public class PropertyGroupsArray : MetaArray<Api.PropertyGroup>, Api.PropertyGroupsArray, Api.IArray<Api.PropertyGroup>, System.Collections.Generic.IEnumerable<Api.PropertyGroup>,
        Api.MetaArray,
        Api.IArray<Api.Meta>,
        System.Collections.Generic.IEnumerable<Api.Meta>,
        obneDor.PropertyGroupsArray,
        System.Collections.IEnumerable
    {
        #region obneDor.PropertyGroupsArray Members

        bool obneDor.PropertyGroupsArray.Contains(obneDor._PropertyGroup item)
        {
            // Narrows to Api.PropertyGroup and lets the base search.
            return this.Contains((Api.PropertyGroup)item);
        }

        int obneDor.PropertyGroupsArray.IndexOf(obneDor._PropertyGroup item)
        {
            return this.IndexOf((Api.PropertyGroup)item);
        }


        obneDor._PropertyGroup obneDor.PropertyGroupsArray.this[int index]
        {
            get
            {
                // A stored group must also implement obneDor._PropertyGroup to be read through
                // COM.
                return (obneDor._PropertyGroup)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.PropertyGroupsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// Holds cube property groups and also answers as a plain Api.PropertyGroupsArray, mirroring
    /// CubeMembersArray with PropertyGroup in place of Member.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.CubePropertyGroupsArray))]
    public class CubePropertyGroupsArray : CubeMetaArray<Api.CubePropertyGroup, Api.PropertyGroup>, Api.CubePropertyGroupsArray, Api.IArray<Api.CubePropertyGroup>,
            System.Collections.Generic.IEnumerable<Api.CubePropertyGroup>,
            Api.PropertyGroupsArray,
            Api.IArray<Api.PropertyGroup>,
            System.Collections.Generic.IEnumerable<Api.PropertyGroup>,
            Api.MetaArray,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.CubePropertyGroupsArray,
            System.Collections.IEnumerable
    {
        #region obneDor.CubePropertyGroupsArray Members

        System.Collections.Generic.IEnumerator<selroTo.Api.PropertyGroup> selroTo.Api.PropertyGroupsArray.GetEnumerator()
        {
            // Routes the Api.PropertyGroupsArray enumerator to the IEnumerable<Api.PropertyGroup>
            // implementation, which is a separate slot, so there is no self-call.
            return ((System.Collections.Generic.IEnumerable<Api.PropertyGroup>)this).GetEnumerator();
        }

        selroTo.Api.PropertyGroup[] selroTo.Api.PropertyGroupsArray.ToArray()
        {
            // The CubePropertyGroup[] is returned as PropertyGroup[] through array covariance, so
            // writes into it must still be CubePropertyGroup instances.
            return ((Api.IArray<Api.CubePropertyGroup>)this).ToArray();
        }

        selroTo.Api.PropertyGroup selroTo.Api.PropertyGroupsArray.this[int index]
        {
            // Widens the cube-typed element to PropertyGroup; the base checks the index.
            get { return ((Api.IArray<Api.CubePropertyGroup>)this)[index]; }
        }

        bool obneDor.CubePropertyGroupsArray.Contains(obneDor._CubePropertyGroup item)
        {
            return this.Contains((Api.CubePropertyGroup)item);
        }

        int obneDor.CubePropertyGroupsArray.IndexOf(obneDor._CubePropertyGroup item)
        {
            return this.IndexOf((Api.CubePropertyGroup)item);
        }


        obneDor._CubePropertyGroup obneDor.CubePropertyGroupsArray.this[int index]
        {
            get
            {
                // The cube-typed element is cast to the COM interface for COM callers.
                return (obneDor._CubePropertyGroup)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.CubePropertyGroupsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// A read-only COM view of security groups, following the same cast-and-forward pattern.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.SecurityGroupsArray))]
    public class SecurityGroupsArray : MetaArray<Api.SecurityGroup>, Api.SecurityGroupsArray, Api.IArray<Api.SecurityGroup>,
            System.Collections.Generic.IEnumerable<Api.SecurityGroup>,
            Api.MetaArray,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.SecurityGroupsArray, System.Collections.IEnumerable
    {
        #region obneDor.SecurityGroupsArray Members

        bool obneDor.SecurityGroupsArray.Contains(obneDor._SecurityGroup item)
        {
            // Casts to Api.SecurityGroup so the base's typed Contains runs.
            return this.Contains((Api.SecurityGroup)item);
        }

        int obneDor.SecurityGroupsArray.IndexOf(obneDor._SecurityGroup item)
        {
            return this.IndexOf((Api.SecurityGroup)item);
        }


        obneDor._SecurityGroup obneDor.SecurityGroupsArray.this[int index]
        {
            get
            {
                // Reading through COM requires the stored group to implement
                // obneDor._SecurityGroup.
                return (obneDor._SecurityGroup)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.SecurityGroupsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// A read-only COM view of security users; SecurityUsersCollection below holds the same item
    /// type but also allows writes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.SecurityUsersArray))]
    public class SecurityUsersArray : MetaArray<Api.SecurityUser>, Api.SecurityUsersArray, Api.IArray<Api.SecurityUser>,
            System.Collections.Generic.IEnumerable<Api.SecurityUser>,
            Api.MetaArray,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.SecurityUsersArray,System.Collections.IEnumerable
        {
        #region obneDor.SecurityUsersArray Members

        bool obneDor.SecurityUsersArray.Contains(obneDor._SecurityUser item)
        {
            // The COM argument must implement Api.SecurityUser, or the cast throws before the
            // search.
            return this.Contains((Api.SecurityUser)item);
        }

        int obneDor.SecurityUsersArray.IndexOf(obneDor._SecurityUser item)
        {
            return this.IndexOf((Api.SecurityUser)item);
        }


        obneDor._SecurityUser obneDor.SecurityUsersArray.this[int index]
        {
            get
            {
                // Casts each stored user to obneDor._SecurityUser for COM.
                return (obneDor._SecurityUser)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.SecurityUsersArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// A read-only COM view of security group users over MetaArray&lt;Api.SecurityGroupUser&gt;.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.SecurityGroupUsersArray))]
    public class SecurityGroupUsersArray : MetaArray<Api.SecurityGroupUser>, Api.SecurityGroupUsersArray, Api.IArray<Api.SecurityGroupUser>,
            System.Collections.Generic.IEnumerable<Api.SecurityGroupUser>,
            Api.MetaArray,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.SecurityGroupUsersArray,
            System.Collections.IEnumerable
        {
        #region obneDor.SecurityGroupUsersArray Members

        bool obneDor.SecurityGroupUsersArray.Contains(obneDor._SecurityGroupUser item)
        {
            // The base typed Contains answers after the cast to Api.SecurityGroupUser.
            return this.Contains((Api.SecurityGroupUser)item);
        }

        int obneDor.SecurityGroupUsersArray.IndexOf(obneDor._SecurityGroupUser item)
        {
            return this.IndexOf((Api.SecurityGroupUser)item);
        }


        obneDor._SecurityGroupUser obneDor.SecurityGroupUsersArray.this[int index]
        {
            get
            {
                // A stored item must implement obneDor._SecurityGroupUser for the COM read to
                // succeed.
                return (obneDor._SecurityGroupUser)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.SecurityGroupUsersArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// A read-only COM view of access rights; COM callers can look up, index and enumerate, but not
    /// change the list.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.AccessRightsArray))]
    public class AccessRightsArray : MetaArray<Api.AccessRight>, Api.AccessRightsArray, Api.IArray<Api.AccessRight>, System.Collections.Generic.IEnumerable<Api.AccessRight>,
        Api.MetaArray,
        Api.IArray<Api.Meta>,
        System.Collections.Generic.IEnumerable<Api.Meta>,
        obneDor.AccessRightsArray,
        System.Collections.IEnumerable
    {
        #region obneDor.AccessRightsArray Members

        bool obneDor.AccessRightsArray.Contains(obneDor._AccessRight item)
        {
            // Narrows to Api.AccessRight before the base search.
            return this.Contains((Api.AccessRight)item);
        }

        int obneDor.AccessRightsArray.IndexOf(obneDor._AccessRight item)
        {
            return this.IndexOf((Api.AccessRight)item);
        }


        obneDor._AccessRight obneDor.AccessRightsArray.this[int index]
        {
            get
            {
                // The read throws InvalidCastException if a stored access right lacks
                // obneDor._AccessRight.
                return (obneDor._AccessRight)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.AccessRightsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// Despite the Cube prefix, this derives from MetaArray, not CubeMetaArray, so it has no
    /// plain-type view and re-implements no Api array members.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.CubeAccessRightGroupsArray))]
    public class CubeAccessRightGroupsArray : MetaArray<Api.CubeAccessRightGroup>, Api.CubeAccessRightGroupsArray, Api.IArray<Api.CubeAccessRightGroup>,
            System.Collections.Generic.IEnumerable<Api.CubeAccessRightGroup>,
            Api.MetaArray,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.CubeAccessRightGroupsArray,
            System.Collections.IEnumerable
        {
        #region obneDor.CubeAccessRightGroupsArray Members

        bool obneDor.CubeAccessRightGroupsArray.Contains(obneDor._CubeAccessRightGroup item)
        {
            // Casts to Api.CubeAccessRightGroup and defers to the base search.
            return this.Contains((Api.CubeAccessRightGroup)item);
        }

        int obneDor.CubeAccessRightGroupsArray.IndexOf(obneDor._CubeAccessRightGroup item)
        {
            return this.IndexOf((Api.CubeAccessRightGroup)item);
        }
        obneDor._CubeAccessRightGroup obneDor.CubeAccessRightGroupsArray.this[int index]
        {
            get
            {
                // Casts the stored group to the COM interface for COM callers.
                return (obneDor._CubeAccessRightGroup)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.CubeAccessRightGroupsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// A read-only COM view of dimension access right groups over
    /// MetaArray&lt;Api.DimensionAccessRightGroup&gt;.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.DimensionAccessRightGroupsArray))]
    public class DimensionAccessRightGroupsArray : MetaArray<Api.DimensionAccessRightGroup>, Api.DimensionAccessRightGroupsArray, Api.IArray<Api.DimensionAccessRightGroup>,
            System.Collections.Generic.IEnumerable<Api.DimensionAccessRightGroup>,
            Api.MetaArray,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.DimensionAccessRightGroupsArray,
            System.Collections.IEnumerable
        {
        #region obneDor.DimensionAccessRightGroupsArray Members

        bool obneDor.DimensionAccessRightGroupsArray.Contains(obneDor._DimensionAccessRightGroup item)
        {
            // The cast to Api.DimensionAccessRightGroup must succeed before the base search runs.
            return this.Contains((Api.DimensionAccessRightGroup)item);
        }

        int obneDor.DimensionAccessRightGroupsArray.IndexOf(obneDor._DimensionAccessRightGroup item)
        {
            return this.IndexOf((Api.DimensionAccessRightGroup)item);
        }
        obneDor._DimensionAccessRightGroup obneDor.DimensionAccessRightGroupsArray.this[int index]
        {
            get
            {
                // A stored group must implement obneDor._DimensionAccessRightGroup to be read
                // through COM.
                return (obneDor._DimensionAccessRightGroup)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.DimensionAccessRightGroupsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// A read-only COM view of slice access right groups over
    /// MetaArray&lt;Api.SliceAccessRightGroup&gt;.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.SliceAccessRightGroupsArray))]
    public class SliceAccessRightGroupsArray : MetaArray<Api.SliceAccessRightGroup>, Api.SliceAccessRightGroupsArray, Api.IArray<Api.SliceAccessRightGroup>,
            System.Collections.Generic.IEnumerable<Api.SliceAccessRightGroup>,
            Api.MetaArray,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>, obneDor.SliceAccessRightGroupsArray,System.Collections.IEnumerable
        {
        #region obneDor.SliceAccessRightGroupsArray Members

        bool obneDor.SliceAccessRightGroupsArray.Contains(obneDor._SliceAccessRightGroup item)
        {
            // Narrows the COM argument and lets the base list decide membership.
            return this.Contains((Api.SliceAccessRightGroup)item);
        }

        int obneDor.SliceAccessRightGroupsArray.IndexOf(obneDor._SliceAccessRightGroup item)
        {
            return this.IndexOf((Api.SliceAccessRightGroup)item);
        }
        obneDor._SliceAccessRightGroup obneDor.SliceAccessRightGroupsArray.this[int index]
        {
            get
            {
                // Casts the base element to the COM interface, and throws if the element lacks it.
                return (obneDor._SliceAccessRightGroup)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.SliceAccessRightGroupsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// A read-only COM view of fact security entries over MetaArray&lt;Api.FactSecurity&gt;.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.FactSecuritiesArray))]
    public class FactSecuritiesArray : MetaArray<Api.FactSecurity>, Api.FactSecuritiesArray, Api.IArray<Api.FactSecurity>,
            System.Collections.Generic.IEnumerable<Api.FactSecurity>,
            Api.MetaArray,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.FactSecuritiesArray,
            System.Collections.IEnumerable
        {
        #region obneDor.FactSecuritiesArray Members

        bool obneDor.FactSecuritiesArray.Contains(obneDor._FactSecurity item)
        {
            // Casts to Api.FactSecurity so the base's typed Contains runs.
            return this.Contains((Api.FactSecurity)item);
        }

        int obneDor.FactSecuritiesArray.IndexOf(obneDor._FactSecurity item)
        {
            return this.IndexOf((Api.FactSecurity)item);
        }
        obneDor._FactSecurity obneDor.FactSecuritiesArray.this[int index]
        {
            get
            {
                // A stored entry must implement obneDor._FactSecurity for this read to succeed.
                return (obneDor._FactSecurity)this[index];
            }
        }

        System.Collections.IEnumerator obneDor.FactSecuritiesArray.GetEnumerator()
        {
            // COM enumeration shares the base enumerator, so it sees the same entries as .NET
            // code.
            return base.GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// Holds the same item type as SecurityUsersArray but is based on MetaCollection, so COM
    /// clients can also assign by index, add and remove security users.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(obneDor.SecurityUsersCollection))]
    public class SecurityUsersCollection : MetaCollection<Api.SecurityUser>, Api.SecurityUsersCollection, Api.ICollection<Api.SecurityUser>, Api.IArray<Api.SecurityUser>,
            System.Collections.Generic.IEnumerable<Api.SecurityUser>,
            Api.MetaCollection,
            Api.ICollection<Api.Meta>,
            Api.IArray<Api.Meta>,
            System.Collections.Generic.IEnumerable<Api.Meta>,
            obneDor.SecurityUsersCollection,
            System.Collections.IEnumerable
        {
        #region obneDor.SecurityUsersCollection Members

        bool obneDor.SecurityUsersCollection.Contains(obneDor._SecurityUser item)
        {
            return this.Contains((Api.SecurityUser)item);
        }

        int obneDor.SecurityUsersCollection.IndexOf(obneDor._SecurityUser item)
        {
            return this.IndexOf((Api.SecurityUser)item);
        }


        obneDor._SecurityUser obneDor.SecurityUsersCollection.this[int index]
        {
            get
            {
                return (obneDor._SecurityUser)this[index];
            }
            set
            {
                // Stores through the base indexer after narrowing the COM value to
                // Api.SecurityUser; the base checks the range.
                this[index] = (Api.SecurityUser)value;
            }
        }

        System.Collections.IEnumerator obneDor.SecurityUsersCollection.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void obneDor.SecurityUsersCollection.Add(obneDor._SecurityUser Item)
        {
            // A failed cast throws before the base Add runs, so nothing is added.
            Add((Api.SecurityUser)Item);
        }

        bool obneDor.SecurityUsersCollection.Remove(obneDor._SecurityUser Item)
        {
            // Returns the base Remove result to the COM caller unchanged.
            return Remove((Api.SecurityUser)Item);
        }
        #endregion
    }
}
