/*
 * Returns the physical address of the first network interface that is up and not loopback, as hex
 * digits with no separators, or "" when no interface qualifies.
 */
using System.Net.NetworkInformation;

namespace ReadData
{
    public class HardwareHelper
    {
        //第一个已启用、非回环网卡的物理地址
        public string GetMacAddress()
        {
            foreach (NetworkInterface Nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (Nic.OperationalStatus == OperationalStatus.Up && Nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    return Nic.GetPhysicalAddress().ToString();
                }
            }
            return "";
        }
    }
}
