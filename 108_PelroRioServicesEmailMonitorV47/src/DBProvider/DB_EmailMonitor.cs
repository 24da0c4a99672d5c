/*
 * Builds and runs SQL against the common database for the email monitor: two read-only lookups of
 * events and templates, a stored-procedure call that returns the monitor grid, and updates that
 * either requeue or deactivate rows of Email_Notification_Status. Each method asks
 * PELRORIO_DB_FACTORY for a fresh accessor on DBN.CommonDBName, so no accessor is kept between
 * calls and the methods can be called in any order. Errors are caught and rethrown to the caller,
 * leaving the service layer to wrap them.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.EmailMonitor.V47.DBProvider
{
    /// <summary>
    /// This class consits of methods required for Email monitor
    /// </summary>
    class DB_EmailMonitor
    {
        /// <summary>
        /// This method is to get the Event_Id, Event_Code and Event_Name
        /// </summary>
        internal DataTable DB_GetEvent()
        {
            StringBuilder sbFinal;

            try
            {
                sbFinal = new StringBuilder();
                IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbFinal.Append(" SELECT [Event_Id], [Event_Code], [Event_Name] ");
                // The filter returns only events whose code is Confirmation_email, and NOLOCK
                // reads without taking shared locks, so rows still being written by other
                // transactions may appear in the result.
                sbFinal.Append(" FROM Event_Master(NOLOCK) where Event_Code='Confirmation_email'  ORDER BY Event_Name ");

                return objFINIQDBAccess.GetDataTable(sbFinal.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sbFinal = null;
            }
        }

        /// <summary>
        /// This method is to get the Template.
        /// </summary>
        internal DataTable DB_GetTemplate()
        {
            StringBuilder sbFinal;

            try
            {
                sbFinal = new StringBuilder();
                IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbFinal.Append(" SELECT [Template_Id], [Template_Name] ");
                // There is no filter here, so every template row is returned, sorted by name.
                sbFinal.Append(" FROM Template_Master(NOLOCK) ORDER BY Template_Name");
                return objFINIQDBAccess.GetDataTable(sbFinal.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sbFinal = null;
            }
        }


        /// <summary>
        /// This method is to get the Email Monitor Data.
        /// </summary>
        /// <param name="xmlParam"></param>
        internal DataTable DB_GetEmailMonitorData(string xmlParam)
        {
            IFINIQDBAccess db;
            IDbDataParameter[] parameters;

            try
            {
                parameters = new IDbDataParameter[2];
                db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The filter criteria reach USP_GET_Email_Monitor as one string parameter, and
                // this method neither inspects nor validates them.
                parameters[0] = db.GetINParameter("@xmlParams", xmlParam, DbType.String);
                // Output parameter, with 500 passed as its size, through which the procedure
                // reports an error text.
                parameters[1] = db.GetOUTParameter("@O_errOut", 500, DbType.String);
                DataTable result = db.GetDataTableFromStProc("USP_GET_Email_Monitor", parameters);

                // A non-empty error text makes the method return null instead of the table, so
                // callers must treat null as a reported failure. A database NULL becomes an empty
                // string through DBNull.ToString and counts as success.
                if (!parameters[1].Value.ToString().Equals(""))
                {
                    return null;
                }

                return result;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                db = null;
                parameters = null;
            }
        }

        /// <summary>
        /// Applies one mode to every ENS_ID in the array in a single UPDATE. Resend sets the status
        /// back to DUE and clears ENS_Misc3 and the processed fields, while Deactivate sets
        /// ENS_Active_YN to 'N'. The result is whatever ExecuteSQL reports.
        /// </summary>
        internal bool ReSendData(PelroRio.Services.EmailMonitor.V47.DataContract.DC_UpdateID[] ID,PelroRio.Services.EmailMonitor.V47.DataContract.EmailMode mode)
        {
            StringBuilder sbdealnumquery;
            IFINIQDBAccess db;
            IDbDataParameter[] parameters;
            StringBuilder sbdealnum;
            int i = 0;
            try
            {
                sbdealnumquery = new StringBuilder();
                sbdealnum = new StringBuilder();

                db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (ID.Length > 0)
                {
                    // The loop stops one element short so the last ID is appended without a
                    // trailing comma. For IDs 5, 7 and 9 it writes " 5," and " 7," and leaves i at
                    // 2, and the next step appends 9, giving " 5, 7,9".
                    for (i = 0; i < ID.Length - 1; i++)
                    {
                        sbdealnum.Append(" " + ID[i].ENS_ID.ToString() + ",");

                    }
                }
                // With an empty array i stays 0, so this index throws IndexOutOfRangeException,
                // which the catch rethrows.
                sbdealnum.Append(ID[i].ENS_ID.ToString());

                parameters = new IDbDataParameter[1];

                sbdealnumquery.Append(" UPDATE Email_Notification_Status WITH(ROWLOCK) SET ");
                if(mode == PelroRio.Services.EmailMonitor.V47.DataContract.EmailMode.Resend)
                    sbdealnumquery.Append(" ENS_Email_Status = 'DUE',  ENS_Misc3 = null, ENS_Processed_At = null, ENS_Processed_by = null ");
                else if (mode == PelroRio.Services.EmailMonitor.V47.DataContract.EmailMode.Deactivate)
                    sbdealnumquery.Append(" ENS_Active_YN = 'N' ");

                // The ID list travels as the @ID parameter rather than being spliced into the SQL
                // text, and it is handed to the ToList function with a comma separator to produce
                // the set of keys.
                sbdealnumquery.Append(" WHERE ENS_ID IN ( SELECT * FROM ToList( @ID, ',')) ");

                parameters[0] = db.GetINParameter("@ID", sbdealnum.ToString(), DbType.String);

                return db.ExecuteSQL(sbdealnumquery.ToString(), parameters);

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                sbdealnumquery = null;
                sbdealnum = null;
                db = null;
                parameters = null;
            }



        }

        /// <summary>
        /// Method to Deactivate Email
        /// </summary>
        /// <param name="ID"></param>
        internal bool DB_DeactivateEmail(PelroRio.Services.EmailMonitor.V47.DataContract.DC_UpdateID[] ID)
        {
            StringBuilder sbdealnumquery;
            IFINIQDBAccess db;
            IDbDataParameter[] parameters;
            StringBuilder sbdealnum;
            int i = 0;
            try
            {
                sbdealnumquery = new StringBuilder();
                sbdealnum = new StringBuilder();

                db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (ID.Length > 0)
                {
                    for (i = 0; i < ID.Length - 1; i++)
                    {
                        sbdealnum.Append(" " + ID[i].ENS_ID.ToString() + ",");

                    }
                }
                sbdealnum.Append(ID[i].ENS_ID.ToString());

                parameters = new IDbDataParameter[1];

                // Builds the ID list the same way as ReSendData, but this update only sets
                // ENS_Active_YN to 'N', the same change ReSendData makes in Deactivate mode.
                sbdealnumquery.Append(" UPDATE Email_Notification_Status WITH(ROWLOCK) SET ENS_Active_YN = 'N' ");
                sbdealnumquery.Append(" WHERE ENS_ID IN ( SELECT * FROM ToList( @ID, ',')) ");

                parameters[0] = db.GetINParameter("@ID", sbdealnum.ToString(), DbType.String);

                return db.ExecuteSQL(sbdealnumquery.ToString(), parameters);


            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                sbdealnumquery = null;
                sbdealnum = null;
                db = null;
                parameters = null;
            }

        }
    }


}
