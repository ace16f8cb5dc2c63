using System;
using System.Threading;
using System.Windows.Forms;

namespace norlero
{
    static class Program
    {
        /// <summary>
        /// The start mode is the first argument (Link.RestartApplication passes one), else the Mode
        /// setting: "hidden" starts in the tray.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Link.LoadUserInfo();
            Thread.CurrentThread.CurrentUICulture = Link.CurrentCulture();
            Application.Run(new frmMain(args.Length > 0 ? args[0] : Properties.Settings.Default.Mode));
        }
    }
}
