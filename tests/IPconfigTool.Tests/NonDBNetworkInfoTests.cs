/*
 * Checks that NonDBNetworkInfo's properties read and write fixed byte ranges of the buffer handed
 * to its constructor, and how IsConfigured's verdict depends on Command and the other fields.
 * Configured builds a baseline that IsConfigured accepts for IMIN, and each case then changes one
 * or two fields to show which ones flip the result. Every test works on an in-memory buffer only.
 */
using System.Linq;
using IPconfigTool;
using Xunit;

namespace IPconfigTool.Tests
{
    public class NonDBNetworkInfoTests
    {
        /// <summary>
        /// An MDN32 module set up as IsConfigured wants it.
        /// </summary>
        static NonDBNetworkInfo Configured(string command, int length = 49)
        {
            NonDBNetworkInfo info = new NonDBNetworkInfo(new byte[length]);
            info.Command = command;
            info.MacAddress = "00:08:DC:00:00:01";
            info.Mode = eMode.Mixed;
            // IpAddress and ServerAddress share a value: the IMIN case fails when both move
            // together, and the IMAV case fails when only ServerAddress differs.
            info.IpAddress = info.ServerAddress = "192.168.20.11";
            info.Port = 5000;
            info.ServerPort = 5001;
            info.DebugCode = eDebugCode.Off;
            info.DelimiterTime = 1;
            info.DelimiterIdleTime = 600;
            info.SerialSpeed = eSerialSpeed.Speed9600;
            info.SerialDataSize = eSerialDataSize.Size8Bit;
            info.StopBit = 1;
            return info;
        }

        [Fact]
        public void FieldsReadAndWriteTheirPacketBytes()
        {
            byte[] buffer = new byte[49];
            // MAC sits at offset 4 as six raw bytes, IP at offset 11, and port at offset 23 as two
            // big-endian bytes, so 0x13 * 256 + 0x88 = 5000.
            new byte[] { 0x00, 0x50, 0xC2, 0xAB, 0x0C, 0xFF }.CopyTo(buffer, 4);
            new byte[] { 10, 0, 0, 7 }.CopyTo(buffer, 11);
            new byte[] { 0x13, 0x88 }.CopyTo(buffer, 23);
            NonDBNetworkInfo info = new NonDBNetworkInfo(buffer);

            Assert.Equal("00:50:C2:AB:0C:FF", info.MacAddress);
            Assert.Equal("10.0.0.7", info.IpAddress);
            Assert.Equal(5000, info.Port);

            // Setters write straight into the caller's buffer, which is why the asserts read
            // buffer: subnet mask lands at offset 15, server port at 29 high byte first, and
            // DelimiterSize 1 at 37 as 00 01.
            info.MacAddress = "00:08:DC:11:22:33";
            info.SubnetMask = "255.255.254.0";
            info.ServerPort = 0x1234;
            Assert.Equal(new byte[] { 0x00, 0x08, 0xDC, 0x11, 0x22, 0x33 }, buffer.Skip(4).Take(6));
            Assert.Equal(new byte[] { 255, 255, 254, 0 }, buffer.Skip(15).Take(4));
            Assert.Equal(new byte[] { 0x12, 0x34 }, buffer.Skip(29).Take(2));
            Assert.Equal(0x1234, info.ServerPort);

            info.DelimiterSize = 1;
            Assert.Equal(new byte[] { 0x00, 0x01 }, buffer.Skip(37).Take(2));
            Assert.Equal(1, info.DelimiterSize);
        }

        [Fact]
        public void IsConfiguredFollowsTheRulesOfEachHardwareType()
        {
            NonDBNetworkInfo mdn32 = Configured("IMIN");
            Assert.True(mdn32.IsConfigured());
            mdn32.IpAddress = mdn32.ServerAddress = "192.168.20.250";
            Assert.False(mdn32.IsConfigured());

            NonDBNetworkInfo mdip32 = Configured("IMIN");
            mdip32.FlowControl = eFlowControl.CTS_RTS_OLD;
            Assert.True(mdip32.IsConfigured());
            mdip32.FlowControl = eFlowControl.XON_XOFF;
            Assert.False(mdip32.IsConfigured());

            NonDBNetworkInfo ac525 = Configured("IMAV");
            ac525.DebugCode = eDebugCode.On;
            Assert.True(ac525.IsConfigured());
            ac525.ServerAddress = "192.168.20.12";
            Assert.False(ac525.IsConfigured());

            // With DebugCode HLX20 the baseline's delimiter times of 1 and 600 are refused, and
            // both must be 0.
            NonDBNetworkInfo hlx20 = Configured("IMIN");
            hlx20.DebugCode = eDebugCode.HLX20;
            Assert.False(hlx20.IsConfigured());
            hlx20.DelimiterTime = hlx20.DelimiterIdleTime = 0;
            Assert.True(hlx20.IsConfigured());

            // IMAC refuses the baseline until ServerAddress equals PacketHelper.ServerIP, and also
            // refuses a ServerPort equal to Port.
            NonDBNetworkInfo ac825 = Configured("IMAC");
            Assert.False(ac825.IsConfigured());
            ac825.ServerAddress = PacketHelper.ServerIP;
            Assert.True(ac825.IsConfigured());
            ac825.ServerPort = ac825.Port;
            Assert.False(ac825.IsConfigured());
        }

        [Fact]
        public void AnMdn32WithDhcpMustBeInServerMode()
        {
            // A MAC starting 00:50:C2 with software version 5.2 makes MDN32WithDHCPofMileren true,
            // and IsConfigured then wants Mode Server instead of the baseline's Mixed.
            NonDBNetworkInfo info = Configured("IMIN");
            info.MacAddress = "00:50:C2:00:00:01";
            info.SoftwareMajorVersion = 5;
            info.SoftwareMinorVersion = 2;
            Assert.True(info.MDN32WithDHCPofMileren());
            Assert.False(info.IsConfigured());
            info.Mode = eMode.Server;
            Assert.True(info.IsConfigured());
        }

        [Fact]
        public void IsConfiguredClearsTheTailUnlessTheReplyIsImax()
        {
            // The 60-byte buffer gives room for byte 55. For IMAC, IsConfigured reports the
            // nonzero tail and also zeroes it, so a second call on the same info passes.
            NonDBNetworkInfo imac = Configured("IMAC", 60);
            imac.ServerAddress = PacketHelper.ServerIP;
            imac.Buffer[55] = 7;
            Assert.False(imac.IsConfigured());
            Assert.Equal(0, imac.Buffer[55]);
            Assert.True(imac.IsConfigured());

            // For IMAX the tail stays as sent and the reply counts as encrypted.
            NonDBNetworkInfo imax = Configured("IMAX", 60);
            imax.ServerAddress = PacketHelper.ServerIP;
            imax.Buffer[55] = 7;
            Assert.True(imax.IsConfigured());
            Assert.Equal(7, imax.Buffer[55]);
            Assert.True(imax.IsEncrypted);
        }
    }
}
