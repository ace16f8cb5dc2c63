/*
 * Queries, starts, installs and removes Windows services. Status lookups go through
 * ServiceController. Install and removal run sc.exe and judge success by its exit code. Failures
 * are logged and answered with Unknown or false, never an exception.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;

namespace norlero.WizardLibrary
{
    public enum ServiceState { Unknown, NotFound, Stopped, StartPending, StopPending, Running, ContinuePending, PausePending, Paused }

    /// <summary>
    /// The Windows service control manager, through ServiceController and sc.exe.
    /// Failures are logged and answered with Unknown or false.
    /// </summary>
    public static class ServiceManagement
    {
        public static bool ServiceIsInstalled(string serviceName)
        {
            // An Unknown status, which comes from a failed query, counts as installed; only a
            // missing name gives false.
            return GetServiceStatus(serviceName) != ServiceState.NotFound;
        }

        public static ServiceState GetServiceStatus(string serviceName)
        {
            try
            {
                // The name is compared case-sensitively against every installed service, so a
                // different casing returns NotFound.
                ServiceController service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == serviceName);
                if (service == null) return ServiceState.NotFound;
                // A status with no case here falls through to Unknown.
                switch (service.Status)
                {
                    case ServiceControllerStatus.Stopped: return ServiceState.Stopped;
                    case ServiceControllerStatus.StartPending: return ServiceState.StartPending;
                    case ServiceControllerStatus.StopPending: return ServiceState.StopPending;
                    case ServiceControllerStatus.Running: return ServiceState.Running;
                    case ServiceControllerStatus.ContinuePending: return ServiceState.ContinuePending;
                    case ServiceControllerStatus.PausePending: return ServiceState.PausePending;
                    case ServiceControllerStatus.Paused: return ServiceState.Paused;
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("ServiceManagement.GetServiceStatus: " + ex.Message, "wizard", "me", true);
            }
            return ServiceState.Unknown;
        }

        public static bool StartService(string serviceName)
        {
            try
            {
                using (var service = new ServiceController(serviceName))
                {
                    // Start throws on a service that is already running, so that case returns
                    // false.
                    service.Start();
                    // Waiting more than 30 seconds throws a timeout exception, which is logged and
                    // returned as false.
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    return true;
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("ServiceManagement.StartService: " + ex.Message, "wizard", "me", true);
                return false;
            }
        }

        public static bool InstallAndStart(string serviceName, string displayName, string fileName)
        {
            // sc.exe needs the space after each "name=". Because of the &&, the service is started
            // only when create succeeded. For example, an existing name makes sc fail and skips
            // the start.
            return RunServiceControl($"create \"{serviceName}\" binPath= \"{fileName}\" start= auto DisplayName= \"{displayName}\"") && StartService(serviceName);
        }

        public static bool Uninstall(string serviceName)
        {
            return RunServiceControl($"delete \"{serviceName}\"");
        }

        private static bool RunServiceControl(string arguments)
        {
            try
            {
                // The wait has no time limit and blocks until sc.exe exits.
                using (Process sc = Process.Start(new ProcessStartInfo("sc.exe", arguments) { UseShellExecute = false, CreateNoWindow = true }))
                {
                    sc.WaitForExit();
                    return sc.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                // The full sc.exe argument line goes into the log with the error.
                Database.InsertEvent("ServiceManagement: sc " + arguments + ": " + ex.Message, "wizard", "me", true);
                return false;
            }
        }
    }
}
