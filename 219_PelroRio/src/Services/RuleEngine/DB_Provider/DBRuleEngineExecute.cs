/*
 * Writes index fixing values into product tables and runs rule-driven updates against the common
 * database. ProcessProductRules is the main loop. For each rule with an active schedule it clears
 * rule history once per call and refreshes basket and template index values whenever the schedule
 * date differs from the previous rule's. It then hands the rule to a handler chosen by
 * RM_Rule_Level and, if nothing failed, processes the schedule. The strSQL and oConn fields are
 * shared by every method and reset in finally blocks, so calls on one instance must not overlap.
 * Most statement failures are logged and do not stop processing.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.RuleEngine;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Diagnostics;


namespace PelroRio.Services.RuleEngine.DB_Provider
{
    internal partial class DBRuleEngineExecute
    {
        #region "-- Declare variables --"

        /// <summary>
        /// Shared SQL text buffer. Each method replaces it with a new builder before use and sets
        /// it to null in finally, so its content never carries from one call to the next.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Shared accessor for the common database, fetched from PELRORIO_DB_FACTORY by the
        /// deactivation and token methods. ProcessProductIndex and ProcessBasketProductIndex use
        /// the accessor passed to them instead.
        /// </summary>
        private IFINIQDBAccess oConn;

        #endregion

        #region "-- Variable Declarations Start --"

        public UdtReflection oStructReflection;
        private Logger oLogger;

        /// <summary>
        /// Only the logger is supplied here; each method gets its database accessor for itself.
        /// </summary>
        public DBRuleEngineExecute(Logger iLog)
        {
            oLogger = iLog;
        }

        #endregion

        #region "-- Process Product Index Start --"

        /// <summary>
        /// Builds a single UPDATE on the table CommonDBName.strAppUser.Template_Code and sets one
        /// column per Index entry. The table name, Template_ID and Sr_No all come from Index[0], so
        /// every entry must describe the same template row. An empty array throws at Index[0]
        /// before any SQL runs, and that exception is rethrown. If execution fails, the error and
        /// the SQL are logged and the method still returns true, so callers cannot detect it.
        /// </summary>
        internal bool ProcessProductIndex(string strAppUser, ExecuteRulesRequest Request, IndexDetails[] Index, IFINIQDBAccess oCon)
        {
            List<IDbDataParameter> iParam = null;

            try
            {
                strSQL = new StringBuilder();
                StringBuilder strUAN_Update = new StringBuilder();
                iParam = new List<IDbDataParameter>();

                ////===== UPDATING FIELDS ============//
                strSQL.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(strAppUser).Append(".").AppendLine(Index[0].Template_Code);
                strSQL.Append(" with(rowlock) SET ");

                // Each entry gets its own numbered parameter. For two entries with fields A and B
                // this produces "A = @Fixing_Value0,B = @Fixing_Value1," and the fixing values are
                // bound as strings.
                for (int i = 0; i < Index.Length; i++)
                {
                    strUAN_Update = strUAN_Update.Append(Index[i].UA_Field_Name).Append(" = @Fixing_Value").Append(i).Append(",");
                    iParam.Add(oCon.GetINParameter("@Fixing_Value" + i.ToString(), Index[i].IH_Fixing_Value.ToString(), DbType.String));
                }

                // Removes the trailing comma the loop leaves after the last assignment, giving "A
                // = @Fixing_Value0,B = @Fixing_Value1".
                strSQL.Append(strUAN_Update.ToString().Remove(strUAN_Update.ToString().Length - 1));

                ////==== Template_ID check ============////
                strSQL.AppendLine(" WHERE TEMPLATE_ID = @Template_ID ");
                strSQL.AppendLine(" AND Sr_No = @Sr_No ");

                ////==== Template_ID Value ============////
                iParam.Add(oCon.GetINParameter("@Template_ID", Index[0].UA_Template_ID.ToString(), DbType.String));
                ////==== Sr_No Value ============////
                iParam.Add(oCon.GetINParameter("@Sr_No", Index[0].Template_Sr_No.ToString(), DbType.String));

                //=============================================//
                try
                {
                    // Only execution errors are caught here; they are logged with the full SQL
                    // text and are not raised.
                    oCon.ExecuteSQL(strSQL.ToString(), iParam.ToArray());
                }
                catch (Exception ex)
                {
                    oLogger.LogInformationMessage("Ìndex processing failed for Template_Id:" + Index[0].UA_Template_ID.ToString() + "." + ex.GetBaseException().ToString());
                    oLogger.LogInformationMessage("SQL: " + strSQL.ToString());
                }

                return true;
            }
            catch (Exception)
            {
                // Reached only by errors raised while building the statement, such as an empty
                // Index array; these are rethrown unchanged.
                throw;
            }
            finally
            {
                // Clears the shared buffer so a later method cannot see this statement.
                strSQL = null;
                iParam = null;
            }
        }

        #endregion

        #region "-- Process Basket Product Index Start --"

        /// <summary>
        /// Sets column Y on every Basket_Array_Entry row of NoteMasterID to an index level from
        /// Index_Master and Index_History. Execution failures are logged and the method still
        /// returns true. ProcessProductRules therefore always goes on to basket rule processing
        /// unless building the statement throws.
        /// </summary>
        internal bool ProcessBasketProductIndex(long NoteMasterID, string I_ScheduleDate, IFINIQDBAccess oCon)
        {
            List<IDbDataParameter> iParam = null;

            try
            {
                strSQL = new StringBuilder();
                iParam = new List<IDbDataParameter>();

                strSQL.Append("Update BA");
                strSQL.Append(" SET ");
                // If the schedule date is not today, or the master has no current fixing, the
                // fixing recorded on the schedule date is used. When none was recorded, the latest
                // fixing on or before that date is used. Otherwise IM_Fixing_Current is used.
                // Example: schedule date yesterday, no fixing yesterday, fixings two and five days
                // ago: the one from two days ago is chosen.
                strSQL.AppendLine(" Y = CASE WHEN (CONVERT(DATE, getdate()) <> CONVERT(DATE, @ScheduleDate) OR IM.IM_Fixing_Current IS NULL) THEN CASE WHEN IH.IH_Fixing_Value IS NULL");
                strSQL.AppendLine("THEN (");
                strSQL.AppendLine("SELECT TOP 1 IH_Fixing_Value");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History IH WITH (NOLOCK)");
                // Correlated subquery over the same index master. Dates are compared with the time
                // of day removed, and ordering by fixing date descending makes TOP 1 the most
                // recent.
                strSQL.AppendLine("WHERE IH_IM_ID = IM.IM_ID");
                strSQL.AppendLine("AND CONVERT(DATE, IH.IH_Fixing_Date) <= CONVERT(DATE, @ScheduleDate)");
                strSQL.AppendLine("ORDER BY IH_Fixing_Date DESC");
                strSQL.AppendLine(")");
                strSQL.AppendLine("ELSE IH.IH_Fixing_Value");
                strSQL.AppendLine("END ELSE IM.IM_Fixing_Current END ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_Master IM WITH (NOLOCK) ");
                // The outer join keeps index masters that have no fixing on the schedule date.
                // Their IH_Fixing_Value is NULL, which sends the CASE above into the fallback
                // subquery.
                strSQL.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_History IH WITH (NOLOCK)");
                strSQL.AppendLine(" ON IM.IM_ID = IH.IH_IM_ID AND CONVERT(DATE,IH.IH_Fixing_Date) = CONVERT(DATE, @ScheduleDate) ");
                strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Entry BA  WITH (ROWLOCK)");
                // A basket row joins an index when its code equals B and P joined by " - ". For
                // example, B "B1" and P "P1" match the index code "B1 - P1".
                strSQL.Append(" Where IM.IM_Index_Code=  BA.B + ' - ' + BA.P");
                strSQL.Append(" AND BA.BAE_NM_ID=@NoteMasterID");

                // The schedule date is converted with Core_Date.PelroRioDate and sent as a string.
                // The SQL then converts it with CONVERT(DATE, ...).
                iParam.Add(oCon.GetINParameter("@ScheduleDate", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(I_ScheduleDate.ToString()), DbType.String));
                // The note id is sent as a string parameter, like every other value in this
                // method.
                iParam.Add(oCon.GetINParameter("@NoteMasterID", NoteMasterID.ToString(), DbType.String));

                try
                {
                    oCon.ExecuteSQL(strSQL.ToString(), iParam.ToArray());
                }
                catch (Exception ex)
                {
                    oLogger.LogInformationMessage("Ìndex processing failed for product id:" + NoteMasterID.ToString() + "." + ex.GetBaseException().ToString());
                    oLogger.LogInformationMessage("SQL: " + strSQL.ToString());
                }

                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                iParam = null;
            }
        }

        #endregion

        #region "-- Deactivate Deals For Maturity Rules Start --"

        /// <summary>
        /// Loads the Rule_Action_Class rows from common_data once. For each rule whose trimmed
        /// RM_Action_Class equals a Data_Value, it marks the note's qualifying deals deleted and
        /// then closes the related token instances. Misc1 of the matched row becomes the remark and
        /// Misc3 becomes the deletion reason. Rules with no matching class are skipped. Failures of
        /// the two updates are logged per rule, and the loop continues. Any other exception, such
        /// as from the lookup query or a null action class, makes the method return false.
        /// </summary>
        internal bool Deactivate_Deals_For_Maturity_Rules(ExecuteRulesRequest Request, RuleMaster[] RuleMaster)
        {
            List<IDbDataParameter> iParam = null;
            DataTable dtRuleActionClass = null;

            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iParam = new List<IDbDataParameter>();

                #region Rule_Action_Class
                strSQL = null;
                strSQL = new StringBuilder();
                strSQL.Append("select Data_Value,Misc1,Misc3 from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..common_data WITH(NOLOCK)");
                strSQL.Append("where Data_Type='Rule_Action_Class'");
                // Read once before the loop so that each rule is matched in memory rather than by
                // another query.
                dtRuleActionClass = oConn.GetDataTable(strSQL.ToString());

                #endregion

                foreach (RuleMaster iRuleMaster in RuleMaster)
                {
                    DataTable filteredTable = new DataTable();

                    // The count is checked first because CopyToDataTable throws when the selection
                    // has no rows. The same filter is then run a second time to make the copy.
                    if (dtRuleActionClass.Select("Data_Value='" + iRuleMaster.RM_Action_Class.Trim() + "'").Count() > 0)
                    {
                        filteredTable = dtRuleActionClass.Select("Data_Value='" + iRuleMaster.RM_Action_Class.Trim() + "'").CopyToDataTable();

                        if (filteredTable.Rows.Count > 0)
                        {
                            strSQL = null;
                            strSQL = new StringBuilder();
                            iParam = new List<IDbDataParameter>();
                            // Only deals of an active note are deleted, and only those linked
                            // through RH_Link_No to an active Rule_Output_History row for this
                            // action class with RH_Formula above zero. If several common_data rows
                            // share the Data_Value, the first one supplies the remark and reason.
                            strSQL.Append("Update ND ");
                            strSQL.Append(" SET  ");
                            strSQL.Append(" Deletion_Reason = @DeletionReason, ");
                            strSQL.Append(" Customer_Residual_Cash_AC_Remark = @DeletionRemark, ");
                            strSQL.Append(" Deleted_YN_Flag = 'Y', ");
                            strSQL.Append(" Deleted_At=getdate(), Deleted_By=@LoginID");
                            strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Deals ND WITH(ROWLOCK)");
                            strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH(NOLOCK)");
                            strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Output_History RH WITH(NOLOCK)");
                            strSQL.Append(" WHERE  NM.Active_YN_Flag = 'Y'");
                            strSQL.Append(" AND NM.Note_Master_ID = ND.Note_Master_ID ");
                            strSQL.Append(" AND ND.Note_Deal_ID = RH.RH_Link_No ");
                            strSQL.Append(" AND RH.RH_Action_Class=@ActionClass ");
                            strSQL.Append(" AND RH.RH_Active_YN = 'Y' ");
                            strSQL.Append(" AND RH.RH_Formula > 0 ");
                            strSQL.Append(" AND NM.Note_Master_ID =@Note_Master_ID");

                            iParam.Add(oConn.GetINParameter("@Note_Master_ID", iRuleMaster.Note_Master_ID.ToString(), DbType.String));
                            iParam.Add(oConn.GetINParameter("@LoginID", Request.LoginID, DbType.String));
                            // The remark is written into Customer_Residual_Cash_AC_Remark, using
                            // Misc1 from the matched common_data row.
                            iParam.Add(oConn.GetINParameter("@DeletionRemark", filteredTable.Rows[0]["Misc1"].ToString(), DbType.String));
                            iParam.Add(oConn.GetINParameter("@DeletionReason", filteredTable.Rows[0]["Misc3"].ToString(), DbType.String));
                            iParam.Add(oConn.GetINParameter("@ActionClass", filteredTable.Rows[0]["Data_Value"].ToString(), DbType.String));
                            try
                            {
                                oConn.ExecuteSQL(strSQL.ToString(), iParam.ToArray());
                            }
                            catch (Exception ex)
                            {
                                oLogger.LogInformationMessage("Rule With rule ID" + iRuleMaster.RM_ID.ToString() + " failed." + ex.GetBaseException().ToString());
                                oLogger.LogInformationMessage("SQL: " + strSQL.ToString());
                            }

                            // Update TokenInstance as closed - Starts //
                            strSQL = new StringBuilder();
                            iParam = new List<IDbDataParameter>();

                            // Sets TI_Opened_YN to 'N' on Sales Workflow and Product Workflow
                            // token instances linked to the note. This runs only after the deal
                            // update because it needs deals flagged 'Y' with the same deletion
                            // reason. If that update failed, only deals deleted earlier with this
                            // reason can qualify.
                            strSQL.AppendLine("");
                            strSQL.AppendLine(" UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance with (ROWLOCK) ");
                            strSQL.AppendLine(" SET");
                            strSQL.AppendLine(" TI_Opened_YN='N' ");
                            strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND with (NOLOCK) ");
                            strSQL.AppendLine(" Where TI_Linked_Trade_Id = @I_Note_Master_ID ");
                            strSQL.AppendLine(" and  TI_Linked_Trade_Id = ND.Note_Master_Id  and TI_Workflow_Type in ('Sales Workflow','Product Workflow') ");
                            strSQL.AppendLine(" and  ND.deletion_reason = @DeletionReason And ND.Deleted_YN_Flag = 'Y'");

                            iParam.Add(oConn.GetINParameter("@I_Note_Master_ID", iRuleMaster.Note_Master_ID.ToString(), DbType.String));
                            iParam.Add(oConn.GetINParameter("@DeletionReason", filteredTable.Rows[0]["Misc3"].ToString(), DbType.String));

                            try
                            {
                                oConn.ExecuteSQL(strSQL.ToString(), iParam.ToArray());
                            }
                            catch (Exception ex)
                            {
                                oLogger.LogInformationMessage("Rule With rule ID" + iRuleMaster.RM_ID.ToString() + " failed." + ex.GetBaseException().ToString());
                                oLogger.LogInformationMessage("SQL: " + strSQL.ToString());
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Returns false without logging, so the cause of the error is lost.
                return false;
            }
            finally
            {
                // Releases the shared accessor and buffer whether the method succeeded or not.
                oConn = null;
                strSQL = null;
                iParam = null;
            }

        }

        #endregion

        #region "-- Deactivate_Product_For_Autocall_Rules --"

        /// <summary>
        /// For each rule whose action class, after trimming and upper-casing, equals "AUTOCALL
        /// PAYMENT" (so " Autocall Payment " matches too), sets Verify_YN_Flag to 'N' on the active
        /// Note_Master row and stamps Verified_At and Verified_By. All other rules are ignored.
        /// Failures of the update are logged per rule. Any other exception returns false.
        /// </summary>
        internal bool Deactivate_Product_For_Autocall_Rules(ExecuteRulesRequest Request, RuleMaster[] RuleMaster)
        {
            List<IDbDataParameter> iParam = null;

            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iParam = new List<IDbDataParameter>();

                foreach (RuleMaster iRuleMaster in RuleMaster)
                {
                    if (iRuleMaster.RM_Action_Class.Trim().ToUpper() == "AUTOCALL PAYMENT")
                    {
                        strSQL = null;
                        strSQL = new StringBuilder();
                        iParam = new List<IDbDataParameter>();
                        strSQL.Append("Update NM ");
                        strSQL.Append(" SET Verify_YN_Flag='N', ");
                        strSQL.Append(" Verified_At=getdate(), Verified_By=@LoginID");
                        strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH(ROWLOCK)");
                        strSQL.Append(" WHERE  NM.Active_YN_Flag = 'Y'");
                        strSQL.Append(" AND NM.Note_Master_ID =@Note_Master_ID");

                        iParam.Add(oConn.GetINParameter("@Note_Master_ID", iRuleMaster.Note_Master_ID.ToString(), DbType.String));
                        iParam.Add(oConn.GetINParameter("@LoginID", Request.LoginID, DbType.String));
                        try
                        {
                            oConn.ExecuteSQL(strSQL.ToString(), iParam.ToArray());
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogInformationMessage("Rule With rule ID" + iRuleMaster.RM_ID.ToString() + " failed." + ex.GetBaseException().ToString());
                            oLogger.LogInformationMessage("SQL: " + strSQL.ToString());
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                iParam = null;
            }

        }

        #endregion

        #region "Process Rules Start"

        /// <summary>
        /// Runs every rule for the product in array order. Errors inside one rule are caught and
        /// logged, so later rules still run. The method returns true unless creating the accessor
        /// throws, in which case the exception is rethrown.
        /// </summary>
        internal bool ProcessProductRules(ExecuteRulesRequest Request, RuleMaster[] RuleMaster, RuleDetails[] IRuleDetails, string strAppUser)
        {
            RuleDetails[] Details = null;
            IndexDetails[] Index = null;

            // Once Deactivate_Rules_History returns true for some rule, it is not called again for
            // the remaining rules in this call.
            bool blnStatusOfDeactivatingAllProductRules = false;
            // Holds the schedule date string of the last rule that refreshed indexes. Consecutive
            // rules with the same date refresh only once, while a date that returns after a
            // different one refreshes again.
            string prev_rs = string.Empty;

            // A local accessor that hides the field of the same name; it is passed to every helper
            // called in the loop.
            IFINIQDBAccess oConn = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> iParam = new List<IDbDataParameter>();

                foreach (RuleMaster Rule in RuleMaster)
                {
                    // Cleared for each rule; handlers may set it, and it decides whether
                    // ProcessScheduleRules runs.
                    Rule.RM_Fail_Status = false;
                    Rule.RM_AppUser = strAppUser;

                    try
                    {
                        // A rule without an active schedule is skipped entirely, including the
                        // index refresh, so prev_rs does not change for it.
                        if (CheckActiveSchedule(Rule, oConn))
                        {
                            if (!blnStatusOfDeactivatingAllProductRules)
                            {
                                if (Deactivate_Rules_History(Request, Rule, oConn))
                                {
                                    blnStatusOfDeactivatingAllProductRules = true;
                                }
                            }

                            DBRuleEngineGetData DG = null;
                            DG = new DBRuleEngineGetData();

                            #region "-- Update Basket Indexes"

                            // The basket refresh also needs UpdateBasketIndexFromRULENG to allow
                            // it for this login. Basket rules run only after the basket index
                            // update returns true.
                            if ((prev_rs != Rule.RS_Schedule_Date.ToString()))
                            {
                                if (GlobalInternalMethods.UpdateBasketIndexFromRULENG(Request.LoginID))
                                {
                                    if (ProcessBasketProductIndex(Rule.Note_Master_ID, Rule.RS_Schedule_Date.ToString(), oConn))
                                    {
                                        ProcessBasketRules(Request, Rule, oConn);
                                    }
                                }
                            }

                            #endregion

                            #region "-- Update Regular indexes"

                            // Compared against the same old prev_rs as the basket block, because
                            // prev_rs is updated only inside this block. Updating it earlier would
                            // make the basket refresh be skipped.
                            if (prev_rs != Rule.RS_Schedule_Date.ToString())
                            {
                                // Both date arguments are the schedule date, so only index details
                                // for that single day are requested.
                                Index = DG.GetIndexDetails(Rule.Note_Master_ID, Rule.RS_Schedule_Date, Rule.RS_Schedule_Date, "", "", oConn);
                                prev_rs = Rule.RS_Schedule_Date.ToString();
                                // Index stays as it is when the date is unchanged, so the next
                                // rule reuses the previous rule's index details for the TEMPLATE
                                // flag lookup below.
                                if (Index != null && Index.Length > 0)
                                {
                                    ProcessProductIndex(strAppUser, Request, Index, oConn);
                                }
                            }

                            #endregion

                            #region "-- Rule Execution Start"

                            // IRuleDetails is the same for every rule, so when it is null Details
                            // stays null throughout. Otherwise Details holds only the entries
                            // whose RD_RM_ID equals this rule's RM_ID.
                            if (IRuleDetails != null)
                            {
                                Details = IRuleDetails.Where(x => x.RD_RM_ID.Equals(Rule.RM_ID)).ToArray();
                            }

                            // Levels are compared after trimming and upper-casing. A level
                            // matching none of the branches runs no handler but can still reach
                            // schedule processing.
                            if (Rule.RM_Rule_Level.Trim().ToUpper() == "DEAL" || Rule.RM_Rule_Level.Trim().ToUpper() == "GL")
                            {
                                ProcessDealRules(Request, Rule, Details, oConn);
                            }
                            else if (Rule.RM_Rule_Level.Trim().ToUpper() == "TEMPLATE" || Rule.RM_Rule_Level.Trim().ToUpper() == "CORPACTION")
                            {
                                // Defaults to "N", then copies IH_Old_New_Flag from the first
                                // Index entry whose UA_Field_Name exactly equals RM_Formula. For
                                // example, with RM_Formula "F2" and entries F1 and F2, F2's flag
                                // is used; if no entry matches, "N" remains.
                                Rule.RM_Old_New_Flag = "N";

                                if (Index != null)
                                {
                                    if (Index.Length > 0)
                                    {
                                        for (int j = 0; j < Index.Length; j++)
                                        {
                                            if (Index[j].UA_Field_Name == Rule.RM_Formula)
                                            {
                                                Rule.RM_Old_New_Flag = Index[j].IH_Old_New_Flag;
                                                break;
                                            }
                                            else
                                                Rule.RM_Old_New_Flag = "N";
                                        }
                                    }
                                }
                                else
                                {
                                    Rule.RM_Old_New_Flag = "N";
                                }
                                ProcessTemplateRules(Request, Rule, Details, oConn);
                            }
                            else if (Rule.RM_Rule_Level.Trim().ToUpper() == "FEES")
                            {
                                ProcessFeesRules(Request, Rule, Details, oConn);
                            }
                            else if (Rule.RM_Rule_Level.Trim().ToUpper() == "HOLDING")
                            {
                                ProcessHoldingRules(Request, Rule, Details, oConn);
                            }
                            else if (Rule.RM_Rule_Level.Trim().ToUpper() == "GROUPHOLDING")
                            {
                                ProcessGroupHoldingRules(Request, Rule, Details, oConn);
                            }
                            else if (Rule.RM_Rule_Level.Trim().ToUpper() == "PAYMENT")
                            {
                                ProcessPaymentRules(Request, Rule, Details, oConn);
                            }
                            else if (Rule.RM_Rule_Level.Trim().ToUpper() == "SP")
                            {
                                ProcessSPRules(Request, Rule, Details, oConn);
                            }
                            #endregion

                            // Schedule processing is skipped when a handler marked the rule failed
                            // or when the rule has no positive schedule id.
                            if (!Rule.RM_Fail_Status && Rule.RS_ID > 0)
                            {
                                ProcessScheduleRules(Request, Rule, Details, oConn);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // The rule is logged by note id and the loop moves on to the next rule.
                        oLogger.LogInformationMessage("Rule With Note Master ID" + Rule.Note_Master_ID.ToString() + " failed ." + ex.GetBaseException().ToString());
                    }
                }

            }

            catch (Exception)
            {
                throw;
            }

            finally
            {
                // Clears the shared field; the local accessor used by this method simply goes out
                // of scope.
                this.oConn = null;
                strSQL = null;
                Details = null;
            }
            return true;
        }
        #endregion

        #region "-- Insert Aggregated Payment and Child tokens --"
        /// <summary>
        /// Runs UCP_Insert_Aggregate_Payment_Token_EB. Only if that returns true, it then runs
        /// UCP_Insert_Payment_Child_Token_EB with the same note id and date range. It returns true
        /// only when both procedures report success. The date strings are bound as DbType.Date, so
        /// the accessor must convert them. Exceptions are rethrown, and the shared oConn field is
        /// not cleared here.
        /// </summary>
        public Boolean DB_Insert_Aggregate_Tokens(Int64 I_StrNoteMasterId, string I_strFromDate, string I_strToDate)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The note id is bound as a string and the two dates as Date values.
                IDbDataParameter[] parameters = {
                oConn.GetINParameter("@NoteMasterId",I_StrNoteMasterId.ToString(), DbType.String),
                oConn.GetINParameter("@FromDate",I_strFromDate.ToString(),DbType.Date),
                oConn.GetINParameter("@ToDate",I_strToDate.ToString(),DbType.Date),
                };

                if (oConn.ExecuteStoredProc("UCP_Insert_Aggregate_Payment_Token_EB", aParams: parameters) == true)
                {
                    // Insert Child Tokens
                    IDbDataParameter[] parameters1 = {
                    oConn.GetINParameter("@NoteMasterId",I_StrNoteMasterId.ToString(), DbType.String),
                    oConn.GetINParameter("@FromDate",I_strFromDate.ToString(),DbType.Date),
                    oConn.GetINParameter("@ToDate",I_strToDate.ToString(),DbType.Date),

                   };

                    if (oConn.ExecuteStoredProc("UCP_Insert_Payment_Child_Token_EB", aParams: parameters1) == true)
                        return true;
                    else
                        return false;
                }
                else
                    return false;

            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs only UCP_Insert_Payment_Child_Token_EB for the note and date range, and returns
        /// that procedure's result. Exceptions are rethrown, and the shared oConn field is left
        /// set.
        /// </summary>
        public Boolean DB_Insert_Payment_Tokens(Int64 I_StrNoteMasterId, string I_strFromDate, string I_strToDate)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = {
                oConn.GetINParameter("@NoteMasterId",I_StrNoteMasterId.ToString(), DbType.String),
                oConn.GetINParameter("@FromDate",I_strFromDate.ToString(),DbType.Date),
                oConn.GetINParameter("@ToDate",I_strToDate.ToString(),DbType.Date),
                };

                if (oConn.ExecuteStoredProc("UCP_Insert_Payment_Child_Token_EB", aParams: parameters) == true)
                    return true;
                else
                    return false;

            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
