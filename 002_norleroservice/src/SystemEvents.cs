/*
 * Turns network availability, event log and process monitor events into stored notifications.
 * Start attaches static handlers and Stop detaches them, and each handler calls ReportEvent with a
 * fixed type and category. ReportEvent takes the event record id from the XML and builds a
 * wiz_Notification around the source data collector. It then runs the scripts linked to its
 * threshold and waits for them, saves the notification, forwards it to the agent through Link, and
 * flips the collector between normal and inverse thresholds on a background task. Event log events
 * are first matched to a collector by counter name and dropped if that collector produced a
 * notification within the last five seconds.
 */
using System;
using System.Net.NetworkInformation;
using norlero.WizardLibrary;
using Microsoft.Win32;
using norlero.WizardLibrary.Service;
using norlero.WizardLibrary.Scripts;
using System.Collections.Generic;
using System.Xml;
using System.Threading.Tasks;

namespace norlero.service
{
    /// <summary>
    /// Any trap and logs are to be captured by this service
    /// </summary>
    public static class SystemEvents
    {
        #region methods
        /// <summary>
        /// Starts network availability, Event Logs and process monitoring
        /// </summary>
        public static void Start()
        {
            // Start Network Changes monitoring
            NetworkChange.NetworkAvailabilityChanged += SystemEvents_NetworkAvailabilityChanged;

            // Start monitoring Event Logs
            EventLogManagement.LogEvent += EventLogMonitor_LogEvent;

            // Start internal script monitoring
            ProcessesManagement.ProcessStart += ProcessMonitor_Start;
            // Each Start adds one more subscription per event, so calling it twice without Stop
            // makes every event report twice.
            ProcessesManagement.ProcessStop += ProcessMonitor_Stop;
            ProcessesManagement.ProcessNumberChanged += ProcessesManagement_ProcessNumberChanged;
        }

        private static void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {

        }

        /// <summary>
        /// Stops network availability, Event Logs and process monitoring
        /// </summary>
        public static void Stop()
        {
            // Stop Network Changes monitoring
            NetworkChange.NetworkAvailabilityChanged -= SystemEvents_NetworkAvailabilityChanged;

            // Stop monitoring Event Logs
            EventLogManagement.LogEvent -= EventLogMonitor_LogEvent;

            // Stop internal script monitoring
            ProcessesManagement.ProcessStart -= ProcessMonitor_Start;
            // Removes one subscription per handler, pairing with exactly one earlier Start.
            ProcessesManagement.ProcessStop -= ProcessMonitor_Stop;
            ProcessesManagement.ProcessNumberChanged -= ProcessesManagement_ProcessNumberChanged;
        }
        #endregion methods

