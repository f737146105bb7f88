using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Реализация объекта Grid
	/// </summary>
	internal class Grid : ProxyObjects.NotifyObject, selroTo.Api.Grid
	{
		private DBCube cube;
		private GridMetrics size;
		private string name;
		/// <summary>
		/// Set once at construction and never updated afterwards.
		/// </summary>
		private DateTime m_lastUpdated = DateTime.Now;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="cube">Куб на основе которого создается грид</param>
		/// <param name="name">Имя грида</param>
		/// <param name="size">Метрика грида</param>
		internal Grid(DBCube cube, string name, GridMetrics size)
		{
			this.cube = cube;
			this.name = name;
			this.size = size;
		}

		protected selroToConnection Connection
		{
			get { return (selroToConnection)cube.Connection; }
		}
	
		
		/// <summary>
		/// Ссылка на куб
		/// </summary>
		public Cube Cube
		{
			get { return cube; }

		}

		/// <summary>
		/// Освобождает "грид"
		/// </summary>
		public void Free()
		{
			this.Connection.Proxy.GridFree(Name);
		}

		/// <summary>
		/// Получает массив вложенных параметров измерений для столбцов грида
		/// </summary>
		/// <param name="indexRange">Диапазон ячеек</param>
		/// <returns></returns>
		public GridDimension[] ColumnDimensionMembers(selroTo.Api.IndexRange indexRange)
		{
			return this.Connection.Proxy.GridColumnDimensionMembers(Name, indexRange);
		}

		/// <summary>
		/// Раскрывает столбец грида
		/// </summary>
		/// <param name="columnIndex">Индекс столбца</param>
		/// <param name="rowIndex">Индекс строки</param>
		/// <returns></returns>
		public int ExpandColumns(int columnIndex, int rowIndex)
		{
			return this.Connection.Proxy.GridExpandColumns(Name, columnIndex, rowIndex);
		}

		/// <summary>
		/// Раскрывает строку грида
		/// </summary>
		/// <param name="columnIndex">Индекс столбца</param>
		/// <param name="rowIndex">Индекс строки</param>
		/// <returns></returns>
		public int ExpandRows(int columnIndex, int rowIndex)
		{
			return this.Connection.Proxy.GridExpandRows(Name, columnIndex, rowIndex);
		}

		/// <summary>
		/// Чтение данных
		/// </summary>
		/// <param name="columnIndexRange">Диапазон колонок</param>
		/// <param name="rowIndexRange">Диапазон строк</param>
		/// <returns></returns>
		public FactData[] ReadData(selroTo.Api.IndexRange columnIndexRange, selroTo.Api.IndexRange rowIndexRange)
		{
			return this.Connection.Proxy.GridReadData(Name, columnIndexRange, rowIndexRange);
		}

		/// <summary>
		/// Для полученного диапазона строк получает массив вложенных элементов измерений
		/// </summary>
		/// <param name="indexRange"></param>
		/// <returns></returns>
		public GridDimension[] RowDimensionMembers(selroTo.Api.IndexRange indexRange)
		{
			return this.Connection.Proxy.GridRowDimensionMembers(Name, indexRange);
		}

		/// <summary>
		/// Сохраняет объект "грид" (срез)
		/// </summary>
		/// <param name="sliceName"></param>
		public void Save(string sliceName)
		{
			this.Connection.Proxy.GridSave(Name, sliceName);
		}

		/// <summary>
		/// Валидирует ограничения колонки
		/// </summary>
		/// <param name="columnConstraints"></param>
		/// <returns></returns>
		public selroTo.Api.ValidationStatus ValidateColumnConstraints(string columnConstraints)
		{
			return this.Connection.Proxy.GridValidateColumnConstraints(Name, columnConstraints);
		}

		/// <summary>
		/// Валидация ограничений строки
		/// </summary>
		/// <param name="rowConstraints"></param>
		/// <returns></returns>
		public selroTo.Api.ValidationStatus ValidateRowConstraints(string rowConstraints)
		{
			return this.Connection.Proxy.GridValidateRowConstraints(Name, rowConstraints);
		}

		/// <summary>
		/// Метрика грида
		/// </summary>
		public GridMetrics Size
		{
			get { return size; }
		}

		#region Meta Members

		/// <summary>
		/// Id and Name are both the grid name given at construction.
		/// </summary>
		public string Id
		{
			get { return name; }
		}

		public string Name
		{
			get { return name; }
		}

		public MetaType MetaType
		{
			get { return MetaType.UnDefined; }
		}
		public DateTime LastUpdated
		{
			get { return m_lastUpdated; }
		}
		#endregion
	}
}
