/*
 * Declares the WCF service contract for the RFQ and order log service. Each method marked
 * OperationContract is published to clients, and RFQLOG_EQC supplies every body. Lookup operations
 * with no parameters return arrays of data-contract items. Log and order queries take all their
 * filters as strings and return arrays of rows. A few operations change settings, cancel flags or
 * share records and report the outcome as a bool or a string.
 */
using System.ServiceModel;

namespace PelroRio.Services.RFQLOG_EQC
{
    /// <summary>
    /// Only members marked OperationContract are callable through this contract, so a method added
    /// here without that attribute is not published.
    /// </summary>
    [ServiceContract]
    public interface IRFQLOG_EQC
    {
        /// <summary>
        /// Only the bool comes back; sTTLStatus is a plain value parameter, so any status the check
        /// finds does not reach the caller through this operation.
        /// </summary>
        [OperationContract]
        bool CheckTTL(string sRFQID, string sTTLStatus);

        /// <summary>
        /// Returns the status text for one RFQ instead of a bool; a WCF contract cannot publish two
        /// operations under one name, so this variant cannot reuse CheckTTL.
        /// </summary>
        [OperationContract]
        string CheckTTL1(string sRFQID);

        [OperationContract]
        EntityDC[] Fill_Entity();

        [OperationContract]
        ProviderNameDC[] Fill_ProviderName_Combo();

        /// <summary>
        /// Takes the same six filter strings as Fill_ELNRFQ_LOG but returns only a bool, not rows.
        /// </summary>
        [OperationContract]
        bool Fill_DRAFCN_LOG(string From_TradeDate, string To_TradeDate, string csvEntity_IDs, string csvProvider_IDs, string ER_Type, string strLoginUser);

        [OperationContract]
        bool Fill_DACDECU_LOG(string From_TradeDate, string To_TradeDate, string csvEntity_IDs, string csvProvider_IDs, string ER_Type, string strLoginUser);

        [OperationContract]
        bool GetELN_LOG_Details(string strRFQId);
 
        [OperationContract]
        StatusDC[] Fill_Status();

        [OperationContract]
        ELNRFQ_LOGDC[] Fill_ELNRFQ_LOG(string From_TradeDate, string To_TradeDate, string csvEntity_IDs, string csvProvider_IDs, string ER_Type, string strLoginUser);

        [OperationContract]
        PPListDC[] Get_PPList();

        [OperationContract]
        UnderlyingListDC[] Get_UnderlyingList();

        [OperationContract]
        Avail_Login_For_PPDC[] Get_Avail_Login_For_PP(string strLoginName, string strProductCode, string bookingCenter, string CBCheck);

        [OperationContract]
        EntityLoginDC[] Get_Entity_for_Login(string strEntiyName);

        [OperationContract]
        EQO_RFQ_LogDC[] Get_EQO_RFQ_Log(string strTemplateName, string strUserName, string strFromDate, string strToDate, string strProductID, string strMode);

        [OperationContract]
        SolveForDC[] Get_SolveFor_1();

        /// <summary>
        /// The settings operations share the Login_Id, Application_ID, Control_ID and Mode keys;
        /// Get adds entityID, and Reset returns a bool instead of a string.
        /// </summary>
        [OperationContract]
        string Set_Login_GUI_Display_Settings(string setting, string Login_Id, string Application_ID, string Control_ID, string Mode);

        [OperationContract]
        DRA_Acum_RFQ_ORDER_LOGDC[] Fill_DRA_Acum_RFQ_ORDER_LOG(string scheme_name, string fromDate, string toDate, string strLoginName, string RMName, string strMode);

        [OperationContract]
        ProductBasedDRA_Acum_RFQ_ORDER_LOGDC[] Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG(string scheme_name, string fromDate, string toDate, string strLoginName, string RMName, string strMode);

