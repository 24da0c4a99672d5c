/*
 * Declares the WCF service contract for a collateral and credit reporting service; it holds no
 * logic. Each operation takes plain string parameters and returns an array of data-contract
 * objects from the DataContract namespace. Most operations are keyed by a user ID string, and some
 * also take a string flag that further selects the rows. The operations are independent of one
 * another, and the contract requires no order of calls.
 */
using System;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Runtime.Serialization.Json;

using System.Web;
using System.Security.Cryptography;

using PelroRio.Service.CollateralCLPRReport.DataContract;

namespace PelroRio.Service.CollateralCLPRReport
{
    /// <summary>
    /// ServiceContract makes this interface the endpoint's contract, and only members marked
    /// OperationContract are exposed to clients.
    /// </summary>
    [ServiceContract]
    public interface ICollateralCLPRReport
    {
        [OperationContract]
        GetEntity_DTO[] DB_Get_Entity(String strUserID);

        [OperationContract]
        Get_Collateral_ShortFall_DTO[] Get_Collateral_ShortFall(String strUserID, String strLiquidYN);

        [OperationContract]
        Get_Customer_Loan_Collateral_Position_Details_DTO[] Get_Customer_Loan_Collateral_From_CreditMaster(String strUserID,String strLiquidYN);

        [OperationContract]
        Get_Exposure_Initial_facility_AvaliableLimit_DTO[] Get_Exposure_Initial_facility_AvaliableLimit(String strUserID, String strLiquidYN);

        /// <summary>
        /// The sign filter is passed as free text, so the contract does not restrict which values a
        /// client may send.
        /// </summary>
        [OperationContract]
        Get_Exposure_HKDEqvAmt_DTO[] Get_Exposure_HKDEqvAmt(String strUserID, String strPositiveNegative);

        [OperationContract]
        Get_ReportSource_CreditSummary_DTO[] Get_ReportSource_CreditSummary(String strUserID);

        [OperationContract]
        Get_ReportSource_CreditSummary1_DTO[] Get_ReportSource_CreditSummary1(String strUserID);
        [OperationContract]
        Get_ReportSource_CreditSummary2_DTO[] Get_ReportSource_CreditSummary2(String strUserID);
        [OperationContract]
        Get_ReportSource_CreditSummary3_DTO[] Get_ReportSource_CreditSummary3(String strUserID);
        [OperationContract]
        Get_Limit_Utilization_Exposure_DTO[] Get_Limit_Utilization_Exposure(String strUserID);
        /// <summary>
        /// This shares its return type with the operation above, so clients can read both results
        /// with the same deserialized type.
        /// </summary>
        [OperationContract]
        Get_Limit_Utilization_Exposure_DTO[] Get_Limit_Utilization_Exposure_NonLiq(String strUserID);
        [OperationContract]
        Get_Liquid_Collateral_PortFolio_DTO[] Get_Liquid_Collateral_PortFolio(String strUserID);
        [OperationContract]
        Get_Non_liquid_Collateral_Portfolio_Life_Insurance_DTO[] Get_Non_liquid_Collateral_Portfolio_Life_Insurance(String strUserID);
        [OperationContract]
        Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance_DTO[] Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance(String strUserID);
        [OperationContract]
        Get_Earmark_of_loanable_collateral_DTO[] Get_Earmark_of_loanable_collateral(String strUserID);

        [OperationContract]
        Get_ShortFallUnits_DTO[] Get_ShowShortfallUnit(String strUserID);

        [OperationContract]
        Get_checkInterfaceDetails_DTO[] Get_checkInterfaceDetails(String strUserID);

        /// <summary>
        /// Each total arrives as a string, so no numeric validation happens at the contract level.
        /// </summary>
        [OperationContract]
        Get_Available_Loanable_Value_DTO[] Get_Available_Loanable_Value(String grpID, String Liq_totaValAfterConcRule, String NonLiq_totaValAfterConcRule, String LimUti_TotallimitMargin, String LimUti_TotallimitMargin_NonLiq, String LiqEarmarkAmount, String NonLiqEarmarkAmount);

        [OperationContract]
        Get_ReportSource_DTO[] Get_ReportSource(String grpID, String iEntityId);
        /// <summary>
        /// Unlike the other operations, this one is keyed by customer ID and deal status rather
        /// than by a user ID.
        /// </summary>
        [OperationContract]
        PledgedUnpledgedDetails[] Get_PledgedUnpledgedDetails(String CustID, String DealStatus);
    }
}
