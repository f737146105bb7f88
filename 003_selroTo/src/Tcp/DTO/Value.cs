/*
 * Holds one cell value as a tagged union: a type tag plus either a string or an 8-byte buffer. The
 * buffer stores a double or, for errors, a 32-bit error code in its first four bytes. Explicit
 * operators convert to and from doubles, strings, error codes and the API FactValue, and the
 * double, int and string conversions throw InvalidOperationException when the tag does not match.
 * Write emits the tag followed by the string or the whole buffer, and Read takes it back the same
 * way.
 */
using System;
using selroTo.Api;
using selroTo.Tcp;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	/// <summary>
	/// Represents a cell's value.
	/// </summary>
	public class Value : selroTo.Tcp.RW.IWrite, selroTo.Tcp.RW.IRead
	{
		private const Int32 byteSize = 8;

		//
		// Constructor
		//

        /// <summary>
		/// Constructor for the missing value
		/// </summary>
		public Value()
		{
			// For a missing value the buffer stays all zero.
			Type = ValueType.MISSING;
		}

        /// <summary>
		/// Constructor for double
		/// </summary>
		public Value(double val)
		{
			Type = ValueType.DOUBLE;
			// The double's 8 bytes, in machine byte order, fill the whole buffer.
			byte [] bytesVal = BitConverter.GetBytes(val);
			System.Array.Copy(bytesVal,bytes,bytesVal.Length);
		}

        /// <summary>
		/// Constructor for string
		/// </summary>
		public Value(string val)
		{
			Type = ValueType.STRING;
			str = val;
		}

		//
		// Public Properties
		//

        /// <summary>
		/// Value data type
		/// </summary>
		public ValueType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		//
		// Value to Value convertions
		//

		public static explicit operator double (Value val)
		{
			if (val.Type != ValueType.DOUBLE)
				throw new InvalidOperationException();

			return(BitConverter.ToDouble(val.bytes,0));
		}

		public static explicit operator int (Value val)
		{
			// Error codes live in the first four bytes, and only an ERR-tagged value can be read
			// as an int.
			if (val.Type != ValueType.ERR)
				throw new InvalidOperationException();

			return BitConverter.ToInt32(val.bytes,0);
		}

		public static explicit operator Value (double val)
		{			
			return new Value(val);
		}
		
		public static explicit operator string (Value val)
		{		
			if (val.Type != ValueType.STRING)
				throw new InvalidOperationException();
			return val.str;
		}

		public static explicit operator selroTo.Api.FactValue (Value val)
		{
			selroTo.Api.FactValue returnValue = new selroTo.Api.FactValue();			

			// MISSING maps to a double 0. Every tag other than DOUBLE, STRING and MISSING is
			// reported as error text: code 1 gives "#DIV/0" and 0x80000001 gives "!!NOTIMP!!".
			switch(val.Type)
			{
				case ValueType.DOUBLE:
				{
					returnValue.Discriminator = FactValueType.Double;
					returnValue.DoubleValue = (double)val;					
					break;
				}
				case ValueType.STRING:
				{
					returnValue.Discriminator = FactValueType.String;
					returnValue.StringValue = (string)val;					
					break;
				}
				case ValueType.MISSING:
				{
					returnValue.Discriminator = FactValueType.Double;
					returnValue.DoubleValue = 0;					
					break;
				}
				default:
				{
					returnValue.Discriminator = FactValueType.Error;
					returnValue.StringValue = ErrLong2String(BitConverter.ToInt32(val.bytes,0));
					break;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Maps an error code to its display text, and codes without a matching constant give
		/// "?!!!!". Int32 codes widen to Int64 with their sign kept, so 0x80000040 read from the
		/// buffer still matches ACCESS.
		/// </summary>
		private static string ErrLong2String(Int64 lVal)
		{
            switch (lVal)
			{
				case NUM:
				{
					return("#NUM");        
				}
				case DIV0:		
				{
					return("#DIV/0");
				}
				case REF:		
				{
					return("#REF");        
				}
				case NAME:		
				{
					return("#NAME");       
				}
				case NULL:		
				{
					return("#NULL");       
				}
				case NA:		
				{
					return("#NA");        
				}
				case VALUE:		
				{
					return("#VALUE");      
				}
				case ACCESS:	
				{
					return("#ACCESS");    
				}
				case CIRCULAR:	
				{
					return("#CIRCULAR");   
				}
				case DEPTH:		
				{
					return("#DEPTH");      
				}
				case CANCELED:		
				{
					return("#CANCELED");      
				}
				case TYPE:		
				{
					return("!!TYPE!!");     
				}
				case NOTIMP:	
				{
					return("!!NOTIMP!!");   
				}
				case MISSMATCH:	
				{
					return("!!MISSMATCH!!");
				}
				case META:		
				{
					return("!!META!!");
				}
				case UNKNOWN:	
				{
					return("!!UNKNOWN!!");
				}
				case BYTECODE:	
				{
					return("!!BYTECODE!!");
				}
				default:		
				{
					return("?!!!!");
				}
			}
		}

		public static explicit operator Value (selroTo.Api.FactValue val)
		{
			switch (val.Discriminator)
			{
				case FactValueType.Double:
				{
					return new Value((double)val);				
				}
				case FactValueType.String:
				{
					return new Value((string)val);				
				}
				default:
				{
					// Any other discriminator becomes ERR with an untouched zero buffer, so its
					// error code reads back as 0.
					return new Value(){Type = ValueType.ERR};
				}
			}
		}
    	
		//
		// Serializer/Deserializer
		//

		public void Write(selroTo.Tcp.RW.Writer writer)
	    {
			writer.Write(Type);				
			// A string carries only the tag and the text. Every other type, MISSING included, is
			// followed by all 8 buffer bytes, which Read expects.
			if (Type == ValueType.STRING)
			{
				writer.Write(str);
			}
			else
			{
				writer.Write(bytes);
			}
	    }
		
		public void Read(selroTo.Tcp.RW.Reader reader)
		{
			Type = reader.ReadValueType();
			if (Type == ValueType.STRING)
			{
				str = reader.ReadString();
			}
			else
			{
				// Reads exactly 8 bytes, the buffer's length, into a new array that replaces the
				// old one.
				bytes = reader.ReadBytes(bytes.Length);
			}
		}

		//
		// Private Implementation
		//

		private ValueType type;
		private byte [] bytes = new byte[byteSize];
		private string str;

		//		
		// The Double errors
		//
		
		const int META = TYPE + 4;    	/* meta-data not available */
		const int NUM = 0;       	/* #NUM                    */  
		const int DIV0 = 1;      	/* #DIV0                   */  
		const int REF = 3;       	/* #REF                    */  
		const int NAME = 4;      	/* #NAME                   */  
		const int NULL = 5;      	/* #NULL                   */  
		const int NA = 6;       	/* #NA                     */  
		const int VALUE = 7;     	/* #VALUE                  */  
		const int ACCESS = unchecked((int)0x80000040);  /* #ACCESS                 */  
		const int CIRCULAR = 16;  	/* #CIRCULAR               */  
		const int DEPTH = 17;    	/* #DEPTH                  */  
		const int CANCELED = 18; 	/* #CANCELED               */
		
		/// <summary>
		/// TYPE is the base of the internal error codes. NOTIMP through BYTECODE are TYPE plus 1 to
		/// 5, so every one of them is negative as an Int32.
		/// </summary>
		const int TYPE = unchecked((int)0x80000000);   		/* did not expect this type */
		const int NOTIMP = TYPE + 1;   		/* not implemented so far   */
		const int MISSMATCH = TYPE + 2;   	/* type does not match      */
		const int UNKNOWN = TYPE + 3;   	/* meta-data unknown        */
		const int BYTECODE = TYPE + 5;		/* bytecode error           */
	}

}
