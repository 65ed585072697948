/*
 * Groups the enums and limits used across the client; most enum members have explicit numeric
 * values.
 */
namespace IPconfigTool
{
    public static class ClientConsts
    {
        public enum eInputFunction_NotSPV
        {
            NormallyOpen = 0x0000,
            NotmallyClose = 0x0001,
        }

        public enum eArmSelectType
        {
            Door = 0x0,
            Reader = 0x1,
        }

        public enum eAutoRelock
        {
            None = 0x0,
            OnDoorMonitorClosed = 0x1,
            OnDoorMonitorOpen = 0x2,
        }

        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        public enum eActiveCard
        {
            Active = 0x0001,
            Inactive = 0x0002,
        }

        public enum eCameraArchive
        {
            PCForm = 0x01,
            LocalForm = 0x02,
            PCEvent = 0x03,
            LocalEvent = 0x04,
        }
        public enum eCardDesignPrintMode
        {
            CardDesign = 0x0,
            User = 0x1,
        }

        public enum eFocusStatus
        {
            FirstRow = 0x0,
            LastRow = 0x1,
            BeforeLastRow = 0x2,
        };

        /// <summary>
        /// These members have no explicit values: English is 0, France 1 and Spanish 2. Inserting a
        /// member shifts the numbers of those after it.
        /// </summary>
        public enum eLanguage
        {
            English,
            France,
            Spanish
        }

        public enum eRowOperation
        {
            Init = 0x0,
            Insert = 0x1,
            Update = 0x2,
            Delete = 0x3,
        }
        
        /// <summary>
        /// Also starts at 1, so default(eTCPIPConfiguration) is not a named member.
        /// </summary>
        public enum eTCPIPConfiguration
        {
            AC = 0x1,
            HLX20 = 0x2,
            HLX40 = 0x3,
            AC825 = 0x4
        }
        public const int MaxCardPerUser = 16;
        
        public const int MaxAccessAreasPerNode = 128;

        public const int MaxStatusMapsPerNode = 128;

        public const string ModemPassword = "<modem-password>";

    
    }
}
