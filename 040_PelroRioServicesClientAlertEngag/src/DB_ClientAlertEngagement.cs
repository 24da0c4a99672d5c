/*
 * Runs the stored procedures and the single delete statement behind the service's alert engagement
 * and reminder note operations against the common database. Each method gets an accessor from
 * PELRORIO_DB_FACTORY, builds string parameters in the order the procedure expects and executes.
 * It then clears the objDBAcc field in finally, so no accessor is held between calls. Reads return
 * the raw DataTable for the service to convert; writes return the accessor's boolean. Exceptions
 * are rethrown to the service layer, which logs them.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace PelroRio.Services.ClientAlertEngagement.V47
{
    public class DB_ClientAlertEngagement
    {
        #region "Variables"

        /// <summary>
        /// Used only by Delete_RM_ReminderNotesDetails, which creates a new builder for each
        /// delete.
        /// </summary>
        StringBuilder strSQL = null;
        /// <summary>
        /// Accessor for the common database, set per call and nulled in every method's finally
        /// block, so each method starts with it null.
        /// </summary>
        IFINIQDBAccess objDBAcc = null;
        private Logger oLogger = null;

        #endregion "Variables"


        public DB_ClientAlertEngagement(Logger PLogger)
        {
            oLogger = PLogger;
        }

        #region "Methods"

        /// <summary>
        /// Passes the four arguments as string IN parameters to
        /// USP_Get_ClientAlertEngagementDetails and returns the accessor's table. That table
        /// replaces the empty "dtData" table created above.
        /// </summary>
        internal DataTable Get_ClientAlertEngagementDetails(string RMID, string customerId, string Misc1, string Misc2)
        {

            IDbDataParameter[] arrParameter = null;
            DataTable dtbl = new DataTable("dtData");

            try
            {
                // objDBAcc is null on entry because every method clears it in finally, so a fresh
                // accessor is fetched here on each call.
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                arrParameter = new IDbDataParameter[4];
                arrParameter[0] = objDBAcc.GetINParameter("@RMID", RMID, DbType.String);
                arrParameter[1] = objDBAcc.GetINParameter("@customerId", customerId, DbType.String);
                arrParameter[2] = objDBAcc.GetINParameter("@Misc1", Misc1, DbType.String);
                arrParameter[3] = objDBAcc.GetINParameter("@Misc2", Misc2, DbType.String);
                dtbl = objDBAcc.GetDataTableFromStProc("USP_Get_ClientAlertEngagementDetails", arrParameter);
                int cnt = dtbl.Rows.Count;
                return dtbl;

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAcc = null;
            }
        }

        internal bool Insert_ClientAlertEngagementDetails(DC_ClientAlertEngagement arrClientAlertEngagement)
        {

            IDbDataParameter[] arrParameter = new IDbDataParameter[15];

            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

               
                System.Array.Resize(ref arrParameter, 15);
                arrParameter[0] = objDBAcc.GetINParameter("@CAE_Customer_ID", arrClientAlertEngagement.CAE_Customer_ID, DbType.String);
                arrParameter[1] = objDBAcc.GetINParameter("@CAE_RM_ID", arrClientAlertEngagement.CAE_RM_ID, DbType.String);
                arrParameter[2] = objDBAcc.GetINParameter("@CAE_Subject", arrClientAlertEngagement.CAE_Subject, DbType.String);
                arrParameter[3] = objDBAcc.GetINParameter("@CAE_Description", arrClientAlertEngagement.CAE_Description, DbType.String);
                arrParameter[4] = objDBAcc.GetINParameter("@CAE_Attachment", arrClientAlertEngagement.CAE_Attachment, DbType.String);
                arrParameter[5] = objDBAcc.GetINParameter("@CAE_Alert_Type", arrClientAlertEngagement.CAE_Alert_Type, DbType.String);
                arrParameter[6] = objDBAcc.GetINParameter("@CAE_Start_Datetime", arrClientAlertEngagement.CAE_Start_Datetime.ToString(), DbType.String);
                arrParameter[7] = objDBAcc.GetINParameter("@CAE_End_Datetime", arrClientAlertEngagement.CAE_End_Datetime.ToString(), DbType.String);
                arrParameter[8] = objDBAcc.GetINParameter("@CAE_Frequency", arrClientAlertEngagement.CAE_Frequency, DbType.String);
                arrParameter[9] = objDBAcc.GetINParameter("@CAE_Active_YN",arrClientAlertEngagement.CAE_Active_YN, DbType.String);
                arrParameter[10] = objDBAcc.GetINParameter("@CAE_Created_At", arrClientAlertEngagement.CAE_Created_At.ToString(), DbType.String);
                arrParameter[11] = objDBAcc.GetINParameter("@CAE_Created_By", arrClientAlertEngagement.CAE_Created_By, DbType.String);
                arrParameter[12] = objDBAcc.GetINParameter("@CAE_LastEmail_Sent_At", arrClientAlertEngagement.CAE_LastEmail_Sent_At?.ToString(), DbType.String);
                arrParameter[13] = objDBAcc.GetINParameter("@CAE_LastEmail_Sent_By", arrClientAlertEngagement.CAE_LastEmail_Sent_By, DbType.String);
                // The output value is not read after the call; success is judged only by
                // ExecuteStoredProc's boolean.
                arrParameter[14] = objDBAcc.GetOUTParameter("@O_errOut", (int)1, DbType.String);

                bool bIsSucess = objDBAcc.ExecuteStoredProc("USP_Insert_ClientAlertEngagementDetails", arrParameter);
                if (bIsSucess)
                {
                    return true;
                } else {
                    return false;
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Same shape as Get_ClientAlertEngagementDetails, calling USP_Get_RM_ReminderNotesDetails
        /// with login, RM id and the two extra strings.
        /// </summary>
        internal DataTable Get_RM_ReminderNotesDetails(string LoginID, string RMID, string Misc1, string Misc2)
        {

            IDbDataParameter[] arrParameter = null;
            DataTable dtbl = new DataTable("dtData");

            try
            {
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                arrParameter = new IDbDataParameter[4];
                arrParameter[0] = objDBAcc.GetINParameter("@LoginID", LoginID, DbType.String);
                arrParameter[1] = objDBAcc.GetINParameter("@RMID", RMID, DbType.String);
                arrParameter[2] = objDBAcc.GetINParameter("@Misc1", Misc1, DbType.String);
                arrParameter[3] = objDBAcc.GetINParameter("@Misc2", Misc2, DbType.String);
                dtbl = objDBAcc.GetDataTableFromStProc("USP_Get_RM_ReminderNotesDetails", arrParameter);
                int cnt = dtbl.Rows.Count;
                return dtbl;

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAcc = null;
            }
        }

        internal bool Insert_RM_ReminderNotesDetails(DC_RM_ReminderNotes arrRM_ReminderNotes)
        {

            IDbDataParameter[] arrParameter = new IDbDataParameter[12];

            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // The array starts with 12 slots and is grown to 14 here so that indices 12 and 13
                // exist; without this resize those two assignments throw IndexOutOfRangeException.
                // @O_errOut at index 11 comes before the last two IN parameters.
                System.Array.Resize(ref arrParameter, 14);
                arrParameter[0] = objDBAcc.GetINParameter("@RMR_ID", arrRM_ReminderNotes.RMR_ID?.ToString(), DbType.String);
                arrParameter[1] = objDBAcc.GetINParameter("@RMR_Login", arrRM_ReminderNotes.RMR_Login.ToString(), DbType.String);
                arrParameter[2] = objDBAcc.GetINParameter("@RMR_RM_ID", arrRM_ReminderNotes.RMR_RM_ID.ToString(), DbType.String);
                arrParameter[3] = objDBAcc.GetINParameter("@RMR_Title", arrRM_ReminderNotes.RMR_Title.ToString(), DbType.String);
                arrParameter[4] = objDBAcc.GetINParameter("@RMR_Description", arrRM_ReminderNotes.RMR_Description.ToString(), DbType.String);
                arrParameter[5] = objDBAcc.GetINParameter("@RMR_Active_YN", arrRM_ReminderNotes.RMR_Active_YN.ToString(), DbType.String);
                arrParameter[6] = objDBAcc.GetINParameter("@RMR_Created_At", arrRM_ReminderNotes.RMR_Created_At.ToString(), DbType.String);
                arrParameter[7] = objDBAcc.GetINParameter("@RMR_Created_By", arrRM_ReminderNotes.RMR_Created_By.ToString(), DbType.String);
                arrParameter[8] = objDBAcc.GetINParameter("@RMR_Modified_At", arrRM_ReminderNotes.RMR_Modified_At?.ToString(), DbType.String);
                arrParameter[9] = objDBAcc.GetINParameter("@RMR_Modified_By", arrRM_ReminderNotes.RMR_Modified_By?.ToString(), DbType.String);
                arrParameter[10] = objDBAcc.GetINParameter("@Mode", arrRM_ReminderNotes.RMR_Mode.ToString(), DbType.String);
                arrParameter[11] = objDBAcc.GetOUTParameter("@O_errOut", (int)1, DbType.String);
                arrParameter[12] = objDBAcc.GetINParameter("@RMR_IsNotes", arrRM_ReminderNotes.RMR_IsNotes.ToString(), DbType.String);
                arrParameter[13] = objDBAcc.GetINParameter("@RMR_TaskDone_YN", arrRM_ReminderNotes.RMR_TaskDone_YN.ToString(), DbType.String);

                bool bIsSucess = objDBAcc.ExecuteStoredProc("USP_Insert_ReminderNotesDetails", arrParameter);
                if (bIsSucess)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Deletes one reminder row with an inline DELETE statement instead of a procedure. The id
        /// must parse as a long, with leading or trailing spaces allowed; otherwise false is
        /// returned before any SQL runs. For "42" the text is DELETE FROM, the common database name
        /// with ..RM_ReminderNotes, the DB_Com_Methods.WRLC() suffix, then WHERE RMR_ID = 42.
        /// </summary>
        internal bool Delete_RM_ReminderNotesDetails(string RMR_ID)
        {

            try
            {
                // The accessor is fetched before the id check, so a non-numeric id still obtains
                // one; finally clears it either way.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                long lngRMR_ID;
                if (!long.TryParse(RMR_ID, out lngRMR_ID))
                {
                    return false;
                }

                strSQL = new StringBuilder();

                strSQL.AppendLine(" DELETE FROM ");
                //Table Name
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".." + "RM_ReminderNotes").Append(DB_Com_Methods.WRLC());
                strSQL.AppendLine(" WHERE ");

                // Only the parsed long is written into the statement, never the raw RMR_ID text.
                strSQL.AppendLine(" RMR_ID = " + lngRMR_ID);
                if(objDBAcc.ExecuteSQL(strSQL.ToString())) {
                    return true;
                } else {
                    return false;
                }                

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAcc = null;
            }
        }

        #endregion "Methods"
    }

}
