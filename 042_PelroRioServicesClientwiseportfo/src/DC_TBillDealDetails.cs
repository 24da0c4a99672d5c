/*
 * Carries one T-bill deal as flat string fields for data-contract serialization: instrument
 * identifiers, rates and nominal, trade and settlement dates, the customer, account and portfolio,
 * order metadata, and a block of Loan-prefixed members alongside FundingMode, Bank_Contribution
 * and Client_Contribution. Every value is text, so amounts, percentages and dates are neither
 * parsed nor checked here.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Clientwiseportfolioholding
{
    /// <summary>
    /// Unlike DC_CDDealDetails, this type does not start with the product-details member set; it
    /// shares only RiskRating, Nominal and MaturityDate with DC_TBillProdDetails, so product
    /// records cannot be copied in wholesale by name.
    /// </summary>
    [DataContract]
    public class DC_TBillDealDetails
    {
        /// <summary>
        /// Members absent from incoming data deserialize to null rather than an empty string, so
        /// readers of these fields must handle both.
        /// </summary>
        [DataMember]
        public string Note_master_ID { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string ISIN { get; set; }
        [DataMember]
        public string BondCurrency { get; set; }
        [DataMember]
        public string InvCurrency { get; set; }
        [DataMember]
        public string Spread { get; set; }
        [DataMember]
        public string RiskRating { get; set; }
        [DataMember]
        public string Nominal { get; set; }
        [DataMember]
        public string LTV { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        [DataMember]
        public string MaturityDate { get; set; }
        [DataMember]
        public string SettlementType { get; set; }
        [DataMember]
        public string SettlementDate { get; set; }
        [DataMember]
        public string Customer_ID { get; set; }
        [DataMember]
        public string Customer_Name { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string AccountType { get; set; }
        [DataMember]
        public string Portfolio { get; set; }
        [DataMember]
        public string BankCommission { get; set; }
        [DataMember]
        public string MinYeld { get; set; }
        [DataMember]
        public string FreezeAmt { get; set; }
        [DataMember]
        public string CustDirection { get; set; }
        [DataMember]
        public string MaturedTradeID { get; set; }
        [DataMember]
        public string ContactNo { get; set; }
        [DataMember]
        public string ExtensionNo { get; set; }
        [DataMember]
        public string Last_Updated_At { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Template_ID { get; set; }
        [DataMember]
        public string OrderPlacementMode { get; set; }
        [DataMember]
        public string UnRegisteredYN { get; set; }
        /// <summary>
        /// Ordinal ordering puts ordTime after every capitalised member, so in emitted output it
        /// follows VAT even though it is declared before the Loan members.
        /// </summary>
        [DataMember]
        public string ordTime { get; set; }
        [DataMember]
        public string Bank_Contribution { get; set; }
        [DataMember]
        public string Client_Contribution { get; set; }
        [DataMember]
        public string LoanCurrency { get; set; }
        [DataMember]
        public string LoanAmountActual { get; set; }
        [DataMember]
        public string LoanTenor { get; set; }
        [DataMember]
        public string FundingMode { get; set; }
        /// <summary>
        /// The members ending in YN are strings like the rest; no set of allowed values is
        /// enforced, so any text a caller sends round-trips unchanged.
        /// </summary>
        [DataMember]
        public string LoanRequestSpecialRateYN { get; set; }
        [DataMember]
        public string LoanSpecialRateVal { get; set; }
        [DataMember]
        public string LoanInterestRate { get; set; }
        [DataMember]
        public string LoanRolloverYN { get; set; }
        [DataMember]
        public string LoanFeeYN { get; set; }
        [DataMember]
        public string LoanFeeMethod { get; set; }
        [DataMember]
        public string LoanFeePerc { get; set; }
        [DataMember]
        public string LoanFeeAmount { get; set; }
        [DataMember]
        public string LoanFeeVAT { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string VAT { get; set; }
    }
}
