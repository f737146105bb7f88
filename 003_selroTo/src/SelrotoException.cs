/*
 * Builds exceptions that carry a message, an XML-qualified code and optional XML detail. The
 * resource helpers look up "EM_" + id in the message table and "EC_" + id in the code table, and
 * qualify the code with the namespace from Resources. The Raise variants throw what the matching
 * ExceptionFromResource builds.
 */
using System;
using System.Text;
using System.Xml;

namespace selroTo
{
	/// <summary>
	/// Custom Exception used in all the SelroTo API
	/// </summary>
	public class SelrotoException : Exception
	{
		public SelrotoException(string message)
			: this(message, null, null)
		{
		}

		public SelrotoException(string message, XmlQualifiedName code)
			: this(message, code, null)
		{
		}
		public SelrotoException(string message, XmlQualifiedName code, XmlNode detail)
		{
			this.message = message;
			this.code = code;
			this.detail = detail;
		}

		/// <summary>
		/// The message is never handed to the base constructor, so this override is what returns
		/// the text given here.
		/// </summary>
		public override string Message { get { return message; } }
		public XmlQualifiedName Code { get { return code; } }
		public XmlNode Detail { get { return detail; } }

		public static void RaiseExceptionFromResource(string id)
		{
			throw ExceptionFromResource(id);
		}
	
		public static void RaiseFailedException(string message, bool bServerSide)
		{
			// Ten extra characters leave room for the eight-character "[Server]" prefix. Example:
			// "timeout" on the server side becomes "[Server]timeout" and is thrown with the code
			// of id "Failed".
			StringBuilder buffer = new StringBuilder(message.Length + 10);
			if(bServerSide)
				buffer.Append("[Server]");
			buffer.Append(message);
			throw ExceptionFromResource(buffer.ToString(), "Failed");
		}

		public static void RaiseExceptionFromResource(string message,string id)
		{
			throw ExceptionFromResource(message,id);
		}
		public static void RaiseExceptionFromResource(string id, XmlNode detail)
		{
			throw ExceptionFromResource(id, detail);
		}

		public static SelrotoException ExceptionFromResource(string id)
		{
			return new SelrotoException(Resources.ExceptionMessages.GetString("EM_" + id),
					new XmlQualifiedName(Resources.ExceptionCodes.GetString("EC_" + id),
					Resources.ExceptionCodeNamespace));
		}

		public static SelrotoException ExceptionFromResource(string message,string id)
		{
		// The message is used as given; only the code is looked up from the resources.
		return new SelrotoException(message ,
					new XmlQualifiedName(Resources.ExceptionCodes.GetString("EC_" + id),
					Resources.ExceptionCodeNamespace));
		}
		
		public static SelrotoException ExceptionFromResource(string id, XmlNode detail)
		{
			return new SelrotoException(Resources.ExceptionMessages.GetString("EM_" + id),
					new XmlQualifiedName(Resources.ExceptionCodes.GetString("EC_" + id),
					Resources.ExceptionCodeNamespace), detail);
		}

		private readonly string message;
		private readonly XmlQualifiedName code;
		private readonly XmlNode detail;
	}
}
