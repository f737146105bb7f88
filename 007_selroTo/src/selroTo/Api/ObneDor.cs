/*
 * Data types shared by the API. Plain field holders are hidden from COM; FactData, FactValue and
 * DrillThroughFlags are COM-visible. FactValue is a tagged value: Discriminator says whether
 * DoubleValue or StringValue holds the data, and the conversion operators and Convert methods set
 * or check that tag. The COM interface members of FactData and FactValue delegate to these class
 * members. ImportParams and ExportParams are option sets for XmlSerializer whose field
 * initializers match their DefaultValue attributes.
 */
using System;
using System.ComponentModel;
using obneDor;

namespace selroTo.Api
{
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class GridDimension
	{
		public string dimensionName;
		public GridDimensionMember[] members;
	}

	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class ValidationStatus
	{
		public bool noError;
		public string errorMessage;
	}

	/// <summary>
	/// Exposes cell flags and its value; COM clients reach FactValue through the explicit interface
	/// property below.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor.FactData))]
  public class FactData : obneDor.FactData
	{
      private FactValue factValue;
      private bool editable;
      private bool vola;
      private bool formula;
      private bool aggregate;
      private bool relationalReadOnly;
      private bool relationalPartial;
      private bool accessDenied;

      public FactValue FactValue
      {
          get { return factValue; }
          set { factValue = value; }
      }
      public bool Editable
      {
          get { return editable; }
          set { editable = value; }
      }
      public bool Vola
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

      #region COM Methods

      /// <summary>
      /// The getter hands out this instance's FactValue as the interface; the setter casts back, so
      /// a _FactValue from another class throws InvalidCastException, while null is stored as null.
      /// </summary>
      obneDor._FactValue obneDor.FactData.FactValue
      {
          get { return this.FactValue; }
          set { this.FactValue = (FactValue)value; }
      }

      #endregion
  }

	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class PageDimension
	{
		public string dimensionId;
		public string memberId;
	}

	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class ColumnRowDimension
	{
		public string dimensionName;
		public string subsetName;
	}

