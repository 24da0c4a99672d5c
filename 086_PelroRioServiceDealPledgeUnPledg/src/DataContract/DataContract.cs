/*
 * Declares the shapes that the IPledgeUnPledge operations send and receive over WCF. Two classes
 * are inputs. DealPledge_Req drives the pledge, unpledge, suspend and unsuspend calls, and
 * Tranche_DealsReq carries the filters for the tranche deal search. The remaining classes come
 * back as arrays from the lookup operations. No Name, Namespace or Order is set on any attribute,
 * so each wire element takes its class or property name and members are serialized in alphabetical
 * order; renaming a class or property therefore changes the contract that existing clients rely
 * on.
 */
using System;
using System.Runtime.Serialization;




namespace PelroRio.Service.Deal_PledgeUnPledge.DataContract
{
    #region InputRequest_DataContract



    /// <summary>
    /// Returned as an array by both Get_Pledge_Details and Get_Suspend_Details, so a member added
    /// here appears in both responses.
    /// </summary>
    [DataContract]
    public class Pledge_Details
    {
        #region Tags


        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Note_Product_Name { get; set; }

        [DataMember]
        public double Nominal_Amt { get; set; }
        
        [DataMember]
        public string RM_ID { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public double Minimum_Investment_Amount { get; set; }

        [DataMember]
        public double PerUnit_Equivalent_Amount { get; set; }

        /// <summary>
        /// The _YN members are plain strings, and nothing in the contract limits which values a
        /// sender may put in them.
        /// </summary>
        [DataMember]
        public string Certificate_YN { get; set; }

        [DataMember]
        public string Pledge_Remarks { get; set; }



        #endregion

    }


    /// <summary>
    /// One element of the array that Get_Certificate_Details returns for a deal number.
    /// </summary>
    [DataContract]
    public class Cert_Details
    {
        #region Tags


        [DataMember]
        public long Cert_Id { get; set; }

        [DataMember]
        public string Cert_No { get; set; }

        [DataMember]
        public string Cert_PrintNo { get; set; }

        [DataMember]
        public double Cert_Amt { get; set; }


        #endregion

    }



    /// <summary>
    /// The one request type shared by DealPledge, Deal_UnPledge, DealSuspend and DealUnSuspend, so
    /// a member added here becomes part of all four operations.
    /// </summary>
    [DataContract]
    public class DealPledge_Req
    {
        #region Tags


        [DataMember]
        public string DealNo { get; set; }
        
        [DataMember]
        public string strLoanAccNo { get; set; }

        [DataMember]
        public string strUser { get; set; }

        /// <summary>
        /// Despite the str prefix this is a DateTime. Because it is non-nullable and not marked
        /// required, a request that omits it deserializes with DateTime.MinValue, never null.
        /// </summary>
        [DataMember]
        public DateTime strDate { get; set; }

        [DataMember]
        public string strRemark { get; set; }

        [DataMember]
        public string strPledgeMode { get; set; }
               
        #endregion

    }

    /// <summary>
    /// Returned by Get_UnPledge_Details and Get_UnSuspend_Details. It repeats Note_Product_Name,
    /// Pledge_Remarks and Nominal_Amt from Pledge_Details and adds Redemption_Amt.
    /// </summary>
    [DataContract]
    public class UnPledge_Details
    {
        #region Tags


        [DataMember]
        public string Note_Product_Name { get; set; }

        [DataMember]
        public double Redemption_Amt { get; set; }

        [DataMember]
        public string Pledge_Remarks { get; set; }

        [DataMember]
        public double Nominal_Amt { get; set; }

        #endregion

    }





    /// <summary>
    /// Returned as an array by Get_Entity_Details for a login id.
    /// </summary>
    [DataContract]
    public class Entity_Details
    {
        #region Tags


        [DataMember]
        public long entity_id { get; set; }

        [DataMember]
        public string entity_name { get; set; }


        #endregion

    }




    /// <summary>
    /// Filter input for Build_Tranche_Deals_sql. The bounds strFromDt and strToDt travel as
    /// strings, not DateTime, so nothing in this contract checks or parses their format.
    /// </summary>
    [DataContract]
    public class Tranche_DealsReq
    {
        #region Tags


        [DataMember]
        public string DateType { get; set; }

        [DataMember]
        public string strFromDt { get; set; }

        [DataMember]
        public string strToDt { get; set; }

        /// <summary>
        /// Uses the same long type as Entity_Details.entity_id. An omitted EntityId arrives as 0,
        /// not null.
        /// </summary>
        [DataMember]
        public long EntityId { get; set; }

        [DataMember]
        public string CustId { get; set; }

        [DataMember]
        public string DealId { get; set; }

        #endregion

    }

