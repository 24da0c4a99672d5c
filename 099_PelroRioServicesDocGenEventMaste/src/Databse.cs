/*
 * Runs SQL against the Event_Master table in the common database: list every event, test whether a
 * name and code pair exists, insert, update by id and delete by id. Each method builds its
 * statement in a StringBuilder, takes a fresh accessor from the database factory, binds caller
 * values as parameters and rethrows any exception to EventMasterService. No state is kept between
 * calls, so the methods can be called in any order. Table names are prefixed as database-name
 * followed by two dots, which refers to the table under the database's default schema.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.DocGen.EventMaster
{
    internal class Databse
    {
        /// <summary>
        /// Returns every event sorted by name, with columns aliased to the DC_EvetnMasterDetails
        /// property names. The NOLOCK hint lets the read run without waiting on locks held by other
        /// writers.
        /// </summary>
        public DataTable DB_GetEventMasterDetails()
        {
            try
            {
                StringBuilder SQL = new StringBuilder();
                IFINIQDBAccess OAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT EM.Event_Id AS [EventId]");
                SQL.AppendLine(",EM.Event_Name AS [EventName]");
                SQL.AppendLine(",EM.Event_Code AS [EventCode]");
                SQL.AppendLine(",EM.Created_By AS [EventCreatedBy]");
                SQL.AppendLine(",EM.Created_At AS [EventCreatedAt]");  
                // Only the configured database name is concatenated into the SQL text; no caller
                // value is.
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH (NOLOCK) ");
                SQL.AppendLine(" ORDER BY EM.Event_Name ASC");
                return OAccess.GetDataTable(SQL.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Returns true only when one row matches both the code and the name. An event with the
        /// same code but a different name counts as not existing.
        /// </summary>
        public bool DB_IsCheckEventExist(string EventName,string EventCode)
        {
            try
            {
                StringBuilder oStrB = new StringBuilder();
                IFINIQDBAccess OAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] Parameters = new IDbDataParameter[3];
                oStrB.AppendLine("SELECT * FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..EVENT_MASTER ");
                oStrB.AppendLine(" WHERE ");
                oStrB.AppendLine(" Event_Code=@Event_Code");
                oStrB.AppendLine(" AND Event_Name=@Event_Name");              
                Parameters[0] = OAccess.GetINParameter("@Event_Code", EventCode, DbType.String);
                Parameters[1] = OAccess.GetINParameter("@Event_Name", EventName, DbType.String);
                DataTable OResult = new DataTable("EvetnDetails");
                OResult = OAccess.GetDataTable(oStrB.ToString(), Parameters);
                // Any matching row, one or many, gives true.
                if (OResult.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Returns the text "SUCCESS" or "FAILED", which InsertNewEvent passes back to the caller
        /// unchanged.
        /// </summary>
        public string DB_InsertNewEvent(string EventName, string EventCode, string UserID)
        {
            try
            {
                StringBuilder oStrB = new StringBuilder();
                IFINIQDBAccess OAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] Parameters = new IDbDataParameter[3];
                oStrB.AppendLine("INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..EVENT_MASTER (");
                oStrB.AppendLine("Event_Id");
                oStrB.AppendLine(",Event_Code");
                oStrB.AppendLine(",Event_Name");
                oStrB.AppendLine(",Created_By");
                oStrB.AppendLine(",Created_At");
                oStrB.AppendLine(")");
                oStrB.AppendLine("VALUES (");
                oStrB.AppendLine("(");
                // The new id is the current maximum plus one: existing ids 1, 2 and 7 give 8. An
                // empty table gives a NULL maximum, which ISNULL turns into 0, so the first id is
                // 1.
                oStrB.AppendLine("SELECT Isnull(Max(EM.Event_Id), 0) + 1");
                oStrB.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH (NOLOCK)");
                oStrB.AppendLine(")");
                oStrB.AppendLine(",@Event_Code");
                oStrB.AppendLine(",@Event_Name");
                oStrB.AppendLine(",@Created_By");
                // The creation time comes from the database server clock, not from the caller.
                oStrB.AppendLine(",Getdate()");
                oStrB.AppendLine(")");

                Parameters[0] = OAccess.GetINParameter("@Event_Code", EventCode, DbType.String);
                Parameters[1] = OAccess.GetINParameter("@Event_Name", EventName, DbType.String);
                Parameters[2] = OAccess.GetINParameter("@Created_By", UserID, DbType.String);
                if (OAccess.ExecuteSQL(oStrB.ToString(), Parameters))
                {
                    return "SUCCESS";
                }
                else
                {
                    return "FAILED";
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        
        /// <summary>
        /// EventId arrives as a string and is bound as DbType.String against Event_Id. The result
        /// is whatever ExecuteSQL reports for the statement.
        /// </summary>
        public bool DB_UpdateEvents(string EventId,string EventName,string EventCode)
        {
            try
            {
                StringBuilder oStrB = new StringBuilder();
                IFINIQDBAccess OAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] Parameters = new IDbDataParameter[3];
                oStrB.AppendLine("UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..EVENT_MASTER ");
                oStrB.AppendLine(" SET ");
                oStrB.AppendLine("  Event_Name=@EventName");
                oStrB.AppendLine(" ,Event_Code=@EventCode");
                oStrB.AppendLine(" WHERE ");
                oStrB.AppendLine(" Event_Id  =@EventId");
                Parameters[0] = OAccess.GetINParameter("@EventId", EventId, DbType.String);
                Parameters[1] = OAccess.GetINParameter("@EventName", EventName, DbType.String);
                Parameters[2] = OAccess.GetINParameter("@EventCode", EventCode, DbType.String);
                if (OAccess.ExecuteSQL(oStrB.ToString(), Parameters))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public bool DB_DeleteEvents(string EventId)
        {
            try
            {
                StringBuilder oStrB = new StringBuilder();
                IFINIQDBAccess OAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] Parameters = new IDbDataParameter[1];
                oStrB.AppendLine("DELETE FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..EVENT_MASTER ");
                oStrB.AppendLine(" WHERE ");
                // With a single parameter, this IN list behaves as Event_Id = @Event_Id.
                // DeleteEvents calls this method once for each id.
                oStrB.AppendLine(" Event_Id  in (@Event_Id)");
                Parameters[0] = OAccess.GetINParameter("@Event_Id", EventId, DbType.String);
                if (OAccess.ExecuteSQL(oStrB.ToString(), Parameters))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
