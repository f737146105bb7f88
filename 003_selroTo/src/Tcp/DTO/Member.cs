/*
 * Carries one dimension member between client and server and exposes it through the MemberInfo
 * interface. Write and Read move the member's own fields in one fixed order and then hand off to
 * the base class. InputReader fills the optional maximum level when it is called with meta flag 1.
 * Weight, level and type are derived views over the stored fields.
 */
using selroTo;
using selroTo.Api;
using selroTo.Tcp;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	public class Member : BaseMetaData, selroTo.GarroRen.Impl.MemberInfo
	{
		public Member() : this(null, 0)
		{
		}

		public Member(uint propertyMask) : this(null, propertyMask)
		{
		}

		/// <summary>
		/// Copies only the name and the dimension's internal id. The cast to InternalObject throws
		/// if the dimension is not one.
		/// </summary>
		internal Member(selroTo.Api.Member member) : this()
		{
			this.Name = member.Name;
			this.DimensionId = ((selroTo.GarroRen.InternalObject)member.Dimension).InternalId;
		}

		protected Member(int ? maxLevel, uint propertyMask) : base(propertyMask, MetaType.Member)
		{
			this.maxLevel = maxLevel;
		}

		public uint DimensionId
		{
			get
			{
				return dimensionId;
			}
			set
			{
				dimensionId = value;
			}
		}

		public double Weight
		{
			get
			{
				return weight;
			}
			set
			{
				// The -999 marker is stored as 1, so a member read with weight -999 reports Weight
				// 1. Every other value, 0 included, is kept as given.
				weight = value == invalidWeight ? 1 : value;
			}
		}
		private const double invalidWeight = -999;

		public bool IsAggregate
		{
			get
			{
				return isAggregate;
			}
			set
			{
				isAggregate = value;
			}
		}

		public bool IsNew
		{
			get
			{
				return isNew;
			}
			set
			{
				isNew = value;
			}
		}

		public bool IsPersistent
		{
			get
			{
				return isPersistent;
			}
			set
			{
				isPersistent = value;
			}
		}

		public int ? MaxLevel
		{
			get
			{
				return maxLevel;
			}
		}

		/// <summary>
		/// Read must consume exactly this order: dimension id, weight, the three flags, then the
		/// base fields.
		/// </summary>
		public override void Write(selroTo.Tcp.RW.Writer writer)
		{
			writer.Write(DimensionId);
			writer.Write(Weight);
			writer.Write(IsAggregate);
			writer.Write(IsNew);
			writer.Write(IsPersistent);

			base.Write (writer);
		}

		public override void Read(selroTo.Tcp.RW.Reader reader)
		{
			DimensionId = reader.ReadUInt32();
			Weight = reader.ReadDouble();
			IsAggregate = reader.ReadBoolean();
			IsNew = reader.ReadBoolean();
			IsPersistent = reader.ReadBoolean();

			base.Read(reader);
		}

		protected override void InputReader(selroTo.Tcp.RW.Reader reader, uint metaFlag)
		{
			// Only flag 1 carries data here, an Int32 maximum level. Any other flag reads nothing
			// in this override and leaves maxLevel unchanged.
			switch(metaFlag)
			{
				case 1:
				{
					maxLevel = reader.ReadInt32();
					break;
				}
			}
		}

		public MemberType type
		{
			get
			{
				return this.IsAggregate ? MemberType.Aggregate : MemberType.Detail;
			}
		}

		public int level
		{
			get
			{
				// -1 stands for no maximum level, as with a member built by the public
				// constructors, which pass null.
				return this.MaxLevel == null ? -1 : this.MaxLevel.Value;
			}
		}

		public string shared_id
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// A member read from the server is its dimension's own, never shared.
		/// </summary>
		public selroTo.GarroRen.Impl.SharingType sharing
		{
			get
			{
				return selroTo.GarroRen.Impl.SharingType.NoSharing;
			}
		}

		double selroTo.GarroRen.Impl.MemberInfo.weight
		{
			get
			{
				return this.Weight;
			}
		}

		public string Id 
		{
			get
			{
				return Name;
			}
		}
		
		public uint InternalId
		{
			get
			{
				// InternalId aliases the base UniqueKey, so setting either one changes both.
				return this.UniqueKey;
			}
			set
			{
				this.UniqueKey = value;
			}
		}

		private uint dimensionId;
		private double weight;
		private bool isAggregate;
		private bool isNew;
		private bool isPersistent;
		private int ? maxLevel;
	}
}
