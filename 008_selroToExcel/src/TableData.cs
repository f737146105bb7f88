/*
 * TableDataEntry records where one cube dimension sits in a report. Its type decides whether it
 * holds one page member, a list of row or column members, or neither. The member accessors throw
 * under the wrong type, so DimensionType must be set before PageMember or Members. TableData is a
 * string-keyed dictionary of these entries, bound to the cube passed to its constructor. Its
 * DictionaryBase hooks reject any key whose runtime type is not exactly String and any value whose
 * runtime type is not exactly TableDataEntry.
 */
namespace selroTo.Excel
{
	using Api;
	using ReportingObjects;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class TableDataEntry
	{
		private string dimName;
		private ReportDimensionType type;
		private string pageMember;
		private string[] members;

		public string DimensionName
		{
			get
			{
				return dimName;
			}
			set
			{
				dimName = value;
			}
		}

		public ReportDimensionType DimensionType
		{
			get
			{
				return type;
			}
			set
			{
				// Changing the type drops whatever no longer applies. Page to Row clears
				// pageMember but keeps any members array, and None clears both. A value outside
				// these four cases clears nothing.
				switch (value)
				{
					case ReportDimensionType.None:
						pageMember = null;
						members = null;
						break;
					case ReportDimensionType.Page:
						members = null;
						break;
					case ReportDimensionType.Column:
					case ReportDimensionType.Row:
						pageMember = null;
						break;
				}
				type = value;
			}
		}

		public string PageMember
		{
			get
			{
				CheckPageMemberOperation();
				return pageMember;
			}
			set
			{
				CheckPageMemberOperation();
				pageMember = value;
			}
		}

		public string[] Members
		{
			get
			{
				CheckMembersOperation();
				return members;
			}
			set
			{
				CheckMembersOperation();
				members = value;
			}
		}

		/// <summary>
		/// Guards the PageMember getter as well as the setter, so even reading throws unless the
		/// type is Page.
		/// </summary>
		private void CheckPageMemberOperation()
		{
			if (DimensionType != ReportDimensionType.Page)
				throw new System.InvalidOperationException("The dimension type is not Page.");
		}

		/// <summary>
		/// Row and Column both allow Members; Page and None throw on read or write.
		/// </summary>
		private void CheckMembersOperation()
		{
			if (DimensionType != ReportDimensionType.Column && DimensionType != ReportDimensionType.Row)
				throw new System.InvalidOperationException("The dimension type is not Row or Column.");
		}
	}

	public class TableData : System.Collections.DictionaryBase
	{
		private Api.Cube cube;

		public TableData(Api.Cube cube)
		{
			this.cube = cube;
		}

		public Api.Cube Cube
		{
			get
			{
				return cube;
			}
		}

		/// <summary>
		/// Reading a key that is not present gives null from the underlying Hashtable, and the cast
		/// keeps it null.
		/// </summary>
		public TableDataEntry this[string key]
		{
			get
			{
				return (TableDataEntry) Dictionary[key];
			}
			set
			{
				Dictionary[key] = value;
			}
		}

		public System.Collections.ICollection Keys
		{
			get
			{
				return Dictionary.Keys;
			}
		}

		public System.Collections.ICollection Values
		{
			get
			{
				return Dictionary.Values;
			}
		}

		/// <summary>
		/// A duplicate key throws, so entries keyed by dimension name must have distinct names.
		/// </summary>
		public void Add(string key, TableDataEntry value)
		{
			Dictionary.Add(key, value);
		}

		public bool Contains(string key)
		{
			return Dictionary.Contains(key);
		}

		public void Remove(string key)
		{
			Dictionary.Remove(key);
		}

		protected override void OnInsert(object key, object value)
		{
			// GetType is compared for exact equality, so a subclass of either type is rejected as
			// well.
			if (key.GetType() != System.Type.GetType("System.String"))
				throw new System.ArgumentException("key must be of type String.", "key");

			if (value.GetType() != System.Type.GetType("selroTo.Excel.TableDataEntry"))
				throw new System.ArgumentException("value must be of type TableDataEntry.", "value");
		}

		protected override void OnRemove(object key, object value)
		{
			if (key.GetType() != System.Type.GetType("System.String"))
				throw new System.ArgumentException("key must be of type String.", "key");
		}

		protected override void OnSet(object key, object oldValue, object newValue)
		{
			if (key.GetType() != System.Type.GetType("System.String"))
				throw new System.ArgumentException("key must be of type String.", "key");

			if (newValue.GetType() != System.Type.GetType("selroTo.Excel.TableDataEntry"))
				throw new System.ArgumentException("newValue must be of type TableDataEntry.", "newValue");
		}

		/// <summary>
		/// Runs before the insert, set and remove hooks for operations that go through the
		/// IDictionary interface.
		/// </summary>
		protected override void OnValidate(object key, object value)
		{
			if (key.GetType() != System.Type.GetType("System.String"))
				throw new System.ArgumentException("key must be of type String.", "key");

			if (value.GetType() != System.Type.GetType("selroTo.Excel.TableDataEntry"))
				throw new System.ArgumentException("value must be of type String.", "value");
		}
	}
}
