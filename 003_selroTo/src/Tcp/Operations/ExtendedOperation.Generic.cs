/*
 * Base for requests about meta objects that carry a meta type, three hints and a property mask.
 * Execute writes the operation code, the connection context and the meta type itself, then calls
 * Output for the rest and flushes. Only after that does it call Input, so the reply is read after
 * the whole request has been written. Subclasses fill result and metaObjects in Input.
 */
using System.Collections.Generic;
using selroTo.Api;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.DTO;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public abstract class ExtendedOperation<T> : Operation where T : Meta
    {
        private readonly MetaType metaType;
        private readonly uint hint1;
        private readonly uint hint2;
        private readonly uint hint3;
        private readonly uint propertyMask;

        protected bool result;
        /// <summary>
        /// Starts empty, so a subclass that skips reading on failure leaves an empty list rather
        /// than null.
        /// </summary>
        protected List<T> metaObjects = new List<T>();

        public ExtendedOperation(OperationCode code, MetaType metaType, uint hint, uint hint2, uint hint3, uint propertyMask)
            : base(code)
        {
            this.metaType = metaType;
            this.hint1 = hint;
            this.hint2 = hint2;
            this.hint3 = hint3;
            this.propertyMask = propertyMask;
        }

        public bool Result
        {
            get { return result; }
        }

        protected uint Hint1
        {
            get { return hint1; }
        }

        protected uint Hint2
        {
            get { return hint2; }
        }

        protected uint Hint3
        {
            get { return hint3; }
        }

        protected uint PropertyMask
        {
            get { return propertyMask; }
        }

        protected MetaType MetaType
        {
            get { return metaType; }
        }

        public override void Execute(TcpConnection connection, ConnectionContext context)
        {
            connection.Writer.Write(Code);
            connection.Writer.Write(context);
            connection.Writer.Write(metaType);
            Output(connection.Writer);
            connection.Writer.Flush();
            Input(connection.Reader);
        }

        /// <summary>
        /// This is the default payload: the three hints and then the mask. A subclass that sends
        /// other fields first calls this at the end, or replaces it entirely.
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
