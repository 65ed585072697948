using System.Linq;
using IPconfigTool;
using ModuleSimulator;
using Xunit;

namespace IPconfigTool.Tests
{
    public class WiznetTests
    {
        const string IMIN = "00:08:DC:00:00:01", IMAC = "00:08:DC:00:00:03", IMAX = "00:08:DC:00:00:04", WIZ750SR = "00:08:DC:00:00:05";

        static BaseNonDBNetworkInfo Find(string mac)
        {
            return Wiznet.SearchNetworks().Single(n => n.MacAddress == mac);
        }

        [Fact]
        public void SearchFindsEveryModuleOfBothKinds()
        {
            using (ModuleStandIn.Start())
            {
                // Both sides are sorted so the assert does not depend on the order SearchNetworks
                // returns modules. The default search lists all five, and the WIZ750SR module
                // reports a three-part version.
                Assert.Equal(new[]
                {
                    "00:08:DC:00:00:01 192.168.20.11 5000 5.2",
                    "00:08:DC:00:00:02 192.168.20.12 1996 4.1",
                    "00:08:DC:00:00:03 192.168.20.13 5000 6.3",
                    "00:08:DC:00:00:04 192.168.20.14 5000 7.0",
                    "00:08:DC:00:00:05 192.168.20.15 5002 1.2.5",
                }, Wiznet.SearchNetworks().Select(n => $"{n.MacAddress} {n.IpAddress} {n.Port} {n.SoftwareVersion}").OrderBy(s => s));

                // Searching with eAcNetType.AC825 leaves out the WIZ750SR module and returns only
                // the other four.
                Assert.Equal(new[] { IMIN, "00:08:DC:00:00:02", IMAC, IMAX }, Wiznet.SearchNetworks(eAcNetType.AC825).Select(n => n.MacAddress).OrderBy(m => m));
            }
        }

        [Theory]
        [InlineData(IMIN)]
        [InlineData(IMAX)]
        [InlineData(WIZ750SR)]
        public void ConfigureNetworkWritesTheNewSettings(string mac)
        {
            using (ModuleStandIn.Start())
            {
                BaseNonDBNetworkInfo entity = Find(mac);
                entity.IpAddress = "10.0.0.8";
                entity.Port = 6000;
                entity.SerialSpeed = eSerialSpeed.Speed57600;

                // Success is the string true, and a fresh search then shows the new IP, port and
                // serial speed.
                Assert.Equal("true", Wiznet.ConfigureNetwork(entity));

                BaseNonDBNetworkInfo found = Find(mac);
                Assert.Equal(("10.0.0.8", 6000, eSerialSpeed.Speed57600), (found.IpAddress, found.Port, found.SerialSpeed));
            }
        }

        [Fact]
        public void ConfigureNetworkReturnsTheReasonOfANack()
        {
            using (ModuleStandIn.Start())
            {
                // Sent as to a module that takes plain settings, which the encrypted one refuses.
                BaseNonDBNetworkInfo entity = Find(IMAX);
                entity.Command = NonDBNetworkInfo_Consts.Commands.IMAC;

                // On a refusal the result is the reason text instead of true.
                Assert.Equal("Key", Wiznet.ConfigureNetwork(entity));
            }
        }

        [Fact]
        public void ResetNetworkKeyGivesTheModuleTheDefaultKey()
        {
            using (Simulator simulator = ModuleStandIn.Start())
            {
                BaseNonDBNetworkInfo imax = Find(IMAX);

                // The first reset succeeds and leaves the simulator's binary module at index 3
                // with the encryptor's default key. Repeating the reset fails, and so does a reset
                // of the IMAC module.
                Assert.True(Wiznet.ResetNetworkKey(imax));
                Assert.Equal(new UdpProtocolEncryptor().DefaultKey, simulator.BinaryModules[3].Key);

                // The module no longer holds the key of the EncryptionKey setting.
                Assert.False(Wiznet.ResetNetworkKey(imax));
                Assert.False(Wiznet.ResetNetworkKey(Find(IMAC)));
            }
        }
    }
}
