using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Management;
using System.Web;
using System.Windows.Forms;

namespace norlero.WizardLibrary
{
    public enum IconSize { ExtraLarge = 48 }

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
        /// Makes every bare www. address an absolute http:// link; the text stays readable in a
        /// label and survives HtmlEncode.
        /// </summary>
        public static string ConvertUrlsToLinks(string text)
        {
            return text == null ? null : Regex.Replace(text, @"(?<![/\w.])www\.[^\s<>""]+", m => "http://" + m.Value);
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

        public static void ShowDialog_Error(string title, string message)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool ShowDialog_YesNo(string title, string message)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// A balloon from a tray icon of its own, with the given icon or the program's.
        /// </summary>
        public static void ShowNotificationBalloon(string title, string text, Icon icon)
        {
            var notifyIcon = new NotifyIcon { Icon = icon ?? SystemIcons.Application, Visible = true };
            notifyIcon.BalloonTipClosed += (s, e) => notifyIcon.Dispose();
            notifyIcon.ShowBalloonTip(5000, title, text, ToolTipIcon.Info);
        }

        public static Bitmap GetFileIconAsBitmap(string fileName, IconSize size)
        {
            Icon icon = SystemIcons.WinLogo;
            try
            {
                icon = Icon.ExtractAssociatedIcon(fileName);
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Misc.GetFileIconAsBitmap: " + ex.Message, "wizard", "me", true);
            }
            return new Bitmap(icon.ToBitmap(), (int)size, (int)size);
        }

        /// <summary>
        /// The properties of each product of the class (AntiVirusProduct, FirewallProduct) that the
        /// Windows security center knows; empty when it cannot be asked.
        /// </summary>
        public static List<Dictionary<string, string>> GetSecurityProductInfo(string productClass)
        {
            var products = new List<Dictionary<string, string>>();
            try
            {
                using (var searcher = new ManagementObjectSearcher(@"root\SecurityCenter2", "SELECT * FROM " + productClass))
                {
                    foreach (ManagementBaseObject product in searcher.Get())
                    {
                        var properties = new Dictionary<string, string>();
                        foreach (PropertyData property in product.Properties)
                            properties[property.Name] = Convert.ToString(property.Value);
                        products.Add(properties);
                    }
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Misc.GetSecurityProductInfo: " + ex.Message, "wizard", "me", true);
            }
            return products;
        }

        /// <summary>
        /// Creates (startup true) or removes the shortcut lnkName to execName in the user's Startup
        /// folder; true when the folder then is as asked.
        /// </summary>
        public static bool PutInUserStartUp(bool startup, string lnkName, string description, string execName)
        {
            string lnkPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), lnkName);
            try
            {
                if (!startup)
                {
                    File.Delete(lnkPath);
                    return true;
                }
                Type shellType = Type.GetTypeFromProgID("WScript.Shell", true);
                object shell = Activator.CreateInstance(shellType);
                var shortcut = (IWshRuntimeLibrary.IWshShortcut)shellType.InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { lnkPath });
                shortcut.TargetPath = execName;
                shortcut.Description = description;
                shortcut.Save();
                return true;
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Misc.PutInUserStartUp: " + ex.Message, "wizard", "me", true);
                return false;
            }
        }

        /// <summary>
        /// Starts fileName as another user; false, and the failure logged, when it cannot.
        /// </summary>
        public static bool StartProcessAs(string userName, string domain, string password, string fileName, string arguments)
        {
            try
            {
                var securePassword = new System.Security.SecureString();
                foreach (char c in password) securePassword.AppendChar(c);
                Process.Start(new ProcessStartInfo(fileName, arguments) { UserName = userName, Domain = domain, Password = securePassword, UseShellExecute = false });
                return true;
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Misc.StartProcessAs: " + fileName + ": " + ex.Message, "wizard", "me", true);
                return false;
            }
        }
    }
}
