/*
 * Stand-in for the third-party IP address control, which no package registry serves: a plain
 * TextBox holding the dotted address as its Text, with the two properties the form's designer sets.
 */
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        public bool AllowInternalTab { get; set; }

        public bool AutoHeight { get; set; }
    }
}
