/*
 * Plain exception type that can only be constructed inside its own assembly and adds no state
 * beyond the message and optional inner exception.
 */
using System;

namespace InstMgrCore.Exceptions
{
    [Serializable]
    public class ServerApiException : Exception
    {
        internal ServerApiException(string message) : base(message)
        { }

        internal ServerApiException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
