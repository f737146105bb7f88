/*
 * Exposes the library's static selroTo.Api.Factory to COM clients. Each COM method forwards to
 * that class and converts the COM Provider enum to and from the library's Provider by numeric
 * value. Each collection it returns is cast to the matching COM interface. Two static hooks run
 * during COM registration and unregistration. Each hook loads the type library stored as resource
 * 1 of the running assembly's file through oleaut32, registers or unregisters it, and prints the
 * outcome and the library's name and path to the console.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;

namespace obneDor
{
  /// <summary>
  /// The fixed Guid gives the COM class the same CLSID in every build, and COM clients receive
  /// _Factory as its default interface.
  /// </summary>
  [Guid("3C01CDCC-6730-4094-92E7-150FBE749296")]
  [ComDefaultInterface(typeof(_Factory))]
  [ComVisible(true)]
  public class Factory : _Factory
  {
    /// <summary>
    /// Returns an HRESULT and, on success, writes an ITypeLib interface pointer into the ref
    /// argument.
    /// </summary>
    [DllImport("oleaut32.dll")]
    private static extern int LoadTypeLib([MarshalAs(UnmanagedType.LPWStr)] string libPath, ref IntPtr ITypLib);

    /// <summary>
    /// Writes the registry entries for a loaded library; the third argument is the help directory,
    /// which is passed empty here.
    /// </summary>
    [DllImport("oleaut32.dll")]
    private static extern int RegisterTypeLib(IntPtr ITypLib, [MarshalAs(UnmanagedType.LPWStr)] string libPath, [MarshalAs(UnmanagedType.LPWStr)] string helpDir);

    /// <summary>
    /// Identifies the library by GUID, major and minor version, LCID and platform, all of which
    /// UnregisterTypeLibrary reads from the loaded library itself.
    /// </summary>
    [DllImport("oleaut32.dll")]
    private static extern int UnRegisterTypeLib(ref Guid libID, Int16 wVerMajor, Int16 wVerMinor, int LCID, System.Runtime.InteropServices.ComTypes.SYSKIND syskind);
    
    #region COM Methods

    /// <summary>
    /// Both getters return the library's lazily created collections; the casts throw
    /// InvalidCastException unless those objects implement the COM interfaces.
    /// </summary>
    public _Databases Databases { get { return (_Databases)selroTo.Api.Factory.Databases; } }
    public _Servers Servers { get { return (_Servers)selroTo.Api.Factory.Servers; } }

    public string CreateDatabaseId(Provider provider, string fullHost, string databaseName, string userName)
    {
        // The provider is cast by its underlying number, so the COM Provider and
        // selroTo.Api.Provider must keep matching values.
        return selroTo.Api.Factory.CreateDatabaseId((selroTo.Api.Provider)provider, fullHost, databaseName, userName);
    }

    public bool TryToParseDatabaseId(string id, out Provider provider, out string fullHost, out string databaseName, out string userName)
    {
        selroTo.Api.Provider provCs;
        bool result = selroTo.Api.Factory.TryToParseDatabaseId(id, out provCs, out fullHost, out databaseName, out userName);
        // On failure Provider_Unknown is reported whatever provCs holds; on success the library
        // value is cast by number.
        provider = (Provider)(result ? (int)provCs : (int)Provider.Provider_Unknown);
        return result;
    }

    public string CreateServerId(Provider provider, string fullHost)
    {
        return selroTo.Api.Factory.CreateServerId((selroTo.Api.Provider)provider, fullHost);
    }

    public bool TryToParseServerId(string id, out Provider provider, out string fullHost)
    {
        selroTo.Api.Provider provCs;
        bool result = selroTo.Api.Factory.TryToParseServerId(id, out provCs, out fullHost);
        // Here the provider is cast directly whether or not parsing succeeded; on failure the
        // library leaves it at its own Unknown value.
        provider = (Provider)provCs;
        return result;
    }

    #endregion

    #region InstallTypeLib

    /// <summary>
    /// Called by the COM registration tool; the registry key it passes in registrationLogic is not
    /// used.
    /// </summary>
    [ComRegisterFunction]
    public static void RegisterTypeLibrary(string registrationLogic)
    {
        Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
        // The "\1" suffix makes LoadTypeLib read type library resource number 1 from the assembly
        // file rather than the file itself as a library.
        string libName = asm.Location + "\\1";

        try
        {
            IntPtr ITypLib = IntPtr.Zero;
            // The returned HRESULTs are not inspected, so only a thrown exception produces the
            // failure message.
            LoadTypeLib(libName, ref ITypLib);
            RegisterTypeLib(ITypLib, libName, "");
            Console.WriteLine("Registration of the following type library is successful:");
        }
        catch (Exception e)
        {
            Console.WriteLine("Registration of the following type library failed:");
            Console.WriteLine("\tReason...: {0}", e.Message);
        }
        // Name and location are printed after either the success or the failure message.
        Console.WriteLine("\tName.....: {0}", asm.FullName);
        Console.WriteLine("\tLocation.: {0}", libName);
    }

    [ComUnregisterFunction]
    public static void UnregisterTypeLibrary(string registrationLogic)
    {
        Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
        string libName = asm.Location + "\\1";

        try
        {
            IntPtr ITypLib = IntPtr.Zero;
            LoadTypeLib(libName, ref ITypLib);

            System.Runtime.InteropServices.ComTypes.TYPELIBATTR libAttr = new System.Runtime.InteropServices.ComTypes.TYPELIBATTR();
            // The raw pointer is wrapped as ITypeLib so GetLibAttr can be called; the same
            // variable then receives a pointer to the TYPELIBATTR block.
            ITypeLib itl = (ITypeLib)Marshal.GetTypedObjectForIUnknown(ITypLib, typeof(ITypeLib));
            itl.GetLibAttr(out ITypLib);
            // Copying the block into a managed struct yields the GUID, version and LCID that
            // UnRegisterTypeLib needs to find the registration.
            libAttr = (System.Runtime.InteropServices.ComTypes.TYPELIBATTR)Marshal.PtrToStructure(ITypLib, typeof(System.Runtime.InteropServices.ComTypes.TYPELIBATTR));

            UnRegisterTypeLib(ref libAttr.guid, libAttr.wMajorVerNum, libAttr.wMinorVerNum, libAttr.lcid, System.Runtime.InteropServices.ComTypes.SYSKIND.SYS_WIN32);
            Console.WriteLine("Unregistering of the following type library is successful:");
        }
        catch (Exception e)
        {
            Console.WriteLine("Unregistering of the following type library failed:");
            Console.WriteLine("\tReason...: {0}", e.Message);
        }
        Console.WriteLine("\tName.....: {0}", asm.FullName);
        Console.WriteLine("\tLocation.: {0}", libName);
    }

    #endregion
  }
}
