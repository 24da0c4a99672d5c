/*
 * Declares the WCF contract for fees on a note or deal. It covers inserting and updating fee legs,
 * reading transaction, currency, exchange-rate and precision data, recomputing fees and resetting
 * rules, and checking system and RS status. Data contracts come from
 * PelroRio.UCP.DataContract.UCP_Fees, and System.Data is imported so that DB_Insert_ROH can accept
 * a DataTable. As in the other contracts, only methods marked [OperationContract] are exposed to
 * remote clients.
 */
using PelroRio.UCP.DataContract.UCP_Fees;
using System.Data;
using System.ServiceModel;



namespace PelroRio.Services.UCP_Fees
{
    #region UCP_Fees Service Contract
    [ServiceContract]
    public interface IUCP_Fees
    {
        /// <summary>
        /// Trade and value dates travel as plain strings next to the fee detail array, so no date
        /// type is enforced at the contract boundary.
        /// </summary>
        [OperationContract]
        bool DB_Insert_Update_Fee_Details(string strNoteMasterId, string strDealId, InserUpdate_FessDetails[] objFessDetails, string EntityID, string UserID, string TradeDate, string valueDate);

        /// <summary>
        /// A DataTable parameter is serialized by WCF together with its schema, so the column
        /// layout the service expects must be present in the table the client sends.
        /// </summary>
        [OperationContract]
        bool DB_Insert_ROH(DataTable dtFTM, string EntityID, string UserID);

        [OperationContract]
        Get_CustomerCptyName[] DB_Get_Fee_CustomerCptyName(string sNoteMasterId, string sNoteDealId);

        [OperationContract]
        Get_TransactionDetails[] DB_Get_Fee_Transaction_Details(string _NMId, string _DealId);

        /// <summary>
        /// DB_CheckIfDynamicFeeTemp further down has the same int parameter and return type under a
        /// different operation name.
        /// </summary>
        [OperationContract]
        Get_CheckIfDynamicFeeTemplate[] DB_CheckIfDynamicFeeTemplate(int intTermplateID);

        [OperationContract]
        Get_NoteDealDetails[] DB_Get_Note_Deal_Details(string _DealId, string iNoteMasterId);


        /// <summary>
        ///This function retrieves the Asset Code on the basis of Note Master Id
        /// </summary>
        /// <param name="noteMasterId"></param>
        /// <returns></returns>
        [OperationContract]
        Get_NoteDealDetails[] DB_Get_AssetCodeNoteMaster(string noteMasterId);

        /// <summary>
        /// Takes the note master ID as a string, while the rule reset operations below take it as
        /// an int.
        /// </summary>
        [OperationContract]
        bool DB_Recompute_Fees(string _NMId);

        /// <summary>
        /// Recompute Trade.
        /// </summary>
        /// <param name="iNMID">INMID</param>
        /// <param name="sRuleEngBatch">Batch code</param>
        /// <returns>True /false</returns>
        [OperationContract]
        bool DB_Rule_Reset_Trade(int iNMID, string sRuleEngBatch);

        /// <summary>
        /// Same signature as DB_Rule_Reset_TradeGSTCorpAction below and as
        /// IUCP_CorporateActions.Rule_Reset_TradeGSTCorpAction.
        /// </summary>
        [OperationContract]
        bool DB_Rule_Reset_TradeGST(int iNMID, string sRuleLevel);

        /// <summary>
        /// Recompute CorpAction.
        /// </summary>
        /// <param name="iNMID">INMID</param>
        /// <param name="sRuleLevel">Rule Level.</param>
        /// <returns>True /false</returns>
        [OperationContract]
        bool DB_Rule_Reset_TradeGSTCorpAction(int iNMID, string sRuleLevel);

        [OperationContract]
        bool DB_Update_Fee_Details_NoteDeals(string sTotalAmount, string snoteDealId);

        //CreatedNewFeesLeg
        [OperationContract]
        Get_ClientBrokerProceeds[] DB_GetClientBrokerProceeds(string strSrNo,string templateName);

        [OperationContract]
        Get_LastRuleProceed[] DB_GetLastRuleProceed(string strSrNo, string templateName);

        [OperationContract]
        Get_TransactionCode[] db_GetTransactionCode(string noteMasterID);

        ///<Summary>
        ///This method validates the status of recompute is success or not.
        /// </Summary>
        /// <param name="noteMasterId"></param>
        /// <returns></returns>
        [OperationContract]
        Get_CheckRSStatus[] DB_Check_RS_Status(string noteMasterId);

        /// <summary>
        /// Same input and return type as DB_Check_RS_Status above, exposed as a separate operation
        /// for corporate actions.
        /// </summary>
        [OperationContract]
        Get_CheckRSStatus[] DB_Check_RS_Status_CorpAction(string noteMasterId);

        /// <summary>
        /// blnSkipZeroCheck is the only non-string argument; the deal type string sits between the
        /// deal ID and that flag.
        /// </summary>
        [OperationContract]
        Get_TranDetails[] DB_Get_Fee_Tran_Details(string _NMId, string _DealId, string _DealType, bool blnSkipZeroCheck);

        [OperationContract]
        Get_Currency[] DB_Get_Currency();

        /// <summary>
        /// Takes a currency pair as one string and returns the rate as a string;
        /// DB_GetAllExchangeRates returns every rate as DC_ExchangeRate records instead.
        /// </summary>
        [OperationContract]
        string db_Get_Exchange_Rate(string strCcyPair);

        [OperationContract]
        Get_CheckIfDynamicFeeTemplate[] DB_CheckIfDynamicFeeTemp(int intTermplateID);

        [OperationContract]
        string db_Get_Ccy_Pair_Type(string strCcyPair);

        [OperationContract]
        string DB_Get_Proceeds_Val(string _DealId);

        /// <summary>
        /// Returns the decimal count as an int, unlike most lookups here, which return strings.
        /// </summary>
        [OperationContract]
        int GetAssetDefDecimalAmount(string Asset1);

        [OperationContract]
        Check_System_OnlineStatus[] DB_Check_System_OnlineStatus(string entityID);
                
        [OperationContract]
        bool DB_UPDATE_FTM_RS_ROH(string sNoteMasterId);

        [OperationContract]
        DC_CommonData[] GetFeeType();

        [OperationContract]
        DC_FeeDesciption[] GetFeeDesciption(string FeeType);

        [OperationContract]
        bool DB_InsertFeesNewLeg(string strNoteMasterId, string strDealId, InserNewFessLeg[] objFessDetails, string EntityID, string UserID, string Template);

        [OperationContract]
        DC_CommonData[] GetCommonDataValue(string Datavalue);

        /// <summary>
        /// Two field-name strings follow the UDF array and name where the customer and counterparty
        /// totals go.
        /// </summary>
        [OperationContract]
        bool InsertCalculatedTotal(string TemplateCode,DC_UpdateUDF[] DC_UpdateUDF, string totalcustomerudffield,string totalcounterpartyfield);

        [OperationContract]
        string GetGSTPercent(string NotemasterID);

        [OperationContract]
        string CheckResidency(string CustomerID);

        [OperationContract] 
        DC_CcyAmtPrecision[] DB_Get_CcyAmtPrecision();

        [OperationContract]
        DC_ExchangeRate[] DB_GetAllExchangeRates();
    }
    #endregion
}
