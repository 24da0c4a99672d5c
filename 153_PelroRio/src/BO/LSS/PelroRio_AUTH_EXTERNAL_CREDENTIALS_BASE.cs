/*
 * Runs the local half of a login for users whose credentials are checked by an external system,
 * and maps external IDs onto local logins. A derived class overrides
 * AuthenticateExternalCredentials, which the interface forwards to. That class can use
 * GetDecoratedExternalID, CreateLDAPAuthenticator, the MappedPelroRioUserGroups overloads and
 * RecordExternalSystemLoginResponse. PerformAuthentication then runs only once
 * ExternalUserAuthenticated is true; it checks licensing and duplicate sessions, builds the
 * profile and hands off to OnValidUserLogin. OnValidUserLogin checks the login record and
 * dormancy, then opens the session inside one database transaction. The two methods share
 * p_udtLogin_Violation, which PerformAuthentication fills and OnValidUserLogin reads, so they must
 * run in that order.
 */
using PelroRio.DataContracts.LSS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Claims;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
namespace PelroRio.BO.LSS
{
	/// <summary>
	/// Abstract base for external-credential logins; it derives from PelroRio_AUTH_BASE and cannot
	/// be used until a subclass supplies the external check.
	/// </summary>
	internal abstract class PelroRio_AUTH_EXTERNAL_CREDENTIALS_BASE : PelroRio_AUTH_BASE, IPelroRioExternalAuthentication
	{
		/// <summary>
		/// Gate for PerformAuthentication; the constructor sets it false and nothing in this class
		/// sets it true, so every request is rejected with InvalidLoginID until a derived class
		/// sets it.
		/// </summary>
		protected bool ExternalUserAuthenticated;

		/// <summary>
		/// Copied into LVES_Attempts by RecordExternalSystemLoginResponse; this class never changes
		/// it, so the value recorded is whatever a derived class last set.
		/// </summary>
		protected int LoginAttemptCountMadeToExternalSystem { get; set; }

		protected string PreviousUserNameForExternalSystem { get; set; }

		internal PelroRio_AUTH_EXTERNAL_CREDENTIALS_BASE()
			: base()
		{
			// Marks the inherited flag so the UI response built in PerformAuthentication reports
			// that IDs are managed through external IDs.
			IDManagementUsingExternalID = true;
			ExternalUserAuthenticated = false;
		}

		/// <summary>
		/// Default body only throws NotImplementedException, so any subclass reachable through the
		/// interface must override it.
		/// </summary>
		protected internal virtual PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(PelroRioExternalCredentialsAuthenticationRequest Request)
		{
			throw new NotImplementedException("AuthenticateExternalCredentials() should be overridden in child classes!");
		}

		/// <summary>
		/// Explicit interface member that forwards to the virtual method, so callers holding the
		/// interface reach the subclass override.
		/// </summary>
		PelroRioExternalCredentialsAuthenticationResponse IPelroRioExternalAuthentication.AuthenticateExternalCredentials(PelroRioExternalCredentialsAuthenticationRequest Request)
		{
			return AuthenticateExternalCredentials(Request);
		}

