/*
 * Models a module whose settings travel as ASCII text: records separated by CR LF, each a
 * two-letter code followed by its value. GetField and SetField find and rewrite one record,
 * working on bufferString normally, and on applyString, which starts as the
 * WIZValidValue.ApplyString template, while applyBuffMode is set. Typed properties parse or
 * format these text values, and some setters write several records at once so the paired IP and
 * port values stay equal.
 * IsConfigured checks the device's text against fixed rules and then against the template, and
 * ApplyBuffer fills the template with new settings and returns it as a packet carrying the MAC as
 * raw bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace IPconfigTool
{
    internal class NonDBNetworkWIZ750SRInfo : BaseNonDBNetworkInfo
    {
        /// <summary>
        /// The device's reply text; Buffer, BufferString and Command are all views of this one
        /// string.
        /// </summary>
        String bufferString = "";
        public String applyString = "";
        /// <summary>
        /// While true, GetField and SetField work on applyString instead of bufferString.
        /// </summary>
        private Boolean applyBuffMode=false;
        /// <summary>
        /// Codes whose values in the device text must match the template in IsConfigured.
        /// </summary>
        internal static String[] FieldsStrings=new[] {
            "IM",
            "DB",
            "PR",
            "SB",
            "FL",
            "PT",
            "PS",
            "PD",
            "OP",
            "TE",
            "SS",
            "CP",
            "DG",
            "NP",
            "KA",
            "RI",
        };
        /// <summary>
        /// The CR LF separator placed before every record code and searched for to find where a
        /// value ends.
        /// </summary>
        const String CRLF = "\r\n";
        const String MAC_address = "MC";
        const String Firmware_version = "VR";
        const String Static_DHCP = "IM";
        const String Local_IP_address = "LI";
        const String Subnet_mask = "SM";
        const String Gateway_address = "GW";
        const String Local_port_number = "LP";
        const String Remote_host_IP_address_Domain = "RH";
        const String Remote_host_port_number = "RP";
        const String UART_Baud_rate = "BR";
        const String UART_Data_bit = "DB";
        const String UART_Parity_bit = "PR";
        const String UART_Stop_bit = "SB";
        const String UART_Flow_control = "FL";
        const String Time_delimiter = "PT";
        const String Size_delimiter = "PS";
        const String Char_delimiter = "PD";
        const String Inactivity_timer = "IT";
        const String Network_operation_mode = "OP";
        const String Command_mode_switch_code_enable = "TE";
        const String Command_mode_switch_code = "SS";
        const String Connection_password_enable = "CP";
        const String Serial_debug_message_enable = "DG";
        const String Connection_password = "NP";
        const String TCP_Keep_alive_enable = "KA";
        const String TCP_Reconnection_interval = "RI";
        const String DNS_server_address = "DS";

        [DataMember]
        public override eMode Mode
        {
            get
            {
                // int.Parse throws if the OP record is missing or not numeric, because GetField
                // then returns an empty string.
                return (eMode)int.Parse(GetField(Network_operation_mode));
            }
            set
            {
                SetField(Network_operation_mode, ((int)value).ToString());
            }
        }
        [DataMember]
        public override string ServerIP {
            get
            {
                return GetField(Remote_host_IP_address_Domain);
            }
            set
            {
                SetField(Remote_host_IP_address_Domain, value);
            }
        }

        [DataMember]
        public override int ServerPort
        {
            get
            {
                return int.Parse(GetField(Remote_host_port_number));
            }
            set
            {
                SetField(Remote_host_port_number, value.ToString());
            }
        }

        [DataMember]
        public override int Port
        {
            get
            {
                return int.Parse(GetField(Local_port_number));
            }
            // Writes both the local and the remote port, matching IsConfigured's rule that
            // ServerPort equals Port.
            set
            {
                SetField(Local_port_number, value.ToString());
                SetField(Remote_host_port_number, value.ToString());
            }
        }

        [DataMember]
        public override string GatewayAddress
        {
            get
            {
                return GetField(Gateway_address);
            }
            set
            {
                SetField(Gateway_address, value);
            }
        }

        [DataMember]
        public override string SubnetMask
        {
            get
            {
                return GetField(Subnet_mask);
            }
            set
            {
                SetField(Subnet_mask, value);
            }
        }

        [DataMember]
        public override string IpAddress
        {
            get
            {

                return GetField(Local_IP_address);
            }
            // Writes the local IP, remote host and DNS records together, which is what
            // IsConfigured requires them to be.
            set
            {
                SetField(Local_IP_address, value);
                SetField(Remote_host_IP_address_Domain, value);
                SetField(DNS_server_address, value);
            }
        }

        [DataMember]
        public override string SoftwareVersion
        {
            get
            {
                return GetField(Firmware_version); 
            }
            set
            {
                SetField(Firmware_version, value);
            }
        }

        [DataMember]
        public override string MacAddress
        {
            get
            {
                return GetField(MAC_address); 
            }
            set
            {
                SetField(MAC_address,value);
            }
        }


        [DataMember]
        public override string Command
        {
            // The first two characters of the reply text.
            get { return bufferString.Substring(0, 2); }
            set { bufferString = value + bufferString.Substring(value.Length); }
        }

        [DataMember]
        public override Byte[] Buffer
        {
            // The getter builds a new byte array on every call; the setter drops the input's final
            // byte, so a 10-byte reply becomes a 9-character string.
            get { return Encoding.ASCII.GetBytes(bufferString); }
            set { bufferString = Encoding.ASCII.GetString(value, 0, value.Length-1);}
        }
        [DataMember]
        public override eSerialSpeed SerialSpeed {
            // Reading goes through SerialSpeedEnum; writing stores the first dictionary key whose
            // value matches, and a speed absent from dcSerialSpeed is ignored.
            get
            {
                return this.SerialSpeedEnum(GetField(UART_Baud_rate));
            }
            set
            {
                if(WIZValidValue.dcSerialSpeed.Values.Contains(value))
                {
                    SetField(UART_Baud_rate, WIZValidValue.dcSerialSpeed.First(x => x.Value == value).Key.ToString());
                }
            }
        }
        [DataMember]
        public string DNSServerAddress
        {
            get
            {
                return GetField(DNS_server_address);
            }
            set
            {
                SetField(DNS_server_address, value);
            }
        }

        public const ushort DEFAULT_INACTIVITY_TIMER = 60;
        [DataMember]
        public ushort InactivityTimer
        {
            // A missing or unparsable IT record reads as 60.
            get
            {
                ushort inactTime = DEFAULT_INACTIVITY_TIMER;
                if (ushort.TryParse(GetField(Inactivity_timer), out inactTime))
                    return inactTime;
                else
                    return DEFAULT_INACTIVITY_TIMER;
            }
            set
            {
                SetField(Inactivity_timer, value.ToString());
            }
        }
        [DataMember]
        public String BufferString { get
            {
                return bufferString;
            }
            set
            {
                bufferString = value;
            }
        }
        /// <summary>
        /// The expected inactivity time, supplied by the caller; IsConfigured compares against it
        /// and ApplyBuffer writes it.
        /// </summary>
        [DataMember]
        public ushort InactivityTimerFromSWSettings { get; set; }

        public NonDBNetworkWIZ750SRInfo()
        {

        }
        public NonDBNetworkWIZ750SRInfo(String bufferSt)
        {
            bufferString = bufferSt;
        }
        public NonDBNetworkWIZ750SRInfo(Byte[] buffer)
        {
            this.Buffer = buffer;
        }
        public override byte[] FIND_STRING()
        {
            return HexadecimalStringToArray(WIZValidValue.FIND_WIZNET_WIZ750SR);
        }
        /// <summary>
        /// Checks in order: address formats, a positive port, equal IP, remote host and DNS records
        /// with equal ports, a known baud code, the expected inactivity timer, and finally
        /// agreement with the template on every FieldsStrings code.
        /// </summary>
        public override bool IsConfigured()
        {
            bool isConfigured = true;
            System.Diagnostics.Debug.Write("Start Run IsConfigured");
            try
            {
                // The mask must parse as an IP address, and at least one of the gateway, the IP
                // and the DNS server must parse too.
                if (IpAddressValidation(SubnetMask) &&
                    (IpAddressValidation(GatewayAddress) ||
                    IpAddressValidation(IpAddress) ||
                    IpAddressValidation(DNSServerAddress)))
                {
                    // int.Parse throws on a missing LP record; the catch below turns that into
                    // false.
                    if (Port > 0)
                    {
                        if (ServerIP == IpAddress &&
                            ServerPort == Port &&
                            ServerIP == DNSServerAddress)
                        {
                            if (SerialSpeed != eSerialSpeed.Speed1200)
                            {
                                if (InactivityTimer == InactivityTimerFromSWSettings)
                                {
                                    System.Diagnostics.Debug.Write("IsConfigured in process");
                                    var currlst = new List<string>();
                                    foreach (string x in FieldsStrings)
                                    {
                                        currlst.Add(GetField(x));
                                    }
                                    var deflst = new List<String>();
                                    // Switching the mode here makes the same GetField calls read
                                    // the template's values, which gives a list in the same order
                                    // as currlst.
                                    applyBuffMode = true;
                                    applyString = WIZValidValue.ApplyString;
                                    
                                    foreach (string x in FieldsStrings)
                                    {
                                        deflst.Add(GetField(x));
                                    }
                                    for (int i = 0; i < deflst.Count; i++)
                                    {
                                        // A difference is accepted when either trimmed value
                                        // appears in WIZValidValue.zeroValidation.
                                        if (!(currlst[i].Trim() == deflst[i].Trim()) && (!WIZValidValue.zeroValidation.Any(s => (s == currlst[i].Trim()) || (s == deflst[i].Trim()))))
                                        { isConfigured = false; break; }
                                    }
                                }
                                else { isConfigured = false; }
                            }
                            else { isConfigured = false; }
                        }
                        else { isConfigured = false; }
                    }
                    else { isConfigured = false; }
                }
                else { isConfigured = false; }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write("nwi ex : " + ex.StackTrace);
                isConfigured = false;
            }
            finally
            {
                // Runs on every exit path, so later reads go back to the device text.
                applyBuffMode = false;
                System.Diagnostics.Debug.Write("End Run IsConfigured");
            }
            return isConfigured;
        }
        private String GetField(String cmd)
        {
            try
            {
                cmd = CRLF + cmd;
                if (applyBuffMode)
                {
                    int lb = applyString.IndexOf(cmd);
                    if (lb < 0)
                        return "";
                    return applyString.Substring(lb + cmd.Length, applyString.IndexOf(CRLF, lb + 2) -(lb + cmd.Length));
                }
                else
                {
                    int lb = bufferString.IndexOf(cmd);
                    if (lb < 0)
                        return "";
                    return bufferString.Substring(lb + cmd.Length, bufferString.IndexOf(CRLF, lb + 2) -(lb + cmd.Length));
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write("nwi GetField ex : " + ex.StackTrace);
            }
            return "";
        }
        /// <summary>
        /// Replaces the whole record, separators included, with one that holds the new value, so
        /// the record must end with CR LF; if the exact old record text is not found, Replace
        /// leaves the string unchanged.
        /// </summary>
        private void SetField(String cmd, String field)
        {
            try
            {
                if (applyBuffMode)
                {
                    applyString = applyString.Replace(CRLF + cmd + GetField(cmd) + CRLF, CRLF + cmd + field + CRLF);
                }
                else
                {
                    bufferString = bufferString.Replace(CRLF + cmd + GetField(cmd) + CRLF, CRLF + cmd + field + CRLF);
                }
            }
            catch (Exception ex)
            {
                 System.Diagnostics.Debug.Write("nwi ex : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Only codes "6", "8", "11" and "12" map to real speeds; everything else, including an
        /// empty field, gives Speed1200, which IsConfigured rejects.
        /// </summary>
        private eSerialSpeed SerialSpeedEnum(String speed)
        {
            try
            {
                switch (speed)
                {
                    case "6":
                        return eSerialSpeed.Speed9600;
                    case "8":
                        return eSerialSpeed.Speed19200;
                    case "11":
                        return eSerialSpeed.Speed57600;
                    case "12":
                        return eSerialSpeed.Speed115200;
                }
            }
            catch (Exception ex) { 
                 System.Diagnostics.Debug.Write("nwi ex : " + ex.StackTrace);
            }
            return eSerialSpeed.Speed1200;
        }
        /// <summary>
        /// True only when IPAddress.TryParse accepts the text.
        /// </summary>
        private Boolean IpAddressValidation(String ipFromConfig)
        {
            try
            {
                System.Net.IPAddress temp = null;
                if (System.Net.IPAddress.TryParse(ipFromConfig, out temp) && temp != null)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                 System.Diagnostics.Debug.Write("nwi ex : " + ex.StackTrace);
            }
            return false;
        }
        /// <summary>
        /// Turns pairs of hex digits into bytes, for example "0A1B" into 0x0A, 0x1B; an odd-length
        /// string makes the last Substring throw.
        /// </summary>
        private Byte[] HexadecimalStringToArray(String str)
        {
            return Enumerable.Range(0, str.Length)
                    .Where(x => x % 2 == 0)
                    .Select(x => Convert.ToByte(str.Substring(x, 2), 16))
                    .ToArray();
        }
        /// <summary>
        /// Starts again from the template, sets each setting through the properties in
        /// template mode, then encodes the text. The MAC is written as six raw bytes at offsets
        /// 2-7, followed by CR LF at 8-9, so the template text must be at least 10 characters long.
        /// </summary>
        public Byte[] ApplyBuffer(String ipAddress,int port,string gatewayAddress,string subnetMask,eSerialSpeed serialSpeed,string macAddress)
        {
            try
            {
                applyString = WIZValidValue.ApplyString;
                applyBuffMode = true;
                IpAddress = ipAddress;
                Port = port;
                GatewayAddress = gatewayAddress;
                SubnetMask = subnetMask;
                SerialSpeed = serialSpeed;
                InactivityTimer = InactivityTimerFromSWSettings;
                Byte[] getApplyBuffer = Encoding.ASCII.GetBytes(applyString);
                Array.Copy(PacketHelper.MacToBytes(macAddress), 0, getApplyBuffer, 2, 6);
                getApplyBuffer[8] = 0x0D;
                getApplyBuffer[9] = 0x0A;
                MacAddress = macAddress;
                applyBuffMode = false;
                return getApplyBuffer;
            }
            catch (Exception ex)
            {
                 System.Diagnostics.Debug.Write("nwi ex : " + ex.StackTrace);
            }
            // Reached only after an exception, and returns null in that case.
            applyBuffMode = false;
            return null;
        }
    }
}
