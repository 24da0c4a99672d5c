/*
 * WCF data contract for holiday-settings rows returned by Check_HolidaySettings: a DateMode, an
 * EntityId and a Checkbx flag, all required.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DateDefination.DataContract
{
    [DataContract]
    public class DC_Delete
    {
        [DataMember(Name = "DateMode", IsRequired = true, Order = 0)]
        public string DateMode { get; set; }

        [DataMember(Name = "EntityId", IsRequired = true, Order = 1)]
        public long EntityId { get; set; }

        [DataMember(Name = "Checkbx", IsRequired = true, Order = 2)]
        public string Checkbx { get; set; }
    }
}
