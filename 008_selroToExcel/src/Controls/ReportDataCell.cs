/*
 * Holds one data cell of the report grid. It keeps its column and row indexes and a member hash
 * built from the header members or table data at those indexes. ReportGrid assigns it a fact data
 * entry, and the cell then renders that entry's text into a shared array.
 */
using System;
using System.Collections;
using CommonInterfaces = selroTo.ReportingObjects;
using Interop = selroTo.Api;

namespace selroTo.Excel.Controls
{
	/// <summary>
	/// Single data cell of the report grid.
	/// </summary>
	public class ReportDataCell
	{
		public const object EmptyValue = null;

		#region Private members
		private int horzIndex;
		private int vertIndex;
		private int[] iaMemberHash;
		private Interop.FactData cellData;
		#endregion

		public ReportDataCell(int horzIdx, int vertIdx, ReportGrid grid, CommonInterfaces.Segment segment)
		{
			horzIndex = horzIdx;
			vertIndex = vertIdx;
			Hashtable vertMembers = grid.VerticalHeader.InnerHeader[vertIdx];
			Hashtable horzMembers = grid.HorizontalHeader.InnerHeader[horzIdx];
			iaMemberHash = CoordinatesHelper.CreateMemberHash(segment, horzMembers, vertMembers);
		}

		public ReportDataCell(int horzIdx, int vertIdx, ReportGrid grid, TableData tableData)
		{
			horzIndex = horzIdx;
			vertIndex = vertIdx;
			iaMemberHash = CoordinatesHelper.CreateMemberHash(tableData, horzIndex, vertIndex);
		}

		#region PROPERTIES
		public Interop.FactData CellData { get { return cellData; } }
		public int[] MemberHash { get { return iaMemberHash; } }
		#endregion

		/// <summary>
		/// Stores the entry at dataIndex and returns 1, the number of entries consumed, which
		/// ReportGrid.RenderFactData adds to its running data index.
		/// </summary>
		public int ParseFactData(Interop.FactData[] data, int dataIndex)
		{
			cellData = data[dataIndex];
			return 1;
		}

		/// <summary>
		/// Writes the text at [vertIndex, horzIndex], so the array is indexed row first. Error
		/// values show ACCESSDENIED when access was denied and otherwise their own string; unknown
		/// types show UNKNOWNTYPE.
		/// </summary>
		public void Render(ref object[,] arrData)
		{
			string text = null;
			Interop.FactData data = cellData;
			Interop.FactValue value = data.FactValue;
			switch (value.Discriminator)
			{
				case Interop.FactValueType.String:
					text = value.StringValue;
					break;
				case Interop.FactValueType.Double:
					text = value.DoubleValue.ToString();
					break;
				case Interop.FactValueType.Error:
					if (data.AccessDenied)
						text = "ACCESSDENIED";
					else
						text = value.StringValue;
					break;
				default:
					text = "UNKNOWNTYPE";
					break;
			}
			arrData[vertIndex, horzIndex] = text;
		}
	}
}
