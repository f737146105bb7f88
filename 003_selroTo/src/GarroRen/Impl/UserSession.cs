/*
 * Holds one user session's user name, user id, session id, start time and database name, and moves
 * them through the Tcp reader and writer as a fixed sequence of fields. Equality compares all five
 * values, and the hash code combines the same five, so sessions that compare equal also hash
 * alike. The start time travels as text in the "s" pattern, so a session read back from the stream
 * keeps only whole seconds.
 */
using selroTo.Tcp.RW;
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Fully informs about some user session
    /// </summary>
    [ComVisible(true), 
    ComDefaultInterface(typeof(obneDor.UserSession))]
    public class UserSession : selroTo.Api.UserSession, obneDor.UserSession, IRead, IWrite
    {
        private string userName = string.Empty;

        private int userId;

        private int sessionId;

        /// <summary>
        /// Starts as the local time when the object is built, until Read overwrites it.
        /// </summary>
        private DateTime startTime = DateTime.Now;

        private string databaseName = string.Empty;

        /// <summary>
        /// The sortable pattern yyyy-MM-ddTHH:mm:ss, shared by ToString, Read and Write so the text
        /// parses back.
        /// </summary>
        private const string format = "s";

        /// <summary>
        /// Gets user name
        /// </summary>
        public string UserName { get { return userName; } }

        /// <summary>
        /// Gets user id
        /// </summary>
        public int UserId { get { return userId; } }

        /// <summary>
        /// Gets session id
        /// </summary>
        public int SessionId { get { return sessionId; } }

        /// <summary>
        /// Gets session start time
        /// </summary>
        public DateTime StartTime { get { return startTime; } }

        /// <summary>
        /// Gets database name
        /// </summary>
        public String DatabaseName { get { return databaseName; } }
        

        public override string ToString()
        {
            return UserName + "@" + StartTime.ToString(format);
        }
        

        public override bool Equals(object obj)
        {
            if (!(obj is UserSession))
            {
                return false;
            }

            UserSession us = (UserSession)obj;

            
           // Defers to the == operator, so equality means equal field values, not the same object.
           return this == us;
        }


        public override int GetHashCode()
        {
            return UserName.GetHashCode() ^ UserId.GetHashCode()
                ^ SessionId.GetHashCode() ^ StartTime.GetHashCode() ^ DatabaseName.GetHashCode();
        }

         public static bool operator ==(UserSession x, UserSession y)
         {
             // Also covers the case where both sides are null.
             if (Object.ReferenceEquals(x, y))
             {
                 return true;
             }

             if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
             {
                 return false;
             }

             // String.Compare with no options follows the current culture's comparison rules.
             return String.Compare(x.UserName, y.UserName) == 0 && x.UserId == y.UserId
                 && x.SessionId == y.SessionId && x.StartTime == y.StartTime
                 && String.Compare(x.DatabaseName, y.DatabaseName) == 0;
         }

         public static bool operator !=(UserSession x, UserSession y)
         {
             return !(x == y);
         }


         /// <summary>
         /// Must consume the fields in exactly the order Write emits them, or every later value is
         /// misread.
         /// </summary>
         public void Read(Reader reader)
         {
             userName = reader.ReadString();
             userId = reader.ReadInt32();
             sessionId = reader.ReadInt32();
             // ParseExact throws a FormatException when the text does not match the "s" pattern.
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
