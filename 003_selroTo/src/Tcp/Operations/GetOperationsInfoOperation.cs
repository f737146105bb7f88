/*
 * Fills two OperationsArray lists supplied by the caller with the server's pending and running
 * operations. Output asks for both kinds by sending the All flags as an int. Input runs only after
 * base.Input, and only while Success is set. It reads sections until it meets a zero type tag;
 * each section is a run of length-prefixed packets ending with a zero length. Each packet is
 * decoded into an OperationInfo and added to the list for its section.
 */
using selroTo.Api;
using selroTo.Arrays;
using selroTo.ProxyObjects;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    class GetOperationsInfoOperation : MonitorOperation
    {
        [System.Flags]
        public enum RetFlags
        {
            Running = 0x01,
            Pending = 0x02,
            /// <summary>
            /// All combines both bits, so the value sent is 3.
            /// </summary>
            All     = 0x01 | 0x02
        }

        private RetFlags retFlags;

        /// <summary>
        /// Owned by the caller. Input only adds to these lists and never clears them, so entries
        /// already present are kept.
        /// </summary>
        private Arrays.OperationsArray pendingOps;
        private Arrays.OperationsArray runningOps;

        public GetOperationsInfoOperation(Api.Server server, Arrays.OperationsArray pendingOps, Arrays.OperationsArray runningOps)
            : this(server.Host, server.Port, pendingOps, runningOps)
        {
        }

        public GetOperationsInfoOperation(string hostName, int portNumber, Arrays.OperationsArray pendingOps, Arrays.OperationsArray runningOps)
            : base(OperationCode.DO_GET_OPERATIONS_INFO, hostName, portNumber)
        {
            this.retFlags = RetFlags.All;
            this.pendingOps = pendingOps;
            this.runningOps = runningOps;
        }

        protected override void Output(Writer writer)
        {
            writer.Write((int)retFlags);
        }

        protected override void Input(Reader reader)
        {
            base.Input(reader);

            if (Success)
            {
                while (true)
                {
                    // A zero tag ends the reply. A tag other than Pending or Running matches no
                    // case, and the loop reads the next tag straight away.
                    int type = reader.ReadInt32();
                    if (type == 0)
                        return;

                    switch ((RetFlags)type)
                    {
                        case RetFlags.Pending:
                            while (true)
                            {
                                // Each entry is preceded by its byte count, and a count of zero
                                // closes this section.
                                int count = reader.ReadInt32();
                                if (count == 0)
                                    break;

                                byte[] packet = reader.ReadBytes(count);
                                int offset = 0;

                                OperationInfo op = new OperationInfo();
                                // A pending packet holds a 4-byte name length, the ASCII name, a
                                // 4-byte user length and then the ASCII user, with the lengths in
                                // the machine's byte order. For example, a packet of 4+3+4+5 bytes
                                // puts the name at offset 4, the user length at 7 and the user at
                                // 11.
                                int length = System.BitConverter.ToInt32(packet, offset);
                                offset += 4;
                                op.OperationName = System.Text.Encoding.ASCII.GetString(packet, offset, length);
                                offset += length;

                                length = System.BitConverter.ToInt32(packet, offset);
                                offset += 4;
                                op.UserName = System.Text.Encoding.ASCII.GetString(packet, offset, length);

                                pendingOps.Add(op);
                            }
                            break;

                        case RetFlags.Running:
                            while (true)
                            {
                                int count = reader.ReadInt32();
                                if (count == 0)
                                    break;

                                byte[] packet = reader.ReadBytes(count);
                                int offset = 0;

                                OperationInfo op = new OperationInfo();
                                // A running packet differs only by a leading 4-byte thread id.
                                // This moves the name length to offset 4 and the name to offset 8.
                                op.ThreadId = System.BitConverter.ToInt32(packet, offset);
                                offset += 4;

                                int length = System.BitConverter.ToInt32(packet, offset);
                                offset += 4;
                                op.OperationName = System.Text.Encoding.ASCII.GetString(packet, offset, length);
                                offset += length;

                                length = System.BitConverter.ToInt32(packet, offset);
                                offset += 4;
                                op.UserName = System.Text.Encoding.ASCII.GetString(packet, offset, length);

                                runningOps.Add(op);
                            }
                            break;
                    }
                }
            }
        }
    }
}
