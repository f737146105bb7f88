/*
 * Declares the COM view of one cube access right entry. It links a cube (Target) to a security
 * group (Principal) with an access level (Access) that can be both read and written, and it offers
 * a per-cell access query. Every call is forwarded by the runtime's COM interop, and the DispId
 * values let script clients reach the same members through late binding.
 */
namespace obneDor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /**
     * Miembros de la colección.
     */
    [ComImportAttribute()]
    [GuidAttribute("8C2AC16A-CE0B-4757-A3FA-CD6A53BB20B4")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _CubeAccessRightGroup : _Meta {
        /// <summary>
        /// The _Meta members are declared again here, first and in this order. A ComImport
        /// interface takes its vtable slots from its own declaration order, not from the interface
        /// it derives from, so reordering or removing them would shift every later slot.
        /// </summary>
        [DispId(255)]
        string Id {
            [DispId(255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(256)]
        string Name {
            [DispId(256)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(258)]
        obneDor.MetaType MetaType {
            [DispId(258)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(259)]
        System.DateTime LastUpdated {
            [DispId(259)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(1156)]
        bool IsModified {
            [DispId(1156)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(1157)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ApplyChanges();
        [DispId(2255)]
        obneDor._Cube Target {
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(2256)]
        obneDor._SecurityGroup Principal {
            [DispId(2256)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(2257)]
        obneDor.MetaAccess Access {
            [DispId(2257)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2257)]
            [param: System.Runtime.InteropServices.In]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Unlike the cube's GetAccessToPoint, this takes no principal argument; only the
        /// Coordinate of the cell is passed.
        /// </summary>
        [DispId(2258)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor.FactAccess GetAccessToPoint([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor.Coordinate factPoint);
    }
}
