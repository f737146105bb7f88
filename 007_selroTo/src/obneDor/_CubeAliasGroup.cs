/*
 * Declares the COM view of one alias group: its identity fields, a two-way lookup between member
 * ids and alias strings, and links to the group's alias collection and its dimension. The runtime
 * forwards each member to the COM object, and strings cross the boundary as BSTRs.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace obneDor {
	[ComImport()]
		[TypeLibType(((System.Int16)(4288)))]
		[Guid("0A258CDE-7914-3174-B44A-E867921A8F1E")]
        public interface _CubeAliasGroup : obneDor._Meta
	{

		/// <summary>
		/// Id, Name, MetaType and LastUpdated are declared again even though _Meta is inherited,
		/// because a ComImport interface gets its slots only from its own declarations, in order.
		/// Reordering or removing them would break the calls.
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

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(2255)]
		string MemberToAlias([In, MarshalAs(UnmanagedType.BStr)] string strMemberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(2256)]
		obneDor._CubeMember AliasToMember([In, MarshalAs(UnmanagedType.BStr)] string strAlias);

		[DispId(2257)]
		obneDor._CubeAliases Aliases
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2257)]
			get;

		}

		[DispId(2258)]
		obneDor._CubeDimension Dimension
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2258)]
			get;

		}
	}
}
