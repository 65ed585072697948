/*
 * A small modal "please wait" window that the main form shows, where it places it, while a search
 * or an apply runs, and closes when that ends.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IPconfigTool
{
    internal class frmStatus : Form
    {
        public frmStatus()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(220, 50);
            Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
