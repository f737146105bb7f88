using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace obneDor
{
	/// <summary>
	///    Метод, принимающий уведомления событий от объектов SecurityUsers
	/// </summary>
	[ComImport, Guid("73cd2461-865a-411b-8b38-21005048d2da"), TypeLibType(0x1000), InterfaceType(2)]
	public interface _SecurityUsersEvents
	{
		/// <summary>
		///    Событие добавления
		/// </summary>
		/// <param prmtype="prmIn" name="added"> </param>
		/// <retval>System.Void</retval>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xff)]
		void OnAdd([In, MarshalAs(UnmanagedType.Interface)] SecurityUsersArray added);

		/// <summary>
		///    Событие удаления
		/// </summary>
		/// <param prmtype="prmIn" name="deleted"> </param>
		/// <retval>System.Void</retval>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)]
		void OnDelete([In, MarshalAs(UnmanagedType.Interface)] SecurityUsersArray deleted);
	}

}
