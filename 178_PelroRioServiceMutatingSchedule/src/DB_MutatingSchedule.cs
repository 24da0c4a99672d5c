/*
 * Reads and updates mutation schedule data through three stored procedures in the common database,
 * for use by MutatingSchedule. Each method gets a fresh accessor from PELRORIO_DB_FACTORY and
 * stores it in the shared dbConn field. It then builds IN parameters typed as DbType.String and
 * calls a procedure whose name is PELRORIO_DBN.Instance().CommonDBName followed by "..". Any
 * failure is logged through the Logger given to the constructor and rethrown wrapped in
 * PelroRioServiceException; the methods need no particular call order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Service.MutatingSchedule
{
    class DB_MutatingSchedule
    {
         /// <summary>
         /// Reassigned at the start of every method, so it holds the accessor of the most recent
         /// call.
         /// </summary>
         private IFINIQDBAccess dbConn;
         private Logger oLogger;

         /// <summary>
         /// Every catch block logs through this logger, so it must be non-null for errors to be
         /// logged and wrapped as intended.
         /// </summary>
         internal DB_MutatingSchedule(Logger pLogger)
        {
            this.oLogger = pLogger;
        }

         public DataTable DB_FillFieldDdl(int noteMasterId)
        {
            DataTable dt = new DataTable();
            dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] parameters = null;
            parameters = new IDbDataParameter[1];
            try
            { 
                // Numbers travel as text, so a noteMasterId of 42 is sent as the string "42".
                parameters[0] = dbConn.GetINParameter("@Note_Master_Id", noteMasterId.ToString().Trim(), DbType.String);
                return dbConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Get_FieldName_for_MutatingSchedule", parameters);
            }
            catch (Exception exp)
            {
                // The inner exception is logged when there is one, otherwise the exception itself;
                // the outer exception is the one wrapped and rethrown.
                this.oLogger.LogErrorMessage("Error in function 'FillFieldDdl' in DB_MutatingSchedule.cs" + (exp.InnerException ?? exp).ToString());
                throw new PelroRioServiceException(exp);
            }
        }

         public DataTable DB_FillGridMutationSchedule(int noteMasterID,string fieldName)
         {
             DataTable dt = new DataTable();
             dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
             IDbDataParameter[] parameters = null;
             parameters = new IDbDataParameter[2];
             try
             {
                 parameters[0] = dbConn.GetINParameter("@NoteMasterID", noteMasterID.ToString().Trim(), DbType.String);
                 // fieldName must not be null: calling ToString on null throws
                 // NullReferenceException, which the catch block then logs and wraps.
                 parameters[1] = dbConn.GetINParameter("@UDFField", fieldName.ToString().Trim(), DbType.String);
                 return dbConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Get_MutationSchedule_Table", parameters);
             }
             catch (Exception exp)
             {
                 this.oLogger.LogErrorMessage("Error in function 'DB_FillGridMutationSchedule' " + (exp.InnerException ?? exp).ToString());
                 throw new PelroRioServiceException(exp);
             }
         }

         /// <summary>
         /// Returns the result of ExecuteStoredProc; database errors come back as
         /// PelroRioServiceException, not as false.
         /// </summary>
         public bool DB_UpdateMutatingScheduleTable(int UML_ID,double newValue, string updatedBy)
         {

             dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
             IDbDataParameter[] parameters = null;
             parameters = new IDbDataParameter[3];
             try
             {
                 parameters[0] = dbConn.GetINParameter("@UML_ID", UML_ID.ToString().Trim(), DbType.String);
                 // The double is sent as text formatted with the invariant culture, so 1.5
                 // arrives as "1.5" whatever the current culture is.
                 parameters[1] = dbConn.GetINParameter("@NewValue", newValue.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim(), DbType.String);
                 // A null updatedBy throws here and is logged and wrapped like any database error.
                 parameters[2] = dbConn.GetINParameter("@UpdatedBy", updatedBy.ToString().Trim(), DbType.String);
                 
                 {
                     if (dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_MutationSchedule_Table", parameters))
                         return true;
                     else
                         return false;
                 }

             }
             catch (Exception exp)
             {
                 this.oLogger.LogErrorMessage("Error in function 'DB_UpdateMutatingScheduleTable' " + (exp.InnerException ?? exp).ToString());
                 throw new PelroRioServiceException(exp);
             }
         }
    }
}
