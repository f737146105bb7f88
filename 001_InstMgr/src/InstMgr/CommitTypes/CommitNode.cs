using System.Text;

namespace InstMgr.CommitTypes
{
    public class CommitException : System.Exception
    {
        private readonly CommitNode node;
        /// <summary>
        /// Keeps the node that failed so handlers can report which change could not be applied.
        /// </summary>
        public CommitException ( System.String message, CommitNode node ) : base ( message ) { this.node = node; }
        public CommitException ( System.String message, CommitNode node, System.Exception innerException ) : base ( message, innerException ) { this.node = node; }

        public CommitNode FailedNode { get { return this.node; } }
    }

    public class CommitNodeLog
    {
        private readonly CommitNode node;
        private readonly CommitException exception;

        private readonly System.Text.StringBuilder log;

        /// <summary>
        /// The log text is built once here as "Description (Type)", so later changes to the node do
        /// not show in LogMessage.
        /// </summary>
        public CommitNodeLog ( CommitNode node, CommitException exception )
        {
            this.node = node;
            this.exception = exception;
            // Type is boxed so Append(object) formats it through ToString.
            this.log = new System.Text.StringBuilder ( node.Description ).Append ( " (" ).Append ( (object)node.Type ).Append ( ')' );
        }

        public System.String LogMessage { get { return this.log.ToString (); } }

        public CommitNode Node { get { return this.node; } }
        public CommitException Exception { get { return this.exception; } }
    }
}
