/*
 * Tile for one program: it shows a display name, and its buttons either open the program's folder
 * in Explorer or start the program. The designer wires both the name label and the launch button
 * to pictureLaunch_Click. The constructor stores the path after passing its folder through
 * Misc.ReplaceSpecialFolder. The launch handler splits that stored path again into a working
 * directory and a file name, and shows a notification balloon when Misc.StartProcess reports
 * failure.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using norlero.Properties;
using norlero.WizardLibrary;

namespace norlero.View.Full
{
    public partial class ucSecurityBox : UserControl
    {
        // Properties.
        public string SecurityProductFilePath { get; }
        public string SecurityProductName { get; }

        // Constructors.
        public ucSecurityBox(string completeFileName, string name)
        {
            this.InitializeComponent();
            Link.LayoutConfig(this);

            string folder = Misc.ReplaceSpecialFolder(Path.GetDirectoryName(completeFileName));
            // Rebuilds the path as folder, separator and file name, so only the directory part is
            // affected by ReplaceSpecialFolder.
            SecurityProductFilePath = folder + Path.DirectorySeparatorChar + Path.GetFileName(completeFileName);

            this.SecurityProductName = name;
            this.labelProductName.Text = this.SecurityProductName;
        }

        /// <summary>
        /// This constructor leaves both properties null, so the click handlers have no path to work
        /// with.
        /// </summary>
        public ucSecurityBox()
        {
            this.InitializeComponent();
            Link.LayoutConfig(this);
        }

        private void pictureOpenFolder_Click(object sender, EventArgs e)
        {
            Process.Start("explorer.exe", Path.GetDirectoryName(SecurityProductFilePath));
        }

        private void pictureLaunch_Click(object sender, EventArgs e)
        {
            string folder = Misc.ReplaceSpecialFolder(Path.GetDirectoryName(SecurityProductFilePath));
            // The trailing separator makes the working directory end with a slash, for example
            // "C:\Tools\" rather than "C:\Tools".
            string workingDirectory = folder + Path.DirectorySeparatorChar;
            string app = Path.GetFileName(SecurityProductFilePath);
            // StartProcess is given an empty argument string; a false return is the only failure
            // signal checked here.
            if (!Misc.StartProcess(workingDirectory, app, ""))
            {
                Misc.ShowNotificationBalloon("norlero wizard", $"Unable to launch the {SecurityProductName} interface!", null);
            }
        }
    }
}
