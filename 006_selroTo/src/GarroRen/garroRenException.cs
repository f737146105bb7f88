/*
 * An exception whose message is looked up by key in this assembly's GarroRen strings resource and
 * formatted with the given arguments.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Runtime.Serialization;
using selroTo;

namespace selroTo.GarroRen
{
	public class garroRenException : ApplicationException
	{
		static private ResourceManager m_rm;
		static garroRenException()
		{
			m_rm = new ResourceManager("selroTo.GarroRen.strings", Assembly.GetExecutingAssembly());
		}

		public garroRenException(string messageIndex)
			: base(MakeString(m_rm, messageIndex))
		{
		}

		public garroRenException(string messageIndex, Exception inner,
			params object[] Params)
			: base(MakeString(m_rm, messageIndex, Params), inner)
		{
		}
		protected garroRenException(SerializationInfo info,	StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// If the key is missing, GetString returns null and string.Format throws; arguments that
		/// don't fit the format also throw. Either case falls back to a text naming the key and the
		/// resource base name. If that also fails, a fixed message is used, so building the message
		/// never throws.
		/// </summary>
		protected static string MakeString(ResourceManager rm, string resIndex,
			params object[] Params)
		{
			string retVal = string.Empty;
			try
			{
				retVal = string.Format(rm.GetString(resIndex), Params);
			}
			catch (Exception)
			{
				try
				{
					retVal = string.Format("Cannot get resource by Index '{0}' from '{1}'", resIndex, rm.BaseName);
				}
				catch (Exception)
				{
					retVal = "Cannot load resource string";
				}
			}
			return retVal;
		}
	}
}
