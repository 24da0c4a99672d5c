/*
 * Body of an amend-order request. It names the order with two identifiers and then carries the
 * amended terms, prices, yields, customer and account references, and settlement figures. Every
 * value is a string, so numbers and dates are parsed, if at all, only by the code that consumes
 * the message.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract]
    public class PelroRio_Bonds_Amend_Order
    {
        private double _Default;
        /// <summary>
        /// The same two identifiers open the cancel request, so amend and cancel messages identify
        /// an order the same way.
        /// </summary>
        [DataMember(Order = 1)]
        public string ExternalOrderID { get; set; }
        [DataMember(Order = 2)]
        public string ClOrdID { get; set; }
        /// <summary>
        /// Amounts such as Nominal and Units are strings. An empty or malformed value therefore
        /// serializes without error and fails only where a consumer parses it.
        /// </summary>
        [DataMember(Order = 3)]
        public string Nominal { get; set; }
        [DataMember(Order = 4)]
        public string Units { get; set; }
        [DataMember(Order = 5)]
        public string OrderType { get; set; }
        [DataMember(Order = 6)]
        public string CustomerLimitPrice { get; set; }
        [DataMember(Order = 7)]
        public string TimeInForce { get; set; }
        /// <summary>
        /// ExpireDate is text with no enforced format; sender and receiver must agree on one.
        /// </summary>
        [DataMember(Order = 8)]
        public string ExpireDate { get; set; }
        [DataMember(Order = 9)]
        public string OrderSpread { get; set; }
        [DataMember(Order = 10)]
        public string ClientDirtyPrice { get; set; }
        [DataMember(Order = 11)]
        public string ClientCleanPrice { get; set; }
        [DataMember(Order = 12)]
        public string MarketCleanPrice { get; set; }
        [DataMember(Order = 13)]
        public string AccruedInterest { get; set; }
        [DataMember(Order = 14)]
        public string SpreadOutOfRange { get; set; }
        /// <summary>
        /// The four yield members sit together at orders 15 to 18, with IndicativeYieldType at 19
        /// after them.
        /// </summary>
        [DataMember(Order = 15)]
        public string YTC { get; set; }
        [DataMember(Order = 16)]
        public string YTP { get; set; }
        [DataMember(Order = 17)]
        public string YTConv { get; set; }
        [DataMember(Order = 18)]
        public string YTM { get; set; }
        [DataMember(Order = 19)]
        public string IndicativeYieldType { get; set; }
        [DataMember(Order = 20)]
        public string Benchmark { get; set; }
        [DataMember(Order = 21)]
        public string BankYieldLimit { get; set; }
        [DataMember(Order = 22)]
        public string ReofferPrice { get; set; }
        [DataMember(Order = 23)]
        public string MinIssueSize { get; set; }
        [DataMember(Order = 24)]
        public string UHNW { get; set; }
        [DataMember(Order = 25)]
        public string PrimaryBondOrderYN { get; set; }
        [DataMember(Order = 26)]
        public string BankPnL { get; set; }
        [DataMember(Order = 27)]
        public string Remark { get; set; }
        [DataMember(Order = 28)]
        public string MarketDirtyPrice { get; set; }
        [DataMember(Order = 29)]
        public string DaysAccrued { get; set; }
        [DataMember(Order = 30)]
        public string RM_Name { get; set; }
        /// <summary>
        /// Customer, relationship-manager and account references occupy orders 30 to 42.
        /// </summary>
        [DataMember(Order = 31)]
        public string CIF { get; set; }
        [DataMember(Order = 32)]
        public string Portfolio { get; set; }
        [DataMember(Order = 33)]
        public string CashSettlAccNo { get; set; }
        [DataMember(Order = 34)]
        public string RM_Referral_Id { get; set; }
        [DataMember(Order = 35)]
        public string RM_Referral_Name { get; set; }
        [DataMember(Order = 36)]
        public string SourcingID { get; set; }
        [DataMember(Order = 37)]
        public string SourcingName { get; set; }
        [DataMember(Order = 38)]
        public string ClosingName { get; set; }
        [DataMember(Order = 39)]
        public string ClosingID { get; set; }
        [DataMember(Order = 40)]
        public string RelID { get; set; }
        [DataMember(Order = 41)]
        public string DebtSecAccount { get; set; }
        [DataMember(Order = 42)]
        public string ISAccountNo { get; set; }
        /// <summary>
        /// FX_Rate, Settlement_Amt and Total_Proceeds are strings too. Nothing here checks that
        /// they agree with each other.
        /// </summary>
        [DataMember(Order = 43)]
        public string FX_Rate { get; set; }
        [DataMember(Order = 44)]
        public string Settlement_Amt { get; set; }
        [DataMember(Order = 45)]
        public string Total_Proceeds { get; set; }
        /// <summary>
        /// OrderAmendRemark is a separate member from Remark at order 27, so both can be sent
        /// independently.
        /// </summary>
        [DataMember(Order = 46)]
        public string OrderAmendRemark { get; set; }
        private string _DefaultString = "";

        /// <summary>
        /// Order numbers jump from 46 to 60. DataContractSerializer sorts by Order, so the gap
        /// changes nothing on the wire, and these members still follow all the earlier ones.
        /// </summary>
        [DataMember(Order = 60)]
        public string CustPrice { get; set; }
        [DataMember(Order = 61)]
        public string LimitMarketPrice { get; set; }
        [DataMember(Order = 62)]
        public string MarketPrice { get; set; }
        [DataMember(Order = 63)]
        public string Channel { get; set; }
        [DataMember(Order = 64)]
        public string Location { get; set; }
        [DataMember(Order = 65)]
        public string Holiday_YN { get; set; }
        [DataMember(Order = 66)]
        public string Cut_Off_Time_YN { get; set; }
        
        /// <summary>
        /// convexity and modifiedDuration are camel-cased, unlike the other members. Serialized
        /// names follow the property names exactly, so consumers must match this casing.
        /// </summary>
        [DataMember(Order = 67)]
        public string convexity { get; set; }
        [DataMember(Order = 68)]
        public string modifiedDuration { get; set; }
    }
}
