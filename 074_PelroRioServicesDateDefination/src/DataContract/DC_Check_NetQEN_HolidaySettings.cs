/*
 * WCF data contract carrying one required DateMode for a holiday-settings check.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DateDefination.DataContract
{
    [DataContract]
    public class DC_Check_NetQEN_HolidaySettings
    {
        [DataMember(Name = "DateMode", IsRequired = true, Order = 0)]
        public string DateMode { get; set; }
    }
}
