/*
 * Checks NonDBNetworkWIZ750SRInfo, which is built from a text reply of two-letter records
 * separated by CR LF. Reply builds one that IsConfigured accepts, with the FL and IT records open
 * to change.
 */
using System.Linq;
using System.Text;
using IPconfigTool;
using Xunit;

namespace IPconfigTool.Tests
{
    public class NonDBNetworkWIZ750SRInfoTests
    {
        static NonDBNetworkWIZ750SRInfo Reply(string flowControl = "4", string inactivityTimer = "60")
        {
            // The MA record holds the six MAC bytes raw rather than as text.
            // InactivityTimerFromSWSettings is set to the reply's IT value of 60, so the default
            // reply matches.
            return new NonDBNetworkWIZ750SRInfo("MA\0\b\u00DC\0\0\u0005\r\nPW \r\nMC00:08:DC:00:00:05\r\nVR1.2.5\r\nIM0\r\nOP2\r\nLI10.0.0.5\r\n" +
                "SM255.255.255.0\r\nGW10.0.0.1\r\nDS10.0.0.5\r\nLP5002\r\nRP5002\r\nRH10.0.0.5\r\nBR12\r\nDB1\r\nPR0\r\nSB0\r\n" +
                $"FL{flowControl}\r\nIT{inactivityTimer}\r\nPT10\r\nPS0\r\nPD00\r\nTE1\r\nSS2B2B2B\r\nCP0\r\nDG0\r\nNP\r\nKA0\r\nRI3000\r\n")
            {
                InactivityTimerFromSWSettings = 60
            };
        }

        [Fact]
        public void IsConfiguredComparesTheReplyWithTheTemplate()
        {
            Assert.True(Reply().IsConfigured());
            // A different FL or IT record, or a ServerIP other than the reply's host, makes
            // IsConfigured false.
            Assert.False(Reply(flowControl: "2").IsConfigured());
            Assert.False(Reply(inactivityTimer: "30").IsConfigured());

            NonDBNetworkWIZ750SRInfo movedHost = Reply();
            movedHost.ServerIP = "10.0.0.9";
            Assert.False(movedHost.IsConfigured());
        }

        [Fact]
        public void ApplyBufferFillsTheTemplateAndPutsTheMacFirst()
        {
            NonDBNetworkWIZ750SRInfo info = Reply();
            byte[] packet = info.ApplyBuffer("10.0.0.8", 6000, "10.0.0.1", "255.255.0.0", eSerialSpeed.Speed57600, "00:08:DC:00:00:05");
            string text = Encoding.ASCII.GetString(packet);

            // The packet opens with MA, the six raw MAC bytes and CR LF. The IP fills LI, RH and
            // DS, the port fills both LP and RP, and Speed57600 becomes BR11.
            Assert.Equal(new byte[] { 0x4D, 0x41, 0x00, 0x08, 0xDC, 0x00, 0x00, 0x05, 0x0D, 0x0A }, packet.Take(10));
            foreach (string record in new[] { "LI10.0.0.8", "RH10.0.0.8", "DS10.0.0.8", "LP6000", "RP6000", "GW10.0.0.1", "SM255.255.0.0", "BR11", "IT60" })
            {
                Assert.Contains("\r\n" + record + "\r\n", text);
            }
            // The module's own settings read as before.
            Assert.Equal("10.0.0.5", info.IpAddress);
            Assert.Equal(5002, info.Port);
        }
    }
}
