using System.Runtime.Serialization;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// Data contract carrying the result of one holiday check; HolidayYN holds "Y" or "N", with the holiday's name and currency when it is one.
    /// </summary>
    [DataContract]
    public class PelroRioHolidayInfo
    {
        [DataMember] public string HolidayYN { get; set; }
        [DataMember] public string HolidayName { get; set; }
        [DataMember] public string HolidayCcy { get; set; }
    }
}
