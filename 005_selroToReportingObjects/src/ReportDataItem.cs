/*
 * Holds one grid cell's row and column indexes plus a FactValue whose Discriminator says whether
 * its String or Double slot is in use. The Value setter picks the slot from the current Type and
 * the input text, so Type must be set before Value to get the intended conversion. Segment.SetData
 * reads Type and Value back when writing cells.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

using selroTo.Api;

namespace selroTo.ReportingObjects
{
	/// <summary>
	/// Encapsulates logic for report data items(value + type of the value(NULL / Numeric / Text))
	/// </summary>
	public class ReportDataItem
	{
        private int idxRow;
        private int idxCol;

        private FactValue factValue;
        /// <summary>
        /// With '.' and ',' as separators, " -1,234.5 " matches, since non-word characters like
        /// spaces or a sign may surround the digits, while "12a" does not.
        /// </summary>
        public static string ValidDoubleInput =
            string.Format(@"^\W*[0-9{0}{1}]+\W*$",
                          CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator,
                          CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator);


		#region Constructors
		public ReportDataItem() : this(0,0)
		{
		}

        public ReportDataItem(int row, int col)
        {
            this.RowIndex = row;
            this.ColIndex = col;

            factValue = new FactValue();
        }

        public ReportDataItem(int row, int col, FactValueType type, object val) 
            : this(row, col)
        {
            factValue.Discriminator = type;
        }
		#endregion	

		#region Public properties

        public int RowIndex
		{
			get { return idxRow; }
			set { idxRow = value; }
		}

        public int ColIndex
		{
			get { return idxCol; }
			set { idxCol = value; }
		}


		public FactValueType Type
		{
            get { return factValue.Discriminator; }
			set { factValue.Discriminator = value; }
		}
		

		public object Value
		{
			get 
            {
                object val = null;

                switch (factValue.Discriminator)
                {
                    case FactValueType.String: val = factValue.StringValue; break;
                    case FactValueType.Double: val = factValue.DoubleValue; break;
                }

                return val;
			}
			// A String item given numeric-looking text becomes a Double: "42" ends as Double 42,
			// while "abc" stays String. Any other non-Error type tries SetDouble first.
			set 
			{
                // Assignments are ignored while the type is Error.
                if (factValue.Discriminator != FactValueType.Error)
                {
                    try
                    {
                        if (Type == FactValueType.String)
                        {
                            string str = value.ToString();

                            if(Regex.IsMatch(str, ValidDoubleInput))
                                // if the string contains only digits with format separators - set double value
                                SetDouble(value);
                            else
                                SetString(value);
                        }
                        else
                        {
                            SetDouble(value);
                        }
                    }
                    catch
                    {
                        // A failed conversion falls back to text: Type Double given "abc" ends as
                        // String "abc"; "1.2.3" passes the pattern but fails parsing the same way.
                        SetString(value);
                    }
                }
			}
		}

        protected void SetString(object value)
        {
            factValue.StringValue = Convert.ToString(value);
            this.factValue.Discriminator = FactValueType.String;
        }

        /// <summary>
        /// The conversion runs before the discriminator changes, so a throw leaves Type unchanged
        /// for the fallback.
        /// </summary>
        protected void SetDouble(object value)
        {
            factValue.DoubleValue = Convert.ToDouble(value);
            factValue.Discriminator = FactValueType.Double;
        }
        
		#endregion
	}
}
