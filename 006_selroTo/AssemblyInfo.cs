using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("7.1.3.49")]
// Factory asks each provider for the level-2 Server and Database: both are shared with selroTo.
[assembly: TypeForwardedTo(typeof(selroTo.ProxyObjects.Server))]
[assembly: TypeForwardedTo(typeof(selroTo.ProxyObjects.Database))]
