namespace BackEnd.Tests
{
  using System;
  using System.IO;

  /// <summary>
  /// Mono keeps HKLM and HKCR (InstMgr's instances, the add-in's Modeler lookup) under MONO_REGISTRY_PATH, read once
  /// at the first use in a process (HKCU, with Factory.Servers, stays under $HOME/.mono): one temp folder for the
  /// whole test run, set as the test assembly loads.
  /// </summary>
  internal static class MonoRegistry
  {
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Use()
    {
      Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "backend-tests-registry"));
    }
  }
}

namespace System.Runtime.CompilerServices
{
  /// <summary>The compiler's module initializer mark, which .NET Framework 4.8 does not hold.</summary>
  [AttributeUsage(AttributeTargets.Method, Inherited = false)]
  internal sealed class ModuleInitializerAttribute : Attribute
  {
  }
}
