/*
 * Holds the tab character used as the default field delimiter.
 */
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
	[ComVisible(false)]
	class Constants
	{
		public const char DefaultDelimiter = '\t';
	}
}
