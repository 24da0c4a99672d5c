/*
 * Reads and writes the rule data behind rule schedules: rule settings joined with their template
 * and note, the dated schedule rows of each rule, the audit log rows for those schedules, and
 * option-cut lookups. Each method gets a database accessor from PELRORIO_DB_FACTORY, builds its
 * SQL in the shared StringBuilder, runs it, and clears both fields in finally. The readers pass
 * values as bound parameters. The writers build literal SQL whose values go through SqlText or
 * SqlTextList. The writers run inside a transaction that commits only when the last status flag is
 * true. Any exception is rethrown as a WCF FaultException that carries only the innermost
 * exception's message.
 */
#region Imports
using System; 
using System.Data;
using System.ServiceModel;

using Pelrorio.Services.RuleSchedule.DataContract;
using PelroRio.SVCLib.Core.DB;
#endregion
namespace Pelrorio.Services.RuleSchedule.DB_DataProvider
{
    /// <summary>
    /// Data-access class for rules and their schedules; every method returns a DataTable, a flag or
    /// a string, and holds no state between calls.
    /// </summary>
    public class DP_RuleSchedule
    { 
        /// <summary>
        /// Holds the SQL text of the running call. Every method gives it a new builder on entry and
        /// sets it to null in finally, so two calls running at once on one instance would share it.
        /// </summary>
        System.Text.StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common database, fetched fresh on each call. It also carries the open
        /// transaction across the separate ExecuteSQL calls in the save methods.
        /// </summary>
        IFINIQDBAccess Con;

