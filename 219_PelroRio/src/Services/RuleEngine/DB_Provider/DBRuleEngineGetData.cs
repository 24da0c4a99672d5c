/*
 * Reads rule-engine data from the common database by building SQL text, binding parameters and
 * mapping the result rows onto data-contract arrays. Each method follows the same path: reset the
 * shared strSQL and ParamList fields (and oConn, except in GetIndexDetails), append a query whose
 * filters depend on the rule level and the optional batch, add the matching parameters, run
 * GetDataTable, and convert the table with ToList or a column projection. Every query that reads
 * Rule_Schedule keeps only active, non-excluded schedules whose date falls between FromDate and
 * ToDate, and all but the note-list query are limited to one Note_Master_Id. An empty or missing
 * result comes back as null or false rather than as an empty array. The finally blocks null the
 * shared fields, so calls on one instance must not overlap.
 */
using PelroRio.DataContracts.RuleEngine;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.RuleEngine.DB_Provider
{
    /// <summary>
    /// Defines the <see cref="DBRuleEngineGetData" />.
    /// </summary>
    internal class DBRuleEngineGetData
    {
        #region ---------------- DECLARATIONS ----------------

        /// <summary>
        /// The strSQL.
        /// </summary>
        private StringBuilder strSQL;

        /// <summary>
        /// The oConn.
        /// </summary>
        private IFINIQDBAccess oConn;

        /// <summary>
        /// The ParamList.
        /// </summary>
        private List<System.Data.IDbDataParameter> ParamList;

        #endregion ---------------- DECLARATIONS ----------------

        /// <summary>
        /// The GetTemplateRulePerScheduleDetails.
        /// </summary>
        /// <param name="NoteMasterID">The NoteMasterID<see cref="long"/>.</param>
        /// <param name="FromDate">The FromDate<see cref="DateTime?"/>.</param>
        /// <param name="ToDate">The ToDate<see cref="DateTime?"/>.</param>
        /// <param name="RuleLevel">RuleLevel</param>
        /// <param name="RuleBatch">The RuleBatch<see cref="string"/>.</param>
        /// <returns>The <see cref="ScheduleDetails[]"/>.</returns>
        internal ScheduleDetails[] GetTemplateRulePerScheduleDetails(long NoteMasterID, DateTime? FromDate, DateTime? ToDate, string RuleLevel, string RuleBatch)
        {
            // Returns one row per active schedule of an active rule of the note, with rule,
            // template and note columns, or null when nothing matches. RuleLevel must not be null,
            // because ToUpper is called on it.
            DataTable dt = null;
            try
            {
                // The three shared fields are replaced at the start of each call and cleared in
                // finally. The same instance can run its methods one after another, but never two
                // at once.
                this.strSQL = new StringBuilder();
                // A new accessor comes from the factory on each call. Table names below are
                // written as CommonDBName followed by '..', the three-part form that uses the
                // default schema.
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.ParamList = new List<IDbDataParameter>();

                strSQL.AppendLine("SELECT RM.RM_ID, RM.RM_Description, RM.RM_Seq_No, RS.RS_ID, RM.RM_Rule_level,");
                strSQL.AppendLine(" RM.RM_Frequency, TM.Template_Name,");
                // CONVERT to DATE drops the time part, so both schedule dates reach
                // ScheduleDetails as midnight values.
                strSQL.AppendLine(" CONVERT(DATE, RS.RS_Schedule_PreDate) [RS_Schedule_PreDate],");
                strSQL.AppendLine(" CONVERT(DATE, RS.RS_Schedule_Date)[RS_Schedule_Date], RS.RS_Status,");
                strSQL.AppendLine(" RM.RM_Otherwise_Text, ");
                strSQL.AppendLine(" RM.RM_Template_ID, TM.Template_Code,");
                strSQL.AppendLine(" NM.Note_Master_ID, NM.Product_Name, NM.Template_Sr_No");
                // The tables are joined in comma style, so the WHERE conditions below are what
                // actually link them. With (nolock), reads take no shared locks, so rows from
                // uncommitted transactions can appear.
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Schedule RS with (nolock), ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master RM with (nolock), ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM with (nolock), ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM with (nolock), ");
                // Tranche_Event_Master is tied in only through the action-class match below. A
                // rule whose action class has no event code drops out, and several matching codes
                // would repeat that rule's row.
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Tranche_Event_Master TEM with (nolock) ");

                strSQL.AppendLine(" Where RM.RM_Active_YN = 'Y' ");
                strSQL.AppendLine(" AND RM.RM_Note_Master_ID = NM.Note_Master_ID");
                strSQL.AppendLine(" AND RM.RM_Id = RS.RS_RM_ID");
                strSQL.AppendLine(" AND RM.RM_Note_Master_ID = NM.Note_Master_ID");
                strSQL.AppendLine(" AND NM.Template_ID = TM.Template_Id");
                // Both sides are trimmed and upper-cased, so an action class of ' fee ' matches an
                // event code 'FEE'.
                strSQL.AppendLine(" AND UPPER(LTRIM(RTRIM(RM.RM_Action_Class))) = UPPER(LTRIM(RTRIM(TEM.TEM_Code)))");
                strSQL.AppendLine(" AND RS.RS_Active_YN = 'Y' AND RS.RS_Exclude_YN = 'N'");
                strSQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");

                // Both sides are cut to DATE, so the range is inclusive of whole days: a schedule
                // stamped late in the evening of the ToDate day is still taken.
                strSQL.AppendLine(" AND CONVERT(DATE, RS.RS_Schedule_Date) BETWEEN CONVERT(DATE,@FromDate) AND CONVERT(DATE,@ToDate)");
                // Only one parameter is bound, so this IN list holds a single ID and acts as an
                // equality test. The ID is sent as a string, and SQL Server converts it for the
                // comparison.
                strSQL.AppendLine(" AND NM.Note_Master_Id IN (@NoteMasterID)");
                // The batch filter and its parameter are added under the same test, so a null or
                // empty RuleBatch leaves both out and reads rules of every batch.
                if (!string.IsNullOrEmpty(RuleBatch))
                {
                    strSQL.AppendLine(" AND RM.RM_RULE_BATCH =@RuleBatch");
                }
                //SP level rule execution might be requested as part of other rule executions. So, SP rules will be read at the other phases of the rule app execution. 
                switch (RuleLevel.ToUpper())
                {
                    // The switch matches on the upper-cased value, so 'deal' works, but with no
                    // Trim ' DEAL' matches no case. ALL, empty and any value without a case add no
                    // level filter, so rules of every level come back.
                    case "TEMPLATE":
                        strSQL.AppendLine(" AND RM.RM_RULE_LEVEL = 'TEMPLATE'");
                        break;
                    case "DEAL":
                        strSQL.AppendLine(" AND RM.RM_RULE_LEVEL = 'DEAL'");
                        break;
                    case "FEES":
                        strSQL.AppendLine(" AND RM.RM_RULE_LEVEL = 'FEES'");
                        break;
                    case "GL":
                        strSQL.AppendLine(" AND RM.RM_RULE_LEVEL = 'GL'");
                        break;
                    case "HOLDING":
                        strSQL.AppendLine(" AND RM.RM_RULE_LEVEL = 'HOLDING'");
                        break;
                    case "GROUPHOLDING":
                        strSQL.AppendLine(" AND RM.RM_RULE_LEVEL = 'GROUPHOLDING'");
                        break;
                    case "ALL":
                        break;
                    case "":
                        break;
                }
                // Sorting by RM_Seq_No, then RM_ID, then RS_ID gives a fixed order, so rules with
                // equal sequence numbers still sort the same way on every call.
                strSQL.AppendLine(" ORDER BY RM.RM_Seq_No,RM.RM_ID, RS.RS_ID");

                #region Parameters List

                // Dates are sent as strings formatted by PelroRioDate and converted back to DATE
                // in SQL. A changed string format must still be something SQL Server's CONVERT can
                // read.
                ParamList.Add(this.oConn.GetINParameter("@FromDate", NDLib.Core.Com.Core_Date.PelroRioDate(FromDate.ToString()), System.Data.DbType.String));
                ParamList.Add(this.oConn.GetINParameter("@ToDate", NDLib.Core.Com.Core_Date.PelroRioDate(ToDate.ToString()), System.Data.DbType.String));
                ParamList.Add(this.oConn.GetINParameter("@NoteMasterID", NoteMasterID.ToString(), System.Data.DbType.String));
                // This test must stay the same as the one that added @RuleBatch to the text, so
                // that the parameter is bound exactly when the query names it.
                if (!string.IsNullOrEmpty(RuleBatch))
                {
                    ParamList.Add(this.oConn.GetINParameter("@RuleBatch", RuleBatch, System.Data.DbType.String));
                }
                #endregion Parameters List

                // Only the database name and fixed strings are written into the text. Every caller
                // value travels as a named parameter in ParamList.
                dt = this.oConn.GetDataTable(this.strSQL.ToString(), this.ParamList.ToArray());
                // A null table and a table with no rows both give null, so callers must test for
                // null rather than for an empty array.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<ScheduleDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, and the finally block below still
                // runs as the exception leaves.
                throw;
            }
            finally
            {
                // No accessor or query text is kept between calls; the next method creates them
                // again.
                this.oConn = null;
                this.strSQL = null;
                this.ParamList = null;
            }
        }

        /// <summary>
        /// The GetRuleDetails.
        /// </summary>
        /// <param name="NoteMasterID">The NoteMasterID<see cref="long"/>.</param>
        /// <param name="FromDate">The FromDate<see cref="DateTime?"/>.</param>
        /// <param name="ToDate">The ToDate<see cref="DateTime?"/>.</param>
        /// <param name="RuleBatch">The RuleBatch<see cref="string"/>.</param>
        /// <param name="RuleLevel">RuleLevel</param>
        /// <returns>The <see cref="RuleDetails[]"/>.</returns>
        internal RuleDetails[] GetRuleDetails(long NoteMasterID, DateTime? FromDate, DateTime? ToDate, string RuleLevel, string RuleBatch)
        {
            // Returns the active detail rows (conditions, results, formulas) of every active rule
            // of the note that has at least one active, non-excluded schedule in the range, or
            // null when there are none.
            DataTable dt = null;
            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.ParamList = new List<IDbDataParameter>();

                // DISTINCT is needed because Rule_Schedule is joined only to filter and none of
                // its columns is selected. A rule with three schedules in the range would
                // otherwise return each of its detail rows three times.
                strSQL.AppendLine("SELECT  distinct RD_ID, RD_RM_ID, RD_Seq_No,");
                strSQL.AppendLine("RD_Condition_Text, RD_Result_Text,");
                strSQL.AppendLine("  RD_Start_Date, RD_End_Date,");
                strSQL.AppendLine(" RD_Active_YN,");
                // ISNULL turns missing misc values into empty strings, so these three columns
                // never reach RuleDetails as DBNull.
                strSQL.AppendLine(" ISNULL(RD_Misc1,'') [RD_Misc1], ISNULL(RD_Misc2,'') [RD_Misc2], ISNULL(RD_Misc3,'') [RD_Misc3]");
                strSQL.AppendLine(", RD_Payment_Type, RD_Asset, RD_Formula");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Details RD With(NOLOCK), ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Schedule RS With(NOLOCK),");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master RM With(NOLOCK), ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH(NOLOCK)");
                // Unlike the schedule query, this query joins neither Template_Master nor
                // Tranche_Event_Master, so a rule does not need a matching event code to appear
                // here.
                strSQL.AppendLine(" WHERE RD.RD_RM_ID =RM.RM_ID AND RD_Active_YN = 'Y'");
                strSQL.AppendLine(" AND RM.RM_Id = RS.RS_RM_ID");
                strSQL.AppendLine(" AND RM.RM_Note_Master_ID = NM.Note_Master_ID");
                strSQL.AppendLine(" AND RM.RM_Active_YN = 'Y'");
                strSQL.AppendLine(" AND RS.RS_Active_YN = 'Y' AND RS.RS_Exclude_YN = 'N'");
                strSQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");

                // This is the same inclusive whole-day range as the schedule query. The detail's
                // own RD_Start_Date and RD_End_Date are returned but not used as filters.
                strSQL.AppendLine(" AND CONVERT(DATE, RS.RS_Schedule_Date) BETWEEN CONVERT(DATE,@FromDate) AND CONVERT(DATE,@ToDate)");

                strSQL.AppendLine(" AND NM.Note_Master_Id IN (@NoteMasterID)");
                if (!string.IsNullOrEmpty(RuleBatch))
                {
                    strSQL.AppendLine(" AND RM.RM_RULE_BATCH =@RuleBatch");
                }

                // RuleLevel is trimmed and upper-cased, so ' sp ' selects SP, and a null RuleLevel
                // throws here. Every case except TEMPLATE applies UPPER to the column, so the
                // stored case does not matter.
                switch (RuleLevel.Trim().ToUpper())
                {
                    case "TEMPLATE":
                        strSQL.AppendLine(" AND RM.RM_RULE_LEVEL = 'TEMPLATE'");
                        break;
                    case "DEAL":
                        strSQL.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'DEAL'");
                        break;
                    case "GL":
                        strSQL.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'GL'");
                        break;
                    case "FEES":
                        strSQL.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'FEES'");
                        break;
                    case "HOLDING":
                        strSQL.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'HOLDING'");
                        break;
                    case "GROUPHOLDING":
                        strSQL.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'GROUPHOLDING'");
                        break;
                    case "PAYMENT":
                        strSQL.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'PAYMENT'");
                        break;
                    case "SP":
                        strSQL.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'SP'");
                        break;
                    // ALL, empty and any other value fall here and allow the eight listed levels.
                    // Rules of any other level, such as CORPACTION, are never returned by this
                    // method.
                    default:
                        strSQL.AppendLine(" AND UPPER(RM.RM_Rule_Level) IN ('DEAL','TEMPLATE', 'GL', 'FEES','HOLDING','GROUPHOLDING','PAYMENT','SP') ");
                        break;
                }

                // Sorting by rule ID and then detail sequence keeps all details of one rule
                // together, in RD_Seq_No order.
                strSQL.AppendLine(" Order By RD_RM_ID Asc, RD_Seq_No Asc ");

                #region Parameters List
                ParamList.Add(this.oConn.GetINParameter("@FromDate", NDLib.Core.Com.Core_Date.PelroRioDate(FromDate.ToString()), System.Data.DbType.String));
                ParamList.Add(this.oConn.GetINParameter("@ToDate", NDLib.Core.Com.Core_Date.PelroRioDate(ToDate.ToString()), System.Data.DbType.String));
                ParamList.Add(this.oConn.GetINParameter("@NoteMasterID", NoteMasterID.ToString(), System.Data.DbType.String));
                if (!string.IsNullOrEmpty(RuleBatch))
                {
                    ParamList.Add(this.oConn.GetINParameter("@RuleBatch", RuleBatch, System.Data.DbType.String));
                }
                #endregion Parameters List

                // A null table and an empty table both give null.
                dt = this.oConn.GetDataTable(this.strSQL.ToString(), this.ParamList.ToArray());
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<RuleDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                this.ParamList = null;
            }
        }

        /// <summary>
        /// The GetIndexDetails.
        /// </summary>
        /// <param name="NoteMasterID">The NoteMasterID<see cref="long"/>.</param>
        /// <param name="FromDate">The FromDate<see cref="DateTime?"/>.</param>
        /// <param name="ToDate">The ToDate<see cref="DateTime?"/>.</param>
        /// <param name="RuleBatch">The RuleBatch<see cref="string"/>.</param>
        /// <param name="RuleLevel">RuleLevel</param>
        /// <returns>The <see cref="IndexDetails[]"/>.</returns>
        internal IndexDetails[] GetIndexDetails(long NoteMasterID, DateTime? FromDate, DateTime? ToDate, string RuleLevel, string RuleBatch, IFINIQDBAccess oCon)
        {
            // For each INDEX-type UDF attribute of the note, returns the linked index and its
            // fixing for FromDate, falling back to Index_Master values, or null when there is
            // nothing. Attributes count only when their template has an active rule with a
            // qualifying schedule in the range. The query runs on the caller's accessor oCon,
            // which this method neither creates nor clears, so the caller keeps ownership of it.
            DataTable dt = null;
            try
            {
                // Only strSQL and ParamList are reset; oConn is left alone because oCon is used
                // instead.
                this.strSQL = new StringBuilder();
                this.ParamList = new List<IDbDataParameter>();

                // Each CASE takes its value from the history-joined derived table IM when present,
                // and otherwise from the plain Index_Master row IM1. An attribute whose Option_Cut
                // finds no matching history row still gets its index's master settings.
                strSQL.AppendLine("SELECT T1.UA_ID, T1.UA_Note_Master_ID, T1.Template_Sr_No, T1.UA_Template_ID,");
                strSQL.AppendLine(" T1.Template_Code, T1.Template_Name, T1.UA_Field_Name,IM.IH_Old_New_Flag, ");
                strSQL.AppendLine(" CASE WHEN IM.IM_ID IS NULL THEN IM1.IM_Id ELSE IM.IM_ID END [IM_ID], ");
                strSQL.AppendLine(" CASE WHEN IM.IM_Index_Code IS NULL THEN IM1.IM_Index_Code ELSE IM.IM_Index_Code END [IM_Index_Code], ");
                strSQL.AppendLine(" CASE WHEN IM.IM_Fixing_Source IS NULL THEN IM1.IM_Fixing_Source ELSE IM.IM_Fixing_Source END [IM_Fixing_Source],  ");
                strSQL.AppendLine(" CASE WHEN IM.IM_Fixing_Lookup IS NULL THEN IM1.IM_Fixing_Lookup ELSE IM.IM_Fixing_Lookup END [IM_Fixing_Lookup], ");
                strSQL.AppendLine(" CASE WHEN IM.IM_Default_Fixing IS NULL THEN IM1.IM_Default_Fixing ELSE IM.IM_Default_Fixing END [IM_Default_Fixing],");
                strSQL.AppendLine(" CASE WHEN IM.IM_Fixing_Current IS NULL THEN IM1.IM_Fixing_Current ELSE IM.IM_Fixing_Current END [IM_Fixing_Current],");
                // When no fixing value is known, the fallback is IM_Fixing_Current, and when no
                // fixing date is known it is IM_Fixing_Date_Time, both taken from Index_Master.
                strSQL.AppendLine(" CASE WHEN IM.IH_Fixing_Value IS NULL THEN IM1.IM_Fixing_Current ELSE IM.IH_Fixing_Value END [IH_Fixing_Value],");
                strSQL.AppendLine("  CASE WHEN IM.IH_Fixing_Date IS NULL THEN IM1.IM_Fixing_Date_Time ELSE IM.IH_Fixing_Date END [IH_Fixing_Date]");

                strSQL.AppendLine(" FROM (");

                // T1 lists the note's INDEX attributes, each once thanks to DISTINCT. It keeps
                // only templates that have an active rule with an active, non-excluded, non-P
                // schedule in the range.
                strSQL.AppendLine("SELECT DISTINCT UA.UA_ID, UA.UA_Note_Master_ID, NM.Template_Sr_No, UA.UA_Template_ID,");
                // Option_Cut is turned into '' when null, so it can be compared with the history
                // row's IH_Option_Cut in the join below.
                strSQL.AppendLine(" TM.Template_Code, TM.Template_Name, UA.UA_Field_Name, UA.UA_Link_ID, ISNULL(NM.Option_Cut, '') Option_Cut ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Attributes UA WITH (NOLOCK) , ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM WITH (NOLOCK), ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH (NOLOCK), ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Schedule RS WITH (NOLOCK),");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master RM WITH (NOLOCK),");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Tranche_Event_Master TEM WITH (NOLOCK)");
                strSQL.AppendLine(" WHERE Upper(UA.UA_Action_Type) = 'INDEX' AND UA.UA_Template_ID = TM.Template_ID");
                strSQL.AppendLine(" AND RM.RM_Id = RS.RS_RM_ID");
                strSQL.AppendLine(" AND RM.RM_Template_ID = TM.Template_ID");
                strSQL.AppendLine(" AND RM.RM_Note_Master_ID = NM.Note_Master_ID");
                strSQL.AppendLine(" AND RM.RM_Active_YN = 'Y'");
                strSQL.AppendLine(" AND RS.RS_Active_YN = 'Y' AND RS.RS_Exclude_YN = 'N'");
                strSQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                // Tranche_Event_Master is tied to nothing but its active flag, so this query
                // returns nothing when no active event row exists; DISTINCT removes the repetition
                // it would add.
                strSQL.AppendLine("	and TEM.TEM_Active_YN='Y'");

                strSQL.AppendLine(" AND CONVERT(DATE, RS.RS_Schedule_Date) BETWEEN CONVERT(DATE,@FromDate) AND CONVERT(DATE,@ToDate)");
                strSQL.AppendLine(" AND UA.UA_Note_Master_ID = NM.Note_Master_ID");
                // This is a plain comparison, so schedules whose status is NULL are also left out
                // here, unlike in GetNoteMasterDetailsScheduledToday.
                strSQL.AppendLine(" AND RS_Status <> 'P'");
                strSQL.AppendLine(" AND NM.Note_Master_Id IN (@NoteMasterID)");
                if (!string.IsNullOrEmpty(RuleBatch))
                {
                    strSQL.AppendLine(" AND RM.RM_RULE_BATCH = @RuleBatch");
                }
                // T1 is left-joined to the index derived table, so an attribute keeps its row even
                // when no history row matches.
                strSQL.AppendLine(" ) T1 LEFT OUTER JOIN  ");

                // The derived table IM pairs every Index_Master row with its Index_History row
                // fixed on the FromDate day, if there is one.
                strSQL.AppendLine(" (SELECT IH.IH_ID, IM.IM_Id, IM.IM_Fixing_Lookup, IM.IM_Fixing_Source, IM.IM_Index_Code, IM.IM_Default_Fixing, IM.IM_Fixing_Current,IH.IH_Fixing_Date, ");
                // IH_Old_New_Flag is 'N' when a fixing exists for the FromDate day itself, and 'O'
                // when the value has to come from an earlier day.
                strSQL.AppendLine(" Case when IH.IH_Fixing_Value is NULL then 'O' else 'N' end IH_Old_New_Flag, ");
                // With no fixing on FromDate, the subquery takes the latest fixing of the same
                // index on or before that day, or NULL if there is none. Example: fixings on days
                // 1 and 3 with FromDate on day 4 give the day-3 value, flagged 'O'.
                strSQL.AppendLine(" Case when IH.IH_Fixing_Value is NULL then ");
                strSQL.AppendLine(" (select Top 1 IH_Fixing_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History IH WITH (NOLOCK) where IH_IM_ID=IM.IM_ID  AND CONVERT(DATE,IH.IH_Fixing_Date) <= CONVERT(DATE, @FromDate) order by IH_Fixing_Date desc)");
                strSQL.AppendLine(" else IH.IH_Fixing_Value end IH_Fixing_Value, ISNULL(IH.IH_Option_Cut, '') IH_Option_Cut ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_Master IM WITH (NOLOCK) ");
                strSQL.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_History IH WITH (NOLOCK)");
                // The match uses only the DATE part, so a fixing stamped at any time on the
                // FromDate day counts. Two history rows on that day would give two rows.
                strSQL.AppendLine(" ON IM.IM_ID = IH.IH_IM_ID AND CONVERT(DATE,IH.IH_Fixing_Date) = CONVERT(DATE, @FromDate) ");
                // UA_Link_ID is text, so the index ID is converted to nvarchar before comparing.
                // The Option_Cut values must also be equal, with NULL treated as ''.
                strSQL.AppendLine(" ) IM ON T1.UA_Link_ID =  convert(nvarchar,IM_Id) ");
                // The trailing comma adds IM1 as a further comma-joined table, linked only by the
                // WHERE clause that follows.
                strSQL.AppendLine(" AND ISNULL(T1.Option_Cut, '') = ISNULL(IM.IH_Option_Cut, ''),");

                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_Master IM1 with(nolock)");
                // IM1 must be the attribute's linked Index_Master row, so an attribute whose
                // UA_Link_ID names no index drops out here, even though the earlier join was
                // outer.
                strSQL.AppendLine(" WHERE(T1.UA_Link_Id =  convert(nvarchar,IM1.IM_ID))");

                #region Parameters List
                // Parameters are built through oCon, the same accessor that runs the query.
                ParamList.Add(oCon.GetINParameter("@FromDate", NDLib.Core.Com.Core_Date.PelroRioDate(FromDate.ToString()), System.Data.DbType.String));
                ParamList.Add(oCon.GetINParameter("@ToDate", NDLib.Core.Com.Core_Date.PelroRioDate(ToDate.ToString()), System.Data.DbType.String));
                ParamList.Add(oCon.GetINParameter("@NoteMasterID", NoteMasterID.ToString(), System.Data.DbType.String));
                if (!string.IsNullOrEmpty(RuleBatch))
                {
                    ParamList.Add(oCon.GetINParameter("@RuleBatch", RuleBatch, System.Data.DbType.String));
                }
                #endregion Parameters List

                // A null table and an empty table both give null.
                dt = oCon.GetDataTable(this.strSQL.ToString(), this.ParamList.ToArray());
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<IndexDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // oCon belongs to the caller, so only the query text and the parameter list are
                // cleared.
                this.strSQL = null;
                this.ParamList = null;
            }
        }
        /// <summary>
        /// Builds the rule list for one note in the date range from two query shapes. sb_Old reads
        /// TEMPLATE and CORPACTION rules through their RULE-type UDF attributes, and sb_New reads
        /// the other levels straight from Rule_Master and Template_Master. The final switch then
        /// uses one of them or unions both. Returns null when nothing matches, and RuleLevel must
        /// not be null because it is trimmed.
        /// </summary>
        internal RuleMaster[] GetRuleMaster(long NoteMasterID, DateTime? FromDate, DateTime? ToDate, string RuleLevel, string RuleBatch)
        {
            DataTable dt = null;
            // The two builders are kept apart so either can run alone or be appended into strSQL
            // for the union.
            StringBuilder sb_Old = null;
            StringBuilder sb_New = null;
            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.ParamList = new List<IDbDataParameter>();

                //=============for old model
                #region sb_old
                sb_Old = new StringBuilder();
                // In a UNION, the result's column names come from the first SELECT. These
                // bracketed aliases therefore name the columns for every branch, sb_New's included
                // when both queries are combined.
                sb_Old.AppendLine("SELECT RM.RM_RULE_BATCH,RM.Token_InsertYN, RM.RM_Rule_Level [RM_Rule_Level], UA.UA_ID [UA_ID], RM.RM_ID [RM_ID], RM.RM_Seq_No [RM_Seq_No],");
                sb_Old.AppendLine(" UA.UA_Template_ID [UA_Template_ID], TM.Template_Code [Template_Code], TM.Template_Name [Template_Name],");
                // This branch reports RS_ID as the constant '0' instead of a real schedule ID.
                sb_Old.AppendLine(" '0' [RS_ID], ISNULL(RM.RM_Payment_YN, 'N') [RM_Payment_YN],");
                // Style 113 renders 'dd mon yyyy hh:mi:ss:mmm', and NVARCHAR(11) keeps only the
                // first 11 characters, the 'dd mon yyyy' part.
                sb_Old.AppendLine(" CONVERT(NVARCHAR(11), CONVERT(SMALLDATETIME, RS.RS_Schedule_PreDate),113) [RS_Schedule_PreDate],");
                sb_Old.AppendLine(" CONVERT(NVARCHAR(11), CONVERT(SMALLDATETIME, RS.RS_Schedule_Date),113) [RS_Schedule_Date],");
                sb_Old.AppendLine(" RS.RS_Status [RS_Status],");
                sb_Old.AppendLine(" RM.RM_Otherwise_Text [RM_Otherwise_Text], UA.UA_Field_Name [UA_Field_Name], ");
                sb_Old.AppendLine(" NM.Note_Master_ID [Note_Master_ID], NM.Product_Name [Product_Name], NM.Template_Sr_No [Template_Sr_No]");
                sb_Old.AppendLine(", RM.RM_Action_Class [RM_Action_Class]");
                sb_Old.AppendLine(" , TM.Template_Code [Reference_Table], UA_Field_Name [Reference_Field]");
                sb_Old.AppendLine(", RM.RM_Payment_Type,  RM.RM_Formula,");

                // For GL, the asset column is filled from the note's currency rather than
                // RM_Asset. The same choice is made in all three SELECTs, so their column lists
                // keep the same length and order.
                if (RuleLevel.Trim().ToUpper() == "GL")
                {
                    sb_Old.AppendLine(" NM.Currency [RM_Asset] ");
                }
                else
                {
                    sb_Old.AppendLine(" RM.RM_Asset ");
                }

                sb_Old.AppendLine(", RM.RM_Misc1 [RM_Misc1] ");


                sb_Old.AppendLine(", RM.RM_Insert_Condition [RM_Insert_Condition] ");
                sb_Old.AppendLine(", RM.RM_Description [RM_Description],RM.RM_Reference_Event ");
                sb_Old.AppendLine(", RM.Transaction_Code,RM.Sub_Transaction_Code,UDF_Intersection_Field,User_Facing_Event ");
                sb_Old.AppendLine(", RM.RM_Message_Format,RM.RM_Default_Rounding,RM.RM_Deal_Type");

                // AppendLine after ' FROM ' puts a line break before the database name, which SQL
                // treats as whitespace.
                sb_Old.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Attributes UA with (nolock), ");
                sb_Old.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master RM with (nolock), ");
                sb_Old.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM with (nolock), ");
                sb_Old.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Schedule RS with (nolock), ");
                sb_Old.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM with (nolock)");

                // ZR finds the earliest schedule date for each note and rule of level TEMPLATE or
                // CORPACTION. It looks at all of that rule's schedules, without the active,
                // excluded, status or date filters used in the outer query.
                sb_Old.AppendLine(" ,(Select RM.RM_Note_Master_ID,RS.RS_RM_Id,MIN(RS.RS_Schedule_Date) [RS_Schedule_Date]");
                sb_Old.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..rule_master RM with (nolock),");
                sb_Old.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Schedule RS with (nolock)");
                sb_Old.AppendLine(" where RM.RM_Rule_Level IN ('TEMPLATE','CORPACTION')");
                sb_Old.AppendLine(" AND RM.RM_Id=RS.RS_RM_Id");
                sb_Old.AppendLine(" AND RM.RM_Note_Master_Id IN (@NoteMasterID)");
                sb_Old.AppendLine(" group by RM.RM_Note_Master_ID,RS.RS_RM_Id) ZR");

                sb_Old.AppendLine(" WHERE UPPER(UA.UA_Action_Type) = 'RULE'");
                sb_Old.AppendLine(" AND UA.UA_Link_ID = convert(nvarchar,RM.RM_Id)");
                sb_Old.AppendLine(" AND UA.UA_Note_Master_ID = RM.RM_Note_Master_ID");
                sb_Old.AppendLine(" AND RM.RM_Note_Master_ID = NM.Note_Master_ID");
                sb_Old.AppendLine(" AND UA.UA_Template_ID = RM.RM_Template_Id");
                sb_Old.AppendLine(" AND UA.UA_Link_ID =  convert(nvarchar,RS.RS_RM_Id)");
                sb_Old.AppendLine(" AND RM.RM_ID = RS.RS_RM_Id");
                sb_Old.AppendLine(" AND RS.RS_Exclude_YN = 'N' AND RS.RS_Active_YN = 'Y'");
                sb_Old.AppendLine(" AND UA.UA_Template_ID = TM.Template_ID");
                // This first branch takes only TEMPLATE rules.
                sb_Old.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'TEMPLATE'");
                sb_Old.AppendLine(" AND UPPER(RM.RM_Active_YN) = 'Y'");
                // ISNULL turns a NULL status into '', so schedules with no status pass and only
                // status P is excluded.
                sb_Old.AppendLine("  AND Upper(ISNULL(RS.RS_Status,'')) <> 'P'");

                sb_Old.AppendLine(" AND CONVERT(DATE, RS.RS_Schedule_Date) BETWEEN CONVERT(DATE,@FromDate) AND CONVERT(DATE,@ToDate)");

                // Matching on the exact datetime ties each rule to its first schedule. A rule
                // first scheduled before FromDate therefore gives no row from this branch, and the
                // earliest schedule must itself be active and not excluded.
                sb_Old.AppendLine(" AND RS.RS_Schedule_Date=ZR.RS_Schedule_Date   ");
                sb_Old.AppendLine(" AND RS.RS_RM_Id=ZR.RS_RM_Id   ");
                sb_Old.AppendLine(" AND RM.RM_Note_Master_ID=ZR.RM_Note_Master_ID   ");

                sb_Old.AppendLine(" AND NM.Note_Master_Id IN (@NoteMasterID)");
                if (!string.IsNullOrEmpty(RuleBatch))
                {
                    sb_Old.AppendLine(" AND RM.RM_RULE_BATCH =@RuleBatch ");
                }
                // UNION rather than UNION ALL removes rows that are identical in every column
                // across the branches.
                sb_Old.AppendLine("  UNION ");


                // The second branch returns every active, non-excluded, non-P schedule in the
                // range for TEMPLATE and CORPACTION rules, with its real RS_ID and its dates as
                // DATE values.
                sb_Old.AppendLine("SELECT RM.RM_RULE_BATCH,RM.Token_InsertYN, RM.RM_Rule_Level, UA.UA_ID, RM.RM_ID, RM.RM_Seq_No,");
                sb_Old.AppendLine(" UA.UA_Template_ID, TM.Template_Code, TM.Template_Name,");
                sb_Old.AppendLine(" RS.RS_ID, ISNULL(RM.RM_Payment_YN, 'N') [RM_Payment_YN],");
                sb_Old.AppendLine(" CONVERT(DATE, RS.RS_Schedule_PreDate) [RS_Schedule_PreDate],");
                sb_Old.AppendLine(" CONVERT(DATE, RS.RS_Schedule_Date) [RS_Schedule_Date],");
                sb_Old.AppendLine(" RS.RS_Status,");
                sb_Old.AppendLine(" RM.RM_Otherwise_Text, UA.UA_Field_Name, ");
                sb_Old.AppendLine(" NM.Note_Master_ID, NM.Product_Name, NM.Template_Sr_No");
                sb_Old.AppendLine(", RM.RM_Action_Class");
                sb_Old.AppendLine(" , TM.Template_Code [Reference_Table], UA_Field_Name [Reference_Field]");
                sb_Old.AppendLine(", RM.RM_Payment_Type,  RM.RM_Formula,");

                if (RuleLevel.Trim().ToUpper() == "GL")
                {
                    sb_Old.AppendLine(" NM.Currency [RM_Asset] ");
                }
                else
                {
                    sb_Old.AppendLine(" RM.RM_Asset ");
                }

                sb_Old.AppendLine(", RM.RM_Misc1 ");


                sb_Old.AppendLine(", RM.RM_Insert_Condition");
                sb_Old.AppendLine(", RM.RM_Description, RM.RM_Reference_Event ");
                sb_Old.AppendLine(", RM.Transaction_Code,RM.Sub_Transaction_Code");
                sb_Old.AppendLine(", UDF_Intersection_Field,User_Facing_Event ");
                sb_Old.AppendLine(", RM.RM_Message_Format,RM.RM_Default_Rounding,RM.RM_Deal_Type");
                sb_Old.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Attributes UA WITH (NOLOCK), ");
                sb_Old.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master RM with (nolock), ");
                sb_Old.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM with (nolock), ");
                sb_Old.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Schedule RS with (nolock), ");
                sb_Old.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM with (nolock)");


                sb_Old.AppendLine(" WHERE UPPER(UA.UA_Action_Type) = 'RULE'");
                sb_Old.AppendLine(" AND UA.UA_Link_ID =  convert(nvarchar,RM.RM_Id)");
                sb_Old.AppendLine(" AND RM.RM_Note_Master_ID = NM.Note_Master_ID");
                sb_Old.AppendLine(" AND UA.UA_Template_ID = RM.RM_Template_Id");
                sb_Old.AppendLine(" AND UA.UA_Link_ID =  convert(nvarchar,RS.RS_RM_Id)");
                sb_Old.AppendLine(" AND RM.RM_ID = RS.RS_RM_Id");
                sb_Old.AppendLine(" AND RS.RS_Exclude_YN = 'N' AND RS.RS_Active_YN = 'Y'");
                sb_Old.AppendLine(" AND UA.UA_Template_ID = TM.Template_ID");
                sb_Old.AppendLine(" AND UPPER(RM.RM_Rule_Level)  IN ('TEMPLATE','CORPACTION')");
                sb_Old.AppendLine(" AND UPPER(RM.RM_Active_YN) = 'Y'");
                sb_Old.AppendLine("  AND Upper(ISNULL(RS.RS_Status,'')) <> 'P'");

                sb_Old.AppendLine(" AND CONVERT(DATE, RS.RS_Schedule_Date) BETWEEN CONVERT(DATE,@FromDate) AND CONVERT(DATE,@ToDate)");
                sb_Old.AppendLine(" AND NM.Note_Master_Id IN (@NoteMasterID)");
                if (!string.IsNullOrEmpty(RuleBatch))
                {
                    sb_Old.AppendLine(" AND RM.RM_RULE_BATCH =@RuleBatch");
                }
                #endregion

                //================for new model
                #region sb_new

                sb_New = new StringBuilder();
                // sb_New does not read UDF_Attributes, so UA_ID is 0 and the UA and reference
                // columns are blank. The template comes from the note's Template_ID.
                sb_New.AppendLine("SELECT RM.RM_RULE_BATCH,RM.Token_InsertYN, RM.RM_Rule_Level, 0 [UA_ID], RM.RM_ID , RM.RM_Seq_No, ");
                sb_New.AppendLine(" TM.Template_ID [UA_Template_ID], TM.Template_Code , TM.Template_Name , ");
                sb_New.AppendLine(" RS.RS_ID, ISNULL(RM.RM_Payment_YN, 'N') [RM_Payment_YN],");
                sb_New.AppendLine(" CONVERT(DATE, RS.RS_Schedule_PreDate) [RS_Schedule_PreDate],");
                sb_New.AppendLine(" CONVERT(DATE, RS.RS_Schedule_Date) [RS_Schedule_Date],");
                sb_New.AppendLine(" RS.RS_Status [RS_Status ],");
                sb_New.AppendLine(" RM.RM_Otherwise_Text [RM_Otherwise_Text], '' [UA_Field_Name], ");
                sb_New.AppendLine(" NM.Note_Master_ID, NM.Product_Name, NM.Template_Sr_No");
                sb_New.AppendLine(", RM.RM_Action_Class");
                sb_New.AppendLine(" , '' [Reference_Table], '' [Reference_Field]");
                sb_New.AppendLine(", RM.RM_Payment_Type,  RM.RM_Formula,");

                if (RuleLevel.Trim().ToUpper() == "GL")
                {
                    sb_New.AppendLine(" NM.Currency [RM_Asset] ");
                }
                else
                {
                    sb_New.AppendLine(" RM.RM_Asset ");
                }

                sb_New.AppendLine(", RM.RM_Misc1 ");

                sb_New.AppendLine(", RM.RM_Insert_Condition");
                sb_New.AppendLine(", RM.RM_Description, RM.RM_Reference_Event ");
                sb_New.AppendLine(", RM.Transaction_Code, RM.Sub_Transaction_Code");
                sb_New.AppendLine(", UDF_Intersection_Field, User_Facing_Event ");
                sb_New.AppendLine(", RM.RM_Message_Format, RM.RM_Default_Rounding,RM.RM_Deal_Type ");
                sb_New.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master RM WITH (NOLOCK), ");
                sb_New.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM WITH (NOLOCK), ");
                sb_New.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Schedule RS WITH (NOLOCK),");
                sb_New.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH (NOLOCK)");

                sb_New.AppendLine(" WHERE RM.RM_ID = RS.RS_RM_ID");
                sb_New.AppendLine(" AND RS.RS_Exclude_YN = 'N' AND RS.RS_Active_YN = 'Y'");
                sb_New.AppendLine(" AND NM.Template_ID = TM.Template_ID");
                sb_New.AppendLine(" AND RM.RM_Note_Master_ID = NM.Note_Master_ID");
                sb_New.AppendLine(" AND Upper(ISNULL(RS.RS_Status,'')) <> 'P'");

                // This is the same level filter as in GetRuleDetails, but with no TEMPLATE case.
                // TEMPLATE, ALL, empty and other values take the default list, which leaves
                // TEMPLATE rules to sb_Old.
                switch (RuleLevel.Trim().ToUpper())
                {
                    case "DEAL":
                        sb_New.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'DEAL'");
                        break;
                    case "GL":
                        sb_New.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'GL'");
                        break;
                    case "FEES":
                        sb_New.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'FEES'");
                        break;
                    case "HOLDING":
                        sb_New.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'HOLDING'");
                        break;
                    case "GROUPHOLDING":
                        sb_New.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'GROUPHOLDING'");
                        break;
                    case "PAYMENT":
                        sb_New.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'PAYMENT'");
                        break;
                    case "SP":
                        sb_New.AppendLine(" AND UPPER(RM.RM_Rule_Level) = 'SP'");
                        break;
                    default:
                        sb_New.AppendLine(" AND UPPER(RM.RM_Rule_Level) IN ('DEAL', 'GL', 'FEES','HOLDING','GROUPHOLDING','PAYMENT','SP') ");
                        break;
                }

                sb_New.AppendLine(" AND UPPER(RM.RM_Active_YN) = 'Y'");
                sb_New.AppendLine(" AND CONVERT(DATE, RS.RS_Schedule_Date) BETWEEN CONVERT(DATE,@FromDate) AND CONVERT(DATE,@ToDate)");

                sb_New.AppendLine(" AND NM.Note_Master_Id IN (@NoteMasterID)");
                if (!string.IsNullOrEmpty(RuleBatch))
                {
                    sb_New.AppendLine(" AND RM.RM_RULE_BATCH =@RuleBatch");
                }
                #endregion
                #region GeneralParameters

                // One parameter list serves whichever query is chosen. The union text names
                // @FromDate, @ToDate and @NoteMasterID several times, but each is bound once.
                ParamList.Add(this.oConn.GetINParameter("@FromDate", NDLib.Core.Com.Core_Date.PelroRioDate(FromDate.ToString()), System.Data.DbType.String));
                ParamList.Add(this.oConn.GetINParameter("@ToDate", NDLib.Core.Com.Core_Date.PelroRioDate(ToDate.ToString()), System.Data.DbType.String));
                ParamList.Add(this.oConn.GetINParameter("@NoteMasterID", NoteMasterID.ToString(), System.Data.DbType.String));
                if (!string.IsNullOrEmpty(RuleBatch))
                {
                    ParamList.Add(this.oConn.GetINParameter("@RuleBatch", RuleBatch, System.Data.DbType.String));
                }
                #endregion

                #region Final
                // TEMPLATE uses sb_Old alone, and DEAL, GL, FEES, HOLDING, GROUPHOLDING and
                // PAYMENT use sb_New alone. Any other value, SP, ALL and empty included, runs
                // sb_Old UNION sb_New. Example: 'sp' filters sb_New to SP rules and still adds the
                // TEMPLATE and CORPACTION rows from sb_Old.
                switch (RuleLevel.Trim().ToUpper())
                {
                    case "TEMPLATE":
                        // strSQL now points to the same builder as sb_Old, so the ORDER BY below
                        // is appended to that builder.
                        strSQL = sb_Old;
                        break;
                    case "DEAL":
                        strSQL = sb_New;
                        break;
                    case "GL":
                    case "FEES":
                    case "HOLDING":
                    case "GROUPHOLDING":
                    case "PAYMENT":
                        strSQL = sb_New;
                        break;
                    default:
                        // strSQL is still the empty builder from the start of the method, so it
                        // ends up holding exactly the two queries joined by UNION.
                        strSQL.AppendLine(sb_Old.ToString()).AppendLine(" UNION ").AppendLine(sb_New.ToString());
                        break;
                }
                // An ORDER BY after a UNION sorts the whole result and refers to output column
                // names, here the RS_Schedule_Date and RM_Seq_No aliases.
                strSQL.AppendLine(" Order by RS_Schedule_Date ASC,RM_Seq_No ASC ");
                dt = this.oConn.GetDataTable(this.strSQL.ToString(), this.ParamList.ToArray());
                // A null table and an empty table both give null.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<RuleMaster>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                sb_Old = null;
                sb_New = null;
                this.ParamList = null;
            }
        }

        /// <summary>
        /// The GetNoteMasterDetails.
        /// </summary>
        /// <param name="RuleRequest">The RuleRequest<see cref="ExecuteRulesRequest"/>.</param>
        /// <param name="NoteMasterID">The NoteMasterID<see cref="long"/>.</param>
        /// <param name="strAppUser">The strAppUser<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        internal bool GetNoteMasterDetails(ExecuteRulesRequest RuleRequest, long NoteMasterID, ref string strAppUser)
        {
            // Checks that the note exists and sets strAppUser to its application user. That is the
            // template's TM_AppUserName when UseAppUserFromTemplateForRULENG allows it for the
            // login, and otherwise the login's DefaultSchemaUser. Returns true when the note row
            // is found; otherwise returns false and leaves strAppUser unchanged.
            DataTable dt = null;
            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.ParamList = new List<IDbDataParameter>();

                strSQL = new StringBuilder();
                // Both queries return the user name as their second column, so the reader below
                // can use column 1 either way. The else query supplies '', which always leads to
                // the default user.
                if (GlobalInternalMethods.UseAppUserFromTemplateForRULENG(RuleRequest.LoginID))
                {
                    // Because of the INNER JOIN, a note whose Template_Id has no Template_Master
                    // row returns no row, and the method reports false.
                    strSQL.Append("SELECT NM.Note_Master_ID,TM.TM_AppUserName from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM with(nolock) INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM with(nolock) ON NM.Template_Id=TM.Template_Id WHERE Note_Master_ID = @NoteMasterID");
                }
                else
                {
                    strSQL.Append("SELECT NM.Note_Master_ID,'' TM_AppUserName from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM with(nolock)  WHERE Note_Master_ID = @NoteMasterID");
                }

                #region Parameters List
                ParamList.Add(this.oConn.GetINParameter("@NoteMasterID", NoteMasterID.ToString(), System.Data.DbType.String));
                #endregion Parameters List


                dt = this.oConn.GetDataTable(this.strSQL.ToString(), this.ParamList.ToArray());
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Index 1 is TM_AppUserName. A DBNull value becomes '' through ToString,
                        // which also leads to the default user.
                        strAppUser = dt.Rows[0][1].ToString();
                        if (strAppUser == "")
                        {
                            strAppUser = GlobalInternalMethods.DefaultSchemaUser(RuleRequest.LoginID);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                this.ParamList = null;
            }
        }

        /// <summary>
        /// The GetNoteMasterDetailsScheduledToday.
        /// </summary>
        /// <param name="FromDate">The FromDate<see cref="DateTime?"/>.</param>
        /// <param name="ToDate">The ToDate<see cref="DateTime?"/>.</param>
        /// <returns>The <see cref="long[]"/>.</returns>
        internal long[] GetNoteMasterDetailsScheduledToday(DateTime? FromDate, DateTime? ToDate)
        {
            // Returns each note ID once for notes that have an active rule with an active,
            // non-excluded schedule in the date range whose status is unset or not P, or null when
            // there are none. Only the nine levels listed below count.
            DataTable dt = null;
            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.ParamList = new List<IDbDataParameter>();

                strSQL = new StringBuilder();

                /*Getting Note_Master_ID from Rule_Schedule table*/

                strSQL.AppendLine("SELECT Distinct NM.Note_Master_Id As Note_Master_ID ");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master RM WITH (NOLOCK) ");
                strSQL.Append(", ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM WITH (NOLOCK) ");
                strSQL.Append(", ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Schedule RS WITH (NOLOCK)");
                strSQL.Append(", ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH (NOLOCK)");
                strSQL.AppendLine("WHERE RM.RM_ID = RS.RS_RM_ID");
                strSQL.AppendLine("AND RS.RS_Exclude_YN = 'N' AND RS.RS_Active_YN = 'Y'");
                strSQL.AppendLine("AND NM.Template_ID = TM.Template_ID");
                strSQL.AppendLine("AND RM.RM_Note_Master_ID = NM.Note_Master_ID");
                // This list includes OPTIONCSV and CORPACTION but not SP, so the notes found can
                // differ from what the level-filtered queries above would return for them.
                strSQL.AppendLine("AND UPPER(RM.RM_Rule_Level) IN ('TEMPLATE','DEAL', 'GL', 'FEES','HOLDING','GROUPHOLDING','PAYMENT','OPTIONCSV','CORPACTION') ");
                strSQL.AppendLine("AND UPPER(RM.RM_Active_YN) = 'Y'");
                // The explicit IS NULL test keeps schedules with no status, which a plain <> 'P'
                // comparison would drop.
                strSQL.AppendLine("AND (RS.RS_Status <> 'P'  OR RS.RS_Status IS NULL)");
                strSQL.AppendLine("AND CONVERT(DATE, RS.RS_Schedule_Date) BETWEEN CONVERT(DATE,@FromDate) AND CONVERT(DATE,@ToDate)");

                #region GeneralParameters
                ParamList.Add(this.oConn.GetINParameter("@FromDate", NDLib.Core.Com.Core_Date.PelroRioDate(FromDate.ToString()), System.Data.DbType.String));
                ParamList.Add(this.oConn.GetINParameter("@ToDate", NDLib.Core.Com.Core_Date.PelroRioDate(ToDate.ToString()), System.Data.DbType.String));
                #endregion GeneralParameters

                dt = this.oConn.GetDataTable(this.strSQL.ToString(), this.ParamList.ToArray());
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Field<long>(0) unboxes the first column as a 64-bit integer, so
                        // Note_Master_Id must come back as bigint; an int column would throw
                        // InvalidCastException.
                        return dt.AsEnumerable().Select(r => r.Field<long>(0)).ToList().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                this.ParamList = null;
            }
        }
    }
}
