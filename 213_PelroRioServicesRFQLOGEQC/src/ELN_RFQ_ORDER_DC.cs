/*
 * Holds one ELN RFQ and order record as a flat set of auto-properties with no logic, so that
 * DataContractSerializer can carry it across a serialization boundary. The class is marked
 * [DataContract] and every property [DataMember], so each one is written under its own property
 * name. Nothing here parses, checks or links fields; values stay exactly as whatever code fills
 * the object set them. Many counts and dates travel as strings, while prices and amounts travel as
 * double, so readers must handle both forms.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLOG_EQC
{
    /// <summary>
    /// The attribute sets no Name or Namespace, so the contract name is the class name and its
    /// namespace comes from the CLR namespace. Renaming or moving the class therefore changes the
    /// XML that peers expect.
    /// </summary>
    [DataContract]
    public class ELN_RFQ_ORDER_DC
    {
        /// <summary>
        /// No member sets Order, so the serializer writes members in alphabetical order of name
        /// rather than declaration order. Reordering these declarations changes nothing on the
        /// wire, but renaming any property changes its element name.
        /// </summary>
        [DataMember]
        public string Internal_RFQ_ID { get; set; }
        /// <summary>
        /// Day counts here and in NoDays are strings, so no numeric range is enforced. A string
        /// comparison also treats "5" and " 5" as different values.
        /// </summary>
        [DataMember]
        public string SettlementDays { get; set; }
        [DataMember]
        public string Quote_Request_ID { get; set; }
        [DataMember]
        public string Internal_Order_ID { get; set; }
        [DataMember]
        public string External_Quote_ID { get; set; }
        [DataMember]
        public string External_Order_ID { get; set; }
        [DataMember]
        public string CashCurrency { get; set; }
        [DataMember]
        public string Provider { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Quote_Status { get; set; }
        [DataMember]
        public string Order_Execution_Status { get; set; }
        /// <summary>
        /// Double and double are the same System.Double type. No member sets IsRequired, so an
        /// omitted number deserializes as 0. A fill quantity the sender left out therefore looks
        /// the same as a genuine zero.
        /// </summary>
        [DataMember]
        public Double Filled_Qty { get; set; }
        [DataMember]
        public string Order_Status { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public string QuoteType { get; set; }
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string UnderlyingType { get; set; }
        /// <summary>
        /// A double can't hold null, so this class cannot mark any of its numeric fields as "not
        /// known". Whatever fills or reads it must agree on some other signal.
        /// </summary>
        [DataMember]
        public double CashOrderQuantity { get; set; }
        [DataMember]
        public double EP_LastPrice { get; set; }
        [DataMember]
        public double StrikePercentage { get; set; }
        [DataMember]
        public Double OfferPrice { get; set; }
        [DataMember]
        public double Price { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string TenorValue { get; set; }
        [DataMember]
        public double Tenor { get; set; }
        /// <summary>
        /// Dates and timestamps, including the *_At members below, are strings with no format
        /// imposed here. Sorting or comparing them as text matches time order only if every writer
        /// uses the same year-first, fixed-width format.
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }
        [DataMember]
        public string SettlmentDate { get; set; }
        [DataMember]
        public string SettlWeeks { get; set; }
        [DataMember]
        public string ExpiryDate { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string Quote_Request_YN { get; set; }

        [DataMember]
        public string Quote_Request_At { get; set; }
        [DataMember]
        public string Quote_Request_By { get; set; }
        [DataMember]
        public string Quote_Remark { get; set; }
        [DataMember]
        public string Quote_Ack_At { get; set; }
        [DataMember]
        public string Quote_Response_At { get; set; }
        [DataMember]
        public string Order_Requested_At { get; set; }
        [DataMember]
        public string Order_Response_At { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string DeptName { get; set; }
        [DataMember]
        public double LimitPrice1 { get; set; }
        [DataMember]
        public string ELN_Order_Type { get; set; }
        [DataMember]
        public double BarrierPercentage { get; set; }
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        /// <summary>
        /// The same kind of quantity appears in two forms: this member is a double, while
        /// NotionalUSD, PLUSD and CCYUSDRate below are strings. Code that moves a value between the
        /// two must format or parse it and pick a culture, since "1,5" and "1.5" parse differently
        /// depending on culture.
        /// </summary>
        [DataMember]
        public double Notional_Amount1 { get; set; }
        [DataMember]
        public double Execution_Price1 { get; set; }
        [DataMember]
        public double EP_Client_Price { get; set; }
        [DataMember]
        public double EP_Client_Yield { get; set; }
        [DataMember]
        public double EP_RM_Margin { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string ER_RMName { get; set; }
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string EP_Order_Remark1 { get; set; }
        [DataMember]
        public string EP_Order_Cancel_RejReason_Text { get; set; }
        [DataMember]
        public Double AvgPrice { get; set; }
        [DataMember]
        public string User_RFQ_ID { get; set; }
        /// <summary>
        /// BESTYN, like Quote_Request_YN, is a string rather than a bool. Any text, including null,
        /// can arrive, and the caller decides what counts as yes.
        /// </summary>
        [DataMember]
        public string BESTYN { get; set; }
        [DataMember]
        public string Parent_ID { get; set; }
        [DataMember]
        public string MinValue { get; set; }
        [DataMember]
        public string Night { get; set; }
        [DataMember]
        public string SecuritiesDescription { get; set; }
        [DataMember]
        public double CostPrice { get; set; }
        [DataMember]
        public double Coupon { get; set; }
        [DataMember]
        public double Barrier { get; set; }
        [DataMember]
        public string col_call { get; set; }
        [DataMember]
        public string KIType { get; set; }
        [DataMember]
        public double KIPer { get; set; }
        /// <summary>
        /// From here on the class holds parallel slots numbered up to four (Stock, Spot, Strike,
        /// Call, KI, Perf, ClPx, PxRow, stockccy, stockname). Nothing checks that a filled slot in
        /// one set has a matching slot in another, so unused slots simply stay at their defaults.
        /// </summary>
        [DataMember]
        public string Stock2 { get; set; }
        [DataMember]
        public string Stock3 { get; set; }
        [DataMember]
        public string Stock4 { get; set; }
        [DataMember]
        public string Spot2 { get; set; }
        [DataMember]
        public string Spot3 { get; set; }
        [DataMember]
        public string Spot4 { get; set; }
        [DataMember]
        public string NotionalUSD { get; set; }
        [DataMember]
        public string PLUSD { get; set; }
        [DataMember]
        public string NoDays { get; set; }
        [DataMember]
        public string GtdPeriod { get; set; }
        [DataMember]
        public string Freq { get; set; }
        [DataMember]
        public double NoShares { get; set; }
        [DataMember]
        public string Leverage { get; set; }
        [DataMember]
        public string Reference { get; set; }
        /// <summary>
        /// Strike2–4 and Call1–4 are doubles, so an unused slot reads 0. The string slots around
        /// them read null instead.
        /// </summary>
        [DataMember]
        public double Strike2 { get; set; }
        [DataMember]
        public double Strike3 { get; set; }
        [DataMember]
        public double Strike4 { get; set; }
        [DataMember]
        public double Call1 { get; set; }
        [DataMember]
        public double Call2 { get; set; }
        [DataMember]
        public double Call3 { get; set; }
        [DataMember]
        public double Call4 { get; set; }
        [DataMember]
        public string KI1 { get; set; }
        [DataMember]
        public string KI2 { get; set; }
        [DataMember]
        public string KI3 { get; set; }
        [DataMember]
        public string KI4 { get; set; }
        [DataMember]
        public string WPS { get; set; }
        [DataMember]
        public string WPSRef { get; set; }
        [DataMember]
        public string Perf1 { get; set; }
        [DataMember]
        public string Perf2 { get; set; }
        [DataMember]
        public string Perf3 { get; set; }
        [DataMember]
        public string Perf4 { get; set; }
        /// <summary>
        /// ClPx, Perf and PxRow slots are strings, so unused ones stay null. EmitDefaultValue is
        /// left at its default, so those nulls are still written out as nil elements rather than
        /// omitted.
        /// </summary>
        [DataMember]
        public string ClPx1 { get; set; }
        [DataMember]
        public string ClPx2 { get; set; }
        [DataMember]
        public string ClPx3 { get; set; }
        [DataMember]
        public string ClPx4 { get; set; }
        [DataMember]
        public string CCYUSDRate { get; set; }
        [DataMember]
        public string BuySell { get; set; }
        [DataMember]
        public string KOCol { get; set; }
        [DataMember]
        public string NoStock { get; set; }
        [DataMember]
        public string PeriodEndKO { get; set; }
        [DataMember]
        public string ColStart { get; set; }
        [DataMember]
        public string ColEnd { get; set; }
        [DataMember]
        public string PxRow1 { get; set; }
        [DataMember]
        public string PxRow2 { get; set; }
        [DataMember]
        public string PxRow3 { get; set; }
        [DataMember]
        public string PxRow4 { get; set; }
        [DataMember]
        public string ClientSpread { get; set; }
        [DataMember]
        public string Covered { get; set; }
        [DataMember]
        public string T24Margin { get; set; }
        [DataMember]
        public string Period { get; set; }
        [DataMember]
        public string NbPeriod { get; set; }
        [DataMember]
        public string Nominal { get; set; }
        [DataMember]
        public string NotePrice { get; set; }
        /// <summary>
        /// This is a string even though CashOrderQuantity is a double. The class does no conversion
        /// between the two, so any consistency between them depends on the code that sets them.
        /// </summary>
        [DataMember]
        public string EP_CashOrderQuantity_USDEq { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
        [DataMember]
        public string Recorded_Best_Execution { get; set; }
        [DataMember]
        public string ER_RiskRating { get; set; }
        /// <summary>
        /// Bloomberg_Code and the BBGStock_Name members are independent strings, and nothing here
        /// derives one from the other.
        /// </summary>
        [DataMember]
        public string Bloomberg_Code { get; set; }
        [DataMember]
        public string BBGStock_Name { get; set; }
        [DataMember]
        public string BBGStock_Name2 { get; set; }
        [DataMember]
        public string BBGStock_Name3 { get; set; }
        [DataMember]
        public string BBGStock_Name4 { get; set; }
        [DataMember]
        public string stockccy1 { get; set; }
        [DataMember]
        public string stockccy2 { get; set; }
        [DataMember]
        public string stockccy3 { get; set; }
        [DataMember]
        public string stockccy4 { get; set; }
        [DataMember]
        public string stockname1 { get; set; }
        [DataMember]
        public string stockname2 { get; set; }
        [DataMember]
        public string stockname3 { get; set; }
        [DataMember]
        public string stockname4 { get; set; }
        [DataMember]
        public string OrderRedirectedBy { get; set; }
        [DataMember]
        public string Stock_Name { get; set; }
        [DataMember]
        public string Stock_Name2 { get; set; }
        [DataMember]
        public string Stock_Name3 { get; set; }
        /// <summary>
        /// Stock_Name through Stock_Name4 and stockname1–4 are separate members whose names differ
        /// only in case and underscores. XML element names are matched case-sensitively, so a
        /// sender must use the exact spelling to land in the intended property.
        /// </summary>
        [DataMember]
        public string Stock_Name4 { get; set; }
    }
}
