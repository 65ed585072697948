/*
 * Interprets a fixed-layout binary reply from a converter module, exposing each setting as a
 * property that reads or writes bytes at a fixed offset in Buffer. The byte-array constructor
 * keeps the caller's array, so every setter edits that same array in place and later reads see the
 * change. GetHardwareType classifies the module from the four-character command at offset 0,
 * falling back to the debug code and flow control, and IsConfigured uses that type to pick one of
 * several rule sets. Unless the command is "IMAX", IsConfigured also zeroes every byte from offset
 * 49 onward.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace IPconfigTool
{
    internal class NonDBNetworkInfo : BaseNonDBNetworkInfo
    {
        /// <summary>
        /// Read as exactly four ASCII characters from offset 0; the setter writes only as many
        /// bytes as the new string has, so a shorter string leaves the rest of the old command in
        /// place.
        /// </summary>
        [DataMember]
        public override string Command
        {
            get
            {
                return Encoding.ASCII.GetString(Buffer, 0, 4);
            }
            set
            {
                Array.Copy(Encoding.ASCII.GetBytes(value), Buffer, Encoding.ASCII.GetBytes(value).Length);
            }
        }

        /// <summary>
        /// Offsets used by the properties below: 0-3 command, 4-9 MAC, 10 mode, 11-14 IP, 15-18
        /// mask, 19-22 gateway, 23-24 port, 25-28 server address, 29-30 server port, 31 speed, 32
        /// data size, 33 parity, 34 stop bit, 35 flow control, 36 delimiter char, 37-38 delimiter
        /// size, 39-40 delimiter time, 41-42 idle time, 43 debug code, 44-45 version, 46 DHCP, 47
        /// UDP option, 48 connect. Nothing checks the length, so a short buffer makes these
        /// properties throw.
        /// </summary>
        [DataMember]
        public override Byte[] Buffer { get; set; }
        /// <summary>
        /// Byte 43; a code that is not a defined eDebugCode reads as Wrong, and assigning an
        /// undefined value stores 100 instead.
        /// </summary>
        [DataMember] public override eDebugCode DebugCode
        {
            get
            {
                if (!Enum.IsDefined(typeof(eDebugCode), (int)Buffer[43]))
                    return eDebugCode.Wrong;

                return (eDebugCode)Buffer[43];
            }
            set
            {
                if (!Enum.IsDefined(typeof(eDebugCode), value))
                {
                    Buffer[43] = 100;
                    return;
                }

                Buffer[43] = (byte)value;
            }
        }

        [DataMember]
        public override string MacAddress
        {
            get { return PacketHelper.BytesToMac(new List<byte>(Buffer).GetRange(4, 6).ToArray()); }
            set { Array.Copy(PacketHelper.MacToBytes(value), 0, Buffer, 4, 6); }
        }

        [DataMember]
        public override string IpAddress
        {
            get { return PacketHelper.BytesToIp(new List<byte>(Buffer).GetRange(11, 4).ToArray()); }
            set { Array.Copy(PacketHelper.IpToBytes(value), 0, Buffer, 11, 4); }
        }

        [DataMember]
        public override string SubnetMask
        {
            get { return PacketHelper.BytesToIp(new List<byte>(Buffer).GetRange(15, 4).ToArray()); }
            set { Array.Copy(PacketHelper.IpToBytes(value), 0, Buffer, 15, 4); }
        }

        [DataMember]
        public override string GatewayAddress
        {
            get { return PacketHelper.BytesToIp(new List<byte>(Buffer).GetRange(19, 4).ToArray()); }
            set { Array.Copy(PacketHelper.IpToBytes(value), 0, Buffer, 19, 4); }
        }

        [DataMember]
        public override string ServerAddress
        {
            get { return PacketHelper.BytesToIp(new List<byte>(Buffer).GetRange(25, 4).ToArray()); }
            set { Array.Copy(PacketHelper.IpToBytes(value), 0, Buffer, 25, 4); }
        }

        [DataMember]
        public override int Port
        {
            // The two stored bytes are swapped before BytesToPort, so the order in the packet is
            // the reverse of the order BytesToPort takes.
            get
            {
                byte[] toConvert = new List<byte>(Buffer).GetRange(23, 2).ToArray();
                Array.Reverse(toConvert, 0, toConvert.Length);
                return PacketHelper.BytesToPort(toConvert);
            }
            set
            {
                Array.Copy(PacketHelper.PortToBytes(value), 0, Buffer, 23, 2);
            }
        }

        [DataMember]
        public override byte Connect
        {
            get { return Buffer[48]; }
            set { Buffer[48] = value; }
        }

        /// <summary>
        /// These four are stored on the object only, not in Buffer, so they never reach the packet.
        /// </summary>
        [DataMember]
        public override string Configuration { get; set; }
        [DataMember]
        public override string Version { get; set; }
        [DataMember]
        public override string Status { get; set; }
        [DataMember]
        public override string ServerIP { get; set; }

        [DataMember]
        public override int ServerPort
        {
            get
            {
                Byte[] toConvert = new List<byte>(Buffer).GetRange(29, 2).ToArray();
                Array.Reverse(toConvert, 0, toConvert.Length);
                return PacketHelper.BytesToPort(toConvert);
            }
            set { Array.Copy(PacketHelper.PortToBytes(value), 0, Buffer, 29, 2); }
        }

        /// <summary>
        /// Byte 31; an undefined code reads as Defualt, and the setter ignores undefined values,
        /// leaving the byte unchanged. Mode, DhcpOption, FlowControl, SerialDataSize and Parity
        /// follow the same pattern with their own offsets and fallbacks.
        /// </summary>
        [DataMember]
        public override eSerialSpeed SerialSpeed
        {
            get
            {
                if (Enum.IsDefined(typeof(eSerialSpeed), (int)Buffer[31]))
                {
                    return (eSerialSpeed)Buffer[31];
                }

                return eSerialSpeed.Defualt;
            }
            set
            {
                if (Enum.IsDefined(typeof(eSerialSpeed), value))
                {
                    Buffer[31] = (byte)value;
                }
            }
        }
        [DataMember]
        public override byte UdpOption
        {
            get { return Buffer[47]; }
            set { Buffer[47] = value; }
        }

        [DataMember]
        public override byte DelimiterChar
        {
            get { return Buffer[36]; }
            set { Buffer[36] = value; }
        }

        /// <summary>
        /// Stored big-endian: the getter reverses bytes 39-40 before BitConverter, which reads
        /// little-endian on the usual Windows machine, and the setter reverses after it. For
        /// example, 1 is stored as 0x00, 0x01.
        /// </summary>
        [DataMember]
        public override short DelimiterTime
        {
            get
            {
                Byte[] toConvert = new List<byte>(Buffer).GetRange(39, 2).ToArray();
                Array.Reverse(toConvert, 0, toConvert.Length);
                return BitConverter.ToInt16(toConvert, 0);
            }
            set
            {
                Byte[] toConvert = BitConverter.GetBytes(value);
                Array.Reverse(toConvert, 0, toConvert.Length);
                Array.Copy(toConvert, 0, Buffer, 39, 2);
            }
        }

        [DataMember]
        public override short DelimiterIdleTime
        {
            // Same big-endian rule at bytes 41-42; the 600 that IsConfiguredPartB demands is
            // stored as 0x02, 0x58.
            get
            {
                Byte[] toConvert = new List<byte>(Buffer).GetRange(41, 2).ToArray();
                Array.Reverse(toConvert, 0, toConvert.Length);
                return BitConverter.ToInt16(toConvert, 0);
            }
            set
            {
                Byte[] toConvert = BitConverter.GetBytes(value);
                Array.Reverse(toConvert, 0, toConvert.Length);
                Array.Copy(toConvert, 0, Buffer, 41, 2);
            }
        }

        [DataMember]
        public override short DelimiterSize
        {
            get
            {
                Byte[] toConvert = new List<byte>(Buffer).GetRange(37, 2).ToArray();
                Array.Reverse(toConvert, 0, toConvert.Length);
                return BitConverter.ToInt16(toConvert, 0);
            }
            set
            {
                Byte[] toConvert = BitConverter.GetBytes(value);
                Array.Reverse(toConvert, 0, toConvert.Length);
                Array.Copy(toConvert, 0, Buffer, 37, 2);
            }
        }

        [DataMember]
        public override eMode Mode
        {
            get
            {
                if (Enum.IsDefined(typeof(eMode), (int)Buffer[10]))
                {
                    return (eMode)Buffer[10];
                }

                return eMode.Mixed;
            }
            set
            {
                if (Enum.IsDefined(typeof(eMode), value))
                {
                    Buffer[10] = (byte)value;
                }
            }
        }

        [DataMember]
        public override eDhcpOption DhcpOption
        {
            get
            {
                if (Enum.IsDefined(typeof(eDhcpOption), (int)Buffer[46]))
                {
                    return (eDhcpOption)Buffer[46];
                }

                return eDhcpOption.Off;
            }
            set
            {
                if (Enum.IsDefined(typeof(eDhcpOption), value))
                {
                    Buffer[46] = (byte)value;
                }
            }
        }

        [DataMember]
        public override eFlowControl FlowControl
        {
            get
            {
                if (Enum.IsDefined(typeof(eFlowControl), (int)Buffer[35]))
                {
                    return (eFlowControl)Buffer[35];
                }

                return eFlowControl.None;
            }
            set
            {
                if (Enum.IsDefined(typeof(eFlowControl), value))
                {
                    Buffer[35] = (byte)value;
                }
            }
        }

        [DataMember]
        public override eSerialDataSize SerialDataSize
        {
            get
            {
                if (Enum.IsDefined(typeof(eSerialDataSize), (int)Buffer[32]))
                {
                    return (eSerialDataSize)Buffer[32];
                }

                return eSerialDataSize.Defualt;
            }
            set
            {
                if (Enum.IsDefined(typeof(eSerialDataSize), value))
                {
                    Buffer[32] = (byte)value;
                }
            }
        }

        [DataMember]
        public override eParity Parity
        {
            get
            {
                if (Enum.IsDefined(typeof(eParity), (int)Buffer[33]))
                {
                    return (eParity)Buffer[33];
                }

                return eParity.No;
            }
            set
            {
                if (Enum.IsDefined(typeof(eParity), value))
                {
                    Buffer[33] = (byte)value;
                }
            }
        }

        [DataMember]
        public override byte StopBit
        {
            get { return Buffer[34]; }
            set { Buffer[34] = value; }
        }

        /// <summary>
        /// Joins bytes 44 and 45; for example, 5 and 2 give "5.2".
        /// </summary>
        public override string SoftwareVersion
        {
            get { return $"{SoftwareMajorVersion}.{SoftwareMinorVersion}"; }
        }

        [DataMember]
        public byte SoftwareMajorVersion
        {
            get
            {
                return Buffer[44];
            }
            set { Buffer[44] = value; }
        }

        [DataMember]
        public byte SoftwareMinorVersion
        {
            get
            {

                return Buffer[45];
            }
            set { Buffer[45] = value; }
        }

        /// <summary>
        /// Reads the same byte as UdpOption, but returns false instead of throwing when the buffer
        /// is shorter than 48 bytes.
        /// </summary>
        public bool IsCoupled
        {
            get
            {
                if (Buffer.Length < 48)
                {
                    return false;
                }

                return Buffer[47] > 0;
            }
        }

        /// <summary>
        /// Takes 15 ASCII characters starting at offset 48, so it overlaps the Connect byte;
        /// buffers shorter than 63 bytes give an empty string.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                if (Buffer.Length < 63) return string.Empty;
                return Encoding.ASCII.GetString(Buffer, 48, 15);
            }
        }





        /// <summary>
        /// Keeps a reference to the given array, so IsConfigured's zeroing of the tail changes the
        /// caller's bytes too.
        /// </summary>
        public NonDBNetworkInfo(Byte[] buffer)
        {
            this.Buffer = buffer;
        }

        public NonDBNetworkInfo()
        {

        }
        /// <summary>
        /// Returns true only when the settings match the rule set for the detected hardware type; a
        /// type with no case in the switch keeps the result false.
        /// </summary>
        public override Boolean IsConfigured()
        {
            Boolean isConfigured = false;
            // Any exception is swallowed, and the method returns whatever isConfigured held at
            // that moment, which is false if the throw came before a case finished.
            try
            {
                eHardwareType hardwareType = GetHardwareType(this);
                switch (hardwareType)
                {
                    case eHardwareType.AC525:
                        isConfigured = this.IsConfiguredPartA() && this.FlowControl == eFlowControl.None;
                        break;
                    case eHardwareType.MDIP32:
                        isConfigured = this.IsConfiguredPartB() && this.FlowControl == eFlowControl.CTS_RTS_OLD && !(this.Buffer[14] > (int)eMaxValue.IpAddressMDN32);
                        break;
                    case eHardwareType.MDN32:
                        isConfigured = this.IsConfiguredPartB() && this.FlowControl == eFlowControl.None && !(this.Buffer[14] > (int)eMaxValue.IpAddressMDN32);
                        break;
                    case eHardwareType.HLX20:
                        isConfigured = this.IsConfiguredHLX();
                        break;
                    case eHardwareType.AC825:
                        // The server port must be exactly one above the local port, for example
                        // 5000 and 5001, and the server address must equal PacketHelper.ServerIP.
                        isConfigured = (this.Mode == eMode.Mixed && this.ServerPort == this.Port + 1 && this.ServerAddress == PacketHelper.ServerIP) && this.DhcpOption == eDhcpOption.Off;
                        break;
                }
                // An "IMAX" reply returns here, before the tail check and without changing any
                // bytes.
                if (Command == NonDBNetworkInfo_Consts.Commands.IMAX)
                    return isConfigured;
                // Any nonzero byte past offset 48 marks the module as not configured and is
                // cleared in place, so a second call on the same buffer can pass where the first
                // failed.
                for (int i = 49; i < Buffer.Length; i++)
                {
                    if (Buffer[i] != 0)
                    {
                        Buffer[i] = 0;
                        isConfigured = false;
                    }
                }
            }
            catch (Exception)
            {
            }

            return isConfigured;
        }

        public override Byte[] FIND_STRING()
        {
            return Encoding.ASCII.GetBytes("FIND");
        }

        /// <summary>
        /// Known command strings decide the type directly; otherwise a debug code of HLX20 picks
        /// HLX20, and failing that, any nonzero flow-control byte means MDIP32 and zero means
        /// MDN32.
        /// </summary>
        public static eHardwareType GetHardwareType(NonDBNetworkInfo nInfo)
        {
            switch (nInfo.Command)
            {
                case NonDBNetworkInfo_Consts.Commands.MA:
                    return eHardwareType.MDN32;
                case NonDBNetworkInfo_Consts.Commands.IMAV:
                    return eHardwareType.AC525;
                case NonDBNetworkInfo_Consts.Commands.IMAC:
                case NonDBNetworkInfo_Consts.Commands.IMAX:
                    return eHardwareType.AC825;
                default:
                    if (nInfo.DebugCode == eDebugCode.HLX20)
                    {
                        return eHardwareType.HLX20;
                    }

                    break;
            }

            if (nInfo.FlowControl != eFlowControl.None)
            {
                return eHardwareType.MDIP32;
            }

            return eHardwareType.MDN32;
        }

        /// <summary>
        /// Shared base rule: the module's IP must equal its server address. Modules that
        /// MDN32WithDHCPofMileren accepts must be in Server mode; all others must be in Mixed mode
        /// with DHCP off.
        /// </summary>
        private Boolean IsConfiguredPartA()
        {
            if (MDN32WithDHCPofMileren())
            {
                return Mode == eMode.Server && IpAddress == ServerAddress;
            }
            return Mode == eMode.Mixed && DhcpOption == eDhcpOption.Off && IpAddress == ServerAddress;
        }

        /// <summary>
        /// Adds fixed serial and packing rules to part A: debug off, UDP option 0, delimiter time
        /// 1, idle time 600, no size or character delimiter, one of four baud rates, 8 data bits,
        /// no parity and one stop bit.
        /// </summary>
        private Boolean IsConfiguredPartB()
        {
            if (IsConfiguredPartA() && DebugCode == eDebugCode.Off && UdpOption == NonDBNetworkInfo_Consts.UDP_OPTION && DelimiterTime == NonDBNetworkInfo_Consts.DELIMITER_TIME && DelimiterIdleTime == NonDBNetworkInfo_Consts.DELIMITER_IDLE_TIME && DelimiterSize == NonDBNetworkInfo_Consts.DELIMITER_SIZE && DelimiterChar == NonDBNetworkInfo_Consts.DELIMITER_CHAR)
            {
                if (SerialSpeed == eSerialSpeed.Speed115200 || SerialSpeed == eSerialSpeed.Speed57600 || SerialSpeed == eSerialSpeed.Speed19200 || SerialSpeed == eSerialSpeed.Speed9600)
                {
                    if (SerialDataSize == eSerialDataSize.Size8Bit && Parity == eParity.No)
                    {
                        return StopBit == NonDBNetworkInfo_Consts.STOP_BIT;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// HLX20 rule set: mode Mixed, Server or Client; DHCP Off or On; HLX20 debug code; UDP
        /// option and all delimiter values 0; one of eight baud rates; 8 data bits, no parity, one
        /// stop bit and no flow control.
        /// </summary>
        private Boolean IsConfiguredHLX()
        {
            if (Mode == eMode.Mixed || Mode == eMode.Server || Mode == eMode.Client)
            {
                if (DhcpOption == eDhcpOption.Off || DhcpOption == eDhcpOption.On)
                {
                    if (DebugCode == eDebugCode.HLX20 && UdpOption == 0 && DelimiterTime == 0 && DelimiterIdleTime == 0 && DelimiterSize == 0 && DelimiterChar == 0)
                    {
                        if (SerialSpeed == eSerialSpeed.Speed115200 || SerialSpeed == eSerialSpeed.Speed57600 || SerialSpeed == eSerialSpeed.Speed19200 || SerialSpeed == eSerialSpeed.Speed9600 || SerialSpeed == eSerialSpeed.Speed38400 || SerialSpeed == eSerialSpeed.Speed1200 || SerialSpeed == eSerialSpeed.Speed2400 || SerialSpeed == eSerialSpeed.Speed4800)
                        {
                            if (SerialDataSize == eSerialDataSize.Size8Bit && Parity == eParity.No && StopBit == 1)
                            {
                                return FlowControl == eFlowControl.None;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True for firmware 5.x with a minor version of at least 2 (5.2 or 5.9, but not 6.0), a
        /// MAC string from BytesToMac that starts with "00:50:", and a detected type of MDIP32 or
        /// MDN32.
        /// </summary>
        public Boolean MDN32WithDHCPofMileren()
        {
            return SoftwareMajorVersion == 5 && SoftwareMinorVersion >= 2 && MacAddress.IndexOf("00:50:", StringComparison.Ordinal) == 0 && (GetHardwareType(this) == eHardwareType.MDIP32 || GetHardwareType(this) == eHardwareType.MDN32);
        }
    }
}
