using System.Runtime.Serialization;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// Data contract of the dates service: the date an operation works out (OutputDate; CheckMaturityDate reads the maturity to check from it) and, when that date was checked, whether it is a holiday and which.
    /// </summary>
    [DataContract]
    public class PelroRioDatesInfo
    {
        [DataMember] public System.DateTime OutputDate { get; set; }
        [DataMember] public string HolidayYN { get; set; }
        [DataMember] public string HolidayName { get; set; }
        [DataMember] public string HolidayCcy { get; set; }
    }
}
