using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.IO;
using System.Timers;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Service;

namespace norlero.service
{
    /// <summary>
    /// Service class for the askWhizz agent (Service Class)
    /// </summary>
    public class norleroService : ServiceBase
    {
        /// <summary>
        /// Sleep time before performing monitoring tasks - for debugging purposes
        /// defined in ms.
        /// </summary>
        private const int K_SLEEP_TIME_FOR_DEBUGGING = 10000; //miliseconds

        /// <summary>
        /// RSA key container used by the service. Its keys are removed when monitoring stops.
        /// </summary>
        internal const string K_KEYS_CONTAINER_NAME = "askWhizzServiceRsaKeys";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// File watcher for triggered actions on files
        /// </summary>
        internal FileSystemWatcher watcher = new FileSystemWatcher(KnownFolders.GetPath(KnownFolders.KnownFolder.CommonDownloads), "*.txt");

        /// <summary>
        /// Timer class for periodical actions done by the Service.
        /// </summary>
        internal System.Timers.Timer updaterTimer = new System.Timers.Timer(600000d);

        /// <summary>
        /// Class constructor
        /// </summary>
        public norleroService()
            : base()
        {
            this.CanHandleSessionChangeEvent = true;
            InitializeComponent();
        }

        /// <summary>
        /// Event raised when the service is started from the OS. Triggers the monitoring
        /// inicialization
        /// </summary>
        /// <param name="args">Arguments passed by the OS</param>
        protected override void OnStart(string[] args)
        {
            Database.InsertEvent("Service started", "wizard", "me", true);
            this.StartMonitoring();
            this.StartCheckingUpdateRequests();
            this.StartUpdaterTimer();
            base.OnStart(args);
        }

        protected override void OnContinue()
        {
            this.StartMonitoring();
            this.StartCheckingUpdateRequests();
            this.StartUpdaterTimer();
            Database.InsertEvent("Service resumed", "wizard", "me", true);
            base.OnContinue();
        }

        protected override void OnPause()
        {
            this.StopUpdaterTimer();
            this.StopCheckingUpdateRequests();
            this.StopMonitoring();
            Database.InsertEvent("Service paused", "wizard", "me", true);
            base.OnPause();
        }

        protected override void OnStop()
        {
            this.StopUpdaterTimer();
            this.StopCheckingUpdateRequests();
            this.StopMonitoring();
            Database.InsertEvent("Service stopped", "wizard", "me", true);
            base.OnStop();
        }

        protected override void OnShutdown()
        {
            this.StopUpdaterTimer();
            this.StopCheckingUpdateRequests();
            this.StopMonitoring();
            Database.InsertEvent("Service shutdown", "wizard", "me", true);
            base.OnShutdown();
        }

        private void StopMonitoring()
        {
            try
            {
                PerformanceCounterManagement.Stop();
                ScheduleTasksManagement.Stop();
                EventLogManagement.Stop();
                ProcessesManagement.Stop();
                SystemEvents.Stop();
                Link.Disconnect();
                Database.Clean();
                AsymmetricEncryptionService.DeleteKeyFromContainer(K_KEYS_CONTAINER_NAME);
            }
            catch (Exception ex)
            {
                Database.InsertEvent("StopMonitoring: " + ex.Message, "wizard", "me", true);
            }
        }