		/// <summary>
		/// Lists every enabled local login mapped to an external ID: each matching Login row is
		/// loaded through PelroRio_Login_Entity_Manager and projected into an array ordered by
		/// group. An ID with no qualifying rows raises an exception naming the ID instead of
		/// returning an empty result.
		/// </summary>
		protected PelroRioMappedLoginGroupInfo MappedPelroRioUserGroups(string ExternalUserID)
		{
			PelroRioMappedLoginGroupInfo functionReturnValue = default;
			string Query;
			IFINIQDBAccess SCFParamDBAccessor;
			PelroRio.BO.LSS.XSD.dsLoginMap.PelroRioLoginExternalIDMapDataTable mapTable;
			PelroRio.DataContracts.LSS.PelroRioMappedLoginGroupInfo mapList;
			// Seed values for the timestamp parsing below; each row overwrites them, so an earlier
			// row never leaks its time into a later one.
			DateTime? LoginTime = new DateTime?(DateTime.MinValue);
			DateTime? LogoutTime = new DateTime?(DateTime.MinValue);
			var DBParam = new IDbDataParameter[1];
			try
			{
				mapTable = new PelroRio.BO.LSS.XSD.dsLoginMap.PelroRioLoginExternalIDMapDataTable();
				mapList = new PelroRio.DataContracts.LSS.PelroRioMappedLoginGroupInfo();
				// Only rows with status E or N and Active = 1 qualify; the read is taken
				// WITH(NOLOCK), so it does not wait on concurrent writers.
				Query = "SELECT L_Id as LoginID, U_Id as GroupID FROM [Login] WITH(NOLOCK) WHERE External_Id = @UserID AND L_Status IN ('E', 'N') AND Active = 1 Order By U_Id Asc";
				SCFParamDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
				DBParam[0] = SCFParamDBAccessor.GetINParameter("@UserID", ExternalUserID, DbType.String);
				var userMapData = SCFParamDBAccessor.GetDataTable(Query, DBParam);
				if (userMapData != null && userMapData.Rows.Count > 0)
				{
					foreach (DataRow mapRow in userMapData.Rows)
					{
						var LoginInfo = new PelroRio_Login_Entity_Manager(Conversions.ToString(mapRow["LoginID"]));
						string passedValue = LoginInfo.PreviousLoginTime;
						DateTime parsingTargetValue = LoginTime.Value;

						// When PreviousLoginTime is null or unparseable, TryParse reports false
						// and the check below stores DateTime.MinValue as the "no time known"
						// value.
						var parsingSuccess = DateTime.TryParse(passedValue, out parsingTargetValue);

						LoginTime = parsingTargetValue;

						if (parsingSuccess == false)
							LoginTime = DateTime.MinValue;

						passedValue = LoginInfo.PreviousLogoutTime;
						parsingTargetValue = LogoutTime.Value;

						parsingSuccess = DateTime.TryParse(passedValue, out parsingTargetValue);

						LogoutTime = parsingTargetValue;

						if (parsingSuccess == false)
							LogoutTime = DateTime.MinValue;
						// HomeEntityID goes through Conversions.ToInteger, so a non-numeric value
						// throws and the whole call fails through the rethrow below.
						mapTable.AddPelroRioLoginExternalIDMapRow(Conversions.ToString(mapRow["LoginID"]), LoginInfo.GroupID, LoginInfo.Role, LoginTime.Value, LogoutTime.Value, LoginInfo.CSVMappedEntityIDs, Conversions.ToInteger(LoginInfo.HomeEntityID), LoginInfo.HomeEntity().EntityName, ExternalUserID);
						// Commits each added row's state straight away, so the table holds only
						// Unchanged rows when it is projected.
						mapTable.AcceptChanges();
					}
					mapList.PelroRioUserGroups = mapTable.AsEnumerable().Select(dr => new PelroRio.DataContracts.LSS.ExternalLoginToPelroRioGroupMap() { CSVOfMappedEntityIDs = dr.CSVOfMappedEntityIDs, ExternalUserID = dr.ExternalUserID, GroupID = dr.GroupID, HomeEntityID = dr.HomeEntityID, HomeEntityName = dr.HomeEntityName, LoginID = dr.LoginID, LoginRole = dr.LoginRole, PreviousLoginTime = dr.PreviousLoginTime, PreviousLogoutTime = dr.PreviousLogoutTime }).ToArray();
					// Tells a binding consumer to show GroupID while LoginID is the selected
					// value.
					mapList.UserGroupsDisplayName = "GroupID";
					mapList.UserGroupsValueMember = "LoginID";
					functionReturnValue = mapList;
				}
				else
				{
					// A null or empty result lands here; the exception is caught below and
					// rethrown unchanged to the caller.
					throw new Exception(ExternalUserID + " is not mapped in PelroRio system!");
				}
			}
			catch (Exception ex)
			{
				// Records the error in the Visual Basic project error state; the bare throw then
				// rethrows with the original stack trace kept.
				ProjectData.SetProjectError(ex);
				var mappingException = ex;
				throw;
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Same mapping as the single-argument overload, but limited to the given group IDs; a null
		/// or empty group list adds " 1 = 1 ", which gives the same rows as the other overload.
		/// </summary>
		protected PelroRioMappedLoginGroupInfo MappedPelroRioUserGroups(string ExternalUserID, params string[] ExternalGroups)
		{
			PelroRioMappedLoginGroupInfo functionReturnValue = default;
			string Query;
			IFINIQDBAccess SCFParamDBAccessor;
			PelroRio.BO.LSS.XSD.dsLoginMap.PelroRioLoginExternalIDMapDataTable mapTable;
			PelroRio.DataContracts.LSS.PelroRioMappedLoginGroupInfo mapList;
			DateTime? LoginTime = new DateTime?(DateTime.MinValue);
			DateTime? LogoutTime = new DateTime?(DateTime.MinValue);
			var DBParam = new List<IDbDataParameter>();
			try
			{
				mapTable = new PelroRio.BO.LSS.XSD.dsLoginMap.PelroRioLoginExternalIDMapDataTable();
				mapList = new PelroRio.DataContracts.LSS.PelroRioMappedLoginGroupInfo();
				var whereText = new StringBuilder();

				SCFParamDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

				//Add filter to query with the where clause
				if (ExternalGroups == null || ExternalGroups.Length <= 0)
				{
					// Keeps the SQL valid because the query text always appends "AND" before this
					// filter.
					whereText.Append(" 1 = 1 ");
				}
				else
				{
					//Add all the external groups IN clause
					whereText.Append(" U_ID IN (");
					// Counter that gives each group value its own parameter name, starting at
					// @ExtGroupID1.
					int i = 1;
					// The first separator is a space and later ones are commas, so groups {A, B}
					// produce " U_ID IN ( @ExtGroupID1,@ExtGroupID2)".
					char commathingy = ' ';
					var extGroupParam = string.Empty;

					//Add all the external group parameters in IN clause and DbType list using loop
					foreach (var exg in ExternalGroups)
					{
						extGroupParam = "@ExtGroupID" + Conversions.ToString(i);
						whereText.Append(commathingy).Append(extGroupParam);
						// Group values are bound as parameters; only the generated parameter names
						// enter the SQL text.
						DBParam.Add(SCFParamDBAccessor.GetINParameter(extGroupParam, exg, DbType.String));
						commathingy = ',';
						i += 1;
					}
					whereText.Append(")");
				}

				//Add the filter query to query string
				Query = "SELECT L_Id as LoginID, U_Id as GroupID FROM [Login] WITH(NOLOCK) WHERE External_Id = @UserID AND L_Status IN ('E', 'N') AND Active = 1 AND " + whereText.ToString() + " Order By U_Id Asc";
				// @UserID is added after the group parameters; the list order follows the order
				// the names appear in the WHERE text.
				DBParam.Add(SCFParamDBAccessor.GetINParameter("@UserID", ExternalUserID, DbType.String));

				var userMapData = SCFParamDBAccessor.GetDataTable(Query, DBParam.ToArray());
				if (userMapData != null && userMapData.Rows.Count > 0)
				{
					foreach (DataRow mapRow in userMapData.Rows)
					{
						var LoginInfo = new PelroRio_Login_Entity_Manager(Conversions.ToString(mapRow["LoginID"]));
						var passedValue = LoginInfo.PreviousLoginTime;
						DateTime parsingTargetValue = LoginTime.Value;

						var parsingSuccess = DateTime.TryParse(passedValue, out parsingTargetValue);

						LoginTime = parsingTargetValue;

						if (parsingSuccess == false)
							LoginTime = DateTime.MinValue;

						passedValue = LoginInfo.PreviousLogoutTime;
						parsingTargetValue = LogoutTime.Value;

						parsingSuccess = DateTime.TryParse(passedValue, out parsingTargetValue);

						LogoutTime = parsingTargetValue;

						if (parsingSuccess == false)
							LogoutTime = DateTime.MinValue;
						mapTable.AddPelroRioLoginExternalIDMapRow(Conversions.ToString(mapRow["LoginID"]), LoginInfo.GroupID, LoginInfo.Role, LoginTime.Value, LogoutTime.Value, LoginInfo.CSVMappedEntityIDs, Conversions.ToInteger(LoginInfo.HomeEntityID), LoginInfo.HomeEntity().EntityName, ExternalUserID);
						mapTable.AcceptChanges();
					}
					mapList.PelroRioUserGroups = mapTable.AsEnumerable().Select(dr => new PelroRio.DataContracts.LSS.ExternalLoginToPelroRioGroupMap() { CSVOfMappedEntityIDs = dr.CSVOfMappedEntityIDs, ExternalUserID = dr.ExternalUserID, GroupID = dr.GroupID, HomeEntityID = dr.HomeEntityID, HomeEntityName = dr.HomeEntityName, LoginID = dr.LoginID, LoginRole = dr.LoginRole, PreviousLoginTime = dr.PreviousLoginTime, PreviousLogoutTime = dr.PreviousLogoutTime }).ToArray();
					mapList.UserGroupsDisplayName = "GroupID";
					mapList.UserGroupsValueMember = "LoginID";
					functionReturnValue = mapList;
				}
				else
				{ // mapping failed
					// Also reached when the user is mapped but to none of the requested groups.
					throw new Exception(ExternalUserID + " is not mapped in PelroRio system!");
				}
			}
			catch (Exception ex)
			{ // something wrong!
				ProjectData.SetProjectError(ex);
				var mappingException = ex;
				throw;
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Local login steps after the external check, in this order: gate flag, violation record,
		/// session licence, duplicate login, profile, then OnValidUserLogin. Any exception becomes
		/// an ExceptionOccurred response carrying its message rather than propagating.
		/// </summary>
		internal override PelroRioLogonResponse PerformAuthentication(PelroRioLogonRequest AuthRequest)
		{
			PelroRioLogonResponse functionReturnValue = default;
			string AnotherLoginMachineIP = "";
			try
			{
				if (!ExternalUserAuthenticated)
				{
					return AUTHResponse(AuthRequest.InputUserID, PelroRioAuthenticationStatus.InvalidLoginID, "External user not authenticated!", false, false, null, AuthRequest, false, string.Empty, string.Empty, false);
				}

				var LoginResult = new PelroRio_Login_Entity_Manager(AuthRequest.InputUserID);
				string LoginID = AuthRequest.InputUserID;
				string GroupID = LoginResult.GroupID;
				// Built fresh on each call and left in the field, because OnValidUserLogin reads
				// p_LV_L_Id from it and appends its own action entry.
				p_udtLogin_Violation = new PELRORIO_Login_Violation();
				p_udtLogin_Violation.p_LV_L_Id = LoginID;
				p_udtLogin_Violation.p_LV_U_Id = GroupID;
				p_udtLogin_Violation.p_LV_Attempts = Conversions.ToString(1);
				// Stores the name of the current claims principal's identity with the violation
				// record.
				p_udtLogin_Violation.p_LV_Misc1 = ClaimsPrincipal.Current.Identity.Name;
				p_udtLogin_Violation.p_LV_Entity_Id = Conversions.ToString(LoginResult.HomeEntityID);
				p_udtLogin_Violation.ClientIPAddress = AuthRequest.LSSClientMachineIP;
				// The security object is scoped to the login's home entity, which the session
				// availability check below uses.
				p_oLSSSecurity = new PelroRio_Security(Conversions.ToInteger(LoginResult.HomeEntityID));

				// checkig for session availability
				if (modLSSCommon.Has_Non_ApplicationRole(LoginResult.Role) == false || LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers == false)
				{
					// Binary comparison, so the bank name must match the literal exactly, case
					// included, to bypass the session availability check.
					bool isMIDENO = (Operators.CompareString(LSS_PARAM.Instance().BankName, "MIDENO", false) == 0);
					if (isMIDENO == false && p_oLSSSecurity.IsSessionAvailable() == false)
					{
						p_udtLogin_Violation.p_LV_Action = "Session not available";
						LSSCommonDB.DB_Insert_Login_Violation(p_udtLogin_Violation);
						return AUTHResponse(AuthRequest.InputUserID, PelroRioAuthenticationStatus.SessionUnavailable, "Sessions not available, this could be due to licensing limitations, please contact your system administrator", true, false, null, AuthRequest, false, string.Empty, string.Empty, false);
					}
				}

				// check if logged in by other machine(s)!
				bool IsAlreadyLoggedIn = (LSSCommonDB.DB_Get_Logins_IP(LoginID, ref AnotherLoginMachineIP, AuthRequest.LSSClientMachineIP) == 1);
				// When this setting is on, a login that is already active elsewhere is allowed
				// through.
				bool IsLoginSessionCheckSuppressed = LSS_PARAM.Instance().SuppressSessionCheckWhileLogin;
				if (IsAlreadyLoggedIn && IsLoginSessionCheckSuppressed == false)
				{
					p_udtLogin_Violation.p_LV_Action = "Already logged in";
					LSSCommonDB.DB_Insert_Login_Violation(p_udtLogin_Violation);
					return AUTHResponse(AuthRequest.InputUserID, PelroRioAuthenticationStatus.AlreadyLoggedIn, "'" + LoginID + "' is already logged-in!", true, false, null, AuthRequest, false, string.Empty, string.Empty, false);
				}

				// Populate Login User Info
				var UserInfo = GetUserProfileInformation(AuthRequest.InputUserID, LoginResult);

				PelroRioLogonResponse AuthResponse = new PelroRioLogonResponse();
				AuthResponse.LoginUserInfo = UserInfo;
				AuthResponse.Status = PelroRioAuthenticationStatus.LoginSucceeded;
				// The session count is read for the home entity at this point, before this login's
				// own session is inserted.
				AuthResponse.UIResponse = new PelroRioLoginUIResponse { AppAccessByGroupID = false, ShowPasswordChangeScreen = false, DisplaySessionCount = DisplaySessionCount(), DisplayLoginDetails = DisplayLoginDetails(), CurrentActiveSessionCount = GetSessionCount(Conversions.ToInteger(LoginResult.HomeEntityID)), IDManagementUsingExternalID = IDManagementUsingExternalID };
				AuthResponse.StatusMessage = "Login Succeeded";
				// This timestamp is reused later as the time of status overrides and audit
				// records.
				AuthResponse.ResponseDateTime = System.DateTime.Now;
				return OnValidUserLogin(AuthRequest, AuthResponse);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var dbEx = ex;
				functionReturnValue = AUTHResponse(AuthRequest.InputUserID, PelroRioAuthenticationStatus.ExceptionOccurred, dbEx.Message, true, false, new PelroRioUserProfile(), AuthRequest, false, string.Empty, string.Empty, false);
				ProjectData.ClearProjectError();
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Finishes a login that passed PerformAuthentication: rejects a missing, disabled or
		/// inactive login record, deactivates dormant logins when configured, then creates the
		/// session in a transaction.
		/// </summary>
		protected override PelroRioLogonResponse OnValidUserLogin(PelroRioLogonRequest oAReq, PelroRioLogonResponse oAResp)
		{
			int daysSinceLastLogin = 0;
			// This success entry is written before the record checks below, so it is logged even
			// when a later check rejects the login.
			p_udtLogin_Violation.p_LV_Action = "Login Successful";
			LSSCommonDB.DB_Insert_Login_Violation(p_udtLogin_Violation);
			PelroRioLogonResponse functionReturnValue = default;
			// Relies on PerformAuthentication having set p_LV_L_Id; the record checks below run in
			// order: missing, disabled, then inactive.
			var oLoginInfo = LSSCommonDB.DB_Read_LoginData("Login", p_udtLogin_Violation.p_LV_L_Id);
			if (Information.IsNothing(oLoginInfo))
			{
				return AUTHResponse(oAReq.InputUserID, PelroRioAuthenticationStatus.InvalidLoginID, "[" + oAResp.LoginUserInfo.PelroRioGroupID + "] group not found! Please contact your administrator.", false, false, null, oAReq, false, string.Empty, string.Empty, false);
			}
			else if (oLoginInfo.Is_LoginDisabled() == true)
			{
				return AUTHResponse(oAReq.InputUserID, PelroRioAuthenticationStatus.LoginDisabled, "[" + oAResp.LoginUserInfo.PelroRioGroupID + "] group's login status is deactivated! Please contact your administrator.", true, false, null, oAReq, false, string.Empty, string.Empty, false);
			}
			else if (oLoginInfo.p_Active == false)
			{
				return AUTHResponse(oAReq.InputUserID, PelroRioAuthenticationStatus.UnAuthorisedLogin, "[" + oAResp.LoginUserInfo.PelroRioGroupID + "] group's authorization status is revoked! Please contact your authorizer.", true, false, null, oAReq, false, string.Empty, string.Empty, false);
			}

			// Setting read for entity 0; when false, dormant logins are never deactivated here.
			bool isDormancyCheckEnabled = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDormancyCheckInLSSForExternalUsers", 0L);

			// LoginDormantPeriodExceeded fills daysSinceLastLogin by reference, and that count
			// goes into the override reason text.
			if (isDormancyCheckEnabled && LoginDormantPeriodExceeded(ref oLoginInfo, ref daysSinceLastLogin))
			{
				RecordLoginResponse(PelroRioAuthenticationStatus.LoginDormantPeriodExceeded);
				var oldStatus = oLoginInfo.p_L_Status;
				// The status is changed to D in memory first, and the override below records the
				// old and new values.
				oLoginInfo.p_L_Status = "D";
				var LoginStatusDB = new PELRORIO_LoginStatus_DB();
				if (LoginStatusDB.OverrideLoginStatus(oLoginInfo.p_L_Id, oLoginInfo.p_U_Id, oldStatus, oLoginInfo.p_L_Status, "Dormant period exceeded. Not logged in for last " + Conversions.ToString(daysSinceLastLogin) + " days", oLoginInfo.p_L_Id, Conversions.ToInteger(oLoginInfo.p_EnityID), oAReq.LSSClientMachineName, oAReq.LSSClientMachineIP, oAReq.ClientMachineOSName, oAResp.ResponseDateTime, oAReq.LSSApplicationType.ToString(), oAReq.LSSApplicationStartupPath))
				{
					var LocalDBMan = new PELRORIO_LSS_DB();
					bool StatusDeactivationSuccess = false;
					// A dormant login whose old status was N updates the change-password date; E
					// updates the deactivation time; any other old status leaves success false and
					// returns the failure message.
					if (Operators.CompareString(oldStatus.Trim().ToUpper(), "N", false) == 0)
					{
						StatusDeactivationSuccess = (LocalDBMan.DB_Update_ChangePassword_Date(oLoginInfo.p_L_Id, oAResp.LoginUserInfo, oAReq.LSSClientMachineName, oAReq.LSSClientMachineIP, oAReq.ClientMachineOSName, oAResp.ResponseDateTime, oAReq.LSSApplicationType.ToString(), oAReq.LSSApplicationStartupPath) == Database_Transaction_Response.Db_Successful);
					}
					else if (Operators.CompareString(oldStatus.Trim().ToUpper(), "E", false) == 0)
					{
						StatusDeactivationSuccess = (LocalDBMan.DB_Update_LoginStatus_DeactivatedAt_In_LoginMisc(oLoginInfo.p_L_Id, oLoginInfo.p_L_Id) == Database_Transaction_Response.Db_Successful);
					}

					if (StatusDeactivationSuccess)
						return AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.LoginDormantPeriodExceeded, "Your a/c has been disabled due to inactivity." + ControlChars.CrLf + "Please contact your administrator.", false, false, oAResp.LoginUserInfo, oAReq, false, string.Empty, string.Empty, false);
					return AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.LoginDormantPeriodExceeded, "Dormant period limit exceeded and user status deactivation attempt failed. Please try again.", false, false, oAResp.LoginUserInfo, oAReq, false, string.Empty, string.Empty, false);
				}
				else
				{
					return AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.LoginDormantPeriodExceeded, "Dormant period limit exceeded and user status deactivation attempt failed. Please try again.", false, false, oAResp.LoginUserInfo, oAReq, false, string.Empty, string.Empty, false);
				}
			}
			// Starts as null so the catch block can tell whether an accessor exists before rolling
			// back.
			IFINIQDBAccess localDBManager = null;
			try
			{
				localDBManager = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
				// The calls below take localDBManager, so the status change, audit and session
				// insert commit or roll back together.
				localDBManager.BeginTransaction(OnErrorAction.RollBack);

				// On a first-time login, status N becomes E inside the transaction; any other
				// first-time status is left as is.
				if (oLoginInfo.Is_FirstTime_Login() == true)
				{
					string oldStatus = oLoginInfo.p_L_Status;
					if (Operators.CompareString(oldStatus.Trim().ToUpper(), "N", false) == 0)
					{
						oLoginInfo.p_L_Status = "E";
						// mark as explicit change
						var LoginStatusDB = new PELRORIO_LoginStatus_DB();
						LoginStatusDB.OverrideLoginStatus(oLoginInfo.p_L_Id, oLoginInfo.p_U_Id, oldStatus, oLoginInfo.p_L_Status, "Status changed after first time login", oLoginInfo.p_L_Id, Conversions.ToInteger(oLoginInfo.p_EnityID), oAReq.LSSClientMachineName, oAReq.LSSClientMachineIP, oAReq.ClientMachineOSName, oAResp.ResponseDateTime, oAReq.LSSApplicationType.ToString(), oAReq.LSSApplicationStartupPath, localDBManager);
					}
				}

				var LocalDBMan = new PELRORIO_LSS_DB();

				// Add Audit Info
				if (LSS_PARAM.Instance().AllowLoginLogoutAuditInLSS)
				{
					LocalDBMan.AddLoginAudit(Core_Date.PelroRioDateTime(oAResp.ResponseDateTime), oAReq.LSSClientMachineName, oAReq.LSSClientMachineIP, oAResp.LoginUserInfo.PelroRioUserID, oAResp.LoginUserInfo.HomeEntityID, oAReq.ClientMachineOSName, oAReq.LSSApplicationStartupPath, localDBManager);
				}

				string loginSessionID = string.Empty;
				// Mode "I" inserts the session row; loginSessionID is filled by reference.
				var DBRespValue = LocalDBMan.DB_InsertUpdate_LoginDetails(oAResp.LoginUserInfo.PelroRioUserID, oAResp.LoginUserInfo.PelroRioGroupID, "I", oAReq.LSSClientMachineIP, oAReq.LSSClientPortNumber, oAReq.LSSApplicationType.ToString(), ref loginSessionID, localDBManager);
				// Success needs both a successful database response and a non-empty session ID;
				// CompareString against "" is greater than zero only for a non-empty string.
				if (DBRespValue == Database_Transaction_Response.Db_Successful && Operators.CompareString(loginSessionID, "", false) > 0)
				{
					// Statistics are written only after the commit, so a rolled-back login leaves
					// no statistics line.
					localDBManager.CommitTransaction(OnErrorAction.RollBack, true);

					modLSSCommon.WriteLoginStatistics("User " + oAResp.LoginUserInfo.PelroRioGroupID + "." + oAResp.LoginUserInfo.PelroRioUserID + " Login on " + Core_Date.PelroRioCurrentDateTime() + " From Host " + oAReq.LSSClientMachineName + " and IP Address " + oAReq.LSSClientMachineIP + " and LSS client used is " + oAReq.LSSApplicationType.ToString(), oAResp.LoginUserInfo.PelroRioUserID, true);

					// The MFA requirement is passed through from the stored login record.
					return AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.LoginSucceeded, "Login succeeded!", false, false, oAResp.LoginUserInfo, oAReq, false, string.Empty, loginSessionID, oLoginInfo.p_MFARequired);
				}
				// Reached when the insert fails or no session ID came back; the first-time status
				// change and audit are rolled back as well.
				localDBManager.RollBackTransaction(true);
				return AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.UnknownError, "Failed to create session id for the login user!", false, false, oAResp.LoginUserInfo, oAReq, false, string.Empty, string.Empty, false);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var dbEx = ex;
				// The accessor is null only when creating it failed, in which case no transaction
				// was started.
				if (!Information.IsNothing(localDBManager))
				{
					localDBManager.RollBackTransaction(true);
				}

				functionReturnValue = AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.ExceptionOccurred, dbEx.Message, false, false, oAResp.LoginUserInfo, oAReq, false, string.Empty, string.Empty, false);
				ProjectData.ClearProjectError();
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Maps a domain and external ID into the form stored in the database, using a configured
		/// template. When the feature is off or the template is empty, the input ID is returned
		/// unchanged.
		/// </summary>
		protected string GetDecoratedExternalID(string InputDomainName, string InputExternalID)
		{
			string ExternalIDInDB = InputExternalID;
			bool defineExternalIDFormat = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DefineExternalIDFormatInLSS", 0L);
			string externalIDFormat = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExternalIDFormatInLSS", 0L).Trim().ToUpper();
			if (defineExternalIDFormat && Operators.CompareString(externalIDFormat, "", false) > 0)
			{
				// A template with neither placeholder makes every input map to that same constant
				// text.
				ExternalIDInDB = externalIDFormat;
				if (Strings.InStr(externalIDFormat, "{DOMAINNAME}") > 0)
				{
					ExternalIDInDB = ExternalIDInDB.Replace("{DOMAINNAME}", InputDomainName);
				}

				if (Strings.InStr(externalIDFormat, "{EXTERNALID}") > 0)
				{
					ExternalIDInDB = ExternalIDInDB.Replace("{EXTERNALID}", InputExternalID);
				}
			}

			return ExternalIDInDB;
		}

		/// <summary>
		/// Writes one external-system login record per call; a null request only logs an error, and
		/// any exception while building or inserting the record is logged and swallowed.
		/// </summary>
		protected virtual void RecordExternalSystemLoginResponse(PelroRioExternalCredentialsAuthenticationRequest Request, bool LoginSucceeded, string AuthenticationResponseMessage)
		{
			try
			{
				if (Request is null)
				{
					modLSSCommon.WriteErrorLog("Failed to record external system login response. Request parameter is null!");
					return;
				}
				// The action text is "Login Successful" or "Login Failed" depending on
				// LoginSucceeded; the timestamp comes from the request, not from the clock.
				var loginError = new PelroRio.BO.LSSLIB.External_System_Login_Violation { LVES_Action = Conversions.ToString(Interaction.IIf(LoginSucceeded, "Login Successful", "Login Failed")), LVES_Attempts = LoginAttemptCountMadeToExternalSystem, LVES_DateTime = Request.AuthenticationRequestedAt, LVES_External_Id = Request.UserID, LVES_ExternalSystemMessage = AuthenticationResponseMessage, LVES_IP = Request.LSSClientMachineIP, LVES_Misc1 = Request.LSSClientMachineName, LVES_Misc2 = Request.LSSApplicationType.ToString(), LVES_Misc3 = string.Empty };
				LSSCommonDB.DB_Insert_ExternalSystem_Login_Violation(loginError, Request.LSSApplicationType);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var errEx = ex;
				modLSSCommon.WriteErrorLog("Error occurred while recording external system login response :- " + errEx.ToString());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Picks the LDAP constructor by the domain-name source setting; the value is trimmed and
		/// uppercased first, so " authreq " matches AUTHREQ.
		/// </summary>
		protected LDAPSAuthentication CreateLDAPAuthenticator(string LDAPURL, string UserDomainNameInAuthRequest, string DomainNameSource)
		{
			LDAPSAuthentication functionReturnValue;
			string domainNameSource = DomainNameSource.Trim().ToUpper();
			if (Operators.CompareString(domainNameSource, "LDAPURL", false) == 0)
			{
				functionReturnValue = new LDAPSAuthentication(LDAPURL);
			}
			else if (Operators.CompareString(domainNameSource, "AUTHREQ", false) == 0 || Operators.CompareString(domainNameSource, "AUTHREQUEST", false) == 0)
			{
				// Both AUTHREQ and AUTHREQUEST take the domain from the authentication request
				// instead of from the URL.
				functionReturnValue = new LDAPSAuthentication(LDAPURL, UserDomainNameInAuthRequest);
			}
			else
			{
				// Any unrecognised source, empty included, falls back to the URL-only constructor,
				// the same as LDAPURL.
				functionReturnValue = new LDAPSAuthentication(LDAPURL);
			}
			return functionReturnValue;
		}
	}
}
