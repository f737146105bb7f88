/*
 * Holds the filter for exporting a transaction log: a start and end time, both zero until set, and
 * lists of cube and user names that start empty. The COM interface reads and writes the same
 * fields, so values set through either interface are seen by the other.
 */
using System.Runtime.InteropServices;
using selroTo.Api;
namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(obneDor._CancelationEvent))]
	[ComDefaultInterface(typeof(obneDor._ExportTransactionLogInfo))]
	public class ExportTransactionLogInfo : BaseExportParams ,selroTo.Api.ExportTransactionLogInfo, obneDor._ExportTransactionLogInfo
	{
		private int theStartTime = 0;
		private int theEndTime = 0;
		/// <summary>
		/// The collections are handed out directly and have no setter, so callers fill the filter
		/// by adding names to them.
		/// </summary>
		private StringCollection cubes = new StringCollection();
		private StringCollection users = new StringCollection();

		public ExportTransactionLogInfo()
		{
		}
		#region IMetaDataInfo Members

		/// <summary>
		/// Stored as given, with no check that it precedes EndTime.
		/// </summary>
		public int StartTime
		{
			get
			{
				return theStartTime;
			}
			set
			{
				theStartTime = value;
			}
		}

		public int EndTime
		{
			get
			{
				return theEndTime;
			}
			set
			{
				theEndTime = value;
			}
		}

		public selroTo.Api.IStringCollection Cubes
		{
			get
			{
				return cubes;
			}
		}

		public selroTo.Api.IStringCollection Users
		{
			get
			{
				return users;
			}
		}
		#endregion

		#region _ExportTransactionLogInfo Members

		string obneDor._ExportTransactionLogInfo.OutputFile
		{
			get
			{
				return base.OutputFile;
			}
			set
			{
				base.OutputFile = value;
			}
		}

		int obneDor._ExportTransactionLogInfo.StartTime
		{
			get
			{
				return theStartTime;
			}
			set
			{
				theStartTime = value;
			}
		}

		int obneDor._ExportTransactionLogInfo.EndTime
		{
			get
			{
				return theEndTime;
			}
			set
			{
				theEndTime = value;
			}
		}

		obneDor._StringCollection obneDor._ExportTransactionLogInfo.Cubes
		{
			get
			{
				return Cubes;
			}
		}

		obneDor._StringCollection obneDor._ExportTransactionLogInfo.Users
		{
			get
			{
				return Users;
			}
		}

		#endregion
	}
}
