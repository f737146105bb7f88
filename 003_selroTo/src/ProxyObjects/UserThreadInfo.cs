using selroTo.Api;
using System.Runtime.InteropServices;

/* Не нужен автоматически сгенерированный IDispatch-интерфейс. */
/* К сожалению он портит ComVisible в проксе. */
namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Immutable pair of user name and thread id, exposed to COM through the obneDor interface.
    /// </summary>
    [ComDefaultInterface(typeof(obneDor.UserThreadInfo))]
    [ComVisible(true)]
    public class UserThreadInfo : Api.UserThreadInfo, obneDor.UserThreadInfo
    {
        public string userName;
        public int threadId;

        /// <summary>
        /// Values are stored exactly as given; a null userName stays null.
        /// </summary>
        public UserThreadInfo(string userName, int threadId)
        {
            this.userName = userName;
            this.threadId = threadId;
        }

		public int ThreadId
		{
			get { return this.threadId; }
		}

		public string UserName
		{
			get { return this.userName; }
		}
    }
}
