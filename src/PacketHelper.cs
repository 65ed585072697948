/*
 * Converts the settings between their text form and the bytes of a packet: MAC addresses as six
 * bytes shown in upper-case hex joined by colons, IPv4 addresses as four bytes, and ports as two
 * bytes, high byte first in the packet. ServerIP is this computer's own IPv4 address.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace IPconfigTool
{
    public static class PacketHelper
    {
        public static string ServerIP
        {
            get
            {
                return Dns.GetHostAddresses(Dns.GetHostName()).First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();
            }
        }

        public static byte[] MacToBytes(string mac)
        {
            return mac.Split(':').Select(part => Convert.ToByte(part, 16)).ToArray();
        }

        public static string BytesToMac(byte[] bytes)
        {
            return string.Join(":", bytes.Select(b => b.ToString("X2")));
        }

        public static byte[] IpToBytes(string ip)
        {
            return ip.Split('.').Select(byte.Parse).ToArray();
        }

        public static string BytesToIp(byte[] bytes)
        {
            return string.Join(".", bytes);
        }

        public static byte[] PortToBytes(int port)
        {
            return new[] { (byte)(port >> 8), (byte)port };
        }

        /// <summary>
        /// Reads the low byte first: callers reverse the two packet bytes before they call it.
        /// </summary>
        public static int BytesToPort(byte[] bytes)
        {
            return bytes[0] | (bytes[1] << 8);
        }
    }
}
