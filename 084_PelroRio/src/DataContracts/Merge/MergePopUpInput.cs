/*
 * Two contracts for a merge pop-up. MergePopUpInput carries deal search criteria, with every field
 * a string, dates and IDs included. Early_Reverse_Deal_Details carries two currency amounts and
 * five margin values.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Merge
{
    [DataContract]
    public class MergePopUpInput
    {
        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string BankDirection { get; set; }

        [DataMember]
        public string CurrencyPair { get; set; }

        [DataMember]
        public string TradeDate { get; set; }

        [DataMember]
        public string MaturityDate { get; set; }

        [DataMember]
        public string DealID { get; set; }

    }

    [DataContract]
    public class Early_Reverse_Deal_Details

    {
        /// <summary>
        /// Every member here is a nullable double with an explicit Order. A missing element
        /// deserializes to null rather than 0, so callers can tell an absent margin from a zero
        /// one.
        /// </summary>
        [DataMember(Order = 1)]
        public double? Ccy1_Amt { get; set; }

        [DataMember(Order = 2)]
        public double? Ccy2_Amt { get; set; }

        [DataMember(Order = 3)]
        public double? SM_SPOTMargin { get; set; }

        [DataMember(Order = 4)]
        public double? DFM_RollbackMargin { get; set; }

        [DataMember(Order = 5)]
        public double? SM_SBMargin { get; set; }

        [DataMember(Order = 6)]
        public double? SM_NearSwapMargin { get; set; }
        [DataMember(Order = 7)]
        public double? SM_FarSwapMargin { get; set; }

    }

}
