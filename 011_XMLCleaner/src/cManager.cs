using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using selroTo.Api;
using XMLValidator;

namespace XMLCleaner
{
	/// <summary>
	/// The engine behind fmCleanerMain: runs the seven tools between a source and a destination
	/// database of the API's servers, writing what it does to the log.
	/// </summary>
	public class cManager
	{
		/// <summary>
		/// Schema and cleaning stylesheet of the metadata XML; both ship beside the program.
		/// </summary>
		private const string XSDFile = "MetaData.xsd";
		private const string XSLTFile = "CleanMetaData.xslt";

		private LogContainer logContainer;
		private string xmlPath;
		private string newDBPath;
		private string exportDir;

		public cManager(LogContainer logContainer)
		{
			this.logContainer = logContainer;
		}

		public Servers Servers
		{
			get { return Factory.Servers; }
		}

		/// <summary>
		/// The metadata XML of the last run; once the clean step has run, the cleaned file.
		/// </summary>
		public string XMLPath
		{
			get { return xmlPath; }
		}

		public string NewDBPath
		{
			get { return newDBPath; }
		}

		/// <summary>
		/// The folder of the fact data files: the given one, else the folder of the XML file.
		/// </summary>
		public string ExportDir
		{
			get { return exportDir; }
		}

		/// <summary>
		/// Runs the chosen steps in this order: export the metadata as XML, export the fact data
		/// (one file per cube), clean the XML, validate it, create the new database, import the
		/// metadata, import the fact data; then deletes the files it wrote or read, if asked. The
		/// first step that fails stops the run: the reason is logged and false returned.
		/// </summary>
		public bool RunProcesses(bool exportMeta, bool exportFact, bool clean, bool validate, bool create, bool importMeta, bool importFact,
			string srcFullHost, string srcDb, string xmlPath, string destFullHost, string destDb, string destDbPath, string factDir, bool deleteFiles)
		{
			this.xmlPath = xmlPath;
			newDBPath = destDbPath;
			exportDir = factDir;
			List<string> files = new List<string>();
			try
			{
				if (exportDir.Length == 0)
					exportDir = Path.GetDirectoryName(Path.GetFullPath(xmlPath));
				if (exportMeta)
					Run(srcFullHost, srcDb, false, db => ExportMetaData(db, files));
				if (exportFact)
					Run(srcFullHost, srcDb, false, db => ExportFactData(db, files));
				if (clean)
					CleanMetaData(files);
				if (validate && !ValidateMetaData())
					return false;
				if (create)
				{
					logContainer.WriteLine(LogType.Info, "Creating database " + destDb + " on " + destFullHost + " at " + newDBPath);
					Factory.Servers.CreateDatabase(Provider.selroTo, destFullHost, destDb, newDBPath, null, null);
				}
				if (importMeta)
					Run(destFullHost, destDb, true, db => ImportMetaData(db, files));
				if (importFact)
					Run(destFullHost, destDb, true, db => ImportFactData(db, files));
				if (deleteFiles)
					foreach (string file in files)
					{
						logContainer.WriteLine(LogType.Info, "Deleting " + file);
						File.Delete(file);
					}
				return true;
			}
			catch (Exception ex)
			{
				// the provider is created through reflection: the reason is the inner exception
				while (ex is System.Reflection.TargetInvocationException && ex.InnerException != null)
					ex = ex.InnerException;
				logContainer.WriteLine(LogType.Error, "Stopped: " + ex.Message);
				return false;
			}
		}

		#region steps

		/// <summary>
		/// Runs a step on a database opened with the identity of the user running the program and
		/// closes it after, so that no handle of the source is left for the create step to reuse.
		/// An import saves the database, which writes it to its file (the new database path).
		/// </summary>
		private void Run(string fullHost, string name, bool save, Action<Database> step)
		{
			Database db = Factory.Databases.Open(Provider.selroTo, fullHost, name, null, null);
			try
			{
				step(db);
				if (save)
				{
					logContainer.WriteLine(LogType.Info, "Saving " + db.Name);
					db.Save();
				}
			}
			finally
			{
				db.Close();
			}
		}

