using System.Net.NetworkInformation;

namespace DorraLor.Core.Win32
{
    /// <summary>
    /// The connection check of Windows' wininet, done with the framework's network information.
    /// </summary>
    public static class WinInet
    {
        /// <summary>
        /// True when a network interface other than the loopback one is up.
        /// </summary>
        public static bool InternetGetConnectedState()
        {
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback && networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
