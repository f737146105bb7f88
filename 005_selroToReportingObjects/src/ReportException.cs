/*
 * Exception whose message is looked up by key in this assembly's "strings" resources and formatted
 * with the given parameters. If the lookup or the formatting fails, the message instead names the
 * key and the resource base name, or falls back to a fixed text.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Runtime.Serialization;

namespace selroTo.ReportingObjects
{
    public class ReportException : ApplicationException
    {
        private static ResourceManager m_rm;

        /// <summary>
        /// The resource manager is created once and shared by all instances.
        /// </summary>
        static ReportException()
        {
            m_rm = new ResourceManager(
                "selroTo.ReportingObjects.strings",
                Assembly.GetExecutingAssembly());
        }

        public ReportException(string messageIndex)
            : base(MakeString(m_rm, messageIndex))
        {
        }

        public ReportException(string messageIndex, params object[] Params)
            : base(MakeString(m_rm, messageIndex, Params))
        {
        }

        public ReportException(string messageIndex, Exception inner, params object[] Params)
            : base(MakeString(m_rm, messageIndex, Params), inner)
        {
        }

        /// <summary>
        /// Needed so the exception can be deserialized.
        /// </summary>
        protected ReportException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        /// <summary>
        /// A missing key makes GetString return null, so Format throws and the fallback message is
        /// used; a parameter count mismatch that makes Format throw is handled the same way.
        /// </summary>
        protected static string MakeString(ResourceManager rm, string resIndex, params object[] Params)
        {
            string sErrorMsg = String.Empty;

            try
            {
                sErrorMsg = String.Format(rm.GetString(resIndex), Params);
            }
            catch(Exception)
            {
                try
                {
                    sErrorMsg = String.Format("Cannot get resource by Index '{0}' from '{1}'", 
                                                                    resIndex, rm.BaseName);
                }
                catch(Exception)
                {
                    sErrorMsg = "Cannot load resource string";
                }
            }
            return sErrorMsg;
        }
    }
}
