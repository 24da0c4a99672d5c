/*
 * Copies layout-mapping rows and function-definition rows for one template into the common
 * database's UCP_LayoutMapping and UCP_Function_Definition tables. Each method turns its DataTable
 * into a single INSERT whose values come from SELECTs joined by UNION ALL, writing each value as a
 * quoted literal through EscapeSqlLiteral. When the mode is "IMPORT" the statement runs at once
 * inside a transaction on the given or newly created accessor. Otherwise it is wrapped in a
 * delete-then-insert block and appended to the class-level sUCPSetupScripts builder, so the script
 * grows in the order these methods are called. All three methods rebuild the shared strSQL field
 * from scratch.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.NDLib.Core.Com;
using static PelroRio.NDLib.Core.Com.Core_Log;
//External
using PelroRio.SVCLib.Core.DB;
//Internal
using PelroRio.Services.UCPExport.Common;

namespace PelroRio.DataClass.UCPExport
{
    internal partial class DB_UCPExport
    {
        // EscapeSqlLiteral(object): one copy for the class stands in DB_UCPExport.DealMappingAndTabMaster.cs

        internal Database_Transaction_Response DB_InsertLayoutMapping_DealEntry(DataTable _dtULM, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            // Builds one INSERT for the "Deal Entry" layout rows. Rows whose ULM_UDFSr_no resolves
            // to no field name are dropped. The final column does not copy the source Sr_No; it
            // re-resolves it by field name inside the database that runs the statement. Returns
            // DB_SUCCESS when nothing qualifies, when the statement runs, or when a script is
            // written. Returns DB_Unsuccessful only when ExecuteSQL reports failure.
            try
            {
                int cnt = 0;
                DataTable dt = new DataTable();
                // Next ULM_ID to write. It is seeded only when the table does not generate ULM_ID
                // itself, and it is raised by one for each emitted row.
                double UCP_LM_ID = 0;

                // strSQL is a class field, not a local, so each call here discards whatever the
                // previous method built. Script mode copies its text into sUCPSetupScripts before
                // returning.
                strSQL = new StringBuilder();
                object fieldName;
                StringBuilder sb = null;
                // With no accessor passed in, one is created for DBN.CommonDBName. The lookups,
                // the insert and the transaction below all run on it.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping (");

                // The column list gets ULM_ID only when the table has no identity on it. The
                // per-row check further down must give the same answer, or the SELECTs would have
                // one value more or fewer than the column list.
                if (!_oDBTrans.IsIdentitySet("UCP_LayoutMapping", "ULM_ID"))
                {
                    // For example, if GetNextValue returns 101 and three rows qualify, they
                    // receive ULM_ID values '101', '102' and '103'.
                    UCP_LM_ID = DB_Com_Methods.GetNextValue(_oDBTrans, "UCP_LayoutMapping", "ULM_ID");
                    strSQL.AppendLine("ULM_ID, ");
                }
                strSQL.AppendLine("  ULM_Template_ID ");
                strSQL.AppendLine(" ,ULM_LayoutStyle ");
                strSQL.AppendLine(" ,ULM_Field_Name ");
                strSQL.AppendLine(" ,ULM_Display_Name ");
                strSQL.AppendLine(" ,ULM_LayoutSequence ");
                strSQL.AppendLine(" ,ULM_Unverfied_Layout_Sequence ");
                strSQL.AppendLine(" ,ULM_Misc1 ");
                strSQL.AppendLine(" ,ULM_Misc2 ");
                strSQL.AppendLine(" ,ULM_Misc3 ");
                strSQL.AppendLine(" ,ULM_Misc4 ");
                strSQL.AppendLine(" ,ULM_Active_YN ");
                strSQL.AppendLine(" ,ULM_Created_At ");
                strSQL.AppendLine(" ,ULM_Created_By ");
                strSQL.AppendLine(" ,ULM_Verified_At ");
                strSQL.AppendLine(" ,ULM_Verified_By ");
                strSQL.AppendLine(",ULM_Application");
                strSQL.AppendLine(" ,ULM_UDFSr_no) ");

                // sb is rebuilt for every row and holds only that row's lookup query.
                foreach (DataRow dtr in _dtULM.Rows)
                {
                    sb = new StringBuilder();
                    sb.AppendLine(" select Field_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WHERE Sr_No ='" + EscapeSqlLiteral(dtr["ULM_UDFSr_no"]) + "'");
                    // This lookup runs right away on _oDBTrans, even in script mode, so the field
                    // name comes from the database connected now. It does not come from wherever a
                    // generated script is later run.
                    fieldName = _oDBTrans.ExecuteScalar(sb.ToString(), "");

                    // Convert.ToString turns both null and DBNull into an empty string. A row
                    // whose Sr_No has no Field_Name, or a blank one, is skipped and adds nothing
                    // to cnt.
                    if (string.IsNullOrEmpty(Convert.ToString(fieldName)))
                    {
                        continue;
                    }
                    else
                    {
                        // Rows can be skipped, so the last emitted row is not known in advance.
                        // UNION ALL is therefore written before every emitted row except the
                        // first, with cnt counting rows already written.
                        if (cnt > 0)
                        {
                            strSQL.AppendLine("UNION ALL");
                        }
                        strSQL.AppendLine("SELECT");
                        if (!_oDBTrans.IsIdentitySet("UCP_LayoutMapping", "ULM_ID"))
                        {
                            // Post-increment appends the current ID and then advances it, so the
                            // first row gets the value GetNextValue returned.
                            strSQL.Append("'").Append(UCP_LM_ID++).AppendLine("',");
                        }
                        strSQL.Append("'").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("'");
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_LayoutStyle"])).AppendLine("'");
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Field_Name"])).AppendLine("'");
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Display_Name"])).AppendLine("'");
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_LayoutSequence"])).AppendLine("'");
                        // ULM_Unverfied_Layout_Sequence is always written as '0' here, whereas the
                        // EVTFIX method copies it from the row.
                        strSQL.Append(",'0'");
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Misc1"])).AppendLine("'");
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Misc2"])).AppendLine("'");
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Misc3"])).AppendLine("'");
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Misc4"])).AppendLine("'");
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Active_YN"])).AppendLine("'");
                        // The created and verified timestamps both come from getdate() on the
                        // executing server, and both user columns are the literal 'SYSTEM'.
                        strSQL.AppendLine(",getdate()");
                        strSQL.Append(",'SYSTEM'");
                        strSQL.Append(",getdate()");
                        strSQL.Append(",'SYSTEM'");
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Application"])).AppendLine("'");
                        // The subquery finds the Sr_No whose Field_Name matches the name looked up
                        // above, whose Index_Coordinates contain "Deal Entry", and whose
                        // Template_ID belongs to _sTemplateCode. Because it runs together with the
                        // INSERT, a different Sr_No numbering in the target database is followed.
                        strSQL.AppendLine(",(select Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA with(nolock) where Field_Name='" + EscapeSqlLiteral(fieldName) + "' and Index_Coordinates like '%Deal Entry%' and Template_ID=(Select Template_ID from " +
                        	PELRORIO_DBN.Instance().CommonDBName + "..Template_Master   WITH (NOLOCK)  Where template_Code = '" + EscapeSqlLiteral(_sTemplateCode) + "'))");
                        cnt++;
                    }
                }
                // When no row qualifies, nothing is executed and nothing is added to the script.
                // An INSERT with no SELECT would not be valid SQL.
                if (cnt == 0)
                {
                    return Database_Transaction_Response.DB_SUCCESS;
                }
                // The mode comparison ignores case, so "import" also executes. Any other value
                // produces a script. A null _mode throws inside the try, is logged and is
                // rethrown.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The whole multi-row INSERT is one statement inside this transaction, so it
                    // commits or rolls back as a unit.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.DB_SUCCESS;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    // Script mode touches no data. It appends to the shared sUCPSetupScripts,
                    // which keeps output from earlier calls.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");

                    // The header uses a 12-hour clock with an AM/PM designator.
                    sUCPSetupScripts.AppendLine("/****** UCP Layout Mapping To UCP Layout Mapping Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // The generated script first deletes every existing layout row for this
                    // template, then inserts, so running it again replaces the rows instead of
                    // duplicating them.
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping ").Append(DB_Com_Methods.WNLC()).Append(" where ULM_Template_ID = '" + EscapeSqlLiteral(_sTemplateCode) + "')");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping where ULM_Template_ID = ");
                    sUCPSetupScripts.Append("('" + EscapeSqlLiteral(_sTemplateCode) + "') ");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("print 'Deleted previous Layout Mapping.'");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert Layout Mapping start.'");
                    // The INSERT text is embedded as built. It carries the ULM_ID literals and
                    // Sr_No subqueries fixed at generation time.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Layout Mapping successful.'");
                    sUCPSetupScripts.AppendLine("End ");
                    return Database_Transaction_Response.DB_SUCCESS;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged with a method-specific message and then
                // rethrown, so callers still receive the failure.
                logobj.writelog(LogType.Error_log, "Error occured in Insert UCP Layout Mapping Deal Entry: " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Same flow as the Deal Entry method but for "EVTFIX" rows. No row is skipped, and no
        /// field-name lookup runs before the statement is built. The row's own ULM_Field_Name is
        /// used to find the Sr_No, and ULM_Unverfied_Layout_Sequence is copied from the row.
        /// </summary>
        internal Database_Transaction_Response DB_InsertLayoutMapping_EVTFIX(DataTable _dtULM, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            try
            {
                int cnt = 0;
                DataTable dt = new DataTable();
                double UCP_LM_ID = 0;

                strSQL = new StringBuilder();
                // With no accessor passed in, one is created for the common database.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping (");

                // This decides whether ULM_ID appears in the column list. The per-row check below
                // must agree with it.
                if (!_oDBTrans.IsIdentitySet("UCP_LayoutMapping", "ULM_ID"))
                {
                    // For example, a returned value of 20 gives four rows the IDs '20' through
                    // '23'.
                    UCP_LM_ID = DB_Com_Methods.GetNextValue(_oDBTrans, "UCP_LayoutMapping", "ULM_ID");
                    strSQL.AppendLine("ULM_ID, ");
                }
                strSQL.AppendLine("  ULM_Template_ID ");
                strSQL.AppendLine(" ,ULM_LayoutStyle ");
                strSQL.AppendLine(" ,ULM_Field_Name ");
                strSQL.AppendLine(" ,ULM_Display_Name ");
                strSQL.AppendLine(" ,ULM_LayoutSequence ");
                strSQL.AppendLine(" ,ULM_Unverfied_Layout_Sequence ");
                strSQL.AppendLine(" ,ULM_Misc1 ");
                strSQL.AppendLine(" ,ULM_Misc2 ");
                strSQL.AppendLine(" ,ULM_Misc3 ");
                strSQL.AppendLine(" ,ULM_Misc4 ");
                strSQL.AppendLine(" ,ULM_Active_YN ");
                strSQL.AppendLine(" ,ULM_Created_At ");
                strSQL.AppendLine(" ,ULM_Created_By ");
                strSQL.AppendLine(" ,ULM_Verified_At ");
                strSQL.AppendLine(" ,ULM_Verified_By ");
                strSQL.AppendLine(",ULM_Application");
                strSQL.AppendLine(" ,ULM_UDFSr_no) ");

                foreach (DataRow dtr in _dtULM.Rows)
                {
                    // Every row yields exactly one SELECT, so the number of SELECTs equals
                    // _dtULM.Rows.Count.
                    strSQL.AppendLine("SELECT");

                    // The ID literal is emitted under the same identity test as the column header,
                    // which keeps the value count equal to the column count.
                    if (!_oDBTrans.IsIdentitySet("UCP_LayoutMapping", "ULM_ID"))
                    {
                        strSQL.Append("'").Append(UCP_LM_ID++).AppendLine("',");
                    }
                    strSQL.Append("'").Append(EscapeSqlLiteral(_sTemplateCode)).Append("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_LayoutStyle"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Field_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Display_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_LayoutSequence"])).AppendLine("'");
                    // This column is taken from the row, whereas Deal Entry forces it to '0'.
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Unverfied_Layout_Sequence"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Misc1"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Misc2"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Misc3"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Misc4"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Active_YN"])).AppendLine("'");
                    strSQL.AppendLine(",getdate()");
                    strSQL.Append(",'SYSTEM'");
                    strSQL.Append(",getdate()");
                    strSQL.Append(",'SYSTEM'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["ULM_Application"])).AppendLine("'");
                    // The Sr_No is resolved by the row's ULM_Field_Name among UDF_META_DATA
                    // entries whose Index_Coordinates contain "EVTFIX" for this template's
                    // Template_ID. It is evaluated in the database that executes the statement.
                    strSQL.AppendLine(",(select Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA with(nolock) where Field_Name='" + EscapeSqlLiteral(dtr["ULM_Field_Name"])
                        + "' and  Index_Coordinates like '%EVTFIX%' and Template_ID=(Select Template_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master   WITH (NOLOCK)  Where template_Code = '" + EscapeSqlLiteral(_sTemplateCode) + "'))");

                    cnt++;
                    // Every row is emitted, so the last one is known. UNION ALL follows each row
                    // except the last; with 3 rows it comes after rows 1 and 2 only.
                    if (cnt != _dtULM.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }

                }

                // The comparison ignores case. "IMPORT" runs the statement in a transaction; any
                // other value appends a script.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.DB_SUCCESS;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    // Script mode writes a header, deletes existing layout rows for the template,
                    // and then inserts the built rows.
                    sUCPSetupScripts.AppendLine("/****** UCP Layout Mapping To UCP Layout Mapping Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // The existence check uses the same template code as the DELETE that follows
                    // it.
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping ").Append(DB_Com_Methods.WNLC()).Append(" where ULM_Template_ID = '" + EscapeSqlLiteral(_sTemplateCode) + "')");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping where ULM_Template_ID = ");
                    sUCPSetupScripts.Append("'" + EscapeSqlLiteral(_sTemplateCode) + "'");
                    sUCPSetupScripts.AppendLine("print 'Deleted previous Layout Mapping.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert Layout Mapping start.'");
                    // The embedded INSERT already carries ULM_ID literals numbered from the value
                    // read while building it.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Layout Mapping successful.'");
                    sUCPSetupScripts.AppendLine("End ");
                    return Database_Transaction_Response.DB_SUCCESS;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown to the caller.
                logobj.writelog(LogType.Error_log, "Error occured in UCP Layout mapping EVTFIX: " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Builds one INSERT into UCP_Function_Definition with a SELECT for every row of
        /// _dtUCPFuncDef. The scheme alias and template ID come from the parameters, while every
        /// other column comes from the row. A numeric UFD_Target_Field is treated as a workflow
        /// button ID and mapped through its button code. It executes or scripts exactly like the
        /// layout methods.
        /// </summary>
        internal Database_Transaction_Response DB_InsertUCPFunctionDefinition(DataTable _dtUCPFuncDef, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            try
            {
                int cnt = 0;
                strSQL = new StringBuilder();
                // With no accessor passed in, one is created for the common database. The
                // workflow-button lookups below run on it too.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The column list and the values written for each row must stay in the same order
                // and count. Here that is 46 columns, with UFD_Misc3 not among them.
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Function_Definition ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("UFD_Scheme_Alias, UFD_Template_ID");
                strSQL.AppendLine(", UFD_Function_Type, UFD_Function_Name, UFD_Function_Description");

                strSQL.AppendLine(", UFD_Function_Output_Form");
                strSQL.AppendLine(", UFD_Target_Field");
                strSQL.AppendLine(", UFD_Target_Field_Datatype");
                strSQL.AppendLine(", UFD_Misc1, UFD_Misc2, UFD_Misc4, UFD_Misc5");
                strSQL.AppendLine(", UFD_Active_YN");
                strSQL.AppendLine(", UFD_Created_At, UFD_Created_By");
                strSQL.AppendLine(", UFD_Function_Prototype");
                strSQL.AppendLine(", UFD_Output_1, UFD_Output_2, UFD_Output_3, UFD_Output_4, UFD_Output_5");
                strSQL.AppendLine(", UFD_DB_Name");
                strSQL.AppendLine(", UFD_Class_Name");
                strSQL.AppendLine(", UFD_CSV_Input");
                strSQL.AppendLine(", UFD_Event");
                strSQL.AppendLine(", UFD_Tab_Name ");
                strSQL.AppendLine(", UFD_Tab_Type");
                strSQL.AppendLine(", UFD_Mode");
                strSQL.AppendLine(", UFD_Cascade_YN");
                strSQL.AppendLine(", UFD_Execution");
                strSQL.AppendLine(", UFD_Reference_Object_CSV");
                strSQL.AppendLine(", Restrict_WFL_Button");
                strSQL.AppendLine(", UFD_Remote_Acnt_LogIN");
                strSQL.AppendLine(", UFD_cacheYN");
                strSQL.AppendLine(", UFD_Reference_Pointer");
                strSQL.AppendLine(", Circular_UDF_Field");
                strSQL.AppendLine(", UFD_CSV_Output");
                strSQL.AppendLine(", UFD_OverrideEditRightsYN ");
                strSQL.AppendLine(", UFD_Parameter_CSV ");
                strSQL.AppendLine(",UFD_ScheduleCode,UFD_Action_SubCode,UFD_Fee_Template_Code");
                strSQL.AppendLine(", UFD_Mandatory_CSV ");
                strSQL.AppendLine(", UFD_SampleRequest ");
                strSQL.AppendLine(", UFD_SampleResponse ");
                strSQL.AppendLine(", UFD_PageCycle ");

                strSQL.AppendLine(")");

                foreach (DataRow dtr in _dtUCPFuncDef.Rows)
                {
                    strSQL.AppendLine("SELECT");
                    // UFD_Scheme_Alias takes the passed scheme code and UFD_Template_ID takes the
                    // template code, so every row goes under that one scheme and template.
                    strSQL.Append("'").Append(EscapeSqlLiteral(_sSchemeCode)).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(_sTemplateCode)).Append("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Function_Type"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Function_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Function_Description"])).AppendLine("'");

                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Function_Output_Form"])).AppendLine("'");
                    // A numeric target field is taken as a workflow_buttons WB_ID, and anything
                    // else is copied as a literal.
                    if (IsNumeric(dtr["UFD_Target_Field"]))
                    {
                        object wb_Name;
                        StringBuilder wf_ver = new StringBuilder();
                        wf_ver.Append("select wb_code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..workflow_buttons ").Append(DB_Com_Methods.WNLC()).Append(" where WB_ID =").Append(dtr["UFD_Target_Field"].ToString()).Append("");
                        // The button code is read now from the connected database, using the
                        // source WB_ID.
                        wb_Name = _oDBTrans.ExecuteScalar(wf_ver.ToString(), "");
                        // The inserted value is the wb_id, as nvarchar(100), of the button with
                        // that code in the database that runs the statement. So if WB_ID 57 has
                        // code X here, the row gets whatever wb_id code X has there. If no button
                        // matches, the subquery yields NULL.
                        strSQL.Append(",(Select convert(nvarchar(100), wb_id) from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..workflow_buttons ").Append(DB_Com_Methods.WNLC()).Append(" Where wb_code = '").Append(EscapeSqlLiteral(wb_Name)).AppendLine("')");
                    }
                    else
                    {
                        strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Target_Field"])).AppendLine("'");
                    }
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Target_Field_Datatype"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Misc1"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Misc2"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Misc4"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Misc5"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Active_YN"])).AppendLine("'");
                    // UFD_Created_At comes from the server clock and UFD_Created_By is the literal
                    // 'SYSTEM'.
                    strSQL.Append(",getdate()");
                    strSQL.Append(",'SYSTEM'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Function_Prototype"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Output_1"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Output_2"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Output_3"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Output_4"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Output_5"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_DB_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Class_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_CSV_Input"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Event"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Tab_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Tab_Type"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Mode"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Cascade_YN"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Execution"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Reference_Object_CSV"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["Restrict_WFL_Button"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Remote_Acnt_LogIN"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_cacheYN"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Reference_Pointer"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["Circular_UDF_Field"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_CSV_Output"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_OverrideEditRightsYN"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Parameter_CSV"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_ScheduleCode"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Action_SubCode"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Fee_Template_Code"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_Mandatory_CSV"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_SampleRequest"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_SampleResponse"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlLiteral(dtr["UFD_PageCycle"])).AppendLine("'");

                    // Every row is emitted, so UNION ALL goes after each row except the last,
                    // checked by comparing cnt with the row count.
                    cnt++;
                    if (cnt != _dtUCPFuncDef.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }
                }

                // The comparison ignores case. "IMPORT" runs the insert in a transaction; other
                // modes append a script.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The single multi-row INSERT commits or rolls back as a whole.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.DB_SUCCESS;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    // Script mode only appends text to the shared sUCPSetupScripts and reads no
                    // table data.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/****** UCP Function definition Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // The generated script removes existing function definitions for this template
                    // before inserting, so running it again replaces them.
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Function_Definition ").Append(DB_Com_Methods.WNLC()).Append(" where UFD_Template_ID = '" + EscapeSqlLiteral(_sTemplateCode) + "')");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Function_Definition where UFD_Template_ID = ");
                    sUCPSetupScripts.Append("('" + EscapeSqlLiteral(_sTemplateCode) + "') ");
                    sUCPSetupScripts.AppendLine("print 'Deleted previous UCP function.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert UCP function start.'");
                    // The INSERT is embedded with the button-code subqueries fixed at generation
                    // time.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert UCP function successful.'");
                    sUCPSetupScripts.AppendLine("End ");
                    return Database_Transaction_Response.DB_SUCCESS;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with this method's message and then rethrown.
                logobj.writelog(LogType.Error_log, "Error occured in Insert UCP FunctionDefinition: " + ex.ToString());
                throw ex;
            }
        }
    }
}
