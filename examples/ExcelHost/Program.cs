using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using selroTo.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ExcelHost
{
	/// <summary>
	/// Does Excel's part for the add-in: creates the Excel stand-in, connects the add-in (Connect) and
	/// registers its worksheet functions (API), opens Book1, then acts for the user on each line read
	/// from stdin. Commands run on the window thread, as Excel runs the add-in's code and forms.
	/// </summary>
	class Program
	{
		const string Help =
			"put <cell> <text>         type a value or a formula (=...) into a cell or range, then Enter\n" +
			"calc                      calculate (F9)\n" +
			"select <range>            select cells\n" +
			"dblclick <cell>           double-click a cell\n" +
			"click <caption> [<item>]  click a toolbar or cell-menu entry; with an item, pick it in that combo box\n" +
			"print <range>             print the cells of a range (value, formula)\n" +
			"quit";

		static ApplicationClass s_App;

		[STAThread]
		static int Main(string[] args)
		{
			s_App = new ApplicationClass();
			Array custom = new object[0];
			Connect addIn = new Connect();
			addIn.OnConnection(s_App, ext_ConnectMode.ext_cm_Startup, null, ref custom);
			addIn.OnStartupComplete(ref custom);
			s_App.RegisterAutomationAddIn(new API());
			s_App.OpenWorkbook("Book1");

			Control ui = new Control();
			ui.CreateControl();
			IntPtr handle = ui.Handle;
			Thread reader = new Thread(() =>
			{
				Console.WriteLine("ready; 'help' lists the commands");
				string line;
				while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
				{
					string command = line;
					ui.Invoke((MethodInvoker)delegate { Run(command); });
				}
				ui.BeginInvoke((MethodInvoker)delegate { addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom); System.Windows.Forms.Application.Exit(); });
			});
			reader.IsBackground = true;
			reader.Start();
			System.Windows.Forms.Application.Run();
			return 0;
		}

		static void Run(string line)
		{
			line = line.Trim();
			int sp = line.IndexOf(' ');
			string verb = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			try
			{
				switch (verb)
				{
					case "":
						return;
					case "put":
						sp = rest.IndexOf(' ');
						s_App.Enter(s_App.get_Range(sp < 0 ? rest : rest.Substring(0, sp)), sp < 0 ? "" : rest.Substring(sp + 1));
						break;
					case "calc":
						s_App.Calculate();
						break;
					case "select":
						s_App.get_Range(rest).Select();
						break;
					case "dblclick":
						s_App.DoubleClick(s_App.get_Range(rest));
						break;
					case "click":
						Click(rest);
						break;
					case "print":
						Print(s_App.get_Range(rest));
						break;
					default:
						Console.WriteLine(Help);
						return;
				}
				Console.WriteLine("ok");
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}

		/// <summary>The entry whose caption is the text (or, for a combo box, starts it) on any command bar.</summary>
		static void Click(string text)
		{
			foreach (CommandBar bar in s_App.CommandBars)
			{
				CommandBarControl c = Find(bar.Controls, text);
				if (c == null)
					continue;
				CommandBarComboBox combo = c as CommandBarComboBox;
				if (combo != null && text.Length > combo.Caption.Length)
					combo.Text = text.Substring(combo.Caption.Length).Trim();
				c.Execute();
				return;
			}
			throw new ArgumentException("No entry '" + text + "'.");
		}

		static CommandBarControl Find(CommandBarControls controls, string text)
		{
			foreach (CommandBarControl c in controls)
			{
				if (c.Caption == text || c is CommandBarComboBox && text.StartsWith(c.Caption + " "))
					return c;
				CommandBarPopup popup = c as CommandBarPopup;
				CommandBarControl inner = popup == null ? null : Find(popup.Controls, text);
				if (inner != null)
					return inner;
			}
			return null;
		}

		static void Print(Range range)
		{
			foreach (Range cell in range.Cells)
			{
				object v = cell.Value2;
				string formula = cell.HasFormula is bool && (bool)cell.HasFormula ? "\t" + cell.Formula : "";
				if (v == null && formula.Length == 0)
					continue;
				string text = v is double ? ((double)v).ToString(CultureInfo.InvariantCulture) : v is int ? (string)cell.Text : Convert.ToString(v);
				Console.WriteLine(cell.Worksheet.Name + "!" + cell.get_Address(false, false, XlReferenceStyle.xlA1, false, null) + "\t" + text + formula);
			}
		}
	}
}