        [OperationContract]
        ELNORDER_Cancel_LOGDC[] Fill_ELNORDER_Cancel_LOG(string scheme_name,string fromDate,string toDate,string orderstatus,string strLoginName,string strMode,string branch);

        /// <summary>
        /// When the update reports true, the implementation may also forward the cancel to the FIX
        /// service.
        /// </summary>
        [OperationContract]
        bool Update_ELN_Order_Cancel_Request_YNR(string strRFQID, string flag, string sLoginId);

        [OperationContract]
        string Get_Login_GUI_Display_Settings(string Login_Id, string Application_ID, string Control_ID, string Mode, string entityID);

        [OperationContract]
        OrderDisplayStatus_DC[] Get_OrderDisplayStatus();

        [OperationContract]
        RMListDC[] Get_AllRMList(string strEntityId, string strLoginName);

        [OperationContract]
        ProductBasedDRA_Acum_RFQ_ORDERBest_DC[] Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best(string scheme_name, string fromDate, string toDate, string strLoginName, string RMName, string strMode, string strPrdCode, string branch);

        [OperationContract]
        ELN_RFQ_ORDER_DC[] Fill_ELN_RFQ_ORDER_LOG_Best(string scheme_name, string fromDate, string toDate, string strLoginName, string RMName, string strMode, string branch);

        [OperationContract]
        RMListDC[] Get_RMList(string strEntityId, string strLoginName);

        [OperationContract]
        ProductBased_EQ_ORDERDC[] Fill_ProductBased_EQ_ORDER_LOG(string scheme_name, string From_TradeDate, string To_TradeDate, string username, string RMName, string strMode, string strPrdCode, string strOrderMode, string strOrderOrExport, string orderStatus,string branch, string UserRole);

        /// <summary>
        /// Extends Fill_ProductBased_EQ_ORDER_LOG with CustomerID, CustPortfolio, CustSettleAcount
        /// and Underlying filters plus NoOfRecords and PageNo, and drops UserRole; both return
        /// ProductBased_EQ_ORDERDC arrays.
        /// </summary>
        [OperationContract]
        ProductBased_EQ_ORDERDC[] Fill_ProductBased_EQ_ORDER_LOG_EQD(string scheme_name, string From_TradeDate, string To_TradeDate, string username, string RMName, string strMode, string strPrdCode, string strOrderMode, string strOrderOrExport, string orderStatus, string branch, string CustomerID, string CustPortfolio, string CustSettleAcount, long NoOfRecords, long PageNo, string Underlying);        

        [OperationContract]
        OrderFilledDetailsDC[] Get_OrderFilledDetails(string OrderId);

        [OperationContract]
        ELN_DailyRunDC[] Fill_ELN_DailyRun(string scheme_name, string fromDate, string toDate, string strLoginName, string RMName, string strMode, string strPageMode);
       
        [OperationContract]
        bool Reset_Login_GUI_Display_Settings(string Login_Id, string Application_ID, string Control_ID, string Mode);

        [OperationContract]
        EQO_OrderDC[] Get_EQO_Order(string strTemplateName, string strSchemeName, string strUserName, string strFromDate, string strToDate, string strProductID, string strMode, string sOrderMode, string strOrderOrExport, string strOrderStatus, string branch, string UserRole);

        /// <summary>
        /// Returns EQO_OrderDC rows, the same type as Get_EQO_Order, not the EQO_RFQ_LogDC rows of
        /// Get_EQO_RFQ_Log.
        /// </summary>
        [OperationContract]
        EQO_OrderDC[] Get_EQO_RFQ_Log_Best(string strTemplateName, string strUserName, string strFromDate, string strToDate, string strProductID, string strMode, string branch);

        /// <summary>
        /// boolStatus is an int, not a bool; Delete_Share takes the same pair but no entity ID.
        /// </summary>
        [OperationContract]
        bool Update_ShareActivation(string strCode, int boolStatus, string strEntityID);

        [OperationContract]
        bool Delete_Share(string strCode, int boolStatus);
    }
}
