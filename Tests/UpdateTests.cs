using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using norlero.View.Full;
using norlero.WizardLibrary;
using Xunit;

namespace norlero.Tests
{
    /// <summary>The update path: the client's check and request, the service's download, against the stand-in provider.</summary>
    public class UpdateTests
    {
        private class Service : service.norleroService
        {
            public void Start() => OnStart(new string[0]);
            public void End() => OnStop();
        }

        private static readonly string requestFile = Path.Combine(KnownFolders.GetPath(KnownFolders.KnownFolder.CommonDownloads), "askWhizz.txt");

        /// <summary>Starts the stand-in with lastversion.txt saying version; returns the provider address.</summary>
        private static string StartProvider(string version, out Process server)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "updates")).FullName;
            File.WriteAllText(Path.Combine(dir, "lastversion.txt"), version + "\n");
            File.WriteAllText(Path.Combine(dir, "askwhizz_" + version + ".exe"), "installer " + version);
            server = LicenceRequestTests.StartSupportServer(Path.Combine(dir, "..", "data.json"), out int port);
            Properties.Settings.Default.Endpoint = $"http://127.0.0.1:{port}/";
            return $"http://127.0.0.1:{port}/updates/";
        }

        [Fact]
        public void CheckForUpdatesOffersANewerVersionAndOnYesAsksTheService()
        {
            string current = ClassUpdate.GetExeVersion();
            string message = null;
            ucDialog.DialogType shown = ucDialog.DialogType.Error;
            ucDialog.ButtonClickEventHandler yes = null;
            Link.DelegateShowMessage show = (text, type, parameters, handler) => { message = text; shown = type; yes = handler; };
            ClassUpdate.OnShowMessage += show;
            Process server = null;
            try
            {
                Properties.Settings.Default["ProviderUrl"] = StartProvider("9.9.9.9", out server);
                ClassUpdate.PerformUpdate(false);
                Assert.Equal(ucDialog.DialogType.YesNo, shown);
                Assert.Contains("9.9.9.9", message);
                Assert.Contains(current, message);

                File.Delete(requestFile);
                yes(DialogResult.Yes, null);
                Assert.True(File.Exists(requestFile));
                server.Kill();

                Properties.Settings.Default["ProviderUrl"] = StartProvider(current, out server);
                ClassUpdate.PerformUpdate(false);
                Assert.Equal(ucDialog.DialogType.Information, shown);
                Assert.Equal(StringResources.update_UpdateUnavailable.Replace("%MY_VERSION%", current), message);
            }
            finally
            {
                ClassUpdate.OnShowMessage -= show;
                File.Delete(requestFile);
                server?.Kill();
            }
        }

        [Fact]
        public void RunningServiceFetchesTheInstallerWhenTheRequestFileIsWritten()
        {
            string installer = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "askwhizz_9.9.9.8.exe");
            File.Delete(requestFile);
            File.Delete(installer);
            service.Properties.Settings.Default["ProviderUrl"] = StartProvider("9.9.9.8", out Process server);
            var conn = new SQLiteConnection(string.Format(Database.K_SQLITECONNECTIONSTRING, Database.SqliteDBName));
            conn.Open();
            var attempts = new SQLiteCommand("SELECT COUNT(*) FROM Events WHERE Message LIKE 'StartProcessAsSystemUser.StartProcessAndBypassUAC: ' || @installer || '%'", conn);
            attempts.Parameters.AddWithValue("@installer", installer);
            long before = (long)attempts.ExecuteScalar();
            var running = new Service();
            running.Start();
            try
            {
                File.WriteAllText(requestFile, "update");
                for (int i = 0; i < 50 && (long)attempts.ExecuteScalar() == before; i++)
                    Thread.Sleep(200);
                Assert.Equal("installer 9.9.9.8", File.ReadAllText(installer));
                Assert.True((long)attempts.ExecuteScalar() > before, "no attempt to start the installer logged");
            }
            finally
            {
                running.End();
                conn.Dispose();
                File.Delete(requestFile);
                File.Delete(installer);
                server.Kill();
            }
        }
    }
}
