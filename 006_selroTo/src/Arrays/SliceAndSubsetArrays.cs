/*
 * Typed collections of slices, axes, subsets, cube subsets, operations, cube dimension export
 * infos and destination dimension infos, each reachable both through the Api interfaces and
 * through the COM-visible obneDor interfaces. Every COM member casts its COM-typed argument to the
 * matching Api type and forwards to the inherited generic member (MetaArray, CubeMetaArray or
 * Collection), so both views read and write the same storage. CubeSubsetsArray can also be used as
 * a plain SubsetsArray by routing reads through its IArray<CubeSubset> view. The two collections
 * built with a cube use it in NewItem to create items tied to that cube; NewItem only builds an
 * item and does not insert it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Api = selroTo.Api;
using selroTo.GarroRen;

namespace selroTo.Arrays
{
    /// <summary>
    ///   <para>An array of slices</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor.SlicesArray))]
    public class SlicesArray :
         selroTo.Arrays.MetaArray<Api.Slice>, Api.SlicesArray, obneDor.SlicesArray
    {
        /// <summary>
        /// COM callers pass the COM interface type, so the item is cast to Api.Slice and the
        /// inherited generic Contains is used.
        /// </summary>
        bool obneDor.SlicesArray.Contains(obneDor._Slice item)
        {
            // A null item casts to null; an object that does not also implement Api.Slice throws
            // InvalidCastException here rather than returning false.
            return Contains((selroTo.Api.Slice)item);
        }

        int obneDor.SlicesArray.IndexOf(obneDor._Slice item)
        {
            // Forwards to the inherited IndexOf after the same cast, so the COM result matches the
            // Api result for the same object.
            return IndexOf((selroTo.Api.Slice)item);
        }

        obneDor._Slice obneDor.SlicesArray.this[int index]
        {
            // The inherited indexer returns Api.Slice; the cast succeeds only if the stored
            // element also implements the COM _Slice interface, otherwise it throws
            // InvalidCastException.
            get { return (obneDor._Slice)this[index]; }
        }

        IEnumerator obneDor.SlicesArray.GetEnumerator()
        {
            // Returns the base enumerator, so COM enumeration yields the same stored objects as
            // the Api view.
            return base.GetEnumerator();
        }
    }

    /// <summary>
    ///   <para>An array of axis definitions</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor.AxesArray))]
    public class AxesArray :
         selroTo.Arrays.MetaArray<Api.Axis>, Api.AxesArray, obneDor.AxesArray
    {
        /// <summary>
        /// Same cast-and-forward pattern as SlicesArray, for Api.Axis and the COM _Axis interface.
        /// </summary>
        bool obneDor.AxesArray.Contains(obneDor._Axis item)
        {
            return Contains((selroTo.Api.Axis)item);
        }

        int obneDor.AxesArray.IndexOf(obneDor._Axis item)
        {
            return IndexOf((selroTo.Api.Axis)item);
        }

        obneDor._Axis obneDor.AxesArray.this[int index]
        {
            // Throws InvalidCastException if the stored axis does not implement _Axis.
            get { return (obneDor._Axis)this[index]; }
        }

        IEnumerator obneDor.AxesArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }
    }

    /// <summary>
    ///   <para>An array of subsets</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor.SubsetsArray))]
    public class SubsetsArray :
         selroTo.Arrays.MetaArray<Api.Subset>, Api.SubsetsArray, obneDor.SubsetsArray
    {
        /// <summary>
        /// Same cast-and-forward pattern, for Api.Subset and the COM _Subset interface.
        /// </summary>
        bool obneDor.SubsetsArray.Contains(obneDor._Subset item)
        {
            return Contains((selroTo.Api.Subset)item);
        }

        int obneDor.SubsetsArray.IndexOf(obneDor._Subset item)
        {
            return IndexOf((selroTo.Api.Subset)item);
        }

        obneDor._Subset obneDor.SubsetsArray.this[int index]
        {
            // Throws InvalidCastException if the stored subset does not implement _Subset.
            get { return (obneDor._Subset)this[index]; }
        }

        IEnumerator obneDor.SubsetsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }
    }

    /// <summary>
    ///   <para>An array of cube subsets</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor.CubeSubsetsArray))]
    public class CubeSubsetsArray :
         selroTo.Arrays.CubeMetaArray<Api.CubeSubset, Api.Subset>, Api.CubeSubsetsArray, obneDor.CubeSubsetsArray, Api.SubsetsArray
    {
        /// <summary>
        /// Lets a cube-subset collection also be handed out as a plain subset collection;
        /// Api.CubeSubset must convert to Api.Subset for these members to compile.
        /// </summary>
        IEnumerator<Api.Subset> Api.SubsetsArray.GetEnumerator()
        {
            // Enumerates through the generic IEnumerable<Api.Subset> view of this collection.
            return ((System.Collections.Generic.IEnumerable<Api.Subset>)this).GetEnumerator();
        }

        Api.Subset[] Api.SubsetsArray.ToArray()
        {
            // Returns the CubeSubset[] from IArray<CubeSubset> as Subset[] through array
            // covariance; storing a Subset that is not a CubeSubset into the returned array throws
            // ArrayTypeMismatchException.
            return ((selroTo.Api.IArray<selroTo.Api.CubeSubset>)this).ToArray();
        }

        selroTo.Api.Subset Api.SubsetsArray.this[int index]
        {
            // Reads through the IArray<CubeSubset> indexer, so index rules and exceptions are
            // those of that indexer.
            get { return ((selroTo.Api.IArray<selroTo.Api.CubeSubset>)this)[index]; }
        }

        bool obneDor.CubeSubsetsArray.Contains(obneDor._CubeSubset item)
        {
            // Same cast-and-forward pattern, for Api.CubeSubset and the COM _CubeSubset interface.
            return Contains((selroTo.Api.CubeSubset)item);
        }

        int obneDor.CubeSubsetsArray.IndexOf(obneDor._CubeSubset item)
        {
            return IndexOf((selroTo.Api.CubeSubset)item);
        }

        obneDor._CubeSubset obneDor.CubeSubsetsArray.this[int index]
        {
            // Throws InvalidCastException if the stored cube subset does not implement
            // _CubeSubset.
            get { return (obneDor._CubeSubset)this[index]; }
        }

        IEnumerator obneDor.CubeSubsetsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }
    }

    /// <summary>
    ///   <para>An array of conditional operations</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor.OperationsArray))]
    public class OperationsArray : selroTo.Api.Collection<selroTo.Api.Operation>, Api.OperationsArray, obneDor.OperationsArray
    {
        bool obneDor.OperationsArray.Contains(obneDor.Operation item)
        {
            // Same cast-and-forward pattern over Api.Collection, for Api.Operation and the COM
            // Operation interface.
            return Contains((selroTo.Api.Operation)item);
        }

        int obneDor.OperationsArray.IndexOf(obneDor.Operation item)
        {
            return IndexOf((selroTo.Api.Operation)item);
        }

        obneDor.Operation obneDor.OperationsArray.this[int index]
        {
            // Throws InvalidCastException if the stored operation does not implement the COM
            // Operation interface.
            get { return (obneDor.Operation)this[index]; }
        }

        IEnumerator obneDor.OperationsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }
    }

    /// <summary>
    ///   <para>An array of cube dimension export info</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor.CubeDimensionExportInfosCollection))]
    public class CubeDimensionExportInfosCollection :
         selroTo.Api.Collection<selroTo.Api.CubeDimensionExportInfo>, Api.CubeDimensionExportInfosCollection,
        obneDor.CubeDimensionExportInfosCollection
    {
        /// <summary>
        /// Set once by the constructor and read only by NewItem, which ties each new export info to
        /// this cube.
        /// </summary>
        Api.Cube cube;

        public CubeDimensionExportInfosCollection(Api.Cube cube)
        {
            this.cube = cube;
        }

        /// <summary>
        /// Builds a proxy export info for the given dimension of the stored cube; the result is not
        /// inserted, so a caller must pass it to Add to keep it in the collection.
        /// </summary>
        public Api.CubeDimensionExportInfo NewItem(Api.CubeDimension dim)
        {
            return new selroTo.ProxyObjects.CubeDimensionExportInfo(cube, dim);
        }

        bool obneDor.CubeDimensionExportInfosCollection.Contains(obneDor.CubeDimensionExportInfo item)
        {
            return Contains((selroTo.Api.CubeDimensionExportInfo)item);
        }

        int obneDor.CubeDimensionExportInfosCollection.IndexOf(obneDor.CubeDimensionExportInfo item)
        {
            return IndexOf((selroTo.Api.CubeDimensionExportInfo)item);
        }

        obneDor.CubeDimensionExportInfo obneDor.CubeDimensionExportInfosCollection.this[int index]
        {
            // Unlike the array classes, this COM indexer also writes: the setter casts the COM
            // value back to the Api type and replaces the element at index.
            get { return (obneDor.CubeDimensionExportInfo)this[index]; }
            set { this[index] = (selroTo.Api.CubeDimensionExportInfo)value; }
        }

        IEnumerator obneDor.CubeDimensionExportInfosCollection.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void obneDor.CubeDimensionExportInfosCollection.Add(obneDor.CubeDimensionExportInfo Item)
        {
            // Goes through the Api-typed Add after casting, so COM and Api additions land in the
            // same list.
            this.Add((selroTo.Api.CubeDimensionExportInfo)Item);
        }

        bool obneDor.CubeDimensionExportInfosCollection.Remove(obneDor.CubeDimensionExportInfo Item)
        {
            // Returns whatever the base Remove reports for the cast item.
            return base.Remove((selroTo.Api.CubeDimensionExportInfo)Item);
        }

        obneDor.CubeDimensionExportInfo obneDor.CubeDimensionExportInfosCollection.NewItem(
            obneDor._CubeDimension Dimension)
        {
            // Casts the COM dimension in, delegates to the public NewItem and casts the result
            // out; this works only because the proxy export info also implements the COM
            // interface.
            return (obneDor.CubeDimensionExportInfo)NewItem((selroTo.Api.CubeDimension)Dimension);
        }
    }

    /// <summary>
    ///   <para>An array of Destination Dimension Infos</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor.DestinationDimensionInfos))]
    public class DestinationDimensionInfos :
         selroTo.Api.Collection<selroTo.Api.DestinationDimensionInfo>, Api.DestinationDimensionInfos,
        obneDor.DestinationDimensionInfos
    {
        /// <summary>
        /// Set once by the constructor and read only by NewItem, the same as in
        /// CubeDimensionExportInfosCollection.
        /// </summary>
        Api.Cube cube;

        public DestinationDimensionInfos(Api.Cube cube)
        {
            this.cube = cube;
        }

        public Api.DestinationDimensionInfo NewItem(Api.CubeDimension dim)
        {
            // Builds a proxy destination info for the given dimension of the stored cube without
            // inserting it; Add must be called to keep it.
            return new selroTo.ProxyObjects.DestinationDimensionInfo(cube, dim);
        }

        bool obneDor.DestinationDimensionInfos.Contains(obneDor.DestinationDimensionInfo item)
        {
            return Contains((selroTo.Api.DestinationDimensionInfo)item);
        }

        int obneDor.DestinationDimensionInfos.IndexOf(obneDor.DestinationDimensionInfo item)
        {
            return IndexOf((selroTo.Api.DestinationDimensionInfo)item);
        }

        obneDor.DestinationDimensionInfo obneDor.DestinationDimensionInfos.this[int index]
        {
            // Read and write both cast between the COM and Api element types, and the setter
            // replaces the element at index.
            get { return (obneDor.DestinationDimensionInfo)this[index]; }
            set { this[index] = (selroTo.Api.DestinationDimensionInfo)value; }
        }

        IEnumerator obneDor.DestinationDimensionInfos.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void obneDor.DestinationDimensionInfos.Add(obneDor.DestinationDimensionInfo Item)
        {
            // Converts the COM item to the Api type so both views share one list.
            this.Add((selroTo.Api.DestinationDimensionInfo)Item);
        }

        bool obneDor.DestinationDimensionInfos.Remove(obneDor.DestinationDimensionInfo Item)
        {
            // Returns whatever the base Remove reports for the cast item.
            return base.Remove((selroTo.Api.DestinationDimensionInfo)Item);
        }

        obneDor.DestinationDimensionInfo obneDor.DestinationDimensionInfos.NewItem(
            obneDor._CubeDimension Dimension)
        {
            // Casts the COM dimension in and the proxy result out, reusing the public NewItem.
            return (obneDor.DestinationDimensionInfo)NewItem((selroTo.Api.CubeDimension)Dimension);
        }
    }
}
