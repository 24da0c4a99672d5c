/*
 * Reads and maintains right-click action records, and reads workflow setup lookups (menu module
 * names, active workflow types, queues, buttons) from the common database. Each method builds its
 * SQL in the shared SQL builder or a local one and gets an accessor from the factory into oConn
 * when none is held. It runs the query with SqlParameter values and then nulls both fields in
 * finally, so no builder or accessor carries over between calls. Most read methods return null
 * rather than an empty table when nothing matches. Insert_RightClickAction calls CheckData to
 * choose between update and insert, and then has to fetch the accessor again.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        /// <summary>
        /// Query text for the current call; each method that uses it starts with a new builder and
        /// sets it back to null in finally.
        /// </summary>
        StringBuilder SQL;
        StringBuilder strSQl;
        /// <summary>
        /// Database accessor, fetched lazily from the factory and cleared in every finally block,
        /// so each call gets a new one and nested calls can clear it under their caller.
        /// </summary>
        IFINIQDBAccess oConn;
        StringBuilder sqldel;

        /// <summary>
        /// Returns every right-click action row when ModuleType is "ALL" in any letter case,
        /// otherwise only rows for that module, ordered by label; returns null when no row matches.
        /// ModuleType must not be null because ToUpper is called on it.
        /// </summary>
        internal DataTable DB_RightActionData(string ModuleType)
        {
            DataTable dt = null;
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                // The parameter is always supplied, even when the "ALL" branch leaves @ModuleType
                // out of the SQL.
                IDbDataParameter[] param = new IDbDataParameter[] { new SqlParameter("@ModuleType", ModuleType) };
                this.SQL.Append("Select RCA_ID, RCA_Label, RCA_Created_At, RCA_Created_By, Module_Type From ");
                this.SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Right_Click_Actions ").Append(DB_Com_Methods.WNLC());
                if (ModuleType.ToUpper() != "ALL")
                {
                    this.SQL.AppendLine(" Where Module_Type = @ModuleType");
                }
                this.SQL.AppendLine(" Order By RCA_Label Asc");
                dt = oConn.GetDataTable(SQL.ToString(), param);
                // Callers test for null rather than for an empty table.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Clearing the accessor here means the next call fetches a new one from the
                // factory.
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// True when a Right_Click_Actions row with this RCA_ID exists; the ID is passed as a
        /// string parameter, not converted to a number here.
        /// </summary>
        internal bool CheckData(string strID)
        {
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                IDbDataParameter[] param = new IDbDataParameter[] { new SqlParameter("@strID", strID) };

                this.SQL.Append("Select RCA_ID From ");
                this.SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Right_Click_Actions ").Append(DB_Com_Methods.WNLC());
                this.SQL.AppendLine(" Where RCA_ID = @strID");

                // Any matching row counts, so duplicates still give true.
                if (this.oConn.GetDataTable(SQL.ToString(), param).Rows.Count > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // This also clears the accessor of a caller such as Insert_RightClickAction, which
                // then has to fetch it again.
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Lists the menu module names stored in COMMON_DATA under the fixed type
        /// 'Menu_Module_Name', with Data_Value descending; no parameters are needed because the
        /// filter is a literal.
        /// </summary>
        internal DataTable DB_GetModuleType()
        {
            DataTable dt = null;
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                this.SQL.Append("Select Data_Type, Data_Value From ");
                this.SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..COMMON_DATA ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Data_Type = 'Menu_Module_Name'");
                SQL.AppendLine(" Order by Data_Value DESC");

                dt = oConn.GetDataTable(SQL.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Upserts a right-click action. A non-empty strID that CheckData finds in the table gives
        /// an UPDATE of its label; an empty or unknown ID gives an INSERT with the current time and
        /// LoginName. Returns the accessor's ExecuteSQL result. ModuleType defaults to "" and must
        /// not be null.
        /// </summary>
        internal bool Insert_RightClickAction(string strLabel, string strID, string LoginName, string ModuleType = "")
        {
            bool b;
            try
            {
                // Uses a local builder rather than the shared SQL field, because CheckData below
                // replaces and nulls that field.
                StringBuilder insQuery = new StringBuilder();
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                IDbDataParameter[] param = new IDbDataParameter[] { new SqlParameter("@RCALabel", strLabel), new SqlParameter("@RCAID", strID),
                    new SqlParameter("@ModuleType", ModuleType), new SqlParameter("@LoginName", LoginName) };

                // The empty-string test comes first so that no lookup is run for a new record. For
                // example, strID "12" found by CheckData leads to an update, while "" always leads
                // to an insert.
                if (strID != "" && CheckData(strID))
                {
                    insQuery.AppendLine("Update ");
                    insQuery.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Right_Click_Actions ").Append(DB_Com_Methods.WRLC());
                    insQuery.AppendLine(" SET RCA_Label = @RCALabel ");
                    insQuery.AppendLine(" where RCA_Id = @RCAID ");
                    // With "ALL", the update is not limited to a module, so the row with that ID
                    // is relabelled whatever its module.
                    if (ModuleType.ToUpper() != "ALL")
                    {
                        insQuery.AppendLine(" And Module_Type = @ModuleType");
                    }
                }
                else
                {
                    insQuery.Append("Insert INTO ");
                    insQuery.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Right_Click_Actions ").Append(DB_Com_Methods.WRLC());
                    // RCA_ID is not in the column list, so its value comes from the database
                    // rather than from strID.
                    insQuery.AppendLine(" (RCA_Label, RCA_Created_At, RCA_Created_By ");
                    // The column list and the values list use the same "ALL" test, so the two
                    // lists always have the same number of entries.
                    if (ModuleType.ToUpper() != "ALL")
                    {
                        insQuery.AppendLine(" , Module_Type");
                    }
                    insQuery.AppendLine(")");
                    insQuery.AppendLine("Values (@RCALabel, Getdate(), @LoginName");
                    if (ModuleType.ToUpper() != "ALL")
                    {
                        insQuery.AppendLine(", @ModuleType");
                    }
                    insQuery.AppendLine(")");
                }

                // CheckData clears oConn in its finally block, so without this second fetch the
                // update path would run ExecuteSQL on a null accessor.
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                b = oConn.ExecuteSQL(insQuery.ToString(), param);
                return b;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Deletes every right-click action whose ID appears in a comma-separated list and returns
        /// the ExecuteSQL result.
        /// </summary>
        internal bool DB_Delete_RightActionData(string I_Id)
        {
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                List<IDbDataParameter> param = new List<IDbDataParameter>();
                List<string> names = new List<string>();
                // Null is treated as an empty list. Each piece is trimmed of spaces and single
                // quotes and then bound as its own numbered parameter.
                foreach (string part in (I_Id ?? string.Empty).Split(','))
                {
                    string id = part.Trim().Trim('\'').Trim();
                    // Empty pieces are skipped without using a parameter number. For example,
                    // "'5', '7',,8" gives @RCAID0=5, @RCAID1=7 and @RCAID2=8.
                    if (id.Length == 0) { continue; }
                    string name = "@RCAID" + param.Count;
                    names.Add(name);
                    param.Add(new SqlParameter(name, id));
                }

                this.SQL.Append("Delete From ");
                this.SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Right_Click_Actions ").Append(DB_Com_Methods.WRLC());
                // Only the generated parameter names go into the SQL text; the ID values stay in
                // the parameters.
                this.SQL.AppendLine(" Where RCA_ID in (" + string.Join(",", names) + ")");

                return oConn.ExecuteSQL(SQL.ToString(), param.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Lists the active workflow types (WTm_ActiveYN='Y') as title and ID text pairs. A
        /// non-empty WFType keeps only rows whose title or code contains it; the result is null
        /// when nothing matches.
        /// </summary>
        internal DataTable DB_Fill_WFType(string WFType)
        {
            DataTable dt = null;
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                IDbDataParameter[] param = new IDbDataParameter[] { new SqlParameter("@WFType", WFType) };

                this.SQL.AppendLine(" Select WTM_Title as WTM_CODE, Convert(nvarchar,WTM_ID) as WTM_ID From " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master").Append(DB_Com_Methods.WNLC());
                this.SQL.AppendLine(" where WTm_ActiveYN='Y' ");

                // Upper-casing does not change whether the string is empty, so this is only a
                // non-empty test; a null WFType throws here.
                if (WFType.ToUpper() != string.Empty)
                {
                    // The wildcards are joined to the parameter inside SQL, which gives a contains
                    // match while the input stays parameterised.
                    SQL.Append(" AND (WTM_TITLE LIKE '%' + @WFType + '%'");
                    SQL.Append(" OR WTM_CODE LIKE '%' + @WFType + '%')");
                }

                this.SQL.AppendLine(" Order by WTM_Code ");

                dt = oConn.GetDataTable(SQL.ToString(), param);
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Returns the queues linked to one workflow type as ID and Name columns ordered by name,
        /// or null when the type has no queues.
        /// </summary>
        internal DataTable DB_FillQueue(string WFType_Id)
        {
            DataTable dt = null;
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                IDbDataParameter[] param = new IDbDataParameter[] { new SqlParameter("@WFType_Id", WFType_Id) };

                this.SQL.AppendLine(" Select QM_ID as ID,QM_Name As Name from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster").Append(DB_Com_Methods.WNLC());
                this.SQL.AppendLine(" WHERE  ");
                this.SQL.AppendLine("  QM_Workflow_Type_ID = @WFType_Id ");
                this.SQL.AppendLine("   Order By QM_Name ");

                dt = oConn.GetDataTable(SQL.ToString(), param);
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Loads all button definitions of one workflow type ordered by caption, or null if it has
        /// none.
        /// </summary>
        internal DataTable DB_Fill_ButtonMstDeails(long WorkflowId)
        {
            DataTable dt = null;
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                IDbDataParameter[] param = new IDbDataParameter[] { new SqlParameter("@WorkflowId", WorkflowId) };

                this.SQL.AppendLine("  SELECT WB_ID,WB_Caption,WB_Process_SP_Name,WB_Process_Success_Queue_ID,WB_Process_Fail_Queue_ID,");
                this.SQL.AppendLine("  WB_Display_Priority,WB_Active_YN,WB_WorkFlow_Type_ID,WB_Created_By,WB_Created_At ");
                this.SQL.AppendLine("  ,WB_Enable_YN,WB_Color_YN,WB_Visible_YN,WB_execution_object_subtype ,WB_execution_object_type");
                this.SQL.AppendLine("  ,WB_execution_object_subtype_sec, WB_execution_object_type_sec, WB_SubType, WB_Remark1, WB_Remark2, WB_REmark3 ");
                this.SQL.AppendLine("  ,WB_Display_PopUp_YN, WB_PopUpMessage, WB_Misc2 ");
                this.SQL.AppendLine("     ,WB_UDFCondition, WB_UDFConditionRemark, WB_Condition, WB_EditUCPColumns ");
                this.SQL.AppendLine("     ,WB_Misc1, WB_Misc3, WB_Misc4, WB_Misc5 ");

                // WB_Code is selected only when the column exists in Workflow_Buttons, so callers
                // must not assume the column is in the result.
                if (oConn.ColumnExists("Workflow_Buttons", "WB_Code"))
                {
                    this.SQL.AppendLine("  , WB_Code");
                }

                this.SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons").Append(DB_Com_Methods.WNLC());
                this.SQL.AppendLine("  WHERE WB_Workflow_Type_Id= @WorkflowId ");
                this.SQL.AppendLine(" Order by WB_Caption ");

                dt = oConn.GetDataTable(SQL.ToString(), param);
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Reports whether Workflow_Buttons has a WB_Code column. Callers can use this to know in
        /// advance which column set DB_Fill_ButtonMstDeails returns.
        /// </summary>
        internal bool Check_WB_Code_Exists()
        {
            bool b = false;
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                b = oConn.ColumnExists("Workflow_Buttons", "WB_Code");
                return b;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// The same column test run against Workflow_Buttons_Checker; that table can differ from
        /// Workflow_Buttons, so each is checked on its own.
        /// </summary>
        internal bool Check_WB_Code_ExistsInChecker()
        {
            bool b = false;
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null) { this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                b = oConn.ColumnExists("Workflow_Buttons_Checker", "WB_Code");
                return b;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }
    }
}
