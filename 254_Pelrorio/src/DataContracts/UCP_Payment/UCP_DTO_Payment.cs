/*
 * Groups the data contracts used for payments: trade and maturity dates, one wide cash-flow row,
 * and small lookup records for customers, note masters, schemes, beneficiaries, entities and
 * settlement instruction details. Each type is a plain property bag. Only members marked
 * DataMember are serialized, in ascending Order. None of the types has behavior or checks of its
 * own.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_Payment
{
    /// <summary>
    /// Both dates are non-nullable, so a member absent on deserialization stays at
    /// DateTime.MinValue rather than null, and callers cannot tell a missing date from that value.
    /// </summary>
    [DataContract]
    public class Trade_Maturity_Date_Data
    {
        [DataMember(Order = 1)]
        public DateTime Trade_Date { get; set; }

        [DataMember(Order = 2)]
        public DateTime Maturity_Date { get; set; }
    }

    /// <summary>
    /// One settlement line with 35 members numbered 1 to 35 without gaps. A new member needs a new
    /// Order, because equal Orders fall back to alphabetical ordering and shift the serialized
    /// sequence.
    /// </summary>
    [DataContract]
    public class CashFlow_Details
    {
        [DataMember(Order = 1)]
        public string Product { get; set; }

        [DataMember(Order = 2)]
        public DateTime Payment_Date { get; set; }

        [DataMember(Order = 3)]
        public string Bank_Dir { get; set; }

        [DataMember(Order = 4)]
        public string CCY { get; set; }

        /// <summary>
        /// The amount is text, while Settlement_Amt at Order 19 is a double, so any arithmetic on
        /// AMT needs parsing first.
        /// </summary>
        [DataMember(Order = 5)]
        public string AMT { get; set; }

        [DataMember(Order = 6)]
        public string Deal_no { get; set; }

        [DataMember(Order = 7)]
        public string Link_no { get; set; }

        [DataMember(Order = 8)]
        public string CustomerName { get; set; }

        [DataMember(Order = 9)]
        public string Cust_Dir { get; set; }

        [DataMember(Order = 10)]
        public string Account_No { get; set; }

        [DataMember(Order = 11)]
        public string Hedging_Type_LongName { get; set; }

        [DataMember(Order = 12)]
        public string deal_Facing_Type { get; set; }

        [DataMember(Order = 13)]
        public string Product_Name { get; set; }

        [DataMember(Order = 14)]
        public string Product_Code { get; set; }

        [DataMember(Order = 15)]
        public string NOSTRO_ACCOUNT { get; set; }

        [DataMember(Order = 16)]
        public string NOSTRO_DESC { get; set; }

        /// <summary>
        /// QM_ID, CustomerID and Template_ID are longs and default to 0 when absent, unlike the
        /// string members, which default to null.
        /// </summary>
        [DataMember(Order = 17)]
        public long QM_ID { get; set; }

        [DataMember(Order = 18)]
        public string Rh_Action_Class { get; set; }

        [DataMember(Order = 19)]
        public double Settlement_Amt { get; set; }

        [DataMember(Order = 20)]
        public string Beneficiary { get; set; }

        [DataMember(Order = 21)]
        public long CustomerID { get; set; }

        [DataMember(Order = 22)]
        public string Book_ID { get; set; }

        [DataMember(Order = 23)]
        public string SW_CP_Agent_BIC_Code { get; set; }

        [DataMember(Order = 24)]
        public string SW_Bank_Agent_BIC_Code { get; set; }

        [DataMember(Order = 25)]
        public string SW_CP_Main_BIC_Code { get; set; }

        [DataMember(Order = 26)]
        public string SW_Bank_Main_BIC_Code { get; set; }

        [DataMember(Order = 27)]
        public long Template_ID { get; set; }

        [DataMember(Order = 28)]
        public string Bank_ACC_No { get; set; }

        [DataMember(Order = 29)]
        public string CP_Acc_No { get; set; }

        [DataMember(Order = 30)]
        public string Scheme { get; set; }

        [DataMember(Order = 31)]
        public string token_ID { get; set; }

        [DataMember(Order = 32)]
        public string Sub_Template { get; set; }

        /// <summary>
        /// The _YN flags are strings, not booleans, so their values are whatever the producing side
        /// writes.
        /// </summary>
        [DataMember(Order = 33)]
        public string Swift_Generate_YN { get; set; }

        [DataMember(Order = 34)]
        public string Link_ID { get; set; }

        [DataMember(Order = 35)]
        public string Token_Generate_YN { get; set; }

    }

    [DataContract]
    public class CustomerDetails
    {
        [DataMember(Order = 1)]
        public string Customer_Name { get; set; }

        [DataMember(Order = 2)]
        public long Customer_Id { get; set; }

        [DataMember(Order = 3)]
        public string Deal_Customer_Type { get; set; }

    }

    [DataContract]
    public class Payment_NoteMaster
    {
        [DataMember(Order = 1)]
        public string Note_Master_ID { get; set; }
    }
    [DataContract]
    public class MarketData
    {
        [DataMember(Order = 1)]
        public string Scheme_Code { get; set; }

        [DataMember(Order = 2)]
        public string Scheme_Alias { get; set; }

    }

    [DataContract]
    public class BeneficiaryName
    {
        [DataMember(Order = 1)]
        public string Beneficiary { get; set; }

    }

    /// <summary>
    /// ENTITY_ID defaults to 0 when its element is absent.
    /// </summary>
    [DataContract]
    public class DBEntityData
    {
        [DataMember(Order = 1)]
        public string ENTITY_NAME { get; set; }  

        [DataMember(Order = 2)]
        public long ENTITY_ID { get; set; }
    }

    /// <summary>
    /// Settlement instruction fields for one customer account. Only the two members at Orders 1 and
    /// 2 are numeric, and the rest are strings.
    /// </summary>
    [DataContract]
    public class SSIMsgDetails
    {
        [DataMember(Order = 1)]
        public long CustomerID { get; set; }

        [DataMember(Order = 2)]
        public long CustomerName { get; set; }

        [DataMember(Order = 3)]
        public string SICurrency { get; set; }

        [DataMember(Order = 4)]
        public string AccountNo { get; set; }

        [DataMember(Order = 5)]
        public string Bank { get; set; }

        [DataMember(Order = 6)]
        public string AccountType { get; set; }

        [DataMember(Order = 7)]
        public string Swift_Code { get; set; }
    }
}
