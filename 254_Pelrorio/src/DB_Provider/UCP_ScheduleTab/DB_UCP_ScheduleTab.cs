/*
 * Reads rule and schedule data for a note master from the common database and returns it as
 * DataTables. DB_GetRuleMasterData lists the note's active rules for its current template, with a
 * count of each rule's active schedules. DB_GetScheduleData lists the active schedule dates of
 * those rules, and DB_GetRuleDetails returns the detail lines of one rule. Each method builds its
 * SQL in the shared StringBuilder, gets a new accessor from the factory and binds the caller's
 * value as a named parameter. It then clears both fields in finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.UCP_ScheduleTab
{
    public class DB_UCP_ScheduleTab
    {
        #region Variables

        StringBuilder StrSql = null;
        IFINIQDBAccess objDBAccessor = null;

        #endregion

        #region Methods

        /// <summary>
        /// This will retrieve the rule schedule data
        /// </summary>
        public DataTable DB_GetScheduleData(string I_strNoteMasterID,bool IsUserFacingYN)
        {
            // Returns one row for each active schedule of each rule of the note; when
            // IsUserFacingYN is true, only rules flagged as user-facing are included.
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql = new StringBuilder();

                // The value is converted to a date and formatted with style 106, and the spaces
                // are then replaced by hyphens, which gives text in the form dd-Mon-yyyy.
                StrSql.AppendLine("SELECT Replace(Convert(VARCHAR(11), CONVERT(DATE, RS_Schedule_Date, 106), 106), ' ', '-') "
                          + "RS_Schedule_Date ");

                StrSql.AppendLine(",Replace(Convert(VARCHAR(11), CONVERT(DATE, RS_Schedule_PreDate, 106), 106), ' ', '-')"
                          + "RS_Schedule_PreDate");
                StrSql.AppendLine(",RM.RM_Description , RS.RS_RM_Id");

                StrSql.AppendLine(",RM.RM_RMDSRC_ID ");
                StrSql.AppendLine(",RM.RM_Seq_No");
                // Sr_No numbers the rows in RM_Id order, which is separate from the final ORDER
                // BY, so the numbers need not run 1, 2, 3 down the returned rows.
                StrSql.AppendLine(",ROW_NUMBER () over(order by RM_Id) as Sr_No");

                StrSql.AppendLine(",RS.RS_Accrual_StartDate ");
                StrSql.AppendLine(",RS.RS_Accrual_EndDate ");
                StrSql.AppendLine(",RM.RM_Frequency");
                StrSql.AppendLine(",RM.RM_Action_Class");
                StrSql.AppendLine(",RM.User_Facing_event");

                StrSql.AppendLine(",RS.RS_ID ");
                StrSql.AppendLine(",RS.RS_Status ");
                StrSql.AppendLine(",RS.RS_Remarks ");
                StrSql.AppendLine(",RS.RS_Exclude_YN ");
                // Makes sure RM_Misc2 contains a decimal point: '5' becomes '5.0' and '2.5' is
                // kept as it is. A NULL value is checked as 0, so no point is found, and NULL +
                // '.0' stays NULL.
                StrSql.AppendLine(", case CHARINDEX('.',isnull(rm_misc2,0))  when 0 then RM_Misc2 + '.0' else RM_Misc2 end as RM_Misc2");
                // This is a comma join; the WHERE condition RM_Id = RS_RM_Id makes it behave as an
                // inner join, so schedules without a matching rule are left out.
                StrSql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS WITH (NOLOCK),"
                          + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM WITH (NOLOCK)");
                StrSql.AppendLine("where RM.RM_Id = RS.RS_RM_Id");
                StrSql.AppendLine("AND RM_Note_Master_ID=@NoteMasterId");
                StrSql.AppendLine("AND RS.rs_active_yn='Y'");//filter only active schedule
                
                if (IsUserFacingYN)
                {
                    StrSql.AppendLine("AND RM.User_Facing_event='Y'");
                }

               
                // The schedule date is converted to DATE for sorting, so rows within one rule
                // sequence are ordered by date rather than by text.
                StrSql.AppendLine("ORDER BY RM_Seq_No,CONVERT(DATE, RS.RS_Schedule_Date, 106)");

                // A null id is bound as an empty string rather than as DBNull.
                return objDBAccessor.GetDataTable(StrSql.ToString(),
                    new IDbDataParameter[] { new SqlParameter("@NoteMasterId", (object)I_strNoteMasterID ?? string.Empty) });


            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAccessor = null;
                StrSql = null;
            }

        }

        /// <summary>
        /// Returns every Rule_Details row whose rd_rm_id equals the given id; RD_Active_YN is
        /// returned but not filtered on, so inactive lines are included.
        /// </summary>
        public DataTable DB_GetRuleDetails(string rm_id)
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql = new StringBuilder();

                StrSql.AppendLine(" select RD_ID, RD_RM_ID, RD_Seq_No, RD_Condition_Text, RD_Result_Text, RD_Start_Date, RD_End_Date, RD_Active_YN, ");
                StrSql.AppendLine(" RD_Payment_Type, RD_Asset, RD_Formula ");
                StrSql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details WITH (NOLOCK)");
                StrSql.AppendLine("where rd_rm_id=@RuleMasterId");

                return objDBAccessor.GetDataTable(StrSql.ToString(),
                    new IDbDataParameter[] { new SqlParameter("@RuleMasterId", (object)rm_id ?? string.Empty) });


            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAccessor = null;
                StrSql = null;
            }

        }

        public DataTable DB_GetRuleMasterData(string I_NoteMaster_ID)
        {
            // The builder is created before the try block here; the finally block still clears it,
            // as in the other methods.
            StrSql = new StringBuilder();
            try
            {

                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                //to get status field data
                StrSql.AppendLine(" SELECT cast(0 as bit) as Click, RM_Id,UA_Field_Name, RM_Template_ID, RM_Seq_No, RM_Description, RM_Rule_Level, ");
                StrSql.AppendLine(" RM_Frequency, RM_Start_Date, RM_End_Date, RM_Pre_Days, RM_Action_Class , RM_Payment_YN, ");
                // RM_Active_YN and RM_ODD_AT_START map 'Y' to 'YES', and any other value, NULL
                // included, to 'NO'.
                StrSql.AppendLine(" CASE WHEN RM_Active_YN = 'Y' THEN 'YES' WHEN RM_Active_YN = 'N' THEN 'NO'  ELSE 'NO' ");
                StrSql.AppendLine(" END AS Active_YN , RM_Entity_ID  , CASE WHEN RM_ODD_AT_START = 'Y' THEN 'YES'");
                StrSql.AppendLine(" WHEN RM_ODD_AT_START = 'N' THEN 'NO'  ELSE 'NO' END AS ODD_AT_START, RM_Created_At, RM_Created_By,");
                StrSql.AppendLine(" RM_Updated_At, RM_Updated_By, Total_Schedules ,RM_Payment_Type,RM_Asset,RM_Formula,");
                StrSql.AppendLine(" RM_OTHERWISE_TEXT,RM_Misc1,GAM.GAM_ID,GAM.GAM_AMOUNT_CODE,RM_Pointer "); /* RM_Misc1 for Pay dates and Pointer */
                StrSql.AppendLine(" ,RM_RULE_BATCH");
                StrSql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM WITH(NOLOCK)");
                // This is a left join on RM_Misc1, so a rule with no matching amount code still
                // appears, with NULL GAM columns.
                StrSql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Amount_Master GAM WITH(NOLOCK) on GAM.GAM_AMOUNT_CODE = RM.RM_Misc1");
                // to calculate toatl schedules
                StrSql.AppendLine(" LEFT Outer Join (Select Count(*) Total_Schedules, Rs_RM_ID From " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule WITH(NOLOCK) ");
                // Counts the active schedules per rule; a rule with none gets a NULL
                // Total_Schedules rather than 0.
                StrSql.AppendLine(" WHERE RS_Active_YN = 'Y' Group by Rs_RM_ID) RS");
                StrSql.AppendLine(" ON RM.RM_ID = RS.RS_RM_ID ");
                //to get status field data
                StrSql.AppendLine(" LEFT Outer Join " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes WITH(NOLOCK) ON RM.RM_ID = UA_Link_ID AND RM.RM_Note_Master_ID = UA_Note_Master_Id AND Upper(UA_Action_Type) = 'RULE' ");
                
                // TO get rule details
                StrSql.AppendLine(" WHERE RM.RM_Template_ID = (select template_id from "+ PELRORIO_DBN.Instance().CommonDBName +"..note_master WITH(NOLOCK) where note_master_id =@NoteMasterId ) ");
                // The same @NoteMasterId is used twice: the rule must belong to the note and also
                // to the note's current template. If the subquery finds no note, the comparison
                // against NULL removes every row.
                StrSql.AppendLine(" AND RM.RM_Note_Master_ID =@NoteMasterId");
                StrSql.AppendLine("AND RM.RM_Active_YN='Y'");
                StrSql.AppendLine(" ORDER BY RM.RM_ID");
                return objDBAccessor.GetDataTable(StrSql.ToString(),
                    new IDbDataParameter[] { new SqlParameter("@NoteMasterId", (object)I_NoteMaster_ID ?? string.Empty) });
                
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBAccessor = null;
                StrSql = null;
            }


        }

        #endregion
    }
}
