/*
 * Carries every field of one RFQ record as a serializable data contract: rates, amounts, dates,
 * party names and ids, payment fields, a second pair, and status and audit values. Only eight
 * identifiers are long: RFQID, hDoc, Entity_ID, Book_ID, Dealer_ID, Customer_ID, DealNum and
 * Product_Id. Every other member is a string, including the rates, amounts and dates, so no
 * parsing or range check happens here. DataContractSerializer writes members that have no Order
 * alphabetically, so the declaration order below does not set the element order on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    [DataContract()]
    public class DCI_SaveAll_RFQ_Data
    {
        /// <summary>
        /// RFQID is a long, so a message without it deserializes as 0, and that cannot be told
        /// apart from a 0 that was actually sent.
        /// </summary>
        [DataMember()]
        public long RFQID { get; set; }

        [DataMember()]
        public long hDoc { get; set; }

        [DataMember()]
        public string Err { get; set; }

        [DataMember()]
        public string Login_ID { get; set; }

        /// <summary>
        /// Quoted_At, Valid_Till and Saved_At are strings, as are all the dates and timestamps in
        /// this class, so their format is whatever the sender writes.
        /// </summary>
        [DataMember()]
        public string Quoted_At { get; set; }

        [DataMember()]
        public string Valid_Till { get; set; }

        [DataMember()]
        public string Saved_At { get; set; }

        [DataMember()]
        public string Deposit_Ccy { get; set; }

        [DataMember()]
        public string Alternate_Ccy { get; set; }

        /// <summary>
        /// Strike_Rate, Spot_Rate and the other rate and percentage members are strings. This keeps
        /// the sender's exact digits but leaves any numeric check to the code that reads them.
        /// </summary>
        [DataMember()]
        public string Strike_Rate { get; set; }

        [DataMember()]
        public string Spot_Rate { get; set; }

        /// <summary>
        /// Input_Tenure, Deposit_Days and Option_Days are all strings, and nothing here checks that
        /// the day counts agree with the start and end dates.
        /// </summary>
        [DataMember()]
        public string Input_Tenure { get; set; }

        [DataMember()]
        public string Deposit_Days { get; set; }

        [DataMember()]
        public string Option_Class { get; set; }

        /// <summary>
        /// Input_Principal and Principal_Amt are separate members, and this class does not derive
        /// one from the other.
        /// </summary>
        [DataMember()]
        public string Input_Principal { get; set; }

        [DataMember()]
        public string Principal_Amt { get; set; }

        [DataMember()]
        public string Enhanced_Yield_PA { get; set; }

        [DataMember()]
        public string Tax_Rate_PC { get; set; }

        [DataMember()]
        public string Tax_Amt { get; set; }

        /// <summary>
        /// Default_Spread_YN is an unconstrained string, like every member ending in YN, whatever
        /// its suffix suggests.
        /// </summary>
        [DataMember()]
        public string Default_Spread_YN { get; set; }

        [DataMember()]
        public string Spread_PA { get; set; }

        [DataMember()]
        public string Spread_Amt { get; set; }

        [DataMember()]
        public string Remark_Txt { get; set; }

        [DataMember()]
        public string RM_Remark { get; set; }

        [DataMember()]
        public string Dealer_Remark { get; set; }

        [DataMember()]
        public string Pricing_Remarks { get; set; }

        /// <summary>
        /// PageMode and Target_Solve_Field are free strings, and no set of allowed values is
        /// declared here.
        /// </summary>
        [DataMember()]
        public string PageMode { get; set; }

        [DataMember()]
        public string Target_Solve_Field { get; set; }

        [DataMember()]
        public string Deal_Pair { get; set; }

        [DataMember()]
        public string Option_Start_Date { get; set; }

        [DataMember()]
        public string Option_Expiry_Date { get; set; }

        [DataMember()]
        public string Deposit_Start_Date { get; set; }

        [DataMember()]
        public string Deposit_End_Date { get; set; }

        [DataMember()]
        public string IR1_Call_Ccy_PA { get; set; }

        [DataMember()]
        public string IR2_Put_Ccy_PA { get; set; }

        [DataMember()]
        public string Volatility_PA { get; set; }

        [DataMember()]
        public string Premium_PC { get; set; }

        [DataMember()]
        public string Delta_PC { get; set; }

        [DataMember()]
        public string Delta_Amt { get; set; }

        /// <summary>
        /// Delta_Go_LCY_Amt here and delta_GO_RCY_AMT further down differ in casing. Member names
        /// become the XML element names and matching is case-sensitive, so each spelling must stay
        /// exactly as declared.
        /// </summary>
        [DataMember()]
        public string Delta_Go_LCY_Amt { get; set; }

        [DataMember()]
        public string Delta_USD_Amt { get; set; }

        [DataMember()]
        public string Deposit_USD_Amt { get; set; }

        [DataMember()]
        public string Option_USD_Amt { get; set; }

        [DataMember()]
        public string Profit_USD_Amt { get; set; }

        [DataMember()]
        public string Board_Rate_PA { get; set; }

        [DataMember()]
        public string Option_Days { get; set; }

        [DataMember()]
        public string Repayment1_Amt { get; set; }

        [DataMember()]
        public string Repayment2_Amt { get; set; }

        [DataMember()]
        public string Internal_Cost_PA { get; set; }

        /// <summary>
        /// Entity, book, dealer and customer each come as a long id next to a string name. The two
        /// are not cross-checked here, and an absent id reads as 0.
        /// </summary>
        [DataMember()]
        public long Entity_ID { get; set; }

        [DataMember()]
        public string Entity_Name { get; set; }

        [DataMember()]
        public long Book_ID { get; set; }

        [DataMember()]
        public string Book_Name { get; set; }

        [DataMember()]
        public long Dealer_ID { get; set; }

        [DataMember()]
        public string Dealer_Name { get; set; }

        /// <summary>
        /// RM_Name and RFQ_RM_Name are two distinct members. RM_ID further down is a string, while
        /// the other party ids are long.
        /// </summary>
        [DataMember()]
        public string RM_Name { get; set; }

        [DataMember()]
        public string RFQ_RM_Name { get; set; }

        [DataMember()]
        public long Customer_ID { get; set; }

        [DataMember()]
        public string Customer_Name { get; set; }

        /// <summary>
        /// User_Action, User_Prompt and Record_Status, like RFQ_Status below, are plain strings
        /// with no enumeration behind them.
        /// </summary>
        [DataMember()]
        public string User_Action { get; set; }

        [DataMember()]
        public string User_Prompt { get; set; }

        [DataMember()]
        public string Record_Status { get; set; }

        [DataMember()]
        public string Inserted_At { get; set; }

        /// <summary>
        /// Payment fields come as four numbered pairs, from PI_Type1 with PI_Account1 through
        /// PI_Type4 with PI_Account4. If a sender fills fewer pairs, the rest stay null.
        /// </summary>
        [DataMember()]
        public string PI_Type1 { get; set; }

        [DataMember()]
        public string PI_Account1 { get; set; }

        [DataMember()]
        public string PI_Type2 { get; set; }

        [DataMember()]
        public string PI_Account2 { get; set; }

        [DataMember()]
        public string PI_Type3 { get; set; }

        [DataMember()]
        public string PI_Account3 { get; set; }

        [DataMember()]
        public string PI_Type4 { get; set; }

        [DataMember()]
        public string PI_Account4 { get; set; }

        /// <summary>
        /// DealNum is a long like RFQID, so a missing deal number deserializes as 0.
        /// </summary>
        [DataMember()]
        public long DealNum { get; set; }

        [DataMember()]
        public string Acknowledged_By { get; set; }

        [DataMember()]
        public string Acknowledged_At { get; set; }

        [DataMember()]
        public string Authorised_By { get; set; }

        [DataMember()]
        public string Authorised_At { get; set; }

        /// <summary>
        /// RFQ_Misc1 to RFQ_Misc5 are string slots whose meaning this class does not fix.
        /// </summary>
        [DataMember()]
        public string RFQ_Misc1 { get; set; }

        [DataMember()]
        public string RFQ_Misc2 { get; set; }

        [DataMember()]
        public string RFQ_Misc3 { get; set; }

        [DataMember()]
        public string RFQ_Misc4 { get; set; }

        [DataMember()]
        public string RFQ_Misc5 { get; set; }

        [DataMember()]
        public string delta_GO_RCY_AMT { get; set; }

        [DataMember()]
        public string GoodOrder_Ccy1 { get; set; }

        [DataMember()]
        public string GoodOrder_Ccy2 { get; set; }

        [DataMember()]
        public string GoodOrderLabel { get; set; }

        [DataMember()]
        public string UnderlyingPair { get; set; }

        [DataMember()]
        public string OptionUpperBarrier { get; set; }

        [DataMember()]
        public string OptionLowerBarrier { get; set; }

        [DataMember()]
        public string OptionNotional { get; set; }

        [DataMember()]
        public string Value_Days_Type { get; set; }

        [DataMember()]
        public string RFQ_Price_Provider_ID { get; set; }

        /// <summary>
        /// Product_Id is a long and Product_Code is a string, and the two travel independently.
        /// </summary>
        [DataMember()]
        public long Product_Id { get; set; }

        [DataMember()]
        public string Product_Code { get; set; }

        [DataMember()]
        public string RFQ_Deal_Dir { get; set; }

        [DataMember()]
        public string DR_CashFlow_Transaction_Reference_DR { get; set; }

        [DataMember()]
        public string DR_CashFlow_Transaction_Reference_CR { get; set; }

        [DataMember()]
        public string RFQ_Mkt_Fwd { get; set; }

        /// <summary>
        /// Members prefixed Pair2_ form a group for a second currency pair, separate from the
        /// unprefixed pair members above. The Pair12_ group follows, and names such as
        /// Pair12_Corelation must keep their exact spelling because they are the wire element
        /// names.
        /// </summary>
        [DataMember()]
        public string Pair2_CurrencyPair { get; set; }

        [DataMember()]
        public string Pair2_Strike { get; set; }

        [DataMember()]
        public string Pair2_GoodOrderYN { get; set; }

        [DataMember()]
        public string Pair2_Spot { get; set; }

        [DataMember()]
        public string Pair2_GoodOrderLabel { get; set; }

        [DataMember()]
        public string Pair2_CallPut { get; set; }

        [DataMember()]
        public string Pair2_Ccy2_IR { get; set; }

        [DataMember()]
        public string Pair2_Volatility { get; set; }

        [DataMember()]
        public string Pair2_ForwardRate { get; set; }

        [DataMember()]
        public string Pair12_CrossVolatility { get; set; }

        [DataMember()]
        public string Pair12_Corelation { get; set; }

        [DataMember()]
        public string Pair12_Input_CV_CR_Flag { get; set; }

        [DataMember()]
        public string Ccy_Amt3 { get; set; }

        [DataMember()]
        public string Pair12_Option_WOBO { get; set; }

        [DataMember()]
        public string OptionCut { get; set; }

        [DataMember()]
        public string GoodOrderYN { get; set; }

        [DataMember()]
        public string CAI_ID { get; set; }

        /// <summary>
        /// ParentRFQNumber is a string while RFQID is a long, so comparing the two needs a
        /// conversion outside this class.
        /// </summary>
        [DataMember()]
        public string ParentRFQNumber { get; set; }

        [DataMember()]
        public string RFQ_Status { get; set; }

        [DataMember()]
        public string InterestAmountDepo { get; set; }

        [DataMember()]
        public string InterestAmountAlt { get; set; }

        [DataMember()]
        public string BestPriceLog { get; set; }

        [DataMember()]
        public string ClientType { get; set; }

        [DataMember()]
        public string RM_ID { get; set; }

        /// <summary>
        /// The LHS_ and RHS_ members mirror each other. Each side has a pair plus spot, value,
        /// fixing and maturity dates, all stored as strings.
        /// </summary>
        [DataMember()]
        public string LHS_Pair { get; set; }

        [DataMember()]
        public string LHS_Spot_Date { get; set; }

        [DataMember()]
        public string LHS_Value_Date { get; set; }

        [DataMember()]
        public string LHS_Fixing_Date { get; set; }

        [DataMember()]
        public string LHS_Maturity_Date { get; set; }

        [DataMember()]
        public string RHS_Pair { get; set; }

        [DataMember()]
        public string RHS_Spot_Date { get; set; }

        [DataMember()]
        public string RHS_Value_Date { get; set; }

        [DataMember()]
        public string RHS_Fixing_Date { get; set; }

        [DataMember()]
        public string RHS_Maturity_Date { get; set; }

        [DataMember()]
        public string SegmentId { get; set; }

        /// <summary>
        /// The five IAS_ members hold one request id and four response values, all strings.
        /// </summary>
        [DataMember()]
        public string IAS_UniqueRequestID { get; set; }

        [DataMember()]
        public string IAS_ResponseStatus { get; set; }

        [DataMember()]
        public string IAS_ResponsePlanId { get; set; }

        [DataMember()]
        public string IAS_ResponseSignedDate { get; set; }

        [DataMember()]
        public string IAS_ResponseMessage { get; set; }

        /// <summary>
        /// SpotDate is a member separate from LHS_Spot_Date and RHS_Spot_Date, and this class does
        /// not tie the three together.
        /// </summary>
        [DataMember()]
        public string SpotDate { get; set; }

        /// <summary>
        /// RFQ_Mkt_Prem_Amt1 is a string like the other amounts. It is declared last, but its
        /// position on the wire still follows alphabetical order.
        /// </summary>
        [DataMember()]
        public string RFQ_Mkt_Prem_Amt1 { get; set; }
    }
}
