/*
 * Holds the settings for two kinds of metadata export, both inheriting the output target and
 * cancellation from BaseExportParams. ExportMetaDataInfo keeps a delimiter, defaulting to tab,
 * collections of dimensions and cubes that start empty, and a flag set saying whether aliases and
 * formulas are included, both on by default. XmlExportMetaDataInfo keeps an ExportParams object
 * that COM callers read and write as XML text.
 */
using System;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;
using selroTo.Api;
using selroTo.Arrays;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(obneDor._CancelationEvent))]
	[ComDefaultInterface(typeof(obneDor._ExportMetaDataInfo))]
	public class ExportMetaDataInfo : BaseExportParams ,selroTo.Api.ExportMetaDataInfo, obneDor._ExportMetaDataInfo
	{
		char delimiter = '\t';
		selroTo.Arrays.DimensionsCollection dimensions = new selroTo.Arrays.DimensionsCollection();
		ExportFlags attribute = ExportFlags.All;
		selroTo.Arrays.CubesCollection cubes = new selroTo.Arrays.CubesCollection();

		[Flags]
		public enum ExportFlags
		{
			None = 0x0,
			Aliases = 0x1,
			Formulas = 0x2,
			All = 0x3,
		};
		public ExportMetaDataInfo()
		{
		}
		#region IMetaDataInfo Members

		public char Delimiter
		{
			get
			{
				return delimiter;
			}
			set
			{
				delimiter = value;
			}
		}

		public ExportFlags Attribute
		{
			get{return attribute;}
		}

		public selroTo.Api.DimensionsCollection Dimensions
		{
			get{return dimensions;}
		}

		public selroTo.Api.CubesCollection Cubes
		{
			get
			{
				return cubes;
			}
		}
		public bool IncludeAliases
		{
			get{return (attribute & ExportFlags.Aliases) != ExportFlags.None;}
			// Sets or clears only the Aliases bit: from All (3), false gives 3 & ~1 = 2, so
			// IncludeFormulas still reads true.
			set
			{
				if(value)
					attribute |= ExportFlags.Aliases;
				else
					attribute &= ~ExportFlags.Aliases;					
			}
		}
		public bool IncludeFormulas
		{
			get{return (attribute & ExportFlags.Formulas) != ExportFlags.None;}
			set
			{
				if(value)
					attribute |= ExportFlags.Formulas;
				else
					attribute &= ~ExportFlags.Formulas;					
			}
		}
		#endregion

		#region _IMetaDataInfo Members

		string obneDor._ExportMetaDataInfo.OutputFile
		{
			get
			{
				return base.OutputFile;
			}
			set
			{
				base.OutputFile = value;
			}
		}

		string obneDor._ExportMetaDataInfo.Delimiter
		{
			get
			{
				return Delimiter.ToString();
			}
			set
			{
				// Only the first character is kept, so a two-character value such as ab stores a;
				// an empty string throws IndexOutOfRangeException.
				Delimiter = value[0];
			}
		}

		obneDor.DimensionsCollection obneDor._ExportMetaDataInfo.Dimensions
		{
			get
			{
				return (obneDor.DimensionsCollection)Dimensions;
			}
		}

		obneDor.CubesCollection obneDor._ExportMetaDataInfo.Cubes
		{
			get
			{
				return (obneDor.CubesCollection)Cubes;
			}
		}

		#endregion
	}

	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor._XmlExportMetaDataInfo))]
	[ComSourceInterfaces(typeof(obneDor._CancelationEvent))]
	public class XmlExportMetaDataInfo : BaseExportParams ,selroTo.Api.XmlExportMetaDataInfo, obneDor._XmlExportMetaDataInfo
	{
		ExportParams exportParams = new ExportParams();
		public XmlExportMetaDataInfo()
		{
		}
		#region IMetaDataInfo Members

		public ExportParams ExportParams
		{
			get
			{
				return exportParams;
			}
		}

		string obneDor._XmlExportMetaDataInfo.OutputFile
		{
			get
			{
				return base.OutputFile;
			}
			set
			{
				base.OutputFile = value;
			}
		}

		string obneDor._XmlExportMetaDataInfo.ExportParams
		{
			get
			{
				// Serializes the current ExportParams on every read, so the text reflects changes
				// made through the .NET property.
				System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ExportParams));
				StringWriter writer = new StringWriter();
				serializer.Serialize(writer, exportParams);
				return writer.ToString();
			}
			set
			{
				// Deserializing replaces the held ExportParams with a new instance, so a reference
				// obtained earlier from the .NET ExportParams property no longer affects this
				// object. Malformed XML makes XmlSerializer throw InvalidOperationException.
				System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ExportParams));
				StringReader sr = new StringReader(value);
				exportParams = (ExportParams)serializer.Deserialize(sr);

			}
		}

		#endregion
	}
}
