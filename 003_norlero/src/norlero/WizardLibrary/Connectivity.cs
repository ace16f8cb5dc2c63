/*
 * Reports whether any network interface is up, using the .NET network-information API.
 */
using System.Net.NetworkInformation;

namespace norlero.WizardLibrary
{
    public static class Connectivity
    {
        public static bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
