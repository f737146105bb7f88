using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace obneDor
{
	/// <summary>
	///    Метод, принимающий уведомления событий от объектов Servers
	/// </summary>
	[ComImport, Guid("233b9d4f-3e31-44fa-8166-f310e86c6e0c"), TypeLibType(0x1000), InterfaceType(2)]
	public interface _ServersEvents
	{
		/// <summary>
		///    Событие добавления сервера в открытое соединение
		/// </summary>
		/// <param prmtype="prmIn" name="added"> </param>
		/// <retval>System.Void</retval>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xff)]
		void OnAdd([In, MarshalAs(UnmanagedType.Interface)] ServersArray added);

		/// <summary>
		///    Событие удаления сервера из открытого соединения
		/// </summary>
		/// <param prmtype="prmIn" name="deleted"> </param>
		/// <retval>System.Void</retval>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)]
		void OnDelete([In, MarshalAs(UnmanagedType.Interface)] ServersArray deleted);
	}

}
