/*
 * Extension methods that post-process a collected list of Is1Station objects in place. They derive
 * EthernetProtocol from the protocol name, blank the AS address of serial stations, link redundant
 * pairs both ways, number stations so that a pair shares one index, flag duplicate IP addresses
 * and gather all addresses as IPAddress values. Several steps read what others write: the
 * duplicate checks, AS blanking and address gathering read EthernetProtocol, and SetIndices
 * dereferences the partner link that SetRedundantIs1Station sets, so those setters need to run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace TaltaVo;

/// <summary>
/// Is1Stations List extensions
/// </summary>
internal static class Is1StationsListExtensions
{
    public static bool CheckSameIp(this List<Is1Station> is1Stations, string iPAddress)
    {
        return is1Stations.Exists(x => x.IpAddrSb == iPAddress)
            || is1Stations.Exists(x => x.IpAddrAs == iPAddress);
    }

    /// <summary>
    /// Flags each station whose SB or AS address also appears, on either side, at a different
    /// station object; ReferenceEquals keeps a station from matching itself. Apart from the
    /// PROFINET case below, flags are only raised here and never cleared.
    /// </summary>
    public static void CheckSameIp(this List<Is1Station> is1Stations)
    {
        // This needs to be run once the full is1Stations have been collected

        is1Stations.ForEach(is1Station =>
        {
            #region IPAddress

            // Same IPAddress Check - SB side
            if (is1Stations.Exists(x => x.IpAddrSb == is1Station.IpAddrSb && !ReferenceEquals(x, is1Station)))
            {
                is1Station.SameIpSb = true;
            }

            // An SB address that equals another station's AS address counts as a clash too.
            if (is1Stations.Exists(x => x.IpAddrAs == is1Station.IpAddrSb && !ReferenceEquals(x, is1Station)))
            {
                is1Station.SameIpSb = true;
            }

            // Same IPAddress Check - AS side
            if (is1Station.EthernetProtocol && is1Stations.Exists(x => x.IpAddrSb == is1Station.IpAddrAs && !ReferenceEquals(x, is1Station)))
            {
                is1Station.SameIpAs = true;
            }

            // AS addresses are checked only for Ethernet stations, since SetIpAs blanks the AS
            // address of all others.
            if (is1Station.EthernetProtocol && is1Stations.Exists(x => x.IpAddrAs == is1Station.IpAddrAs && !ReferenceEquals(x, is1Station)))
            {
                // special case for 0.0.0.0 for Profinet

                if (is1Station.Protocol == "PROFINET" && is1Station.IpAddrAs == "0.0.0.0")
                {
                    is1Station.SameIpAs = false;
                    return;
                }

                is1Station.SameIpAs = true;
            }

            #endregion

            return;
        });
    }

    /// <summary>
    /// Set Redundant Pairs
    /// </summary>
    public static void SetRedundantIs1Station(this List<Is1Station> is1Stations)
    {
        // A pair is linked from whichever member comes first in the list; because both links are
        // set at once, the partner, when reached, takes the bottom branch and only has IsRedundant
        // confirmed.
        is1Stations.ForEach(is1Station =>
        {
            if (is1Station.RedundantIs1Station == null)
            {
                if (is1Station.IsRedundant)
                {
                    // The partner is the first station whose CPU serial number equals this
                    // station's RedundantSerialNumber; with no match the station is left unlinked
                    // and no longer counts as redundant.
                    var other = is1Stations.Find(x => x.CpuSerialNumber == is1Station.RedundantSerialNumber);
                    if (other != null)
                    {
                        is1Station.RedundantIs1Station = other;
                        other.RedundantIs1Station = is1Station;
                    }
                    else
                    {
                        // this removes stations that have flipped. When a station retrieves RemoteRedundancy information it always returns data. However, If that station state
                        // has switched from IsRedundant that information is not removed
                        is1Station.RedundantIs1Station = null;
                        is1Station.IsRedundant = false;
                    }
                    return;
                }

                is1Station.RedundantIs1Station = null;
                return;
            }

            // A station that already has a partner link is marked redundant, whatever its flag
            // said.
            is1Station.IsRedundant = true;
            return;
        });

        return;
    }

    /// <summary>
    /// Set IPAddress Subnet List
    /// </summary>
    /// <param name="is1Stations"></param>
    /// <param name="ips"></param>
    public static void SetIpAdressSubnetList(this List<Is1Station> is1Stations, List<Constants.IpAddressSubnet> ips)
    {
        is1Stations.ForEach(is1Station =>
        {
            is1Station.IPAddressSubnetList = ips;

            return;
        });
    }

    /// <summary>
    /// Set Indices
    /// </summary>
    public static void SetIndices(this List<Is1Station> is1Stations)
    {
        // offset counts the stations so far whose index was pulled down to their partner's earlier
        // position, so later stations close the gap and indices stay consecutive. Example with [A,
        // B, C] where A and B are partners: A gets min(0,1)=0; B gets min(1,0)=0, which differs
        // from 1, so offset becomes 1; C gets 2-1=1. Result: A=0, B=0, C=1.
        int offset = 0;
        is1Stations.ForEach(is1Station =>
        {
            if (is1Station.IsRedundant)
            {
                is1Station.Index = Math.Min(is1Stations.IndexOf(is1Station), is1Stations.IndexOf(is1Station.RedundantIs1Station!));
            }
            else
            {
                is1Station.Index = is1Stations.IndexOf(is1Station);
            }

            // handle the index offset issue when some stations are flipped due to redundancy switchover
            is1Station.Index = is1Station.Index - offset;

            if (is1Station.Index != is1Stations.IndexOf(is1Station) - offset)
            {
                offset++;
            }

            return;
        });
    }

    /// <summary>
    /// Marks PROFINET, Modbus TCP and EtherNet/IP stations as Ethernet; any other protocol string,
    /// including one with different casing, counts as serial.
    /// </summary>
    public static void SetEthernetProtocol(this List<Is1Station> is1Stations)
    {
        is1Stations.ForEach(is1Station =>
        {
            switch (is1Station.Protocol)
            {
                case "PROFINET":
                case "Modbus TCP":
                case "EtherNet/IP":
                    is1Station.EthernetProtocol = true;
                    break;
                default:
                    is1Station.EthernetProtocol = false;
                    break;
            }
            return;
        });
    }

    /// <summary>
    /// Set IPAddress AS to string.Empty for serial stations
    /// </summary>
    /// <param name="is1Stations"></param>
    public static void SetIpAs(this List<Is1Station> is1Stations)
    {
        is1Stations.ForEach(is1Station =>
        {
            if (!is1Station.EthernetProtocol)
            {
                is1Station.IpAddrAs = string.Empty;
            }

            return;
        });
    }

    /// <summary>
    /// Collects the SB address of every station except elnenex, matched by reference, plus the AS
    /// address of Ethernet stations; with elnenex null no station is skipped. IPAddress.Parse
    /// throws on a blank or malformed address, which aborts the whole call.
    /// </summary>
    public static List<IPAddress> GetIPAddresses(this List<Is1Station> is1Stations, Is1Station? elnenex = null)
    {
        var ips = new List<IPAddress>();
        is1Stations.ForEach(is1Station =>
        {
            if (!ReferenceEquals(is1Station, elnenex))
            {
                ips.Add(IPAddress.Parse(is1Station.IpAddrSb));
                if (is1Station.EthernetProtocol)
                {
                    ips.Add(IPAddress.Parse(is1Station.IpAddrAs));
                }
            }

            return;
        });

        return ips;
    }
}
