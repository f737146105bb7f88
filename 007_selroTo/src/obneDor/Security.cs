/*
 * Exposes, through COM, the security settings of one database: the IsSecured switch and its group
 * and user lists, alongside the common _Meta members such as IsModified and ApplyChanges.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
  // Interface that returns the security information that is assigned to a
  // database registered in this server.
  [ComImport]
  [TypeLibType((short)4288)]
  [Guid("A1E1D6D5-AB73-467D-AE58-0410BBE87082")]
  public interface Security : _Meta
  {
    /// <summary>
    /// The _Meta members are redeclared with new, in their base order, because COM interop does not
    /// flatten inherited interface members; reordering them would shift the slots a COM caller
    /// expects.
    /// </summary>
    [DispId(255)]
    new string Id { [DispId(255), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(256)]
    new string Name { [DispId(256), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(258)]
    new MetaType MetaType { [DispId(258), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(259)]
    new DateTime LastUpdated { [DispId(259), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(1156)]
    new bool IsModified { [DispId(1156), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(1157), MethodImpl(MethodImplOptions.InternalCall)]
    new void ApplyChanges();

    [DispId(2255)]
    _Database Database { [DispId(2255), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The only writable member here; its getter and setter share dispatch id 2256.
    /// </summary>
    [DispId(2256)]
    bool IsSecured { [DispId(2256), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2256), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(2257)]
    _SecurityGroups Groups { [DispId(2257), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2258)]
    _SecurityUsers Users { [DispId(2258), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }
}
