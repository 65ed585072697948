/*
 * Checks the text of the form's boxes: a dotted IPv4 address whose parts are 0 to 255, and a
 * number of one or more digits.
 */
using System.Text.RegularExpressions;

namespace IPconfigTool
{
    public static class RegexHelper
    {
        const string OCTET = @"(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])";

        public static bool IsIP(string text)
        {
            return Regex.IsMatch(text, $@"^({OCTET}\.){{3}}{OCTET}$");
        }

        public static bool IsNumeric(string text)
        {
            return Regex.IsMatch(text, "^[0-9]+$");
        }
    }
}
