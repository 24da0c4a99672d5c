/*
 * Defines the limit service contract exposed over WCF. It covers lookups of limit owners,
 * currencies, customers and limits by id, facility, project code and other keys. It also reads
 * trade, shared-limit, currency and audit-log data, updates limit information and verification,
 * and runs batch updates of exposure, dormant and block status. Every member carries
 * [OperationContract], so each one is a callable operation. Reads return arrays of data contracts,
 * and writes mostly report success as a bool.
 */
using System.ServiceModel;
using System.Data.SqlClient;
using System.Data;
using System;


using PelroRio.SVCLib.Core;


using PelroRio.DataContracts.CVP;
using PelroRio.DataContracts.LimitServices;

namespace PelroRio.Services.LimitSetupService
{
    [ServiceContract()]
    public interface ILimit
    {
        [OperationContract()]
        LimitOwnerData[] GetLimitOwnerDetails();

        [OperationContract()]
        CCYData[] Get_Ccy();

        [OperationContract()]
        CVPair[] Get_SearchFilter(Inp_Searchfilter objSearchfilter);

        [OperationContract()]
        CVPair[] Get_LimitId(int Custid);

        [OperationContract()]
        Settlement_Limits[] Get_DetailsForLimitId(int intlimitid);

        [OperationContract()]
        LimitOwnerData[] GetLimitOwnerName(int intlimitownerid);

        [OperationContract()]
        CVPair[] Get_Customer(int intCustid);

        [OperationContract()]
        SharedLimitData[] GetDetailsForLimitIdFromShared(int intlimitid);

        /// <summary>
        /// PageNumber and RowsPerPage are Int16, so neither can exceed 32767. The active-deals flag
        /// is a plain string with no values enforced by the contract.
        /// </summary>
        [OperationContract()]
        LimitTradeData[] Get_Trade_Details(string strlimitid, Int16 PageNumber, Int16 RowsPerPage,string onlyActiveDealsYN);

        /// <summary>
        /// The explicit Name fixes the operation name on the wire, so renaming the C# method would
        /// not change what clients call. WCF rejects two operations with the same name, so this
        /// setting is also how an overload could be kept distinct.
        /// </summary>
        [OperationContract(Name = "Get_Trade_Detailsforweb")]
        LimitTradeData[] Get_Trade_Detailsforweb(string strlimitid, string onlyActiveDealsYN);

        [OperationContract()]
        Settlement_Limit_Currecies[] Get_CurrenciesForLimitId(int intlimitid);

        /// <summary>
        /// Sends the limit rows, shared-limit rows and currency rows as three arrays in one call,
        /// plus the limit id as a string, and reports the outcome as a string rather than a bool.
        /// </summary>
        [OperationContract()]
        string UpdateInformation(Settlement_LimitsData[] Inp_Settlement_Limits, SharedLimitData[] Inp_SharedLimitData, Settlement_Limit_Currecies[] Inp_Settlement_Limit_Currecies, string strLimitID);

        /// <summary>
        /// The limit id is a double here, while most other limit lookups take an int or a string,
        /// so callers must convert to match.
        /// </summary>
        [OperationContract()]
        Settlement_Limits[] Get_Creator(double dbllimitid);

        [OperationContract()]
        CVPair[] Get_CustomerId(string strCustName);

        [OperationContract()]
        Settlement_Limits[] Get_detailsForFacilityID_Search(string FacilityID);

        [OperationContract()]
        Settlement_Limits[] Get_DetailsForProjectCode_Search(string ProjectCode);

        [OperationContract()]
        ApplicableData[] Get_Apllicable(Inp_Searchfilter objSearchfilter);

        [OperationContract()]
        bool UpdateVerifiedRecord(Inp_VerifiedData objVerifiedData);

        [OperationContract()]
        Settlement_Limits[] Get_detailsforSLCode_Search(string SLCode);

        [OperationContract()]
        Settlement_Limits[] Get_detailsforCA_Search(string CA);

        [OperationContract()]
        Settlement_Limits[] Get_CreditLimitData(Inp_CreditLimitData objInp_CreditLimitData);

        [OperationContract()]
        SharedLimitData[] Get_SharedLimitData(string strLimitID);

        [OperationContract()]
       PelroRio_LMTLOG_DTO[] GetLimitLogDetails(LimitLogDetails objLimitLogDetails);

        /// <summary>
        /// Filter id, filter value and the deal-or-order switch are all strings; DB_GetLimitDetails
        /// repeats the same three-string shape.
        /// </summary>
        [OperationContract()]
        PelroRio_LMTLOG_DTO[] GetLimitHistroyDetails(string FilterID, string FilterVal, string DealOrOrder);

        [OperationContract()]
        string Get_Customer_AH_Parent_Company(string strCustomerID);

        [OperationContract()]//To Get Limit Purpose Code mapped to the limit
        PurposeCodeData [] GetLimitPurposeCode(string strLimitID);

        //To Get Customer Parent Comapny Hierarchy 
        [OperationContract()]
        Parent_Company[] GetCustomerParentComapnyHierarchy(string strCustomerID);

        
        //To Get FXCreditLimitHistoryLogData For DealeNtry
        [OperationContract()]
        FXCreditLimitHistoryLogData[] GetFXCreditLimitHistoryLogData(string DEAL_ID, string Order_YN);

        
        
        //to get master limitid 
        [OperationContract()]
        CVPair[] Get_LimitIdForCustomer(int Custid);


        [OperationContract()]
        PelroRio_LMTLOG_DTO[] DB_GetLimitDetails(string FilterID, string FilterVal, string Order_YN);

        [OperationContract()]
        bool LimitExistsWithCustomerAndFacility(string Limit_CustomerID, string Facility_ID, string LimitID);

        [OperationContract()]
        Settlement_Limits[] Get_LogDetailsforLimitid(int intAuditid);

        [OperationContract()]
        SharedLimitData[] GetLogDetailsForLimitIdFromShared(int intAuditLimitID);

        [OperationContract()]
        Settlement_Limit_Currecies[] Get_LogCurrenciesforLimitid(int intAuditLimitID);

        [OperationContract()]
        Settlement_Limits_Log[] Get_CreditLimitLogData(Inp_CreditLimitLog objInp_CreditLimitLog);
        //For getting INI File Parameters
        [OperationContract()]
        string[] GetINIXMLParameterValue();

        [OperationContract()]
        LimitTradeData[] GetBatchLimitDetails();

        /// <summary>
        /// The DataTable is serialized into the message. WCF cannot serialize a DataTable whose
        /// TableName is unset, so callers must name the table before sending it.
        /// </summary>
        [OperationContract()]
        bool UpdateLimitExposure(DataTable dtData);

        /// <summary>
        /// The dormant and block updates share one shape, a date plus the login id, and both report
        /// success as a bool.
        /// </summary>
        [OperationContract()]
        bool UpdateLimitDormant(DateTime date, string loginID);

        [OperationContract()]
        bool UpdateLimitBlock(DateTime date, string loginID);

        [OperationContract()]
        bool ExposureBatch(string LoginID);

    }
}
