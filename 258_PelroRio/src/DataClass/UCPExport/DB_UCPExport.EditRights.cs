/*
 * Builds, then either runs or records, the SQL that replaces a template's UCP edit-rights rows.
 * DB_EditRights first loads the queue, entity, template-override and user tables into memory. For
 * each row of the group table it appends three things to the shared strSQL builder: a delete of
 * that group's existing rows, an INSERT…SELECT of the group row with its target value rewritten as
 * a name-based lookup, and a delete and re-insert of its UDF child rows taken from the edit-rights
 * table. In IMPORT mode the whole batch runs in one transaction on the given accessor; in any
 * other mode it is appended to sUCPSetupScripts as a script block. SqlText escapes every value
 * placed in those statements and in the DataTable.Select filters.
 */
using PelroRio.SVCLib.Core;
using System;
using System.Data;
using System.Linq;
using System.Text;
using static PelroRio.NDLib.Core.Com.Core_Log;
using PelroRio.DataClass.UCPExport;
using PelroRio.SVCLib.Core.DB;
using String = System.String;
using PelroRio.Services.UCPExport.Common;
using sb = System.Text.StringBuilder;

namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        /// <summary>
        /// Insert UCP Edit Rights data based on templateCode.
        /// </summary>
        internal Database_Transaction_Response DB_EditRights(DataTable _dtEditRights, DataTable _dtEditRightsGroup, string _sTemplateCode, string _sSchemeCode,
            IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            // Any exception from the lookups, the SQL building or the execution is logged in the
            // catch and rethrown, so callers see a failure rather than a response code.
            try
            {
                // strSQL is not declared in this method, so it is a builder held by the class;
                // resetting it keeps statements from an earlier call out of this batch.
                strSQL = new sb();
                DataTable dtEditRights = new DataTable();
                DataTable dtQueueMaster = new DataTable();
                DataRow[] Rows;
                DataTable  dtEntities = new DataTable();
                DataTable dtTemplateOverMaster = new DataTable();
                DataTable dtUserMaster = new DataTable();
                DataRow[] Rows1, Rows2, Rows3;
                string[] arr;
                string val1 = "";
                string val = "";
                string val2 = "";
                string val3 = "";
                int z = 0;
                // The template code is escaped and quoted once and reused in every statement and
                // subquery below; for example, code A'1 becomes 'A''1'.
                string sTemplateIdLiteral = "'" + SqlText(_sTemplateCode) + "'";
                // With no caller-supplied accessor, a new one for the common database is created;
                // when a caller passes its own, the master reads and the IMPORT transaction run on
                // it.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                //  pull Queuemaster data table
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster With(NOLOCK)");
                // The master tables are read in full before any row is processed, so each id in a
                // target value can be turned into a name with an in-memory DataTable.Select rather
                // than a query per id.
                dtQueueMaster = _oDBTrans.GetDataTable(strSQL.ToString());
                //  pull Workflow type master data table
                strSQL = new sb();
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master With(NOLOCK)");
                _oDBTrans.GetDataTable(strSQL.ToString());
                //  pull Entity_Master data table
                strSQL = new sb();
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master With(NOLOCK)");
                dtEntities = _oDBTrans.GetDataTable(strSQL.ToString());
                // pull template_override_master data table
                strSQL = new sb();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master  ").AppendLine(DB_Com_Methods.WNLC());
                dtTemplateOverMaster = _oDBTrans.GetDataTable(strSQL.ToString());
                //pull user_master data table
                strSQL = new sb();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users  ").AppendLine(DB_Com_Methods.WNLC());
                dtUserMaster = _oDBTrans.GetDataTable(strSQL.ToString());
                // Reset again so the batch holds only the edit-rights statements, not the last
                // master query.
                strSQL = new sb();

                // With no group rows nothing is built, executed or scripted, and the method falls
                // through to return Success.
                if (_dtEditRightsGroup.Rows.Count > 0)
                {
                    for (int i = 0; i < _dtEditRightsGroup.Rows.Count; i++)
                    {
                        //delete the edit rights if templateid and  edit rights group name exists
                        strSQL.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights ");
                        // Deleting the group's existing rows first makes the following insert a
                        // replacement, so running the same data again for the same template and
                        // group name does not add duplicates.
                        strSQL.Append(" where ER_Template_Id = ").Append(sTemplateIdLiteral).Append(" and ER_Group_Name ='")
                            .Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Group_Name"].ToString())).AppendLine("'");

                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Edit_Rights ");
                        strSQL.AppendLine("(");
                        strSQL.AppendLine("ER_Group_Name");
                        strSQL.AppendLine(",ER_UDF_Field");
                        strSQL.AppendLine(",ER_Template_Id");
                        strSQL.AppendLine(",ER_Active_YN");
                        strSQL.AppendLine(",ER_Created_By");
                        strSQL.AppendLine(",ER_Created_At");
                        strSQL.AppendLine(",ER_Misc1");
                        strSQL.AppendLine(",ER_Misc2");
                        strSQL.AppendLine(",ER_Misc3");
                        strSQL.AppendLine(",ER_GroupUDF");
                        strSQL.AppendLine(",ER_Group_ID");
                        strSQL.AppendLine(",ER_Group_Type");
                        strSQL.AppendLine(",ER_Visible_YN");
                        strSQL.AppendLine(",ER_Queue");
                        strSQL.AppendLine(",ER_Type");
                        strSQL.AppendLine(",ER_Target_Value");
                        strSQL.AppendLine(")");
                        strSQL.AppendLine("SELECT");
                        // Every text column is escaped with SqlText and wrapped in quotes;
                        // created-by is fixed to 'SYSTEM' and created-at comes from getdate() on
                        // the server running the batch.
                        strSQL.Append("'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Group_Name"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_UDF_Field"].ToString())).AppendLine("'");
                        strSQL.Append(",").Append(sTemplateIdLiteral);
                        strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Active_YN"].ToString())).AppendLine("'");
                        strSQL.Append(",'SYSTEM'");
                        strSQL.AppendLine(",getdate()");
                        strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Misc1"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Misc2"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Misc3"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_GroupUDF"].ToString())).AppendLine("'");
                        // The group row itself is stored with ER_Group_ID 0; only its UDF child
                        // rows point back to a group, through the subquery further down.
                        strSQL.AppendLine(",0");
                        strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Group_Type"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Visible_YN"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Queue"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Type"].ToString())).AppendLine("'");

                        // The last column, ER_Target_Value, depends on ER_Type compared
                        // case-insensitively; the four known types hold '~'-separated ids that are
                        // translated into names, and any other type copies the value as given.
                        switch (_dtEditRightsGroup.Rows[i]["ER_Type"].ToString().ToUpper())
                        {
                            case "ENTITY":
                                val = "";
                                // The target value is only translated when the matching master
                                // table has rows; with an empty Entity_Master the raw value is
                                // written.
                                if (dtEntities.Rows.Count > 0 && _dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString().Split('~').Length != 0)
                                {
                                    arr = _dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString().Split('~');                                                                       
                                    for (int j = 0; j <= arr.Length - 1; j++)
                                    {
                                        // Empty pieces from a leading, trailing or doubled '~' are
                                        // skipped, so "3~~7~" yields only 3 and 7.
                                        if (arr[j].ToString()!="")
                                        {
                                            // Ids with no match in Entity_Master are dropped; only
                                            // matched ids contribute their quoted, escaped name to
                                            // val.
                                            Rows = dtEntities.Select("Entity_ID='" + SqlText(arr[j].ToString()) + "'");
                                            if (Rows.Count() >0)
                                            {
                                                // val builds a comma-separated list of quoted names
                                                // for a SQL IN clause: ids 3 and 7 named North and
                                                // South give 'North','South'.
                                                if (val == "")
                                                {
                                                    val = val + "'" + SqlText(Rows[0]["Entity_Name"].ToString()) + "'";
                                                }
                                                else
                                                {
                                                    val = val + "," + "'" + SqlText(Rows[0]["Entity_Name"].ToString()) + "'";
                                                }
                                            }
                                        }
                                    }
                                                }
                                // If no id matched, the original target value is written
                                // unchanged, so unknown ids are kept as text rather than lost.
                                if (val == "")
                                {
                                    strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString())).AppendLine("'");
                                }
                                else
                                {
                                    // The subquery looks the names up again in Entity_Master where
                                    // the batch runs and joins their Entity_IDs with '~' through
                                    // FOR XML PATH; STUFF removes the first character, the leading
                                    // '~', so "~3~7" becomes "3~7". The ids stored are therefore
                                    // those the executing database holds for those names.
                                    strSQL.AppendLine(",(SELECT STUFF(( SELECT '~' + convert(varchar(5), Entity_ID)");
                                    strSQL.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName)
                                        .Append("..Entity_Master  ").Append(DB_Com_Methods.WNLC()).Append(" where Entity_Name in(").Append(val).AppendLine(") ");
                                    strSQL.AppendLine(" FOR XML PATH('')), 1, 1, ''))");
                                }
                                break;
                            // This case does the same translation as ENTITY but uses Users: ids
                            // match U_ID, names come from Name, and the subquery rebuilds the list
                            // from the Users rows with those names.
                            case "USER GROUP":
                                val1 = "";
                                {
                                    if (dtUserMaster.Rows.Count > 0 && _dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString().Split('~').Length != 0)
                                    {
                                        arr = _dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString().Split('~');
  
                                        for (int j = 0; j <= arr.Length - 1; j++)
                                        {
                                            if (arr[j].ToString() != "")
                                            {
                                                Rows1 = dtUserMaster.Select("U_ID='" + SqlText(arr[j].ToString()) + "'");
                                                
                                                if (Rows1.Count() > 0)
                                                {
                                                    if (val1 == "")
                                                    {
                                                        val1 = val1 + "'" + SqlText(Rows1[0]["Name"].ToString()) + "'";
                                                    }
                                                    else
                                                    {
                                                        val1 = val1 + "," + "'" + SqlText(Rows1[0]["Name"].ToString()) + "'";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    
                                        // When no user id matched, or Users was empty, the raw
                                        // target value is stored.
                                        if (val1 == "")
                                        {
                                            strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString())).AppendLine("'");
                                    }
                                    else
                                    {
                                        strSQL.AppendLine(",(SELECT STUFF(( SELECT '~' + convert(varchar(5), U_ID)");
                                        strSQL.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName)
                                            .Append("..Users  ").Append(DB_Com_Methods.WNLC()).Append(" where Name in(").Append(val1).AppendLine(") ");
                                        strSQL.AppendLine(" FOR XML PATH('')), 1, 1, ''))");
                                    }

                                }
                                break;
                            // This case does the same translation against
                            // Template_Override_Master, matching Tom_ID and naming by
                            // TOM_Sub_Template_Name; here the ids are converted to varchar(10)
                            // instead of varchar(5).
                            case "SUB TEMPLATE":
                                val2 = "";
                                if (dtTemplateOverMaster.Rows.Count > 0 && _dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString().Split('~').Length != 0)
                                {
                                    arr = _dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString().Split('~');
                                    for (int j = 0; j <= arr.Length - 1; j++)
                                    {
                                        if (arr[j].ToString() != "")
                                        {
                                            Rows2 = dtTemplateOverMaster.Select("Tom_ID='" + SqlText(arr[j].ToString()) + "'");
                                            if (Rows2.Count() > 0)
                                            {
                                                if (val2 == "")
                                                {
                                                    val2 = val2 + "'" + SqlText(Rows2[0]["TOM_Sub_Template_Name"].ToString()) + "'";
                                                }
                                                else
                                                {
                                                    val2 = val2 + "," + "'" + SqlText(Rows2[0]["TOM_Sub_Template_Name"].ToString()) + "'";
                                                }
                                            }
                                        }
                                    }
                                }
                                if (val2 == "")
                                {
                                    strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString())).AppendLine("'");
                                }
                                else
                                {
                                    strSQL.AppendLine(",(SELECT STUFF(( SELECT '~' + convert(varchar(10), Tom_ID)");
                                    strSQL.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master  ")
                                        .Append(DB_Com_Methods.WNLC()).Append(" where TOM_Sub_Template_Name in(").Append(val2).AppendLine(") ");
                                    strSQL.AppendLine(" FOR XML PATH('')), 1, 1, ''))");
                                }
                                break;
                            // This case does the same translation against QueueMaster, matching
                            // QM_ID and naming by QM_Name.
                            case "QUEUE":
                                val3 = "";
                                if (dtQueueMaster.Rows.Count > 0 && _dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString().Split('~').Length != 0)
                                {
                                    arr = _dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString().Split('~');
                                    for (int j = 0; j <= arr.Length - 1; j++)
                                    {
                                        if (arr[j].ToString() != "")
                                        {
                                            Rows3 = dtQueueMaster.Select("QM_ID='" + SqlText(arr[j].ToString()) + "'");
                                            if (Rows3.Count() > 0)
                                            {
                                                if (val3 == "")
                                                {
                                                    val3 = val3 + "'" + SqlText(Rows3[0]["QM_Name"].ToString()) + "'";
                                                }
                                                else
                                                {
                                                    val3 = val3 + "," + "'" + SqlText(Rows3[0]["QM_Name"].ToString()) + "'";
                                                }
                                            }
                                        }
                                    }
                                }
                                if (val3 == "")
                                {
                                    strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString())).AppendLine("'");
                                }
                                else
                                {
                                    strSQL.AppendLine(",(SELECT STUFF(( SELECT '~' + convert(varchar(5), QM_ID)");
                                    strSQL.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster  ")
                                        .Append(DB_Com_Methods.WNLC()).Append(" where QM_Name in(").Append(val3).AppendLine(") ");
                                    strSQL.AppendLine(" FOR XML PATH('')), 1, 1, ''))");
                                }
                                break;
                            // Types outside the four above, including an empty ER_Type, keep the
                            // target value as plain text.
                            default:
                                strSQL.Append(",'").Append(SqlText(_dtEditRightsGroup.Rows[i]["ER_Target_Value"].ToString())).AppendLine("'");
                                break;
                        }

                        // The group's UDF child rows are found by ER_GroupUDF='UDF' and an
                        // ER_Group_Id equal to this group row's ER_Id as read from the input
                        // table; they are deleted before being re-inserted below.
                        strSQL.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ucp_edit_rights ").Append(DB_Com_Methods.WNLC()).Append(" where er_template_id = " + sTemplateIdLiteral + " and ER_GroupUDF='UDF' and ER_Group_Id='" + SqlText(_dtEditRightsGroup.Rows[i]["ER_Id"].ToString()) + "')");
                        strSQL.AppendLine("BEGIN");
                        strSQL.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ucp_edit_rights ").Append(" where er_template_id = " + sTemplateIdLiteral + " and ER_GroupUDF='UDF' and ER_Group_Id='" + SqlText(_dtEditRightsGroup.Rows[i]["ER_Id"].ToString()) + "'");
                        strSQL.AppendLine("END");
                        // Children come from _dtEditRights with the same filter; if none match,
                        // the old children are still deleted and none are inserted.
                        if (_dtEditRights.Select("ER_GroupUDF='UDF' and ER_Group_Id='" + SqlText(_dtEditRightsGroup.Rows[i]["ER_Id"].ToString()) + "'").Count() > 0)
                        {
                            z = 0;
                            // CopyToDataTable is reached only after the count check above, because
                            // it throws on an empty row set.
                            dtEditRights = _dtEditRights.Select("ER_GroupUDF='UDF' and ER_Group_Id='" + SqlText(_dtEditRightsGroup.Rows[i]["ER_Id"].ToString()) + "'").CopyToDataTable();
                            strSQL.AppendLine("");
                            strSQL.AppendLine("");
                            // This insert lists no ER_Type or ER_Target_Value columns, so child
                            // rows get the table's values for those omitted columns.
                            strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Edit_Rights ");
                            strSQL.AppendLine("(");
                            strSQL.AppendLine("ER_Group_Name");
                            strSQL.AppendLine(",ER_UDF_Field");
                            strSQL.AppendLine(",ER_Template_Id");
                            strSQL.AppendLine(",ER_Active_YN");
                            strSQL.AppendLine(",ER_Created_By");
                            strSQL.AppendLine(",ER_Created_At");
                            strSQL.AppendLine(",ER_Misc1");
                            strSQL.AppendLine(",ER_Misc2");
                            strSQL.AppendLine(",ER_Misc3");
                            strSQL.AppendLine(",ER_GroupUDF");
                            strSQL.AppendLine(",ER_Group_ID");
                            strSQL.AppendLine(",ER_Group_Type");
                            strSQL.AppendLine(",ER_Visible_YN");
                            strSQL.AppendLine(",ER_Queue");
                            strSQL.AppendLine (")");
                            // Each child becomes one SELECT of literals, and the SELECTs are
                            // joined with UNION ALL so all children go in through a single INSERT.
                            foreach (DataRow dr in dtEditRights.Rows)
                            {
                                strSQL.AppendLine("SELECT");
                                strSQL.Append("'").Append(SqlText(dr["ER_Group_Name"].ToString())).AppendLine("'");
                                // The trailing comma here separates ER_UDF_Field from the template
                                // id appended on the next line.
                                strSQL.Append(",'").Append(SqlText(dr["ER_UDF_Field"].ToString())).AppendLine("',");
                                strSQL.Append(sTemplateIdLiteral);
                                strSQL.Append(",'").Append(SqlText(dr["ER_Active_YN"].ToString())).AppendLine("'");
                                strSQL.Append(",'SYSTEM'");
                                strSQL.AppendLine(",getdate()");
                                strSQL.Append(",'").Append(SqlText(dr["ER_Misc1"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(SqlText(dr["ER_Misc2"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(SqlText(dr["ER_Misc3"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(SqlText(dr["ER_GroupUDF"].ToString())).AppendLine("'");
                                // ER_Group_ID is not copied from the input; it is looked up as the
                                // er_id of the active 'Group' row with this group name and
                                // template, which is the row inserted earlier in this same batch,
                                // so the group insert must stay ahead of this one. If no such row
                                // exists, the scalar subquery gives NULL.
                                strSQL.AppendLine(",(select er_id from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights where ER_Group_Name='"+ SqlText(_dtEditRightsGroup.Rows[i]["ER_Group_Name"].ToString()) +"' and ER_GroupUDF = 'Group'  and ER_Active_YN='Y'  and ER_Template_Id =").Append(sTemplateIdLiteral).AppendLine(" ) ");
                                strSQL.Append(",'").Append(SqlText(dr["ER_Group_Type"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(SqlText(dr["ER_Visible_YN"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(SqlText(dr["ER_Queue"].ToString())).AppendLine("'");
                                // z counts the rows written so UNION ALL goes only between
                                // SELECTs: with three children it follows the first and second,
                                // not the third.
                                z = z + 1;
                                if (z != dtEditRights.Rows.Count)
                                    strSQL.AppendLine("UNION ALL");

                            }                           
                        }
                        
                    }
                    // Mode is compared case-insensitively; only IMPORT executes anything, and
                    // every other value produces script text instead.
                    if (_mode.ToUpper() == "IMPORT")
                    {
                        // All statements for every group run in one transaction, so a failure in
                        // any of them also rolls back the deletes and leaves the template's
                        // earlier rows in place.
                        _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                        // ExecuteSQL returning true commits and reports Success; false rolls back
                        // and reports DB_Unsuccessful without throwing.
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
                    else
                    {
                        // Outside IMPORT the batch is not run; it is wrapped in BEGIN … End with a
                        // header line and a print message and appended to the class's
                        // sUCPSetupScripts builder.
                        sUCPSetupScripts.AppendLine("BEGIN");
                        sUCPSetupScripts.AppendLine("");
                        // The header carries the local time of the machine building the script, in
                        // the form yyyy-MMM-dd hh:mm:ss tt.
                        sUCPSetupScripts.AppendLine("/****** UCP Edit Rights Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                        sUCPSetupScripts.AppendLine(strSQL.ToString());
                        sUCPSetupScripts.AppendLine("print 'Insert Edit rights group successful.'");
                        sUCPSetupScripts.AppendLine("End ");
                    }
                  }

            }
            catch (Exception ex)
            {
                // The full exception text, including its stack trace, is logged before the
                // exception is rethrown.
                logobj.writelog(LogType.Error_log, "Error occured in Edit Rights Insertion: " + ex.ToString());
                throw ex;
            }

            // Reached when there are no group rows, or after a script block was appended; IMPORT
            // mode returns earlier.
            return Database_Transaction_Response.Success;
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL or filter literal.
        /// </summary>
        private static string SqlText(string value)
        {
            // Null becomes an empty string and each ' becomes '', so O'Brien gives O''Brien.
            // DataTable.Select filters escape quotes the same way, so this one helper serves both
            // the SQL text and the in-memory lookups. It does not add the surrounding quotes;
            // callers do.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
