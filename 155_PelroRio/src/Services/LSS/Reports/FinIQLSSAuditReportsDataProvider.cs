/*
 * Builds SQL for LSS audit and access-rights reports, runs it against the common database and
 * returns each result as a DataTable. Every method gets an accessor for DBN.CommonDBName from
 * PELRORIO_DB_FACTORY. It builds query text from the report mode, role, entity and per-entity
 * configuration, then passes that text to GetDataTable. DB_Get_AuditStatsReportData,
 * DB_GetApplicationProfileGroup and DB_GetApplicationProfileUser pick the entity scope from
 * SelectedEntityID or the role and bind values through a parameter array. The other four methods
 * put every value straight into the text and take the scope from CommonModule.EntityFilterString.
 * In every query built, GRPADM and GRPAUT callers get an extra clause that limits rows to their
 * own group, and the only instance state any method writes is P_UseEntity_Application_Access.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Text;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContract.LSS.Reports;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.LSS.Reports
{
	public class FinIQLSSAuditReportsDataProvider
	{

		public string strAuditDBName;
		public string strLSSDBName;
		/// <summary>
		/// Set by DB_Get_ApplicationProfile to the UseEntity_Application_Access config value for
		/// the requested entity, or to "N" when that value is blank after trimming; it keeps the
		/// value from the last such call and no other method here reads it.
		/// </summary>
		public string P_UseEntity_Application_Access;

		public FinIQLSSAuditReportsDataProvider()
		{
		}
		
		/// <summary>
		/// Returns audit rows for one ReportMode within an optional date window, scoped to entities
		/// and, for group roles, to the caller's group. FromDate and ToDate are strings parsed with
		/// Conversions.ToDate. An EntityId of 0 means the entity list comes from
		/// CommonModule.EntityFilterString instead of a single entity.
		/// </summary>
		internal DataTable DB_Get_Audit_Report_Data(ReportMode LSSReportMode, string FromDate, string ToDate, int EntityId, string Role, string LoginUserID, string MappedCSVEntityList, string LoginGroupID, string CSVSelectedEntities)
		{
			StringBuilder sbSQLBuilder = null;
			IFINIQDBAccess objDB = null;
			string strTemp = string.Empty;
			string strAuditEntityIdColName = string.Empty;
			bool blnColumnExists;
			DataTable dtTemp = new DataTable();
			string strDateRange = "";

			try
			{
				// CompareString against "" is greater than zero only for a non-empty string, and
				// null compares equal to "", so the window is added when either bound is given.
				// Both bounds are then parsed, so passing only one makes the empty one fail
				// conversion and the call ends in PelroRioServiceException.
				if (Operators.CompareString(FromDate, "", false) > 0 || Operators.CompareString(ToDate, "", false) > 0)
				{
					// Converting ssTime to NVARCHAR(11) and back keeps only its date part, so the
					// BETWEEN includes whole days at both ends; the bounds are written as
					// dd-MMM-yyyy text and converted back to DateTime by the server.
					strDateRange = " Convert(DATETIME, convert(NVARCHAR(11), ssTime)) BETWEEN Convert(DateTime, '" + Strings.Format(Conversions.ToDate(FromDate), "dd-MMM-yyyy") + "') AND Convert(DateTime, '";
					strDateRange += Strings.Format(Conversions.ToDate(ToDate), "dd-MMM-yyyy") + "')";
				}

				objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				// Each audit table has its own entity column. Logout rows are read from AuditLogin
				// along with login rows, so both modes share AL_EntityID. Any other mode leaves
				// the name empty and is treated as having no such column.
				switch (LSSReportMode)
				{
					case ReportMode.AuditInsert:
						strAuditEntityIdColName = "AI_EntityID";
						break;
					case ReportMode.AuditUpdate:
						strAuditEntityIdColName = "AU_EntityID";
						break;
					case ReportMode.AuditDelete:
						strAuditEntityIdColName = "AD_EntityID";
						break;
					case ReportMode.AuditLogin:
					case ReportMode.AuditLogout:
						strAuditEntityIdColName = "AL_EntityID";
						break;
				}

				if (Operators.CompareString(strAuditEntityIdColName, "", false) > 0)
				{
					// For AuditLogout the table checked is AuditLogin, because the mode name is
					// not the table it reads; for the other modes the enum name is also the table
					// name.
					if (LSSReportMode == ReportMode.AuditLogout)
						blnColumnExists = objDB.ColumnExists("AuditLogin", strAuditEntityIdColName);
					else
						blnColumnExists = objDB.ColumnExists(LSSReportMode.ToString(), strAuditEntityIdColName);
				}
				else
					blnColumnExists = false;
		
				sbSQLBuilder = new StringBuilder();

				// Only the five audit modes append SQL; for any other mode the builder is still
				// empty when it reaches GetDataTable.
				switch (LSSReportMode)
				{
					case ReportMode.AuditInsert:
					case ReportMode.AuditUpdate:
					case ReportMode.AuditDelete:

						// Insert, update and delete audits share one column list and read from the
						// table named by the enum value, such as AuditUpdate.
						sbSQLBuilder.Append(" Select [ID],");
						sbSQLBuilder.Append(" apUser as [User],");
						sbSQLBuilder.Append(" CreatedAt,");
						sbSQLBuilder.Append(" ObjectName,");
						sbSQLBuilder.Append(" KeyValue,");
						sbSQLBuilder.Append(" ssTime as SessionTime,");
						sbSQLBuilder.Append(" ssIP as SessionIP,");
						sbSQLBuilder.Append(" ssOS as SessionOS,");
						sbSQLBuilder.Append(" dbType as DatabaseType,");
						sbSQLBuilder.Append(" apMode as AppMode,");
						sbSQLBuilder.Append(" apPath as AppPath, ");
						sbSQLBuilder.Append(" u_id as GroupID ");
						sbSQLBuilder.Append(" from " + LSSReportMode.ToString()).Append(" WITH(NOLOCK) ");

						// When the audit table has an entity column, Login is left-joined so audit
						// rows whose user has no login row are still returned, and the entity
						// filter uses the audit table's own column.
						if (blnColumnExists)
						{
							sbSQLBuilder.Append(" Left outer join Login WITH(Nolock) on L_Id = ApUser ");
							// WHERE 1=1 lets every following condition begin with AND, whichever
							// optional clauses are present.
							sbSQLBuilder.Append(" WHERE 1=1 ");
							if (Operators.CompareString(strDateRange, "", false) != 0)
							{
								sbSQLBuilder.Append(" AND " + strDateRange);
							}

							// A non-zero EntityId narrows the report to exactly that entity. Zero
							// hands the choice to EntityFilterString, which receives the role,
							// mapped list and selected entities, and its result is placed inside
							// the IN list.
							if (EntityId != 0)
								sbSQLBuilder.AppendLine(" And " + strAuditEntityIdColName + " IN (" + Conversions.ToString(EntityId) + ")");
							else
								sbSQLBuilder.Append(" AND " + strAuditEntityIdColName + " IN (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityId, MappedCSVEntityList, CSVSelectedEntities) + ")");

						}
						else
						{
							// Without the audit entity column, Login is comma-joined and tied by
							// L_Id = ApUser, which works as an inner join: audit rows whose user
							// is missing from Login are dropped.
							sbSQLBuilder.Append(" , Login ");
							sbSQLBuilder.Append(" WHERE 1=1 ");
							if (Operators.CompareString(strDateRange, "", false) > 0)
							{
								sbSQLBuilder.Append(" And " + strDateRange);
							}
							sbSQLBuilder.Append(" And L_Id = ApUser");
							// Checks the audit table for a Login_Entity_Id column and filters on
							// it when present; otherwise the clause names the audit entity column
							// chosen above.
							if (objDB.ColumnExists(LSSReportMode.ToString(), "Login_Entity_Id"))
							{
								if (EntityId != 0)
									sbSQLBuilder.AppendLine(" And Login_Entity_Id IN (" + Conversions.ToString(EntityId) + ")");
								else
									sbSQLBuilder.Append(" And Login_Entity_Id In (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityId, MappedCSVEntityList, CSVSelectedEntities) + ")");
							}
							else
							{
								if (EntityId != 0)
									sbSQLBuilder.AppendLine(" And " + strAuditEntityIdColName + " IN (" + Conversions.ToString(EntityId) + ")");
								else
									sbSQLBuilder.Append(" And " + strAuditEntityIdColName + " In (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityId, MappedCSVEntityList, CSVSelectedEntities) + ")");
							}
						}

						// Group administrators and authorisers (GRPADM, GRPAUT, compared after
						// upper-casing and trimming) see only actions by users whose login belongs
						// to LoginGroupID, which passes through Core_String.QuotedString before it
						// is embedded. A null Role throws here and surfaces as
						// PelroRioServiceException.
						string Role_LoginRprot = Role.ToUpper().Trim();
						if (Operators.CompareString(Role_LoginRprot, "GRPADM", false) == 0 || Operators.CompareString(Role_LoginRprot, "GRPAUT", false) == 0)
						{
							sbSQLBuilder.Append(" AND apUser IN (Select L_ID from Login WITH(NOLOCK) WHERE U_ID = " + Core_String.QuotedString(LoginGroupID) + ") ");
						}

                        // strTemp collects the orphaned-object filter: for deletes it keeps only
                        // User or Group objects, and the other branch also lists NewUser and
                        // NewGroup. In both, KeyValue must match no current login ID or group ID,
                        // and only the AuditDelete step below appends strTemp to the query.
                        if (LSSReportMode == ReportMode.AuditDelete)
                        {
                            strTemp += " AND ";
                            strTemp += " (ObjectName IN ('User','Group') AND ";
                        }
						else
                        {
                            strTemp += " AND ";
                            strTemp += " (ObjectName IN ('User','Group','NewUser','NewGroup') AND ";
                        }

						// The subquery unions every L_Id from LOGIN with every U_Id from USERS, so
						// a key is excluded while it still exists as either a login or a group.
						strTemp += " KeyValue NOT IN (SELECT L_Id AS [Logins] FROM ";
						strTemp += " LOGIN UNION SELECT U_Id AS ";
						strTemp += " [Logins] FROM USERS))";
						break;

					// Login and logout reports both read AuditLogin and are told apart by LogType,
					// 'I' for logins and 'O' for logouts.
					case ReportMode.AuditLogin:
					case ReportMode.AuditLogout:

						sbSQLBuilder.Append(" SELECT ");
						sbSQLBuilder.Append(" ID,");
						sbSQLBuilder.Append(" apUser as [User],");
						sbSQLBuilder.Append(" CreatedAt,");
						sbSQLBuilder.Append(" ssTime as SessionTime,");
						sbSQLBuilder.Append(" ssIP as SessionIP,");
						sbSQLBuilder.Append(" ssOS as SessionOS,");
						sbSQLBuilder.Append(" apMode as AppMode,");
						sbSQLBuilder.Append(" apPath as AppPath,");
						sbSQLBuilder.Append(" dbType as DatabaseType, ");
						sbSQLBuilder.Append(" host as LoginName, ");
						sbSQLBuilder.Append(" u_id as GroupID ");
						sbSQLBuilder.Append(" FROM ");
						sbSQLBuilder.Append(" AuditLogin " + DB_Com_Methods.WNLC() + " ");

						// Both branches comma-join Login and link it by L_Id = ApUser, so only
						// audit rows with a matching login are returned.
						if (blnColumnExists)
						{
							sbSQLBuilder.Append(" , Login ");
							if (LSSReportMode == ReportMode.AuditLogin)
								sbSQLBuilder.Append("  WHERE LogType = 'I' ");
							else
								sbSQLBuilder.Append("  WHERE LogType = 'O' ");
							sbSQLBuilder.Append(" AND L_Id = ApUser");
							if (Operators.CompareString(strDateRange, "", false) > 0)
							{
								sbSQLBuilder.Append(" AND " + strDateRange);
							}

							// Login_Entity_Id is used when ColumnExists reports it for the mode's
							// table. Otherwise the AL_EntityID name chosen earlier is used, with
							// the same choice between a single entity and EntityFilterString as
							// the other modes.
							if (objDB.ColumnExists(LSSReportMode.ToString(), "Login_Entity_Id"))
							{
								if (EntityId != 0)
									sbSQLBuilder.AppendLine(" AND Login_Entity_Id IN (" + Conversions.ToString(EntityId) + ")");
								else
									sbSQLBuilder.Append(" AND Login_Entity_Id IN (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityId, MappedCSVEntityList, CSVSelectedEntities) + ")");
							}
							else
							{
								if (EntityId != 0)
									sbSQLBuilder.AppendLine(" AND " + strAuditEntityIdColName + " IN (" + Conversions.ToString(EntityId) + ")");
								else
									sbSQLBuilder.Append(" AND " + strAuditEntityIdColName + " IN (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityId, MappedCSVEntityList, CSVSelectedEntities) + ")");

							}
						}
						else
						{
							sbSQLBuilder.Append(" , Login ");
							if (LSSReportMode == ReportMode.AuditLogin)
								sbSQLBuilder.Append("  WHERE LogType = 'I' ");
							else
								sbSQLBuilder.Append("  WHERE LogType = 'O' ");
							sbSQLBuilder.Append(" AND L_Id = ApUser");
							if (objDB.ColumnExists(LSSReportMode.ToString(), "Login_Entity_Id"))
							{
								if (EntityId != 0)
									sbSQLBuilder.AppendLine(" AND Login_Entity_Id IN (" + Conversions.ToString(EntityId) + ")");
								else
									sbSQLBuilder.Append(" AND Login_Entity_Id IN (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityId, MappedCSVEntityList, CSVSelectedEntities) + ")");
							}
							else
							{
								if (EntityId != 0)
									sbSQLBuilder.AppendLine(" AND " + strAuditEntityIdColName + " IN (" + Conversions.ToString(EntityId) + ")");
								else
									sbSQLBuilder.Append(" AND " + strAuditEntityIdColName + " IN (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityId, MappedCSVEntityList, CSVSelectedEntities) + ")");
							}
						}

						// The same group restriction as for the data-change audits limits GRPADM
						// and GRPAUT callers to actions by users in their own group.
						string Role_Login_Report = Role.ToUpper().Trim();
						if (Operators.CompareString(Role_Login_Report, "GRPADM", false) == 0 || Operators.CompareString(Role_Login_Report, "GRPAUT", false) == 0)
						{
							sbSQLBuilder.Append(" AND apUser IN (Select L_ID from Login WITH(NOLOCK) WHERE U_ID = " + Core_String.QuotedString(LoginGroupID) + ") ");
						}
						break;
				}

				// Only AuditDelete appends strTemp, which is the orphaned-object filter followed
				// by ORDER BY ID DESC, so deletes list the newest IDs first. The other modes have
				// no ORDER BY and return rows in whatever order the server produces.
				if (LSSReportMode == ReportMode.AuditDelete)
				{
                    strTemp += " ORDER By ID Desc";
					sbSQLBuilder.Append(" " + strTemp + " ");
				}

				// The finished text runs as a plain command with no parameters, because every
				// value has already been written into it.
				return objDB.GetDataTable(sbSQLBuilder.ToString());
			}
			catch (Exception ex)
			{
				// Any failure, including a date conversion, a null Role or a database error, is
				// wrapped in PelroRioServiceException.
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				sbSQLBuilder = null;
				objDB = null;
			}
		}
	
		/// <summary>
		/// Lists which applications each group may use, for the entities EntityFilterString allows.
		/// The UseEntity_Application_Access setting for EntityID chooses between group-level grants
		/// in ApplicationAccess and grants switched on per entity in Entity_Application_Access.
		/// </summary>
		internal DataTable DB_Get_ApplicationProfile(string LoginUserID, int EntityID, string Role, string MappedEntityCSVList, string LoginGroupID, string CSVSelectedEntities = "")
		{
            StringBuilder sbSQLBuilder = null;
			IFINIQDBAccess objDB = null;
			string strDataBaseType = "SQLSERVER";
			string strSQL = string.Empty;

			try
			{
				sbSQLBuilder = new StringBuilder();

				objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                P_UseEntity_Application_Access = "";

                string strTemp = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EntityWiseApplicationAccessGroupReport ", EntityID, "");

                // strDataBaseType is fixed to SQLSERVER, so the shared case always runs; the
                // ACCESS and ORACLE labels lead to the same query text.
                switch (Strings.UCase(strDataBaseType))
                {
                    case "ACCESS":
                    case "SQLSERVER":
                    case "ORACLE":

                        // The per-entity config value is stored in the instance field; a blank or
                        // whitespace-only value becomes "N", which selects the group-level query.
                        P_UseEntity_Application_Access = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEntity_Application_Access", EntityID, "");

						if (Operators.CompareString(P_UseEntity_Application_Access.Trim(), "", false) == 0)
							P_UseEntity_Application_Access = "N";

                        // Any value that starts with N after upper-casing takes the group-level
                        // path; every other non-blank value, such as "Y" or "X", takes the
                        // entity-level path.
                        if (Strings.UCase(P_UseEntity_Application_Access).StartsWith("N"))
                        {
                            sbSQLBuilder.Append(" SELECT TData.U_Id AS [Group Name], \r\n");
                            sbSQLBuilder.Append("       TData.ApplicationID AS [Application ID], \r\n");
                            sbSQLBuilder.Append("       TData.ApplicationName AS [Application Name] \r\n");
                            // The inner query keeps only group-wide grants. These are rows flagged
                            // with both New_Application_Access and Application_Access and with no
                            // specific login (L_ID null or empty). The application must allow
                            // access, and the group's Users_Entity_Id must be in the entity list.
                            sbSQLBuilder.Append(" FROM   (SELECT R.App_Id   AS [ApplicationID], \r\n");
                            sbSQLBuilder.Append("               R.App_Name AS [ApplicationName], \r\n");
                            sbSQLBuilder.Append("               AA.U_Id \r\n");
                            sbSQLBuilder.Append("        FROM   Registeration R WITH(NOLOCK) \r\n");
                            sbSQLBuilder.Append("               INNER JOIN ApplicationAccess AA WITH(NOLOCK) \r\n");
                            sbSQLBuilder.Append("                       ON R.App_Id = AA.App_Id \r\n");
                            sbSQLBuilder.Append("               INNER JOIN Users U WITH(NOLOCK) \r\n");
                            sbSQLBuilder.Append("                       ON AA.U_Id = U.U_Id \r\n");
                            sbSQLBuilder.Append("        WHERE  AA.New_Application_Access = 1 \r\n");
                            sbSQLBuilder.Append("               AND AA.Application_Access = 1 \r\n");
                            sbSQLBuilder.Append("               AND U.Users_Entity_Id IN ( " + CommonModule.EntityFilterString(LoginUserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + " ) \r\n");
                            sbSQLBuilder.Append("               AND ( AA.L_ID IS NULL \r\n");
                            sbSQLBuilder.Append("                      OR AA.L_ID = '' ) \r\n");
                            sbSQLBuilder.Append("               AND R.Allow_App_Access = 1 \r\n");

                            // The group-admin clause is added inside the derived table before it
                            // is closed as TData, which limits GRPADM and GRPAUT callers to groups
                            // whose Group_Admin is their own LoginGroupID.
                            string strRole2 = Role.ToUpper().Trim();

                            if (Operators.CompareString(strRole2, "GRPADM", false) == 0 || Operators.CompareString(strRole2, "GRPAUT", false) == 0)
                            {
                                sbSQLBuilder.Append(" AND AA.U_ID IN (SELECT U_ID FROM Users WITH(NOLOCK) WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ")  ");
                            }

                            sbSQLBuilder.Append("                ) TData \r\n");
                            sbSQLBuilder.Append(" ORDER  BY TData.U_Id ");
                        }
                        else
                        {

                            // Entity-level path: an application counts only where
                            // Entity_Application_Access has an active ('Y') row for one of the
                            // allowed entities. DISTINCT collapses the duplicates that arise when
                            // several entities enable the same group and application, and the
                            // table names are qualified with the common database name.
                            sbSQLBuilder.Append(" SELECT DISTINCT ");
                            sbSQLBuilder.Append(" AA.U_Id [Group Name],");
                            sbSQLBuilder.Append(" R.[App_Name] [Application Name] ");
                            sbSQLBuilder.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess AA,");
                            sbSQLBuilder.Append(PELRORIO_DBN.Instance().CommonDBName + "..Registeration R,");
                            sbSQLBuilder.Append(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Application_Access EAA");
                            sbSQLBuilder.Append(" WHERE AA.App_Id = R.App_Id");
                            sbSQLBuilder.Append(" AND AA.App_Id = EAA.EAA_App_Id");
                            sbSQLBuilder.Append(" AND EAA.EAA_Active_YN = 'Y' ");
                            sbSQLBuilder.Append(" AND AA.Application_Access = 1");
                            // An empty string is passed for the selected entities here, so
                            // CSVSelectedEntities has no effect on this path.
                            sbSQLBuilder.Append(" AND EAA.EAA_Entity_Id IN (").Append(CommonModule.EntityFilterString(LoginUserID, Role, EntityID, MappedEntityCSVList, "")).Append(")");

                            string strRole2 = Role.ToUpper().Trim();

                            if (Operators.CompareString(strRole2, "GRPADM", false) == 0 || Operators.CompareString(strRole2, "GRPAUT", false) == 0)
                            {
                                sbSQLBuilder.Append(" AND AA.U_ID IN (SELECT U_ID FROM Users WITH(NOLOCK) WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ")  ");
                            }
                        }
                        break;
                }

                return objDB.GetDataTable(sbSQLBuilder.ToString());
			}
			catch (Exception ex)
			{
				// Errors from the config lookup, the query building or the execution are wrapped
				// in PelroRioServiceException.
				throw new PelroRioServiceException(ex);

			}
			finally
			{
                objDB = null;
			}

		}


		/// <summary>
		/// Lists each login with its group, restricted to groups in the entity scope and, for group
		/// admins, to groups they administer, ordered by group ID. Logins are matched to groups
		/// through the shared U_Id column.
		/// </summary>
		public DataTable DB_Get_LoginProfile(string LoginUserID, int EntityID, string Role, string MappedEntityCSVList, string LoginGroupID, string CSVSelectedEntities = "")
		{
			string strSQL = string.Empty;

			try
			{
				strSQL = " SELECT Users.U_Id as [Group Name], ";
				strSQL += " Login.L_Id as [User ID], ";
				strSQL += " Login.Host as [User Name] ";
				strSQL += " FROM Users " + DB_Com_Methods.WNLC() + ",Login ";
				strSQL += " " + DB_Com_Methods.WNLC() + " ";
				strSQL += " WHERE Users.U_Id = Login.U_Id";

                // An EntityID of 0 falls back to EntityFilterString for the entity list; any other
                // value filters on that single entity.
                if (EntityID != 0)
					strSQL += " And Users_Entity_Id IN (" + Conversions.ToString(EntityID) + ")";
				else
					strSQL += " And Users_Entity_Id In (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + ")";

                string Role_LoginRprot = Role.ToUpper().Trim();
                // For GRPADM and GRPAUT the subquery names the Users table in the common database
                // explicitly and matches Group_Admin against LoginGroupID.
                if (Operators.CompareString(Role_LoginRprot, "GRPADM", false) == 0 || Operators.CompareString(Role_LoginRprot, "GRPAUT", false) == 0)
                {
                    strSQL += " AND Login.U_Id IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users WITH(NOLOCK) WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ")  ";
                }

				strSQL += " ORDER BY Users.U_Id";

				// A new accessor for the common database runs the text; nothing is stored on the
				// instance.
				return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSQL);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}

		}

        /// <summary>
        /// Lists application access per login. With entity-level access enabled, it reads grants
        /// switched on in Entity_Application_Access. Otherwise it combines grants made directly to
        /// a login with grants made to that login's group.
        /// </summary>
        public DataTable DB_Get_ApplicationProfileName(string LoginUserID, int EntityID, string Role, string MappedEntityCSVList, string LoginGroupID, string CSVSelectedEntities = "")
        {
            bool blnUseApplicationAccess = false;
            string strSQL = string.Empty;

            DataTable dtTemp = new DataTable();

            try
            {
                // Only values that begin with Y after trimming and upper-casing enable the
                // entity-level query, and blank or missing config gives false. This differs from
                // DB_Get_ApplicationProfile: a value such as "X" selects the entity-level query
                // there but the login-level query here.
                blnUseApplicationAccess = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEntity_Application_Access", EntityID, "").Trim().ToUpper().StartsWith("Y");

                if (blnUseApplicationAccess)
                {
                    if (blnUseApplicationAccess == true)
                    {
                        // Entity-level rows come from ApplicationAccess joined to active
                        // Entity_Application_Access rows for the allowed entities. Selected
                        // entities are ignored because an empty string is passed to
                        // EntityFilterString.
                        strSQL = " SELECT AA.L_Id [Login Name],R.[App_Name] [Application Name], AA.U_Id [GroupID]";
                        strSQL += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess AA WITH(NOLOCK)  ,";
                        strSQL += PELRORIO_DBN.Instance().CommonDBName + "..Registeration R  WITH(NOLOCK)  ,";
                        strSQL += PELRORIO_DBN.Instance().CommonDBName + "..Entity_Application_Access EAA  WITH(NOLOCK)  ";
                        strSQL += " WHERE AA.App_Id = R.App_Id";
                        strSQL += " AND AA.App_Id = EAA.EAA_App_Id";
                        strSQL += " AND EAA.EAA_Active_YN = 'Y'";
                        strSQL += " AND AA.Application_Access = 1";
                        strSQL += " AND EAA.EAA_Entity_Id IN (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityID, MappedEntityCSVList, "") + ")";

                        string strRole3 = Role.ToUpper().Trim();
                        if (Operators.CompareString(strRole3, "GRPADM", false) == 0 || Operators.CompareString(strRole3, "GRPAUT", false) == 0)
                        {
                            strSQL += " AND AA.U_Id IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users WITH(NOLOCK) WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ")  ";
                        }
                        strSQL += " ORDER BY AA.L_Id";

                    }
                }
                else
                {

                    // The first half returns grants made to a specific login, kept only when that
                    // login is active ('1') and belongs to an allowed entity through
                    // Login_Entity_Id.
                    strSQL = "SELECT Distinct AA.L_Id [Login Name],R.[App_Name] [Application Name],  AA.U_Id [GroupID] FROM ";
                    strSQL += " ApplicationAccess AA ,Registeration R ,  login LG Where r.App_Id = AA.App_Id  ";
                    strSQL += " AND AA.L_ID = LG.L_ID   ";
                    strSQL += " AND LG.Active = '1'    ";
                    strSQL += "AND AA.L_Id IN(Select L_Id from Login Where Login_Entity_Id IN (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + "))";

                    string strRole = Role.ToUpper().Trim();
                    if (Operators.CompareString(strRole, "GRPADM", false) == 0 || Operators.CompareString(strRole, "GRPAUT", false) == 0)
                    {
                        strSQL += " AND AA.U_Id IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users WITH(NOLOCK) WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ")  ";
                    }

                    // UNION adds grants made to a group, expanded to every active login of that
                    // group; the group must have at least one login in an allowed entity. UNION
                    // also returns each row only once when the two halves produce identical rows.
                    strSQL += " UNION ";
                    strSQL += " SELECT Distinct LG.L_Id [Login Name],R.[App_Name] [Application Name],  AA.U_Id [GroupID] FROM ";
                    strSQL += " ApplicationAccess AA ,Registeration R ,  " + PELRORIO_DBN.Instance().CommonDBName + "..login LG WITH(NOLOCK) Where r.App_Id = AA.App_Id  ";
                    strSQL += " AND AA.U_ID = LG.U_ID   ";
                    strSQL += " AND LG.Active = '1'    ";
                    strSQL += "AND AA.U_Id IN(Select U_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Login  WITH(NOLOCK) Where Login_Entity_Id IN (" + CommonModule.EntityFilterString(LoginUserID, Role, EntityID, MappedEntityCSVList, CSVSelectedEntities) + "))";

                    string Role_User = Role.ToUpper().Trim();
                    if (Operators.CompareString(Role_User, "GRPADM", false) == 0 || Operators.CompareString(Role_User, "GRPAUT", false) == 0)
                    {
                        // The group-admin restriction is repeated so that both halves of the UNION
                        // are limited.
                        strSQL += " AND AA.U_Id IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users WITH(NOLOCK) WHERE Group_Admin = " + Core_String.QuotedString(LoginGroupID) + ")  ";
                    }

                    // This single ORDER BY applies to the combined result of both halves.
                    strSQL += " ORDER BY AA.L_Id";

                }

                // GetDataTable runs only when query text was built; otherwise the empty DataTable
                // created above is returned.
                if (Operators.CompareString(strSQL, "", false) != 0)
                    dtTemp = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSQL);

                return dtTemp;
            }
            catch (Exception ex)
            {
                // Any failure, including a null Role, is wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns login or logout audit rows for an inclusive DateTime range, with the variable
        /// values bound through IDbDataParameter entries. The entity scope comes from
        /// SelectedEntityID when it is non-zero, and from the caller's role otherwise.
        /// </summary>
        internal DataTable DB_Get_AuditStatsReportData(ReportMode LSSReportMode, DateTime FromDate, DateTime ToDate, int EntityId, string Role, string LoginUserID, string MappedCSVEntityList, string LoginGroupID, int SelectedEntityID)
        {
            StringBuilder sbSQLBuilder = null;
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] inParams = new IDbDataParameter[3];

            string strTemp = string.Empty;
            string strAuditEntityIdColName = string.Empty;
            string strSelectedEntityIdCSVList = string.Empty;
            string strDateRange = "";

            bool blnColumnExists;

            try
            {
                // Convert(Date, ...) drops the time on both sides, so a range from a day to the
                // same day returns all of that day's rows. The range is always applied because
                // both bounds are non-nullable DateTime values.
                strDateRange = " Convert(Date, ssTime) BETWEEN Convert(Date, '" + Strings.Format(FromDate, "dd-MMM-yyyy") + "') AND Convert(Date, '";
                strDateRange += Strings.Format(ToDate, "dd-MMM-yyyy") + "')";

                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //************************************************************
                // Check if AuditTable has EntityIdColumn
                //************************************************************
                if (EntityId != 0)
                {
                    // Reached only for a non-zero EntityId; with EntityId 0, blnColumnExists stays
                    // false and the filter below uses Login_Entity_Id.
                    switch (LSSReportMode)
                    {
                        case ReportMode.AuditInsert:
                            strAuditEntityIdColName = "AI_EntityID";
                            break;
                        case ReportMode.AuditUpdate:
                            strAuditEntityIdColName = "AU_EntityID";
                            break;
                        case ReportMode.AuditDelete:
                            strAuditEntityIdColName = "AD_EntityID";
                            break;
                        case ReportMode.AuditLogin:
                        case ReportMode.AuditLogout:
                            strAuditEntityIdColName = "AL_EntityID";
                            break;
                    }

                    if (Operators.CompareString(strAuditEntityIdColName, "", false) > 0)
                    {
                        if (LSSReportMode == ReportMode.AuditLogout)
                            blnColumnExists = objDB.ColumnExists("AuditLogin", strAuditEntityIdColName);
                        else
                            blnColumnExists = objDB.ColumnExists(LSSReportMode.ToString(), strAuditEntityIdColName);
                    }
                    else
                        blnColumnExists = false;
                }
                else
                    blnColumnExists = false;

                sbSQLBuilder = new StringBuilder();

                // inParams has three slots: slot 0 holds the entity-scope parameter, slot 1 the
                // group id for group roles, and slot 2 is left null. A non-zero SelectedEntityID
                // takes priority over the role and is passed as a string parameter.
                if (SelectedEntityID != 0)
                {
                    strSelectedEntityIdCSVList = " @SelectedEntityID ";
                    inParams[0] = objDB.GetINParameter("@SelectedEntityID", Conversions.ToString(SelectedEntityID), System.Data.DbType.String);
                }
                else
                {
                    // The role picks the entity subquery. SYSADM gets every active entity named in
                    // the fixed list, SUPADM gets the entities mapped to its login with
                    // Member_Type SELA, and GRPADM, GRPAUT and ENTADM get only their own EntityId.
                    // Any other role leaves the list empty.
                    switch (Role.Trim().ToUpper())
                    {
                        case "SYSADM":
                            strSelectedEntityIdCSVList = "SELECT entity_id FROM Entity_Master " + DB_Com_Methods.WNLC() + "WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut', 'EntAdm', 'EntAut') AND ActiveYN = 'Y' ";
                            break;
                        case "SUPADM":

                            strSelectedEntityIdCSVList = "SELECT Entity_Id FROM Entity_Member_Map  " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginUserID";
                            inParams[0] = objDB.GetINParameter("@LoginUserID", LoginUserID, System.Data.DbType.String);
                            break;
                        case "GRPADM":
                        case "GRPAUT":
                        case "ENTADM":
                            strSelectedEntityIdCSVList = " @EntityID ";
                            inParams[0] = objDB.GetINParameter("@EntityID", Conversions.ToString(EntityId), System.Data.DbType.String);
                            break;
                    }
                }

                // Only AuditLogin and AuditLogout produce SQL here; other modes leave the builder
                // empty.
                switch (LSSReportMode)
                {
                    case ReportMode.AuditLogin:
                    case ReportMode.AuditLogout:

                        sbSQLBuilder.Append(" SELECT ");
                        sbSQLBuilder.Append(" ID,");
                        sbSQLBuilder.Append(" apUser as [User],");
                        sbSQLBuilder.Append(" Host as [LoginName], U_Id as [GroupID],");
                        sbSQLBuilder.Append(" CreatedAt,");
                        sbSQLBuilder.Append(" ssTime as SessionTime,");
                        sbSQLBuilder.Append(" ssIP as SessionIP,");
                        sbSQLBuilder.Append(" ssOS as SessionOS,");
                        sbSQLBuilder.Append(" apMode as AppMode,");
                        sbSQLBuilder.Append(" apPath as AppPath,");
                        sbSQLBuilder.Append(" dbType as DatabaseType ");
                        sbSQLBuilder.Append(" FROM ");
                        sbSQLBuilder.Append(" AuditLogin " + DB_Com_Methods.WNLC());
                        sbSQLBuilder.Append(", Login " + DB_Com_Methods.WNLC());

                        if (LSSReportMode == ReportMode.AuditLogin)
                            sbSQLBuilder.Append("  WHERE LogType = 'I' ");
                        else
                            sbSQLBuilder.Append("  WHERE LogType = 'O' ");

                        if (Operators.CompareString(strDateRange, "", false) > 0)
                        {
                            sbSQLBuilder.Append(" AND " + strDateRange);
                        }

                        sbSQLBuilder.Append(" AND L_Id = ApUser");

                        // The chosen scope text goes into the IN list, so it may be a single
                        // parameter or a full subquery. The audit table's entity column is used
                        // when it was found, and Login_Entity_Id otherwise.
                        if (blnColumnExists)
                            sbSQLBuilder.Append(" AND " + strAuditEntityIdColName + " IN ( " + strSelectedEntityIdCSVList + " )");
                        else
                            sbSQLBuilder.Append(" AND Login_Entity_Id IN ( " + strSelectedEntityIdCSVList + " )");

                        string Role_LoginRprot = Role.ToUpper().Trim();
                        if (Operators.CompareString(Role_LoginRprot, "GRPADM", false) == 0 || Operators.CompareString(Role_LoginRprot, "GRPAUT", false) == 0)
                        {
                            // The group restriction uses the @LoginGroupID parameter in slot 1
                            // instead of a quoted literal.
                            sbSQLBuilder.Append(" AND apUser IN (Select L_ID from Login WITH(NOLOCK) WHERE U_ID = @LoginGroupID ) ");
                            inParams[1] = objDB.GetINParameter("@LoginGroupID", LoginGroupID, DbType.String);
                        }

                        // Rows are returned newest ID first.
                        sbSQLBuilder.Append(" ORDER by ID desc ");

                        break;
                }

                return objDB.GetDataTable(sbSQLBuilder.ToString(), inParams);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one rethrows exceptions as they are and does not
                // wrap them in PelroRioServiceException.
                throw ex;
            }
            finally
            {
                sbSQLBuilder = null;
                objDB = null;
            }

        }

        /// <summary>
        /// Parameterised form of the group application listing. It builds the same two query shapes
        /// as DB_Get_ApplicationProfile and chooses between them with the same N-prefix rule. The
        /// scope comes from SelectedEntityID or the role instead of EntityFilterString, there is no
        /// Application ID column, and the config value is read into a local without touching
        /// P_UseEntity_Application_Access.
        /// </summary>
        internal DataTable DB_GetApplicationProfileGroup(int EntityID, string LoginID, string Role, int SelectedEntityID, string LoginGroupID)
        {
            String strUseEntity_Application_Access;

            StringBuilder sbSQLBuilder = null;
            IFINIQDBAccess objDB = null;
            IDbDataParameter[] inParams = new IDbDataParameter[3];

            string strSelectedEntityIdCSVList = "";

            try
            {
                sbSQLBuilder = new StringBuilder();

                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strUseEntity_Application_Access = "";
                strUseEntity_Application_Access = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEntity_Application_Access", EntityID, "");


                if (Operators.CompareString(strUseEntity_Application_Access.Trim(), "", false) == 0)
                    strUseEntity_Application_Access = "N";

                // Scope selection matches DB_Get_AuditStatsReportData. A non-zero SelectedEntityID
                // becomes @SelectedEntityID; otherwise the role decides between the fixed entity
                // list, the SUPADM member map and @EntityID.
                if (SelectedEntityID != 0)
                {
                    strSelectedEntityIdCSVList = " @SelectedEntityID ";
                    inParams[0] = objDB.GetINParameter("@SelectedEntityID", Conversions.ToString(SelectedEntityID), System.Data.DbType.String);
                }
                else
                {
                    switch (Role.Trim().ToUpper())
                    {
                        case "SYSADM":
                            strSelectedEntityIdCSVList = "SELECT entity_id FROM Entity_Master " + DB_Com_Methods.WNLC() + "WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut', 'EntAdm', 'EntAut') AND ActiveYN = 'Y' ";
                            break;

                        case "SUPADM":

                            strSelectedEntityIdCSVList = "SELECT Entity_Id FROM Entity_Member_Map  " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginUserID";
                            inParams[0] = objDB.GetINParameter("@LoginUserID", LoginID, System.Data.DbType.String);
                            break;
                        case "GRPADM":
                        case "GRPAUT":
                        case "ENTADM":

                            strSelectedEntityIdCSVList = " @EntityID ";
                            inParams[0] = objDB.GetINParameter("@EntityID", Conversions.ToString(EntityID), System.Data.DbType.String);
                            break;
                    }
                }

                // Blank config was turned into N above, so it reaches this group-level path
                // together with any value that starts with N.
                if (Strings.UCase(strUseEntity_Application_Access).StartsWith("N"))
                {
                    sbSQLBuilder.Append(" SELECT TData.U_Id AS [Group Name], ");
                    sbSQLBuilder.Append("       TData.ApplicationName AS [Application Name] ");
                    sbSQLBuilder.AppendLine(" FROM   (SELECT R.App_Id   AS [ApplicationID], ");
                    sbSQLBuilder.Append("               R.App_Name AS [ApplicationName], ");
                    sbSQLBuilder.Append("               AA.U_Id ");
                    sbSQLBuilder.AppendLine("        FROM   Registeration R WITH(NOLOCK) ");
                    sbSQLBuilder.AppendLine("               INNER JOIN ApplicationAccess AA WITH(NOLOCK) ");
                    sbSQLBuilder.Append("                       ON R.App_Id = AA.App_Id ");
                    sbSQLBuilder.AppendLine("               INNER JOIN Users U WITH(NOLOCK) ");
                    sbSQLBuilder.Append("                       ON AA.U_Id = U.U_Id ");
                    sbSQLBuilder.AppendLine("        WHERE  AA.New_Application_Access = 1 ");
                    sbSQLBuilder.AppendLine("               AND AA.Application_Access = 1 ");
                    // The scope text, either a parameter or a subquery, restricts groups by
                    // Users_Entity_Id.
                    sbSQLBuilder.Append("               AND U.Users_Entity_Id IN ( " + strSelectedEntityIdCSVList + " ) ");
                    sbSQLBuilder.AppendLine("               AND ( AA.L_ID IS NULL ");
                    sbSQLBuilder.Append("                      OR AA.L_ID = '' ) ");
                    sbSQLBuilder.AppendLine("               AND R.Allow_App_Access = 1 ");

                    string strRole = Role.ToUpper().Trim();
                    if (Operators.CompareString(strRole, "GRPADM", false) == 0 || Operators.CompareString(strRole, "GRPAUT", false) == 0)
                    {
                        // For group roles this clause sits inside the derived table and binds
                        // @LoginGroupID in slot 1.
                        sbSQLBuilder.AppendLine(" AND AA.U_ID IN (SELECT U_ID FROM Users WITH(NOLOCK) WHERE Group_Admin = @LoginGroupID)  ");
                        inParams[1] = objDB.GetINParameter("@LoginGroupID", LoginGroupID, DbType.String);
                    }

                    sbSQLBuilder.Append("                ) TData ");
                    sbSQLBuilder.Append(" ORDER  BY TData.U_Id ");
                }
                else
                {
                    // Entity-level path, with all three tables qualified by the common database
                    // name. DISTINCT removes repeats across entities, and no ORDER BY is applied.
                    sbSQLBuilder.Append(" SELECT DISTINCT ");
                    sbSQLBuilder.Append(" AA.U_Id [Group Name],");
                    sbSQLBuilder.Append(" R.[App_Name] [Application Name] ");
                    sbSQLBuilder.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess AA WITH(NOLOCK) ,");
                    sbSQLBuilder.Append(PELRORIO_DBN.Instance().CommonDBName + "..Registeration R WITH(NOLOCK) ,");
                    sbSQLBuilder.Append(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Application_Access EAA WITH(NOLOCK) ");
                    sbSQLBuilder.Append(" WHERE AA.App_Id = R.App_Id");
                    sbSQLBuilder.Append(" AND AA.App_Id = EAA.EAA_App_Id");
                    sbSQLBuilder.Append(" AND EAA.EAA_Active_YN = 'Y' ");
                    sbSQLBuilder.Append(" AND AA.Application_Access = 1");
                    sbSQLBuilder.Append(" AND EAA.EAA_Entity_Id IN (" + strSelectedEntityIdCSVList + ")");

                    string strRole = Role.ToUpper().Trim();
                    if (Operators.CompareString(strRole, "GRPADM", false) == 0 || Operators.CompareString(strRole, "GRPAUT", false) == 0)
                    {
                        sbSQLBuilder.Append(" AND AA.U_ID IN (SELECT U_ID FROM Users WITH(NOLOCK) WHERE Group_Admin = @LoginGroupID)  ");
                        inParams[1] = objDB.GetINParameter("@LoginGroupID", LoginGroupID, DbType.String);
                    }
                }

                // Unused parameter slots stay null in the array passed to GetDataTable.
                return objDB.GetDataTable(sbSQLBuilder.ToString(), inParams);

            }
            catch (Exception ex)
            {
                // Config, parameter or query errors are wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(ex);

            }
            finally
            {
                objDB = null;
            }

        }

        /// <summary>
        /// Parameterised form of the per-login listing in DB_Get_ApplicationProfileName, scoped by
        /// SelectedEntityID or the role. Its login-level path returns only grants made directly to
        /// a login, with no UNION over group grants.
        /// </summary>
        public DataTable DB_GetApplicationProfileUser(int EntityID, string LoginID, string Role, int SelectedEntityID, string LoginGroupID)
        {
            string strSelectedEntityIdCSVList = "";

            DataTable dtTemp = new DataTable();

            StringBuilder sbSQLBuilder;
            IFINIQDBAccess objDB;
            IDbDataParameter[] inParams = new IDbDataParameter[3];

            try
            {
                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbSQLBuilder = new StringBuilder();

                if (SelectedEntityID != 0)
                {
                    strSelectedEntityIdCSVList = " @SelectedEntityID ";
                    inParams[0] = objDB.GetINParameter("@SelectedEntityID", Conversions.ToString(SelectedEntityID), System.Data.DbType.String);
                }
                else
				{
					// This if/else chain applies the same role rules as the switch statements in
					// the other parameterised methods; any role it does not name leaves the list
					// empty.
					string Role1 = Role.Trim().ToUpper();
					if (Operators.CompareString(Role1, "SYSADM", false) == 0)
					{
						strSelectedEntityIdCSVList = "SELECT entity_id FROM Entity_Master " + DB_Com_Methods.WNLC() + "WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut', 'EntAdm', 'EntAut') AND ActiveYN = 'Y' ";
					}
					else if (Operators.CompareString(Role1, "SUPADM", false) == 0)
					{
						strSelectedEntityIdCSVList = "SELECT Entity_Id FROM Entity_Member_Map  " + DB_Com_Methods.WNLC() + "  WHERE Member_Type = 'SELA' AND Member_Id = @LoginUserID";
						inParams[0] = objDB.GetINParameter("@LoginUserID", LoginID, System.Data.DbType.String);
					}
					else if (Operators.CompareString(Role1, "ENTADM", false) == 0 || Operators.CompareString(Role1, "GRPADM", false) == 0 || Operators.CompareString(Role1, "GRPAUT", false) == 0)
					{
						strSelectedEntityIdCSVList = " @EntityID ";
						inParams[0] = objDB.GetINParameter("@EntityID", Conversions.ToString(EntityID), System.Data.DbType.String);
					}
				}

				// Entity-level access requires the config value to start with Y, the same test
				// DB_Get_ApplicationProfileName uses.
				bool blnUseApplicationAccess = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEntity_Application_Access", EntityID, "").Trim().ToUpper().StartsWith("Y");
                if (blnUseApplicationAccess)
                {
                    if (blnUseApplicationAccess == true)
                    {
                        sbSQLBuilder.Append(" SELECT AA.L_Id [Login Name],R.[App_Name] [Application Name], AA.U_Id [GroupID] ");
                        sbSQLBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess AA WITH(NOLOCK)  ,");
                        sbSQLBuilder.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Registeration R  WITH(NOLOCK)  ,");
                        sbSQLBuilder.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Application_Access EAA  WITH(NOLOCK)  ");
                        sbSQLBuilder.AppendLine(" WHERE AA.App_Id = R.App_Id");
                        sbSQLBuilder.AppendLine(" AND AA.App_Id = EAA.EAA_App_Id");
                        sbSQLBuilder.AppendLine(" AND EAA.EAA_Active_YN = 'Y'");
                        sbSQLBuilder.AppendLine(" AND AA.Application_Access = 1");
                        // The scope text fills the IN list on EAA_Entity_Id, so only grants
                        // enabled for those entities are listed.
                        sbSQLBuilder.AppendLine(" AND EAA.EAA_Entity_Id IN (" + strSelectedEntityIdCSVList + ")");

                        string strRole = Role.ToUpper().Trim();
                        if (Operators.CompareString(strRole, "GRPADM", false) == 0 || Operators.CompareString(strRole, "GRPAUT", false) == 0)
                        {
                            sbSQLBuilder.AppendLine(" AND AA.U_Id IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users WITH(NOLOCK) WHERE Group_Admin = @LoginGroupID)  ");
                            inParams[1] = objDB.GetINParameter("@LoginGroupID", LoginGroupID, DbType.String);
                        }

                        sbSQLBuilder.AppendLine(" ORDER BY AA.L_Id");
                    }
                }
                else
                {
                    // Login-level path: direct grants to active logins whose Login_Entity_Id is in
                    // the chosen scope, ordered by login.
                    sbSQLBuilder.Append(" SELECT Distinct AA.L_Id [Login Name],R.[App_Name] [Application Name], AA.U_Id [GroupID] FROM ");
                    sbSQLBuilder.AppendLine(" ApplicationAccess AA WITH(NOLOCK) ,Registeration R WITH(NOLOCK) , login LG WITH(NOLOCK) Where r.App_Id = AA.App_Id  ");
                    sbSQLBuilder.AppendLine(" AND AA.L_ID = LG.L_ID   ");
                    sbSQLBuilder.AppendLine(" AND LG.Active = '1'    ");
                    sbSQLBuilder.AppendLine("AND AA.L_Id IN(Select L_Id from Login WITH(NOLOCK) Where Login_Entity_Id IN (" + strSelectedEntityIdCSVList + "))");

                    string strRole = Role.ToUpper().Trim();
                    if (Operators.CompareString(strRole, "GRPADM", false) == 0 || Operators.CompareString(strRole, "GRPAUT", false) == 0)
                    {
                        sbSQLBuilder.AppendLine(" AND AA.U_Id IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users WITH(NOLOCK) WHERE Group_Admin = @LoginGroupID)  ");
                        inParams[1] = objDB.GetINParameter("@LoginGroupID", LoginGroupID, DbType.String);
                    }

                    sbSQLBuilder.AppendLine(" ORDER BY AA.L_Id");
                }

                return objDB.GetDataTable(sbSQLBuilder.ToString(), inParams);

            }
            catch (Exception ex)
            {
                // Config, parameter or query errors are wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

	}
	
}
