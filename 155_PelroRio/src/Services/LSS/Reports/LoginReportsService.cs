/*
 * Serves login and user-account reports. Each public method creates its own
 * PelroRioLoginReportsDataProvider and passes filter fields from the request to one provider
 * query: user, role, home entity, mapped-entity CSV, dates and group. It then copies every
 * returned DataRow, column by column, into a data-contract object. Eighteen methods wrap the
 * resulting array in a response whose CommonReportResp is built as (true, empty string).
 * GetMappedEntities returns a bare array, and three methods return a plain string. No state is
 * kept between calls, so the methods may be called in any order. Exceptions raised inside each try
 * block are recorded with ProjectData.SetProjectError and rethrown wrapped in
 * PelroRioServiceException.
 */
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContract.LSS.Reports;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using PelroRio.NDLib.Core.ExtendedMethods;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core;

namespace PelroRio.Services.LSS.Reports
{
	/// <summary>
	/// Implements ILoginReportsService without any fields. No provider instance, table or list
	/// outlives a single call, so adding a method means repeating the same create-query-map-wrap
	/// pattern inside its own try block.
	/// </summary>
	public class LoginReportsService : ILoginReportsService
	{
		/// <summary>
		/// Does nothing, so no initialisation has to happen before any report method is called on a
		/// new instance.
		/// </summary>
		public LoginReportsService()
		{
		}

		/// <summary>
		/// Looks up the entities for the user by LoginUserID, EntityID, MappedCSVEntityList and
		/// Role. Each row becomes a Code/Value pair, with Code from Entity_ID and Value from
		/// Entity_Name, kept in the provider's row order. This is the only list method here that
		/// returns a bare array instead of a response with CommonReportResp. A null or row-less
		/// table yields a zero-length array, never null.
		/// </summary>
		public MappedEntitiesResponse[] GetMappedEntities(MappedEntitiesRequest MappedEntitiesRequest)
		{
			// Stays at its default until the loop finishes, and is only returned after the try
			// block succeeds.
			MappedEntitiesResponse[] getMappedEntitiesRet = default;
			DataTable MappedEntitiesData = default;
			var MappedEntitiesList = new List<MappedEntitiesResponse>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				// The four arguments go to the provider in this order, so any change to the
				// provider's signature must keep them aligned.
				MappedEntitiesData = objDataProvider.DB_GetMappedEntities(MappedEntitiesRequest.LoginUserID, MappedEntitiesRequest.EntityID, MappedEntitiesRequest.MappedCSVEntityList, MappedEntitiesRequest.Role);

				// A null table is treated like an empty one: the loop is skipped and an empty
				// array is returned with no error.
				if (MappedEntitiesData != null)
				{
					foreach (DataRow record in MappedEntitiesData.Rows)
					{
						if (record != null)
						{
							var objInnerMappedEntities = new MappedEntitiesResponse();

							// Reads through the DataRow indexer instead of GetRecordValue. If the
							// table lacks this column the indexer throws ArgumentException, which
							// the catch below wraps. Conversions.ToString turns a numeric ID into
							// its text form, for example 42 becomes "42".
							objInnerMappedEntities.Code = Conversions.ToString(record["Entity_ID"]);
							objInnerMappedEntities.Value = Conversions.ToString(record["Entity_Name"]);
							MappedEntitiesList.Add(objInnerMappedEntities);
						}
					}
				}

				// The array is created only after every row has mapped without error, so a failure
				// on any row produces no partial result, only the wrapped exception.
				getMappedEntitiesRet = MappedEntitiesList.ToArray();
			}

			catch (Exception ex)
			{
				// Records the exception in the Visual Basic Err object before wrapping. The
				// original exception is handed to PelroRioServiceException, so callers see one
				// exception type that still carries the original.
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				// The catch always throws, so the statement after try/catch/finally runs only on
				// the success path.
				throw new PelroRioServiceException(svrExp);
			}
			finally
			{
				// Runs on both the success and the failure path. It only drops this method's
				// reference to the table; the array assigned above is unaffected.
				MappedEntitiesData = null;
			}

			// Reached only when the try block completed, so the value returned here is the array
			// built from the rows, not the default.
			return getMappedEntitiesRet;
		}

