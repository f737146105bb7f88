/*
 * Exception whose message is read from the assembly's selroTo.ProxyObjects.Strings resources by
 * index and formatted with any parameters. MakeString does not let an exception escape: on a
 * failure it falls back to a message naming the index and the resource base name, and then to a
 * fixed text.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Runtime.Serialization;

namespace selroTo.ProxyObjects
{
	public class ProxyException : ApplicationException
	{
		internal ProxyException(string messageIndex) : base(MakeString(m_rm, messageIndex))
		{
		}
		internal ProxyException(string messageIndex, params Object[] Params) : this(messageIndex, null, Params)
		{
		}
		internal ProxyException(string messageIndex, Exception inner) : base(MakeString(m_rm, messageIndex), inner )
		{
		}
		internal ProxyException(string messageIndex, Exception inner, params Object[] Params) : base(MakeString(m_rm, messageIndex, Params), inner)
		{
		}

		protected ProxyException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
		private static ResourceManager m_rm = new ResourceManager ("selroTo.ProxyObjects.Strings" , Assembly.GetExecutingAssembly());
		/// <summary>
		/// For example, a resource containing {0} used with no Params makes String.Format throw, so
		/// the first fallback message is returned.
		/// </summary>
		protected static string MakeString ( ResourceManager rm, string resIndex, params Object[] Params )
		{
			string s = string.Empty;
			try
			{
				s = String.Format( rm.GetString(resIndex) , Params);
			}
            catch (Exception)
			{
				try
				{
					s = String.Format("Cannot get resource by Index '{0}' from '{1}'", resIndex, rm.BaseName);
				}
                catch (Exception)
				{
					s = "Cannot load resource string";
				}
			}
			return s;
		}
	}
}
