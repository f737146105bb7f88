/*
 * Describes a cube dimension through COM. It has identity fields, a description and a maximum
 * level, and navigation properties to its database, cube, members, root members, subsets, property
 * groups, alias groups and access right groups. Every property declares only a getter, so nothing
 * about the dimension can be set through this interface; FindMembersByLevel is its one query
 * method.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace obneDor {
	[ComImport()]
		[TypeLibType(((System.Int16)(4288)))]
		[Guid("A2DF6DA4-3DD2-410B-A9F2-84669CCD698F")]
        public interface _CubeDimension : obneDor._Meta
	{

		/// <summary>
		/// These four members are declared again despite the _Meta base, because a ComImport
		/// interface takes its slots from its own declarations in order; moving or dropping them
		/// would shift every later call.
		/// </summary>
		[DispId(255)]
		string Id
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(255)]
			get;

		}

		[DispId(256)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(256)]
			get;

		}

		[DispId(258)]
		obneDor.MetaType MetaType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(258)]
			get;

		}

		[DispId(259)]
		DateTime LastUpdated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(259)]
			get;

		}

		[DispId(2255)]
		string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2255)]
			get;

		}

		[DispId(2256)]
		int MaxLevel
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2256)]
			get;

		}

		[DispId(2257)]
		obneDor._Database Database
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2257)]
			get;

		}

		[DispId(2258)]
		obneDor._CubeMembers Members
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2258)]
			get;

		}

		/// <summary>
		/// Roots has the _ReferencedCubeMembers collection type, whereas Members uses _CubeMembers.
		/// </summary>
		[DispId(2259)]
		obneDor._ReferencedCubeMembers Roots
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2259)]
			get;

		}

		[DispId(2260)]
		obneDor._CubeSubsets Subsets
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2260)]
			get;

		}

		[DispId(2261)]
		obneDor._CubePropertyGroups PropertyGroups
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2261)]
			get;

		}

		[DispId(2262)]
		obneDor._CubeAliasGroups AliasGroups
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2262)]
			get;

		}

		[DispId(2263)]
		obneDor._Cube Cube
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2263)]
			get;

		}

		[DispId(2264)]
		obneDor._DimensionAccessRightGroups Groups
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2264)]
			get;

		}

		/// <summary>
		/// Unlike the collection properties above, this returns a CubeMembersArray, marshaled as an
		/// interface, for the level passed by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(2265)]
		obneDor.CubeMembersArray FindMembersByLevel([In] int Level);
	}
}
