/*
 * Extension methods that read IPv4 data from a network interface's unicast address collection and
 * skip entries of any other family, such as IPv6. The single-value getters take the first IPv4
 * entry in collection order, so the address and mask they return belong to the same entry. The
 * list getters keep that order. The broadcast and same-subnet helpers pair that first address with
 * its mask and pass both to IPAddressExtensions.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace TaltaVo
{
    static internal class IPInterfacePropertiesExtensions
    {
        public static IPAddress GetIPv4Address(this IPInterfaceProperties ipProperties)
        {
            // Stays IPAddress.None, not null, when the interface has no IPv4 unicast address.
            IPAddress result = IPAddress.None;

            foreach (UnicastIPAddressInformation address in ipProperties.UnicastAddresses)
            {
                if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    result = address.Address;
                    // Stops at the first match, so when an interface has several IPv4 addresses
                    // the later ones are ignored here.
                    break;
                }
            }

            return result;
        }

        public static List<IPAddress> GetIPv4AddressList(this IPInterfaceProperties ipProperties)
        {
            // Returns an empty list, not null, when no IPv4 address exists.
            List<IPAddress> addresses = new List<IPAddress>();
            foreach (UnicastIPAddressInformation address in ipProperties.UnicastAddresses)
            {
                if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    addresses.Add(address.Address);
                }
            }

            return addresses;
        }

        public static IPAddress GetIPv4Subnet(this IPInterfaceProperties ipProperties)
        {
            IPAddress result = IPAddress.None;

            foreach (UnicastIPAddressInformation address in ipProperties.UnicastAddresses)
            {
                if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    // Takes the mask from the same first IPv4 entry that GetIPv4Address picks, so
                    // the two results form a matching pair.
                    result = address.IPv4Mask;
                    break;
                }
            }

            return result;
        }

        public static List<IPAddress> GetIPv4SubnetList(this IPInterfaceProperties ipProperties)
        {
            List<IPAddress> subnetList = new List<IPAddress>();

            foreach (UnicastIPAddressInformation address in ipProperties.UnicastAddresses)
            {
                if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    subnetList.Add(address.IPv4Mask);
                }
            }

            return subnetList;
        }

        public static List<Constants.IpAddressSubnet> GetIPv4AddressSubnetList(this IPInterfaceProperties ipProperties)
        {
            List<Constants.IpAddressSubnet> subnetList = new List<Constants.IpAddressSubnet>();

            foreach (UnicastIPAddressInformation address in ipProperties.UnicastAddresses)
            {
                if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    // Bundling address and mask per entry keeps them matched, rather than relying
                    // on two separate lists sharing the same order.
                    Constants.IpAddressSubnet ipAddSubnet = new Constants.IpAddressSubnet { ipAddress = address.Address, subnetMask = address.IPv4Mask };
                    subnetList.Add(ipAddSubnet);
                }
            }

            return subnetList;
        }

        public static IPAddress GetBroadcastAddress(this IPInterfaceProperties ipProperties)
        {
            // With no IPv4 address, both arguments are IPAddress.None and are passed on unchecked.
            return IPAddressExtensions.GetBroadcastAddress(GetIPv4Address(ipProperties), GetIPv4Subnet(ipProperties));
        }

        public static bool IsInSameSubnet(this IPInterfaceProperties ipProperties, IPAddress address)
        {
            return IPAddressExtensions.IsInSameSubnet(GetIPv4Address(ipProperties), address, GetIPv4Subnet(ipProperties));
        }

        /// <summary>
        /// Same pairing as the IPAddress overload, but the address stays a string and is passed on
        /// as given.
        /// </summary>
        public static bool IsInSameSubnet(this IPInterfaceProperties ipProperties, string address)
        {
            return IPAddressExtensions.IsInSameSubnet(GetIPv4Address(ipProperties), address, GetIPv4Subnet(ipProperties));
        }
    }
}
