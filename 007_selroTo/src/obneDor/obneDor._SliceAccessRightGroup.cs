using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace obneDor
{
	/// <summary>
	///    Метод, специфицирующий общие методы и свойства групп доступа к срезу
	/// </summary>
	[ComImport, Guid("82f6ea3c-6258-4a3a-b027-eb5d374ccd89"), TypeLibType(0x10c0)]
	public interface _SliceAccessRightGroup : _Meta
	{
		/// <summary>
		///    Возвращает идентификатор объекта
		/// </summary>
		/// <retval>System.String</retval>
		[DispId(0xff)]
		string Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xff)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		///    Возвращает имя объекта
		/// </summary>
		/// <retval>System.String</retval>
		[DispId(0x100)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		///    Возвращает метатип объекта
		/// </summary>
		/// <retval>obneDor.MetaType</retval>
		[DispId(0x102)]
		MetaType MetaType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102)] get; }

		/// <summary>
		///    Возвращает временную метку последнего обновления объекта
		/// </summary>
		/// <retval>System.DateTime</retval>
		[DispId(0x103)]
		DateTime LastUpdated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x103)] get; }

		/// <summary>
		///    Возвращает, были ли измены ACI группы
		/// </summary>
		/// <retval>System.Boolean</retval>
		[DispId(0x484)]
		bool IsModified { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x484)] get; }

		/// <summary>
		///    Сохраняет изменения в группе
		/// </summary>
		/// <retval>System.Void</retval>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x485)]
		void ApplyChanges();

		/// <summary>
		///    Возвращает срез, имеющий отношение к группе
		/// </summary>
		/// <retval>obneDor._Slice</retval>
		[DispId(0x8cf)]
		_Slice Target { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		///    Возвращает группу безопасности, имеющую отношение к группе
		/// </summary>
		/// <retval>obneDor._SecurityGroup</retval>
		[DispId(0x8d0)]
		_SecurityGroup Principal { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		///    Возвращает/устанавливает права доступа
		/// </summary>
		/// <retval>obneDor.MetaAccess</retval>
		[DispId(0x8d1)]
		MetaAccess Access { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d1)] [param: In] set; }
	}

}
