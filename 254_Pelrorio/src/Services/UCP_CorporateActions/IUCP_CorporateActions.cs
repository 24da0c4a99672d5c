/*
 * Declares the WCF service contract for equity corporate-action processing. Each
 * [OperationContract] method is exposed to remote clients, and its inputs and results travel as
 * strings, primitives or data-contract types from PelroRio.DataContracts.UCP_CorporateActions.
 * Many operations are keyed by a note master ID passed as a string, while Get_Facilty and
 * Rule_Reset_TradeGSTCorpAction take it as an int, so callers must convert as each signature
 * requires. The interface fixes only the shape of each call; behaviour, call order and any shared
 * state belong to the implementing service.
 */
using System.ServiceModel;
using PelroRio.DataContracts.UCP_CorporateActions;

namespace PelroRio.Services.UCP_CorporateActions
{
    #region UCP Equity Corp Actions Service Contract
    [ServiceContract]
    public interface IUCP_CorporateActions
    {
        /// <summary>
        /// WCF publishes operation and parameter names as part of the contract, so renaming this or
        /// any other method or parameter breaks existing client proxies.
        /// </summary>
        [OperationContract]
        bool Update_Corp_Action_Minus_Qty(string strStockCode, string strRecordDate);

        [OperationContract]
        string Get_TerminalQueueStatus(string Q_id);

        /// <summary>
        /// Returns a single CorporateActionDetails object rather than an array, so callers get one
        /// record for each combination of note master, customer and template code.
        /// </summary>
        [OperationContract]
        CorporateActionDetails Get_CorpAction_Details(string strNoteMasterId, string custID, string templateCode);

        [OperationContract]
        Terminalstatus_Details[] Get_Terminalstatus(string Q_id, string strNoteMasterId);

        [OperationContract]
        Share_Details[] Get_Share_Details_CorpAct(string _DealId, string iNoteMasterId);

        [OperationContract]
        string Get_Share_Quantity(string strShare);

        [OperationContract]
        bool Get_Rule_Process_Status(string strNoteMasterId);

        [OperationContract]
        UDF_Values[] GetUDF_Values(string I_strType);

        [OperationContract]
        Facilty_Details[] Get_Facilty(string custId, string sStockCode, int intNoteMasterID);

        [OperationContract]
        AccountNo_Details[] Customer_AccountNumber(string custID, string ccy, string SFacility, string SAcountType, string notemasterID);

        [OperationContract]
        AccountType_Details[] Customer_AccountType(string custID, string ccy, string SFacility, string notemasterID);

        [OperationContract]
        Account_NoType_Details[] Get_Account_NoType(string custID, string strPortFolio);

        [OperationContract]
        bool Check_System_OnlineStatus(string entityID);

        [OperationContract]
        CountOfRule_Details Check_CountOfRule(string strNoteMasterID);

        /// <summary>
        /// Takes the note master ID as a string and a rule level, while
        /// Rule_Reset_TradeGSTCorpAction below takes the same pair with the ID as an int.
        /// </summary>
        [OperationContract]
        bool Recompute_CorpAction(string _NMId, string sRuleLevel);

        [OperationContract]
        string Get_Exchange_Rate(string strCcy, string strSettCcy, string sDealDirection);

        [OperationContract]
        bool UpdateRuleStatusFlag(string strNoteMasterId);

        [OperationContract]
        bool Check_RS_Status_CorpAction(string noteMasterId);

        [OperationContract]
        bool Update_NoteMasterFlag(string noteMasterID);

        /// <summary>
        /// References CorporateAction_Details by its full namespace and returns a DC_SaveResponse
        /// array rather than a plain flag, so callers can inspect what comes back beyond success or
        /// failure.
        /// </summary>
        [OperationContract]
        DC_SaveResponse[] Insert_Update_Corp_Action(PelroRio.DataContracts.UCP_CorporateActions.CorporateAction_Details[] dtCorp, string _NMId, string _DealId, string templateCode, string EntityID, string UserID, string NewlegCTMID);

        [OperationContract]
        bool Rule_Reset_TradeGSTCorpAction(int iNMID, string sRuleLevel);

        [OperationContract]
        string GetAmountMethod(string intNoteMasterID);

        [OperationContract]
        string GetPaymentTypeFromCustId(string strCACustomerId, string strNoteMasterId);

        [OperationContract]
        CorpActionAdditionFields[] GetCorpActionAdditionFields(string strNoteMasterId);

        [OperationContract]
        DateValue[] Get_Trade_Maturity_Date(string sNoteMasterID);

        [OperationContract]
        string GetLatestQueueId_corpAct(string NoteMasterID, string UserID, string TokenID);

        [OperationContract]
        GET_DATAfor_CORP[] DB_Get_TIID_TEMPCODE(string sNoteMasterID);

        [OperationContract]
        GET_DATAfor_QM_CODE[] DB_Get_QM_Code(string Code);

        [OperationContract]
        string Get_LastHoldingDate(string StockName, string NoteMasterID);

        [OperationContract]
        string GetTokenID_corpAct(string NoteMasterID);

        [OperationContract]
        DC_CAdesciption[] DB_Get_CADescription(string TemplateCode, string noteMasterID);

        [OperationContract]
        DC_TransationCode[] DB_Get_CATransactionCode(string templatecode);

        /// <summary>
        /// Takes the same inputs as Insert_Update_Corp_Action except NewlegCTMID, and returns a
        /// string instead of DC_SaveResponse records.
        /// </summary>
        [OperationContract]
        string DB_Insert_Update_Corp_ActionNewLeg(CorporateAction_Details[] dtCorp, string _NMId, string _DealId, string templateCode, string EntityID, string UserID);

        /// <summary>
        /// The database function to call is chosen by the caller through functionname, with its
        /// arguments supplied as DC_ScalarFuncParam entries; the single result comes back as a
        /// string.
        /// </summary>
        [OperationContract]
        string executeScalarFunction(DC_ScalarFuncParam[] FunctionParam, string functionname);

        [OperationContract]
        bool UpdateCorpFlags(string _NMId, string Login, string recordDate, string asset);

    }
    #endregion
}
