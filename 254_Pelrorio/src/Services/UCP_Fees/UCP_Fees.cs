/*
 * Forwards fee, rule-reset, currency, precision and tax requests to one DB_UCP_Fees instance that
 * the constructor stores in oDB. Query methods cast the DB result to a DataTable, or apply ToList
 * directly, and return the rows as an array of the matching contract type. Update and check
 * methods hand back the DB layer's bool, string or int unchanged. Apart from oDB the service holds
 * no state, and the code imposes no order in which its methods must be called.
 */
using PelroRio.DB_Provider.UCP_Fees;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.UCP.DataContract.UCP_Fees;
using System;
using System.Data;
using System.Data.SqlClient;

namespace PelroRio.Services.UCP_Fees
{
    /// <summary>
    /// Service implementation of IUCP_Fees; every member forwards to one DB_UCP_Fees instance and
    /// rethrows any failure wrapped in PelroRioServiceException, so callers see a single exception
    /// type.
    /// </summary>
    public class UCP_Fees : IUCP_Fees
    {
        /// <summary>
        /// The only state of the service. It is assigned once in the constructor and shared by
        /// every method, so all calls through one UCP_Fees object reach the same DB_UCP_Fees
        /// instance.
        /// </summary>
        DB_UCP_Fees oDB;

        /// <summary>
        /// Creates the DB layer eagerly. This runs outside any try block, so an exception from the
        /// DB_UCP_Fees constructor reaches the caller as is, not as PelroRioServiceException.
        /// </summary>
        public UCP_Fees()
        {
            this.oDB = new DB_UCP_Fees();
        }

        # region DB_Insert_Update_Fee_Details

