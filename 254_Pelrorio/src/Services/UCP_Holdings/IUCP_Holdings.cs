/*
 * Declares the WCF contract for holdings. It covers share, market, snapshot and cash holdings and
 * their history. As nothing is imported besides System.ServiceModel, the DC_ types resolve from
 * PelroRio.Services.UCP_Holdings or an enclosing namespace.
 */
using System.ServiceModel;


namespace PelroRio.Services.UCP_Holdings
{
    #region UCP_Holdings Service Contract
    [ServiceContract]
    public interface IUCP_Holdings
    {
        /// <summary>
        /// Seven positional arguments, three of them bools, including blnAllowZeroHolding; callers
        /// must keep this order.
        /// </summary>
        [OperationContract]
        DC_GetHoldings[] Get_Holdings(string Id, bool isChild, bool chkactive, string sharename, string custId, string strMarket, bool blnAllowZeroHolding);

        [OperationContract]
        DC_Get_Holding_History_Details[] Holding_History_Details(string id, string holdQty, string custId, string facility, string stockCode);

        [OperationContract]
        DC_Get_Shares_Holding[] Get_Shares_Holding(string strMarket);

        [OperationContract]
        DC_Get_Market_Holding[] Get_Market_Holding();

        /// <summary>
        /// The record date travels as a string, so no date type is enforced by the contract.
        /// </summary>
        [OperationContract]
        DC_Get_Holdings_SnapShot[] Get_Holdings_SnapShot(bool chkactive, string shareName, string custID, string strRecordDate);

        [OperationContract]
        DC_Get_Holdings_Cash[] Get_Holdings_Cash(bool chkactive, string custId);

        [OperationContract]
        DC_Get_Holding_History_Details_Cash[] Get_Holding_History_Details_Cash(string id, string custId);

        [OperationContract]
        DC_Get_AssetCodeNoteMaster[] Get_AssetCodeNoteMaster(string noteMasterID);
    }
    #endregion
}
