using System.Runtime.Serialization;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// Data contract of the non-deliverable dates service: the spot, fixing and maturity dates of a deal, the date of a single-date operation (OutputDate; CheckDateForHolidayUsingBizConvention reads the date to adjust from it) and the holiday found.
    /// </summary>
    [DataContract]
    public class FinIQNDDatesInfo
    {
        [DataMember] public System.DateTime SpotDate { get; set; }
        [DataMember] public System.DateTime FixingDate { get; set; }
        [DataMember] public System.DateTime MaturityDate { get; set; }
        [DataMember] public System.DateTime OutputDate { get; set; }
        [DataMember] public string HolidayYN { get; set; }
        [DataMember] public string HolidayName { get; set; }
        [DataMember] public string HolidayCcy { get; set; }
    }
}
