/*
 * Carries fund valuation and customer lookup rows: a per-fund summary with cost, NAV and
 * performance, a fuller per-holding grid row with units, trade date, currency and PnL, and a
 * customer entry with a note deal id and an active flag. No member sets Order, so the serializer
 * writes the members sorted by name, not in the order they are declared.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCP.DataContract
{
    /// <summary>
    /// Serialized as Avg_Cost, Fund, NAV, Performance, because unordered members are sorted by
    /// name.
    /// </summary>
    [DataContract]
    public class DC_getFundsValuationGraphDetails
    {
        [DataMember]
        public string Fund { get; set; }

        [DataMember]
        public string Avg_Cost { get; set; }

        [DataMember]
        public string NAV { get; set; }

        [DataMember]
        public string Performance { get; set; }
    }
    [DataContract]
    public class DC_getGridFundsValuation
    {
        [DataMember]
        public string Fund { get; set; }

        [DataMember]
        public string Units { get; set; }

        /// <summary>
        /// Trade_Date is the only non-string member here, and an unset value is written as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Trade_Date { get; set; }

        [DataMember]
        public string Ccy { get; set; }

        [DataMember]
        public string Investment { get; set; }

        [DataMember]
        public string Cost { get; set; }

        [DataMember]
        public string NAV { get; set; }

        [DataMember]
        public string PnL { get; set; }

        [DataMember]
        public string Performance { get; set; }
    }

    [DataContract]
    public class DC_getCustNameOnly
    {
        [DataMember]
        public string Customer_Id { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string note_deal_id { get; set; }

        [DataMember]
        public string Active_YNFlag { get; set; }
    }
}
