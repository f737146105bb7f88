using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("7.1.3.49")]
[assembly: InternalsVisibleTo("selroToAdo")]
