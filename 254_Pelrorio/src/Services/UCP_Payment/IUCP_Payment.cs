/*
 * Declares the payment service contract that WCF exposes to clients. Each method marked with
 * OperationContract becomes a callable operation, and record results come back as arrays of data
 * contract types. The interface holds no state and sets no call order.
 */
using PelroRio.DataContracts.UCP_Payment;
using System.ServiceModel;

namespace PelroRio.Services.UCP_Payment
{
    [ServiceContract]
    public interface IUCP_Payment
    {

        /// <summary>
        /// Dates travel as plain strings, so callers and the implementing service must agree on
        /// their format. The contract itself checks nothing.
        /// </summary>
        [OperationContract]
        CashFlow_Details[] Get_CashFlow_Details(long I_CustomerID, string I_strFromDate, string I_strToDate, long lngEntity_ID, string strCustomerType, string strNoteMasterId);

        [OperationContract]
        bool Insert_Aggregate_Token(string I_strFromDate, string I_strToDate);

        [OperationContract]
        bool Insert_TokenStatus(string QM_ID, string TI_ID, string Mode, string User_ID);


        [OperationContract]
        MarketData[] GetMarketData();

        [OperationContract]
        Trade_Maturity_Date_Data[] Get_Trade_Maturity_Date_Payment(string sNMId);
        [OperationContract]
        string Insert_TokenInstance(string sToken, int sEntityID);
        [OperationContract]
        Payment_NoteMaster[] GetNoteMaster(int iParentId, string sParentChildFilter);
        [OperationContract]
        CustomerDetails[] GetCustomerName(long _NMId);
        [OperationContract]
        int GetDecimalRateAndDecimalAmount(string Asset1);
        [OperationContract]
        BeneficiaryName[] GetBeneficiary(long _NMId);
        [OperationContract]
        bool InsertCustomerCorrespondence(long CustID, long DealNO, long UserID);
        [OperationContract]
        DBEntityData[] GetEntityData();
        [OperationContract]
        string GetSwiftMsg(string strTokenId);
        [OperationContract]
        SSIMsgDetails[] GetSsiMsg(string custid);
        /// <summary>
        /// WCF rejects two operations with the same name in one contract, so an overload of this
        /// method would need its own Name in OperationContract.
        /// </summary>
        [OperationContract]
        string GenerateFilesFromByte(string GeneratedFiles, long ientity);
        [OperationContract]
        bool Insert_Swift(TrafficMonitor structTraficMonoitor, string strSwiftMsg);
        [OperationContract]
        string GetAsset(string Code);
        [OperationContract]
        bool Update_swiftFlag(string strTokenId);
        [OperationContract]
        Trade_Maturity_Date_Data[] GetFromTODate(string sNoteMasterID);

    }
}
