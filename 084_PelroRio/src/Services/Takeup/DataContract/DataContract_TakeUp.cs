/*
 * Declares the WCF data contracts that the take-up services exchange: take-up history rows,
 * take-up purposes, and requests and responses for outstanding forward contracts. It also covers
 * book, UDF template and scheme lookups, the regulatory limit release request and response, and
 * the swap flag update pair. The classes hold no logic; each is a set of auto-properties marked
 * DataMember, so DataContractSerializer decides what goes on the wire. Only TakeupHistoryDetails
 * sets explicit Order values, and the other classes are written in the serializer's default
 * alphabetical order. Nullable members can travel as nil, while non-nullable numbers, chars and
 * DateTime members fall back to their type defaults when never assigned.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Web;

namespace PelroRio.Services.TakeUp.DataContract {
    #region ***** TAKE UP DATACONTRACT *****

    /// <summary>
    /// DataContract for Take Up HISTORY
    /// </summary>
    [DataContract]
    public class TakeupHistoryDetails {

        /// <summary>
        /// Order fixes each element's position in the serialized output; members are written by
        /// ascending Order, so renumbering changes the layout that existing clients read.
        /// </summary>
        [DataMember(Order = 0)]
        public string TakeupNo { get; set; }

        [DataMember(Order = 1)]
        public string Take_up { get; set; }

        [DataMember(Order = 2)]
        public string QM_NAME { get; set; }

        /// <summary>
        /// Nullable, so a missing date is serialized as nil rather than as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 3)]
        public Nullable<DateTime> Trade_Date { get; set; }

        [DataMember(Order = 4)]
        public Nullable<DateTime> Value_Date { get; set; }

        [DataMember(Order = 5)]
        public string SB_TT { get; set; }

        [DataMember(Order = 6)]
        public string Misc_short1 { get; set; }

        [DataMember(Order = 7)]
        public string Deposit_Ccy { get; set; }

        /// <summary>
        /// Takeup_Amount, Takeup_Rate and Amount are nullable doubles; outstanding and Takeup_Cost
        /// below are plain doubles and read 0 when never assigned.
        /// </summary>
        [DataMember(Order = 8)]
        public Nullable<double> Takeup_Amount { get; set; }

        [DataMember(Order = 9)]
        public Nullable<double> Takeup_Rate { get; set; }

        [DataMember(Order = 10)]
        public string Misc_short11 { get; set; }

        [DataMember(Order = 11)]
        public string Alternate_Ccy { get; set; }

        [DataMember(Order = 12)]
        public Nullable<double> Amount { get; set; }

        [DataMember(Order = 13)]
        public double outstanding { get; set; }

        [DataMember(Order = 14)]
        public double Takeup_Cost { get; set; }

        [DataMember(Order = 15)]
        public string External_Ref_No { get; set; }

        [DataMember(Order = 16)]
        public string Misc_Long2 { get; set; }

        [DataMember(Order = 17)]
        public string data_input { get; set; }

        [DataMember(Order = 18)]
        public string df_buy_ccy { get; set; }

        [DataMember(Order = 19)]
        public string df_sell_ccy { get; set; }

        /// <summary>
        /// The long and int members from here on default to 0 when the sender leaves them unset.
        /// </summary>
        [DataMember(Order = 20)]
        public long temp_id { get; set; }
        
        [DataMember(Order = 21)]
        public long temp_id2 { get; set; }

        [DataMember(Order = 22)]
        public long Tm_Sr_No { get; set; }

        [DataMember(Order = 20)]
        public long Tm_Sr_No2 { get; set; }

        /// <summary>
        /// ActiveYN_Flag, BO_Verified_YN and BO_Rejected_YN are plain strings, so the contract
        /// itself places no limit on their values.
        /// </summary>
        [DataMember(Order = 23)]
        public string ActiveYN_Flag { get; set; }

        [DataMember(Order = 24)]
        public string BO_Verified_YN { get; set; }

        [DataMember(Order = 25)]
        public string BO_Rejected_YN { get; set; }

        [DataMember(Order = 26)]
        public int TI_ID { get; set; }

        [DataMember(Order = 27)]
        public int QM_Workflow_Type_ID { get; set; }

        [DataMember(Order = 28)]
        public string Product_Acronym { get; set; }

        /// <summary>
        /// Typed long here, whereas OutstandingForwardContractsReq.purposeCode and
        /// OutstandingForwardContractsResp.Purpose_Code are strings, so values moving between these
        /// contracts need converting.
        /// </summary>
        [DataMember(Order = 29)]
        public long Purpose_Code { get; set; }

    }

    /// <summary>
    /// DataContract for Take Up Purpose
    /// </summary>
    [DataContract]
    public class TakeupPurpose {

        /// <summary>
        /// No Order is set here, so DataContractSerializer writes these members alphabetically by
        /// name, not in declaration order.
        /// </summary>
        [DataMember]
        public long Purpose_Code { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string CodeDesc { get; set; }

        [DataMember]
        public string TemplateID { get; set; }


    }

    /// <summary>
    /// Dataccotract for Manage Outstanding Forward Contracts Response
    /// </summary>
    [DataContract]
    public class OutstandingForwardContractsResp_ForSingleTakeup {

        /// <summary>
        /// Deal_No, BCFX_Deal_ID, Cust_Pan, Cust_Name and FWD_Contract_No have the same names and
        /// types as their counterparts in OutstandingForwardContractsResp.
        /// </summary>
        [DataMember]
        public long Deal_No { get; set; }
        [DataMember]
        public string BCFX_Deal_ID { get; set; }
        [DataMember]
        public long Cust_Pan { get; set; }
        [DataMember]
        public string Cust_Name { get; set; }
        [DataMember]
        public string FWD_Contract_No { get; set; }

    }

    /// <summary>
    /// Dataccotract for Manage Outstanding Forward Contracts Neewly
    /// </summary>
    [DataContract]
    public class OutstandingForwardContractsReq {

        /// <summary>
        /// Every filter in this request is a string, including DealNo, although the matching
        /// Deal_No in the responses is a long; an unset member serializes as nil.
        /// </summary>
        [DataMember]
        public string BS { get; set; }
        [DataMember]
        public string CCy1 { get; set; }
        [DataMember]
        public string CCy2 { get; set; }
        [DataMember]
        public string strCustID { get; set; }
        [DataMember]
        public string BookID { get; set; }
        [DataMember]
        public string purposeCode { get; set; }
        [DataMember]
        public string FWDContractNo { get; set; }
        [DataMember]
        public string DealNo { get; set; }

    }

    /// <summary>
    /// Dataccotract for Manage Outstanding Forward Contracts Neewly
    /// </summary>
    [DataContract]
    public class OutstandingForwardContractsResp {

        [DataMember]
        public long Deal_No { get; set; }

        [DataMember]
        public string FX_Product_Code { get; set; }

        [DataMember]
        public string BCFX_Deal_ID { get; set; }

        [DataMember]
        public string Deal_Dir { get; set; }

        [DataMember]
        public string Cust_Deal_Dir { get; set; }

        [DataMember]
        public string DFD_Method { get; set; }

        /// <summary>
        /// Trade_Date, Spot_Date, Value_Date and Maturity_Date are nullable and may arrive as nil;
        /// DFD_WindowStartDate and DFD_WindowENDDate at the end are not nullable and read
        /// DateTime.MinValue when unassigned.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> Trade_Date { get; set; }

        [DataMember]
        public Nullable<DateTime> Spot_Date { get; set; }

        [DataMember]
        public Nullable<DateTime> Value_Date { get; set; }

        [DataMember]
        public string Deal_Pair { get; set; }

        [DataMember]
        public string Deposit_Ccy { get; set; }

        /// <summary>
        /// Amounts come in CCY1 and CCY2 pairs (Ccy1_Amt, AvailableAmt, RemainingAmt, OrgAmt,
        /// AccruedTakeupAmount, UnverifiedTakeupAmount), all non-nullable doubles that default to
        /// 0.
        /// </summary>
        [DataMember]
        public double Ccy1_Amt { get; set; }

        [DataMember]
        public double Ccy2_Amt { get; set; }

        [DataMember]
        public string Alternate_Ccy { get; set; }

        [DataMember]
        public double AvailableAmtCCY1 { get; set; }

        [DataMember]
        public double AvailableAmtCCY2 { get; set; }
        
        [DataMember]
        public double RemainingAmtCCY1 { get; set; }
        
        [DataMember]
        public double RemainingAmtCCY2 { get; set; }

        /// <summary>
        /// Deal_Rate and Option_Days are nullable, unlike most numeric members of this class, so
        /// they can be sent as nil.
        /// </summary>
        [DataMember]
        public Nullable<double> Deal_Rate { get; set; }

        [DataMember]
        public Nullable<DateTime> Maturity_Date { get; set; }

        [DataMember]
        public Nullable<int> Option_Days { get; set; }

        [DataMember]
        public string DFD_Sett_Mode { get; set; }

        /// <summary>
        /// SB_TakeupRateToday and TT_TakeupRateToday are nullable doubles and may be absent on the
        /// wire.
        /// </summary>
        [DataMember]
        public Nullable<double> SB_TakeupRateToday { get; set; }

        [DataMember]
        public Nullable<double> TT_TakeupRateToday { get; set; }

        [DataMember]
        public string Time_Option_YN { get; set; }

        [DataMember]
        public long DFD_Days { get; set; }

        /// <summary>
        /// Six TT rate members follow, then six SB members with the same naming pattern; all are
        /// plain doubles defaulting to 0.
        /// </summary>
        [DataMember]
        public double CCY_PAIR_1_COUNTER_RATE_TT { get; set; }

        [DataMember]
        public double CCY_PAIR_1_ACCOUNTING_TT { get; set; }

        [DataMember]
        public double CCY_PAIR_2_COUNTER_RATE_TT { get; set; }

        [DataMember]
        public double CCY_PAIR_2_ACCOUNTING_TT { get; set; }

        [DataMember]
        public double CROSS_CCY_ACCOUNTING_TT { get; set; }

        [DataMember]
        public double CROSS_CCY_COUNTER_TT { get; set; }

        [DataMember]
        public double CCY_PAIR_1_COUNTER_RATE_SB { get; set; }

        [DataMember]
        public double CCY_PAIR_1_ACCOUNTING_SB { get; set; }

        [DataMember]
        public double CCY_PAIR_2_COUNTER_RATE_SB { get; set; }

        [DataMember]
        public double CCY_PAIR_2_ACCOUNTING_SB { get; set; }

        [DataMember]
        public double CROSS_CCY_ACCOUNTING_SB { get; set; }

        [DataMember]
        public double CROSS_CCY_COUNTER_SB { get; set; }

        [DataMember]
        public double THB_Eqvi { get; set; }

        [DataMember]
        public string Rate_Type { get; set; }

        [DataMember]
        public double CNTR_SBSPOT { get; set; }

        [DataMember]
        public double CNTR_TTSPOT { get; set; }

        [DataMember]
        public long DRM_ID { get; set; }

        [DataMember]
        public string Book_Name { get; set; }
        [DataMember]
        public long Book_ID { get; set; }

        /// <summary>
        /// Cust_Pan is a long here but arrives as strCustID, a string, in
        /// OutstandingForwardContractsReq.
        /// </summary>
        [DataMember]
        public long Cust_Pan { get; set; }

        [DataMember]
        public string Cust_Name { get; set; }

        [DataMember]
        public string DFD_ReferenceFlag { get; set; }

        [DataMember]
        public string Data_input { get; set; }

        [DataMember]
        public string ActiveYN_Flag { get; set; }

        [DataMember]
        public double DFM_TotalRevenue { get; set; }

        [DataMember]
        public double SB_Funding { get; set; }

        [DataMember]
        public string LeftUSD_Pair { get; set; }

        [DataMember]
        public string RightUSD_Pair { get; set; }

        [DataMember]
        public string Product_Acronym { get; set; }

        [DataMember]
        public string Row_Index { get; set; }

        [DataMember]
        public double OrgAmtCCY1 { get; set; }

        [DataMember]
        public double OrgAmtCCY2 { get; set; }

        [DataMember]
        public double AccruedTakeupAmount1 { get; set; }

        [DataMember]
        public double AccruedTakeupAmount2 { get; set; }

        [DataMember]
        public double UnverifiedTakeupAmount1 { get; set; }

        [DataMember]
        public double UnverifiedTakeupAmount2 { get; set; }

        [DataMember]
        public string Deal_status { get; set; }

        [DataMember]
        public string FWD_Contract_No { get; set; }

        [DataMember]
        public int DecimalAmount1 { get; set; }

        [DataMember]
        public int DecimalAmount2 { get; set; }

        [DataMember]
        public int DecimalRate { get; set; }

        [DataMember]
        public int Spot_Factor { get; set; }

        [DataMember]
        public int DEAL_COUNT { get; set; }

        /// <summary>
        /// A char member; it holds '\0' when never assigned.
        /// </summary>
        [DataMember]
        public char OverdueYN { get; set; }

        [DataMember]
        public string Purpose_Code { get; set; }

        [DataMember]
        public long Parent_Ref_DealsFX { get; set; }

        /// <summary>
        /// Non-nullable, so an unassigned window date is sent as DateTime.MinValue rather than
        /// omitted.
        /// </summary>
        [DataMember]
        public DateTime DFD_WindowENDDate { get; set; }

        [DataMember]
        public DateTime DFD_WindowStartDate { get; set; }

    }

    /// <summary>
    /// Dataccotract for take_up Serial Number Related to workFlow transactionId
    /// </summary>
    [DataContract]
    public class SrNoForWorkflow
    {
        /// <summary>
        /// Wraps a single long key so it can be returned as a data contract; it reads 0 when unset.
        /// </summary>
        [DataMember]
        public long primary_key { get; set; }
    }

    [DataContract]
    public class BookDetail
    {
        [DataMember]
        public long BookID { get; set; }
        [DataMember]
        public string BookName { get; set; }
    }

    [DataContract]
    public class UDFTemplates
    {
        /// <summary>
        /// Int64 is the same type as the long used elsewhere in this file.
        /// </summary>
        [DataMember]
        public Int64 st_Template_id { get; set; }
        [DataMember]
        public string template_name { get; set; }
    }

    [DataContract]
    public class UDFScheme
    {
        [DataMember]
        public Int64 Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
    }

    [DataContract]
    public class ReleaseRegulatoryLimit_Req
    {
        /// <summary>
        /// BizDate is a string, not a DateTime, so its format is whatever sender and receiver agree
        /// on; Order_YN and UpdateYN are single chars that default to '\0'.
        /// </summary>
        [DataMember]
        public string TransactionID { get; set; }
        [DataMember]
        public string LoginID { get; set; }
        [DataMember]
        public char Order_YN { get; set; }
        [DataMember]
        public string BizDate { get; set; }
        [DataMember]
        public char UpdateYN { get; set; }
        [DataMember]
        public string Mode { get; set; }
        /// <summary>
        /// A double that defaults to 0 when the caller leaves it unset.
        /// </summary>
        [DataMember]
        public double NotionalCcy { get; set; }
    }

    [DataContract]
    public class ReleaseRegulatoryLimit_Resp
    {
        /// <summary>
        /// Single-value response; Current_Deal_Usage reads 0 when not assigned.
        /// </summary>
        [DataMember]
        public double Current_Deal_Usage { get; set; }
    }
    /// <summary>
    /// Update Swap_Flag
    /// </summary>
    [DataContract]
    public class UpdateSwapFlagReq
    {
        /// <summary>
        /// Dates in this request are strings, as in ReleaseRegulatoryLimit_Req.
        /// </summary>
        [DataMember]
        public string Deal_Pair { get; set; }
        [DataMember]
        public string BizDate { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string swap_type { get; set; }
    }

    /// <summary>
    /// Update Swap_Flag
    /// </summary>
    [DataContract]
    public class UpdateSwapFlagResp
    {
        /// <summary>
        /// A string, so it can come back null when the service leaves it unset.
        /// </summary>
        [DataMember]
        public string Flag { get; set; }
    }

    #endregion
}
