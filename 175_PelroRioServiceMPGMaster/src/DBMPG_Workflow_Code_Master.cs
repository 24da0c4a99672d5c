/*
 * Reads and writes the workflow code master table in the common database and the tables around it:
 * workflow types, parent levels, column metadata, and the user and partner mappings of each code.
 * Each method gets an accessor for the common database from the factory, builds its SQL in the
 * shared strSQL field with the database name as prefix, binds any values as named parameters, runs
 * the statement, and clears the shared fields in finally (two methods clear only strSQL). The
 * upsert and the delete also run a stored procedure for the code's metadata, then commit or roll
 * back depending on its result. The mapping inserts first call their delete helpers, which open
 * and commit their own transaction and null the shared accessor, so the insert loops get a new
 * one. Because strSQL and oConn are instance fields, one instance is not suited to overlapping
 * calls.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Holds no cached data between calls beyond the two shared fields below. Nested calls inside
    /// the class (the upsert calling DB_Check_BCM_Code, the mapping inserts calling their delete
    /// helpers) overwrite those fields partway through the outer method, so the outer method
    /// rebuilds what it needs after each such call.
    /// </summary>
    class DBMPG_Workflow_Code_Master
    {
        #region "Var"
        /// <summary>
        /// Rebuilt at the start of every method and set to null in every finally block, so no SQL
        /// text carries over from one call to the next; code that runs after a nested call must
        /// create a new builder before appending.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common database. Most methods set it to null in finally, but
        /// DB_Check_BCM_Code and DB_Refresh_Metadata leave it set. Methods that create an accessor
        /// only when this is null reuse whatever accessor an earlier call left behind.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Given once at construction. Each catch block writes the inner exception when there is
        /// one, otherwise the exception itself, with its full ToString text including the stack
        /// trace.
        /// </summary>
        private Logger oLogger;
        #endregion

        #region "Constructor"
        /// <summary>
        /// Stores the logger only; no accessor is obtained and no database work happens until a
        /// method is called.
        /// </summary>
        public DBMPG_Workflow_Code_Master(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        #endregion

        #region "DB Methods"

        /// <summary>
        /// Returns every row of Workflow_Type_Master as WTM_ID and WTM_Code, with no filter and no
        /// ORDER BY, so row order is whatever the server returns. The nolock hint means uncommitted
        /// changes can appear in the result.
        /// </summary>
        internal DataTable DB_Get_Workflow_Type_Id()
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("select WTM_ID,WTM_Code");
                // The ".." between database and table name selects the table in the default schema
                // of that database, so the query does not depend on the connection's current
                // database.
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Workflow_Type_Master  with(nolock) ");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // The new exception carries only the message text. The original type, inner
                // exception and stack trace survive only in this log entry. Every method below
                // follows the same log-and-rethrow pattern.
                oLogger.LogErrorMessage("Error in function 'DB_Get_Workflow_Type_Id' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                // Dropping both references here means the next method always starts with a null
                // accessor and must build its own.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns id and long name of parent levels whose BPLM_Active_YN is exactly 'Y'. Rows are
        /// unsorted; inactive levels are left out, so a code already linked to an inactive parent
        /// cannot be matched to it from this list.
        /// </summary>
        internal DataTable DB_Get_Parent_Level()
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("select BPLM_Id,BPLM_Long_Name");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Parent_Level_Master  with(nolock) WHERE BPLM_Active_YN = 'Y'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Parent_Level' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Upserts one code record keyed by BCM_Code. DB_Check_BCM_Code chooses UPDATE or INSERT.
        /// After the statement succeeds, the row's BCM_ID is read back and passed to
        /// usp_InsertMPGMetaData, whose result decides between commit and rollback. Returns true
        /// once the main statement has succeeded, false when ExecuteSQL reports failure, and throws
        /// after logging on any exception. configShowGraph adds the five graph columns when it
        /// trims and upper-cases to "Y" or "YES".
        /// </summary>
        internal Boolean DB_Update_MPG_Workflow_Code_Master(DC_MPG_Workflow_Code_Master_Update UpdateContract, String configShowGraph)
        {
            // Both branches below replace this 31-slot array with one sized for their own
            // statement, so this allocation is never passed to the database.
            IDbDataParameter[] parameters = new IDbDataParameter[31];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The commit and rollback calls after the metadata procedure are the calls in this
                // method that end the transaction begun here.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                string BlotterCode;

                // DB_Check_BCM_Code assigns its own accessor to oConn and leaves it set when it
                // returns, so every statement after this call runs on the accessor that call
                // stored.
                if (DB_Check_BCM_Code(UpdateContract.BCM_Code))
                {
                    /*Update*/

                    strSQL = new StringBuilder();
                    strSQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..blotter_workflow_Code_Master WITH(ROWLOCK) ");
                    strSQL.Append("SET BCM_LONG_NAME = @BCM_long_name");
                    strSQL.Append(",BCM_WTM_id= @BCM_WTM_id");
                    strSQL.Append(",BCM_Parent_level_id = @BCM_Parent_level_id");
                    strSQL.Append(",BCM_Remark = @BCM_Remark");
                    strSQL.Append(",Natural_Sort_Key1 = @Natural_Sort_Key1" );
                    strSQL.Append(",Sort_Key_AscDsc1 = @Sort_Key_AscDsc1" );
                    strSQL.Append(",Natural_Sort_Key2 = @Natural_Sort_Key2" );
                    strSQL.Append(",Sort_Key_AscDsc2 = @Sort_Key_AscDsc2" );
                    strSQL.Append(",Natural_Sort_Key3 = @Natural_Sort_Key3" );
                    strSQL.Append(",Sort_Key_AscDsc3 = @Sort_Key_AscDsc3" );
                    strSQL.Append(",Natural_Sort_Key4 = @Natural_Sort_Key4" );
                    strSQL.Append(",Sort_Key_AscDsc4 = @Sort_Key_AscDsc4" );
                    strSQL.Append(",Natural_Sort_Key5 = @Natural_Sort_Key5" );
                    strSQL.Append(",Sort_Key_AscDsc5 = @Sort_Key_AscDsc5" );
                    strSQL.Append(",Natural_Sort_Key6 = @Natural_Sort_Key6" );
                    strSQL.Append(",Sort_Key_AscDsc6 = @Sort_Key_AscDsc6" );
                    strSQL.Append(",Natural_Sort_Key7 = @Natural_Sort_Key7" );
                    strSQL.Append(",Sort_Key_AscDsc7 = @Sort_Key_AscDsc7" );
                    strSQL.Append(",Natural_Sort_Key8 = @Natural_Sort_Key8" );
                    strSQL.Append(",Sort_Key_AscDsc8 = @Sort_Key_AscDsc8" );
                    strSQL.Append(",Natural_Sort_Key9 = @Natural_Sort_Key9" );
                    strSQL.Append(",Sort_Key_AscDsc9 = @Sort_Key_AscDsc9" );
                    strSQL.Append(",BCM_Level_Specifier = @BCM_Level_Specifier");
                    strSQL.Append(",BCM_ActiveYN = @BCM_ActiveYN");
                    strSQL.Append(",BCM_DateFilterOn = @BCM_DateFilterOn");
                    strSQL.Append(",BCM_View = @BCM_View");

                    // Example: a setting of " yes " trims and upper-cases to "YES", so the five
                    // graph columns are added to the SET list. "N", "" or "TRUE" leave those
                    // columns in the row as they are. The single | evaluates both comparisons. A
                    // null configShowGraph throws NullReferenceException here, which is caught,
                    // logged and rethrown.
                    if (configShowGraph.Trim().ToUpper() == "Y" | configShowGraph.Trim().ToUpper() == "YES")
                    {
                        strSQL.Append(",BCM_GraphYN = @BCM_GraphYN");
                        strSQL.Append(",BCM_XAxis1 = @BCM_XAxis1");
                        strSQL.Append(",BCM_XAxis2 = @BCM_XAxis2");
                        strSQL.Append(",BCM_GraphType = @BCM_GraphType");
                        strSQL.Append(",BCM_YAxis = @BCM_YAxis");
                    }

                    // BCM_Code is both the match key and a bound value, so an update never changes
                    // a record's code.
                    strSQL.Append(" WHERE BCM_Code = @BCM_Code");

                    // Thirty-two slots: 0 to 25 are always bound, 26 to 30 only when graph columns
                    // are on, and 31 holds @BCM_View. Without graph columns, slots 26 to 30 stay
                    // null. Placeholders are matched by name, so slot order need not follow the
                    // SQL; for example, @BCM_Code sits at slot 23 although the WHERE clause comes
                    // last.
                    parameters = new IDbDataParameter[32];
                    parameters[0] = oConn.GetINParameter("@BCM_long_name", UpdateContract.BCM_long_name, DbType.String);
                    parameters[1] = oConn.GetINParameter("@BCM_WTM_id", UpdateContract.BCM_WTM_id, DbType.String);
                    parameters[2] = oConn.GetINParameter("@BCM_Remark", UpdateContract.BCM_Remark, DbType.String);
                    parameters[3] = oConn.GetINParameter("@Natural_Sort_Key1", UpdateContract.Natural_Sort_Key1, DbType.String);
                    parameters[4] = oConn.GetINParameter("@Sort_Key_AscDsc1", UpdateContract.Sort_Key_AscDsc1, DbType.String);
                    parameters[5] = oConn.GetINParameter("@Natural_Sort_Key2", UpdateContract.Natural_Sort_Key2, DbType.String);
                    parameters[6] = oConn.GetINParameter("@Sort_Key_AscDsc2", UpdateContract.Sort_Key_AscDsc2, DbType.String);
                    parameters[7] = oConn.GetINParameter("@Natural_Sort_Key3", UpdateContract.Natural_Sort_Key3, DbType.String);
                    parameters[8] = oConn.GetINParameter("@Sort_Key_AscDsc3", UpdateContract.Sort_Key_AscDsc3, DbType.String);
                    parameters[9] = oConn.GetINParameter("@Natural_Sort_Key4", UpdateContract.Natural_Sort_Key4, DbType.String);
                    parameters[10] = oConn.GetINParameter("@Sort_Key_AscDsc4", UpdateContract.Sort_Key_AscDsc4, DbType.String);
                    parameters[11] = oConn.GetINParameter("@Natural_Sort_Key5", UpdateContract.Natural_Sort_Key5, DbType.String);
                    parameters[12] = oConn.GetINParameter("@Sort_Key_AscDsc5", UpdateContract.Sort_Key_AscDsc5, DbType.String);
                    parameters[13] = oConn.GetINParameter("@Natural_Sort_Key6", UpdateContract.Natural_Sort_Key6, DbType.String);
                    parameters[14] = oConn.GetINParameter("@Sort_Key_AscDsc6", UpdateContract.Sort_Key_AscDsc6, DbType.String);
                    parameters[15] = oConn.GetINParameter("@Natural_Sort_Key7", UpdateContract.Natural_Sort_Key7, DbType.String);
                    parameters[16] = oConn.GetINParameter("@Sort_Key_AscDsc7", UpdateContract.Sort_Key_AscDsc7, DbType.String);
                    parameters[17] = oConn.GetINParameter("@Natural_Sort_Key8", UpdateContract.Natural_Sort_Key8, DbType.String);
                    parameters[18] = oConn.GetINParameter("@Sort_Key_AscDsc8", UpdateContract.Sort_Key_AscDsc8, DbType.String);
                    parameters[19] = oConn.GetINParameter("@Natural_Sort_Key9", UpdateContract.Natural_Sort_Key9, DbType.String);
                    parameters[20] = oConn.GetINParameter("@Sort_Key_AscDsc9", UpdateContract.Sort_Key_AscDsc9, DbType.String);
                    parameters[21] = oConn.GetINParameter("@BCM_Level_Specifier", UpdateContract.BCM_Level_Specifier, DbType.String);
                    parameters[22] = oConn.GetINParameter("@BCM_ActiveYN", UpdateContract.BCM_ActiveYN, DbType.String);
                    parameters[23] = oConn.GetINParameter("@BCM_Code", UpdateContract.BCM_Code, DbType.String);
                    parameters[24] = oConn.GetINParameter("@BCM_Parent_level_id", UpdateContract.BCM_Parent_level_id, DbType.String);
                    parameters[25] = oConn.GetINParameter("@BCM_DateFilterOn", UpdateContract.BCM_DateFilterOn, DbType.String);

                    // This test must agree with the one that built the SET clause, so that each
                    // graph placeholder in the SQL has a bound parameter and none is bound without
                    // its placeholder.
                    if (configShowGraph.Trim().ToUpper() == "Y" | configShowGraph.Trim().ToUpper() == "YES")
                    {
                        parameters[26] = oConn.GetINParameter("@BCM_GraphYN", UpdateContract.BCM_GraphYN, DbType.String);
                        parameters[27] = oConn.GetINParameter("@BCM_XAxis1", UpdateContract.BCM_XAxis1, DbType.String);
                        parameters[28] = oConn.GetINParameter("@BCM_XAxis2", UpdateContract.BCM_XAxis2, DbType.String);
                        parameters[29] = oConn.GetINParameter("@BCM_GraphType", UpdateContract.BCM_GraphType, DbType.String);
                        parameters[30] = oConn.GetINParameter("@BCM_YAxis", UpdateContract.BCM_YAxis, DbType.String);
                    }

                    parameters[31] = oConn.GetINParameter("@BCM_View", UpdateContract.BCM_View, DbType.String);
                    // Kept for the BCM_ID read-back after the write; both branches set it from the
                    // same contract field.
                    BlotterCode = UpdateContract.BCM_Code;
                }
                else
                {
                    /*Insert*/
                    parameters = new IDbDataParameter[33];
                    // Thirty-three slots: 0 to 26 are always bound (including @BCM_created_By,
                    // which only the insert uses), 27 to 31 hold graph values when enabled, and 32
                    // holds @BCM_View.
                    strSQL = new StringBuilder();
                    strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..blotter_workflow_Code_Master WITH(ROWLOCK) ");
                    // The column list and the values list are positional and must stay in the same
                    // order, ending with BCM_Level_Specifier, BCM_DateFilterOn, BCM_View,
                    // BCM_ActiveYN and then the optional graph columns. BCM_Created_At has no
                    // parameter; the server fills it with GETDATE().
                    strSQL.Append("(BCM_Code,BCM_LONG_NAME,BCM_WTM_id,BCM_Parent_level_id,BCM_Remark,BCM_Created_At,BCM_created_By,Natural_Sort_Key1,Sort_Key_AscDsc1,Natural_Sort_Key2,Sort_Key_AscDsc2,Natural_Sort_Key3,Sort_Key_AscDsc3");
                    strSQL.AppendLine(",Natural_Sort_Key4,Sort_Key_AscDsc4,Natural_Sort_Key5,Sort_Key_AscDsc5,Natural_Sort_Key6,Sort_Key_AscDsc6,Natural_Sort_Key7,Sort_Key_AscDsc7,Natural_Sort_Key8,Sort_Key_AscDsc8,Natural_Sort_Key9,Sort_Key_AscDsc9");
                    if (configShowGraph.Trim().ToUpper() == "Y" | configShowGraph.Trim().ToUpper() == "YES")
                    {
                        strSQL.AppendLine(",BCM_Level_Specifier,BCM_DateFilterOn,BCM_View,BCM_ActiveYN,BCM_GraphYN,BCM_XAxis1,BCM_XAxis2,BCM_GraphType,BCM_YAxis) values");
                    }
                    else
                    {
                        strSQL.AppendLine(",BCM_Level_Specifier,BCM_DateFilterOn,BCM_View,BCM_ActiveYN) values");
                    }

                    strSQL.Append("( @BCM_Code");
                    strSQL.Append(", @BCM_long_name");
                    strSQL.Append(", @BCM_WTM_id");
                    strSQL.Append(", @BCM_Parent_level_id");
                    strSQL.Append(", @BCM_Remark");
                    strSQL.AppendLine(",GETDATE()"); // Bcm Created At
                    strSQL.Append(", @BCM_created_By");
                    strSQL.Append(", @Natural_Sort_Key1");
                    strSQL.Append(", @Sort_Key_AscDsc1");
                    strSQL.Append(", @Natural_Sort_Key2");
                    strSQL.Append(", @Sort_Key_AscDsc2");
                    strSQL.Append(", @Natural_Sort_Key3");
                    strSQL.Append(", @Sort_Key_AscDsc3");
                    strSQL.Append(", @Natural_Sort_Key4");
                    strSQL.Append(", @Sort_Key_AscDsc4");
                    strSQL.Append(", @Natural_Sort_Key5");
                    strSQL.Append(", @Sort_Key_AscDsc5");
                    strSQL.Append(", @Natural_Sort_Key6");
                    strSQL.Append(", @Sort_Key_AscDsc6");
                    strSQL.Append(", @Natural_Sort_Key7");
                    strSQL.Append(", @Sort_Key_AscDsc7");
                    strSQL.Append(", @Natural_Sort_Key8");
                    strSQL.Append(", @Sort_Key_AscDsc8");
                    strSQL.Append(", @Natural_Sort_Key9");
                    strSQL.Append(", @Sort_Key_AscDsc9");
                    strSQL.Append(", @BCM_Level_Specifier");
                    strSQL.Append(", @BCM_DateFilterOn");
                    strSQL.Append(", @BCM_View");
                    // @BCM_ActiveYN appears in both branches because the closing parenthesis must
                    // follow whichever value comes last. Adding a column means editing both
                    // branches here and both branches of the column list above, in matching
                    // positions.
                    if (configShowGraph.Trim().ToUpper() == "Y" | configShowGraph.Trim().ToUpper() == "YES")
                    {
                        strSQL.Append(", @BCM_ActiveYN");
                        strSQL.Append(", @BCM_GraphYN");
                        strSQL.Append(", @BCM_XAxis1");
                        strSQL.Append(", @BCM_XAxis2");
                        strSQL.Append(", @BCM_GraphType");
                        strSQL.Append(", @BCM_YAxis )");
                    }
                    else
                    {
                        strSQL.Append(", @BCM_ActiveYN )");
                    }

                    parameters[0] = oConn.GetINParameter("@BCM_long_name", UpdateContract.BCM_long_name, DbType.String);
                    parameters[1] = oConn.GetINParameter("@BCM_WTM_id", UpdateContract.BCM_WTM_id, DbType.String);
                    parameters[2] = oConn.GetINParameter("@BCM_Remark", UpdateContract.BCM_Remark, DbType.String);
                    parameters[3] = oConn.GetINParameter("@Natural_Sort_Key1", UpdateContract.Natural_Sort_Key1, DbType.String);
                    parameters[4] = oConn.GetINParameter("@Sort_Key_AscDsc1", UpdateContract.Sort_Key_AscDsc1, DbType.String);
                    parameters[5] = oConn.GetINParameter("@Natural_Sort_Key2", UpdateContract.Natural_Sort_Key2, DbType.String);
                    parameters[6] = oConn.GetINParameter("@Sort_Key_AscDsc2", UpdateContract.Sort_Key_AscDsc2, DbType.String);
                    parameters[7] = oConn.GetINParameter("@Natural_Sort_Key3", UpdateContract.Natural_Sort_Key3, DbType.String);
                    parameters[8] = oConn.GetINParameter("@Sort_Key_AscDsc3", UpdateContract.Sort_Key_AscDsc3, DbType.String);
                    parameters[9] = oConn.GetINParameter("@Natural_Sort_Key4", UpdateContract.Natural_Sort_Key4, DbType.String);
                    parameters[10] = oConn.GetINParameter("@Sort_Key_AscDsc4", UpdateContract.Sort_Key_AscDsc4, DbType.String);
                    parameters[11] = oConn.GetINParameter("@Natural_Sort_Key5", UpdateContract.Natural_Sort_Key5, DbType.String);
                    parameters[12] = oConn.GetINParameter("@Sort_Key_AscDsc5", UpdateContract.Sort_Key_AscDsc5, DbType.String);
                    parameters[13] = oConn.GetINParameter("@Natural_Sort_Key6", UpdateContract.Natural_Sort_Key6, DbType.String);
                    parameters[14] = oConn.GetINParameter("@Sort_Key_AscDsc6", UpdateContract.Sort_Key_AscDsc6, DbType.String);
                    parameters[15] = oConn.GetINParameter("@Natural_Sort_Key7", UpdateContract.Natural_Sort_Key7, DbType.String);
                    parameters[16] = oConn.GetINParameter("@Sort_Key_AscDsc7", UpdateContract.Sort_Key_AscDsc7, DbType.String);
                    parameters[17] = oConn.GetINParameter("@Natural_Sort_Key8", UpdateContract.Natural_Sort_Key8, DbType.String);
                    parameters[18] = oConn.GetINParameter("@Sort_Key_AscDsc8", UpdateContract.Sort_Key_AscDsc8, DbType.String);
                    parameters[19] = oConn.GetINParameter("@Natural_Sort_Key9", UpdateContract.Natural_Sort_Key9, DbType.String);
                    parameters[20] = oConn.GetINParameter("@Sort_Key_AscDsc9", UpdateContract.Sort_Key_AscDsc9, DbType.String);
                    parameters[21] = oConn.GetINParameter("@BCM_Level_Specifier", UpdateContract.BCM_Level_Specifier, DbType.String);
                    parameters[22] = oConn.GetINParameter("@BCM_ActiveYN", UpdateContract.BCM_ActiveYN, DbType.String);
                    parameters[23] = oConn.GetINParameter("@BCM_Code", UpdateContract.BCM_Code, DbType.String);
                    parameters[24] = oConn.GetINParameter("@BCM_Parent_level_id", UpdateContract.BCM_Parent_level_id, DbType.String);
                    parameters[25] = oConn.GetINParameter("@BCM_created_By", UpdateContract.BCM_created_By, DbType.String);
                    parameters[26] = oConn.GetINParameter("@BCM_DateFilterOn", UpdateContract.BCM_DateFilterOn, DbType.String);
                    if (configShowGraph.Trim().ToUpper() == "Y" | configShowGraph.Trim().ToUpper() == "YES")
                    {
                        parameters[27] = oConn.GetINParameter("@BCM_GraphYN", UpdateContract.BCM_GraphYN, DbType.String);
                        parameters[28] = oConn.GetINParameter("@BCM_XAxis1", UpdateContract.BCM_XAxis1, DbType.String);
                        parameters[29] = oConn.GetINParameter("@BCM_XAxis2", UpdateContract.BCM_XAxis2, DbType.String);
                        parameters[30] = oConn.GetINParameter("@BCM_GraphType", UpdateContract.BCM_GraphType, DbType.String);
                        parameters[31] = oConn.GetINParameter("@BCM_YAxis", UpdateContract.BCM_YAxis, DbType.String);
                    }
                    parameters[32] = oConn.GetINParameter("@BCM_View", UpdateContract.BCM_View, DbType.String);
                    BlotterCode = UpdateContract.BCM_Code;
                }

                // On success the row's BCM_ID is looked up by code and handed to
                // usp_InsertMPGMetaData; the procedure's result decides whether the transaction is
                // committed or rolled back.
                if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    parameters = new IDbDataParameter[1];
                    // An empty code skips the read-back and the stored procedure, and with them
                    // the commit and rollback calls, yet the method still returns true below.
                    if (BlotterCode != "")
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("Select BCM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master WITH(NOLOCK) Where BCM_Code = @BCMCode");
                        parameters[0] = oConn.GetINParameter("@BCMCode", BlotterCode, DbType.String);
                        // Rows[0] assumes the row just written is found. If no row matches, an
                        // IndexOutOfRangeException reaches the catch block and is logged and
                        // rethrown.
                        String Blotter_Id = oConn.GetDataTable(strSQL.ToString(), parameters).Rows[0]["BCM_ID"].ToString();
                        if (Blotter_Id != "")
                        {
                            IDbDataParameter[] msgparameters = new IDbDataParameter[1];
                            // Built as a SqlParameter directly rather than through GetINParameter.
                            // With a string value, SqlClient infers a string parameter type.
                            msgparameters[0] = new SqlParameter("@I_Blotter_Id", Blotter_Id);
                            if (oConn.ExecuteStoredProc("usp_InsertMPGMetaData", msgparameters))
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                            }
                        }
                    }
                    // True means only that the insert or update statement succeeded. A stored
                    // procedure failure, and the rollback that follows it, is not visible to the
                    // caller.
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Update_MPG_Workflow_Code_Master' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists code records with their workflow type code and parent level name. The comma-style
        /// joins in the WHERE clause act as inner joins, so codes whose type or parent is missing,
        /// or whose parent is inactive, drop out. A null Longname becomes "", which gives the
        /// pattern '%%' and matches any non-null long name; % and _ typed into the search act as
        /// LIKE wildcards. Results are sorted by long name, then type code, then parent name.
        /// </summary>
        internal DataTable DB_Get_MPG_Workflow_Code_Master(String configShowGraph, String Longname)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("select BWCM.BCM_ID,BWCM.BCM_Code, BWCM.BCM_LONG_NAME, WTM.WTM_code , BPLM.BPLM_Long_Name,BWCM.BCM_Remark, BWCM.Natural_Sort_Key1, BWCM.Sort_Key_AscDsc1, BWCM.Natural_Sort_Key2, BWCM.Sort_Key_AscDsc2, BWCM.Natural_Sort_Key3, BWCM.Sort_Key_AscDsc3");
                strSQL.AppendLine(",BWCM.Natural_Sort_Key4, BWCM.Sort_Key_AscDsc4, BWCM.Natural_Sort_Key5, BWCM.Sort_Key_AscDsc5, BWCM.Natural_Sort_Key6, BWCM.Sort_Key_AscDsc6, BWCM.Natural_Sort_Key7, BWCM.Sort_Key_AscDsc7, BWCM.Natural_Sort_Key8, BWCM.Sort_Key_AscDsc8, BWCM.Natural_Sort_Key9, BWCM.Sort_Key_AscDsc9");
                strSQL.AppendLine(", BCM_Level_Specifier, BCM_ActiveYN,");
                strSQL.AppendLine("BCM_DateFilterOn ");
                strSQL.AppendLine(",BCM_View ");
                // This test does not trim the setting the way the upsert does. A value of " Y"
                // turns graph columns on for writes there but leaves them out of this result.
                if (configShowGraph.ToUpper() == "Y" | configShowGraph.ToUpper() == "YES")
                {
                    strSQL.AppendLine(", BCM_GraphYN, BCM_GraphType, BCM_XAxis1, BCM_XAxis2, BCM_YAxis ");
                }
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..workflow_type_master WTM  with(nolock) ,").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..blotter_workflow_Code_Master BWCM  with(nolock) ,").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Parent_Level_Master BPLM  with(nolock) ");
                strSQL.AppendLine("where BWCM.BCM_WTM_id = WTM.WTM_ID and bwcm.BCM_Parent_level_id= bplm.BPLM_Id and BPLM.BPLM_Active_YN = 'Y'");
                strSQL.AppendLine("and BWCM.bcm_long_name like '%'+@Longname+'%'");
                strSQL.AppendLine("order by BWCM.bcm_long_name, WTM.WTM_Code, BPLM.BPLM_Long_Name ASC");

                parameters[0] = oConn.GetINParameter("@Longname", Longname ?? "", DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), parameters);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_MPG_Workflow_Code_Master' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns true when at least one row has this BCM_Code. The finally block clears only
        /// strSQL, so oConn still holds this method's accessor after it returns, and the upsert
        /// carries on with it.
        /// </summary>
        internal Boolean DB_Check_BCM_Code(String BCMCode)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine( " SELECT BCM_Code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..blotter_workflow_Code_Master WITH(NOLOCK) WHERE BCM_Code = @BCMCode" );

                parameters[0] = oConn.GetINParameter("@BCMCode", BCMCode, DbType.String);
                if (oConn.GetDataTable(strSQL.ToString(), parameters).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;

                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Check_BCM_Code' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Deletes one code by id, then runs usp_DeleteChild_MetaDataAndZoomTable with the same id,
        /// committing when the procedure succeeds and rolling back when it fails. Returns true
        /// whenever the delete statement succeeded, whatever the procedure did. When the delete
        /// fails, it rolls back and returns false.
        /// </summary>
        internal bool DB_Delete_MPG_Workflow_Code_Master(string strBCM_ID)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.Append("delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..blotter_workflow_Code_Master WITH(ROWLOCK) ");
                // The IN list holds a single parameter, so BCM_ID is compared with that one value
                // after the server converts the string. For example, "5" removes the row whose
                // BCM_ID is 5.
                strSQL.Append("where BCM_ID in (@strBCM_ID)");

                parameters[0] = oConn.GetINParameter("@strBCM_ID", strBCM_ID, DbType.String);

                if (oConn.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    // An empty id skips the child cleanup and the commit and rollback calls, but
                    // the method still returns true.
                    if (strBCM_ID != "")
                    {
                        IDbDataParameter[] msgparameters = new IDbDataParameter[1];
                        msgparameters[0] = new SqlParameter("@I_Blotter_Id", strBCM_ID);
                        if (oConn.ExecuteStoredProc("usp_DeleteChild_MetaDataAndZoomTable", msgparameters))
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                        }
                    }
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Delete_MPG_Workflow_Code_Master' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Runs two queries on one accessor. The first reads the view name stored for the parent
        /// level, using ExecuteStringScalar with "" as its third argument. The second lists that
        /// view's column names from the common database's INFORMATION_SCHEMA.COLUMNS in
        /// alphabetical order. Only TABLE_NAME is compared, so objects of the same name in several
        /// schemas all add columns to the result.
        /// </summary>
        internal DataTable DB_Get_Natural_Sort_Key(String parent_Id)
        {
            String viewName;
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
               
                
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.Append("SELECT BPLM_ViewName from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Blotter_Parent_Level_Master WITH(NOLOCK) ");
                strSQL.Append("where BPLM_Id= @parent_Id");
                parameters[0] = oConn.GetINParameter("@parent_Id", parent_Id, DbType.String);
                viewName = oConn.ExecuteStringScalar(strSQL.ToString(),parameters, "");

                strSQL = new StringBuilder();
                strSQL.Append("SELECT COLUMN_NAME FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".INFORMATION_SCHEMA.COLUMNS WITH(NOLOCK)" );                
                strSQL.Append(" WHERE TABLE_NAME = @viewName");
                strSQL.Append(" ORDER BY COLUMN_NAME");
                 
                // Slot 0 is reused for the second query; the @parent_Id parameter from the first
                // query is replaced here.
                parameters[0] = oConn.GetINParameter("@viewName", viewName, DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), parameters);



            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Natural_Sort_Key' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        internal DataTable DB_GetUserGroup(string EntityID)
        {
            DataTable oDataTable = null;
            try
            {
                strSQL = new StringBuilder();
                // An accessor is created only when none is held. Because most methods null oConn
                // in finally, a new one is normally made here, but one left set by
                // DB_Check_BCM_Code or DB_Refresh_Metadata would be reused.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.Append(" Select U_Id, Name ");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users" + DB_Com_Methods.WNLC());

                if (EntityID != "ALL")
                {
                    strSQL.Append(" where Users_Entity_Id = @EntityID");
                }
                strSQL.AppendLine(" Order by Name");

                SqlParameter[] parameter = new SqlParameter[1];
                parameter[0] = new SqlParameter("@EntityID", EntityID);


                oDataTable = oConn.GetDataTable(strSQL.ToString(), parameter);
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUserGroup' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Same user list, narrowed to names that contain search, with the entity filter applied
        /// unless EntityID is exactly "ALL". Returns null when nothing matches. Its catch logs
        /// under the label 'DB_GetUserGroup', so log entries from both methods carry the same name.
        /// </summary>
        internal DataTable DB_GetUserGroupBySearch(string search, string EntityID)
        {
            DataTable oDataTable = null;

            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.Append(" Select U_Id, Name ");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users" + DB_Com_Methods.WNLC());
                strSQL.Append(" where Name like '%'+@Name+'%'");
                if (EntityID != "ALL")
                {
                    strSQL.Append(" and Users_Entity_Id = @EntityID");
                }
                strSQL.AppendLine(" Order by Name");

                SqlParameter[] parameter = new SqlParameter[2];
                parameter[0] = new SqlParameter("@Name", search);
                parameter[1] = new SqlParameter("@EntityID", EntityID);

                oDataTable = oConn.GetDataTable(strSQL.ToString(), parameter);
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUserGroup' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the names of users mapped to the given code as one comma-terminated string. For
        /// example, mapped users Bob and Ann give "Ann,Bob,". Because the mapping is read through
        /// IN, a user mapped twice still appears once.
        /// </summary>
        internal String DB_GetUserPermissionsForGivenID(string BlotterCodeID)
        {
            String CSVIDs = null;

            try
            {
                strSQL = new StringBuilder();

                IDbDataParameter[] parameter = new IDbDataParameter[1];
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine(" SELECT Name + ',' [text()]");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Users WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE U_ID in (");
                strSQL.Append("SELECT U_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_Code_User_Group_Mapping WITH(NOLOCK) ");
                strSQL.AppendLine("where Blotter_code_id = @Blotter_code_id)");
                strSQL.AppendLine("ORDER BY Name");
                // FOR XML PATH('') with the [text()] alias concatenates the rows into one value in
                // name order. XML-special characters in names come back escaped, for example &
                // becomes &amp;.
                strSQL.AppendLine("FOR XML PATH('')");



                // Bound as Int64 although the value arrives as a string, so the code id is
                // expected to be numeric.
                parameter[0] = oConn.GetINParameter("@Blotter_code_id", BlotterCodeID, DbType.Int64);

                CSVIDs = oConn.ExecuteScalar(strSQL.ToString(), parameter, "").ToString();

                if (CSVIDs != null)
                {
                    return CSVIDs.ToString();
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUserPermissionsForGivenID' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Same query shape as the names list, but returns U_ID values. Both lists order by Name,
        /// so position n in each refers to the same user when names are distinct; for users with
        /// equal names, the relative order of the two lists is not fixed.
        /// </summary>
        internal String DB_GetUserPermissionsIDCSV(string BlotterCodeID)
        {
            String CSVIDs = null;

            try
            {
                strSQL = new StringBuilder();

                IDbDataParameter[] parameter = new IDbDataParameter[1];
                if ((object)oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine(" SELECT U_ID + ',' [text()]");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Users WITH(NOLOCK) ");
                strSQL.AppendLine( "WHERE U_ID in (");
                strSQL.Append("SELECT U_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_Code_User_Group_Mapping WITH(NOLOCK) ");
                strSQL.AppendLine( "where Blotter_code_id = @Blotter_code_id)");
                strSQL.AppendLine("ORDER BY Name");
                strSQL.AppendLine("FOR XML PATH('')");

                parameter[0] = oConn.GetINParameter("@Blotter_code_id", BlotterCodeID, DbType.Int64);

                CSVIDs = oConn.ExecuteScalar(strSQL.ToString(), parameter, "").ToString();

                if (CSVIDs != null)
                {
                    return CSVIDs.ToString();
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUserPermissionsIDCSV' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Returns true when a row in the common database's sys.sysobjects has the id that
        /// OBJECT_ID gives for MPG_Code_User_Group_Mapping. OBJECT_ID resolves the unqualified name
        /// in the connection's current database, so the check depends on that database being the
        /// common one.
        /// </summary>
        internal Boolean Check_BlotterUserGroup()
        {
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine( "");
                // The leading empty AppendLine only adds a blank line; the statement itself starts
                // here.
                strSQL.AppendLine("SELECT Name From " + PELRORIO_DBN.Instance().CommonDBName + ".sys.sysobjects").Append(DB_Com_Methods.WNLC()).Append(" WHERE id = OBJECT_ID('MPG_Code_User_Group_Mapping') ");

                if (oConn.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                {

                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Check_BlotterUserGroup' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Replaces all user mappings of a code. The array is turned into a DataTable by
        /// ToDataTable. Every existing mapping is deleted through DB_CheckIndividualMapping with
        /// filter "ALL", and that result is ignored. When MappingFlag is true, one row per entry is
        /// inserted. With MappingFlag false or an empty array, only the delete runs and the method
        /// returns true. Example: three entries with the second insert failing give InsertCheck 1
        /// and a false result. No rollback call in this method undoes the other inserts.
        /// </summary>
        internal Boolean DB_InsertBlotterUsersMap(string CreatedBy, UserGrpID[] usergrpID, string BlotterCodeID, Boolean MappingFlag)
        {
            DataTable oTable = null;
            int InsertCheck = 0;
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                oTable = usergrpID.ToDataTable<UserGrpID>();
                // This helper opens and commits its own transaction and nulls oConn in finally.
                // That is why the builder and the accessor are created again right after it
                // returns.
                DB_CheckIndividualMapping(BlotterCodeID, "", "ALL");
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                if (oTable.Rows.Count > 0)
                {
                    if (MappingFlag == true)
                    {
                        // Each pass builds a fresh statement and overwrites the three parameter
                        // slots. The table must have a column named U_ID; if it does not, the row
                        // indexer throws an ArgumentException, which reaches the catch block.
                        for (int i = 0; i <= oTable.Rows.Count - 1; i++)
                        {
                            strSQL = new StringBuilder();
                            strSQL.Append(" Insert into " + PELRORIO_DBN.Instance().CommonDBName);
                            strSQL.AppendLine("..MPG_Code_User_Group_Mapping").Append(DB_Com_Methods.WRLC());
                            strSQL.AppendLine("(Blotter_code_id, U_ID, Created_By, Created_At)");
                            strSQL.AppendLine(" Values( @BlotterCodeID , @U_ID, @CreatedBy , GETDATE() )");

                            parameters[0] = oConn.GetINParameter("@BlotterCodeID", BlotterCodeID, DbType.String);
                            parameters[1] = oConn.GetINParameter("@U_ID", oTable.Rows[i]["U_ID"].ToString(), DbType.String);
                            parameters[2] = oConn.GetINParameter("@CreatedBy", CreatedBy, DbType.String);

                            if (oConn.ExecuteSQL(strSQL.ToString(), parameters) == false)
                            {
                                InsertCheck = InsertCheck + 1;
                            }

                        }
                    }
                }

                if (InsertCheck > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_InsertBlotterUsersMap' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Deletes mapping rows for a code inside a transaction begun here. With filter "ALL" in
        /// any letter case ("all" works too), all of the code's mappings are removed; otherwise
        /// only the row for UserID. An empty BlotterCodeID runs nothing, rolls back and returns
        /// false. A successful delete is committed and returns true. When ExecuteSQL reports
        /// failure, the method returns false without calling commit or rollback.
        /// </summary>
        internal Boolean DB_CheckIndividualMapping(String BlotterCodeID, String UserID, String filter)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                strSQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Code_User_Group_Mapping " + DB_Com_Methods.WRLC());
                strSQL.AppendLine(" Where Blotter_code_id = @BlotterCodeID " );

                parameters[0] = oConn.GetINParameter("@BlotterCodeID", BlotterCodeID, DbType.Int64);


                if (filter.ToUpper() != "ALL")
                {
                    strSQL.AppendLine(" And U_ID = @UserID");
                    // The array is rebuilt with two entries, keeping the code parameter at slot 0
                    // and adding @UserID at slot 1.
                    parameters = new IDbDataParameter[] { parameters[0], oConn.GetINParameter("@UserID", UserID, DbType.String) };
                }

                if (BlotterCodeID != "")
                {
                    if (oConn.ExecuteSQL(strSQL.ToString(), parameters) == true)
                    {
                       oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;

                    }
                    else
                    {
                        return false;

                    }
                }
                else
                {

                    oConn.RollBackTransaction(true);
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CheckIndividualMapping' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }


        }

        public bool DB_ActivateDeactivateRecords(DC_MPGActiveYN_BWCM[] activate)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            IDbDataParameter[] parameters = new IDbDataParameter[activate.Length * 2];

            int i = 0;

            try
            {
                for (int j = 0; j < activate.Length; j++)
                {
                    strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Workflow_Code_Master WITH(ROWLOCK) ");
                    strSQL.Append("set BCM_ActiveYN = @BCM_ActiveYN").Append(i).AppendLine("");
                    strSQL.Append("WHERE BCM_ID = @BCM_ID").Append(i).AppendLine("");
                    strSQL.AppendLine();

                    parameters[i] = oConn.GetINParameter("@BCM_ActiveYN" + i.ToString(), activate[j].BCM_ActiveYN, DbType.String);
                    parameters[i + 1] = oConn.GetINParameter("@BCM_ID" + i.ToString(), activate[j].BCM_ID.ToString(), DbType.Int64);

                    i = i + 2;
                }
                if (oConn.ExecuteSQL(strSQL.ToString(), parameters) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ActivateDeactivateParent' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns active DATE and DATETIME columns of MPG_Metadata for a code. They are ordered by
        /// convert(int, sequence), so "10" sorts after "9", and a non-numeric sequence in a
        /// matching row makes the server raise a conversion error. Unlike the list methods above,
        /// an empty table is returned, not null, when nothing matches. Only the first of the four
        /// parameter slots is bound. The accessor and builder are created outside try.
        /// </summary>
        public DataTable DB_GetDateTypeColumns(string BlotterCode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            DataTable oTable = new DataTable();
            IDbDataParameter[] parameters = new IDbDataParameter[4];

            try
            {
                parameters[0] = oConn.GetINParameter("@BlotterCode", BlotterCode, DbType.String);

                strSQL.AppendLine("select Column_id, Blotter_Column, [DataType] , Sequence, Justification , Width ,Colour , FontWeight, Header,Filter_YN, Active_YN, Repeatable_YN  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Metadata with(NOLOCK) where BlotterCode = @Blottercode AND Datatype IN ('DATE','DATETIME') AND Active_YN = 'Y' order by convert(int,sequence) asc");

                oTable = oConn.GetDataTable(strSQL.ToString(), parameters);
                return oTable;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetDateTypeColumns' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Reads the BCM_ID for a code and reruns usp_InsertMPGMetaData for it, returning the
        /// procedure's result. No transaction is begun or ended here. An unknown code makes Rows[0]
        /// throw, and the exception is logged and rethrown. The finally block clears only strSQL,
        /// so oConn stays set after return.
        /// </summary>
        internal bool DB_Refresh_Metadata(string BCMCode)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            IDbDataParameter[] msgparameters = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = oConn.GetINParameter("@BCMCode", BCMCode, DbType.String);
                strSQL = new StringBuilder();
                strSQL.AppendLine("Select BCM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Workflow_Code_Master WITH(NOLOCK) Where BCM_Code = @BCMCode");
                String Blotter_Id = oConn.GetDataTable(strSQL.ToString(), parameters).Rows[0]["BCM_ID"].ToString();
                if (Blotter_Id != "")
                {
                    msgparameters[0] = new SqlParameter("@I_Blotter_Id", Blotter_Id);
                }
                if (oConn.ExecuteStoredProc("usp_InsertMPGMetaData", msgparameters))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Refresh_Metadata' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns true when the common database's sysobjects has a row for MPG_Partner_Mapping,
        /// resolved by OBJECT_ID in the connection's current database, as in the user mapping
        /// check.
        /// </summary>
        internal Boolean Check_PartnerMPGgroup()
        {
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine("");
                strSQL.AppendLine("SELECT Name From " + PELRORIO_DBN.Instance().CommonDBName + ".sys.sysobjects").Append(DB_Com_Methods.WNLC()).Append(" WHERE id = OBJECT_ID('MPG_Partner_Mapping') ");

                if (oConn.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                {

                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Check_PartnerMPGgroup' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Returns id, code and long name of every workflow code whose BCM_ActiveYN is 'Y', sorted
        /// by long name. Returns null, not an empty table, when there are none.
        /// </summary>
        internal DataTable DB_GetPartnerMPG(string EntityID)
        {
            DataTable oDataTable = null;
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL.AppendLine("select BCM_ID,BCM_Code,BCM_long_name ");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Workflow_Code_Master  with(nolock) WHERE BCM_ActiveYN = 'Y' ");

                strSQL.AppendLine(" Order by BCM_long_name");

                oDataTable = oConn.GetDataTable(strSQL.ToString());
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetPartnerMPG' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Despite the method name, this queries Blotter_Parent_Level_Master. It returns id, long
        /// name and code of active parent levels whose long name contains search, sorted by long
        /// name, or null when none match. Only slot 0 of the two-slot array is bound.
        /// </summary>
        internal DataTable DB_GetPartnerMPGBySearch(string search, string EntityID)
        {
            DataTable oDataTable = null;

            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL.Append(" Select BPLM_Id, BPLM_Long_Name,BPLM_Code ");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Blotter_Parent_Level_Master with(nolock)" );
                strSQL.Append(" WHERE BPLM_Active_YN = 'Y' ");
                strSQL.Append(" AND BPLM_Long_Name like '%'+@Name+'%' " );
                strSQL.AppendLine(" Order by BPLM_Long_Name");

                SqlParameter[] parameter = new SqlParameter[2];
                parameter[0] = new SqlParameter("@Name", search);

                oDataTable = oConn.GetDataTable(strSQL.ToString(), parameter);
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetPartnerMPGBySearch' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the long names of the codes linked as partners to the given code,
        /// comma-terminated and sorted by long name. The link runs from MPM_Blotter_code_id through
        /// MPM_Partner_code_id to BCM_ID. For example, partners named Beta and Alpha give
        /// "Alpha,Beta,". It uses the same FOR XML concatenation as the user names list.
        /// </summary>
        internal String DB_GetPartnerMPGIDCSV(string BlotterCodeID)
        {
            String CSVIDs = null;

            try
            {
                strSQL = new StringBuilder();

                IDbDataParameter[] parameter = new IDbDataParameter[1];
                if ((object)oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine(" SELECT  BCM_long_name + ',' [text()] ");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Workflow_Code_Master WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE BCM_ID in (");
                strSQL.Append("SELECT MPM_Partner_code_id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_Partner_Mapping WITH(NOLOCK) ");
                strSQL.AppendLine("where MPM_Blotter_code_id = @Blotter_code_id)");
                strSQL.AppendLine("ORDER BY BCM_long_name");
                strSQL.AppendLine("FOR XML PATH('')");

                parameter[0] = oConn.GetINParameter("@Blotter_code_id", BlotterCodeID, DbType.Int64);

                CSVIDs = oConn.ExecuteScalar(strSQL.ToString(), parameter, "").ToString();

                if (CSVIDs != null)
                {
                    return CSVIDs.ToString();
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetPartnerMPGIDCSV' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Replaces all partner mappings of a code, following the same delete-then-insert pattern
        /// as the user mapping insert. Each entry's value comes from the MPM_Partner_code_id column
        /// of the table built from the array; a missing column throws from the row indexer. The
        /// method returns false when any insert reports failure and true otherwise, including when
        /// MappingFlag is false and only the delete runs.
        /// </summary>
        internal Boolean DB_InsertBlotterPartnerMPGMap(string CreatedBy, PartnerMPGID[] partnerMPGID, string BlotterCodeID, Boolean MappingFlag)
        {
            DataTable oTable = null;
            int InsertCheck = 0;
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                oTable = partnerMPGID.ToDataTable<PartnerMPGID>();
                // This helper commits its own delete transaction and nulls oConn, so the builder
                // and the accessor are created again below.
                DB_CheckIndividualPartnerMPGMapping(BlotterCodeID, "", "ALL");
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                if (oTable.Rows.Count > 0)
                {
                    if (MappingFlag == true)
                    {
                        for (int i = 0; i <= oTable.Rows.Count - 1; i++)
                        {
                            strSQL = new StringBuilder();
                            strSQL.Append(" Insert into " + PELRORIO_DBN.Instance().CommonDBName);
                            strSQL.AppendLine("..MPG_Partner_Mapping").Append(DB_Com_Methods.WRLC());
                            strSQL.AppendLine("(MPM_Blotter_code_id, MPM_Partner_code_id, MPM_Created_By, MPM_Created_At)");
                            strSQL.AppendLine(" Values( @BlotterCodeID , @MPM_Partner_code_id, @CreatedBy , GETDATE() )");

                            parameters[0] = oConn.GetINParameter("@BlotterCodeID", BlotterCodeID, DbType.String);
                            parameters[1] = oConn.GetINParameter("@MPM_Partner_code_id", oTable.Rows[i]["MPM_Partner_code_id"].ToString(), DbType.String);
                            parameters[2] = oConn.GetINParameter("@CreatedBy", CreatedBy, DbType.String);

                            if (oConn.ExecuteSQL(strSQL.ToString(), parameters) == false)
                            {
                                InsertCheck = InsertCheck + 1;
                            }

                        }
                    }
                }

                if (InsertCheck > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_InsertBlotterPartnerMPGMap' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Deletes partner mapping rows for a code inside a transaction begun here. Filter "ALL",
        /// in any case, removes them all; any other filter removes only the row whose
        /// MPM_Partner_code_id equals the value passed as UserID. An empty BlotterCodeID rolls back
        /// and returns false. A successful delete is committed and returns true.
        /// </summary>
        internal Boolean DB_CheckIndividualPartnerMPGMapping(String BlotterCodeID, String UserID, String filter)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                strSQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Partner_Mapping " + DB_Com_Methods.WRLC());
                strSQL.AppendLine(" Where MPM_Blotter_code_id = @BlotterCodeID ");

                parameters[0] = oConn.GetINParameter("@BlotterCodeID", BlotterCodeID, DbType.Int64);


                if (filter.ToUpper() != "ALL")
                {
                    strSQL.AppendLine(" And MPM_Partner_code_id = @UserID");
                    // The array is rebuilt with the code parameter first and the partner id
                    // second, to match the added AND condition.
                    parameters = new IDbDataParameter[] { parameters[0], oConn.GetINParameter("@UserID", UserID, DbType.String) };
                }

                if (BlotterCodeID != "")
                {
                    if (oConn.ExecuteSQL(strSQL.ToString(), parameters) == true)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;

                    }
                    else
                    {
                        return false;

                    }
                }
                else
                {

                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CheckIndividualPartnerMPGMapping' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }


        }

        #endregion
    }
}
