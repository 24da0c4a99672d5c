/*
 * WCF data contract for one holiday-settings grid row. It is used both for the rows
 * Fill_DateDefGrid_on_Load returns and for the arrays that ChkduplicateData and SaveData receive.
 * Every member is IsRequired, so the DataContractSerializer rejects a message that lacks any of
 * them, and Order fixes their sequence on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DateDefination.DataContract
{
    [DataContract]
    public class DC_GetGridData_on_Load
    {

        [DataMember(Name = "DateMode", IsRequired = true, Order = 0)]
        public string DateMode { get; set; }

        [DataMember(Name = "entity_name", IsRequired = true, Order = 1)]
        public string entity_name { get; set; }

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

        [DataMember(Name = "MonthEnd_Direction", IsRequired = true, Order = 12)]
        public string MonthEnd_Direction { get; set; }

        [DataMember(Name = "GCY_IN_Deal_Pair_HOL", IsRequired = true, Order = 13)]
        public string GCY_IN_Deal_Pair_HOL { get; set; }

        /// <summary>
        /// An EntityId of 0 selects the settings row whose EntityID is NULL in the data provider's
        /// lookups, updates and inserts; any other value is written as a quoted literal.
        /// </summary>
        [DataMember(Name = "EntityId", IsRequired = true, Order = 14)]
        public long EntityId { get; set; }

        /// <summary>
        /// Only the exact text "True" marks a row for duplicate checks and saves; the grid query
        /// returns 'false' for every row.
        /// </summary>
        [DataMember(Name = "Checkbx", IsRequired = true, Order = 15)]
        public string Checkbx { get; set; }
    }
}
