/*
 * Holds the settings for two kinds of metadata import, both inheriting input and log targets and
 * cancellation from BaseImportParams. ImportMetaDataInfo only adds a field delimiter, tab by
 * default, which COM callers see as a one-character string. XmlImportMetaDataInfo keeps an
 * ImportParams object that COM callers read and write as XML text produced by XmlSerializer.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using selroTo.Api;
using System.Xml.Serialization;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(obneDor._CancelationEvent))]
	[ComDefaultInterface(typeof(obneDor._ImportMetaDataInfo))]
	public class ImportMetaDataInfo : BaseImportParams ,selroTo.Api.ImportMetaDataInfo, obneDor._ImportMetaDataInfo
	{
		char delimiter = '\t';
		public ImportMetaDataInfo()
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

		string obneDor._ImportMetaDataInfo.InputFile
		{
			get
			{
				return base.InputFile;
			}
			set
			{
				base.InputFile = value;
			}
		}

		string obneDor._ImportMetaDataInfo.LogFile
		{
			get
			{
				return base.LogFile;
			}
			set
			{
				base.LogFile = value;
			}
		}
		string obneDor._ImportMetaDataInfo.Delimiter
		{
			get
			{
				return Convert.ToString(Delimiter);
			}
			set
			{
				// Takes the first character only, so a value of ab stores a; an empty string
				// throws IndexOutOfRangeException.
				Delimiter = value[0];
			}
		}
		#endregion
	}

	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor._XmlImportMetaDataInfo))]
	[ComSourceInterfaces(typeof(obneDor._CancelationEvent))]
	public class XmlImportMetaDataInfo : BaseImportParams ,selroTo.Api.XmlImportMetaDataInfo, obneDor._XmlImportMetaDataInfo
	{
		ImportParams importParams = new ImportParams();
		public XmlImportMetaDataInfo()
		{
		}
		#region IMetaDataInfo Members

		public ImportParams ImportParams
		{
			get
			{
				return importParams;
			}
		}

		string obneDor._XmlImportMetaDataInfo.InputFile
		{
			get
			{
				return base.InputFile;
			}
			set
			{
				base.InputFile = value;
			}
		}

		string obneDor._XmlImportMetaDataInfo.LogFile
		{
			get
			{
				return base.LogFile;
			}
			set
			{
				base.LogFile = value;
			}
		}
		string obneDor._XmlImportMetaDataInfo.ImportParams
		{
			get
			{
				// The XML is rebuilt from the current ImportParams on each read.
				XmlSerializer serializer = new XmlSerializer(typeof(ImportParams));
				StringWriter writer = new StringWriter();
				serializer.Serialize(writer, importParams);
				return writer.ToString();
			}
			set
			{
				// The held ImportParams is replaced by a new deserialized instance, so references
				// taken earlier from the .NET ImportParams property are detached from this object.
				XmlSerializer serializer = new XmlSerializer(typeof(ImportParams));
				StringReader sr = new StringReader(value);
				importParams = (ImportParams)serializer.Deserialize(sr);
			}
		}

		#endregion
	}
}