	/// <summary>
	/// The fixed Guid keeps the CLSID stable, and _FactValue is the default interface for COM
	/// clients.
	/// </summary>
	[global::System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._FactValue))]
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.Runtime.InteropServices.Guid("6B6E629A-EAF7-4d87-9638-B1937DD49022")]
	public class FactValue : _FactValue
	{
      /// <summary>
      /// Until an operator, Convert or a setter assigns it, the tag holds the enum's default value.
      /// </summary>
      private FactValueType discriminator;
      private double doubleValue;
      private string stringValue;

      public FactValueType Discriminator
      {
          get { return discriminator; }
          set { discriminator = value; }
      }
      public double DoubleValue
      {
          get { return doubleValue; }
          set { doubleValue = value; }
      }
      public string StringValue
      {
          get { return stringValue; }
          set { stringValue = value; }
      }

      public static explicit operator FactValue(double val)
      {
          FactValue f = new FactValue();
          f.discriminator = FactValueType.Double;
          f.doubleValue = val;
          return f;
      }

      /// <summary>
      /// Reading throws InvalidCastException when the tag differs, with no parsing; for example
      /// (double)(FactValue)"3" throws. A null argument throws NullReferenceException.
      /// </summary>
      public static explicit operator double(FactValue val)
      {
          if (val.discriminator != FactValueType.Double)
              throw new InvalidCastException();
          return val.doubleValue;
      }

      public static explicit operator FactValue(string val)
      {
          FactValue f = new FactValue();
          f.discriminator = FactValueType.String;
          f.stringValue = val;
          return f;
      }

      public static explicit operator string(FactValue val)
      {
          if (val.discriminator != FactValueType.String)
              throw new InvalidCastException();
          return val.stringValue;
      }

      public static FactValue Convert(object val)
      {
          FactValue f = new FactValue();
          if (val is string)
          {
              f.discriminator = FactValueType.String;
              f.stringValue = val as string;
          }
          else
          {
              f.doubleValue = System.Convert.ToDouble(val);
              f.discriminator = FactValueType.Double;
          }
          return f;
      }

      /// <summary>
      /// Returns the string, or the double boxed as an object; any other tag, including one never
      /// set, throws InvalidCastException.
      /// </summary>
      public static object Convert(FactValue val)
      {
          switch (val.discriminator)
          {
                  case FactValueType.String:
                      return val.stringValue;

                  case FactValueType.Double:
                      return val.doubleValue;

                  default:
                      throw new InvalidCastException();
          }
      }

      /// <summary>
      /// Copying all three fields from a freshly built instance also clears the other slot, so
      /// FromDouble(2.5) leaves StringValue null.
      /// </summary>
      private void CopyFrom(FactValue value)
      {
          discriminator = value.discriminator;
          doubleValue = value.doubleValue;
          stringValue = value.stringValue;
      }

      #region COM Methods

      /// <summary>
      /// The two FactValueType enums are mapped by numeric value in both directions, so their
      /// members must keep matching values.
      /// </summary>
      obneDor.FactValueType _FactValue.Discriminator
      {
          get { return (obneDor.FactValueType)discriminator; }
          set { discriminator = (FactValueType)value; }
      }
      double _FactValue.ToDouble()
      {
          return (double)this;
      }
      string _FactValue.ToString()
      {
          return (string)this;
      }
      /// <summary>
      /// Returns the wrapped double or string rather than this instance itself.
      /// </summary>
      object _FactValue.ToObject()
      {
          return Convert(this);
      }
      /// <summary>
      /// The value is built in a temporary and copied in, so COM clients keep holding the same
      /// object.
      /// </summary>
      void _FactValue.FromDouble(double value)
      {
          CopyFrom((FactValue)value);
      }
      void _FactValue.FromString(string value)
      {
          CopyFrom((FactValue)value);
      }
      /// <summary>
      /// A FactValue argument is copied as is; any other value goes through the static Convert
      /// method.
      /// </summary>
      void _FactValue.FromObject(object value)
      {
          CopyFrom(value is FactValue ? (FactValue)value : Convert(value));
      }

      #endregion
  }

	/// <summary>
	/// Four independent flags, each false until set.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("20CFF1E2-7CF9-4763-96A2-1CB1893F8A88")]
	[global::System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._DrillThroughFlags))]
	[global::System.Runtime.InteropServices.ComVisible(true)]
	public class DrillThroughFlags
	{
      private bool toRelationalSource;
      private bool displayRollup;
      private bool displayHierarchy;
      private bool expressDrillThrough;

      public bool ToRelationalSource
      {
          get { return toRelationalSource; }
          set { toRelationalSource = value; }
      }
      public bool DisplayRollup
      {
          get { return displayRollup; }
          set { displayRollup = value; }
      }
      public bool DisplayHierarchy
      {
          get { return displayHierarchy; }
          set { displayHierarchy = value; }
      }
      public bool ExpressDrillThrough
      {
          get { return expressDrillThrough; }
          set { expressDrillThrough = value; }
      }
  }

	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class TableDimension
	{
		public AxisType fieldPosition;
		public string[] memberNames;
	}

	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class DimensionDrillThroughFields
	{
		public string dimensionName;
		public string[] drillThroughFields;
	}

	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class GridDimensionMember : ICloneable
	{
		public string memberID;
		public bool isAggregate;
		public int memberLevel;
		public bool firstInGroup;

		/// <summary>
		/// MemberwiseClone is enough for a full copy, because every field is a value type or an
		/// immutable string.
		/// </summary>
		public object Clone() { return this.MemberwiseClone(); }
	}
  

  /// <summary>
  /// XmlSerializer omits a field whose value equals its DefaultValue, and on reading the matching
  /// initializer restores it; changing one of the pair without the other alters what a missing
  /// element means.
  /// </summary>
  [global::System.Runtime.InteropServices.ComVisible(false)]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
  public class ImportParams
  {
    [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [DefaultValue(false)]
    public bool ImportMetaObjectID = false;

    [DefaultValue(false)]
    [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public bool ImportMetaObjectOwner = false;

    [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [DefaultValue(true)]
    public bool ReplaceSameName = true;

    [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [DefaultValue(true)]
    public bool ReplaceSecurityList = true;

    [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [DefaultValue(true)]
    public bool ImportNextId = true;

    [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [DefaultValue(true)]
    public bool ReplaceReplicationServer = true;
  }
  #pragma warning disable 1591

  /// <summary>
  /// Holds a single option that is true unless set otherwise, serialized under the same rules as
  /// ImportParams.
  /// </summary>
  [global::System.Runtime.InteropServices.ComVisible(false)]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
  public class ExportParams
  {
    [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [DefaultValue(true)]
    public bool UseNamespace = true;
  }

  #pragma warning restore 1591
}
