using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using norlero.service;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Scripts;
using norlero.WizardLibrary.Service;
using Xunit;

namespace norlero.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void ProcessStartAndStopAreSavedAndSentToTheServer()
        {
            string dataFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Process server = LicenceRequestTests.StartSupportServer(dataFile, out int port);
            Properties.Settings.Default.Endpoint = $"http://127.0.0.1:{port}/";
            Database.CleanUserInfo();
            Database.SaveThreshold(new wiz_Threshold { Id = 901, Type = wiz_ThresholdType.process, Name = "sleep", Definition = "sleep", Active = true, ActiveUser = true, Notify = true });
            WizardLibraryTests.ShellAsPowerShell();
            foreach (int id in new[] { 911, 912 })
            {
                new wiz_Script { Id = id, Name = "script " + id, Script = "echo ran " + id, Syntax = wiz_Script.ScriptSyntax.ssPowerShell, Active = true }.Save();
                Database.SaveScriptThresholdRelation(901, id);
            }
            SystemEvents.Start();
            ProcessesManagement.Start();
            try
            {
                Process.Start("sleep", "2").WaitForExit();
                JToken[] sent = new JToken[0];
                for (int i = 0; i < 50 && sent.Length < 2; i++)
                {
                    Thread.Sleep(200);
                    sent = JObject.Parse(File.ReadAllText(dataFile))["notifications"].Select(n => n["notification"]).Where(n => (int)n["thresholdId"] == 901).ToArray();
                }
                Assert.Equal(new[] { "start", "stop" }, sent.Select(n => (string)n["sCategory"]));
                wiz_Notification stop = Database.GetNotification((int)sent[1]["id"]);
                Assert.Equal("stop", stop.Category);
                Assert.Equal("ran 911\n\nran 912\n", stop.Details["Script execution result"]);
            }
            finally
            {
                wiz_ScriptIntegration.DeleteScript(911);
                wiz_ScriptIntegration.DeleteScript(912);
                ProcessesManagement.Stop();
                SystemEvents.Stop();
                Database.DeleteThresholds(wiz_ThresholdType.process);
                server.Kill();
            }
        }
    }
}