        private void StartMonitoring()
        {
            try
            {
                Database.Clean();
                Database.UpdateDeviceId();
                Database.SetServiceVersion(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                PerformanceCounterManagement.Start();
                ScheduleTasksManagement.Start();
                EventLogManagement.Start();
                ProcessesManagement.Start();
                SystemEvents.Start();
                Link.Connect(0);
            }
            catch (Exception ex)
            {
                Database.InsertEvent("StartMonitoring: " + ex.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// Starts the file watcher so it monitors the common downloads known folder.
        /// NOTE: This class listens for changes to the file askWhizz.txt:
        ///         When that file is written, an update is performed.
        /// NOTE: If the file watcher fails to start we need a fallback, so we have a timer.
        ///       This timer will periodically perform the upgrade (if necessary).
        /// </summary>
        private void StartCheckingUpdateRequests()
        {
            try
            {
                Database.InsertEvent("StartCheckingUpdateRequests: " + KnownFolders.GetPath(KnownFolders.KnownFolder.CommonDownloads), "wizard", "me", true);
                watcher.NotifyFilter = NotifyFilters.LastWrite;
                watcher.Changed += Watcher_OnUpdateRequest;
                watcher.EnableRaisingEvents = true;
            }
            catch (Exception ex)
            {
                Database.InsertEvent("StartCheckingUpdateRequests: Exception:" + ex.Message, "wizard", "me", true);
            }
        }

        private void StopCheckingUpdateRequests()
        {
            try
            {
                this.watcher.Changed -= Watcher_OnUpdateRequest;
                watcher.EnableRaisingEvents = false;
            }
            catch (Exception ex)
            {
                Database.InsertEvent("StopCheckingUpdateRequests: Exception:" + ex.Message, "wizard", "me", true);
            }
        }

        private void StartUpdaterTimer()
        {
            //Initialize a timer to 10 min that will be able to call the updater in case the file watcher goes down
            updaterTimer.Elapsed += this.OnUpdaterTimerEvent;
            updaterTimer.Start();
        }

        private void StopUpdaterTimer()
        {
            updaterTimer.Stop();
            updaterTimer.Elapsed -= this.OnUpdaterTimerEvent;
        }

        /// <summary>
        /// Event raised by the timer. We expect to call the updater periodically here.
        /// </summary>
        /// <param name="source">Informs who called the method</param>
        /// <param name="e">Additional event arguments</param>
        private void OnUpdaterTimerEvent(object source, ElapsedEventArgs e)
        {
            this.StopUpdaterTimer();
            ClassUpdate.PerformUpdate();
            this.StartUpdaterTimer();
        }

        /// <summary>
        /// This method listens for change events in the file responsible for managing updates.
        /// When the changed file is the update request file, the update is started.
        /// NOTE: Note that a fallback has been coded into the service so in case the listener
        ///         fails for some reason, we have a timer checking for updates every 10 min.
        /// </summary>
        /// <param name="source">Who sent the event</param>
        /// <param name="e">Event arguments</param>
        private void Watcher_OnUpdateRequest(object source, FileSystemEventArgs e)
        {
            this.watcher.EnableRaisingEvents = false;
            try {
                string envTempFolderpath = KnownFolders.GetPath(KnownFolders.KnownFolder.CommonDownloads);
                string expectedUpdaterRequestFile = System.IO.Path.Combine(envTempFolderpath, "askWhizz.txt");

                if (expectedUpdaterRequestFile.ToLower().Equals(e.FullPath.ToLower()))
                {
                    ClassUpdate.PerformUpdate();
                }
            }
            catch (Exception ex) {
                Database.InsertEvent("Watcher_OnUpdateRequest: Exception:" + ex.Message, "wizard", "me", true);
            }
            this.watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Overriden method - Session change event.
        /// This event permits the service to take actions whenever a user session is
        /// started or terminated.
        /// </summary>
        /// <param name="changeDescription">Session change event and user session ID</param>
        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            base.OnSessionChange(changeDescription);

            Dictionary<string, string> insertEventOptions = new Dictionary<string, string>();
            insertEventOptions.Add("Session ID", changeDescription.SessionId.ToString());
            insertEventOptions.Add("Session User", Misc.GetEnvironmentUsername());

            SystemEvents.ReportEvent("system", "session", wiz_Notification.SeverityLevel.Informational,
                0, 0, insertEventOptions, string.Empty, changeDescription.Reason.ToString());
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
            this.components = new System.ComponentModel.Container();
            this.CanHandlePowerEvent = true;
            this.CanHandleSessionChangeEvent = true;
            this.CanPauseAndContinue = true;
            this.CanShutdown = true;
            this.ServiceName = "norleroService";
        }
    }
}
