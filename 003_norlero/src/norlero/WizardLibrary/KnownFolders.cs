using System;
using System.IO;

namespace norlero.WizardLibrary
{
    public static class KnownFolders
    {
        public enum KnownFolder { Downloads, CommonDownloads }

        /// <summary>
        /// The folder, created when it is not there yet: Downloads under the user's profile,
        /// CommonDownloads under the folder shared by all users.
        /// </summary>
        public static string GetPath(KnownFolder folder)
        {
            string root = Environment.GetFolderPath(folder == KnownFolder.Downloads ? Environment.SpecialFolder.UserProfile : Environment.SpecialFolder.CommonApplicationData);
            return Directory.CreateDirectory(Path.Combine(root, "Downloads")).FullName;
        }
    }
}
