using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace norlero.Tests
{
    public class LicenceRequestTests
    {
        internal static string RepoRoot()
        {
            var dir = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "norlero.slnx"))) dir = dir.Parent;
            return dir.FullName;
        }

        /// <summary>Starts the stand-in support server on a free loopback port; its data file is dataFile.</summary>
        internal static Process StartSupportServer(string dataFile, out int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(RepoRoot(), "stubs", "support_server.py")}\" {port} \"{dataFile}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            return server;
        }

        [Fact]
        public void RequestReachesThePortalWithKeyAndPackageInTheirFieldsAndIsRefused()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string bin = Path.Combine(RepoRoot(), "bin");
            File.Copy(Path.Combine(bin, "sdk_desktop_csharp.exe"), Path.Combine(dir, "sdk_desktop_csharp.exe"));
            Process server = StartSupportServer(Path.Combine(dir, "data.json"), out int port);
            try
            {
                File.WriteAllText(Path.Combine(dir, "sdk_desktop_csharp.exe.config"),
                    File.ReadAllText(Path.Combine(bin, "sdk_desktop_csharp.exe.config")).Replace("https://support-portal.example/", $"http://127.0.0.1:{port}/"));
                var client = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(dir, "sdk_desktop_csharp.exe")}\" -pin 1234") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
                string output = client.StandardOutput.ReadToEnd();
                client.WaitForExit();

                Assert.Contains("Error validating license", output);
                Assert.Equal(255, client.ExitCode);
                JToken request = JObject.Parse(File.ReadAllText(Path.Combine(dir, "data.json")))["licence_requests"][0];
                Assert.Equal("YOUR_LICENSE_KEY", (string)request["license_key"]);
                Assert.Equal("org.example.helper", (string)request["package"]);
            }
            finally
            {
                server.Kill();
            }
        }
    }
}
