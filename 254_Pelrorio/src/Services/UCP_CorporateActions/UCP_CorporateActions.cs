/*
 * Exposes corporate action operations by passing each call's arguments to one
 * DB_UCP_CorporateActions provider created in the constructor and returning its result. Results
 * come back either unchanged or after a returned DataTable or DataSet has been turned into an
 * array of data contracts through the ToList extension. Every method except
 * GetCorpActionAdditionFields catches any exception and throws it wrapped in
 * PelroRioServiceException, so callers see one exception type. A few methods add logic of their
 * own: Get_CorpAction_Details reads two result tables, and Insert_Update_Corp_Action turns a
 * returned message into a status record. Several lookups return null instead of an array when
 * nothing comes back.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.DataContracts.UCP_CorporateActions;
using PelroRio.DB_Provider.UCP_CorporateActions;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.UCP_CorporateActions
{
    /// <summary>
    /// Service facade over DB_UCP_CorporateActions; most methods delegate and wrap errors in
    /// PelroRioServiceException.
    /// </summary>
    public class UCP_CorporateActions:IUCP_CorporateActions
    {
        /// <summary>
        /// Provider used by every method of this instance; it is assigned once in the constructor
        /// and never replaced, so each service instance talks to its own provider.
        /// </summary>
        DB_UCP_CorporateActions oDB;
        public UCP_CorporateActions()
        {
            oDB = new DB_UCP_CorporateActions();
        }

        /// <summary>
        /// The stock code and record date go through unchanged and the provider's bool is the
        /// result. The catch pattern here repeats across the class: the original exception is
        /// passed into PelroRioServiceException rather than thrown as is.
        /// </summary>
        public bool Update_Corp_Action_Minus_Qty(string strStockCode, string strRecordDate)
        {
            try
            {
                return (oDB.DB_Update_Corp_Action_Minus_Qty(strStockCode, strRecordDate));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #region RM_Documents

        public string Get_TerminalQueueStatus(string Q_id)
        {
            try
            {
                return oDB.DB_Get_TerminalQueueStatus(Q_id);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Builds a CorporateActionDetails from up to two result tables. Table 0 becomes the detail
        /// rows, and the first cell of table 1, when present, becomes TotalPosition. If the
        /// provider returns null or a DataSet with no tables, the freshly created object is
        /// returned without either field being set here.
        /// </summary>
        public CorporateActionDetails Get_CorpAction_Details(string strNoteMasterId, string custID, string templateCode)
        {
            DataSet objdt = new System.Data.DataSet();

            try
            {
                CorporateActionDetails corpactions = new CorporateActionDetails();
               
                objdt = oDB.DB_Get_CorpAction_Details(strNoteMasterId, custID, templateCode);

                // Both the null check and the table count guard against a provider that yields
                // nothing; without them Tables[0] would throw, and the caller would get a service
                // exception instead of an empty result.
                if (objdt != null && objdt.Tables.Count > 0)
                {
                    //fill the corporateaction details

                    corpactions.corporateActionDetails = objdt.Tables[0].ToList<CorporateAction_Details>().ToArray();

                    if(objdt.Tables.Count > 1 && objdt.Tables[1].Rows.Count > 0)
                    {
                        corpactions.TotalPosition = Convert.ToDouble(objdt.Tables[1].Rows[0][0]);
                    }
                }
                return corpactions;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Each row of the provider's table for the queue and note master becomes one
        /// Terminalstatus_Details entry.
        /// </summary>
        public Terminalstatus_Details[] Get_Terminalstatus(string Q_id, string strNoteMasterId)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Get_Terminalstatus(Q_id, strNoteMasterId);
                return objdt.ToList<Terminalstatus_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public Share_Details[] Get_Share_Details_CorpAct(string _DealId, string iNoteMasterId)
        {
            DataTable objdt = new System.Data.DataTable();
            try
            {
                objdt = oDB.DB_Get_Share_Details_CorpAct(_DealId, iNoteMasterId);
                return objdt.ToList<Share_Details>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Only the type is forwarded. The provider's other three parameters always receive empty
        /// strings here, unlike the four-argument GetUDF_Values in the
        /// corporate-actions-with-choice service, which passes every filter through.
        /// </summary>
        public UDF_Values[] GetUDF_Values(string I_strType)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_GetUDF_Values(I_strType, "", "","");

                return objdt.ToList<UDF_Values>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The note master ID is taken as an int here, while most other methods in this class take
        /// it as a string.
        /// </summary>
        public Facilty_Details[] Get_Facilty(string custId, string sStockCode, int intNoteMasterID)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Get_Facilty(custId, sStockCode, intNoteMasterID);
                return objdt.ToList<Facilty_Details>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// All five filters, including the account type, are forwarded unchanged;
        /// Customer_AccountType below takes the same arguments minus the account type.
        /// </summary>
        public AccountNo_Details[] Customer_AccountNumber(string custID, string ccy, string SFacility, string SAcountType, string notemasterID)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Customer_AccountNumber(custID, ccy, SFacility, SAcountType, notemasterID);
                return objdt.ToList<AccountNo_Details>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public AccountType_Details[] Customer_AccountType(string custID, string ccy, string SFacility, string notemasterID)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Customer_AccountType(custID, ccy, SFacility, notemasterID);
                return objdt.ToList<AccountType_Details>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public Account_NoType_Details[] Get_Account_NoType(string custID, string strPortFolio)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Get_Account_NoType(custID, strPortFolio);
                return objdt.ToList<Account_NoType_Details>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Returns the provider's CountOfRule_Details object directly, with no table conversion.
        /// </summary>
        public CountOfRule_Details Check_CountOfRule(string strNoteMasterID)
        {
            try
            {
                return oDB.DB_Check_CountOfRule(strNoteMasterID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public bool Check_System_OnlineStatus(string entityID)
        {
            try
            {
                return oDB.DB_Check_System_OnlineStatus(entityID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public string Get_Share_Quantity(string strShare)
        {
            try
            {
                return (oDB.DB_Get_Share_Quantity(strShare));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The deal direction is forwarded with the two currencies, and the rate is returned as the
        /// provider's string, unparsed.
        /// </summary>
        public string Get_Exchange_Rate(string strCcy, string strSettCcy, string sDealDirection)
        {
            try
            {
                return (oDB.DB_Get_Exchange_Rate(strCcy, strSettCcy, sDealDirection));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public bool Get_Rule_Process_Status(string strNoteMasterId)
        {
            try
            {
                return (oDB.DB_Get_Rule_Process_Status(strNoteMasterId));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The note master ID and rule level go through unchanged, and the provider's bool is the
        /// result.
        /// </summary>
        public bool Recompute_CorpAction(string _NMId, string sRuleLevel)
        {
            try
            {
                return (oDB.DB_Recompute_CorpAction(_NMId, sRuleLevel));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public bool UpdateRuleStatusFlag(string strNoteMasterId)
        {
            try
            {
                return (oDB.DB_UpdateRuleStatusFlag(strNoteMasterId));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public bool Check_RS_Status_CorpAction(string noteMasterId)
        {
            try
            {
                return (oDB.DB_Check_RS_Status_CorpAction(noteMasterId));
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// bReturn starts as true, but the provider result always replaces it before the return; if
        /// the provider throws, the catch rethrows, so the initial value never reaches a caller.
        /// </summary>
        public bool Update_NoteMasterFlag(string noteMasterID)
        {
            bool bReturn = true;
            try
            {
                bReturn = oDB.DB_Update_NoteMasterFlag(noteMasterID);
                return bReturn;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Returns a one-element array whose status comes from the provider's string. An empty
        /// return marks success; any other text marks failure and becomes the Remark. For example,
        /// a returned "Rule not found" yields status false with that text as Remark, while ""
        /// yields status true and an empty Remark.
        /// </summary>
        public DC_SaveResponse[] Insert_Update_Corp_Action(CorporateAction_Details[] dtCorp, string _NMId, string _DealId, string templateCode, string EntityID, string UserID,string NewlegCTMID)
        {
            string sReturnValue = "";
            DC_SaveResponse[] obj = new DC_SaveResponse[1];
            try
            {               
                obj[0] = new DC_SaveResponse();
                sReturnValue = oDB.DB_Insert_Update_Corp_Action(dtCorp, _NMId, _DealId, templateCode, EntityID, UserID,NewlegCTMID);
                // A null return is not equal to "", so it also takes the failure branch and leaves
                // Remark null.
                if (sReturnValue != "")
                {
                    obj[0].status = false;
                    obj[0].Remark = sReturnValue;
                }
                else
                {
                    obj[0].status = true;
                    obj[0].Remark = sReturnValue;
                }
                return obj;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The note master ID is an int here, unlike the string IDs passed to the similar
        /// Recompute_CorpAction.
        /// </summary>
        public bool Rule_Reset_TradeGSTCorpAction(int iNMID, string sRuleLevel)
        {
            try
            {
                return (oDB.DB_Rule_Reset_TradeGSTCorpAction(iNMID, sRuleLevel));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public string GetAmountMethod(string intNoteMasterID)
        {
            try
            {
                return oDB.DB_GetAmountMethod(intNoteMasterID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public string GetPaymentTypeFromCustId(string strCACustomerId, string strNoteMasterId)
        {
            try
            {
                return oDB.DB_GetPaymentTypeFromCustId(strCACustomerId, strNoteMasterId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Returns null, not an empty array, when the provider yields no table at all.
        /// </summary>
        public CorpActionAdditionFields[] GetCorpActionAdditionFields(string strNoteMasterId)
        {
            DataTable dtReturn = new DataTable();
            try
            {
                dtReturn = oDB.DB_GetCorpActionAdditionFields(strNoteMasterId);
                if (dtReturn != null)
                {
                    return dtReturn.ToList<CorpActionAdditionFields>().ToArray();
                }
                return null;
            }
            catch (Exception Ex)
            {
                // Unlike the rest of the class, failures here are not wrapped. The inner exception
                // is thrown when there is one, otherwise the caught exception itself, so callers
                // may receive the raw underlying exception type.
                throw Ex.InnerException ?? Ex;
            }
        }

        /// <summary>
        /// Callers must check for null: a table with zero rows yields null rather than an empty
        /// array.
        /// </summary>
        public DateValue[] Get_Trade_Maturity_Date(string sNoteMasterID)
        {
            try
            {
                DataTable dtReturn = new DataTable();
                dtReturn = oDB.DB_Get_Trade_Maturity_Date(sNoteMasterID);
                // A null table makes the Rows access throw, and the catch wraps it; only a table
                // that exists but has no rows produces the null result.
                if (dtReturn.Rows.Count > 0)
                {
                    return dtReturn.ToList<DateValue>().ToArray();
                }
                return null;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// This function is used to find the QueueID for the NMId
        /// </summary>
        /// <param name="NoteMasterID"></param>
        /// <returns></returns>
        public string GetLatestQueueId_corpAct(string NoteMasterID, string UserID, string TokenID)
        {
            try
            {
                // UserID and TokenID are forwarded together with the note master ID, and the queue
                // ID is returned as the provider's string.
                return oDB.DB_GetLatestQueueId_corpAct(NoteMasterID, UserID, TokenID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Although prefixed DB_, this is a service method: it calls the provider method of the
        /// same name and returns null when no rows come back.
        /// </summary>
        public GET_DATAfor_CORP[] DB_Get_TIID_TEMPCODE(string sNoteMasterID)
        {
            try
            {
                DataTable dtReturn = new DataTable();
                dtReturn = oDB.DB_Get_TIID_TEMPCODE(sNoteMasterID);
                if (dtReturn.Rows.Count > 0)
                {
                    return dtReturn.ToList<GET_DATAfor_CORP>().ToArray();
                }
                return null;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Same shape as the method above: the code goes to the provider, and a table with zero
        /// rows gives null instead of an array.
        /// </summary>
        public GET_DATAfor_QM_CODE[] DB_Get_QM_Code(string Code)
        {
            try
            {
                DataTable dtReturn = new DataTable();
                dtReturn = oDB.DB_Get_QM_Code(Code);
                if (dtReturn.Rows.Count > 0)
                {
                    return dtReturn.ToList<GET_DATAfor_QM_CODE>().ToArray();
                }
                return null;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Forwards to DB_LastHoldingDate, whose name differs from this method's; the date comes
        /// back as the provider's string, not a DateTime.
        /// </summary>
        public string Get_LastHoldingDate(string StockName, string NoteMasterID)
        {
            try
            {
                return oDB.DB_LastHoldingDate(StockName, NoteMasterID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// This function is used to find the TokenID for the NMId
        /// </summary>
        /// <param name="NoteMasterID"></param>
        /// <returns></returns>
        public string GetTokenID_corpAct(string NoteMasterID)
        {
            try
            {
                return oDB.DB_GetTokenID_corpAct(NoteMasterID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Each row for the template code becomes one DC_TransationCode entry.
        /// </summary>
        public DC_TransationCode[] DB_Get_CATransactionCode(string templatecode)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Get_CATransactionCode(templatecode);

                return objdt.ToList<DC_TransationCode>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public DC_CAdesciption[] DB_Get_CADescription(string TemplateCode,string noteMasterID)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Get_CADescription(TemplateCode, noteMasterID);

                return objdt.ToList<DC_CAdesciption>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Returns the provider's string unchanged instead of a DC_SaveResponse array. Unlike
        /// Insert_Update_Corp_Action, it takes no NewlegCTMID argument.
        /// </summary>
        public string DB_Insert_Update_Corp_ActionNewLeg(CorporateAction_Details[] dtCorp, string _NMId, string _DealId, string templateCode, string EntityID, string UserID )
        {
            DC_SaveResponse[] obj = new DC_SaveResponse[1];
            try
            {
                obj[0] = new DC_SaveResponse();
                return oDB.DB_Insert_Update_Corp_ActionNewLeg(dtCorp, _NMId, _DealId, templateCode, EntityID, UserID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The parameter array and function name go to the provider together, and the result is
        /// returned as the provider's string.
        /// </summary>
        public string executeScalarFunction(DC_ScalarFuncParam[] FunctionParam, string functionname)
        {
            try
            {
                return oDB.DB_executeScalarFunction(FunctionParam, functionname);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion

        /// <summary>
        /// Update CORPActions flag
        /// </summary>
        /// <param name="_NMId"></param>
        /// <param name="Login"></param>
        /// <param name="recordDate"></param>
        /// <param name="asset"></param>
        /// <returns></returns>
        public bool UpdateCorpFlags(string _NMId, string Login, string recordDate, string asset)
        {
            DC_SaveResponse[] obj = new DC_SaveResponse[1];
            try
            {
                obj[0] = new DC_SaveResponse();
                // Returns the provider's bool directly; all four arguments are forwarded in the
                // order received.
                return oDB.DB_UpdateCorpFlags(_NMId, Login, recordDate, asset);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
    }
}
