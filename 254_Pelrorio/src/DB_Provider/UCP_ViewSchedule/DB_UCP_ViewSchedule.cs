/*
 * Reads and writes a note's rule schedule in the common database. DB_GetSchedule joins
 * Rule_Schedule to Rule_Master for one note and returns the active rows, with an optional filter
 * picked by a tab name. DB_SaveViewSchedule sends an edited schedule table back through a stored
 * procedure. Two smaller reads return the accrual action-class lookup rows and the note's
 * ScheduleProgressYN flag. Each method gets a new accessor from the factory at the start of the
 * call, so no connection state carries over from one call to the next.
 */
using PelroRio.SVCLib.Core.DB;

using System;
using System.Data;
using System.Text;

namespace PelroRio.DB_Provider.UCP_ViewSchedule
{
    public class DB_UCP_ViewSchedule
    {
        #region Properties
        /// <summary>
        /// Holds the SQL text while DB_GetSchedule or DB_RuleScheduleInsertStatus builds it, and is
        /// set back to null in their finally blocks.
        /// </summary>
        StringBuilder StrSql;

        /// <summary>
        /// Replaced at the start of each call and set to null in finally blocks, so between calls
        /// it is null.
        /// </summary>
        private IFINIQDBAccess objDBAccessor;

        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns one row per active schedule entry of the note, sorted by schedule date.
        /// ScheduleTab adds one extra filter: "PACKAGESCHEDULE" keeps action class 'Package
        /// Schedule', "VIEWSCHEDULE" keeps user-facing events, and any other value, null included,
        /// adds no filter.
        /// </summary>
        public DataTable DB_GetSchedule(int iNoteMasterID, string ScheduleTab)
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StrSql = new StringBuilder();
                StrSql.AppendLine("SELECT RS_Schedule_Date AS [RS_Schedule_Date]");
                StrSql.AppendLine(",RS_Schedule_PreDate AS [RS_Schedule_PreDate]");
                StrSql.AppendLine(",RM.RM_Description,RS.RM_Message_Format as [RS_Message_Format]");
                // The dates appear a second time under Old_ aliases, crossed over:
                // Old_Schedule_Date holds the pre-date, and Old_Fixing_Date holds the schedule
                // date.
                StrSql.AppendLine(",RS_Schedule_PreDate AS [Old_Schedule_Date]");
                StrSql.AppendLine(",RS_Schedule_Date AS [Old_Fixing_Date]");
                StrSql.AppendLine(",'Y' as Verified_YN");
                StrSql.AppendLine(",RM.RM_RMDSRC_ID as Rule_Id");
                // Numbering follows RM_Id, not the final date order. If rule ids 3 and 5 have
                // dates in reverse order, the output lists Sr_No 2 before 1.
                StrSql.AppendLine(",ROW_NUMBER () over(order by RM.RM_Id) as Sr_No");
                StrSql.AppendLine(",RS.RS_Accrual_StartDate as RS_Accrual_StartDate");
                StrSql.AppendLine(",RS.RS_Accrual_EndDate as RS_Accrual_EndDate");
                StrSql.AppendLine(",RM.RM_Frequency");                
                StrSql.AppendLine(",RM.RM_Action_Class");
                StrSql.AppendLine(",RM.User_Facing_event as RM_User_Facing_Event");
                StrSql.AppendLine(",RS.RS_ID ");
                // A null RM_Misc2 comes back as the string '1.0'.
                StrSql.AppendLine(",ISNULL(RM.RM_Misc2,'1.0') as RM_Misc2");
                StrSql.AppendLine(",'N' as 'Allow_Update' ");
                StrSql.AppendLine(",RS.RS_RM_Id ");
                StrSql.AppendLine(",RS.RS_Status,RM.RM_Seq_No,RM.RM_RMDSRC_ID,RS.RS_Active_YN");
                StrSql.AppendLine(",RS.AccrualDays");
                // The tables use the old comma join; the WHERE line below supplies the join
                // condition. NOLOCK reads without shared locks, so uncommitted rows can appear.
                StrSql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS WITH (NOLOCK),");
                StrSql.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM WITH (NOLOCK) ");
                StrSql.AppendLine("WHERE RM.RM_Id = RS.RS_RM_Id");
                StrSql.AppendLine("AND RM_Note_Master_ID='" + iNoteMasterID.ToString() + "'");
                switch (ScheduleTab)
                {
                    case "PACKAGESCHEDULE":
                        StrSql.AppendLine("AND RM_Action_Class='Package Schedule'");
                        break;
                    case "VIEWSCHEDULE":
                        StrSql.AppendLine("AND RM.User_Facing_event='Y'");
                        break;
                }
                StrSql.AppendLine("AND RS.RS_Active_YN='Y'");
                StrSql.AppendLine("ORDER BY RS_Schedule_Date");

