/*
 * Two WCF services over the licensing data. LSSLicenseUsageReportingService answers report
 * requests for one licensed entity. It takes the entity name from Entity_Master, the licensee from
 * LSS_PARAM, and the license type and seat counts from a PelroRio_Security object built for that
 * entity. Peak and per-user usage come from SQL whose shape is chosen by the licensing scheme and
 * the license type. LSSUserLoginStatusUpdateService first checks an external request to move a
 * login between statuses "E" and "D". It then finds the matching Login row and hands the change to
 * PELRORIO_LoginStatus_DB, logging each step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.ServiceModel.Activation;
using System.Data;
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.LSS;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.LSS
{
	#region INTERFACE
	#endregion
	#region SERVICE METHODS
	/// <summary>
	/// Reporting service for one licensed entity: license holder, type and scheme, purchased and
	/// used seats, per-user usage and peak concurrent usage. Each public operation rethrows any
	/// failure wrapped in PelroRioServiceException.
	/// </summary>
	[WcfErrorBehaviorAttribute]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
	public class LSSLicenseUsageReportingService : ILSSLicenseUsageReportingService
	{
		#region CONSTRUCTOR
		public LSSLicenseUsageReportingService()
		{
		}
		#endregion
		#region DATA OPERATION METHODS
		/// <summary>
		/// Returns the scheme name through GetLICScheme, so a blank configured scheme comes back as
		/// "DEFAULT".
		/// </summary>
		public string GetLicenseScheme(int EntityID)
		{
			try
			{
				return GetLICScheme(EntityID);
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// Returns the license type exactly as PelroRio_Security gives it, without trimming or case
		/// changes.
		/// </summary>
		public string GetLicenseType(int EntityID)
		{
			try
			{
				return GetLicenseTypeEntityWise(EntityID);
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public PelroRioLicenseUsageResponse GetLicenseUsageData(PelroRioLicenseUsageQuery Request)
		{
			try
			{
				// The zero defaults stand until SetLicenseCounts overwrites them. A license type
				// other than NAMED or CONCURRENT leaves CurrentlyUsedLicense at 0.
				PelroRioLicenseUsageResponse response = new PelroRioLicenseUsageResponse
				{
					EntityName = string.Empty,
					Licensee = string.Empty,
					PurchasedLicense = 0.ToString(),
					CurrentlyUsedLicense = 0
				};
				response.EntityName = GetEntityNameByEntityID(Request.LicensedEntityID).ToString();
				response.Licensee = LSS_PARAM.Instance().BankName;
				// Joins type and scheme with "::", for example "NAMED::DEFAULT". The type is not
				// trimmed here, so any padding from the security object shows up in the text.
				response.LicenseType = @"" + GetLicenseTypeEntityWise(Request.LicensedEntityID) + "::" + GetLICScheme(Request.LicensedEntityID) + "";
				string tempPurchasedLicense = response.PurchasedLicense;
				int tempLicenseCount=0;
				// The temporaries are needed because properties cannot be passed by ref. The
				// results are copied back into the response afterwards.
				SetLicenseCounts(Request.LicensedEntityID, ref tempPurchasedLicense, ref tempLicenseCount);
				response.CurrentlyUsedLicense = tempLicenseCount;
				response.PurchasedLicense = tempPurchasedLicense;
				return response;
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
			}
		}

		public PelroRioConcurrentLicenseUsageResponse GetConcurrentLicenseUsageMonitorData(PelroRioConcurrentLicenseUsageQuery Request)
		{
			try
			{
				PelroRioConcurrentLicenseUsageResponse response = new PelroRioConcurrentLicenseUsageResponse();
				response.EntityName = GetEntityNameByEntityID(Request.LicensedEntityID).ToString();
				response.Licensee = LSS_PARAM.Instance().BankName;
				response.LicenseType = @"" + GetLicenseTypeEntityWise(Request.LicensedEntityID) + "::" + GetLICScheme(Request.LicensedEntityID) + "";
				string tempPurchasedLicense = response.PurchasedLicense;
				// The checked cast throws OverflowException if the response's default used count
				// is outside the int range. That exception is then wrapped like any other failure.
				int tempLicenseCount = checked((int)response.CurrentlyUsedLicense);
				SetLicenseCounts(Request.LicensedEntityID, ref tempPurchasedLicense, ref tempLicenseCount);
				response.CurrentlyUsedLicense = tempLicenseCount;
				response.PurchasedLicense = tempPurchasedLicense;
				// Peak rows depend on the entity's scheme and the date range. For a scheme other
				// than ENTITY_GROUP, DEFAULT or blank, this is an empty array.
				response.DailyPeakUsageData = GetPeakUsageData(Request.LicensedEntityID, Request.UsageFromDate, Request.UsageToDate);
				return response;
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
			}
		}

		/// <summary>
		/// Per-user rows come from GetLicenseUsageDetails, which takes the same raw license type
		/// that GetLicenseType returns and trims and upper-cases it itself.
		/// </summary>
		public UserWiseLicenseUsageData[] GetLicenseUsageByAllUsers(PelroRioLicenseUsageQuery Request)
		{
			try
			{
				string strLicenseType = GetLicenseTypeEntityWise(Request.LicensedEntityID);

				// ToList converts each DataTable row into a UserWiseLicenseUsageData using the
				// column aliases set in GetLicenseUsageDetails.
				var list = GetLicenseUsageDetails(Request.LicensedEntityID, strLicenseType).ToList<UserWiseLicenseUsageData>();
				if (list != null)
					return list.ToArray();
				return new UserWiseLicenseUsageData[0];
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
			}
		}
		#endregion
		#region DATA METHODS - INTERNAL METHODS
		private string GetLICScheme(int EntityID)
		{
			string schemeName = LSS_PARAM.Instance().get_LicensingScheme(EntityID);
			// CompareTo(string.Empty) is never negative for a non-null string, so this only
			// matches an empty scheme, which becomes "DEFAULT". A null scheme is returned
			// unchanged.
			if ((schemeName != null) && schemeName.CompareTo(string.Empty) <= 0)
			{
				schemeName = "DEFAULT";
			}
			return schemeName;
		}

		/// <summary>
		/// A new PelroRio_Security is built for each call, so the type is read again every time.
		/// </summary>
		private string GetLicenseTypeEntityWise(int EntityID)
		{
			PelroRio_Security objLSSsecurityInfo=null;
			try
			{
				objLSSsecurityInfo = new PelroRio_Security(EntityID);
				return objLSSsecurityInfo.GetLicenseType();
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
			}

		}

		private void SetLicenseCounts(int LicensedEntityID, ref string PurchasedCount, ref int UsedCount)
		{
			PelroRio_Security objLSSsecurityInfo = null;
			try
			{
				objLSSsecurityInfo = new PelroRio_Security(LicensedEntityID);
				// Trimming and upper-casing let values such as " named" match the branches below.
				string strLicenseType = objLSSsecurityInfo.GetLicenseType().Trim().ToUpper();
				// For NAMED, the used count is the active login count. For CONCURRENT, it is the
				// session count. For any other type, UsedCount keeps the value the caller passed
				// in.
				if (strLicenseType.CompareTo("NAMED") == 0)
				{
					objLSSsecurityInfo.DB_GetActiveLoginCount(ref UsedCount);
				}
				else
					if (strLicenseType.CompareTo("CONCURRENT") == 0)
				{
					objLSSsecurityInfo.DB_GetSessionCount(ref UsedCount);
				}
				// The purchased count is read for every type, whichever branch ran.
				PurchasedCount = objLSSsecurityInfo.GetPurchasedLicenseCount();
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				objLSSsecurityInfo = null;
			}
		}

		/// <summary>
		/// Returns the name of the entity only when it is both active and verified. The result is
		/// typed object, so callers convert it with ToString.
		/// </summary>
		private object GetEntityNameByEntityID(int EntityID)
		{
			string result = string.Empty;

			StringBuilder strSQL = null;
			PelroRio.SVCLib.Core.DB.IFINIQDBAccess dataAccess = null;
			List<IDbDataParameter> lstParams = null;
			try
			{
				strSQL = new StringBuilder();
				lstParams = new List<IDbDataParameter>();
				dataAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

				strSQL.Append(" SELECT TOP 1 [EM].[entity_name] [EntityName]");
				// The table is qualified with the common database name from PELRORIO_DBN, so the
				// query reaches Entity_Master in that database.
				strSQL.Append(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..[Entity_Master] [EM] WITH (NOLOCK)");
				strSQL.Append(" WHERE [EM].[ActiveYN] = 'Y'");
				strSQL.Append("	AND [EM].[VerifyYN] = 'Y'");
				strSQL.Append("	AND [EM].[entity_id] = @EntityID");

				lstParams.Add(dataAccess.GetIntParameter("EntityID", EntityID));

				// The entity id is bound as a parameter, not joined into the SQL text.
				// string.Empty is passed as the third argument.
				result = dataAccess.ExecuteStringScalar(strSQL.ToString(), lstParams.ToArray(), string.Empty);
				return result;
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				strSQL = null;
				dataAccess = null;
				lstParams = null;
			}
		}

		/// <summary>
		/// Builds one of two queries over ConcurrentLicenseUsageMonitor, limited to
		/// FromDate..ToDate inclusive (SQL BETWEEN) and ordered newest first.
		/// </summary>
		private PelroRioConcurrentLicenseUsageMonitorData[] GetPeakUsageData(int EntityID, DateTime FromDate, DateTime ToDate)
		{
			PelroRioConcurrentLicenseUsageMonitorData[] result = null;

			StringBuilder strSQL = null;
			List<IDbDataParameter> lstParams = null;
			PelroRio.SVCLib.Core.DB.IFINIQDBAccess dataAccess = null;
			List<PelroRioConcurrentLicenseUsageMonitorData> lstResult = new List<PelroRioConcurrentLicenseUsageMonitorData>();
			string strLicenseScheme = string.Empty;

			try
			{
				strSQL = new StringBuilder();
				lstParams = new List<IDbDataParameter>();

				dataAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

				// The scheme goes through GetLICScheme, so an empty configured value arrives here
				// as "DEFAULT".
				strLicenseScheme = GetLICScheme(EntityID);

				// The scheme is upper-cased before comparing, so "entity_group" also selects this
				// branch.
				if ("ENTITY_GROUP".CompareTo(strLicenseScheme.Trim().ToUpper()) == 0)
				{
					strSQL.Append(" SELECT [CLUM].[CLUM_Usage_At] [PeakUsageDateTime] ");
					strSQL.Append(" 	,[CLUM].[CLUM_Peak_License_Usage] [PeakLicenseCountUsed] ");
					strSQL.Append(" 	,[CLUM].[CLUM_Peak_License_User] [PeakLoggedInUserID] ");
					strSQL.Append(" 	,[CLUM].[CLUM_Peak_License_User_Group] [PeakLoggedInGroupID] ");
					strSQL.Append(" 	,[CLUM].[CLUM_Peak_License_User_IP] [PeakLoggedInUserIP] ");
					strSQL.Append(" 	,[CLUM].[CLUM_LicenseGroup] [LicenseGroup] ");
					strSQL.Append(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..[ConcurrentLicenseUsageMonitor] [CLUM] WITH (NOLOCK) ");
					// The join on License_Group_Name keeps only monitor rows whose license group
					// is the one the requested entity belongs to.
					strSQL.Append(" INNER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..[Entity_Master] [EM] WITH (NOLOCK) ON [EM].[License_Group_Name] = [CLUM].[CLUM_LicenseGroup] ");
					strSQL.Append(" WHERE [CLUM].[CLUM_Usage_At] BETWEEN @FromDate ");
					strSQL.Append(" 		AND @ToDate ");
					strSQL.Append(" 	AND [EM].[entity_id] = @EntityID ");
					strSQL.Append(" ORDER BY [CLUM].[CLUM_Usage_At] DESC ");

					lstParams.Add(dataAccess.GetDateParameter("FromDate", FromDate));
					lstParams.Add(dataAccess.GetDateParameter("ToDate", ToDate));
					lstParams.Add(dataAccess.GetIntParameter("EntityID", EntityID));
				}
				else
					if (("DEFAULT".CompareTo(strLicenseScheme.Trim().ToUpper()) == 0) || ("".CompareTo(strLicenseScheme.Trim()) == 0))
				{

					// With the DEFAULT or blank scheme there is no entity filter, so every monitor
					// row in the date range is returned.
					strSQL.Append(" SELECT [CLUM].[CLUM_Usage_At] [PeakUsageDateTime] ");
					strSQL.Append(" 	,[CLUM].[CLUM_Peak_License_Usage] [PeakLicenseCountUsed] ");
					strSQL.Append(" 	,[CLUM].[CLUM_Peak_License_User] [PeakLoggedInUserID] ");
					strSQL.Append(" 	,[CLUM].[CLUM_Peak_License_User_Group] [PeakLoggedInGroupID] ");
					strSQL.Append(" 	,[CLUM].[CLUM_Peak_License_User_IP] [PeakLoggedInUserIP] ");
					// The LicenseGroup column is a literal empty string here, so both branches
					// return the same columns.
					strSQL.Append(" 	,'' [LicenseGroup] ");
					strSQL.Append(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..[ConcurrentLicenseUsageMonitor] [CLUM] WITH (NOLOCK) ");
					strSQL.Append(" WHERE [CLUM].[CLUM_Usage_At] BETWEEN @FromDate ");
					strSQL.Append(" 		AND @ToDate ");
					strSQL.Append(" ORDER BY [CLUM].[CLUM_Usage_At] DESC ");

					lstParams.Add(dataAccess.GetDateParameter("FromDate", FromDate));
					lstParams.Add(dataAccess.GetDateParameter("ToDate", ToDate));
				}

				DataTable dtUsageData = null;
				// If neither scheme branch added SQL, no query runs. lstResult stays the empty
				// list created above, and an empty array is returned.
				if (strSQL.Length > 0)
					dtUsageData = dataAccess.GetDataTable(strSQL.ToString(), lstParams.ToArray());
				if (dtUsageData != null)
					lstResult = dtUsageData.ToList<PelroRioConcurrentLicenseUsageMonitorData>();

				if (lstResult != null)
					return lstResult.ToArray();
				return null;

			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				strSQL = null;
				lstParams = null;
				dataAccess = null;
			}
		}

		/// <summary>
		/// Returns per-user license rows for NAMED or CONCURRENT licensing. Any other type runs no
		/// query and returns null.
		/// </summary>
		private DataTable GetLicenseUsageDetails(int EntityID, string LicenseType)
		{
			try
			{
				StringBuilder strSQL = new StringBuilder();
				PelroRio.SVCLib.Core.DB.IFINIQDBAccess dataAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
				List<IDbDataParameter> DBParams = new List<IDbDataParameter>();

				bool blnIgnoreLicenseCheckForAdminLevelUsers = LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers;
				// The scheme is read straight from LSS_PARAM and upper-cased, not sent through
				// GetLICScheme. A blank scheme therefore matches neither "ENTITY_GROUP" nor
				// "DEFAULT" here.
				string strLicenseScheme = LSS_PARAM.Instance().get_LicensingScheme(EntityID).Trim().ToUpper();

				// NAMED reads one row per Login. LicenseUsed is taken as-is from the Login row's
				// Active column.
				if (LicenseType.Trim().ToUpper().CompareTo("NAMED") == 0)
				{
					strSQL.Append(" SELECT [L].[L_Id] [UserID]");
					strSQL.Append(" 	,[L].[U_Id] [GroupID]");
					strSQL.Append(" 	,[L].[Host] [UserName]");
					strSQL.Append(" 	,[L].[L_Status] [UserLoginStatus]");
					strSQL.Append(" 	,[L].[Active] [LicenseUsed]");
					strSQL.Append(" 	,[L].[L_Login_ADDomain] [UserDomainName]");
					strSQL.Append(" 	,[L].[External_ID] [ExternalUserID]");
					strSQL.Append(" 	,[L].[Login_Entity_Id] [UserHomeEntityID]");
					strSQL.Append(" 	,[U].[Role] [UserRole]");
					// These tables are not qualified with a database name, so they resolve in the
					// database of the accessor opened for CommonDBName.
					strSQL.Append(" FROM [Login] [L] WITH (NOLOCK)");
					strSQL.Append(" INNER JOIN [Users] [U] WITH (NOLOCK) ON [L].[U_Id] = [U].[U_Id]");
					strSQL.Append(" WHERE (1 = 1)");


					// Limits the result to logins whose home entity shares a License_Group_Name
					// with the requested entity. Without this filter, all logins are listed.
					if ("ENTITY_GROUP".CompareTo(strLicenseScheme) == 0)
					{
						strSQL.Append(" 	AND EXISTS (");
						strSQL.Append(" 		SELECT 1");
						strSQL.Append(" 		FROM [Entity_Master] [EML] WITH (NOLOCK)");
						strSQL.Append(" 		INNER JOIN [Entity_Master] [EMR] WITH (NOLOCK) ON [EML].[License_Group_Name] = [EMR].[License_Group_Name]");
						strSQL.Append(" 			AND [L].[Login_Entity_Id] = [EML].[entity_id]");
						strSQL.Append(" 		WHERE [EMR].[entity_id] = @EntityID");
						strSQL.Append(" 		)");

						DBParams.Add(dataAccess.GetIntParameter("@EntityID", EntityID));
					}
					// When admin-level users are exempt from license checks, only users whose Role
					// is 'Application' are listed.
					if (blnIgnoreLicenseCheckForAdminLevelUsers)
					{
						strSQL.Append(" 	AND [U].[Role] = 'Application'");
					}
					strSQL.Append(" ORDER BY [L].[L_Id]");
				}
				else
					if (LicenseType.Trim().ToUpper().CompareTo("CONCURRENT") == 0)
				{
					// CONCURRENT reads from LoginDetails, so a login with several detail rows
					// appears once per row.
					strSQL.Append(" SELECT [L].[L_Id] [UserID]");
					strSQL.Append(" 	,[L].[U_Id] [GroupID]");
					strSQL.Append(" 	,[L].[Host] [UserName]");
					strSQL.Append(" 	,[L].[L_Status] [UserLoginStatus]");
					// A session counts as using a license (1) when its Logout_Time is NULL or
					// empty. Otherwise it counts as 0.
					strSQL.Append(" 	,(");
					strSQL.Append(" 		CASE ");
					strSQL.Append(" 			WHEN (");
					strSQL.Append(" 					[LD].[Logout_Time] IS NULL");
					strSQL.Append(" 					OR [LD].[Logout_Time] = ''");
					strSQL.Append(" 					)");
					strSQL.Append(" 				THEN 1");
					strSQL.Append(" 			ELSE 0");
					strSQL.Append(" 			END");
					strSQL.Append(" 		) [LicenseUsed]");

					strSQL.Append(" 	,[L].[L_Login_ADDomain] [UserDomainName]");
					strSQL.Append(" 	,[L].[External_ID] [ExternalUserID]");
					strSQL.Append(" 	,[L].[Login_Entity_Id] [UserHomeEntityID]");
					strSQL.Append(" 	,[U].[Role] [UserRole]");
					strSQL.Append(" FROM [LoginDetails] [LD] WITH (NOLOCK)");
					strSQL.Append(" INNER JOIN [Login] [L] WITH (NOLOCK) ON [LD].[Login_Id] = [L].[L_Id]");
					strSQL.Append(" INNER JOIN [Users] [U] WITH (NOLOCK) ON [L].[U_Id] = [U].[U_Id]");
					strSQL.Append(" WHERE (1 = 1)");


					// This is the same license-group restriction as in the NAMED branch, applied
					// to the login joined through LoginDetails.
					if ("ENTITY_GROUP".CompareTo(strLicenseScheme) == 0)
					{
						strSQL.Append(" 	AND EXISTS (");
						strSQL.Append(" 		SELECT 1");
						strSQL.Append(" 		FROM [Entity_Master] [EML] WITH (NOLOCK)");
						strSQL.Append(" 		INNER JOIN [Entity_Master] [EMR] WITH (NOLOCK) ON [EML].[License_Group_Name] = [EMR].[License_Group_Name]");
						strSQL.Append(" 			AND [L].[Login_Entity_Id] = [EML].[entity_id]");
						strSQL.Append(" 		WHERE [EMR].[entity_id] = @EntityID");
						strSQL.Append(" 		)");

						DBParams.Add(dataAccess.GetIntParameter("@EntityID", EntityID));
					}
					if (blnIgnoreLicenseCheckForAdminLevelUsers)
					{
						strSQL.Append(" 	AND [U].[Role] = 'Application'");
					}
					strSQL.Append(" ORDER BY [L].[L_Id]");
				}

				DataTable dataTable = null;
				// The length check skips the database call when the license type matched neither
				// branch, and dataTable stays null.
				if (strSQL.Length > 0)
				{
					dataTable = dataAccess.GetDataTable(strSQL.ToString(), DBParams.ToArray());
				}

				return dataTable;
			}
			catch (Exception)
			{
				throw;
			}
		}
		#endregion
	}


	/// <summary>
	/// Service that changes a login's status, on request from an external caller, between "E" and
	/// "D". It records the request through modLSSCommon logging and the audit fields passed along.
	/// </summary>
	[WcfErrorBehaviorAttribute]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
	public class LSSUserLoginStatusUpdateService : ILSSUserLoginStatusUpdateService
	{
		#region CONSTRUCTOR
		public LSSUserLoginStatusUpdateService()
		{
		}
		#endregion
		/// <summary>
		/// Validates the request, finds the login id, and then asks PELRORIO_LoginStatus_DB to
		/// apply the change. Failures come back as a Failed response rather than an exception: the
		/// inner handler wraps the exception, and the outer handler turns it into the response.
		/// </summary>
		public PelroRio.DataContracts.Common.PelroRioCommonResponse UpdateUserLoginStatus(PelroRioUserLoginStatusUpdateRequest UpdateRequest, PelroRioAuditRequest AuditRequest)
		{
			PelroRio.DataContracts.Common.PelroRioCommonResponse comResponse = null;
			try
			{
				try
				{
					comResponse = new PelroRio.DataContracts.Common.PelroRioCommonResponse();
					comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.NONE;
					comResponse.ResponseMessage = string.Empty;

					// These log calls read AuditRequest members. A null AuditRequest therefore
					// throws here, and the outer handler returns Failed without writing an error
					// log.
					modLSSCommon.WriteInfoLog("Request to Update user's login status received!", AuditRequest.AuditActionBy, AuditRequest.ApplicationMode);
					modLSSCommon.WriteInfoLog("Update request XML :-\r\n" + UpdateRequest.TryGetXML<PelroRioUserLoginStatusUpdateRequest>(), AuditRequest.AuditActionBy, AuditRequest.ApplicationMode);
					modLSSCommon.WriteInfoLog("Audit request XML :-\r\n" + AuditRequest.TryGetXML<PelroRioAuditRequest>(), AuditRequest.AuditActionBy, AuditRequest.ApplicationMode);

					// The response from validation replaces the one built above. On success it
					// already carries the Success status.
					comResponse = ValidateUpdateRequest(UpdateRequest);

					if (comResponse.Status == PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed)
						return comResponse;

					// The lookup needs the login's current status to match, so a request whose
					// CurrentLoginStatus is out of date finds no row.
					string strPelroRioLoginID = GetPelroRioLoginID(UpdateRequest.ExternalUserID, UpdateRequest.PelroRioGroupID,UpdateRequest.CurrentLoginStatus);
					// For a non-null string, CompareTo(string.Empty) <= 0 only when it is empty.
					// That empty value means no login matched.
					if (strPelroRioLoginID.CompareTo(string.Empty) <= 0)
					{
						comResponse.ResponseMessage = "Status update faild!. User with specified login status is not mapped in PelroRio.";
						comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed;

						return comResponse;
					}

					PELRORIO_LoginStatus_DB objPelroRioLoginStatusDB = new PELRORIO_LoginStatus_DB();
					// All audit details go along with the change. Only the boolean result decides
					// Success or Failed, and the reason for a false result is not returned.
					if (objPelroRioLoginStatusDB.ProcessOverrideLoginStatusRequest(strPelroRioLoginID, UpdateRequest.PelroRioGroupID, UpdateRequest.CurrentLoginStatus, UpdateRequest.ProposedLoginStatus, UpdateRequest.LoginStatusChangeReason, AuditRequest.AuditActionBy, AuditRequest.AuditUserHomeEntityID, AuditRequest.ClientMachineName, AuditRequest.ClientIP, AuditRequest.ClientOperatingSystem, AuditRequest.AuditUserSessionStartedAt, AuditRequest.ApplicationMode,AuditRequest.ApplicationStartupPath))
					{
						comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Success;
						comResponse.ResponseMessage = string.Empty;

						modLSSCommon.WriteInfoLog("Request processed successfully!", AuditRequest.AuditActionBy, AuditRequest.ApplicationMode);
					}
					else
					{
						comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed;
						comResponse.ResponseMessage = "An unknown error occurred. Please check the service/sql error logs!";

						modLSSCommon.WriteInfoLog("Request processing failed!", AuditRequest.AuditActionBy, AuditRequest.ApplicationMode);
					}
				}
				catch (Exception ex)
				{
					// Both branches throw the same wrapped exception. The outer catch then
					// receives it.
					if (AuditRequest != null)
						throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
					else
						throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
				}
				finally
				{
				}
			}
			catch (Exception ex)
			{
				// The message comes from GetBaseException on the wrapped exception, so it can be
				// text from an exception deeper in the chain.
				if (AuditRequest != null)
					modLSSCommon.WriteErrorLog("Exception occurred while processing login-status update request : " + ex.ToString(), AuditRequest.AuditActionBy, AuditRequest.ApplicationMode);
				comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed;
				comResponse.ResponseMessage = ex.GetBaseException().Message;
			}
			return comResponse;
		}

		/// <summary>
		/// Checks fields in a fixed order and returns at the first failure. For example, a request
		/// with a blank current status and a blank group id gets only the current-status message.
		/// </summary>
		private PelroRio.DataContracts.Common.PelroRioCommonResponse ValidateUpdateRequest(PelroRioUserLoginStatusUpdateRequest UpdateRequest)
		{
			PelroRio.DataContracts.Common.PelroRioCommonResponse comResponse = null;

			comResponse = new PelroRio.DataContracts.Common.PelroRioCommonResponse();
			comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.NONE;
			comResponse.ResponseMessage = string.Empty;

			// A string field is never DBNull, so the IsNullOrEmpty test is what rejects null and
			// "" values.
			if ((UpdateRequest.CurrentLoginStatus is DBNull) || string.IsNullOrEmpty(UpdateRequest.CurrentLoginStatus))
			{
				comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed;
				comResponse.ResponseMessage = "Invalid request. Current login status is blank!";

				return comResponse;
			}
			else
				if ((UpdateRequest.CurrentLoginStatus.CompareTo("E") != 0) && (UpdateRequest.CurrentLoginStatus.CompareTo("D") != 0))
			{
				comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed;
				comResponse.ResponseMessage = "Invalid request. Current login status in the request is not supported by PelroRio!";

				return comResponse;
			}

			// External user id and group id must both be non-empty, because GetPelroRioLoginID
			// matches on them.
			if ((UpdateRequest.ExternalUserID is DBNull) || string.IsNullOrEmpty(UpdateRequest.ExternalUserID))
			{
				comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed;
				comResponse.ResponseMessage = "Invalid request. External user id is blank in the request!";

				return comResponse;
			}

			if ((UpdateRequest.PelroRioGroupID is DBNull) || string.IsNullOrEmpty(UpdateRequest.PelroRioGroupID))
			{
				comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed;
				comResponse.ResponseMessage = "Invalid request. Group id is blank in the request!";

				return comResponse;
			}

			// The proposed status gets the same E/D rule. It may equal the current status, since
			// that case is not checked.
			if ((UpdateRequest.ProposedLoginStatus is DBNull) || string.IsNullOrEmpty(UpdateRequest.ProposedLoginStatus))
			{
				comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed;
				comResponse.ResponseMessage = "Invalid request. Proposed login status is blank in the request!";

				return comResponse;
			}
			else
				if ((UpdateRequest.ProposedLoginStatus.CompareTo("E") != 0) && (UpdateRequest.ProposedLoginStatus.CompareTo("D") != 0))
			{
				comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed;
				comResponse.ResponseMessage = "Invalid request. Proposed login status in the request is not supported by PelroRio!";

				return comResponse;
			}
			else
			{
				// Success is set only when every check above has passed.
				comResponse.ResponseMessage = string.Empty;
				comResponse.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Success;

				return comResponse;
			}
		}

		/// <summary>
		/// Returns the L_Id of a Login row that matches the external id, group id and current
		/// status. The result is empty when there is no match.
		/// </summary>
		private string GetPelroRioLoginID(string ExternalUserID, string PelroRioGroupID, string CurrentLoginStatus)
		{
			try
			{
				// TOP 1 has no ORDER BY, so if several rows match, which one is returned is not
				// defined. All three values are bound as string parameters.
				string strQry = "SELECT TOP 1 L_Id as LoginID FROM [Login] WITH(NOLOCK) WHERE External_Id = @UserID AND U_Id = @GroupID AND L_Status = @CurrentStatus ";
				var dataAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
				IDbDataParameter[] myParams = new IDbDataParameter[]{
														dataAccess.GetINParameter("@UserID", ExternalUserID, DbType.String), 
														dataAccess.GetINParameter("@GroupID", PelroRioGroupID, DbType.String), 
														dataAccess.GetINParameter("@CurrentStatus", CurrentLoginStatus, DbType.String)
													  };


				string result = dataAccess.ExecuteStringScalar(strQry, myParams, string.Empty);

				myParams = null;
				dataAccess = null;

				return result;
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
	#endregion
}
