/*
 * Mirrors a VARIANT for the wire. A 16-byte buffer holds the type code in its first two bytes and
 * scalar values from byte 8 on, and separate fields hold a string or a string array. Constructors
 * and explicit operators set and check the type code in that buffer, throwing
 * InvalidOperationException on a mismatched read. Write emits the type code and then a payload
 * chosen by that type, and Read restores strings and the fixed-size buffer.
 */
using System;
using selroTo.Api;
using selroTo.Tcp;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	public class Variant : selroTo.Tcp.RW.IWrite, selroTo.Tcp.RW.IRead
	{

		//
		// Variant types constants, defined in VARIANT::varType
		//

		private const int byteSize = 16;

		//first two bytes are variant type
		private const int typeStart = 0;

		//the variant variable value begins from 8-th byte
		private const int valueStart = 8;

		//
		// Constructor
		//

		public Variant()
		{
			Type = VariantType.VT_EMPTY;
		}

		public Variant(Int32 val)
		{
			Type = VariantType.VT_I4;
			// An Int32 fills bytes 8-11. For example, 5 on a little-endian machine becomes 05 00
			// 00 00 there, while bytes 0-1 hold the VT_I4 code.
			System.Array.Copy(BitConverter.GetBytes(val),0,bytes,valueStart,4);
		}
		
		public Variant(string val)
		{
			Type = VariantType.VT_BSTR;
			bstr = val;
		}		
		
		public Variant(string [] val)
		{
			Type = VariantType.VT_BSTR | VariantType.VT_ARRAY;
			bstrArray = val;
		}

		/// <summary>
		/// Stores the coordinate as a string array holding each element's Id, in coordinate order.
		/// </summary>
		public Variant(Coordinate val)
		{
			Type = VariantType.VT_BSTR | VariantType.VT_ARRAY;
			bstrArray = new string[val.Count];
			for(int dimIndex=0;dimIndex<val.Count;dimIndex++)
				bstrArray[dimIndex] = val[dimIndex].Id;
		}


		public Variant(Boolean val)
		{
			Type = VariantType.VT_BOOL;
			// A bool is stored as an Int16 of 1 or 0 in bytes 8-9. Reading it back treats any
			// nonzero Int16 as true.
			System.Array.Copy(BitConverter.GetBytes((Int16)(((val)?1:0))),0,bytes,valueStart,2);
		}

		public Variant(double val)
		{
			Type = VariantType.VT_R8;
			System.Array.Copy(BitConverter.GetBytes(val),0,bytes,valueStart,8);
		}

		//
		// Public Properties
		//
	
		public VariantType Type
		{
			// The type has no separate field. It is decoded from and written to bytes 0-1 of the
			// buffer, so replacing the buffer changes Type as well.
			get
			{
				UInt16 t = BitConverter.ToUInt16(bytes,typeStart);
				return (VariantType)t;
			}
			set
			{
				System.Array.Copy(BitConverter.GetBytes((UInt16)value),0,bytes,typeStart,2);
			}
		}

		//
		// Variant to Variant convertions
		//

		public static explicit operator int (Variant var)
		{
			if (var.Type != VariantType.VT_I4)
				throw new InvalidOperationException();

			return BitConverter.ToInt32(var.bytes,valueStart);
		}

		public static explicit operator Variant (int val)
		{			
			return new Variant(val);
		}

		public static explicit operator uint (Variant var)
		{			
			// Goes through the VT_I4 check and then reinterprets the bits in the default unchecked
			// context, so -1 becomes 4294967295.
			return (uint)(int)var;
		}

		public static explicit operator string (Variant var)
		{		
			// Only plain VT_BSTR passes this check; a string-array variant throws here.
			if (var.Type != VariantType.VT_BSTR)
				throw new InvalidOperationException();
			return var.bstr;
		}
		
		public static explicit operator Variant (string val)
		{			
			return new Variant(val);
		}

		public static explicit operator bool (Variant var)
		{			
			if (var.Type != VariantType.VT_BOOL)
				throw new InvalidOperationException();
			return (BitConverter.ToInt16(var.bytes,valueStart) != 0);
		}

		public static explicit operator Variant (bool val)
		{			
			return new Variant(val);
		}
		
		public static explicit operator double (Variant var)
		{			
			if (var.Type != VariantType.VT_R8)
				throw new InvalidOperationException();
			return BitConverter.ToDouble(var.bytes,valueStart);
		}

		public static explicit operator Variant (double val)
		{			
			return new Variant(val);
		}

		public static explicit operator Variant (selroTo.Api.FactValue val)
		{
			// Only double and string fact values have a Variant form. Any other discriminator
			// throws InvalidCastException.
			switch (val.Discriminator)
			{
				case FactValueType.Double:
				{
					return new Variant(val.DoubleValue);					
				}
				case FactValueType.String:
				{
					return new Variant(val.StringValue);					
				}
				default:
				{
					throw new InvalidCastException();
				}
			}
		}

		public static explicit operator Variant (string [] val)
		{			
			return new Variant(val);
		}

		//
		// Serializer/Deserializer
		//

		public void Write(selroTo.Tcp.RW.Writer writer)
		{
			if (Type == (VariantType.VT_BYREF | VariantType.VT_VARIANT))
			{
				System.Diagnostics.Trace.Assert(false);
			}
			else
			{
				writer.Write(Type);
			}

			switch(Type)
			{
				case VariantType.VT_BSTR | VariantType.VT_ARRAY:
				{
					// A string array goes out as an Int32 count followed by each string in turn.
					writer.Write(bstrArray.Length);
					foreach(string str in bstrArray)
					{
						writer.Write(str);
					}
					break;
				}
				case VariantType.VT_BYREF | VariantType.VT_VARIANT:
				case VariantType.VT_BYREF | VariantType.VT_ARRAY | VariantType.VT_BSTR:
				{
					System.Diagnostics.Trace.Assert(false);
					break;
				}
				case VariantType.VT_BSTR:
				{
					writer.Write(bstr);
					break;
				}
				case VariantType.VT_BYREF | VariantType.VT_R8:
				{
					System.Diagnostics.Trace.Assert(false);
					break;
				}
				case VariantType.VT_BYREF | VariantType.VT_R4:
				{
					System.Diagnostics.Trace.Assert(false);
					break;
				}
				case VariantType.VT_BYREF | VariantType.VT_I2:
				{
					System.Diagnostics.Trace.Assert(false);
					break;
				}
				case VariantType.VT_BYREF | VariantType.VT_I4:
				{
					System.Diagnostics.Trace.Assert(false);
					break;
				}
				case VariantType.VT_BYREF | VariantType.VT_BSTR:
				{
					System.Diagnostics.Trace.Assert(false);
					break;
				}
				default:
				{
					// A fixed-size type sends the whole 16-byte buffer, which repeats the type
					// code in bytes 0-1 after the separate tag.
					writer.Write(bytes);					
					break;
				}
			}
		}
		
		public void Read(selroTo.Tcp.RW.Reader reader)
		{
			VariantType type = reader.ReadVariantType();
			
			switch(type)
			{
				case VariantType.VT_BSTR | VariantType.VT_ARRAY:
				case VariantType.VT_BYREF | VariantType.VT_VARIANT:
				case VariantType.VT_BYREF | VariantType.VT_ARRAY | VariantType.VT_BSTR:
				{
					System.Diagnostics.Trace.Assert(false);
					break;
				}
				case VariantType.VT_BSTR:
				case VariantType.VT_BYREF | VariantType.VT_BSTR:
				{
					// Both the plain and the by-reference string tags are stored as plain VT_BSTR.
					Type = VariantType.VT_BSTR;;
					bstr = reader.ReadString();
					break;
				}
				default:
				{
					// The 16 bytes replace the whole buffer, so afterwards Type comes from bytes
					// 0-1 of the data just read, not from the tag read above.
					bytes = reader.ReadBytes(bytes.Length);					
					break;
				}
			}
		}

		//
		// Private Implementation
		//

		private byte [] bytes = new byte[byteSize];
		private string bstr;
		private string [] bstrArray;
	}
}
