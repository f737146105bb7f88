using System;
using XMLValidator;

namespace XmlValidatorExample
{
	/// <summary>
	/// Example of the XMLValidator library: "validate XSD XML" or "transform XSLT XML".
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length != 3 || (args[0] != "validate" && args[0] != "transform"))
			{
				Console.WriteLine("usage: XmlValidatorExample validate <xsd> <xml> | transform <xslt> <xml>");
				return 2;
			}
			if (args[0] == "transform")
			{
				new XMLTransform(args[1], args[2]).Transform();
				Console.WriteLine("written beside " + args[2] + " as '" + args[2] + " XSLTGenerated <date>.XML'");
				return 0;
			}
			CValidator validator = new CValidator(args[1], args[2]);
			bool valid = validator.Validate();
			foreach (Exception error in validator.Errors)
				Console.WriteLine(error.Message);
			Console.WriteLine(valid ? "valid" : "invalid");
			return valid ? 0 : 1;
		}
	}
}
