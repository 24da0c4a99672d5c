/*
 * Handles the interface-import service's database work: it reads interface mapping settings,
 * audits response messages, records acknowledgements and rejections for deals, and looks up deal
 * numbers and template ids. Each method gets its own accessor from the database factory for a
 * named database. It then builds either stored-procedure parameters or an inline SQL string, runs
 * it, and turns the outcome into a bool, a table or a string. Inline SQL puts caller values inside
 * quoted literals after passing them through SqlText. SaveEarmarkResponse is the only multi-step
 * path: inside one transaction it checks that the request exists, updates the initial-file row,
 * may insert a rejection row, and passes the same accessor to UpdateEarmarkResponse_InDealsFX
 * before it commits or rolls back.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.InterfaceImport.DatabaseHelper
{
    /// <summary>
    /// Keeps no database state between calls: the logger is its only field, and every method
    /// creates its accessor locally. The one shared accessor is the one SaveEarmarkResponse passes
    /// by ref to UpdateEarmarkResponse_InDealsFX.
    /// </summary>
    internal class Database
    {
        #region [===== Properties =====]
        /// <summary>
        /// Every method writes begin and end markers through this logger, and SQL text and outcomes
        /// go to it as well. It must be set before any method is called, because the constructor
        /// stores the argument as given.
        /// </summary>
        internal Logger oLogger;
        #endregion

        #region [===== Constructor =====]
        internal Database(Logger pLogger)
        {
            oLogger = pLogger;
        }
        #endregion

        #region [===== SqlText =====]
        /// <summary>
        /// Doubles every single quote so the value can sit between single quotes in the SQL text
        /// built below. For example, it's becomes it''s. Null comes back as null, and string
        /// concatenation then turns it into an empty literal ''.
        /// </summary>
        private static string SqlText(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }
        #endregion

        #region [===== GetINTMAPSettings =====]
        /// <summary>
        /// Sends the five filter values as string parameters to the stored procedure and returns
        /// its result table unchanged. On success only the end marker is logged. On failure the
        /// caller gets a new exception instead of the original one.
        /// </summary>
        internal DataTable GetINTMAPSettings(string EntityIDs, string ProductCode, string TemplateCode, string EventCode, string UCPTemplateId)      
        {
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> ltrIDbDataParameter = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Mapping settings are read from the DCD database, like most lookups here.
                // SaveEarmarkResponse is the exception and starts from the common database.
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName); 
                ltrIDbDataParameter = new List<IDbDataParameter>();
                ltrIDbDataParameter.Add(oDBAccessor.GetINParameter("@EntityIds", EntityIDs, DbType.String));
                ltrIDbDataParameter.Add(oDBAccessor.GetINParameter("@ProductCode", ProductCode, DbType.String));
                ltrIDbDataParameter.Add(oDBAccessor.GetINParameter("@Template_Code", TemplateCode, DbType.String));
                ltrIDbDataParameter.Add(oDBAccessor.GetINParameter("@Event_Code", EventCode, DbType.String));
                ltrIDbDataParameter.Add(oDBAccessor.GetINParameter("@UCPTemplateRef", UCPTemplateId, DbType.String));

                return oDBAccessor.GetDataTableFromStProc("usp_Get_Interface_GetEvent_Template_Message", ltrIDbDataParameter.ToArray());
            }
            catch (Exception e)
            {
                // The original exception is not attached as an inner exception. Its full text,
                // stack trace included, is folded into the message after the procedure name.
                throw new Exception("Error while executing stored proc : 'usp_Get_Interface_GetEvent_Template_Message' : " + e.ToString());
            }
            finally
            {
                ltrIDbDataParameter = null;
                oDBAccessor = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region [======AuditResponseMessage======]
        /// <summary>
        /// Writes one audit row for a response message. Failures never reach the caller: a false
        /// status or non-empty error text only changes the debug log line, and exceptions are
        /// logged as errors and swallowed. Callers therefore cannot tell from the method whether
        /// the audit was stored.
        /// </summary>
        internal void AuditResponseMessage(string strResponseMessage, string strLoginId, string strInterfaceName)
        {
            IFINIQDBAccess oDBAccessor = null;
            int iResponseId = 0;
            IDbDataParameter[] IDbParamArray = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // The response id is fetched from Deal_Loader_Response.Response_Id before the
                // insert and is passed to the procedure as a string. For example, 42 is sent as
                // "42".
                iResponseId = DB_Com_Methods.GetNextValue(oDBAccessor, "Deal_Loader_Response", "Response_Id");
                IDbParamArray = new IDbDataParameter[5];
                IDbParamArray[0] = oDBAccessor.GetINParameter("@ResponseId", Convert.ToString(iResponseId), DbType.String);
                IDbParamArray[1] = oDBAccessor.GetINParameter("@ResponseMessage", strResponseMessage, DbType.String);
                IDbParamArray[2] = oDBAccessor.GetINParameter("@UserName", strLoginId, DbType.String);
                // Output slot 3 holds the procedure's error text, up to 500 characters. It is read
                // after execution to decide which log line is written.
                IDbParamArray[3] = oDBAccessor.GetOUTParameter("@ErrMsg", 500, DbType.String);
                IDbParamArray[4] = oDBAccessor.GetINParameter("@InterfaceName", strInterfaceName, DbType.String);
                bool bStatus = oDBAccessor.ExecuteStoredProc("usp_OPTPOS_DealResponseMessage", IDbParamArray);

                // The audit counts as successful only when the procedure reports success and
                // @ErrMsg is empty. A DBNull output converts to an empty string here, so it also
                // counts as no error.
                if (bStatus && string.IsNullOrEmpty(Convert.ToString(IDbParamArray[3].Value))  && string.IsNullOrWhiteSpace(Convert.ToString(IDbParamArray[3].Value)))
                {
                    oLogger.LogDebugMessage("Audit in table Deal_Loader_Response sucessfull");
                }
                else
                {
                    oLogger.LogDebugMessage("Audit in table Deal_Loader_Response failed");
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged, not its stack trace, and the exception is
                // not rethrown.
                oLogger.LogErrorMessage("Error while executing sp : 'usp_OPTPOS_DealResponseMessage' :" + e.Message.ToString()); ;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                oDBAccessor = null;
                IDbParamArray = null;
            }
        }

        #endregion

        #region [===== CheckRecordPresenteForRequestedDeal =====]
        /// <summary>
        /// Reports whether any active monitor row with this deal number has a linked initial-file
        /// row, joined on FIF_FIM_ID = FIM_ID. The table names are not prefixed with a database, so
        /// they resolve in the DCD database the accessor opens. SaveEarmarkResponse instead
        /// qualifies the same tables with CommonDBName. A null strIFX_RqUID throws on ToString, and
        /// the exception is rethrown to the caller.
        /// </summary>
        internal bool CheckRecordPresenteForRequestedDeal(XmlResponseDetails xmlResponseDetails)
        {
            StringBuilder sbSql = null;
            DataTable dtFinalOutImport = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSql = new StringBuilder();
                sbSql.AppendLine(" SELECT * ");
                sbSql.AppendLine(" FROM ");
                sbSql.AppendLine(" FXO_FI_Interface_File_Initial FIFI WITH(NOLOCK) ");
                sbSql.AppendLine(" INNER JOIN FXO_TELVODEX_Interface_File_Monitor FIFM WITH(NOLOCK) ");
                sbSql.AppendLine(" ON FIFI.FIF_FIM_ID = FIFM.FIM_ID ");
                sbSql.AppendLine(" WHERE  ");
                // The request UID is embedded as a quoted literal after quote doubling. Only
                // FIM_Deal_No is matched here, not the leg deal number that SaveEarmarkResponse
                // also requires.
                sbSql.AppendLine("  FIM_Deal_No ='" + SqlText(xmlResponseDetails.strIFX_RqUID.ToString()) + "' ");
                sbSql.AppendLine(" AND FIM_Active_YN='Y' ");
                oLogger.LogDebugMessage("CheckRecordPresenteForRequestedDeal : SQL : " + sbSql.ToString());
                dtFinalOutImport = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).GetDataTable(sbSql.ToString());
                // One matching row is enough, and duplicates still give true. The table is
                // disposed in finally after this result has been chosen.
                if (dtFinalOutImport.Rows.Count > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dtFinalOutImport != null)
                {
                    dtFinalOutImport.Dispose();
                }
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        /// <summary>
        /// Records an acknowledgement for one deal and leg as a single unit of work. It checks that
        /// the request exists, stamps the initial-file rows, inserts a rejection row when the
        /// additional status code is not "0", and then updates DealsFX. It commits only when every
        /// step succeeds. Any failed step rolls back and returns false. A missing request, or any
        /// exception, rolls back and rethrows.
        /// </summary>
        internal bool SaveEarmarkResponse(XmlResponseDetails  xmlResponseDetails , string LoginId, string templateAckMode, int reTryUpdateCout)
        {

            IFINIQDBAccess oDBAccessor = null;
            StringBuilder sbQuery = null;
            DataTable dt = null;
            bool bStatus = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbQuery = new StringBuilder();
                // The accessor is opened on the common database. Every table below carries an
                // explicit database prefix, so the DealsFX update later reaches the DCD database
                // through this same accessor and transaction.
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbQuery.AppendLine("  SELECT FIFM.FIM_ID, ");
                sbQuery.AppendLine("         FIFM.FIM_Leg_Deal_No ");
                sbQuery.AppendLine("  FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..FXO_FI_Interface_File_Initial FIFI WITH(NOLOCK), ");
                sbQuery.AppendLine("         " + PELRORIO_DBN.Instance().CommonDBName + "..FXO_TELVODEX_Interface_File_Monitor FIFM WITH(NOLOCK)");
                sbQuery.AppendLine("  WHERE FIFI.FIF_FIM_ID = FIFM.FIM_ID  ");
                // The request must match on both the deal number (strIFX_RqUID) and the leg deal
                // number (strAsyncRqUID), and the monitor row must be active. The UPDATE below
                // uses the same three conditions.
                sbQuery.AppendLine("    AND FIM_Deal_NO = '" + SqlText(xmlResponseDetails.strIFX_RqUID) + "'");
                sbQuery.AppendLine("    AND FIFM.FIM_Leg_Deal_No ='" + SqlText(xmlResponseDetails.strAsyncRqUID) + "' ");
                sbQuery.AppendLine("    AND FIM_Active_YN='Y' ");

                oLogger.LogDebugMessage("SaveEarmarkResponse : Count check SQL : " + sbQuery.ToString());

                // The transaction starts before the existence check. From here on, all work on
                // oDBAccessor, including the DealsFX update in the helper, is committed or rolled
                // back together.
                oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                dt = oDBAccessor.GetDataTable(sbQuery.ToString());
                sbQuery = null;
                // No matching request is treated as an error, not as a false result. The exception
                // goes to the catch block, which rolls back and rethrows.
                if (dt.Rows.Count == 0)
                {
                    throw new Exception("Request not found for Deal No:- " + xmlResponseDetails.strIFX_RqUID);
                }
                else
                {
                    sbQuery = new StringBuilder();
                    sbQuery.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + ".. FXO_FI_Interface_File_Initial WITH(ROWLOCK) ");
                    // Converting GETDATE() to a 19-character nvarchar with SQL Server's default
                    // style and back to datetime drops the seconds. The acknowledge time is
                    // therefore stored to the minute.
                    sbQuery.AppendLine(" SET FIF_Acknowledge_At=CONVERT(datetime,CONVERT(nvarchar(19),GETDATE())) ");
                    sbQuery.AppendLine(" ,FIF_Acknowledge_By='" + SqlText(LoginId) + "' ");
                    // The status description is stored as the remark before
                    // UpdateEarmarkResponse_InDealsFX rewrites it to SUCCESS or FAIL. This column
                    // therefore keeps the raw text.
                    sbQuery.AppendLine(" ,FIF_Acknowledge_Remark1='" + SqlText(xmlResponseDetails.strIFXStatusDesc) + "' ");
                    sbQuery.AppendLine(" WHERE ");
                    sbQuery.AppendLine(" FIF_FIM_ID IN (Select FIM_ID from   " + PELRORIO_DBN.Instance().CommonDBName + "..FXO_TELVODEX_Interface_File_Monitor ");
                    sbQuery.AppendLine(" WHERE FIM_Deal_NO='" + SqlText(xmlResponseDetails.strIFX_RqUID) + "' ");
                    sbQuery.AppendLine(" AND  FIM_Leg_Deal_No ='" + SqlText(xmlResponseDetails.strAsyncRqUID) + "' AND FIM_Active_YN='Y') ");

                    oLogger.LogDebugMessage("Update FXO_FI_Interface_File_Initial SQL :" + sbQuery.ToString());

                    // A false result from ExecuteSQL skips the rejection insert and the DealsFX
                    // update and goes straight to rollback.
                    if (oDBAccessor.ExecuteSQL(sbQuery.ToString()))
                    {
                        bStatus = true;
                        // Any additional status code other than "0", compared after trimming,
                        // records a rejection. For example, " 0 " skips the insert and "12"
                        // performs it. A null code throws NullReferenceException, which causes a
                        // rollback and a rethrow.
                        if (xmlResponseDetails.strAdditionalStatusCode.Trim()!= "0")
                        {
                            sbQuery = null;
                            sbQuery = new StringBuilder();
                            sbQuery.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + ".. FXO_FI_Rejection_Monitor ");
                            sbQuery.AppendLine("  (FIA_FIM_ID, ");
                            sbQuery.AppendLine("   FIA_Leg_Deal_NO, ");
                            sbQuery.AppendLine("   FIA_STATUS, ");
                            sbQuery.AppendLine("   FIA_Rejection_Reason1, ");
                            sbQuery.AppendLine("   FIA_Rejection_Code1, ");
                            sbQuery.AppendLine("   FIA_Rejected_At, ");
                            sbQuery.AppendLine("   FIA_Rejected_By) ");
                            // The FIM id and leg deal number come from the first row of the
                            // existence check. When several rows match, only that first row gets a
                            // rejection entry.
                            sbQuery.AppendLine("   VALUES ('" + SqlText(dt.Rows[0]["FIM_ID"].ToString()) + "', ");
                            sbQuery.AppendLine("           '" + SqlText(dt.Rows[0]["FIM_Leg_Deal_No"].ToString()) + "', ");
                            sbQuery.AppendLine("           'REJECT', ");
                            sbQuery.AppendLine("           '" + SqlText(xmlResponseDetails.strIFXStatusDesc) + "', ");
                            // The rejection code comes from strIFXStatusCode, although the branch
                            // was chosen by strAdditionalStatusCode.
                            sbQuery.AppendLine("           '" + SqlText(xmlResponseDetails.strIFXStatusCode) + "', ");
                            sbQuery.AppendLine("           Getdate(), ");
                            sbQuery.AppendLine("           '" + SqlText(LoginId) + "')  ");
                            oLogger.LogDebugMessage(" FXO_FI_Rejection_Monitor : SQL :" + sbQuery.ToString());
                            if (oDBAccessor.ExecuteSQL(sbQuery.ToString()))
                            {
                                bStatus = true;
                            }
                            else
                            {
                                bStatus = false;
                            }
                        }
                        // The DealsFX update runs only when the earlier writes succeeded. The
                        // accessor is passed by ref so the update joins the open transaction. Both
                        // conditions must hold for the commit.
                        if(bStatus && UpdateEarmarkResponse_InDealsFX( xmlResponseDetails, LoginId, templateAckMode, reTryUpdateCout, ref oDBAccessor))
                        {
                            bStatus = true;
                            oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                            oLogger.LogDebugMessage("Response save successfully in DalsFX  for :-" + xmlResponseDetails.strIFX_RqUID);
                        }
                        else
                        {
                            
                            // A failed rejection insert or DealsFX update undoes the initial-file
                            // update as well.
                            oDBAccessor.RollBackTransaction(true);
                            bStatus = false;
                        }
                    }
                    else
                    {
                        oDBAccessor.RollBackTransaction(true);
                        bStatus = false;
                    }
                }
                return bStatus;
            }
            catch (Exception ex)
            {
                // This rollback covers the not-found exception and any failure raised inside the
                // transaction, before the exception is rethrown to the caller.
                oDBAccessor.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oDBAccessor = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Writes the normalised status into the DealsFX column whose name is templateAckMode, on
        /// the caller's accessor and transaction. It returns false without updating when that
        /// column does not exist. It also returns false when no attempt affects a row.
        /// </summary>
        private bool UpdateEarmarkResponse_InDealsFX(XmlResponseDetails xmlResponseDetails, string LoginId, string templateAckMode, int reTryUpdateCout, ref IFINIQDBAccess oDBAccessor)
        {
            StringBuilder sbQuery = null;
            int nUpdateCout = 0;
            bool bStatus = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("Template Acknowledgement Mode : " + templateAckMode);
                // Any status other than SUCCESS, ignoring case and surrounding spaces, is replaced
                // by FAIL. For example, Rejected becomes FAIL, while " success " is kept as it is.
                // The value is set on the strIFXStatusDesc field of the passed object.
                if (xmlResponseDetails.strIFXStatusDesc.ToUpper().Trim() != "SUCCESS")
                {
                    xmlResponseDetails.strIFXStatusDesc = "FAIL";
                }
                sbQuery = new StringBuilder();
                // The mode is inserted into the SET clause as a column name, not as a literal. The
                // existence check limits it to a real DealsFX column.
                if (oDBAccessor.ColumnExists("DealsFX", templateAckMode) == true)
                {
                    sbQuery.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX WITH(ROWLOCK) ");
                    sbQuery.AppendLine(" SET " + templateAckMode + " ='" + SqlText(xmlResponseDetails.strIFXStatusDesc) + "'  ");
                    // Only the TG_ACK mode also stores the account type and reversal indicator, in
                    // TD_Type and TDNumber.
                    if (templateAckMode.ToUpper().Trim() == "TG_ACK")
                    {
                        sbQuery.AppendLine(" ,TD_Type ='" + SqlText(xmlResponseDetails.RENNOTIA_AcctType) + "'");
                        sbQuery.AppendLine(" ,TDNumber= '" + SqlText(xmlResponseDetails.strRENNOTIA_ReversalInd) + "'");
                    }
                    sbQuery.AppendLine(" WHERE DEAL_NO ='" + SqlText(xmlResponseDetails.strIFX_RqUID) + "'  ");
                    oLogger.LogDebugMessage("UpdateEarmarkResponse_InDealsFX : SQL : " + sbQuery.ToString());
                    // The same UPDATE is tried up to reTryUpdateCout times and stops at the first
                    // run that changes at least one row. For example, with a count of 3, zero rows
                    // on tries 1 and 2 and one row on try 3 gives true, with two pairs of error
                    // logs. A count of 0 or less runs nothing and returns false.
                    for (int i = 1; i <= reTryUpdateCout; i++)
                    {
                        // ExecuteSQL fills nUpdateCout with the rows affected. An execution
                        // failure only sets bStatus to false and moves on to the next try.
                        if (oDBAccessor.ExecuteSQL(sbQuery.ToString(), ref nUpdateCout))
                        {
                            if (nUpdateCout > 0)
                            {
                                bStatus = true;
                                break;
                            }
                            else
                            {
                                oLogger.LogErrorMessage("Update deals FX Count:- " + i.ToString());
                                oLogger.LogErrorMessage("Error while Updating response for deal no :- " + xmlResponseDetails.strIFX_RqUID);
                                bStatus = false;
                            }
                        }
                        else
                        {
                            bStatus = false;
                        }
                    }
                }
                else
                {
                    oLogger.LogDebugMessage(templateAckMode + " - Column not present in DealsFx table");
                }
                return bStatus;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            
        }

        #region [======UpdateACKNACK======]
        /// <summary>
        /// Sends one acknowledgement to the stored procedure and returns true only when the
        /// procedure succeeds with empty error text. Only the first array element is read, so an
        /// empty array throws, and the error is rethrown wrapped. The interface mode is fixed to
        /// AUTO, and the entity id is passed as a string.
        /// </summary>
        internal bool UpdateACKNACK(Body_Acknowledgement[] objBody_Ack, string strInterfaceName, string strLoginId, int intEntityId)
        {
            IFINIQDBAccess oDBAccessor = null;
            IDbDataParameter[] sptable = null;
            string strError = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sptable = new IDbDataParameter[15];
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                sptable[0] = oDBAccessor.GetINParameter("@PelroRioRef", objBody_Ack[0].PELRORIORef, DbType.String);
                sptable[1] = oDBAccessor.GetINParameter("@MsgReceiptSuccessfulFlag", objBody_Ack[0].MessageSuccessful, DbType.String);
                sptable[2] = oDBAccessor.GetINParameter("@LegDealIDSuffix", objBody_Ack[0].LegDealIDSuffix, DbType.String);
                sptable[3] = oDBAccessor.GetINParameter("@UserName", strLoginId, DbType.String);
                // Output slot 4 holds the procedure's error text, which is read back after
                // execution.
                sptable[4] = oDBAccessor.GetOUTParameter("@ErrMsg", 500, DbType.String);
                sptable[5] = oDBAccessor.GetINParameter("@EntityId", Convert.ToString(intEntityId), DbType.String);
                sptable[6] = oDBAccessor.GetINParameter("@TradeID1", objBody_Ack[0].TradeID1, DbType.String);
                sptable[7] = oDBAccessor.GetINParameter("@TradeID2", objBody_Ack[0].TradeID2, DbType.String);
                sptable[8] = oDBAccessor.GetINParameter("@TradeID3", objBody_Ack[0].TradeID3, DbType.String);
                sptable[9] = oDBAccessor.GetINParameter("@ProcessingMessage", objBody_Ack[0].ProcessingMessage, DbType.String);
                sptable[10] = oDBAccessor.GetINParameter("@Processingreference", objBody_Ack[0].ProcessingReference, DbType.String);
                sptable[11] = oDBAccessor.GetINParameter("@InterfaceType", strInterfaceName, DbType.String);
                sptable[12] = oDBAccessor.GetINParameter("@IntefaceMode", "AUTO", DbType.String);
                sptable[13] = oDBAccessor.GetINParameter("@ErrorClass", objBody_Ack[0].ErrorClass, DbType.String);
                sptable[14] = oDBAccessor.GetINParameter("@ErrorType", objBody_Ack[0].ErrorType, DbType.String);

                bool bStatus = oDBAccessor.ExecuteStoredProc("usp_OPTPOS_ACKNACK", sptable);
                // DBNull.Value.ToString() gives an empty string, so a procedure that leaves
                // @ErrMsg unset counts as having no error.
                strError = sptable[4].Value.ToString();
                if (bStatus && strError == string.Empty)
                {
                    return true;
                }
                else
                {
                    oLogger.LogErrorMessage(strError);
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error while executing SP 'usp_OPTPOS_ACKNACK' : " + e.ToString());
            }
            finally
            {
                oDBAccessor = null;
                sptable = null;
                strError = string.Empty;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region [===== DB_Get_Internal_Deal_No =====]
        /// <summary>
        /// Finds the DealsFX deal whose Misc_Long4 equals optionId. On a match it copies Deal_No to
        /// IO_strDeal_No and to objFixingStruct, along with Reason_Code as Deal_Reason.
        /// IO_strDeal_No is cleared first, so every false result leaves it empty.
        /// </summary>
        internal bool DB_Get_Internal_Deal_No(string optionId, ref FXO_Fixing_Structure objFixingStruct,  ref string IO_strDeal_No)
        {
            DataTable DTObject;
            StringBuilder sbQuery;
            IFINIQDBAccess oDBAccessor;
            string CheckFixing = "";
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                sbQuery = new StringBuilder();

                IO_strDeal_No = string.Empty;
                sbQuery.AppendLine(" SELECT Deal_No,Misc_Long4,Reason_Code");
                sbQuery.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX With(Nolock) ");
                sbQuery.Append(" WHERE Misc_Long4 = '").Append(SqlText(optionId)).Append("'");

                DTObject = oDBAccessor.GetDataTable(sbQuery.ToString());
                if (DTObject.Rows.Count > 0)
                {
                    // Only the first row is checked, comparing the trimmed column value with the
                    // untrimmed optionId. For example, a stored "123 " matches optionId "123", but
                    // optionId "123 " never matches.
                    if (DTObject.Rows[0]["Misc_Long4"].ToString().Trim() == optionId)
                    {
                        IO_strDeal_No = Convert.ToString(DTObject.Rows[0]["Deal_No"]);
                        objFixingStruct.Deal_No = IO_strDeal_No;
                        objFixingStruct.Deal_Reason = Convert.ToString(DTObject.Rows[0]["Reason_Code"]);
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    if (CheckFixing.Length > 0 && CheckFixing.Substring(0,1) == "Y")
                    {
                        sbQuery = new StringBuilder();
                        sbQuery.Append(" SELECT OptionId [Deal_No], OptionId [Misc_Long4], Misc5 [Reason_Code] ");
                        sbQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc DM WITH(NOLOCK) ");
                        sbQuery.Append(" WHERE OptionId = '").Append(SqlText(optionId)).Append("'");
                        sbQuery.Append(" AND Misc5 <> 'MultiEntry'");
                        sbQuery.Append(" UNION ");
                        sbQuery.Append(" SELECT Parent_Deal_Num [Deal_No], Parent_Deal_Num [Misc_Long4], 'MULTIENTRY' [Reason_Code] ");
                        sbQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc DM WITH(NOLOCK) ");
                        sbQuery.Append(" WHERE Parent_Deal_Num = '").Append(SqlText(optionId)).Append("'");
                        sbQuery.Append(" AND Misc5 = 'MultiEntry'");
                        sbQuery.Append(" UNION ");
                        sbQuery.Append(" SELECT Parent_Deal_Num [Deal_No], Parent_Deal_Num [Misc_Long4], 'MULTIENTRY' [Reason_Code] ");
                        sbQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc DM WITH(NOLOCK) ");
                        sbQuery.Append(" WHERE OptionId = '").Append(SqlText(optionId)).Append("'");
                        sbQuery.Append(" AND Misc5 = 'MultiEntry'");

                        DTObject = oDBAccessor.GetDataTable(sbQuery.ToString());
                        if (DTObject.Rows.Count > 0)
                        {
                            IO_strDeal_No = Convert.ToString(DTObject.Rows[0]["Misc_Long4"]);
                            objFixingStruct.Deal_No = IO_strDeal_No;
                            objFixingStruct.Deal_Reason = Convert.ToString(DTObject.Rows[0]["Reason_Code"]);
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception exc)
            {
                // The wrapping exception has an empty message and keeps the original as
                // InnerException.
                throw new Exception("", exc);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region [===== DB_NewTrade_ACK =====]
        /// <summary>
        /// Sends the first acknowledgement element to the new-trade ACK stored procedure and
        /// reports the outcome through O_ErrNo and O_ErrDesc. Any exception is rethrown wrapped
        /// with this method's name.
        /// </summary>
        public bool DB_NewTrade_ACK(Body_Acknowledgement[] objBody_Ack, ref string O_ErrNo, ref string O_ErrDesc)
        {
            IDbDataParameter[] sptable = null;
            IFINIQDBAccess oDBAccessor = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                sptable = new IDbDataParameter[16];
                sptable[0] = oDBAccessor.GetINParameter("@TradeID1", objBody_Ack[0].TradeID1, DbType.String);
                sptable[1] = oDBAccessor.GetINParameter("@TradeID2", objBody_Ack[0].TradeID2, DbType.String);
                sptable[2] = oDBAccessor.GetINParameter("@TradeID3", objBody_Ack[0].TradeID3, DbType.String);
                // The leg deal number is the deal number followed by the leg suffix. For example,
                // D100 and A give D100A.
                sptable[3] = oDBAccessor.GetINParameter("@Leg_Deal_No", objBody_Ack[0].Deal_No + objBody_Ack[0].LegDealIDSuffix, DbType.String);
                if (objBody_Ack[0].Processingreference == "")
                {
                    sptable[4] = oDBAccessor.GetINParameter("@Processing_Reference", "", DbType.String);
                }
                else
                {
                    sptable[4] = oDBAccessor.GetINParameter("@Processing_Reference", objBody_Ack[0].Processingreference, DbType.String);
                }
                sptable[5] = oDBAccessor.GetINParameter("@SourceID", objBody_Ack[0].PELRORIORef, DbType.String);
                sptable[6] = oDBAccessor.GetINParameter("@PackageID", objBody_Ack[0].PackageID, DbType.String);
                // Slots 7 and 8 hold the error number and message returned by the procedure, which
                // are read back after execution.
                sptable[7] = oDBAccessor.GetOUTParameter("@ErrNo", 100, DbType.String);
                sptable[8] = oDBAccessor.GetOUTParameter("@ErrMsg", 1000, DbType.String);
                bool bStatus = oDBAccessor.ExecuteStoredProc("usp_Murex_NewTrade_ACK", sptable);

                // A DBNull message becomes an empty string and a DBNull number becomes "0". On
                // success O_ErrNo is then forced to "0", so callers see "0" whatever number the
                // procedure returned.
                O_ErrDesc = sptable[8].Value == DBNull.Value ? "" : Convert.ToString(sptable[8].Value);
                O_ErrNo = sptable[7].Value == DBNull.Value ? "0" : Convert.ToString(sptable[7].Value);
                if (bStatus && O_ErrDesc == string.Empty)
                {
                    O_ErrNo = "0";
                    oLogger.LogDebugMessage("Stord proc. 'usp_Murex_NewTrade_ACK' executed successfully.");
                    return true;
                }
                else
                {
                    oLogger.LogErrorMessage("Error while executing 'usp_Murex_NewTrade_ACK' stored proc.");
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error in DB_NewTrade_ACK() function ", e);
            }
            finally
            {
                oDBAccessor = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region [===== DB_NewTrade_NACK =====]
        /// <summary>
        /// Sends a rejection for the first acknowledgement element to the new-trade NACK stored
        /// procedure. Deal, product and template codes are sent empty, template and event ids are
        /// sent as 0, and rejection slots 2 to 5 are sent empty. Failure is logged at debug level,
        /// not error level.
        /// </summary>
        public bool DB_NewTrade_NACK(Body_Acknowledgement[] objBody_Ack, ref string O_ErrNo, ref string O_ErrDesc)
        {
            IDbDataParameter[] sptable = null;
            IFINIQDBAccess oDBAccessor = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // A null or empty id becomes an empty string. Any other value, including
                // whitespace only, is passed unchanged.
                string TradeID1 = string.IsNullOrEmpty(objBody_Ack[0].TradeID1) && string.IsNullOrWhiteSpace(objBody_Ack[0].TradeID1) ? "" : objBody_Ack[0].TradeID1;
                string TradeID2 = string.IsNullOrEmpty(objBody_Ack[0].TradeID2) && string.IsNullOrWhiteSpace(objBody_Ack[0].TradeID2) ? "" : objBody_Ack[0].TradeID2;
                string TradeID3 = string.IsNullOrEmpty(objBody_Ack[0].TradeID3) && string.IsNullOrWhiteSpace(objBody_Ack[0].TradeID3) ? "" : objBody_Ack[0].TradeID3;
                string PackageID = string.IsNullOrEmpty(objBody_Ack[0].PackageID) && string.IsNullOrWhiteSpace(objBody_Ack[0].PackageID) ? "" : objBody_Ack[0].PackageID;
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                sptable = new IDbDataParameter[25];
                sptable[0] = oDBAccessor.GetINParameter("@Deal_No", "", DbType.String);
                sptable[1] = oDBAccessor.GetINParameter("@ProductCode", "", DbType.String);
                sptable[2] = oDBAccessor.GetINParameter("@TemplateCode", "", DbType.String);
                sptable[3] = oDBAccessor.GetINParameter("@Template_ID", "0", DbType.Int32);                
                sptable[4] = oDBAccessor.GetINParameter("@Event_ID", "0", DbType.Int32);
                sptable[5] = oDBAccessor.GetINParameter("@TradeID1", TradeID1, DbType.String);
                sptable[6] = oDBAccessor.GetINParameter("@TradeID2", TradeID2, DbType.String);
                sptable[7] = oDBAccessor.GetINParameter("@TradeID3", TradeID3, DbType.String);
                sptable[8] = oDBAccessor.GetINParameter("@Leg_Deal_No", objBody_Ack[0].Deal_No + objBody_Ack[0].LegDealIDSuffix, DbType.String);
                // A null or empty processing reference is sent as an empty string. Any other value
                // is sent as it is.
                if (string.IsNullOrEmpty(objBody_Ack[0].Processingreference) && string.IsNullOrWhiteSpace(objBody_Ack[0].Processingreference))
                {
                    sptable[9] = oDBAccessor.GetINParameter("@Processing_Reference", "", DbType.String);
                }
                else
                {
                    sptable[9] = oDBAccessor.GetINParameter("@Processing_Reference", objBody_Ack[0].Processingreference, DbType.String);
                }
                sptable[10] = oDBAccessor.GetINParameter("@SourceID", objBody_Ack[0].PELRORIORef, DbType.String);
                sptable[11] = oDBAccessor.GetINParameter("@PackageID", PackageID, DbType.String);
                // The processing message is sent as @Message, the single free-text field for the
                // rejection.
                sptable[12] = oDBAccessor.GetINParameter("@Message", objBody_Ack[0].ProcessingMessage, DbType.String);
                sptable[13] = oDBAccessor.GetINParameter("@Rejection_Code2", "", DbType.String);
                sptable[14] = oDBAccessor.GetINParameter("@Rejection_Reason2", "", DbType.String);
                sptable[15] = oDBAccessor.GetINParameter("@Rejection_Code3", "", DbType.String);
                sptable[16] = oDBAccessor.GetINParameter("@Rejection_Reason3", "", DbType.String);
                sptable[17] = oDBAccessor.GetINParameter("@Rejection_Code4", "", DbType.String);
                sptable[18] = oDBAccessor.GetINParameter("@Rejection_Reason4", "", DbType.String);
                sptable[19] = oDBAccessor.GetINParameter("@Rejection_Code5", "", DbType.String);
                sptable[20] = oDBAccessor.GetINParameter("@Rejection_Reason5", "", DbType.String);
                sptable[21] = oDBAccessor.GetOUTParameter("@ErrNo", 100, DbType.String);
                sptable[22] = oDBAccessor.GetOUTParameter("@ErrMsg", 1000, DbType.String);
                bool bStatus = oDBAccessor.ExecuteStoredProc("usp_Murex_NewTrade_NACK", sptable);
                // Output conversion works as in DB_NewTrade_ACK, here from slots 22 and 21.
                // Success requires a true status and an empty message, and O_ErrNo is then set to
                // "0".
                O_ErrDesc = sptable[22].Value == DBNull.Value ? "" : Convert.ToString(sptable[22].Value);
                O_ErrNo = sptable[21].Value == DBNull.Value ? "0" : Convert.ToString(sptable[21].Value);
                if (bStatus && string.IsNullOrEmpty( O_ErrDesc) && string.IsNullOrWhiteSpace(O_ErrDesc))
                {
                    O_ErrNo = "0";
                    oLogger.LogDebugMessage("Stord proc. 'usp_Murex_NewTrade_NACK' executed successfully.");
                    return true;
                }
                else
                {
                    oLogger.LogDebugMessage("Error while executing 'usp_Murex_NewTrade_NACK' stored proc.");
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error in DB_NewTrade_NACK() function ", e);
            }
            finally
            {
                oDBAccessor = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region [ DB_DealManager_ACK_NACK ]
        public bool DB_DealManager_ACK_NACK(DealManagerBody_Acknowledgement[] objBody_Ack, ref string O_ErrNo, ref string O_ErrDesc)
        {
            IDbDataParameter[] sptable = null;
            IFINIQDBAccess oDBAccessor = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                sptable = new IDbDataParameter[16];
                sptable[0] = oDBAccessor.GetINParameter("@param1origin", objBody_Ack[0].origin, DbType.String);
                sptable[1] = oDBAccessor.GetINParameter("@param2operationType", objBody_Ack[0].operationType, DbType.String);
                sptable[2] = oDBAccessor.GetINParameter("@param3id", objBody_Ack[0].id, DbType.String);
                sptable[3] = oDBAccessor.GetINParameter("@param4timestamp", objBody_Ack[0].timestamp, DbType.String);
                sptable[4] = oDBAccessor.GetINParameter("@param5strategy", objBody_Ack[0].strategy, DbType.String);
                sptable[5] = oDBAccessor.GetINParameter("@param6status", objBody_Ack[0].status, DbType.String);
                sptable[6] = oDBAccessor.GetINParameter("@param7code", objBody_Ack[0].code, DbType.String);
                sptable[7] = oDBAccessor.GetINParameter("@param8murexNb", objBody_Ack[0].murexNb, DbType.String);
                sptable[8] = oDBAccessor.GetINParameter("@param9errorDetail", objBody_Ack[0].errorDetail, DbType.String);
                sptable[9] = oDBAccessor.GetOUTParameter("@ErrNo", 100, DbType.String);
                sptable[10] = oDBAccessor.GetOUTParameter("@ErrMsg", 1000, DbType.String);
                bool bStatus = oDBAccessor.ExecuteStoredProc("USP_DealManager_ACK_NACK", sptable);

                // A DBNull message becomes empty and counts as success when the status is true. A
                // DBNull error number becomes "0".
                O_ErrDesc = sptable[10].Value == DBNull.Value ? "" : Convert.ToString(sptable[10].Value);
                O_ErrNo = sptable[9].Value == DBNull.Value ? "0" : Convert.ToString(sptable[9].Value);
                if (bStatus && O_ErrDesc == string.Empty)
                {
                    O_ErrNo = "0";
                    oLogger.LogDebugMessage("Stord proc. 'USP_DealManager_ACK_NACK' executed successfully.");
                    return true;
                }
                else
                {
                    oLogger.LogErrorMessage("Error while executing 'USP_DealManager_ACK_NACK' stored proc.");
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error in DB_DealManager_ACK_NACK() function ", e);
            }
            finally
            {
                oDBAccessor = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region [===== DB_GetUCPTemplateID =====]
        /// <summary>
        /// Returns the trimmed Template_Id for a template code from the common database's
        /// Template_Master, or an empty string when no row matches. When several rows match, the
        /// first row's id is used. The accessor opens the DCD database, but the table is reached
        /// through the CommonDBName prefix.
        /// </summary>
        internal string DB_GetUCPTemplateID(string templateCode)
        {
            DataTable DTObject;
            IFINIQDBAccess oDBAccessor;
            StringBuilder sbQuery;
            String strUCPID = "";
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                sbQuery = new StringBuilder();
                strUCPID = string.Empty;
                sbQuery.AppendLine(" SELECT Template_Id ");
                sbQuery.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH (NOLOCK) ");
                sbQuery.Append(" WHERE Template_Code = '").Append(SqlText(templateCode) + "'");
                DTObject = oDBAccessor.GetDataTable(sbQuery.ToString());

                if (DTObject.Rows.Count > 0)
                {
                    // The id is returned as text, for example "17". It is not parsed into a
                    // number.
                    strUCPID = Convert.ToString(DTObject.Rows[0]["Template_Id"].ToString().Trim());
                }
                return strUCPID;
            }
            catch (Exception exc)
            {
                // As in DB_Get_Internal_Deal_No, the wrapping exception has an empty message and
                // keeps the original failure as InnerException.
                throw new Exception("", exc);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
    }
}
