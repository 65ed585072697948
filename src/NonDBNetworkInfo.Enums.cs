/*
 * Enums for serial port settings and for the reasons a module gives when it refuses a request.
 */
namespace IPconfigTool
{
    /// <summary>
    /// Each speed is one byte, and the value grows with the baud rate, from 0xA0 for 1200 to 0xFF
    /// for 115200.
    /// </summary>
    public enum eSerialSpeed
    {
        Defualt = 0,
        Speed1200 = 0xA0,
        Speed2400 = 0xD0,
        Speed4800 = 0xE8,
        Speed9600 = 0xF4,
        Speed19200 = 0xFA,
        Speed38400 = 0xFD,
        Speed57600 = 0xFE,
        Speed115200 = 0xFF
    }

    public enum eSerialDataSize
    {
        Defualt = 0,
        Size7Bit = 0x7,
        Size8Bit = 0x8,
    }

    public enum eFlowControl
    {
        None = 0,
        XON_XOFF = 1,
        CTS_RTS_OLD = 2,
        CTS_RTS_NEW = 3
    }

    public enum eParity
    {
        No = 0,
        Odd = 1,
        Even = 2,
    }

    /// <summary>
    /// SetKeyOperation casts byte 4 of a NACK reply to this enum.
    /// </summary>
    internal enum eNackReason
    {
        CRC = 0,
        Key = 1,
        Data = 2,
        Command = 3,
    }
}
