using System;
using System.Windows.Forms;

namespace RuleMgr
{
  /// <summary>
  /// The rule manager: edits the fact-security rules of the cubes of one database.
  /// </summary>
  public static class Program
  {
    [STAThread]
    public static int Main(string[] args)
    {
      if (args.Length != 4)
      {
        Console.Error.WriteLine("usage: RuleMgr <server> <database> <user> <password>");
        return 1;
      }
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // A refused edit (an invalid rule, a name in use) is shown and the program goes on.
      Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
      { MessageBox.Show(e.Exception.Message, "Rule manager", MessageBoxButtons.OK, MessageBoxIcon.Error); };
      // So is a refused log-in (a wrong password, a user who is no administrator), and the program ends.
      MainForm form;
      try { form = new MainForm(args[0], args[1], args[2], args[3]); }
      catch (Exception ex) { Application.OnThreadException(ex.GetBaseException()); return 1; }
      Application.Run(form);
      return 0;
    }
  }
}
