/*
 * Reads and writes the login and session records behind user sign-in: it looks up a user's role,
 * stamps encrypted password change and expiry dates, appends login and logout rows to auditLogin,
 * opens or closes the per-user LoginDetails session row, and checks table and column shape. Most
 * methods accept an optional accessor and, when it is null, obtain one for the common database
 * from PELRORIO_DB_FACTORY. Only DB_Update_ChangePassword_Date begins and commits a transaction,
 * and only when it created the accessor itself. The other methods run on whatever accessor they
 * get. SQL is assembled in a StringBuilder, with user values bound as parameters, and exceptions
 * are rethrown or wrapped with context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Cryptography;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.BO.LSSLIB
{
	internal partial class PELRORIO_LSS_DB
	{
		private string sExternalColExist;
		/// <summary>
		/// The constructor only sets sExternalColExist to an empty string; nothing else in this
		/// class reads or writes that field.
		/// </summary>
		public PELRORIO_LSS_DB()
		{
			sExternalColExist = "";
		}

		/// <summary>
		/// Returns the single Role value that the accessor's ExecuteStringScalar yields for the
		/// given login ID. Any exception is rethrown unchanged.
		/// </summary>
		internal string GetRoleOfUser(string UserID)
		{
			string Dbresult;

			try
			{
				StringBuilder sbldr = new StringBuilder();
				// The view name is prefixed with the common database name from PELRORIO_DBN, while
				// the accessor itself is opened on DBN.CommonDBName.
				sbldr.Append(" SELECT [Role] FROM ");
				sbldr.Append(PELRORIO_DBN.Instance().CommonDBName);
				sbldr.Append(" vu_Login_Roles WITH(NOLOCK)");
				sbldr.Append(" WHERE LoginID = @prmUserID ");
				var oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				IDbDataParameter[] parameters = new IDbDataParameter[3];
				parameters[0] = oDBAccessor.GetINParameter("prmUserID", UserID, DbType.String);
				Dbresult = oDBAccessor.ExecuteStringScalar(sbldr.ToString(), parameters, string.Empty);
			}
			catch (Exception ex)
			{
				throw;
			}

			return Dbresult;
		}

		/// <summary>
		/// Forwards to CALL_PELRORIO_UPDATE_LOGIN with empty strings for its four string arguments,
		/// keeping the table name, login info and password-changed flag.
		/// </summary>
		private string CALL_PELRORIO_UPDATE_NEWLOGIN(IFINIQDBAccess oDBAccessor, string I_strTableName, PELRORIO_Login_Info p_udtLoginInfo, bool bPasswordIsChanged)
		{
			return CALL_PELRORIO_UPDATE_LOGIN(oDBAccessor, I_strTableName, p_udtLoginInfo, "", "", "", "", bPasswordIsChanged);
		}

		/// <summary>
		/// Writes encrypted password change and expiry dates for one login through a stored
		/// procedure and records an audit entry for the change. A caller that passes an accessor
		/// keeps control of its own transaction. With no accessor, this method opens one and owns
		/// the transaction.
		/// </summary>
		internal Database_Transaction_Response DB_Update_ChangePassword_Date(string I_LoginId, PelroRio.DataContracts.LSS.PelroRioUserProfile UserProfile, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, IFINIQDBAccess oDBAccessor = null)
		{
			bool TransControl = false;
			Database_Transaction_Response oRetVal;

			try
			{
				// TransControl records whether this method owns the transaction, so that only the
				// owner commits or rolls back.
				if ((oDBAccessor) == null)
				{
					oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					TransControl = true;
				}
				else
				{
					TransControl = false;
				}
				PELRORIO_ENCRYPT_DECRYPT oEncDecr = new PELRORIO_ENCRYPT_DECRYPT();
				string EncPasswordChangeDate;
				// Today's date is formatted as dd-MMM-yyyy before encryption, so both stored dates
				// carry no time part.
				EncPasswordChangeDate = oEncDecr.Encrypt(Strings.Format(DateAndTime.Now, "dd-MMM-yyyy"));

				string EncPasswordExpiryDate;
				var ExpiryDays = LSS_PARAM.Instance().ExpiryDays;
				// The expiry is ExpiryDays days after today's date. DateTime.Now.Date drops the
				// time before DateAdd, so with ExpiryDays = 90 the expiry falls exactly 90
				// calendar days after today.
				EncPasswordExpiryDate = Strings.Format(DateAndTime.DateAdd("d", ExpiryDays, DateTime.Now.Date), "dd-MMM-yyyy");
				EncPasswordExpiryDate = oEncDecr.Encrypt(EncPasswordExpiryDate);

				Database_Transaction_Response oDbTransResp;

				if (TransControl)
				{
					oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
				}


				List<IDbDataParameter> parameters = new List<IDbDataParameter>();
				parameters.Add(oDBAccessor.GetINParameter("@LoginID", Strings.Trim(I_LoginId), DbType.String));
				// The stored procedure and audit run only when a LOGIN row with this trimmed L_Id
				// exists.
				if (oDBAccessor.ExecuteIntegerScalar("SELECT COUNT(*) FROM LOGIN WITH(NOLOCK) WHERE L_Id = @LoginID", parameters.ToArray()) > 0)
					{
					IDataParameter[] IDPCommand = new IDataParameter[6];
					IDPCommand[0] = oDBAccessor.GetINParameter("@LoginID", I_LoginId.Trim(), DbType.String);
					IDPCommand[1] = oDBAccessor.GetINParameter("@EncPasswordChangeDate", EncPasswordChangeDate, DbType.String);
					IDPCommand[2] = oDBAccessor.GetINParameter("@EncPasswordExpiryDate", EncPasswordExpiryDate, DbType.String);
					// The procedure's ResultMsg output is bound as a 512-character string, but
					// this method never reads it.
					IDPCommand[3] = oDBAccessor.GetOUTParameter("ResultMsg",512, DbType.String);
					oDBAccessor.ExecuteStoredProc("PELRORIO_UPDATE_PASSWORD_CHANGE_EXPIRY_DATES", IDPCommand);
					string AuditSQLStr = "";
					// The audit text is rebuilt from the procedure name and its parameters, and
					// the same accessor is passed to the audit manager so the audit goes through
					// this method's accessor.
					AuditSQLStr = DB_Com_Methods.AuditSQLFromSP("PELRORIO_UPDATE_PASSWORD_CHANGE_EXPIRY_DATES", IDPCommand);
					PELRORIO_Audit_Manager.DB_AddUpdateAudit(DBN.CommonDBName, "Change Password Date", "User : " + I_LoginId, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, I_LoginId, UserProfile.HomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, AuditSQLStr, "", oDBAccessor);


				}
				else
				{
					//External have to handle if the user not exist
					oDbTransResp = Database_Transaction_Response.DB_Unsuccessful;
				}

				if (TransControl)
				{
					oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
				}

				oDbTransResp = Database_Transaction_Response.Db_Successful;
				oRetVal = oDbTransResp;
			}
			catch (Exception ex)
			{
				// Rollback happens only for a transaction this method began. A caller-supplied
				// transaction is left for the caller to resolve before the exception is rethrown.
				if (TransControl && (oDBAccessor) != null)
				{
					oDBAccessor.RollBackTransaction(true);
				}
				oRetVal = Database_Transaction_Response.Db_Error; 
				throw;
			}
			finally
			{

			}

			return oRetVal;
		}

		/// <summary>
		/// Inserts one 'I' (login) row into auditLogin. It returns Db_Successful when ExecuteSQL
		/// reports true and DB_Unsuccessful otherwise.
		/// </summary>
		internal Database_Transaction_Response AddLoginAudit(string SessionTime, string SessionHostName, string SessionHostIP, string SessionUserID, int SessionUsersHomeEntityID, string SessionOS, string ApplicationStartupPath, IFINIQDBAccess DBAccessor)
		{
			Database_Transaction_Response oRetVal;
			StringBuilder sbldr = null;
			bool bAudIdExists;
			DBN eDBN;
			IFinIQDBFactory oDBF;

			try
			{
				sbldr = new StringBuilder();
				eDBN = DBN.CommonDBName;
				oDBF = PELRORIO_DB_FACTORY.CreateFactory();
				if ((DBAccessor) == null)
				{
					DBAccessor = oDBF.GetAccessor(eDBN);
				}
				// If ID is not an identity column, the method supplies the next ID value itself.
				// The column list and the VALUES list below must therefore gain or lose the ID
				// entry together.
				bAudIdExists = DBAccessor.IsIdentitySet("AuditLogin", "ID");
				// AL_EntityID is written only when multi-entity mode is on and the column actually
				// exists in auditLogin.
				bool bMultiEntityEnabled = PelroRio_LoginHandler.IsMultiEntityEnabled() && DBAccessor.ColumnExists("auditLogin", "AL_EntityID");
				List<IDbDataParameter> parameters = new List<IDbDataParameter>();
				// Only the SQLSERVER case builds a statement. For any other DBType nothing is
				// appended, and an empty string reaches ExecuteSQL.
				switch (PELRORIO_DBN.Instance().DBType.ToUpper())
				{
					case "SQLSERVER":
						{
							sbldr.Append("INSERT INTO auditLogin (");
							if (bAudIdExists == false)
							{
								sbldr.Append("ID, ");
							}
							sbldr.Append("LogType");
							sbldr.Append(", DBUser");
							sbldr.Append(", DBType");
							sbldr.Append(", APUser");
							sbldr.Append(", APMode");
							sbldr.Append(", APPath");
							// SSTime is included only when SessionTime parses as a date. The same
							// test is repeated for the value so that columns and values stay
							// paired.
							if (Information.IsDate(SessionTime))
							{
								sbldr.Append(", SSTime");
							}
							sbldr.Append(", SSIP");
							sbldr.Append(", SSOS");
							sbldr.Append(", ID1");
							sbldr.Append(", ID2");
							sbldr.Append(", ID3");
							sbldr.Append(", CreatedAt");
							if (bMultiEntityEnabled)
							{
								sbldr.Append(", AL_EntityID");
							}
							sbldr.Append(") VALUES (");
							if (bAudIdExists == false)
							{
								// The next ID is passed through Conversion.Val and back to text,
								// so a non-numeric result becomes 0.
								sbldr.Append(Conversions.ToString(Conversion.Val(DB_Com_Methods.GetNextValue(DBAccessor, "auditLogin", "ID"))) + ", ");
							}
							sbldr.Append("'I'");
							// DBUser takes SQL Server's SYSTEM_USER, the login name of the
							// database connection, not the application user.
							sbldr.Append(", SYSTEM_USER");
							parameters.Add(DBAccessor.GetINParameter("@DBType", PELRORIO_DBN.Instance().DBType, DbType.String));
							sbldr.Append(", @DBType");
							parameters.Add(DBAccessor.GetINParameter("@APUser", SessionUserID, DbType.String));
							sbldr.Append(", @APUser");
							sbldr.Append(", " + QS("LSSV13"));
							parameters.Add(DBAccessor.GetINParameter("@APPath", ApplicationStartupPath, DbType.String));
							sbldr.Append(", @APPath");
							if (Information.IsDate(SessionTime))
							{
								parameters.Add(DBAccessor.GetINParameter("@SSTime", Core_Date.PelroRioDateTime(Conversions.ToDate(SessionTime)), DbType.String));
								sbldr.Append(", @SSTime");
							}
							parameters.Add(DBAccessor.GetINParameter("@SSIP", SessionHostIP, DbType.String));
							sbldr.Append(", @SSIP");
							parameters.Add(DBAccessor.GetINParameter("@SSOS", SessionOS, DbType.String));
							sbldr.Append(", @SSOS");
							// ID1 and ID3 take QS(string.Empty) and ID2 carries the session host
							// name. With every optional column present there are 15 columns and 15
							// values; with none there are 12 of each.
							sbldr.Append(", " + QS(string.Empty));
							parameters.Add(DBAccessor.GetINParameter("@ID2", SessionHostName, DbType.String));
							sbldr.Append(", @ID2");
							sbldr.Append(", " + QS(string.Empty));
							parameters.Add(DBAccessor.GetINParameter("@CreatedAt", Core_Date.PelroRioCurrentDateTime(), DbType.String));
							sbldr.Append(", @CreatedAt");
							if (bMultiEntityEnabled)
							{
								parameters.Add(DBAccessor.GetIntParameter("@AL_EntityID", SessionUsersHomeEntityID));
								sbldr.Append(", @AL_EntityID");
							}
							sbldr.Append(")");

							break;
						}
					default:
						{
							break;
						}
				}

				if (DBAccessor.ExecuteSQL(sbldr.ToString(), parameters.ToArray()))
				{
					oRetVal = Database_Transaction_Response.Db_Successful;
				}
				else
				{
					oRetVal = Database_Transaction_Response.DB_Unsuccessful;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				sbldr = null;
			}

			return oRetVal;
		}

		/// <summary>
		/// Inserts the matching 'O' (logout) auditLogin row, with the same column rules as
		/// AddLoginAudit: ID only without identity, SSTime only for a parseable session time,
		/// AL_EntityID only with multi-entity support.
		/// </summary>
		internal Database_Transaction_Response AddLogoutAudit(string LoggedInSessionTime, string LoggedInFromHostName, string LoggedInFromHostIP, string LoggedInUserID, int LoggedInUsersHomeEntityID, string LoggedInHostOS, string ApplicationStartupPath, IFINIQDBAccess DBAccessor)
		{
			Database_Transaction_Response oRetVal;
			StringBuilder sbldr = null;
			bool bAudIdExists;
			DBN eDBN;
			IFinIQDBFactory oDBF;

			try
			{
				eDBN = DBN.CommonDBName;
				oDBF = PELRORIO_DB_FACTORY.CreateFactory();
				if ((DBAccessor) == null)
				{
					DBAccessor = oDBF.GetAccessor(eDBN);
				}
				var oDBAccess = DBAccessor;
				bAudIdExists = oDBAccess.IsIdentitySet("AuditLogin", "ID");
				bool bMultiEntityEnabled = PelroRio_LoginHandler.IsMultiEntityEnabled() && DBAccessor.ColumnExists("auditLogin", "AL_EntityID");
				sbldr = new StringBuilder();
				List<IDbDataParameter> parameters = new List<IDbDataParameter>();

				switch (Strings.UCase(PELRORIO_DBN.Instance().DBType))
				{
					case "SQLSERVER":
						{
							// Both branches open the same INSERT; the only difference is that the
							// ID column is added when ID is not an identity.
							if (bAudIdExists == true)
							{
								sbldr.Append("INSERT INTO auditLogin (");
							}
							else
							{
								sbldr.Append("INSERT INTO auditLogin (");
								sbldr.Append("ID, ");
							}
							sbldr.Append("LogType");
							sbldr.Append(", DBUser");
							sbldr.Append(", DBType");
							sbldr.Append(", APUser");
							sbldr.Append(", APMode");
							sbldr.Append(", APPath");
							if (Information.IsDate(LoggedInSessionTime))
							{
								sbldr.Append(", SSTime");
							}
							sbldr.Append(", SSIP");
							sbldr.Append(", SSOS");
							sbldr.Append(", ID1");
							sbldr.Append(", ID2");
							sbldr.Append(", ID3");
							sbldr.Append(", CreatedAt");
							if (bMultiEntityEnabled)
							{
								sbldr.Append(", AL_EntityID");
							}
							sbldr.Append(") VALUES (");
							if (bAudIdExists == false)
							{
								sbldr.Append(Conversions.ToString(Conversion.Val(DB_Com_Methods.GetNextValue(DBAccessor, "auditLogin", "ID"))) + ", ");
							}
							sbldr.Append("'O'");
							sbldr.Append(", SYSTEM_USER");
							parameters.Add(DBAccessor.GetINParameter("@DBType", PELRORIO_DBN.Instance().DBType, DbType.String));
							sbldr.Append(", @DBType");
							parameters.Add(DBAccessor.GetINParameter("@APUser", LoggedInUserID, DbType.String));
							sbldr.Append(", @APUser");
							sbldr.Append(", " + QS("LSSV13"));
							parameters.Add(DBAccessor.GetINParameter("@APPath", ApplicationStartupPath, DbType.String));
							sbldr.Append(", @APPath");
							if (Information.IsDate(LoggedInSessionTime))
							{
								parameters.Add(DBAccessor.GetINParameter("@SSTime", Core_Date.PelroRioDateTime(Conversions.ToDate(LoggedInSessionTime)), DbType.String));
								sbldr.Append(", @SSTime");
							}
							parameters.Add(DBAccessor.GetINParameter("@SSIP", LoggedInFromHostIP, DbType.String));
							sbldr.Append(", @SSIP");
							parameters.Add(DBAccessor.GetINParameter("@SSOS", LoggedInHostOS, DbType.String));
							sbldr.Append(", @SSOS");
							sbldr.Append(", " + QS(string.Empty));
							parameters.Add(DBAccessor.GetINParameter("@ID2", LoggedInFromHostName, DbType.String));
							sbldr.Append(", @ID2");
							sbldr.Append(", " + QS(string.Empty));
							parameters.Add(DBAccessor.GetINParameter("@CreatedAt", Core_Date.PelroRioCurrentDateTime(), DbType.String));
							sbldr.Append(", @CreatedAt");
							if (bMultiEntityEnabled)
							{
								parameters.Add(DBAccessor.GetIntParameter("@AL_EntityID", LoggedInUsersHomeEntityID));
								sbldr.Append(", @AL_EntityID");
							}
							sbldr.Append(")");

							break;
						}

					default:
						{
							break;
						}
				}

				// The result of ExecuteSQL is not examined, so this method returns Db_Successful
				// whenever no exception is thrown.
				oDBAccess.ExecuteSQL(sbldr.ToString(), parameters.ToArray());

				oDBAccess = null;

				oRetVal = Database_Transaction_Response.Db_Successful;
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				sbldr = null;
			}

			return oRetVal;
		}

		/// <summary>
		/// Opens or closes the LoginDetails session row for a login ID and user name pair. Log type
		/// "I" updates or inserts the row and returns the new security token through
		/// SessionSecurityToken. Log type "O" stamps the logout time. The result is Db_Successful,
		/// DB_Unsuccessful when no row was affected, or Db_Error when execution fails or a new
		/// EMAILSERVER row would be needed.
		/// </summary>
		internal Database_Transaction_Response DB_InsertUpdate_LoginDetails(
			string I_strLoginId, string strUserId, string I_strLogType, string CurrentHostIPAddress, int HostPortNumber, string ApplicationMode, ref string SessionSecurityToken,
			IFINIQDBAccess oDBAccess)
		{
			Database_Transaction_Response oRetVal;
			string serverName = "";
			StringBuilder sbldr = null;

			try
			{
				sbldr = new StringBuilder();
				// The token is cleared first so that every early return leaves the caller with an
				// empty token rather than a stale value.
				SessionSecurityToken = string.Empty;
				List<IDbDataParameter> parameters;
				IDbDataParameter outputParamSessionSecurityToken = null;

				if (Information.IsNothing(oDBAccess))
				{
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}

				// The caller's host IP address is what ends up in Misc1 on login.
				serverName = CurrentHostIPAddress;

				parameters = new List<IDbDataParameter>();
				parameters.Add(oDBAccess.GetINParameter("@Login_ID", I_strLoginId, DbType.String));
				parameters.Add(oDBAccess.GetINParameter("@User_Name", strUserId, DbType.String));

				string strSql = "SELECT Login_ID,Login_Time,Logout_Time FROM LoginDetails WITH(NOLOCK) WHERE Login_ID = @Login_ID And User_Name = @User_Name";
				var dr = oDBAccess.GetDataTable(strSql, parameters.ToArray());
				parameters.Clear();
				parameters = null;
				// A logout with no existing session row has nothing to close. The method logs the
				// mismatch and still reports success.
				if ((Information.IsNothing(dr) || dr.Rows.Count <= 0) && Strings.UCase(I_strLogType) == "O")
				{
					modLSSCommon.WriteErrorLog("Logout request could not find to update login detail record matching user id = [" + I_strLoginId + "] & group id = [" + strUserId + "]", I_strLoginId, ApplicationMode);
					oRetVal = Database_Transaction_Response.Db_Successful;
					return oRetVal;
				}

				parameters = new List<IDbDataParameter>();

				if (!Information.IsNothing(dr) && dr.Rows.Count > 0)
				{
					sbldr.Append("UPDATE LoginDetails WITH(ROWLOCK) SET ");


					// On login, the row keeps the previous session in Misc2 (old Login_Time) and
					// Misc3 (old Logout_Time, or NULL if it had none). It also gets a fresh
					// NewID() token, ActiveSession = 1 and the port.
					if (Strings.UCase(I_strLogType) == "I")
					{
						sbldr.Append(" Login_Time = @Login_Time ");
						sbldr.Append(", Logout_Time = NULL, Misc1 = @Misc1");
						sbldr.Append(", Misc2 = @Misc2");
						if (dr.Rows[0]["Logout_Time"] is DBNull)
						{
							sbldr.Append(", Misc3 = NULL");
						}
						else
						{
							sbldr.Append(", Misc3 = @Misc3");
						}
						sbldr.Append(", UserSecurityToken = NewID()");
						sbldr.Append(", ActiveSession = 1");
						sbldr.Append(", SessionPort = @SessionPort");

						sbldr.Append(" WHERE 1 = 1 ");

						parameters.Add(oDBAccess.GetINParameter("@Login_Time", Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime()), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@Misc1", serverName, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@Misc2", Core_Date.PelroRioDateTime(Conversions.ToDate(dr.Rows[0]["Login_Time"])), DbType.String));
						// @Misc3 is added only when the SQL text above references it, keeping the
						// parameter list in step with the statement.
						if (!(dr.Rows[0]["Logout_Time"] is DBNull))
						{
							parameters.Add(oDBAccess.GetINParameter("@Misc3", Core_Date.PelroRioDateTime(Conversions.ToDate(dr.Rows[0]["Logout_Time"])), DbType.String));
						}
						parameters.Add(oDBAccess.GetINParameter("@SessionPort", Conversions.ToString(HostPortNumber), DbType.String));
					}
					else if (Strings.UCase(I_strLogType) == "O")
					{
						sbldr.Append(" Logout_Time = @Logout_Time");
						sbldr.Append(", Misc1 = ''");
						sbldr.Append(", Misc2 = @Misc2");
						sbldr.Append(", Misc3 = @Misc3");
						// Only these three exact, case-sensitive user names have their token,
						// ActiveSession and SessionPort cleared on logout. Other users keep their
						// token and ActiveSession value.
						if (strUserId == "EMAILSERVER" || strUserId == "DELIVEREMAIL" || strUserId == "CREDITSERVER")
						{
							sbldr.Append(", UserSecurityToken = NULL");
							sbldr.Append(", ActiveSession = 0");
							sbldr.Append(", SessionPort = NULL");
						}

						// WHERE 1 = 1 lets every following condition start with AND, whether or
						// not the ActiveSession filter is added.
						sbldr.Append(" WHERE 1 = 1 ");
						if (strUserId == "EMAILSERVER" || strUserId == "DELIVEREMAIL" || strUserId == "CREDITSERVER")
						{
							// For the three service names, a row already at ActiveSession = 0 is
							// not matched, so iAffectedRows stays 0 and the method returns
							// DB_Unsuccessful.
							sbldr.Append(" AND ActiveSession = 1");
						}

						parameters.Add(oDBAccess.GetINParameter("@Logout_Time", Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime()), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@Misc2", Core_Date.PelroRioDateTime(Conversions.ToDate(dr.Rows[0]["Login_Time"])), DbType.String));
						// Misc3 takes a second server-time read rather than reusing the
						// Logout_Time value, so the two are separate calls.
						parameters.Add(oDBAccess.GetINParameter("@Misc3", Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime()), DbType.String));
					}

					sbldr.Append(" AND Login_Id = @Login_Id And User_Name = @User_Name");
					parameters.Add(oDBAccess.GetINParameter("@Login_Id", I_strLoginId, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@User_Name", strUserId, DbType.String));

				}
				else if (I_strLoginId.ToUpper() == "EMAILSERVER")
				{
					return Database_Transaction_Response.Db_Error;
				}
				else
				{
					sbldr.Append("INSERT INTO LoginDetails (User_Name, Login_ID, Login_Time, Logout_Time, Misc1, UserSecurityToken, ActiveSession, SessionPort)");

					sbldr.Append(" VALUES ( @User_Name , @Login_ID, @Login_Time, NULL, @Misc1, NewID(), 1,  @SessionPort )");

					parameters.Add(oDBAccess.GetINParameter("@User_Name", strUserId, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@Login_ID", I_strLoginId, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@Login_Time", Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime()), DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@Misc1", serverName, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@SessionPort", Conversions.ToString(HostPortNumber), DbType.String));
				}

				// For a login, the token is read back in the same batch right after the UPDATE or
				// INSERT. Distinct @Select names keep these parameters from clashing with the
				// @Login_Id and @User_Name already in the list.
				if (Strings.UCase(I_strLogType) == "I")
				{
					sbldr.Append("; SELECT @UserSecurityToken = UserSecurityToken FROM LoginDetails WITH(NOLOCK) WHERE Login_Id = @SelectLogin_Id And User_Name = @SelectGroup_ID");
					parameters.Add(oDBAccess.GetINParameter("@SelectLogin_Id", I_strLoginId, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@SelectGroup_ID", strUserId, DbType.String));

					outputParamSessionSecurityToken = oDBAccess.GetOUTParameter("@UserSecurityToken", 50, DbType.AnsiString);
					parameters.Add(outputParamSessionSecurityToken);

				}

				int iAffectedRows = 0;

				if (oDBAccess.ExecuteSQL(sbldr.ToString(), parameters.ToArray(), ref iAffectedRows))
				{
					// The token is copied only when the output parameter exists and is not DBNull;
					// otherwise it stays empty.
					if (!Information.IsNothing(outputParamSessionSecurityToken) && !Information.IsDBNull(outputParamSessionSecurityToken.Value))
					{
						SessionSecurityToken = Conversions.ToString(outputParamSessionSecurityToken.Value);
					}

					if (iAffectedRows == 0)
					{
						oRetVal = Database_Transaction_Response.DB_Unsuccessful;
					}
					else
					{
						oRetVal = Database_Transaction_Response.Db_Successful;
					}
				}
				else
				{
					oRetVal = Database_Transaction_Response.Db_Error;
				}


			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				sbldr = null;
			}

			return oRetVal;
		}

		/// <summary>
		/// Opens a fresh accessor for the given database on every call. On failure it wraps the
		/// exception with the table name and keeps the original as the inner exception.
		/// </summary>
		internal bool TableExist(DBN eDBN, string TableName)
		{
			try
			{
				return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(eDBN).IsTableExists(TableName);
			}
			catch (Exception Ex)
			{
				throw new Exception("Checking existence of table " + TableName + " failed!", Ex);
			}
		}

		/// <summary>
		/// Like TableExist, this checks through a new accessor and wraps any failure with the field
		/// and table names.
		/// </summary>
		internal bool IsIdentitySet(DBN eDBN, string TableName, string FieldName)
		{
			try
			{
				return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(eDBN).IsIdentitySet(TableName, FieldName);
			}
			catch (Exception ex)
			{
				throw new Exception("Checking for identity field named [" + FieldName + "] in table [" + TableName + "] failed!", ex);
			}
		}

		/// <summary>
		/// Returns true only when the table's column list is non-empty and contains every name from
		/// Misc1 through Misc9. ArrayList.IndexOf compares with Equals, so a table with Misc1 to
		/// Misc8 fails at iteration 9, and a column spelled "misc1" does not match.
		/// </summary>
		internal static bool Password_History_Column_Exists(string strTableName)
		{
			ArrayList rsPasswordHistColumns = null;

			try
			{

				rsPasswordHistColumns = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetColumnNames(strTableName);

				if (Information.IsNothing(rsPasswordHistColumns) || rsPasswordHistColumns.Count <= 0)
				{
					return false;
				}

				for (int iter = 1; iter <= 9; iter++)
				{
					if (rsPasswordHistColumns.IndexOf("Misc" + Conversions.ToString(iter)) < 0)
					{
						return false;
					}
				}

				return true;

			}
			catch (Exception ex)
			{
				throw;
			}
		}
	}
}
