using System;
using System.Globalization;
using selroTo.Tcp.RW;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// The wire form of a session, as the monitor operations send and receive it.
    /// </summary>
    public partial class UserSession : IRead, IWrite
    {
        public void Read(Reader reader)
        {
            userName = reader.ReadString();
            userId = reader.ReadInt32();
            sessionId = reader.ReadInt32();
            startTime = DateTime.ParseExact(reader.ReadString(), format, CultureInfo.CurrentCulture);
            databaseName = reader.ReadString();
        }

        public void Write(Writer writer)
        {
            writer.Write(UserName);
            writer.Write(UserId);
            writer.Write(SessionId);
            writer.Write(StartTime.ToString(format));
            writer.Write(DatabaseName);
        }
    }
}
