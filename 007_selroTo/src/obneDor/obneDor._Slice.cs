using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace obneDor
{
	/// <summary>
	///    Метод, специфицирующий общие методы и свойства срезов
	/// </summary>
	[ComImport, Guid("ab51760c-a198-4c0d-a5a4-68c90c4f4877"), TypeLibType(0x10c0)]
	public interface _Slice : _Meta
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
		///    Возвращает родительский куб
		/// </summary>
		/// <retval>obneDor._Cube</retval>
		[DispId(0x8cf)]
		_Cube Cube { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		///    Возвращает значение, указывающее, заблокирован ли срез для пользователей
		/// </summary>
		/// <retval>System.Boolean</retval>
		[DispId(0x8d0)]
		bool Locked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d0)] get; }

		/// <summary>
		///    Возвращает оси, определенные в срезе
		/// </summary>
		/// <retval>obneDor._Axes</retval>
		[DispId(0x8d1)]
		_Axes Axes { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		///    Возвращает выборку факов, определенную в срезе
		/// </summary>
		/// <retval>obneDor._SlicingCondition</retval>
		[DispId(0x8d2)]
		_SlicingCondition Page { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		///    Возвращает группы доступа к срезу
		/// </summary>
		/// <retval>obneDor._SliceAccessRightGroups</retval>
		[DispId(0x8d3)]
		_SliceAccessRightGroups Groups { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

}
