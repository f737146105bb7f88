/*
 * Builds a request that defines a query slice on a cube identified by id. It sends page, column
 * and row axes as variants, then the view flag, slice name, empty-row and empty-column hiding, and
 * the row and column constraint strings. The server answers with a single boolean.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class NewQuerySlice2Operation : Operation
	{
		private readonly uint cubeId;
		private readonly Variant pages;
		private readonly Variant columns;
		private readonly Variant rows;
		private readonly bool hierarchyView;
		private readonly string sliceName;
		private readonly bool hideEmptyRows;
		private readonly bool hideEmptyColumns; 
		private readonly string rowConstraints;
		private readonly string columnConstraints;
		bool result;
		public NewQuerySlice2Operation(uint cubeId, Variant pages, Variant columns, Variant rows, bool hierarchyView, string sliceName,
			bool hideEmptyRows, bool hideEmptyColumns, string rowConstraints, string columnConstraints) : base(OperationCode.DO_NEWQUERYSLICE2)
		{
			this.cubeId = cubeId;
			this.pages = pages;
			this.columns = columns;
			this.rows = rows;
			this.hierarchyView = hierarchyView;
			this.sliceName = sliceName;
			this.hideEmptyRows = hideEmptyRows;
			this.hideEmptyColumns = hideEmptyColumns;
			this.rowConstraints = rowConstraints;
			this.columnConstraints = columnConstraints;
		}
	

		/// <summary>
		/// Fields are written in the constructor's parameter order, and that sequence is the
		/// request layout. Adding or reordering fields changes what the server receives.
		/// </summary>
		protected override void Output(Writer writer)
		{
			writer.Write(cubeId);
			writer.Write(pages);
			writer.Write(columns);
			writer.Write(rows);
			writer.Write(hierarchyView);
			writer.Write(sliceName);
			writer.Write(hideEmptyRows);
			writer.Write(hideEmptyColumns);
			writer.Write(rowConstraints);
			writer.Write(columnConstraints);
		}

		protected override void Input(Reader reader)
		{
			// True when the server accepted the slice; it stays false until Input has run.
			result = reader.ReadBoolean();
		}
		public bool Result
		{
			get
			{
				return result;
			}
		}
	}
}
