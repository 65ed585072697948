/*
 * Encrypts and decrypts protocol messages with AES in CBC mode, an all-zero IV and zero padding,
 * so a message whose length is a multiple of 16 keeps its length both ways.
 */
using System.Security.Cryptography;

namespace IPconfigTool
{
    internal class AesProtocolMessageEncrypter : IProtocolMessageEcrypter
    {
        public byte[] Encrypt(byte[] data, byte[] key)
        {
            return Transform(data, key, true);
        }

        public byte[] Decrypt(byte[] data, byte[] key)
        {
            return Transform(data, key, false);
        }

        static byte[] Transform(byte[] data, byte[] key, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.Zeros;
                aes.Key = key;
                aes.IV = new byte[16];

                using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                {
                    return transform.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }
    }
}
