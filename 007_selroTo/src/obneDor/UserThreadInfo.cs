/*
 * Declares a COM-imported, read-only pair made of a user name, returned as a BSTR, and an integer
 * thread id, each read through its own COM call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
	[Guid("B28DAB3C-F0CB-4675-9B27-F01497AAAC65")]
	[TypeLibType((short) 4288)]
	[ComImport]
	public interface UserThreadInfo
	{
		[DispId(2255)]
		string UserName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2255)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2256)]
		int ThreadId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2256)]
			get;
		}
	}
}
