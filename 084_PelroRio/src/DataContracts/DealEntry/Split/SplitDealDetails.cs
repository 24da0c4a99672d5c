/*
 * Holds a deal's details for splitting: direction, pair, both currency amounts and rate, dates,
 * customer, template references, a parent deal link, original and available amounts per currency,
 * external references, a split remark and risk profile fields. No member sets Order, so the
 * serializer writes them alphabetically rather than in declaration order.
 */
using System;
using System.Runtime.Serialization;



namespace PelroRio.DataContracts.DealEntry.Split
{
    [DataContract]
    public class SplitDealDetails
    {
        /// <summary>
        /// Deal_No is the only non-nullable number or date, so it serializes as 0 when unset, while
        /// every other amount, date and id may be null.
        /// </summary>
        [DataMember]
        public long Deal_No { get; set; }
        [DataMember]
        public string Deal_Dir { get; set; }
        [DataMember]
        public string Deal_Pair { get; set; }
        [DataMember]
        public double? Ccy1_Amt { get; set; }
        [DataMember]
        public double? Deal_Rate { get; set; }
        [DataMember]
        public double? Ccy2_Amt { get; set; }
        [DataMember]
        public DateTime? Maturity_Date { get; set; }
        [DataMember]
        public string Reason_Code { get; set; }
        [DataMember]
        public DateTime? Entered_At { get; set; }
        [DataMember]
        public string Entered_By { get; set; }
        [DataMember]
        public long? Cust_PAN { get; set; }
        [DataMember]
        public string Cust_Name { get; set; }
        [DataMember]
        public DateTime? Trade_Date { get; set; }

        /// <summary>
        /// temp_id with Tm_Sr_No and temp_id2 with Tm_Sr_No2 are two parallel sets of nullable ids,
        /// so either set may be absent on its own.
        /// </summary>
        [DataMember]
        public long? temp_id { get; set; }

        [DataMember]
        public long? Tm_Sr_No { get; set; }

        [DataMember]
        public long? temp_id2 { get; set; }

        [DataMember]
        public long? Tm_Sr_No2 { get; set; }
        [DataMember]
        public string Data_Input { get; set; }

        [DataMember]
        public string Product_Acronym { get; set; }

        [DataMember]
        public long? Parent_Ref_DealsFX { get; set; }

        /// <summary>
        /// Original and available amounts are kept per currency, so each side can be read
        /// independently; all four are nullable doubles.
        /// </summary>
        [DataMember]
        public double? OrgAmtCCY1 { get; set; }
        [DataMember]
        public double? OrgAmtCCY2 { get; set; }
        [DataMember]
        public double? AvailableAmtCCY1 { get; set; }
        [DataMember]
        public double? AvailableAmtCCY2 { get; set; }
        [DataMember]
        public string TLT_ID { get; set; }
        [DataMember]
        public string External_Ref_No { get; set; }
        [DataMember]
        public string DFM_SplitRemark { get; set; }

        



        [DataMember]
        public string AH_Risk_Profile_Level { get; set; }
        [DataMember]
        public string AH_Risk_Reason { get; set; }

    }
}
