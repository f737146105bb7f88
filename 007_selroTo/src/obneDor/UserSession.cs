/*
 * Declares a COM-imported, read-only view of one session, exposing a user name, user and session
 * ids, a start time and a database name. Each property read is a separate call to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[TypeLibType((short) 4288)]
	[Guid("FF2C79FC-D006-43AE-BFE9-ADDD719FC762")]
	[ComImport]
	public interface UserSession
	{
		[DispId(2255)]
		string UserName
		{
			[DispId(2255)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(2256)]
		int UserId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2256)]
			get;
		}

		[DispId(2257)]
		int SessionId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2257)]
			get;
		}

		/// <summary>
		/// DateTime crosses COM as an OLE DATE, which carries no time zone, so the returned value
		/// does not say whether it is local or UTC.
		/// </summary>
		[DispId(2258)]
		DateTime StartTime
		{
			[DispId(2258)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(2259)]
		string DatabaseName
		{
			[DispId(2259)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
