/*
 * Drives a Windows Performance Logs and Alerts data collector set named after the threshold. Start
 * loads the XML definition, or the inverse XML when the version asks for it and one exists. It
 * then validates and commits that XML under Name and starts the set. Stop looks the set up by Name
 * and stops it if it is running, and Delete removes it only when it is stopped. Failures are
 * written through Database.InsertEvent instead of being thrown. The start, stop and delete calls
 * each run on a task, and the caller waits at most K_WAITING_TIME for it.
 */
using System;
using PlaLibrary;
using System.Threading.Tasks;

 
namespace norlero.WizardLibrary.Service
{
    /// <summary>
    /// data collector watcher
    /// </summary>
    public class wiz_Collector : wiz_Threshold
    {
        /// <summary>
        /// Milliseconds that Start, Stop and Delete wait for their task; after that the method
        /// returns while the task may still be running.
        /// </summary>
        const int K_WAITING_TIME = 5000;
        private bool disposed;

        /// <summary>
        /// Marks the threshold as a performance-counter type in the Normal version; all other
        /// fields keep their field defaults.
        /// </summary>
        public wiz_Collector()
        {
            Type = wiz_ThresholdType.performanceCounter;
            Version = wiz_ThresholdVersion.Normal;
        }

        /// <summary>
        /// Copies the stored fields of a generic threshold, Notify included, and forces the type to
        /// performanceCounter whatever the source type was.
        /// </summary>
        public wiz_Collector(wiz_Threshold threshold)
        {
            Active = threshold.Active;
            ActiveUser = threshold.ActiveUser;
            Definition = threshold.Definition;
            Id = threshold.Id;
            Inverse = threshold.Inverse;
            Name = threshold.Name;
            Type = wiz_ThresholdType.performanceCounter;
            Version = threshold.Version;
            Notify = threshold.Notify;
        }

        /// <summary>
        /// run the performance collection
        /// </summary>
        public void Start()
        {
            // All four conditions must hold; otherwise the else branch logs "Empty data collector
            // set definition", even when the cause is an inactive flag or a blank name.
            if (Active && ActiveUser && !string.IsNullOrWhiteSpace(Name) && !string.IsNullOrWhiteSpace(Definition))
            {
                try
                {
                    var dataCollectorSet = new DataCollectorSet();
                    // Inverse uses the inverse XML when it is non-empty and falls back to
                    // Definition; Normal and any other version use Definition.
                    switch(Version)
                    {
                        case wiz_ThresholdVersion.Normal:
                            dataCollectorSet.SetXml(Definition);
                            break;
                        case wiz_ThresholdVersion.Inverse:
                            if (!string.IsNullOrEmpty(Inverse))
                            {
                                dataCollectorSet.SetXml(Inverse);
                            }
                            else
                                dataCollectorSet.SetXml(Definition);
                            break;
                        default:
                            dataCollectorSet.SetXml(Definition);
                            break;
                    }
                    

                    //validate and commit
                    try
                    {
                        // Validate-only runs first so a malformed definition throws before
                        // anything is written; then the set is created or modified under Name. A
                        // failure here is logged, and execution still goes on to start the set.
                        dataCollectorSet.Commit(Name, null, CommitMode.plaValidateOnly);
                        dataCollectorSet.Commit(Name, null, CommitMode.plaCreateOrModify);
                    }
                    catch (Exception ex)
                    {
                        Database.InsertEvent(
                            "wiz_Collector.Start.dataCollectorSet.Commit(Name, null, CommitMode.plaCreateOrModify): "
                            + ex.Message, "wizard", "me", true);
                    }

                    // If the task faults within the wait, Wait throws and the outer catch logs it;
                    // if it is still running after 5 seconds, Start returns without knowing the
                    // outcome.
                    Task.Factory.StartNew(() =>
                    {
                        dataCollectorSet.start(true);
                    }).Wait(K_WAITING_TIME);
    
                }
                catch (Exception ex)
                {
                    Database.InsertEvent("wiz_Collector.Start: " + ex.Message, "wizard", "me", true);
                }
            }
            else
            {
                Database.InsertEvent("wiz_Collector.Start: Empty data collector set definition", "wizard", "me", true);
            }
        }

        /// <summary>
        /// Runs once. With disposing true it stops the set before the base class clears the fields,
        /// so Name is still set when Stop queries by it. The committed set is not deleted here.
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

        /// <summary>
        /// stop the collector
        /// </summary>
        public void Stop()
        {
            try
            {
                var dataCollectorSet = new DataCollectorSet();
                dataCollectorSet.Query(Name, null);

                // Only a running set is stopped; in any other status Stop does nothing beyond the
                // query.
                if (dataCollectorSet!=null && dataCollectorSet.Status == DataCollectorSetStatus.plaRunning)
                {
                    Task.Factory.StartNew(() =>
                    {
                        dataCollectorSet.Stop(true);
                    }).Wait(K_WAITING_TIME);
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent(string.Format("wiz_Collector.Stop: {0}",ex.Message), "wizard", "me", true);
            }
        }

        /// <summary>
        /// delete the data collector set
        /// </summary>
        public void Delete()
        {
            try
            {
                var dataCollectorSet = new DataCollectorSet();
                dataCollectorSet.Query(Name, null);

                if (dataCollectorSet != null)
                {
                    // Only a stopped set is deleted, with its collectors cleared first; a running
                    // set is left untouched, so Stop must come before Delete.
                    switch (dataCollectorSet.Status)
                    {
                        case DataCollectorSetStatus.plaStopped:
                            Task.Factory.StartNew(() =>
                            {
                                dataCollectorSet.DataCollectors.Clear();
                                dataCollectorSet.Delete();
                            }).Wait(K_WAITING_TIME);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent(string.Format("wiz_Collector.Delete: {0}", ex.Message), "wizard", "me", true);
               
            }
        }
    }
}
