using System;
using System.Threading.Tasks;

namespace sdk_desktop_csharp
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args == null || args.Length < 2 )
            {
                Console.WriteLine("Please set the correct number of parameters.");
                Console.WriteLine("Usage: dalmerio_platform -pin *PIN*");
                Environment.Exit(-5);
            }
            DalmerioPlatform platform = new DalmerioPlatform();
            try
            {
                Console.WriteLine("Initializing SDK...");
                Task.Run(() =>
                {
                    platform.makeLicenseRequest("YOUR_LICENSE_KEY", "org.example.helper", args[1]);
                });
                Console.ReadLine();
            }
           catch (Exception ex )
            {
                Console.WriteLine(ex.Message);
                Environment.Exit(-1);
            }
        }
    }
}
