/*
 * Holds one tranche's terms as a flat record of 22 required string members: trade date, misc
 * fields, currency, nominal, tenor, target coupon, KO and KI levels and frequencies, memory,
 * strike, floating rate, spread, upfront, a custom output field and PFC. Every value, including
 * dates and levels, travels as text, so the serializer enforces no number or date format on any of
 * them.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCPResetDatesSchedule
{
    /// <summary>
    /// Orders 1 to 22 fix the element sequence, and every member is required. A new member
    /// therefore needs an Order that keeps the existing sequence, and every sender must supply it,
    /// or payloads that lack it will fail to deserialize.
    /// </summary>
    [DataContract()]
    public class TranchData
    {
        /// <summary>
        /// Trade_Date is text here, unlike the DateTime dates in ResetDates, so the serializer does
        /// not impose its format.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string Trade_Date { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string Exotic_Misc1 { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string Exotic_Misc2 { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string Exotic_Misc3 { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string Misc4 { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string Misc5 { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string Currency { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string Nominal_Amount { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string Tenor { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string Target_Coupon { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string Note_KO_Frequency_Type { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string KO_Level { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string KO_Freq { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string Memory { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string KI_Level { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string KI_Freq { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string C_Note_Strike_PC { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string Floating_Rate { get; set; }
        [DataMember(Order = 19, IsRequired = true)]
        public string Spread_bps { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string Upfront { get; set; }
        [DataMember(Order = 21, IsRequired = true)]
        public string CustomTabOutput { get; set; }

        /// <summary>
        /// PFC is last at Order 22, and a member added after it would take Order 23.
        /// </summary>
        [DataMember(Order = 22, IsRequired = true)]
        public string PFC { get; set; }

    }
}
