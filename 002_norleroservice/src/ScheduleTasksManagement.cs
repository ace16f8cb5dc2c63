/*
 * Registers or stops every scheduled task returned by Database.GetTasks. Each method loads the
 * list anew, so Restart stops one freshly loaded set and registers another rather than reusing
 * objects.
 */
using System.Collections.Generic;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Service;

namespace norlero.service
{
    public static class ScheduleTasksManagement
    {
        public static void Start()
        {
            Dictionary<int, wiz_ScheduleTask> tasks = Database.GetTasks();

            foreach (var task in tasks)
            {
                task.Value.Register();
            }
        }

        public static void Stop()
        {
            Dictionary<int, wiz_ScheduleTask> tasks = Database.GetTasks();

            foreach (var task in tasks)
            {
                task.Value.Stop();
            }
        }

        public static void Restart()
        {
            Stop();
            Start();
        }
    }
}
