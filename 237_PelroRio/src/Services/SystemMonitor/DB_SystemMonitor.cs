/*
 * Runs the SQL Server work of the system monitor against the common database. It records job
 * start, complete and heartbeat events through usp_SystemMonitorJobDetails, and reads
 * System_Monitor_Master rows for an entity, optionally filtered by job code. It also updates one
 * master row by ID, fetches status data through usp_GetSystemMonitorData, and counts rows to
 * answer yes/no checks on a job. Each method creates its own accessor and parameter list in the
 * shared fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.SystemMonitor;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.SystemMonitor
{
    internal class DB_SystemMonitor
    {
        /// <summary>
        /// These are instance fields that every method reassigns, so calls that overlap on one
        /// instance would overwrite each other's accessor, parameters and SQL. Most methods reset
        /// them to null in their finally blocks.
        /// </summary>
        private IFINIQDBAccess oDBAccess;
        List<IDbDataParameter> oParams;
        StringBuilder strSQL;

        /// <summary>
        /// The Mode argument ("START", "COMPLETE" or "HeartBeat") tells the stored procedure which
        /// event to record. The two output parameters supply the response.
        /// </summary>
        internal SystemMonitorResponseDTO DB_GetJobDetails(SystemMonitorResuestDTO oRequest, string Mode)
        {
            SystemMonitorResponseDTO oResponse = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new List<IDbDataParameter>();
                oParams.Add(oDBAccess.GetINParameter("@JobCode", Core_String.gFixSQLString(oRequest.JobCode), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@JobName", Core_String.gFixSQLString(oRequest.JobCode), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@JobType", Core_String.gFixSQLString(oRequest.JobType), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@EntityId", Core_String.gFixSQLString(oRequest.EntityId.ToString()), System.Data.DbType.Int64));
                oParams.Add(oDBAccess.GetINParameter("@LoginId", Core_String.gFixSQLString(oRequest.LoginId), System.Data.DbType.String));
                // The enum's name, for example "Successful", is sent as the status text.
                oParams.Add(oDBAccess.GetINParameter("@Status", oRequest.Status.ToString(), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@Mode", Core_String.gFixSQLString(Mode), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@FailureReason", Core_String.gFixSQLString(oRequest.FailureReason), System.Data.DbType.String));

                // The two OUT parameters must stay ninth and tenth in the list, because the result
                // is read back by position from indexes 8 and 9. Inserting another parameter
                // before them would read the wrong values.
                oParams.Add(oDBAccess.GetOUTParameter("@RequestResult", 512, System.Data.DbType.String));
                oParams.Add(oDBAccess.GetOUTParameter("@Reason", 512, System.Data.DbType.String));
                oDBAccess.ExecuteStoredProc("usp_SystemMonitorJobDetails", oParams.ToArray());

                oResponse = new SystemMonitorResponseDTO();
                // Only the exact text "SUCCESSFUL" marks the request complete. Any other value,
                // including differently cased text, gives false.
                if (oParams[8].Value.ToString() == "SUCCESSFUL")
                {
                    oResponse.RequestComplete = true;
                }
                else
                {
                    oResponse.RequestComplete = false;
                }
                // The procedure's @Reason text is returned whether the request succeeded or not.
                oResponse.FailureReason = oParams[9].Value.ToString();

                return oResponse;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oParams = null;
                oDBAccess = null;
            }

        }

        /// <summary>
        /// Returns every column of the entity's master rows. An empty or null jobCodeSearch returns
        /// all of them.
        /// </summary>
        internal DataTable DB_GetSystemMonitorMasterData(long EntityId, string jobCodeSearch = "")
        {
            try
            {
                strSQL = new StringBuilder();
                // The table is named as database..table, so it resolves in the default schema of
                // the configured common database.
                strSQL.Append("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..System_Monitor_Master ").AppendLine(DB_Com_Methods.WNLC());
                // EntityId is a long, so this inlined, quoted literal can only contain digits and
                // a sign.
                strSQL.Append("WHERE EntityId = '").Append(EntityId.ToString()).Append("' ");

                if (!string.IsNullOrEmpty(jobCodeSearch))
                {
                    // This is a substring match. For example, "BAT" finds both "BATCH1" and
                    // "NIGHTBAT".
                    strSQL.Append(" AND JobCode like '%' + @JobCode + '%'");
                }

                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new List<IDbDataParameter>();
                // The @JobCode parameter is added even when the filter is not used. The SQL then
                // simply does not refer to it.
                oParams.Add(oDBAccess.GetINParameter("@JobCode", Core_String.gFixSQLString(jobCodeSearch), System.Data.DbType.String));

                return oDBAccess.GetDataTable(strSQL.ToString(), oParams.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            }

        }
        /// <summary>
        /// Updates the row whose ID matches. Active_YN is expected as "1" or "0". The return value
        /// is whatever ExecuteSQL reports for the statement.
        /// </summary>
        internal bool DBUpdate_System_Monitor_Master(string JobCOde ,string JobName  ,string JobDescription , string Jobtype  ,string Active_YN, string UpdatedBy, string Interval, string dependancy,int Priority,long ID )
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new List<IDbDataParameter>();
                oParams.Add(oDBAccess.GetINParameter("@JobCode", Core_String.gFixSQLString(JobCOde), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@JobName", Core_String.gFixSQLString(JobName), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@JobType", Core_String.gFixSQLString(Jobtype), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@JobDescription", Core_String.gFixSQLString(JobDescription), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@ActiveYN", Core_String.gFixSQLString(Active_YN.ToString()), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@LoginId", Core_String.gFixSQLString(UpdatedBy), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@Interval", Core_String.gFixSQLString(Interval), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@dependancy", Core_String.gFixSQLString(dependancy), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@Priority", Core_String.gFixSQLString(Priority.ToString()), System.Data.DbType.Int16));
                oParams.Add(oDBAccess.GetINParameter("@ID", Core_String.gFixSQLString(ID.ToString()), System.Data.DbType.Int64));


                // The parameters are bound by name in this statement, so the order in which they
                // were added does not matter here.
                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..System_Monitor_Master set Priority=@Priority ,JobCode=@JobCode ,JobName =@JobName ,JobDescription=@JobDescription");
                strSQL.AppendLine(" ,JobType=@JobType ,Active_YN=@ActiveYN ,UpdatedAt=getdate(),UpdatedBy=@LoginId ,Interval=@Interval,Dependency=@dependancy where ID=@ID ");
                                    

                if (oDBAccess.ExecuteSQL(strSQL.ToString(), oParams.ToArray()))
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
                throw  ex;
            }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            }
        }



        /// <summary>
        /// The stored procedure fills a table named SystemStatus. The entity ID is passed as a
        /// string-typed parameter.
        /// </summary>
        internal DataTable DB_GetSystemStatusData(long EntityId)
        {

            oParams = new List<IDbDataParameter>();

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtPrioity = new DataTable("SystemStatus");
                oParams.Add(oDBAccess.GetINParameter("@EntityID", EntityId.ToString(), DbType.String));
                oDBAccess.FillDataTableFromStProc(ref dtPrioity, "usp_GetSystemMonitorData", oParams.ToArray());

                return dtPrioity;

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oParams = null;
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Counts the job's rows where ActivityEndAt is at or after ActivityStartAt, and returns
        /// true for any non-zero count. Under SQL comparison rules, a row with a NULL start or end
        /// is not counted.
        /// </summary>
        internal bool DB_GetSystemJobStatus(string JobCode,long EntityID)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new List<IDbDataParameter>();
                oParams.Add(oDBAccess.GetINParameter("@JobCode", Core_String.gFixSQLString(JobCode), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@EntityID", EntityID.ToString(), DbType.String));

                strSQL.AppendLine ("SELECT COUNT(*) FROM System_Monitor_Master ").AppendLine (DB_Com_Methods.WNLC());
                strSQL.AppendLine ("WHERE CONVERT(DATETIME,ActivityEndAt) >= CONVERT(DATETIME,ActivityStartAt) ");
                strSQL.AppendLine(" AND EntityId = @EntityID AND JobCode = @JobCode");
                
                // COUNT(*) always returns exactly one row, so reading Rows[0][0] is always within
                // range.
                if (oDBAccess.GetDataTable(strSQL.ToString(), oParams.ToArray()).Rows[0][0].ToString() =="0")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
          
        }

        /// <summary>
        /// Returns true when at least one master row has exactly this job code for the entity.
        /// </summary>
        internal bool DB_CheckIfJobCodeExist(string JobCode, long EntityID)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new List<IDbDataParameter>();
                oParams.Add(oDBAccess.GetINParameter("@JobCode", Core_String.gFixSQLString(JobCode), System.Data.DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@EntityID", EntityID.ToString(), DbType.String));

                strSQL.AppendLine("SELECT COUNT(*) FROM System_Monitor_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE EntityId = @EntityID AND JobCode = @JobCode");

                if (oDBAccess.GetDataTable(strSQL.ToString(), oParams.ToArray()).Rows[0][0].ToString() == "0")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
          
        }
    }
}
