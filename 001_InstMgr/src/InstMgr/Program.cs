using System;
using System.Windows.Forms;
using InstMgrCore.Exceptions;

namespace InstMgr
{
    /// <summary>
    /// The instance manager: builds, starts and manages the server instances.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                Application.Run(new MainForm());
            }
            catch (CoreException e)
            {
                ExitWithError(e.Message);
            }
        }

        /// <summary>
        /// Shows the message and ends the program.
        /// </summary>
        public static void ExitWithError(string message)
        {
            MessageBox.Show(message, "Instance manager", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Environment.Exit(1);
        }
    }
}
