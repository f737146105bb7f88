/*
 * Wire form of a property group: the owning dimension's internal id followed by the base metadata
 * fields, written and read in that order.
 */
using selroTo;
using selroTo.Api;
using selroTo.Tcp;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	public class PropertyGroup : BaseMetaData
	{
		public PropertyGroup() : base(MetaType.PropertyGroup)
		{
		}

		/// <summary>
		/// Takes the name and the dimension's internal id from the API object. The dimension must
		/// be an InternalObject or the cast throws.
		/// </summary>
		public PropertyGroup(selroTo.Api.PropertyGroup group) : base(MetaType.PropertyGroup)
		{
			this.Name = group.Name;
			this.DimensionId = ((selroTo.GarroRen.InternalObject)group.Dimension).InternalId;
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

		public override void Write(selroTo.Tcp.RW.Writer writer)
		{
			writer.Write(DimensionId);

			base.Write (writer);
		}

		public override void Read(selroTo.Tcp.RW.Reader reader)
		{
			DimensionId = reader.ReadUInt32();

			base.Read(reader);
		}

		private uint dimensionId;
	}
}
