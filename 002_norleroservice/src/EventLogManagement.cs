using System;
using System.Collections.Generic;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Service;

namespace norlero.service
{
    /// <summary>
    /// Starts and stops the watchers of the log query thresholds and hands their records on
    /// through LogEvent. Where the platform has no event-log reader, the failure is logged and
    /// the service goes on.
    /// </summary>
    public static class EventLogManagement
    {
        private static Dictionary<int, wiz_EventLog> logQuerys = new Dictionary<int, wiz_EventLog>();

        public static event ThresholdEventHandler LogEvent;

        public static void Start()
        {
            try
            {
                StartWatchers();
            }
            catch (Exception ex)
            {
                Database.InsertEvent("EventLogManagement.Start: " + ex.Message, "wizard", "me", true);
            }
        }

        public static void Stop()
        {
            try
            {
                StopWatchers();
            }
            catch (Exception ex)
            {
                Database.InsertEvent("EventLogManagement.Stop: " + ex.Message, "wizard", "me", true);
            }
        }

        private static void StartWatchers()
        {
            logQuerys = Database.GetLogQuerys();
            foreach (var logQuery in logQuerys)
            {
                //  Start only "Active" log queries
                if (logQuery.Value.Active && logQuery.Value.ActiveUser)
                {
                    logQuery.Value.LogEvent += OnLogEvent;
                    logQuery.Value.Start();
                }
            }
        }

        private static void StopWatchers()
        {
            foreach (var logQuery in logQuerys)
            {
                logQuery.Value.LogEvent -= OnLogEvent;
                logQuery.Value.Stop();
            }
            logQuerys.Clear();
        }

        private static void OnLogEvent(wiz_Notification.SeverityLevel eLevel, int thresholdId, Dictionary<string, string> details, string xml, string description)
        {
            LogEvent?.Invoke(eLevel, thresholdId, details, xml, description);
        }
    }
}
