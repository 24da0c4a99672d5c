/*
 * Builds T-SQL that rewrites a template's UCP building-block rows and its Template_Master settings
 * from DataTables, and either runs it at once or adds it to a setup script. DB_BuildingBlocks
 * looks up codes for source ids through the current accessor, then embeds subqueries that turn
 * those codes back into ids wherever the statements run, so template, scheme, workflow and button
 * links follow codes rather than raw ids. Each parent row becomes one INSERT...SELECT, and child
 * rows linked to it through UBB_Misc1 follow in the same batch, because each child's UBB_Misc1 is
 * read from the parent row just inserted. DB_BuildingBlocks works through the class's strSQL and
 * sUCPSetupScripts fields, and both methods log through logobj. DB_Update_TemplateMaster only
 * builds and returns an UPDATE statement for the caller to run.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.UCPExport.Common;
using System;
using System.Data;
using System.Linq;
using System.Text;

using System.Data.SqlClient;
using System.Security.AccessControl;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        /// <summary>
        /// Replaces every UCP_Building_Blocks row whose parent template is _sTemplateCode with rows
        /// built from _dtBuildingBlockParent and _dtBuildingBlockChild. With _mode "IMPORT" the
        /// delete and inserts run in one transaction on _oDBTrans, and the result reports success
        /// or DB_Unsuccessful. With any other mode the batch is appended to sUCPSetupScripts and
        /// Success is returned without touching the tables. _sTemplateCode goes into the SQL
        /// unquoted and is compared with template id columns, so it must be a numeric id in text
        /// form.
        /// </summary>
        internal Database_Transaction_Response DB_BuildingBlocks(DataTable _dtBuildingBlockParent, DataTable _dtBuildingBlockChild, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            try
            {
                // strSQL is a class field, not a local, so it is reset here so that text left by
                // an earlier call cannot leak into this batch.
                strSQL = new StringBuilder();
                StringBuilder strBuildingBlocks = new StringBuilder();

                DataTable dtAGroup = new DataTable();
                string strBBTemplateCode = ""; int i = 0;
                DataTable dt = new DataTable();
                DataRow[] oworkflow;
                string[] WflWorkflow; string strButtonID = ""; 

                // With no accessor supplied, a new one is made for the common database, so the
                // lookups and the IMPORT transaction below all run on that accessor.
                if(_oDBTrans ==null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The whole Workflow_Buttons table is read once before the loop and searched in
                // memory for each row's button ids, so every parent row costs no extra query for
                // button captions.
                strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons With(NOLOCK)");
                dt = _oDBTrans.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                // The delete comes first in the batch, so in IMPORT mode the old rows go and the
                // new ones arrive inside the same transaction.
                strSQL.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks ");
                strSQL.Append(" where UBB_Parent_Template_Id = ").AppendLine(_sTemplateCode);

                // An empty parent table skips everything below, including the delete just built,
                // and the method returns Success at the end with nothing run and nothing scripted.
                if (_dtBuildingBlockParent.Rows.Count > 0)
                {
                    for (int j = 0; j < _dtBuildingBlockParent.Rows.Count; j++)
                    {
                        // Each parent row becomes its own INSERT...SELECT with 25 columns. The
                        // values appended below must keep exactly this column order.
                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Building_Blocks ");
                        strSQL.AppendLine("(");
                        strSQL.AppendLine("UBB_Parent_Template_Id");
                        strSQL.AppendLine(",UBB_BB_Template_Id");
                        strSQL.AppendLine(",UBB_UDF_Pointer");
                        strSQL.AppendLine(",UBB_Active_YN");
                        strSQL.AppendLine(",UBB_Scheme_Id");
                        strSQL.AppendLine(",UBB_Created_By");
                        strSQL.AppendLine(",UBB_Created_At");
                        strSQL.AppendLine(",UBB_Mode");
                        strSQL.AppendLine(",UBB_UDF_Parent");
                        strSQL.AppendLine(",UBB_Type");
                        strSQL.AppendLine(",UBB_Child_Template_Count");
                        strSQL.AppendLine(",UBB_Rule_Level");
                        strSQL.AppendLine(",UBB_Action_Class");
                        strSQL.AppendLine(",UBB_Field_Type");
                        strSQL.AppendLine(",UBB_ROH_Mode");
                        strSQL.AppendLine(",UBB_Recipe_Type");
                        strSQL.AppendLine(",UBB_Aggr_Unit");
                        strSQL.AppendLine(",UBB_Misc1");
                        strSQL.AppendLine(",UBB_Misc2");
                        strSQL.AppendLine(",UBB_Misc3");
                        strSQL.AppendLine(",UBB_DealSavingMode");
                        strSQL.AppendLine(",UBB_UniqueKey_YN");
                        strSQL.AppendLine(",UBB_Workflow");
                        strSQL.AppendLine(",UBB_WFLButton");
                        strSQL.AppendLine(",UBB_UCPMode");
                        strSQL.AppendLine(")");
                        strSQL.AppendLine("SELECT");
                        // The parent template id is written as a bare literal, matching the
                        // unquoted value used in the delete.
                        strSQL.Append(_sTemplateCode);

                        strBuildingBlocks = new StringBuilder();
                        // This lookup runs now, on the accessor's database, to turn the source
                        // row's template id into a template code.
                        strBuildingBlocks.AppendLine("Select template_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  ").Append(DB_Com_Methods.WNLC()).Append(" Where Template_ID = '").Append(_dtBuildingBlockParent.Rows[j]["UBB_BB_Template_Id"].ToString()).AppendLine("'");
                        strBBTemplateCode = _oDBTrans.ExecuteStringScalar(strBuildingBlocks.ToString(), "");
                        // The code found above is embedded in a subquery, so the id is resolved in
                        // whichever database runs the statement. If no template there has that
                        // code, the subquery yields NULL.
                        strSQL.Append(",(Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  ").Append(DB_Com_Methods.WNLC()).Append(" Where template_Code = '").Append(strBBTemplateCode).AppendLine("')");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_UDF_Pointer"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Active_YN"].ToString())).AppendLine("'");
                        // The scheme is not taken from the row. It is read from Scheme_Template
                        // for the same template code when the statement runs.
                        strSQL.Append(",( select st_scheme_code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master on ST_Template_ID=Template_Id where Template_Code='").Append(strBBTemplateCode).AppendLine("')");
                        // The creator is always the literal 'SYSTEM' and the creation time is the
                        // server's getdate() at execution.
                        strSQL.Append(",'SYSTEM'");
                        strSQL.AppendLine(",getdate()");
                        // The remaining columns are copied from the row as text. Each value passes
                        // through Core_String.gFixSQLString and is wrapped in quotes, so numeric
                        // columns rely on SQL Server's implicit conversion.
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Mode"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_UDF_Parent"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Type"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Child_Template_Count"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Rule_Level"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Action_Class"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Field_Type"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_ROH_Mode"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Recipe_Type"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Aggr_Unit"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Misc1"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Misc2"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Misc3"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_DealSavingMode"].ToString())).AppendLine("'");
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_UniqueKey_YN"].ToString())).AppendLine("'");

                        // A workflow value that IsNumeric accepts is treated as a
                        // Workflow_Type_Master id. Its wtm_code is fetched now, and a subquery
                        // finds that code's wtm_id, as nvarchar, in the target. For example,
                        // source id 7 with code C gives a subquery selecting wtm_id where wtm_code
                        // = 'C'. A null result appends nothing, so the filter becomes wtm_code =
                        // ''.
                        if (IsNumeric(_dtBuildingBlockParent.Rows[j]["UBB_Workflow"].ToString()) == true)
                        {
                            object oWfmcode; 
                            StringBuilder strWfmId = new StringBuilder();
                            strWfmId.Append("select wtm_code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC()).Append(" where wtm_id =").Append(_dtBuildingBlockParent.Rows[j]["UBB_Workflow"].ToString()).Append("");
                            oWfmcode = _oDBTrans.ExecuteScalar(strWfmId.ToString(), "");

                            strSQL.Append(",(Select convert(nvarchar(100), wtm_id) from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC()).Append(" Where wtm_code = '").Append(oWfmcode).AppendLine("')");
                        }
                        else
                        {
                            // A non-numeric workflow value is stored as it stands, with no lookup.
                            strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_Workflow"].ToString())).AppendLine("'");
                        }
                        // Cleared for every parent row so that captions from the previous row are
                        // not carried over.
                        strButtonID = "";
                        if (dt.Rows.Count > 0)
                        {
                            if (_dtBuildingBlockParent.Rows[j]["UBB_WFLButton"].ToString().Split(new char[] { '~' }).Length > 0)
                            {
                                // UBB_WFLButton holds button ids separated by '~'. For example,
                                // "3~~5~" splits into "3", "", "5", "", and only 3 and 5 are
                                // looked up, because empty pieces are skipped below.
                                WflWorkflow = _dtBuildingBlockParent.Rows[j]["UBB_WFLButton"].ToString().Split(new char[] { '~' });
                                for (int k = 0; k <= WflWorkflow.Length - 1; k++)
                                {
                                    if (WflWorkflow[k].ToString() != "")
                                    {
                                        // The id is matched against the in-memory Workflow_Buttons
                                        // table as a quoted literal in a DataTable filter
                                        // expression.
                                        oworkflow = dt.Select("WB_ID='" + WflWorkflow[k].ToString() + "'");

                                        // Ids with no matching button are dropped without notice.
                                        // When an id matches, only the first row's caption is
                                        // used.
                                        if (oworkflow.Count() > 0)
                                        {
                                            if (strButtonID == "")
                                            {
                                                // The captions build a quoted, comma-separated list
                                                // such as 'Approve','Reject' for the IN clause
                                                // further down.
                                                strButtonID = strButtonID + "'" + oworkflow[0]["WB_Caption"].ToString() + "'";
                                            }
                                            else
                                            {
                                                strButtonID = strButtonID + ",'" + oworkflow[0]["WB_Caption"].ToString() + "'";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // When no caption was found, including when Workflow_Buttons is empty, the
                        // original '~' string is copied unchanged.
                        if (strButtonID == "")
                        {
                            strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_WFLButton"].ToString())).AppendLine("'");
                        }
                        else
                        {
                            // Buttons are re-identified by caption in the target. FOR XML PATH('')
                            // joins the matching distinct ids as "~3~9", and STUFF removes the
                            // first character, so the column receives "3~9".
                            strSQL.AppendLine(",(SELECT STUFF(( SELECT distinct '~' + convert(varchar(5), WB_ID)");
                            strSQL.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB WITH(NOLOCK) JOIN ");
                            strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map TM WITH(NOLOCK)");
                            strSQL.AppendLine(" ON WB.WB_Workflow_Type_ID=convert(nvarchar,TM.WT_Workflow_Type_ID) JOIN");
                            strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WM WITH(NOLOCK)");
                            strSQL.AppendLine(" ON WB_Workflow_Type_ID = convert(nvarchar,WTM_ID )");
                            // Only buttons belonging to workflow types mapped to this parent
                            // template are considered. Both the buttons and the mappings must be
                            // active, and the mapping must have a hedging type.
                            strSQL.AppendLine(" where convert(nvarchar,TM.WT_Template_ID)=" + _sTemplateCode);
                            strSQL.AppendLine("and WB_Active_YN='Y'");
                            strSQL.AppendLine("  and WT_Active_YN='Y'");
                            strSQL.AppendLine(" AND WT_Hedging_Type IS NOT NULL");
                            strSQL.AppendLine(" and WB_Caption in(").Append(strButtonID).AppendLine(") ");
                            strSQL.AppendLine(" FOR XML PATH('')), 1, 1, ''))");
                        }

                        // UCPMode is the last of the 25 values, so this closes the parent row's
                        // SELECT.
                        strSQL.Append(",'").Append(Core_String.gFixSQLString(_dtBuildingBlockParent.Rows[j]["UBB_UCPMode"].ToString())).AppendLine("'");
                        // The children of a parent are the rows in the child table whose UBB_Misc1
                        // holds the parent's UBB_ID.
                        if (_dtBuildingBlockChild.Select("UBB_Misc1='" + _dtBuildingBlockParent.Rows[j]["UBB_ID"].ToString() + "'").Count() > 0)
                        {
                            i = 0;
                            // The Count check above matters because CopyToDataTable throws on an
                            // empty sequence, so this call always receives at least one row.
                            dtAGroup = _dtBuildingBlockChild.Select(" UBB_Misc1='" + _dtBuildingBlockParent.Rows[j]["UBB_ID"].ToString() + "'").CopyToDataTable();

                            // The blank lines only separate the child INSERT from the parent's
                            // statement in the generated text.
                            strSQL.AppendLine("");

                            strBuildingBlocks = new StringBuilder();
                            // This repeats the lookup made for the parent row, with the same
                            // template id, and so yields the same code.
                            strBuildingBlocks.AppendLine("Select template_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  ").Append(DB_Com_Methods.WNLC()).Append(" Where Template_ID = '").Append(_dtBuildingBlockParent.Rows[j]["UBB_BB_Template_Id"].ToString()).AppendLine("'");
                            strBBTemplateCode = _oDBTrans.ExecuteStringScalar(strBuildingBlocks.ToString(), "");

                            strSQL.AppendLine("");
                            // The child INSERT lists 22 columns and omits UBB_Workflow,
                            // UBB_WFLButton and UBB_UCPMode, so those stay at their column
                            // defaults for child rows.
                            strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Building_Blocks ");
                            strSQL.AppendLine("(");
                            strSQL.AppendLine("UBB_Parent_Template_Id");
                            strSQL.AppendLine(",UBB_BB_Template_Id");
                            strSQL.AppendLine(",UBB_UDF_Pointer");
                            strSQL.AppendLine(",UBB_Active_YN");
                            strSQL.AppendLine(",UBB_Scheme_Id");
                            strSQL.AppendLine(",UBB_Created_By");
                            strSQL.AppendLine(",UBB_Created_At");
                            strSQL.AppendLine(",UBB_Mode");
                            strSQL.AppendLine(",UBB_UDF_Parent");
                            strSQL.AppendLine(",UBB_Type");
                            strSQL.AppendLine(",UBB_Child_Template_Count");
                            strSQL.AppendLine(",UBB_Rule_Level");
                            strSQL.AppendLine(",UBB_Action_Class");
                            strSQL.AppendLine(",UBB_Field_Type");
                            strSQL.AppendLine(",UBB_ROH_Mode");
                            strSQL.AppendLine(",UBB_Recipe_Type");
                            strSQL.AppendLine(",UBB_Aggr_Unit");
                            strSQL.AppendLine(",UBB_Misc1");
                            strSQL.AppendLine(",UBB_Misc2");
                            strSQL.AppendLine(",UBB_Misc3");
                            strSQL.AppendLine(",UBB_DealSavingMode");
                            strSQL.AppendLine(",UBB_UniqueKey_YN");
                            strSQL.AppendLine(")");
                            // All children of one parent share a single INSERT fed by SELECTs
                            // joined with UNION ALL. The counter i marks the last SELECT so that
                            // it gets no trailing UNION ALL. For example, with three children,
                            // UNION ALL follows i = 1 and i = 2 but not i = 3.
                            foreach (DataRow dr in dtAGroup.Rows)
                            {
                                i++;

                                strSQL.AppendLine("SELECT");
                                strSQL.Append(_sTemplateCode);
                                // Children take the parent's building-block template
                                // (strBBTemplateCode from the parent row), not any template id of
                                // their own.
                                strSQL.Append(",(Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  ").Append(DB_Com_Methods.WNLC()).Append(" Where template_Code = '").Append(strBBTemplateCode).AppendLine("')");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_UDF_Pointer"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Active_YN"].ToString())).AppendLine("'");
                                // As for the parent, the scheme comes from Scheme_Template for the
                                // template code when the statement runs.
                                strSQL.Append(",(select st_scheme_code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master on ST_Template_ID=Template_Id where Template_Code='").Append(strBBTemplateCode).AppendLine("')");
                                strSQL.Append(",'SYSTEM'");
                                strSQL.AppendLine(",getdate()");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Mode"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_UDF_Parent"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Type"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Child_Template_Count"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Rule_Level"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Action_Class"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Field_Type"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_ROH_Mode"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Recipe_Type"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Aggr_Unit"].ToString())).AppendLine("'");
                                // The child's UBB_Misc1 is rewritten as the new ubb_id of the
                                // 'Group' row for this parent template and building-block
                                // template. That row only exists because the parent INSERT comes
                                // earlier in the same batch, so this ordering must be kept. If no
                                // such Group row exists, the subquery yields NULL.
                                strSQL.Append(",(").Append(" select ubb_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Building_Blocks where UBB_Field_Type='Group' and  UBB_Parent_Template_Id =").Append(_sTemplateCode).AppendLine(" and UBB_BB_Template_Id=(Select Template_ID from ");
                                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  ").Append(DB_Com_Methods.WNLC());
                                strSQL.Append(" Where template_Code = '").Append(strBBTemplateCode).Append("'))");
                                // The remaining child values are copied in the same quoted form as
                                // the parent's.
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Misc2"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_Misc3"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_DealSavingMode"].ToString())).AppendLine("'");
                                strSQL.Append(",'").Append(Core_String.gFixSQLString(dr["UBB_UniqueKey_YN"].ToString())).AppendLine("'");
                                // Every SELECT except the last is followed by UNION ALL, so the
                                // statement stays valid for any number of children.
                                if (i != dtAGroup.Rows.Count)
                                {
                                    strSQL.AppendLine("UNION ALL");
                                }
                            }
                        }
                    }
                    // The mode is compared case-insensitively, so "import" and "Import" also run
                    // the batch directly.
                    if (_mode.ToUpper() == "IMPORT")
                    {
                        // One transaction covers the delete and all inserts, so a failure anywhere
                        // leaves the template's previous building blocks in place.
                        _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                        // The whole batch, delete included, is sent as one SQL string.
                        if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                        {
                            _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                            return Database_Transaction_Response.Success;
                        }
                        else
                        {
                            // On failure the transaction is rolled back and DB_Unsuccessful is
                            // returned instead of an exception.
                            _oDBTrans.RollBackTransaction(true);
                            return Database_Transaction_Response.DB_Unsuccessful;
                        }
                    }
                    else
                    {
                        // The batch is not run here. It is appended to the shared sUCPSetupScripts
                        // field, which can collect text from other calls, and is wrapped in
                        // BEGIN/End with print markers.
                        sUCPSetupScripts.AppendLine("BEGIN");
                        sUCPSetupScripts.AppendLine("");
                        // The header carries the local time at which the script was generated, not
                        // the time it is run.
                        sUCPSetupScripts.AppendLine("/****** UCP Buildings Blocks Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                        sUCPSetupScripts.AppendLine("print 'Insert UCP Buildings Blocks Mapping start.'");
                        sUCPSetupScripts.AppendLine(strSQL.ToString());
                        sUCPSetupScripts.AppendLine("print 'Insert UCP Buildings Blocks Mapping Script successful.'");
                        sUCPSetupScripts.AppendLine("End ");
                        return Database_Transaction_Response.Success;
                    }
                }

                // Reached only when the parent table has no rows, and nothing has been run or
                // scripted by then.
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                // Any failure, including errors from the lookup queries, is written to the error
                // log and then thrown again to the caller.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in UCP_Building_Blocks: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Builds an UPDATE for the Template_Master row whose Template_Code equals _sTemplateCode,
        /// using values from the first row of _dtTemplate. _strNewTempName replaces the template
        /// name unless it is empty. The statement is returned, not run, so the caller decides
        /// whether to execute it or add it to a script.
        /// </summary>
        internal StringBuilder DB_Update_TemplateMaster(DataTable _dtTemplate, string _sTemplateCode, string _strNewTempName, string _sSchemeCode)
        {
            try
            {
                // Only the first row is used. An empty table makes the Rows indexer throw, and the
                // catch below logs the error and throws it again.
                DataRow dr = _dtTemplate.Rows[0];
                StringBuilder strSQL = new StringBuilder();
                // An empty new name means the name from the source row is kept.
                if (_strNewTempName == "")
                {
                    _strNewTempName = dr["Template_Name"].ToString();
                }

                // Only the columns listed below are overwritten. Template_Master columns not named
                // here, such as Misc3, keep their current values in the target.
                strSQL.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WRLC());
                strSQL.Append("Set Template_Name = '").Append(Core_String.gFixSQLString(_strNewTempName)).AppendLine("'");
                strSQL.Append(",Misc1 = '").Append(Core_String.gFixSQLString(dr["Misc1"].ToString())).AppendLine("'");
                strSQL.Append(",Misc2 = '").Append(Core_String.gFixSQLString(dr["Misc2"].ToString())).AppendLine("'");
                strSQL.Append(",Misc4 = '").Append(Core_String.gFixSQLString(dr["Misc4"].ToString())).AppendLine("'");
                strSQL.Append(",Misc5 = '").Append(Core_String.gFixSQLString(dr["Misc5"].ToString())).AppendLine("'");
                // The audit columns are always set to 'SYSTEM' and to the server time when the
                // statement runs, whatever values the source row holds.
                strSQL.Append(",Created_By = 'SYSTEM'");
                strSQL.AppendLine(",Created_At =").Append("getdate()");
                strSQL.Append(",Acknowledge_By = 'SYSTEM'");
                strSQL.AppendLine(",Acknowledge_At = Getdate()");
                // Every remaining value is copied as quoted text through
                // Core_String.gFixSQLString, in the same way as in DB_BuildingBlocks.
                strSQL.Append(",Display_YN = '").Append(Core_String.gFixSQLString(dr["Display_YN"].ToString())).AppendLine("'");
                strSQL.Append(",Template_Longname = '").Append(Core_String.gFixSQLString(dr["Template_Longname"].ToString())).AppendLine("'");
                strSQL.Append(",Template_Asset_Class = '").Append(Core_String.gFixSQLString(dr["Template_Asset_Class"].ToString())).AppendLine("'");
                strSQL.Append(",Template_Prefix = '").Append(Core_String.gFixSQLString(dr["Template_Prefix"].ToString())).AppendLine("'");
                strSQL.Append(",Alternate_Remark = '").Append(Core_String.gFixSQLString(dr["Alternate_Remark"].ToString())).AppendLine("'");
                strSQL.Append(",Pricelist_YN = '").Append(Core_String.gFixSQLString(dr["Pricelist_YN"].ToString())).AppendLine("'");
                strSQL.Append(",Price_Yield_Calc_YN = '").Append(Core_String.gFixSQLString(dr["Price_Yield_Calc_YN"].ToString())).AppendLine("'");
                strSQL.Append(",Settlement_Bank = '").Append(Core_String.gFixSQLString(dr["Settlement_Bank"].ToString())).AppendLine("'");
                strSQL.Append(",RELN_YN = '").Append(Core_String.gFixSQLString(dr["RELN_YN"].ToString())).AppendLine("'");
                strSQL.Append(",Series_No_Prefix = '").Append(Core_String.gFixSQLString(dr["Series_No_Prefix"].ToString())).AppendLine("'");
                strSQL.Append(",Lot_Size_Display_String = '").Append(Core_String.gFixSQLString(dr["Lot_Size_Display_String"].ToString())).AppendLine("'");
                strSQL.Append(",FX_YN = '").Append(Core_String.gFixSQLString(dr["FX_YN"].ToString())).AppendLine("'");
                strSQL.Append(",Account_No = '").Append(Core_String.gFixSQLString(dr["Account_No"].ToString())).AppendLine("'");
                strSQL.Append(",Beneficiary = '").Append(Core_String.gFixSQLString(dr["Beneficiary"].ToString())).AppendLine("'");
                strSQL.Append(",Scheme_For_Docgen_Only = '").Append(Core_String.gFixSQLString(dr["Scheme_For_Docgen_Only"].ToString())).AppendLine("'");
                strSQL.Append(",UCP_To_DOCGEN_EXE = '").Append(Core_String.gFixSQLString(dr["UCP_To_DOCGEN_EXE"].ToString())).AppendLine("'");
                strSQL.Append(",Product_Display_Name = '").Append(Core_String.gFixSQLString(dr["Product_Display_Name"].ToString())).AppendLine("'");
                strSQL.Append(",Alternate_Remark1 = '").Append(Core_String.gFixSQLString(dr["Alternate_Remark1"].ToString())).AppendLine("'");
                strSQL.Append(",Alternate_Remark2 = '").Append(Core_String.gFixSQLString(dr["Alternate_Remark2"].ToString())).AppendLine("'");
                strSQL.Append(",Alternate_Remark3 = '").Append(Core_String.gFixSQLString(dr["Alternate_Remark3"].ToString())).AppendLine("'");
                strSQL.Append(",Alternate_Remark4 = '").Append(Core_String.gFixSQLString(dr["Alternate_Remark4"].ToString())).AppendLine("'");
                strSQL.Append(",Alternate_Remark5 = '").Append(Core_String.gFixSQLString(dr["Alternate_Remark5"].ToString())).AppendLine("'");
                strSQL.Append(",Alternate_Remark6 = '").Append(Core_String.gFixSQLString(dr["Alternate_Remark6"].ToString())).AppendLine("'");
                strSQL.Append(",Layout_Style = '").Append(Core_String.gFixSQLString(dr["Layout_Style"].ToString())).AppendLine("'");
                strSQL.Append(",Layout_Size = '").Append(Core_String.gFixSQLString(dr["Layout_Size"].ToString())).AppendLine("'");
                strSQL.Append(",MarketBuy = '").Append(Core_String.gFixSQLString(dr["MarketBuy"].ToString())).AppendLine("'");
                strSQL.Append(",MarketSell = '").Append(Core_String.gFixSQLString(dr["MarketSell"].ToString())).AppendLine("'");
                strSQL.Append(",MarketLeg = '").Append(Core_String.gFixSQLString(dr["MarketLeg"].ToString())).AppendLine("'");
                strSQL.Append(",ClientBuy = '").Append(Core_String.gFixSQLString(dr["ClientBuy"].ToString())).AppendLine("'");
                strSQL.Append(",ClientSell = '").Append(Core_String.gFixSQLString(dr["ClientSell"].ToString())).AppendLine("'");
                strSQL.Append(",ClientLeg = '").Append(Core_String.gFixSQLString(dr["ClientLeg"].ToString())).AppendLine("'");
                strSQL.Append(",HedgingType = '").Append(Core_String.gFixSQLString(dr["HedgingType"].ToString())).AppendLine("'");
                strSQL.Append(",Payoff_SQL = '").Append(Core_String.gFixSQLString(dr["Payoff_SQL"].ToString())).AppendLine("'");
                strSQL.Append(",CloseoutPriority = '").Append(Core_String.gFixSQLString(dr["CloseoutPriority"].ToString())).AppendLine("'");
                strSQL.Append(",Max_Client_Legs = '").Append(Core_String.gFixSQLString(dr["Max_Client_Legs"].ToString())).AppendLine("'");
                strSQL.Append(",Product_FinderYN = '").Append(Core_String.gFixSQLString(dr["Product_FinderYN"].ToString())).AppendLine("'");
                strSQL.Append(",SaveChild_YN = '").Append(Core_String.gFixSQLString(dr["SaveChild_YN"].ToString())).AppendLine("'");
                strSQL.Append(",ShowClientGrid = '").Append(Core_String.gFixSQLString(dr["ShowClientGrid"].ToString())).AppendLine("'");
                strSQL.Append(",UCP_CollaterExposure = '").Append(Core_String.gFixSQLString(dr["UCP_CollaterExposure"].ToString())).AppendLine("'");
                strSQL.Append(",UCP_CollaterExposureType = '").Append(Core_String.gFixSQLString(dr["UCP_CollaterExposureType"].ToString())).AppendLine("'");
                strSQL.Append(",UCP_DbName = '").Append(Core_String.gFixSQLString(dr["UCP_DbName"].ToString())).AppendLine("'");
                strSQL.Append(",UCP_Schema = '").Append(Core_String.gFixSQLString(dr["UCP_Schema"].ToString())).AppendLine("'");
                strSQL.Append(",UCP_TableName = '").Append(Core_String.gFixSQLString(dr["UCP_TableName"].ToString())).AppendLine("'");
                strSQL.Append(",Payoff_SQL2 = '").Append(Core_String.gFixSQLString(dr["Payoff_SQL2"].ToString())).AppendLine("'");
                strSQL.Append(",Control_Type = '").Append(Core_String.gFixSQLString(dr["Control_Type"].ToString())).AppendLine("'");
                strSQL.Append(",layoutSequence = '").Append(Core_String.gFixSQLString(dr["layoutSequence"].ToString())).AppendLine("'");
                strSQL.Append(",DealEntryControlSequence = '").Append(Core_String.gFixSQLString(dr["DealEntryControlSequence"].ToString())).AppendLine("'");
                strSQL.Append(",DealEntryControlsVisibility = '").Append(Core_String.gFixSQLString(dr["DealEntryControlsVisibility"].ToString())).AppendLine("'");
                strSQL.Append(",TM_HideMarketLeg = '").Append(Core_String.gFixSQLString(dr["TM_HideMarketLeg"].ToString())).AppendLine("'");
                strSQL.Append(",Rule_Engine_Indicator = '").Append(Core_String.gFixSQLString(dr["Rule_Engine_Indicator"].ToString())).AppendLine("'");
                strSQL.Append(",WFLURL = '").Append(Core_String.gFixSQLString(dr["WFLURL"].ToString())).AppendLine("'");
                strSQL.Append(",PRDURL = '").Append(Core_String.gFixSQLString(dr["PRDURL"].ToString())).AppendLine("'");
                strSQL.Append(",Basket_Size = '").Append(Core_String.gFixSQLString(dr["Basket_Size"].ToString())).AppendLine("'");
                strSQL.Append(",SettlementCurrency = '").Append(Core_String.gFixSQLString(dr["SettlementCurrency"].ToString())).AppendLine("'");
                strSQL.Append(",IntermediateCurrency = '").Append(Core_String.gFixSQLString(dr["IntermediateCurrency"].ToString())).AppendLine("'");
                strSQL.Append(",FixingCurrency = '").Append(Core_String.gFixSQLString(dr["FixingCurrency"].ToString())).AppendLine("'");
                strSQL.Append(",Template_Mapping = '").Append(Core_String.gFixSQLString(dr["Template_Mapping"].ToString())).AppendLine("'");
                strSQL.Append(",IsDocGenConfoWithTermsheet = '").Append(Core_String.gFixSQLString(dr["IsDocGenConfoWithTermsheet"].ToString())).AppendLine("'");
                strSQL.Append(",What_If_Prefix = '").Append(Core_String.gFixSQLString(dr["What_If_Prefix"].ToString())).AppendLine("'");
                strSQL.Append(",Selling_denomination = '").Append(Core_String.gFixSQLString(dr["Selling_denomination"].ToString())).AppendLine("'");
                strSQL.Append(",Buying_denomination = '").Append(Core_String.gFixSQLString(dr["Buying_denomination"].ToString())).AppendLine("'");
                strSQL.Append(",TM_HedgingPointShift = '").Append(Core_String.gFixSQLString(dr["TM_HedgingPointShift"].ToString())).AppendLine("'");
                strSQL.Append(",Product_Catalogue_YN = '").Append(Core_String.gFixSQLString(dr["Product_Catalogue_YN"].ToString())).AppendLine("'");
                strSQL.Append(",Hold_Fund_Share = '").Append(Core_String.gFixSQLString(dr["Hold_Fund_Share"].ToString())).AppendLine("'");
                strSQL.Append(",Client_only = '").Append(Core_String.gFixSQLString(dr["Client_only"].ToString())).AppendLine("'");
                strSQL.Append(",Call_CoreBankYN = '").Append(Core_String.gFixSQLString(dr["Call_CoreBankYN"].ToString())).AppendLine("'");
                // The scheme code is not copied from the row. It is looked up from Scheme_Codes by
                // the alias in _sSchemeCode when the statement runs, and a missing alias sets
                // TM_Scheme_Code to NULL.
                strSQL.Append(",TM_Scheme_Code = ").Append("(Select Scheme_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes " + DB_Com_Methods.WNLC() + "Where Scheme_Alias = '" + Core_String.gFixSQLString(_sSchemeCode) + "')");
                strSQL.Append(",Visual = '").Append(Core_String.gFixSQLString(dr["Visual"].ToString())).AppendLine("'");
                strSQL.Append(",NP_Prefix = '").Append(Core_String.gFixSQLString(dr["NP_Prefix"].ToString())).AppendLine("'");
                strSQL.Append(",TM_AppUserName = '").Append(Core_String.gFixSQLString(dr["TM_AppUserName"].ToString())).AppendLine("'");
                strSQL.Append(",ActiveYN_Flag = '").Append(Core_String.gFixSQLString(dr["ActiveYN_Flag"].ToString())).AppendLine("'");
                strSQL.Append(",BlankNotionalYN = '").Append(Core_String.gFixSQLString(dr["BlankNotionalYN"].ToString())).AppendLine("'");
                strSQL.Append(",RuleEngine_Prefix = '").Append(Core_String.gFixSQLString(dr["RuleEngine_Prefix"].ToString())).AppendLine("'");
                strSQL.Append(",FollowUserFacingSeqinSchedule = '").Append(Core_String.gFixSQLString(dr["FollowUserFacingSeqinSchedule"].ToString())).AppendLine("'");
                strSQL.Append(",AllowScheduleFireAndForget = '").Append(Core_String.gFixSQLString(dr["AllowScheduleFireAndForget"].ToString())).AppendLine("'");
                strSQL.Append(",UCPOpenWFLAfterDealSave = '").Append(Core_String.gFixSQLString(dr["UCPOpenWFLAfterDealSave"].ToString())).AppendLine("'");
                strSQL.Append(",RuleEngineFeeTable = '").Append(Core_String.gFixSQLString(dr["RuleEngineFeeTable"].ToString())).AppendLine("'");
                strSQL.Append(",ScheduleLogic = '").Append(Core_String.gFixSQLString(dr["ScheduleLogic"].ToString())).AppendLine("'");
                strSQL.Append(",IncludeSavingTables = '").Append(Core_String.gFixSQLString(dr["IncludeSavingTables"].ToString())).AppendLine("'");
                // Here _sTemplateCode is quoted and matched against Template_Code, while
                // DB_BuildingBlocks uses it unquoted against template id columns.
                strSQL.Append("Where Template_Code = '").Append(_sTemplateCode).AppendLine("'");

                // The builder is returned with the finished statement, and nothing has been sent
                // to the database.
                return strSQL;
            }
            catch (Exception ex)
            {
                // The error is logged with its full text and thrown again, so the caller still
                // sees the failure.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Updating Template Master: " + ex.ToString());
                throw ex;
            }
        }
    }
}
