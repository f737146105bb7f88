/*
 * Wraps one cube dimension as placed in a report. It records the axis position, the member filter,
 * the current page member and the members picked for display. PopulateSubset turns the filter into
 * the Members list, and GetTableDim and FormatMemberSelection read that list or the page member
 * back out. Setting Position also sets SelrotoPosition. Clones get their own filter but share the
 * dimension and member list.
 */
using System;
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.ReportingObjects
{
    /// <summary>
    /// Encapsulates all logic connected with dimension in cube report
    /// </summary>
    public class ReportDimension : Meta, INotifyObject, ICloneable 
    {
		#region Private fields

        private ICubeDimensionFilter m_Filter;
		private CubeDimension m_Dimension;
		private string m_strName;
		private ReportDimensionType m_Position;
        private AxisType m_selroToPosition;
		private CubeMember m_PageMember;
		/// <summary>
		/// Members picked by the filter; PopulateSubset replaces this list wholesale rather than
		/// editing it.
		/// </summary>
		private IList<CubeMember> m_Members;
        private CubeAliasGroup m_CurrentAliasGroup;
        private CubePropertyGroup m_CurrentPropertyGroup;
        private int m_iStackedIndex;

		#endregion

		#region Constructors
		/// <summary>
		/// Starts with the All filter, every dimension member shown, and the first member as page
		/// member.
		/// </summary>
		public ReportDimension(CubeDimension dim) 
		{
            m_CurrentAliasGroup = null;
            m_CurrentPropertyGroup = null;
			m_Dimension = dim;
			m_strName = m_Dimension.Name;
			Members = m_Dimension.Members.List;
			m_PageMember = m_Dimension.Members[0];

            m_Filter = new CubeDimensionFilter(DimensionFilterType.All);

            m_iStackedIndex = 0;
		    // Setting Position through the property keeps SelrotoPosition in step; None leaves it
		    // at its default value.
		    Position = ReportDimensionType.None;
		}
		#endregion

		#region Public Properties
        public CubePropertyGroup CurrentPropertyGroup
        {
            get { return m_CurrentPropertyGroup; }
            set { m_CurrentPropertyGroup = value; }
        }

        public CubeAliasGroup CurrentAliasGroup
        {
            get { return m_CurrentAliasGroup; }
            set { m_CurrentAliasGroup = value; }
        }

        public ICubeDimensionFilter Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }

		public string Id
		{
			get { return m_Dimension.Id; }
		}

		public string Name
		{
			get { return m_strName; }
		}

		public DateTime LastUpdated
		{
			get { return m_Dimension.LastUpdated; }
		}

		public MetaType MetaType
		{
			get { return m_Dimension.MetaType; }
		}


		public CubeDimension Dimension
		{
			get { return m_Dimension; }
		}

		/// <summary>
		/// Setting Row, Column or Page also updates SelrotoPosition to the matching AxisType; None
		/// leaves the previous AxisType in place.
		/// </summary>
		public ReportDimensionType Position
		{
			get { return m_Position; }
			set 
			{ 
				m_Position = value;
                SetSelrotoPositionByType(m_Position);
			}
		}

        public AxisType SelrotoPosition { get { return m_selroToPosition; } }

		/// <summary>
		/// Reads and writes lock on the instance, as iStackedIndex and the Members getter do.
		/// </summary>
		public CubeMember PageMember
		{
			get 
			{ 
				lock(this) 
				{
					return m_PageMember;
				}
			}
			set 
			{ 
				lock(this) 
				{
					m_PageMember = value;
				}
			}
		}

        public int iStackedIndex
        {
            get 
            { 
				lock(this) 
				{
					return m_iStackedIndex;
				}
            }
            set 
            { 
				lock(this) 
				{
					m_iStackedIndex = value;
				}
            }
        }


		public IList<CubeMember> Members
		{
			get 
			{ 
				lock(this) 
				{
					return m_Members;
				}
			}
			set 
			{ 
				m_Members = value;
			}
		}
		#endregion
        /// <summary>
        /// Re-reads the name and re-resolves the page member by Id. The out argument writes
        /// straight into m_PageMember; if the Id is gone, the first member is used. A null page
        /// member stays null.
        /// </summary>
        internal void OnDimensionUpdated()
        { 
             m_strName = m_Dimension.Name;

            // If current report page member no longer exists, then default to first member (root member).
            if (m_PageMember != null)
            {
                if (!m_Dimension.Members.TryResolve(m_PageMember.Id, out m_PageMember))
                {
                    m_PageMember = m_Dimension.Members[0];
                }
            }
        }

        private void SetSelrotoPositionByType(ReportDimensionType t)
        {
            switch (t)
            {
                case ReportDimensionType.Row:
                    this.m_selroToPosition = AxisType.Row;
                    break;
                case ReportDimensionType.Column:
                    this.m_selroToPosition = AxisType.Column;
                    break;
                case ReportDimensionType.Page:
                    this.m_selroToPosition = AxisType.Page;
                    break;
            }
        }

		/// <summary>
		/// Page placement sends one member name; Row or Column placement sends the Id of every
		/// member in Members. Before a position is set, SelrotoPosition holds its default AxisType,
		/// so that default decides which branch runs.
		/// </summary>
		public TableDimension GetTableDim()
		{
			TableDimension dimension = new TableDimension();
			dimension.fieldPosition = m_selroToPosition;

			if (m_selroToPosition == AxisType.Page)
			{
				dimension.memberNames = new string[] { m_PageMember.Name };
			}
			else 
			{
				dimension.memberNames = new string[m_Members.Count];
				for (int j = 0; j < m_Members.Count; j++)
				{
					dimension.memberNames[j] = m_Members[j].Id;
				}
			}

			return dimension;
		}

        /// <summary>
        /// A Page dimension always yields its page member's name, whatever the filter. Otherwise
        /// bDisplay false adds a leading dot: Level 2 gives ".Level:2", or "Level:2" for display.
        /// </summary>
        public static string FormatMemberSelection(ReportDimension rDim, bool bDisplay)
        {
            if (rDim.Position == ReportDimensionType.Page)
            {
                return rDim.PageMember.Name;
            }

            switch (rDim.Filter.DimensionFilterType)
            {
                case DimensionFilterType.All:
                    return (bDisplay ? "" : ".") + "All";
                case DimensionFilterType.Subset:
                    return (bDisplay ? "" : ".") + "Subset:" + rDim.Filter.SubsetName;
                case DimensionFilterType.Aggregate:
                    return (bDisplay ? "" : ".") + "Aggregates";
                case DimensionFilterType.Detailed:
                    return (bDisplay ? "" : ".") + "Details";
                case DimensionFilterType.Level:
                    return (bDisplay ? "" : ".") + "Level:" + rDim.Filter.Level.ToString();
                case DimensionFilterType.Children:
                    return (bDisplay ? "" : ".") + "Children:" + rDim.Filter.ParentMember.Id;
                // Specific and None list the members, each followed by ";". The stored form
                // doubles any ";" inside an Id, so Ids "a;b" and "c" give "a;;b;c;". The display
                // form uses names unescaped.
                default:
                    string result = "";
                    foreach (CubeMember mbr in rDim.Members)
                    {
                        if (bDisplay)
                            result += mbr.Name + ";";
                        else
                            result += mbr.Id.Replace(";", ";;") + ";";
                    }

                    return result;
            }
        }


        /// <summary>
        /// Page dimensions are skipped because they show only the page member. Specific and None
        /// leave Members as it is.
        /// </summary>
        public void PopulateSubset()
        {
            if (m_Position != ReportDimensionType.Page)
            {
                CubeCustomSubset s = new CubeCustomSubset();
                switch (m_Filter.DimensionFilterType)
                {
                    case DimensionFilterType.All:
                        this.Members = m_Dimension.Members.List;
                        break;
                    case DimensionFilterType.Subset:
                        this.Members = m_Dimension.Subsets[m_Filter.SubsetName].Members.List;
                        break;
                    case DimensionFilterType.Aggregate:
                        // Aggregate and Detailed keep members of the matching MemberType, in
                        // dimension order, collected in a scratch custom subset.
                        for(int i=0; i<m_Dimension.Members.Count; ++i)
                        {
                            if(m_Dimension.Members[i].Type == MemberType.Aggregate)
                            {
                                s.AddMember(m_Dimension.Members[i]);
                            }
                        }
                        this.Members = s.Members.List;
                        break;
                    case DimensionFilterType.Detailed:
                        for(int i=0; i<m_Dimension.Members.Count; ++i)
                        {
                            if(m_Dimension.Members[i].Type == MemberType.Detail)
                            {
                                s.AddMember(m_Dimension.Members[i]);
                            }
                        }
                        this.Members = s.Members.List;
                        break;
                    case DimensionFilterType.Level:
                        foreach (CubeMember member in m_Dimension.FindMembersByLevel(m_Filter.Level))
                        {
                            s.AddMember(member);
                        }
                        this.Members = s.Members.List;
                        break;
                    // The parent comes first, then its direct children only; deeper descendants
                    // are not added.
                    case DimensionFilterType.Children:
                        s.AddMember(m_Filter.ParentMember);
                        foreach (CubeMember member in m_Filter.ParentMember.Children)
                        {
                            s.AddMember(member);
                        }
                        this.Members = s.Members.List;
                        break;
                }
            }
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies references, so the clone shares the dimension and member list.
        /// Only the filter is cloned, so filter changes on the clone do not reach the source.
        /// </summary>
        public object Clone()
        {
            ReportDimension clone = (ReportDimension)this.MemberwiseClone();
            clone.Filter = this.Filter.Clone();
            return clone;
        }

        #endregion

        #region INotifyObject Members

        /// <summary>
        /// Both notification events throw NotSupportedException on subscribe or unsubscribe.
        /// </summary>
        event NotifyObjectHandler INotifyObject.OnDeleted
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event NotifyObjectHandler INotifyObject.OnUpdated
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        #endregion
    }
}
