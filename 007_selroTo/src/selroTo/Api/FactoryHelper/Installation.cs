/*
 * Installer picked up by install hosts through RunInstaller(true). It registers the running
 * assembly for COM by launching regasm.exe from the current runtime's directory. Uninstall and
 * Rollback run regasm with /unregister. Every override runs the base step first and then waits for
 * regasm to finish.
 */
using System.IO;
using System.Reflection;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;

namespace selroTo.Api.FactoryHelper
{
	[global::System.Runtime.InteropServices.ComVisible(false)]
    [RunInstaller(true)]
	public class Installation : Installer
    {
        protected string regasmPath;
        protected string assemblyPath;

        public Installation()
        {
            string dir = RuntimeEnvironment.GetRuntimeDirectory();
            regasmPath = Path.Combine(dir, "regasm.exe");
            assemblyPath = Assembly.GetExecutingAssembly().Location;            
        }

        public override void Install(System.Collections.IDictionary savedState)
        {
            base.Install(savedState);
            RunRegAsm(true);
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            base.Uninstall(savedState);
            RunRegAsm(false);
        }

        public override void Rollback(System.Collections.IDictionary savedState)
        {
            base.Rollback(savedState);
            RunRegAsm(false);
        }

        protected void RunRegAsm(bool register)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = regasmPath;
            // Quoting keeps an assembly path that contains spaces as a single argument.
            string quotedPath = "\"" + assemblyPath + "\"";
            psi.Arguments = register ? quotedPath : quotedPath + " /unregister";
            psi.UseShellExecute = false;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            Process p = Process.Start(psi);
            // Blocks so each install step completes only after regasm has exited; the exit code is
            // not read.
            p.WaitForExit();
        }

    }
}
