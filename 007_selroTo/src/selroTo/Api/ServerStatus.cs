/*
 * Reachability of a server, read from Server.Status; Unknown is 0, the default value.
 */
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public enum ServerStatus
    {
        Unknown,
        Active,
        NotAvailable,
    };
}
