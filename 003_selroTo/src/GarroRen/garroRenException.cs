/*
 * Exception whose message comes from the assembly's string resources by key, formatted with
 * optional arguments.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace selroTo.GarroRen
{
	public class garroRenException : ApplicationException 
	{
		private static ResourceManager m_rm;

		static garroRenException()
		{
			m_rm = new ResourceManager("selroTo.GarroRen.strings", Assembly.GetExecutingAssembly());
		}

		public garroRenException(string messageIndex)
			: base(MakeString(m_rm, messageIndex))
		{
		}

		public garroRenException(string messageIndex, Exception inner, params object[] Params)
			: base(MakeString(m_rm, messageIndex, Params), inner)
		{
		}

		protected garroRenException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// If the lookup or formatting fails, the message names the key and resource base instead;
		/// if that also fails, a fixed text is used, so this never throws.
		/// </summary>
		protected static string MakeString(ResourceManager rm, string resIndex, params object[] Params)
		{
			string msg = String.Empty;
			try
			{
				msg = String.Format(rm.GetString(resIndex), Params);
			}
			catch (Exception)
			{
				try
				{
					msg = String.Format("Cannot get resource by Index '{0}' from '{1}'", resIndex, rm.BaseName);
				}
				catch (Exception)
				{
					msg = "Cannot load resource string";
				}
			}
		
			return msg;
		}
	}
}
