using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace obneDor
{
	/// <summary>
	///    Метод, специфицирующий общие методы и свойства серверов
	/// </summary>
	[ComImport, Guid("ae084fb6-6cf3-4267-aad8-e379a4c26e7e"), TypeLibType(0x10c0)]
	public interface _Server : _Meta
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
		///    Возвращает провайдер, с использованием которого подключен объект
		/// </summary>
		/// <retval>obneDor.Provider</retval>
		[DispId(0x8cf)]
		Provider Provider { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)] get; }

		/// <summary>
		///    Возвращает имя сервера
		/// </summary>
		/// <retval>System.String</retval>
		[DispId(0x8d0)]
		string FullHost { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		///    Возвращает host сервера
		/// </summary>
		/// <retval>System.String</retval>
		[DispId(0x8d1)]
		string Host { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		///    Возвращает имя экземпляра
		/// </summary>
		/// <retval>System.String</retval>
		[DispId(0x8d2)]
		string Instance { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		///    Возвращает прослушиваемый порт
		/// </summary>
		/// <retval>System.Int32</retval>
		[DispId(0x8d3)]
		int Port { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d3)] get; }

		/// <summary>
		///    Возвращает состояние сервера
		/// </summary>
		/// <retval>obneDor.ServerStatus</retval>
		[DispId(0x8d4)]
		ServerStatus Status { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d4)] get; }

		/// <summary>
		///    Возвращает коллекцию баз данных сервера
		/// </summary>
		/// <retval>obneDor._DatabasesInfo</retval>
		[DispId(0x8d5)]
		_DatabasesInfo Databases { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		///    Обновляет информацию о сервере
		/// </summary>
		/// <retval>System.Void</retval>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d6)]
		void Refresh();

		/// <summary>
		///    Возвращает средство мониторинга сервера
		/// </summary>
		/// <retval>obneDor.Monitor</retval>
		[DispId(0x8d7)]
		Monitor Monitor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

}