        /// <summary>
        /// Returns each active rule joined to its template by template ID and to its note by note
        /// master ID. When i_strRuleID is empty, the RM_Id filter is left out and every active rule
        /// that has both joins is returned.
        /// </summary>
        public DataTable DB_Get_Rule_Info(string i_strRuleID)
        {

            try
            {

                IDbDataParameter[] param = new IDbDataParameter[1];
                strSQL = new System.Text.StringBuilder();
                // The accessor is made for DBN.CommonDBName, while table names below are qualified
                // with PELRORIO_DBN.Instance().CommonDBName using the database..table form.
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                strSQL.AppendLine(" SELECT NM.Currency,");
                strSQL.AppendLine(" RM_Note_Master_ID,");
                strSQL.AppendLine(" RM.RM_Id as RM_Id ,");
                strSQL.AppendLine(" RM_Action_Class,");
                strSQL.AppendLine(" RM_Template_ID,");
                strSQL.AppendLine(" TM.Template_Name,");
                strSQL.AppendLine(" RM_Seq_No,");
                strSQL.AppendLine(" RM_Rule_Level,");
                strSQL.AppendLine(" RM_Otherwise_Text, ");
                strSQL.AppendLine(" RM_Frequency,");
                strSQL.AppendLine(" RM_Start_Date,");
                strSQL.AppendLine(" RM_End_Date,");
                strSQL.AppendLine(" RM_Pre_Days,");
                strSQL.AppendLine(" RM_Active_YN,");
                strSQL.AppendLine(" RM_Entity_Id,");
                strSQL.AppendLine(" RM_Misc1,");
                strSQL.AppendLine(" RM_Misc2,");
                strSQL.AppendLine(" RM_Misc3,");
                strSQL.AppendLine(" RM_Schedule_Date_Adjustment,");
                strSQL.AppendLine(" RM_Pre_Date_Adjustment,");
                strSQL.AppendLine(" RM_Holiday_Check_YN,");
                strSQL.AppendLine(" RM_Holiday_Ccys,");
                strSQL.AppendLine(" RM_Duplicate_Events_Per_Day_YN,");
                strSQL.AppendLine(" RM_Fwd_Next_Month_YN,");
                strSQL.AppendLine(" RM_Weekend_Holiday_Check_YN,");
                strSQL.AppendLine(" RM_Allow_Fixing_On_Holiday_YN");
                // The three tables are joined in the old comma style, so the join conditions below
                // in the WHERE clause are what link the rows. Without them the result would be a
                // cross product.
                strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM" + DB_Com_Methods.WNLC() + " , ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM " + DB_Com_Methods.WNLC() + " , ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE ");
                // The clause ends with " AND " so that the fixed RM_Active_YN condition can follow
                // in both cases. For example, "7" gives "RM.RM_Id IN (@i_strRuleID) AND
                // RM_Active_YN = 'Y' ...".
                if (!string.IsNullOrEmpty(i_strRuleID))
                {
                    // The parameter is bound as a single string, so the IN list holds exactly one
                    // value, and the database has to convert it to compare it with RM_Id.
                    strSQL.AppendLine(" RM.RM_Id IN (@i_strRuleID)");
                    strSQL.AppendLine(" AND ");
                }
                strSQL.AppendLine(" RM_Active_YN = 'Y'");
                strSQL.AppendLine(" AND RM_Template_ID = TM.TEmplate_ID");
                strSQL.AppendLine(" AND RM.RM_Note_Master_ID = NM.Note_Master_Id");
                // The parameter is added even when the filter was left out. The statement then
                // simply does not refer to it.
                param[0] = Con.GetINParameter("@i_strRuleID", i_strRuleID.ToString(), System.Data.DbType.String);

                return Con.GetDataTable(strSQL.ToString(), param);

            }
            catch (Exception oObjException)
            {
                // GetBaseException walks InnerException to the innermost exception, so the client
                // sees that message, such as the database error, rather than any wrapper text.
                throw new FaultException(oObjException.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the active schedule rows of the given rule, or of every rule when i_strRuleID is
        /// empty. The join to Rule_Master keeps only rows whose RS_RM_Id matches an existing rule.
        /// </summary>
        public DataTable DB_Get_Rule_Schedule(string i_strRuleID)
        {

            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                strSQL = new System.Text.StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine(" SELECT ");
                strSQL.AppendLine(" RS_Id,");
                strSQL.AppendLine(" RS_RM_Id,");
                strSQL.AppendLine(" RS_Schedule_PreDate,");
                strSQL.AppendLine(" RS_Schedule_Date,");
                strSQL.AppendLine(" RS_Status,");

                strSQL.AppendLine(" RS_Accrual_StartDate,");
                strSQL.AppendLine(" RS_Accrual_EndDate,");
                strSQL.AppendLine(" RS_Misc1,");
                strSQL.AppendLine(" RS_Misc2,");
                strSQL.AppendLine(" RS_Misc3,");
                strSQL.AppendLine(" RS_Exclude_YN,");
                strSQL.AppendLine(" RS_Active_YN,");
                strSQL.AppendLine(" RS_Remarks");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS " + DB_Com_Methods.WNLC() + " , ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE ");
                if (!string.IsNullOrEmpty(i_strRuleID))
                {
                    // Same pattern as the rule query: the trailing AND lets the join condition
                    // follow whether or not the rule filter was written.
                    strSQL.AppendLine(" RS.RS_RM_Id IN(@i_strRuleID)");
                    strSQL.AppendLine(" AND ");
                }

                strSQL.AppendLine(" RS.RS_RM_Id = RM.RM_Id");
                strSQL.AppendLine(" AND RS.RS_Active_YN = 'Y' ");
                // Sorting by the converted value gives date order rather than text order when
                // RS_Schedule_Date is stored as text. For example, "01 Feb 2020" then comes after
                // "15 Jan 2020".
                strSQL.AppendLine(" ORDER BY Convert(smalldatetime, RS_Schedule_Date)");
                param[0] = Con.GetINParameter("@i_strRuleID", i_strRuleID.ToString(), System.Data.DbType.String);

                return Con.GetDataTable(strSQL.ToString(), param);

            }
            catch (Exception oObjException)
            {
                throw new FaultException(oObjException.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns a one-row table whose RS_Schedule_date is the latest schedule date the given
        /// rule has with status 'P'. The aggregate gives a single row even when no rows match, and
        /// the value is then NULL.
        /// </summary>
        public DataTable DB_Get_LastProcess_Shedule_Date(int i_strRuleID)
        {
            try
            {

                IDbDataParameter[] param = new IDbDataParameter[1];

                strSQL = new System.Text.StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Style 106 is the "dd mon yyyy" format, so text such as "05 Mar 2021" converts
                // before MAX compares it. MAX then compares dates, not strings.
                strSQL.AppendLine(" SELECT max(convert(smalldatetime,RS_Schedule_date,106)) as RS_Schedule_date");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where RS_RM_ID = @i_strRuleID");
                // UPPER lets both 'p' and 'P' count as the P status.
                strSQL.AppendLine(" and upper(RS_Status) = 'P'");

                // The int rule ID is sent as a string parameter and compared with RS_RM_ID by the
                // database.
                param[0] = Con.GetINParameter("@i_strRuleID", i_strRuleID.ToString(), System.Data.DbType.String);

                return Con.GetDataTable(strSQL.ToString(), param);
            }
            catch (Exception oObjException)
            {
                throw new FaultException(oObjException.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// To get Rule Master ID
        /// </summary>
        /// <param name="i_note_MAster_ID"></param>
        /// <param name="I_StrFrequency"></param>
        /// <returns></returns>
        public DataTable DB_Get_RuleMasterID_List(string i_note_MAster_ID, string I_StrFrequency)
        {
            try
            {

                IDbDataParameter[] param = new IDbDataParameter[2];
                strSQL = new System.Text.StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" select RM_ID ");
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where RM_note_Master_ID = @i_note_MAster_ID");
                strSQL.AppendLine(" AND RM_Frequency = @I_StrFrequency");
                // The frequency is trimmed, so " M " matches RM_Frequency "M". A null note ID is
                // sent as an empty string instead.
                param[0] = Con.GetINParameter("@I_StrFrequency", I_StrFrequency.Trim().ToString(), System.Data.DbType.String);
                param[1] = Con.GetINParameter("@i_note_MAster_ID", i_note_MAster_ID ?? "", System.Data.DbType.String);

                return Con.GetDataTable(strSQL.ToString(), param);

            }
            catch (Exception oObjException)
            {
                throw new FaultException(oObjException.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Applies one set of schedule settings to every rule in the comma-separated RS_RM_ID list.
        /// It then replaces each rule's schedule rows that are not yet processed with
        /// objSchedule_Details, all in one transaction. It returns true only if it commits.
        /// </summary>
        public bool DB_Save_Rule_Schedule(DC_Rule_Schedule_Matrix i_arr_Rule_Schedule, DC_Schedule_Details[] objSchedule_Details)
        {
            bool blnIdentity = false;
            bool blnflag = false;
            // Holds the result of the per-date lookup that decides whether an insert goes ahead.
            DataTable blnexists = new DataTable();

            try
            {
                strSQL = new System.Text.StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // For example, "12,15" gives ["12","15"]. Each element is one rule whose
                // Rule_Master row is updated and whose schedule rows are rebuilt.
                string[] RS_RM_IDarr = i_arr_Rule_Schedule.RS_RM_ID.Split(',');
                // Every statement up to CommitTransaction runs inside this transaction. On a
                // failed statement, RollBackTransaction undoes the whole save.
                Con.BeginTransaction(OnErrorAction.RollBack);
                //Update the Master Rule master table
                for (int i = 0; i <= RS_RM_IDarr.Length - 1; i++)
                {
                    strSQL = new System.Text.StringBuilder();
                    // blnflag is reset for each rule, so after the loop it holds the outcome of
                    // the last UPDATE only.
                    blnflag = false;
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + DB_Com_Methods.WRLC() + " SET ");
                    // Every value goes through SqlText, which doubles single quotes so the literal
                    // stays inside its quotes.
                    strSQL.AppendLine(" RM_Schedule_Date_Adjustment = '" + SqlText(i_arr_Rule_Schedule.RM_SCHEDULE_DATE_ADJUSTMENT) + "',");
                    strSQL.AppendLine(" RM_Pre_Date_Adjustment = '" + SqlText(i_arr_Rule_Schedule.RM_PRE_DATE_ADJUSTMENT) + "',");
                    strSQL.AppendLine(" RM_Holiday_Check_YN = '" + SqlText(i_arr_Rule_Schedule.RM_HOLIDAY_CHECK_YN) + "',");
                    strSQL.AppendLine(" RM_Holiday_Ccys = '" + SqlText(i_arr_Rule_Schedule.RM_HOLIDAY_CCYS) + "',");
                    strSQL.AppendLine(" RM_Duplicate_Events_Per_Day_YN = '" + SqlText(i_arr_Rule_Schedule.RM_DUPLICATE_EVENTS_PER_DAY_YN) + "',");
                    strSQL.AppendLine(" RM_Fwd_Next_Month_YN = '" + SqlText(i_arr_Rule_Schedule.RM_FWD_NEXT_MONTH_YN) + "', ");
                    strSQL.AppendLine(" RM_Weekend_Holiday_Check_YN = '" + SqlText(i_arr_Rule_Schedule.RM_WEEKEND_HOLIDAY_CHECK_YN) + "',");
                    strSQL.AppendLine(" RM_Allow_Fixing_On_Holiday_YN = '" + SqlText(i_arr_Rule_Schedule.RM_ALLOW_FIXING_ON_HOLIDAY_YN) + "'");
                    strSQL.AppendLine(" WHERE RM_ID = '" + SqlText(RS_RM_IDarr[i]) + "'");
                    if (Con.ExecuteSQL(strSQL.ToString()))
                        blnflag = true;
                    else
                    {
                        Con.RollBackTransaction(true);
                        blnflag = false;
                    }
                }
                // Checked once before the inserts. If RS_Id is an identity column, the database
                // assigns it and the column is left out of the INSERT. If not, GetNextValue
                // supplies it.
                blnIdentity = Con.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule", "RS_Id");
                //delete Trasaction table

                strSQL = new System.Text.StringBuilder();
                // Removes the rule's schedule rows whose status is not 'p'. Processed rows are
                // kept, and the new details are then inserted around them.
                strSQL.AppendLine(" Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WRLC());
                // SqlTextList turns ["12"," 15"] into '12','15', so a space after a comma does not
                // affect the match.
                strSQL.AppendLine(" WHERE RS_RM_ID IN (" + SqlTextList(RS_RM_IDarr) + ")");
                strSQL.AppendLine("  And RS_Status <> 'p'");
                if (Con.ExecuteSQL(strSQL.ToString()))
                    blnflag = true;
                else
                {
                    Con.RollBackTransaction(true);
                    blnflag = false;
                }

                //Insert the Master Rule Schedule table
                if (blnflag)
                {
                    int cnt = 0;
                    if (objSchedule_Details != null)
                    {
                        // The outer loop runs over dates and the inner loop over rule IDs. For
                        // example, 3 details and 2 rules give up to 6 inserts.
                        for (cnt = 0; cnt <= objSchedule_Details.Length - 1; cnt++)
                        {
                            for (int i = 0; i <= RS_RM_IDarr.Length - 1; i++)
                            {
                                strSQL = new System.Text.StringBuilder();
                                // The check looks for a processed 'P' row on this schedule date
                                // for any of the listed rules, not only for rule i. A processed
                                // row for one rule on that date therefore skips the insert for all
                                // of them.
                                strSQL.AppendLine(" select *  From " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WNLC());
                                strSQL.AppendLine(" WHERE RS_RM_ID IN (" + SqlTextList(RS_RM_IDarr) + ")");
                                // SCHEDULE_DATE is written through ToString, so the comparison
                                // depends on the database reading that text as the stored date.
                                strSQL.AppendLine("  And RS_Status ='P'AND RS_Schedule_Date = '" + SqlText(objSchedule_Details[cnt].SCHEDULE_DATE.ToString()) + "'");

                                blnexists = Con.GetDataTable(strSQL.ToString());
                                // A null result table also skips the insert. blnflag then keeps
                                // the value from the previous step.
                                if (blnexists != null && blnexists.Rows.Count == 0)
                                {
                                    strSQL = new System.Text.StringBuilder();
                                    strSQL.AppendLine(" INSERT INTO ");
                                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WRLC());
                                    strSQL.AppendLine(" (");
                                    if (!blnIdentity)
                                    {
                                        strSQL.AppendLine(" RS_Id, ");
                                    }
                                    strSQL.AppendLine(" RS_RM_Id,");
                                    strSQL.AppendLine(" RS_Schedule_PreDate,");
                                    strSQL.AppendLine(" RS_Schedule_Date,");
                                    strSQL.AppendLine(" RS_Status, ");
                                    strSQL.AppendLine(" RS_Exclude_YN,");
                                    strSQL.AppendLine(" RS_Active_YN,");
                                    strSQL.AppendLine(" RS_Remarks,");
                                    strSQL.AppendLine(" RS_Misc1,");
                                    strSQL.AppendLine(" RS_Misc2,");
                                    strSQL.AppendLine(" RS_Misc3,");
                                    strSQL.AppendLine(" RS_Accrual_StartDate,");
                                    strSQL.AppendLine(" RS_Accrual_EndDate)");
                                    strSQL.AppendLine(" VALUES (");
                                    if (!blnIdentity)
                                    {
                                        // Only used when RS_Id is not an identity. GetNextValue
                                        // reads the next value through the same accessor, so
                                        // inside this transaction it sees the rows already
                                        // inserted.
                                        strSQL.AppendLine(" '" + DB_Com_Methods.GetNextValue(Con, "Rule_Schedule", "RS_Id").ToString() + "',");
                                    }
                                    strSQL.AppendLine(" '" + SqlText(RS_RM_IDarr[i]) + "',");
                                    strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].PRE_DATE.ToString()) + "',");
                                    strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].SCHEDULE_DATE.ToString()) + "',");
                                    strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].RS_STATUS) + "',");
                                    strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].EXCLUDE_FLAG) + "',");
                                    strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].ACTIVE_YN) + "',");
                                    strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].REMARKS) + "',");
                                    strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].RS_MISC1) + "',");
                                    strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].RS_MISC2) + "',");
                                    strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].RS_MISC3) + "',");

                                    // An empty accrual date is stored as SQL NULL rather than as
                                    // an empty string, which a date column may not accept.
                                    if (objSchedule_Details[cnt].RS_ACCRUAL_STARTDATE == "")
                                    { strSQL.AppendLine(" null ,"); }
                                    else
                                    { strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].RS_ACCRUAL_STARTDATE) + "',"); }

                                    if (objSchedule_Details[cnt].RS_ACCRUAL_ENDDATE == "")
                                    { strSQL.AppendLine(" null "); }
                                    else
                                    { strSQL.AppendLine(" '" + SqlText(objSchedule_Details[cnt].RS_ACCRUAL_ENDDATE) + "'"); }

                                    strSQL.AppendLine(")");
                                    // A failed insert only sets blnflag to false and the loops
                                    // carry on. The missing commit below then leaves the
                                    // transaction uncommitted.
                                    if (Con.ExecuteSQL(strSQL.ToString()))
                                        blnflag = true;
                                    else
                                    { blnflag = false; }
                                }

                            }
                        }
                    }
                    else
                    {
                        // A null detail array makes the method return false without committing,
                        // even though the Rule_Master updates and the delete already ran.
                        blnflag = false;
                    }

                }

                if (blnflag)
                {
                    // Commits only when the last recorded step succeeded. The second argument is
                    // passed through to the accessor as in the other commits.
                    Con.CommitTransaction(OnErrorAction.RollBack, true);
                }
                return blnflag;

            }
            catch (Exception oObjException)
            {
                throw new FaultException(oObjException.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;

            }

        }
        /// <summary>
        /// Used by the import path. It applies the same Rule_Master settings update as
        /// DB_Save_Rule_Schedule and then updates existing Rule_Schedule rows in place instead of
        /// deleting and inserting them. Everything runs in one transaction that commits only on
        /// success.
        /// </summary>
        public bool DB_Import_Save_Rule_Schedule(DC_Rule_Schedule_Matrix i_arr_Rule_Schedule, DC_Schedule_Details[] objSchedule_Details)
        {

            bool blnflag = false;

            try
            {
                strSQL = new System.Text.StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string[] RS_RM_IDarr = i_arr_Rule_Schedule.RS_RM_ID.Split(',');
                Con.BeginTransaction(OnErrorAction.RollBack);
                //Update the Master Rule master table
                for (int i = 0; i <= RS_RM_IDarr.Length - 1; i++)
                {
                    strSQL = new System.Text.StringBuilder();
                    blnflag = false;
                    // Same per-rule Rule_Master update as in DB_Save_Rule_Schedule. blnflag ends
                    // up holding the result of the last rule only.
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master" + DB_Com_Methods.WRLC() + " SET ");
                    strSQL.AppendLine(" RM_Schedule_Date_Adjustment = '" + SqlText(i_arr_Rule_Schedule.RM_SCHEDULE_DATE_ADJUSTMENT) + "',");
                    strSQL.AppendLine(" RM_Pre_Date_Adjustment = '" + SqlText(i_arr_Rule_Schedule.RM_PRE_DATE_ADJUSTMENT) + "',");
                    strSQL.AppendLine(" RM_Holiday_Check_YN = '" + SqlText(i_arr_Rule_Schedule.RM_HOLIDAY_CHECK_YN) + "',");
                    strSQL.AppendLine(" RM_Holiday_Ccys = '" + SqlText(i_arr_Rule_Schedule.RM_HOLIDAY_CCYS) + "',");
                    strSQL.AppendLine(" RM_Duplicate_Events_Per_Day_YN = '" + SqlText(i_arr_Rule_Schedule.RM_DUPLICATE_EVENTS_PER_DAY_YN) + "',");
                    strSQL.AppendLine(" RM_Fwd_Next_Month_YN = '" + SqlText(i_arr_Rule_Schedule.RM_FWD_NEXT_MONTH_YN) + "', ");
                    strSQL.AppendLine(" RM_Weekend_Holiday_Check_YN = '" + SqlText(i_arr_Rule_Schedule.RM_WEEKEND_HOLIDAY_CHECK_YN) + "',");
                    strSQL.AppendLine(" RM_Allow_Fixing_On_Holiday_YN = '" + SqlText(i_arr_Rule_Schedule.RM_ALLOW_FIXING_ON_HOLIDAY_YN) + "'");
                    strSQL.AppendLine(" WHERE RM_ID = '" + SqlText(RS_RM_IDarr[i]) + "'");
                    if (Con.ExecuteSQL(strSQL.ToString()))
                        blnflag = true;
                    else
                    {
                        Con.RollBackTransaction(true);
                        blnflag = false;
                    }
                }
                //Update the Master Rule Schedule table
                if (blnflag)
                {
                    int cnt = 0;
                    if (objSchedule_Details != null)
                    {
                        for (cnt = 0; cnt <= objSchedule_Details.Length - 1; cnt++)
                        {
                            for (int i = 0; i <= RS_RM_IDarr.Length - 1; i++)
                            {
                                // The statement text does not use i, so the same update for detail
                                // cnt is written once for each rule ID in the list.
                                strSQL = new System.Text.StringBuilder();
                                strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule" + DB_Com_Methods.WRLC() + " SET ");
                                strSQL.AppendLine("RS_Schedule_PreDate='" + SqlText(objSchedule_Details[cnt].PRE_DATE.ToString()) + "',");
                                strSQL.AppendLine("RS_Schedule_Date='" + SqlText(objSchedule_Details[cnt].SCHEDULE_DATE.ToString()) + "',");
                                // Style 103 reads the accrual text as dd/mm/yyyy, so "05/03/2021"
                                // becomes 5 March 2021.
                                strSQL.AppendLine("RS_Accrual_StartDate=CONVERT(datetime,'" + SqlText(objSchedule_Details[cnt].RS_ACCRUAL_STARTDATE) + "',103),");
                                strSQL.AppendLine("RS_Accrual_EndDate=CONVERT(datetime,'" + SqlText(objSchedule_Details[cnt].RS_ACCRUAL_ENDDATE) + "',103)");
                                // Rows are matched by RS_Id, and the value is taken from the
                                // detail's RS_RM_ID field.
                                strSQL.AppendLine(" WHERE RS_Id = '" + SqlText(objSchedule_Details[cnt].RS_RM_ID) + "'");
                                if (Con.ExecuteSQL(strSQL.ToString()))
                                    blnflag = true;
                                else
                                {
                                    Con.RollBackTransaction(true);
                                    blnflag = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no details, the Rule_Master updates are rolled back and the method
                        // returns false.
                        blnflag = false;
                        Con.RollBackTransaction(true);
                    }
                }
                if (blnflag)
                {
                    Con.CommitTransaction(OnErrorAction.RollBack, true);
                }
                return blnflag;
            }
            catch (Exception oObjException)
            {
                // Unlike the other methods, an exception here rolls back before it is turned into
                // a FaultException, so partial updates are discarded.
                Con.RollBackTransaction(true);
                throw new FaultException(oObjException.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }


        }
        /// <summary>
        /// Writes one Rule_Schedule_Log row per element of I_RuleSchedule when I_IUDType is "I" and
        /// the log table exists, in one transaction. It returns true only if the last insert
        /// succeeded and the batch committed.
        /// </summary>
        public bool DB_Get_CDB_Insert_Rule_Schedule_AuditTrailCy_Share(string I_IUDType, DC_I_RuleSchedule[] I_RuleSchedule)
        {
            string audittrailid = null;
            string strDealId = null;
            bool blnflag = false;
            bool blnexists = false;
            string UserAction = null;
            try
            {
                strSQL = new System.Text.StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // These fixed values fill the RSL_AuditIp and RSL_Old_New_Flag columns of every
                // log row. audittrailid below fills RSL_SequenceId.
                strDealId = "";
                UserAction = "N";
                // When the log table is missing, no transaction is opened and the method returns
                // false.
                if (Con.IsTableExists("Rule_Schedule_Log"))
                {
                    blnexists = true;
                }
                else
                {
                    blnexists = false;
                }
                if (blnexists)
                {

                    Con.BeginTransaction(OnErrorAction.RollBack);
                    // The first test trims the type but the nested test does not, so only an exact
                    // "I" reaches the insert loop.
                    if (I_IUDType.Trim() == "I")
                    {
                        audittrailid = "1";

                        // blnflag is still false here, so this condition always holds.
                        if (!blnflag)
                        {
                            if (I_IUDType == "I")
                            {
                                // An empty array runs no inserts, leaves blnflag false, commits
                                // nothing and returns false.
                                for (int i = 0; i <= I_RuleSchedule.Length - 1; i++)
                                {
                                    strSQL = new System.Text.StringBuilder();
                                    strSQL.AppendLine(" INSERT INTO ");
                                    // Unlike the other statements, this table name has no database
                                    // prefix, so it resolves in the accessor's current database.
                                    strSQL.AppendLine(" Rule_Schedule_Log " + DB_Com_Methods.WRLC());
                                    strSQL.AppendLine(" (");
                                    strSQL.AppendLine(" RSL_AuditId,");
                                    strSQL.AppendLine(" RSL_RS_Id,");
                                    strSQL.AppendLine(" RSL_RS_RM_Id,");
                                    strSQL.AppendLine(" RSL_RS_Schedule_PreDate,");
                                    strSQL.AppendLine(" RSL_RS_Schedule_Date,");
                                    strSQL.AppendLine(" RSL_RS_Status,");
                                    strSQL.AppendLine(" RSL_RS_Misc1,");
                                    strSQL.AppendLine(" RSL_RS_Misc2,");
                                    strSQL.AppendLine(" RSL_RS_Misc3,");
                                    strSQL.AppendLine(" RSL_Exclude_YN,");
                                    strSQL.AppendLine(" RSL_Active_YN,");
                                    strSQL.AppendLine(" RSL_REMARKS,");
                                    strSQL.AppendLine(" RSL_IUDType,");
                                    strSQL.AppendLine(" RSL_AuditActionAt,");
                                    strSQL.AppendLine(" RSL_AuditActionBy,");
                                    strSQL.AppendLine(" RSL_AuditMisc1,");
                                    strSQL.AppendLine(" RSL_AuditMisc2,");
                                    strSQL.AppendLine(" RSL_AuditMisc3,");
                                    strSQL.AppendLine(" RSL_AuditMisc4,");
                                    strSQL.AppendLine(" RSL_AuditMisc5,");
                                    strSQL.AppendLine(" RSL_AuditIp,");
                                    strSQL.AppendLine(" RSL_Old_New_Flag,");
                                    strSQL.AppendLine(" RSL_SequenceId,");
                                    strSQL.AppendLine(" RSL_RS_Accrual_StartDate,");
                                    strSQL.AppendLine(" RSL_RS_Accrual_EndDate");
                                    strSQL.AppendLine(" )");
                                    strSQL.AppendLine(" VALUES ");
                                    strSQL.AppendLine(" (");
                                    // Both RSL_AuditId and RSL_RS_Id take a value from
                                    // GetNextValue on RSL_AuditId. Both calls run before the row
                                    // is inserted.
                                    strSQL.AppendLine("'" + DB_Com_Methods.GetNextValue(Con, "Rule_Schedule_Log", "RSL_AuditId").ToString() + "',");
                                    strSQL.AppendLine("'" + DB_Com_Methods.GetNextValue(Con, "Rule_Schedule_Log", "RSL_AuditId").ToString() + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_RS_RM_ID) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_RS_SCHEDULE_PREDATE) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_RS_SCHEDULE_DATE) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_RS_STATUS) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_RS_MISC1) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_RS_MISC2) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_RS_MISC3) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_EXCLUDE_YN) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_ACTIVE_YN) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_REMARKS) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_IUDType) + "',");
                                    // The audit timestamp and user come from each element, not
                                    // from the server clock.
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].Global_Server_Date) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].UserID) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_AUDITMISC1) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_AUDITMISC2) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_AUDITMISC3) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_AUDITMISC4) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RSL_AUDITMISC5) + "',");
                                    strSQL.AppendLine("'" + SqlText(strDealId) + "',");
                                    strSQL.AppendLine("'" + SqlText(UserAction) + "',");
                                    strSQL.AppendLine("'" + SqlText(audittrailid) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RS_ACCRUAL_STARTDATE) + "',");
                                    strSQL.AppendLine("'" + SqlText(I_RuleSchedule[i].RS_ACCRUAL_ENDDATE) + "')");
                                    if (Con.ExecuteSQL(strSQL.ToString()))
                                        blnflag = true;
                                    else
                                    {
                                        Con.RollBackTransaction(true);
                                        blnflag = false;
                                    }
                                }
                                // Commits after the whole batch when the last insert succeeded. An
                                // earlier failure has already rolled back the transaction.
                                if (blnflag)
                                {
                                    Con.CommitTransaction(OnErrorAction.RollBack, true);
                                    blnflag = true;
                                }
                                else
                                { blnflag = false; }

                            }
                        }
                    }
                }
                else
                { blnflag = false; }
                return blnflag;
            }
            catch (Exception oObjException)
            {
                throw new FaultException(oObjException.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                Con = null;
            }
        }
        /// <summary>
        /// Returns the option cut for the given event type, upper-cased, taking the first value in
        /// descending order from the active rows, or "" when none match. For example, "NY" and "TK"
        /// give "TK".
        /// </summary>
        public string DB_Read_All_OptionCutLoc(string I_EventType)
        {
            DataTable THistRateMaster = new DataTable();
            string optioncutloc = "";
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                strSQL = new System.Text.StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The table name is unqualified here, and both sides of the event-type comparison
                // are upper-cased, so "fixing" matches "FIXING".
                strSQL.Append("SELECT DISTINCT UPPER(Option_Cut) AS Option_Cut " + DB_Com_Methods.WNLC() + " FROM Option_Cut WHERE UPPER(Event_Type) = @I_EventType");
                strSQL.Append(" AND Active_YN_Flag='Y' ORDER BY Option_Cut DESC");
                param[0] = Con.GetINParameter("@I_EventType", I_EventType.ToUpper(), System.Data.DbType.String);
                THistRateMaster = Con.GetDataTable(strSQL.ToString(), param);
                if (THistRateMaster.Rows.Count > 0)
                {
                    optioncutloc = THistRateMaster.Rows[0]["Option_Cut"].ToString();
                    return optioncutloc;
                }
                else
                {
                    optioncutloc = "";
                    return optioncutloc;
                }
            }
            catch (Exception oObjException)
            {
                throw new FaultException(oObjException.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Returns one row holding the earliest RS_Schedule_Date and the latest RS_Schedule_PreDate
        /// of the given rule. Both values are NULL when the rule has no schedule rows.
        /// </summary>
        public DataTable DB_Get_Start_End_DATE(string i_strRuleID)
        {

            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                strSQL = new System.Text.StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The two aggregates are computed independently, so the two dates may come from
                // different schedule rows.
                strSQL.AppendLine("  select  min(RS_Schedule_Date ) as RS_Schedule_Date ,max( RS_Schedule_PreDate ) as RS_Schedule_PreDate  ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where rs_Rm_id = @i_strRuleID");
                strSQL.AppendLine("order by 1 desc ");
                // A null rule ID is sent as an empty string, which gives the single all-NULL row.
                param[0] = Con.GetINParameter("@i_strRuleID", i_strRuleID ?? "", System.Data.DbType.String);

                return Con.GetDataTable(strSQL.ToString(), param);

            }
            catch (Exception oObjException)
            {
                throw new FaultException(oObjException.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Turns any value into text for a quoted SQL literal by doubling single quotes, so "it's"
        /// becomes "it''s". Convert.ToString turns a null object into an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Builds the body of an IN list from the IDs: each one is trimmed, escaped with SqlText
        /// and quoted, then joined with commas. For example, ["12"," 15"] gives "'12','15'".
        /// </summary>
        private static string SqlTextList(string[] values)
        {
            string[] quoted = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                quoted[i] = "'" + SqlText(values[i].Trim()) + "'";
            }
            return string.Join(",", quoted);
        }
    }
}
