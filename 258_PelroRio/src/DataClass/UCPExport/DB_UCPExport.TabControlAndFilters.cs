/*
 * Turns rows exported from one UCP template into SQL that recreates them under another template:
 * tab controls, filters and field-to-tab mappings, plus a batch that clears a template's rule
 * data. Each insert method resets the shared strSQL builder and builds one INSERT ... SELECT, with
 * one SELECT of literals per input row joined by UNION ALL, and passes every text value through
 * EscapeSqlText. In mode IMPORT, in any letter case, the statement runs at once in its own
 * transaction on _oDBTrans, which is taken from the factory when null. In any other mode the SQL
 * is appended to the shared sUCPSetupScripts builder, so a whole setup script accumulates across
 * calls. Because strSQL is a class field, calls on one instance must not overlap.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.UCPExport.Common;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        #region UCP Tab Control Import

        /// <summary>
        /// Writes one UCP_TabControl row per input row for template _sTemplateCode. Source queue
        /// and workflow IDs are turned into names and codes from cached master tables, and the
        /// emitted SQL holds subqueries that look the IDs up again when it runs, so the new rows
        /// point at IDs in the database that runs the SQL. Returns Success or DB_Unsuccessful; any
        /// exception is logged and rethrown.
        /// </summary>
        internal Database_Transaction_Response DB_InsertUCPTabControl(DataTable _dtUCPTabControl, DataTable _dtEditRightsGroup, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            try
            {
                // Counts the rows already emitted so UNION ALL goes only between SELECTs: with 3
                // rows it is added after the 1st and 2nd but not after the 3rd.
                int iCounting = 0;
                DataTable dtFilter = new DataTable();
                DataRow[] drFilter;
                DataTable dtQueueMaster = new DataTable();
                DataRow[] drQueueMaster;
                // Shared across loop passes; the TAB and QUEUE branches set both on every path
                // before using them, so no value carries over from an earlier row.
                string sWorkFlowCode = "";
                string sQueuename = "";

                strSQL = new StringBuilder();
                // Without a caller-supplied accessor, one for the common database is created here
                // and used for the lookups and for the final execute.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //Get workflow type master into datatable
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master");
                // The whole workflow type master is loaded once, so each row's WTM_ID can be
                // turned into its WTM_Code in memory instead of with one query per row.
                dtFilter = _oDBTrans.GetDataTable(strSQL.ToString());

                //Get queue master into datatable
                strSQL = new StringBuilder();
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster");
                // The queue master is loaded once for the same reason; rows are looked up by QM_ID
                // to read QM_Name and QM_Workflow_Type_ID.
                dtQueueMaster = _oDBTrans.GetDataTable(strSQL.ToString());


                strSQL = new StringBuilder();
                // The column order here must match the order in which each SELECT below appends
                // values, including the last four columns, whose content depends on UTC_Type.
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_TabControl ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("UTC_Template_ID");
                strSQL.AppendLine(",UTC_Tab_Name");
                strSQL.AppendLine(",UTC_Mode");
                strSQL.AppendLine(",UTC_Created_By");
                strSQL.AppendLine(",UTC_Created_At");
                strSQL.AppendLine(",UTC_Active_YN");
                strSQL.AppendLine(",UTC_Mics1");
                strSQL.AppendLine(",UTC_Mics2");
                strSQL.AppendLine(",UTC_Mics3");
                strSQL.AppendLine(",UTC_Mics4");
                strSQL.AppendLine(",UTC_Mapping_Type");
                strSQL.AppendLine(",UTC_Type");
                strSQL.AppendLine(",UTC_Group_Name");
                strSQL.AppendLine(",UTC_Tab_ID");
                strSQL.AppendLine(",UTC_QM_ID");
                strSQL.AppendLine(",UTC_WFM_ID");
                strSQL.AppendLine(")");

                // Each data row becomes one SELECT of literals; _sTemplateCode is appended without
                // quotes, so it becomes the template ID of every new row.
                foreach (DataRow dRow_UCPTabControl in _dtUCPTabControl.Rows)
                {
                    drFilter = null;
                    drQueueMaster = null;
                    strSQL.AppendLine(" SELECT");
                    strSQL.Append(_sTemplateCode);
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Tab_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Mode"])).AppendLine("'");
                    // Created-by is the fixed text SYSTEM and created-at is the server's
                    // getdate(), not values from the source row.
                    strSQL.Append(",'").Append("SYSTEM").Append("'");
                    strSQL.Append(",getdate()");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Active_YN"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Mics1"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Mics2"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Mics3"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Mics4"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Mapping_Type"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Type"])).AppendLine("'");
                    // UTC_Type is matched case-insensitively, so Tab and tab both take the TAB
                    // branch; each branch fills UTC_Group_Name, UTC_Tab_ID, UTC_QM_ID and
                    // UTC_WFM_ID in that order.
                    switch (dRow_UCPTabControl["UTC_Type"].ToString().ToUpper())
                    {
                        case "TAB":

                            // TAB rows keep their group name and tab ID as plain text; only the
                            // queue and workflow columns are remapped.
                            strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Group_Name"])).AppendLine("'");
                            strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Tab_ID"])).AppendLine("'");
                            // A workflow code is looked up only when UTC_WFM_ID is neither DBNull
                            // nor empty; an empty master table or an ID with no match also leaves
                            // the code empty.
                            if ((!Convert.IsDBNull(dRow_UCPTabControl["UTC_WFM_ID"])) && dRow_UCPTabControl["UTC_WFM_ID"].ToString() != "")
                            {
                                if (dtFilter.Rows.Count > 0)
                                {
                                    // The ID is placed in the DataTable filter without quotes, so
                                    // it is compared with WTM_ID as a number; only the first
                                    // matching row is read.
                                    drFilter = dtFilter.Select("WTM_ID = " + dRow_UCPTabControl["UTC_WFM_ID"].ToString());
                                    if (drFilter.Count() > 0)
                                    {
                                        sWorkFlowCode = drFilter[0]["WTM_Code"].ToString();
                                    }
                                    else
                                    {
                                        sWorkFlowCode = "";
                                    }
                                }
                                else
                                {
                                    sWorkFlowCode = "";
                                }
                            }
                            else
                            {
                                sWorkFlowCode = "";
                            }

                            // The queue name is found by QM_ID in the cached queue master, else
                            // left empty; unlike the workflow check, an empty but non-null
                            // UTC_QM_ID is still looked up.
                            if (!Convert.IsDBNull(dRow_UCPTabControl["UTC_QM_ID"]))
                            {
                                if (dtQueueMaster.Rows.Count > 0)
                                {
                                    drQueueMaster = dtQueueMaster.Select("QM_ID='" + EscapeSqlText(dRow_UCPTabControl["UTC_QM_ID"]) + "'");
                                    if (drQueueMaster.Count() > 0)
                                    {
                                        sQueuename = drQueueMaster[0]["QM_Name"].ToString();
                                    }
                                    else
                                    {
                                        sQueuename = "";
                                    }
                                }
                                else
                                {
                                    sQueuename = "";
                                }
                            }
                            else
                            {
                                sQueuename = "";
                            }
                            // Rather than copying source IDs, the SQL resolves them when it runs:
                            // UTC_QM_ID is the queue with this QM_Name under the workflow with
                            // this WTM_Code, as text of up to five characters. Example: a source
                            // queue 4 named Q under workflow code W becomes whatever QM_ID the
                            // target has for Q under W, or NULL when there is none.
                            strSQL.Append(",(Select convert(nvarchar(5), QM_ID) from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster  ").Append(DB_Com_Methods.WNLC()).Append(" Where QM_Name = '").Append(EscapeSqlText(sQueuename)).AppendLine("' ");
                            strSQL.AppendLine(" and QM_Workflow_Type_ID =(Select WTM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master  ").Append(DB_Com_Methods.WNLC()).Append(" Where WTM_Code = '").Append(EscapeSqlText(sWorkFlowCode)).AppendLine("'))");
                            // UTC_WFM_ID becomes the target WTM_ID for the same workflow code; a
                            // scalar subquery with no match gives NULL.
                            strSQL.Append(",(Select convert(nvarchar(5), WTM_ID)  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master  ").Append(DB_Com_Methods.WNLC()).Append(" Where WTM_Code = '").Append(EscapeSqlText(sWorkFlowCode)).AppendLine("')");
                            break;

                        // For QUEUE rows the source keeps the queue's QM_ID in UTC_Group_Name and
                        // a comma list of edit-rights IDs in UTC_Tab_ID; both are rewritten, and
                        // the QM and WFM columns get empty text.
                        case "QUEUE":

                            // Stays empty when the row has no tab IDs, which later makes
                            // UTC_Tab_ID an empty string.
                            object UTC_Tab_ID_For_Queue_Mapping = "";
                            if (dRow_UCPTabControl["UTC_Tab_ID"].ToString() != "")
                            {
                                System.Text.StringBuilder sbr = new System.Text.StringBuilder();
                                sbr.AppendLine(" declare @MappedGroupName nvarchar(Max)  ");
                                // Normalises the ID list for an IN clause: quotes are removed,
                                // then each part is trimmed and quoted again, so 5, 7 becomes
                                // '5','7'.
                                string sTabIdList = string.Join(",", dRow_UCPTabControl["UTC_Tab_ID"].ToString().Replace("'", "").Split(',').Select(sTabId => "'" + sTabId.Trim() + "'"));
                                // Builds a comma list of quoted group names for those edit-rights
                                // IDs: FOR XML PATH joins ,'A',B pieces and STUFF removes the
                                // first comma. Example: IDs 5 and 7 with groups A and B give
                                // 'A','B'. Quotes inside names are doubled.
                                sbr.AppendLine(" select @MappedGroupName=STUFF((SELECT ',''' + REPLACE(ER_Group_Name, '''', '''''') +'''' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (NOLOCK) ");
                                sbr.AppendLine(" WHERE ER_ID in ( " + sTabIdList + ") FOR XML PATH('')), 1, 1, '')");
                                sbr.AppendLine(" select @MappedGroupName ");
                                // Runs right away through oConn rather than _oDBTrans, so the
                                // names are read while the SQL is being built, before any insert.
                                UTC_Tab_ID_For_Queue_Mapping = oConn.ExecuteScalar(sbr.ToString(), "");
                            }
                            // Here UTC_Group_Name is matched against QM_ID, and the queue's
                            // QM_Workflow_Type_ID is then turned into a WTM_Code through the
                            // cached workflow master. A missing queue clears both values; a
                            // missing workflow clears only the code.
                            if ((!Convert.IsDBNull(dRow_UCPTabControl["UTC_Group_Name"])) && dRow_UCPTabControl["UTC_Group_Name"].ToString() != "")
                            {
                                if (dtQueueMaster.Rows.Count > 0)
                                {
                                    drQueueMaster = dtQueueMaster.Select("QM_ID='" + EscapeSqlText(dRow_UCPTabControl["UTC_Group_Name"]) + "'");
                                    if (drQueueMaster.Count() > 0)
                                    {
                                        sQueuename = drQueueMaster[0]["QM_Name"].ToString();
                                        sWorkFlowCode = drQueueMaster[0]["QM_Workflow_Type_ID"].ToString();
                                        if (sWorkFlowCode != "")
                                        {
                                            // At this point sWorkFlowCode still holds the numeric
                                            // workflow ID from the queue row; it is replaced by
                                            // the matching code.
                                            drFilter = dtFilter.Select("WTM_ID='" + EscapeSqlText(sWorkFlowCode) + "'");
                                            if (drFilter.Count() > 0)
                                            {
                                                sWorkFlowCode = drFilter[0]["WTM_Code"].ToString();
                                            }
                                            else
                                            {
                                                sWorkFlowCode = "";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        sQueuename = "";
                                        sWorkFlowCode = "";
                                    }
                                }
                                else
                                {
                                    sQueuename = "";
                                    sWorkFlowCode = "";
                                }
                            }
                            else
                            {
                                sQueuename = "";
                                sWorkFlowCode = "";
                            }
                            // The target queue ID, resolved by name and workflow code as in the
                            // TAB branch, lands in the UTC_Group_Name position, which is where the
                            // source kept it for QUEUE rows.
                            strSQL.Append(",(Select convert(nvarchar(5), QM_ID) from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster  ").Append(DB_Com_Methods.WNLC()).Append(" Where QM_Name = '").Append(EscapeSqlText(sQueuename)).AppendLine("'");
                            strSQL.AppendLine(" and QM_Workflow_Type_ID =(Select WTM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master   ").Append(DB_Com_Methods.WNLC()).Append(" Where WTM_Code = '").Append(EscapeSqlText(sWorkFlowCode)).AppendLine("'))");
                            // With no mapped group names, UTC_Tab_ID is an empty string; otherwise
                            // a subquery collects the target template's ER_IDs for groups with
                            // those names.
                            if (UTC_Tab_ID_For_Queue_Mapping.ToString().Trim() == "")
                            {
                                strSQL.Append(",''");
                            }
                            else
                            {
                                // When run, this gives the comma list of ER_IDs of Group entries
                                // in _sTemplateCode whose names are in the list. Example: groups A
                                // and B with IDs 12 and 15 give 12,15. The name list is inserted
                                // as returned by the earlier lookup, already quoted.
                                strSQL.Append(",(").Append("select STUFF(( SELECT ',' + CONVERT(nvarchar, ER_ID )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH(NOLOCK) where ER_Template_Id=").Append(_sTemplateCode).AppendLine(" and    ER_GroupUDF='Group' and  ER_Group_Name in (" + UTC_Tab_ID_For_Queue_Mapping.ToString() + ") FOR XML PATH('') ), 1, 1, '')").AppendLine(") ");
                            }
                            // Empty text for UTC_QM_ID and UTC_WFM_ID, since the queue ID already
                            // went into the group-name column.
                            strSQL.AppendLine(",''");
                            strSQL.AppendLine(",''");
                            break;

                        // USER rows keep their group name; UTC_Tab_ID becomes the ER_ID of the
                        // active Group entry in the target template whose name equals the row's
                        // UTC_Tab_Name, or NULL when none matches.
                        case "USER":

                            strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Group_Name"])).AppendLine("'");
                            strSQL.AppendLine(",").Append("(select convert(nvarchar(100), ER_ID) from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Edit_Rights WITH(NOLOCK) where ER_Group_Name='").Append(EscapeSqlText(dRow_UCPTabControl["UTC_Tab_Name"])).AppendLine("' and ER_GroupUDF='Group' and ER_Active_YN='Y' and ER_Template_Id=").Append(_sTemplateCode).AppendLine(")");
                            strSQL.AppendLine(",''");
                            strSQL.AppendLine(",''");
                            break;

                        default:
                            break;
                    }
                    iCounting++;
                    if (iCounting != _dtUCPTabControl.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL ");
                    }
                }
                // IMPORT, compared case-insensitively, runs the whole statement in one
                // transaction: commit and Success when ExecuteSQL reports success, otherwise
                // rollback and DB_Unsuccessful.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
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
                else
                {
                    // Any other mode only records the SQL in the shared sUCPSetupScripts script;
                    // the database is not written here, though the lookups above still read from
                    // it.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("print 'Insert UCP tab control.'");
                    // The header comment carries the local time as year, short month name, day and
                    // a 12-hour clock.
                    sUCPSetupScripts.AppendLine("/****** UCP Tab Control To UCP Tab Control Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // The script can be rerun: any rows for the template are deleted before the
                    // INSERT, so running it twice leaves a single set of rows.
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_TabControl  ").Append(DB_Com_Methods.WNLC()).Append(" where UTC_Template_ID = " + _sTemplateCode + ")");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_TabControl where UTC_Template_ID = ");
                    sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                    sUCPSetupScripts.AppendLine("print 'Deleted previous UCP tab control.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert UCP tab control start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert UCP tab control successful.'");
                    sUCPSetupScripts.AppendLine("End ");
                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including its stack, is logged before the exception
                // goes back to the caller.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert UCP Tab Control: " + ex.ToString());
                throw ex;
            }
        }

        #endregion UCP Tab Control Import

        #region UCP Filter Import

        /// <summary>
        /// Copies filter rows into UCP_Filter under _sTemplateCode. Unlike the tab control, no
        /// value is remapped: every column is copied from the row as quoted text, UF_ID included.
        /// </summary>
        internal Database_Transaction_Response DB_InsertUCPFilter(DataTable _dtUCPFilter, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {
                int iCounting = 0;

                strSQL = new StringBuilder();
                if (_oDBTrans == null)
                {
                    // Same fallback as the other methods: a fresh common-database accessor when
                    // the caller passes none.
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Filter ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("UF_ID");
                strSQL.AppendLine(",UF_Template_ID");
                strSQL.AppendLine(",UF_Scheme");
                strSQL.AppendLine(",UF_Template");
                strSQL.AppendLine(",UF_Sub_Template_ID");
                strSQL.AppendLine(",UF_Product");
                strSQL.AppendLine(",UF_Link_No");
                strSQL.AppendLine(",UF_Deal_ID");
                strSQL.AppendLine(",UF_Workstation_ID");
                strSQL.AppendLine(",UF_Valoren");
                strSQL.AppendLine(",UF_IB_ref");
                strSQL.AppendLine(",UF_Trade_Date");
                strSQL.AppendLine(",UF_Maturity_Date");
                strSQL.AppendLine(",UF_Premium_Pay_Date");
                strSQL.AppendLine(",UF_Unwind_Date");
                strSQL.AppendLine(",UF_Entry_Date");
                strSQL.AppendLine(",UF_Knock_Out_Date");
                strSQL.AppendLine(",UF_Exercise_Date");
                strSQL.AppendLine(",UF_Trade_Status");
                strSQL.AppendLine(",UF_Notional");
                strSQL.AppendLine(",UF_Quantity");
                strSQL.AppendLine(",UF_Strike");
                strSQL.AppendLine(",UF_Barrier");
                strSQL.AppendLine(",UF_Barrier2");
                strSQL.AppendLine(",Asset");
                strSQL.AppendLine(",UF_Customer_Name");
                strSQL.AppendLine(",UF_Summary");
                strSQL.AppendLine(")");

                foreach (DataRow dRow_UCPFilter in _dtUCPFilter.Rows)
                {
                    strSQL.AppendLine("SELECT");
                    // UF_ID's closing quote and comma are written together, so the template code
                    // that follows takes no leading comma.
                    strSQL.Append("'").Append(EscapeSqlText(dRow_UCPFilter["UF_ID"])).AppendLine("',");
                    strSQL.Append(_sTemplateCode);
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Scheme"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Template"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Sub_Template_ID"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Product"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Link_No"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Deal_ID"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Workstation_ID"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Valoren"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_IB_ref"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Trade_Date"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Maturity_Date"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Premium_Pay_Date"])).AppendLine("'");
                    // Only the unwind date goes through Core_Date.PelroRioDate before quoting; the
                    // other date columns are copied as the raw text of the cell.
                    strSQL.Append(",'").Append(EscapeSqlText(Core_Date.PelroRioDate(dRow_UCPFilter["UF_Unwind_Date"].ToString()))).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Entry_Date"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Knock_Out_Date"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Exercise_Date"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Trade_Status"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Notional"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Quantity"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Strike"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Barrier"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Barrier2"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["Asset"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Customer_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_UCPFilter["UF_Summary"])).AppendLine("'");
                    // Same separator rule as the tab control: with n rows, n minus 1 UNION ALL
                    // lines.
                    iCounting++;
                    if (iCounting != _dtUCPFilter.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }
                }
                // Same commit-or-rollback flow as the tab control insert.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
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
                else
                {
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/****** UCP Filter To UCP Filter Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // Delete-then-insert guard keyed on UF_Template_ID, so a rerun of the script
                    // replaces the template's filters.
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Filter ").Append(DB_Com_Methods.WNLC()).Append(" where UF_Template_ID =" + _sTemplateCode + ")");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Filter where UF_Template_ID = ");
                    sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                    sUCPSetupScripts.AppendLine("print 'Deleted previous UCP filter mapping.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert UCP filter mapping start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert UCP filter mapping successful.'");
                    sUCPSetupScripts.AppendLine("End ");
                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert UCP Filter: " + ex.ToString());
                throw ex;
            }
        }

        #endregion UCP Filter Import

        #region Field Tab Mapping.

        /// <summary>
        /// Copies field-to-tab mappings into UCP_Field_Tab_Mapping for _sTemplateCode. In script
        /// mode it also hands the button fields of UCP_Intersection_Field_Master to
        /// DB_InsertIntersection_FM after the mapping block.
        /// </summary>
        internal Database_Transaction_Response DB_InsertFieldTabMapping(DataTable _dtFieldMaster, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            try
            {
                int iCounting = 0;
                strSQL = new StringBuilder();
                DataTable dtButton = new DataTable();
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The button fields are read before strSQL is replaced, because the same builder
                // is then reused for the insert.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Field_Master  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where UCIF_Misc1 = 'Button' ");
                dtButton = _oDBTrans.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Field_Tab_Mapping ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("UFTM_Field_Name");
                strSQL.AppendLine(",UFTM_Display_Name");
                strSQL.AppendLine(",UFTM_Tab_Name");
                strSQL.AppendLine(",UFTM_Tab_Display_Name");
                strSQL.AppendLine(",UFTM_Message_Text");
                strSQL.AppendLine(",UFTM_Button_Id");
                strSQL.AppendLine(",UFTM_Buttons");
                strSQL.AppendLine(",UFTM_Active_YN");
                strSQL.AppendLine(",UFTM_Created_By");
                strSQL.AppendLine(",UFTM_Created_At");
                strSQL.AppendLine(",UFTM_Misc1");
                strSQL.AppendLine(",UFTM_Misc2");
                strSQL.AppendLine(",UFTM_Misc3");
                strSQL.AppendLine(",UFTM_Misc4");
                strSQL.AppendLine(",UFTM_Misc5");
                strSQL.AppendLine(",UFTM_Template_Id");
                strSQL.AppendLine(",UFTM_action");
                strSQL.AppendLine(")");

                // One SELECT per mapping row, in the column order above; UserID is not part of any
                // value.
                foreach (DataRow dRow_FieldMaster in _dtFieldMaster.Rows)
                {
                    strSQL.AppendLine("SELECT");
                    strSQL.Append("'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Field_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Display_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Tab_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Tab_Display_Name"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Message_Text"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Button_Id"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Buttons"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Active_YN"])).AppendLine("'");
                    // Audit columns again take SYSTEM and getdate() instead of source values.
                    strSQL.Append(",'").Append("SYSTEM").Append("'");
                    strSQL.AppendLine(",getdate()");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Misc1"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Misc2"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Misc3"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Misc4"])).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_Misc5"])).AppendLine("'");
                    // The template code goes in without quotes, second from last, matching
                    // UFTM_Template_Id in the column list.
                    strSQL.Append("," + _sTemplateCode);
                    strSQL.Append(",'").Append(EscapeSqlText(dRow_FieldMaster["UFTM_action"])).AppendLine("'");
                    iCounting++;
                    if (iCounting != _dtFieldMaster.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }
                }
                // In IMPORT mode only the mapping insert runs; the button fields read above are
                // used only in script mode.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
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
                else
                {
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/****** UCP Building Blocks To UCP Building Blocks Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // Existing mappings for the template are deleted first, so the script can be
                    // rerun.
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Field_Tab_Mapping ").Append(DB_Com_Methods.WNLC()).Append(" where UFTM_Template_Id = " + _sTemplateCode + ")");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Field_Tab_Mapping where UFTM_Template_Id = ");
                    sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                    sUCPSetupScripts.AppendLine("print 'Deleted previous field tab mapping.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert field tab mapping start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert field tab mapping successful.'");
                    sUCPSetupScripts.AppendLine("End ");
                    // Called after the mapping block has been appended, so the script creates the
                    // mappings before the button fields; it shares the same accessor and mode.
                    DB_InsertIntersection_FM(dtButton, _sTemplateCode, _sSchemeCode, _oDBTrans, _mode);
                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert field tab mapping: " + ex.ToString());
                throw ex;
            }
        }

        #endregion Field Tab Mapping.

        #region Rule Import

        /// <summary>
        /// Removes a template's rule data: rule details, rule masters, UDF attributes, schedule
        /// master and schedule subcodes, all in one BEGIN...End batch.
        /// </summary>
        internal Database_Transaction_Response DB_Delete_Rules(string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {
                strSQL = new StringBuilder();
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine("BEGIN");
                // Details go first because they are found through the master rows' RM_Id; if the
                // masters were deleted first, the subquery would match nothing and the details
                // would stay.
                strSQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..rule_details_source where RD_RM_ID in (select RM_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..rule_master_source with(nolock)  where RM_Template_ID=" + _sTemplateCode + " )");
                strSQL.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..rule_master_source where RM_Template_ID=" + _sTemplateCode);
                strSQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source where UA_Template_ID= " + _sTemplateCode);
                strSQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..template_schedule_master where TSM_Template_ID= " + _sTemplateCode);
                strSQL.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_SubCodes where TSS_Template_ID=" + _sTemplateCode);
                strSQL.AppendLine("End");
                // IMPORT runs the batch inside its own transaction through
                // ExecuteSQLWithTemplateId, with the same commit-or-rollback outcome as the
                // inserts.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (ExecuteSQLWithTemplateId(_oDBTrans, strSQL.ToString(), _strTemplateCode))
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
                else
                {
                    // Script mode appends the deletes with no IF EXISTS guard; a DELETE that
                    // matches no rows changes nothing.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Delete Rules: " + ex.ToString());
                throw ex;
            }
        }

        #endregion Rule Import

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted T-SQL literal: O'Neil
        /// becomes O''Neil. A null gives empty text, and so does DBNull, whose ToString is empty,
        /// so missing cells become ''.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return (value == null ? "" : value.ToString()).Replace("'", "''");
        }
    }
}
