using System;

namespace InstMgrCore.ServerManagement
{
    [Serializable]
    public class ServerException : Exception
    {
        /// <summary>
        /// Internal constructors: only this library can create this error.
        /// </summary>
        internal ServerException(string message) : base(message)
        { }

        internal ServerException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
