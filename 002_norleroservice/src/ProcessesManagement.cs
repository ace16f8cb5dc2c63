/*
 * Polls once per second for how many copies of each watched program are running, and raises
 * ProcessStart, ProcessStop or ProcessNumberChanged when a threshold's count moves. Start filters
 * the thresholds, records a baseline count for each and starts a one-shot timer. The timer's
 * Elapsed handler runs Check and then restarts the timer, so the next tick is scheduled only after
 * a check returns. The processes and counts dictionaries are shared by Start and Check and are
 * guarded by locking counts. Event handlers run on the timer thread while that lock is held.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Service;

namespace norlero.service
{
    /// <summary>
    /// The int is the threshold id, which is the key of Database.GetProcess; details holds Process
    /// and Instances, and xml is a single process element.
    /// </summary>
    public delegate void ThresholdEventHandler(wiz_Notification.SeverityLevel eLevel, int thresholdId, Dictionary<string, string> details, string xml, string description);

    /// <summary>
    /// Watches the programs named by the active process thresholds (Definition is the process
    /// name) and reports when one starts, stops, or the number of its running instances changes.
    /// A threshold of version Inverse watches a program that should not run: its start is the
    /// warning and its stop the information.
    /// </summary>
    public static class ProcessesManagement
    {
        private const double K_POLLING_INTERVAL = 1000;
        /// <summary>
        /// AutoReset is false, so the timer fires once per Start; a slow Check delays the next poll
        /// instead of running alongside it.
        /// </summary>
        private static readonly Timer timer = new Timer(K_POLLING_INTERVAL) { AutoReset = false };
        /// <summary>
        /// Last seen instance count per threshold id. It also serves as the lock for both
        /// dictionaries, because processes is replaced rather than kept.
        /// </summary>
        private static readonly Dictionary<int, int> counts = new Dictionary<int, int>();
        private static Dictionary<int, wiz_Process> processes = new Dictionary<int, wiz_Process>();

        public static event ThresholdEventHandler ProcessStart;
        public static event ThresholdEventHandler ProcessStop;
        public static event ThresholdEventHandler ProcessNumberChanged;

        static ProcessesManagement()
        {
            // Restarting only after Check returns keeps the one-second gap measured from the end
            // of the previous check.
            timer.Elapsed += (sender, e) => { Check(); timer.Start(); };
        }

        /// <summary>
        /// Loads the active process thresholds; programs already running are counted, not reported.
        /// </summary>
        public static void Start()
        {
            lock (counts)
            {
                // Only thresholds that are Active, ActiveUser and have a non-blank Definition are
                // watched.
                processes = Database.GetProcess().Where(p => p.Value.Active && p.Value.ActiveUser && !string.IsNullOrWhiteSpace(p.Value.Definition)).ToDictionary(p => p.Key, p => p.Value);
                counts.Clear();
                foreach (var process in processes)
                {
                    // The baseline makes programs that are already running count as the previous
                    // state, so Check reports no start for them.
                    counts[process.Key] = Count(process.Value.Definition);
                }
            }
            timer.Start();
        }

        public static void Stop()
        {
            timer.Stop();
        }

        private static int Count(string processName)
        {
            // Definition is trimmed here and again for the name. The lookup matches process names,
            // so an example value is "notepad", without ".exe".
            Process[] running = Process.GetProcessesByName(processName.Trim());
            // Only the number of matches is needed, so each Process handle is released at once.
            foreach (Process p in running) p.Dispose();
            return running.Length;
        }

        private static void Check()
        {
            lock (counts)
            {
                foreach (var process in processes)
                {
                    try
                    {
                        int before = counts[process.Key];
                        int now = Count(process.Value.Definition);
                        // The new count is stored before any event is raised. For example, 2 then
                        // 3 raises one ProcessNumberChanged, and the next poll at 3 raises
                        // nothing.
                        counts[process.Key] = now;
                        if (before == now) continue;

                        string name = process.Value.Definition.Trim();
                        bool inverse = process.Value.Version == wiz_ThresholdVersion.Inverse;
                        var details = new Dictionary<string, string> { { "Process", name }, { "Instances", now.ToString() } };
                        // Escape keeps quotes and angle brackets in the name from breaking the
                        // attribute.
                        string xml = string.Format("<process name=\"{0}\" before=\"{1}\" now=\"{2}\" />", System.Security.SecurityElement.Escape(name), before, now);
                        // For example, 0 to 1 is a start, which is Informational, or Warning for
                        // Inverse. 2 to 0 is a stop, which is Warning, or Informational for
                        // Inverse. 1 to 4 is Informational whatever the version.
                        if (before == 0)
                            ProcessStart?.Invoke(inverse ? wiz_Notification.SeverityLevel.Warning : wiz_Notification.SeverityLevel.Informational, process.Key, details, xml, name + " started");
                        else if (now == 0)
                            ProcessStop?.Invoke(inverse ? wiz_Notification.SeverityLevel.Informational : wiz_Notification.SeverityLevel.Warning, process.Key, details, xml, name + " stopped");
                        else
                            ProcessNumberChanged?.Invoke(wiz_Notification.SeverityLevel.Informational, process.Key, details, xml, string.Format("{0}: {1} instances, before {2}", name, now, before));
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged and the loop continues with the next threshold. If
                        // Count threw, the stored count stays at its old value.
                        Database.InsertEvent("ProcessesManagement.Check: " + ex.Message, "wizard", "me", true);
                    }
                }
            }
        }
    }
}
