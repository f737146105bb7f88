/*
 * Represents a tree of changes to commit. Each CommitNode holds a type and its child nodes, and
 * subclasses supply the Description and the Commit action. CommitException records which node
 * failed, and CommitNodeLog pairs a node with an exception and fixes a text entry for it when it
 * is built.
 */
using System.Text;

namespace InstMgr.CommitTypes
{
    /// <summary>
    /// One change to commit; its child nodes are changes that follow from it.
    /// </summary>
    public abstract class CommitNode
    {
        protected System.Collections.Generic.List<CommitNode> nodes;
        private CommitType type;

        /// <summary>
        /// Starts with CommitType.Nothing and an empty child list.
        /// </summary>
        protected CommitNode () : this ( CommitType.Nothing ) { }
        protected CommitNode ( CommitType type ) : this ( type, new System.Collections.Generic.List<CommitNode> () ) { }
        /// <summary>
        /// The given list is stored by reference, so the caller and Nodes share it. A null list
        /// makes RemoveAllNodes and SetRecursiveType throw.
        /// </summary>
        protected CommitNode ( CommitType type, System.Collections.Generic.List<CommitNode> nodes ) { this.type = type; this.nodes = nodes; }

        public virtual CommitType Type { get { return this.type; } set { this.type = value; } }
        public abstract System.String Description { get; }
        public System.Collections.Generic.IList<CommitNode> Nodes { get { return this.nodes; } }

        /// <exception cref="CommitException">The change could not be applied.</exception>
        public abstract void Commit ();

        public void RemoveAllNodes () { this.nodes.Clear (); }

        /// <summary>
        /// Gives the node and its whole subtree the type.
        /// </summary>
        public void SetRecursiveType ( CommitType type )
        {
            // This goes through the virtual Type setter, so a subclass override runs for every
            // node in the subtree. The recursion is as deep as the tree.
            this.Type = type;
            foreach ( CommitNode node in this.nodes )
                node.SetRecursiveType ( type );
        }
    }

    public class CommitException : System.Exception
    {
        private readonly CommitNode node;
        public CommitException ( System.String message, CommitNode node ) : base ( message ) { this.node = node; }
        public CommitException ( System.String message, CommitNode node, System.Exception innerException ) : base ( message, innerException ) { this.node = node; }

        public CommitNode FailedNode { get { return this.node; } }
    }

    public class CommitNodeLog
    {
        private readonly CommitNode node;
        private readonly CommitException exception;

        private readonly System.Text.StringBuilder log;

        public CommitNodeLog ( CommitNode node, CommitException exception )
        {
            this.node = node;
            this.exception = exception;
            // The text is built once, for example "Copy (Nothing)" for description "Copy" and type
            // Nothing. A later change to node.Type does not change LogMessage.
            this.log = new System.Text.StringBuilder ( node.Description ).Append ( " (" ).Append ( node.Type ).Append ( ')' );
        }

        public System.String LogMessage { get { return this.log.ToString (); } }

        public CommitNode Node { get { return this.node; } }
        public CommitException Exception { get { return this.exception; } }
    }
}
