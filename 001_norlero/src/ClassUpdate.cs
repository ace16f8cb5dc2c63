/*
 * Checks whether a newer release is published and starts installing it. PerformUpdate first tests
 * the network, then UpdateAvailable compares the running executable's version with the one read
 * from a text file downloaded from the provider URL. Results are shown through OnShowMessage
 * unless the call is automatic. A Yes answer in the dialog reaches NotifyServiceToUpdate, which
 * appends a request line to a file in the common downloads folder. Update downloads the installer
 * named by resourceFileName and runs it silently, and RegisterUpdate stores the outcome and
 * deletes the installer files for both version strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Versioning;
using System.Windows.Forms;
using static norlero.View.Full.ucDialog;
using norlero.WizardLibrary;
using NativeMethods = norlero.WizardLibrary.NativeMethods;

namespace norlero
{
    public static class ClassUpdate
    {

        #region | CONSTANTS |
        internal static string K_PROVIDER_URL => Properties.Settings.Default.ProviderUrl;
        /// <summary>
        /// Minimum number of days between update checks, used by IsTimeToCheckUpdate.
        /// </summary>
        internal const int K_DAYS = 3;
        #endregion

        /// <summary>
        /// Every message in this class goes through this event; with no subscriber, the messages
        /// are silently dropped.
        /// </summary>
        public static event Link.DelegateShowMessage OnShowMessage;

        #region | PUBLIC FUNCTIONS |


        

        /// <summary>
        /// Get program's current version.
        /// </summary>
        /// <returns></returns>
        public static string GetExeVersion()
        {
            return Misc.GetAssemblyVersion(Application.ExecutablePath);
        }

        /// <summary>
        /// Get current release version from the database.
        /// </summary>
        /// <returns></returns>
        public static string GetDBVersion()
        {
            return Database.GetWizardVersion();
        }
        public static bool UpdateAvailable(out string currentVersion, out string newVersion)
        {
            currentVersion = GetExeVersion();
            newVersion = GetNewVersion();
            
            // The comparison ignores case and surrounding whitespace, and any difference counts as
            // an update, not only a higher number. Because GetNewVersion falls back to the
            // executable's own version, a failed download yields false.
            return (newVersion.Trim().ToUpper() != currentVersion.Trim().ToUpper());

        }

        public static bool IsTimeToCheckUpdate()
        {
            DateTime lastUpdate = Database.GetDateTimeFromLastUpdate();
            // With K_DAYS = 3, a last update at noon on day 1 makes this true only after noon on
            // day 4.
            return lastUpdate.AddDays(K_DAYS) < DateTime.Now;
        }

        public static bool PerformUpdate(bool automatic)
        {
            bool result = false;

            //
            // Check Internet network is available. 
            // Internet conection is required to perform download and installation of new version.
            if (Connectivity.IsNetworkAvailable())
            {
                string oldVersion = string.Empty;
                string newVersion = string.Empty;

                //
                // Check if a new version is available.
                if (UpdateAvailable(out oldVersion, out newVersion))
                {
                    //
                    // Prepare an answer to user, to approve or not update to new version.
                    String updateMessage = StringResources.update_UpdateAvailable.Replace("%MY_VERSION%", oldVersion);
                    updateMessage = updateMessage.Replace("%NEW_VERSION%", newVersion);

                    if (!automatic)
                    {
                        // The dialog passes the user's answer to NotifyServiceToUpdate as its
                        // callback. In automatic mode no dialog is shown, so nothing further
                        // happens here.
                        OnShowMessage?.Invoke(updateMessage, View.Full.ucDialog.DialogType.YesNo, null, NotifyServiceToUpdate);
                    }
                }//new version is available
                else
                {
                    //
                    // Prepare a message to user, inform there is no new version.
                    if (!automatic)
                    {
                        // When there is no update, newVersion matches the current version apart
                        // from case and whitespace, so both placeholders show the same number.
                        String noUpdateMessage = StringResources.update_UpdateUnavailable.Replace("%MY_VERSION%", oldVersion);
                        noUpdateMessage = noUpdateMessage.Replace("%NEW_VERSION%", newVersion);
                        OnShowMessage?.Invoke(noUpdateMessage, View.Full.ucDialog.DialogType.Information, null, null);
                    }
                }//No update is available
            }
            else
            {
                //
                // Inform user that network is not available
                if (!automatic)
                    OnShowMessage?.Invoke(StringResources.geral_NetworkUnavailable, View.Full.ucDialog.DialogType.Information, null, null);
            }
            return result;

        }

        /// <summary>
        /// Create a text file into wizard user folder to monitor by norlero.svc service. 
        /// </summary>
        public static void NotifyServiceToUpdate(DialogResult e, Object[] parameters)
        {
            // Only a Yes answer writes the request; every other dialog result is ignored.
            if (e == DialogResult.Yes)
            {
                //
                // Create file into user folder
                // service monitors this file and shuts down program to perform the update opperation.
                string requestFile = System.IO.Path.Combine(KnownFolders.GetPath(KnownFolders.KnownFolder.CommonDownloads), "askWhizz.txt");

                try
                {
                    // The second argument opens the file in append mode, so repeated requests add
                    // lines instead of replacing the file. Each line holds the local time and the
                    // active console session id.
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(requestFile, true))
                    {
                        file.WriteLine(DateTime.Now.ToString() + " | SessionID=" + NativeMethods.Kernel32.WTSGetActiveConsoleSessionId());
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Failures such as a locked file are logged to the database rather than
                    // thrown, so the dialog callback does not raise.
                    Database.InsertEvent("Link.NotifyServiceToUpdate: " + ex.Message, "wizard", "me", true);
                }
            }

        }

        #endregion

        #region | PRIVATE FUNCTIONS |

        /// <summary>
        /// Get the latest version number published on the update server.
        /// </summary>
        /// <returns></returns>
        private static string GetNewVersion()
        {
            // Starting from the executable's version means that a failed download, a missing file
            // or a file with only empty lines all make UpdateAvailable report no update.
            string result = GetExeVersion();

            //
            // Check if remote file exists
            string downloadPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + System.IO.Path.DirectorySeparatorChar + @"versions";
            // The file name is appended directly, so K_PROVIDER_URL has to end with a path
            // separator.
            string remotefile = K_PROVIDER_URL+"lastversion.txt";

            // downloadPath names a file called "versions" next to the executable, and that file
            // receives the downloaded text.
            if (Misc.DownloadRemoteResource(remotefile, downloadPath))
            {
                if (System.IO.File.Exists(downloadPath))
                {
                    var lines = System.IO.File.ReadLines(downloadPath);
                    // The last non-empty line wins. For example, lines "1.0", "" and "1.1" give
                    // "1.1".
                    foreach (var lineText in lines)
                    {
                        if (!string.IsNullOrEmpty(lineText))
                        {
                            result = lineText.Trim();
                        }
                    }

                    // The downloaded file is removed after reading, so the next check reads only a
                    // fresh download.
                    System.IO.File.Delete(downloadPath);
                }
            }


            return result;
        }

        /// <summary>
        /// Download and run the new installer.
        /// </summary>
        private static void Update(object sender, DoWorkEventArgs e )
        {
            try
            {
                // Expects a List<object> with the version at index 0 and the automatic flag at
                // index 1. Any other shape throws inside the try and is only logged.
                var parameters = e.Argument as List<object>;
                string version = parameters[0].ToString();
                bool automatic = Convert.ToBoolean(parameters[1]);

                //
                // Check the new installer version
                if (!String.IsNullOrEmpty(version))
                {
                    // For version "2.1" this gives askwhizz_2.1.exe beside the executable. The
                    // same name is used for the remote file and by DeleteInstaller.
                    string filePath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + System.IO.Path.DirectorySeparatorChar + String.Format(resourceFileName, version);

                    if (Misc.DownloadRemoteResource(K_PROVIDER_URL + String.Format(resourceFileName, version), filePath))
                    {
                        if (System.IO.File.Exists(filePath))
                        {
                            // Switches passed to the installer so it runs silently without message
                            // boxes and writes install.log.
                            string argument = " /SP /VERYSILENT /SUPPRESSMSGBOXES /LOG=install.log";

                            // Without administrator rights, the installer is started under
                            // credentials stored in the database, and the password is decrypted
                            // just before use.
                            if (Misc.IsRunningInAdministratorMode())
                            {
                                Misc.StartProcess("", filePath, argument);
                            }
                            else
                            {
                                string userName = string.Empty;
                                string domain = string.Empty;
                                string password = string.Empty;

                                Database.GetAdministratorSettings(out userName, out domain, out password);
                                Misc.StartProcessAs(userName, domain, Security.Decrypt(password), filePath, argument);
                            }
                        }
                    }
                    else
                    {
                        if (!automatic)
                            OnShowMessage?.Invoke(StringResources.update_UpdateErrorWhileDownload, DialogType.Information, null, null);
                        // The failure is recorded with "0" as the old version. In RegisterUpdate,
                        // "0" suppresses the completion message.
                        RegisterUpdate("0;" + version, Database.K_UPDATED_FAIL, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Perform error log to wizard database
                Database.InsertEvent("classUpdate.Update: " + ex.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// Records the update in the database first, then deletes the installers named after both
        /// strings; files that are absent are skipped.
        /// </summary>
        public static void RegisterUpdate(string oldVersion, string newVersion, bool showMessage)
        {
            Database.RegisterUpdate(oldVersion, newVersion);
            DeleteInstaller(oldVersion);
            DeleteInstaller(newVersion);

            // The message appears only when requested and when the old version is not the "0"
            // marker written after a failed download.
            if (showMessage && !String.Equals(oldVersion, "0"))
            {
                string message = StringResources.update_Completed.Replace("%FROM_VERSION%", oldVersion);
                message = message.Replace("%TO_VERSION%", newVersion);

                OnShowMessage?.Invoke(message, View.Full.ucDialog.DialogType.Information, null, null);
            }
        }

        private static void DeleteInstaller(string version)
        {
            try
            {
                // Builds the same name pattern as Update. Delete errors are logged rather than
                // thrown, so RegisterUpdate always reaches its message step.
                string filePath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + System.IO.Path.DirectorySeparatorChar + String.Format(resourceFileName, version);

                if (System.IO.File.Exists(filePath))
                    System.IO.File.Delete(filePath);
            }
            catch (Exception ex)
            {
                Database.InsertEvent("classUpdate.DeleteInstaller: " + ex.Message, "wizard", "me", true);
            }
        }
        #endregion

        #region | PRIVATE PROPERTIES |

        /// <summary>
        /// {0} is filled with the version string both for the download URL and for the local file
        /// path.
        /// </summary>
        private static string resourceFileName = "askwhizz_{0}.exe";
        #endregion

    }
}
