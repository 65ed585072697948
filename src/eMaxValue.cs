/*
 * Lists the upper limits for panel records, counts and addresses in one enum, so each limit is
 * read as an int by casting.
 */
namespace IPconfigTool
{
    public enum eMaxValue
    {
        /// <summary>
        /// Several members share a value; TimeZone, AntipassGroup, InputOutputGroup and
        /// VehicleAccessGroup are all 128. ToString on such a value may return any one of their
        /// names.
        /// </summary>
        DefaultMAX = 10000000,
        AccessGroupUnouthorized = 1000000,
        VisitorDepartment = 10000,
        TimeZone = 128,
        TimeZone215 = 32,
        TimeZone825 = 256,
        Holliday = 64,
        AntipassGroup = 128,
        InputOutputGroup = 128,
        VehicleAccessGroup = 128,
        PanelsInNetwork = 32,
        PanelsInNetwork825 = 16,
        Networks = 1024,
        LinksPanel = 100000000,
        UsersCardsAC825 = 100000,
        UsersCardsAC225 = 30000,
        UsersCardsAC215 = 5000,
        EventNumberAC215 = 5000,
        EventNumberAC225 = 20000,
        EventNumberAC825 = 500000,
        AccessGroupUnouthorizedOld = 32001,
        InputOutputGroup825 = 2176,
        InOutGroupsInDownload = 5,
        UserCountMax = 1000,
        InterlockGroup = 64,
        InterlockGroupInDownload = 4,
        DoorsInInterlockGroup = 5,
        CarParkingGroupOldpanel = 127,
        CarParkingGroupAC825 = 255,
        DualAuthenticationReadersInNetwork = 30,
        /// <summary>
        /// The highest last octet of a module's IP address that HardwareHelper.TCPIP_OK and
        /// NonDBNetworkInfo.IsConfigured accept.
        /// </summary>
        IpAddressMDN32 = 249,
        AccessLevel = 10,
    }
}
