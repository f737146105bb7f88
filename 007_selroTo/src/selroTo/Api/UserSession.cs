using System;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
	///<summary>
	/// User session information
	///</summary>
	[ComVisible(false)]
	public interface UserSession
	{
		/// <summary>
		/// Gets user name
		/// </summary>
		string UserName
		{
			get;
		}

		/// <summary>
		/// Gets user id
		/// </summary>
		int UserId
		{
			// UserId and SessionId are plain int identifiers, with no other type attached to them.
			get;
		}

		/// <summary>
		/// Gets session id
		/// </summary>
		int SessionId
		{
			get;
		}

		/// <summary>
		/// Gets session start time
		/// </summary>
		DateTime StartTime
		{
			get;
		}

		/// <summary>
		/// Gets database name
		/// </summary>
		string DatabaseName
		{
			get;
		}
	}

	///<summary>
	/// User thread information
	///</summary>
	[ComVisible(false)]
	public interface UserThreadInfo
	{
        /// <summary>
        /// Gets user name
        /// </summary>
        string UserName
		{
			get;
		}

        /// <summary>
        /// Gets thread id
        /// </summary>
        int ThreadId
        {
            // Only the user name and thread id are exposed for a thread.
            get;
        }
    }
}
