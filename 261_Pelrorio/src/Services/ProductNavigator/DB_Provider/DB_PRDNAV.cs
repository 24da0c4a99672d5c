/*
 * Data access for the product navigator. It covers template listings, template and access-log
 * lookups, user log inserts, activity start and end records, and deployment script runs for a
 * template. Lookups and the log insert use an accessor from PELRORIO_DB_FACTORY for DBN.COM,
 * either by stored procedure or by inline SQL with single quotes doubled. The activity and script
 * methods instead open their own SqlConnection on COMMONCONSTR6. They run one command inside a
 * transaction, read any output parameter, commit, roll back on failure and close the connection in
 * finally. DB_BEGIN_ACTIVITY returns the activity id that DB_END_ACTIVITY takes. DB_GetVersionNo
 * and DB_GetSchemeTemplateDetails both work on UCP_ScriptsID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.DB.Data;

namespace PelroRio.Services.ProductNavigator.DB_Provider
{
    public class DB_PRDNAV
    {
        /// <summary>
        /// Threshold parsed by DB_GetSchemeTemplateDetails. Unlike strSQL and I_dbConn, it is not
        /// reset after the call and keeps the last parsed value.
        /// </summary>
        double Version_No;
        /// <summary>
        /// Inline SQL of the current call. The accessor-based methods set it to null in finally.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the current call, obtained per call and cleared in finally.
        /// </summary>
        IFINIQDBAccess I_dbConn;

        /// <summary>
        /// FillProduct_template_Details
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="TradableYN"></param>
        /// <param name="UserGroup"></param>
        /// <returns></returns>
        internal DataTable DB_FillProduct_Template_Details(string UserID, string TradableYN, string UserGroup, string EntityID)
        {
            try
            {
                this.strSQL = new StringBuilder();
                // All filtering by user, tradable flag, group and entity is done by
                // UCP_FillProduct_Template. This method only binds the four arguments.
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COM);

                IDbDataParameter[] pms = { new SqlParameter("@UserID", UserID),
                                         new SqlParameter("@TradableYN", TradableYN),
                                         new SqlParameter("@UserGroup", UserGroup),
                                         new SqlParameter("@EntityID",EntityID) };

                return this.I_dbConn.GetDataTableFromStProc("UCP_FillProduct_Template", pms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        /// <summary>
        /// GetTemplateWiseNM
        /// </summary>
        /// <param name="UserGroup"></param>
        /// <param name="TradableYN"></param>
        /// <returns></returns>
        internal DataTable DB_GetTemplateWiseNM(string UserGroup, string TradableYN, string fromDate, string toDate)
        {
            try
            {
                this.strSQL = new StringBuilder();
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COM);

                // The date bounds are passed as strings exactly as received, so the procedure
                // decides their format and meaning.
                IDbDataParameter[] pms = { new SqlParameter("@UserGroup", UserGroup), new SqlParameter("@TradableYN", TradableYN), new SqlParameter("@fromDate", fromDate), new SqlParameter("@toDate", toDate) };
                return this.I_dbConn.GetDataTableFromStProc("UCP_GetNMTemplateDetails", pms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        /// <summary>
        /// DB_Get_TemplateInformation
        /// </summary>
        /// <param name="Template"></param>
        /// <returns></returns>
        internal DataTable DB_Get_TemplateInformation(string Template)
        {
            try
            {
                this.strSQL = new StringBuilder();
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COM);

                IDbDataParameter[] pms ={
                                         new SqlParameter("@TemplateName",Template) };
                // The template name is bound as @TemplateName, so quotes in it need no escaping.
                return this.I_dbConn.GetDataTableFromStProc("UCP_Get_TemplateInformation", pms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        /// <summary>
        /// DB_Get_UserAcessLogs
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_UserAcessLogs()
        {
            try
            {
                this.strSQL = new StringBuilder();
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COM);

                // The procedure is called with no parameters and returns the full log set it
                // produces.
                return this.I_dbConn.GetDataTableFromStProc("UCP_Get_UserAccessLogs");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        /// <summary>
        /// InsertBE_LOGS
        /// </summary>
        /// <param name="Redirected_From"></param>
        /// <param name="Product_Name"></param>
        /// <param name="Template_Name"></param>
        /// <param name="SetupPage_TemplateStatus"></param>
        /// <param name="UserID"></param>
        /// <param name="SetupChangedFlag"></param>
        /// <param name="Template_LockUnlockStatus"></param>
        /// <param name="TemplateLockUnlock_UpdatedBy"></param>
        /// <returns></returns>
        internal bool Insert_User_Logs(string Redirected_From, string Product_Name, string Template_Name, string SetupPage_TemplateStatus, string UserID, string SetupChangedFlag, String Template_LockUnlockStatus, string TemplateLockUnlock_UpdatedBy)
        {
            try
            {
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COM);

                IDbDataParameter[] pms = { new SqlParameter("@Redirected_From", Redirected_From),
                                           new SqlParameter("@Product_Name",Product_Name),
                                           new SqlParameter("@Template_Name",Template_Name),
                                           new SqlParameter("@SetupPage_TemplateStatus",SetupPage_TemplateStatus),
                                           new SqlParameter("@UserID",UserID),
                                           new SqlParameter("@SetupChangedFlag",SetupChangedFlag),
                                           new SqlParameter("@Template_LockUnlockStatus",Template_LockUnlockStatus),
                                           new SqlParameter("@TemplateLockUnlock_UpdatedBy",TemplateLockUnlock_UpdatedBy)};

                // Returns the accessor's boolean from the insert procedure. Exceptions propagate
                // to the service.
                return this.I_dbConn.ExecuteStoredProc("UCP_NM_Insert_BE_LOGS", pms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        /// <summary>
        /// Begin Activity
        /// </summary>
        /// <param name="User_ID"></param>
        /// <param name="TemplateName"></param>
        /// <param name="TemplateID"></param>
        /// <param name="VersionID"></param>
        /// <param name="userSessionId">USER SESSION ID</param>
        /// <returns></returns>
        internal String DB_BEGIN_ACTIVITY(string User_ID, string TemplateName, string TemplateID, string VersionID, string userSessionId, string Misc, string Misc1, string Misc2, string Misc3, string Misc4, string Misc5)
        {
            SqlConnection conn = null;
            SqlTransaction tran = null;
            try
            {
                // Opens a dedicated connection rather than using the factory accessor, and builds
                // a SqlCommand by hand so the output parameter below can be attached and read.
                conn = new SqlConnection(PELRORIO_DBN.Instance().COMMONCONSTR6);
                conn.Open();

                // The single EXEC runs inside this transaction, which is committed only after the
                // output value has been read.
                tran = conn.BeginTransaction();



                string ActivityID;
                IDbDataParameter[] oDParam = {
                                                 new SqlParameter("@sUserID",User_ID),
                                                 new SqlParameter("@sTemplateName",TemplateName),
                                                 new SqlParameter("@TemplateID",TemplateID),
                                                 new SqlParameter("@VersionID",VersionID),
                                                 new SqlParameter("@UserSessionID",userSessionId),
                                                 new SqlParameter("@Misc",Misc),
                                                 new SqlParameter("@Misc1",Misc1),
                                                 new SqlParameter("@Misc2",Misc2),
                                                 new SqlParameter("@Misc3",Misc3),
                                                 new SqlParameter("@Misc4",Misc4),
                                                 new SqlParameter("@Misc5",Misc5),
                                             };


                // Int output parameter that receives the activity id produced by the procedure.
                SqlParameter aParam; aParam = new SqlParameter("@iActivityID", SqlDbType.Int);
                aParam.Direction = ParameterDirection.Output;

                strSQL = new StringBuilder();
                // The same procedure is used to end an activity. Here the second-last argument is
                // a literal 0 and the last is @iActivityID OUTPUT, while DB_END_ACTIVITY puts
                // @iActivityID and @ActivityStatus in those positions.
                strSQL.AppendLine("EXEC [dbo].[UCP_CPA_ACTIVITY] @sUserID,@sTemplateName,@TemplateID,@UserSessionID,@Misc,@Misc1,@Misc2,@Misc3,@Misc4,@Misc5, 0, @iActivityID OUTPUT");
                SqlCommand Cmd = new SqlCommand();
                foreach (IDbDataParameter pam in oDParam)
                { Cmd.Parameters.Add(pam); }

                Cmd.Parameters.Add(aParam);

                Cmd.CommandText = strSQL.ToString();
                Cmd.Connection = conn;
                Cmd.Transaction = tran;
                // Text command type because CommandText is a full EXEC statement rather than a
                // bare procedure name.
                Cmd.CommandType = CommandType.Text;

                Cmd.ExecuteNonQuery();


                // Convert.ToString maps a DBNull output to an empty string, so a missing id
                // reaches the caller as "" rather than null. An output of 42 becomes "42".
                ActivityID = Convert.ToString(aParam.Value);

                tran.Commit();

                return ActivityID;
            }
            catch (Exception ex)
            {
                // tran is still null if opening the connection or starting the transaction failed,
                // and in that case rollback is skipped before rethrowing.
                if (tran != null)
                {
                    tran.Rollback();
                }
                throw ex;
            }
            finally
            {
                // Closes the connection on success and on failure, but only if it actually reached
                // the Open state.
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
        }




        /// <summary>
        /// End Activity.
        /// </summary>
        /// <param name="ActivityId"></param>
        /// <param name="ActivityStatus"></param>
        internal void DB_END_ACTIVITY(string ActivityId, string ActivityStatus, string Misc, string Misc1, string Misc2, string Misc3, string Misc4, string Misc5)
        {
            SqlConnection conn = null;
            SqlTransaction tran = null;

            try
            {
                conn = new SqlConnection(PELRORIO_DBN.Instance().COMMONCONSTR6);
                conn.Open();

                tran = conn.BeginTransaction();

                // ActivityId is bound as a string to @iActivityID. The four start-only parameters
                // are sent as DBNull.
                IDbDataParameter[] oDParam ={new SqlParameter("@iActivityID",ActivityId),new SqlParameter("@ActivityStatus",ActivityStatus),new SqlParameter("@Misc",Misc),new SqlParameter("@Misc1",Misc1),new SqlParameter("@Misc2",Misc2),new SqlParameter("@Misc3",Misc3),new SqlParameter("@Misc4",Misc4),new SqlParameter("@Misc5",Misc5),
                                             new SqlParameter("@sUserID",DBNull.Value),new SqlParameter("@sTemplateName",DBNull.Value),new SqlParameter("@TemplateID",DBNull.Value),new SqlParameter("@UserSessionID",DBNull.Value)};

                strSQL = new StringBuilder();
                // @sUserID, @sTemplateName, @TemplateID and @UserSessionID appear in this text and
                // are passed as NULL.
                strSQL.AppendLine("EXEC [dbo].[UCP_CPA_ACTIVITY] @sUserID, @sTemplateName, @TemplateID, @UserSessionID, @Misc, @Misc1, @Misc2, @Misc3, @Misc4, @Misc5, @iActivityID, @ActivityStatus");
                SqlCommand Cmd = new SqlCommand();
                foreach (IDbDataParameter pam in oDParam)
                { Cmd.Parameters.Add(pam); }

                Cmd.CommandText = strSQL.ToString();
                Cmd.Connection = conn;
                Cmd.Transaction = tran;
                Cmd.CommandType = CommandType.Text;
                // No output is read, so success means only that no exception was thrown before the
                // commit.
                Cmd.ExecuteNonQuery();

                tran.Commit();
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    tran.Rollback();
                }
                throw ex;
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Execute_Scripts
        /// </summary>
        internal String DB_Execute_Scripts(string VersionNo, string UserID, string TemplateName)
        {
            SqlConnection conn = null;
            SqlTransaction tran = null;
            String ReturnValue;
            // Converted before the try, so non-numeric text throws FormatException before any
            // connection opens, and a null string gives 0.
            int Script_Version_No = Convert.ToInt32(VersionNo);
            try
            {
                conn = new SqlConnection(PELRORIO_DBN.Instance().COMMONCONSTR6);
                conn.Open();

                tran = conn.BeginTransaction();

                IDbDataParameter[] oDParam ={
                                                 new SqlParameter("@TemplateVersion",Script_Version_No),
                                                 new SqlParameter("@Template_Name",TemplateName),
                                                 new SqlParameter("@UpdatedBy",UserID)};

                // Output buffer of up to 200 characters that carries the procedure's result text
                // back.
                SqlParameter Param; Param = new SqlParameter("@Return", SqlDbType.VarChar, 200);
                Param.Direction = ParameterDirection.Output;

                SqlCommand Cmd = new SqlCommand();
                foreach (IDbDataParameter pam in oDParam)
                { Cmd.Parameters.Add(pam); }

                Cmd.Parameters.Add(Param);
                // The script version, template name and updater are passed to the deployment
                // procedure by name in the EXEC text.
                Cmd.CommandText = "execute [UCP_DEPLOYMENT_ExecuteAndLogScript] @TemplateVersion,@Template_Name,@UpdatedBy, @Return output";
                Cmd.Connection = conn;
                Cmd.Transaction = tran;
                Cmd.CommandType = CommandType.Text;
                // 600 seconds, ten minutes, instead of SqlCommand's default 30 seconds.
                Cmd.CommandTimeout = 600;
                Cmd.ExecuteNonQuery();

                // Direct cast: if the procedure leaves @Return NULL, Value is DBNull and the cast
                // throws InvalidCastException, which rolls the transaction back.
                ReturnValue = (string)Param.Value;

                // The commit comes only after the result text has been read successfully.
                tran.Commit();

                return ReturnValue;
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    tran.Rollback();
                }
                throw ex;
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Execute_AddColumnAndSPScripts
        /// </summary>
        internal String DB_Execute_AddColumnAndSPScripts(string UserID, string TemplateName, string TemplateId, bool blAddColumnFlag)
        {
            SqlConnection conn = null;
            SqlTransaction tran = null;
            String ReturnValue;
            try
            {
                conn = new SqlConnection(PELRORIO_DBN.Instance().COMMONCONSTR6);
                conn.Open();

                tran = conn.BeginTransaction();

                // blAddColumnFlag is a bool, so SqlParameter infers a bit type for it.
                IDbDataParameter[] oDParam ={
                                                    new SqlParameter("@TemplateId",TemplateId),
                                                    new SqlParameter("@Template_Name",TemplateName),
                                                    new SqlParameter("@UpdatedBy",UserID),
                                                    new SqlParameter("@blAddColumnFlag",blAddColumnFlag)
                                                };

                SqlParameter Param; Param = new SqlParameter("@Return", SqlDbType.VarChar, 200);
                Param.Direction = ParameterDirection.Output;

                SqlCommand Cmd = new SqlCommand();
                foreach (IDbDataParameter pam in oDParam)
                { Cmd.Parameters.Add(pam); }

                Cmd.Parameters.Add(Param);
                // The EXEC text lists the arguments in a different order from how the parameters
                // were added. They are matched by name, so the collection order does not matter.
                Cmd.CommandText = "execute [UCP_FINALSCRIPT_AddColumnsAndExecuteSPs_IfRequired] @Template_Name, @TemplateId, @UpdatedBy, @blAddColumnFlag, @Return output";
                Cmd.Connection = conn;
                Cmd.Transaction = tran;
                Cmd.CommandType = CommandType.Text;
                Cmd.CommandTimeout = 600;
                Cmd.ExecuteNonQuery();

                // The same cast rule as in DB_Execute_Scripts applies: a NULL @Return throws here
                // and causes a rollback.
                ReturnValue = (string)Param.Value;

                tran.Commit();

                return ReturnValue;
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    tran.Rollback();
                }
                throw ex;
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Get_ScriptAccess
        /// </summary>
        /// <param name="TemplateName"></param>
        /// <returns></returns>
        internal DataTable DB_Get_ScriptAccess(string TemplateName)
        {
            try
            {
                this.strSQL = new StringBuilder();

                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COM);

                strSQL.AppendLine("Select * from [dbo].[UCP_Script_Access_View] WITH (NOLOCK) ");
                // The name is placed inside single quotes with each embedded quote doubled, and +
                // "" turns null into an empty string. Example: A'B becomes 'A''B'.
                strSQL.AppendLine(" Where Template_Name = '" + (TemplateName + "").Replace("'", "''") + "'");
                // Rows come back in ascending script id order.
                strSQL.AppendLine(" Order by UCP_ScriptsID ");

                return this.I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        /// <summary>
        /// GetVersionNo
        /// </summary>
        /// <param name="TemplateName"></param>
        /// <returns></returns>
        internal DataTable DB_GetVersionNo(string TemplateName, string TemplateId)
        {
            try
            {
                this.strSQL = new StringBuilder();

                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COM);

                // MAX without GROUP BY always yields exactly one row. It holds NULL when the
                // template has no scripts, so the returned table is never empty.
                strSQL.AppendLine("Select Max(UCP_ScriptsID) as Version_No from [dbo].[UCP_SCRIPTS] WITH (NOLOCK) ");
                // The template id is compared as quoted text, with the same quote doubling as the
                // name.
                strSQL.AppendLine(" Where Template_LOB_Name = '" + (TemplateName + "").Replace("'", "''") + "' And Template_LOB_ID = '" + (TemplateId + "").Replace("'", "''") + "'");

                return this.I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        /// <summary>
        /// Get Scheme Template Details
        /// </summary>
        /// <param name="Version_No"></param>
        /// <returns></returns>
        internal Dictionary<int, Dictionary<string, string>> DB_GetSchemeTemplateDetails(string Version_No)
        {
            Dictionary<string, string> item;
            Dictionary<int, Dictionary<string, string>> AllItem = new Dictionary<int, Dictionary<string, string>>();
            try
            {
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COM);
                this.strSQL = new StringBuilder();
                // A null, empty or non-numeric Version_No skips the query, and the method returns
                // an empty dictionary.
                if (!String.IsNullOrEmpty(Version_No))
                {
                    if (Double.TryParse(Version_No, out this.Version_No))
                    {
                        // Selects every script with an id above the threshold. For "12" that is
                        // each row with UCP_ScriptsID 13 and up. There is no ORDER BY, so row
                        // order is whatever the server returns.
                        strSQL.AppendLine("Select * from UCP_Scripts WITH (NOLOCK) Where (UCP_ScriptsID > " + this.Version_No + ")");
                        using (IDataReader dr = this.I_dbConn.GetDataReader(strSQL.ToString()))
                        {
                            // Keys are 1-based positions in read order: the first row read is key
                            // 1 and the second is key 2.
                            int srno = 1;
                            while (dr.Read())
                            {
                                item = new Dictionary<string, string>();
                                // Every column is stored as a string. DBNull becomes "" under each
                                // conversion used here: Convert.ToString, ToString and + "".
                                item.Add("Script_Version_No", Convert.ToString(dr["UCP_ScriptsId"]));
                                item.Add("UCIF_Ref", dr["UCIF_REF"].ToString());
                                item.Add("Table_Name", dr["Scheme_Table_Name"] + "");
                                item.Add("Script", dr["Script"] + "");
                                item.Add("Change_Task_ID", dr["Change_Task_Id"] + "");
                                item.Add("Script_Log", dr["Script_Log"] + "");
                                item.Add("Remarks", dr["Script_Remarks"] + "");
                                item.Add("Script_Enabled_YN", dr["Script_Enabled_YN"] + "");
                                AllItem.Add(srno, item);
                                ++srno;
                            }
                        }
                    }
                }

                // Empty when the input could not be used or no script had a higher id.
                return AllItem;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.strSQL = null;
                I_dbConn = null;
                item = null;
            }
        }
    }
}
