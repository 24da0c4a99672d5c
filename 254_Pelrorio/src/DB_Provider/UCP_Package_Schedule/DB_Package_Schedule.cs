/*
 * Maintains a note's package schedule across Rule_Master, Rule_Schedule and UCP_PackageSchedule in
 * the common database. It reads the active user-facing schedule rows of a note and sends edited
 * settlement dates to a stored procedure as XML built by Generate_XML_For_Rule_Schedules. It also
 * adds or removes schedule dates by switching RS_Active_YN, reads the extended package schedule,
 * and inserts package schedules through table-valued parameters. Each method gets its own accessor
 * from the factory and starts a new builder in the shared SQLData field. Lookups that take free
 * text bind parameters, and the other queries quote values through SqlText.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.Text;

namespace PelroRio.DB_Provider.UCP_Package_Schedule
{
    class DB_Package_Schedule
    {
        private StringBuilder SQLData;

        /// <summary>
        /// Doubles single quotes so each value stays one SQL literal; a null value becomes an empty
        /// string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// To get the packaged rule schedule.
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetPackagedRuleSchedule(string strNOteMasterId, string PackegedScheduleCSVName)
        {
            try
            {
                SQLData = new StringBuilder();
                IFINIQDBAccess oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT RS_Schedule_Date AS [Event_Schedule_Date]");
                SQLData.AppendLine(",RS_Schedule_PreDate AS [Event_SchedulePre_Date]");
                SQLData.AppendLine(",RM.RM_Description");
                SQLData.AppendLine(",RM.RM_RMDSRC_ID as Rule_Id");
                // Sr_No numbers the rows from 1 in RM_Id order, which can differ from the final
                // order by schedule date.
                SQLData.AppendLine(",ROW_NUMBER () over(order by RM_Id) as Sr_No");
                SQLData.AppendLine(",RS.RS_Accrual_StartDate as Accrual_Start_Date");
                SQLData.AppendLine(",RS.RS_Accrual_EndDate as Accrual_End_Date");
                SQLData.AppendLine(",RM.RM_Frequency");
                SQLData.AppendLine(",RM.RM_Action_Class");
                SQLData.AppendLine(",RM.User_Facing_event as RM_User_Facing_Event");
                SQLData.AppendLine(",RS.RS_ID ");
                SQLData.AppendLine(",RM.RM_Message_Format");
                // The null default of '1.0' only affects the output, because the filter on
                // left(rm_misc2,1) below already drops rows where RM_Misc2 is null.
                SQLData.AppendLine(",ISNULL(RM.RM_Misc2,'1.0') as RM_Misc2");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS WITH (NOLOCK),"+ PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM WITH (NOLOCK)");
                SQLData.AppendLine("where RM.RM_Id = RS.RS_RM_Id");
                SQLData.AppendLine("AND RM_Note_Master_ID='" + SqlText(strNOteMasterId) + "'");
                // The whole argument is placed in one quoted literal, so the IN list holds a
                // single value. A text such as A,B is compared as one string, not as two items.
                SQLData.AppendLine(" and RM_Frequency_Source in('" + SqlText(PackegedScheduleCSVName) + "') and left(rm_misc2,1)=1");
                // Only rows that are user-facing and active are returned, ordered by schedule
                // date.
                SQLData.AppendLine("AND RM.User_Facing_event='Y'");
                SQLData.AppendLine("AND RS.RS_Active_YN = 'Y' ");
                SQLData.AppendLine("ORDER BY RS_Schedule_Date");
                DataTable dtReturn = oConn.GetDataTable(SQLData.ToString());
                return dtReturn;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }


        /// <summary>
        /// To Update Settlement Date and new dates base on modified xml
        /// </summary>
        /// <param name="dtPackageSchedule"></param>
        /// <param name="sNoteMasterID"></param>
        /// <param name="PackegedScheduleCSVName"></param>
        /// <returns></returns>
        public bool DB_UpdateSettlementDatePackagedSchedule(DataTable dtPackageSchedule, string sNoteMasterID, string PackegedScheduleCSVName)
        {
            IDbDataParameter[] myParms = new IDbDataParameter[7];
            SQLData = new StringBuilder();
            IFINIQDBAccess oConn = null;
            bool IsExecuted = false;
            string xmlEvents = null;
            string rulesId = "";
            DataTable ruleId = new DataTable();
            IFINIQDBAccess oConnWork = null;
            oConnWork = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The XML is built before anything is read. If it is null, the procedure is not
                // called and the method returns false.
                xmlEvents = Generate_XML_For_Rule_Schedules(dtPackageSchedule, sNoteMasterID);
                SQLData.Append("SELECT RM_ID,RM_Template_ID,RM_Seq_No");
                SQLData.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM With(NOLOCK) ");
                SQLData.Append(" WHERE ");
                SQLData.AppendLine("  RM_Note_Master_ID = '" + SqlText(sNoteMasterID) + "'");
                // Only rules of the Package Schedule action class are passed to the procedure.
                SQLData.AppendLine(" AND RM_Action_Class ='Package Schedule'");
                ruleId = oConnWork.GetDataTable(SQLData.ToString());
                if (ruleId.Rows.Count > 0)
                {
                    for (int i = 0; i <= ruleId.Rows.Count - 1; i++)
                    {
                        rulesId = rulesId + ruleId.Rows[i]["RM_ID"].ToString() + ",";
                    }
                    // Drops the trailing comma. For example, IDs 12 and 15 give "12,15".
                    rulesId = rulesId.Remove(rulesId.Length - 1, 1);
                    // With an empty schedule table, the procedure is not called, IsExecuted stays
                    // false, and the method returns false.
                    if (dtPackageSchedule.Rows.Count > 0)
                    {
                        if (xmlEvents == null)
                            return false;
                        myParms[0] = oConnWork.GetINParameter("@NoteMasterID", sNoteMasterID, DbType.String);
                        myParms[1] = oConnWork.GetINParameter("@RuleId", rulesId, DbType.String);
                        myParms[2] = oConnWork.GetINParameter("@xmlRuleSchedules", xmlEvents, DbType.String);
                        // Only the first three slots of the seven-element array are filled before
                        // the call.
                        if (oConnWork.ExecuteStoredProc("UCP_UpdateSettlementDatePackagedSchedule", myParms))
                        {
                            IsExecuted = true;
                        }
                        else
                        {
                            IsExecuted = false;
                        }
                    }

                    if (IsExecuted)
                        return true;
                    else
                        return false;
                }
                else
                {
                    // A note with no Package Schedule rules counts as success, and nothing is
                    // called.
                    return true;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// to generate xml data for modified rule schedules table
        /// </summary>
        /// <param name="dtPackageSchedule"></param>
        /// <param name="sNoteMasterID"></param>
        /// <returns></returns>
        public string Generate_XML_For_Rule_Schedules(DataTable dtPackageSchedule, string sNoteMasterID)
        {
            int i = 0;
            string sPath = string.Empty;
            try
            {
                sPath = "<ROOT>";
                if (dtPackageSchedule != null)
                {
                    for (i = 0; i <= dtPackageSchedule.Rows.Count - 1; i++)
                    {
                        sPath = sPath + "<PS";
                        // Rule ID and description are XML-escaped before being placed in the
                        // attributes.
                        sPath = sPath + " RuleID=\"" + SecurityElement.Escape(dtPackageSchedule.Rows[i]["Rule_ID"].ToString()) + "\"";
                        sPath = sPath + " RuleDescription=\"" + SecurityElement.Escape(dtPackageSchedule.Rows[i]["Rule_Description"].ToString()) + "\"";
                        // The three dates are formatted by Core_Date.PelroRioDate and are not
                        // escaped.
                        sPath = sPath + " PSD=\"" + Core_Date.PelroRioDate(dtPackageSchedule.Rows[i]["Period_Start_Date"].ToString()) + "\"";
                        sPath = sPath + " PED=\"" + Core_Date.PelroRioDate(dtPackageSchedule.Rows[i]["Period_End_Date"].ToString()) + "\"";
                        sPath = sPath + " SD=\"" + Core_Date.PelroRioDate(dtPackageSchedule.Rows[i]["Settlement_Date"].ToString()) + "\"/>";
                    }
                }
                else
                {
                    return null;
                }
                sPath = sPath + "</ROOT>";

                return sPath;
            }
            catch (Exception)
            {
                return null;
            }
        }





        /// <summary>
        /// Returns CT_UCP_CloneOutward from the active Package Schedule custom tab of the template.
        /// A null template ID is sent as an empty string.
        /// </summary>
        public string DB_GetIntersectionField(string strtemplateId)
        {
            try
            {

                SQLData = new StringBuilder();
                IFINIQDBAccess oConn = null;
                IDbDataParameter[] myParms = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("select CT_UCP_CloneOutward ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab WITH (NOLOCK)");
                SQLData.AppendLine("where ct_template_id = @TemplateId");
                SQLData.AppendLine(" and ct_ActiveYN = 'Y' and CT_TabName = 'Package Schedule'");
                myParms[0] = oConn.GetINParameter("@TemplateId", strtemplateId ?? "", DbType.String);


                return oConn.ExecuteStringScalar(SQLData.ToString(), myParms, "");
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Runs two updates in order. The first deactivates the note's schedule rows strictly
        /// between the start and end dates, because of the one-day shifts. For start day 1 and end
        /// day 10 of one month, days 2 to 9 are switched off. Then the row on the end date gets
        /// fixdate as its pre-date and is reactivated. The second update runs only when the first
        /// reports true; otherwise the method returns false.
        /// </summary>
        public bool DB_Addschedule(string notemaster, string PackegedScheduleCSVName, string stratdate, string enddate, string fixdate)
        {
            try
            {

                SQLData = new StringBuilder();
                IFINIQDBAccess oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule WITH(ROWLOCK) ");
                SQLData.AppendLine("SET RS_Active_YN = 'N' ");
                SQLData.AppendLine("where rs_rm_id in (select RM_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH(NOLOCK) where RM_Note_Master_ID ='" + SqlText(notemaster) + "' and RM_Frequency_Source in('" + SqlText(PackegedScheduleCSVName) + "') and left(rm_misc2,1)=1) ");
                // The dates arrive as text and SQL Server converts them. Both ends of the range
                // are excluded.
                SQLData.AppendLine("and RS_Schedule_Date between dateadd(dd,1,'" + SqlText(stratdate) + "') and dateadd(dd,-1,'" + SqlText(enddate) + "')");

                if (oConn.ExecuteSQL(SQLData.ToString()) == true)
                {
                    SQLData = new StringBuilder();
                    SQLData.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule WITH(ROWLOCK)");
                    SQLData.AppendLine("SET RS_Schedule_PreDate = '" + SqlText(fixdate) + "' , RS_Active_YN = 'Y' ");
                    SQLData.AppendLine("where rs_rm_id in (select RM_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH(NOLOCK) where RM_Note_Master_ID ='" + SqlText(notemaster) + "' and RM_Frequency_Source in('" + SqlText(PackegedScheduleCSVName) + "') and left(rm_misc2,1)=1) ");
                    SQLData.AppendLine("and RS_Schedule_Date = '" + SqlText(enddate) + "'");
                    return oConn.ExecuteSQL(SQLData.ToString());
                }
                return false;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }


        /// <summary>
        /// Deletes softly by setting the flag to N. The row stays, but DB_GetPackagedRuleSchedule
        /// drops it through its RS_Active_YN filter.
        /// </summary>
        public bool DB_Deleteschedule(string strRsId)
        {
            try
            {
                SQLData = new StringBuilder();
                IFINIQDBAccess oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule WITH(ROWLOCK)");
                SQLData.AppendLine("SET RS_Active_YN = 'N' ");
                SQLData.AppendLine("where RS_Id = '" + SqlText(strRsId) + "'");


                return oConn.ExecuteSQL(SQLData.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public DataTable DB_GetExtendedPackageScheduleData(int iNoteMasterID)
        {
            SQLData = new StringBuilder();
            try
            {
                IFINIQDBAccess oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Style 106 gives dd mon yyyy, and the Replace turns the spaces into hyphens,
                // giving dd-mon-yyyy. The alias keeps the column name UPS_Period_Start_Date, while
                // the other dates are returned as stored. Only active rows are read.
                SQLData.AppendLine("select UPS_ID,UPS_NoteMasterID,UPS_RM_ID,UPS_Period,Replace(Convert(VARCHAR(11), CONVERT(DATE, UPS_Period_Start_Date, 106), 106), ' ', '-')UPS_Period_Start_Date,UPS_Period_End_Date,UPS_Settlement_Date,UPS_No_business_Days from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_PackageSchedule with(NOLOCK) where UPS_NoteMasterID='" + iNoteMasterID.ToString() + "' and UPS_Active_YN = 'Y' ");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }


        }


        /// <summary>
        /// To Insert and update Package Schedule
        /// UserStories:86011,86014
        /// </summary>
        /// <param name="iNoteMasterId"></param>
        /// <param name="dtPackage"></param>
        /// <param name="sUserName"></param>
        /// <param name="dtSchedule"></param>
        /// <param name="InsertUpdateMode"></param>
        /// <param name="dtprodSchedule"></param>
        /// <param name="schedule_logic"></param>
        /// <returns></returns>
        public bool DB_InsertPackageSchedule(long iNoteMasterId, DataTable dtPackage, string sUserName, DataTable dtSchedule, string InsertUpdateMode,DataTable dtprodSchedule, string schedule_logic)
        {
            try
            {
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] spParams = new IDbDataParameter[7];
                spParams[0] = new SqlParameter("@NoteMasterID", iNoteMasterId.ToString());
                // A DataTable passed as a SqlParameter value is sent as a table-valued parameter,
                // so its columns must match the procedure's table type.
                spParams[1] = new SqlParameter("@UDT_PackageScehdule", dtPackage);
                spParams[2] = new SqlParameter("@CreatedBy", sUserName);
                spParams[3] = new SqlParameter("@UDT_SCHEDULE", dtSchedule);
                spParams[4] = new SqlParameter("@InsertUpdateMode", InsertUpdateMode);
                spParams[5] = new SqlParameter("@UDT_ProductScehdule", dtprodSchedule); //69946
                spParams[6] = new SqlParameter("@ScheduleLogic", schedule_logic); //69946
                // The procedure receives the mode as text and returns the accessor's success flag.
                if (oConn.ExecuteStoredProc("UCP_InsertPackageSchedule", spParams))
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
                throw ex;
            }
        }
        /// <summary>
        /// Returns RM_Frequency_Source for the active source row of the action class. A null action
        /// type is sent as an empty string.
        /// </summary>
        public string DB_GetFrequency_Source(string sActionType)
        {
            try
            {

                SQLData = new StringBuilder();
                IFINIQDBAccess oConn = null;
                IDbDataParameter[] myParms = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("select RM_Frequency_Source  ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_source WITH (NOLOCK)");
                SQLData.AppendLine("where RM_ACTION_CLASS  = @ActionType");
                SQLData.AppendLine(" and RM_Active_YN = 'Y'");
                myParms[0] = oConn.GetINParameter("@ActionType", sActionType ?? "", DbType.String);
                

                return oConn.ExecuteStringScalar(SQLData.ToString(), myParms, "");
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

    }
}
