namespace obneDor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /**
     * CubeAlias
     * 
     * Alias de un miembro del cubo.
     */
    [ComImportAttribute()]
    [GuidAttribute("2CA46AC0-09E9-3BA8-A2BE-14C8C616E680")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _CubeAlias : _Meta {

        /**
         * Identificador del alias.
         */
        [DispId(255)]
        string Id {
            // The alias has its own identifier, separate from the Id of the member it refers to.
            [DispId(255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Nombre del alias.
         */
        [DispId(256)]
        string Name {
            // This is the display text of the alias. It is read-only through this interface.
            [DispId(256)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Tipo de objeto del que es alias.
         */
        [DispId(258)]
        obneDor.MetaType MetaType {
            // This gives the kind of metaobject the alias stands for, so callers can check it
            // before using Member.
            [DispId(258)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Fecha y hora de la última modificación.
         */
        [DispId(259)]
        System.DateTime LastUpdated {
            // This is the time of the last change to the alias itself, not to the member it refers
            // to.
            [DispId(259)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Miembro referenciado por este alias.
         */
        [DispId(2255)]
        obneDor._CubeMember Member {
            // Several aliases, in different alias groups, can point to the same member.
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Alias colección donde se encuentra este alias.
         */
        [DispId(2256)]
        obneDor._CubeAliasGroup Group {
            // This is the back-reference to the owning alias group. It lets a caller go from an
            // alias to its siblings.
            [DispId(2256)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
