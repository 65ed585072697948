/*
 * Checks the UdpProtocolEncryptor round trip and its CRC, and the key size of the default key
 * provider, all without a network.
 */
using System.Linq;
using System.Text;
using IPconfigTool;
using Xunit;

namespace IPconfigTool.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void EncryptKeepsTheLengthOfWholeBlocksAndDecryptRestores()
        {
            UdpProtocolEncryptor encryptor = new UdpProtocolEncryptor();
            // Two keys back to back, as a KEYC request carries them; the length check below
            // expects 64 bytes, which is whole AES blocks.
            byte[] keys = encryptor.Key.Concat(encryptor.DefaultKey).ToArray();

            byte[] encrypted = encryptor.Encrypt(keys);

            Assert.Equal(64, encrypted.Length);
            Assert.NotEqual(keys, encrypted);
            Assert.Equal(keys, encryptor.Decrypt(encrypted));
            // A part block is padded with zeros.
            Assert.Equal(new byte[] { 1, 2, 3 }.Concat(new byte[13]), encryptor.Decrypt(encryptor.Encrypt(new byte[] { 1, 2, 3 })));
        }

        [Fact]
        public void CrcIsXmodem()
        {
            byte[] data = Encoding.ASCII.GetBytes("xx123456789");
            UdpProtocolEncryptor encryptor = new UdpProtocolEncryptor();

            // Offset 2 and count 9 skip the "xx" prefix, so the value is that of the nine digits
            // alone; an empty range gives 0.
            Assert.Equal(0x31C3, encryptor.GetCRC(data, 2, 9));
            Assert.Equal(0, encryptor.GetCRC(data, 0, 0));
        }

        [Fact]
        public void TheDefaultKeyIs256Bit()
        {
            Aes256DefaultEncryptionKeyProvider provider = new Aes256DefaultEncryptionKeyProvider();

            Assert.True(provider.Is256bitEncryption());
            Assert.False(provider.Is128bitEncryption());
        }
    }
}
