/*
 * Exception type that carries a flag telling callers whether the failure can be repaired. Each
 * internal constructor chains into the one taking the message, flag and inner exception, which
 * stores the flag; overloads that omit the flag pass true.
 */
using System;

namespace InstMgrCore.Exceptions
{
    [Serializable]
    public class CoreException: Exception
    {
        private readonly bool canRepair;

        internal CoreException(string message) : this(message, true)
        {
        }

        internal CoreException(string message, bool canRepair) : this(message, canRepair, null)
        {
        }

        internal CoreException(string message, Exception innerException) : this(message, true, innerException)
        {
        }

        internal CoreException(string message, bool canRepair, Exception innerException) : base(message, innerException)
        {
            this.canRepair = canRepair;
        }

        /// <summary>
        /// Returns the flag fixed at construction, which is true unless a constructor was given
        /// false.
        /// </summary>
        public bool CanRepair
        {
            get { return this.canRepair; }
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Writes the flag under the key "canRepair" next to the base exception's serialized
            // state.
            info.AddValue("canRepair", this.canRepair);
        }
    }
}
