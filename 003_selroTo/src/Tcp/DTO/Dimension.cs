/*
 * Serializable dimension metadata: a relational mapping, a description and an optional maximum
 * level, written ahead of the BaseMetaData part. Every public constructor starts with no maximum
 * level, and within this class it is only filled through InputReader when that method receives
 * meta flag 1.
 */
using System;
using selroTo.Api;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	public class Dimension : BaseMetaData
	{
		public Dimension()
			: this(null,0)
		{
		}

		public Dimension(uint propertyMask)
			: this(null, propertyMask)
		{
		}
		
		RelationalDimension relationalDimension = new RelationalDimension();
		private String description = string.Empty;

        protected Dimension(uint? maxLevel, uint propertyMask)
			: base(propertyMask, MetaType.Dimension)
		{
			this.maxLevel = maxLevel;
		}

		/// <summary>
		/// Only name and description are copied; the relational mapping stays the empty default.
		/// </summary>
		internal Dimension(DatabaseDimension dbDim)
			: this(null,0)
		{
			Name = dbDim.Name;
			description = dbDim.Description;
		}

		public RelationalDimension RelationalDimension
		{
			get { return relationalDimension; }
			set { relationalDimension = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		uint? maxLevel;

		public uint? MaxLevel
		{
			get { return maxLevel; }
		}

		/// <summary>
		/// Relational mapping, then description, then the base part; Read takes them back in that
		/// order.
		/// </summary>
		public override void Write(Writer writer)
		{
			writer.Write(RelationalDimension);
			writer.Write(Description);
			base.Write(writer);
		}

		public override void Read(Reader reader)
		{
			relationalDimension = reader.ReadRelationalDimension();
			description = reader.ReadString();
			base.Read(reader);
		}

		/// <summary>
		/// Flag 1 reads a 32-bit unsigned maximum level; any other flag is ignored and reads
		/// nothing.
		/// </summary>
		protected override void InputReader(Reader reader, uint metaFlag)
		{
			switch (metaFlag)
			{
				case 1:
					maxLevel = reader.ReadUInt32();
					break;
			}
		}
	}
}
