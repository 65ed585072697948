using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IPconfigTool;
using Xunit;

namespace IPconfigTool.Tests
{
    public class FormTests
    {
        [Fact]
        public void TheSearchFillsTheGridAndARowFillsTheBoxes()
        {
            using (ModuleStandIn.Start())
            {
                frmTcpipConfig form = new frmTcpipConfig();
                DataGridView grid = (DataGridView)form.Controls.Find("grdItemsFound", true).Single();
                int rows = 0;
                string[] boxes = null;
                Stopwatch waited = Stopwatch.StartNew();
                // A Windows Forms timer ticks on the UI thread, so it can read and change the grid
                // while Application.Run is in charge.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    // The search shown at start runs in a modal loop; the grid fills when it ends.
                    if (grid.Rows.Count < 5 && waited.Elapsed.TotalSeconds < 60)
                    {
                        return;
                    }
                    timer.Stop();
                    rows = grid.Rows.Count;
                    // The test picks this row by its MAC and makes its cell current, and relies on
                    // that to fill the boxes it reads next.
                    DataGridViewRow imac = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["colMac"].Value == "00:08:DC:00:00:03");
                    if (imac != null)
                    {
                        grid.CurrentCell = imac.Cells[0];
                        boxes = new[] { "ipcLocalIp", "ipcSubnet", "ipcGateway", "txtLocalPort", "ipcServerIp", "cmbSpeed" }.Select(name => form.Controls.Find(name, true).Single().Text).ToArray();
                    }
                    // Closing the form ends Application.Run below, so the asserts run only after a
                    // tick has captured rows and boxes; if the module never shows up, boxes stays
                    // null and the second assert fails.
                    form.Close();
                };
                form.Shown += (sender, e) => timer.Start();

                Application.Run(form);

                Assert.Equal(5, rows);
                Assert.Equal(new[] { "192.168.20.13", "255.255.255.0", "192.168.20.250", "5000", "192.168.20.21", "Speed115200" }, boxes);
            }
        }

        [Fact]
        public void TheGridSkipsARepeatedModuleAndAnEmptyEntryAndListsTheRest()
        {
            NonDBNetworkInfo imin = new NonDBNetworkInfo(new byte[49]) { Command = "IMIN", MacAddress = "00:08:DC:00:00:01" };
            NonDBNetworkWIZ750SRInfo wiz = new NonDBNetworkWIZ750SRInfo("MA\0\b\u00DC\0\0\u0005\r\nMC00:08:DC:00:00:05\r\nVR1.2.5\r\nLI10.0.0.5\r\nLP5002\r\n");
            using (frmTcpipConfig form = new frmTcpipConfig())
            {
                // SearchFinish is non-public, so it is reached by reflection, with a list that
                // holds one entry twice and a null.
                typeof(frmTcpipConfig).GetMethod("SearchFinish", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { new List<BaseNonDBNetworkInfo> { imin, imin, null, wiz } });
                DataGridView grid = (DataGridView)form.Controls.Find("grdItemsFound", true).Single();

                Assert.Equal(new object[] { imin, wiz }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Tag));
                // The test expects SearchFinish to have set the hardware type of this entry too.
                Assert.Equal(eHardwareType.MDN32, wiz.HardwareType);
            }
        }
    }
}
