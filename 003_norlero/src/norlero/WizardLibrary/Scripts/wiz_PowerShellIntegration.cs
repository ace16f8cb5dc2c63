/*
 * Writes the script text to a temporary file and runs it with powershell -File, with no profile
 * and the execution policy bypassed. Standard output is captured into script.Output. The result is
 * true only when the host exits within the timeout with code 0. A timed-out run is killed and
 * counts as failed.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace norlero.WizardLibrary.Scripts
{
    /// <summary>
    /// Runs a PowerShell script with the powershell host on the PATH.
    /// </summary>
    public static class wiz_PowerShellIntegration
    {
        public static Boolean Execute(wiz_Script script)
        {
            Boolean executed = false;
            try
            {
                String scriptFilePath = wiz_ScriptIntegration.CreateTmpFilePath(script.Syntax);
                File.WriteAllText(scriptFilePath, script.Script);
                using (var terminal = new Process())
                {
                    terminal.StartInfo.FileName = "powershell";
                    terminal.StartInfo.Arguments = "-NoProfile -ExecutionPolicy Bypass -File \"" + scriptFilePath + "\"";
                    terminal.StartInfo.UseShellExecute = false;
                    terminal.StartInfo.RedirectStandardOutput = true;
                    terminal.StartInfo.CreateNoWindow = true;
                    terminal.Start();
                    // Standard output is read asynchronously before waiting, so a script that
                    // fills the output pipe cannot stall until the timeout.
                    var output = terminal.StandardOutput.ReadToEndAsync();
                    // Timeout is in milliseconds; zero or a negative value falls back to
                    // K_DEFAULT_TIMEOUT.
                    terminal.WaitForExit((script.Timeout > 0) ? script.Timeout : wiz_ScriptIntegration.K_DEFAULT_TIMEOUT);
                    if (terminal.HasExited) { executed = (terminal.ExitCode == 0); } else { terminal.Kill(); }
                    // Result waits for the read to end, which the host's exit or kill brings
                    // about.
                    script.Output = output.Result;
                }
                File.Delete(scriptFilePath);
            }
            catch (Exception e)
            {
                // Failures are logged and give false. Cleanup is skipped when the failure comes
                // before the delete.
                Database.InsertEvent("wiz_PowerShellIntegration.Execute: " + e.Message, "wizard");
            }
            return executed;
        }
    }
}
