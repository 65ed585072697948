/*
 * Holds fixed protocol data for the WIZ750SR module: a lookup from serial speed codes to
 * eSerialSpeed, a text template of two-letter settings, and a discovery request. The template
 * agrees with settings used elsewhere. Its BR value 6 is the dcSerialSpeed key for 9600 baud, and
 * its IT value 60 matches the InactivityTimerFromSWSettings that Wiznet forces on every WIZ750SR
 * entry. The fields are static and not read-only, so a change made through any reference is seen
 * by every user of the class.
 */
using System.Collections.Generic;

namespace IPconfigTool
{
    internal static class WIZValidValue
    {
        /// <summary>
        /// Keys are the module's own speed codes, not the eSerialSpeed values; for example, 0x0C
        /// maps to Speed115200, whose enum value is 0xFF. Only four speeds are listed, so a code
        /// such as 0x07 is absent: the indexer throws KeyNotFoundException for it, while
        /// TryGetValue returns false.
        /// </summary>
        internal static Dictionary<int, eSerialSpeed> dcSerialSpeed = new Dictionary<int, eSerialSpeed>() {
                {0x06,eSerialSpeed.Speed9600},
                {0x08,eSerialSpeed.Speed19200},
                {0x0B,eSerialSpeed.Speed57600},
                {0x0C,eSerialSpeed.Speed115200},
        };

        /// <summary>
        /// Each setting is a two-letter code followed by its value and a CR LF pair. The first
        /// block assigns values, and the second block repeats codes with nothing after them. PW and
        /// SP take a single space as their value, so one character still comes before their line
        /// break.
        /// </summary>
        internal static string ApplyString = "MA" + "000000" + "\r\n" +
                                            "PW" + " " + "\r\n" +
                                            "IM" + "0" + "\r\n" +
                                            "LI" + "192.168.20.1" + "\r\n" +
                                            "SM" + "255.255.255.0" + "\r\n" +
                                            "GW" + "192.168.20.250" + "\r\n" +
                                            "DS" + "192.168.20.21" + "\r\n" +
                                            "LP" + "5002" + "\r\n" +
                                            "OP" + "2" + "\r\n" +
                                            "RH" + "192.168.20.21" + "\r\n" +
                                            "RP" + "5002" + "\r\n" +
                                            "RI" + "3000" + "\r\n" +
                                            "CP" + "0" + "\r\n" +
                                            "DD" + "0" + "\r\n" +
                                            "DG" + "0" + "\r\n" +
                                            "BR" + "6" + "\r\n" +
                                            "DB" + "1" + "\r\n" +
                                            "PR" + "0" + "\r\n" +
                                            "SB" + "0" + "\r\n" +
                                            "FL" + "4" + "\r\n" +
                                            "PT" + "10" + "\r\n" +
                                            "PS" + "0" + "\r\n" +
                                            "PD" + "00" + "\r\n" +
                                            "IT" + "60" + "\r\n" +
                                            "TE" + "1" + "\r\n" +
                                            "SS" + "2B2B2B" + "\r\n" +
                                            "SP" + " " + "\r\n" +
                                            "KA" + "0" + "\r\n" +
                                            "MC" + "\r\n" +
                                            "VR" + "\r\n" +
                                            "MN" + "\r\n" +
                                            "UN" + "\r\n" +
                                            "ST" + "\r\n" +
                                            "IM" + "\r\n" +
                                            "OP" + "\r\n" +
                                            "DD" + "\r\n" +
                                            "CP" + "\r\n" +
                                            "PO" + "\r\n" +
                                            "DG" + "\r\n" +
                                            "KA" + "\r\n" +
                                            "KI" + "\r\n" +
                                            "KE" + "\r\n" +
                                            "RI" + "\r\n" +
                                            "LI" + "\r\n" +
                                            "SM" + "\r\n" +
                                            "GW" + "\r\n" +
                                            "DS" + "\r\n" +
                                            "PI" + "\r\n" +
                                            "PP" + "\r\n" +
                                            "DX" + "\r\n" +
                                            "DP" + "\r\n" +
                                            "DI" + "\r\n" +
                                            "DW" + "\r\n" +
                                            "DH" + "\r\n" +
                                            "LP" + "\r\n" +
                                            "RP" + "\r\n" +
                                            "RH" + "\r\n" +
                                            "BR" + "\r\n" +
                                            "DB" + "\r\n" +
                                            "PR" + "\r\n" +
                                            "SB" + "\r\n" +
                                            "FL" + "\r\n" +
                                            "IT" + "\r\n" +
                                            "PT" + "\r\n" +
                                            "PS" + "\r\n" +
                                            "PD" + "\r\n" +
                                            "TE" + "\r\n" +
                                            "SS" + "\r\n" +
                                            "NP" + "\r\n" +
                                            "SP" + "\r\n" +
                                            "SV" + "\r\n" +
                                            "RT" + "\r\n";

        /// <summary>
        /// Stored as text of hexadecimal digits, two characters per byte, rather than as raw bytes.
        /// </summary>
        internal static string FIND_WIZNET_WIZ750SR = "4d41" + "ffffffffffff" + "0d0a" + "5057" + "20" + "0d0a" + "4d43" + "0d0a" + "56520d0a4d4e0d0a554e0d0a53540d0a494d0d0a4f500d0a44440d0a43500d0a504f0d0a44470d0a4b410d0a4b490d0a4b450d0a52490d0a4c490d0a534d0d0a47570d0a44530d0a50490d0a50500d0a44580d0a44500d0a44490d0a44570d0a44480d0a4c500d0a52500d0a52480d0a42520d0a44420d0a50520d0a53420d0a464c0d0a49540d0a50540d0a50530d0a50440d0a54450d0a53530d0a4e500d0a53500d0a";

        internal static string[] zeroValidation = new string[] { "0", "" };

    }
}
