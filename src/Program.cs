/*
 * Starts the program: the Windows Forms settings first, then the main window.
 */
using System;
using System.Windows.Forms;

namespace IPconfigTool
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();
            Application.Run(new frmTcpipConfig());
        }
    }
}
