/*
 * Defines three data-contract classes that carry settlement-limit, counterparty and asset values
 * across a serialization boundary. They hold no logic, so all behaviour lies in the code that
 * fills and reads them. Only the settlement-limit contract fixes its member order explicitly; the
 * other two rely on the serializer's default ordering.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DealEntry.FX
{
    /// <summary>
    /// Order values 1 to 20 fix the element sequence on the wire, so renumbering members or
    /// inserting one mid-sequence changes the order existing readers expect.
    /// </summary>
    [DataContract]
    public class SettlementLImitDTO
    {
        [DataMember(Order = 1)]
        public Int64 CustomerID { get; set; }
        [DataMember(Order = 2)]
        public string CustomerName { get; set; }
        [DataMember(Order = 3)]
        public float FCS_Settlement_Limit_Percentage { get; set; }
        [DataMember(Order = 4)]
        public float FCS_Settlement_Limit_Amount { get; set; }
        [DataMember(Order = 5)]
        public float UsedLimitPercent { get; set; }
        [DataMember(Order = 6)]
        public string FCS_MISC1 { get; set; }
        /// <summary>
        /// An unset DateTime is still written, as DateTime.MinValue, because the type cannot be
        /// null.
        /// </summary>
        [DataMember(Order = 7)]
        public DateTime CSL_Settlement_Date { get; set; }
        [DataMember(Order = 8)]
        public float CSL_Settlement_Amount { get; set; }
        [DataMember(Order = 9)]
        public string LimitExceeded { get; set; }
        [DataMember(Order = 10)]
        public DateTime CSL_Updated_At { get; set; }
        [DataMember(Order = 11)]
        public string CSL_Updated_By { get; set; }
        [DataMember(Order = 12)]
        public float limitCcyDecimal { get; set; }
        [DataMember(Order = 13)]
        public float Availiable_Limit { get; set; }
        [DataMember(Order = 14)]
        public float Excess_Amount { get; set; }
        [DataMember(Order = 15)]
        public int Entity_id { get; set; }
        [DataMember(Order = 16)]
        public string SettlementLimitExcessAmt { get; set; }
        [DataMember(Order = 17)]
        public string CSL_Group_Utilized_SL { get; set; }
        [DataMember(Order = 18)]
        public string CSL_Group_Total_Utilized_SL { get; set; }
        [DataMember(Order = 19)]
        public string CSL_Group_Utilized_SL_Reserved { get; set; }
        [DataMember(Order = 20)]
        public string CSL_Settlement_Amount_Reserved { get; set; }
    }

    /// <summary>
    /// With no Order given, DataContractSerializer writes these members alphabetically, so PP_Code
    /// comes before PP_ID and PP_Name.
    /// </summary>
    [DataContract]
    public class CounterPartyData
    {
        [DataMember]
        public Int64 PP_ID { get; set; }

        [DataMember]
        public string PP_Name { get; set; }

        [DataMember]
        public string PP_Code { get; set; }
    }

    /// <summary>
    /// These members are likewise written alphabetically, so Code comes before ID.
    /// </summary>
    [DataContract]
    public class AssetData
    {
        [DataMember]
        public Int64 ID { get; set; }

        [DataMember]
        public string Code { get; set; }
    }
}
