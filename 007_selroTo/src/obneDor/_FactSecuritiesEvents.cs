/*
 * Declares a dispatch-only event interface that a client implements as a sink. The COM source
 * calls OnAdd or OnDelete by dispid and passes an array of the affected securities.
 */
using System;
using System.Runtime.InteropServices;

namespace obneDor
{
	#region Interface _FactSecuritiesEvents
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("4F5DFC7D-8FE8-4516-BE5B-F33377F05845")]
	public interface _FactSecuritiesEvents
	{
		[DispId(255)]
		void OnAdd([In] [MarshalAs(UnmanagedType.Interface)] FactSecuritiesArray added);

		[DispId(256)]
		void OnDelete([In] [MarshalAs(UnmanagedType.Interface)] FactSecuritiesArray deleted);
	}
	#endregion	// Interface _FactSecuritiesEvents
}
