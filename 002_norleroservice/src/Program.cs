using System.ServiceProcess;

namespace norlero.service
{
    /// <summary>
    /// The Service Base entry point.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the Service Base
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new norleroService() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
