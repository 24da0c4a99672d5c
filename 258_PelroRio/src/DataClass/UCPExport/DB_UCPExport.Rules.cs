/*
 * Builds one T-SQL batch that recreates a template's rule set under a target scheme code, then
 * either runs it or adds it to an export script. DB_InsertRules first resolves the entity code and
 * clears the target scheme's existing rules. It then walks the rule rows, appending for each one
 * its event master and event configuration rows, the rule itself, its detail rows and its
 * custom-field mappings. After that loop it appends the INDEX placeholder map and mappings, the
 * template sub-codes and the schedules, all in the class-level strSQL builder. In IMPORT mode the
 * batch is executed in one transaction; otherwise it is wrapped and appended to the class-level
 * sUCPSetupScripts, and because child rows find their new parents by template and sequence number,
 * the order of appends matters.
 */
namespace PelroRio.DataClass.UCPExport
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;

    internal partial class DB_UCPExport
    {

        /// <summary>
        /// The five tables carry the source rows: _dtRMS holds rules, _dtRDS holds details keyed by
        /// RD_RM_ID, _dtUAS holds custom-field mappings keyed by UA_Link_ID or typed INDEX, _dtTSS
        /// holds sub-codes and _dtTSM holds schedules. _dtRDS may be null, while _dtRMS, _dtUAS,
        /// _dtTSS and _dtTSM are read without a null check. _sSchemeName only selects the source
        /// event settings, _sSchemeCode names the target, and strTemplateIDForUDFSRC is the source
        /// template code used for the placeholder lookup. The result is Success or DB_Unsuccessful;
        /// exceptions are logged and rethrown.
        /// </summary>
        internal PelroRio.SVCLib.Core.DB.Database_Transaction_Response DB_InsertRules(DataTable _dtRMS, DataTable _dtRDS,
           DataTable _dtUAS, string _sTemplateCode, string _sTemplateCodeNew, string _sSchemeCode // targetschemecode
           , PelroRio.SVCLib.Core.DB.IFINIQDBAccess _oDBTrans, string _sSchemeName, string _mode, string UserID,
           Int64 EntityID, DataTable _dtTSM, DataTable _dtTSS, string strTemplateIDForUDFSRC)
        {
            // Every step below sits inside this try, including the reads made through the accessor
            // while the script is built. A failure anywhere reaches the logging catch at the end
            // instead of returning a response value.
            try
            {
                // strSQL is a field shared across the partial class, so it is replaced here rather
                // than declared. Text left over from an earlier call is dropped before this call
                // appends anything.
                strSQL = new StringBuilder();
                StringBuilder SQLStr;
                // These counters live for the whole call. i counts processed rules and is later
                // reset to count placeholder rows. j and k index schedule and sub-code rows, l
                // counts detail inserts across all rules, and detailCounter holds the current
                // rule's source RM_ID.
                int i = 0;
                int j = 0;
                int k = 0;
                int detailCounter = 0;
                int l = 0;
                // Every template reference in the generated script is the SQL variable
                // @TemplateId, so the target template id is resolved when the script runs. The two
                // values passed in are discarded here.
                _sTemplateCode = "@TemplateId";
                _sTemplateCodeNew = "@TemplateId";

                // With no accessor passed in, a new UCP accessor is created. The entity lookup and
                // the identity checks then use that one.
                if (_oDBTrans == null)
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The entity id is turned into its entity code with one scalar read, made on the
                // accessor chosen above at the time the script is built.
                StringBuilder sb = new StringBuilder();
                 sb.AppendLine("select entity_code from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master WITH(NOLOCK) ");
                // EntityID is a 64-bit integer, so its text holds only digits and possibly a
                // leading minus sign before it is placed between the quotes.
                sb.AppendLine("Where entity_id ='"+  EntityID.ToString()  +"'");
                // The entity is carried by its code, not its id. Each generated statement turns
                // the code back into an id with a subquery on entity_master, so the script follows
                // whatever id that code has in the database where it runs.
                var EntityCode= _oDBTrans.ExecuteStringScalar(sb.ToString(), "");
                sb = null;

              
                // The target scheme's existing rules are removed before anything is built. If that
                // fails, the method returns Failure and no script is produced or run.
                if (DB_Delete_Rules(_sTemplateCodeNew, _sSchemeCode, _oDBTrans, _mode) != Database_Transaction_Response.Success)
                    return Database_Transaction_Response.DB_Unsuccessful;


                #region Tranche Event Master Script Initializing

                // The builder is cleared a second time after DB_Delete_Rules has run. From here on
                // the batch holds only the statements this method appends.
                strSQL = new StringBuilder();
                // Rows are taken in the table's order, and each one appends its blocks in a fixed
                // sequence: event master, event configuration, rule master, details, then
                // custom-field mappings. Details and mappings must follow their rule, because
                // their parent lookups read rows that the same batch inserts earlier.
                foreach (DataRow dtr in _dtRMS.Rows)
                {
                    // The source RM_ID links a rule to its details through RD_RM_ID and to its
                    // custom-field mappings through UA_Link_ID. The new rule gets its own id, so
                    // the children find it again through the sequence-number subqueries.
                    detailCounter = Convert.ToInt32(dtr["RM_ID"]);
                    #region Tranche Event Master Script
                    // The source event master row is read now on the build-time accessor. The
                    // values written into the script therefore come from the database the script
                    // is built against, not the one it later runs on.
                    SQLStr = new StringBuilder();
                    DataTable dt = new DataTable("RMACtionClass");
                    SQLStr.AppendLine(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Event_Master WITH(NOLOCK) WHERE TEM_Code='" + Core_String.gFixSQLString(dtr["RM_ACTION_CLASS"].ToString()) + "'");
                    // When the action class has no row here, dt is empty. Both event master checks
                    // below then skip, and nothing is written for Tranche_Event_Master for this
                    // rule.
                    dt = _oDBTrans.GetDataTable(SQLStr.ToString());



                    #endregion
                    #region Event Configuration Master
                    SQLStr = new StringBuilder();
                    DataTable dt1 = new DataTable("EventConfigurationMaster");
                    // The source row is found by scheme name, while the generated statements below
                    // match the target by scheme code.
                    SQLStr.AppendLine(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Event_Configuration_Master WITH(NOLOCK) WHERE Event_Name='" + Core_String.gFixSQLString(dtr["RM_ACTION_CLASS"].ToString()) + "' and Scheme_Code= '" + Core_String.gFixSQLString(_sSchemeName) + "' and ECM_Entity_ID=(select entity_id from entity_master where entity_code = '" + Core_String.gFixSQLString(EntityCode) + "')");
                    // dt1 decides whether an Event_Configuration_Master block is written at all.
                    // With no match for this action class, scheme name and entity, the target's
                    // existing event setting is neither deleted nor replaced.
                    dt1 = _oDBTrans.GetDataTable(SQLStr.ToString());
                    #endregion
                    // Each rule's block begins with an empty line, which keeps the exported script
                    // readable and separates it from the previous rule's last statement.
                    strSQL.AppendLine("");
                    // The header line only marks each rule's block in the exported script with the
                    // time the script was built; it has no effect when run.
                    strSQL.AppendLine("/****** Tranche_Event_Master Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    #region Tranche Event Master Script
                    // The event master row is shared by event code across schemes, so it is
                    // inserted only when the code is not already present. An existing row is left
                    // unchanged.
                    if (dt.Rows.Count > 0)
                        strSQL.AppendLine("IF NOT EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Event_Master ").Append(DB_Com_Methods.WNLC()).AppendLine(" where TEM_Code ='" + Core_String.gFixSQLString(dtr["RM_ACTION_CLASS"].ToString()) + "')");
                    // With no source row for the action class, no insert body is written for the
                    // event master.
                    if (dt.Rows.Count > 0)
                    {
                        // The BEGIN and End pair makes the IF NOT EXISTS written just above cover
                        // the whole insert, not only its first line.
                        strSQL.AppendLine("BEGIN");
                        strSQL.AppendLine("INSERT INTO [dbo].[Tranche_Event_Master]( "); // EntityID is added to insert in migrate
                        // Without an identity column the id is written explicitly, as MAX plus one
                        // computed inside the same statement.
                        if (!_oDBTrans.IsIdentitySet("[Tranche_Event_Master]", "TEM_ID"))
                            strSQL.AppendLine("TEM_ID, ");
                        strSQL.AppendLine("[TEM_Code] " + Environment.NewLine + ",[TEM_LongName] "
                           + Environment.NewLine + ",[TEM_Payment_YN] " + Environment.NewLine +
                           ",[TEM_Confirmation_YN] " + Environment.NewLine + ",[TEM_GL_Entry_YN] " + Environment.NewLine +
                           ",[TEM_Same_Day_Process_YN] " + Environment.NewLine
                           + ",[TEM_Active_YN] " + Environment.NewLine + ",[TEM_Termination_YN] " + Environment.NewLine +
                           ",[TEM_Created_By] " + Environment.NewLine + ",[TEM_Created_At] " + Environment.NewLine +
                           ",[TEM_Updated_By] " + Environment.NewLine
                           + ",[TEM_Updated_At] " + Environment.NewLine + ",[TEM_Misc1] " + Environment.NewLine +
                           ",[TEM_Misc2] " + Environment.NewLine + ",[TEM_Misc3] " + Environment.NewLine +
                           ",[TEM_Misc4] " + Environment.NewLine
                           + ",[TEM_Misc5] " + Environment.NewLine + ",[TEM_Collaterlized_DealPayment] " + Environment.NewLine +
                           ",[TEM_Watch_YN] " + Environment.NewLine + ",[TEM_Colour] " + Environment.NewLine +
                           ",[TEM_EntityID]) ");
                        // An INSERT with a SELECT of literals and no FROM yields exactly one row.
                        // It also lets the MAX subquery sit in the value list as an ordinary
                        // expression.
                        strSQL.AppendLine("SELECT");
                        // This must follow the same identity check as the column list above so
                        // that the column count and the value count agree.
                        if (!_oDBTrans.IsIdentitySet("[Tranche_Event_Master]", "TEM_ID"))
                            strSQL.Append("( Select ISNULL(MAX(TEM_ID),0) + ").Append(1).Append(" From ").Append
                                (PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Event_Master ").Append(DB_Com_Methods.WNLC()).AppendLine("),");

                        // Only the first matching source row is copied; if several rows share the
                        // code, the rest are ignored. The values must stay in the same order as
                        // the 21 columns named above, with TEM_ID in front when there is no
                        // identity.
                        strSQL.AppendLine("'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_Code"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_LongName"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_Payment_YN"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_Confirmation_YN"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_GL_Entry_YN"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_Same_Day_Process_YN"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_Active_YN"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_Termination_YN"].ToString()) + "'");
                        // The four audit columns take SYSTEM and the server time in the order
                        // Created_By, Created_At, Updated_By, Updated_At, so the literal and the
                        // function alternate.
                        strSQL.AppendLine(",'SYSTEM'");
                        strSQL.AppendLine(",Getdate()");
                        strSQL.AppendLine(",'SYSTEM'");
                        strSQL.AppendLine(",getdate()");
                        // The five misc columns are written as empty strings rather than copied
                        // from the source row.
                        strSQL.AppendLine(",''");
                        strSQL.AppendLine(",''");
                        strSQL.AppendLine(",''");
                        strSQL.AppendLine(",''");
                        strSQL.AppendLine(",''");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_Collaterlized_DealPayment"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_Watch_YN"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt.Rows[0]["TEM_Colour"].ToString()) + "'");
                        // The entity is resolved by code in the target database. Append rather
                        // than AppendLine leaves End on the same line right after the closing
                        // parenthesis, where it still reads as a separate keyword.
                        strSQL.Append(", (select entity_id from entity_master  with(nolock) where entity_code = '" + Core_String.gFixSQLString(EntityCode) + "')");
                        strSQL.AppendLine("End ");
                    }
                    #endregion
                    #region Event Configuration Master
                    // The source row, found by scheme name, drives a full replace of the target
                    // row keyed by scheme code, event name and entity.
                    if (dt1.Rows.Count > 0)
                    {
                        strSQL.AppendLine("");
                        // When the source has an event setting, any target row for the same event,
                        // scheme and entity is deleted first and then re-inserted. The result
                        // replaces the old row rather than adding a duplicate.
                        strSQL.AppendLine("IF  EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Event_Configuration_Master ").Append(DB_Com_Methods.WNLC()).AppendLine(" where Event_Name ='" + Core_String.gFixSQLString(dtr["RM_ACTION_CLASS"].ToString()) + "' and Scheme_Code= '" + Core_String.gFixSQLString(_sSchemeCode) + "' and ECM_Entity_ID=(select entity_id from entity_master where entity_code = '" + Core_String.gFixSQLString(EntityCode) + "'))");
                        // This BEGIN and End around the delete is the single statement that the IF
                        // EXISTS above applies to.
                        strSQL.AppendLine("BEGIN");
                        // The delete uses the same three keys as the IF EXISTS check, so it
                        // removes the rows that check found.
                        strSQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Configuration_Master where Scheme_Code='" + Core_String.gFixSQLString(_sSchemeCode) + "' and ECM_Entity_ID= (select entity_id from entity_master where entity_code = '" + Core_String.gFixSQLString(EntityCode) + "') and Event_Name ='" + Core_String.gFixSQLString(dtr["RM_ACTION_CLASS"].ToString()) + "'");
                        strSQL.AppendLine("End ");
                        // The IF written above governs only the delete block. This BEGIN and End
                        // has no condition, so the insert runs whether or not a row was deleted.
                        strSQL.AppendLine("BEGIN");
                        strSQL.AppendLine("INSERT INTO [dbo].[Event_Configuration_Master]( "); // EntityID is added to insert in migrate
                        if (!_oDBTrans.IsIdentitySet("[Event_Configuration_Master]", "ECM_Id"))
                            strSQL.AppendLine("ECM_Id, ");
                        // Twelve columns follow, plus ECM_Id in front when the table has no
                        // identity. The values below must keep the same order.
                        strSQL.AppendLine("[Event_Name] " + Environment.NewLine + ",[Warning_Days] "
                           + Environment.NewLine + ",[Scheme_Code] " + Environment.NewLine +
                           ",[Colour] " + Environment.NewLine + ",[Warning_Remark] " + Environment.NewLine +
                           ",[Active_YN] " + Environment.NewLine
                           + ",[ECM_Entity_ID] " + Environment.NewLine + ",[ECM_Entity_NAme] " + Environment.NewLine +
                           ",[DISPLAY_YN] " + Environment.NewLine + ",[Web_YN] " + Environment.NewLine +
                           ",[Event_Group_Name]" + Environment.NewLine + ",[Docgen_Event_Code] )");
                        strSQL.AppendLine("SELECT");
                        // This is paired with the identity check on the column list above; the two
                        // must change together.
                        if (!_oDBTrans.IsIdentitySet("[Event_Configuration_Master]", "ECM_Id"))
                            strSQL.Append("( Select ISNULL(MAX(ECM_Id),0) + ").Append(1).Append(" From ").Append
                                (PELRORIO_DBN.Instance().CommonDBName).Append("..Event_Configuration_Master ").Append(DB_Com_Methods.WNLC()).AppendLine("),");

                        strSQL.AppendLine("'" + Core_String.gFixSQLString(dt1.Rows[0]["Event_Name"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt1.Rows[0]["Warning_Days"].ToString()) + "'");
                        // The scheme column takes the target scheme code, not the source row's
                        // Scheme_Code. This is what moves the setting to the new scheme.
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_sSchemeCode) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt1.Rows[0]["Colour"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt1.Rows[0]["Warning_Remark"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt1.Rows[0]["Active_YN"].ToString()) + "'");
                        // Like the event master, the configuration row takes its entity id from
                        // the target's entity_master by code. The entity name is still copied from
                        // the source row.
                        strSQL.Append(", (select entity_id from entity_master  with(nolock) where entity_code = '" + Core_String.gFixSQLString(EntityCode) + "')");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt1.Rows[0]["ECM_Entity_NAme"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt1.Rows[0]["DISPLAY_YN"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt1.Rows[0]["Web_YN"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt1.Rows[0]["Event_Group_Name"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt1.Rows[0]["Docgen_Event_Code"].ToString()) + "'");
                        // The configuration insert ends here. The rule master insert that follows
                        // has no condition and is written for every rule row.
                        strSQL.AppendLine("End ");
                    }

                    #endregion

                    #region Rule Master Script

                    // There is no existence check on the rule itself. It relies on the delete step
                    // at the start having cleared the target scheme's rules, and the method stops
                    // before this point when that step fails.
                    strSQL.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source(");
                    // Both identity checks for Rule_Master_Source must give the same answer, or
                    // the INSERT column and value lists go out of step.
                    if (!_oDBTrans.IsIdentitySet("Rule_Master_Source", "RM_Id"))
                        strSQL.AppendLine("RM_ID, ");
                    // Thirty-three columns here plus the twenty-two appended below make
                    // fifty-five. The value list that follows supplies them in the same order,
                    // with RM_ID in front when the table has no identity.
                    strSQL.AppendLine(" RM_Scheme_Alias " + Environment.NewLine + " ,RM_Template_ID " + Environment.NewLine
                        + " ,RM_Seq_No " + Environment.NewLine + " ,RM_Description " + Environment.NewLine +
                        " ,RM_Rule_Level " + Environment.NewLine + " ,RM_Otherwise_Text " + Environment.NewLine
                        + " ,RM_Frequency " + Environment.NewLine + " ,RM_Start_Date " + Environment.NewLine +
                        " ,RM_End_Date " + Environment.NewLine + " ,RM_Pre_Days " + Environment.NewLine
                        + " ,RM_Payment_YN " + Environment.NewLine + " ,RM_Active_YN " + Environment.NewLine +
                        " ,RM_Entity_Id " + Environment.NewLine + " ,RM_Odd_At_Start " + Environment.NewLine
                        + " ,RM_Created_At " + Environment.NewLine + " ,RM_Created_By " + Environment.NewLine +
                        " ,RM_Updated_At " + Environment.NewLine + " ,RM_Updated_By " + Environment.NewLine
                        + " ,RM_Misc1 " + Environment.NewLine + " ,RM_Misc2 " + Environment.NewLine +
                        " ,RM_Misc3 "
                        + Environment.NewLine + " ,RM_Schedule_Date_Adjustment " + Environment.NewLine +
                        " ,RM_Pre_Date_Adjustment " + Environment.NewLine + " ,RM_Holiday_Check_YN "
                        + Environment.NewLine + " ,RM_Holiday_Ccys " + Environment.NewLine + " " +
                        ",RM_Duplicate_Events_Per_Day_YN " + Environment.NewLine + " ,RM_Fwd_Next_Month_YN "
                        + Environment.NewLine + " ,RM_ACTION_CLASS " + Environment.NewLine +
                        " ,RM_Weekend_Holiday_Check_YN " + Environment.NewLine
                        + " ,RM_ALLOW_FIXING_ON_HOLIDAY_YN " + Environment.NewLine + " ,RM_Formula " +
                        Environment.NewLine + " ,RM_Asset " + Environment.NewLine + " ,RM_Payment_Type ");

                    strSQL.AppendLine(",RM_Rule_batch");
                    strSQL.AppendLine(",RM_Frequency_Source");
                    strSQL.AppendLine(",RM_Workflow_Type");
                    strSQL.AppendLine(",RM_Workflow_SubType");
                    strSQL.AppendLine(",RM_Reference_Event");
                    strSQL.AppendLine(",RM_Insert_Condition");
                    strSQL.AppendLine(",Sub_Transaction_Code");
                    strSQL.AppendLine(",Transaction_Code");
                    strSQL.AppendLine(",UDF_Intersection_Field");
                    strSQL.AppendLine(",RM_Message_Format");
                    strSQL.AppendLine(",RM_Payment_Date");
                    strSQL.AppendLine(",User_Facing_event");
                    strSQL.AppendLine(",Override_StartDate");
                    strSQL.AppendLine(",Override_EndDate");
                    strSQL.AppendLine(",RM_Default_Rounding");
                    strSQL.AppendLine(",RM_FixingCurrency");
                    strSQL.AppendLine(",RM_SettlementCurrency");
                    strSQL.AppendLine(",RM_IntermediateCurrency");
                    strSQL.AppendLine(",RM_ResetLag");
                    strSQL.AppendLine(",RM_ScheduleConfig");
                    strSQL.AppendLine(",RM_DayBasis");
                    strSQL.AppendLine(",RM_Deal_type");
                    strSQL.AppendLine(")");

                    // One SELECT of literals per rule row gives one inserted rule per row of
                    // _dtRMS.
                    strSQL.AppendLine("SELECT");
                    // Without an identity, RM_ID becomes the table's current maximum plus one,
                    // read when the statement runs.
                    if (!_oDBTrans.IsIdentitySet("Rule_Master_Source", "RM_Id"))
                        strSQL.Append("( Select ISNULL(MAX(RM_ID),0) + ").Append(1).Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master_Source ").Append(DB_Com_Methods.WNLC()).AppendLine("),");
                    // Rules are written under the target scheme code, not the source alias carried
                    // in the row.
                    strSQL.Append("'").Append(Core_String.gFixSQLString(_sSchemeCode.ToString())).AppendLine("',");
                    // The variable is appended unquoted because it holds a numeric template id at
                    // run time.
                    strSQL.Append(_sTemplateCodeNew);
                    // The sequence number is the key the detail and mapping subqueries later use
                    // to find this rule's new RM_Id. It is written as text, so the subqueries
                    // compare it in the same quoted form.
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Seq_No"].ToString())).AppendLine("'");
                    // The description escapes single quotes directly by doubling them, for example
                    // O'Neil becomes O''Neil.
                    strSQL.Append(",'").Append(dtr["RM_Description"].ToString().Replace("'", "''")).AppendLine("'");
                    // The rule level is copied as stored. The same value later decides whether
                    // custom-field mappings are written for this rule.
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Rule_Level"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Otherwise_Text"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Frequency"].ToString())).AppendLine("'");
                    // Dates are rewritten through Core_Date into the text form the generated
                    // script expects, rather than copied from the cell as stored.
                    strSQL.Append(",'").Append(Core_Date.PelroRioDateTime(dtr["RM_Start_Date"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_Date.PelroRioDateTime(dtr["RM_End_Date"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Pre_Days"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Payment_YN"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Active_YN"].ToString())).AppendLine("'");
                    // RM_Entity_Id is copied from the source row as it is. The event tables above
                    // instead look the entity id up by code in the target.
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Entity_Id"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Odd_At_Start"].ToString())).AppendLine("'");
                    // Audit columns always get the current server time and SYSTEM, whatever the
                    // source row holds.
                    strSQL.AppendLine(",getdate()");
                    // From here several values use Append without a line break, so they run
                    // together on one line. The leading commas keep them separate in SQL.
                    strSQL.Append(",'SYSTEM'");
                    strSQL.Append(",getdate()");
                    strSQL.Append(",'SYSTEM'");
                    // The misc columns keep the source values here, while the event master block
                    // blanks its own misc columns.
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Misc1"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Misc2"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Misc3"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Schedule_Date_Adjustment"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Pre_Date_Adjustment"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Holiday_Check_YN"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Holiday_Ccys"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Duplicate_Events_Per_Day_YN"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Fwd_Next_Month_YN"].ToString())).AppendLine("'");
                    // The action class ties this rule to the event master and configuration rows
                    // written earlier in the same block.
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_ACTION_CLASS"].ToString()
                                ))
                            .AppendLine("'");
                    strSQL.Append(",'")
                        .Append(Core_String.gFixSQLString(dtr["RM_Weekend_Holiday_Check_YN"].ToString()))
                        .AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_ALLOW_FIXING_ON_HOLIDAY_YN"].ToString())).AppendLine("'");
                    strSQL.Append(",'")
                        .Append(Core_String.gFixSQLString(dtr["RM_Formula"].ToString()))
                        .AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Asset"].ToString())).AppendLine("'");
                    strSQL.Append(",'")
                        .Append(Core_String.gFixSQLString(dtr["RM_Payment_Type"].ToString()))
                        .AppendLine("'");
                    // The twenty-two trailing values map one to one onto the columns appended
                    // after the main column list, ending with RM_Deal_type.
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Rule_batch"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Frequency_Source"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Workflow_Type"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Workflow_SubType"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Reference_Event"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Insert_Condition"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["Sub_Transaction_Code"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["Transaction_Code"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["UDF_Intersection_Field"].ToString())).AppendLine("'");
                    strSQL.Append(",'")
                        .Append(Core_String.gFixSQLString(dtr["RM_Message_Format"].ToString()))
                        .AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Payment_Date"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["User_Facing_event"].ToString())).AppendLine("'");
                    // The override dates are passed as text through the string helper, not through
                    // the date formatter used for the start and end dates.
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["Override_StartDate"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["Override_EndDate"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Default_Rounding"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_FixingCurrency"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_SettlementCurrency"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_IntermediateCurrency"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_ResetLag"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_ScheduleConfig"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_DayBasis"].ToString())).AppendLine("'");
                    // The value list ends without a terminator. The next block's leading empty
                    // line and keyword start the following statement.
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr["RM_Deal_type"].ToString())).AppendLine("'");
                    #endregion

                    // A null or empty detail table skips details for every rule, but the rule rows
                    // themselves are still written.
                    if (_dtRDS != null && _dtRDS.Rows.Count > 0)
                    {
                        DataTable dt2 = new DataTable();
                        // The filter is built from the integer RM_ID. A rule whose source RM_ID is
                        // 42 selects with RD_RM_ID=42, which matches only that rule's details.
                        var cnt =
                            _dtRDS.Select("RD_RM_ID=" + detailCounter.ToString()).Count();
                        if (cnt > 0)
                        {
                            // The count is checked first because CopyToDataTable throws on an
                            // empty row set. Filtering once more here returns the same rows that
                            // were counted.
                            dt2 = _dtRDS.Select("RD_RM_ID=" + detailCounter.ToString()).CopyToDataTable();
                            // Each detail row yields its own INSERT. It is appended straight after
                            // the rule and before any custom-field mappings of the same rule.
                            foreach (DataRow dtr1 in dt2.Rows)
                            {
                                #region Rule Details Source Script
                                // Details are written only when the parent has a sequence number,
                                // because the RD_RM_ID subquery matches on it. A parent with an
                                // empty RM_Seq_No loses its details.
                                if (!(dtr["RM_Seq_No"].ToString() == ""))
                                {
                                    strSQL.AppendLine("");
                                    strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Details_Source ");
                                    strSQL.AppendLine("(");
                                    // The identity check is repeated for each detail row. The
                                    // column list and value list must still agree, as for the
                                    // tables above.
                                    if (!_oDBTrans.IsIdentitySet("Rule_Details_Source", "RD_ID"))
                                        strSQL.AppendLine("RD_ID, ");
                                    // Thirteen columns follow the optional RD_ID, starting with
                                    // the parent link RD_RM_ID.
                                    strSQL.AppendLine(" RD_RM_ID" + Environment.NewLine + " ,RD_Seq_No "
                                        + Environment.NewLine + " ,RD_Condition_Text " + Environment.NewLine +
                                        " ,RD_Result_Text " + Environment.NewLine + " ,RD_Start_Date "
                                        + Environment.NewLine + " ,RD_End_Date " + Environment.NewLine +
                                        " ,RD_Active_YN " + Environment.NewLine + " ,RD_Misc1 "
                                        + Environment.NewLine + " ,RD_Misc2 " + Environment.NewLine +
                                        " ,RD_Misc3 " + Environment.NewLine + " ,RD_Formula "
                                        + Environment.NewLine + " ,RD_Asset " + Environment.NewLine +
                                        " ,RD_Payment_Type ) "
                                        );
                                    strSQL.AppendLine("SELECT");
                                    if (!_oDBTrans.IsIdentitySet("Rule_Details_Source", "RD_ID"))
                                        strSQL.Append("( Select ISNULL(MAX(RD_ID),0) + ").Append(l + 1).Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Details_Source ").Append(DB_Com_Methods.WNLC()).AppendLine("),");
                                    // This subquery finds the rule row inserted just above by
                                    // matching template and sequence number. The master insert
                                    // must therefore stay ahead of its details, and the sequence
                                    // number must identify one active rule per template. If the
                                    // subquery returns more than one row, the statement fails.
                                    strSQL.AppendLine("(select RM_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source where RM_Template_ID=" + _sTemplateCodeNew + " and RM_Seq_No= '" + Core_String.gFixSQLString(dtr["RM_Seq_No"].ToString()) + "' and RM_Active_YN='Y' )");
                                    // The detail's own sequence number is copied unchanged; only
                                    // the parent link is rebuilt by the subquery.
                                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr1["RD_Seq_No"].ToString())).AppendLine("'");
                                    strSQL.Append(",'")
                                        .Append(Core_String.gFixSQLString(dtr1["RD_Condition_Text"].ToString()))
                                        .AppendLine("'");
                                    strSQL.Append(",'")
                                        .Append(Core_String.gFixSQLString(dtr1["RD_Result_Text"].ToString()))
                                        .AppendLine("'");
                                    // Detail dates pass through the same date-time formatter as
                                    // the rule's start and end dates.
                                    strSQL.Append(",'")
                                        .Append(Core_Date.PelroRioDateTime(dtr1["RD_Start_Date"].ToString()))
                                        .AppendLine("'");
                                    strSQL.Append(",'")
                                        .Append(Core_Date.PelroRioDateTime(dtr1["RD_End_Date"].ToString()))
                                        .AppendLine("'");
                                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr1["RD_Active_YN"].ToString())).AppendLine("'");
                                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr1["RD_Misc1"].ToString())).AppendLine("'");
                                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr1["RD_Misc2"].ToString())).AppendLine("'");
                                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr1["RD_Misc3"].ToString())).AppendLine("'");
                                    strSQL.Append(",'")
                                        .Append(Core_String.gFixSQLString(dtr1["RD_Formula"].ToString()))
                                        .AppendLine("'");
                                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dtr1["RD_Asset"].ToString())).AppendLine("'");
                                    strSQL.Append(",'")
                                        .Append(Core_String.gFixSQLString(dtr1["RD_Payment_Type"].ToString()))
                                        .AppendLine("'");
                                    // l is not reset per rule, so it keeps counting details across
                                    // the whole call. It feeds the offset in the RD_ID subquery
                                    // above.
                                    l++;
                                    #endregion
                                }
                            }
                        }
                    }

                    // Custom-field mappings are copied only for these rule levels, compared
                    // case-insensitively. Rules at any other level keep their details but get no
                    // UDF_Attributes_Source rows.
                    if (dtr["RM_Rule_Level"].ToString().ToUpper() == "TEMPLATE"
                        || dtr["RM_Rule_Level"].ToString().ToUpper() == "FEES"
                        || dtr["RM_Rule_Level"].ToString().ToUpper() == "HOLDING"
                        || dtr["RM_Rule_Level"].ToString().ToUpper() == "PAYMENT"
                        || dtr["RM_Rule_Level"].ToString().ToUpper() == "CORPACTION")
                    {
                        // UA_Link_ID is compared as a quoted string in the filter, unlike RD_RM_ID
                        // above. Keep the quoting in line with that column's type.
                        var cnt = _dtUAS.Select("UA_Link_ID='" + detailCounter.ToString() + "'").Count();
                        // For a rule whose source RM_ID is 42, the filter is UA_Link_ID='42'. A
                        // rule with no mapping rows skips this block.
                        if (cnt > 0)
                        {
                            DataTable dt3 = new DataTable();
                            // As with details, the count guard keeps CopyToDataTable from throwing
                            // when the rule has no mappings.
                            dt3 = _dtUAS.Select("UA_Link_ID='" + detailCounter.ToString() + "'").CopyToDataTable();
                            // Each matching row yields one UDF_Attributes_Source insert, which is
                            // linked to the new rule.
                            foreach (DataRow dtr3 in dt3.Rows)
                            {
                                #region UDF_Mapping_Script

                                // The same empty-sequence-number guard as for details applies,
                                // because the link id below is found by sequence number.
                                if (!(dtr["RM_Seq_No"].ToString() == ""))
                                {
                                    strSQL.AppendLine("");
                                    strSQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source (");
                                    if (!_oDBTrans.IsIdentitySet("UDF_Attributes_Source", "UA_ID"))
                                        strSQL.AppendLine("UA_ID, ");
                                    // Eleven columns follow the optional UA_ID, and the value list
                                    // below supplies them in this order.
                                    strSQL.AppendLine("  UA_Template_ID " + Environment.NewLine + " ,UA_Scheme_Alias " + Environment.NewLine +
                                    " ,UA_Action_Type " + Environment.NewLine + " ,UA_Field_Name " + Environment.NewLine + " ,UA_Link_Id " + Environment.NewLine +
                                    " ,UA_Created_By " + Environment.NewLine + " ,UA_Created_At " + Environment.NewLine + " ,UA_Updated_By " + Environment.NewLine +
                                        " ,UA_Updated_At " + Environment.NewLine + " ,UA_Misc1 " + Environment.NewLine + " ,UA_Misc2 ) ");
                                    strSQL.AppendLine("SELECT");
                                    if (!_oDBTrans.IsIdentitySet("UDF_Attributes_Source", "UA_ID"))
                                        strSQL.Append("( Select ISNULL(MAX(UA_ID),0) + ").Append(1).Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Attributes_Source ").Append(DB_Com_Methods.WNLC()).AppendLine("),");
                                    // The template variable is written bare, and the scheme value
                                    // follows on the same line, giving @TemplateId,'code' in the
                                    // script.
                                    strSQL.Append(_sTemplateCodeNew);
                                    strSQL.Append(",'").Append(Core_String.gFixSQLString(_sSchemeCode)).AppendLine("'");
                                    // The action type is written as RULE whatever UA_Action_Type
                                    // the source row holds.
                                    strSQL.AppendLine(",'RULE'");
                                    strSQL.Append(",'")
                                        .Append(Core_String.gFixSQLString(dtr3["UA_Field_Name"].ToString()))
                                        .AppendLine("'");
                                    // Unlike the detail lookup, this one does not filter on
                                    // RM_Active_YN. Inactive rules with the same sequence number
                                    // also match here.
                                    strSQL.AppendLine(",(select RM_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source where RM_Template_ID=" + _sTemplateCodeNew + " and RM_Seq_No= '" + Core_String.gFixSQLString(dtr["RM_Seq_No"].ToString()) + "' )");
                                    // The audit columns again take SYSTEM and the server time,
                                    // alternating to match Created_By, Created_At, Updated_By,
                                    // Updated_At.
                                    strSQL.Append(",'SYSTEM'");
                                    strSQL.AppendLine(",getdate()");
                                    strSQL.AppendLine(",'SYSTEM'");
                                    strSQL.AppendLine(",getdate()");
                                    strSQL.AppendLine(",''");
                                    strSQL.AppendLine(",''");
                                }
                                #endregion
                            }
                        }
                    }
                    // i counts the rules processed in this loop.
                    i++;
                }

                #region Index_Script
                // INDEX mappings are not tied to a rule, so they are handled once for the whole
                // template after the rule loop rather than per rule.
                var cnt1 = _dtUAS.Select("UA_Action_Type='INDEX'").Count();

                // With no INDEX mappings, the placeholder map is not read at all and no INDEX rows
                // are written.
                if (cnt1 > 0)
                {

                    DataTable dt3 = new DataTable();

                    // dt3 holds the source INDEX mappings. dt2 below holds the placeholder map
                    // rows they point to.
                    dt3 = _dtUAS.Select("UA_Action_Type='INDEX'").CopyToDataTable();
                    DataTable dt2 = new DataTable("UASM");
                    StringBuilder sb2 = new StringBuilder();
                    // The placeholder map is read from the source template named by
                    // strTemplateIDForUDFSRC, not from the target. Only placeholders used by that
                    // template's INDEX mappings are fetched.
                    sb2.AppendLine("SELECT * from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source_Map with(nolock) where UASM_PlaceHolder_ID in(SELECT UA_Link_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source WHERE UA_Template_ID=(Select Template_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC() + " Where template_Code = '" + Core_String.gFixSQLString(strTemplateIDForUDFSRC) + "') and UA_Action_Type='INDEX' )");
                    // This is another build-time read through the accessor, so the placeholder
                    // names and formulas come from the database the script is built on.
                    dt2 = _oDBTrans.GetDataTable(sb2.ToString());
                    // With no placeholder map rows, no placeholder statements are written. Every
                    // INDEX mapping below then finds no match and is skipped.
                    if (dt2.Rows.Count > 0)
                    {
                        i = 0;
                        // i was reset to 0 just above and counts the placeholder rows written
                        // here. The INDEX mapping inserts below read it afterwards.
                        for (int row = 0; row < dt2.Rows.Count; row++)
                        {

                            strSQL.AppendLine("");
                            // Placeholders are matched by name among active rows. An existing name
                            // is updated in place, a missing one is inserted, so running the
                            // script twice leaves one active placeholder per name.
                            strSQL.AppendLine("  IF NOT  EXISTS (SELECT UASM_PlaceHolder_Name FROM UDF_Attributes_Source_Map WITH(NOLOCK) WHERE  UASM_PlaceHolder_Name = '" + Core_String.gFixSQLString(dt2.Rows[row]["UASM_PlaceHolder_Name"].ToString()) + "' \tAND UASM_Active_YN = 'Y')");
                            strSQL.AppendLine("   BEGIN  ");
                            // The INSERT and UPDATE name the table through dbo, without the common
                            // database prefix used elsewhere. They act on whichever database the
                            // script runs in.
                            strSQL.AppendLine("   INSERT INTO [dbo].[UDF_Attributes_Source_Map]( ");

                            if (!_oDBTrans.IsIdentitySet("UDF_Attributes_Source_Map", "UASM_PlaceHolder_Id"))
                                strSQL.AppendLine("UASM_PlaceHolder_Id, ");
                            // Twelve columns follow the optional id, and the literal values below
                            // supply them in the same order.
                            strSQL.AppendLine("[UASM_PlaceHolder_Name]");
                            strSQL.AppendLine(",[UASM_Formula_text]");
                            strSQL.AppendLine(",[UASM_Created_At]");
                            strSQL.AppendLine(",[UASM_Created_By]");
                            strSQL.AppendLine(",[UASM_Updated_At]");
                            strSQL.AppendLine(",[UASM_Updated_By]");
                            strSQL.AppendLine(",[UASM_Active_YN]");
                            strSQL.AppendLine(",[UASM_Misc1]");
                            strSQL.AppendLine(",[UASM_Misc2]");
                            strSQL.AppendLine(",[UASM_Misc3]");
                            strSQL.AppendLine(",[UASM_Misc4]");
                            strSQL.AppendLine(",[UASM_Misc5])");
                            strSQL.AppendLine("SELECT");
                            // This check is paired with the identity check on the column list.
                            // Both must give the same answer for the column and value counts to
                            // agree.
                            if (!_oDBTrans.IsIdentitySet("UDF_Attributes_Source_Map", "UASM_PlaceHolder_Id"))
                                strSQL.Append("( Select ISNULL(MAX(UASM_PlaceHolder_Id),0) + ").Append(1).Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Attributes_Source_Map").Append(DB_Com_Methods.WNLC()).AppendLine("),");
                            strSQL.AppendLine("'" + Core_String.gFixSQLString(dt2.Rows[row]["UASM_PlaceHolder_Name"].ToString()) + "'");
                            // The formula text is trimmed before it is written, so leading and
                            // trailing spaces from the source are dropped.
                            strSQL.AppendLine(",'" + Core_String.gFixSQLString(dt2.Rows[row]["UASM_Formula_text"].ToString().Trim()) + "'");
                            strSQL.AppendLine(",Getdate()");
                            strSQL.AppendLine(",'SYSTEM'");
                            strSQL.AppendLine(",getdate()");
                            strSQL.AppendLine(",'SYSTEM'");
                            // New placeholders are always written as active, with empty misc
                            // values.
                            strSQL.AppendLine(",'Y'");
                            strSQL.AppendLine(",''");
                            strSQL.AppendLine(",''");
                            strSQL.AppendLine(",''");
                            strSQL.AppendLine(",''");
                            strSQL.AppendLine(",''");
                            // The Print output reports each placeholder in the messages returned
                            // when the script runs.
                            strSQL.AppendLine("Print 'UDF Placeholder -" + Core_String.gFixSQLString(dt2.Rows[row]["UASM_PlaceHolder_Name"].ToString()) + " inserted Sucessfully'  ");
                            strSQL.AppendLine("End  ");
                            // The Else pairs with the IF NOT EXISTS, so exactly one of the insert
                            // and the update runs for each placeholder.
                            strSQL.AppendLine("Else  ");
                            strSQL.AppendLine("BEGIN ");
                            strSQL.AppendLine("Update [dbo].[UDF_Attributes_Source_Map] ");
                            strSQL.AppendLine("Set");
                            // The formula text is trimmed here and in the insert, so both paths
                            // store the same value.
                            strSQL.AppendLine("[UASM_Formula_text]='" + Core_String.gFixSQLString(dt2.Rows[row]["UASM_Formula_text"].ToString().Trim()) + "'");
                            strSQL.AppendLine(",[UASM_Updated_At]=Getdate()");
                            strSQL.AppendLine(",[UASM_Updated_By]='SYSTEM'");
                            strSQL.AppendLine(",[UASM_Active_YN]='Y'");
                            strSQL.AppendLine(",[UASM_Misc1]=''");
                            strSQL.AppendLine(",[UASM_Misc2]=''");
                            strSQL.AppendLine(",[UASM_Misc3]=''");
                            strSQL.AppendLine(",[UASM_Misc4]=''");
                            strSQL.AppendLine(",[UASM_Misc5]=''");
                            // The WHERE matches by name alone. Every row with that name, active or
                            // not, gets the new formula and is marked active.
                            strSQL.AppendLine("Where [UASM_PlaceHolder_Name]='" + Core_String.gFixSQLString(dt2.Rows[row]["UASM_PlaceHolder_Name"].ToString()) + "'");
                            strSQL.AppendLine("Print 'UDF Placeholder -" + Core_String.gFixSQLString(dt2.Rows[row]["UASM_PlaceHolder_Name"].ToString()) + " Updated Sucessfully'  ");
                            strSQL.AppendLine("End  ");
                            // When the loop ends, i equals the number of placeholder rows.
                            i++;
                        }
                    }
                    // Each INDEX mapping is written after all the placeholder statements, so the
                    // placeholder it refers to exists by the time its insert runs.
                    foreach (DataRow dtr3 in dt3.Rows)
                    {

                        // The source mapping is tied to its placeholder by the source placeholder
                        // id. A mapping with no matching placeholder row is skipped.
                        DataRow[] dr1 = dt2.Select("UASM_PlaceHolder_id='" + dtr3["UA_Link_Id"].ToString().Replace("'", "''") + "'");
                        // Only the first matching map row is used to take the placeholder name.
                        if (dr1.Count() > 0)
                        {
                            
                            strSQL.AppendLine("");
                            strSQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source (");
                            if (!_oDBTrans.IsIdentitySet("UDF_Attributes_Source", "UA_ID"))
                                strSQL.AppendLine("UA_ID, ");
                            // These are the same eleven columns as for the RULE mappings, so the
                            // value list below follows the same order.
                            strSQL.AppendLine("  UA_Template_ID " + Environment.NewLine + " ,UA_Scheme_Alias " + Environment.NewLine +
                            " ,UA_Action_Type " + Environment.NewLine + " ,UA_Field_Name " + Environment.NewLine + " ,UA_Link_Id " + Environment.NewLine +
                            " ,UA_Created_By " + Environment.NewLine + " ,UA_Created_At " + Environment.NewLine + " ,UA_Updated_By " + Environment.NewLine +
                                " ,UA_Updated_At " + Environment.NewLine + " ,UA_Misc1 " + Environment.NewLine + " ,UA_Misc2 ) ");
                            strSQL.AppendLine("SELECT");
                            if (!_oDBTrans.IsIdentitySet("UDF_Attributes_Source", "UA_ID"))
                                strSQL.Append("( Select ISNULL(MAX(UA_ID),0) + ").Append(i + 1).Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Attributes_Source ").Append(DB_Com_Methods.WNLC()).AppendLine("),");
                            // The template variable and the target scheme code are written as for
                            // the RULE mappings.
                            strSQL.Append(_sTemplateCodeNew);
                            strSQL.Append(",'").Append(Core_String.gFixSQLString(_sSchemeCode.ToString())).AppendLine("'");
                            // These rows carry action type INDEX and link to a placeholder rather
                            // than to a rule.
                            strSQL.AppendLine(",'INDEX'");
                            strSQL.Append(",'")
                                .Append(Core_String.gFixSQLString(dtr3["UA_Field_Name"].ToString()))
                                .AppendLine("'");
                            // The placeholder id is looked up again by name in the target, because
                            // the id there can differ from the source id matched above.
                            strSQL.AppendLine(",(select UASM_PlaceHolder_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source_Map where UASM_PlaceHolder_Name='" + Core_String.gFixSQLString(dr1[0]["UASM_PlaceHolder_Name"].ToString()) + "' \tAND UASM_Active_YN = 'Y')");
                            // The audit values follow the same alternating SYSTEM and server-time
                            // pattern.
                            strSQL.Append(",'SYSTEM'");
                            strSQL.AppendLine(",getdate()");
                            strSQL.AppendLine(",'SYSTEM'");
                            strSQL.AppendLine(",getdate()");
                            strSQL.AppendLine(",''");
                            strSQL.AppendLine(",''");
                        }
                    }
                }
                #endregion
                #region Subcode Script
                // All sub-codes go into one INSERT built from SELECTs joined by UNION ALL. With no
                // rows the whole statement is left out, since an INSERT with no SELECT would not
                // parse.
                if (_dtTSS.Rows.Count > 0)
                {
                    strSQL.AppendLine("");
                    // Nothing here checks for sub-codes already present under the template; the
                    // rows are inserted as they are.
                    strSQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_SubCodes (");
                    // There are fourteen columns, written with tabs that SQL treats as whitespace.
                    strSQL.AppendLine("  \tTSS_Template_ID\t");
                    strSQL.AppendLine(" , \tTSS_ParentCode\t");
                    strSQL.AppendLine(" , \tTSS_SubCode\t");
                    strSQL.AppendLine(" , \tTSS_Created_At\t");
                    strSQL.AppendLine(" , \tTSS_Created_By\t");
                    strSQL.AppendLine(" , \tTSS_SaveDateScheduleYN\t");
                    strSQL.AppendLine(" , \tTSS_Active_YN\t");
                    strSQL.AppendLine(" , \tTSS_Fixing_Offset\t");
                    strSQL.AppendLine(" , \tTSS_Settlement_Offset\t");
                    strSQL.AppendLine(" , \tTSS_UDF_FieldName\t");
                    strSQL.AppendLine(" , \tTSS_Subcode_Type\t");
                    strSQL.AppendLine(" , \tTSS_MutationFactor\t");
                    strSQL.AppendLine(" , \tTSS_MutationFloorLimit\t");
                    strSQL.AppendLine(" , \tTSS_CustomMutation\t");
                    strSQL.AppendLine(")");

                    foreach (DataRow dtrSubCode in _dtTSS.Rows)
                    {

                        strSQL.AppendLine("SELECT");
                        // The template variable fills TSS_Template_ID for every sub-code row.
                        strSQL.AppendLine(_sTemplateCodeNew);
                        // The loop variable is not used; rows are read by the counter k, which
                        // starts at zero and moves with the loop.
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_ParentCode"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_SubCode"].ToString()) + "'");
                        // Created_At is the server time, but Created_By is copied from the source
                        // row, while the rule tables write SYSTEM.
                        strSQL.AppendLine(",GETDATE()");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_Created_By"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_SaveDateScheduleYN"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_Active_YN"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_Fixing_Offset"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_Settlement_Offset"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_UDF_FieldName"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_Subcode_Type"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_MutationFactor"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_MutationFloorLimit"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSS.Rows[k]["TSS_CustomMutation"].ToString()) + "'");

                        k++;
                        // UNION ALL is written between SELECTs only, never after the last. For
                        // three rows k reaches 1 and 2 with a separator each time, and 3 without
                        // one.
                        if (k != _dtTSS.Rows.Count)
                            strSQL.AppendLine("UNION ALL");
                    }
                }
                #endregion
                #region Schedule Script
                // Schedules follow the same single-INSERT pattern as sub-codes and are left out
                // entirely when there are none.
                if ((_dtTSM.Rows.Count > 0))
                {

                    strSQL.AppendLine("");
                    // There are twenty-seven columns, filled in the same order by each SELECT
                    // below.
                    strSQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..template_Schedule_master (");
                    strSQL.AppendLine("  \tTSM_Template_ID\t");
                    strSQL.AppendLine(" , \tTSM_ScheduleCode\t");
                    strSQL.AppendLine(" , \tTSM_Frequency\t");
                    strSQL.AppendLine(" , \tTSM_Start_Date\t");
                    strSQL.AppendLine(" , \tTSM_End_Date\t");
                    strSQL.AppendLine(" , \tTSM_Active_YN\t");
                    strSQL.AppendLine(" , \tTSM_Entity_Id\t");
                    strSQL.AppendLine(" , \tTSM_Frequency_Source\t");
                    strSQL.AppendLine(" , \tTSM_Override_StartDate\t");
                    strSQL.AppendLine(" , \tTSM_Override_EndDate\t");
                    strSQL.AppendLine(" , \tTSM_User_Facing_event\t");
                    strSQL.AppendLine(" , \tTSM_Transaction_Code\t");
                    strSQL.AppendLine(" , \tTSM_FixingCurrency\t");
                    strSQL.AppendLine(" , \tTSM_SettlementCurrency\t");
                    strSQL.AppendLine(" , \tTSM_IntermediateCurrency\t");
                    strSQL.AppendLine(" , \tTSM_ResetLag\t");
                    strSQL.AppendLine(" , \tTSM_ScheduleConfig\t");
                    strSQL.AppendLine(" , \tTSM_DayBasis\t");
                    strSQL.AppendLine(" , \tTSM_Created_At\t");
                    strSQL.AppendLine(" , \tTSM_Created_By\t");
                    strSQL.AppendLine(" , \tTSM_Misc1\t");
                    strSQL.AppendLine(" , \tTSM_Misc2\t");
                    strSQL.AppendLine(" , \tTSM_Misc3\t");
                    strSQL.AppendLine(" , \tTSM_PaymentLag\t");
                    strSQL.AppendLine(" , \tTSM_FixingDate_Mapping\t");
                    strSQL.AppendLine(" , \tTSM_SettlementDate_Mapping\t");
                    strSQL.AppendLine(" , \tDateVisibilityYN\t");
                    strSQL.AppendLine(")");

                    // As with sub-codes, rows are read through j, which starts at zero and moves
                    // with the loop.
                    foreach (DataRow dtr2 in _dtTSM.Rows)
                    {

                        strSQL.AppendLine("SELECT");
                        // Each row is tied to the run-time template id rather than the source
                        // template's id.
                        strSQL.AppendLine(_sTemplateCodeNew);
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_ScheduleCode"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Frequency"].ToString()) + "'");
                        // Schedule dates use the date-only formatter, unlike the date-time
                        // formatter used for rule dates.
                        strSQL.AppendLine(",'" + Core_Date.PelroRioDate(_dtTSM.Rows[j]["TSM_Start_Date"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_Date.PelroRioDate(_dtTSM.Rows[j]["TSM_End_Date"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Active_YN"].ToString()) + "'");
                        // The entity id is copied from the source row as it is, not looked up by
                        // code.
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Entity_Id"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Frequency_Source"].ToString()) + "'");
                        // The override dates are passed as text through the string helper, not
                        // through the date formatter used for the start and end dates.
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Override_StartDate"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Override_EndDate"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_User_Facing_event"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Transaction_Code"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_FixingCurrency"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_SettlementCurrency"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_IntermediateCurrency"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_ResetLag"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_ScheduleConfig"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_DayBasis"].ToString()) + "'");
                        // Created_At is the server time, while Created_By keeps the source value.
                        strSQL.AppendLine(",GetDATE()");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Created_By"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Misc1"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Misc2"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_Misc3"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_PaymentLag"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_FixingDate_Mapping"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["TSM_SettlementDate_Mapping"].ToString()) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(_dtTSM.Rows[j]["DateVisibilityYN"].ToString()) + "'");

                        j++;
                        // For three schedule rows j becomes 1 and 2 with a separator and 3
                        // without, so the last SELECT ends the statement.
                        if (j != _dtTSM.Rows.Count)
                            strSQL.AppendLine("UNION ALL");
                    }
                }

                #endregion
                #endregion


                // The mode check ignores case. Import runs the built batch at once as one
                // transaction: either all of it commits or it is rolled back and Failure is
                // returned.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The transaction starts only now. The delete step and all the build-time
                    // reads have already run before it.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    // The whole batch, with its @TemplateId references, is passed in one call
                    // together with the class-level _strTemplateCode field.
                    if (ExecuteSQLWithTemplateId(_oDBTrans, strSQL.ToString(), _strTemplateCode))
                    {
                        // The batch is committed only when the call returns true.
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        // A false result rolls the batch back, and the caller gets
                        // DB_Unsuccessful.
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
            
                    // In any other mode the batch goes into the export script between print
                    // markers inside a BEGIN/END block, and the method reports success without
                    // touching the database.
                    sUCPSetupScripts.AppendLine("print 'Insert Rule Master source start.'");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    // The built batch is embedded unchanged, including its @TemplateId references.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Rule Master source successful.'");
              
                // This End closes the BEGIN written before the batch.
                sUCPSetupScripts.AppendLine("End ");
              
                // This line is reached only outside IMPORT mode. Success here means the script
                // text was built, not that it was run.
                return Database_Transaction_Response.Success;
            }
            catch (Exception e)
            {
                // The error is logged with its details and the exception is raised again, so
                // callers still see the failure.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert Rules: " + e.ToString()); throw e;
            }
        }
    }
}
