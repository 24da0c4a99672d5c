/*
 * Declares the WCF service contract for listing, creating, updating, opening, closing, locking and
 * hedging order pools, and for reading their orders and RFQ details. Inputs are strings apart from
 * the integer iPoolOrderId and the SendDataToEmailDC arrays. Each operation returns a data
 * contract or an array of them, a Boolean, an integer count, a Double total or a string. The
 * insert and update operations for ELN, DRAFCN and ACCDEC pools take the pool's terms in a single
 * string argument, strXMLNote_RFQ, rather than as a typed contract.
 */
using PelroRio.Services;
using PelroRio.Services.DataContract;
using System;
using System.ServiceModel;

namespace PelroRio.Services.ServiceContract
{
    /// <summary>
    /// WCF does not allow two operations with the same name in one contract unless one is given an
    /// explicit Name, so each method here must keep a unique name.
    /// </summary>
    [ServiceContract]
    public interface IELNPoolOrderFilling
    {
        [OperationContract]
        LockMaintenanceDC SetLockMaintenance(string sObjectType, string sObjectCode, string sObjectID, string sLockedBy, string sLockedIP, string sLockOperation);

        /// <summary>
        /// Dates are passed as strings, so the client and the implementation must agree on their
        /// format; the contract itself does not enforce one.
        /// </summary>
        [OperationContract]
        PoolDetailsDC[] Get_All_Pool(string strEopType, string strCreatedBy, string strFilterMode, string strFromDate, string strToDate, string strDateMode);

        [OperationContract]
        OrderPoolStatusDC Check_OrderPool_Status(string orderPoolID);

        [OperationContract]
        OrderPoolLimitsDC Get_OrderPool_Limits(string orderPoolID);

        [OperationContract]
        ACCDCCPoolRFQDetailsDC[] Get_ACCDCC_Pool_RFQ_Details(string RFQ_ID);

        [OperationContract]
        Boolean ManualHedge_ELN_Order_Pool(string strShare1ExecPrc, string strShare2ExecPrc, string strShare3ExecPrc, string PoolID, string sHedgeBy);

        [OperationContract]
        PoolOrderFilledDetailsDC[] Get_Pool_OrderFilledDetails(string PoolId);

        [OperationContract]
        String Insert_ACCDEC_Order_Pool(string strXMLNote_RFQ, SendDataToEmailDC[] objSendDataToEmail);

        [OperationContract]
        OrderPoolDataDC[] Get_OrderPoolData_ACCDEC(string strEOPType, string strCreatedBy, string strFromDate, string strToDate);

        [OperationContract]
        Boolean Update_Order_Pool_OpenClose(string strPoolAction, string strPoolID, string sLoginId, SendDataToEmailDC[] objSendDataToEmail);

        [OperationContract]
        Int32 Get_OrderCount(string orderPoolID);

        [OperationContract]
        Boolean Update_ACCDEC_Pool(string strXMLNote_RFQ, string PoolID, SendDataToEmailDC[] objSendDataToEmail);

        [OperationContract]
        ELNOrderLogDC[] Fill_ELNORDER_LOG_Redirected(string scheme_name, string From_TradeDate, string To_TradeDate, string username, string RMName, string strMode);

        [OperationContract]
        Boolean DeactivatePoolOrder(Int32 iPoolOrderId, string sUserId);

        /// <summary>
        /// Get_OrderTotal returns a Double and Get_OrderCount returns an Int32, both for the same
        /// orderPoolID string.
        /// </summary>
        [OperationContract]
        Double Get_OrderTotal(string orderPoolID);

        [OperationContract]
        ELNPoolRFQDetailsDC[] Get_ELN_Pool_RFQ_Details(string RFQ_ID);

        [OperationContract]
        DRAFCN_PoolRFQDetailsDC[] Get_DRAFCN_Pool_RFQ_Details(string RFQ_ID);

        [OperationContract]
        ELNPoolDC[] Get_ELN_Pool(string strEopType, string strCreatedBy, string strFilterMode, string strFromDate, string strToDate);

        [OperationContract]
        String Insert_ELN_Order_Pool(string strXMLNote_RFQ, SendDataToEmailDC[] objSendDataToEmail);

        [OperationContract]
        Boolean Update_ELN_Order_Pool(string strXMLNote_RFQ, string PoolID, SendDataToEmailDC[] objSendDataToEmail);

        [OperationContract]
        String Insert_DRAFCN_Order_Pool(string strXMLNote_RFQ, SendDataToEmailDC[] objSendDataToEmail);

        [OperationContract]
        Boolean Update_DRAFCN_Pool(string strXMLNote_RFQ, string PoolID, SendDataToEmailDC[] objSendDataToEmail);

        [OperationContract]
        OrderPool_DRAFCNDC[] Get_OrderPoolData_DRAFCN(string strEopType, string strCreatedBy, string strFromDate, string strToDate);
    }
}
