/*
 * Exposes one read-only key for encrypting protocol messages.
 */
namespace IPconfigTool
{
    public interface IEncryptionKeyProvider
    {
        byte[] Key { get; }
    }
}
