/*
 * Loads the exception message and exception code resource tables embedded in this assembly, then
 * reads three namespace and SOAP element strings from the code table once, when the class is
 * initialized.
 */
using System.Text;
using System.Resources;
using System.Reflection;

namespace selroTo
{
	public class Resources
	{
		public static ResourceManager ExceptionMessages = new ResourceManager("selroTo.ExceptionMessages", Assembly.GetExecutingAssembly());
		public static ResourceManager ExceptionCodes = new ResourceManager("selroTo.ExceptionCodes", Assembly.GetExecutingAssembly());

		public static readonly string ExceptionCodeNamespace = ExceptionCodes.GetString("EC_Namespace");
		public static readonly string SoapNamespace = ExceptionCodes.GetString("EC_SoapNamespace");
		public static readonly string SoapDetailElementName = ExceptionCodes.GetString("EC_SoapDetailElementName");
	}
}
