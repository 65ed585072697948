/*
 * Classifies a key provider's key strength by byte length alone: a 16-byte key counts as 128-bit,
 * a 32-byte key as 256-bit, and any other length as neither.
 */
using System.Diagnostics.CodeAnalysis;


namespace IPconfigTool;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public static class IEncryptionKeyProviderExtentions
{
    public static bool Is128bitEncryption(this IEncryptionKeyProvider keyProvider)
    {
        return keyProvider.Key.Length == 16;
    }

    public static bool Is256bitEncryption(this IEncryptionKeyProvider keyProvider)
    {
        return keyProvider.Key.Length == 32;
    }
}
