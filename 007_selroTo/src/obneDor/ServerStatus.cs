/*
 * Server availability states, passed to COM as their fixed integer values.
 */
using System;
using System.Runtime.InteropServices;

namespace obneDor
{
  [Guid("2E9A21FC-7DBC-4B41-AD08-683D2588AD6F")]
  public enum ServerStatus
  {
    ServerStatus_Unknown = 0,
    ServerStatus_Active = 1,
    ServerStatus_NotAvailable = 2,
  }
}
