using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace sdk_desktop_csharp
{
    class DalmerioPlatform
    {
        private string filename;
        private string pin;

        public async void makeLicenseRequest(string licenseKey, string package, string pin)
        {

            this.pin = pin;
            using (var httpClient = new HttpClient())
            {
                var url = Properties.Settings.Default.PortalUrl + "api/platform";
                var formContent = new FormUrlEncodedContent(new[]
                    {
                new KeyValuePair<string, string>("platform", "desktop"),
                new KeyValuePair<string, string>("sdk_version", "0.0.1"),
                new KeyValuePair<string, string>("license_key", licenseKey),
                new KeyValuePair<string, string>("package", package),
                new KeyValuePair<string, string>("device_brand", Environment.MachineName),
                new KeyValuePair<string, string>("device_model", "Microsoft Windows"),
                new KeyValuePair<string, string>("device_version", Environment.OSVersion.ToString()),
                });
                using (var response = await httpClient.PostAsync(url, formContent).ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        Console.WriteLine("validation ok");
                        startRemoteAccess();
                    }
                    else
                    {
                        Console.WriteLine("Error validating license");
                        Environment.Exit(-1);
                    }
                }
            }
        }
        
        private void startRemoteAccess()
        {
            WebClient wc = new WebClient();
            var url = new Uri(Properties.Settings.Default.PortalUrl + "rel/DalmerioRemoteSupport.exe");
            filename = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DalmerioRemoteSupport.exe"); 
            if (System.IO.File.Exists(filename))
            {
                System.IO.File.Delete(filename);
            }
            wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            wc.DownloadFileAsync(url, filename);
 
        }
        private void wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            Console.WriteLine("Starting remote access module... ");
            if (e.Error == null)
            {
                try
                {
                    System.Diagnostics.Process.Start(filename, "-pin \"" + (pin ?? string.Empty).Replace("\"", "\\\"") + "\"");
                    Environment.Exit(1);


                }
                catch (Exception)
                {
                    Console.WriteLine("Unable to run remote access.");
                    Environment.Exit(-4);
                }
            }
            else
            {
                Console.WriteLine("Unable to download remote access module.");
                Environment.Exit(-3);
            }
        }
    }
}
