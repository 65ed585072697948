/*
 * Codes for panel hardware type, the DHCP option, the debug state and the network type.
 */
namespace IPconfigTool
{
    public enum eHardwareType
    {
        Defualt = 0x00,
        AC525 = 0x01,
        MDN32 = 0x02,
        MDIP32 = 0x03,
        HLX20 = 0x04,
        AC825 = 0x05,
        AC = 0x06,
    }

    public enum eDhcpOption
    {
        Off = 0x00,
        On = 0x01
    }

    /// <summary>
    /// Here On is 0 and Off is 1.
    /// </summary>
    public enum eDebugCode
    {
        On = 0x00,
        Off = 0x01,
        HLX20 = 0x02,
        Wrong = 0x64
    }

    /// <summary>
    /// All is -1, outside the real types. Wiznet.SearchNetworks uses it as its default and adds the
    /// WIZ750SR search only for All or AC.
    /// </summary>
    public enum eAcNetType
    {
        All = -1,
        AC = 0,
        AC825 = 1,
        DigiTool = 2
    }
}
