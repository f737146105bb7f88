namespace obneDor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /**
     * _CubeAccessRightGroupsEvents
     * 
     * Eventos definidos para la colección de ACL que referencian de un mismo grupo de
     * seguridad.
     */
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("B1C487BC-729E-4935-B0AF-5C82EFB12300")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    public interface _CubeAccessRightGroupsEvents {

        /**
         * Método llamado cuando se realiza la operación de añadir.
         */
        [DispId(255)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnAdd([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor.CubeAccessRightGroupsArray added);

        /**
         * Método llamado cuando se realiza la operación de borrado.
         */
        [DispId(256)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnDelete([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor.CubeAccessRightGroupsArray deleted);
    }
}
