/*
 * Pairs an AES message encrypter with a built-in default key and a CRC-16 routine. This gives
 * SetKeyOperation and ApplyOperation one object for encrypting payloads and checksumming packets.
 */
using System;
using System.Configuration;

namespace IPconfigTool
{
    /// <summary>
    /// Provides encryption for protocol messages
    /// </summary>
    internal class UdpProtocolEncryptor : IUdpProtocolEncryptor
    {
        AesProtocolMessageEncrypter Encrypter { get; } = new AesProtocolMessageEncrypter();

        Aes256DefaultEncryptionKeyProvider DefaultKeyProvider { get; } = new Aes256DefaultEncryptionKeyProvider();

        public byte[] Key
        {
            get;
            set;
        } = Convert.FromBase64String(ConfigurationManager.AppSettings["EncryptionKey"]);

        public byte[] DefaultKey
        {
            get
            {
                return DefaultKeyProvider.Key;
            }
        }

        /// <summary>
        /// Encrypt message
        /// </summary>
        /// <param name="data">Data to be encrypted</param>
        /// <returns>Encrypted bytes</returns>
        public byte[] Encrypt(byte[] data)
        {
            // Both directions use DefaultKey from the default key provider, so a message encrypted
            // here decrypts with this same class.
            return Encrypter.Encrypt(data, DefaultKey);
        }

        /// <summary>
        /// Decrypt data
        /// </summary>
        /// <param name="data">Data to be decrypted</param>
        /// <returns>Decrypted data</returns>
        public byte[] Decrypt(byte[] data)
        {
            return Encrypter.Decrypt(data, DefaultKey);
        }

        /// <summary>
        /// A bitwise CRC-16 with polynomial 0x1021, start value 0 and most significant bit first
        /// (the XMODEM variant). The ASCII text 123456789 gives 0x31C3, and a count of 0 gives 0.
        /// </summary>
        public ushort GetCRC(byte[] data, int start, int count)
        {
            ushort CRCValue = 0;
            for (int i = 0; i < count; i++)
            {
                // Each byte is folded into the high half of the register before its eight shift
                // steps.
                CRCValue ^= (ushort)(data[start + i] << 8);
                for (int j = 0; j < 8; j++)
                {
                    CRCValue = (ushort)((CRCValue & 0x8000) != 0 ? (CRCValue << 1) ^ 0x1021 : CRCValue << 1);
                }
            }
            return CRCValue;
        }
    }
}
