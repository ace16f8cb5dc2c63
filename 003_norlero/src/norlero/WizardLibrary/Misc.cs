using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Web;

namespace norlero.WizardLibrary
{
    public static class Misc
    {
        /// <summary>
        /// The folder of the running program, with its trailing separator.
        /// </summary>
        public static string GetApplicationBasePath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The MAC address of the first network interface that has one, else the machine name.
        /// </summary>
        public static string GetDeviceUniqueID()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = nic.GetPhysicalAddress().ToString();
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && !string.IsNullOrEmpty(mac))
                    return mac;
            }
            return Environment.MachineName;
        }

        public static string GetEnvironmentUsername()
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }

        /// <summary>
        /// Seconds since the system started.
        /// </summary>
        public static int GetUptime()
        {
            return (int)(Stopwatch.GetTimestamp() / Stopwatch.Frequency);
        }

        public static string GetAssemblyVersion(string path)
        {
            return AssemblyName.GetAssemblyName(path).Version.ToString();
        }

        /// <summary>
        /// Downloads url to localFile; false, and the failure logged, when it cannot.
        /// </summary>
        public static bool DownloadRemoteResource(string url, string localFile)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Proxy = Database.GetProxyFromSettings() ?? WebRequest.DefaultWebProxy;
                    client.DownloadFile(url, localFile);
                }
                return File.Exists(localFile);
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Misc.DownloadRemoteResource: " + url + ": " + ex.Message, "wizard", "me", true);
                return false;
            }
        }

        public static string HtmlEncode(string text)
        {
            return HttpUtility.HtmlEncode(text);
        }

        /// <summary>
        /// Writes every http(s) address in text as [url](url), a form that survives HtmlEncode.
        /// </summary>
        public static string ConvertUrlsToLinks(string text)
        {
            return text == null ? null : Regex.Replace(text, @"https?://[^\s<>""]+", m => "[" + m.Value + "](" + m.Value + ")");
        }

        public static bool IsRunningInAdministratorMode()
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Misc.IsRunningInAdministratorMode: " + ex.Message, "wizard", "me", true);
                return false;
            }
        }

        /// <summary>
        /// Starts fileName from workingDirectory; false, and the failure logged, when it cannot.
        /// </summary>
        public static bool StartProcess(string workingDirectory, string fileName, string arguments)
        {
            try
            {
                Process.Start(new ProcessStartInfo(Path.Combine(workingDirectory, fileName), arguments) { WorkingDirectory = workingDirectory, UseShellExecute = true });
                return true;
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Misc.StartProcess: " + fileName + ": " + ex.Message, "wizard", "me", true);
                return false;
            }
        }

        /// <summary>
        /// The path with the user's profile folder written as ~.
        /// </summary>
        public static string ReplaceSpecialFolder(string path)
        {
            string profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            return !string.IsNullOrEmpty(profile) && path.StartsWith(profile, StringComparison.OrdinalIgnoreCase) ? "~" + path.Substring(profile.Length) : path;
        }

        /// <summary>
        /// A long path cut to its root, an ellipsis and its last two folders.
        /// </summary>
        public static string GetShortPath(string path)
        {
            string[] parts = path.TrimEnd('\\', '/').Split('\\', '/');
            return parts.Length <= 4 ? path : string.Join(Path.DirectorySeparatorChar.ToString(), parts[0], "...", parts[parts.Length - 2], parts[parts.Length - 1]) + Path.DirectorySeparatorChar;
        }
    }
}
