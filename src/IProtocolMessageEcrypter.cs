/*
 * Encrypts and decrypts a byte message with a symmetric key passed on every call rather than
 * stored.
 */
namespace IPconfigTool
{
    public interface IProtocolMessageEcrypter
    {
        byte[] Encrypt(byte[] data, byte[] key);

        byte[] Decrypt(byte[] data, byte[] key);
    }
}
