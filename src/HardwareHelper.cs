/*
 * Checks an IP address control's text and a numeric value for the panel TCP/IP settings, and
 * returns false whenever parsing throws.
 */
using IPAddressControlLib;
using System;

namespace IPconfigTool
{
    public static class HardwareHelper
    {
        public static bool TCPIP_OK(IPAddressControl iPAddressControl, decimal num, bool wan, bool b825)
        {
            try
            {
                if (RegexHelper.IsIP(iPAddressControl.Text))
                {
                    // With wan or b825 set, only num is checked and it must be positive.
                    if (wan || b825)
                    {
                        return num > 0;
                    }

                    string[] array = iPAddressControl.Text.Split('.');
                    if (array.Length == 4)
                    {
                        byte b = byte.Parse(array[3]);
                        // The last octet must be from 2 to 249.
                        return b >= 2 && b <= (int)eMaxValue.IpAddressMDN32 && num > 0;
                    }
                }
            }
            catch (Exception)
            { }

            return false;
        }
    }
}
