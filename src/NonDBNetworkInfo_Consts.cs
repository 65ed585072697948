/*
 * Fixed protocol values for the network modules: the buffer size, the command words and the
 * default serial framing settings.
 */
namespace IPconfigTool
{
    public static class NonDBNetworkInfo_Consts
    {
        public const int BUFFER_SIZE = 600;

        public static class Commands
        {
            /// <summary>
            /// Every command except MA is four ASCII letters. SetKeyOperation reads reply commands
            /// as four bytes, so KEYR and NACK must stay the same length as KEYC.
            /// </summary>
            public const string MA = "MA";
            public const string IMIN = "IMIN";
            public const string IMAV = "IMAV";
            public const string IMAC = "IMAC";
            public const string IMAX = "IMAX";
            public const string SETT = "SETT";
            public const string SETC = "SETC";
            public const string KEYC = "KEYC";
            public const string KEYR = "KEYR";
            public const string NACK = "NACK";
        }

        public const byte STOP_BIT = 1;

        public const byte DELIMITER_CHAR = 0;

        public const short DELIMITER_SIZE = 0;

        public const short DELIMITER_TIME = 1;

        public const short DELIMITER_IDLE_TIME = 600;

        public const byte UDP_OPTION = 0;

        public const byte CONNECT = 255;
    }
}
