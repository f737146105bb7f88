/*
 * Holds COM-visible user-session types and two meta objects of a slice. UserSessionsArray exposes
 * the Api session collection through the obneDor interface by casting items in both directions.
 * UserSession is compared by value over user name, user id, session id, start time and database
 * name. Axis and SlicingCondition each own a SliceDimensions for their axis type. When either is
 * marked modified, it refreshes its own timestamp and the slice's.
 */
using System;
using System.Collections.Generic;

namespace selroTo.GarroRen.Impl
{
    [System.Runtime.InteropServices.ComVisible(true),
     System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor.UserSessionsArray))]
    public class UserSessionsArray : selroTo.Api.Collection<selroTo.Api.UserSession>, selroTo.Api.UserSessionsArray, obneDor.UserSessionsArray
    {
        /// <summary>
        /// Each obneDor member casts between obneDor.UserSession and selroTo.Api.UserSession and
        /// calls the base collection; an item that is not both types throws InvalidCastException.
        /// </summary>
        bool obneDor.UserSessionsArray.Contains(obneDor.UserSession item)
        {
            return base.Contains((selroTo.Api.UserSession)item);
        }

        int obneDor.UserSessionsArray.IndexOf(obneDor.UserSession item)
        {
            return base.IndexOf((selroTo.Api.UserSession)item);
        }

        obneDor.UserSession obneDor.UserSessionsArray.this[int index]
        {
            get
            {
                return (obneDor.UserSession)base[index];
            }
        }

        System.Collections.IEnumerator obneDor.UserSessionsArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }
    }

    [System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor.UserSession)),
     System.Runtime.InteropServices.ComVisible(true)]
    public partial class UserSession : selroTo.Api.UserSession, obneDor.UserSession
    {
        /// <summary>
        /// The standard "s" pattern gives a sortable yyyy-MM-ddTHH:mm:ss time with no fractions or
        /// offset, which ToString appends after the user name and "@".
        /// </summary>
        private const string format = "s";

        private int userId;
        private int sessionId;

        public string UserName
        {
            get
            {
                return userName;
            }
        }

        public int UserId
        {
            get
            {
                return userId;
            }
        }

        public int SessionId
        {
            get
            {
                return sessionId;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return startTime;
            }
        }

        public string DatabaseName
        {
            get
            {
                return databaseName;
            }
        }

        public override string ToString()
        {
            return UserName + "@" + StartTime.ToString(format);
        }

        public override bool Equals(object obj)
        {
            // Only UserSession instances can be equal; the value comparison is left to the ==
            // operator.
            if (!(obj is UserSession))
                return false;
            UserSession c = (UserSession)obj;
            return this == c;
        }

        public override int GetHashCode()
        {
            // The hash XORs the same five fields that == compares, so sessions that are equal also
            // hash equally.
            return UserName.GetHashCode() ^ UserId.GetHashCode() ^ SessionId.GetHashCode() ^ StartTime.GetHashCode() ^ DatabaseName.GetHashCode();
        }

        public static bool operator ==(UserSession x, UserSession y)
        {
            // The reference check also makes two nulls equal; after it, a single null makes the
            // sessions unequal.
            if (object.ReferenceEquals(x, y))
                return true;
            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null))
                return false;
            // String fields are compared case-sensitively with string.Compare, and StartTime must
            // match exactly, to the tick.
            return string.Compare(x.UserName, y.UserName) == 0 && x.UserId == y.UserId && x.SessionId == y.SessionId && x.StartTime == y.StartTime && string.Compare(x.DatabaseName, y.DatabaseName) == 0;
        }

        public static bool operator !=(UserSession x, UserSession y)
        {
            return !(x == y);
        }

        private string userName = string.Empty;
        /// <summary>
        /// The start time defaults to the local time at which the object is constructed.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        private string databaseName = string.Empty;
    }

    internal class Axis : ResettableObject, selroTo.Api.Axis, selroTo.Api.Meta, selroTo.Api.INotifyObject, InternalObject
    {
        public Axis(Slice m_slice, selroTo.Api.AxisType type)
            : this(m_slice, type, false, string.Empty)
        {
        }

        /// <summary>
        /// The axis type is used as both id and name, and its numeric value as the internal id; for
        /// AxisType.Column the id and name are "Column".
        /// </summary>
        public Axis(Slice m_slice, selroTo.Api.AxisType type, bool hideEntries, string expression)
            : base(m_slice.Connection, type.ToString(), type.ToString(), (uint)type, selroTo.Api.MetaType.UnDefined)
        {
            this.m_slice = m_slice;
            m_type = type;
            m_hideEntries = hideEntries;
            m_constraintExpression = expression;
            // Each axis gets its own SliceDimensions, keyed by the same slice and this axis's
            // type.
            m_dimensions = new SliceDimensions(m_slice, m_type);
        }

        public override bool IsModified
        {
            get
            {
                return m_nIsModified;
            }
            set
            {
                m_nIsModified = value;

                // Only setting true refreshes the timestamps, and it updates the owning slice's as
                // well.
                if (m_nIsModified)
                {
                    UpdateTimestamp();
                    m_slice.UpdateTimestamp();
                }
            }
        }

        public override void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public override void Reset()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public selroTo.Api.SliceDimensions Dimensions
        {
            get
            {
                return m_dimensions;
            }
        }

        public selroTo.Api.Slice Slice
        {
            get
            {
                return m_slice;
            }
        }

        public string ConstraintExpression
        {
            get
            {
                return m_constraintExpression;
            }
            set
            {
                // The comparison ignores case, so a new value that differs only in letter case is
                // not stored; the setter also leaves IsModified unchanged.
                if (string.Compare(m_constraintExpression, value, true) != 0)
                {
                    m_constraintExpression = value;
                }
            }
        }

        public bool HideEmptyEntries
        {
            get
            {
                return m_hideEntries;
            }
            set
            {
                // As with the constraint, a change here does not mark the axis modified.
                if (m_hideEntries != value)
                {
                    m_hideEntries = value;
                }
            }
        }

        //END IMPLEMENT COM

        #region Fields

        private Slice m_slice;
        private selroTo.Api.AxisType m_type;
        private bool m_hideEntries;
        private string m_constraintExpression;
        private SliceDimensions m_dimensions;

        #endregion
    }

    internal class SlicingCondition : ResettableObject, selroTo.Api.SlicingCondition, selroTo.Api.Meta, selroTo.Api.INotifyObject, InternalObject
    {
        public SlicingCondition(Slice slice)
            : base(slice.Connection, selroTo.Api.MetaType.UnDefined)
        {
            // The id and name include slice.Id, so each page condition gets its own id and name.
            m_strName = m_strId = string.Format("page condition {0}", slice.Id);
            this.m_slice = slice;
            // Page conditions use the Page axis type for their SliceDimensions, apart from the
            // column and row axes.
            this.m_dimensions = new SliceDimensions(slice, selroTo.Api.AxisType.Page);
        }

        public Slice Slice
        {
            get
            {
                return this.m_slice;
            }
        }

        public SliceDimensions Dimensions
        {
            get
            {
                return this.m_dimensions;
            }
        }

        public override void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine("Dump not implemented");
        }

        public override void Reset()
        {
        }

        public override bool IsModified
        {
            get
            {
                return m_nIsModified;
            }
            set
            {
                m_nIsModified = value;

                // A change to true refreshes both this condition's timestamp and the owning
                // slice's.
                if (m_nIsModified)
                {
                    UpdateTimestamp();
                    m_slice.UpdateTimestamp();
                }
            }
        }

        /// <summary>
        /// The explicit interface members return the concrete Dimensions and Slice objects above.
        /// </summary>
        selroTo.Api.SliceDimensions selroTo.Api.SlicingCondition.Dimensions
        {
            get
            {
                return this.Dimensions;
            }
        }

        selroTo.Api.Slice selroTo.Api.SlicingCondition.Slice
        {
            get
            {
                return this.Slice;
            }
        }

        #region FIELDS

        private Slice m_slice;
        private SliceDimensions m_dimensions;

        #endregion
    }
}
