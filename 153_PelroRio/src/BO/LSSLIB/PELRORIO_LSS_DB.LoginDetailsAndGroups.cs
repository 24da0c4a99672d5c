/*
 * Reads and updates login, session, group and application-registration data in the common
 * database. Session listing, group listing and registration reads build SQL text in
 * StringBuilders. The clauses depend on the caller's role, on configuration flags and on which
 * optional columns exist, and the text runs through an accessor from PELRORIO_DB_FACTORY.
 * DB_Update_Login_Details closes sessions, copying Login_Time into Misc2 and the logout time into
 * Misc3. DB_Get_Users_LoginLogout_Details later returns those two values as the previous login and
 * logout times. ExternalIDColumnExists caches its column probe in the class field
 * sExternalColExist, which both ExternalID_SQL builders read through it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Runtime.InteropServices;

namespace PelroRio.BO.LSSLIB
{
	partial class PELRORIO_LSS_DB
	{

		/// <summary>
		/// Runs PELRORIO_SP_CLEAN_LOGIN_INFO for one login and returns the stored-procedure call's
		/// result. When no accessor is passed it opens one on the common database; a caller can
		/// pass its own so the call runs on that accessor.
		/// </summary>
		internal bool DB_Clean_Login_Info(string LoginID, string AuditXML, IFINIQDBAccess oDBAccessor = null)
		{
			var funRes = default(bool);
			// A null or empty login id returns false before any database work.
			if (string.IsNullOrEmpty(LoginID))
			{
				return funRes;
			}


			var DbPamrameters = new IDbDataParameter[3];

			try
			{

				if (Information.IsNothing(oDBAccessor))
				{
					oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}

				DbPamrameters[0] = oDBAccessor.GetINParameter("@prmLoginID", LoginID, DbType.String);
				DbPamrameters[1] = oDBAccessor.GetINParameter("@AuditInfoXML", AuditXML, DbType.Xml);
				DbPamrameters[2] = oDBAccessor.GetOUTParameter("@ResultMsg", 256, DbType.String);

				funRes = oDBAccessor.ExecuteStoredProc("PELRORIO_SP_CLEAN_LOGIN_INFO", DbPamrameters);
			}
			catch (Exception ex)
			{
				// Any exception is swallowed and reported as false, so callers cannot tell a
				// failed call from an error.
				ProjectData.SetProjectError(ex);
				funRes = false;
				ProjectData.ClearProjectError();
			}
			return funRes;
		}

		/// <summary>
		/// Answers whether Login has an External_ID column. The first successful probe stores the
		/// bool's text ("True" or "False") in sExternalColExist, and later calls skip the database.
		/// If the probe throws, false is returned and nothing is cached, so the next call probes
		/// again.
		/// </summary>
		internal bool ExternalIDColumnExists()
		{
			var funRes = default(bool);
			try
			{
				if (string.IsNullOrEmpty(sExternalColExist))
				{
					var DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					sExternalColExist = DB.ColumnExists("Login", "External_ID").ToString();
				}

				// ToUpper turns "True" into "TRUE", so only a cached true passes.
				funRes = sExternalColExist.ToUpper().StartsWith("TRUE");

				return funRes;
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				funRes = false;
				ProjectData.ClearProjectError();
			}

			return funRes;
		}

		/// <summary>
		/// Returns a select-list fragment for ExternalUserID: a correlated subquery on LOGIN when
		/// the column exists, otherwise an empty-string constant. The result keeps the same column
		/// alias either way, and derived classes may override it.
		/// </summary>
		protected virtual string ExternalID_SQL_For_LoginDetails()
		{
			var funRes = default(string);
			try
			{
				if (ExternalIDColumnExists())
				{
					// The subquery matches LOGIN.L_ID against the Login_ID column of the outer
					// query, and ISNULL turns a missing login or a null id into ''.
					funRes = " ISNULL((SELECT " + "LOGIN.External_ID FROM LOGIN WITH(NOLOCK) WHERE LOGIN.L_ID = Login_ID), '') AS ExternalUserID ";
					return funRes;
				}

				funRes = " '' AS ExternalUserID ";
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				funRes = " '' AS ExternalUserID ";
				ProjectData.ClearProjectError();
			}

			return funRes;
		}

		/// <summary>
		/// Same pattern for queries on the Login table itself: the real column when present,
		/// otherwise '' under the same alias.
		/// </summary>
		protected virtual string ExternalID_SQL_For_Login()
		{
			var funRes = default(string);
			try
			{
				if (ExternalIDColumnExists())
				{
					funRes = " External_ID As External_ID ";
					return funRes;
				}

				funRes = " '' AS External_ID ";
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				funRes = " '' AS External_ID ";
				ProjectData.ClearProjectError();
			}

			return funRes;
		}

		/// <summary>
		/// Lists user sessions from a session-info view, restricted by the caller's role and
		/// filtered by group or user text and by session state. Results are ordered by group, then
		/// user, and exceptions reach the caller.
		/// </summary>
		internal DataTable DB_Get_Login_Details(string LoggedInUserID, string LoggedInUserRole, PelroRio.DataContracts.Enums.LSS.FilterOn searchOn, string strSearchWith, PelroRio.DataContracts.Enums.LSS.PelroRioLoginSessionState SessionState)
		{
			var funRes = default(DataTable);

			var SqlQuery = new StringBuilder();

			string SearchGrpFragment = string.Empty;
			string SearchUserFragment = string.Empty;

			List<IDbDataParameter> InParam;
			IFINIQDBAccess DBAccessor;
			try
			{
				strSearchWith = Core_String.ChkApostrophe(strSearchWith);

				string ExternalIDDetailsSQL = ExternalID_SQL_For_LoginDetails();
				// The fragments are filled crosswise here and bound crosswise below, so the two
				// swaps cancel. Example: GroupName with "ab" gives @SearchedGroupFragment = "%ab%"
				// and @SearchedUserFragment = "%%", which matches every non-null user id. The
				// default case requires both group id and user id to contain "ab".
				switch (searchOn)
				{
					case PelroRio.DataContracts.Enums.LSS.FilterOn.GroupName:
						{
							SearchGrpFragment = "";
							SearchUserFragment = strSearchWith;
							break;
						}

					case PelroRio.DataContracts.Enums.LSS.FilterOn.UserName:
						{
							SearchGrpFragment = strSearchWith;
							SearchUserFragment = "";
							break;
						}
					default:
						{
							SearchGrpFragment = strSearchWith;
							SearchUserFragment = strSearchWith;
							break;
						}
				}

				InParam = new List<IDbDataParameter>();
				DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				SqlQuery = new StringBuilder();

				SqlQuery.Append(" SELECT  CAST(0 AS BIT) AS Click ");
				SqlQuery.Append(" ,[GroupID]");
				SqlQuery.Append(" ,[UserID]");
				SqlQuery.Append(" ,[ExternalUserID]");
				SqlQuery.Append(" ,[LoginTime]");

				// For Valid sessions the logout column is projected as NULL, matching the IS NULL
				// filter added further down.
				if (SessionState == PelroRio.DataContracts.Enums.LSS.PelroRioLoginSessionState.Valid)
				{
					SqlQuery.Append(" ,NULL  AS [LogoutTime]");
				}
				else
				{
					SqlQuery.Append(" ,[LogoutTime]");
				}

				SqlQuery.Append(" ,[AppCode]");
				SqlQuery.Append(" ,[SessionIP]");
				SqlQuery.Append(" ,[PreviousLoginTime]");
				SqlQuery.Append(" ,[PreviousLogoutTime]");
				SqlQuery.Append(" ,[UserRole]");
				SqlQuery.Append(" ,[HomeEntityIDOfUser]");


				PelroRio_Login_Entity_Manager HomeEntityAndTimezone = new PelroRio_Login_Entity_Manager(LoggedInUserID);
				// The time-zone flag of the logged-in user's home entity picks the view, and the
				// same columns are read from either one. Convert.ToInt32 throws if HomeEntityID is
				// not convertible.
				if (LSS_PARAM.Instance().get_EnableTimeZone(System.Convert.ToInt32(HomeEntityAndTimezone.HomeEntityID)))
				{
					SqlQuery.Append(" FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("].[dbo].[vuUserSessionInfoWithBDConversion] [V] WITH(NOLOCK)");
				}
				else
				{
					SqlQuery.Append(" FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("].[dbo].[vuUserSessionInfo] [V] WITH(NOLOCK)");
				}

				// WHERE 1 = 1 lets every later condition start with AND, whichever role branch
				// runs.
				SqlQuery.Append(" WHERE 1 = 1");

				// Role checks trim and upper-case the role, so "sysadm " matches. A null role
				// throws here, and the exception reaches the caller.
				if (Strings.Trim(LoggedInUserRole.ToUpper()) == "SYSADM")
				{
					// System administrators see sessions of system, entity and supervisor roles
					// only.
					SqlQuery.Append(" AND [V].[UserRole] IN ('SysAdm', 'SysAut', 'SysReg', 'EntAdm', 'EntAut', 'SupAdm', 'SupAut') ");
				}
				else if (Strings.Trim(LoggedInUserRole.ToUpper()) == "SUPADM")
				{
					// Supervisor admins see sessions whose home entity is linked to them in
					// Entity_Member_Map with member type 'SELA'.
					SqlQuery.Append(" AND EXISTS (");
					SqlQuery.Append(" \t\tSELECT 'X'");
					SqlQuery.Append(" \t\tFROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Entity_Member_Map] [EMM] WITH (NOLOCK)");
					SqlQuery.Append(" \t\tWHERE [EMM].[Member_Type] = 'SELA'");
					SqlQuery.Append(" \t\t\tAND [EMM].[Member_Id] = @LoggedInUserID");
					SqlQuery.Append(" \t\t\tAND [EMM].[Entity_Id] = [V].[HomeEntityIDOfUser]");
					SqlQuery.Append("\t\t)");

					InParam.Add(DBAccessor.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
				}
				else if (modLSSCommon.CheckExistsInCSV("GrpAdm,GrpAut", LoggedInUserRole))
				{
					if (Strings.Trim(LoggedInUserRole.ToUpper()) == "GRPADM")
					{

						SqlQuery.Append(" AND EXISTS (");
						SqlQuery.Append(" \t\tSELECT 'X'");
						SqlQuery.Append(" \t\tFROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Login] [L1] WITH (NOLOCK)");
						SqlQuery.Append(@"                         WHERE [L1].[U_ID] = [V].[Group_Admin]");

						SqlQuery.Append(" \t\t\tAND [L1].L_Id = @LoggedInUserID");
						SqlQuery.Append("\t\t)");
						SqlQuery.Append($"\tAND [V].[UserRole] = 'Application'");
						InParam.Add(DBAccessor.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
					}
					else if (Strings.Trim(LoggedInUserRole.ToUpper()) == "GRPAUT")
					{

						SqlQuery.Append(" AND EXISTS (");
						SqlQuery.Append(" \t\tSELECT 'X'");
						SqlQuery.Append(" \t\tFROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Login] [L2] WITH (NOLOCK)");
						SqlQuery.Append(@"                         WHERE [L2].[U_ID] = [V].[Group_Aut]");

						SqlQuery.Append(" \t\t\tAND [L2].L_Id = @LoggedInUserID");
						SqlQuery.Append(" \t\t)");
						SqlQuery.Append(" \tAND [V].[UserRole] = 'Application'");
						InParam.Add(DBAccessor.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
					}
				}

				else if (Strings.Trim(LoggedInUserRole.ToUpper()) == "APPLICATION")
				{
					// An Application user sees only their own sessions.
					SqlQuery.Append(" AND [V].[UserID] = @LoggedInUserID");
					InParam.Add(DBAccessor.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
				}

				else
				{
					// Every remaining role sees sessions whose home entity equals the entity of
					// the caller's own login.
					SqlQuery.Append(" AND EXISTS (");
					SqlQuery.Append(" \t\tSELECT 'X'");
					SqlQuery.Append(" \t\tFROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Login] [L3] WITH (NOLOCK)");
					SqlQuery.Append(@"                     WHERE [L3].[Login_Entity_Id] = [V].[HomeEntityIDOfUser]");

					SqlQuery.Append(" \t\t\tAND [L3].[L_ID] = @LoggedInUserID");
					SqlQuery.Append(" \t\t)");

					InParam.Add(DBAccessor.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
				}

				// Both parameters are always added, even for an empty fragment, because both LIKE
				// conditions below are always appended.
				InParam.Add(DBAccessor.GetINParameter("@SearchedGroupFragment", "%" + SearchUserFragment + "%", DbType.String));
				InParam.Add(DBAccessor.GetINParameter("@SearchedUserFragment", "%" + SearchGrpFragment + "%", DbType.String));

				SqlQuery.Append(" AND ([V].[GroupID] LIKE @SearchedGroupFragment ");
				SqlQuery.Append(" AND [V].[UserID] LIKE @SearchedUserFragment )");

				// Valid keeps open sessions and Loggedout keeps closed ones; any other state adds
				// no logout filter.
				if (SessionState == PelroRio.DataContracts.Enums.LSS.PelroRioLoginSessionState.Valid)
				{
					SqlQuery.Append(" AND [V].[LogoutTime] IS NULL ");
				}
				else if (SessionState == PelroRio.DataContracts.Enums.LSS.PelroRioLoginSessionState.Loggedout)
				{
					SqlQuery.Append(" AND [V].[LogoutTime] IS NOT NULL ");
				}

				SqlQuery.Append(" ORDER BY [V].[GroupID], [V].[UserID]");

				funRes = DBAccessor.GetDataTable(SqlQuery.ToString(), InParam.ToArray());
			}
			catch (Exception ex)
			{
				throw;
			}

			finally
			{
				{
					SqlQuery = null;
					InParam = null;
					DBAccessor = null;
				}
			}

			return funRes;
		}

		/// <summary>
		/// Closes the listed sessions in one transaction. Logout time and Misc3 get the database
		/// server's time, Misc2 keeps the login time, and the token, active flag and port are
		/// cleared. Returns true only when ExecuteSQL reports success and the commit runs.
		/// </summary>
		internal bool DB_Update_Login_Details(string Quoted_CSV_LoginIds)
		{
			var funRes = false;

			var SqlQuery = new StringBuilder();

			IFINIQDBAccess DBAccessor = null;
			try
			{
				// The id list is spliced into the IN clause as text, so it is checked first.
				// Anything but quoted, comma-separated values throws ArgumentException before a
				// connection is opened.
				if (!IsQuotedLoginIdList(Quoted_CSV_LoginIds))
				{
					throw new ArgumentException("Login IDs must be a comma separated list of quoted values.", nameof(Quoted_CSV_LoginIds));
				}

				DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				// One server-time read feeds both Logout_Time and Misc3, so the two hold the same
				// value.
				var sServerTime = DBAccessor.GetServerDateTime();

				SqlQuery = new StringBuilder();
				SqlQuery.Append(" UPDATE LoginDetails WITH (ROWLOCK) SET ");
				SqlQuery.Append(" Logout_Time = '").Append(Core_Date.PelroRioDateTime(sServerTime)).Append("'");
				SqlQuery.Append(" ,Misc1 = ''");
				SqlQuery.Append(" ,Misc2 = Login_Time ");
				SqlQuery.Append(" ,Misc3 = '").Append(Core_Date.PelroRioDateTime(sServerTime)).Append("'");
				SqlQuery.Append(", UserSecurityToken = NULL");
				SqlQuery.Append(", ActiveSession = 0");
				SqlQuery.Append(", SessionPort = NULL");
				SqlQuery.Append(" WHERE Login_Id IN (").Append(Quoted_CSV_LoginIds).Append(")");

				DBAccessor.BeginTransaction(OnErrorAction.RollBack);

				if (DBAccessor.ExecuteSQL(SqlQuery.ToString()))
				{
					DBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
					funRes = true;
				}
				else
				{
					DBAccessor.RollBackTransaction(true);
					funRes = false;
				}

			}

			catch (Exception ex)
			{
				// Rolls back before rethrowing, so a failure inside the transaction leaves no row
				// changed.
				if (!Information.IsNothing(DBAccessor))
				{
					DBAccessor.RollBackTransaction(true);
				}
				throw;
			}

			finally
			{
				{

					SqlQuery = null;
				}
			}

			return funRes;
		}

		/// <summary>
		/// Accepts one or more single-quoted values, each optionally prefixed with N and separated
		/// by commas with optional spaces; a quote inside a value must be doubled. Example: "'u1',
		/// N'o''b'" passes, while "u1" or "'u1'," fails. Null or empty returns false.
		/// </summary>
		private static bool IsQuotedLoginIdList(string value)
		{
			return !string.IsNullOrEmpty(value)
				&& Regex.IsMatch(value, @"^\s*N?'(?:[^']|'')*'\s*(?:,\s*N?'(?:[^']|'')*'\s*)*$");
		}

		/// <summary>
		/// Reads one login's current login time and the previous login and logout times kept in
		/// Misc2 and Misc3. Returns Db_No_Data when the login has no row.
		/// </summary>
		internal Database_Transaction_Response DB_Get_Users_LoginLogout_Details(string I_strLoginId, ref string IO_strPrvLoginTime, ref string IO_strPrvLogoutTime, [Optional, DefaultParameterValue("")] ref string IO_strLoginTime)
		{
			var funRes = default(Database_Transaction_Response);
			DataTable DT = null;
			try
			{
				// All three values are cleared first, so a missing row leaves "" rather than the
				// caller's old value.
				IO_strLoginTime = "";
				IO_strPrvLoginTime = "";
				IO_strPrvLogoutTime = "";
				DT = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable("SELECT Login_Time,Misc2,Misc3 FROM LoginDetails WITH(NOLOCK) WHERE Login_ID = " + QS(I_strLoginId));
				if (DT is object & DT.Rows.Count > 0)
				{
					// Only the first row is read, and a DBNull column yields "".
					if (!Information.IsDBNull(DT.Rows[0]["Login_Time"]))
					{
						IO_strLoginTime = Conversions.ToString(DT.Rows[0]["Login_Time"]);
					}
					else
					{
						IO_strLoginTime = "";
					}

					if (!Information.IsDBNull(DT.Rows[0]["Misc2"]))
					{
						IO_strPrvLoginTime = Conversions.ToString(DT.Rows[0]["Misc2"]);
					}
					else
					{
						IO_strPrvLoginTime = "";
					}

					if (!Information.IsDBNull(DT.Rows[0]["Misc3"]))
					{
						IO_strPrvLogoutTime = Conversions.ToString(DT.Rows[0]["Misc3"]);
					}
					else
					{
						IO_strPrvLogoutTime = "";
					}

					funRes = Database_Transaction_Response.Db_Successful;
				}
				else
				{
					funRes = Database_Transaction_Response.Db_No_Data;
				}
			}

			catch (Exception ex)
			{
				throw;
			}

			finally
			{
				{
					DT = null;
				}
			}

			return funRes;
		}

		/// <summary>
		/// Lists group ids with their entity ids visible to the caller, ordered by group id.
		/// Without multi-entity mode no WHERE is added, so every group is returned.
		/// </summary>
		internal DataTable DB_Get_Groups(string LoggedInUserID, string LoggedInUserHomeEntityName, string LoggedInUserRole, bool IncludeApplicationAccessAllowedGroupsOnly)
		{
			var SqlQuery = new StringBuilder();

			var funRes = default(DataTable);
			try
			{
				SqlQuery = new StringBuilder();
				string in_EntityName = LoggedInUserHomeEntityName;

				SqlQuery.Append(" SELECT  U.U_Id [GroupID], U.Users_Entity_Id [EntityID] ");
				SqlQuery.Append(" FROM Users U ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
				if (PelroRio.SVCLib.Core.LSS.PelroRio_LoginHandler.IsMultiEntityEnabled())
				{
					// System roles see the Adm, Aut and Reg groups plus every group whose role is
					// a system, entity or supervisor role.
					if (modLSSCommon.CheckExistsInCSV("SysAdm,SysAut", LoggedInUserRole))
					{
						SqlQuery.Append(" WHERE  U.U_Id IN('Adm','Aut','Reg') ");
						SqlQuery.Append(" OR U.Role IN('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut')");
					}
					else if (modLSSCommon.CheckExistsInCSV("SupAut,SupAdm", LoggedInUserRole))
					{
						// Supervisor roles see Application groups in entities linked to them
						// through 'SELA' rows of Entity_Member_Map.
						SqlQuery.Append(" WHERE U.[Role] = 'Application'");

						SqlQuery.Append(" AND U.Users_Entity_Id IN (SELECT Entity_Id FROM Entity_Member_Map ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
						SqlQuery.Append(" WHERE Member_Type = 'SELA' AND Member_Id = ").Append(QS(LoggedInUserID)).Append(")");
					}
					else if (modLSSCommon.HAS_GRP_ADMAUT_ROLE(LoggedInUserRole))
					{
						// Group admin roles see Application groups of the named entity. With
						// group-level administration on, the role text GrpAdm or GrpAut further
						// limits them to groups whose Group_Admin or Group_Aut is the caller's own
						// group; that comparison is case-sensitive.
						SqlQuery.Append(", Entity_Master EM ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
						SqlQuery.Append(" WHERE U.[Role] = 'Application'");
						SqlQuery.Append(" AND U.Users_Entity_Id = EM.Entity_Id ");
						SqlQuery.Append(" AND EM.Entity_Name = ").Append(QS(in_EntityName));
						if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
						{
							if (LoggedInUserRole == "GrpAdm")
							{
								SqlQuery.Append(" AND U.Group_Admin IN (Select U_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = ").Append(QS(LoggedInUserID)).Append(")");
							}

							if (LoggedInUserRole == "GrpAut")
							{
								SqlQuery.Append(" AND U.Group_Aut IN (Select U_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = ").Append(QS(LoggedInUserID)).Append(")");
							}
						}

					}
					else
					{
						// Other roles see non-system groups of the named entity. The parenthesis
						// opened here is closed inside both branches below, so each branch must
						// keep its closing parenthesis.
						SqlQuery.Append(" , Entity_Master EM WITH(NOLOCK) ");
						SqlQuery.Append(" WHERE (U.U_Id  NOT IN('Adm','Aut','Reg') ");
						// The flag also drops groups whose role is GrpAdm or GrpAut.
						if (IncludeApplicationAccessAllowedGroupsOnly)
						{
							SqlQuery.Append(" AND U.Role NOT IN('SysAdm','SysAut','SysReg','EntAdm','EntAut', 'GrpAdm', 'GrpAut'))");
						}
						else
						{
							SqlQuery.Append(" AND U.Role NOT IN('SysAdm','SysAut','SysReg','EntAdm','EntAut'))");
						}
						SqlQuery.Append(" AND EM.Entity_Name = ");
						SqlQuery.Append(QS(in_EntityName));
						SqlQuery.Append(" AND U.Users_Entity_Id = EM.Entity_Id");
					}
				}
				SqlQuery.Append(" Order By U.U_Id Asc ");


				funRes = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SqlQuery.ToString());
			}
			catch (Exception ex)
			{
				throw;
			}

			finally
			{
				{
					SqlQuery = null;
				}
			}

			return funRes;
		}

		/// <summary>
		/// Reads registered applications, optionally filtered by a contains-match on one field,
		/// ordered by App_Id. Optional Registeration columns are probed on every call and replaced
		/// by constants when absent: 'NA', 1, 0 and 1.
		/// </summary>
		internal DataTable DB_Read_RegistrationInfo(PelroRio.DataContracts.Enums.LSS.FilterOn strFilterOn, string strFilter)
		{
			var funRes = default(DataTable);

			var SqlQuery = new StringBuilder();
			try
			{
				IFINIQDBAccess dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				SqlQuery.Append(" SELECT ");
				SqlQuery.Append(" ISNULL(App_No,'') AS AppNo, ");
				SqlQuery.Append(" App_Id [AppId], App_Name [AppName], ");
				SqlQuery.Append(" ISNULL(App_Path,'') AS AppPath, ");
				SqlQuery.Append(" ISNULL(Registeration_Date,'') AS RegisterationDate, ");
				SqlQuery.Append(" ISNULL(Created_By,'') AS CreatedBy, ");
				SqlQuery.Append(" ISNULL(App_Version,'') AS AppVersion, ");
				SqlQuery.Append(" ISNULL(App_Expiry_Date,'') AS AppExpiryDate, ");
				SqlQuery.Append(" ISNULL(convert(varchar(5),App_Warning_Days),'') AS AppWarningDays,");
				SqlQuery.Append(" ISNULL(convert(varchar(5),App_Max_Copies),'0') AS AppMaxCopies, ");
				SqlQuery.Append(" ISNULL(App_Misc1,'') AS AppMisc1, ");
				SqlQuery.Append(" ISNULL(App_Misc2,'') AS AppMisc2, ");
				SqlQuery.Append(" ISNULL(App_Help,'') AS AppHelp, ");
				SqlQuery.Append(" ISNULL(App_Password,'') AS AppPassword, ");

				// The AppPassword line above ends with a comma, so this first optional column has
				// none, while every later column starts with one; keep that order when adding
				// columns.
				if (dbAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_DnetVersion"))
				{
					SqlQuery.Append(" App_DnetVersion AS AppDnetVersion ");
				}
				else
				{
					SqlQuery.Append(" 'NA' AS AppDnetVersion");
				}

				if (dbAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "Allow_App_Access"))
				{
					SqlQuery.Append(" ,Allow_App_Access AS AllowAppAccess ");
				}
				else
				{
					SqlQuery.Append(" ,1 AS AllowAppAccess");
				}

				if (dbAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_Menu_Order"))
				{
					SqlQuery.Append(" ,App_Menu_Order AS AppMenuOrder ");
				}
				else
				{
					SqlQuery.Append(" ,0 AS AppMenuOrder");
				}

				SqlQuery.Append(" ,App_MenuHeader_Caption AS AppMenuHeaderCaption ");

				if (dbAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "Allow_App_Menu_Access"))
				{
					SqlQuery.Append(" ,Allow_App_Menu_Access AS Allow_App_Menu_Access ");
				}
				else
				{
					SqlQuery.Append(" ,1 AS Allow_App_Menu_Access");
				}

				SqlQuery.Append(" FROM Registeration ").Append(DB_Com_Methods.WNLC());

				// WHERE is written once here, and the switch supplies its condition. Example:
				// AppName with "pay" yields WHERE App_Name LIKE '%pay%'.
				if (strFilterOn != PelroRio.DataContracts.Enums.LSS.FilterOn.NoFilter)
				{
					SqlQuery.Append(" WHERE ");
				}

				switch (strFilterOn)
				{
					case PelroRio.DataContracts.Enums.LSS.FilterOn.AppID:
						{
							SqlQuery.Append(" App_Id LIKE '%" + Core_String.ChkApostrophe(strFilter) + "%'");
							break;
						}

					case PelroRio.DataContracts.Enums.LSS.FilterOn.AppName:
						{
							SqlQuery.Append(" App_Name LIKE '%" + Core_String.ChkApostrophe(strFilter) + "%'");
							break;
						}

					case PelroRio.DataContracts.Enums.LSS.FilterOn.AppPath:
						{
							SqlQuery.Append(" App_Path LIKE '%" + Core_String.ChkApostrophe(strFilter) + "%'");
							break;
						}

					case PelroRio.DataContracts.Enums.LSS.FilterOn.Misc:
						{
							// Misc matches either misc column, since the two LIKEs are joined by
							// OR.
							SqlQuery.Append(" App_Misc1 LIKE '%" + Core_String.ChkApostrophe(strFilter) + "%'");
							SqlQuery.Append(" OR App_Misc2 LIKE '%" + Core_String.ChkApostrophe(strFilter) + "%'");
							break;
						}
				}

				SqlQuery.Append(" ORDER BY App_Id ");
				funRes = dbAccess.GetDataTable(SqlQuery.ToString());
			}
			catch (Exception ex)
			{
				throw;
			}

			finally
			{
				{

					SqlQuery = null;
				}
			}

			return funRes;
		}

		/// <summary>
		/// Returns true when at least one row of the table has the field equal to the given text.
		/// Table and field names go into the SQL as given; only the value passes through QS.
		/// </summary>
		internal bool IsRecordDuplicate(string strTableName, string strFieldName, string strFieldText)
		{
			var funRes = default(bool);
			var sqlQuery = string.Empty;
			try
			{
				sqlQuery = "SELECT COUNT(*) FROM " + strTableName + " WITH(NOLOCK) WHERE " + strFieldName + " = " + QS(strFieldText);
				funRes = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ExecuteIntegerScalar(sqlQuery) > 0;
			}
			catch (Exception ex)
			{
				throw;
			}

			return funRes;

		}
	}
}