        /// <summary>
        /// Executes all scripts related with the notification
        /// </summary>
        /// <param name="notification">Notification object</param>
        public static void ExecuteScriptsAsync(wiz_Notification notification) {

            // The work runs on a pool task, but the caller blocks on Wait, so the scripts finish
            // and their output is in the notification before ReportEvent saves it. An exception
            // inside is rethrown by Wait as an AggregateException, which ReportEvent's catch logs.
            Task t = Task.Factory.StartNew(
                () =>
                {
                    ExecuteScripts(notification);
                }
            );
            t.Wait();
        }
        private static void ExecuteScripts(wiz_Notification notification)
        {
            if (notification != null)
            {
                // A script linked to both the threshold and the source threshold appears twice in
                // the list and runs twice.
                foreach (int scriptId in GetScriptsToExecute(notification))
                {
                    // Scripts are loaded, executed and disposed one after another, not in
                    // parallel.
                    using (wiz_Script script = new wiz_Script())
                    {
                        script.Load(scriptId);
                        // Only scripts whose Execute returns true add output; the others leave the
                        // notification unchanged.
                        if (script.Execute())
                        {
                            // Appends a newline, the script name, then its output on a following
                            // line.
                            notification.Description += string.Format("\n{0} \n {1}", script.Name, script.Output);
                            notification.Details.TryGetValue("Script execution result", out string previous);
                            // Outputs accumulate under one key: after outputs A and B the value is
                            // A, a newline, then B. Details must not be null here.
                            notification.Details["Script execution result"] = previous == null ? script.Output : previous + "\n" + script.Output;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds all scripts to execute, given a specific notification object.
        /// The way this functions occurs is the following:
        /// 1. Given a notification object, the expressions are retrieved from the Thresholds table
        /// 2. Given the list of thresholds, the scripts are retrived from the Scripts_by_Thresholds. For one threshold we may have multiple scripts.
        /// </summary>
        /// <param name="notification">Notification object</param>
        /// <returns>List of scripts to execute</returns>
        private static List<int> GetScriptsToExecute(wiz_Notification notification)
        {
            List<int> scripts = new List<int>();

            if (notification != null)
            {
                // Scripts of the notification's own threshold come first in the list.
                scripts = Database.GetScriptsByThresholdId(notification.ThresholdId);

                // The threshold is read only to check its version and is disposed right after.
                using(wiz_Threshold threshold = Database.GetThreshold(notification.ThresholdId))
                {
                    // Inverse threshold
                    if (threshold.Version == wiz_ThresholdVersion.Inverse && notification.SourceThresholdId > 0)
                    {
                        // For an inverse threshold with a positive source id, scripts linked to
                        // the source threshold are added after the direct ones; ReportEvent sets
                        // that source to the data collector's id.
                        scripts.AddRange(Database.GetScriptsByThresholdId(notification.SourceThresholdId));
                    }
                }
            }

            return scripts;
        }

        /// <summary>
        /// Returns the target performance counter name inside the EventLogs XML of the notification
        /// </summary>
        /// <param name="xmlNotification">The EventLogs XML document</param>
        /// <returns>The performance counter name</returns>
        private static string GetCounterNameFromNotification(XmlDocument xmlNotification)
        {
            // Stays empty when the element path is absent or reading fails.
            string counterName = string.Empty;
            try
            {
                XmlElement root = xmlNotification.DocumentElement;

                if (root.ChildNodes.Count > 0)
                {
                    // Walks the root's children to UserData, then AlertFired, then CounterName,
                    // comparing names exactly, prefix included.
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name.Equals("UserData"))
                        {
                            foreach (XmlNode xnAlert in node.ChildNodes)
                            {
                                if (xnAlert.Name.Equals("AlertFired"))
                                {
                                    foreach (XmlNode xnAlertFired in xnAlert.ChildNodes)
                                    {
                                        if (xnAlertFired.Name.Equals("CounterName"))
                                        {
                                            // The texts of all matching CounterName elements are
                                            // concatenated with nothing between them.
                                            counterName += xnAlertFired.InnerText;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A blank input gives a document with no DocumentElement, so a null reference
                // lands here and the result stays empty.
                Database.InsertEvent("GetCounterNameFromNotification: " + ex.Message, "wizard", "me", true);
            }

            return counterName;
        }

        /// <summary>
        /// Gets the triggering counter name from the XML configuration of the Performance Counter
        /// </summary>
        /// <param name="xmlPerformanceCounterDefinition">The Performance Counter XML configuration</param>
        /// <returns>The Performance Counter name</returns>
        private static List<string> GetCounterNamesFromPerformanceCounter(XmlDocument xmlPerformanceCounterDefinition)
        {
            List<string> counterNameList = new List<string>();

            try
            {
                XmlElement root = xmlPerformanceCounterDefinition.DocumentElement;

                if (root.ChildNodes.Count > 0)
                {
                    // Loop on performance counter xml nodes
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        // Only the first AlertDataCollector child of the root is read; the break
                        // after its children ends the outer loop.
                        if (node.Name.Equals("AlertDataCollector"))
                        {
                            foreach (XmlNode xnAlertDataCollector in node.ChildNodes)
                            {
                                // Get Alert sub-node content
                                if (xnAlertDataCollector.Name.Contains("Alert")
                                    || xnAlertDataCollector.Name.Contains("AlertDisplayName"))
                                {
                                    counterNameList.Add(xnAlertDataCollector.InnerText);
                                }
                            }

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as a missing root are logged, and the entries collected so far are
                // returned.
                Database.InsertEvent("GetCounterNamesFromPerformanceCounter: " + ex.Message, "wizard", "me", true);
            }

            return counterNameList;
        }

        /// <summary>
        /// Gets the Performance Counter triggering event ID in the wiz database so we can
        /// relate counter triggers and event logs
        /// </summary>
        /// <param name="notificationXml">WIN_LOG xml content</param>
        /// <returns>The performance counter ID associated with the notification. Zero when no id was found</returns>
        private static int GetRelatedCounterId(string notificationXml)
        {
            // Zero means no related collector: blank XML, no counter name, no collectors, or no
            // match.
            int counterId = 0;
            if (!string.IsNullOrWhiteSpace(notificationXml))
            {
                string notificationCounterName = GetCounterNameFromNotification(GetXmlDocument(notificationXml));
                if (!string.IsNullOrWhiteSpace(notificationCounterName))
                {
                    try
                    {
                        Dictionary<int, wiz_Collector> performanceCounters = Database.GetDataCollectors();
                        List<string> performanceCounterCounterNames;

                        if (performanceCounters.Count > 0)
                        {
                            // The first collector with a matching entry wins; later ones are not
                            // examined.
                            foreach (wiz_Threshold performanceCounter in performanceCounters.Values)
                            {
                                // LoadXml runs here, outside the helper's try, so a malformed
                                // definition throws to the catch below and ends the search over
                                // the remaining collectors.
                                performanceCounterCounterNames = GetCounterNamesFromPerformanceCounter(GetXmlDocument(performanceCounter.Definition));
                                
                                if (GetCounterId(ref counterId, notificationCounterName, performanceCounter, performanceCounterCounterNames))
                                {
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Database.InsertEvent("GetRelatedCounterId: " + ex.Message, "wizard", "me", true);
                    }
                }
            }

            return counterId;
        }

        /// <summary>
        /// Substring match: an entry "CPU&gt;90" contains the notification name "CPU", so that
        /// collector's id is written to counterId, which is left untouched when nothing matches.
        /// </summary>
        private static bool GetCounterId(ref int counterId, string notificationCounterName, wiz_Threshold performanceCounter, List<string> performanceCounterCounterNames)
        {
            bool found = false;

            foreach (string counterName in performanceCounterCounterNames)
            {
                if (counterName.Contains(notificationCounterName))
                {
                    counterId = performanceCounter.Id;
                    found = true;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// Converts xml text content into an xml object
        /// </summary>
        /// <param name="xmlContent">The xml string</param>
        /// <returns>The xml object from the xml text</returns>
        private static XmlDocument GetXmlDocument(string xmlContent)
        {
            XmlDocument xmlResult = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities referenced
            // by the XML.
            xmlResult.XmlResolver = null;

            // Blank content yields a document with no DocumentElement; each caller's access to the
            // root then fails inside its own try block.
            if (!string.IsNullOrWhiteSpace(xmlContent))
            {
                xmlResult.LoadXml(xmlContent);
            }

            return xmlResult;
        }

        private static int GetEventRecordIdFromXml(string sXml)
        {
            // Stays zero for blank XML, no System/EventRecordID element, or text Convert.ToInt32
            // rejects as non-numeric or outside the int range.
            int eventRecordId = 0;
            if (!string.IsNullOrWhiteSpace(sXml))
            {
                try
                {
                    XmlDocument xmlEvent = GetXmlDocument(sXml);

                    XmlElement root = xmlEvent.DocumentElement;

                    if (root.ChildNodes.Count > 0)
                    {
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            // Get System node
                            if (node.Name.Equals("System"))
                            {
                                foreach (XmlNode xnSystem in node.ChildNodes)
                                {
                                    if (xnSystem.Name.Equals("EventRecordID"))
                                    {
                                        eventRecordId = Convert.ToInt32(xnSystem.InnerText);
                                        // The break leaves only the inner loop; the outer loop
                                        // continues, so a later System element could overwrite the
                                        // value.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Database.InsertEvent("GetEventRecordIdFromXml: " + ex.Message, "wizard", "me", true);
                }
            }

            return eventRecordId;
        }

        #region event reporters
        /// <summary>
        /// Reports an event to the WIZARD master service
        /// </summary>
        /// <param name="sType">Event type - relates with the monitor that gets the event (ex:counter, event,...)</param>
        /// <param name="sCategory">Category of the event (ex:performance counter name)</param>
        /// <param name="dicDetails">Details of the event (ex (Performance Counter):InstanceName, Value;(EventLog):LogName, Timecreated xmlNode)</param>
        /// <param name="sXml">Complementary xml string (ex.: EventLog xml containing all event data)</param>
        /// <param name="sDescription">Notification description/message content</param>
        public static void ReportEvent(
            string sType,
            string sCategory,
            wiz_Notification.SeverityLevel eLevel,
            int iThresholdId,
            int sourceCounterId,
            Dictionary<string, string> dicDetails,
            string sXml,
            string sDescription
        )
        {
            // Zero when sXml is blank, as for network availability and session events.
            int eventRecordId = GetEventRecordIdFromXml(sXml);
            // The callers shown pass zero here, except event log events, which pass the collector
            // matched by counter name.
            wiz_Collector counter = Database.GetDataCollector(sourceCounterId);

            try
            {
                string user = Misc.GetEnvironmentUsername();
                // The initializer reads Version, Id and Notify from counter, so it needs a
                // non-null collector; any exception in this block is logged and nothing is saved
                // or sent.
                using (wiz_Notification notification = new wiz_Notification()
                {
                    ThresholdId = iThresholdId,
                    ThresholdVersion = counter.Version,
                    Category = sCategory,
                    Type = sType,
                    Details = dicDetails,
                    Time = DateTime.Now,
                    Severity = eLevel,
                    xml = sXml,
                    User = user,
                    Description = sDescription,
                    EventRecordId = eventRecordId,
                    SourceThresholdId = counter.Id,
                    UpTime = Misc.GetUptime(),
                    Notify = counter.Notify,
                })
                {

                    // Execute related scripts before notifying the agent and storing in db
                    ExecuteScriptsAsync(notification);

                    // Save-it
                    long id = Database.SaveNotification(notification);
                    // Notifying the agent and toggling the threshold only follow a save that
                    // returned a positive id.
                    if (id > 0)
                    {
                        // Get the notification saved
                        notification.Id = id;

                        // Notify the agent
                        Link.Request_RegisterNotification(notification);

                        // Toggle counter (normal <-> inverse)
                        if (counter != null && counter.Id > 0)
                        {
                            // The toggle runs on another task that is not awaited, stopping the
                            // collector, switching its stored threshold version and restarting it.
                            PerformanceCounterManagement.ToggleCounterAsync(counter);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("ReportEvent: " + ex.Message, "wizard", "me", true);
            }
        }
        #endregion

        #region event handlers
        private static void ProcessMonitor_Stop(wiz_Notification.SeverityLevel eLevel, int thresholdId, Dictionary<string, string> details, string xml, string description)
        {
            // Process events share the type "process" and are told apart by the categories start,
            // stop and number; no collector is linked, so zero is passed as the source.
            ReportEvent("process", "stop", eLevel, thresholdId, 0,
                details, xml, description);
        }

        private static void ProcessMonitor_Start(wiz_Notification.SeverityLevel eLevel, int thresholdId, Dictionary<string, string> details, string xml, string description)
        {
            ReportEvent("process", "start", eLevel, thresholdId, 0,
                details, xml, description);
        }

        private static void ProcessesManagement_ProcessNumberChanged(wiz_Notification.SeverityLevel eLevel, int thresholdId, Dictionary<string, string> details, string xml, string description)
        {
            ReportEvent("process", "number", eLevel, thresholdId, 0,
                details, xml, description);
        }

        /// <summary>
        /// SNMP traps follow the same pattern; the network and disk handlers below also pass zero
        /// as the threshold id.
        /// </summary>
        private static void TrapMonitor_TrapEvent(wiz_Notification.SeverityLevel eLevel, int thresholdId, Dictionary<string, string> details, string xml, string description)
        {
            ReportEvent("snmp", "trap", eLevel, thresholdId, 0,
                details, xml, description);
        }

        private static void EventLogMonitor_LogEvent(wiz_Notification.SeverityLevel eLevel, int thresholdId, Dictionary<string, string> details, string xml, string description)
        {
            // Zero when the event XML names no counter that matches a collector.
            int relatedCounterId = GetRelatedCounterId(xml);

            // Throttle per source: with the last notification at t, an event at t+3s fails the
            // test because t+5s is not earlier than now, so it is dropped; one at t+6s is
            // reported.
            if (Database.LastNotificationTimeFromSourceThresholdId(relatedCounterId).AddSeconds(5) < DateTime.Now){
                ReportEvent("winlog", "events", eLevel, thresholdId, relatedCounterId,
                    details, xml, description);
            }
        }

        private static void NetworkMonitor_NotConnected(wiz_Notification.SeverityLevel eLevel, int id, Dictionary<string, string> details, string xml, string description)
        {
            ReportEvent("network", "not connected", eLevel, 0, 0,
                details, xml, description);
        }

        private static void NetworkMonitor_LowSpeed(wiz_Notification.SeverityLevel eLevel, Dictionary<string, string> details, string xml, string description)
        {
            ReportEvent("network", "low speed", eLevel, 0, 0,
                details, xml, description);
        }

        private static void DisksMonitor_LowSpace(wiz_Notification.SeverityLevel eLevel, Dictionary<string, string> details, string xml, string description)
        {
            ReportEvent("disk", "low space", eLevel, 0, 0,
                details, xml, description);
        }

        private static void SystemEvents_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            Dictionary<string, string> parameters = new Dictionary<string,string>();
            // IsAvailable is recorded as the text True or False.
            parameters.Add("Available", e.IsAvailable.ToString());

            // No XML is passed, so the event record id is zero.
            ReportEvent("network", "availability", wiz_Notification.SeverityLevel.Warning,
                0, 0, parameters, string.Empty, "NetworkAvailabilityChanged " + e.IsAvailable.ToString());
        }
        #endregion
    }
}
