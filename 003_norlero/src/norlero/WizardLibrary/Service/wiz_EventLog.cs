/*
 * Watches a Windows event log for records that match an XPath query and passes each one to
 * subscribers of LogEvent. Name is the log name and Definition is the query. Before enabling an
 * EventLogWatcher, Start reads backwards to bookmark the newest existing match, so only records
 * written after it are delivered. Each record is turned into a severity, the threshold Id, a small
 * details dictionary, the record XML and its formatted text. Stop and Dispose disable, unhook and
 * dispose the watcher.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;

namespace norlero.WizardLibrary.Service
{
    /// <summary>
    /// event log watcher
    /// </summary>
    public class wiz_EventLog : wiz_Threshold
    {
        /// <summary>
        /// The live watcher created by Start; null before Start and after Stop.
        /// </summary>
        private EventLogWatcher watcher;


        [System.NonSerializedAttribute()]
        private bool disposed;

        /// <summary>
        /// New Event
        /// </summary>
        /// <param name="Severity"></param>
        /// <param name="iThresholdId"></param>
        /// <param name="dicDetails"></param>
        /// <param name="xml"></param>
        /// <param name="sText"></param>
        public delegate void ServiceEventHandler(
            wiz_Notification.SeverityLevel Severity,
            int iThresholdId,
            Dictionary<string, string> dicDetails,
            string xml,
            string sText);
        /// <summary>
        /// Raised once per matching record from the watcher's callback, not on the thread that
        /// called Start.
        /// </summary>
        public event ServiceEventHandler LogEvent;

        /// <summary>
        /// wizard event log watcher
        /// </summary>
        public wiz_EventLog()
        {
            Type = wiz_ThresholdType.logQuery;
            Version = wiz_ThresholdVersion.Normal;

        }


        /// <summary>
        /// Copies a generic threshold's fields and forces the type to logQuery; Notify is not
        /// copied.
        /// </summary>
        public wiz_EventLog(wiz_Threshold threshold)
        {
            Active = threshold.Active;
            ActiveUser = threshold.ActiveUser;
            Definition = threshold.Definition;
            Id = threshold.Id;
            Inverse = threshold.Inverse;
            Name = threshold.Name;
            Type = wiz_ThresholdType.logQuery;
            Version = threshold.Version;
        }

        /// <summary>
        /// Start the watcher
        /// </summary>
        public void Start()
        {
            // With a blank query, Start does nothing and logs nothing.
            if (!String.IsNullOrWhiteSpace(Definition))
            {
                var log = string.Format("{0}", Name);
                var pathType = PathType.LogName;
                var eventLogQuery = new EventLogQuery(log,pathType, Definition);
                try
                {
                    // The bookmark is the newest existing match, and false tells the watcher not
                    // to read existing records; with no match yet, the watcher starts without a
                    // bookmark.
                    EventBookmark bookmark = GetBookmark(log, pathType);
                    watcher = bookmark == null ? 
                        new EventLogWatcher(eventLogQuery) : new EventLogWatcher(eventLogQuery, bookmark, false);
                    watcher.EventRecordWritten += EventLogEventRead; ;
                    watcher.Enabled = true;
                }
                catch(Exception ex)
                {
                    // Failures building or enabling the watcher, such as a bad query or a missing
                    // log, are logged with the name and query; Start itself does not throw.
                    Database.InsertEvent(
                        string.Format(
                        "wiz_EventLog.Start: Error starting watcher: {0} \r\nError message:\t{1} \r\nQuery:\t{2}", 
                        Name, ex.Message,Definition), "wizard", "me", true);
                }
            }
        }

        /// <summary>
        /// Event occurred
        /// </summary>
        private void EventLogEventRead(object sender, EventRecordWrittenEventArgs e)
        {
            // A null record, which the watcher delivers along with an error, is ignored.
            if (e.EventRecord!=null)
            {
                // One record is handled at a time, so handling cannot overlap; the watcher keeps
                // its place in the log. The finally block lets the next one in even if a handler throws.
                System.Threading.Monitor.Enter(this);
                try
                {

                    //fire the event
                    if (LogEvent != null)
                    {
                        // TimeCreated.Value expects the record to carry a creation time; it is
                        // formatted as yyyy-MM-dd HH:mm:ss.
                        var details = new Dictionary<string, string>{
                            { "Log name", e.EventRecord.LogName},
                            {"Source", e.EventRecord.ProviderName},
                            {"Time created", e.EventRecord.TimeCreated.Value.ToString("yyyy-MM-dd HH:mm:ss")}
                        };
                        // The record Level is cast straight to SeverityLevel: 1 Critical, 2 Error,
                        // 3 Warning, 4 Informational, 5 Verbose; level 0 has no named member.
                        LogEvent(
                            (wiz_Notification.SeverityLevel)e.EventRecord.Level,
                            Id, 
                            details,
                            e.EventRecord.ToXml(),
                            e.EventRecord.FormatDescription());
                    }
                }
                finally { System.Threading.Monitor.Exit(this); }
            }
            
        }

        /// <summary>
        /// Reads the same query in reverse so the first record returned is the newest match, and
        /// returns its bookmark, or null when nothing matches.
        /// </summary>
        private EventBookmark GetBookmark(string log, PathType pathType)
        {
            using (var reader = new EventLogReader(new EventLogQuery(log, pathType, Definition) { ReverseDirection = true }))
            using (EventRecord eventdetail = reader.ReadEvent())
            {
                return eventdetail == null ? null : eventdetail.Bookmark;
            }
        }
        /// <summary>
        /// stop the watcher
        /// </summary>
        public void Stop()
        {
            // Does nothing when no watcher exists, so it may be called repeatedly or before Start.
            if (watcher!=null)
            {
                watcher.Enabled = false;
                watcher.EventRecordWritten -= EventLogEventRead;
                watcher.Dispose();
                watcher = null;
            }

        }


        /// <summary>
        /// Runs once; with disposing true it stops the watcher before the base class clears the
        /// fields.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    Stop();
                }

                disposed = true;
                base.Dispose(disposing);
            }

        }
    }

}
