using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Describes one server operation. Running and pending operations share this type and differ
    /// only in threadId.
    /// </summary>
    [ComVisible(true)]
    [ComDefaultInterface(typeof(selroTo.Api.Operation))]
    public class OperationInfo : selroTo.Api.Operation, obneDor.Operation
    {
        // поле заполняется только для идущих в данный момент операций, для остальных -1.
        private int threadId;
        private string opName;
        private string userName;

        /// <summary>
        /// An empty operation that is not running: threadId is -1 and both names are empty strings,
        /// never null.
        /// </summary>
        public OperationInfo()
        {
            this.threadId = -1;
            this.opName = this.userName = string.Empty;
        }

        /// <summary>
        /// Creates a pending operation. threadId -1 marks it as not currently running.
        /// </summary>
        public OperationInfo(string opName, string userName)
            : this(-1, opName, userName)
        {
        }

        public OperationInfo(int threadId, string opName, string userName)
        {
            this.threadId = threadId;
            this.opName = opName;
            this.userName = userName;
        }

        /// <summary>
        /// Имя выполняющейся операции
        /// </summary>
        public string OperationName
        {
            get { return this.opName; }
            set { this.opName = value; }
        }

        /// <summary>
        /// Поле заполняется только для идущих в данный момент операций, 
        /// для остальных -1.
        /// </summary>
        public int ThreadId
        {
            get { return this.threadId; }
            set { this.threadId = value; }
        }

        /// <summary>
        /// Пользователь, запустивший данную операцию.
        /// </summary>
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        /// <summary>
        /// Возвращает строковое представление операции.
        /// </summary>
        public override string ToString()
        {
            // -1 is the not-running marker, so the thread id is printed only for running
            // operations. Example: thread 255 prints as "Calc (user=bob; thread id=0xFF)".
            if (this.threadId != -1)
                return string.Format("{0} (user={1}; thread id=0x{2:X})", this.OperationName, this.UserName, this.threadId);
            return string.Format("{0} (user={1})", this.OperationName, this.UserName);
        }
    }
}
