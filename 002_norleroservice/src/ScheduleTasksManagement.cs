using System.Collections.Generic;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Service;

namespace norlero.service
{
    public static class ScheduleTasksManagement
    {
        public static void Start()
        {
            Dictionary<int, wiz_ScheduleTask> dcList = Database.GetTasks();

            foreach (var dc in dcList)
            {
                dc.Value.Register();
            }
        }

        public static void Stop()
        {
            Dictionary<int, wiz_ScheduleTask> dcList = Database.GetTasks();

            foreach (var dc in dcList)
            {
                dc.Value.Stop();
            }
        }

        public static void Restart()
        {
            Stop();
            Start();
        }
    }
}
