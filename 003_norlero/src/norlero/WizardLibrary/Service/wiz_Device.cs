/*
 * Plain data holder for a client device: owner ids, uptime, hardware identity and operating system
 * details, plus an enum of OS kinds.
 */
namespace norlero.WizardLibrary.Service
{
    public class wiz_Device
    {
        public int iClientId;
        public int iUserId;

        public int UpTime;
        //hardware wiz_Device id
        public string sDeviceId = string.Empty;
        //hardware wiz_Device name
        public string sDeviceName = string.Empty;
        //OS id
        public int iOSId = 1;
        //OS name
        public string sOSName = string.Empty;
        public string sPlatform = string.Empty;
        //OS version
        public string sVersion = string.Empty;
        public string sServicePack = string.Empty;


        public wiz_Device()
        {
        }

        /// <summary>
        /// Values start at 1 with windows, the same value iOSId defaults to.
        /// </summary>
        public enum DeviceOS
        {
            windows = 1,
            Android=2,
            MacOS=3,
            iOS=4
        }
    }
}
