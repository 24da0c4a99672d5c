/*
 * Carries one row of the long-form RFQ log as a WCF data contract, and the service's long-data
 * operation returns these rows in arrays. Every property is an auto-property marked as a data
 * member, so DataContractSerializer writes and reads each one by its property name, and the class
 * adds no logic of its own. Dates are nullable and can travel as nil. The long and float members
 * are value types that are always serialized and hold 0 when never set. Many amount-like values,
 * such as yield, premium and delta amounts, are strings, so their formatting is whatever the
 * producer wrote.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.RFQLog.DataContract
{
    /// <summary>
    /// The attribute sets no Name or Namespace, so the contract name is the class name and its
    /// namespace comes from the CLR namespace. No member sets Order, so members are written
    /// alphabetically. Renaming the class, the namespace or any property changes the wire format.
    /// </summary>
    [DataContract]
    public class DC_RfqLog_Long_DataOutput
    {
        [DataMember]
        public string Deal_No { get; set; }

        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// DealNum is a long kept separately from the string Deal_No; both are serialized, and
        /// DealNum reads 0 when no number was assigned.
        /// </summary>
        [DataMember]
        public long DealNum { get; set; }

        /// <summary>
        /// Nullable, so a missing date is sent as nil instead of DateTime.MinValue; the other
        /// Nullable&lt;DateTime&gt; members follow the same rule.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> Valid_Till { get; set; }

        [DataMember]
        public Nullable<DateTime> Saved_At { get; set; }

        [DataMember]
        public Nullable<DateTime> Option_Start_Date { get; set; }

        [DataMember]
        public Nullable<DateTime> Option_Expiry_Date { get; set; }

        [DataMember]
        public Nullable<DateTime> Deposit_Start_Date { get; set; }

        [DataMember]
        public Nullable<DateTime> Deposit_End_Date { get; set; }

        /// <summary>
        /// Unlike the dates, this long cannot be null, so after deserialization a missing ID cannot
        /// be told apart from 0.
        /// </summary>
        [DataMember]
        public long RFQ_ID { get; set; }

        [DataMember]
        public string Login_ID { get; set; }

        [DataMember]
        public Nullable<DateTime> Quoted_At { get; set; }

        [DataMember]
        public string Deposit_Ccy { get; set; }

        [DataMember]
        public string Alternate_Ccy { get; set; }

        /// <summary>
        /// A float keeps about seven significant digits, so a strike such as 1.23456789 is held as
        /// roughly 1.234568; the same limit applies to every float member here.
        /// </summary>
        [DataMember]
        public float Strike { get; set; }

        [DataMember]
        public float Spot { get; set; }

        [DataMember]
        public string Input_Tenure { get; set; }

        [DataMember]
        public long Deposit_Days { get; set; }

        [DataMember]
        public string Option_Class { get; set; }

        [DataMember]
        public string Input_Principal { get; set; }

        /// <summary>
        /// A principal of 12,345,678.91 stored in this float becomes 12,345,679, because a float
        /// cannot hold the cents at that magnitude.
        /// </summary>
        [DataMember]
        public float Principal_Amt { get; set; }

        /// <summary>
        /// Kept as text, unlike Principal_Amt, so no numeric precision changes in transit, but
        /// consumers must parse the value themselves.
        /// </summary>
        [DataMember]
        public string Customer_Yield { get; set; }

        [DataMember]
        public float Tax_Rate_PC { get; set; }

        [DataMember]
        public float Tax_Amt { get; set; }

        [DataMember]
        public string Default_Spread_YN { get; set; }

        [DataMember]
        public float Sales_Spread_pa { get; set; }

        [DataMember]
        public float Spread_Amount { get; set; }

        [DataMember]
        public string Remark_Txt { get; set; }

        [DataMember]
        public string Target_Solve_Field { get; set; }

        [DataMember]
        public string Pair { get; set; }

        [DataMember]
        public float IR1_CallCcy { get; set; }

        [DataMember]
        public float IR2_PutCcy { get; set; }

        [DataMember]
        public float Volatility { get; set; }

        [DataMember]
        public string Premium { get; set; }

        [DataMember]
        public string Delta_PC1 { get; set; }

        [DataMember]
        public string Delta_Amt { get; set; }

        [DataMember]
        public string Delta_GO_LCY_Amt { get; set; }

        [DataMember]
        public string Delta_USD_Amt { get; set; }

        [DataMember]
        public string Deposit_USD_Amt { get; set; }

        [DataMember]
        public string IR2_Put_Ccy_PA { get; set; }

        /// <summary>
        /// This float sits alongside the string Premium; the two are independent members, and
        /// nothing here keeps them in step.
        /// </summary>
        [DataMember]
        public float Premium_PC { get; set; }

        [DataMember]
        public float Delta_PC { get; set; }

        [DataMember]
        public float Option_USD_Amt { get; set; }

        [DataMember]
        public float Profit_USD_Amt { get; set; }

        [DataMember]
        public float Board_Rate { get; set; }

        [DataMember]
        public long Option_Days { get; set; }

        [DataMember]
        public float Repayment1_Amt { get; set; }

        [DataMember]
        public float Repayment2_Amt { get; set; }

        /// <summary>
        /// As a long, Cost_Rate holds only whole numbers, whereas the other rate-like members are
        /// floats.
        /// </summary>
        [DataMember]
        public long Cost_Rate { get; set; }

        [DataMember]
        public string Entity_Name { get; set; }

        [DataMember]
        public string Book_Name { get; set; }

        [DataMember]
        public long Book_ID { get; set; }

        [DataMember]
        public string Dealer_Name { get; set; }

        [DataMember]
        public long Dealer_ID { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public long RM_ID { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public long Customer_ID { get; set; }

        [DataMember]
        public string User_Action { get; set; }

        [DataMember]
        public string Auto_Pricing_Reason { get; set; }

        [DataMember]
        public string Record_Status { get; set; }

        [DataMember]
        public string Acknowledged_By { get; set; }

        [DataMember]
        public Nullable<DateTime> Acknowledged_At { get; set; }

        [DataMember]
        public string Authorised_By { get; set; }

        [DataMember]
        public Nullable<DateTime> Authorised_At { get; set; }

        /// <summary>
        /// Five generic string slots that pass through unchanged; their meaning depends on whatever
        /// fills them.
        /// </summary>
        [DataMember]
        public string RFQ_Misc1 { get; set; }

        [DataMember]
        public string RFQ_Misc2 { get; set; }

        [DataMember]
        public string RFQ_Misc3 { get; set; }

        [DataMember]
        public string RFQ_Misc4 { get; set; }

        [DataMember]
        public string RFQ_Misc5 { get; set; }

        [DataMember]
        public string Booking_Center { get; set; }

        [DataMember]
        public string Officer_Code { get; set; }

        [DataMember]
        public string Officer_NAME { get; set; }

        [DataMember]
        public string Managing_Center { get; set; }

        [DataMember]
        public string RM_Remark { get; set; }

        [DataMember]
        public string Dealer_Remark { get; set; }

        [DataMember]
        public string Deal_Pending { get; set; }

        [DataMember]
        public string Rejected_YN { get; set; }

        [DataMember]
        public string Rejected_Remark { get; set; }

        [DataMember]
        public string UnderlyingPair { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Tradable_Product { get; set; }

        [DataMember]
        public long DLC_Deal_No { get; set; }

        [DataMember]
        public string User_Prompt { get; set; }

        [DataMember]
        public float Enhanced_Yield_PA { get; set; }

        [DataMember]
        public float Internal_Cost_PA { get; set; }

        /// <summary>
        /// Spread_PA and Spread_Amt are separate members from Sales_Spread_pa and Spread_Amount
        /// above, and each is serialized under its own name.
        /// </summary>
        [DataMember]
        public float Spread_PA { get; set; }

        [DataMember]
        public float Spread_Amt { get; set; }

        [DataMember]
        public string Deal_Pair { get; set; }

        [DataMember]
        public float IR1_Call_Ccy_PA { get; set; }

        [DataMember]
        public float Board_Rate_PA { get; set; }

        [DataMember]
        public float Volatility_PA { get; set; }

        [DataMember]
        public long Entity_ID { get; set; }

        [DataMember]
        public string MarginReqID { get; set; }

        [DataMember]
        public string MarginResponseMsg { get; set; }

        /// <summary>
        /// The margin request and response times are nullable, so a row with no margin request can
        /// leave them nil.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> MarginRequestedAt { get; set; }

        [DataMember]
        public string MarginRequestedBy { get; set; }

        [DataMember]
        public Nullable<DateTime> MarginResponseAt { get; set; }
    }
}
