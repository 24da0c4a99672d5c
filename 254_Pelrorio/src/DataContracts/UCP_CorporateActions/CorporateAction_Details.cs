/*
 * Carries corporate action data between a WCF service and its callers. The main type is a detail
 * row for a customer's fee or payment, holding amounts, accounts, quantities, rules and dates. A
 * wrapper pairs an array of those rows with a total position, and small classes hold lookup
 * results for accounts, facilities, shares, rule descriptions and save outcomes. No type computes
 * anything. Totals and actual amounts are doubles, while most dates, rates and quantities are
 * strings the caller must parse. For classes marked DataContract, the members written are the
 * DataMember entries, placed in Order where one is given and by name where it is not.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActions
{
    /// <summary>
    /// The members take Orders 1 through 55 with no gaps, which fixes the element sequence. A new
    /// member placed at the next number leaves the existing positions unchanged.
    /// </summary>
    [DataContract]
    public class CorporateAction_Details
    {
        [DataMember(Order = 1)]
        public string CTM_Chk { get; set; }
        [DataMember(Order = 2)]
        public string CTM_ID { get; set; }
        [DataMember(Order = 3)]
        public string CTM_Holding_Snapshot_ID { get; set; }
        [DataMember(Order = 4)]
        public string CustomerID { get; set; }
        [DataMember(Order = 5)]
        public string CustomerName { get; set; }
        [DataMember(Order = 6)]
        public string Fee_Type { get; set; }
        [DataMember(Order = 7)]
        public string Fee_Description { get; set; }
        [DataMember(Order = 8)]
        public string CTM_Transaction_Code { get; set; }
        [DataMember(Order = 9)]
        public string CTM_Currency { get; set; }
        [DataMember(Order = 10)]
        public double CTM_Proposed_Pay_Amt { get; set; }
        [DataMember(Order = 11)]
        public string CTM_Customer_AC_Type { get; set; }
        [DataMember(Order = 12)]
        public string CTM_Customer_AC_Number { get; set; }
        [DataMember(Order = 13)]
        public string CTM_Payment_Type { get; set; }
        [DataMember(Order = 14)]
        public string CTM_Remark { get; set; }
        [DataMember(Order = 15)]
        public string CTM_Stock_Code { get; set; }
        [DataMember(Order = 16)]
        public string CTM_Default_Rounding { get; set; }
        [DataMember(Order = 17)]
        public string CTM_Misc5 { get; set; }
        /// <summary>
        /// Quantity and the other quantity fields below are strings, while CTM_Actual_Total and
        /// CTM_Actual are doubles. Arithmetic across them needs parsing first, and the caller must
        /// decide what an empty or null quantity means.
        /// </summary>
        [DataMember(Order = 18)]
        public string Quantity { get; set; }
        [DataMember(Order = 19)]
        public string CEHDS_CEHD_BUY_Settled_Quantity { get; set; }
        [DataMember(Order = 20)]
        public double CTM_Actual_Total { get; set; }
        [DataMember(Order = 21)]
        public string CTM_Exchange_Rate { get; set; }
        [DataMember(Order = 22)]
        public string CTM_Unit_Settlement { get; set; }
        /// <summary>
        /// Settlement_Date and CTM_Settlement_Date are separate members, as are NM_Payment_Date and
        /// Payment_Date. Nothing here keeps each pair in step, so each one must be filled on its
        /// own.
        /// </summary>
        [DataMember(Order = 23)]
        public string Settlement_Date { get; set; }
        [DataMember(Order = 24)]
        public string NM_Payment_Date { get; set; }
        [DataMember(Order = 25)]
        public string CTM_Note_Master_ID { get; set; }
        [DataMember(Order = 26)]
        public string CTM_Action_Class { get; set; }
        [DataMember(Order = 27)]
        public string CTM_Template_Sr_No { get; set; }
        [DataMember(Order = 28)]
        public string CTM_RH_ID { get; set; }
        [DataMember(Order = 29)]
        public string CTM_RS_ID { get; set; }
        [DataMember(Order = 30)]
        public string CTM_Template_ID { get; set; }
        [DataMember(Order = 31)]
        public string CTM_Customer_ID { get; set; }
        [DataMember(Order = 32)]
        public string CTM_Misc1 { get; set; }
        [DataMember(Order = 33)]
        public string CTM_Misc2 { get; set; }
        [DataMember(Order = 34)]
        public string CTM_GL_Amount_Code { get; set; }
        [DataMember(Order = 35)]
        public string CTM_Docgen_Remark { get; set; }
        [DataMember(Order = 36)]
        public string CTM_Settlement_Date { get; set; }
        [DataMember(Order = 37)]
        public string Payment_Date { get; set; }
        [DataMember(Order = 38)]
        public string RM_Seq_No { get; set; }
        [DataMember(Order = 39)]
        public string CTM_Rule_Level { get; set; }
        [DataMember(Order = 40)]
        public string CTM_Record_Date { get; set; }
        [DataMember(Order = 41)]
        public string CTM_Facility_Type { get; set; }
        [DataMember(Order = 42)]
        public string CTM_User_Facing_YN { get; set; }

        /// <summary>
        /// The members from Order 43 onward follow the same Order sequence. Adding a member between
        /// two existing Orders would shift where every later element sits in the XML.
        /// </summary>
        [DataMember(Order = 43)]
        public string AcntCurrency { get; set; }

        [DataMember(Order = 44)]
        public string AmtMethod { get; set; }

        [DataMember(Order = 45)]
        public string CTM_Mapped_Account { get; set; }

        [DataMember(Order = 46)]
        public string CRBP_Payment_Type { get; set; }

        [DataMember(Order = 47)]
        public string ActualPaymentType { get; set; }

        [DataMember(Order = 48)]
        public double CTM_Actual { get; set; }

        [DataMember(Order = 49)]
        public string CTM_SubTransaction_Code { get; set; }

        [DataMember(Order = 50)]
        public string EarmarkQty { get; set; }

        [DataMember(Order = 51)]
        public string Pledgedqty { get; set; }

        [DataMember(Order = 52)]
        public string CEHDS_Block_Qty { get; set; }

        [DataMember(Order = 53)]
        public string EarmarkQtyToday { get; set; }

        [DataMember(Order = 54)]
        public string PledgedqtyToday { get; set; }

        [DataMember(Order = 55)]
        public string CEHD_Block_Qty { get; set; }     
    }

    /// <summary>
    /// Neither member has an Order, so both are placed by name rather than at a fixed position. A
    /// null array is written as a nil element, so receivers must handle both null and an empty
    /// array.
    /// </summary>
    [DataContract]
    public class CorporateActionDetails
    {
        [DataMember()]
        public CorporateAction_Details[] corporateActionDetails { get; set; }

        /// <summary>
        /// TotalPosition is not derived from the array. Whoever builds the object sets it, so it
        /// can disagree with the sum of the rows.
        /// </summary>
        [DataMember]
        public double TotalPosition { get; set; }
    }

    [DataContract]
    public class Terminalstatus_Details
    {
        [DataMember(Order = 1)]
        public string RH_Misc2 { get; set; }
    }

    [DataContract]
    public class UDF_Values
    {
        [DataMember(Order = 1)]
        public string Code { get; set; }

        [DataMember(Order = 2)]
        public string ID { get; set; }

    }

    [DataContract]

    public class Facilty_Details
    {
        [DataMember(Order = 1)]
        public string FacDesc { get; set; }

        [DataMember(Order = 2)]
        public string portfolioName { get; set; }

        [DataMember(Order = 3)]
        public string Customer_ID { get; set; }

    } 



    /// <summary>
    /// No Order is set, so elements are written in name order: AccountNo, Currency, CustomerID,
    /// Portfolio, SIRule.
    /// </summary>
    [DataContract]
    public class AccountType_Details
    {
        [DataMember]
        public string SIRule { get; set; }

        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string Portfolio { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string AccountNo { get; set; }
         
    }

    /// <summary>
    /// Has the same members as AccountType_Details except that Acctype replaces SIRule, and it is
    /// likewise written in name order.
    /// </summary>
    [DataContract]
    public class AccountNo_Details
    {
        [DataMember]
        public string AccountNo { get; set; }

        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string Portfolio { get; set; }

        [DataMember]
        public string Acctype { get; set; }

        [DataMember]
        public string Currency { get; set; }
    }

    /// <summary>
    /// Same members as DC_ShareDetails in the entitlements contracts, minus ISIN.
    /// </summary>
    public class Share_Details
    {
        [DataMember(Order = 1)]
        public string Asset { get; set; }

        [DataMember(Order = 2)]
        public string LongName { get; set; }

        [DataMember(Order = 3)]
        public string Product_Name { get; set; }

        [DataMember(Order = 4)]
        public string Trade_Date { get; set; }

        [DataMember(Order = 5)]
        public string Value_Date { get; set; }

        [DataMember(Order = 6)]
        public string Currency { get; set; }

        [DataMember(Order = 7)]
        public string Misc1 { get; set; }

    }
    public class Account_NoType_Details
    {
        [DataMember(Order = 1)]
        public string AccountNo { get; set; }
        [DataMember(Order = 2)]
        public string AccountType { get; set; }
        [DataMember(Order = 3)]
        public string Currency { get; set; }
    }

    public class CountOfRule_Details
    {
        /// <summary>
        /// The count comes back as text, so a caller must parse strCount before comparing it with a
        /// number.
        /// </summary>
        [DataMember(Order = 1)]
        public string strCount { get; set; }
        [DataMember(Order = 2)]
        public string strStatusFlag { get; set; }
    }


    public class CorpActionAdditionFields
    {
        [DataMember(Order = 1)]
        public string Deal_ID { get; set; }
        [DataMember(Order = 2)]
        public string Queue_Status { get; set; }
        [DataMember(Order = 3)]
        public string Maker_ID { get; set; }
        [DataMember(Order = 4)]
        public string Checker_ID { get; set; }
        [DataMember(Order = 5)]
        public string Verified_DateTime { get; set; }
        [DataMember(Order = 6)]
        public string Product_Name { get; set; }
    }


    [DataContract]
    public class DateValue
    {
        /// <summary>
        /// Both dates are non-nullable, so an absent element reads back as DateTime.MinValue rather
        /// than null.
        /// </summary>
        [DataMember]
        public DateTime Trade_Date { get; set; }
        [DataMember]
        public DateTime Maturity_Date { get; set; }
    }


    /// <summary>
    /// All three members are required, so a response missing any of Message, QueueName or QueueId
    /// fails to deserialize. Only presence is checked, so an empty string or a nil element for
    /// Message still passes.
    /// </summary>
    [DataContract]
    public class PushTokenResponse
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string Message { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string QueueName { get; set; }
        /// <summary>
        /// Being required, a missing QueueId is rejected instead of becoming 0. A QueueId of 0 that
        /// is actually sent is still accepted.
        /// </summary>
        [DataMember(IsRequired = true, Order = 3)]
        public int QueueId { get; set; }
    }

    [DataContract]
    public class GET_DATAfor_CORP
    {
        [DataMember]
        public string TI_ID { get; set; }

        [DataMember]
        public string Template_Code { get; set; }
    }


    [DataContract]
    public class GET_DATAfor_QM_CODE
    {
        [DataMember]
        public string TI_Linked_Trade_ID { get; set; }
    }


    /// <summary>
    /// status is a bool, so a message without it reads back as false, the same as an explicit
    /// false. Remark carries any accompanying text.
    /// </summary>
    [DataContract]
    public class DC_SaveResponse
    {
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public bool status { get; set; }
    }

    /// <summary>
    /// Holds a rule's description, level, batch, sub-transaction code and payment type, all as
    /// strings, so numeric levels or batches need parsing before use.
    /// </summary>
    [DataContract]
    public class DC_CAdesciption
    {
        [DataMember]
        public string RM_Description { get; set; }
        [DataMember]
        public string rm_rule_level { get; set; }
        [DataMember]
        public string  rm_rule_batch { get; set; }
        [DataMember]
        public string sub_transaction_code { get; set; }
        [DataMember]
        public string RM_Payment_Type { get; set; }
    }


    /// <summary>
    /// AmtMethod here uses the same name as the member on CorporateAction_Details. Nothing in these
    /// classes links the two values.
    /// </summary>
    [DataContract]
    public class DC_TransationCode
    {
        [DataMember]
        public string Transaction_Code { get; set; }
        [DataMember]
        public string AmtMethod { get; set; }
        [DataMember]
        public string ShareMethod { get; set; }
    }

    [DataContract]
    public class DC_ScalarFuncParam
    {
        [DataMember]
        public string ScalarFuncParam { get; set; }
    }
    
}
