/*
 * Orders stations by IP address while keeping redundant pairs together: each side of a comparison
 * is reduced to a string key and the two keys are compared as strings. A standalone station's key
 * is its zero-padded SB address. A redundant station's key is the lower padded SB address of
 * itself and its partner, so both members sort at the same place. When the two stations being
 * compared are partners of each other, their Slot values decide the order within the pair.
 */
using System;
using System.Collections.Generic;

namespace TaltaVo;

internal class SortByIp : IComparer<Is1Station>
{
    public int Compare(Is1Station x, Is1Station y)
    {
        var xcip = string.Empty;
        var ycip = string.Empty;

        // A null station keeps the empty key, which sorts before any non-empty key.
        if (x != null)
        {
            if (x.IsRedundant && x.RedundantIs1Station != null)
            {
                if (ReferenceEquals(x.RedundantIs1Station, y))
                {
                    if (!string.IsNullOrEmpty(x.Slot))
                    {
                        xcip = x.Slot;
                    }
                }
                else
                {
                    var sbip = string.Empty;
                    var partnerSbip = string.Empty;
                    if (!string.IsNullOrEmpty(x.IpAddrSb))
                    {
                        sbip = padIp(x.IpAddrSb);
                    }

                    if (!string.IsNullOrEmpty(x.RedundantIs1Station.IpAddrSb))
                    {
                        partnerSbip = padIp(x.RedundantIs1Station.IpAddrSb);
                    }

                    // Picks the smaller padded address of the pair; a missing address yields an
                    // empty string, which also wins this comparison.
                    if (sbip.CompareTo(partnerSbip) < 0)
                    {
                        xcip = sbip;
                    }
                    else
                    {
                        xcip = partnerSbip;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(x.IpAddrSb))
                {
                    xcip = padIp(x.IpAddrSb);
                }
            }
        }

        if (y != null)
        {
            if (y.IsRedundant && y.RedundantIs1Station != null)
            {
                if (ReferenceEquals(y.RedundantIs1Station, x))
                {
                    if (!string.IsNullOrEmpty(y.Slot))
                    {
                        ycip = y.Slot;
                    }
                }
                else
                {
                    var sbip = string.Empty;
                    var partnerSbip = string.Empty;
                    if (!string.IsNullOrEmpty(y.IpAddrSb))
                    {
                        sbip = padIp(y.IpAddrSb);
                    }

                    if (!string.IsNullOrEmpty(y.RedundantIs1Station.IpAddrSb))
                    {
                        partnerSbip = padIp(y.RedundantIs1Station.IpAddrSb);
                    }

                    if (sbip.CompareTo(partnerSbip) < 0)
                    {
                        ycip = sbip;
                    }
                    else
                    {
                        ycip = partnerSbip;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(y.IpAddrSb))
                {
                    ycip = padIp(y.IpAddrSb);
                }
            }
        }

        return xcip.CompareTo(ycip);
    }

    private string padIp(string ip) // extracts and pads with '0'
    {
        // A's
        var iA = ip.IndexOf('.');
        // iA++ slices up to the dot and then moves past it, so the next search and slice start at
        // the following part.
        var A = ip[..iA++].PadLeft(3, '0');

        // B's
        var iB = ip.IndexOf('.', iA);
        var B = ip[iA..iB++];
        B = B.PadLeft(3, '0');

        // C's
        var iC = ip.IndexOf('.', iB);
        var C = ip[iB..iC++];
        C = C.PadLeft(3, '0');

        // D's - D goes clean to the end
        var D = ip[iC..];
        D = D.PadLeft(3, '0');

        return A + B + C + D;
    }
}
