/*
 * Callback with no parameters for OnDeleted and OnUpdated; no sender is passed, so a handler must
 * capture the object itself.
 */
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(true)]
    public delegate void NotifyObjectHandler();
}
