/*
 * Registers the threshold's XML as a Windows Task Scheduler task in the root folder, named by
 * Name. Register validates the XML, deletes any task with that name through Stop, then registers
 * the new definition only when Active, so an inactive threshold ends up with no task. Errors are
 * logged through Database.InsertEvent, not thrown, and Dispose also deletes the task.
 */
using System;
using Microsoft.Win32.TaskScheduler;


namespace norlero.WizardLibrary.Service
{
    /// <summary>
    /// schedule task watcher
    /// </summary>
    public class wiz_ScheduleTask : wiz_Threshold
    {
        [NonSerializedAttribute()]
        private bool disposed;

        /// <summary>
        /// wizard schedule task watcher
        /// </summary>
        public wiz_ScheduleTask()
        {
            Type = wiz_ThresholdType.task;
            Version = wiz_ThresholdVersion.Normal;
        }


        /// <summary>
        /// Copies the base fields except Notify and forces the type to task.
        /// </summary>
        public wiz_ScheduleTask(wiz_Threshold threshold)
        {
            Active = threshold.Active;
            ActiveUser = threshold.ActiveUser;
            Definition = threshold.Definition;
            Id = threshold.Id;
            Inverse = threshold.Inverse;
            Name = threshold.Name;
            Type = wiz_ThresholdType.task;
            Version = threshold.Version;
        }


        /// <summary>
        /// Deletes the registered task through Stop before the base class clears Name.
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

        public void Register()
        {
            try
            {
                using (var ts = new TaskService())
                {
                    var td = ts.NewTask();
                    td.XmlText = Definition;
                    // Validate(false) reports an invalid definition by returning false; the full
                    // definition text is then logged and no task is changed.
                    if (td.Validate(false))
                    {
                        Stop();
                        if (Active)
                        {
                            ts.RootFolder.RegisterTaskDefinition(Name, td);
                        }

                    }
                    else
                    {
                        Database.InsertEvent("wiz_ScheduleTask.Register: not a valid task definition! " + Definition, "wizard", "me", true);
                    }
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("wiz_ScheduleTask.Register: " + ex.Message, "wizard", "me", true);
            }
        }

        public void Stop()
        {
            try
            {
                using (var ts = new TaskService())
                {
                    // false means a missing task is not an error, so Stop before any registration
                    // does nothing.
                    ts.RootFolder.DeleteTask(Name, false);
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("wiz_ScheduleTask.Stop: " + ex.Message, "wizard", "me", true);
            }
        }

    }
}
