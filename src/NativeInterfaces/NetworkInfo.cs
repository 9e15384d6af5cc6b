/*
 * Collects every unicast address on all network interfaces, whatever their state, as strings.
 * Entries containing a colon, which is how IPv6 addresses print, are dropped, leaving IPv4 dotted
 * forms.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

public class NetworkInfo
{
    public static List<String> NetworkInterfacesGet()
    {
        List<string> ipList = new List<string>();
        var nics = NetworkInterface.GetAllNetworkInterfaces();
        foreach (var nic in nics)
        {
            var addrs = nic.GetIPProperties().UnicastAddresses;
            foreach (var ip in addrs)
            {
                String addStr = ip.Address.ToString();
                if (addStr.Contains(":") == false)
                ipList.Add(addStr);
            }
        }
        return ipList;
    }
}
