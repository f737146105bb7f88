/*
 * One server operation as listed by Monitor, with its thread id, operation name and user name;
 * ToString is re-declared on the interface.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public interface Operation
    {
        int ThreadId { get; }

        String OperationName { get; }

        String UserName { get; }

        String ToString();
    }
}
