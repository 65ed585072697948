/*
 * Runs a window that finds network gateway devices and rewrites their TCP/IP settings. A search
 * calls Wiznet.SearchNetworks on a worker task while a modal status window blocks the UI thread;
 * when the task closes that window, the results are de-duplicated into the incoming list and the
 * grid, and each row's Tag holds its device object. Entering a row copies that device's settings
 * into the editors. Apply builds a new device object from the editors and the selected row, sends
 * it through Wiznet.ConfigureNetwork, and searches again after six seconds. OK validates the
 * selection and stores the IP, port and serial speed in internal fields before closing, and most
 * methods catch and discard exceptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IPconfigTool
{
    public sealed partial class frmTcpipConfig : Form
    {
        private const int PORT525 = 2000;
        private readonly int networkId;
        /// <summary>
        /// Devices in the same order as the grid rows; used to detect duplicates during a search
        /// and as the fallback device in grdItemsFound_RowEnter.
        /// </summary>
        private readonly List<BaseNonDBNetworkInfo> incoming = new List<BaseNonDBNetworkInfo>();
        private BaseOperation operation;
        private PacketArg packetArg;
        /// <summary>
        /// Status window shown modally during a search or an apply; each operation replaces it with
        /// a new instance and disposes it after ShowDialog returns.
        /// </summary>
        private frmStatus frm;
        private readonly ClientConsts.eTCPIPConfiguration _eTCPIPConfiguration;
        /// <summary>
        /// While true, grdItemsFound_RowEnter returns early, so grid events cannot overwrite the
        /// editors while btnApply_Click is reading them.
        /// </summary>
        private bool _apply;
        /// <summary>
        /// These three fields are filled by btnOk_Click, and only after ValidData passes.
        /// </summary>
        internal int selectedPort;
        internal int selectedSerialSpeed;
        internal string selectedIp = "";
        private Dictionary<string, CompositeString> currentNetworks;
        /// <summary>
        /// Set only by ValidateAC825, from the selected row's MAC address.
        /// </summary>
        internal string tMACaddress;
        private eAcNetType acNetType = eAcNetType.All;
        public frmTcpipConfig()
        {
            InitializeComponent();
            // The items are eSerialSpeed member names: btnApply_Click and btnOk_Click turn them
            // back into values with Enum.Parse, and FillGui selects them by Enum.GetName, so they
            // must match the enum names exactly.
            cmbSpeed.DataSource = new[] { "Speed9600", "Speed19200", "Speed57600", "Speed115200" };
            // FillGui selects these by index (0 MDN32, 1 MDIP32, 2 AC825), so their order must
            // stay as it is.
            cmbGatewayType.DataSource = new[] { "MDN32", "MD-IP", "AC-825" };
            lblVersion.Text = $"V-{Assembly.GetExecutingAssembly().GetName().Version}";
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
        }
        /// <summary>
        /// Hides the server address, server port and serial speed editors and the speed label; the
        /// server address label stays visible.
        /// </summary>
        private void AccessControlOrHLX()
        {
            ipcServerIp.Visible = false;
            txtServerPort.Visible = false;
            cmbSpeed.Visible = false;
            lblSerialSpeed.Visible = false;
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        /// <summary>
        /// Clears the editors and grid and disables the buttons and the editor group;
        /// SearchFinishHandler enables them again once the search is done.
        /// </summary>
        private void PrepareGui()
        {
            try
            {
                // "..." is the text of an empty IP address control, the same value the designer
                // gives these controls.
                ipcLocalIp.Text = "...";
                ipcGateway.Text = "...";
                ipcServerIp.Text = "...";
                ipcSubnet.Text = "...";
                txtLocalPort.Text = "";
                grdItemsFound.Rows.Clear();
                btnApply.Enabled = false;
                btnSearch.Enabled = false;
                grpConfiguration.Enabled = false;
            }
            catch (Exception) { }

        }
        private void DoSearch()
        {
            try
            {
                PrepareGui();
                incoming.Clear();
                frm = new frmStatus();
                // Centres the status window horizontally and puts its top edge at the form's
                // vertical middle; for a form 763 wide at X=100 and a status window 300 wide, X =
                // 100 + (463 >> 1) = 331.
                frm.Location = new Point(Location.X + ((Size.Width - frm.Size.Width) >> 1), Location.Y + (Size.Height >> 1));
                BaseNonDBNetworkInfo[] networks = null;
                // If SearchNetworks throws, networks stays null, which SearchFinishHandler treats
                // the same as finding nothing.
                Task.Run(() =>
                {
                    try
                    {
                        networks = Wiznet.SearchNetworks(eAcNetType.All);

                    }
                    catch (Exception) { }
                    // On the worker thread InvokeRequired is true, so Close is posted to the UI
                    // thread; closing the window is what ends the ShowDialog call below.
                    if (InvokeRequired)
                        BeginInvoke(new Action(() => { frm.Close(); }));
                });
                // ShowDialog blocks here but keeps pumping messages, so networks is read only
                // after the worker has closed the window.
                frm.ShowDialog();
                frm.Dispose();
                SearchFinishHandler(networks);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Adds each device to incoming and to a new grid row; an exception ends the loop, so any
        /// devices after it are not listed.
        /// </summary>
        private void SearchFinish(IList<BaseNonDBNetworkInfo> networks)
        {
            try
            {
                foreach (var nInfo in networks)
                {
                    #region nInfo Misc
                    if (nInfo == null)
                        continue;
                    // WIZ750SR devices are always labelled MDN32.
                    if (nInfo is NonDBNetworkWIZ750SRInfo)
                    {
                        nInfo.HardwareType = eHardwareType.MDN32;
                    }
                    else
                    {
                        // Together the two checks set the detected type in every case: AC825
                        // passes this first test, and the three types it excludes all pass the
                        // second.
                        if((NonDBNetworkInfo.GetHardwareType(nInfo as NonDBNetworkInfo) != eHardwareType.AC525) && (NonDBNetworkInfo.GetHardwareType(nInfo as NonDBNetworkInfo) != eHardwareType.MDIP32) && (NonDBNetworkInfo.GetHardwareType(nInfo as NonDBNetworkInfo) != eHardwareType.MDN32))
                            nInfo.HardwareType = NonDBNetworkInfo.GetHardwareType(nInfo as NonDBNetworkInfo);
                        if (NonDBNetworkInfo.GetHardwareType(nInfo as NonDBNetworkInfo) != eHardwareType.AC825)
                            nInfo.HardwareType = NonDBNetworkInfo.GetHardwareType(nInfo as NonDBNetworkInfo);
                    }
                    #endregion
                    // Duplicates are matched on MAC, IP and port together, so one MAC reported
                    // with two IP addresses gets two rows.
                    if (incoming.Any(p => p.MacAddress == nInfo.MacAddress && p.IpAddress == nInfo.IpAddress && p.Port == nInfo.Port))
                        continue;
                    // incoming is filled before the row is added, so if a row event fires before
                    // the Tag is set, the last entry of incoming is this device.
                    incoming.Add(nInfo);
                    grdItemsFound.Rows.Add();
                    // The Tag is the device object that grdItemsFound_RowEnter, ValidData and
                    // btnApply_Click read back.
                    grdItemsFound.Rows[grdItemsFound.Rows.Count - 1].Tag = nInfo;
                    grdItemsFound.Rows[grdItemsFound.Rows.Count - 1].Cells["colMac"].Value = nInfo.MacAddress;
                    if (nInfo is NonDBNetworkInfo)
                            NonDBNetworkInfo.GetHardwareType(nInfo as NonDBNetworkInfo);
                    nInfo.IsConfigured();
                    grdItemsFound.Rows[grdItemsFound.Rows.Count - 1].Cells["colVersion"].Value = nInfo.SoftwareVersion;
                }

            }
            catch (Exception) { }
        }

        private void SearchFinishHandler(IList<BaseNonDBNetworkInfo> networks)
        {
            try
            {
                // A null or empty result leaves Apply and the editors disabled; Search is enabled
                // again in both cases.
                if (networks != null && networks.Count > 0)
                {
                    btnApply.Enabled = true;
                    grpConfiguration.Enabled = true;
                    SearchFinish(networks);
                }
                else
                {
                    btnApply.Enabled = false;
                    grpConfiguration.Enabled = false;
                }
                btnSearch.Enabled = true;
                // Loads the first row's device into the editors; with no rows they keep the blank
                // values set by PrepareGui.
                if (grdItemsFound.Rows.Count > 0)
                    grdItemsFound_RowEnter(grdItemsFound, new DataGridViewCellEventArgs(0, 0));
            }
            catch (Exception) { }
        }
        /// <summary>
        /// For AC825 configuration, the MAC conversion serves only as a check: a missing selection,
        /// a Tag of another type, or a MAC that cannot be converted throws, and the method returns
        /// false.
        /// </summary>
        private bool ValidateAC825()
        {
            try
            {
                if (_eTCPIPConfiguration == ClientConsts.eTCPIPConfiguration.AC825)
                {
                    tMACaddress = ((NonDBNetworkInfo)grdItemsFound.SelectedRows[0].Tag).MacAddress;
                    PacketHelper.MacToBytes(tMACaddress);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        private bool ValidateGeneralConfiguration()
        {
            try
            {
                // A visible speed list must have a selection; when it is hidden, the speed is not
                // checked.
                if (cmbSpeed.Visible == true && cmbSpeed.SelectedIndex < 0)
                    return false;
                // Both the local and server port texts must pass RegexHelper.IsNumeric.
                if (RegexHelper.IsNumeric(txtLocalPort.Text) == false || RegexHelper.IsNumeric(txtServerPort.Text) == false)
                    return false;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// For AC configuration with a NonDBNetworkInfo selection, HardwareHelper.TCPIP_OK decides;
        /// a port text that decimal.Parse rejects returns false through the catch.
        /// </summary>
        private bool ValidateLegacy()
        {
            try
            {
                if (_eTCPIPConfiguration == ClientConsts.eTCPIPConfiguration.AC)
                {
                    if (grdItemsFound.SelectedRows[0].Tag is NonDBNetworkInfo)
                    {
                        return HardwareHelper.TCPIP_OK(ipcLocalIp, decimal.Parse(txtLocalPort.Text), false, false);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        private bool ValidData()
        {
            try
            {
                // Short-circuit order matters: the row count and Tag are checked before the
                // validators index SelectedRows[0].
                if (grdItemsFound.SelectedRows.Count != 1 || grdItemsFound.SelectedRows[0].Tag == null
                    || ValidateAC825() == false
                    || ValidateGeneralConfiguration() == false
                    || ValidateLegacy() == false)
                {
                    // Only this path shows a message; an exception in the checks returns false
                    // with no message.
                    MessageBox.Show("Wrong Config");
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Set before anything is read from the editors; it is cleared again once the
                // device object has been built.
                _apply = true;
                btnApply.Enabled = false;
                btnSearch.Enabled = false;
                

                #region Parameters
                // Fails unless the selected item is the exact name of an eSerialSpeed member, and
                // the catch then ends the apply.
                eSerialSpeed serialSpeed = (eSerialSpeed)Enum.Parse(typeof(eSerialSpeed), cmbSpeed.SelectedItem.ToString());
                eMode mode = eMode.Mixed;
                eDhcpOption dhcpOption = eDhcpOption.Off;
                int port = int.Parse(txtLocalPort.Text);
                // The server port defaults to the local port, except for AC825, where it is one
                // higher: local port 5000 gives server port 5001.
                int serverPort = port;
                string serverIp = ipcServerIp.Text;
                BaseNonDBNetworkInfo nInfo = (BaseNonDBNetworkInfo)grdItemsFound.SelectedRows[0].Tag;
                if (nInfo.HardwareType == eHardwareType.AC825)
                {
                    dhcpOption = eDhcpOption.Off;
                    serverPort = port + 1;
                }
                else if (nInfo is NonDBNetworkInfo && (nInfo as NonDBNetworkInfo).MDN32WithDHCPofMileren())
                {
                    // MDN32 devices that pass MDN32WithDHCPofMileren are set to Server mode; all
                    // others stay Mixed.
                    mode = eMode.Server;
                }
                #endregion
                frm = new frmStatus();
                frm.Location = new Point(Location.X + ((Size.Width - frm.Size.Width) >> 1), Location.Y + (Size.Height >> 1));
                var networkInfo = CreateNonDBNetworkInfo(nInfo, this.ipcLocalIp.Text, this.ipcSubnet.Text, this.ipcGateway.Text, port, serverIp, serverPort, serialSpeed, mode, nInfo.HardwareType, dhcpOption);
                _apply = false;
                try
                {
                    // Runs on the UI thread before the status window appears; the string "true"
                    // means success, any other text is shown to the user, and null is ignored.
                    string result = Wiznet.ConfigureNetwork(networkInfo);
                    if (result != null)
                    {
                        if (result != "true")
                            MessageBox.Show(result);

                    }
                }
                catch (Exception) { }
                // Nothing else runs on this task, so the status window closes almost as soon as it
                // opens.
                Task.Run(() =>
                {
                    if (InvokeRequired)
                        BeginInvoke(new Action(() => { frm.Close(); }));
                });
                frm.ShowDialog();
                frm.Dispose();
                // ApplyFinish returns at its first await, so this handler ends while the
                // six-second wait is still running.
                ApplyFinish();
            }
            catch (Exception) { }
            _apply = false;
        }
        /// <summary>
        /// Gives the device six seconds before the new search; Search stays disabled during the
        /// wait until DoSearch's search completes.
        /// </summary>
        private async void ApplyFinish()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                await Task.Delay(6000);
                Cursor = Cursors.Default;
                DoSearch();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds a new device object of the same kind as basenet, filled from the editor values;
        /// returns null for any other kind.
        /// </summary>
        private BaseNonDBNetworkInfo CreateNonDBNetworkInfo(BaseNonDBNetworkInfo basenet, string localIp, string subnetMask, string gatewayAddress, int port, string serverIp, int serverPort, eSerialSpeed speed, eMode mode, eHardwareType hardwareType, eDhcpOption dhcpOption)
        {
            if (basenet is NonDBNetworkInfo)
            {
                var netInfo = new NonDBNetworkInfo();
                try
                {
                    netInfo.HardwareType = hardwareType;
                    // For MDIP32 or MDN32, a source buffer of 50 to 99 bytes is cut to its first
                    // 49: a 60-byte buffer becomes 49 bytes, while buffers of 49 or of 100 bytes
                    // are used as they are.
                    if ((netInfo.HardwareType == eHardwareType.MDIP32 || netInfo.HardwareType == eHardwareType.MDN32)
                        && basenet.Buffer.Length > 49 && basenet.Buffer.Length < 100)
                    {
                        netInfo.Buffer = new byte[49];
                        Array.ConstrainedCopy(basenet.Buffer, 0, netInfo.Buffer, 0, 49);
                    }
                    else
                    {
                        // Assigns the same array as basenet, so changes through either object
                        // reach both.
                        netInfo.Buffer = basenet.Buffer;
                    }
                    netInfo.IpAddress = localIp;
                    netInfo.SubnetMask = subnetMask;
                    netInfo.GatewayAddress = gatewayAddress;
                    netInfo.Port = port;
                    netInfo.ServerIP = serverIp;
                    // ServerIP and ServerAddress both get the server address editor's text.
                    netInfo.ServerAddress = serverIp;
                    netInfo.ServerPort = serverPort;
                    netInfo.SerialSpeed = speed;
                    netInfo.Mode = mode;
                    netInfo.DhcpOption = dhcpOption;
                }
                catch (Exception) { }
                // If a step throws, for example when basenet.Buffer is null, the object is
                // returned with only the fields set before that step.
                return netInfo;
            }
            else if (basenet is NonDBNetworkWIZ750SRInfo)
            {
                // Starts from the source's BufferString and sets only the address, port, speed and
                // inactivity timer; server address, mode, DHCP and hardware type are not applied
                // here.
                var netInfo = new NonDBNetworkWIZ750SRInfo((basenet as NonDBNetworkWIZ750SRInfo).BufferString);
                try
                {
                    netInfo.IpAddress = localIp;
                    netInfo.SubnetMask = subnetMask;
                    netInfo.GatewayAddress = gatewayAddress;
                    netInfo.Port = port;
                    netInfo.SerialSpeed = speed;
                    netInfo.InactivityTimerFromSWSettings = (basenet as NonDBNetworkWIZ750SRInfo).InactivityTimerFromSWSettings;
                    netInfo.InactivityTimer = netInfo.InactivityTimerFromSWSettings;
                }
                catch (Exception) { }
                return netInfo;
            }
            return null;
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            try { Close(); }
            catch (Exception) { }
        }
        /// <summary>
        /// The first search starts once the window is visible, so the status window can be placed
        /// relative to it.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try { DoSearch(); }
            catch (Exception) { }
        }

        /// <summary>
        /// Copies one device's settings into the editors; the gateway type list only displays the
        /// type and is disabled.
        /// </summary>
        private void FillGui(BaseNonDBNetworkInfo nInfo)
        {
            try
            {
                ipcLocalIp.Text = nInfo.IpAddress;
                ipcSubnet.Text = nInfo.SubnetMask;
                ipcGateway.Text = nInfo.GatewayAddress;
                cmbGatewayType.Enabled = false;
                // Selects the list item whose text is the enum name, which is how the string data
                // source is matched.
                cmbSpeed.SelectedItem = Enum.GetName(typeof(eSerialSpeed), nInfo.SerialSpeed);
                // AC825 devices have no serial speed editor.
                if (nInfo.HardwareType != eHardwareType.AC825)
                {
                    cmbSpeed.Visible = true;
                    lblSerialSpeed.Visible = true;
                }
                else
                {
                    cmbSpeed.Visible = false;
                    lblSerialSpeed.Visible = false;
                }
                // Devices other than NonDBNetworkInfo, such as WIZ750SR, are shown as MDN32.
                eHardwareType hardwareType = nInfo is NonDBNetworkInfo ? NonDBNetworkInfo.GetHardwareType(nInfo as NonDBNetworkInfo) : eHardwareType.MDN32;
                int port = nInfo.Port;
                // AC525 shows the stored port plus 4 in a read-only box: a stored 2000 is shown as
                // 2004.
                if (hardwareType == eHardwareType.AC525)
                {
                    port += 4;
                    txtLocalPort.Enabled = false;
                }
                else
                {
                    txtLocalPort.Enabled = true;
                }
                txtLocalPort.Text = port.ToString(CultureInfo.InvariantCulture);
                ipcServerIp.Text = nInfo.ServerAddress;
                switch (nInfo.Mode)
                {
                    case eMode.Client:
                        break;
                    case eMode.Mixed:
                        break;
                    case eMode.Server:
                        break;
                    default:
                        break;
                }
                // The indexes follow the order of cmbGatewayType's data source; AC525 and any
                // other type leave the previous selection.
                switch (hardwareType)
                {
                    case eHardwareType.MDN32:
                        cmbGatewayType.SelectedIndex = 0;
                        break;
                    case eHardwareType.MDIP32:
                        cmbGatewayType.SelectedIndex = 1;
                        break;
                    case eHardwareType.AC825:
                        cmbGatewayType.SelectedIndex = 2;
                        break;
                    case eHardwareType.AC525:
                    default:
                        break;
                }
            }
            catch (Exception) { }
        }
        private void grdItemsFound_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Skipped while btnApply_Click is gathering settings.
                if (_apply)
                    return;
                // Uses the row's Tag, or the last device in incoming when the Tag is not yet set.
                FillGui(grdItemsFound.Rows[e.RowIndex].Tag != null ? (BaseNonDBNetworkInfo)grdItemsFound.Rows[e.RowIndex].Tag : incoming[incoming.Count - 1]);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// On success stores the editor values and closes; a parse failure is caught and the window
        /// stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidData() == false)
                    return;
                selectedIp = ipcLocalIp.Text;
                selectedPort = int.Parse(txtLocalPort.Text);
                // Stores the numeric value of the eSerialSpeed member named by the selected speed
                // text.
                selectedSerialSpeed = (int)Enum.Parse(typeof(eSerialSpeed), cmbSpeed.Text);
                Close();
            }
            catch (Exception) { }
        }

        private void lblSubnet_Click(object sender, EventArgs e)
        {

        }

        private void lblLocalIp_Click(object sender, EventArgs e)
        {
        }
    }
}
