/*
 * A text box for the port numbers: it takes digits only, and editing keys such as backspace.
 */
using System.Windows.Forms;

namespace IPconfigTool
{
    internal class NumericTextBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            base.OnKeyPress(e);
        }
    }
}