                // On success or failure, the finally block clears both fields after the table is
                // returned or the exception is rethrown.
                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                objDBAccessor = null;
                StrSql = null;
            }
        }
        /// <summary>
        /// Sends the whole schedule DataTable as one SqlParameter, which SqlClient passes as a
        /// table-valued parameter, together with the note id, the user and the fixed mode "UPDATE".
        /// The method returns the accessor's boolean result.
        /// </summary>
        internal bool DB_SaveViewSchedule(DataTable dtRuleSchedule, int iTemplateID, int iNoteMasterId, string sUserId)
        {
            IDbDataParameter[] sqlparams = new IDbDataParameter[10];
            try
            {
                // Both branches end the same way, with a new accessor from the factory.
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                else
                {
                    objDBAccessor = null;
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sqlparams[0] = new System.Data.SqlClient.SqlParameter("@NoteMasterID", iNoteMasterId);
                sqlparams[1] = new System.Data.SqlClient.SqlParameter("@UDT_RuleScehdule", dtRuleSchedule);
                sqlparams[2] = new System.Data.SqlClient.SqlParameter("@CreatedBy", sUserId);
                sqlparams[3] = new System.Data.SqlClient.SqlParameter("@InsertUpdateMode", "UPDATE");
                return objDBAccessor.ExecuteStoredProc("UCP_InsertRuleSchedule", sqlparams);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                sqlparams = null;
                objDBAccessor = null;
            }
        }
        /// <summary>
        /// The local StrSql and objDBAccessor hide the fields, so this read leaves shared state
        /// alone. It returns the Data_Value and Misc1 pairs stored under Data_Type
        /// 'Accrual_Action_Class'.
        /// </summary>
        internal DataTable GET_CommonDataActionClass()
        {
            try
            {
                DataTable dt = new DataTable();
                StringBuilder StrSql = new StringBuilder();
                IFINIQDBAccess objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql.AppendLine(" select Data_Value,Misc1 from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK)");
                StrSql.AppendLine(" where Data_Type = 'Accrual_Action_Class' ");
                dt = objDBAccessor.GetDataTable(StrSql.ToString());
                return dt;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Returns the note's ScheduleProgressYN as a string. A DBNull value becomes an empty
        /// string; if the accessor returns null for a missing note, ToString throws.
        /// </summary>
        public string DB_RuleScheduleInsertStatus(int iNoteMasterID)
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StrSql = new StringBuilder();
                StrSql.AppendLine("select ScheduleProgressYN  ");
                StrSql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master with(nolock)");
                StrSql.AppendLine("WHERE Note_Master_Id='" + iNoteMasterID.ToString() + "'");

                return objDBAccessor.ExecuteScalar(StrSql.ToString(), "").ToString();
            }
            catch (Exception)
            {
                // The bare throw rethrows the exception unchanged, keeping its stack trace.
                throw;
            }
            finally
            {
                objDBAccessor = null;
                StrSql = null;
            }
        }

        #endregion Methods
    }
}
