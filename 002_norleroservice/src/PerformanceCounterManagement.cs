using System.Collections.Generic;
using norlero.WizardLibrary;
using System;
using norlero.WizardLibrary.Service;
using System.Threading.Tasks;

namespace norlero.service
{
    public static class PerformanceCounterManagement
    {
        /// <summary>
        /// Loads the list of performance counters stored in the wiz database.
        /// Said counters are activated and collected according to their configuration.
        /// </summary>
        public static void Start()
        {
            Dictionary<int, wiz_Collector> dcList = Database.GetDataCollectors();

            foreach (var dc in dcList)
            {
                //  Start only "Active" data collectors
                if (dc.Value.Active)
                {
                    dc.Value.Start();
                }
            }
        }

        /// <summary>
        /// Stops the monitors of the list of performance counters and then deletes
        /// each of them.
        /// </summary>
        public static void Stop()
        {
            Dictionary<int, wiz_Collector> dcList = Database.GetDataCollectors();
            
            foreach (var dc in dcList)
            {
                dc.Value.Stop();
            }

            foreach (var dc in dcList)
            {
                dc.Value.Delete();
            }
        }

        /// <summary>
        /// Restart all monitors - All monitors are reset by stopping and starting them again.
        /// </summary>
        public static void Restart()
        {
            Dictionary<int, wiz_Collector> dcList = Database.GetDataCollectors();

            foreach (var dc in dcList)
            {
                dc.Value.Stop();

                //  Start only "Active" data collectors
                if (dc.Value.Active)
                {
                    dc.Value.Start();
                }
            }
        }

        public static void ToggleCounterAsync(wiz_Collector sourceCounter)
        {
            Task.Factory.StartNew(
                () =>
                {
                    ToggleCounter(sourceCounter);
                }
            );
        }

        /// <summary>
        /// Stops a given monitor and starts it so it is able to 
        /// re-count and toggle from normal to inverse threshold.
        /// </summary>
        /// <param name="sourceCounter">The monitor instance</param>
        public static void ToggleCounter(wiz_Collector sourceCounter)
        {
            if(sourceCounter!=null)
            {
                switch(sourceCounter.Version)
                {
                    case wiz_ThresholdVersion.Normal:
                        if(!string.IsNullOrWhiteSpace(sourceCounter.Inverse.Trim()))
                        {
                            sourceCounter.Stop();

                            if (Database.SetThresholdVersion(sourceCounter.Id, wiz_ThresholdVersion.Inverse))
                            {
                                sourceCounter.Version = wiz_ThresholdVersion.Inverse;
                            }

                            sourceCounter.Start();
                        }
                        break;
                    case wiz_ThresholdVersion.Inverse:
                        sourceCounter.Stop();

                        if (Database.SetThresholdVersion(sourceCounter.Id, wiz_ThresholdVersion.Normal))
                        {
                            sourceCounter.Version = wiz_ThresholdVersion.Normal;
                        }

                        sourceCounter.Start();
                        break;
                }
            }
        }
    }
}