		private void ExportMetaData(Database db, List<string> files)
		{
			logContainer.WriteLine(LogType.Info, "Exporting the metadata of " + db.Name + " to " + xmlPath);
			using (XmlExportMetaDataInfo info = db.PrepareXmlExportMetaDataParam())
			{
				info.OutputFile = xmlPath;
				db.ExportMetaData(info);
			}
			Keep(files, xmlPath);
		}

		private void ExportFactData(Database db, List<string> files)
		{
			Directory.CreateDirectory(exportDir);
			foreach (Cube cube in db.Cubes)
				using (ExportFactDataInfo info = cube.PrepareExportFactDataParam())
				{
					info.OutputFile = FactFile(cube);
					logContainer.WriteLine(LogType.Info, "Exported " + cube.ExportFactData(info) + " records of cube " + cube.Name + " to " + info.OutputFile);
					Keep(files, info.OutputFile);
				}
		}

		/// <summary>
		/// XMLTransform writes "&lt;xml&gt; XSLTGenerated &lt;time&gt;.XML" beside its input; the newest
		/// such file is the cleaned XML the later steps use.
		/// </summary>
		private void CleanMetaData(List<string> files)
		{
			logContainer.WriteLine(LogType.Info, "Cleaning " + xmlPath);
			new XMLTransform(BesideProgram(XSLTFile), xmlPath).Transform();
			string[] generated = Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(xmlPath)), Path.GetFileName(xmlPath) + " XSLTGenerated *.XML");
			Array.Sort(generated, (a, b) => File.GetLastWriteTimeUtc(a).CompareTo(File.GetLastWriteTimeUtc(b)));
			xmlPath = generated[generated.Length - 1];
			logContainer.WriteLine(LogType.Info, "Cleaned XML: " + xmlPath);
			Keep(files, xmlPath);
		}

		private bool ValidateMetaData()
		{
			logContainer.WriteLine(LogType.Info, "Validating " + xmlPath);
			CValidator validator = new CValidator(BesideProgram(XSDFile), xmlPath);
			if (validator.Validate())
				return true;
			foreach (Exception error in validator.Errors)
				logContainer.WriteLine(LogType.Error, error.Message);
			logContainer.WriteLine(LogType.Error, "Stopped: " + xmlPath + " is not valid metadata.");
			return false;
		}

		private void ImportMetaData(Database db, List<string> files)
		{
			logContainer.WriteLine(LogType.Info, "Importing the metadata of " + xmlPath + " into " + db.Name);
			using (XmlImportMetaDataInfo info = db.PrepareXmlImportMetaDataParam())
			{
				info.InputFile = xmlPath;
				info.LogStream = new MemoryStream();
				db.ImportMetaData(info);
				WriteImportLog(info.LogStream);
			}
			Keep(files, xmlPath);
		}

		/// <summary>
		/// Imports each cube's file from the fact data folder; a cube without one is left empty.
		/// </summary>
		private void ImportFactData(Database db, List<string> files)
		{
			foreach (Cube cube in db.Cubes)
			{
				string file = FactFile(cube);
				if (!File.Exists(file))
				{
					logContainer.WriteLine(LogType.Warning, "No fact data for cube " + cube.Name + " (" + file + ")");
					continue;
				}
				using (ImportFactDataInfo info = cube.PrepareImportFactDataParam())
				{
					info.InputFile = file;
					info.LogStream = new MemoryStream();
					int records = cube.ImportFactData(info);
					WriteImportLog(info.LogStream);
					logContainer.WriteLine(LogType.Info, "Imported " + records + " records into cube " + cube.Name + " from " + file);
				}
				Keep(files, file);
			}
		}

		#endregion

		#region helpers

		private string FactFile(Cube cube)
		{
			return Path.Combine(exportDir, cube.Name + ".txt");
		}

		private static string BesideProgram(string file)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
		}

		private static void Keep(List<string> files, string file)
		{
			if (!files.Contains(file))
				files.Add(file);
		}

		/// <summary>
		/// The server's import log goes into the program's log, line by line.
		/// </summary>
		private void WriteImportLog(Stream log)
		{
			foreach (string line in Encoding.UTF8.GetString(((MemoryStream)log).ToArray()).Split('\r', '\n'))
				if (line.Length > 0)
					logContainer.WriteLine(LogType.Info, line);
		}

		#endregion
	}
}
