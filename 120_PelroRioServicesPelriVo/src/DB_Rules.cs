/*
 * Reads and writes rule definitions for a template in the common database. It handles rule master
 * rows, rule detail (condition) rows, and UDF attribute rows that link rules and index names to a
 * template. Each read method builds one SELECT in strSQL, runs it on an accessor and returns the
 * DataTable. The save path (DB_Update_Insert_RuleData) and delete_Rule begin a transaction on
 * oConnRule. The helpers they call append statements to the shared strRule builder rather than
 * running them, and use oConn only for lookups; one ExecuteSQL call runs the whole batch and the
 * finally block commits it. Because the builders, accessors and id lists are instance fields
 * shared by all methods, helpers depend on the entry method having set them first, and one
 * instance cannot serve two calls at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.PelriVo
{
    class DB_Rules
    {
        /// <summary>
        /// strSQL holds the current lookup query and most methods reset it to null when done.
        /// strRule collects the write batch for one save or delete. oConn runs the reads and is
        /// replaced by several methods as they run. oConnRule carries the transaction that executes
        /// strRule.
        /// </summary>
        StringBuilder strSQL;StringBuilder strRule;IFINIQDBAccess oConn;IFINIQDBAccess oConnRule;
        /// <summary>
        /// Starts as a copy of the caller's rd_idArray. updateInsertRuleDetails removes every
        /// detail id it finds in the submitted expression, so the ids still here are returned in
        /// Rd_IdArray as the ones the expression no longer mentions.
        /// </summary>
        List<string> rd_idList;
        /// <summary>
        /// Starts as a copy of the caller's indexNameArray. Each index name found in an
        /// IndexActions save is removed, and the names left over are returned in indexNameArray.
        /// </summary>
        List<string> indexNameList;
        /// <summary>
        /// Highest RD id this instance has queued. Queued inserts are not yet in the table, so
        /// MAX(RD_Id) does not count them. With the table max at 40, the first new detail gets 41
        /// and this becomes 41. The second query still returns 40, so 41 is bumped to 42.
        /// </summary>
        int lastQueuedRdId;
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value stays null, and StringBuilder.Append of a null
        /// string adds nothing, so the literal ends up empty.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Returns one row per distinct RM_Frequency of the template, ordered by the smallest
        /// RM_Seq_No in each group, so each frequency appears where its first rule sits. Rows
        /// (Daily,3), (Monthly,1), (Daily,5) give Monthly, then Daily.
        /// </summary>
        public DataTable DB_Get_Distinct_Frequencies(string templateId)
        {
            DataTable oOutput = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT RM_Frequency AS frequency FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source With (Nolock) ");
                strSQL.Append("WHERE RM_Template_ID = '").Append(SqlText(templateId)).AppendLine("' GROUP BY RM_Frequency ORDER BY MIN(RM_Seq_No)");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                // Rolls back on the accessor before the exception goes back to the caller. The
                // finally block then drops the accessor and the builder.
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { oConn = null; strSQL = null; }
        }
        /// <summary>
        /// Like DB_Get_Distinct_Frequencies, but only for active rules and grouped on
        /// RM_Frequency_Source. "not like ''" drops empty sources, and NULL sources fail the
        /// comparison too. A value passed to DB_Get_RuleMasterRecords as "S|" plus one of these
        /// names is matched against this column.
        /// </summary>
        public DataTable DB_Get_Distinct_Schedules(string templateId)
        {
            DataTable oOutput = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT RM_Frequency_Source as freq_source FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source With (Nolock) ");
                strSQL.Append("WHERE RM_Active_YN='Y'  AND RM_Template_ID = '").Append(templateId).AppendLine("' and RM_Frequency_Source not like '' GROUP BY RM_Frequency_Source ORDER BY MIN(RM_Seq_No)");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { oConn = null; strSQL = null; }
        }
        /// <summary>
        /// Returns the full rule master rows for one template and frequency, ordered by RM_Seq_No.
        /// Both branches select the same columns and aliases and differ only in the WHERE clause. A
        /// null freq fails at StartsWith and ends in the catch block.
        /// </summary>
        public DataTable DB_Get_RuleMasterRecords(string TemplateId, string freq)
        {
            DataTable oOutput = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // The "S|" form selects schedule rules. For "S|Coupon", rows must have
                // RM_Frequency 'Schedule' and RM_Frequency_Source 'Coupon'. Any other value is
                // compared directly with RM_Frequency.
                if (freq.StartsWith("S|"))
                {
                    strSQL.AppendLine("SELECT RM_Description AS ruleDescription, RM_Scheme_Alias AS rmScheme, RM_Id AS rmId,RM_Seq_No AS seqNo,RM_Rule_Level AS ruleLevel,");
                    strSQL.AppendLine("RM_Frequency As frequency,RM_ACTION_CLASS AS actionClass, RM_Formula AS formula, RM_Asset As assetType,RM_Payment_Type As paymentType,");
                    strSQL.AppendLine("RM_Frequency_Source as FrequencySource, Override_StartDate as StartDate, Override_EndDate as EndDate, RM_Payment_YN as rmPaymentYN,");
                    strSQL.AppendLine("UDF_Intersection_Field as udfIntersection, User_Facing_event As facingEvent, RM_Misc2 As facingSequence,RM_RULE_BATCH as ruleBatch, ");
                    strSQL.AppendLine("RM_Active_YN as rmActiveYN,Transaction_Code as rmTransactionCode,Sub_Transaction_Code as rmSubTransactionCode from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source WITH (NOLOCK) ");
                    // Replace removes every "S|" in the value, not only the leading one, so "S|A
                    // S|B" is matched as "A B".
                    strSQL.Append("WHERE RM_Template_ID = '").Append(SqlText(TemplateId)).Append("' AND RM_Frequency like 'Schedule' AND RM_Frequency_Source = '").Append(SqlText(freq.ToString().Replace("S|", ""))).Append("' order by RM_Seq_No");
                }
                else
                {
                    strSQL.AppendLine("SELECT RM_Description AS ruleDescription, RM_Scheme_Alias AS rmScheme, RM_Id AS rmId,RM_Seq_No AS seqNo,RM_Rule_Level AS ruleLevel,");
                    strSQL.AppendLine("RM_Frequency As frequency,RM_ACTION_CLASS AS actionClass, RM_Formula AS formula, RM_Asset As assetType,RM_Payment_Type As paymentType,");
                    strSQL.AppendLine("RM_Frequency_Source as FrequencySource, Override_StartDate as StartDate, Override_EndDate as EndDate, RM_Payment_YN as rmPaymentYN,");
                    strSQL.AppendLine("UDF_Intersection_Field as udfIntersection, User_Facing_event As facingEvent, RM_Misc2 As facingSequence,RM_RULE_BATCH as ruleBatch, ");
                    strSQL.AppendLine("RM_Active_YN as rmActiveYN,Transaction_Code as rmTransactionCode,Sub_Transaction_Code as rmSubTransactionCode from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source WITH (NOLOCK) ");
                    strSQL.Append("WHERE RM_Template_ID = '").Append(SqlText(TemplateId)).Append("' AND RM_Frequency = '").Append(SqlText(freq)).Append("' order by RM_Seq_No");
                }

                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { oConn = null; strSQL = null; }
        }
        /// <summary>
        /// Returns the UA_Field_Name of the RULE attribute rows whose link id is the given rule id
        /// within the template; UpdateComment and DB_Update_UA_Field_Name maintain these rows.
        /// </summary>
        public DataTable DB_Get_UDFASFieldName(string templateId, string rmId)
        {
            DataTable oOutput = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT UA_Field_Name AS fieldName FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source WITH (NOLOCK) ");
                strSQL.Append("WHERE UA_Template_ID = '").Append(templateId).Append("' AND UA_Action_Type = 'RULE' AND UA_Link_Id= '").Append(rmId).AppendLine("' ");

                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { oConn = null; strSQL = null; }
        }
        /// <summary>
        /// Returns every detail row of one rule master, ordered by RD_Seq_No. Rows that delete_Rule
        /// has set to RD_Active_YN 'N' are still returned.
        /// </summary>
        public DataTable DB_Get_RuleDetailRecords(string rmId)
        {
            DataTable oOutput = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT RD_ID AS rd_id,RD_Seq_No,RD_Condition_Text AS condition,RD_Formula AS formula,RD_Asset,RD_Payment_Type,RD_Active_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source WITH (NOLOCK) ");
                strSQL.Append("WHERE RD_RM_ID = '").Append(rmId).AppendLine("' ORDER BY RD_Seq_No");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { oConn = null; strSQL = null; }
        }

        /// <summary>
        /// Looks up Field_Display_Name in UDF_META_DATA. The first argument is compared with
        /// Template_ID and the second with Field_Name.
        /// </summary>
        public DataTable DB_Get_FieldNameForSchedule(string rmId, string actionType)
        {

            DataTable oOutput = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("Select Field_Display_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH (NOLOCK) ");
                strSQL.Append("where Template_ID = '").Append(rmId).Append("' and Field_Name = '").Append(actionType).AppendLine("'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { oConn = null; strSQL = null; }

        }
        /// <summary>
        /// Returns the INDEX attribute rows of a template. linkId holds the placeholder id that
        /// DB_Insert_IndexRuleData stored for each index name.
        /// </summary>
        public DataTable DB_Get_IndexRuleDetails(string templateId)
        {
            DataTable oOutput = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT UA_Field_Name AS indexName, UA_Link_Id As linkId FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source WITH (NOLOCK) ");
                strSQL.Append("where UA_Template_ID = '").Append(templateId).AppendLine("' and UA_Action_Type = 'INDEX'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { oConn = null; strSQL = null; }
        }
        /// <summary>
        /// Turns a placeholder id back into its name. DB_Get_UASM_PlaceHolder_ID does the reverse
        /// lookup.
        /// </summary>
        public DataTable DB_Get_UASM_PlaceHolder(string uasmPlaceHolderId)
        {
            DataTable oOutput = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT UASM_PlaceHolder_Name As mappedIndex FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source_Map WITH (NOLOCK) ");
                strSQL.Append("where UASM_PlaceHolder_ID = '").Append(uasmPlaceHolderId).AppendLine("'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { oConn = null; strSQL = null; }
        }
        /// <summary>
        /// Saves one rule from its parsed expression. It copies the id arrays and opens two
        /// accessors. If the rule is new, it allocates an RM id and queues the master insert. It
        /// then reads the scheme alias, queues the master and attribute updates and dispatches each
        /// '|' segment of RuleExpression. Finally it runs the batch and returns the success flag
        /// plus the unmatched detail ids and index names. Only obj[0] is ever read.
        /// </summary>
        public Rules_returnValue DB_Update_Insert_RuleData(Rules_EachRuleData[] obj, string templateId, string freqName, string loginID, Array rd_idArray, Array indexNameArray, string mode)
        {
            // These lines run before the try, so a non-string element or a null array throws
            // before any transaction exists to roll back.
            indexNameList = indexNameArray.Cast<string>().ToList();
            rd_idList = rd_idArray.Cast<string>().ToList();
            Rules_returnValue rt = new Rules_returnValue();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            oConnRule = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            DataTable strdt_rm_id_max = new DataTable();
            DataTable dt_ruleMasterSource = new DataTable();
            DataTable dt_udfName = new DataTable();
            DataTable dt_scheme_alias = new DataTable();
            string uaLinkId = "";
            string scheme_alias = "";
            string rmIdValue = "";
            try
            {
                // Only oConnRule takes part in the transaction. Lookups on oConn see the table as
                // it was before this batch, not the statements already queued.
                oConnRule.BeginTransaction(OnErrorAction.RollBack);
                strRule = new StringBuilder();
                // A master row is created when the first entry has no RM_Id or the mode is INSERT.
                // IndexActions saves never create one.
                if (obj[0].RM_Id == "" || mode == "INSERT")
                {
                    if (freqName != "IndexActions")
                    {
                        int maxRmId;
                        // MAX(RM_Id) is NULL on an empty table, so TryParse leaves 0 and the new
                        // id is 1; with a max of 57 the new id is 58. The id is written back into
                        // obj[0].RM_Id so all later statements target it.
                        int.TryParse(DB_Get_max_RM_Id().Rows[0]["maxId"].ToString(), out maxRmId);
                        int id = maxRmId + 1;
                        obj[0].RM_Id = id.ToString();
                        // Queues only the key columns. The full update that UpdateComment queues
                        // afterwards fills in the rest of the row.
                        DB_InsertIntoRuleMasterSource(obj[0].RM_Id, templateId, obj[0].RM_Active_YN, loginID);
                    }
                }
                strSQL = new StringBuilder();
                // Reads the scheme alias from the template's scheme code through a subquery. If no
                // alias row exists, Rows[0] throws and the catch block rolls back.
                strSQL.AppendLine("select Scheme_Alias from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes with (Nolock) ");
                strSQL.AppendLine("where Scheme_Code = (select ST_Scheme_Code as shcode from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template with (Nolock)");
                strSQL.Append("where ST_Template_ID ='").Append(SqlText(templateId)).AppendLine("')");
                dt_scheme_alias = oConn.GetDataTable(strSQL.ToString());
                scheme_alias = dt_scheme_alias.Rows[0]["Scheme_Alias"].ToString();
                rmIdValue = obj[0].RM_Id;
                if (freqName != "IndexActions")
                {
                    UpdateComment(templateId, obj, rmIdValue, scheme_alias, loginID);
                }
                // Each '|' segment starts with a keyword. ELSEIF must be tested before ELSE,
                // because "ELSEIF" also starts with "ELSE". A segment with none of the keywords is
                // a "field~value" pair: an index entry in IndexActions saves, otherwise the rule's
                // default formula.
                string[] rule_expression_array = obj[0].RuleExpression.Split('|');
                for (int i = 0; i < rule_expression_array.Length; i++)
                {
                    if (rule_expression_array[i].StartsWith("IF"))
                    {
                        updateInsertRuleDetails(rule_expression_array[i], obj, mode);
                    }
                    else if (rule_expression_array[i].StartsWith("ELSEIF"))
                    {
                        updateInsertRuleDetails(rule_expression_array[i], obj, mode);
                    }
                    else if (rule_expression_array[i].StartsWith("ELSE"))
                    {
                        updateElse(rule_expression_array[i], obj, templateId);
                    }
                    else  //Insert Update Index
                    {
                        // indVal[0] is the field name and indVal[1] the link value. A segment
                        // without '~' throws IndexOutOfRangeException at indVal[1].
                        string[] indVal = rule_expression_array[i].Split('~');
                        string fieldNameValue = indVal[0];
                        string linkIdValue = indVal[1];
                        // linkIdValue is a string, so GetType().Name is "String". The comparison
                        // with "int" therefore always differs, and the quote doubling always
                        // applies.
                        if (linkIdValue.GetType().Name.CompareTo("int") != 0)
                        {
                            if (linkIdValue.Contains("'"))
                            { linkIdValue = linkIdValue.Replace("'", "''"); }
                        }

                        // Removing the name from indexNameList marks that index as still present
                        // in the submitted rule, so it is not returned among the leftovers.
                        if (freqName == "IndexActions")
                        {
                            if (!string.IsNullOrEmpty(fieldNameValue))
                            {
                                if (indexNameList.Contains(fieldNameValue))
                                { indexNameList.Remove(fieldNameValue); }

                            }
                            // Scans every placeholder name for one equal to the link value.
                            // uaLinkId is reset per segment so an earlier match cannot carry over.
                            // With no match the index row is stored with an empty link id; with
                            // several matches the last one wins.
                            DataTable dt = DB_Get_UASM_PlaceHolder_Name();
                            uaLinkId = "";
                            foreach (DataRow dr in dt.Rows)
                            {
                                string UASM_PlaceHolder_Name = dr["UASM_PlaceHolder_Name"].ToString();

                                if (linkIdValue == UASM_PlaceHolder_Name)
                                {
                                    // This lookup and DB_Get_UASM_PlaceHolder_Name each assign a
                                    // fresh accessor to oConn, so later reads in this save use the
                                    // newest one.
                                    uaLinkId = DB_Get_UASM_PlaceHolder_ID(UASM_PlaceHolder_Name).Rows[0]["UASM_PlaceHolder_ID"].ToString();
                                }
                            }
                            DB_Insert_IndexRuleData(templateId, uaLinkId, fieldNameValue, scheme_alias, loginID);
                        }
                        else
                        {
                            // Queues the value as RM_Formula and its payment-type wrapped form as
                            // RM_Otherwise_Text. Both texts already carry doubled quotes, which
                            // lets them sit inside the quoted literals built by the helpers.
                            string rm_otherwise = otherwiseText(obj, linkIdValue);
                            DB_Update_rm_otherwise(rm_otherwise, templateId, rmIdValue);
                            DB_Update_RM_Formula(linkIdValue, templateId, rmIdValue);
                            string rule_level = obj[0].RM_Rule_Level;
                            // Only TEMPLATE and CORPACTION rules keep a field name on their
                            // attribute row. UpdateComment also queues a field-name update for
                            // every level.
                            if (rule_level == "TEMPLATE" || rule_level == "CORPACTION")
                            {
                                DB_Update_UA_Field_Name(obj[0].UA_Field_Name, templateId, rmIdValue);
                            }
                        }

                    }
                }

                // The whole batch runs in one ExecuteSQL call. On success oConnRule stays set, so
                // the finally block commits.
                if (oConnRule.ExecuteSQL(strRule.ToString()))
                {
                    rt.returnflag = true;
                    rt.Rd_IdArray = rd_idList.ToArray();
                    rt.indexNameArray = indexNameList.ToArray();
                    return rt;
                }
                else
                {
                    // Rolls back and clears oConnRule so the finally block skips the commit. The
                    // caller still receives the leftover ids and names.
                    rt.returnflag = false;
                    rt.Rd_IdArray = rd_idList.ToArray();
                    rt.indexNameArray = indexNameList.ToArray();
                    oConnRule.RollBackTransaction(true);
                    oConnRule = null;
                    return rt;
                }
            }
            catch (Exception exp)
            {
                // Clearing oConnRule after the rollback stops the finally block from committing.
                oConnRule.RollBackTransaction(true);
                oConnRule = null;
                oConn = null;
                throw exp;
            }
            finally
            {
                // oConnRule is non-null here only if neither the failure branch nor the catch
                // block cleared it.
                if (oConnRule != null)
                    oConnRule.CommitTransaction(OnErrorAction.RollBack, true);
                oConnRule = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Queues deletes of whole rules: the master row, its details and the template's attribute
        /// rows linked to it. Listed detail rows are set inactive rather than deleted, and index
        /// attribute rows are deleted by name. The batch runs under oConnRule's transaction and is
        /// committed in finally unless the catch block ran. The result is the ExecuteSQL flag.
        /// </summary>
        public bool delete_Rule(string templateId, Array rm_idArray, Array rd_idArray, Array indexNameArray)
        {
            oConnRule = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt_RuleDetailSource = new DataTable();
            try
            {
                oConnRule.BeginTransaction(OnErrorAction.RollBack);
                strRule = new StringBuilder();
                if (rm_idArray.Length != 0)
                {
                    // foreach over an Array casts each element to string, so any non-string
                    // element throws InvalidCastException and the catch block rolls back.
                    foreach (string rm_Id_Value in rm_idArray)
                    {
                        strRule.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source");
                        strRule.Append("where RM_ID='").Append(SqlText(rm_Id_Value)).AppendLine("';");
                        strRule.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source");
                        strRule.Append("where RD_RM_ID='").Append(SqlText(rm_Id_Value)).AppendLine("';");
                        strRule.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source");
                        strRule.Append("where UA_Link_Id='").Append(SqlText(rm_Id_Value)).Append("' and UA_Template_ID = '").Append(SqlText(templateId)).AppendLine("';");
                    }
                }
                if (rd_idArray.Length != 0)
                {
                    foreach (string rd_Id_Value in rd_idArray)
                    {
                        // Finds the master of each detail id with a read on oConn. Ids with no row
                        // are skipped, so unknown ids change nothing.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT RD_RM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source ");
                        strSQL.Append("where RD_ID = '").Append(rd_Id_Value).AppendLine("'");
                        dt_RuleDetailSource = oConn.GetDataTable(strSQL.ToString());
                        if (dt_RuleDetailSource.Rows.Count > 0)
                        {
                            // Details are deactivated rather than deleted.
                            // DB_Get_RuleDetailRecords still returns them, with RD_Active_YN 'N'.
                            strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source");
                            strRule.Append("SET RD_Active_YN='N'");
                            strRule.Append("WHERE RD_RM_ID='").Append(dt_RuleDetailSource.Rows[0]["RD_RM_ID"]).Append("' AND RD_ID='").Append(rd_Id_Value).AppendLine("';");
                        }
                    }
                }
                if (indexNameArray.Length != 0)
                {
                    foreach (string indexname in indexNameArray)
                    {
                        strRule.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source");
                        strRule.Append("where UA_Field_Name='").Append(SqlText(indexname)).Append("' and UA_Template_ID = '").Append(SqlText(templateId)).AppendLine("';");
                    }
                }
                // All deletes and updates queued above run as one batch. With all three arrays
                // empty the batch is an empty string.
                if (oConnRule.ExecuteSQL(strRule.ToString()))
                    return true;
                else return false;
            }
            catch (Exception exp)
            {
                oConnRule.RollBackTransaction(true);
                oConnRule = null;
                oConn = null;
                throw exp;
            }
            finally
            {
                if (oConnRule != null)
                    oConnRule.CommitTransaction(OnErrorAction.RollBack, true);
                oConnRule = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Handles an ELSE segment. It takes the second comma-separated piece after '~', trims
        /// trailing '}', ']' and spaces and leading spaces, and doubles quotes. For "ELSE~{ {a,
        /// 10*x} }]" the pieces are "{ {a" and " 10*x} }]", giving the formula 10*x. It then queues
        /// the new RM_Formula, the field name for TEMPLATE/CORPACTION rules and the otherwise text.
        /// </summary>
        private void updateElse(string rule_expression, Rules_EachRuleData[] obj, string templateId)
        {
            string elseFormulaStr = "";
            DataTable dt_rm_Otherwise = new DataTable();
            try
            {
                string[] formula_array = rule_expression.Split('~');
                string[] frmul_array = formula_array[1].Split(',');
                // frmul_array[1] is a string, so this test always passes. A segment with no '~' or
                // no comma throws at the index access instead.
                if (frmul_array[1].GetType().Name.CompareTo("int") != 0)
                {
                    char[] charsTotrim = { '}', ']', ' ' };
                    elseFormulaStr = frmul_array[1].TrimEnd(charsTotrim);
                    elseFormulaStr = elseFormulaStr.TrimStart(' ');
                    elseFormulaStr = elseFormulaStr.Replace("'", "''");
                    DB_UpdateElse(elseFormulaStr, templateId, obj[0].RM_Id);
                    string rule_level = obj[0].RM_Rule_Level;
                    if (rule_level == "TEMPLATE" || rule_level == "CORPACTION")
                    {
                        DB_Update_UA_Field_Name(obj[0].UA_Field_Name, templateId, obj[0].RM_Id);

                    }
                    string otherwise_text = otherwiseText(obj, elseFormulaStr);
                    DB_Update_rm_otherwise(otherwise_text, templateId, obj[0].RM_Id);

                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Parses an IF or ELSEIF segment of the form "keyword condition~first} }, { {second".
        /// first is split on commas: items[1] gives the sequence number, items[2] the detail id,
        /// items[3] the active flag. second is split at its first comma, and the rest is the
        /// formula. For "IF a&gt;1~{ {c, 3, 15, YNY} }, { {b, 2*x} }]" the result is seq 3, id 15,
        /// flag Y, formula " 2*x".
        /// </summary>
        private void updateInsertRuleDetails(string rule_expression, Rules_EachRuleData[] obj, string mode)
        {
            string fomulaval = "";
            DataTable dt_rdId = new DataTable();
            DataTable dt = new DataTable();
            try
            {
                string[] check_operator_array = rule_expression.Split('~');
                string[] wholeElement = check_operator_array[1].Split(new[] { "} }, { {" }, StringSplitOptions.None);
                string firstElement = wholeElement[0].ToString();
                string secondElement = wholeElement[1].ToString();
                string[] items = firstElement.Split(',');
                char[] cc = ",".ToCharArray();
                string[] items1 = secondElement.Split(cc, 2);
                // Takes the first run of digits in each piece, so " 15" gives "15". A piece with
                // no digits gives "", which leads to a new id or sequence number below.
                string rdIdVal = System.Text.RegularExpressions.Regex.Match(items[2], @"\d+").Value;
                string rdseqNo = System.Text.RegularExpressions.Regex.Match(items[1], @"\d+").Value;
                // The flag is the third uppercase Y or N in items[3]. A piece like
                // "RD_Active_YN:N" gives N, because the first two matches are the Y and N of the
                // label. With fewer than three matches the flag defaults to Y.
                System.Text.RegularExpressions.MatchCollection activeMatches = System.Text.RegularExpressions.Regex.Matches(items[3], @"[YN]");
                string rdActiveYN = activeMatches.Count > 2 ? activeMatches[2].Value : "";
                if (rdActiveYN == "")
                {
                    rdActiveYN = "Y";
                }
                // With no sequence number, the rule's highest RD_Seq_No plus one is used. If the
                // rule has no details, MAX is NULL, TryParse fails and the result is 1.
                if (rdseqNo == "")
                {
                    dt_rdId = DB_Get_max_RD_Seq_No(obj[0].RM_Id);
                    int maxRDSeqNo;
                    if (dt_rdId.Rows.Count > 0 && int.TryParse(dt_rdId.Rows[0]["maxRDSeqNo"].ToString(), out maxRDSeqNo))
                        rdseqNo = (maxRDSeqNo + 1).ToString();
                    else
                        rdseqNo = "1";

                }
                // Removing the id from rd_idList marks that existing detail as still present in
                // the expression.
                if (!string.IsNullOrEmpty(rdIdVal))
                {
                    if (rd_idList.Contains(rdIdVal))
                    { rd_idList.Remove(rdIdVal); }

                }
                if (check_operator_array[0].StartsWith("IF") || check_operator_array[0].StartsWith("ELSEIF"))
                {
                    if (check_operator_array[0].StartsWith("IF"))
                    {
                        // Remove(0, 3) drops "IF" and the character after it, so "IF a>1" becomes
                        // "a>1". Remove(0, 7) below does the same for "ELSEIF". Quotes are then
                        // doubled for the literal in the detail insert or update.
                        check_operator_array[0] = check_operator_array[0].Remove(0, 3);/* removing 'IF'*/
                        check_operator_array[0] = check_operator_array[0].Replace("'", "''");
                    }
                    else if (check_operator_array[0].StartsWith("ELSEIF"))
                    {
                        check_operator_array[0] = check_operator_array[0].Remove(0, 7);
                        check_operator_array[0] = check_operator_array[0].Replace("'", "''");
                    }
                    // items1[1] is a string, so this always runs. Unlike updateElse, leading
                    // spaces of the formula are kept.
                    if (items1[1].GetType().Name.CompareTo("int") != 0)
                    {
                        char[] charsTotrim = { '}', ']', ' ' };
                        fomulaval = items1[1].TrimEnd(charsTotrim);
                        fomulaval = fomulaval.Replace("'", "''");
                    }

                    string otherwise_Text = otherwiseText(obj, fomulaval);
                    // The rule id is passed as the column name. The detail is queued only when
                    // sys.columns has no rule_details_source column by that name.
                    if ((DB_Is_identity_rule_details_source(obj[0].RM_Id)).Rows.Count == 0)
                    {
                        DB_Insert_Update_Rule_Details_Source(rdIdVal, obj[0].RM_Id, obj[0].RM_Asset, obj[0].RM_Payment_Type, check_operator_array[0], rdActiveYN, fomulaval, otherwise_Text, rdseqNo, mode);
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Builds the SQL expression stored as result or otherwise text, with quotes already
        /// doubled for the enclosing literal. For CASH, asset AssetCol and formula x*2, the stored
        /// value reads 'C:' + AssetCol + ':' + LTRIM(STR(x*2,500,6)). STR formats the number with
        /// six decimals in a 500-wide field, and LTRIM strips the padding. Other payment types get
        /// the bare formula.
        /// </summary>
        private string otherwiseText(Rules_EachRuleData[] obj, string rule_formula)
        {
            try
            {
                // Both the bare value CASH and the form already wrapped in doubled quotes are
                // treated as cash.
                if (obj[0].RM_Payment_Type == "''CASH''" || obj[0].RM_Payment_Type == "CASH")
                {
                    return "''C:'' + " + obj[0].RM_Asset + " + '':'' + LTRIM(STR(" + rule_formula + ",500,6))";
                }
                else if (obj[0].RM_Payment_Type == "SHARE")
                {
                    return "''S:'' + " + obj[0].RM_Asset + " + '':'' + LTRIM(STR(" + rule_formula + ",500,6))";
                }
                else
                {
                    return rule_formula;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Queues the attribute-row and master-row updates for a save. Existing attribute rows are
        /// read on oConn. Rules that are not DEAL, RFQ or GL get a RULE row inserted when none
        /// exists. Existing rows of DEAL, RFQ or GL rules are deleted. Every other case gets an
        /// update, which matches nothing for a DEAL, RFQ or GL rule without a row.
        /// </summary>
        private void UpdateComment(string templateId, Rules_EachRuleData[] obj, string rmIdValue, string scheme_alias, string loginID)
        {

            try
            {
                DataTable dt = new DataTable();

                string ruleLevel = obj[0].RM_Rule_Level;

                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source ");
                strSQL.Append("where UA_Link_Id = '").Append(rmIdValue).Append("' AND UA_Template_ID = '").Append(templateId).AppendLine("'");
                dt = oConn.GetDataTable(strSQL.ToString());

                if (dt.Rows.Count == 0 && ((ruleLevel != "DEAL") && (ruleLevel != "RFQ") && (ruleLevel != "GL")))
                {
                    strRule.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source(UA_Link_Id,UA_Template_ID,UA_Scheme_Alias,UA_Action_Type,UA_Created_By,UA_Created_At)");
                    strRule.Append(" VALUES('").Append(rmIdValue).Append("','").Append(templateId).Append("','").Append(scheme_alias).Append("','RULE','").Append(loginID).AppendLine("',GETDATE());");
                }
                else if (dt.Rows.Count != 0 && ((ruleLevel == "DEAL") || (ruleLevel == "RFQ") || (ruleLevel == "GL")))
                {
                    strRule.AppendLine("Delete " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source ");
                    strRule.Append(" WHERE UA_Link_Id='").Append(rmIdValue).Append("' AND UA_Template_ID='").Append(templateId).Append("';");
                }
                else
                {
                    strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source");
                    strRule.Append("SET UA_Updated_By='").Append(loginID).Append("',UA_Updated_At = GETDATE(),").Append("UA_Scheme_Alias='").Append(scheme_alias).AppendLine("',UA_Action_Type='RULE'");
                    strRule.Append("WHERE UA_Link_Id='").Append(rmIdValue).Append("' AND UA_Template_ID='").Append(templateId).AppendLine("';");
                }

                // These updates come after the attribute insert in the batch, so the UA_Field_Name
                // update reaches a row inserted just above.
                strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source");
                strRule.Append("SET RM_Scheme_Alias='").Append(scheme_alias).AppendLine("'");
                strRule.Append("WHERE RM_ID='").Append(rmIdValue).Append("' AND RM_Template_ID='").Append(templateId).AppendLine("';");
                strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source");
                strRule.Append("SET UA_Field_Name='").Append(obj[0].UA_Field_Name).AppendLine("'");
                strRule.Append("WHERE UA_Link_Id='").Append(rmIdValue).Append("' AND UA_Template_ID='").Append(templateId).AppendLine("';");

                strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source");
                // The payment type is stored inside single quotes: "'''" plus CASH plus "'''" puts
                // 'CASH', with its quotes, into the column. Rule details store it the same way.
                strRule.Append("SET RM_Payment_Type='''").Append(obj[0].RM_Payment_Type).AppendLine("'''");
                strRule.Append("WHERE RM_ID='").Append(rmIdValue).Append("' AND RM_Template_ID='").Append(templateId).AppendLine("';");

                strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source");
                strRule.Append("SET RM_Asset='").Append(obj[0].RM_Asset).AppendLine("'");
                strRule.Append("WHERE RM_ID='").Append(rmIdValue).Append("' AND RM_Template_ID='").Append(templateId).AppendLine("';");

                // A rule without a sequence number goes after the template's last one. MAX is NULL
                // for a template with no rules, so TryParse fails and the number is 1. Otherwise
                // max 7 gives 8.
                if (obj[0].RM_Seq_No == "")
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("Select max(RM_Seq_No) as maxSeqNo  from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source With (Nolock)");
                    strSQL.Append("Where RM_Template_ID='").Append(templateId).AppendLine("'");
                    dt = oConn.GetDataTable(strSQL.ToString());
                    string strmax = dt.Rows[0]["maxSeqNo"].ToString();
                    int maxSeqNo;
                    if (!int.TryParse(strmax, out maxSeqNo))
                        obj[0].RM_Seq_No = "1";
                    else
                        obj[0].RM_Seq_No = (maxSeqNo + 1).ToString();
                }
                strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source");
                strRule.Append("SET RM_Seq_No='").Append(obj[0].RM_Seq_No).AppendLine("'");
                strRule.Append("WHERE RM_ID='").Append(rmIdValue).Append("' AND RM_Template_ID='").Append(templateId).AppendLine("';");
                // The master insert queued earlier may already have written an empty RM_Active_YN.
                // The full update below runs later in the batch and overrides it with this
                // default.
                if (obj[0].RM_Active_YN == "")
                    obj[0].RM_Active_YN = "Y";

                strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source");
                strRule.Append("SET RM_Rule_Level='").Append(SqlText(obj[0].RM_Rule_Level)).Append("', RM_Description='").Append(SqlText(obj[0].RM_Description));
                strRule.Append("', RM_Frequency='").Append(SqlText(obj[0].RM_Frequency)).Append("', RM_Frequency_Source='").Append(SqlText(obj[0].RM_Frequency_Source)).Append("', Override_StartDate='").Append(SqlText(obj[0].Override_StartDate)).AppendLine("'");
                strRule.Append(", Override_EndDate='").Append(SqlText(obj[0].Override_EndDate)).Append("', RM_ACTION_CLASS='").Append(SqlText(obj[0].RM_ACTION_CLASS)).Append("', User_Facing_event='").Append(SqlText(obj[0].User_Facing_event)).Append("', RM_Misc2='").Append(SqlText(obj[0].RM_Misc2)).Append("',RM_Updated_By='").Append(SqlText(loginID)).AppendLine("',RM_Updated_At = GETDATE()");
                strRule.Append(", RM_Payment_YN='").Append(SqlText(obj[0].RM_Payment_YN)).Append("', RM_Active_YN='").Append(SqlText(obj[0].RM_Active_YN)).Append("', RM_RULE_BATCH='").Append(SqlText(obj[0].RM_RULE_BATCH)).Append("', UDF_Intersection_Field='").Append(SqlText(obj[0].UDF_Intersection_Field)).Append("', Transaction_Code='").Append(SqlText(obj[0].Transaction_Code)).Append("', Sub_Transaction_Code='").Append(SqlText(obj[0].Sub_Transaction_Code)).AppendLine("'");
                strRule.Append("WHERE RM_ID='").Append(rmIdValue).Append("' AND RM_Template_ID='").Append(templateId).AppendLine("';");

                return;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally { strSQL = null; }
        }

        /// <summary>
        /// Returns is_identity for the RM_Id column of rule_master_source. OBJECT_ID resolves the
        /// name in the accessor's current database, and there are no rows if the table or column is
        /// not found there.
        /// </summary>
        public DataTable DB_Is_identity_rule_master_source()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oOutput = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("select is_identity from sys.columns With (Nolock) ");
                strSQL.Append("where object_id = OBJECT_ID('rule_master_source','U') and name='RM_Id'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally { oConn = null; strSQL = null; }
        }
        /// <summary>
        /// Returns the RM_Id of every rule master row of the template.
        /// </summary>
        public DataTable DB_Get_all_Rm_Ids(string template_id)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT RM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source With (Nolock) ");
                strSQL.Append("where RM_Template_ID = '").Append(SqlText(template_id)).AppendLine("'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { oConn = null; strSQL = null; }
        }
        /// <summary>
        /// template_id goes into the query without quotes, so it must be a numeric literal for the
        /// statement to parse.
        /// </summary>
        public DataTable DB_Get_indexFieldName(string template_id)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("Select UA_Field_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source With (Nolock) ");
                strSQL.Append("where UA_Template_ID = ").Append(template_id).AppendLine(" and UA_Action_Type='INDEX'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { oConn = null; strSQL = null; }
        }
        /// <summary>
        /// Uses whatever accessor oConn holds, so the caller must have set it;
        /// DB_Update_Insert_RuleData does. The single row holds NULL when the table is empty.
        /// </summary>
        public DataTable DB_Get_max_RM_Id()
        {
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("select max(RM_Id) as maxId  from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source With (Nolock)");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { strSQL = null; }
        }
        /// <summary>
        /// Only queues the insert into strRule. Nothing reaches the database until the batch is
        /// executed.
        /// </summary>
        public void DB_InsertIntoRuleMasterSource(string RM_Id, string RM_Template_ID, string RM_Active_YN, string loginID)
        {
            try
            {
                strRule.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source(RM_Id,RM_Template_ID,RM_Active_YN,RM_Created_At,RM_Created_By)");
                strRule.Append(" VALUES('").Append(RM_Id).Append("','").Append(RM_Template_ID).Append("','").Append(RM_Active_YN).Append("',GETDATE(),'").Append(loginID).AppendLine("');");
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// RD_RM_id goes into the query without quotes, so it must be numeric. This method replaces
        /// oConn but does not clear it afterwards.
        /// </summary>
        public DataTable DB_Get_all_Rd_Ids(string RD_RM_id)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oOutput = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT RD_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source With (Nolock)");
                strSQL.Append("where RD_RM_ID =").AppendLine(RD_RM_id);
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { strSQL = null; }
        }
        /// <summary>
        /// Returns every placeholder name in the map table. It assigns a fresh accessor to oConn,
        /// which later reads in the same save then use.
        /// </summary>
        public DataTable DB_Get_UASM_PlaceHolder_Name()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("select UASM_PlaceHolder_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source_Map With (Nolock)");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { strSQL = null; }
        }
        /// <summary>
        /// Returns the id rows for one placeholder name. Callers read Rows[0], so a name without a
        /// row throws there.
        /// </summary>
        public DataTable DB_Get_UASM_PlaceHolder_ID(string UASM_PlaceHolder_Name)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("select UASM_PlaceHolder_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source_Map With (Nolock)");
                strSQL.Append(" where UASM_PlaceHolder_Name = '").Append(UASM_PlaceHolder_Name).AppendLine("'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;

            }
            finally { strSQL = null; }
        }

        /// <summary>
        /// Queues an insert of an INDEX attribute row when the template has none with this field
        /// name, otherwise an update of its link id. The existence check reads the table through
        /// oConn and does not see statements already queued in strRule.
        /// </summary>
        public void DB_Insert_IndexRuleData(string template_id, String uaLinkId, string UA_Field_Name, string scheme_alias, string loginID)
        {
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source With (Nolock)");
                strSQL.Append(" where UA_Template_ID='").Append(SqlText(template_id)).Append("' and UA_Action_Type='INDEX' and UA_Field_Name='").Append(SqlText(UA_Field_Name)).AppendLine("'");
                if (oConn.GetDataTable(strSQL.ToString()).Rows.Count == 0)
                {
                    strRule.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source(UA_Link_Id,UA_Field_Name,UA_Template_ID,UA_Created_By,UA_Scheme_Alias,UA_Action_Type,UA_Created_At)");
                    strRule.Append("VALUES('").Append(uaLinkId).Append("','").Append(SqlText(UA_Field_Name)).Append("','").Append(SqlText(template_id)).Append("','").Append(loginID).Append("','").Append(scheme_alias).AppendLine("','INDEX',GETDATE());");

                }
                else
                {
                    strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source");
                    strRule.Append(" set  UA_Link_Id  = '").Append(uaLinkId).Append("' where UA_Template_ID = '").Append(SqlText(template_id)).Append("' and UA_Action_Type = 'INDEX' and UA_Field_Name = '").Append(SqlText(UA_Field_Name)).AppendLine("';");
                }
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { strSQL = null; }
        }

        /// <summary>
        /// Appends the text as given. Callers pass text whose quotes are already doubled, such as
        /// the result of otherwiseText.
        /// </summary>
        public void DB_Update_rm_otherwise(string RM_Otherwise_Text, string RM_Template_ID, string RM_Id)
        {
            try
            {
                strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source");
                strRule.Append(" set  RM_Otherwise_Text  = '").Append(RM_Otherwise_Text).Append("' where RM_Template_ID = '").Append(RM_Template_ID).Append("' and RM_Id = '").Append(RM_Id).AppendLine("';");
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Queues the formula as given. The caller has doubled any quotes in it already.
        /// </summary>
        public void DB_Update_RM_Formula(string RM_Formula, string RM_Template_ID, string RM_Id)
        {
            try
            {
                strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source");
                strRule.Append(" set  RM_Formula  = '").Append(RM_Formula).Append("' where RM_Template_ID = '").Append(RM_Template_ID).Append("' and RM_Id = '").Append(RM_Id).AppendLine("';");
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Queues a field-name update on the attribute row linked to the rule within the template.
        /// The value is appended as given.
        /// </summary>
        public void DB_Update_UA_Field_Name(string UA_Field_Name, string UA_Template_ID, string UA_Link_Id)
        {

            try
            {
                strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source");
                strRule.Append(" set UA_Field_Name  = '").Append(UA_Field_Name).Append("' where UA_Template_ID = '").Append(UA_Template_ID).Append("' and UA_Link_Id = '").Append(UA_Link_Id).AppendLine("'");

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Reads through the caller's oConn. RD_RM_ID goes in without quotes, so it must be
        /// numeric. A rule with no details yields one row holding NULL.
        /// </summary>
        public DataTable DB_Get_max_RD_Seq_No(string RD_RM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("select max(RD_Seq_No) as maxRDSeqNo  from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source With (Nolock)");
                strSQL.Append("where RD_RM_ID=").AppendLine(RD_RM_ID);
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { strSQL = null; }
        }
        /// <summary>
        /// Compares name with the column names of rule_details_source in sys.columns. Only
        /// updateInsertRuleDetails calls it, passing a rule id.
        /// </summary>
        public DataTable DB_Is_identity_rule_details_source(string name)
        {

            DataTable oOutput = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("select is_identity from sys.columns With (Nolock) ");
                strSQL.Append("where object_id = OBJECT_ID('rule_details_source','U') and name='").Append(name).AppendLine("'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally { strSQL = null; }
        }
        /// <summary>
        /// Takes the maximum over the whole details table, not per rule, so detail ids are unique
        /// across rules. Reads through the caller's oConn.
        /// </summary>
        public DataTable DB_Get_max_RD_Id()
        {
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT MAX(RD_Id) as MaxRdId  from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source With (Nolock)");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exp)
            {
                oConn.RollBackTransaction(true);
                throw exp;
            }
            finally { strSQL = null; }
        }
        /// <summary>
        /// With no detail id or in INSERT mode, queues an insert with a newly allocated id;
        /// otherwise it queues an update keyed by RD_ID and RD_RM_ID. The payment type is wrapped
        /// in quotes as in the master row. rd_otherwise goes into RD_Result_Text.
        /// </summary>
        public void DB_Insert_Update_Rule_Details_Source(string rdIdVal, string RM_ID, string RM_Asset, string RM_Payment_Type, string rule_condition_text, string rdActiveYN, string rule_formula, string rd_otherwise, string rdSeqNo, string mode)
        {
            try
            {
                if (rdIdVal == "" || mode == "INSERT")
                {
                    // An empty table gives NULL, so TryParse leaves 0 and the new id is 1.
                    string rdIds = DB_Get_max_RD_Id().Rows[0]["MaxRdId"].ToString();
                    int maxRdId;
                    int.TryParse(rdIds, out maxRdId);
                    int nextRdId = maxRdId + 1;
                    // Keeps ids unique within one batch, since queued inserts are not yet visible
                    // to MAX. The max is 40 and 41 has been queued, so the next id is 42.
                    if (nextRdId <= lastQueuedRdId)
                        nextRdId = lastQueuedRdId + 1;
                    lastQueuedRdId = nextRdId;
                    rdIds = nextRdId.ToString();
                    strRule.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source(RD_ID,RD_RM_ID,RD_Condition_Text,RD_Active_YN,RD_Formula,RD_Asset,RD_Payment_Type,RD_Result_Text,RD_Seq_No)");
                    strRule.Append(" VALUES('").Append(rdIds).Append("','").Append(RM_ID).Append("','").Append(rule_condition_text).Append("','").Append(rdActiveYN).Append("','").Append(rule_formula).Append("','").Append(RM_Asset).Append("','''").Append(RM_Payment_Type).Append("''','").Append(rd_otherwise).Append("','").Append(rdSeqNo).AppendLine("');");
                }
                else
                {
                    strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source");
                    strRule.Append("set RD_Condition_Text  = '").Append(rule_condition_text).Append("', RD_Formula = '").Append(rule_formula).Append("', RD_Active_YN = '").Append(rdActiveYN).Append("', RD_Asset = '").Append(RM_Asset).Append("', RD_Payment_Type = '''").Append(RM_Payment_Type).Append("''', RD_Result_Text = '").Append(rd_otherwise).Append("', RD_Seq_No = '").Append(rdSeqNo).AppendLine("'");
                    strRule.Append("where RD_ID= '").Append(rdIdVal).Append("' and RD_RM_ID = '").Append(RM_ID).AppendLine("';");
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Same update as DB_Update_RM_Formula, except RM_Template_ID goes in without quotes, so it
        /// must be numeric here.
        /// </summary>
        public void DB_UpdateElse(string RM_Formula, string RM_Template_ID, string RM_Id)
        {
            try
            {
                strRule.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source");
                strRule.Append(" set RM_Formula = '").Append(RM_Formula).AppendLine("'");
                strRule.Append("where RM_Template_ID = ").Append(RM_Template_ID).Append(" and RM_Id = '").Append(RM_Id).AppendLine("';");
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }
}
