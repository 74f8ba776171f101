/*
 * Does IPv4 subnet arithmetic byte by byte: computes a subnet's broadcast address, tests whether
 * two addresses share their network part under a mask, and tests whether an address string is
 * absent from a list.
 */
using System.Net;

namespace TaltaVo
{
    internal static class IPAddressExtensions
    {
        public static IPAddress GetBroadcastAddress(this IPAddress address, IPAddress subnetMask)
        {
            byte[] addressBytes = address.GetAddressBytes();
            byte[] maskBytes = subnetMask.GetAddressBytes();
            if (addressBytes.Length != maskBytes.Length) throw new ArgumentException("Lengths of IP address and subnet mask do not match.");
            byte[] broadcast = new byte[addressBytes.Length];
            for (int i = 0; i < broadcast.Length; i++)
            {
                broadcast[i] = (byte)(addressBytes[i] | (maskBytes[i] ^ 255));
            }
            return new IPAddress(broadcast);
        }

        /// <summary>
        /// Both addresses must have the same network part under the mask.
        /// </summary>
        public static bool IsInSameSubnet(this IPAddress localAddress, IPAddress address, IPAddress subnetMask)
        {
            byte[] localBytes = localAddress.GetAddressBytes();
            byte[] bytes = address.GetAddressBytes();
            byte[] maskBytes = subnetMask.GetAddressBytes();
            // Mixed address families, such as 4 against 16 bytes, give false here instead of
            // throwing.
            if (localBytes.Length != bytes.Length || bytes.Length != maskBytes.Length) return false;
            for (int i = 0; i < bytes.Length; i++)
            {
                if ((localBytes[i] & maskBytes[i]) != (bytes[i] & maskBytes[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// A string that is no IP address is not in the subnet.
        /// </summary>
        public static bool IsInSameSubnet(this IPAddress localAddress, string address, IPAddress subnetMask)
        {
            return IPAddress.TryParse(address, out IPAddress? other) && IsInSameSubnet(localAddress, other, subnetMask);
        }

        /// <summary>
        /// True when no listed address equals the given one.
        /// </summary>
        public static bool IsIpAvailable(this List<IPAddress> ips, string address)
        {
            // An unparsable string counts as available, since the failed TryParse makes the
            // negation true.
            return !(IPAddress.TryParse(address, out IPAddress? ip) && ips.Contains(ip));
        }
    }
}
