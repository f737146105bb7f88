/*
 * Severity levels Info 0, Warning 1, Error 2 and Fatal 3, used by the gettable and settable
 * MessageSeverity property of Monitor.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("10FB79AB-ED48-4DB2-A84A-CE3859E3A195")]
    public enum MessageSeverity
    {
        MessageSeverity_Info,
        MessageSeverity_Warning,
        MessageSeverity_Error,
        MessageSeverity_Fatal
    }
}
