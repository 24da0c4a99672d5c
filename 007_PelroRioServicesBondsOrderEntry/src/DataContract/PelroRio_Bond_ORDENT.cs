using System;
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    //#1965 - Suppress approval features for some products - Start
    [DataContract]
    public class PelroRio_Bonds_Get_Party_ID_Of_SGX
    {
       

        /// <summary>
        /// Member names are part of the WCF wire contract. Renaming any DataMember property in this
        /// file changes the serialized name unless a Name is set explicitly.
        /// </summary>
        [DataMember]
        public string bd_PartyCode { get; set; }



        [DataMember]
        public string bd_partyID { get; set; }



        [DataMember]
        public string bd_PartyName { get; set; }

    }
    //#1965 - Suppress approval features for some products - End
    //1548 - bond order entry - fields for ask and bid spread
    [DataContract]
    public class DefaultSpreads
    {
        /// <summary>
        /// Spreads are carried as strings, so any numeric parsing is left to the caller.
        /// </summary>
        [DataMember]
        public string Bid_Spread { get; set; }


        [DataMember]
        public string Ask_Spread { get; set; }

    }
    [DataContract]
    public class PelroRio_Bonds_Get_CCY_Data
    {
        /// <summary>
        /// Id is a long. The other members of this contract are strings.
        /// </summary>
        [DataMember]
        public long Id { get; set; }



        [DataMember]
        public string Code { get; set; }



        /// <summary>
        /// DecimalAmount is a string, not an integer count.
        /// </summary>
        [DataMember]
        public string DecimalAmount { get; set; }



    }
    // Ask Price Fields - Start - Bug-2092- Required changes for ask price implementation
    #region "PelroRio_Get_Coupon_dates"

    [DataContract]
    public class PelroRio_Get_Coupon_dates
    {
        /// <summary>
        /// These are non-nullable DateTime values. A missing date arrives as DateTime.MinValue, not
        /// null, and callers must treat that as absent.
        /// </summary>
        [DataMember]
        public DateTime Next_Coupon_Date { get; set; }



        [DataMember]
        public DateTime Last_Coupon_Date { get; set; }



        [DataMember]
        public DateTime Last_Call_Date { get; set; }



        [DataMember]
        public DateTime Next_Call_Date { get; set; }



        [DataMember]
        public DateTime Next_Par_Date { get; set; }



        /// <summary>
        /// Call prices are strings even though the related dates are typed DateTime.
        /// </summary>
        [DataMember]
        public string Last_Call_Price { get; set; }



        [DataMember]
        public string Next_Call_Price { get; set; }



        [DataMember]
        public DateTime ExDiv_Date { get; set; }



        [DataMember]
        public DateTime record_date { get; set; }



        /// <summary>
        /// O_Status comes back alongside the dates.
        /// </summary>
        [DataMember]
        public string O_Status { get; set; }
    }
    #endregion
    // Ask Price Fields - end - Bug-2092 - Ask Price Framework Required Changes
 
    //Tool Tip - Start

    #region"Get_Customer_Tier"
    [DataContract]
    public class Get_Customer_Tier
    {
        /// <summary>
        /// Data_Value and Misc1 copy the Common_data column names as they are.
        /// </summary>
        [DataMember]
        public string Data_Value { get; set; }


        [DataMember]
        public string Misc1 { get; set; }
    }

    #endregion
    //Tool Tip- End
    //#2116- Required Breakeven Changes - Start
    //- To Get Breakeven Enable Or Disable Button Properties.

    #region PelroRio_Bonds_Get_Selected_TemplateName
    [DataContract]
    public class PelroRio_Bonds_Get_Selected_TemplateName
    {
        [DataMember]
        public string template_Name { get; set; }


        [DataMember]
        public string Template_Code { get; set; }

    }
    #endregion
    //- To Get Breakeven Enable Or Disable Button Properties.
    //#2116- Required Breakeven Changes - End
    //#2438 Bond_Tooltip - Coupon Country - IMPLEMENTATION - Start
    #region "PelroRio_Get_OrderEntryProduct_suptooltip_Details"

    [DataContract]
    public class PelroRio_Bonds_GET_Prod_Details_For_Pricer
    {

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Note_Master_Id { get; set; }

        [DataMember]
        public string NMP_Ask_Yield { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string Note_Issuer_Date_Offset { get; set; }

        [DataMember]
        public string Interest_Rate { get; set; }

        /// <summary>
        /// Maturity_Date is non-nullable, so a missing maturity is sent as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Maturity_Date { get; set; }

        [DataMember]
        public string Coupon_paymentType { get; set; }

        [DataMember]
        public string Issuer_Id { get; set; }

        [DataMember]
        public string Issuer_Name { get; set; }
        //Start - 3525 - BBG Bond enrichment Issue
        [DataMember]
        public string Template_ID { get; set; }
        [DataMember]
        public string ISIN { get; set; }
        //End - 3525 - BBG Bond enrichment Issue
    }
    #endregion
    //#2438 Bond_Tooltip - Coupon Country - IMPLEMENTATION - End
    #region "PelroRio_Bonds_Get_WAC_Price"

    //Weighted Average Cost - Code Start
    [DataContract]
    public class PelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell
    {
        /// <summary>
        /// Average prices are strings, so formatting and precision are set by whoever fills them.
        /// </summary>
        [DataMember]
        public string Buy_Avg_Price { get; set; }



        [DataMember]
        public string Sell_Avg_Price { get; set; }
        

    }
    #endregion
    //Weighted Average Cost - Code End

    #region "PelroRio_Bonds_Get_Visit_Likes_Count"

    //2155 - Go Live blocker -------- Start---------------
    [DataContract]
    public class PelroRio_Bonds_Get_Visit_Likes_Count
    {
        /// <summary>
        /// Counts are strings, not integers.
        /// </summary>
        [DataMember]
        public string Number_Of_Visits { get; set; }


        [DataMember]
        public string Number_Of_Likes { get; set; }

    }
    #endregion
    //2155 - Go Live blocker -------- End---------------
    //#2397 - Team Online shows negative values for 1 valid deal.- Start
    //To Get the RM details from table
    #region "PelroRio_Bonds_GET_RM"
    [DataContract]
    public class PelroRio_Bonds_GET_RM
    {
        [DataMember]
        public string dealername { get; set; }



        [DataMember]
        public string dealerid { get; set; }



        [DataMember]
        public string bookname { get; set; }
    }
    #endregion
    //To Get the RM details from table
    #region "PelroRio_Bonds_FillInputBy"
    [DataContract]
    public class PelroRio_Bonds_FillInputBy
    {
        [DataMember]
        public string dealername { get; set; }



        [DataMember]
        public string dealerid { get; set; }
    }
    #endregion
    //#2397 - Team Online shows negative values for 1 valid deal.- End

    //#Pre_Trade_Report - Related Changes - START
    #region "PelroRio_Bonds_Get_Active_Books"
    [DataContract]
    public class PelroRio_Bonds_Get_Active_Books
    {
        [DataMember]
        public string BookName { get; set; }



        [DataMember]
        public string BookId { get; set; }

    }
    #endregion
    //#Pre_Trade_Report - Related Changes - END

    #region "PelroRio_CRTSRT_Get_CounterPartyDetails"

    [DataContract]
    public class PelroRio_Bonds_Get_CounterPartyDetails
    {
        /// <summary>
        /// CM_Active_YN is a string flag, not a bool.
        /// </summary>
        [DataMember]
        public string CM_ID { get; set; }



        [DataMember]
        public string CM_Code { get; set; }



        [DataMember]
        public string CM_Name { get; set; }



        [DataMember]
        public string CM_Behaviour { get; set; }



        [DataMember]
        public string CM_Active_YN { get; set; }
    }
    #endregion
    //************SuitableProduct_Changes - Start**************
    //START - 110218 - Get Personal Settings data
    #region "PelroRio_Bonds_GetPersonalSettingsn"

    [DataContract]
    public class PelroRio_Bonds_GetPersonalSettings
    {
        [DataMember]
        public string Login { get; set; }



        [DataMember]
        public string Book { get; set; }



        [DataMember]
        public string BookID { get; set; }
    }
    #endregion
    //END - 110218 - Get Personal Settings data
    //**************SuitableProduct_Changes - End*************
    //#675 - 10/07/2012 - Bond CC rule implementation
    #region "PelroRio_Bonds_Get_Rules"

    [DataContract]
    public class PelroRio_Bonds_Get_DeletionReason
    {
        [DataMember]
        public string FXO_Reason_Code { get; set; }



        [DataMember]
        public string FXO_Reason_Id { get; set; }



        [DataMember]
        public string FXO_External_Reason_Code { get; set; }



        [DataMember]
        public string FXO_Reason_Long_Name { get; set; }
    }
    #endregion
    //#675 - 10/07/2012 - Bond CC rule implementation

    #region "PelroRio_Bonds_Get_Rules"

    [DataContract]
    public class PelroRio_Bonds_Get_Customer_Rules
    {
        [DataMember]
        public string SIRule { get; set; }
    }
    #endregion

    #region "PelroRio_Bonds_Get_SI"

    [DataContract]
    public class PelroRio_Bonds_Get_Customer_Accounts
    {
        [DataMember]
        public string SICurrency { get; set; }



        [DataMember]
        public string Product { get; set; }



        [DataMember]
        public string SIRule { get; set; }



        [DataMember]
        public string AccountNo { get; set; }
    }
    #endregion

    #region "PelroRio_Bonds_Fill_Dealer_Details"

    [DataContract]
    public class PelroRio_Bonds_Fill_Dealer_Details
    {
        [DataMember]
        public string dealername { get; set; }



        [DataMember]
        public string DealerId { get; set; }


        [DataMember]
        public string BookName { get; set; }



        [DataMember]
        public string BookId { get; set; }
    }
    #endregion
    //#1406 - Limit Builder - Added for Bond utilization - START
    #region "GetBranchAvailAmt"
    [DataContract]
    public class PelroRio_Bonds_GetBranchAvailAmt
    {
        /// <summary>
        /// blnExist tells an absent branch apart from one with a zero amount. Without it, the three
        /// double amounts would default to 0 for a missing branch.
        /// </summary>
        [DataMember]
        public bool blnExist { get; set; }



        /// <summary>
        /// Amounts are doubles, so binary floating-point rounding applies to any sums made from
        /// them.
        /// </summary>
        [DataMember]
        public double dblAvailAmt { get; set; }



        [DataMember]
        public double dblAllocatedAmt { get; set; }



        [DataMember]
        public double dblUtilizedAmt { get; set; }

    }
    #endregion
    //#1406 - Limit Builder - Added for Bond utilization - END
}
