/*
 * Checks which address and port pairs TCPIP_OK accepts, each address given as the text of an
 * IPAddressControl.
 */
using IPAddressControlLib;
using IPconfigTool;
using Xunit;

namespace IPconfigTool.Tests
{
    public class HardwareHelperTests
    {
        static bool TcpipOk(string text, decimal num, bool wan = false)
        {
            return HardwareHelper.TCPIP_OK(new IPAddressControl { Text = text }, num, wan, false);
        }

        [Fact]
        public void TcpipOkAcceptsAnAddressWithAUsableLastOctetAndAPort()
        {
            Assert.True(TcpipOk("192.168.20.11", 5000));
            Assert.False(TcpipOk("192.168.20.11", 0));
            Assert.False(TcpipOk("192.168.20.1", 5000));
            Assert.False(TcpipOk("192.168.20.250", 5000));
            Assert.False(TcpipOk("...", 5000));

            // With the third argument true, an address ending in 255 passes with port 1, but port
            // 0 and an empty address still fail.
            Assert.True(TcpipOk("10.0.0.255", 1, wan: true));
            Assert.False(TcpipOk("10.0.0.255", 0, wan: true));
            Assert.False(TcpipOk("...", 1, wan: true));
        }
    }
}