    /// <summary>
    /// One row of the Build_Tranche_Deals_sql result. Its DateTime members, such as Deleted_At,
    /// Acknowledged_At and PD_UNPLEDGED_AT, are non-nullable and emitted with default settings, so
    /// a date with no value still goes on the wire as DateTime.MinValue and cannot be told apart by
    /// type from a real value.
    /// </summary>
    [DataContract]
    public class TrancheDeals_Details
    {
        #region Tags


        [DataMember]
        public string Coupon_Payment_YN { get; set; }

        [DataMember]
        public DateTime Open_Date { get; set; }

        [DataMember]
        public DateTime Maturity_Date { get; set; }

        [DataMember]
        public string Callable_YN { get; set; }

        [DataMember]
        public double PerUnit_Equivalent_Amount { get; set; }

        [DataMember]
        public string Product_Type { get; set; }

        [DataMember]
        public string Certificate_YN { get; set; }

        [DataMember]
        public double Minimum_Investment_Amount { get; set; }

        [DataMember]
        public string PreHedged_YN { get; set; }

        [DataMember]
        public long Note_Master_Id { get; set; }

        [DataMember]
        public DateTime Issue_Date { get; set; }

        [DataMember]
        public string Active_YNFlag { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public string Amended_By { get; set; }

        [DataMember]
        public DateTime Collateralised_At { get; set; }

        [DataMember]
        public string Collateralised_By { get; set; }

        [DataMember]
        public string Collateralised_YN { get; set; }

        [DataMember]
        public DateTime Deleted_At { get; set; }

        [DataMember]
        public string Deleted_By { get; set; }

        [DataMember]
        public DateTime Amended_At { get; set; }

        [DataMember]
        public string Parent_RO_Id { get; set; }

        [DataMember]
        public string Note_Type { get; set; }

        [DataMember]
        public DateTime Acknowledged_At { get; set; }

        [DataMember]
        public string Acknowledged_By { get; set; }

        [DataMember]
        public string Deletion_Reason { get; set; }

        [DataMember]
        public long Customer_Id { get; set; }

        [DataMember]
        public string Tranche_YN_Flag { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Customer_Credit_Cash_AC_Number { get; set; }

        [DataMember]
        public string Customer_Payout_Cash_AC_Number { get; set; }

        [DataMember]
        public string Customer_Payout_Cash_AC_Type { get; set; }

        [DataMember]
        public string Customer_Credit_Cash_AC_Type { get; set; }

        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string TSM_Employee_ID { get; set; }

        [DataMember]
        public string TSM_Employee_Name { get; set; }

        [DataMember]
        public string RM_ID { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public int Tenor_Days { get; set; }

        [DataMember]
        public DateTime Fixing_Date { get; set; }

        [DataMember]
        public DateTime Start_Date { get; set; }

        [DataMember]
        public double Nominal_Amt { get; set; }

        [DataMember]
        public string Note_Ccy { get; set; }

        [DataMember]
        public string Notes_AC_No { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Internal_Counterparty { get; set; }

        [DataMember]
        public string Note_Product_Name { get; set; }
        
        [DataMember]
        public string Note_Deal_Id { get; set; }

        [DataMember]
        public string Prematured_YN_Flag { get; set; }

        [DataMember]
        public string Book_Name { get; set; }

        [DataMember]
        public long ND_Entity_ID { get; set; }

        [DataMember]
        public string Pledge_Remarks { get; set; }

        [DataMember]
        public string BLKUWD_verify { get; set; }

        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public double DecimalAmount { get; set; }

        [DataMember]
        public string ResidentYN { get; set; }

        [DataMember]
        public string SMS1 { get; set; }

        [DataMember]
        public string SMS2 { get; set; }

        [DataMember]
        public string CIN2 { get; set; }

        [DataMember]
        public string CIN3 { get; set; }

        [DataMember]
        public string CIN1 { get; set; }

        [DataMember]
        public string ExternalKey { get; set; }

        [DataMember]
        public string ExternalId { get; set; }

        /// <summary>
        /// The PD_ pledge and unpledge stamps come last in source. With no Order set, however,
        /// their position on the wire follows the alphabetical sort and not this listing.
        /// </summary>
        [DataMember]
        public DateTime PD_PLEDGED_AT { get; set; }

        [DataMember]
        public string PD_PLEDGED_BY { get; set; }

        [DataMember]
        public DateTime PD_UNPLEDGED_AT { get; set; }

        [DataMember]
        public string PD_UNPLEDGED_BY { get; set; }

    
   



        #endregion

    }



    /// <summary>
    /// Returned as an array by Get_Details for a deal number.
    /// </summary>
    [DataContract]
    public class Loan_Details
    {
        #region Tags


        [DataMember]
        public string PD_Loan_Remark { get; set; }

        [DataMember]
        public long Misc1 { get; set; } 
        

        #endregion

    }








    #endregion


}
