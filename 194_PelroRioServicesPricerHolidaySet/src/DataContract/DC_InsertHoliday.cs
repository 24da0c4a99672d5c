/*
 * Carries one holiday-setting row for insert and, per the service contract, also for update. It
 * holds a date mode, product and entity identifiers, the creator, and a set of string-valued
 * holiday and direction options. All seventeen members are required, so deserialization fails if
 * any element is absent, and Order fixes their wire sequence from 0 to 16.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.PricerHolidaySetting.DataContract
{
    [DataContract]
    public class DC_InsertHoliday
    {
        [DataMember(Name = "DateMode", IsRequired = true, Order = 0)]
        public string DateMode { get; set; }
        [DataMember(Name = "Product_Id", IsRequired = true, Order = 1)]
        public string Product_Id { get; set; }
        [DataMember(Name = "DCY_HOL", IsRequired = true, Order = 2)]
        public string DCY_HOL { get; set; }
        [DataMember(Name = "ACY_HOL", IsRequired = true, Order = 3)]
        public string ACY_HOL { get; set; }
        [DataMember(Name = "LCY_HOL", IsRequired = true, Order = 4)]
        public string LCY_HOL { get; set; }
        [DataMember(Name = "GCY_HOL", IsRequired = true, Order = 5)]
        public string GCY_HOL { get; set; }
        [DataMember(Name = "DCD_HOL", IsRequired = true, Order = 6)]
        public string DCD_HOL { get; set; }
        [DataMember(Name = "Direction", IsRequired = true, Order = 7)]
        public string Direction { get; set; }
        [DataMember(Name = "LCY_WeekEnd_HOL", IsRequired = true, Order = 8)]
        public string LCY_WeekEnd_HOL { get; set; }
        [DataMember(Name = "WeekEnd_Direction", IsRequired = true, Order = 9)]
        public string WeekEnd_Direction { get; set; }
        [DataMember(Name = "HCY_HOL", IsRequired = true, Order = 10)]
        public string HCY_HOL { get; set; }
        [DataMember(Name = "USD_HOL", IsRequired = true, Order = 11)]
        public string USD_HOL { get; set; }
        [DataMember(Name = "GCY_IN_Deal_Pair_HOL", IsRequired = true, Order = 12)]
        public string GCY_IN_Deal_Pair_HOL { get; set; }
        /// <summary>
        /// entityid is at Order 13 rather than next to Product_Id, so its element comes late in the
        /// serialized sequence; changing any Order changes what clients must send.
        /// </summary>
        [DataMember(Name = "entityid", IsRequired = true, Order = 13)]
        public string entityid { get; set; }
        [DataMember(Name = "DCY_NDF_HOL", IsRequired = true, Order = 14)]
        public string DCY_NDF_HOL { get; set; }
        [DataMember(Name = "ACY_NDF_HOL", IsRequired = true, Order = 15)]
        public string ACY_NDF_HOL { get; set; }
        /// <summary>
        /// Created_By is last at Order 16, so new members need higher Order values to keep existing
        /// positions.
        /// </summary>
        [DataMember(Name = "Created_By", IsRequired = true, Order = 16)]
        public string Created_By { get; set; }

    }
}
