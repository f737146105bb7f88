/*
 * Holds one parse error (line, offset, message and a validity flag) and moves it over the
 * connection in that field order. A new instance has empty text and counts as valid.
 */
using selroTo.Tcp.RW;
namespace selroTo.Tcp.DTO
{
	public class ParserError : selroTo.Tcp.RW.IWrite, selroTo.Tcp.RW.IRead
	{

		public uint LineNumber
		{
			get
			{
				return lineNumber;
			}
			set
			{
				lineNumber = value;
			}
		}

		public uint Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public bool IsValid
		{
			get
			{
				return isValid;
			}
			set
			{
				isValid = value;
			}
		}

		/// <summary>
		/// Read consumes the same four fields in the same order, so the two methods must change
		/// together.
		/// </summary>
		public void Write(selroTo.Tcp.RW.Writer writer)
		{
			writer.Write(LineNumber);
			writer.Write(Offset);
			writer.Write(Text);
			writer.Write(IsValid);
		}

		public void Read(selroTo.Tcp.RW.Reader reader)
		{
			LineNumber = reader.ReadUInt32();
			Offset = reader.ReadUInt32();
			Text = reader.ReadString();
			IsValid = reader.ReadBoolean();
		}

		private uint lineNumber;
		private uint offset;
		private string text = string.Empty;
		private bool isValid = true;
	}
}
