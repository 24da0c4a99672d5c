/*
 * Reads product-navigator data, user action logs and versioned product scripts from the database,
 * and replays one stored script version for a template. Each method gets a fresh accessor from
 * PELRORIO_DB_FACTORY, keeps it in the shared I_dbConn field (often with query text in strSQL),
 * and sets those fields to null in its finally block, so they hold state only for one call.
 * Several methods first turn a template name into a Template_ID through Template_Master and then
 * query UCP_ProductScripts_History with that ID. DB_Execute_Scripts chains that lookup, a
 * stored-procedure run of three scripts and a direct run of the function script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.ProductNavigator.DB_Provider
{
    internal class DB_PRDNAV
    {
        /// <summary>
        /// Query text for the current call, rebuilt whenever a method moves from one statement to
        /// the next and cleared in finally.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor assigned at the start of each method and cleared in finally, so no connection
        /// object is carried from one call to the next.
        /// </summary>
        private IFINIQDBAccess I_dbConn;

        /// <summary>
        /// Sends the four filter values to SP_Get_Product_Navigator_Data as they are given and
        /// returns the procedure's table unchanged.
        /// </summary>
        internal DataTable DB_FillProduct_Template_Details(string UserID, string TradableYN, string UserGroup, string EntityID)
        {

            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                IDbDataParameter[] parms = new IDbDataParameter[4];
                parms[0] = new SqlParameter("@UserGroup", UserGroup);
                parms[1] = new SqlParameter("@TradableYN ", TradableYN);
                parms[2] = new SqlParameter("@UserID ", UserID);
                parms[3] = new SqlParameter("@EntityID ", EntityID);
                // To get the Product and template details as per User Group
                return I_dbConn.GetDataTableFromStProc("SP_Get_Product_Navigator_Data", parms);

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Both fields are cleared after every call, whether it returned or threw.
                strSQL = null;
                I_dbConn = null;
            }
        }



        //Get template wise product and Template related information to generate in Excel
        internal DataTable DB_GetTemplateWiseNM(string UserGroup, string TradableYN, string fromDate, string toDate)
        {

            try
            {
               // Gets the rows that are exported to Excel, one set per template, for the user
               // group, tradable flag and date window.
               I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                IDbDataParameter[] parms = new IDbDataParameter[4];
                parms[0] = new SqlParameter("@UserGroup", UserGroup);
                parms[1] = new SqlParameter("@TradableYN", TradableYN);
                // The dates are sent as strings, so their parsing and any range checks happen in
                // SP_Get_TemplateWiseNoteMaster.
                parms[2] = new SqlParameter("@fromDate", fromDate);
                parms[3] = new SqlParameter("@toDate", toDate);
                return I_dbConn.GetDataTableFromStProc("SP_Get_TemplateWiseNoteMaster", parms);

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns the rows that UCP_Get_UserActionLogs_Information gives for one template name;
        /// the call runs on I_dbConn.
        /// </summary>
        internal DataTable DB_Get_TemplateInformation(string Template)
        {
            IDbDataParameter[] parms = new IDbDataParameter[1];
            IFINIQDBAccess dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                parms[0] = new SqlParameter("@Template", Template);
                return I_dbConn.GetDataTableFromStProc("UCP_Get_UserActionLogs_Information", parms);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        internal DataTable DB_Get_UserAcessLogs()
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
               // The procedure is called with a null parameter list, and its table is returned as
               // it is.
               DataTable oResult = I_dbConn.GetDataTableFromStProc("UCP_Get_UserActionLogs", null);
                return oResult;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Records one user action through UCP_Insert_User_Action_Logs and returns the success flag
        /// that the accessor reports; all eight values are sent as strings.
        /// </summary>
        internal bool Insert_User_Logs(string Redirected_From, string Product_Name, string Template_Name, string SetupPage_TemplateStatus,
            string UserID, string SetupChangedFlag, string Template_LockUnlockStatus, string TemplateLockUnlock_UpdatedBy)
        {
            IDbDataParameter[] parms = new IDbDataParameter[8];
            IFINIQDBAccess dbConn = null;
            dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                parms[0] = new SqlParameter("@Redirected_From", Redirected_From);
                parms[1] = new SqlParameter("@Product_Name", Product_Name);
                parms[2] = new SqlParameter("@Template_Name", Template_Name);
                parms[3] = new SqlParameter("@SetupPage_TemplateStatus", SetupPage_TemplateStatus);
                parms[4] = new SqlParameter("@UserID", UserID);
                parms[5] = new SqlParameter("@SetupChangedFlag", SetupChangedFlag);
                parms[6] = new SqlParameter("@Template_LockUnlockStatus", Template_LockUnlockStatus);
                parms[7] = new SqlParameter("@TemplateLockUnlock_UpdatedBy", TemplateLockUnlock_UpdatedBy);
                // The insert runs on the local dbConn accessor that was created before the try
                // block, not on I_dbConn.
                if (dbConn.ExecuteStoredProc("UCP_Insert_User_Action_Logs", parms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                parms = null;
            }
        }

        /// <summary>
        /// Returns the version history of a template: the name is turned into a Template_ID, then
        /// the history rows for that ID are listed newest first.
        /// </summary>
        internal DataTable DB_Get_ScriptAccess(string TemplateName)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                // In this function get the Script access
                string strTemplateId = "";
                // CommonDBName is joined into the SQL as a database prefix; only the template name
                // goes in as a parameter.
                strSQL.AppendLine("select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH (NOLOCK)");
                strSQL.AppendLine(" where Template_Name=@Template_Name");
                IDbDataParameter[] parms = new IDbDataParameter[1];
                // A null name is sent as an empty string. If no Template_Master row matches,
                // Rows[0] throws IndexOutOfRangeException, which reaches the caller.
                parms[0] = new SqlParameter("@Template_Name", TemplateName ?? "");
                strTemplateId = I_dbConn.GetDataTable(strSQL.ToString(), parms).Rows[0][0].ToString();
                strSQL = new StringBuilder();

                // Grouping by Version_No, ModifiedAT and ModifiedBY gives one row for each
                // distinct combination, so max(ModifiedAT) equals that row's own time. The format
                // uses a 12-hour clock with AM/PM and seconds without padding ('s', not 'ss').
                strSQL.AppendLine(" select Version_No,Format(max(ModifiedAT),'dd-MMM-yyyy hh:mm:s tt' ) As Modified_AT, ModifiedBY from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_ProductScripts_History ");
                strSQL.AppendLine(" where Template_ID=@Template_ID group by  Version_No,ModifiedAT,ModifiedBY order by ModifiedAT desc ");
                parms = new IDbDataParameter[1];
                // The Template_ID read back as text is sent as a string parameter.
                parms[0] = new SqlParameter("@Template_ID", strTemplateId);
                return I_dbConn.GetDataTable(strSQL.ToString(), parms);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        // Gets the Version No of template for the detail scripts that corresponds to the template
        internal DataTable DB_GetVersionNo(string TemplateName, string TemplateID)
        {
            // Get the Version No of the template
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                strSQL = new StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[1];
                // An empty TemplateID takes the name path, which returns the newest history row
                // with Version_No and Script_OTP. Any other ID returns only max(Version_No). A
                // null TemplateID does not equal "" and so takes the else branch.
                if (TemplateID == "")
                {
                    strSQL.AppendLine("select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH (NOLOCK)");
                    strSQL.AppendLine(" where Template_Name=@Template_Name");
                    parms[0] = new SqlParameter("@Template_Name", TemplateName ?? "");
                    TemplateID = I_dbConn.GetDataTable(strSQL.ToString(), parms).Rows[0][0].ToString();
                    strSQL = new StringBuilder();

                    // With top 1 and order by Version_No desc, the result has at most one row; it
                    // has none if the template has no history.
                    strSQL.AppendLine(" select top 1 Version_No As Version_No,Script_OTP From " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_ProductScripts_History  WITH (NOLOCK) ");
                    strSQL.AppendLine(" where Template_ID=@Template_ID order by Version_No desc ");
                }
                else
                {
                    // max() always returns one row. When no history matches, Version_No in that
                    // row is NULL, which shows as DBNull in the table.
                    strSQL.AppendLine(" select max(Version_No) As Version_No From " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_ProductScripts_History  WITH (NOLOCK) ");
                    strSQL.AppendLine(" where Template_ID=@Template_ID ");
                }

                // The single parameter slot is reused, so on the name path @Template_ID replaces
                // @Template_Name before the final query runs.
                parms[0] = new SqlParameter("@Template_ID", TemplateID);
                return I_dbConn.GetDataTable(strSQL.ToString(), parms);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Loads the four script columns for a version and packs them under file-name keys into an
        /// inner dictionary. That dictionary is stored under key 0. The filter is on Version_No
        /// alone, so the first matching row is used.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> DB_GetSchemeTemplateDetails(string Version_No)
        {
            Dictionary<int, Dictionary<string, string>> oResult = new Dictionary<int, Dictionary<string, string>>();
            Dictionary<string, string> d = new Dictionary<string, string>();
            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
            strSQL = new StringBuilder();
            DataTable dtResult = new DataTable();
            try
            {
                strSQL.AppendLine(" select StaticData_Script,AppTable_Script,TemplateDetails_Script,Functions_Script From " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_ProductScripts_History With (NOLOCK) ");
                strSQL.AppendLine(" where Version_No=@Version_No ");
                IDbDataParameter[] parms = new IDbDataParameter[1];
                parms[0] = new SqlParameter("@Version_No", Version_No);
                // If no row has this version, Rows[0] below throws IndexOutOfRangeException, which
                // is rethrown.
                dtResult = I_dbConn.GetDataTable(strSQL.ToString(), parms);

                //'Adding the each scripts in to single dictionary
                d.Add("1_Insert_Scheme_Template_" + Version_No + ".sql", dtResult.Rows[0][0].ToString()); // First column is StaticData Scripts
                // For Version_No "5", the keys are "1_Insert_Scheme_Template_5.sql" and then
                // "2_finiqapp.5.Table.sql".
                d.Add("2_finiqapp." + Version_No + ".Table.sql", dtResult.Rows[0][1].ToString()); // Second column is AppTable Scripts        
                // This key has no separator before the version, so "5" gives
                // "3_Insert_UCP_Tables_Details5.sql"; the function-script key below is a fixed
                // relative path.
                d.Add("3_Insert_UCP_Tables_Details" + Version_No + ".sql", dtResult.Rows[0][2].ToString()); // Third column is TemplateDetail Scripts        
                d.Add("\\Function Scripts\\All Function Scripts.sql", dtResult.Rows[0][3].ToString()); // Fourth column is Function Scripts        
                // This status entry sits next to the script entries, so code that walks the inner
                // dictionary sees five entries.
                d.Add("DB_Response", "Db_Successful");
                oResult.Add(0, d);

                return oResult;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Replays one stored version for a template: it resolves the Template_ID, reads that
        /// version's scripts, and sends the static-data, app-table and template-detail scripts to
        /// UCP_ExecuteScripts. It then runs the function script directly if that script is not
        /// empty.
        /// </summary>
        public string DB_Execute_Scripts(string Version_No, string User_ID, string TemplateName)
        {

            string sResult = "";
            IDbDataParameter[] parms = new IDbDataParameter[6];
            IFINIQDBAccess dbConn = null;
            dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

            strSQL = new StringBuilder();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                string strTemplateId = "";
                DataTable dtResult;
                string strFunctionscript = "";
                IDbDataParameter[] qParms = new IDbDataParameter[1];

                // Get the Template ID of the template
                strSQL.AppendLine("select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH (NOLOCK)");
                strSQL.AppendLine(" where Template_Name=@Template_Name");
                qParms[0] = new SqlParameter("@Template_Name", TemplateName ?? "");
                // A missing template name makes Rows[0] throw before any script runs.
                strTemplateId = I_dbConn.GetDataTable(strSQL.ToString(), qParms).Rows[0][0].ToString();
                strSQL = new StringBuilder();

                strSQL.AppendLine(" select StaticData_Script,AppTable_Script,TemplateDetails_Script,Functions_Script From " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_ProductScripts_History With (NOLOCK) ");
                strSQL.AppendLine(" where Version_No=@Version_No and Template_ID=@Template_ID ");
                qParms = new IDbDataParameter[2];
                qParms[0] = new SqlParameter("@Version_No", Version_No);
                qParms[1] = new SqlParameter("@Template_ID", strTemplateId);
                // The filter is on both version and template, so another template's scripts with
                // the same Version_No are not picked up.
                dtResult = I_dbConn.GetDataTable(strSQL.ToString(), qParms);

                strFunctionscript = dtResult.Rows[0]["Functions_Script"].ToString();

                parms[0] = new SqlParameter("@Version_No", Version_No);
                parms[1] = new SqlParameter("@User_ID", User_ID);
                parms[2] = new SqlParameter("@TemplateID", strTemplateId);
                // DataRow values are passed as objects, so a NULL column reaches the procedure as
                // DBNull rather than as an empty string.
                parms[3] = new SqlParameter("@StaticData_Script", dtResult.Rows[0]["StaticData_Script"]);
                parms[4] = new SqlParameter("@AppTable_Script", dtResult.Rows[0]["AppTable_Script"]);
                parms[5] = new SqlParameter("@TemplateDetails_Script", dtResult.Rows[0]["TemplateDetails_Script"]);
                // We are trying to Execute all 3 scripts (StaticData and AppTable and TemplateDetails ) scripts which doesn't contains function and GO for this we are calling UCP_ExecuteScripts SP
                if (dbConn.ExecuteStoredProc("UCP_ExecuteScripts", parms))
                {
                    // Success here means the dbConn accessor reported success for
                    // UCP_ExecuteScripts.
                    sResult = "StaticData Script,AppTable Script,TemplateDetails script executed successfully";
                }
                else
                {
                    sResult = "StaticData Script,AppTable Script,TemplateDetails script executed failed";
                }
                // Execute Functions scripts for template
                strSQL = new StringBuilder();
                string strfunctionScripts = "";
                strSQL.AppendLine(" select Functions_Script From " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_ProductScripts_History With (NOLOCK) ");
                strSQL.AppendLine(" where Version_No=@Version_No and Template_ID=@Template_ID ");
                qParms = new IDbDataParameter[2];
                qParms[0] = new SqlParameter("@Version_No", Version_No);
                qParms[1] = new SqlParameter("@Template_ID", strTemplateId);
                // Only one column is selected. A NULL value turns into an empty string through
                // ToString, and then the execution below is skipped.
                strfunctionScripts = I_dbConn.GetDataTable(strSQL.ToString(), qParms).Rows[0][0].ToString();

                if (!(strfunctionScripts == ""))
                {
                    // The function script goes through Core_String.gFixSQLString before
                    // ExecuteScalar runs it; the scalar result is thrown away.
                    I_dbConn.ExecuteScalar(Core_String.gFixSQLString(strfunctionScripts), "");
                }
                // The message comes only from the UCP_ExecuteScripts step; the function-script
                // step leaves it unchanged.
                return sResult;

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

    }
}
