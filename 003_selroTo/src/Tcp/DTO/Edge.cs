/*
 * Describes the layout of one result edge: an Edge holds dimensions, each dimension holds labels,
 * and each label ties a member id to a range of indexes. Each level writes and reads its own
 * fields in a fixed order and hands arrays to the writer and reader. Span works out how many
 * positions an edge covers from the last label of the last dimension.
 */
using System;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	public class Label : IWrite, IRead
	{
		IndexRange indexRange = new IndexRange();
		uint memberId;

		public IndexRange IndexRange
		{
			get { return indexRange; }
			set { indexRange = value; }
		}

		public uint MemberId
		{
			get { return memberId; }
			set { memberId = value; }
		}

		public void Write(Writer writer)
		{
			writer.Write(MemberId);
			writer.Write(indexRange);
		}

		public void Read(Reader reader)
		{
			MemberId = reader.ReadUInt32();
			indexRange = reader.ReadIndexRange();
		}
	}

	public class EdgeDimension : IWrite, IRead
	{
		Label[] labels = {};
		uint dimensionId;

		public uint DimensionId
		{
			get { return dimensionId; }
			set { dimensionId = value; }
		}

		public Label[] Labels
		{
			get { return labels; }
			set { labels = value; }
		}

		public virtual void Write(Writer writer)
		{
			writer.Write(DimensionId);
			writer.Write(Labels);			
		}

		public virtual void Read(Reader reader)
		{
			DimensionId = reader.ReadUInt32();
			Labels = reader.ReadLabelArray();
		}

		public uint Span
		{
			get
			{
				// With no labels the dimension spans nothing. Otherwise the last label is taken to
				// end furthest: a last stop index of 4 gives a span of 5. The result is capped at
				// int.MaxValue.
				if (Labels.Length == 0) return 0;
                Label last = Labels[Labels.Length - 1];
				return Math.Min(last.IndexRange.stopIndex + 1, int.MaxValue);
			}
		}
	}

	public class Edge
	{
		EdgeDimension[] dimensions = {};

		public EdgeDimension[] Dimensions
		{
			get { return dimensions; }
			set { dimensions = value; }
		}

		public virtual void Write(Writer writer)
		{
			writer.Write(Dimensions);
		}

		public virtual void Read(Reader reader)
		{
			Dimensions = reader.ReadEdgeDimensionArray();
		}

		public uint Span
		{
			get
			{
				// An edge with no dimensions counts as one position, unlike an empty dimension,
				// which counts as zero; otherwise only the last dimension's span is used.
				if (dimensions.Length == 0) return 1;
				return dimensions[dimensions.Length - 1].Span;
			}
		}
	}
}
