/*
 * Declares COM callbacks for additions to and deletions from a group collection, each call passing
 * the affected groups together as one PropertyGroupsArray.
 */
namespace obneDor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [GuidAttribute("1F485D1C-045F-4F92-B29B-89DACBA03C4C")]
    [TypeLibTypeAttribute(4096)]
    [InterfaceTypeAttribute(2)]
    public interface _PropertyGroupsEvents {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(255)]
        void OnAdd([In] [MarshalAs(UnmanagedType.Interface)] PropertyGroupsArray added);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(256)]
        void OnDelete([In] [MarshalAs(UnmanagedType.Interface)] PropertyGroupsArray deleted);
    }
}
