/*
 * The common shape of a module's network settings, whatever form its reply takes. Members that
 * every kind of module reads from its own reply are abstract; those that only the binary layout
 * holds are plain virtual properties, kept on the object for the other kinds.
 */
using System;

namespace IPconfigTool
{
    public abstract class BaseNonDBNetworkInfo
    {
        public abstract string Command { get; set; }

        public abstract Byte[] Buffer { get; set; }

        public abstract string MacAddress { get; set; }

        public abstract string IpAddress { get; set; }

        public abstract string SubnetMask { get; set; }

        public abstract string GatewayAddress { get; set; }

        public abstract int Port { get; set; }

        public abstract string ServerIP { get; set; }

        public abstract int ServerPort { get; set; }

        public abstract eSerialSpeed SerialSpeed { get; set; }

        public abstract eMode Mode { get; set; }

        public virtual string ServerAddress { get; set; }

        public virtual eDebugCode DebugCode { get; set; }

        public virtual byte Connect { get; set; }

        public virtual string Configuration { get; set; }

        public virtual string Version { get; set; }

        public virtual string Status { get; set; }

        public virtual byte UdpOption { get; set; }

        public virtual byte DelimiterChar { get; set; }

        public virtual short DelimiterTime { get; set; }

        public virtual short DelimiterIdleTime { get; set; }

        public virtual short DelimiterSize { get; set; }

        public virtual eDhcpOption DhcpOption { get; set; }

        public virtual eFlowControl FlowControl { get; set; }

        public virtual eSerialDataSize SerialDataSize { get; set; }

        public virtual eParity Parity { get; set; }

        public virtual byte StopBit { get; set; }

        public virtual string SoftwareVersion { get; set; }

        public eHardwareType HardwareType { get; set; }

        /// <summary>
        /// Only the extended AC825 reply, IMAX, comes from a module that takes encrypted requests.
        /// </summary>
        public bool IsEncrypted
        {
            get { return Command == NonDBNetworkInfo_Consts.Commands.IMAX; }
        }

        public abstract Boolean IsConfigured();

        public abstract Byte[] FIND_STRING();
    }
}
