/*
 * Database helpers for an RFQ (request for quote) service that check whether an RFQ's schedule
 * matches, push an RFQ into a restate queue, fetch details linking a new RFQ ID to an old one,
 * look up where a repriced RFQ came from, and ask whether SFTP should run for an RFQ and entity.
 * Each method gets its own accessor for the common database from the factory, binds named
 * parameters, and runs one scalar function or stored procedure. The methods share no state and can
 * be called in any order. Any failure is rethrown as a plain Exception whose message names the
 * method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using System.Text;
namespace PelroRio.Services.ELNRFQ
{
    internal partial class DB_ELNRFQ
    {
		string strnotlband = "";
		string strdeltaband = "";
		string strMatBand = "";
		string stryieldband = "";
		string strcustype = "";
		string strcusgrp = "";

        /// <summary>
        /// Runs the scalar function dbo.CheckScheduleMismatch_Wrapper through a SELECT, passing the
        /// RFQ ID as a bound parameter. Only an exact, case-sensitive "MATCH" gives true; an empty
        /// result or any other text gives false.
        /// </summary>
        internal bool DB_CheckScheduleMismatch(string RFQID)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();

                var IN_RFQID = "@RFQID";
                string strProcedure = "CheckScheduleMismatch_Wrapper";

                IDbDataParameter[] inParam = new IDbDataParameter[1];

                string resultMatch = "";

                IFINIQDBAccess varDBAccess;

                strSQL = new StringBuilder();
                // For example, this builds "select dbo.CheckScheduleMismatch_Wrapper(@RFQID)", and
                // the parameter bound below fills @RFQID.
                strSQL.AppendLine("select dbo." + strProcedure + "(" + IN_RFQID + ")");

                varDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                inParam[0] = varDBAccess.GetINParameter("@RFQID", RFQID, DbType.String);

                resultMatch = varDBAccess.ExecuteScalar(strSQL.ToString(), inParam, resultMatch).ToString();

                if (!string.IsNullOrEmpty(resultMatch))
                {
                    if (resultMatch.Equals("MATCH"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The message carries ex.ToString(), so the stack trace is part of the text, but
                // the original exception is not passed on as the inner exception.
                throw new Exception("Error in function 'DB_CheckScheduleMismatch' " + ex.ToString());
            }
            finally
            {
            }
        }
        /// <summary>
        /// Returns the accessor's success flag from the wrapper procedure directly, with no result
        /// set or output values read.
        /// </summary>
        public bool DB_RestateQueueMovement(string RfqID)
        {
            try
            {
                IFINIQDBAccess varDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlParams;
                sqlParams = new IDbDataParameter[1];
                sqlParams[0] = varDBAccess.GetINParameter("@RFQID", RfqID, DbType.String);
                // The name "database..procedure" leaves out the schema, so the procedure is found
                // through the connection's default schema in the common database.
                return varDBAccess.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_PUSH_NEXT_Wrapper_RestateMessage", sqlParams.ToArray());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_RestateQueueMovement : " + ex.Message, ex);
            }
            finally { }
        }
        /// <summary>
        /// Returns the procedure's first result set as a DataTable. The new ID and the old ID are
        /// bound as separate parameters, so passing them in the wrong order swaps their meaning.
        /// </summary>
        public DataTable DB_Get_New_RFQID_Details(string NewRFQID, string OldRFQID)
        {
            try
            {
                IFINIQDBAccess varDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlParams;
                sqlParams = new IDbDataParameter[2];
                sqlParams[0] = varDBAccess.GetINParameter("@NewRFQ_ID", NewRFQID, DbType.String);
                sqlParams[1] = varDBAccess.GetINParameter("@OldRFQ_ID", OldRFQID, DbType.String);
                return varDBAccess.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_GET_New_RFQID_Details", sqlParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_New_RFQID_Details : " + ex.Message, ex);
            }
            finally { }
        }

        internal string DB_Check_Repriced_RFQ(string RFQID)
        {
            IFINIQDBAccess varDBAccess;
            var IN_RFQ_ID = "@RFQID";
            var OUT_RfqSource = "@RFQSource";
            IDbDataParameter[] inParam;
            string Source = string.Empty;

            try
            {
                varDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                inParam = new IDbDataParameter[2];
                inParam[0] = varDBAccess.GetINParameter(IN_RFQ_ID, RFQID, DbType.String);
                inParam[1] = varDBAccess.GetOUTParameter(OUT_RfqSource, 200, DbType.String);


                // The procedure name has no database prefix, unlike the other calls, so it runs in
                // whatever database the accessor's connection uses.
                if (varDBAccess.ExecuteStoredProc("usp_Check_Repriced_RFQ", inParam.ToArray()))
                {
                    if (inParam[1] != null)
                    {
                        Source = inParam[1].Value.ToString();
                        return Source;
                    }
                    else { return ""; }

                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error in function 'DB_Check_Repriced_RFQ' for RFQ ID  :" + RFQID + " " + ex.Message, ex);
            }
            finally { varDBAccess = null; }
        }
        public bool DB_Perform_SFTP_YN(String RFQID, Int64 entityID)
        {
            try
            {
                IFINIQDBAccess varDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlParams;
                sqlParams = new IDbDataParameter[3];
                sqlParams[0] = varDBAccess.GetINParameter("@RFQ_ID", RFQID, DbType.String);
                // The entity ID goes to the procedure as text, for example 42 becomes "42".
                sqlParams[1] = varDBAccess.GetINParameter("@EntityID", entityID.ToString(), DbType.String);
                sqlParams[2] = varDBAccess.GetOUTParameter("@PerformSFTP", 20, DbType.Boolean);

                if (varDBAccess.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_Perform_SFTP_YN", sqlParams.ToArray()))
                {
                    if (sqlParams[2] != null)
                        return (bool)sqlParams[2].Value;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Perform_SFTP_YN : " + ex.Message, ex);
            }
            finally { }
        }
    }
}
