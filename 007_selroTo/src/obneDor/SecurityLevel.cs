/*
 * Security levels passed to COM as their integer values.
 */
using System;
using System.Runtime.InteropServices;

namespace obneDor
{
  [Guid("979579E5-CA61-4AFD-8275-AE6A70215D39")]
  public enum SecurityLevel
  {
    /// <summary>
    /// The values are explicit, so renumbering them breaks COM callers.
    /// </summary>
    SecurityLevel_None = 0,
    SecurityLevel_Read = 1,
    SecurityLevel_Safe = 2,
    SecurityLevel_Full = 3,
    SecurityLevel_Lock = 4,
    SecurityLevel_Commit = 5,
  }
}
