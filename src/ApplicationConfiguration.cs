/*
 * Applies the Windows Forms start-up settings. It has to run before the first window is created,
 * because SetCompatibleTextRenderingDefault throws after that.
 */
using System.Windows.Forms;

namespace IPconfigTool
{
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
#if NET
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
        }
    }
}
