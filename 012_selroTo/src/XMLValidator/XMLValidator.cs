/*
 * Checks an XML file against an XSD schema, and separately applies an XSLT stylesheet to an XML
 * file. CValidator stores both paths. Its Validate method reads the whole document through a
 * schema-validating reader, and each problem lands in Errors and clears Valid. XMLTransform loads
 * the stylesheet and an in-memory copy of the input, then writes the result to a new file named
 * after the input path.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;

namespace XMLValidator
{
	public class CValidator
	{
		/// <summary>
		/// Validity flag for this instance.
		/// </summary>
		private bool m_isValid;
		private string m_sXSDPath;
		private string m_sXMLPath;
		/// <summary>
		/// Error list for this instance, created by the constructor.
		/// </summary>
		private ArrayList m_Errors;

		public CValidator(string sXSDPath, string sXMLPath)
		{
			m_isValid = true;

			try
			{
		        m_Errors = new ArrayList();
			    m_sXSDPath = sXSDPath;
				m_sXMLPath = sXMLPath;
			}
			catch
			{
			    m_sXSDPath = "";
				m_sXMLPath = "";
			}
		}

		public bool Validate()
		{
			XmlSchemaCollection schemaCollection = new XmlSchemaCollection();
			// The schema loads here, outside the try, so a missing or invalid schema throws to the
			// caller instead of being recorded in Errors.
			schemaCollection.Add(null, m_sXSDPath);
			
			XmlTextReader xmlFile = new XmlTextReader(m_sXMLPath);
			XmlValidatingReader validatingReader = new XmlValidatingReader(xmlFile);
			validatingReader.Schemas.Add(schemaCollection);
			validatingReader.ValidationType = ValidationType.Schema;
		
			validatingReader.ValidationEventHandler += new ValidationEventHandler (ValidatorErrorHandler);
		
			// Reading every node drives validation. Schema problems arrive through
			// ValidatorErrorHandler, while other exceptions, such as malformed XML, end the loop
			// and are recorded here.
			try
			{
				while (validatingReader.Read());
			}
			catch (System.Exception ex)
			{
				m_Errors.Add(ex);
				m_isValid = false;
			}
			finally
			{
				validatingReader.Close();
			}

			return Valid;
		}

		public bool Valid
		{
			get
			{
				return m_isValid;
			}
		}

		public ArrayList Errors
		{
			get
			{
				return m_Errors;
			}
		}

		/// <summary>
		/// Nothing clears the list or resets the flag, so repeated Validate calls on one instance
		/// accumulate results.
		/// </summary>
		private void ValidatorErrorHandler(object sender, ValidationEventArgs args) 
		{
			m_Errors.Add(args.Exception);
			m_isValid = false;
		}
	}

	public class XMLTransform
	{
		/// <summary>
		/// Static, so all instances share one flag, and each constructor call resets it.
		/// </summary>
		private static bool m_isValid;
		private string m_sXSLTPath;
		private string m_sXMLPath;

		public XMLTransform(string sXSLTPath, string sXMLPath)
		{
			m_isValid = true;

			try
			{
			    m_sXSLTPath = sXSLTPath;
				m_sXMLPath = sXMLPath;
			}
			catch
			{
			    m_sXSLTPath = "";
				m_sXMLPath = "";
			}
		}

		/// <summary>
		/// Replaces the stored paths, so later parameterless calls use them too.
		/// </summary>
		public bool Transform(string sXSLTPath, string sXMLPath)
		{
			m_sXSLTPath = sXSLTPath;
			m_sXMLPath = sXMLPath;
			return Transform();
		}

		public bool Transform()
		{
			// The name is the input path plus month, day, 12-hour time and seconds, then an .XML
			// suffix.
			string outputXML;

			// Generate output XML
			outputXML = m_sXMLPath + " XSLTGenerated " + System.DateTime.Now.ToString("MM d yyyy hh mm ss") + ".XML";

			// Load stylsheet used to transform XML
			XslTransform x1 = new XslTransform();
			x1.Load(m_sXSLTPath);

			// Load XML
			XmlTextReader xmlReader = new XmlTextReader(m_sXMLPath);
			xmlReader.XmlResolver = null;
			xmlReader.EntityHandling = EntityHandling.ExpandEntities;
			XPathDocument doc;
			// The document is fully loaded into memory, so the reader can close before the
			// transform runs.
			try
			{
				doc = new XPathDocument(xmlReader);
			}
			finally
			{
				xmlReader.Close();
			}

			// ConformanceLevel.Auto accepts either a whole document or a fragment from the
			// stylesheet.
			XmlWriter writer = XmlWriter.Create(outputXML, new XmlWriterSettings { Encoding = Encoding.ASCII, Indent = true, ConformanceLevel = ConformanceLevel.Auto });
            
			// Transform into XML
			x1.Transform(doc, null, writer, null);
			writer.Flush();
			writer.Close();

			// Failures surface only as exceptions.
			return true;
		}
	}
}
