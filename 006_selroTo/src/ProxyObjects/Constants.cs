/*
 * Declares a tab character, hidden from COM, as the default delimiter.
 */
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
	[ComVisible(false)]
	internal class Constants
	{
		public const char DefaultDelimiter = '\t';
	}

}
