/*
 * Resolves host names to IP addresses through DNS. IsDomainAddr treats any non-empty string that
 * does not parse as an IP literal as a name that needs resolving. The two lookup methods call
 * Dns.GetHostEntry and return null on socket or argument errors instead of throwing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace TalnoLia
{
    /// <summary>
    /// Address 관련 유틸입니다.
    /// </summary>
    public class Address
    {
        public static bool IsDomainAddr(string addr)
        {
            IPAddress ip;
            return !string.IsNullOrEmpty(addr) && !IPAddress.TryParse(addr, out ip);
        }

        public static IPAddress GetAddrFromDomain(string addr, bool ipv6 = false)
        {
            try
            {
                var host = Dns.GetHostEntry(addr);
                // Picks the first IPv4 address by default, or the first IPv6 address when ipv6 is
                // true. Returns null if the host has no address of that family.
                IPAddress ip = host.AddressList.FirstOrDefault(v => v.AddressFamily == (!ipv6 ? AddressFamily.InterNetwork : AddressFamily.InterNetworkV6));
                return ip;
            }
            catch (SocketException)
            {
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public static IPAddress GetFirstAddrFromDomain(string addr)
        {
            try
            {
                var host = Dns.GetHostEntry(addr);
                // Takes the first address of any family, in the order DNS returned them. Returns
                // null if the list is empty.
                IPAddress ip = host.AddressList.FirstOrDefault();
                return ip;
            }
            catch (SocketException)
            {
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
