/*
 * Reads and updates user, group, login and department records for a partial data-access class,
 * building SQL text with a StringBuilder and running it through an accessor from
 * PELRORIO_DB_FACTORY. Values are passed as named parameters, while database names come from
 * PELRORIO_DBN.Instance(). Lookups return a DataTable, a nullable DateTime or a bool, and writes
 * report a Database_Transaction_Response. The methods that take an IFINIQDBAccess argument run on
 * the caller's accessor, which is how Authorise_Group keeps its steps inside one transaction that
 * it commits at the end or rolls back when any step throws. Every catch block records the error
 * with ProjectData.SetProjectError and rethrows it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Text;
using static PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY;
using PelroRio.BO.LSSLIB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using static PelroRio.SVCLib.Core.DB.PELRORIO_DBN;
using static PelroRio.SVCLib.Core.LSS.PelroRio_LoginHandler;
using PelroRio.DataContracts.LSS;
using static PelroRio.SVCLib.Core.DB.DB_Com_Methods;
using System.Security.Cryptography;

namespace PelroRio.BO.LSSLIB
{
	internal partial class PELRORIO_LSS_DB
	{
		/// <summary>
		/// Returns the detail row of one group. TableFlag "N" reads the NewUser and NewLogin
		/// tables, and "E" reads Users and Login. The flag comparison is case-sensitive, so "n"
		/// matches neither branch and nothing is appended to the query.
		/// </summary>
		internal System.Data.DataTable GetGroupInfoByID(string TableFlag, string GroupID)
		{
			string LogonHoursCol = string.Empty;
			List<string> Columns;
			string AdminAndAutCols = string.Empty;
			StringBuilder SQLBld = new StringBuilder();

			// The column list is checked once here and used by both branches, so the query only
			// names U_LogonHoursBitmap when that column exists.
			Columns = GetGroupTableColumns();
			if (Columns.Contains("U_LogonHoursBitmap"))
				LogonHoursCol = ", U.U_LogonHoursBitmap AS LogonHours ";
			else
				LogonHoursCol = ", '' AS LogonHours ";

			// When group-level administration is off, the query still returns the two columns but
			// fills them with empty strings, so callers always get the same column names.
			if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration == true)
				AdminAndAutCols = " ,Group_Admin [Group Admin], Group_Aut [Group Aut]";
			else
				AdminAndAutCols = " ,'' [Group Admin], '' [Group Aut]";

			StringBuilder GroupInfoSQLBld = SQLBld;

			// The N branch adds an empty LogonHours column only when the bitmap column exists. If
			// it is absent, the N result has no LogonHours column, while the E result always has
			// one.
			if (Operators.CompareString(TableFlag, "N", false) == 0)
            {
				GroupInfoSQLBld.Append(" ");
				GroupInfoSQLBld.Append(" SELECT DISTINCT 'N' AS [Group], NU.NU_Id AS [Group Id],EM.Entity_Name AS [Entity Name], NU.NU_Status AS [Status], ");
				GroupInfoSQLBld.Append(" NU.[Name] AS [Name], NU.Role AS [Role], NU.[Group] AS [Group Name], NU.Address AS [Address],");
				GroupInfoSQLBld.Append(" NU.Mobile AS [Mobile], NU.Phone AS [Phone], NU.Fax As [Fax],  NU.Email AS [Email], ");
				GroupInfoSQLBld.Append(" NU.NU_Entity_Id AS [Entity Id], ");
				// Correlated subquery: counts the NewLogin rows tied to this group, for example 3
				// logins gives UserLoginCount = 3, and no logins gives 0.
				GroupInfoSQLBld.Append(" (Select count(*) From NewLogin NL WITH(NOLOCK) where NL.U_Id = NU.NU_Id) AS [UserLoginCount] ");

				if (Columns.Contains("U_LogonHoursBitmap"))
					GroupInfoSQLBld.Append(", '' AS LogonHours ");
				GroupInfoSQLBld.Append(AdminAndAutCols);
				GroupInfoSQLBld.Append(" FROM NewUser NU WITH(NOLOCK) LEFT OUTER JOIN Entity_Master EM WITH(NOLOCK) ");
				GroupInfoSQLBld.Append(" ON NU.NU_Entity_ID = EM.Entity_ID");
				GroupInfoSQLBld.Append(" WHERE NU.NU_ID = @GroupID ");
			}
			else if (Operators.CompareString(TableFlag, "E", false) == 0)
			{
				// Only the E branch returns AllowMobileDeviceAccessYN, and ISNULL turns a missing
				// value into 'N'.
				GroupInfoSQLBld.Append(" SELECT DISTINCT 'E' AS [Group], U.U_Id AS [Group Id],EM.Entity_Name AS [Entity Name], U.U_Status AS [Status],");
				GroupInfoSQLBld.Append(" U.[Name] AS [Name], U.Role AS [Role],U.[Group] AS [Group Name], U.Address AS [Address],");
				GroupInfoSQLBld.Append(" U.Mobile AS [Mobile], U.Phone AS [Phone],U.Fax As [Fax], U.Email AS [Email], ");
				GroupInfoSQLBld.Append(" U.Users_Entity_Id AS [Entity Id], ISNULL(AllowMobileDeviceAccessYN,'N') As [AllowMobileDeviceAccessYN], ");
				GroupInfoSQLBld.Append(" (Select count(*) From Login L WITH(NOLOCK) where L.U_Id = U.U_Id) AS [UserLoginCount] ");
				// Either the real bitmap column or an empty string, as chosen above.
				GroupInfoSQLBld.Append(LogonHoursCol);
				GroupInfoSQLBld.Append(AdminAndAutCols);
				// The LEFT OUTER JOIN keeps the group even when its entity id has no Entity_Master
				// row, in which case Entity Name comes back NULL.
				GroupInfoSQLBld.Append(" FROM Users U WITH(NOLOCK) LEFT OUTER JOIN Entity_Master EM WITH(NOLOCK) ");
				GroupInfoSQLBld.Append(" ON U.Users_Entity_ID = EM.Entity_ID");
				GroupInfoSQLBld.Append(" WHERE U.U_ID = @GroupID ");
			}

			IFINIQDBAccess finIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
			// GroupID goes in as a parameter, never concatenated into the SQL text. The same
			// @GroupID name is used by both branches.
			IDbDataParameter[] Params = new IDbDataParameter[] { finIQDBAccess.GetINParameter("@GroupID", GroupID, DbType.String) };

			return finIQDBAccess.GetDataTable(SQLBld.ToString(), Params);
		}

		/// <summary>
		/// Lists the departments stored in Common_Data under the LSS_GROUP_DEPARTMENTS type.
		/// Through the ref arguments it tells the caller to use the single Department column for
		/// both the displayed text and the bound value.
		/// </summary>
		internal System.Data.DataTable GetDepartmentList(ref string DisplayMember, ref string ValueMember)
		{
			System.Data.DataTable functionReturnValue = null;
			StringBuilder SQLBld = null;
			System.Data.DataTable DT = null;

			try
			{
				SQLBld = new StringBuilder();

				// These names must match the alias [Department] in the SELECT below, or binding by
				// column name fails.
				DisplayMember = "Department";
				ValueMember = "Department";

				StringBuilder dtSQLBld = SQLBld;

				dtSQLBld.Append(" SELECT Data_Value [Department] ");
				dtSQLBld.Append(" FROM Common_Data WITH (NOLOCK) ");
				dtSQLBld.Append(" WHERE Data_Type = 'LSS_GROUP_DEPARTMENTS' ");

				DT = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().GetDataTable(SQLBld.ToString());

				functionReturnValue = DT;
				return functionReturnValue;
			}
			catch (Exception ex)
			{
                ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				throw;
			}
			finally
			{
				SQLBld = null;
			}
		}

		/// <summary>
		/// Returns the login id in the UserID column when the searched login falls inside the scope
		/// that the logged-in user's role may maintain, and an empty table when it does not. Role
		/// names are compared case-sensitively.
		/// </summary>
		internal System.Data.DataTable DB_Get_Login_StatusMaintenanceInfo(string LoggedInUserID, string LoggedInUserRole, string SearchedUserID)
		{
			System.Data.DataTable functionReturnValue = null;
			StringBuilder SQLBld = null;

			try
			{
				SQLBld = new StringBuilder();

				SQLBld.Append(" SELECT ");
				SQLBld.Append(" ISNULL(L.L_ID,'') AS [UserID]");
				// The tables are qualified with the common database name, so the query reads the
				// Login and Users tables of the common database whichever database the accessor
				// connects to.
				SQLBld.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login L ").Append(WNLC());
				SQLBld.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users U ").Append(WNLC());
				SQLBld.Append(" ON L.U_ID = U.U_ID ");

				if (IsMultiEntityEnabled())
				{
					// SysAdm sees logins whose user role is one of the seven system, entity and
					// super roles listed.
					if (Operators.CompareString(LoggedInUserRole, "SysAdm", false) == 0)
					{
						SQLBld.Append(" WHERE U.Role IN ('SysAdm', 'SysAut', 'SysReg', 'EntAdm', 'EntAut', 'SupAdm', 'SupAut')");
					}
					else if (Operators.CompareString(LoggedInUserRole, "SupAdm", false) == 0)
					{
						// SupAdm is limited to users whose entity is mapped to the logged-in user
						// in Entity_Member_Map with member type 'SELA'.
						SQLBld.Append(" INNER JOIN  Entity_Member_Map EMM ").Append(WNLC());
						SQLBld.Append(" ON U.Users_Entity_Id = EMM.Entity_Id ");
						SQLBld.Append(" AND EMM.Member_Type = 'SELA' ");
						SQLBld.Append(" WHERE EMM.Member_Id = @LoggedInUserID");
					}
					else if (modLSSCommon.CheckExistsInCSV("GrpAdm,GrpAut", LoggedInUserRole))
					{
						// For the group roles, the subquery keeps users whose Group_Admin or
						// Group_Aut matches the U_ID of the logged-in login. The WHERE then keeps
						// only users whose role is 'Application'.
						if (Operators.CompareString(LoggedInUserRole, "GrpAdm", false) == 0)
							SQLBld.Append(" AND U.Group_Admin IN (Select U_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = @LoggedInUserID)");

						if (Operators.CompareString(LoggedInUserRole, "GrpAut", false) == 0)
							SQLBld.Append(" AND U.Group_Aut IN (Select U_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = @LoggedInUserID)");

						SQLBld.Append(" WHERE U.Role = 'Application'");
					}
					else
					{
						// Any other role is limited to logins in the same entity as the logged-in
						// login.
						SQLBld.Append(" WHERE L.Login_Entity_Id IN ( SELECT Login_Entity_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) Where L_ID = @LoggedInUserID)");
					}
				}
				else
				{
					// The always-true condition lets the searched-user filter below start with AND
					// in every branch.
					SQLBld.Append(" WHERE 1=1 ");
				}

				SQLBld.Append(" AND (L.L_ID = @SearchedUserID)");

				IFINIQDBAccess FinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
				// A null argument is sent as an empty string, so a null searched id matches no
				// login row unless a row has an empty L_ID.
				IDbDataParameter[] Params = new IDbDataParameter[]
				{
					FinIQDBAccess.GetINParameter("@LoggedInUserID", LoggedInUserID ?? string.Empty, DbType.String),
					FinIQDBAccess.GetINParameter("@SearchedUserID", SearchedUserID ?? string.Empty, DbType.String)
				};

				functionReturnValue = FinIQDBAccess.GetDataTable(SQLBld.ToString(), Params);
				return functionReturnValue;
			}
			catch (Exception ex)
			{
                ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				throw;
			}
			finally
			{
				SQLBld = null;
			}
		}

		private Database_Transaction_Response DB_CreateRM_For_Login(string UserID, int EntityID, string IPAddress, IFINIQDBAccess oDBAccess)
		{
			Database_Transaction_Response functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
			List<IDbDataParameter> SQLParams = null;

			try
			{
				if (oDBAccess == null)
				{
					// With no accessor passed in, a new one is opened on the common database. The
					// procedure name below is qualified with the customer database name, so it is
					// found from that connection.
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}

				SQLParams = new List<IDbDataParameter>();

				SQLParams.Add(oDBAccess.GetINParameter("@IPAddress", IPAddress, DbType.String));
				// The numeric entity id is sent as a string, for example 12 becomes "12".
				SQLParams.Add(oDBAccess.GetINParameter("@EntityId", Conversions.ToString(EntityID), DbType.String));

				SQLParams.Add(oDBAccess.GetINParameter("@Login", UserID, DbType.String));

				var Success = oDBAccess.GetOUTParameter("@Success", 0, DbType.String);
				SQLParams.Add(Success);

				bool Result = oDBAccess.ExecuteStoredProc(PELRORIO_DBN.Instance().CustomerDbName + "..USP_Auto_LoginRMMapping", SQLParams.ToArray());

				// The check only reads Success.Value after ruling out DBNull, since a procedure
				// that never sets the output leaves it DBNull.
				if (Result == true && Success.Value != DBNull.Value && Operators.CompareString("1", Success.Value.ToString(), false) == 0)
                {
					functionReturnValue = Database_Transaction_Response.Db_Successful;
					return functionReturnValue;
				}
                else
                    functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;

                // Reached whenever the check above fails. The catch below rethrows this exception,
                // so callers see the failure as an OperationCanceledException.
                throw new OperationCanceledException("Auto create RM process (USP_Auto_LoginRMMapping) failed to provide expected output!");


            }
            catch (Exception ex)
			{
                ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				throw;
			}
			finally
			{
				// Clearing the local reference does not affect an accessor that the caller passed
				// in, because the parameter is a copy of the reference.
				oDBAccess = null;
				SQLParams = null;
			}
		}

        /// <summary>
        /// Mirror of DB_CreateRM_For_Login that calls USP_Deactivate_Auto_LoginRMMapping without an
        /// IP address. It uses the same "1" success test and throws on any other outcome.
        /// </summary>
        private Database_Transaction_Response DB_DeactivateAutoCreateRM_For_Login(string UserID, int EntityID, IFINIQDBAccess oDBAccess)
        {
            Database_Transaction_Response functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
            List<IDbDataParameter> SQLParams = null;

            try
            {
                if (oDBAccess == null)
                {
                    // Unlike the create method, the accessor opened here without a caller's
                    // accessor is for the customer database.
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }

                SQLParams = new List<IDbDataParameter>();

                SQLParams.Add(oDBAccess.GetINParameter("@EntityId", Conversions.ToString(EntityID), DbType.String));

                SQLParams.Add(oDBAccess.GetINParameter("@Login", UserID, DbType.String));

                var Success = oDBAccess.GetOUTParameter("@Success", 0, DbType.String);
                SQLParams.Add(Success);

                bool Result = oDBAccess.ExecuteStoredProc(PELRORIO_DBN.Instance().CustomerDbName + "..USP_Deactivate_Auto_LoginRMMapping", SQLParams.ToArray());

                if (Result == true && Success.Value != DBNull.Value && Operators.CompareString("1", Success.Value.ToString(), false) == 0)
                {
                    functionReturnValue = Database_Transaction_Response.Db_Successful;
                    return functionReturnValue;
                }
                else
                    functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;

                throw new OperationCanceledException("Deactivate Auto create RM process (USP_Deactivate_Auto_LoginRMMapping) failed to provide expected output!");


            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw;
            }
            finally
            {
                oDBAccess = null;
                SQLParams = null;
            }
        }  
        
        /// <summary>
        /// Lists the active RM departments from Common_Data type EQC_RM_DeptName, showing
        /// Data_Value as the name and binding Misc1 as the code. Rows whose Misc2 is not exactly
        /// 'Active' are left out.
        /// </summary>
        public System.Data.DataTable GetAllRMDepartments(ref string DisplayMember, ref string ValueMember)
        {
            System.Data.DataTable functionReturnValue = null;
            StringBuilder SQLBld = null;
            System.Data.DataTable DT = null;
        
            try
            {
                SQLBld = new StringBuilder();

                // These names must match the [DepartmentName] and [DepartmentCode] aliases below.
                DisplayMember = "DepartmentName";
                ValueMember = "DepartmentCode";

                StringBuilder dtSQLBld = SQLBld;

                dtSQLBld.Append(" SELECT Data_Value [DepartmentName] ");
                dtSQLBld.Append(" , Misc1 AS [DepartmentCode] ");
                dtSQLBld.Append(" FROM Common_Data WITH (NOLOCK) ");
                dtSQLBld.Append(" WHERE Data_Type = 'EQC_RM_DeptName' AND Misc2='Active'");

                DT = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().GetDataTable(SQLBld.ToString());

                functionReturnValue = DT;
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw;
            }
            finally
            {
                SQLBld = null;
            }
        }

        /// <summary>
        /// Reads a login's Created_At from Login_Misc through an output parameter, rather than
        /// returning a result set.
        /// </summary>
        internal Nullable<DateTime> GetUserCreateTimeFromLoginMisc(string L_Id)
        {
            try
            {
                Nullable<DateTime> functionReturnValue = default(Nullable<DateTime>);
                StringBuilder SQLBld = null;
                List<IDbDataParameter> Params;
                IFINIQDBAccess FinIQDBAccess;
                SQLBld = new StringBuilder();

                // The SELECT assigns the column into @CreatedAt. If no row matches L_ID, the query
                // leaves the variable unassigned.
                SQLBld.Append("SELECT @CreatedAt = Created_At FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(@"..Login_Misc WITH(NOLOCK) WHERE L_ID = @L_ID");

                FinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                Params = new List<IDbDataParameter>();

                Params.Add(FinIQDBAccess.GetINParameter("@L_ID", L_Id, DbType.String));
                var PAR_CreatedAt = FinIQDBAccess.GetOUTParameter("@CreatedAt", 0, DbType.DateTime);
                Params.Add(PAR_CreatedAt);
                
                FinIQDBAccess.ExecuteSQL(SQLBld.ToString(), Params.ToArray());
                // A DBNull output becomes a null return, so callers must handle a missing creation
                // time.
                if (!(Information.IsDBNull(RuntimeHelpers.GetObjectValue(PAR_CreatedAt.Value))))
                {
                    functionReturnValue = (Nullable<DateTime>)PAR_CreatedAt.Value;
                }

                return functionReturnValue;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw;
            }
        }

        /// <summary>
        /// Returns when a login was last reactivated, taken from Login_Misc. It returns null for an
        /// empty or null id, for no matching row, or for a NULL column value.
        /// </summary>
        internal Nullable<DateTime> GetLastLoginStatusReactivatedDateTime(string PelroRioLoginID)
        {
            Nullable<DateTime> functionReturnValue = default(Nullable<DateTime>);
            StringBuilder CommandBld = null;
            List<IDbDataParameter> Params = null;
            IFINIQDBAccess FinIQDBAccess = null;

            try
            {

                // Operators.CompareString treats null as an empty string, and no string sorts
                // below empty, so this test catches both null and "" before any query runs.
                if (Operators.CompareString(PelroRioLoginID, string.Empty, false) <= 0)
                {
                    return functionReturnValue;
                }

                CommandBld = new StringBuilder();

                StringBuilder SQLBld = CommandBld;
                SQLBld.Append(" SELECT  L_Status_Reactivated_At FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Misc ").Append(WNLC());
                SQLBld.Append(" WHERE L_ID = @PelroRioLoginID ");

                Params = new List<IDbDataParameter>();
                FinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                Params.Add(FinIQDBAccess.GetINParameter("@PelroRioLoginID", PelroRioLoginID, DbType.String));
                DataTable resultDataTable = FinIQDBAccess.GetDataTable(CommandBld.ToString(), Params.ToArray());

                // Only the first row is read. Checking for NULL before the cast avoids an invalid
                // cast from DBNull.
                if (resultDataTable != null && resultDataTable.Rows.Count > 0 && !resultDataTable.Rows[0].IsNull("L_Status_Reactivated_At"))
                {
                    functionReturnValue = (DateTime)resultDataTable.Rows[0]["L_Status_Reactivated_At"];
                }

                return functionReturnValue;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw;
            }
            finally
            {
                CommandBld = null;
                Params = null;
                FinIQDBAccess = null;
            }
        }

        /// <summary>
        /// Stamps the deactivation time and actor on the login's Login_Misc row. GETDATE() takes
        /// the time from the database server, not the application host.
        /// </summary>
        internal Database_Transaction_Response DB_Update_LoginStatus_DeactivatedAt_In_LoginMisc(string PelroRioLoginID, String AuditActionBy)
        {
            Database_Transaction_Response functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
            StringBuilder CommandBld = null;
            List<IDbDataParameter> Params = null;
            IFINIQDBAccess FinIQDBAccess = null;

            try
            {
                CommandBld = new StringBuilder();

                StringBuilder SQLBld = CommandBld;
                SQLBld.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Misc ").Append(WRLC());
                SQLBld.Append(" SET L_Status_Deactivated_At = GETDATE(), L_Status_Deactivated_By = @AuditActionBy ");
                SQLBld.Append(" WHERE L_ID = @PelroRioLoginID ");

                Params = new List<IDbDataParameter>();
                FinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                Params.Add(FinIQDBAccess.GetINParameter("@AuditActionBy", AuditActionBy, DbType.String));
                Params.Add(FinIQDBAccess.GetINParameter("@PelroRioLoginID", PelroRioLoginID, DbType.String));


                // The outcome follows the boolean that ExecuteSQL returns for the statement.
                if (FinIQDBAccess.ExecuteSQL(CommandBld.ToString(), Params.ToArray()))
                {
                    functionReturnValue = Database_Transaction_Response.Db_Successful;
                    return functionReturnValue;
                }
                else
                    functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;

                return functionReturnValue;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw;
            }
            finally
            {
                CommandBld = null;
                Params = null;
                FinIQDBAccess = null;
            }
        }

        /// <summary>
        /// Counterpart of the deactivation update: it sets L_Status_Reactivated_At and _By, and
        /// this is the value that GetLastLoginStatusReactivatedDateTime reads back.
        /// </summary>
        internal Database_Transaction_Response DB_Update_LoginStatus_ReactivatedAt_In_LoginMisc(string PelroRioLoginID, String AuditActionBy)
        {
            Database_Transaction_Response functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
            StringBuilder CommandBld = null;
            List<IDbDataParameter> Params = null;
            IFINIQDBAccess FinIQDBAccess = null;

            try
            {
                CommandBld = new StringBuilder();

                StringBuilder SQLBld = CommandBld;
                SQLBld.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Misc ").Append(WRLC());
                SQLBld.Append(" SET L_Status_Reactivated_At = GETDATE(), L_Status_Reactivated_By = @AuditActionBy ");
                SQLBld.Append(" WHERE L_ID = @PelroRioLoginID ");

                Params = new List<IDbDataParameter>();
                FinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                Params.Add(FinIQDBAccess.GetINParameter("@AuditActionBy", AuditActionBy, DbType.String));
                Params.Add(FinIQDBAccess.GetINParameter("@PelroRioLoginID", PelroRioLoginID, DbType.String));


                if (FinIQDBAccess.ExecuteSQL(CommandBld.ToString(), Params.ToArray()))
                {
                    functionReturnValue = Database_Transaction_Response.Db_Successful;
                    return functionReturnValue;
                }
                else
                    functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;

                return functionReturnValue;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw;
            }
            finally
            {
                CommandBld = null;
                Params = null;
                FinIQDBAccess = null;
            }
        }

        /// <summary>
        /// Asks PELRORIO_CheckExternalUserIDAlreadyMappped whether the external user id in the
        /// request is already mapped in a conflicting way. It returns the procedure's boolean, and
        /// passes its error code and message back through the ref arguments.
        /// </summary>
        internal bool IsExternalUserIDAlreadyMappped(ExternalUserRoleConflictCheckRequest Request, ref string ResponseMessage, ref int ErrorCode)
        {
            try
            {
                // A missing PelroRio user ID is reported as a conflict (true) so callers block the
                // mapping, and the message is set here rather than by the procedure.
                if (Operators.CompareString(Request.PelroRioUserID, string.Empty, false) <= 0)
                {
                    ResponseMessage = "PelroRio user id should not be empty!";
                    return true;
                }

                // Without an external id there is nothing to check, so the method returns false
                // without calling the procedure, and ResponseMessage and ErrorCode keep the
                // caller's values.
                if (Operators.CompareString(Request.ExternalUserID, string.Empty, false) <= 0)
                    return false;

                List<IDbDataParameter> itemColl = new List<IDbDataParameter>();
                IFINIQDBAccess FinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                // The whole request goes to the procedure as one XML string, built by
                // GetDuplicateExternalMappingCheckRequestXML.
                itemColl.Add(FinIQDBAccess.GetINParameter("@RequestXML", GetDuplicateExternalMappingCheckRequestXML(Request), DbType.String));

                var PAR_ErrorCode = FinIQDBAccess.GetOUTParameter("@ErrorCode", 0, DbType.Int32);
                itemColl.Add(PAR_ErrorCode);
                // The message output is sized for 4000 characters, and the other outputs use size
                // 0.
                var PAR_ResponseMessage = FinIQDBAccess.GetOUTParameter("@ResponseMessage", 4000, DbType.String);
                itemColl.Add(PAR_ResponseMessage);
                var PAR_ConflictingMappingFound = FinIQDBAccess.GetOUTParameter("@ConflictingMappingFound", 0, DbType.Boolean);
                itemColl.Add(PAR_ConflictingMappingFound);

                FinIQDBAccess.ExecuteStoredProc("PELRORIO_CheckExternalUserIDAlreadyMappped", itemColl.ToArray());

                // Each output is copied only when it is not DBNull, so a value the procedure
                // leaves unset keeps whatever the caller passed in.
                if (PAR_ErrorCode.Value != DBNull.Value)
                    ErrorCode = Convert.ToInt32(RuntimeHelpers.GetObjectValue(PAR_ErrorCode.Value));

                if (PAR_ResponseMessage.Value != DBNull.Value)
                    ResponseMessage = Conversions.ToString(PAR_ResponseMessage.Value);

                // An unset conflict flag is read as false, meaning no conflict.
                bool conflictingMappingFound = false;
                if (PAR_ConflictingMappingFound.Value != DBNull.Value)
                    conflictingMappingFound = Conversions.ToBoolean(PAR_ConflictingMappingFound.Value);

                return conflictingMappingFound;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw;
            }
        }

        /// <summary>
        /// Packs the request into a one-row DataSet and serialises it. GetXml uses the DataSet name
        /// UserInfo as the root element and CurrentExternalUserMap as the row element, with one
        /// child element per column.
        /// </summary>
        private string GetDuplicateExternalMappingCheckRequestXML(ExternalUserRoleConflictCheckRequest Request)
        {
            try
            {
                DataSet resultDataSet = new DataSet("UserInfo");
                DataTable CurrentExternalUserMap = resultDataSet.Tables.Add("CurrentExternalUserMap");
                CurrentExternalUserMap.Columns.Add("PelroRioUserID");
                CurrentExternalUserMap.Columns.Add("PelroRioGroupID");
                CurrentExternalUserMap.Columns.Add("ExternalUserID");
                CurrentExternalUserMap.Columns.Add("PelroRioGroupRole");
                // EntityID is the only typed column, and the rest default to string.
                CurrentExternalUserMap.Columns.Add("EntityID", typeof(int));

                DataRow row = CurrentExternalUserMap.NewRow();
                row["PelroRioUserID"] = Request.PelroRioUserID;
                row["PelroRioGroupID"] = Request.PelroRioGroupID;
                row["ExternalUserID"] = Request.ExternalUserID;
                row["PelroRioGroupRole"] = Request.PelroRioGroupRole;
                row["EntityID"] = Request.PelroRioEntityID;
                CurrentExternalUserMap.Rows.Add(row);

                return resultDataSet.GetXml();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw;
            }
        }

        /// <summary>
        /// Authorises a group inside one transaction opened here. For a pending group (TableFlag
        /// "N"), it first moves the user with DB_Transfer_User and then deletes the NewUser record.
        /// It then deletes the app-access record and commits.
        /// </summary>
        internal Database_Transaction_Response Authorise_Group(ref PelroRioGroupInfoDTO I_UserInfo, string AuditIPAddress, string SessionUserID, int SessionUserHomeEntityID, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, string CurrentHostName, string CurrentHostOSName, string ActionRemarks, ref string LicenseAlertMessage, ref string AuthorisationResponseMessage)
        {
            IFINIQDBAccess oDBAccess = null;

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                // Each step below receives this accessor, so their writes share the transaction
                // and are committed or rolled back together.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                if (Operators.CompareString(I_UserInfo.TableFlag, "N", false) == 0)
                {
                    switch (DB_Transfer_User(ref I_UserInfo, CurrentHostName, AuditIPAddress, CurrentHostOSName,
                       SessionUserID, SessionUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, ActionRemarks, oDBAccess))
                    {
                        // The NewUser row is removed only after a successful transfer, so a failed
                        // transfer leaves the pending record in place.
                        case var @case when @case == Database_Transaction_Response.Db_Successful:
                            {
                                DB_Delete_Group("NewUser", I_UserInfo, AuditIPAddress,
                                    SessionUserID, SessionUserHomeEntityID, CurrentHostName, CurrentHostOSName,
                                    UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, ActionRemarks, ref AuthorisationResponseMessage,
                                    oDBAccess);

                                break;
                            }

                        case var case1 when case1 == Database_Transaction_Response.DB_Unsuccessful:
                        // Unsuccessful and NONE results return DB_Unsuccessful straight away,
                        // without reaching the app-access deletion or the commit below.
                        case var case2 when case2 == Database_Transaction_Response.NONE:
                            {
                                return Database_Transaction_Response.DB_Unsuccessful;
                            }
                    }
                }



                // This runs for every flag, including groups that are not "N", which skip the
                // transfer block.
                DB_Delete_AppAccess_Record(CurrentHostName, CurrentHostOSName, AuditIPAddress,
                    UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, SessionUserID,
                    SessionUserHomeEntityID, "", "", "", oDBAccess);

                oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);

                return Database_Transaction_Response.Db_Successful;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                // Rolls back only when the accessor was created. If the factory call itself threw,
                // there is no transaction to undo.
                if (!Information.IsNothing(oDBAccess))
                {
                    oDBAccess.RollBackTransaction(true);
                }
                throw;
            }
            finally
            {
                oDBAccess = null;
            }
        }

    }
}
