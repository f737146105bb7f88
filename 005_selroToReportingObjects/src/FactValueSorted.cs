/*
 * Wraps a FactValue so a DataTable can sort and show the drill-through value column; comparison,
 * Value and ToString all depend on the discriminator.
 */
using System;

using selroTo.Api;

namespace selroTo.ReportingObjects
{
	public class FactValueSorted : IComparable
	{
		private FactValue _factValue;

		public FactValueSorted (FactValue factValue)
		{
			_factValue = factValue;
		}

		/// <summary>
		/// The comparison type comes from the other operand's discriminator. Strings compare
		/// ignoring case, and any other type compares as equal (0). An argument that is not a
		/// FactValueSorted throws InvalidCastException.
		/// </summary>
		public int CompareTo(object val)
		{
			FactValueSorted fvs = (FactValueSorted)val;

			switch (fvs._factValue.Discriminator)
			{
				case FactValueType.Double:
					return _factValue.DoubleValue.CompareTo(fvs._factValue.DoubleValue); 

				case FactValueType.String:
					return String.Compare(_factValue.StringValue, fvs._factValue.StringValue, true);

				default :
					return 0;
			
			}
		}

		public FactValueType discriminator
		{
			get { return _factValue.Discriminator; }
			set { _factValue.Discriminator = value; }
		}

		/// <summary>
		/// Returns a boxed double or a string, and null for any other value type.
		/// </summary>
		public object Value
		{
			get { 
                switch (_factValue.Discriminator)
                {
                    case FactValueType.Double:
                        return _factValue.DoubleValue;

                    case FactValueType.String:
                        return _factValue.StringValue;

                    default:
                        return null;
                }
            }
		}

		public override string ToString()
		{
			switch (_factValue.Discriminator)
			{
				case FactValueType.String:
					return _factValue.StringValue;
				case FactValueType.Double:
					return _factValue.DoubleValue.ToString();
				default :
					return "";
			}
		}
	}
}
