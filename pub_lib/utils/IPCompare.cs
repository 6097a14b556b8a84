/*
 * Orders address strings by their parsed bytes. A 4-byte IPv4 address ranks below a 16-byte IPv6
 * one, and addresses of equal length compare byte by byte from the first, so first bytes 10 and 9
 * decide before any later byte.
 */
using System;
using System.Net;

namespace pub_lib.utils
{
    //compares IP addresses by value, not as text
    public class IPCompare
    {
        public static bool IsGreater(String x, String y)
        {
            byte[] xBytes = IPAddress.Parse(x).GetAddressBytes();
            byte[] yBytes = IPAddress.Parse(y).GetAddressBytes();
            if (xBytes.Length != yBytes.Length)
            {
                return xBytes.Length > yBytes.Length;
            }
            for (int i = 0; i < xBytes.Length; i++)
            {
                if (xBytes[i] != yBytes[i])
                {
                    return xBytes[i] > yBytes[i];
                }
            }
            // Equal addresses give false both ways.
            return false;
        }

        public static bool IsLess(String x, String y)
        {
            return IsGreater(y, x);
        }
    }
}
