/*
 * Copies three layout tables from one template into either the current database or a generated SQL
 * setup script, keyed by a template code the caller supplies. These tables are UCP override field
 * metadata, layout override mappings and generic layout mappings. Each method builds one multi-row
 * INSERT ... SELECT statement in the shared strSQL field, joining one SELECT per source row with
 * UNION ALL. Foreign keys are re-resolved by code or name through subqueries, so IDs from the
 * source data are not carried over verbatim. In "IMPORT" mode the statement runs in its own
 * transaction; otherwise a delete-then-insert block is appended to the shared sUCPSetupScripts
 * builder.
 */
#region Imports Namespace
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.UCPExport.Common;
#endregion

namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        /// <summary>
        /// Inserts one UDF_Override_META_DATA row per row of _dtUCPOverideMetaData under template
        /// _sTemplateCode. Sr_No and SubTemplate_ID are looked up in the target database rather
        /// than copied. _dtTemplateOverideMaster must hold the source template_override_master
        /// rows, because each metadata row's SubTemplate_ID is matched against its TOM_ID. Any
        /// exception is logged and rethrown to the caller.
        /// </summary>
        internal Database_Transaction_Response DB_InsertUCPOverideMetadata(DataTable _dtUCPOverideMetaData,DataTable _dtTemplateOverideMaster, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans,string _mode)
        {
            // Counts emitted rows so that UNION ALL is written between SELECTs but not after the
            // last one.
            int ix = 0;
            try
            {
                // strSQL is a class field, so it is replaced here and the sibling methods replace
                // it the same way; it must not be relied on across calls.
                strSQL = new StringBuilder();
                // When the caller passes no accessor, one is created for the common database, and
                // the IMPORT branch then runs its own transaction on it.
                if (_oDBTrans == null) _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The column list below is positional, so its order must match the value order
                // emitted per row inside the loop exactly.
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Override_META_DATA ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("Sr_No");
                strSQL.AppendLine(", Template_ID");
                strSQL.AppendLine(", SubTemplate_ID");
                strSQL.AppendLine(", Field_Name");
                strSQL.AppendLine(", Field_PelroRio_Type");
                strSQL.AppendLine(", Field_Display_Name");
                strSQL.AppendLine(", Field_Default_Value");
                strSQL.AppendLine(", Field_Visible_YN");
                strSQL.AppendLine(", Misc1, Misc2, Misc3, Misc4, Misc5");
                strSQL.AppendLine(", REPORT_SEQUENCE");
                strSQL.AppendLine(", UMD_Log_Display_YN");
                strSQL.AppendLine(", Share_Ref");
                strSQL.AppendLine(", FPML_Identifier");
                strSQL.AppendLine(", Link_Sequence");
                strSQL.AppendLine(", Reference");
                strSQL.AppendLine(", Index_Coordinates");
                strSQL.AppendLine(", Copy_Direction");
                strSQL.AppendLine(", LHS_Shadow_Field");
                strSQL.AppendLine(", ExistingFlag");
                strSQL.AppendLine(", Report_Sequence_WEBRFQ");
                strSQL.AppendLine(", Unverified_Report_Sequence");
                strSQL.AppendLine(", Image_Data");
                strSQL.AppendLine(", Tab_Sequence");
                strSQL.AppendLine(", RFQ_YN");
                strSQL.AppendLine(",InterFace_Link");
                strSQL.AppendLine(",Report_Sequence_RFQ");
                strSQL.AppendLine(",Report_Column_Width");
                strSQL.AppendLine(", Merge_YN");
                strSQL.AppendLine(",Report_Header_Filter");
                strSQL.AppendLine(", UDF_HelpText");
                strSQL.AppendLine(", UDF_Color");
                strSQL.AppendLine(",Fixing_Report_Sequence");
                strSQL.AppendLine(",UDF_CustomTab_Reference");
                strSQL.AppendLine(",UDF_Feature1");
                strSQL.AppendLine(",UDF_Feature2");
                strSQL.AppendLine(",UDF_Validation");
                strSQL.AppendLine(",UDF_FontSize");
                strSQL.AppendLine(",Field_Height");
                strSQL.AppendLine(",UDF_Format");
                strSQL.AppendLine(",UDF_FontName");
                strSQL.AppendLine(",UDF_FontStyle");
                strSQL.AppendLine(",Column_Width");
                strSQL.AppendLine(",Label_Width");
                strSQL.AppendLine(",CreatedBy");
                strSQL.AppendLine(",CreatedAt");
                strSQL.AppendLine(",Active_YN");
                strSQL.AppendLine(",UDF_InterfaceLink_DataType");
                strSQL.AppendLine(",UDF_InterfaceLink_SourcingLink");
                strSQL.AppendLine(")");
                // Each data row becomes one SELECT of constant values. The SELECTs are chained
                // with UNION ALL so a single INSERT adds every row.
                foreach (DataRow dr in _dtUCPOverideMetaData.Rows)
                {
                    strSQL.AppendLine("SELECT");
                    // Sr_No is resolved in the target by matching the field name within the same
                    // template on the 'Deal Entry' metadata row. The source Sr_No is never used.
                    strSQL.Append(" (Select Sr_No From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA  ").Append(DB_Com_Methods.WNLC()).Append(" where   Index_Coordinates='Deal Entry' and  Field_Name = '").Append(Core_String.gFixSQLString(dr["Field_Name"].ToString())).AppendLine("' And Template_ID = " + _sTemplateCode + ")");
                    // The template code is spliced in unquoted, so it must be a bare numeric
                    // literal for the SQL to parse.
                    strSQL.Append("," + _sTemplateCode);
                    // SubTemplate_ID is translated in two steps. First the row's SubTemplate_ID is
                    // matched to a TOM_ID in the supplied master table to get its
                    // TOM_Sub_Template_Code. Then the subquery finds the TOM_ID that carries that
                    // code in the target for this template.
                    strSQL.Append(",(Select TOM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..template_override_master with (nolock)  ");
                    // Select(...)[0] requires at least one master row with that TOM_ID; with no
                    // match the indexing throws, and the exception is logged and rethrown.
                    strSQL.Append("where  TOM_Sub_Template_Code='" + Core_String.gFixSQLString(_dtTemplateOverideMaster.Select("TOM_ID='" + dr["SubTemplate_ID"]?.ToString() + "'")[0]["TOM_Sub_Template_Code"]?.ToString() ?? "") + "' ");
                    strSQL.AppendLine(" and TOM_Template_ID = " + _sTemplateCode + ")");
                    // Every plain column goes through gFixSQLString and is emitted as a quoted
                    // string literal, including the numeric-looking ones such as REPORT_SEQUENCE.
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Field_Name"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Field_PelroRio_Type"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Field_Display_Name"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Field_Default_Value"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Field_Visible_YN"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Misc1"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Misc2"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Misc3"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Misc4"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Misc5"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["REPORT_SEQUENCE"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UMD_Log_Display_YN"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Share_Ref"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["FPML_Identifier"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Link_Sequence"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Reference"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Index_Coordinates"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Copy_Direction"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["LHS_Shadow_Field"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ExistingFlag"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Report_Sequence_WEBRFQ"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Unverified_Report_Sequence"].ToString())).AppendLine("'");
                    // Image_Data has three forms. DBNull becomes SQL NULL. A byte array becomes a
                    // hex literal: bytes 1A 2B give BitConverter text "1A-2B", which is stripped
                    // to 0x1A2B. Any other value is cast from its string text to varbinary(MAX).
                    if (dr["Image_Data"] is DBNull == true)
                        strSQL.AppendLine(",NULL");
                    else if (dr["Image_Data"] is byte[])
                        strSQL.Append(",0x").AppendLine(BitConverter.ToString((byte[])dr["Image_Data"]).Replace("-", ""));
                    else
                        strSQL.Append(",CONVERT(varbinary(MAX),'").Append(Core_String.gFixSQLString(dr["Image_Data"].ToString())).AppendLine("')");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Tab_Sequence"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["RFQ_YN"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["InterFace_Link"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Report_Sequence_RFQ"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Report_Column_Width"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Merge_YN"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Report_Header_Filter"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_HelpText"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_Color"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Fixing_Report_Sequence"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_CustomTab_Reference"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_Feature1"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_Feature2"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_Validation"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_FontSize"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Field_Height"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_Format"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_FontName"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_FontStyle"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Column_Width"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Label_Width"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["CreatedBy"].ToString())).AppendLine("'");
                    // CreatedAt is stamped with the server time at insert or script-run time, not
                    // with a value from the source row.
                    strSQL.Append(",getdate()");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["Active_YN"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_InterfaceLink_DataType"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UDF_InterfaceLink_SourcingLink"].ToString())).AppendLine("'");
                    // For example, with 3 rows, UNION ALL follows rows 1 and 2, because ix reaches
                    // 3 only after the last row.
                    ix = ix + 1;
                    if (ix != _dtUCPOverideMetaData.Rows.Count)
                        strSQL.AppendLine("UNION ALL");
                }
                // Mode is compared case-insensitively. Only "IMPORT" executes against the
                // database; any other value falls through to script generation.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The whole multi-row insert runs in one transaction, so either all override
                    // rows are added or none are.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()) == true)
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        // A false result from ExecuteSQL rolls back and is reported as
                        // DB_Unsuccessful instead of throwing.
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                // Script mode appends to the shared sUCPSetupScripts builder, so the script grows
                // across calls in the order the methods are invoked.
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("");
                // The header timestamp uses a 12-hour clock with an AM/PM marker and a
                // three-letter month name.
                sUCPSetupScripts.AppendLine("/****** UCP Overide metadata Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                // The generated block first deletes every existing override metadata row for this
                // template, so rerunning the script replaces rather than duplicates the rows.
                sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA ").Append(DB_Com_Methods.WNLC()).Append(" where Template_ID = " + _sTemplateCode + ")");
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA where Template_ID = ");
                sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                sUCPSetupScripts.AppendLine("print 'deleted previous UCP Override Data.'");
                sUCPSetupScripts.AppendLine("End ");
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.AppendLine("print 'Insert UCP Override Data start.'");
                sUCPSetupScripts.AppendLine(strSQL.ToString());
                sUCPSetupScripts.AppendLine("print 'Insert UCP Override Data successful.'");
                sUCPSetupScripts.AppendLine("End ");

                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                // The full exception text is logged before rethrowing, so the caller still sees
                // the failure.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert UCP Overide Metadata: " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Inserts UCP_layout_Override_Mapping rows for the template. ENTITY and QUEUE targets are
        /// re-resolved in the target database from codes and names that are looked up in the
        /// current database. Other target levels are copied as literals. Created-by is always
        /// written as 'SYSTEM'.
        /// </summary>
        internal Database_Transaction_Response DB_InsertLayoutOverrideMapping(DataTable _dtULOM, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode,string UserID)
        {
            try
            {
                int ix = 0;
                double dValue = 0;
                strSQL = new StringBuilder();
                // These three tables are loaded whole up front so that each row's target ID can be
                // translated to a code or name in memory, without a query per row.
                DataTable _dtQueue = new DataTable(); DataRow[] drWFMasterSummaryQueue;

                DataTable _dtWFMaster = new DataTable(); DataRow[] drWFMaster;

                DataTable _dtEntity = new DataTable(); DataRow[] drEntity;

                string _strEntity = "", _strQueue = "",_strWorkflow="";

                // Without a supplied accessor, a common-database accessor is created, and the
                // master-table reads below go through it.
                if (_oDBTrans == null) _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                //For Queue Name Instead ID
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster With(NOLOCK)");
                // The QueueMaster snapshot supplies QM_Name and QM_Workflow_Type_ID for each queue
                // ID found in the source rows.
                _dtQueue = _oDBTrans.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master With(NOLOCK)");
                _dtWFMaster = _oDBTrans.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master With(NOLOCK)");
                _dtEntity = _oDBTrans.GetDataTable(strSQL.ToString());
                strSQL = new StringBuilder();
                // The column list is built to match the per-row value order below, including the
                // optional leading ULOM_ID.
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_layout_Override_Mapping");
                strSQL.AppendLine("(");
                // When ULOM_ID is not an identity column, explicit IDs are generated, starting
                // from the next value GetNextValue reports for the table.
                if (_oDBTrans.IsIdentitySet("UCP_layout_Override_Mapping", "ULOM_ID") == false)
                {
                    dValue = DB_Com_Methods.GetNextValue(_oDBTrans, "UCP_layout_Override_Mapping", "ULOM_ID");
                    strSQL.AppendLine("ULOM_ID,");
                }
                strSQL.AppendLine("ULOM_Level");
                strSQL.AppendLine(",ULOM_Target_Value");
                strSQL.AppendLine(",ULOM_Layout_Code");
                strSQL.AppendLine(",ULOM_Cretaed_At");
                strSQL.AppendLine(",ULOM_Created_By");
                strSQL.AppendLine(",ULOM_Template_Id");
                strSQL.AppendLine(",ULOM_Active_YN");
                strSQL.AppendLine(",ulom_application");
                strSQL.AppendLine(",ULOM_WFM_ID");
                strSQL.AppendLine(",ULOM_Mode");
                strSQL.AppendLine(")");
                // Each mapping row becomes one SELECT. All rows go into a single INSERT, joined by
                // UNION ALL.
                foreach (DataRow dr in _dtULOM.Rows)
                {
                    strSQL.AppendLine("SELECT");
                    // The same identity check as the header is repeated per row, so the value list
                    // and the column list stay aligned.
                    if (_oDBTrans.IsIdentitySet("UCP_layout_Override_Mapping", "ULOM_ID") == false)
                    {
                        // Postfix increment hands out consecutive IDs. If GetNextValue returned
                        // 41, the rows receive '41', '42' and so on, emitted as quoted strings.
                        strSQL.Append("'").Append(dValue++).AppendLine("',");
                    }
                    strSQL.Append("'").Append(Core_String.gFixSQLString(dr["ULOM_Level"].ToString())).AppendLine("'");

                    // The level decides how the target value is written. ENTITY and QUEUE IDs are
                    // translated through codes; any other level is copied as text.
                    switch (dr["ULOM_Level"].ToString().ToUpper())
                    {
                        // _strEntity is cleared per ENTITY row so that an unmatched or null target
                        // does not inherit the previous row's code.
                        case "ENTITY": _strEntity = ""; if (_dtEntity.Rows.Count > 0)
                            {                                
                                if (!(dr["ULOM_Target_Value"] is DBNull))
                                {
                                    // The source entity ID is mapped to its entity_Code, which
                                    // stays stable across databases, unlike the ID.
                                    drEntity = _dtEntity.Select("entity_id='" + dr["ULOM_Target_Value"].ToString() + "'");
                                    if (drEntity.Count() > 0)
                                    {                                        
                                            _strEntity = drEntity[0]["entity_Code"].ToString();                                                                       
                                    }
                                }
                                else
                                {
                                    _strEntity = "";
                                }
                            }
                            // The target entity_id is found by code at insert time. An empty code
                            // makes the subquery look for entity_code = ''.
                            strSQL.Append(",(select entity_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Entity_Master With(NOLOCK) where entity_code='" + Core_String.gFixSQLString(_strEntity) + "')");
                            break;
                        // A queue is identified by its name plus the code of its workflow type,
                        // because the queue name alone is matched within one workflow type.
                        case "QUEUE":
                            if (_dtQueue.Rows.Count > 0)
                            {
                                // The source QM_ID is matched in the in-memory QueueMaster
                                // snapshot to read its name and workflow type ID.
                                drWFMasterSummaryQueue = _dtQueue.Select("QM_ID='" + dr["ULOM_Target_Value"].ToString() + "'");
                                if (drWFMasterSummaryQueue.Count() > 0)
                                {
                                    _strQueue = drWFMasterSummaryQueue[0]["QM_Name"].ToString();
                                    _strWorkflow = drWFMasterSummaryQueue[0]["QM_Workflow_Type_ID"].ToString();
                                    // The workflow type ID is swapped for its WTM_Code; if no
                                    // workflow master row matches, the code becomes empty.
                                    if (_strWorkflow != "")
                                    {
                                        drWFMaster = _dtWFMaster.Select("WTM_ID='" + _strWorkflow + "'");
                                        if (drWFMaster.Count() > 0)
                                            _strWorkflow = drWFMaster[0]["WTM_Code"].ToString();
                                        else
                                            _strWorkflow = "";
                                    }
                                }
                                else
                                { _strQueue = ""; _strWorkflow = ""; }
                            }
                            else
                            { _strQueue = ""; _strWorkflow = ""; }

                            // QM_ID is resolved in the target by name and converted to nvarchar(5)
                            // before it is stored as the target value.
                            strSQL.AppendLine(",(Select convert(nvarchar(5), QM_ID) from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster  ").Append(DB_Com_Methods.WNLC()).Append(" Where QM_Name = '").Append(Core_String.gFixSQLString(_strQueue)).AppendLine("' ");
                            // The nested subquery turns the workflow code back into the target's
                            // WTM_ID, so the queue lookup is scoped to that workflow type.
                            strSQL.AppendLine(" and QM_Workflow_Type_ID =(Select WTM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master   ").Append(DB_Com_Methods.WNLC()).Append(" Where WTM_Code = '").Append(Core_String.gFixSQLString(_strWorkflow)).AppendLine("'))");
                            break;
                        default:
                            // For levels other than ENTITY and QUEUE, the source target value is
                            // written unchanged as a quoted string.
                            strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULOM_Target_Value"].ToString())).AppendLine("'");
                            break;
                    }                    
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULOM_Layout_Code"].ToString())).AppendLine("'");
                    strSQL.AppendLine(",getdate()");
                    // The created-by value is fixed to 'SYSTEM' for every row, whatever the source
                    // row holds.
                    strSQL.AppendLine(",'SYSTEM'");
                    // The template ID is written unquoted from _sTemplateCode, in the position
                    // that matches ULOM_Template_Id.
                    strSQL.AppendLine("," + _sTemplateCode);
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULOM_Active_YN"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ulom_application"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULOM_WFM_ID"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULOM_Mode"].ToString())).AppendLine("'");
                    ix = ix + 1;
                    if (ix != _dtULOM.Rows.Count)
                        strSQL.AppendLine("UNION ALL");
                }
                // As in the metadata insert, only "IMPORT" (in any case) executes the statement;
                // other modes build script text.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()) == true)
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                // The script block deletes all existing override mappings for the template before
                // inserting, so rerunning it does not duplicate rows.
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("/****** UCP layout Override Mapping To UCP layout Override Mapping Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                // Existence is checked on ULOM_Template_Id so the delete runs only when the
                // template already has mappings.
                sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_layout_Override_Mapping ").Append(DB_Com_Methods.WNLC()).AppendLine(" where ULOM_Template_Id = " + _sTemplateCode + ")");
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_layout_Override_Mapping where ULOM_Template_Id = ");
                sUCPSetupScripts.AppendLine("(" + _sTemplateCode + ") ");
                sUCPSetupScripts.AppendLine("print 'Deleted previous Layout override mapping.'");
                sUCPSetupScripts.AppendLine("End ");
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.AppendLine("print 'Insert Layout override mapping start .'");
                sUCPSetupScripts.AppendLine(strSQL.ToString());
                sUCPSetupScripts.AppendLine("print 'Insert Layout override mapping successful.'");
                sUCPSetupScripts.AppendLine("End ");

                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                // The error is logged with the full exception text and rethrown.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert Layout Overide mapping: " + ex.ToString());
                throw ex;
            }
        }



        /// <summary>
        /// Inserts UCP_LayoutMapping rows for the template. Rows whose ULM_UDFSr_no has no UDF
        /// field name in the current database are skipped. Header applications get ULM_UDFSr_no -1.
        /// If no row survives, the method succeeds without executing or scripting anything.
        /// </summary>
        internal Database_Transaction_Response DB_InsertLayoutMapping_Generic(DataTable _dtULM, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans,string _mode,string UserID)
        {
            try
            {
                // ix counts every processed row, including skipped ones, for the UNION ALL
                // decision, while cnt counts only the SELECTs actually emitted.
                int ix = 0, cnt = 0;
                double dValue = 0;
                strSQL = new StringBuilder();
                // strSQLNEW receives a trimmed copy of the statement when the final row is
                // skipped.
                StringBuilder strSQLNEW = new StringBuilder();



                object dtValue;
                StringBuilder strSQLUDF = null;
                if (_oDBTrans == null) _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The column list is fixed except for the optional leading ULM_ID, and the per-row
                // values below follow this order.
                strSQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping (");
                // Explicit ULM_IDs are generated only when ULM_ID is not an identity column,
                // starting from GetNextValue's result.
                if (!_oDBTrans.IsIdentitySet("UCP_LayoutMapping", "ULM_ID"))
                {
                    dValue = DB_Com_Methods.GetNextValue(_oDBTrans, "UCP_LayoutMapping", "ULM_ID");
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



                // Each row is either skipped, when its UDF serial number resolves to no field
                // name, or emitted as one SELECT joined by UNION ALL.
                foreach (DataRow dr in _dtULM.Rows)
                {
                    dtValue = "";
                    // EVTFIX_HEADER and MULFIX_HEADER rows (compared case-insensitively) bypass
                    // the UDF lookup and are always emitted.
                    if (!(dr["ULM_Application"].ToString().ToUpper() == "EVTFIX_HEADER" || dr["ULM_Application"].ToString().ToUpper() == "MULFIX_HEADER"))
                    {

                        // A ULM_UDFSr_no of "0" means no linked UDF, so no lookup is done for that
                        // row.
                        if (dr["ULM_UDFSr_no"].ToString() != "0")
                        {
                            strSQLUDF = new StringBuilder();
                            // The serial number is turned into its Field_Name in the current
                            // database, so it can be re-resolved by name in the target.
                            strSQLUDF.AppendLine(" select Field_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA with(NOLOCK) WHERE Sr_No ='" + Core_String.gFixSQLString(dr["ULM_UDFSr_no"].ToString()) + "'");
                            dtValue = _oDBTrans.ExecuteScalar(strSQLUDF.ToString(), "");
                            // An empty result means the UDF no longer exists, so the row is
                            // dropped instead of being inserted with a dangling serial number.
                            if (string.IsNullOrEmpty(dtValue.ToString()))
                            {
                                // The skipped row still advances ix, so the UNION ALL check for
                                // later rows compares against the full row count.
                                ix = ix + 1;
                                if (ix != _dtULM.Rows.Count)
                                { continue; }
                                else
                                {
                                    // When the last row is skipped, the UNION ALL that the
                                    // previous emitted row appended is trimmed off. The 11
                                    // characters are the 9 of "UNION ALL" plus a two-character
                                    // line break.
                                    strSQLNEW.AppendLine(strSQL.ToString().Substring(0, strSQL.Length - 11));

                                    strSQL = strSQLNEW;

                                    continue;
                                }
                            }                            
                        }
                        else
                        {
                            dtValue = "";
                        }
                    }
                    // From here the row is kept, and cnt records that at least one SELECT exists.
                    strSQL.AppendLine(" SELECT");
                    cnt++;
                    if (!_oDBTrans.IsIdentitySet("UCP_LayoutMapping", "ULM_ID"))
                    {
                        // Consecutive IDs are handed out with postfix increment and quoted, in the
                        // same way as in the override mapping insert.
                        strSQL.Append("'").Append(dValue++).AppendLine("',");
                    }
                    strSQL.Append(_sTemplateCode);
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULM_LayoutStyle"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULM_Field_Name"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULM_Display_Name"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULM_LayoutSequence"].ToString())).AppendLine("'");
                    // The unverified layout sequence is always written as '0', regardless of the
                    // source row.
                    strSQL.Append(",'0'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULM_Misc1"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULM_Misc2"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULM_Misc3"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULM_Misc4"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULM_Active_YN"].ToString())).AppendLine("'");
                    // Created and verified timestamps both use the server's getdate(), and both
                    // users are fixed to 'SYSTEM'.
                    strSQL.AppendLine(",getdate()");
                    strSQL.Append(",'SYSTEM'");
                    strSQL.Append(",getdate()");
                    strSQL.Append(",'SYSTEM'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["ULM_Application"].ToString())).AppendLine("'");
                    // The UDF serial column has three forms: -1 for header applications, '0' when
                    // there is no linked UDF, or a subquery lookup by field name.
                    if (dr["ULM_Application"].ToString().ToUpper() == "EVTFIX_HEADER" || dr["ULM_Application"].ToString().ToUpper() == "MULFIX_HEADER")
                    {
                        strSQL.AppendLine(", -1");
                    }
                    else if (dr["ULM_UDFSr_no"].ToString() == "0")
                    {
                        strSQL.AppendLine(",'0'");
                    }
                    else
                    {
                        // The target Sr_No is found by template, field name and the 'Deal Entry'
                        // row, using the name obtained from the source serial number.
                        strSQL.AppendLine(" ,(select Sr_No from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA with(nolock) where  Template_ID=" + _sTemplateCode + "");
                        strSQL.AppendLine(" and  Field_Name='" + Core_String.gFixSQLString(dtValue.ToString()) + "'");
                        strSQL.AppendLine("and Index_Coordinates=  'Deal Entry'");
                        strSQL.AppendLine(" )");


                    }

                    // UNION ALL is appended unless this is the last row, counted by position in
                    // _dtULM rather than by rows kept.
                    ix = ix + 1;
                    if (ix != _dtULM.Rows.Count)
                        strSQL.AppendLine("UNION ALL");
                }
                // With every row skipped there is nothing to insert, so the method returns Success
                // and leaves both the database and the script untouched.
                if (cnt == 0)
                {
                    return Database_Transaction_Response.Success;
                }
                // "IMPORT" in any case runs the statement in its own transaction; other modes
                // append it to the setup script.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()) == true)
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;

                    }
                }
                // The script deletes all layout mappings for the template and then inserts the new
                // rows, so the template's mappings are replaced as a whole.
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("/****** UCP Layout Mapping To UCP Layout Mapping Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                // Existence is checked on ULM_Template_ID for this template before the delete is
                // attempted.
                sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping ").Append(DB_Com_Methods.WNLC()).Append(" where ULM_Template_ID = ");
                sUCPSetupScripts.AppendLine(_sTemplateCode + ")");
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping where ULM_Template_ID = ");
                sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                sUCPSetupScripts.AppendLine("End ");
                sUCPSetupScripts.AppendLine("print 'Deleted previous Layout Mapping.'");
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.AppendLine("print 'Insert Layout Mapping start.'");
                sUCPSetupScripts.AppendLine(strSQL.ToString());
                sUCPSetupScripts.AppendLine("print 'Insert Layout Mapping successful.'");
                sUCPSetupScripts.AppendLine("End ");
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                // The failure is logged with the full exception text and then rethrown to the
                // caller.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert UCP Layout Mapping Generic: " + ex.ToString());
                throw ex;
            }
        }
    }
}
