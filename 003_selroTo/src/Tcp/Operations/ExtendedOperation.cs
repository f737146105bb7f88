/*
 * Serves as the base for requests that carry a meta type along with three hints and a property
 * mask. Execute writes the operation code, the connection context and the meta type, then calls
 * the subclass's Output, flushes, and calls Input. Subclasses share the result flag and the
 * metaObjects list, filling them in Input. They either extend the default Output by calling it or
 * replace it entirely.
 */
using System.Collections;
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
using selroTo.Api;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// this class provides general interface for extended operations
    /// extended operations are operations that pass metatype (object type)
    /// </summary>
    public abstract class ExtendedOperation : Operation
    {
        private readonly MetaType    metaType;		
        private readonly uint	     hint1;
        private readonly uint	     hint2;
        private readonly uint	     hint3;        
        private readonly uint	     propertyMask;
        /// <summary>
        /// This starts as false, so a failed or unread reply leaves Result false.
        /// </summary>
        protected bool			     result = false;		
        /// <summary>
        /// The list starts empty rather than null, so subclasses that skip reading on failure still
        /// expose an empty list.
        /// </summary>
        protected ArrayList		     metaObjects = new ArrayList();

        public ExtendedOperation(OperationCode code, MetaType metaType, uint hint, uint hint2, uint hint3, uint propertyMask) : base(code)
        {
            this.metaType = metaType;	
            this.hint1 = hint;
            this.hint2 = hint2;
            this.hint3 = hint3;						
            this.propertyMask = propertyMask;
        }        
        
        public bool Result
        {
            get
            {
                return result;
            }
        }

        protected uint Hint1
        {
            get
            {
                return hint1;
            }
        }
        protected uint Hint2
        {
            get
            {
                return hint2;
            }
        }
        protected uint Hint3
        {
            get
            {
                return hint3;
            }
        }
        protected uint PropertyMask
        {
            get
            {
                return propertyMask;
            }
        }
        protected MetaType MetaType
        {
            get
            {
                return metaType;
            }
        }        
        public override void Execute(TcpConnection connection, ConnectionContext context)
        {            
            // The order is the code, the context, then the meta type, and every subclass's
            // parameters follow them. Subclasses therefore must not write the meta type again in
            // Output.
            connection.Writer.Write(Code);
            connection.Writer.Write(context);
			connection.Writer.Write(metaType);
			Output(connection.Writer);
			// Flushing sends the buffered request before Input begins reading the reply from the
			// same connection.
			connection.Writer.Flush();
			Input(connection.Reader);
		}

		/// <summary>
		/// The default layout is hint1, hint2, hint3 and then propertyMask.
		/// MetaObjectFromNameOperation writes its name first and then calls this, while
		/// DataRequestOperation does not call it and uses its own order.
		/// </summary>
		protected override void Output(Writer writer)
		{			
			writer.Write(hint1);
			writer.Write(hint2);
			writer.Write(hint3);
			writer.Write(propertyMask);
		}
	}
}
