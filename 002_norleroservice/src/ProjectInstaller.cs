using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace norlero.service
{
    /// <summary>
    /// Installer class for the Service.
    /// This handles the Windows service installation.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ServiceProcessInstaller serviceProcessInstaller;
        private ServiceInstaller norleroServiceInstaller;

        /// <summary>
        /// Class constructor
        /// </summary>
        public ProjectInstaller()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        /// <param name="disposing">True indicates cleanup</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            serviceProcessInstaller = new ServiceProcessInstaller();
            norleroServiceInstaller = new ServiceInstaller();

            serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            serviceProcessInstaller.Password = null;
            serviceProcessInstaller.Username = null;

            norleroServiceInstaller.Description = "askWhizz monitoring service";
            norleroServiceInstaller.DisplayName = "norleroService";
            norleroServiceInstaller.ServiceName = "norleroService";
            norleroServiceInstaller.StartType = ServiceStartMode.Automatic;
            norleroServiceInstaller.DelayedAutoStart = false;

            Installers.AddRange(new System.Configuration.Install.Installer[]
        {
            serviceProcessInstaller,
            norleroServiceInstaller
        });
        }
    }
}
