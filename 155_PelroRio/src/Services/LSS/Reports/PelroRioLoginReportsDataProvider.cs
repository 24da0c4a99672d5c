/*
 * Builds and runs the SQL behind the login reports: entity pickers, active, inactive and dormant
 * login lists, password-change and login audit trails, status and sign-on reports, plus server and
 * business date strings. Each method gets its own accessor for the common database from
 * PELRORIO_DB_FACTORY, assembles the query text in a StringBuilder, collects any parameters in an
 * IDbDataParameter array and returns what GetDataTable or GetDataTableFromStProc yields. Many
 * queries narrow rows the same way: first an entity condition taken from EntityID,
 * SelectedEntityID, the role or CommonModule.EntityFilterString, then, for GRPADM and GRPAUT
 * roles, a Group_Admin subquery on LoginGroupID. Date limits are usually passed through SQL Server
 * style 106 so that only the calendar day is compared. The class keeps no fields, so calls do not
 * depend on each other or on their order.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.Services.LSS.Reports;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.LSS.Reports
{
    // Used For Fetch Data From Database 
    public class PelroRioLoginReportsDataProvider
    {
        #region Get Entity Name

        /// <summary>
        /// Function to Get the Entity List using the given piece of Data....
        /// </summary><param name="UserID">UserID</param><param name="Role">Role</param><param name="EntityID">EntityID</param><param name="MappedCSVEntityList">MappedCSVEntityList</param><returns></returns>
        internal DataTable DB_GetMappedEntities(string UserID,
                                                 int EntityID,
                                                 string MappedCSVEntityList,
                                                 string Role)
        {

            // Returns the entities a caller may choose from, with a different query per role
            // (SysAdm, SupAdm or EntAdm). The role text is trimmed and upper-cased before each
            // comparison, so "sysadm " still takes the SysAdm branch.
            StringBuilder sb = null;
            IFINIQDBAccess db = null;
            // dt starts as an empty table rather than null. A role that matches none of the three
            // branches leaves sb empty, the query is skipped, and the caller still gets an empty
            // but named DataTable.
            DataTable dt = new DataTable();
            // One parameter slot; only the SupAdm branch fills it. The other branches hand over
            // the array with that slot still unset.
            IDbDataParameter[] ip = new IDbDataParameter[1];

            try
            {
                // This entity's setting decides how wide the SysAdm list is. It is trimmed and
                // upper-cased so that " sys_entity " compares equal to "SYS_ENTITY" in the check
                // below.
                string sSysEntityAccessType = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_LSSRPT_ACCESS_TYPE_SYSTEM_LEVEL", EntityID);
                sSysEntityAccessType = sSysEntityAccessType.Trim().ToUpper();

                db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();

                if (Role.Trim().ToUpper() == "SysAdm".ToUpper())
                {
                    // The FROM lists Entity_Member_Map and Entity_Master side by side but selects
                    // only Entity_Master columns, so one entity can come back once per map row;
                    // DISTINCT reduces that to one row per entity.
                    sb.Append("SELECT  DISTINCT EM.Entity_ID AS Entity_ID,EM.Entity_Name AS Entity_Name ");
                    sb.Append("FROM ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map EMM ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ").Append(DB_Com_Methods.WNLC()).Append(" ");
                    sb.Append("WHERE EMM.Member_Type = 'L' ");

                    // An empty setting or SYS_ENTITY gives the fixed list of system and admin
                    // entity codes. Any other value hands the choice to
                    // CommonModule.EntityFilterString.
                    if (sSysEntityAccessType == "" || sSysEntityAccessType == "SYS_ENTITY")
                    {
                        sb.Append("ANd EM.entity_code IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut') ");
                    }
                    else
                    {
                        // The returned text is placed inside IN ( ), so it has to be valid SQL
                        // there, such as a comma-separated list of ids or a subquery.
                        sb.Append(" And EM.Entity_ID IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedCSVEntityList) + ")");
                    }

                    sb.Append("AND EM.ActiveYN = 'Y' ");
                    sb.Append("ORDER BY EM.Entity_Name ");
                }
                else if (Role.Trim().ToUpper() == "SupAdm".ToUpper())
                {
                    sb.Append("SELECT Entity_ID AS Entity_ID,Entity_Name AS Entity_Name ");
                    sb.Append("FROM ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master ").Append(DB_Com_Methods.WNLC()).Append(" ");
                    // SupAdm sees only the entities mapped to it through Entity_Member_Map rows
                    // with Member_Type 'SELA'. The user id goes in as the @UserID parameter and is
                    // not spliced into the text.
                    sb.Append("WHERE entity_id IN (SELECT Entity_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map ").Append(DB_Com_Methods.WNLC()).Append(" WHERE Member_Type = 'SELA' AND Member_ID = @UserID) ");
                    sb.Append("ORDER BY Entity_Name");
                    ip[0] = db.GetINParameter("@UserID", UserID, DbType.String);
                }
                else if (Role.Trim().ToUpper() == "EntAdm".ToUpper())
                {
                    sb.Append("SELECT Entity_ID AS Entity_ID,Entity_Name AS Entity_Name ");
                    sb.Append("FROM ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master ").Append(DB_Com_Methods.WNLC()).Append(" ");
                    // EntAdm gets the same spliced entity filter as the non-system SysAdm case.
                    // The closing bracket runs straight into ORDER BY, which SQL Server accepts.
                    sb.Append("WHERE Entity_ID IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedCSVEntityList) + ")");
                    sb.Append("ORDER BY Entity_Name ASC ");
                }



                // sb is empty only when the role matched no branch. In that case the database is
                // not called and the empty dt from above is kept.
                if (sb.ToString() != "")
                {
                    dt = db.GetDataTable(sb.ToString(), ip);
                }
                // The table name is applied on both paths, so the empty table for an unmatched
                // role carries the same name as a filled one.
                dt.TableName = "PelroRio_Login_Reports_PelroRio_Mapped_Entities";

                return dt;
            }
            catch (Exception ex)
            {
                // Any failure is wrapped in PelroRioServiceException. Most other methods here
                // rethrow the original exception unchanged.
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                db = null;
                sb = null;
                ip = null;
            }
        }

        #endregion  

        internal DataTable Get_UserID_ReportData(string UserID,
                                                 string Role,
                                                 int EntityID,
                                                 string MappedEntityCSVList,
                                                 string LoginGroupID,
                                                 DateTime FromDate,
                                                 DateTime ToDate,
                                                 string CSVSelectedEntities = "")
        {
            IFINIQDBAccess Db;
            StringBuilder sb;
            DataTable dt;

            try
            {
                // Lists active logins (L.Active = 1) that have a loginDetails row whose Login_time
                // falls on a day between FromDate and ToDate, together with their contact and
                // domain columns.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                dt = null;

                //Query from Login table and User table
                sb.Append(" SELECT L.L_ID AS LoginID, ");
                sb.Append(" L.host AS LoginName, ");
                sb.Append(" L.U_ID AS LoginGroup, ");
                sb.Append(" U.[Group] AS LoginGroupDesc, ");
                sb.Append(" LM.Created_at AS CreatedAt, ");
                sb.Append(" LD.Login_time AS LastLoginDate, ");
                sb.Append("L.L_Status AS Status, ");
                sb.Append("L.U_Id AS UserId, ");
                sb.Append("L.External_ID AS ExternalId, ");
                sb.Append("L.Primary_Phone_Number AS PrimaryPhoneNo, ");
                sb.Append("L.Secondary_Phone_Number SecondaryPhoneNo, ");
                sb.Append("L.Primary_Email_Address PrimaryEmail, ");
                sb.Append("L.Secondary_Email_Address AS SecondaryEmail, ");
                sb.Append("L.L_Login_ADDomain As LoginADDomain ");
                sb.Append(" FROM ");
                // The four tables are comma-joined and the join conditions are added to the WHERE
                // later on. Leaving out any of the later L_ID, LM or LD equalities would turn that
                // table into a cross product.
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login L ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..users U ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..loginDetails LD ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_misc LM ").Append(DB_Com_Methods.WNLC()).Append(" ");
                sb.Append(" WHERE L.U_ID = U.U_ID ");
                // Converting Login_time to NVARCHAR(11) with style 106 keeps only the day, month
                // and year, and converting back gives midnight. For example, with FromDate and
                // ToDate on the same day D, a login at 14:30 on D becomes midnight of D and passes
                // the BETWEEN.
                sb.AppendLine(" And Convert(smallDateTime, Convert(NVARCHAR(11), LD.Login_time, 106))");
                // FromDate and ToDate are written into the text as literals, not parameters. Their
                // MMM month abbreviation comes from the current .NET culture, so the text SQL
                // Server receives depends on the thread culture.
                sb.AppendLine("between Convert(smallDateTime, Convert(NVARCHAR(11), '" + FromDate.ToString("dd-MMM-yyyy") + "' , 106)) AND");
                sb.AppendLine(" Convert(smallDateTime, Convert(NVARCHAR(11), '" + ToDate.ToString("dd-MMM-yyyy") + "' , 106))");

                sb.Append(" AND L.Login_entity_id = U.Users_entity_id");

                // A non-zero EntityID limits the report to that single entity. Zero hands the
                // choice to CommonModule.EntityFilterString, which also receives
                // CSVSelectedEntities.
                if (EntityID != 0)
                {
                    sb.AppendLine(" And L.Login_Entity_Id IN (" + Conversions.ToString(EntityID) + ")");
                }
                else
                {
                    sb.Append(" AND L.Login_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");
                }

                // group filter
                string sUserRole;
                // Role is upper-cased and trimmed here, so "grpadm " still counts as a group
                // administrator role.
                sUserRole = Role.ToUpper().Trim();
                if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                    sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                sb.Append(" AND L.L_ID = LD.Login_ID");

                sb.Append(" AND L.L_ID = LM.L_ID");

                // This ties each login to loginDetails both by login id and by U_ID matching
                // User_Name. A detail row has to satisfy both to be counted.
                sb.Append(" AND L.U_ID = LD.User_Name");
                sb.Append(" AND L.Active = 1");

                sb.Append(" AND L.L_ID  = LD.Login_Id ");

                // The most recent logins come first, and L_ID breaks ties between equal login
                // times.
                sb.Append(" ORDER BY LD.Login_time DESC,L.L_ID");

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    dt = Db.GetDataTable(sb.ToString());
                }

                // The null check matters only if GetDataTable returns null; the table name is set
                // only when a table came back.
                if (dt != null)
                {
                    dt.TableName = "PelroRio_Login_Reports_PelroRio_In_Active_InActive_User_ID_CLS";
                }

                return dt;
            }
            catch (Exception ex)
            {
                // throw; rethrows with the original stack trace. The catch variable is never used.
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
            }
        }

        internal DataTable Get_InActive_UserID_ReportData(string UserID,
                                                       string Role,
                                                       int EntityID,
                                                       string MappedEntityCSVList,
                                                       string LoginGroupID,
                                                       DateTime FromDate,
                                                       DateTime ToDate,
                                                       string CSVSelectedEntities = "")
        {

            IFINIQDBAccess Db;
            StringBuilder sb;
            DataTable dt;

            try
            {
                // Lists logins with L.Active = 0 in the entities chosen by EntityFilterString. The
                // query text contains no date condition. The tables are joined with explicit JOIN
                // syntax instead of the comma list used by the active report.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                dt = null;

                //Query from Login table and User table
                sb.Append(" SELECT L.L_ID AS LoginID, ");
                sb.Append(" L.host AS LoginName, ");
                sb.Append(" L.U_ID AS LoginGroup, ");
                sb.Append(" U.[Group] AS LoginGroupDesc, ");
                sb.Append(" LM.Created_at AS CreatedAt, ");
                sb.Append(" LD.Login_time AS LastLoginDate");
                sb.Append(",L.L_Status AS Status, ");
                sb.Append("L.U_Id AS UserId, ");
                sb.Append("L.External_ID AS ExternalId, ");
                sb.Append("L.Primary_Phone_Number AS PrimaryPhoneNo, ");
                sb.Append("L.Secondary_Phone_Number SecondaryPhoneNo, ");
                sb.Append("L.Primary_Email_Address PrimaryEmail, ");
                sb.Append("L.Secondary_Email_Address AS SecondaryEmail, ");
                sb.Append("L.L_Login_ADDomain As LoginADDomain ");
                sb.Append(" FROM ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login L ").Append(DB_Com_Methods.WNLC());
                sb.Append(" Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..users U ").Append(DB_Com_Methods.WNLC()).Append(" ON L.U_ID = U.U_ID ");
                sb.Append(" Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_misc LM ").Append(DB_Com_Methods.WNLC()).Append(" ON L.L_ID = LM.L_ID ");
                // loginDetails is left joined, but the WHERE below also requires L.L_ID =
                // LD.Login_ID. As a result, only logins that have a loginDetails row are returned.
                sb.Append(" left join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..loginDetails LD  ");
                sb.Append(DB_Com_Methods.WNLC()).Append(" ON L.L_ID = LD.Login_ID ");
               
                sb.Append(" WHERE L.U_ID = U.U_ID ");
                
                sb.Append(" AND L.Login_entity_id = U.Users_entity_id");
                // Unlike the active report, EntityID is not checked first here. The entity set
                // always comes from CommonModule.EntityFilterString.
                sb.Append(" AND L.Login_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");

                // group filter
                string sUserRole;

                sUserRole = Role.ToUpper().Trim();
                // Group administrators see only logins of users whose Group_Admin equals
                // LoginGroupID. That id is embedded as a literal built by
                // Core_String.QuotedString, not passed as a parameter.
                if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                    sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");




                sb.Append(" AND L.L_ID = LD.Login_ID");
                sb.Append(" AND L.L_ID = LM.L_ID");
                // Active = 0 is the only condition that separates this report from the active one.
                sb.Append(" AND L.Active = 0");

                // The most recent login appears first.
                sb.Append(" ORDER BY LD.Login_time DESC");

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    dt = Db.GetDataTable(sb.ToString());
                    // The table name is set only inside the if, so it is never applied to a null
                    // table. It is the same name that the active report uses.
                    dt.TableName = "PelroRio_Login_Reports_PelroRio_In_Active_InActive_User_ID_CLS";
                }


                return dt;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
            }
        }

        // method to get password changes data
        internal DataTable DB_GetPasswordAuditTrailData(string UserID,
                                                        string Role,
                                                        int EntityID,
                                                        string MappedEntityCSVList,
                                                        DateTime FromDate,
                                                        DateTime ToDate,
                                                        string CSVSelectedEntities = "")
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            DataTable dt = null;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[4];

            try
            {
                // Pairs the old ('O') and new ('N') images of each update row in Login_Log to list
                // password changes per login within the chosen days. The two pairing comments
                // below explain the Misc4 and actor conditions.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();

                sb.AppendLine(" SELECT");
                sb.AppendLine(" LLO.U_Id AS LoginGroup , ");
                sb.AppendLine(" LLO.L_Id AS LoginID,  ");
                sb.AppendLine(" LLN.AuditActionAT as AuditActionAt, ");

                sb.AppendLine(" LLN.AuditActionBy,");
                sb.AppendLine(" LLO.SequenceId AS AuditSequenceNo , ");
                sb.AppendLine(" LLO.AuditId as OldAuditID, ");
                sb.AppendLine(" LLN.AuditId as NewAuditID");

                sb.AppendLine(" FROM ");
                // Login_Log is joined to itself: LLO holds the before-image and LLN the
                // after-image of the same update.
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Log LLO ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Log LLN ").Append(DB_Com_Methods.WNLC()).Append(" ");
                sb.AppendLine(" WHERE ");
                sb.AppendLine(" LLO.IUDType = 'U' ");
                sb.AppendLine(" AND LLO.Old_New_Flag = 'O'");
                sb.AppendLine(" AND LLN.IUDType = 'U' ");
                sb.AppendLine(" AND LLN.Old_New_Flag = 'N'");
                // SequenceId, L_Id, U_Id and entity must all match for an old row and a new row to
                // be paired. Dropping any of these could pair images from different changes.
                sb.AppendLine(" AND LLO.SequenceId = LLN.SequenceId");
                sb.AppendLine(" AND LLO.L_Id = LLN.L_Id");
                sb.AppendLine(" AND LLO.U_Id = LLN.U_Id");
                sb.AppendLine(" AND LLO.Login_Entity_Id = LLN.Login_Entity_Id");
                // Only the old image's entity is filtered here. The equality just above forces the
                // new image into the same entity.
                sb.AppendLine(" AND LLO.Login_Entity_Id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ") ");
                //added to avoid extra record being popped up. One record came because of type conversion and two records generated at the time of creation of password change 
                sb.AppendLine(" AND LLO.Misc4 <> LLN.Misc4");
                //The below conditions considers only User's action on password instead of password reset by administrator. The user's action gets 
                //inserted into Login_Log table by authentication module , hence Login_Log table cannot be considered as source.
                sb.AppendLine(" AND LLN.AuditActionBy <> LLN.L_Id ");
                // Both images must have an actor different from the login itself. A pair where
                // either side was written by the login for its own record is dropped.
                sb.AppendLine(" AND LLO.AuditActionBy <> LLO.L_Id ");
                sb.AppendLine("  AND ");
                sb.AppendLine("  LLN.AuditActionAT ");
                // The bounds are converted through style 106 to midnight, but LLN.AuditActionAT
                // itself is compared with its time of day included.
                sb.AppendLine("  BETWEEN CONVERT(DATETIME, CONVERT(NVARCHAR(11), @FromDate , 106)) AND ");
                sb.AppendLine("  CONVERT(DATETIME, CONVERT(NVARCHAR(11), @ToDate , 106))");
                // Only slots 0 and 1 are filled; slots 2 and 3 stay unset.
                ip[0] = Db.GetINParameter("@FromDate", Core_Date.PelroRioDate(FromDate), DbType.String);
                // ToDate is moved forward one day before binding. If ToDate is a Friday, the bound
                // becomes Saturday midnight, so a change at 18:00 on Friday still falls inside the
                // BETWEEN even though AuditActionAT keeps its time.
                ip[1] = Db.GetINParameter("@ToDate", Core_Date.PelroRioDate(Microsoft.VisualBasic.DateAndTime.DateAdd(DateInterval.Day, 1, ToDate)), DbType.String);
                // Rows are grouped by login and then ordered by change time.
                sb.AppendLine("  ORDER BY  LLO.L_Id,AuditActionAT");

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    dt = Db.GetDataTable(sb.ToString(), ip);
                }
                return dt;

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }

        }

        // User-ID-Dormant Report
        internal DataTable DB_User_Dorminant_IDs_Report(string UserID,
                                                        string Role,
                                                        int EntityID,
                                                        string MappedEntityCSVList,
                                                        DateTime FromDate,
                                                        DateTime ToDate,
                                                        bool AllFlag,
                                                        string LoginGroupID)
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[6];

            string sUserRole;

            try
            {
                // AllFlag picks one of two reports. When it is false, the result is logins whose
                // last login lies outside FromDate..ToDate or that have never logged in. When it
                // is true, the result is logins that are new or awaiting authorisation.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();

                if (!AllFlag)
                {
                    // The inner select is wrapped as derived table T so that the outer WHERE can
                    // refer to its LastLoginDate alias.
                    sb.Append(" SELECT *");
                    sb.Append(" From ");
                    sb.Append(" (SELECT L.L_ID AS LoginID, ");
                    sb.Append(" L.host AS LoginName,");
                    sb.Append(" L.U_ID As [Group] , ");
                    sb.Append(" U.Role AS UserRole, ");
                    sb.Append(" LM.Created_at AS CreatedAt, ");
                    sb.Append(" LD.Login_time AS LastLoginDate, ");
                    // CurrLoginName and CurrPeriod repeat the caller's id and the formatted period
                    // on every row, for use as report header values.
                    sb.Append(" @UserID AS CurrLoginName, ");
                    sb.Append(" 'For the Period : ' + @FormatFromDate + ' To ' + @FormatToDate AS CurrPeriod ");
                    sb.Append(" FROM ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..users U ").Append(DB_Com_Methods.WNLC()).Append(" ,");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_misc LM ").Append(DB_Com_Methods.WNLC()).Append(" ,");
                    // login L sits last in the comma list because the explicit LEFT OUTER JOIN
                    // that follows attaches loginDetails directly to it.
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login L WITH(NOLOCK) ");
                    sb.Append(" Left Outer Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..loginDetails LD ");
                    sb.Append(DB_Com_Methods.WNLC());
                    // The left join keeps logins that have no loginDetails row; their
                    // LastLoginDate is NULL.
                    sb.Append(" ON L.L_ID = LD.Login_ID");
                    sb.Append(" Where L.U_ID = U.U_ID");
                    sb.Append(" AND L.Login_entity_id = U.Users_entity_id");
                    // In this branch the role is passed to EntityFilterString upper-cased, while
                    // the AllFlag branch passes it as given.
                    sb.Append(" AND L.Login_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role.ToUpper(), EntityID, MappedEntityCSVList) + ")");

                    // group filter
                    sUserRole = Role.ToUpper().Trim();
                    if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                        sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");


                    sb.Append(" AND L.L_ID = LM.L_ID");
                    // Logins with status 'D' are left out of the dormant list, in any letter case.
                    sb.Append(" AND UPPER(L.L_status) Not In ('D')");
                    sb.Append(" ) AS T");
                    // LastLoginDate loses its time through char style 106, so only the day is
                    // compared. For example, with a period of one week, a login last seen during
                    // that week is dropped, while one last seen before it, or never, stays.
                    sb.Append(" WHERE (Convert(smalldatetime, Convert(char, LastLoginDate, 106))");
                    sb.Append(" NOT BETWEEN Convert(smalldatetime, @FromDate) ");
                    sb.Append(" AND Convert(smalldatetime, @ToDate))");
                    sb.Append(" OR LastLoginDate IS NULL");
                    sb.Append(" ORDER BY LastLoginDate DESC");


                    // Five of the six slots are filled, and the names match the @ placeholders
                    // used in the text above.
                    ip[0] = Db.GetINParameter("@UserID", UserID, DbType.String);
                    ip[1] = Db.GetINParameter("@FormatFromDate", Strings.Format(FromDate, "dd MMM yyyy"), DbType.String);
                    ip[2] = Db.GetINParameter("@FormatToDate", Strings.Format(ToDate, "dd MMM yyyy"), DbType.String);
                    ip[3] = Db.GetINParameter("@FromDate", Core_Date.PelroRioDate(FromDate), DbType.String);
                    ip[4] = Db.GetINParameter("@ToDate", Core_Date.PelroRioDate(ToDate), DbType.String);

                }
                else
                {

                    //query from login table

                    sb.Append(" (SELECT L.L_ID AS LoginID, ");
                    sb.Append(" L.host AS LoginName,");
                    sb.Append(" L.U_ID As [Group] , ");
                    sb.Append(" U.Role AS UserRole, ");
                    sb.Append(" LM.Created_at AS CreatedAt, ");
                    sb.Append(" LD.Login_time AS LastLoginDate, ");
                    sb.Append(" @UserID AS CurrLoginName, ");
                    sb.Append(" '' AS CurrPeriod, ");
                    // Every row of this part is labelled 'New User'. The later parts put
                    // 'Unauthorized' in the same column, even though they give it a different
                    // alias.
                    sb.Append(" 'New User' AS UserStatus");
                    sb.Append(" FROM ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login L ").Append(DB_Com_Methods.WNLC()).Append("  INNER JOIN ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..users U ").Append(DB_Com_Methods.WNLC()).Append("  ON L.U_ID = U.U_ID INNER JOIN  ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_misc LM ").Append(DB_Com_Methods.WNLC()).Append("  ON L.L_ID = LM.L_ID LEFT OUTER JOIN  ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..loginDetails LD ").Append(DB_Com_Methods.WNLC()).Append("  ON LD.Login_ID = L.L_ID ");

                    sb.Append(" Where ");
                  
                    sb.Append("  L.Login_entity_id = U.Users_entity_id");
                    sb.Append(" AND L.Login_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList) + " )");

                    sUserRole = Role.ToUpper().Trim();
                    if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                        sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");


                    // Only existing logins with status N or E are included, in any letter case.
                    sb.Append(" AND UPPER(L.L_status) IN ('N','E') ");

                    // UNION, not UNION ALL, so a row that is identical across parts appears only
                    // once.
                    sb.Append(" Union");

                    // query from newLogin and newUser table

                    sb.Append(" SELECT L.L_ID, ");
                    sb.Append(" L.host, ");
                    sb.Append(" L.U_ID, ");
                    sb.Append(" U.Role, ");
                    sb.Append(" LM.Created_at,'' AS LastLoginDate,  @UserID AS CurrLoginName,  '' AS CurrPeriod, ");
                    sb.Append(" 'Unauthorized' [Status]");

                    sb.Append(" FROM ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..newlogin L  ").Append(DB_Com_Methods.WNLC()).Append(" INNER JOIN ");
                    // This part covers newlogin rows whose U_ID matches an NU_ID in newuser, for
                    // the same entity.
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..newuser U ").Append(DB_Com_Methods.WNLC()).Append("  on L.U_ID = U.NU_ID INNER JOIN ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_misc LM ").Append(DB_Com_Methods.WNLC()).Append(" ON  L.L_ID = LM.L_ID ");

                    sb.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..loginDetails LD WITH (NOLOCK) ON LD.Login_ID = L.L_ID  ");
                    sb.Append(" Where ");

                    sb.Append("  L.NL_entity_id = U.NU_entity_id ");
                    sb.Append(" AND L.NL_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList) + ")");

                    sUserRole = Role.ToUpper().Trim();
                    if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                        sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NewUser " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                    sb.Append(" Union");

                    sb.Append(" SELECT L.L_ID, ");
                    sb.Append(" L.host, ");
                    sb.Append(" L.U_ID, ");
                    sb.Append(" U.Role, ");
                    sb.Append(" LM.Created_at,'' AS LastLoginDate,  @UserID AS CurrLoginName,  '' AS CurrPeriod ,");
                    sb.Append(" 'Unauthorized' [Status]");
                    sb.Append(" FROM ");
                    // This part covers newlogin rows whose U_ID matches a group in the existing
                    // users table.
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..newlogin L  ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..users U  ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_misc LM ").Append(DB_Com_Methods.WNLC());
                    sb.Append(" Where L.U_ID = U.U_ID");
                    sb.Append(" AND L.NL_entity_id = U.Users_entity_id");
                    sb.Append(" AND L.NL_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList) + ")");

                    sUserRole = Role.ToUpper().Trim();
                    if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                        sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                    // This closing bracket matches the one that opens the first select.
                    sb.Append(" AND L.L_ID = LM.L_ID )");

                    sb.Append(" ORDER BY L.L_ID");
                    // Only @UserID is bound in this mode, because the three selects use no date
                    // parameters.
                    ip[0] = Db.GetINParameter("@UserID", UserID, DbType.String);

                }

                // The same call runs whichever text was built. Unlike most methods here, no table
                // name is set on the result.
                return Db.GetDataTable(sb.ToString(), ip);

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }
        }


        // User-ID-Audit Report
        internal DataTable DB_User_Audit_Report_ByLogin(string UserID,
                                                        string Role,
                                                        int EntityID,
                                                        string MappedEntityCSVList,
                                                        DateTime FromDate,
                                                        DateTime ToDate,
                                                        string LoginGroupID,
                                                        string CSVSelectedEntities)
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            DataTable dt = null;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[7];

            string sUserRole;

            try
            {

                // Builds a UNION of Login_Log and NewLogin_Log audit rows on days between FromDate
                // and ToDate, labelling each row with its action, creation time and authorisation
                // state. The result is ordered newest first.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The period text is built in C# and later embedded as a literal column value, so
                // every row carries the same "Selected Date : ..." label.
                string sCurrPeriod = "Selected Date : " + Strings.Format(FromDate, "dd MMM yyyy") + " - " + Strings.Format(ToDate, "dd MMM yyyy") + "" ?? "";
                sb = new StringBuilder();

                // query from  login table
                sb.Append(" SELECT * FROM ( ");
                sb.Append(" SELECT LL.AuditActionAt AS UpdateDateTime ");
                sb.Append(" ,LL.AuditActionBy AS UpdatedBy ");
                // IUDType I, U and D become INSERT, UPDATE and DELETE. Any other code gives NULL.
                sb.Append(" ,(SELECT CASE WHEN LL.IUDType = 'I' THEN 'INSERT' ");
                sb.Append(" WHEN LL.IUDType = 'U' THEN 'UPDATE' ");
                sb.Append(" WHEN LL.IUDType = 'D' THEN 'DELETE' ");
                sb.Append(" END) AS [ACTION] ");
                sb.Append(" ,LL.L_ID AS LoginID ,LL.Host AS LoginName ,LL.U_ID AS [Group] ");
                // CreatedAt is the time of the latest insert ('I') row for the same login at or
                // before this row. For example, if a login was inserted at T1, inserted again at
                // T3 and updated at T4, the update row shows T3. An insert row shows its own time.
                sb.Append(" ,(SELECT TOP 1 ( CASE LL.IUDType WHEN 'I' THEN LL.AuditActionAt ELSE R.AuditActionAt END ) ");
                sb.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Log R " + DB_Com_Methods.WNLC() + " ");
                sb.Append(" WHERE R.IUDType = 'I' ");
                sb.Append(" AND LL.AuditActionAt >= R.AuditActionAt ");
                sb.Append(" AND LL.L_ID = R.L_Id ");
                sb.Append(" ORDER BY 1 DESC ");
                sb.Append(" ) [CreatedAt] ");
                // The text combines the authorisation label with the raw status. For example,
                // Active 1 with L_Status 'E' gives 'Authorized:E'.
                sb.Append(" ,(CASE LL.Active WHEN 1 THEN 'Authorized' ELSE 'UnAuthorized' END) + ':' + LL.L_Status [AuthStatus] ");

                sb.Append("  ,'" + sCurrPeriod + "' AS CurrPeriod ");

                sb.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..login_log LL " + DB_Com_Methods.WNLC() + " ");
                sb.Append(" Where 1=1 ");

                // A non-zero EntityID limits both halves to that entity through one shared
                // @EntityID parameter in ip[0].
                if (EntityID != 0)
                {
                    sb.AppendLine(" And LL.Login_Entity_Id = @EntityID");
                    ip[0] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                }
                else
                {
                    // To handle the Logs of the MCON,SCON and CCON

                    sUserRole = Role.Trim().ToUpper();
                    // The role is trimmed and upper-cased. Only these three roles add an entity
                    // condition; any other role, such as GRPADM, relies on the group filter below.
                    switch (sUserRole)
                    {
                        case "SYSADM":
                            {
                                sb.AppendLine("  AND LL.Login_entity_id IN  (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");
                                break;
                            }
                        case "SUPADM":
                            {
                                // SUPADM is limited to entities mapped to the caller with
                                // Member_Type 'SELA'. The caller's id is bound as @LoginID in
                                // ip[1].
                                sb.AppendLine("  AND LL.Login_entity_id IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginID) ");
                                ip[1] = Db.GetINParameter("@LoginID", UserID, DbType.String);
                                break;
                            }
                        case "ENTADM":
                            {
                                sb.AppendLine(" AND LL.Login_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");
                                break;
                            }
                    }
                }
                sUserRole = Role.ToUpper().Trim();
                if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                    sb.Append(" AND LL.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                // Both the row time and the bounds are cut to the day, so a row at any time on
                // ToDate is included.
                sb.Append(" AND Convert(SMALLDATETIME, Convert(CHAR(11), LL.AuditActionAt, 106)) BETWEEN Convert(SMALLDATETIME, Convert(CHAR(11), @FromDate, 106)) ");
                sb.Append(" AND Convert(SMALLDATETIME, Convert(CHAR(11), @ToDate, 106)) ");
                // For inserts and updates the after-image ('N') is kept, and for deletes the
                // before-image ('O'). An update, which is logged with both an O and an N row,
                // therefore shows up once.
                sb.Append(" AND ( (LL.Old_New_Flag = 'N' AND LL.IUDType IN ('I','U')) OR (LL.Old_New_Flag = 'O' AND LL.IUDType = 'D') ) ");

                // UNION drops rows that are identical across the two halves.
                sb.Append(" UNION ");

                // Query from new Login Table , for unauthorised UserID's

                sb.Append(" SELECT LL.AuditActionAt AS UpdateDateTime,LL.AuditActionBy AS UpdatedBy ");
                sb.Append(" ,( SELECT CASE WHEN LL.IUDType = 'I' THEN 'INSERT' ");
                sb.Append(" WHEN LL.IUDType = 'U' THEN 'UPDATE' ");
                sb.Append(" WHEN LL.IUDType = 'D' THEN 'DELETE' ");
                sb.Append(" END ) AS [ACTION] ");
                sb.Append(" ,LL.L_ID AS LoginID ,LL.Host AS LoginName ,LL.U_ID AS [Group] ");
                sb.Append(" ,( SELECT TOP 1 ( CASE LL.IUDType WHEN 'I' THEN LL.AuditActionAt ELSE R.AuditActionAt END ) ");
                // The creation time of not-yet-authorised logins is looked up in NewLogin_Log
                // itself, in the same way as in the first half.
                sb.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NewLogin_Log R " + DB_Com_Methods.WNLC() + " ");
                sb.Append(" WHERE R.IUDType = 'I' AND LL.AuditActionAt >= R.AuditActionAt ");
                sb.Append(" AND LL.L_ID = R.L_Id  ORDER BY 1 DESC ");
                sb.Append(" ) [CreatedAt] ");
                // Rows from NewLogin_Log are always labelled 'UnAuthorized:B'.
                sb.Append(" ,'UnAuthorized:B' [AuthStatus] ");
                sb.Append(" ,'" + sCurrPeriod + "' AS CurrPeriod ");
                sb.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NewLogin_Log LL " + DB_Com_Methods.WNLC() + " ");
                sb.Append(" Where 1=1 ");

                if (EntityID != 0)
                {
                    // NewLogin_Log stores the entity in NL_entity_id, so this half filters on that
                    // column instead of Login_Entity_Id.
                    sb.AppendLine(" And LL.NL_entity_id = @EntityID");
                    ip[0] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                }
                else
                {
                    // To handle the Logs of the MCON,SCON and CCON
                    sUserRole = Role.Trim().ToUpper();
                    switch (sUserRole)
                    {
                        case "SYSADM":
                            {
                                sb.AppendLine("  AND LL.NL_entity_id IN  (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");
                                break;
                            }
                        case "SUPADM":
                            {
                                sb.AppendLine("  AND LL.NL_entity_id IN (SELECT Entity_Id FROM Entity_Member_Map " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginID) ");
                                ip[1] = Db.GetINParameter("@LoginID", UserID, DbType.String);
                                break;
                            }
                        case "ENTADM":
                            {
                                sb.AppendLine(" AND LL.NL_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");
                                break;
                            }
                    }
                }
                sUserRole = Role.ToUpper().Trim();
                if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                    sb.Append(" AND LL.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                sb.Append(" AND Convert(SMALLDATETIME, Convert(CHAR(11), LL.AuditActionAt, 106)) BETWEEN Convert(SMALLDATETIME, Convert(CHAR(11), @FromDate, 106)) ");
                sb.Append(" AND Convert(SMALLDATETIME, Convert(CHAR(11), @ToDate, 106)) ");
                sb.Append(" AND ((LL.Old_New_Flag = 'N' AND LL.IUDType IN ( 'I' ,'U' ) ) OR ( LL.Old_New_Flag = 'O' AND LL.IUDType = 'D' ) ) ");

                // Both halves are wrapped in derived table UAR so that one ORDER BY can sort the
                // combined rows by UpdateDateTime.
                sb.Append(" ) UAR ");
                sb.Append(" ORDER BY UpdateDateTime DESC ");

                // Slots 2 to 5 are always filled. Slot 0 is set only for a specific entity and
                // slot 1 only for SUPADM.
                ip[2] = Db.GetINParameter("@FormatFromDate", Strings.Format(FromDate, "dd MMM yyyy"), DbType.String);
                ip[3] = Db.GetINParameter("@FormatToDate", Strings.Format(ToDate, "dd MMM yyyy"), DbType.String);
                ip[4] = Db.GetINParameter("@FromDate", Core_Date.PelroRioDate(FromDate), DbType.String);
                ip[5] = Db.GetINParameter("@ToDate", Core_Date.PelroRioDate(ToDate), DbType.String);

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    dt = Db.GetDataTable(sb.ToString(), ip);
                }


            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }
            // dt is returned after the finally block. It stays null only if an exception occurs,
            // and in that case the method does not reach this line.
            return dt;
        }




        // User-ID-Audit Report by time
        internal DataTable DB_UserID_Audit_Report_ByTime(string UserID,
                                                        string Role,
                                                        int EntityID,
                                                        string MappedEntityCSVList,
                                                        DateTime FromDate,
                                                        DateTime ToDate,
                                                        string LoginGroupID,
                                                        string CSVSelectedEntities = "")
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            DataTable dt = null;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[6];

            string sUserRole;

            try
            {

                // An empty selection falls back to the caller's own entity. For example, EntityID
                // 12 with "" becomes "12" before it reaches EntityFilterString.
                if (CSVSelectedEntities == "")
                {
                    CSVSelectedEntities = EntityID.ToString();
                }

                // The query is built only when the Login_Violation table exists. Otherwise sb
                // stays empty, the IsNullOrEmpty check skips execution and null is returned.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sb = new StringBuilder();

                //Login_Violation Table contains the failed attempt
                if (Db.IsTableExists("Login_Violation"))
                {
                    string sCurrPeriod;
                    // The period text is embedded as a literal column value in both halves of the
                    // UNION.
                    sCurrPeriod = "Selected Date : " + Strings.Format(FromDate, "dd MMM yyyy") + " - " + Strings.Format(ToDate, "dd MMM yyyy") + "" ?? "";

                    // query from  login table
                    sb.Append(" SELECT * FROM ( ");
                    sb.Append(" SELECT LL.AuditActionAt AS UpdateDateTime,LL.AuditActionBy AS UpdatedBy ");
                    sb.Append(" ,(SELECT CASE WHEN LL.IUDType = 'I' THEN 'INSERT' ");
                    sb.Append("     WHEN LL.IUDType = 'U' THEN 'UPDATE' ");
                    sb.Append("     WHEN LL.IUDType = 'D' THEN 'DELETE' ");
                    sb.Append("     END) AS [ACTION] ");
                    sb.Append(" ,LL.L_ID AS LoginID ,LL.Host AS LoginName ,LL.U_ID AS [Group] ");
                    // CreatedAt uses the same latest-insert lookup as the by-login audit report.
                    sb.Append(" ,(SELECT TOP 1 ( CASE LL.IUDType WHEN 'I' THEN LL.AuditActionAt ELSE R.AuditActionAt END ) ");
                    sb.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Log R " + DB_Com_Methods.WNLC() + " ");
                    sb.Append(" WHERE R.IUDType = 'I' ");
                    sb.Append(" AND LL.AuditActionAt >= R.AuditActionAt ");
                    sb.Append(" AND LL.L_ID = R.L_Id ");
                    sb.Append(" ORDER BY 1 DESC ");
                    sb.Append(" ) [CreatedAt] ");
                    sb.Append(" ,(CASE LL.Active WHEN 1 THEN 'Authorized' ELSE 'UnAuthorized' END) + ':' + LL.L_Status [AuthStatus] ");
                    sb.Append(" ,'" + sCurrPeriod + "' AS CurrPeriod ");

                    sb.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..login_log LL " + DB_Com_Methods.WNLC() + " ");
                    sb.Append(" Where ");
                    // Here the entity set always comes from EntityFilterString, whatever EntityID
                    // is. This differs from the by-login variant, which checks EntityID first.
                    sb.Append(" LL.Login_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");
                    sUserRole = Role.ToUpper().Trim();
                    if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                        sb.Append(" AND LL.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                    // Audit times are cut to the day before comparison, so every row on ToDate is
                    // included.
                    sb.Append(" AND convert(smallDateTime, Convert(char(11), LL.AuditActionAt, 106)) between convert(smallDateTime, Convert(char(11), @FromDate , 106)) ");
                    sb.Append(" AND convert(smallDateTime, Convert(char(11), @ToDate , 106))");
                    // Each change yields one row: the after-image for inserts and updates, the
                    // before-image for deletes.
                    sb.Append(" AND ( (LL.Old_New_Flag = 'N' AND LL.IUDType IN ('I','U')) OR (LL.Old_New_Flag = 'O' AND LL.IUDType = 'D') ) ");

                    sb.Append(" UNION ");

                    // Query from new Login Table , for unauthorised UserID's

                    sb.Append(" SELECT LL.AuditActionAt AS UpdateDateTime,LL.AuditActionBy AS UpdatedBy ");
                    sb.Append(" ,( SELECT CASE WHEN LL.IUDType = 'I' THEN 'INSERT' ");
                    sb.Append("     WHEN LL.IUDType = 'U' THEN 'UPDATE' ");
                    sb.Append("     WHEN LL.IUDType = 'D' THEN 'DELETE' ");
                    sb.Append("     END ) AS [ACTION] ");
                    sb.Append(" ,LL.L_ID AS LoginID ");
                    sb.Append(" ,LL.Host AS LoginName ");
                    sb.Append(" ,LL.U_ID AS [Group] ");
                    sb.Append(" ,( SELECT TOP 1 ( CASE LL.IUDType WHEN 'I' THEN LL.AuditActionAt ELSE R.AuditActionAt END ) ");
                    sb.Append("     FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NewLogin_Log R " + DB_Com_Methods.WNLC() + " ");
                    sb.Append("     WHERE R.IUDType = 'I' AND LL.AuditActionAt >= R.AuditActionAt ");
                    sb.Append("     AND LL.L_ID = R.L_Id  ORDER BY 1 DESC ");
                    sb.Append("     ) [CreatedAt] ");
                    sb.Append(" ,'UnAuthorized:B' [AuthStatus] ");
                    sb.Append(" ,'" + sCurrPeriod + "' AS CurrPeriod ");
                    sb.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NewLogin_Log LL " + DB_Com_Methods.WNLC() + " ");
                    sb.Append(" Where ");
                    // This half filters NewLogin_Log on NL_entity_id, using the same entity list
                    // as the first half.
                    sb.Append("  LL.NL_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");
                    sUserRole = Role.ToUpper().Trim();
                    if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                        sb.Append(" AND LL.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                    sb.Append(" AND convert(smallDateTime, Convert(char(11), LL.AuditActionAt, 106)) between convert(smallDateTime, Convert(char(11), @FromDate , 106)) ");
                    sb.Append(" AND convert(smallDateTime, Convert(char(11), @ToDate , 106))");
                    sb.Append(" AND ((LL.Old_New_Flag = 'N' AND LL.IUDType IN ( 'I' ,'U' ) ) OR ( LL.Old_New_Flag = 'O' AND LL.IUDType = 'D' ) ) ");

                    // The derived table UAR lets the combined rows be sorted newest first.
                    sb.Append(" ) UAR ");
                    sb.Append(" ORDER BY UpdateDateTime DESC ");

                }

                // The parameters are bound even when no query was built.
                ip[0] = Db.GetINParameter("@FormatFromDate", Strings.Format(FromDate, "dd-MMM-yyyy"), DbType.String);
                ip[1] = Db.GetINParameter("@FormatToDate", Strings.Format(ToDate, "dd-MMM-yyyy"), DbType.String);
                ip[2] = Db.GetINParameter("@FromDate", Core_Date.PelroRioDate(FromDate), DbType.String);
                ip[3] = Db.GetINParameter("@ToDate", Core_Date.PelroRioDate(ToDate), DbType.String);

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    // The query runs only if the Login_Violation check built some text.
                    dt = Db.GetDataTable(sb.ToString(), ip);
                }


            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }
            return dt;
        }

        #region Show Report with Group By Login, Branch

        //'For Fetching the  User     Status        .......
        internal DataTable Show_UserID_Report_GroupByBranch(string UserID,
                                                                     string Role,
                                                                     int EntityID,
                                                                     string MappedEntityCSVList,
                                                                     string LoginGroupID,
                                                                     DateTime FromDate,
                                                                     DateTime ToDate,
                                                                     string CSVSelectedEntities = "")
        {
            IFINIQDBAccess Db;
            StringBuilder sb;
            DataTable dt;

            try
            {
                // Lists active logins that logged in on days between FromDate and ToDate. For
                // roles other than SYSADM, SYSAUT and SYSREG, each login is expanded per mapped
                // book and the result is grouped by BookName.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                dt = null;

                sb.AppendLine(" SELECT * FROM ( ");
                // DISTINCT removes repeated rows that the comma joins can produce, including
                // repeats from the book tables.
                sb.AppendLine(" SELECT DISTINCT L.L_ID AS LoginID, ");
                sb.AppendLine(" L.host AS LoginName, ");
                sb.AppendLine(" L.U_ID AS LoginGroup, ");
                sb.AppendLine(" U.[Group] AS LoginGroupDesc, ");
                sb.AppendLine(" LM.Created_at AS CreatedAt , ");
                sb.AppendLine(" LD.Login_time AS LastLoginDate");


                string sUserRole;
                // Role is upper-cased here but not trimmed. The three system-role checks that
                // follow therefore need the role code without surrounding spaces.
                sUserRole = Role.ToUpper();


                // The BookName column, the book tables and their join conditions are added
                // together. All three have to stay in step or the query will not resolve.
                if (sUserRole != "SYSADM" && sUserRole != "SYSAUT" && sUserRole != "SYSREG")
                {
                    sb.AppendLine(" ,BD.BookName AS BookName");
                }

                sb.AppendLine(" FROM ");
                sb.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..login L " + DB_Com_Methods.WNLC() + " , ");
                sb.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..users U " + DB_Com_Methods.WNLC() + " , ");
                sb.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..loginDetails LD " + DB_Com_Methods.WNLC() + " , ");
                sb.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..login_misc LM " + DB_Com_Methods.WNLC());


                // The book mapping lives in the definition database and the book details in the
                // DCD database, so this query reads from three databases.
                if (sUserRole != "SYSADM" && sUserRole != "SYSAUT" && sUserRole != "SYSREG")
                {
                    //For sysreg removing the option for groups by branch
                    sb.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM " + DB_Com_Methods.WNLC() + " , ");
                    sb.AppendLine(PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + DB_Com_Methods.WNLC());
                }

                sb.AppendLine(" WHERE L.U_ID = U.U_ID");
                // Login_time is cut to the day, so all logins on ToDate are included. The date
                // literals use the current culture's month abbreviation.
                sb.AppendLine("And Convert(smallDateTime, Convert(NVARCHAR(11), LD.Login_time, 106))");
                sb.AppendLine("between Convert(smallDateTime, Convert(NVARCHAR(11), '" + FromDate.ToString("dd-MMM-yyyy") + "' , 106)) AND");
                sb.AppendLine(" Convert(smallDateTime, Convert(NVARCHAR(11), '" + ToDate.ToString("dd-MMM-yyyy") + "' , 106))");
                sb.AppendLine(" AND L.Login_entity_id = U.Users_entity_id");

                if (EntityID != 0)
                {
                    // A non-zero EntityID gives a single-entity filter; zero uses
                    // EntityFilterString.
                    sb.AppendLine(" And L.Login_Entity_Id IN (" + Conversions.ToString(EntityID) + ")");
                }
                else
                {
                    sb.AppendLine(" And L.Login_entity_id In (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");
                }
                // group filter

                sUserRole = Role.ToUpper().Trim();
                if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                    sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                sb.AppendLine(" AND L.L_ID = LD.Login_ID");
                sb.AppendLine(" AND L.L_ID = LM.L_ID");
                // Only active logins (L.Active = 1) appear in this report.
                sb.AppendLine(" AND L.Active = 1");


                sUserRole = Role.ToUpper();
                if (sUserRole != "SYSADM" && sUserRole != "SYSAUT" && sUserRole != "SYSREG")
                {
                    // Each login is joined to its book mappings, so a login with two books gives
                    // two rows.
                    sb.AppendLine(" AND L.L_Id = LBM.LBM_LoginID ");
                    sb.AppendLine(" AND BD.BookId = LBM.LBM_BookId ");
                }

                // The derived table TempTBL lets ORDER BY use the BookName and LoginGroup aliases.
                sb.AppendLine(" ) AS TempTBL ");

                sUserRole = Role.ToUpper();
                // System roles sort by group and then newest login. Other roles sort by book
                // first.
                if (sUserRole == "SYSADM" || sUserRole == "SYSAUT" || sUserRole == "SYSREG")
                {
                    sb.AppendLine(" ORDER BY LoginGroup, LastLoginDate desc ");
                }
                else
                {
                    sb.AppendLine(" ORDER BY BookName,LoginGroup, LastLoginDate desc ");
                }

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    dt = Db.GetDataTable(sb.ToString());
                }

                if (dt != null)
                {
                    // The table name is set only when a table came back.
                    dt.TableName = "PELRORIO_LSS_Reports_PelroRio_UserIdGroupByBranch";
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
            }
        }

        #endregion Show Report with Group By Login, Branch

        #region User_Status_Report

        //'For Fetching the  User     Status        .......
        internal DataTable Get_UserID_StatusData()
        {
            StringBuilder sb;

            try
            {
                // Returns the status code list from StatusMaster, with no filter or ordering.
                sb = new StringBuilder();

                DataTable dt;
                IFINIQDBAccess Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                //Query from Login table
                sb.Append(" select Status_Code,Status_Description");
                sb.Append(" FROM ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..StatusMaster").Append(DB_Com_Methods.WNLC());

                // The accessor is local to the try block and is not cleared in finally.
                dt = Db.GetDataTable(sb.ToString());
                return dt;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                sb = null;
            }
        }


        internal DataTable Get_UserStatus_ReportData(string UserID,
                                                      string Role,
                                                      int EntityID,
                                                      string MappedEntityCSVList,
                                                      string SelectedStatusList,
                                                      string LoginGroupID)
        {
            IFINIQDBAccess Db;
            StringBuilder sb;
            DataTable dt = null;
            IDbDataParameter[] ip = null;

            try
            {
                // Lists logins whose L_Status is in the selected list, labelling each status. When
                // 'B' is selected, not-yet-authorised logins from NewLogin are added as 'Brand
                // New'.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                //Query from Login table
                sb.Append(" Select A.* From ( ");
                sb.Append(" select L_Id as Login_ID, ");
                sb.Append(" Host as Login_Name, ");
                sb.Append(" U_Id as LoginGroup , ");
                // E maps to Existing and D to De-Activated. Every other status, including NULL,
                // shows as New.
                sb.Append(" case when L_Status = 'E' then 'Existing' when L_Status = 'D' then 'De-Activated' else 'New' end AS [Login_Status], ");
                // The Active flag is compared with the string '0', so SQL Server converts types
                // during the comparison.
                sb.Append(" case when Active = '0' then 'N0' else 'YES' end AS [Activated]  ");
                sb.Append(" FROM ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login").Append(DB_Com_Methods.WNLC());
                // The status filter is added only when the list is non-null and non-empty.
                if (!Information.IsNothing(SelectedStatusList) && Strings.Len(SelectedStatusList) > 0)
                {
                    // Each code gets its own parameter. For example, "'E', 'N'" gives @Status0 = E
                    // and @Status1 = N, and the clause becomes L_Status In (@Status0,@Status1).
                    string[] statusCodes = SelectedStatusList.Split(',');
                    ip = new IDbDataParameter[statusCodes.Length];
                    sb.Append(" WHERE L_Status In (");
                    for (int i = 0; i < statusCodes.Length; i++)
                    {
                        string paramName = "@Status" + i.ToString();
                        if (i > 0)
                        {
                            sb.Append(",");
                        }
                        sb.Append(paramName);
                        // The code is trimmed and then stripped of single quotes, so both "E" and
                        // "'E'" bind as E.
                        ip[i] = Db.GetINParameter(paramName, statusCodes[i].Trim().Trim('\''), DbType.String);
                    }
                    sb.Append(")");
                }

                // The entity filter is joined with AND, continuing the status WHERE built above.
                sb.Append(" AND Login_Entity_Id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList) + ") ");
                // group filter
                string sUserRole;
                sUserRole = Role.ToUpper().Trim();
                if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                    sb.Append(" AND U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                // InStr uses binary comparison by default, so only an upper-case "B" anywhere in
                // the list adds the NewLogin part.
                if ((Information.IsNothing(SelectedStatusList) == false && Strings.InStr(1, SelectedStatusList, "B") > 0))
                {
                    // UNION ALL keeps every row from both parts, including duplicates.
                    sb.Append("   Union All ");
                    sb.Append(" select L_Id as Login_ID, ");
                    sb.Append(" Host as Login_Name, ");
                    sb.Append("  U_Id as LoginGroup , ");
                    // NewLogin rows get fixed labels, because that table has no L_Status or Active
                    // columns to map.
                    sb.Append(" 'Brand New' as Login_Status, ");
                    sb.Append(" 'NO' as Activated ");
                    sb.Append(" FROM ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..NewLogin").Append(DB_Com_Methods.WNLC());
                    // NewLogin is filtered on NL_Entity_Id, using the same entity list as the
                    // login part.
                    sb.Append(" Where NL_Entity_Id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList) + ") ");
                    // group filter
                    sUserRole = Role.ToUpper().Trim();
                    if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                        sb.Append(" AND U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");
                }

                // The derived table A lets the combined rows be sorted by login id and then by
                // status label.
                sb.Append(" ) A Order By Login_ID Asc, Login_Status Asc");

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    // ip is still null when no status list was given, so the call without
                    // parameters is used in that case.
                    if (ip != null)
                    {
                        dt = Db.GetDataTable(sb.ToString(), ip);
                    }
                    else
                    {
                        dt = Db.GetDataTable(sb.ToString());
                    }
                }

                if (dt != null)
                {
                    // The table name is set only on a returned table.
                    dt.TableName = "PelroRio_Login_Reports_PelroRio_User_Status_Report_CLS";
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
            }
        }

        #endregion User_Status_Report  

        // Producing Sign on Report based On Criteria
        internal DataTable DB_SignOn_Report(string UserID,
                                             string Role,
                                             int EntityID,
                                             string MappedEntityCSVList,
                                             DateTime FromDate,
                                             DateTime ToDate,
                                             string IsSigonOnSuccessful,
                                             string LoginGroupID,
                                             string CSVSelectedEntities = "")
        {
            DataTable dt = null;
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[4];

            try
            {
                // Reads Login_Violation sign-on events for the chosen logins and days, keeping
                // either successful logins or all other actions depending on IsSigonOnSuccessful.
                // If the table does not exist, null is returned.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();

                //Login_Violation Table contains the failed attempt...
                if (Db.IsTableExists("Login_Violation"))
                {
                    sb.Append(" SELECT ");
                    sb.Append(" LV.LV_L_ID AS LoginID,");
                    sb.Append(" L.Host AS LoginName, ");
                    sb.Append(" LV.LV_Misc1 AS SystemName ");
                    sb.Append(" ,L.External_ID AS ExternalID ");
                    sb.Append(" ,EM.Entity_Name AS EntityName ");
                    sb.Append(" ,L.U_ID AS GroupID ");
                    sb.Append(" ,U.Name AS UserGroupName ");
                    // LoginStatus shows 'Active' when L.Active is 1 and 'Expired' for any other
                    // value.
                    sb.Append(" ,(CASE WHEN L.Active = 1 THEN 'Active' ELSE 'Expired' END) As LoginStatus ");
                    sb.Append(" ,LV.LV_Datetime AS ActionDateTime");
                    sb.Append(" ,LV.LV_Action AS [Action] ");
                    sb.Append(" ,LV.LV_Attempts AS [Attempt] ");
                    // For Fetching The IP Address 

                    sb.Append(" ,LV_IP AS IPAddress ");
                    sb.Append(" FROM ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_Violation LV ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login L ").Append(DB_Com_Methods.WNLC()).Append(" ");
                    // The string concatenation puts a comma before the database name so that
                    // Entity_master joins the comma list.
                    sb.Append("," + PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_master EM ").Append(DB_Com_Methods.WNLC()).Append(" ");
                    sb.Append("," + PELRORIO_DBN.Instance().CommonDBName).Append("..Users U ").Append(DB_Com_Methods.WNLC()).Append(" ");
                    sb.Append(" WHERE LV.Lv_L_Id = L.L_ID ");

                    // A non-zero EntityID gives a single entity; zero uses EntityFilterString with
                    // CSVSelectedEntities.
                    if (EntityID != 0)
                    {
                        sb.AppendLine(" And L.Login_Entity_Id IN (" + Conversions.ToString(EntityID) + ")");
                    }
                    else
                    {
                        sb.Append(" AND L.Login_entity_id IN (" + CommonModule.EntityFilterString(UserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");
                    }

                    // group filter
                    string sUserRole;
                    sUserRole = Role.ToUpper().Trim();
                    if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                        sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");


                    // These equalities join the entity and user tables. Without them, both tables
                    // would multiply the rows.
                    sb.Append(" AND EM.Entity_ID = L.Login_entity_id   ");
                    sb.Append(" AND U.U_ID = L.U_ID ");
                    // CONVERT to char without a length gives 30 characters. Style 106 drops the
                    // time, so LV_DateTime is compared by day against the two parameters.
                    sb.Append(" AND Convert(smalldatetime, Convert(char, LV_DateTime, 106)) between ");
                    sb.Append(" Convert(smalldatetime, @FromDate) AND ");
                    sb.Append(" Convert(smalldatetime, @ToDate)");

                    // Conversions.ToBoolean accepts "True" or "False" in any case, or a numeric
                    // string. Any other text throws before the query runs.
                    if (Conversions.ToBoolean(IsSigonOnSuccessful))
                    {
                        // Two spellings of the action text are accepted, and Upper on both sides
                        // makes the match independent of case and collation.
                        sb.Append(" AND (Upper(LV_Action) = Upper('Login Successful') OR Upper(LV_Action) = Upper('Login Sucessful'))");
                    }
                    else
                    {
                        sb.Append(" AND (Upper(LV_Action) <> Upper('Login Successful') AND Upper(LV_Action) <> Upper('Login Sucessful')) ");
                    }

                    // Events are grouped by login, newest first within each login.
                    sb.Append(" ORDER BY LoginID, LV_DateTime DESC");



                    // Slots 2 and 3 stay unset; only the two date parameters are used.
                    ip[0] = Db.GetINParameter("@FromDate", Core_Date.PelroRioDate(FromDate), DbType.String);
                    ip[1] = Db.GetINParameter("@ToDate", Core_Date.PelroRioDate(ToDate), DbType.String);

                    dt = Db.GetDataTable(sb.ToString(), ip);
                }

                // dt stays null when Login_Violation does not exist.
                return dt;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }
        }

        #region Get Businessdate

        //This function is used to return server system date

        internal string DB_GetGlobalServerDate()
        {
            try
            {
                string sServerDate;
                // The accessor's server time is formatted with a 12-hour clock and an AM/PM
                // designator. For example, 14:05:09 becomes "02:05:09 PM" after the date part, and
                // the month abbreviation follows the current culture.
                sServerDate = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime().ToString("dd-MMM-yyyy hh:mm:ss tt");
                return sServerDate;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        // Fetch Server Entity date for Login Reports
        internal string DB_GetBusinessDate(double EntityID)
        {
            //TimeZone Conversion based on selected entity
            try
            {
                string strResult = string.Empty;

                // EntityID is rounded with Math.Round, which rounds half to even, so 2.5 becomes 2
                // and 3.5 becomes 4. The date string comes back through the ref argument.
                PelroRioBusinessDate.GetBusinessDate(Conversions.ToLong(Math.Round(EntityID)), ref strResult);
                return strResult;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #endregion

        // To Fetch Entities User in Role Basis Only
        internal DataTable DB_GetEntitiesOnRoleBasis(int EntityID, string UserID, string Role)
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            IDbDataParameter[] ip = new IDbDataParameter[3];
            try
            {
                // Returns the entities available to a SYSADM, ENTADM or SUPADM role. Table names
                // are unqualified here, so they resolve in whatever database the accessor's
                // connection uses.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                switch (Role.ToUpper().Trim())
                {
                    case "SYSADM":
                        {
                            sb.Append(" SELECT entity_id, entity_name ");
                            sb.AppendLine(" FROM Entity_Master" + DB_Com_Methods.WNLC());
                            sb.AppendLine(" WHERE");
                            // SYSADM gets active entities whose entity_code is in this fixed list,
                            // sorted by name.
                            sb.AppendLine(" entity_code IN ( 'SysAdm', 'SysAut', 'SysReg', 'SupAdm', 'SupAut', 'EntAdm', 'EntAut' )");
                            sb.AppendLine(" AND ActiveYN = 'Y'");
                            sb.AppendLine(" ORDER BY Entity_Name ASC");
                            break;
                        }
                    case "ENTADM":
                        {
                            sb.Append(" SELECT [EM].[entity_id], [EM].[entity_name] FROM [Entity_Master] [EM] " + DB_Com_Methods.WNLC());
                            // ENTADM gets its own entity only if the caller's login belongs to it
                            // and the entity is active. Otherwise the result is empty.
                            sb.AppendLine("INNER JOIN [Login] [L] " + DB_Com_Methods.WNLC() + " ON [EM].[entity_id] = [L].[Login_Entity_Id] ");
                            sb.AppendLine(" AND [L].[L_Id] = @UserID ");
                            sb.AppendLine(" WHERE [EM].[Entity_ID] = @EntityID ");
                            sb.AppendLine(" AND [EM].[ActiveYN] = 'Y'");
                            sb.AppendLine(" ORDER BY [EM].[entity_name] ASC ");

                            // Slots are filled by index, so ip[1] being assigned before ip[0] does
                            // not change the array order.
                            ip[1] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                            ip[0] = Db.GetINParameter("@UserID", UserID, DbType.String);
                            break;
                        }
                    case "SUPADM":
                        {
                            // SUPADM gets active entities mapped to it with Member_Type 'SELA'.
                            // There is no ORDER BY, so the row order is not fixed.
                            sb.Append(" SELECT[EM].[entity_id], [EM].[entity_name] ");
                            sb.AppendLine(" FROM [Entity_Master] [EM] " + DB_Com_Methods.WNLC());
                            sb.AppendLine(" INNER JOIN [Entity_Member_Map] [EMM] " + DB_Com_Methods.WNLC());
                            sb.AppendLine(" ON [EM].[entity_id] = [EMM].[Entity_Id]");
                            sb.AppendLine(" WHERE [EMM].[Member_Type] = 'SELA' ");
                            sb.AppendLine(" AND [EMM].[Member_Id] = @UserID ");
                            sb.AppendLine(" AND [EM].[ActiveYN] = 'Y'");
                            ip[0] = Db.GetINParameter("@UserID", UserID, DbType.String);
                            break;
                        }
                    default:
                        {
                            //intialized sb to nothing to handle invalid role
                            sb.Clear();
                            break;
                        }
                }
               
                    // For any other role the command text is empty and is still passed to
                    // GetDataTable with the unfilled parameter array.
                    return Db.GetDataTable(sb.ToString(), ip);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }
        }

        // Dormant login list
        internal DataTable DB_DormantList(int InActiveDays,
                                          int EntityID,
                                          string LoginID,
                                          string sRole,
                                          int SelectedEntityId,
                                          string CSVSelectedEntities)
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[3];

            try
            {
                // Lists logins whose last recorded login is at least InActiveDays days old, with
                // the day count. The tables are unqualified, so they resolve in the accessor's
                // default database.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                sb.Append(" SELECT ");
                sb.AppendLine(" L.L_ID As [LoginID],L.host  As [LoginName], L.U_ID As [GroupID], U.[Group], U.Role As [UserRole], Ld.Login_Time [LastLoginDate],");
                // DATEDIFF with DAY counts midnight boundaries crossed. A login at 23:00 yesterday
                // checked at 01:00 today counts as 1 day.
                sb.AppendLine(" DATEDIFF(DAY,Ld.Login_Time,GETDATE() ) [InactiveDays] ");
                sb.AppendLine(" FROM login L " + DB_Com_Methods.WNLC());
                sb.AppendLine(" , users U " + DB_Com_Methods.WNLC());
                sb.AppendLine(" , LoginDetails LD " + DB_Com_Methods.WNLC());
                // The joins are inner joins, so logins without a LoginDetails row never appear. A
                // login that never logged in is not listed here.
                sb.AppendLine(" WHERE L.U_ID = U.U_ID And L.Login_entity_id = U.Users_entity_id And L.L_Id = LD.Login_Id ");

                // A non-zero SelectedEntityId limits the list to that one entity.
                if (SelectedEntityId != 0)
                {
                    sb.AppendLine(" And L.Login_Entity_Id = @EntityID");
                    ip[0] = Db.GetINParameter("@EntityID", Conversions.ToString(SelectedEntityId), DbType.String);
                }
                else
                {
                    string sUserRole;
                    sUserRole = sRole.Trim().ToUpper();
                    switch (sUserRole)
                    {
                        case "SYSADM":
                            {
                                // This branch runs only when SelectedEntityId is 0, so
                                // EntityFilterString receives "0" as its mapped-list argument.
                                sb.AppendLine("  AND L.Login_entity_id IN  (" + CommonModule.EntityFilterString(LoginID, sRole, EntityID, Conversions.ToString(SelectedEntityId), CSVSelectedEntities) + ")");
                                break;
                            }

                        case "SUPADM":
                            {
                                // SUPADM covers entities mapped to it with Member_Type 'SELA',
                                // with the caller bound as @LoginID.
                                sb.AppendLine("  AND L.Login_entity_id IN (SELECT Entity_Id FROM Entity_Member_Map " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginID) ");
                                ip[0] = Db.GetINParameter("@LoginID", LoginID, DbType.String);
                                break;
                            }
                        case "ENTADM":
                            {
                                // ENTADM is limited to the caller's own EntityID.
                                sb.AppendLine("  AND L.Login_entity_id = @EntityID  ");
                                ip[0] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                            }
                            break;
                    }
                }
                // The threshold is inclusive. With InActiveDays 30, a login exactly 30 day
                // boundaries ago is listed and one 29 days ago is not.
                sb.AppendLine(" And DateDiff(DAY, Ld.Login_Time, GETDATE()) >= @InActiveDays ");
                // ip[1] is always filled. ip[0] is filled by whichever entity branch uses a
                // parameter.
                ip[1] = Db.GetINParameter("@InActiveDays", Conversions.ToString(InActiveDays), DbType.String);
                sb.AppendLine(" order by Login_Time desc");

                return Db.GetDataTable(sb.ToString(), ip);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }


        }

        internal DataTable DB_PasswordResetReport(string UserID,
                                                  string Role,
                                                  int EntityID,
                                                  string MappedEntityCSVList,
                                                  DateTime FromDate,
                                                  DateTime ToDate,
                                                  int SelectedEntityID)
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[4];
            try
            {
                // Same pairing of old and new Login_Log update images as the password audit trail.
                // Here the day test casts to DATE, and the entity condition comes from
                // SelectedEntityID or a role switch instead of EntityFilterString.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();

                sb.AppendLine(" SELECT");
                sb.AppendLine(" LLO.U_Id AS LoginGroup , ");
                sb.AppendLine(" LLO.L_Id AS LoginID,  ");
                sb.AppendLine(" LLN.AuditActionAT as AuditActionAt, ");
                sb.AppendLine(" LLN.AuditActionBy,");
                sb.AppendLine(" LLO.SequenceId AS AuditSequenceNo , ");
                sb.AppendLine(" LLO.AuditId as OldAuditID, ");
                sb.AppendLine(" LLN.AuditId as NewAuditID");
                sb.AppendLine(" FROM ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName + "..Login_Log LLO " + DB_Com_Methods.WNLC() + " , ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName + "..Login_Log LLN " + DB_Com_Methods.WNLC() + " ");
                sb.AppendLine(" WHERE ");
                sb.AppendLine(" LLO.IUDType = 'U' ");
                sb.AppendLine(" AND LLO.Old_New_Flag = 'O'");
                sb.AppendLine(" AND LLN.IUDType = 'U' ");
                sb.AppendLine(" AND LLN.Old_New_Flag = 'N'");
                sb.AppendLine(" AND LLO.SequenceId = LLN.SequenceId");
                sb.AppendLine(" AND LLO.L_Id = LLN.L_Id");
                sb.AppendLine(" AND LLO.U_Id = LLN.U_Id");
                sb.AppendLine(" AND LLO.Login_Entity_Id = LLN.Login_Entity_Id");
                //added to avoid extra record being popped up. One record came because of type conversion and two records generated at the time of creation of password change 
                sb.AppendLine(" AND LLO.Misc4 <> LLN.Misc4");
                //The below conditions considers only User's action on password instead of password reset by administrator. The user's action gets 
                //inserted into Login_Log table by authentication module , hence Login_Log table cannot be considered as source.
                sb.AppendLine(" AND LLN.AuditActionBy <> LLN.L_Id ");
                sb.AppendLine(" AND LLO.AuditActionBy <> LLO.L_Id ");
                sb.AppendLine("  AND ");
                // CONVERT to DATE drops the time, so every change on a given day compares equal to
                // that day.
                sb.AppendLine("  CONVERT(DATE, LLN.AuditActionAT) ");
                sb.AppendLine("  BETWEEN CONVERT(DATE, CONVERT(NVARCHAR(11), @FromDate , 106)) AND ");
                sb.AppendLine("  CONVERT(DATE, CONVERT(NVARCHAR(11), @ToDate , 106))");

                ip[0] = Db.GetINParameter("@FromDate", Core_Date.PelroRioDate(FromDate), DbType.String);
                // The upper bound is ToDate plus one day. Because both sides are dates, this bound
                // day is itself inside the BETWEEN.
                ip[1] = Db.GetINParameter("@ToDate", Core_Date.PelroRioDate(Microsoft.VisualBasic.DateAndTime.DateAdd(DateInterval.Day, 1, ToDate)), DbType.String);


                // A non-zero SelectedEntityID wins over the role-based entity selection.
                if (SelectedEntityID != 0)
                {
                    sb.AppendLine(" And LLO.Login_Entity_Id = @EntityID");
                    ip[2] = Db.GetINParameter("@EntityID", Conversions.ToString(SelectedEntityID), DbType.String);
                }
                else
                {
                    string sUserRole;
                    sUserRole = Role.Trim().ToUpper();
                    switch (sUserRole)
                    {
                        case "SYSADM":
                            {
                                // For SYSADM, entities are matched by entity_name against the
                                // fixed list. DB_GetMappedEntities matches the same list against
                                // entity_code.
                                sb.AppendLine("  AND LLO.Login_entity_id IN (SELECT entity_id FROM Entity_Master " + DB_Com_Methods.WNLC() + " WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut', 'EntAdm', 'EntAut') AND ActiveYN = 'Y' ) ");
                                break;
                            }

                        case "SUPADM":
                            {
                                // SUPADM entities come from Entity_Member_Map rows with
                                // Member_Type 'SELA' for the caller.
                                sb.AppendLine("  AND LLO.Login_entity_id IN (SELECT Entity_Id FROM Entity_Member_Map " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginID) ");
                                ip[2] = Db.GetINParameter("@LoginID", UserID, DbType.String);
                                break;
                            }
                        case "ENTADM":
                            {
                                // ENTADM is limited to the caller's own EntityID.
                                sb.AppendLine("  AND LLO.Login_entity_id = @EntityID  ");
                                ip[2] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                            }
                            break;
                    }
                }
                // Rows are grouped by group and login, then ordered by change time.
                sb.AppendLine("  ORDER BY LLO.U_Id , LLO.L_Id,AuditActionAT");

                return Db.GetDataTable(sb.ToString(), ip);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }
        }
        internal DataTable DB_SignOnReport(string UserID,
                                     string Role,
                                     int EntityID,
                                     DateTime FromDate,
                                     DateTime ToDate,
                                     bool IsSigonOnSuccessful,
                                     string LoginGroupID,
                                     int SelectedEntityID)
        {
            DataTable dt = null;
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[4];

            try
            {
                // Boolean variant of the sign-on report. It returns no IPAddress column, matches
                // only the 'Login Successful' spelling, and scopes by SelectedEntityID or a role
                // switch. If Login_Violation does not exist, it returns null.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();

                //Login_Violation Table contains the failed attempt...
                if (Db.IsTableExists("Login_Violation"))
                {
                    sb.Append(" SELECT ");
                    sb.Append(" LV.LV_L_ID AS LoginID,");
                    sb.Append(" L.Host AS LoginName, ");
                    sb.Append(" LV.LV_Misc1 AS SystemName ");
                    sb.Append(" ,L.External_ID AS ExternalID ");
                    sb.Append(" ,EM.Entity_Name AS EntityName ");
                    sb.Append(" ,L.U_ID AS GroupID ");
                    sb.Append(" ,U.Name AS UserGroupName ");
                    sb.Append(" ,(CASE WHEN L.Active = 1 THEN 'Active' ELSE 'Expired' END) As LoginStatus ");
                    sb.Append(" ,LV.LV_Datetime AS ActionDateTime");
                    sb.Append(" ,LV.LV_Action AS [Action] ");
                    sb.Append(" ,LV.LV_Attempts AS [Attempt] ");

                    sb.Append(" FROM ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_Violation LV ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login L ").Append(DB_Com_Methods.WNLC()).Append(" ");
                    sb.Append("," + PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_master EM ").Append(DB_Com_Methods.WNLC()).Append(" ");
                    sb.Append("," + PELRORIO_DBN.Instance().CommonDBName).Append("..Users U ").Append(DB_Com_Methods.WNLC()).Append(" ");
                    sb.Append(" WHERE LV.Lv_L_Id = L.L_ID ");

                    string sUserRole;

                    sUserRole = Role.ToUpper().Trim();
                    // The group filter comes before the join conditions. The order does not matter
                    // because every condition is joined with AND.
                    if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                        sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                    sb.Append(" AND EM.Entity_ID = L.Login_entity_id   ");
                    sb.Append(" AND U.U_ID = L.U_ID ");
                    // Char style 106 drops the time, so an event on ToDate at any time is
                    // included.
                    sb.Append(" AND Convert(smalldatetime, Convert(char, LV_DateTime, 106)) between ");
                    sb.Append(" Convert(smalldatetime, @FromDate) AND ");
                    sb.Append(" Convert(smalldatetime, @ToDate)");

                    // Upper on both sides makes the match ignore case.
                    if (IsSigonOnSuccessful)
                    {
                        sb.Append(" AND Upper(LV_Action) = Upper('Login Successful') ");
                    }
                    else
                    {
                        sb.Append(" AND Upper(LV_Action) <> Upper('Login Successful') ");
                    }

                    // A non-zero SelectedEntityID limits the report to that entity. Otherwise the
                    // role chooses the entity set.
                    if (SelectedEntityID != 0)
                    {
                        sb.AppendLine(" And L.Login_Entity_Id = @EntityID");
                        ip[2] = Db.GetINParameter("@EntityID", Conversions.ToString(SelectedEntityID), DbType.String);
                    }
                    else
                    {

                        // To handle the Logs of the MCON,SCON and CCON

                        sUserRole = Role.Trim().ToUpper();
                        switch (sUserRole)
                        {
                            case "SYSADM":
                                {
                                    // For SYSADM, the entity set is the active entities named in
                                    // the fixed list.
                                    sb.AppendLine("  AND L.Login_entity_id IN (SELECT entity_id FROM Entity_Master " + DB_Com_Methods.WNLC() + " WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut', 'EntAdm', 'EntAut') AND ActiveYN = 'Y' ) ");
                                    break;
                                }

                            case "SUPADM":
                                {
                                    sb.AppendLine("  AND L.Login_entity_id IN (SELECT Entity_Id FROM Entity_Member_Map " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginID) ");
                                    // The caller's id is bound as @LoginID for the 'SELA' mapping
                                    // subquery.
                                    ip[2] = Db.GetINParameter("@LoginID", UserID, DbType.String);
                                    break;
                                }
                            case "ENTADM":
                                {
                                    sb.AppendLine("  AND L.Login_entity_id = @EntityID  ");
                                    // ENTADM sees only its own EntityID.
                                    ip[2] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                                }
                                break;
                        }
                    }
                    sb.Append(" ORDER BY LoginID, LV_DateTime DESC");

                    // Slots 0 and 1 hold the dates, slot 2 holds the entity or login parameter
                    // when one was used, and slot 3 stays unset.
                    ip[0] = Db.GetINParameter("@FromDate", Core_Date.PelroRioDate(FromDate), DbType.String);
                    ip[1] = Db.GetINParameter("@ToDate", Core_Date.PelroRioDate(ToDate), DbType.String);

                    dt = Db.GetDataTable(sb.ToString(), ip);
                }
                // dt is null when Login_Violation does not exist.
                return dt;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                sb = null;
                ip = null;
            }
        }

        internal DataTable DB_Get_ActiveINActiveLoginReport(string LoginUserID,
                                     string Role,
                                     int EntityID,
                                     int SelectedEntityID,
                                     string LoginGroupID,
                                     bool activeFlag)
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[3];
            string sEntityID = "";
            string sUserRole;
            try
            {

                // Lists logins with their contact fields, filtered on L.Active by activeFlag and
                // limited to one entity or a role-based entity set. The report applies no date
                // condition.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                //Query from Login table and User table
                sb.Append(" SELECT L.L_ID AS LoginID, ");
                sb.Append(" L.host AS LoginName, ");
                sb.Append(" L.U_ID AS LoginGroup, ");
                sb.Append(" U.[Group] AS LoginGroupDesc, ");

                sb.Append(" LM.Created_at AS CreatedAt, ");
                sb.Append(" LD.Login_time AS LastLoginDate, ");
                sb.Append("L.L_Status AS Status, ");
                sb.Append("L.U_Id AS UserId, ");
                sb.Append("L.External_ID AS ExternalId, ");
                sb.Append("L.Primary_Phone_Number AS PrimaryPhoneNo, ");
                sb.Append("L.Secondary_Phone_Number SecondaryPhoneNo, ");
                sb.Append("L.Primary_Email_Address PrimaryEmail, ");
                sb.Append("L.Secondary_Email_Address AS SecondaryEmail, ");
                sb.Append("L.L_Login_ADDomain As LoginADDomain ");
                sb.Append(" FROM ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login L ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..users U ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..loginDetails LD ").Append(DB_Com_Methods.WNLC()).Append(" , ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_misc LM ").Append(DB_Com_Methods.WNLC()).Append(" ");
                sb.Append(" WHERE L.U_ID = U.U_ID");
                sb.Append(" AND L.Login_entity_id = U.Users_entity_id");

                if (SelectedEntityID != 0)
                {
                    // sEntityID holds text that is placed inside IN ( ): either a parameter name
                    // or a subquery.
                    sEntityID = " @SelectedEntityID ";
                    ip[0] = Db.GetINParameter("@SelectedEntityID", Conversions.ToString(SelectedEntityID), DbType.String);
                }
                else
                {
                    sUserRole = Role.Trim().ToUpper();
                    switch (sUserRole)
                    {
                        case "SYSADM":
                            {
                                // SYSADM gets a subquery over active entities named in the fixed
                                // list, with no parameter.
                                sEntityID = "SELECT entity_id FROM Entity_Master " + DB_Com_Methods.WNLC() + "WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut', 'EntAdm', 'EntAut') AND ActiveYN = 'Y' ";
                                break;
                            }

                        case "SUPADM":
                            {
                                // SUPADM gets a subquery on 'SELA' mappings for LoginUserID, bound
                                // as @LoginUserID.
                                sEntityID = "SELECT Entity_Id FROM Entity_Member_Map  " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginUserID";
                                ip[0] = Db.GetINParameter("@LoginUserID", LoginUserID, DbType.String);
                                break;
                            }
                        case "ENTADM":
                            {
                                sEntityID = " @EntityID ";
                                ip[0] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                            }
                            break;
                    }
                }

                // The chosen text becomes the entity condition, for example IN ( @SelectedEntityID
                // ).
                sb.Append(" AND L.Login_entity_id IN (" + sEntityID + ")");

                // group filter
                sUserRole = Role.ToUpper().Trim();
                if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                    sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");




                sb.Append(" AND L.L_ID = LD.Login_ID");
                sb.Append(" AND L.L_ID = LM.L_ID");
                // loginDetails is matched by both login id and User_Name, so only logins with such
                // a detail row are listed.
                sb.Append(" AND L.U_ID = LD.User_Name");

                // true selects active logins (Active = 1) and false selects inactive ones (Active
                // = 0).
                if (activeFlag)
                {
                    sb.Append(" AND L.Active = 1");
                }
                else
                {
                    sb.Append(" AND L.Active = 0");
                }

                sb.Append(" AND L.L_ID  = LD.Login_Id ");

                // The most recent login comes first, and L_ID breaks ties.
                sb.Append(" ORDER BY LD.Login_time DESC,L.L_ID");

                return Db.GetDataTable(sb.ToString(), ip);

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }
        }

        internal DataTable DB_GetActiveLoginGroupByBranch(string LoginUserID,
                                     string Role,
                                     int EntityID,
                                     int SelectedEntityID,
                                     string LoginGroupID)
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            string sEntityID = "";
            string sUserRole;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[4];
            try
            {
                // Lists active logins per mapped book for one entity or a role-based entity set,
                // sorted by book, group and newest login. No date filter is applied.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                sb.AppendLine(" SELECT * FROM ( ");
                // DISTINCT removes repeated rows produced by the comma joins.
                sb.AppendLine(" SELECT DISTINCT L.L_ID AS LoginID, ");
                sb.AppendLine(" L.host AS LoginName, ");
                sb.AppendLine(" L.U_ID AS LoginGroup, ");
                sb.AppendLine(" U.[Group] AS LoginGroupDesc, ");
                sb.AppendLine(" LM.Created_at AS CreatedAt , ");
                sb.AppendLine(" LD.Login_time AS LastLoginDate,");
                sb.AppendLine(" BD.BookName AS BookName");
                sb.AppendLine(" FROM ");
                sb.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..login L " + DB_Com_Methods.WNLC() + " , ");
                sb.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..users U " + DB_Com_Methods.WNLC() + " , ");
                sb.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..loginDetails LD " + DB_Com_Methods.WNLC() + " , ");
                sb.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..login_misc LM " + DB_Com_Methods.WNLC() + " , ");
                // The book mapping comes from the definition database and the book details from
                // the DCD database.
                sb.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM " + DB_Com_Methods.WNLC() + " , ");
                sb.AppendLine(PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + DB_Com_Methods.WNLC());
                sb.AppendLine(" WHERE L.U_ID = U.U_ID");
                sb.AppendLine(" AND L.Login_entity_id = U.Users_entity_id");

                if (SelectedEntityID != 0)
                {
                    sEntityID = " @SelectedEntityID ";
                    ip[0] = Db.GetINParameter("@SelectedEntityID", Conversions.ToString(SelectedEntityID), DbType.String);
                }
                else
                {
                    sUserRole = Role.Trim().ToUpper();
                    switch (sUserRole)
                    {
                        case "SYSADM":
                            {
                                sEntityID = "SELECT entity_id FROM Entity_Master " + DB_Com_Methods.WNLC() + "WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut', 'EntAdm', 'EntAut') AND ActiveYN = 'Y' ";
                                break;
                            }

                        case "SUPADM":
                            {
                                sEntityID = "SELECT Entity_Id FROM Entity_Member_Map  " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginUserID";
                                ip[0] = Db.GetINParameter("@LoginUserID", LoginUserID, DbType.String);
                                break;
                            }
                        case "ENTADM":
                            {
                                sEntityID = " @EntityID ";
                                ip[0] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                            }
                            break;
                    }
                }
                // The entity text is either a parameter name or a subquery, placed inside IN ( ).
                sb.AppendLine(" AND L.Login_entity_id IN (" + sEntityID + ")");
                // group filter
                sUserRole = Role.ToUpper().Trim();
                if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                    sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                sb.AppendLine(" AND L.L_ID = LD.Login_ID");
                sb.AppendLine(" AND L.L_ID = LM.L_ID");
                sb.AppendLine(" AND L.Active = 1");
                // The book joins give one row per login and mapped book.
                sb.AppendLine(" AND L.L_Id = LBM.LBM_LoginID ");

                sb.AppendLine(" AND BD.BookId = LBM.LBM_BookId ");
                // The derived table lets ORDER BY use the BookName alias.
                sb.AppendLine(" ) AS TempTBL ");
                sb.AppendLine(" ORDER BY BookName,LoginGroup, LastLoginDate desc ");
                return Db.GetDataTable(sb.ToString(), ip);

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
            }
        }

        internal DataTable DB_AuditReport_ByLogin(string UserID,
                                                        string Role,
                                                        int EntityID,
                                                        int SelectedEntityID,
                                                        DateTime FromDate,
                                                        DateTime ToDate,
                                                        string LoginGroupID)
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            DataTable dt = null;
            string sEntityID = "";
            string sUserRole;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[6];
            try
            {

                // Lists Login_Log after-images for the chosen days, joined to the login and its
                // Created_At in login_Misc. Rows are sorted by login name and then newest change.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sb = new StringBuilder();

                sb.Append(" SELECT ");
                sb.Append(" LL.AuditActionAt AS UpdateDateTime, ");

                sb.Append(" LL.AuditActionBy AS UpdatedBy, ");
                sb.Append(" ( SELECT CASE WHEN LL.IUDType = 'I' THEN 'INSERT' WHEN LL.IUDType = 'U' THEN 'UPDATE' WHEN LL.IUDType = 'D' THEN 'DELETE' END) AS [ACTION], ");

                sb.Append(" LL.L_ID AS LoginID, ");
                sb.Append(" LL.Host AS LoginName, ");
                sb.Append(" LL.U_ID AS [Group], ");


                // CreatedAt comes from login_Misc, not from the insert-row lookup used by the
                // UNION-based audit reports.
                sb.Append(" LM.Created_At AS CreatedAt, ");
                // The period label is embedded as a literal column value on every row.
                string sCurrPeriod = "Selected Date : " + Strings.Format(FromDate, "dd MMM yyyy") + " - " + Strings.Format(ToDate, "dd MMM yyyy") + "" ?? "";
                sb.Append("  '" + sCurrPeriod + "' AS CurrPeriod ");
                sb.Append("  FROM ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName + "..login L " + DB_Com_Methods.WNLC() + ", ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName + "..login_log LL " + DB_Com_Methods.WNLC() + " , ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName + "..login_Misc LM " + DB_Com_Methods.WNLC());
                // Log rows are tied to the current login by both L_Id and U_Id. A log row written
                // under another group does not match.
                sb.Append(" WHERE L.L_Id = LL.L_Id And L.U_Id = LL.U_Id");

                if (SelectedEntityID != 0)
                {
                    sEntityID = " @SelectedEntityID ";
                    // Slot 4 holds whichever entity or login parameter the branch needs, leaving
                    // slots 0 to 3 for the fixed parameters.
                    ip[4] = Db.GetINParameter("@SelectedEntityID", Conversions.ToString(SelectedEntityID), DbType.String);
                }
                else
                {
                    sUserRole = Role.Trim().ToUpper();
                    switch (sUserRole)
                    {
                        case "SYSADM":
                            {
                                sEntityID = "SELECT entity_id FROM Entity_Master " + DB_Com_Methods.WNLC() + "WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut', 'EntAdm', 'EntAut') AND ActiveYN = 'Y' ";
                                break;
                            }

                        case "SUPADM":
                            {
                                sEntityID = "SELECT Entity_Id FROM Entity_Member_Map  " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginUserID";
                                ip[4] = Db.GetINParameter("@LoginUserID", UserID, DbType.String);
                                break;
                            }
                        case "ENTADM":
                            {
                                sEntityID = " @EntityID ";
                                ip[4] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                            }
                            break;
                    }
                }
                // The entity condition is applied to the login table L, so it is the login's
                // current entity that counts.
                sb.Append(" AND L.Login_entity_id IN (" + sEntityID + ") ");

                // group filter
                sUserRole = Role.ToUpper().Trim();
                if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                    sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");

                sb.Append(" AND L.L_id=LM.L_Id");
                sb.Append(" AND convert(smallDateTime, Convert(char(11), LL.AuditActionAt, 106)) ");
                sb.Append(" between convert(smallDateTime, Convert(char(11), @FromDate , 106)) AND ");
                sb.Append(" convert(smallDateTime, Convert(char(11), @ToDate , 106))");
                // Only after-images ('N') are kept, so deletes, which here have only an old image,
                // do not appear.
                sb.Append(" AND LL.Old_New_Flag='N'");
                // Rows are grouped by login name, newest change first.
                sb.Append(" ORDER BY LL.Host,LL.AuditActionAt DESC");
                ip[0] = Db.GetINParameter("@FormatFromDate", Strings.Format(FromDate, "dd MMM yyyy"), DbType.String);
                ip[1] = Db.GetINParameter("@FormatToDate", Strings.Format(ToDate, "dd MMM yyyy"), DbType.String);
                ip[2] = Db.GetINParameter("@FromDate", Core_Date.PelroRioDate(FromDate), DbType.String);
                ip[3] = Db.GetINParameter("@ToDate", Core_Date.PelroRioDate(ToDate), DbType.String);

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    dt = Db.GetDataTable(sb.ToString(), ip);
                }


            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }
            return dt;
        }

        internal DataTable DB_AuditReport_ByTime(string UserID,
                                                        string Role,
                                                        int EntityID,
                                                        int SelectedEntityID,
                                                        DateTime FromDate,
                                                        DateTime ToDate,
                                                        string LoginGroupID)
        {

            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            DataTable dt = null;
            string sEntityID = "";
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[6];
            try
            {
                // Time-ordered variant of the previous report. It runs only when Login_Violation
                // exists, filters the log row's own entity and sorts by change time alone.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();

                //Login_Violation Table contains the failed attempt...
                if (Db.IsTableExists("Login_Violation"))
                {
                    string sUserRole;

                    sb.Append(" SELECT ");
                    sb.Append(" LL.AuditActionAt AS UpdateDateTime, ");

                    sb.Append(" LL.AuditActionBy AS UpdatedBy, ");
                    sb.Append(" (SELECT CASE WHEN LL.IUDType = 'I' THEN 'INSERT' WHEN LL.IUDType = 'U' THEN 'UPDATE' WHEN LL.IUDType = 'D' THEN 'DELETE' END) AS [ACTION] , ");

                    sb.Append(" LL.L_ID AS LoginID, ");
                    sb.Append(" LL.Host AS LoginName, ");
                    sb.Append(" LL.U_ID AS [Group], ");
                    sb.Append(" LM.Created_At AS CreatedAt, ");
                    string sCurrPeriod = "Selected Date : " + Strings.Format(FromDate, "dd MMM yyyy") + " - " + Strings.Format(ToDate, "dd MMM yyyy") + "" ?? "";
                    sb.Append("  '" + sCurrPeriod + "' AS CurrPeriod ");
                    sb.Append("  FROM ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName + "..login L " + DB_Com_Methods.WNLC() + ", ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName + "..login_log LL " + DB_Com_Methods.WNLC() + " , ");
                    sb.Append(PELRORIO_DBN.Instance().CommonDBName + "..login_Misc LM " + DB_Com_Methods.WNLC());
                    sb.Append(" Where ");
                    // login_Misc is joined through the log row's L_Id, and login through the same
                    // id.
                    sb.Append(" LL.L_Id = LM.L_Id");
                    sb.Append(" AND L.L_Id = LL.L_Id ");

                    if (SelectedEntityID != 0)
                    {
                        sEntityID = " @SelectedEntityID ";
                        ip[4] = Db.GetINParameter("@SelectedEntityID", Conversions.ToString(SelectedEntityID), DbType.String);
                    }
                    else
                    {
                        sUserRole = Role.Trim().ToUpper();
                        switch (sUserRole)
                        {
                            case "SYSADM":
                                {
                                    sEntityID = "SELECT entity_id FROM Entity_Master " + DB_Com_Methods.WNLC() + "WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut', 'EntAdm', 'EntAut') AND ActiveYN = 'Y' ";
                                    break;
                                }

                            case "SUPADM":
                                {
                                    sEntityID = "SELECT Entity_Id FROM Entity_Member_Map  " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginUserID";
                                    ip[4] = Db.GetINParameter("@LoginUserID", UserID, DbType.String);
                                    break;
                                }
                            case "ENTADM":
                                {
                                    sEntityID = " @EntityID ";
                                    ip[4] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                                }
                                break;
                        }
                    }
                    // Here the entity condition is applied to the log row's Login_entity_id, not
                    // to the login's current entity.
                    sb.Append(" AND LL.Login_entity_id IN (" + sEntityID + ")");

                    // group filter
                    sUserRole = Role.ToUpper().Trim();
                    if (sUserRole == "GRPADM" || sUserRole == "GRPAUT")
                        sb.Append(" AND L.U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ") ");


                    // Audit times and bounds are cut to the day, so the whole of ToDate is
                    // included.
                    sb.Append(" AND convert(smallDateTime, Convert(char(11), LL.AuditActionAt, 106)) between convert(smallDateTime, Convert(char(11), @FromDate , 106)) ");
                    sb.Append(" AND convert(smallDateTime, Convert(char(11), @ToDate , 106))");
                    sb.Append(" and LL.Old_New_Flag='N'");
                    // The newest change comes first, across all logins.
                    sb.Append(" ORDER BY LL.AuditActionAt DESC");
                }
                // The parameters are bound even when no query text was built.
                ip[0] = Db.GetINParameter("@FormatFromDate", Strings.Format(FromDate, "dd MMM yyyy"), DbType.String);
                ip[1] = Db.GetINParameter("@FormatToDate", Strings.Format(ToDate, "dd MMM yyyy"), DbType.String);
                ip[2] = Db.GetINParameter("@FromDate", Core_Date.PelroRioDate(FromDate), DbType.String);
                ip[3] = Db.GetINParameter("@ToDate", Core_Date.PelroRioDate(ToDate), DbType.String);

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    dt = Db.GetDataTable(sb.ToString(), ip);
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }
        }
        //'For Fetching the User Id.
        internal DataTable DB_LoginList(int EntityID,
                                              string LoginID,
                                              string sRole,
                                              string MappedEntityCSVList,
                                              DateTime FromDate,
                                              DateTime ToDate,
                                              int SelectedEntityId,
                                               string CSVSelectedEntities = "")
        {
            IFINIQDBAccess Db = null;
            StringBuilder sb = null;
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[6];

            try
            {
                // Lists logins, excluding status 'D', whose last login falls outside
                // FromDate..ToDate or that have none. The tables are unqualified, so they resolve
                // in the accessor's default database.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();

                sb.Append("Select * From");
                sb.AppendLine(" (SELECT L.L_ID AS LoginID, L.host As LoginName, L.U_ID As [Group] ");
                sb.AppendLine(", U.Role As UserRole, LM.Created_at As CreatedAt, ");
                sb.AppendLine(" LD.Login_time As LastLoginDate");
                sb.AppendLine(" FROM users U  WITH (NOLOCK) ");
                sb.AppendLine(" , login_misc LM  WITH (NOLOCK) ");
                sb.AppendLine(" , login L With(NOLOCK) ");
                // The left join keeps logins that have no loginDetails row, giving them a NULL
                // LastLoginDate.
                sb.AppendLine(" Left Outer Join loginDetails LD  WITH (NOLOCK)  ON L.L_ID = LD.Login_ID ");
                sb.AppendLine(" Where L.U_ID = U.U_ID AND L.Login_entity_id = U.Users_entity_id ");
                sb.AppendLine(" AND L.L_ID = LM.L_ID AND UPPER(L.L_status) Not In ('D') ");


                // A non-zero SelectedEntityId is written into the text as a literal; zero uses
                // EntityFilterString.
                if (SelectedEntityId != 0)
                {
                    sb.AppendLine(" And L.Login_entity_id IN (" + Conversions.ToString(SelectedEntityId) + ")");
                }
                else
                {
                    sb.AppendLine(" AND L.Login_entity_id IN (" + CommonModule.EntityFilterString(LoginID, sRole, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")");
                }
                sb.AppendLine(" ) AS T ");
                sb.AppendLine(" Where 1=1 ");
                // AND binds tighter than OR, so the condition reads (1=1 AND NOT BETWEEN) OR IS
                // NULL. For example, a login last seen before FromDate is kept, one seen inside
                // the period is dropped, and one never seen is kept.
                sb.AppendLine(" AND LastLoginDate ");
                sb.AppendLine(" NOT BETWEEN CONVERT(DATETIME, CONVERT(NVARCHAR(11), @FromDate , 106))  AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), @ToDate , 106)) ");
                sb.AppendLine(" OR LastLoginDate IS NULL ");
                sb.AppendLine(" ORDER BY LastLoginDate DESC");

                // Of these parameters, only @FromDate and @ToDate are referenced in the text
                // above.
                ip[0] = Db.GetINParameter("@LoginID", LoginID, DbType.String);
                ip[1] = Db.GetINParameter("@EntityId", Conversions.ToString(SelectedEntityId), DbType.String);
                ip[2] = Db.GetINParameter("@FromDate", Core_Date.PelroRioDate(FromDate), DbType.String);
                ip[3] = Db.GetINParameter("@ToDate", Core_Date.PelroRioDate(ToDate), DbType.String);
                ip[4] = Db.GetINParameter("@UserID", LoginID, DbType.String);

                return Db.GetDataTable(sb.ToString(), ip);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Db = null;
                sb = null;
                ip = null;
            }
        }

        internal DataTable DB_ActiveLoginReportbyGroup(string userrole,
                                                       string logingrpid,
                                                       int EntityID,
                                                       string LoginID,
                                                       string MappedEntityCSVList,
                                                       DateTime FromDate,
                                                       DateTime ToDate,
                                                       string CSVSelectedEntities = "")
        {
            IFINIQDBAccess Db = null;
            string sEntityFilter = "";
            IDbDataParameter[] ip;
            ip = new IDbDataParameter[9];
            string dCDDBName = "";
            string definitionDBName = "";

            try
            {
                // Gathers the inputs and runs the usp_LSSReport_ActiveLoginbyGroup stored
                // procedure, which builds the report.
                Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A null group id is replaced by an empty string so the @LoginGroupId parameter
                // always carries a value.
                if (Information.IsNothing(logingrpid))
                {
                    logingrpid = "";
                }

                dCDDBName = PELRORIO_DBN.Instance().DCDDBName;
                definitionDBName = PELRORIO_DBN.Instance().DefinitionDBName;
                // The entity filter text is computed here and passed to the procedure as
                // @strEntityFilter, rather than being spliced into a query.
                sEntityFilter = CommonModule.EntityFilterString(LoginID, userrole, EntityID, MappedEntityCSVList, CSVSelectedEntities);

                ip[0] = Db.GetINParameter("@EntityID", Conversions.ToString(EntityID), DbType.String);
                ip[1] = Db.GetINParameter("@UserRole", userrole, DbType.String);
                ip[2] = Db.GetINParameter("@LoginGroupId", logingrpid, DbType.String);
                // The single quotes are part of the parameter value itself. For example, the
                // procedure receives a quoted day such as 'dd-MMM-yyyy', not the bare date.
                ip[3] = Db.GetINParameter("@FromDate", "'" + FromDate.ToString("dd-MMM-yyyy") + "'", DbType.String);
                ip[4] = Db.GetINParameter("@ToDate", "'" + ToDate.ToString("dd-MMM-yyyy") + "'", DbType.String);


                //'To remove entity filter from default rule set
                ip[5] = Db.GetINParameter("@strEntityFilter", sEntityFilter, DbType.String);


                // Definition DBName & DCD DBName usage
                ip[6] = Db.GetINParameter("@DCDDBName", dCDDBName, DbType.String);
                ip[7] = Db.GetINParameter("@DefinitionDBName", definitionDBName, DbType.String);


                // The two database names travel as ordinary string parameters, so the procedure
                // learns from them which definition and DCD databases to read.
                return Db.GetDataTableFromStProc("usp_LSSReport_ActiveLoginbyGroup", ip);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Db = null;
                ip = null;
            }
        }
    }
}
