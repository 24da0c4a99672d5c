/*
 * Data-access methods for workflow button actions, mutation and rule schedules, product creation
 * and several lookup screens, all against the PELRORIO database. Most methods get an accessor from
 * the factory, store it in the instance field oConn, build SQL text in the SQLData field or a
 * parameter array, run one or more queries or stored procedures, and return a DataTable or a
 * success flag. In finally they set oConn and SQLData back to null, so neither holds a value
 * between calls. Exceptions are rethrown to the caller. Only DB_WFLButtonSPAction opens an
 * explicit transaction, and only DB_ProductCreation retries after a deadlock.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.Services.UCPCTLREST.Common;
using PelroRio.Services.UCPCTLREST.Service;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com.Core_Xml;
using System.Data;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com.Core_Log;
using PelroRio.NDLib.Core.Com.Core_Com;
using PelroRio.SVCLib.Core.Template;
using System.Text.RegularExpressions;
using System.Management;
using System.Web.Script.Serialization;
using PelroRio.DataContracts.UCPCTLREST;

namespace PelroRio.Services.UCPCTLREST
{
    partial class DB_UCPCTL
    {
        /// <summary>
        /// Gets SP Details
        /// </summary>
        /// <param name="iPushTokenRequest"></param>
        /// <returns></returns>
        internal PushTokenResponse DB_WFLButtonSPAction(PushTokenRequest iPushTokenRequest)
        {
            PushTokenResponse pPushTokenResponse;
            // The transaction is held in a local accessor, as DB_pushToken overwrites and clears
            // the shared oConn field.
            IFINIQDBAccess oTranConn = null;
            try
            {
                //create DB accessor
                oTranConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
                oTranConn.BeginTransaction(OnErrorAction.ThrowException);

                // The token push runs first; a null response rolls back and returns null without
                // running the action procedure.
                pPushTokenResponse = DB_pushToken(iPushTokenRequest);
                if (pPushTokenResponse != null)
                {
                    // The stored procedure named in the request runs on oTranConn, inside the
                    // transaction begun above, and is committed only if it reports success;
                    // otherwise the caller gets null after a rollback.
                    if (ValidateActions(iPushTokenRequest.NoteMasterID, iPushTokenRequest.NoteDealId, iPushTokenRequest.SPName, oTranConn, iPushTokenRequest.UserID))
                    {
                        oTranConn.CommitTransaction(OnErrorAction.ThrowException, true);

                        return pPushTokenResponse;
                    }
                    else
                    {
                        oTranConn.RollBackTransaction(true);
                        return null;
                    }
                }
                else
                {
                    oTranConn.RollBackTransaction(true);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // oTranConn is still null here only if creating the accessor failed, and then
                // there is nothing to roll back.
                if (oTranConn != null)
                    oTranConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                // Clearing pPushTokenResponse here does not change what the caller receives,
                // because a return value is evaluated before finally runs.
                oConn = null;
                pPushTokenResponse = null;
            }
        }
        /// <summary>
        /// Runs the given stored procedure with a deal identifier and the acting login on the
        /// caller's accessor, so it joins whatever transaction that accessor has open, and returns
        /// the accessor's success flag.
        /// </summary>
        internal bool ValidateActions(long iNoteMasterId, string sNOteDealId, string strProcedureName, IFINIQDBAccess objDBAccess, string UserID)
        {
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                // A deal id takes precedence over the master id; for example, with an empty deal
                // id and master id 42, @DealId is sent as the string "42".
                if (string.IsNullOrEmpty(sNOteDealId))
                {
                    Params[0] = objDBAccess.GetINParameter("@DealId", iNoteMasterId.ToString(), DbType.String);
                }
                else
                {
                    Params[0] = objDBAccess.GetINParameter("@DealId", sNOteDealId, DbType.String);
                }
                Params[1] = objDBAccess.GetINParameter("@Action_Login", UserID, DbType.String);
                // The session option is set on the same accessor just before the procedure, so it
                // applies to the statements that follow on that accessor.
                objDBAccess.ExecuteSQL("SET ARITHABORT ON");
                // Any exception from the procedure propagates to the caller; DB_WFLButtonSPAction
                // then rolls back its transaction.
                if (objDBAccess.ExecuteStoredProc(strProcedureName, Params))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Params = null;
            }
        }
        /// <summary>
        /// Gets Custom Tab Details
        /// </summary>
        /// <param name="intTemplateId"></param>
        /// <returns></returns>
        internal DataTable DB_GetCustomTabDetails(string intTemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
            try
            {
                SQLData.AppendLine("SELECT * FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_CustomTab WITH(NOLOCK)");
                SQLData.AppendLine("WHERE ct_activeyn = 'Y'");
                // The id text is parsed to a long before being appended, so a null or non-numeric
                // id throws before any query is sent.
                SQLData.AppendLine("and  CT_Template_Id= " + long.Parse(intTemplateId));

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Looks up active counterparty-type customers whose name matches exactly and returns their
        /// id as PAN and their name as Name, newest registration first.
        /// </summary>
        internal DataTable CheckCounterpartyExists(string I_strCounterpartyName)
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
                SQLData.AppendLine(" SELECT CD.CustomerId [PAN],CD.CustomerName [Name]");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH (NOLOCK)");
                SQLData.AppendLine(" ," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM WITH (NOLOCK)");
                SQLData.AppendLine(" WHERE CD.CustomerActivationFlag = '0'");
                // The join on CustomerDetails_Misc means a customer without a row there is never
                // returned.
                SQLData.AppendLine(" AND CD.CustomerID = CDM.CDM_Customer_ID");
                // A null name is treated as empty, and single quotes are doubled so the value
                // stays inside the SQL string literal.
                SQLData.AppendLine(" AND CD.CustomerName='" + (I_strCounterpartyName ?? "").Replace("'", "''") + "'");
                // INTERBANK and COUNTERPARTY are compared after upper-casing only; the other two
                // types are also trimmed and stripped of spaces, hyphens and underscores, so for
                // example "Parent-Bank " becomes PARENTBANK and matches.
                SQLData.AppendLine(" AND (Upper(CD.customerType) IN ('INTERBANK','COUNTERPARTY')");
                SQLData.AppendLine(" OR UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ', ''), '-', ''), '_', '')) = 'PARENTBANK'");
                SQLData.AppendLine(" OR UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ', ''), '-', ''), '_', '')) = 'BANKGROUP'");
                SQLData.AppendLine(" ) ORDER BY CD.CustomerRegisterDate DESC");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Gets Group Names for filter the Interection Filetd
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        internal DataTable DB_GetIntersectionFieldMasterDetails(string  mode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine("select UCIF_Field_Name as FieldName,UCIF_Display_Name as DisplayName,UCIF_Misc1 as Type");
                // The table name is followed by whatever text DB_Com_Methods.WNLC returns.
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master " + DB_Com_Methods.WNLC());
                SQLData.AppendLine("where UCIF_Active_YN='Y'");
                // Only active fields whose Misc1 equals the mode are returned, and Misc1 comes
                // back as the Type column; a null mode is treated as empty.
                SQLData.AppendLine("AND UCIF_Misc1='" + (mode ?? "").Replace("'", "''") + "'");
                SQLData.AppendLine("Order by UCIF_Display_Name ");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Inserts Mutation Schedule
        /// </summary>
        /// <param name="iNoteMasterId"></param>
        /// <param name="dtMutation"></param>
        /// <param name="sUserName"></param>
        /// <returns></returns>
        public bool DB_InsertMutationSchedule(long iNoteMasterId, DataTable dtMutation, string sUserName)
        {
            // Sends the whole mutation DataTable to UCP_InsertMutatingSchedule in one call and
            // returns the procedure's success flag.
            IDbDataParameter[] Params = new IDbDataParameter[3];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
                Params[0] = new SqlParameter("@NoteMasterID", iNoteMasterId.ToString());
                // A DataTable given as a SqlParameter value is sent as a table-valued parameter,
                // so its columns must match the procedure's table type; the parameter name must
                // match the procedure's exactly, spelling included.
                Params[1] = new SqlParameter("@UDT_MutationScehdule", dtMutation);
                Params[2] = new SqlParameter("@CreatedBy", sUserName);

                if (oConn.ExecuteStoredProc("UCP_InsertMutatingSchedule", Params))
                {
                    return true;
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                Params = null;
            }
        }
        /// <summary>
        /// Inserts rule schedule
        /// </summary>
        /// <param name="iNoteMasterId"></param>
        /// <param name="dtRuleSchedule"></param>
        /// <param name="sUserName"></param>
        /// <returns></returns>
        public bool DB_InsertRuleSchedule(long iNoteMasterId, DataTable dtRuleSchedule, string sUserName)
        {
            // Same pattern as DB_InsertMutationSchedule, with the rule schedule table sent to
            // UCP_InsertRuleSchedule.
            IDbDataParameter[] Params = new IDbDataParameter[3];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
                Params[0] = new SqlParameter("@NoteMasterID", iNoteMasterId.ToString());
                Params[1] = new SqlParameter("@UDT_RuleScehdule", dtRuleSchedule);
                Params[2] = new SqlParameter("@CreatedBy", sUserName);

                if (oConn.ExecuteStoredProc("UCP_InsertRuleSchedule", Params))
                {
                    return true;
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                Params = null;
            }
        }
        /// <summary>
        /// Returns the distinct books of one active dealer, pairing DealerDetails and BookDetails
        /// rows by book name and sorting by that name.
        /// </summary>
        internal DataTable DB_GetBooks(int iEntityId, int iRMID,string sAllowCrossEntityLRMapping)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
            try
            {
                SQLData.AppendLine("SELECT distinct DD.BookName,BD.BookId  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD with(NOLOCK) ," + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD with(NOLOCK) ");
                SQLData.AppendLine("  WHERE  DD.BookName = BD.BookName ");
                SQLData.AppendLine(" AND  DealerID ='" + iRMID + "'");

                // The entity filter is added only when the flag is exactly "N"; any other value,
                // including null or lower-case "n", lets books from every entity through.
                if (sAllowCrossEntityLRMapping == "N")
                {
                    SQLData.AppendLine(" AND  Dealer_Entity_Id='" + iEntityId + "'");
                }
                SQLData.AppendLine("AND  DealerActivationFlag = 0 order by DD.BookName ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Creates the product with its schedules and returns the result
        /// </summary>
        /// <param name="dtUDTNoteMaster"></param>
        /// <param name="dtAppTable"></param>
        /// <param name="dtDynamicCustData"></param>
        /// <param name="dtCustGridData"></param>
        /// <param name="dtRuleSchedule"></param>
        /// <param name="dtSubscription"></param>
        /// <param name="dtMutationScehdule"></param>
        /// <param name="sEntryMode"></param>
        /// <param name="sInsertUpdate"></param>
        /// <param name="dtPackageSchedule"></param>
        /// <param name="sUCPDeadLockRetryCount"></param>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        internal DataTable DB_ProductCreation(DataTable dtUDTNoteMaster, DataTable dtAppTable, DataTable dtDynamicCustData, DataTable dtCustGridData, DataTable dtRuleSchedule,
            DataTable dtSubscription, DataTable dtMutationScehdule, string sEntryMode, string sInsertUpdate, DataTable dtPackageSchedule, string sUCPDeadLockRetryCount,string sUserID)
        {
            IDbDataParameter[] Params = new IDbDataParameter[10];
            // Convert.ToInt32 turns a null count into 0, and a non-numeric count throws before the
            // loop starts.
            int iRetry = Convert.ToInt32(sUCPDeadLockRetryCount);
            int iCount = 0;
            DataTable dtResponse = new DataTable();
            MyLog objLog = new MyLog(sUserID);
            try
            {

                // Each pass makes one attempt. Success returns at once, and an error that is not a
                // deadlock is rethrown. Only a deadlock increments iCount and lets the loop test
                // decide on another try.
                do
                {
                    objLog.writelog(LogType.Info, "Product Creation Started");
                    try
                    {
                        // Both branches end with a fresh accessor, so every retry starts on a new
                        // one rather than one left from a failed attempt.
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
                        }
                        else
                        {
                            oConn = null;
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
                        }

                        // The array is rebuilt on each pass because the finally below sets Params
                        // to null after every attempt.
                        Params = new IDbDataParameter[11];
                        Params[0] = new SqlParameter("@UDT_NoteMasterData", dtUDTNoteMaster);
                        Params[1] = new SqlParameter("@UDT_UCPAppData", dtAppTable);
                        Params[2] = new SqlParameter("@Subscription", dtSubscription);
                        Params[3] = new SqlParameter("@RuleSchedule", dtRuleSchedule);
                        Params[4] = new SqlParameter("@MutatingSchedule", dtMutationScehdule);
                        Params[5] = new SqlParameter("@NoteOrders", dtCustGridData);
                        Params[6] = new SqlParameter("@DynamicNoteDeals", dtDynamicCustData);
                        Params[7] = new SqlParameter("@PackageSchedule", dtPackageSchedule);
                        Params[8] = new SqlParameter("@EntryMode", sEntryMode);
                        Params[9] = new SqlParameter("@InsertUpdate", sInsertUpdate);
                        // The schedule-changed flag is always sent as an empty string.
                        Params[10] = new SqlParameter("@ScheduleChangedFlag", "");
                        // The result of UCP_ProductCreation is returned directly to the caller.
                        return oConn.GetDataTableFromStProc("UCP_ProductCreation", Params);

                    }
                    catch (SqlException ex)
                    {
                        objLog.writelog(LogType.Info, "SQL Exception occuerd with number " + ex.Number.ToString());
                        // 1205 is the SQL Server error number for a transaction chosen as a
                        // deadlock victim.
                        if (ex.Number == 1205)
                        {
                            iCount++;
                            objLog.writelog(LogType.Info, "DeadLock occuered retrying " + iCount.ToString() + "th times ");

                        }
                        else
                        {
                            throw ex;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors that do not arrive as a SqlException are treated as deadlocks
                        // when their text contains "deadlocked".
                        if (ex.ToString().Contains("deadlocked"))
                        {
                            objLog.writelog(LogType.Info, "DeadLock occuered retrying " + (iCount + 1).ToString() + "th times ");
                            iCount++;
                        }
                        else
                        {
                            objLog.writelog(LogType.Info, "Exception occuerd  " + ex.ToString());
                            throw ex;
                        }

                    }
                    finally
                    {
                        Params = null;
                        oConn = null;
                    }
                    // This line is reached only after a deadlock was caught, since success returns
                    // and other errors throw.
                    objLog.writelog(LogType.Info, "Product Creation Completed");
                }
                while (iCount < iRetry);
                // Reaching this line means every allowed attempt deadlocked; the outer catch logs
                // this exception and rethrows it.
                throw new Exception("Product creation failed: deadlock persisted after " + iCount.ToString() + " attempts");
            }
            catch (Exception ex)
            {
                objLog.writelog(LogType.Info, "Exception occuerd  " + ex.ToString());
                throw ex;

            }
            finally
            {
                Params = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Resolves a template code to its template id, scheme code and product id through three
        /// lookups, and returns one row whose columns are added only as each lookup succeeds.
        /// </summary>
        public DataTable DB_GetSchemeCodeFromTemplateCode(string sTemplateCode)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
            DataTable dtoutput;
            DataTable dtReturn;

            try
            {
                dtoutput = new DataTable("Output");
                SQLData.AppendLine("select Template_id from " + PELRORIO_DBN.Instance().CommonDBName + "..template_master with(nolock)");
                SQLData.AppendLine("where Template_Code='" + (sTemplateCode ?? "").Replace("'", "''") + "'");

                dtReturn = oConn.GetDataTable(SQLData.ToString());
                // An unknown template code returns a table with no columns and no rows. Only the
                // first matching row of each lookup is used.
                if (dtReturn.Rows.Count > 0)
                {
                    dtoutput.Columns.Add("Template_ID");
                    dtoutput.Rows.Add();
                    dtoutput.Rows[0]["Template_ID"] = dtReturn.Rows[0][0].ToString();

                    // The template id read above is used as the key for the Scheme_Template
                    // lookup.
                    SQLData = new StringBuilder();
                    SQLData.AppendLine("select ST_Scheme_Code,Misc2 from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template with(nolock)");
                    SQLData.AppendLine("where ST_Template_ID='" + dtoutput.Rows[0]["Template_ID"].ToString() + "'");
                    dtReturn = oConn.GetDataTable(SQLData.ToString());

                    // With no scheme row the output has only the Template_ID column. With one, for
                    // example, template 7 gives scheme S1, and Misc2 of Scheme_Codes row S1
                    // becomes Product_Id.
                    if (dtReturn.Rows.Count > 0)
                    {
                        dtoutput.Columns.Add("Scheme_code");
                        dtoutput.Rows[0]["Scheme_code"] = dtReturn.Rows[0]["ST_Scheme_Code"].ToString();

                        SQLData = new StringBuilder();
                        SQLData.AppendLine("select Misc2 from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes with(nolock)");
                        SQLData.AppendLine("where Scheme_Code='" + dtoutput.Rows[0]["Scheme_code"] + "'");
                        dtReturn = oConn.GetDataTable(SQLData.ToString());

                        dtoutput.Columns.Add("Product_Id");
                        dtoutput.Rows[0]["Product_Id"] = dtReturn.Rows[0]["Misc2"].ToString();
                    }
                }
                // Clearing dtoutput in finally only resets the local variable; the caller still
                // receives the table.
                return dtoutput;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dtoutput = null;
                SQLData = null;
                dtReturn = null;
                oConn = null;

            }
        }
        public DataTable DB_GetUDFMETDataDetails(int itemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);

            try
            {
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA with(nolock)");
                SQLData.AppendLine("where Template_Id=" + itemplateId.ToString());
                // ISNULL makes a null link count as empty, so only rows with a non-empty interface
                // link are returned.
                SQLData.AppendLine("and ISNULL(InterFace_Link,'')<>''");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;

            }
        }
        /// <summary>
        /// This function will fetch the list of Relationship Manager based on logged in user, if the same exist else will fetch all.
        /// </summary>
        /// <param name="iEntityID"></param>
        /// <param name="iCustId"></param>
        /// <param name="sUCPEnableLRCMapping"></param>
        /// <param name="sUCPAllowCrossEntityLRMapping"></param>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        internal DataTable DB_GetRMListFromLogin(int iEntityID, int iCustId, string sUCPEnableLRCMapping, string sUCPAllowCrossEntityLRMapping, string sUserID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);

            try
            {
                // A customer id of 0 means no customer was chosen; the list then comes from the
                // login mapping or from the entity's dealers, depending on the mapping flag.
                if (iCustId == 0)
                {
                    if (sUCPEnableLRCMapping == "Y")
                    {
                        SQLData.AppendLine("SELECT * FROM ( ");
                        // The blank name with id 0 is unioned in as a first choice, and sorting by
                        // name puts it at the top. UNION also removes duplicate name and id pairs.
                        SQLData.AppendLine("SELECT '' as Rel_Manager_Name, 0 as RM_ID union");
                        SQLData.AppendLine("SELECT  RGD.Rel_Manager_Name,RGD.RM_ID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM with(NOLOCK)");
                        SQLData.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD with(NOLOCK)," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM with(NOLOCK)");
                        SQLData.AppendLine("WHERE LoginID = '" + (sUserID ?? "").Replace("'", "''") + "'");
                        SQLData.AppendLine("	AND RGD.RM_Group_Key = LRM.RM_Group_Key");
                        SQLData.AppendLine("AND RGM.RM_Group_Key = RGD.RM_Group_Key");
                        SQLData.AppendLine("AND LRM.Rel_Manager_Name = RGD.Rel_Manager_Name");

                        // Only the exact value "N" restricts the mapped RMs to the given entity.
                        if (sUCPAllowCrossEntityLRMapping == "N")
                        {
                            SQLData.AppendLine("	AND RGM.RM_Entity_Id = " + iEntityID);
                        }

                        SQLData.AppendLine(") AS T ");
                        SQLData.AppendLine("ORDER BY Rel_Manager_Name ");
                    }
                    else
                    {
                        // Without login mapping, every active dealer of the entity is listed, with
                        // the dealer's name and id as the RM.
                        SQLData.AppendLine("SELECT '' as Rel_Manager_Name, 0 as RM_ID  union");
                        SQLData.AppendLine("select DealerName as Rel_Manager_Name, DealerId as RM_ID  from " + PELRORIO_DBN.Instance().DCDDBName + "..dealerdetails with(NOLOCK) where Dealer_Entity_Id=" + iEntityID);
                        SQLData.AppendLine(" and DealerActivationFlag = '0'");
                        SQLData.AppendLine("ORDER BY Rel_Manager_Name");
                    }
                }
                else
                {
                    //Fetches the RMs mapped to the customer.
                    SQLData.AppendLine("SELECT '' as Rel_Manager_Name, 0 as RM_ID,'' as bookname union");
                    // This branch also returns the book name and has no ORDER BY, so row order is
                    // whatever the database produces.
                    SQLData.AppendLine("select DD.dealername  as Rel_Manager_Name, DD.dealerid as RM_ID, DD.bookname ");
                    SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..dealerdetails DD WITH(NOLOCK)");
                    SQLData.AppendLine(" , " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCGP WITH(NOLOCK) ");
                    SQLData.AppendLine(" Where DD.DealerId = RCGP.RM_Id ");
                    // Trim is called on sUserID here, so this branch needs a non-null login,
                    // unlike the other branches.
                    SQLData.AppendLine(" AND DD.DealerName in(SELECT REL_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map WITH(NOLOCK) WHERE LoginID='" + (sUserID.Trim().Replace("'", "''")) + "')");
                    // The entity filter always applies here, whatever the cross-entity setting.
                    SQLData.AppendLine(" And DD.dealer_entity_id =  " + iEntityID + " AND RCGP.CustomerID=" + iCustId);
                    SQLData.AppendLine(" AND DD.DealerActivationFlag = 0 ");
                }
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Runs two token procedures and then one update on the same accessor, each step only if
        /// the one before reported success, and returns true only when all three succeed.
        /// </summary>
        internal bool DB_InsertToken(int iNoteMasterId, string sUserID)
        {
            IDbDataParameter[] Params = new IDbDataParameter[2];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
            SQLData = new StringBuilder();
            try
            {
                Params[0] = oConn.GetINParameter("@note_master_id", iNoteMasterId.ToString(), DbType.String);
                Params[1] = oConn.GetINParameter("@login_id", sUserID, DbType.String);
                // The session option is set on the accessor before both procedures run.
                oConn.ExecuteSQL("SET ARITHABORT ON");

                // A fresh parameter array with the same values is built for the second procedure.
                if (oConn.ExecuteStoredProc("USP_TokenInsertion_UCP_Product", Params))
                {
                    Params = new IDbDataParameter[2];
                    Params[0] = oConn.GetINParameter("@note_master_id", iNoteMasterId.ToString(), DbType.String);
                    Params[1] = oConn.GetINParameter("@login_id", sUserID, DbType.String);

                    if (oConn.ExecuteStoredProc("USP_TokenInsertion_UCP_DEALS", Params))
                    {
                        // Marks every deal of the note master as active once both token procedures
                        // have succeeded.
                        SQLData.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..note_Deals WITH(ROWLOCK)");
                        SQLData.AppendLine(" set Active_YNFlag='Y'");
                        SQLData.AppendLine(" where Note_Master_Id=" + iNoteMasterId);

                        if (oConn.ExecuteSQL(SQLData.ToString()))
                        {
                            return true;
                        }
                    }

                }
                // A false from either procedure or the update ends here. Steps that already ran
                // are not undone by this method.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Params = null;
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// This function will get the sub template details
        /// </summary>
        /// <param name="strTemplateId"></param>
        /// <returns></returns>
        internal DataTable DB_GetSubTemplate(string strTemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);

            try
            {
                SQLData.AppendLine("SELECT TOM_SubTemplate_LongName, TOM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Override_Master with(nolock)");
                // A null template id is treated as empty, and quotes are doubled. Only active
                // sub-templates of that template are returned.
                SQLData.AppendLine("where TOM_Template_ID='" + (strTemplateId ?? "").Replace("'", "''") + "'");
                SQLData.AppendLine("AND TOM_ACTIVE_YN='Y'");
                SQLData.AppendLine("ORDER BY TOM_Template_ID");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
    }
}
