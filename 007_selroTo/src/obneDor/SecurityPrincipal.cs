/*
 * Describes, through COM, one security principal of a database: its _Meta identity fields, a
 * write-only name setter, a type, a description, and whether it may add dimensions and cubes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
  [TypeLibType((short)4288)]
  [ComImport]
  [Guid("A74B9887-D416-4173-81AE-2177665C1250")]
  public interface SecurityPrincipal : _Meta
  {
    /// <summary>
    /// The inherited _Meta members are repeated with new in their base order, because COM interop
    /// needs them redeclared to keep the slot layout.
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

    /// <summary>
    /// Write-only, with dispatch id 257 rather than Name's 256, so reading goes through Name and
    /// writing goes through this property.
    /// </summary>
    [DispId(257)]
    new string Name_2 { [DispId(257), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(2255)]
    _Database Database { [DispId(2255), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2259)]
    bool CanAddDimensionsAndCubes { [DispId(2259), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(2260)]
    PrincipalType Type { [DispId(2260), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The only member here with both get and set, both on dispatch id 2261.
    /// </summary>
    [DispId(2261)]
    string Description { [DispId(2261), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2261), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
  }
}
