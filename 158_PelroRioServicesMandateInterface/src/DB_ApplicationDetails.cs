/*
 * Runs two stored procedures on the common database, one reading template mapping rows and one
 * saving a whole table of rows, each inside its own transaction. Both methods follow the same
 * sequence: fetch a new accessor into the I_dbConn field, begin a transaction, run the procedure,
 * then commit and close the connection. On any exception they roll back, close and rethrow. The
 * finally block then clears the field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.MandateInterface
{
	public class DB_ApplicationDetails
	{
		/// <summary>
		/// Assigned at the start of each method and set to null in finally, so it refers to an
		/// accessor only while a call is running.
		/// </summary>
		private IFINIQDBAccess I_dbConn;

		/// <summary>
		/// Holds the result of the last lookup; the caller receives this same table object.
		/// </summary>
		private DataTable dtData;

		internal DataTable DB_GetMandateInterfaceTemplateMapping(string TemplateCode, string EventCode, string ProductCode, long EntityID)
		{
			I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			dtData = new DataTable("dt");
			IDbDataParameter[] array = new IDbDataParameter[4];
			try
			{
				// The read also runs inside a transaction, so commit or rollback is what closes
				// the connection.
				I_dbConn.BeginTransaction(OnErrorAction.RollBack);
				array[0] = I_dbConn.GetINParameter("@TemplateCode", TemplateCode, DbType.String);
				array[1] = I_dbConn.GetINParameter("@EventCode", EventCode, DbType.String);
				array[2] = I_dbConn.GetINParameter("@ProductCode", ProductCode, DbType.String);
				array[3] = I_dbConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.Int64);
				dtData = I_dbConn.GetDataTableFromStProc("USP_MandateInterfaceTemplateMapping", array);
				I_dbConn.CommitTransaction(OnErrorAction.RollBack, CloseConnection: true);
				return dtData;
			}
			catch (Exception ex)
			{
				I_dbConn.RollBackTransaction(CloseConnection: true);
				// Only the message is kept, so callers get a plain Exception with no inner
				// exception.
				throw new Exception(ex.Message);
			}
			finally
			{
				I_dbConn = null;
			}
		}

		internal bool DB_SaveMandateInterface(DataTable dt)
		{
			I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			IDbDataParameter[] array = new IDbDataParameter[1];
			try
			{
				I_dbConn.BeginTransaction(OnErrorAction.RollBack);
				// The whole DataTable goes in as one SqlParameter, so its columns must match what
				// the procedure expects for @udt.
				array[0] = new SqlParameter("@udt", dt);
				IFINIQDBAccess iFINIQDBAccess = I_dbConn;
				string stpName = "USP_SaveMandateInterface";
				object[] dbParams = array;
				bool result = iFINIQDBAccess.ExecuteStoredProc(stpName, dbParams);
				I_dbConn.CommitTransaction(OnErrorAction.RollBack, CloseConnection: true);
				return result;
			}
			catch (Exception ex)
			{
				I_dbConn.RollBackTransaction(CloseConnection: true);
				throw new Exception(ex.Message);
			}
			finally
			{
				I_dbConn = null;
			}
		}
	}
}