        /// <summary>
        /// Passes all seven arguments in the same order they arrive. TradeDate and valueDate stay
        /// strings here; this method neither parses nor checks them. The DB layer's bool is
        /// returned unchanged.
        /// </summary>
        public bool DB_Insert_Update_Fee_Details(string strNoteMasterId, string strDealId, InserUpdate_FessDetails[] objFessDetails, string EntityID, string UserID, string TradeDate, string valueDate)
        {
            try
            {
                return this.oDB.DB_Insert_Update_Fee_Details(strNoteMasterId, strDealId, objFessDetails,  EntityID,  UserID, TradeDate, valueDate);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        # endregion DB_Insert_Update_Fee_Details

        # region DB_Insert_ROH

        public bool DB_Insert_ROH(DataTable dtFTM, string EntityID, string UserID)
        {
            try
            {
                // The DB method takes two more parameters than this service method. They are
                // always given as empty strings here, so callers of the service cannot set them.
                return this.oDB.DB_Insert_ROH(dtFTM, EntityID, UserID, "", "");
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        # endregion DB_Insert_ROH
        #region DB_Get_Fee_CustomerCptyName
        /// <summary>
        /// DB_Get_Fee_CustomerCptyName
        /// To Get the Customer and Counterparty Name of the Fee
        /// </summary>
        public Get_CustomerCptyName[] DB_Get_Fee_CustomerCptyName(string sNoteMasterId, string sNoteDealId)
        {
            try
            {
                DataTable dt = new DataTable();
                // If the DB method returns something other than a DataTable, the cast throws
                // InvalidCastException. That exception is wrapped like a query failure, so callers
                // cannot tell the two apart.
                return ((DataTable)oDB.DB_Get_Fee_CustomerCptyName(sNoteMasterId, sNoteDealId)).ToList<Get_CustomerCptyName>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #region DB_Get_TransactionDetails
        /// <summary>
        /// DB_Get_Fee_Transaction_Details
        /// To Get the Transaction Details (transaction Code and Tran Id)
        /// </summary>
        public Get_TransactionDetails[] DB_Get_Fee_Transaction_Details(string _NMId, string _DealId)
        {
            try
            {
                DataTable dt = new DataTable();
                // The parameters are renamed to _NMId and _DealId, but their order is kept: note
                // master first, then deal.
                return ((DataTable)oDB.DB_Get_Fee_Transaction_Details(_NMId, _DealId)).ToList<Get_TransactionDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion
        #region DB_CheckIfDynamicFeeTemplate
        /// <summary>
        /// DB_CheckIfDynamicFeeTemplate
        /// Method of Manage Fee Call to DB layer for checking whetherFee Template code is Dynamic or not
        /// </summary>
        /// <returns>List of Manage Fee details</returns>
        public Get_CheckIfDynamicFeeTemplate[] DB_CheckIfDynamicFeeTemplate(int intTermplateID)
        {
            try
            {
                DataTable dt = new DataTable();
                // The int template id is forwarded unchanged. The answer comes back as an array of
                // rows, not a bool, so callers must read the result from those rows.
                return ((DataTable)oDB.DB_CheckIfDynamicFeeTemplate(intTermplateID)).ToList<Get_CheckIfDynamicFeeTemplate>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion DB_CheckIfDynamicFeeTemplate
        #region DB_Get_Note_Deal_Details
        /// <summary>
        /// DB_Get_Note_Deal_Details
        /// To Get the Note Deal Details
        /// </summary>
        public Get_NoteDealDetails[] DB_Get_Note_Deal_Details(string _DealId, string iNoteMasterId)
        {
            try
            {
                DataTable dt = new DataTable();
                // The argument order here is deal id first, then note master id, the reverse of
                // DB_Get_Fee_CustomerCptyName. The DB call receives them in this same order, so
                // swapping them at a call site goes unnoticed by the compiler.
                return ((DataTable)oDB.DB_Get_Note_Deal_Details(_DealId, iNoteMasterId)).ToList<Get_NoteDealDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion DB_Get_Note_Deal_Details

        #region DB_Get_Note_Master_Details
        /// <summary>
        /// DB_Get_AssetCodeNoteMaster
        /// To Get the Asset of the Note Master 1st and 2nd leg
        /// </summary>
        public Get_NoteDealDetails[] DB_Get_AssetCodeNoteMaster(string noteMasterId)
        {
            try
            {
                DataTable dt = new DataTable();
                // The region is named DB_Get_Note_Master_Details, but the method is
                // DB_Get_AssetCodeNoteMaster. It reuses the Get_NoteDealDetails contract, so asset
                // rows map onto the same type as DB_Get_Note_Deal_Details results.
                return ((DataTable)oDB.DB_Get_AssetCodeNoteMaster(noteMasterId)).ToList<Get_NoteDealDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion DB_Get_Note_Master_Details

        #region DB_Recompute_Fees
        /// <summary>
        /// DB_Recompute_Fees
        /// To Recompute the Fees
        /// </summary>
        public bool DB_Recompute_Fees(string _NMId)
        {
            try
            {
                // Only a thrown exception becomes PelroRioServiceException. A false result from
                // the DB layer is passed back as is, so callers must check the bool themselves.
                return oDB.DB_Recompute_Fees(_NMId);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region Rules
        #region DB_Rule_Reset_Trade
        /// <summary>
        /// DB_Rule_Reset_Trade
        /// To Reset the trade (Rule) after the rule processed
        /// </summary>
        /// <param name="iNMID">Note Master Id</param>
        /// <param name="sRuleEngBatch">Rule Engine Batch</param>
        public bool DB_Rule_Reset_Trade(int iNMID, string sRuleEngBatch)
        {
            try
            {
                // Unlike most methods here, the note master id is an int. Callers holding the
                // string id used elsewhere in this class must convert it first.
                return oDB.DB_Rule_Reset_Trade(iNMID, sRuleEngBatch);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion DB_Rule_Reset_Trade
        #endregion

        #region DBRulesGST
        #region DB_Rule_Reset_TradeGST
        public bool DB_Rule_Reset_TradeGST(int iNMID, string sRuleLevel)
        {
            try
            {
                // Same shape as DB_Rule_Reset_Trade, but the second argument is a rule level
                // rather than an engine batch, and it goes to a separate DB method.
                return oDB.DB_Rule_Reset_TradeGST(iNMID, sRuleLevel);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion

        #region DB_Rule_Reset_TradeGSTCorpAction
        public bool DB_Rule_Reset_TradeGSTCorpAction(int iNMID, string sRuleLevel)
        {
            try
            {
                // The corporate-action variant takes the same int id and rule level as
                // DB_Rule_Reset_TradeGST but calls its own DB method.
                return oDB.DB_Rule_Reset_TradeGSTCorpAction(iNMID, sRuleLevel);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion
        #endregion

        #region DB_Update_Fee_Details_NoteDeals
        /// <summary>
        /// DB_Update_Fee_Details_NoteDeals
        /// To Update Fee Details note deals Template level value
        /// </summary>
        public bool DB_Update_Fee_Details_NoteDeals(string sTotalAmount, string snoteDealId)
        {
            try
            {
                // The total amount arrives as a string and is forwarded without conversion. Amount
                // comes first, then deal id.
                return oDB.DB_Update_Fee_Details_NoteDeals(sTotalAmount, snoteDealId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region DB_GetClientBrokerProceeds
        /// <summary>
        /// DB_GetClientBrokerProceeds
        /// To Get Client and Broker Proceeds Details
        /// </summary>
        public Get_ClientBrokerProceeds[] DB_GetClientBrokerProceeds(string strSrNo, string templateName)
        {
            try
            {
                DataTable dt = new DataTable();
                // Both strings are forwarded as given, and the rows are returned as
                // Get_ClientBrokerProceeds.
                return ((DataTable)oDB.DB_GetClientBrokerProceeds(strSrNo, templateName)).ToList<Get_ClientBrokerProceeds>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion DB_GetClientBrokerProceeds

        #region DB_GetLastRuleProceed

        public Get_LastRuleProceed[] DB_GetLastRuleProceed(string strSrNo, string templateName)
        {
            try
            {
                DataTable dt = new DataTable();
                // Takes the same arguments as DB_GetClientBrokerProceeds but calls a different DB
                // query and maps rows to Get_LastRuleProceed.
                return ((DataTable)oDB.DB_GetLastRuleProceed(strSrNo, templateName)).ToList<Get_LastRuleProceed>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion

        #region db_GetTransactionCode

        /// <summary>
        ///Get the TransactionCode
        /// </summary>
        /// <param name="noteMasterID">First Leg Note Master ID</param>
        /// <returns>Transaction Codes</returns>
        public Get_TransactionCode[] db_GetTransactionCode(string noteMasterID)
        {
            try
            {
                DataTable dt = new DataTable();
                // The note master id stays a string here, and the rows map to Get_TransactionCode.
                return ((DataTable)oDB.db_GetTransactionCode(noteMasterID)).ToList<Get_TransactionCode>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion db_GetTransactionCode

        #region DB_Check_RS_Status
        /// <summary>
        /// DB_Check_RS_Status
        /// To check whether the Notemaster which is passed is Reverse split or Not.
        /// </summary>
        /// <param name="noteMasterId">Note Master Id</param>
        public Get_CheckRSStatus[] DB_Check_RS_Status(string noteMasterId)
        {
            try
            {
                DataTable dt = new DataTable();
                // The rows come back as an array, so callers must read the status from its
                // elements.
                return ((DataTable)oDB.DB_Check_RS_Status(noteMasterId)).ToList<Get_CheckRSStatus>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion DB_Check_RS_Status

        #region Service_DB_Check_RS_Status_CorpAction
        /// <summary>
        /// To check whether the Notemaster which is passed is Reverse split or Not.
        /// </summary>
        /// <param name="noteMasterId">Note Master Id</param>
        public Get_CheckRSStatus[] DB_Check_RS_Status_CorpAction(string noteMasterId)
        {
            try
            {
                DataTable dt = new DataTable();
                // Takes the same input and returns the same contract type as DB_Check_RS_Status.
                // Callers can switch between the two without changing how they read the rows; only
                // the DB query differs.
                return ((DataTable)oDB.DB_Check_RS_Status_CorpAction(noteMasterId)).ToList<Get_CheckRSStatus>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion Service_DB_Check_RS_Status_CorpAction

        #region DB_Service_DB_Get_Fee_Tran_Details

        /// <summary>
        /// DB_Get_Fee_Tran_Details
        /// To Get Equity Trade Details and  the Transaction Details (transaction Code)
        /// </summary>
        public Get_TranDetails[] DB_Get_Fee_Tran_Details(string _NMId, string _DealId, string _DealType, bool blnSkipZeroCheck)
        {
            try
            {
                DataTable dt = new DataTable();
                // blnSkipZeroCheck is only forwarded with the three ids; this method applies no
                // check of its own.
                return ((DataTable)oDB.DB_Get_Fee_Tran_Details(_NMId, _DealId, _DealType, blnSkipZeroCheck)).ToList<Get_TranDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion DB_Service_DB_Get_Fee_Tran_Details

        #region DB_Get_Currency
        public Get_Currency[] DB_Get_Currency()
        {
            try
            {
                DataTable dt = new DataTable();
                // Takes no filter, so the result is whatever full set DB_Get_Currency returns,
                // mapped to Get_Currency.
                return ((DataTable)oDB.DB_Get_Currency()).ToList<Get_Currency>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #region db_Get_Exchange_Rate

        public string db_Get_Exchange_Rate(string strCcyPair)
        {
            try
            {
                // The rate comes back as a string and is not parsed here, so callers must convert
                // it to a number.
                return oDB.db_Get_Exchange_Rate(strCcyPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region Service_DB_CheckIfDynamicFeeTemplate
        /// <summary>
        /// DB_CheckIfDynamicFeeTemp
        /// Method of Manage Fee Call to DB layer for checking whetherFee Template code is Dynamic or not
        /// </summary>
        /// <returns>List of Manage Fee details</returns>
        public Get_CheckIfDynamicFeeTemplate[] DB_CheckIfDynamicFeeTemp(int intTermplateID)
        {
            try
            {
                DataTable dt = new DataTable();
                // Shares its input and contract type with DB_CheckIfDynamicFeeTemplate but calls
                // the separate DB_CheckIfDynamicFeeTemp method.
                return ((DataTable)oDB.DB_CheckIfDynamicFeeTemp(intTermplateID)).ToList<Get_CheckIfDynamicFeeTemplate>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion Service_DB_CheckIfDynamicFeeTemplate

        #region db_Get_Ccy_Pair_Type

        /// <summary>
        /// To check whether the Currency pair is valid FX ccy pair.
        /// If so we need to return the result like Primary Ccy or Base Ccy or NONETYPE
        /// </summary>
        /// <param name="strCcyPair">Currency Code </param>
        public string db_Get_Ccy_Pair_Type(string strCcyPair)
        {
            try
            {
                // The pair type comes back as the DB layer's string, unchanged.
                return oDB.db_Get_Ccy_Pair_Type(strCcyPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region DB_Get_Proceeds_Val

        /// <summary>
        /// To get value for Proceeds with ccy and base amount.
        /// </summary>
        /// <param name="_DealId">DealId</param>
        public string DB_Get_Proceeds_Val(string _DealId)
        {
            try
            {
                // The deal id is the only input, and the string result is returned without
                // parsing.
                return oDB.DB_Get_Proceeds_Val(_DealId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #region GetAssetDefDecimalAmount

        public int GetAssetDefDecimalAmount(string Asset1)
        {
            try
            {
                // The only member returning an int. Any exception, including one raised inside the
                // DB layer's conversion, is wrapped like the others.
                return oDB.GetAssetDefDecimalAmount(Asset1);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion

        #region DB_Check_System_OnlineStatus
        /// <summary>
        /// DB_Check_System_OnlineStatus
        /// To Get the Check system is taking snapshot or not.
        /// </summary>
        public Check_System_OnlineStatus[] DB_Check_System_OnlineStatus(string entityID)
        {
            try
            {
                DataTable dt = new DataTable();
                // The entity id is forwarded, and each returned row becomes one
                // Check_System_OnlineStatus.
                return ((DataTable)oDB.DB_Check_System_OnlineStatus(entityID)).ToList<Check_System_OnlineStatus>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion DB_Check_System_OnlineStatus
        #region DB_UPDATE_FTM_RS_ROH
        /// <summary>
        /// DB_UPDATE_FTM_RS_ROH
        /// To Update RS ROH FTM Details
        /// </summary>
        public bool DB_UPDATE_FTM_RS_ROH(string sNoteMasterId)
        {
            try
            {
                // Returns the DB layer's bool. A false result is not turned into an exception.
                return oDB.DB_UPDATE_FTM_RS_ROH(sNoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region GetFeeType
        public DC_CommonData[] GetFeeType()
        {
            try
            {
                // There is no DataTable cast here; ToList is applied directly to whatever
                // DB_GetFeeType returns. The extension must therefore exist for that return type,
                // or this line fails to compile.
                return this.oDB.DB_GetFeeType().ToList<DC_CommonData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #region GetFeeDesciption
        public DC_FeeDesciption[] GetFeeDesciption(string FeeType)
        {
            try
            {
                // The DB method is spelled DB_GetFeDescption, and FeeType is passed to it
                // unchanged. As with GetFeeType, ToList is applied without a cast.
                return this.oDB.DB_GetFeDescption(FeeType).ToList<DC_FeeDesciption>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #region DB_InsertFeesNewLeg
        public bool DB_InsertFeesNewLeg(string strNoteMasterId, string strDealId, InserNewFessLeg[] objFessDetails, string EntityID, string UserID, string Template)
        {
            try
            {
                // All six arguments are forwarded in order, including the Template string. The
                // result is the DB layer's bool.
                return this.oDB.DB_InsertFeesNewLeg(strNoteMasterId, strDealId, objFessDetails, EntityID, UserID, Template);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        # endregion DB_InsertFeesNewLeg

        #region GetCommonDataValue
        public DC_CommonData[] GetCommonDataValue(string data_type)
        {
            try
            {
                // data_type is forwarded unchanged. The result maps to the same DC_CommonData
                // contract that GetFeeType returns.
                return this.oDB.DB_GetCommonDataValue(data_type).ToList<DC_CommonData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion GetCommonDataValue

        #region InsertCalculatedTotal

        public bool InsertCalculatedTotal(string TemplateCode, DC_UpdateUDF[] DC_UpdateUDF, string totalcustomerudffield, string totalcounterpartyfield)
        {
            try
            {
                // The array parameter has the same name as its type, DC_UpdateUDF. In this
                // expression the name refers to the parameter, so the caller's array is what gets
                // passed on.
                return this.oDB.DB_insertCalculatedTotal(TemplateCode, DC_UpdateUDF, totalcustomerudffield, totalcounterpartyfield);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion InsertCalculatedTotal

        #region GetGSTPercent
        /// <summary>
        /// To get the GST val from table Table: md_tax
        /// </summary>
        /// <param name="NotemasterID">NotemasterID</param>
        /// <returns>GST Percent value</returns>
        public string GetGSTPercent(string NotemasterID)
        {
            try
            {
                // The GST percent is returned as the DB layer's string and is not converted to a
                // number here.
                return this.oDB.DB_GetGSTPercent(NotemasterID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion GetGSTPercent

        #region Check Residency
        /// <summary>
        /// To Check if the customer is resident or not
        /// </summary>
        /// <param name="CustomerID">CustomerID</param>
        /// <returns>Tax percent for the customer</returns>
        public string CheckResidency(string CustomerID)
        {
            try
            {
                // The DB result is passed back as an unparsed string, so callers must convert it.
                return this.oDB.DB_CheckResidency(CustomerID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion Check Residency

        #region DB_Get_CcyAmtPrecision

        /// <summary>
        /// To Get the amount precision of the currencies
        /// </summary>
        public DC_CcyAmtPrecision[] DB_Get_CcyAmtPrecision()
        {
            try
            {
                DataTable dt = new DataTable();
                // Takes no arguments. Each row of the returned DataTable becomes one
                // DC_CcyAmtPrecision.
                return ((DataTable)oDB.DB_Get_CcyAmtPrecision()).ToList<DC_CcyAmtPrecision>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion DB_Get_CcyAmtPrecision

        #region DB_GetAllExchageRates
        public DC_ExchangeRate[] DB_GetAllExchangeRates()
        {
            try
            {
                DataTable dt = new DataTable();
                // The region says DB_GetAllExchageRates, but the method is DB_GetAllExchangeRates.
                // It takes no arguments, and each row becomes one DC_ExchangeRate.
                return ((DataTable)oDB.DB_GetAllExchangeRates()).ToList<DC_ExchangeRate>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion DB_GetAllExchageRates
    }
}
