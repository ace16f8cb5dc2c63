/*
 * Decides whether the wizard version recorded in the database differs from the one the update
 * provider advertises. If it does, it downloads the matching installer next to the service
 * executable and starts it silently. PerformUpdate checks the network, UpdateAvailable compares
 * the database version with the provider's version file, and Update fetches and launches the
 * installer. When the version file cannot be downloaded, the database version is also returned as
 * the new one, so the two compare equal and nothing is installed.
 */
using System.Windows.Forms;
using System.IO;
using System;
using norlero.WizardLibrary;

namespace norlero.service
{
    /// <summary>
    /// Checks the update provider for a newer version and installs it
    /// </summary>
    public static class ClassUpdate
    {
        /// <summary>
        /// Joined to file names by plain concatenation, so the setting must end with a separator
        /// for those names to follow it.
        /// </summary>
        private static string K_PROVIDER_URL => Properties.Settings.Default.ProviderUrl;
        /// <summary>
        /// Shared by the remote and local installer names; version 2.1 gives askwhizz_2.1.exe.
        /// </summary>
        private static string resourceFileName = "askwhizz_{0}.exe";
        private const int K_DAYS = 3;

        private static string GetDBVersion()
        {
            return Database.GetWizardVersion();
        }

        /// <summary>
        /// Downloads from provider a text file that contains the last wizard version
        /// </summary>
        /// <returns>Last available version</returns>
        private static string GetNewVersion()
        {
            // This is the result when the download fails or the file has no non-blank line, which
            // makes UpdateAvailable report no change.
            string newVersion = GetDBVersion();

            string strWebServerFilename = K_PROVIDER_URL + "lastversion.txt";

            string strLocalFilename = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "versions");
            if (Misc.DownloadRemoteResource(strWebServerFilename, strLocalFilename))
            {
                if (File.Exists(strLocalFilename))
                {
                    // Each non-blank line overwrites the last, so the file's final non-blank line,
                    // trimmed, is the version returned.
                    foreach (string line in File.ReadLines(strLocalFilename))
                    {
                        if (!string.IsNullOrWhiteSpace(line))
                        {
                            newVersion = line.Trim();
                        }
                    }

                    File.Delete(strLocalFilename);
                }
            }

            return newVersion;
        }

        /// <summary>
        /// Compares the last WIZARD version with the DB version
        /// </summary>
        /// <returns>True if both versions are different (lastversion != dbversion)</returns>
        private static bool UpdateAvailable(out string currentVersion, out string newVersion)
        {
            currentVersion = GetDBVersion();
            newVersion = GetNewVersion();

            // Any trimmed, case-insensitive difference counts, older as well as newer; " 2.1 " and
            // "2.1" compare equal.
            return newVersion.Trim().ToUpper() != currentVersion.Trim().ToUpper();
        }

        private static void DeleteInstaller(string version)
        {
            try
            {
                string installerFilePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), string.Format(resourceFileName, version));
                if (File.Exists(installerFilePath))
                {
                    File.Delete(installerFilePath);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown, so RegisterUpdate still tries the second
                // deletion.
                Database.InsertEvent("classUpdate.DeleteInstaller: " + ex.Message, "wizard", "me", true);
            }
        }

        private static void RegisterUpdate(string oldVersion, string newVersion)
        {
            Database.RegisterUpdate(oldVersion, newVersion);
            DeleteInstaller(oldVersion);
            // Both the old and new installers are removed from the executable's directory after
            // the database records the update.
            DeleteInstaller(newVersion);
        }

        /// <summary>
        /// Performs the actual update of WIZARD.
        /// </summary>
        /// <param name="newVersion">New WIZARD version to download and install</param>
        /// <returns>True when update is successful</returns>
        private static bool Update(string newVersion)
        {
            bool updateSuccess = false;

            Database.InsertEvent("ClassUpdate.Update: Started...", "wizard", "me", true);

            try
            {
                if (!string.IsNullOrWhiteSpace(newVersion))
                {
                    string tmpInstaller = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), string.Format(resourceFileName, newVersion));

                    if (Misc.DownloadRemoteResource(K_PROVIDER_URL + string.Format(resourceFileName, newVersion), tmpInstaller))
                    {
                        if (File.Exists(tmpInstaller))
                        {
                            // Switches for an unattended install without message boxes, logging to
                            // install.log.
                            string installArgs = " /SP /VERYSILENT /SUPPRESSMSGBOXES /LOG=install.log";
                            StartProcessAsSystemUser.PROCESS_INFORMATION procInfo;

                            // The success value is whatever StartProcessAndBypassUAC returns; an
                            // exception leaves it false.
                            updateSuccess = StartProcessAsSystemUser.StartProcessAndBypassUAC(tmpInstaller, installArgs, out procInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("ClassUpdate.Update: Error - " + ex.Message, "wizard", "me", true);
            }

            Database.InsertEvent("ClassUpdate.Update: Successfully finished", "wizard", "me", true);
            return updateSuccess;
        }

        /// <summary>
        /// Returns false when the network is unavailable, the versions match, or the installer is
        /// not downloaded or started.
        /// </summary>
        public static bool PerformUpdate()
        {
            bool updated = false;

            if (Connectivity.IsNetworkAvailable())
            {
                string currentVersion = string.Empty;
                string newVersion = string.Empty;

                //Check for Version problems
                if (UpdateAvailable(out currentVersion, out newVersion))
                {
                    updated=Update(newVersion);
                }
            }

            return updated;
        }
    }
}
