/*
 * One cell of a cube result: its coordinates, its value, and flags that describe how the cell may
 * be used. Write and Read handle the fields in the same fixed order, so they must change together.
 * The explicit conversion turns a point into a FactData for code that works with that type,
 * carrying the value and flags but not the coordinates.
 */
using selroTo.Api;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	public class FactPoint
	{
		/// <summary>
		/// Starts as an empty array rather than null. The setter stores the given array itself, so
		/// a caller that changes that array afterwards changes this point too.
		/// </summary>
		uint[] coordinates = {};
		Value val = new Value();
		bool editable;
		bool vola;
		bool formula;
		bool aggregate;
		bool relationalReadOnly;
		bool relationalPartial;
		bool accessDenied;

		public uint[] Coordinates
		{
			get { return coordinates; }
			set
			{
				coordinates = value;
			}
		}

		public Value Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool Editable
		{
			get { return editable; }
			set { editable = value; }
		}

		public bool Volatile
		{
			get { return vola; }
			set { vola = value; }
		}

		public bool Formula
		{
			get { return formula; }
			set { formula = value; }
		}

		public bool Aggregate
		{
			get { return aggregate; }
			set { aggregate = value; }
		}

		public bool RelationalReadOnly
		{
			get { return relationalReadOnly; }
			set { relationalReadOnly = value; }
		}

		public bool RelationalPartial
		{
			get { return relationalPartial; }
			set { relationalPartial = value; }
		}

		public bool AccessDenied
		{
			get { return accessDenied; }
			set { accessDenied = value; }
		}

		/// <summary>
		/// Converts the value through the explicit cast to FactValue and copies all seven flags;
		/// the coordinates are not carried over.
		/// </summary>
		public static explicit operator FactData(FactPoint val)
		{
			FactData factData = new FactData();
			factData.factValue = (FactValue) val.Value;

			factData.editable = val.Editable;
			factData.vola = val.Volatile;
			factData.formula = val.Formula;
			factData.aggregate = val.Aggregate;
			factData.relationalReadOnly = val.RelationalReadOnly;
			factData.relationalPartial = val.RelationalPartial;
			factData.accessDenied = val.AccessDenied;

			return factData;
		}

		/// <summary>
		/// Order: coordinates, value, then the seven flags; Read expects the same.
		/// </summary>
		public void Write(Writer writer)
		{
			writer.Write(Coordinates);
			writer.Write(Value);
			writer.Write(Editable);
			writer.Write(Volatile);
			writer.Write(Formula);
			writer.Write(Aggregate);
			writer.Write(RelationalReadOnly);
			writer.Write(RelationalPartial);
			writer.Write(AccessDenied);
		}

		/// <summary>
		/// Each setter replaces the current field, so after a read nothing of the previous state
		/// remains.
		/// </summary>
		public void Read(Reader reader)
		{
			Coordinates = reader.ReadUInt32Array();
			Value = reader.ReadValue();
			Editable = reader.ReadBoolean();
			Volatile = reader.ReadBoolean();
			Formula = reader.ReadBoolean();
			Aggregate = reader.ReadBoolean();
			RelationalReadOnly = reader.ReadBoolean();
			RelationalPartial = reader.ReadBoolean();
			AccessDenied = reader.ReadBoolean();
		}
	}
}
