/*
 * Declares COM callbacks for additions to and deletions from a property collection, each call
 * delivering all affected items together as one PropertiesArray.
 */
namespace obneDor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [GuidAttribute("016AACB1-A164-4959-8B8E-6334DE60EE9F")]
    [TypeLibTypeAttribute(4096)]
    [InterfaceTypeAttribute(2)]
    public interface _PropertiesEvents {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(255)]
        void OnAdd([In] [MarshalAs(UnmanagedType.Interface)] PropertiesArray added);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(256)]
        void OnDelete([In] [MarshalAs(UnmanagedType.Interface)] PropertiesArray deleted);
    }
}
