using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using XMLValidator;
using Xunit;

namespace BackEnd.Tests.XmlValidator
{
	public class XmlValidatorTests : IDisposable
	{
		const string Xsd = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='cube'><xs:complexType>"
			+ "<xs:sequence><xs:element name='dim' type='xs:string' maxOccurs='unbounded'/></xs:sequence>"
			+ "<xs:attribute name='name' type='xs:string' use='required'/></xs:complexType></xs:element></xs:schema>";
		readonly string dir = Path.Combine(Path.GetTempPath(), "xmlval-" + Guid.NewGuid().ToString("N"));

		public XmlValidatorTests() { Directory.CreateDirectory(dir); }
		public void Dispose() { Directory.Delete(dir, true); }

		string File(string name, string text)
		{
			string path = Path.Combine(dir, name);
			System.IO.File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void ValidFileIsValid()
		{
			CValidator validator = new CValidator(File("a.xsd", Xsd), File("good.xml", "<cube name='Sales'><dim>Year</dim></cube>"));
			Assert.True(validator.Validate());
			Assert.Empty(validator.Errors);
		}

		[Fact]
		public void InvalidFileReportsEverySchemaErrorAndParseError()
		{
			string xsd = File("a.xsd", Xsd);
			CValidator validator = new CValidator(xsd, File("bad.xml", "<cube><dim>Year</dim><x/></cube>"));
			Assert.False(validator.Validate());
			Assert.Equal(2, validator.Errors.Cast<XmlSchemaException>().Count());

			validator = new CValidator(xsd, File("broken.xml", "<cube name='Sales'><dim>"));
			Assert.False(validator.Validate());
			Assert.IsType<XmlException>(Assert.Single(validator.Errors.Cast<object>()));
		}

		[Fact]
		public void EachValidatorKeepsItsOwnResult()
		{
			string xsd = File("a.xsd", Xsd);
			CValidator bad = new CValidator(xsd, File("bad.xml", "<cube><dim>Year</dim><x/></cube>"));
			bad.Validate();
			Assert.True(new CValidator(xsd, File("good.xml", "<cube name='Sales'><dim>Year</dim></cube>")).Validate());
			Assert.False(bad.Valid);
			Assert.Equal(2, bad.Errors.Count);
		}

		[Fact]
		public void TransformWritesResultBesideInput()
		{
			string xslt = File("a.xslt", "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>"
				+ "<xsl:template match='/cube'><dims><xsl:value-of select='@name'/></dims></xsl:template></xsl:stylesheet>");
			string xml = File("in.xml", "<!DOCTYPE cube [<!ENTITY co 'Acme'>]><cube name='&co; Zürich'/>");
			Assert.True(new XMLTransform(xslt, xml).Transform());
			string output = Assert.Single(Directory.GetFiles(dir, "in.xml XSLTGenerated *.XML"));
			// ASCII, with character references for the rest
			Assert.Equal("<dims>Acme Z&#xFC;rich</dims>", System.IO.File.ReadAllText(output).Trim());
		}
	}
}
