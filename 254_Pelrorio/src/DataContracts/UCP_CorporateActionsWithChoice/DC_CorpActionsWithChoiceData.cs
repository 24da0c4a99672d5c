/*
 * Carries one customer row for a corporate action with a choice, joining fields from the CTM_,
 * CEHDS_ and CRBP_ groups with a customer name and quantity. Every member is an optional string,
 * including amounts, percentages, quantities and flags, so any numeric check or parse falls to the
 * code that reads it. Order runs 1 to 31 in declared order.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_CorpActionsWithChoiceData
    {
        /// <summary>
        /// CheckID heads the row and has no prefix.
        /// </summary>
        [DataMember(Order = 1)]
        public string CheckID { set; get; }

        [DataMember(Order = 2)]
        public string CTM_ID { set; get; }

        [DataMember(Order = 3)]
        public string CTM_Holding_Snapshot_ID { set; get; }

        [DataMember(Order = 4)]
        public string CustomerName { set; get; }

        [DataMember(Order = 5)]
        public string CTM_Currency { set; get; }

        /// <summary>
        /// Amounts stay text, so a value such as "1,000.50" arrives as sent and any
        /// culture-specific parsing is left to the caller.
        /// </summary>
        [DataMember(Order = 6)]
        public string CTM_Proposed_Pay_Amt { set; get; }

        [DataMember(Order = 7)]
        public string CTM_Actual { set; get; }

        [DataMember(Order = 8)]
        public string CTM_Transaction_Code { set; get; }

        [DataMember(Order = 9)]
        public string CEHDS_CEHD_Customer_ID { set; get; }

        /// <summary>
        /// The CRBP_ response, share, cash, payment type and currency fields match DC_CashShare's
        /// CCI_ fields one for one.
        /// </summary>
        [DataMember(Order = 10)]
        public string CRBP_Client_Response_YN { set; get; }

        [DataMember(Order = 11)]
        public string CRBP_Share_PC { set; get; }

        [DataMember(Order = 12)]
        public string CRBP_Cash_PC { set; get; }

        [DataMember(Order = 13)]
        public string CRBP_Payment_Type { set; get; }

        [DataMember(Order = 14)]
        public string CRBP_Currency { set; get; }

        /// <summary>
        /// Settled quantity is text; Quantity at Order 28 is a separate member with no prefix.
        /// </summary>
        [DataMember(Order = 15)]
        public string CEHDS_CEHD_BUY_Settled_Quantity { set; get; }

        [DataMember(Order = 16)]
        public string CEHDS_CEHD_Active_YN_Flag { set; get; }

        /// <summary>
        /// CTM_Payment_Type and CRBP_Payment_Type are separate members, so setting one leaves the
        /// other unchanged.
        /// </summary>
        [DataMember(Order = 17)]
        public string CTM_Payment_Type { set; get; }

        /// <summary>
        /// The rights and warrants members hold applied, price and allocated figures, with opted
        /// values at Orders 21 and 30.
        /// </summary>
        [DataMember(Order = 18)]
        public string CRBP_Rights_Applied { set; get; }

        [DataMember(Order = 19)]
        public string CRBP_Rights_Price { set; get; }

        [DataMember(Order = 20)]
        public string CRBP_Rights_Allocated { set; get; }

        [DataMember(Order = 21)]
        public string CRBP_Rights_Opted { set; get; }

        [DataMember(Order = 22)]
        public string CRBP_Warrants_Applied { set; get; }

        [DataMember(Order = 23)]
        public string CRBP_Warrants_Price { set; get; }

        [DataMember(Order = 24)]
        public string CRBP_Warrants_Allocated { set; get; }

        /// <summary>
        /// The tax percentage and share calculation method are text like the rest of the row.
        /// </summary>
        [DataMember(Order = 25)]
        public string CRBP_TaxPerc { set; get; }

        [DataMember(Order = 26)]
        public string CRBP_Share_Calculation_Method { set; get; }

        [DataMember(Order = 27)]
        public string CEHDS_ID { set; get; }

        [DataMember(Order = 28)]
        public string Quantity { set; get; }

        /// <summary>
        /// A second transaction code member apart from CTM_Transaction_Code at Order 8.
        /// </summary>
        [DataMember(Order = 29)]
        public string CTM_Tran_Code_CRPACTChoice { set; get; }

        [DataMember(Order = 30)]
        public string CRBP_Warrants_Opted { set; get; }

        /// <summary>
        /// The last member, Order 31.
        /// </summary>
        [DataMember(Order = 31)]
        public string AH_CIF_NO { set; get; }


    }
}
