/*
 * Defines the contract SetKeyOperation relies on: encrypting and decrypting payloads, and
 * checksumming packet bytes with its own stored keys.
 */
namespace IPconfigTool
{
    /// <summary>
    /// Provides encryption for protocol messages
    /// </summary>
    public interface IUdpProtocolEncryptor
    {
        byte[] Key { get; set; }
        byte[] DefaultKey { get; }

        /// <summary>
        /// Encrypt message
        /// </summary>
        /// <param name="data">Data to be encrypted</param>
        /// <returns>Encrypted bytes</returns>
        byte[] Encrypt(byte[] data);

        /// <summary>
        /// Decrypt data
        /// </summary>
        /// <param name="data">Data to be decrypted</param>
        /// <returns>Decrypted data</returns>
        byte[] Decrypt(byte[] data);

        /// <summary>
        /// Checksums count bytes of data starting at start. SetKeyOperation passes the whole packet
        /// built so far.
        /// </summary>
        ushort GetCRC(byte[] data, int start, int count);
    }
}