		/// <summary>
		/// Fetches user-ID report rows using eight request fields. The arguments must stay in the
		/// provider's parameter order: LoginUserID, Role, EntityID, MappedEntityCSVList,
		/// LoginGroupID, FromDate, ToDate, CSVSelectedEntities. Each row maps to an
		/// ActiveInActiveUserID carrying login, group, dates, status and contact details.
		/// </summary>
		public ActiveInActiveUserIDResponse GetUserIDReportData(LoginReportRequest LoginReportRequest)
		{
			ActiveInActiveUserIDResponse GetUserIDReportDataRet = default;
			DataTable userIDData = null;
			var userIDList = new List<ActiveInActiveUserID>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				// The date range and selected-entity CSV are passed through unchanged; any
				// validation of them happens in the provider, not here.
				userIDData = objDataProvider.Get_UserID_ReportData(LoginReportRequest.LoginUserID, LoginReportRequest.Role, LoginReportRequest.EntityID, LoginReportRequest.MappedEntityCSVList, LoginReportRequest.LoginGroupID, LoginReportRequest.FromDate, LoginReportRequest.ToDate, LoginReportRequest.CSVSelectedEntities);

				if (userIDData != null)
				{
					foreach (DataRow record in userIDData.Rows)
					{
						if (record != null)
						{
							var userIDVerifResp = new ActiveInActiveUserID();

							userIDVerifResp.LoginID = Conversions.ToString(record.GetRecordValue("LoginID"));
							userIDVerifResp.LoginName = Conversions.ToString(record.GetRecordValue("LoginName"));
							userIDVerifResp.LoginGroup = Conversions.ToString(record.GetRecordValue("LoginGroup"));
							userIDVerifResp.LoginGroupDesc = Conversions.ToString(record.GetRecordValue("LoginGroupDesc"));
							// CreatedAt is set only when the value is not Nothing and
							// Information.IsDate accepts it, that is, a DateTime or text that
							// parses as a date. Null, DBNull or non-date text leave CreatedAt at
							// the default of a new ActiveInActiveUserID instead of failing.
							// RuntimeHelpers.GetObjectValue returns a boxed copy for value types
							// and the same reference otherwise, so it does not change what is
							// tested.
							if ((!Information.IsNothing(RuntimeHelpers.GetObjectValue(record.GetRecordValue("CreatedAt"))) && Information.IsDate(RuntimeHelpers.GetObjectValue(record.GetRecordValue("CreatedAt")))))
							{
								userIDVerifResp.CreatedAt = Convert.ToDateTime(RuntimeHelpers.GetObjectValue(record.GetRecordValue("CreatedAt")));
							}
							// LastLoginDate has no IsDate guard. Convert.ToDateTime gives
							// DateTime.MinValue for null but throws for DBNull or non-date text.
							// Such a row therefore fails the whole call through the catch below,
							// rather than skipping the field.
							userIDVerifResp.LastLoginDate = Convert.ToDateTime(RuntimeHelpers.GetObjectValue(record.GetRecordValue("LastLoginDate")));
							userIDVerifResp.Status = Conversions.ToString(record.GetRecordValue("Status"));
							userIDVerifResp.UserId = Conversions.ToString(record.GetRecordValue("UserId"));
							userIDVerifResp.ExternalId = Conversions.ToString(record.GetRecordValue("ExternalId"));
							userIDVerifResp.PrimaryPhoneNo = Conversions.ToString(record.GetRecordValue("PrimaryPhoneNo"));
							userIDVerifResp.SecondaryPhoneNo = Conversions.ToString(record.GetRecordValue("SecondaryPhoneNo"));
							userIDVerifResp.PrimaryEmail = Conversions.ToString(record.GetRecordValue("PrimaryEmail"));
							userIDVerifResp.SecondaryEmail = Conversions.ToString(record.GetRecordValue("SecondaryEmail"));
							userIDVerifResp.LoginADDomain = Conversions.ToString(record.GetRecordValue("LoginADDomain"));
							userIDList.Add(userIDVerifResp);
						}
					}
				}

				// The success flag and empty message are fixed. Failures never produce a response
				// with a false flag here; they surface only as PelroRioServiceException.
				GetUserIDReportDataRet = new ActiveInActiveUserIDResponse() { ListData = userIDList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return GetUserIDReportDataRet;
		}

		/// <summary>
		/// Takes the same eight request fields in the same order as GetUserIDReportData, but calls
		/// a different provider query. It maps into the same ActiveInActiveUserID shape. Unlike
		/// that method, both CreatedAt and LastLoginDate are guarded here, so a row with a missing
		/// or non-date value keeps the default for that field instead of failing the call.
		/// </summary>
		public  ActiveInActiveUserIDResponse GetInActiveUserIDReportData(LoginReportRequest LoginReportRequest)
		{
			ActiveInActiveUserIDResponse getInActiveUserIDReportDataRet = default;
			DataTable xUserIDData = null;
			var xUserIDList = new List<ActiveInActiveUserID>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				xUserIDData = objDataProvider.Get_InActive_UserID_ReportData(LoginReportRequest.LoginUserID, LoginReportRequest.Role, LoginReportRequest.EntityID, LoginReportRequest.MappedEntityCSVList, LoginReportRequest.LoginGroupID, LoginReportRequest.FromDate, LoginReportRequest.ToDate, LoginReportRequest.CSVSelectedEntities);

				if (xUserIDData != null)
				{
					foreach (DataRow record in xUserIDData.Rows)
					{
						if (record != null)
						{
							var userIDVerifResp = new ActiveInActiveUserID();

							userIDVerifResp.LoginID = Conversions.ToString(record.GetRecordValue("LoginID"));
							userIDVerifResp.LoginName = Conversions.ToString(record.GetRecordValue("LoginName"));
							userIDVerifResp.LoginGroup = Conversions.ToString(record.GetRecordValue("LoginGroup"));
							userIDVerifResp.LoginGroupDesc = Conversions.ToString(record.GetRecordValue("LoginGroupDesc"));
							if ((!Information.IsNothing(RuntimeHelpers.GetObjectValue(record.GetRecordValue("CreatedAt"))) && Information.IsDate(RuntimeHelpers.GetObjectValue(record.GetRecordValue("CreatedAt")))))
							{
								// Uses Conversions.ToDate where GetUserIDReportData uses
								// Convert.ToDateTime. Because of the IsDate guard above, both only
								// ever see values already accepted as dates.
								userIDVerifResp.CreatedAt = Conversions.ToDate(record.GetRecordValue("CreatedAt"));
							}
							// Guarding LastLoginDate means a row whose value is null, DBNull or
							// not a date still maps. LastLoginDate then keeps the default DateTime
							// of a new ActiveInActiveUserID.
							if ((!Information.IsNothing(RuntimeHelpers.GetObjectValue(record.GetRecordValue("LastLoginDate"))) && Information.IsDate(RuntimeHelpers.GetObjectValue(record.GetRecordValue("LastLoginDate")))))
							{
								userIDVerifResp.LastLoginDate = Conversions.ToDate(record.GetRecordValue("LastLoginDate"));
							}
							userIDVerifResp.Status = Conversions.ToString(record.GetRecordValue("Status"));
							userIDVerifResp.UserId = Conversions.ToString(record.GetRecordValue("UserId"));
							userIDVerifResp.ExternalId = Conversions.ToString(record.GetRecordValue("ExternalId"));
							userIDVerifResp.PrimaryPhoneNo = Conversions.ToString(record.GetRecordValue("PrimaryPhoneNo"));
							userIDVerifResp.SecondaryPhoneNo = Conversions.ToString(record.GetRecordValue("SecondaryPhoneNo"));
							userIDVerifResp.PrimaryEmail = Conversions.ToString(record.GetRecordValue("PrimaryEmail"));
							userIDVerifResp.SecondaryEmail = Conversions.ToString(record.GetRecordValue("SecondaryEmail"));
							userIDVerifResp.LoginADDomain = Conversions.ToString(record.GetRecordValue("LoginADDomain"));
							xUserIDList.Add(userIDVerifResp);
						}
					}
				}

				// The success flag and empty message are fixed, as in every list method in this
				// class.
				getInActiveUserIDReportDataRet = new ActiveInActiveUserIDResponse() { ListData = xUserIDList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return getInActiveUserIDReportDataRet;
		}

		/// <summary>
		/// Filters come from two places. User, role, entity and both CSV lists are read from the
		/// nested LGNRPT, while FromDate and ToDate come from the FilteredRequest itself. A null
		/// LGNRPT raises NullReferenceException, which is wrapped like any other failure.
		/// </summary>
		public PasswordAuditTrailResponse GetPasswordAuditTrailData(FilteredRequest PasswordReportRequest)
		{
			PasswordAuditTrailResponse getPasswordAuditTrailDataRet = default;
			DataTable AuditTrailData = null;
			var xUserIDList = new List<PasswordAuditTrail>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				// Seven arguments in the provider's order, ending with the selected-entity CSV; no
				// login group is passed to this query.
				AuditTrailData = objDataProvider.DB_GetPasswordAuditTrailData(PasswordReportRequest.LGNRPT.LoginUserID, PasswordReportRequest.LGNRPT.Role, PasswordReportRequest.LGNRPT.EntityID, PasswordReportRequest.LGNRPT.MappedEntityCSVList, PasswordReportRequest.FromDate, PasswordReportRequest.ToDate, PasswordReportRequest.LGNRPT.CSVSelectedEntities);

				if (AuditTrailData != null)
				{
					foreach (DataRow record in AuditTrailData.Rows)
					{
						if (record != null)
						{
							var userIDVerifResp = new PasswordAuditTrail();

							userIDVerifResp.LoginGroup = Conversions.ToString(record.GetRecordValue("LoginGroup"));
							userIDVerifResp.LoginID = Conversions.ToString(record.GetRecordValue("LoginID"));
							// AuditActionAt and the three integer fields are converted without
							// guards, so a value that is not a date or a number fails the whole
							// call. Conversions.ToInteger rounds fractional input to even: 2.5
							// becomes 2 and 3.5 becomes 4.
							userIDVerifResp.AuditActionAt = Conversions.ToDate(record.GetRecordValue("AuditActionAt"));
							userIDVerifResp.AuditActionBy = Conversions.ToString(record.GetRecordValue("AuditActionBy"));
							userIDVerifResp.AuditSequenceNo = Conversions.ToInteger(record.GetRecordValue("AuditSequenceNo"));
							userIDVerifResp.OldAuditID = Conversions.ToInteger(record.GetRecordValue("OldAuditID"));
							userIDVerifResp.NewAuditID = Conversions.ToInteger(record.GetRecordValue("NewAuditID"));

							xUserIDList.Add(userIDVerifResp);
						}
					}
				}

				// Rows appear in the same order the provider returned them; nothing here sorts or
				// filters the list.
				getPasswordAuditTrailDataRet = new PasswordAuditTrailResponse() { ListData = xUserIDList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return getPasswordAuditTrailDataRet;
		}


		/// <summary>
		/// Passes AllFlags and the FilteredRequest's own LoginGroupID along with the LGNRPT user,
		/// role, entity and mapped-entity CSV and the date range. CSVSelectedEntities is not sent
		/// to this query. Each row maps to a UserDorminantIds with group, role, two dates and
		/// current login name and period.
		/// </summary>
		public UserDorminantIdsResponse GetUserDorminantIDsData(FilteredRequest UserDorminantIDsRequest)
		{
			UserDorminantIdsResponse GetUserDorminantIDsDataRet = default;
			DataTable UserDorminantIDsData = null;
			var UserDorminantIDsList = new List<UserDorminantIds>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				// A local alias used only to shorten the argument list on the next call.
				FilteredRequest record = UserDorminantIDsRequest;
				UserDorminantIDsData = objDataProvider.DB_User_Dorminant_IDs_Report(record.LGNRPT.LoginUserID, record.LGNRPT.Role, record.LGNRPT.EntityID, record.LGNRPT.MappedEntityCSVList, record.FromDate, record.ToDate, record.AllFlags, record.LoginGroupID);

				// Clears only the local alias. The request object itself stays referenced by the
				// parameter and is not modified.
				record = null;

				if (UserDorminantIDsData != null)
				{
					foreach (DataRow record1 in UserDorminantIDsData.Rows)
					{
						if (record1 != null)
						{
							var objInnerIDsResp = new UserDorminantIds();

							objInnerIDsResp.LoginID = Conversions.ToString(record1.GetRecordValue("LoginID"));
							objInnerIDsResp.LoginName = Conversions.ToString(record1.GetRecordValue("LoginName"));
							objInnerIDsResp.Group = Conversions.ToString(record1.GetRecordValue("Group"));
							objInnerIDsResp.UserRole = Conversions.ToString(record1.GetRecordValue("UserRole"));

							// Converts the value to text and parses it with DateTime.TryParse
							// under the current culture. An unparseable value does not throw.
							// TryParse sets the out variable to DateTime.MinValue on failure, so
							// the value preloaded into crDate does not survive: text such as "n/a"
							// yields MinValue in CreatedAt.
							string val = record1.GetRecordValue("CreatedAt").ToString();
							DateTime crDate = objInnerIDsResp.CreatedAt;
							DateTime.TryParse(val, out crDate);
							objInnerIDsResp.CreatedAt = crDate;

							// Same parse-to-text approach as CreatedAt: a LastLoginDate that does
							// not parse ends up as DateTime.MinValue rather than raising an error.
							string val1 = record1.GetRecordValue("LastLoginDate").ToString();
							DateTime lastLogin = objInnerIDsResp.LastLoginDate;
							DateTime.TryParse(val1, out lastLogin);
							objInnerIDsResp.LastLoginDate = lastLogin;

							// CurrLoginName and CurrPeriod are copied as strings without
							// reformatting.
							objInnerIDsResp.CurrLoginName = Conversions.ToString(record1.GetRecordValue("CurrLoginName"));
							objInnerIDsResp.CurrPeriod = Conversions.ToString(record1.GetRecordValue("CurrPeriod"));

							UserDorminantIDsList.Add(objInnerIDsResp);
						}
					}
				}

				// The array keeps the provider's row order.
				GetUserDorminantIDsDataRet = new UserDorminantIdsResponse() { ListData = UserDorminantIDsList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return GetUserDorminantIDsDataRet;
		}


		/// <summary>
		/// Sends LGNRPT user, role, entity and mapped-entity CSV, the request's own FromDate,
		/// ToDate and LoginGroupID, then LGNRPT's CSVSelectedEntities. Each row becomes a
		/// UserIDByTimeAndLogin audit entry holding update time, updater, action, login and group.
		/// </summary>
		public UserIDByTimeAndLoginResponse GetUserAuditReportByLogin(FilteredRequest UserAuditReportByLoginRequest)
		{
			UserIDByTimeAndLoginResponse getUserAuditReportByLoginRet = default;
			DataTable userAuditReportByLoginData = null;
			var xUserAuditList = new List<UserIDByTimeAndLogin>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				FilteredRequest record = UserAuditReportByLoginRequest;
				// Argument order differs from GetUserDorminantIDsData: LoginGroupID comes after
				// the dates and is followed by CSVSelectedEntities.
				userAuditReportByLoginData = objDataProvider.DB_User_Audit_Report_ByLogin(record.LGNRPT.LoginUserID, record.LGNRPT.Role, record.LGNRPT.EntityID, record.LGNRPT.MappedEntityCSVList, record.FromDate, record.ToDate, record.LoginGroupID, record.LGNRPT.CSVSelectedEntities);

				record = null;

				if (userAuditReportByLoginData != null)
				{
					foreach (DataRow record1 in userAuditReportByLoginData.Rows)
					{
						if (record1 != null)
						{
							var objInnerAuditResp = new UserIDByTimeAndLogin();
							// UpdateDateTime is converted without a guard, so a non-date value in
							// this column fails the whole call.
							objInnerAuditResp.UpdateDateTime = Conversions.ToDate(record1.GetRecordValue("UpdateDateTime"));
							objInnerAuditResp.UpdatedBy = Conversions.ToString(record1.GetRecordValue("UpdatedBy"));
							objInnerAuditResp.ACTION = Conversions.ToString(record1.GetRecordValue("ACTION"));
							objInnerAuditResp.LoginID = Conversions.ToString(record1.GetRecordValue("LoginID"));
							objInnerAuditResp.LoginName = Conversions.ToString(record1.GetRecordValue("LoginName"));
							objInnerAuditResp.Group = Conversions.ToString(record1.GetRecordValue("Group"));
							// Only CreatedAt is guarded. A null or non-date value leaves it at the
							// default of a new UserIDByTimeAndLogin.
							if ((!Information.IsNothing(RuntimeHelpers.GetObjectValue(record1.GetRecordValue("CreatedAt"))) && Information.IsDate(RuntimeHelpers.GetObjectValue(record1.GetRecordValue("CreatedAt")))))
							{
								// Convert.ToDateTime is used here, while GetUserAuditReportByTime
								// uses Conversions.ToDate; the guard means both receive only date
								// values.
								objInnerAuditResp.CreatedAt = Convert.ToDateTime(RuntimeHelpers.GetObjectValue(record1.GetRecordValue("CreatedAt")));
							}
							objInnerAuditResp.CurrPeriod = Conversions.ToString(record1.GetRecordValue("CurrPeriod"));

							xUserAuditList.Add(objInnerAuditResp);
						}
					}
				}

				// The success flag and message are fixed; an empty table still gives a successful,
				// empty response.
				getUserAuditReportByLoginRet = new UserIDByTimeAndLoginResponse() { ListData = xUserAuditList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return getUserAuditReportByLoginRet;
		}



		/// <summary>
		/// Uses the same request fields, argument order and row mapping as
		/// GetUserAuditReportByLogin, but calls the provider's by-time query. Changes to the column
		/// mapping normally need to be made in both methods to keep their output identical in
		/// shape.
		/// </summary>
		public UserIDByTimeAndLoginResponse GetUserAuditReportByTime(FilteredRequest UserAuditReportByLoginRequest)
		{
			UserIDByTimeAndLoginResponse GetUserAuditReportByTimeRet = default;
			DataTable UserAuditReportByTimeData = null;
			var xUserAuditList = new List<UserIDByTimeAndLogin>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				FilteredRequest record = UserAuditReportByLoginRequest;
				// Eight arguments, with LoginGroupID after the dates and CSVSelectedEntities last,
				// matching the by-login call.
				UserAuditReportByTimeData = objDataProvider.DB_UserID_Audit_Report_ByTime(record.LGNRPT.LoginUserID, record.LGNRPT.Role, record.LGNRPT.EntityID, record.LGNRPT.MappedEntityCSVList, record.FromDate, record.ToDate, record.LoginGroupID, record.LGNRPT.CSVSelectedEntities);

				record = null;

				if (UserAuditReportByTimeData != null)
				{
					foreach (DataRow record1 in UserAuditReportByTimeData.Rows)
					{
						if (record1 != null)
						{
							var objInnerAuditResp = new UserIDByTimeAndLogin();

							objInnerAuditResp.UpdateDateTime = Conversions.ToDate(record1.GetRecordValue("UpdateDateTime"));
							objInnerAuditResp.UpdatedBy = Conversions.ToString(record1.GetRecordValue("UpdatedBy"));
							objInnerAuditResp.ACTION = Conversions.ToString(record1.GetRecordValue("ACTION"));
							objInnerAuditResp.LoginID = Conversions.ToString(record1.GetRecordValue("LoginID"));
							objInnerAuditResp.LoginName = Conversions.ToString(record1.GetRecordValue("LoginName"));
							objInnerAuditResp.Group = Conversions.ToString(record1.GetRecordValue("Group"));
							// CreatedAt is guarded so that a missing or non-date value keeps the
							// default rather than failing; other date fields are not guarded.
							if ((!Information.IsNothing(RuntimeHelpers.GetObjectValue(record1.GetRecordValue("CreatedAt"))) && Information.IsDate(RuntimeHelpers.GetObjectValue(record1.GetRecordValue("CreatedAt")))))
							{
								objInnerAuditResp.CreatedAt = Conversions.ToDate(record1.GetRecordValue("CreatedAt"));
							}
							objInnerAuditResp.CurrPeriod = Conversions.ToString(record1.GetRecordValue("CurrPeriod"));
							
							xUserAuditList.Add(objInnerAuditResp);
						}
					}
				}

				// Rows are returned in provider order with the fixed success flag.
				GetUserAuditReportByTimeRet = new UserIDByTimeAndLoginResponse() { ListData = xUserAuditList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return GetUserAuditReportByTimeRet;
		}

		/// <summary>
		/// Produces user-ID rows carrying a BookName per row. The provider call takes its arguments
		/// in a different order from most others here: Role, LoginGroupID, EntityID, LoginUserID,
		/// then the mapped-entity CSV, dates and selected-entity CSV. Any edit must follow that
		/// order.
		/// </summary>
		public UserIDGroupByBranchResponse GetUserIDReportGroupByBranch(FilteredRequest UserIDReportByBranchRequest)
		{
			UserIDGroupByBranchResponse GetUserIDReportGroupByBranchRet = default;
			DataTable userIDReportByBranchData = default;
			var objUserIDList = new List<UserIDGroupByBranch>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				FilteredRequest record = UserIDReportByBranchRequest;
				userIDReportByBranchData = objDataProvider.DB_ActiveLoginReportbyGroup(record.LGNRPT.Role, record.LoginGroupID, record.LGNRPT.EntityID, record.LGNRPT.LoginUserID, record.LGNRPT.MappedEntityCSVList, record.FromDate, record.ToDate, record.LGNRPT.CSVSelectedEntities);
				// Clears only the local alias; the parameter still refers to the request.
				record = null;

				if (userIDReportByBranchData != null)
				{
					foreach (DataRow record1 in userIDReportByBranchData.Rows)
					{
						if (record1 != null)
						{
							var objInnerIDsResp = new UserIDGroupByBranch();
							objInnerIDsResp.LoginID = Conversions.ToString(record1.GetRecordValue("LoginID"));
							objInnerIDsResp.LoginName = Conversions.ToString(record1.GetRecordValue("LoginName"));
							objInnerIDsResp.LoginGroup = Conversions.ToString(record1.GetRecordValue("LoginGroup"));
							objInnerIDsResp.LoginGroupDesc = Conversions.ToString(record1.GetRecordValue("LoginGroupDesc"));
							// CreatedAt and LastLoginDate use Conversions.ToDate without guards,
							// so a non-date value in either column fails the whole call.
							objInnerIDsResp.CreatedAt = Conversions.ToDate(record1.GetRecordValue("CreatedAt"));
							objInnerIDsResp.LastLoginDate = Conversions.ToDate(record1.GetRecordValue("LastLoginDate"));
							objInnerIDsResp.BookName = Conversions.ToString(record1.GetRecordValue("BookName"));

							objUserIDList.Add(objInnerIDsResp);
						}
					}
				}

				// The fixed success flag and empty message are used, with rows in provider order.
				GetUserIDReportGroupByBranchRet = new UserIDGroupByBranchResponse() { ListData = objUserIDList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return GetUserIDReportGroupByBranchRet;
		}

		/// <summary>
		/// Takes no input and returns every row of the provider's status data as Status_Code and
		/// Status_Description pairs. An empty or null table gives an empty list with the success
		/// flag.
		/// </summary>
		public StatusMasterResponse GetStatusMasterData(){

			StatusMasterResponse GetStatusMasterDataRet = null;
			DataTable statusMasterData = null;
			var statusMasterList = new List<StatusMaster>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				statusMasterData = objDataProvider.Get_UserID_StatusData();

				if (statusMasterData != null)
				{
					foreach (DataRow record in statusMasterData.Rows)
					{
						if (record != null)
						{
							var objStatusMasterData = new StatusMaster();

							objStatusMasterData.Status_Code = Conversions.ToString(record.GetRecordValue("Status_Code"));
							objStatusMasterData.Status_Description = Conversions.ToString(record.GetRecordValue("Status_Description"));

							statusMasterList.Add(objStatusMasterData);
						}
					}
				}

				// The response shape matches the other report methods: ListData plus
				// CommonReportResp.
				GetStatusMasterDataRet = new StatusMasterResponse() { ListData = statusMasterList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return GetStatusMasterDataRet;
		
		}

		/// <summary>
		/// Filters by SelectedStatusList plus LGNRPT's user, role, entity, mapped-entity CSV and
		/// LoginGroupID. No date range is sent. The login group comes from LGNRPT here, unlike the
		/// FilteredRequest methods, which read their own LoginGroupID.
		/// </summary>
		public  UserStatusResponse GetUserStatusReportData(UserStatusRequest UserStatusReportRequest)
		{
			UserStatusResponse GetUserStatusReportDataRet = null;
			DataTable userStatusData = null;
			var userStatusList = new List<UserStatus>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				UserStatusRequest record = UserStatusReportRequest;
				// Six arguments in provider order, with the status list before the login group.
				userStatusData = objDataProvider.Get_UserStatus_ReportData(record.LGNRPT.LoginUserID, record.LGNRPT.Role, record.LGNRPT.EntityID, record.LGNRPT.MappedEntityCSVList, record.SelectedStatusList, record.LGNRPT.LoginGroupID);

				record = null;

				if (userStatusData != null)
				{
					foreach (DataRow record1 in userStatusData.Rows)
					{
						if (record1 != null)
						{
							var objInnerIDsResp = new UserStatus();

							// Column names here use underscores (Login_ID, Login_Name,
							// Login_Status), unlike the LoginID style used by the other reports.
							objInnerIDsResp.Login_ID = Conversions.ToString(record1.GetRecordValue("Login_ID"));
							objInnerIDsResp.Login_Name = Conversions.ToString(record1.GetRecordValue("Login_Name"));
							objInnerIDsResp.LoginGroup = Conversions.ToString(record1.GetRecordValue("LoginGroup"));
							objInnerIDsResp.Login_Status = Conversions.ToString(record1.GetRecordValue("Login_Status"));
							// Activated is read as text, so whatever form the provider returns it
							// in is passed through unchanged.
							objInnerIDsResp.Activated = Conversions.ToString(record1.GetRecordValue("Activated"));

							userStatusList.Add(objInnerIDsResp);
						}
					}
				}

				// Rows keep provider order; the success flag is fixed.
				GetUserStatusReportDataRet = new UserStatusResponse() { ListData = userStatusList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return GetUserStatusReportDataRet;
		}

		/// <summary>
		/// Returns the provider's business-date string unchanged. EntityID is passed as the double
		/// it arrived as, whereas EnableTimeZone rounds it first.
		/// </summary>
		public string GetBusinessDate(double EntityID)
		{
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				// No parsing or formatting is applied to the returned string; callers get exactly
				// what the provider produced.
				return objDataProvider.DB_GetBusinessDate(EntityID);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Takes no input and returns the provider's server-date string as is. Failures are wrapped
		/// like those of every other method.
		/// </summary>
		public string GetGlobalServerDate()
		{
			try
			{
				var objDataProvider = new PelroRioLoginReportsDataProvider();
				return objDataProvider.DB_GetGlobalServerDate();
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}
		}

		/// <summary>
		/// Reads the EnableTimeZone setting for the entity from PELRORIO_ENTITY_CONFIG rather than
		/// from the reports provider, and returns the stored string unchanged.
		/// </summary>
		public string EnableTimeZone(double EntityID)
		{
			try
			{
				// Math.Round uses round-half-to-even before the Int64 conversion: 12.5 becomes 12,
				// 13.5 becomes 14 and 7.4 becomes 7. The entity key looked up can therefore differ
				// from the truncated value.
				return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableTimeZone", Convert.ToInt64(Math.Round(EntityID)), "");
		
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}
		}

		/// <summary>
		/// Sends LGNRPT's user, role, entity and mapped-entity CSV, the request's dates, a success
		/// flag and LoginGroupID, then the selected-entity CSV. Each row maps to a SignOnOff entry
		/// that includes the attempt count and IPAddress.
		/// </summary>
		public SignOnOffResponse GetSignOnSuccessfulData(SignOnRequest SignOnSuccessfulRequest)
		{
			SignOnOffResponse GetSignOnSuccessfulDataRet = null;
			DataTable signOnData = null;
			var SignOnList = new List<SignOnOff>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				SignOnRequest record = SignOnSuccessfulRequest;
				// IsSignOnSuccessful is turned into a string with Conversions.ToString before
				// being passed; if it is a Boolean, that yields "True" or "False".
				signOnData = objDataProvider.DB_SignOn_Report(record.LGNRPT.LoginUserID, record.LGNRPT.Role, record.LGNRPT.EntityID, record.LGNRPT.MappedEntityCSVList, record.FromDate, record.ToDate, Conversions.ToString(record.IsSignOnSuccessful), record.LoginGroupID, record.LGNRPT.CSVSelectedEntities);

				record = null;

				if (signOnData != null)
				{
					foreach (DataRow record1 in signOnData.Rows)
					{
						if (record1 != null)
						{
							var objInnerIDsResp = new SignOnOff();
							objInnerIDsResp.LoginID = Conversions.ToString(record1.GetRecordValue("LoginID"));
							objInnerIDsResp.LoginName = Conversions.ToString(record1.GetRecordValue("LoginName"));
							objInnerIDsResp.SystemName = Conversions.ToString(record1.GetRecordValue("SystemName"));
							objInnerIDsResp.ExternalID = Conversions.ToString(record1.GetRecordValue("ExternalID"));
							objInnerIDsResp.EntityName = Conversions.ToString(record1.GetRecordValue("EntityName"));
							objInnerIDsResp.GroupID = Conversions.ToString(record1.GetRecordValue("GroupID"));
							objInnerIDsResp.UserGroupName = Conversions.ToString(record1.GetRecordValue("UserGroupName"));
							objInnerIDsResp.LoginStatus = Conversions.ToString(record1.GetRecordValue("LoginStatus"));
							// ActionDateTime and Attempt are converted without guards, so a
							// non-date or non-numeric value fails the whole call.
							objInnerIDsResp.ActionDateTime = Conversions.ToDate(record1.GetRecordValue("ActionDateTime"));
							objInnerIDsResp.Action = Conversions.ToString(record1.GetRecordValue("Action"));
							objInnerIDsResp.Attempt = Conversions.ToInteger(record1.GetRecordValue("Attempt"));
							// IPAddress is mapped here but not in Get_SignOnReport, which builds
							// the same SignOnOff type.
							objInnerIDsResp.IPAddress = Conversions.ToString(record1.GetRecordValue("IPAddress"));


							SignOnList.Add(objInnerIDsResp);
						}
					}
				}

				// The success flag and empty message are fixed.
				GetSignOnSuccessfulDataRet = new SignOnOffResponse() { ListData = SignOnList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return GetSignOnSuccessfulDataRet;
		}

		/// <summary>
		/// Lists entities for a home entity, user and role as integer ID and name pairs. The
		/// response property is EntityListData rather than ListData. There is no finally block, but
		/// the catch still wraps every failure.
		/// </summary>
		public EntityDDLResponse GetEntitiesOnRoleBasis(EntityDDLRequest EntityDDLRequest)
		{
			EntityDDLResponse GetEntitiesOnRoleBasisRet = null;
			DataTable EntitiesList = null;
			var EntityDDList = new List<EntityDDL>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				EntityDDLRequest record = EntityDDLRequest;
				// Three arguments: home entity ID, user ID and role, in that order.
				EntitiesList = objDataProvider.DB_GetEntitiesOnRoleBasis(record.LoggedInUserHomeEntityID, record.LoggedInUserID, record.LoggedInUserRole);

				record = null;

				if (EntitiesList != null)
				{
					foreach (DataRow record1 in EntitiesList.Rows)
					{
						if (record1 != null)
						{
							var objInnerIDsResp = new EntityDDL();
							// Lower-case column names are used here. Conversions.ToInteger throws
							// for non-numeric text and raises OverflowException past the Int32
							// range, for example 3000000000.
							objInnerIDsResp.Entity_ID = Conversions.ToInteger(record1.GetRecordValue("entity_id"));
							objInnerIDsResp.Entity_Name = Conversions.ToString(record1.GetRecordValue("entity_name"));
							EntityDDList.Add(objInnerIDsResp);
						}
					}
				}
				// Rows keep provider order; an empty table gives an empty EntityListData with the
				// success flag.
				GetEntitiesOnRoleBasisRet = new EntityDDLResponse() { EntityListData = EntityDDList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}
			return GetEntitiesOnRoleBasisRet;
		}

		/// <summary>
		/// Sends InActiveDays, the home entity, user and role from LoginRPTRequest, its
		/// SelectedEntityID, and CSVSelectedEntities from the DormantUsersRequest itself. Each row
		/// becomes a DormantUsers entry that includes the inactive-day count. The result is in
		/// DormantListData.
		/// </summary>
		public DormantUsersResponse GetDormantList(DormantUsersRequest DormantUsersRequest)
		{
			DormantUsersResponse GetDormantListRet = default;
			DataTable dormantList = null;
			var dormantUsersList = new List<DormantUsers>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				DormantUsersRequest record = DormantUsersRequest;
				var record2 = new LoginReportReq();
				// Argument order starts with InActiveDays, then home entity, user, role, selected
				// entity and the CSV list.
				dormantList = objDataProvider.DB_DormantList(record.InActiveDays, record.LoginRPTRequest.LoggedInUserHomeEntityID, record.LoginRPTRequest.LoggedInUserID, record.LoginRPTRequest.LoggedInUserRole, record.LoginRPTRequest.SelectedEntityID, record.CSVSelectedEntities);

				record = null;

				if (dormantList != null)
				{
					foreach (DataRow record1 in dormantList.Rows)
					{
						if (record1 != null)
						{
							var objInnerIDsResp = new DormantUsers();

							// This method fills GroupID and InactiveDays. GetLoginList, which
							// returns the same DormantUsers type, fills Group and CreatedAt
							// instead, so each report leaves the other's fields at their defaults.
							objInnerIDsResp.LoginID = Conversions.ToString(record1.GetRecordValue("LoginID"));
							objInnerIDsResp.LoginName = Conversions.ToString(record1.GetRecordValue("LoginName"));
							objInnerIDsResp.GroupID = Conversions.ToString(record1.GetRecordValue("GroupID"));
							objInnerIDsResp.UserRole = Conversions.ToString(record1.GetRecordValue("UserRole"));
							// LastLoginDate and InactiveDays are converted without guards; a
							// non-date or non-numeric value fails the whole call.
							objInnerIDsResp.LastLoginDate = Conversions.ToDate(record1.GetRecordValue("LastLoginDate"));
							objInnerIDsResp.InactiveDays = Conversions.ToInteger(record1.GetRecordValue("InactiveDays"));

							dormantUsersList.Add(objInnerIDsResp);
						}
					}
				}

				// Rows keep provider order with the fixed success flag.
				GetDormantListRet = new DormantUsersResponse() { DormantListData = dormantUsersList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return GetDormantListRet;
		}

		/// <summary>
		/// Takes a flat LoginReportReq: user, role, home entity, mapped-entity CSV, date range and
		/// a single SelectedEntityID. It runs the provider's password-reset query and maps rows
		/// exactly as GetPasswordAuditTrailData does, into PasswordAuditTrail.
		/// </summary>
		public PasswordAuditTrailResponse Get_PasswordResetAuditReport(LoginReportReq PasswordReportRequest)
		{
			PasswordAuditTrailResponse PasswordResetAuditReportRet = default;
			DataTable AuditTrailData = null;
			var AuditTrailList = new List<PasswordAuditTrail>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				// SelectedEntityID takes the last position, where GetPasswordAuditTrailData passes
				// the selected-entity CSV.
				AuditTrailData = objDataProvider.DB_PasswordResetReport(PasswordReportRequest.LoggedInUserID, PasswordReportRequest.LoggedInUserRole, PasswordReportRequest.LoggedInUserHomeEntityID, PasswordReportRequest.LoggedInUserMappedEntitiesCSV, PasswordReportRequest.FromDate, PasswordReportRequest.ToDate, PasswordReportRequest.SelectedEntityID);

				if (AuditTrailData != null)
				{
					foreach (DataRow record in AuditTrailData.Rows)
					{
						if (record != null)
						{
							var objInnerAuidtrail = new PasswordAuditTrail();
							objInnerAuidtrail.LoginGroup = Conversions.ToString(record.GetRecordValue("LoginGroup"));
							objInnerAuidtrail.LoginID = Conversions.ToString(record.GetRecordValue("LoginID"));
							// AuditActionAt and the integer fields are unguarded. Fractional
							// integers round half to even, so 2.5 becomes 2.
							objInnerAuidtrail.AuditActionAt = Conversions.ToDate(record.GetRecordValue("AuditActionAt"));
							objInnerAuidtrail.AuditActionBy = Conversions.ToString(record.GetRecordValue("AuditActionBy"));
							objInnerAuidtrail.AuditSequenceNo = Conversions.ToInteger(record.GetRecordValue("AuditSequenceNo"));
							objInnerAuidtrail.OldAuditID = Conversions.ToInteger(record.GetRecordValue("OldAuditID"));
							objInnerAuidtrail.NewAuditID = Conversions.ToInteger(record.GetRecordValue("NewAuditID"));

							AuditTrailList.Add(objInnerAuidtrail);
						}
					}
				}

				// The fixed success flag and rows in provider order are returned.
				PasswordResetAuditReportRet = new PasswordAuditTrailResponse() { ListData = AuditTrailList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return PasswordResetAuditReportRet;
		}

		/// <summary>
		/// Sends LoginRPTRequest's user, role, home entity and date range, the request's
		/// IsSigonOnSuccessful flag as is (not converted to a string), LoggedInUserGroup, then
		/// SelectedEntityID. It maps to SignOnOff without IPAddress.
		/// </summary>
		public SignOnOffResponse Get_SignOnReport(SignOnReportRequest SignOnReportRequest)
		{
			SignOnOffResponse Get_SignOnReportRet = default;
			DataTable SignOnReportData = null;
			var SignOnReportList = new List<SignOnOff>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				SignOnReportRequest record = SignOnReportRequest;
				// Unlike GetSignOnSuccessfulData, no mapped-entity CSV or selected-entity CSV is
				// passed; only the single SelectedEntityID is.
				SignOnReportData = objDataProvider.DB_SignOnReport(record.LoginRPTRequest.LoggedInUserID, record.LoginRPTRequest.LoggedInUserRole, record.LoginRPTRequest.LoggedInUserHomeEntityID, record.LoginRPTRequest.FromDate, record.LoginRPTRequest.ToDate, record.IsSigonOnSuccessful, record.LoginRPTRequest.LoggedInUserGroup, record.LoginRPTRequest.SelectedEntityID);

				record = null;

				if (SignOnReportData != null)
				{
					foreach (DataRow record1 in SignOnReportData.Rows)
					{
						if (record1 != null)
						{
							var objInnerSignOnreport = new SignOnOff();
							objInnerSignOnreport.LoginID = Conversions.ToString(record1.GetRecordValue("LoginID"));
							objInnerSignOnreport.LoginName = Conversions.ToString(record1.GetRecordValue("LoginName"));
							objInnerSignOnreport.SystemName = Conversions.ToString(record1.GetRecordValue("SystemName"));
							objInnerSignOnreport.ExternalID = Conversions.ToString(record1.GetRecordValue("ExternalID"));
							objInnerSignOnreport.EntityName = Conversions.ToString(record1.GetRecordValue("EntityName"));
							objInnerSignOnreport.GroupID = Conversions.ToString(record1.GetRecordValue("GroupID"));
							objInnerSignOnreport.UserGroupName = Conversions.ToString(record1.GetRecordValue("UserGroupName"));
							objInnerSignOnreport.LoginStatus = Conversions.ToString(record1.GetRecordValue("LoginStatus"));
							objInnerSignOnreport.ActionDateTime = Conversions.ToDate(record1.GetRecordValue("ActionDateTime"));
							objInnerSignOnreport.Action = Conversions.ToString(record1.GetRecordValue("Action"));
							// IPAddress is not read, so it keeps the default of a new SignOnOff in
							// every row of this report.
							objInnerSignOnreport.Attempt = Conversions.ToInteger(record1.GetRecordValue("Attempt"));

							SignOnReportList.Add(objInnerSignOnreport);
						}
					}
				}

				// Rows keep provider order with the fixed success flag.
				Get_SignOnReportRet = new SignOnOffResponse() { ListData = SignOnReportList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return Get_SignOnReportRet;
		}

		/// <summary>
		/// Passes LoginRPTRequest's user, role, home entity, selected entity and group, followed by
		/// activeFlag, to one provider query. It maps to the same ActiveInActiveUserID shape as
		/// GetUserIDReportData. No date range is sent.
		/// </summary>
		public ActiveInActiveUserIDResponse Get_ActiveINActiveLoginReport(ActiveLoginRequest ActiveLoginReq)
		{
			ActiveInActiveUserIDResponse Get_ActiveINActiveLoginReportRet = default;
			DataTable ActiveLoginReportData = null;
			var ActiveLoginReportList = new List<ActiveInActiveUserID>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				ActiveLoginReportData = objDataProvider.DB_Get_ActiveINActiveLoginReport(ActiveLoginReq.LoginRPTRequest.LoggedInUserID, ActiveLoginReq.LoginRPTRequest.LoggedInUserRole, ActiveLoginReq.LoginRPTRequest.LoggedInUserHomeEntityID, ActiveLoginReq.LoginRPTRequest.SelectedEntityID, ActiveLoginReq.LoginRPTRequest.LoggedInUserGroup, ActiveLoginReq.activeFlag);

				if (ActiveLoginReportData != null)
				{
					foreach (DataRow record in ActiveLoginReportData.Rows)
					{
						if (record != null)
						{
							var objInnerActiveLoginReport = new ActiveInActiveUserID();

							objInnerActiveLoginReport.LoginID = Conversions.ToString(record.GetRecordValue("LoginID"));
							objInnerActiveLoginReport.LoginName = Conversions.ToString(record.GetRecordValue("LoginName"));
							objInnerActiveLoginReport.LoginGroup = Conversions.ToString(record.GetRecordValue("LoginGroup"));
							objInnerActiveLoginReport.LoginGroupDesc = Conversions.ToString(record.GetRecordValue("LoginGroupDesc"));
							// Neither CreatedAt nor LastLoginDate is guarded here.
							// Convert.ToDateTime returns DateTime.MinValue for null but throws for
							// DBNull or non-date text, failing the whole call.
							objInnerActiveLoginReport.CreatedAt = Convert.ToDateTime(RuntimeHelpers.GetObjectValue(record.GetRecordValue("CreatedAt")));
							objInnerActiveLoginReport.LastLoginDate = Convert.ToDateTime(RuntimeHelpers.GetObjectValue(record.GetRecordValue("LastLoginDate")));
							objInnerActiveLoginReport.Status = Conversions.ToString(record.GetRecordValue("Status"));
							objInnerActiveLoginReport.UserId = Conversions.ToString(record.GetRecordValue("UserId"));
							objInnerActiveLoginReport.ExternalId = Conversions.ToString(record.GetRecordValue("ExternalId"));
							objInnerActiveLoginReport.PrimaryPhoneNo = Conversions.ToString(record.GetRecordValue("PrimaryPhoneNo"));
							objInnerActiveLoginReport.SecondaryPhoneNo = Conversions.ToString(record.GetRecordValue("SecondaryPhoneNo"));
							objInnerActiveLoginReport.PrimaryEmail = Conversions.ToString(record.GetRecordValue("PrimaryEmail"));
							objInnerActiveLoginReport.SecondaryEmail = Conversions.ToString(record.GetRecordValue("SecondaryEmail"));
							objInnerActiveLoginReport.LoginADDomain = Conversions.ToString(record.GetRecordValue("LoginADDomain"));

							ActiveLoginReportList.Add(objInnerActiveLoginReport);
						}
					}
				}

				// Rows keep provider order with the fixed success flag.
				Get_ActiveINActiveLoginReportRet = new ActiveInActiveUserIDResponse() { ListData = ActiveLoginReportList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return Get_ActiveINActiveLoginReportRet;
		}

		/// <summary>
		/// Takes a flat LoginReportReq and sends user, role, home entity, selected entity and
		/// group, with no date range or CSV lists. It returns the same UserIDGroupByBranch rows,
		/// including BookName, as GetUserIDReportGroupByBranch.
		/// </summary>
		public UserIDGroupByBranchResponse Get_ActiveLoginGroupByBranch(LoginReportReq loginReportReq)
		{
			UserIDGroupByBranchResponse Get_ActiveLoginGroupByBranchRet = default;
			DataTable ActiveLoginGroupByBranchData = null;
			var ActiveLoginGroupByBranchList = new List<UserIDGroupByBranch>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				LoginReportReq record = loginReportReq;
				// Five arguments in this order; the argument order is unlike that of
				// DB_ActiveLoginReportbyGroup.
				ActiveLoginGroupByBranchData = objDataProvider.DB_GetActiveLoginGroupByBranch(record.LoggedInUserID, record.LoggedInUserRole, record.LoggedInUserHomeEntityID, record.SelectedEntityID, record.LoggedInUserGroup);

				record = null;

				if (ActiveLoginGroupByBranchData != null)
				{
					foreach (DataRow record1 in ActiveLoginGroupByBranchData.Rows)
					{
						if (record1 != null)
						{
							var objInnerActiveLoginGroupReport = new UserIDGroupByBranch();

							objInnerActiveLoginGroupReport.LoginID = Conversions.ToString(record1.GetRecordValue("LoginID"));
							objInnerActiveLoginGroupReport.LoginName = Conversions.ToString(record1.GetRecordValue("LoginName"));
							objInnerActiveLoginGroupReport.LoginGroup = Conversions.ToString(record1.GetRecordValue("LoginGroup"));
							objInnerActiveLoginGroupReport.LoginGroupDesc = Conversions.ToString(record1.GetRecordValue("LoginGroupDesc"));
							// Both dates use unguarded Conversions.ToDate, so a non-date value
							// fails the whole call.
							objInnerActiveLoginGroupReport.CreatedAt = Conversions.ToDate(record1.GetRecordValue("CreatedAt"));
							objInnerActiveLoginGroupReport.LastLoginDate = Conversions.ToDate(record1.GetRecordValue("LastLoginDate"));
							objInnerActiveLoginGroupReport.BookName = Conversions.ToString(record1.GetRecordValue("BookName"));

							ActiveLoginGroupByBranchList.Add(objInnerActiveLoginGroupReport);
						}
					}
				}

				// Rows keep provider order with the fixed success flag.
				Get_ActiveLoginGroupByBranchRet = new UserIDGroupByBranchResponse() { ListData = ActiveLoginGroupByBranchList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return Get_ActiveLoginGroupByBranchRet;
		}

		/// <summary>
		/// Chooses between the by-login and by-time audit queries from the first letter of
		/// BytimeORlogin, then maps either result into UserIDByTimeAndLogin. Both queries receive
		/// the same seven LoginRPTRequest arguments.
		/// </summary>
		public UserIDByTimeAndLoginResponse Get_AuditReport_ByTimeByLogin(LoginIDAuditRequest UserAuditReportReq)
		{
			UserIDByTimeAndLoginResponse Get_AuditReport_ByTimeByLoginRet = default;
			// Declared outside try so the finally block can reach it on both paths.
			PelroRioLoginReportsDataProvider objDataProvider = null;
			DataTable AuditReportData = null;
			var AuditReportList = new List<UserIDByTimeAndLogin>();
			try
			{
				objDataProvider = new PelroRioLoginReportsDataProvider();
				// The text is upper-cased, trimmed, and its first character compared ordinally
				// with "L". " login" becomes "LOGIN", giving "L". A null BytimeORlogin throws
				// NullReferenceException from ToUpper, which is wrapped.
				if (Operators.CompareString(Strings.Left(UserAuditReportReq.BytimeORlogin.ToUpper().Trim(), 1), "L", false) == 0)
				{
					LoginIDAuditRequest record = UserAuditReportReq;
					AuditReportData = objDataProvider.DB_AuditReport_ByLogin(record.LoginRPTRequest.LoggedInUserID, record.LoginRPTRequest.LoggedInUserRole, record.LoginRPTRequest.LoggedInUserHomeEntityID, record.LoginRPTRequest.SelectedEntityID, record.LoginRPTRequest.FromDate, record.LoginRPTRequest.ToDate, record.LoginRPTRequest.LoggedInUserGroup);

					record = null;
				}

				else if (Operators.CompareString(Strings.Left(UserAuditReportReq.BytimeORlogin.ToUpper().Trim(), 1), "T", false) == 0)
				{
					// Reached when the first character is "T", for example from "time" or " Time
					// ".
					LoginIDAuditRequest record = UserAuditReportReq;
					AuditReportData = objDataProvider.DB_AuditReport_ByTime(record.LoginRPTRequest.LoggedInUserID, record.LoginRPTRequest.LoggedInUserRole, record.LoginRPTRequest.LoggedInUserHomeEntityID, record.LoginRPTRequest.SelectedEntityID, record.LoginRPTRequest.FromDate, record.LoginRPTRequest.ToDate, record.LoginRPTRequest.LoggedInUserGroup);

					record = null;
				}

				// If the first character is neither "L" nor "T", as with "X" or an empty string,
				// no query runs. AuditReportData stays null and the method returns an empty list
				// with the success flag.
				if (AuditReportData != null)
				{
					foreach (DataRow record2 in AuditReportData.Rows)
					{
						if (record2 != null)
						{
							var objInnerActiveLoginGroupReport = new UserIDByTimeAndLogin();

							objInnerActiveLoginGroupReport.UpdateDateTime = Conversions.ToDate(record2.GetRecordValue("UpdateDateTime"));
							objInnerActiveLoginGroupReport.UpdatedBy = Conversions.ToString(record2.GetRecordValue("UpdatedBy"));
							objInnerActiveLoginGroupReport.ACTION = Conversions.ToString(record2.GetRecordValue("ACTION"));
							objInnerActiveLoginGroupReport.LoginID = Conversions.ToString(record2.GetRecordValue("LoginID"));
							objInnerActiveLoginGroupReport.LoginName = Conversions.ToString(record2.GetRecordValue("LoginName"));
							objInnerActiveLoginGroupReport.Group = Conversions.ToString(record2.GetRecordValue("Group"));
							// CreatedAt is unguarded here, unlike in GetUserAuditReportByLogin and
							// GetUserAuditReportByTime, so a null or non-date value fails the
							// call.
							objInnerActiveLoginGroupReport.CreatedAt = Conversions.ToDate(record2.GetRecordValue("CreatedAt"));
							objInnerActiveLoginGroupReport.CurrPeriod = Conversions.ToString(record2.GetRecordValue("CurrPeriod"));

							AuditReportList.Add(objInnerActiveLoginGroupReport);
						}
					}
				}

				// The same response type is used for both branches, so callers cannot tell from
				// the result which query ran.
				Get_AuditReport_ByTimeByLoginRet = new UserIDByTimeAndLoginResponse() { ListData = AuditReportList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
				// Only drops the local provider reference; it runs whether the query succeeded or
				// threw.
				objDataProvider = null;
			}

			return Get_AuditReport_ByTimeByLoginRet;
		}

		/// <summary>
		/// Reuses the DormantUsers request and row types. It sends the LoginRPTRequest home entity,
		/// user and role, the request's own MappedEntityCSVList and date range, then
		/// SelectedEntityID and CSVSelectedEntities. It returns login rows in DormantListData.
		/// </summary>
		public DormantUsersResponse GetLoginList(DormantUsersRequest LoginUsersRequest)
		{
			DormantUsersResponse GetLoginListRet = default;
			DataTable LoginListData = null;
			var LoginList = new List<DormantUsers>();
			try
			{
				PelroRioLoginReportsDataProvider objDataProvider = new PelroRioLoginReportsDataProvider();
				DormantUsersRequest record = LoginUsersRequest;
				var record1 = new LoginReportReq();
				// Argument order starts with the home entity, then user and role, as in
				// DB_DormantList, but the date range takes the place of InActiveDays.
				LoginListData = objDataProvider.DB_LoginList(record.LoginRPTRequest.LoggedInUserHomeEntityID, record.LoginRPTRequest.LoggedInUserID, record.LoginRPTRequest.LoggedInUserRole, record.MappedEntityCSVList, record.FromDate, record.ToDate, record.LoginRPTRequest.SelectedEntityID, record.CSVSelectedEntities);

				record = null;

				if (LoginListData != null)
				{
					foreach (DataRow record2 in LoginListData.Rows)
					{
						if (record2 != null)
						{
							var objInnerIDsResp = new DormantUsers();

							objInnerIDsResp.LoginID = Conversions.ToString(record2.GetRecordValue("LoginID"));
							objInnerIDsResp.LoginName = Conversions.ToString(record2.GetRecordValue("LoginName"));
							// Sets Group and CreatedAt rather than GroupID and InactiveDays, so
							// those two fields keep their defaults in this report.
							objInnerIDsResp.Group = Conversions.ToString(record2.GetRecordValue("Group"));
							objInnerIDsResp.UserRole = Conversions.ToString(record2.GetRecordValue("UserRole"));
							// Both dates use unguarded Conversions.ToDate, so a non-date value
							// fails the whole call.
							objInnerIDsResp.LastLoginDate = Conversions.ToDate(record2.GetRecordValue("LastLoginDate"));
							objInnerIDsResp.CreatedAt = Conversions.ToDate(record2.GetRecordValue("CreatedAt"));

							LoginList.Add(objInnerIDsResp);
						}
					}
				}

				// Rows keep provider order with the fixed success flag, in the same response
				// property GetDormantList uses.
				GetLoginListRet = new DormantUsersResponse() { DormantListData = LoginList.ToArray(), CommonReportResp = new CommonReportResponse(true, string.Empty) };
			}

			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception svrExp = ex;
				throw new PelroRioServiceException(svrExp);
			}

			finally
			{
			}

			return GetLoginListRet;
		}
	}

}
