/*
 * Reads and writes the profiling staging tables CES_MDC_STAGING and CES_MDA_STAGING in the common
 * database, and runs the stored procedures that process them. The staging methods empty the
 * tables, or bulk-load parsed records marked PENDING inside a transaction that is rolled back on
 * failure. The processing methods pass their procedures only audit XML built by GetAuditInfoXML
 * plus a few flags, so the records they act on must already be in the staging tables. The
 * procedures' output parameters are then mapped onto a PelroRioActionResponse. The delete methods
 * turn exceptions into an unsuccessful response, while the rest rethrow them to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using PelroRio.BO.Profiling;
using PelroRio.DataContracts.Profiling;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.DB.Profiling
{
	/// <summary>
	/// Every member is static and gets a fresh accessor from the factory per call, so no connection
	/// or transaction is shared between methods.
	/// </summary>
	internal class ProfilingDataProvider
	{
		#region Staging

		/// <summary>
		/// Delete all records from MDC staging table
		/// </summary>
		/// <param name="bizDate"></param>
		/// <returns></returns>
		internal static PelroRioActionResponse DeleteMDCStagingDataByDate(DateTime bizDate)
		{
			// Errors are not thrown here: any exception becomes an unsuccessful response carrying
			// the exception text.
			try
			{
				StringBuilder sbSQLCommand = new StringBuilder();
				// The statement has no WHERE clause, so every row of the table is removed; bizDate
				// only appears in the success message. The table is qualified with the common
				// database name through the ".." form.
				sbSQLCommand.Append(" DELETE FROM ")
							.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName)
							.Append("..[CES_MDC_STAGING] WITH(ROWLOCK) ");

				PelroRio.SVCLib.Core.DB.IFINIQDBAccess DBAccess;
				int RowCount = 0;

				DBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
				List<System.Data.IDbDataParameter> DBParamList = new List<IDbDataParameter>();
				DBParamList.Add(DBAccess.GetDateParameter("@BizDate", bizDate));
				// RowCount is filled through the ref argument and reported in the message below.
				DBAccess.ExecuteSQL(sbSQLCommand.ToString(), DBParamList.ToArray(), ref RowCount);

				// The date is formatted as day, abbreviated month name, year and 24-hour time, for
				// the message only.
				return new PelroRioActionResponse() { Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful, ResponseMessage = "Successfully deleted " + RowCount + " record(s) from staging table where CreatedAt = " + bizDate.ToString("dd-MMM-yyyy HH:mm:ss") };
			}
			catch (Exception e)
			{
				// e.ToString() puts the exception type, message and stack trace into the response
				// text.
				return new PelroRioActionResponse() { Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful, ResponseMessage = "Error occurred while deleting old data from staging table! " + e.ToString() };
			}
		}

		/// <summary>
		/// Delete all records from MDA staging table
		/// </summary>
		/// <param name="bizDate"></param>
		/// <returns></returns>
		internal static PelroRioActionResponse DeleteMDAStagingDataByDate(DateTime bizDate)
		{
			try
			{
				StringBuilder sbSQLCommand = new StringBuilder();
				// Same behaviour as DeleteMDCStagingDataByDate, against the MDA staging table.
				sbSQLCommand.Append(" DELETE FROM ")
							.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName)
							.Append("..[CES_MDA_STAGING] WITH(ROWLOCK) ");

				PelroRio.SVCLib.Core.DB.IFINIQDBAccess DBAccess;
				int RowCount = 0;

				DBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
				List<System.Data.IDbDataParameter> DBParamList = new List<IDbDataParameter>();
				DBParamList.Add(DBAccess.GetDateParameter("@BizDate", bizDate));
				DBAccess.ExecuteSQL(sbSQLCommand.ToString(), DBParamList.ToArray(), ref RowCount);

				return new PelroRioActionResponse() { Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful, ResponseMessage = "Successfully deleted " + RowCount + " record(s) from staging table where CreatedAt = " + bizDate.ToString("dd-MMM-yyyy HH:mm:ss") };
			}
			catch (Exception e)
			{
				return new PelroRioActionResponse() { Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful, ResponseMessage = "Error occurred while deleting old data from staging table! " + e.ToString() };
			}
		}

		/// <summary>
		/// Using Bulk copy, insert data from List object into staging table
		/// </summary>
		/// <param name="records"></param>
		/// <returns></returns>
		internal static PelroRioActionResponse SaveDataInMDCStagingTable(List<MDCRecord> records)
		{
			// Declared outside the try so the catch can tell whether a transaction was started
			// before the failure.
			PelroRio.SVCLib.Core.DB.IFINIQDBAccess DBAccess = null;
			PelroRio.SVCLib.Core.DB.PelroRioTransaction Tran = null;

			try
			{
				// The in-memory columns form the source side of colMap below, and their order must
				// match the object arrays added for each row.
				DataTable dataTable = new DataTable("MDC");

				// AutoIncrement is set, but each row supplies an explicit Id from idCounter, so
				// the staged Ids of every load run 1, 2, 3 and so on in list order.
				DataColumn idColumn = dataTable.Columns.Add("Id", typeof(System.Int64));
				idColumn.AllowDBNull = false;
				idColumn.AutoIncrement = true;
				idColumn.AutoIncrementSeed = 1;
				idColumn.AutoIncrementStep = 1;
				dataTable.Columns.Add("UserCode", typeof(System.String));
				dataTable.Columns.Add("RoleName", typeof(System.String));
				dataTable.Columns.Add("DerivedGroupID", typeof(System.String));
				dataTable.Columns.Add("UserFirstName", typeof(System.String));
				dataTable.Columns.Add("UserLastName1", typeof(System.String));
				dataTable.Columns.Add("UserLastName2", typeof(System.String));
				dataTable.Columns.Add("Email", typeof(System.String));
				dataTable.Columns.Add("Geography", typeof(System.String));
				dataTable.Columns.Add("OrganizationalUnit", typeof(System.String));
				dataTable.Columns.Add("CreatedAt", typeof(System.DateTime));
				dataTable.Columns.Add("ProcessingStatus", typeof(System.String));

				dataTable.AcceptChanges();
				int idCounter = 0;
				foreach (var r in records)
				{
					idCounter++;
					// CreatedAt is taken from the application host's clock for each row, so rows
					// of one load can differ slightly. Every row starts as PENDING.
					dataTable.Rows.Add(new object[] { idCounter, r.UserCode, r.RoleName, r.DerivedGroupID, r.UserFirstName, r.UserLastName1, r.UserLastName2, r.Email, r.Geography, r.OrganizationalUnit, System.DateTime.Now, "PENDING" });
				}

				// Each pair maps a DataTable column to a destination column. DerivedGroupID is the
				// only one renamed, landing in InternalGroupID.
				string[,] colMap = new string[,] {		{"Id", "Id"},
														{"UserCode","UserCode"},
														{"RoleName","RoleName"},
														{"DerivedGroupID","InternalGroupID"},
														{"UserFirstName","UserFirstName"},
														{"UserLastName1","UserLastName1"},
														{"UserLastName2","UserLastName2"},
														{"Email","Email"},
														{"Geography","Geography"},
														{"OrganizationalUnit","OrganizationalUnit"},
														{"CreatedAt","CreatedAt"},
														{"ProcessingStatus","ProcessingStatus"}
													 };

				DBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

				// The transaction is opened on the same accessor that then performs the bulk copy
				// and the commit.
				Tran = DBAccess.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);

				//load data from dataTable into SQL server database
				DBAccess.BulkCopyFromDataTable(dataTable, "CES_MDC_STAGING", colMap);

				// An empty records list still reaches this point and commits a load of zero rows.
				DBAccess.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);

				return new PelroRioActionResponse() { Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful, ResponseMessage = "" };
			}
			catch (Exception)
			{
				// If the failure came before BeginTransaction, such as a null records list failing
				// in the foreach, Tran is still null and nothing is rolled back. The exception is
				// rethrown in every case.
				if (Tran != null && DBAccess != null)
				{
					DBAccess.RollBackTransaction(true);
				}
				throw;
			}
		}

		/// <summary>
		/// Using Bulk copy, insert data from List object into staging table
		/// </summary>
		/// <param name="records"></param>
		/// <returns></returns>
		internal static PelroRioActionResponse SaveDataInMDAStagingTable(List<MDARecord> records)
		{
			PelroRio.SVCLib.Core.DB.IFINIQDBAccess DBAccess = null;
			PelroRio.SVCLib.Core.DB.PelroRioTransaction Tran = null;

			try
			{
				DataTable dataTable = new DataTable("MDA");

				// Same shape as the MDC load: explicit Ids from idCounter, a CreatedAt per row,
				// PENDING status, and a column map where every name maps to itself.
				DataColumn idColumn = dataTable.Columns.Add("Id", typeof(System.Int64));
				idColumn.AllowDBNull = false;
				idColumn.AutoIncrement = true;
				idColumn.AutoIncrementSeed = 1;
				idColumn.AutoIncrementStep = 1;
				dataTable.Columns.Add("UserCode", typeof(System.String));
				dataTable.Columns.Add("SetCode", typeof(System.String));
				dataTable.Columns.Add("AttributeName", typeof(System.String));
				dataTable.Columns.Add("AttributeValue", typeof(System.String));
				dataTable.Columns.Add("CreatedAt", typeof(System.DateTime));
				dataTable.Columns.Add("ProcessingStatus", typeof(System.String));

				dataTable.AcceptChanges();
				int idCounter = 0;
				foreach (var r in records)
				{
					idCounter++;
					dataTable.Rows.Add(new object[] { idCounter, r.UserCode, r.SetCode, r.AttributeName, r.AttributeValue, System.DateTime.Now, "PENDING" });
				}

				string[,] colMap = new string[,] {		{"Id", "Id"},
														{"UserCode","UserCode"},
														{"SetCode","SetCode"},
														{"AttributeName","AttributeName"},
														{"AttributeValue","AttributeValue"},
														{"CreatedAt","CreatedAt"},
														{"ProcessingStatus","ProcessingStatus"}
													 };

				DBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

				Tran = DBAccess.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);

				//load data from dataTable into SQL server database
				DBAccess.BulkCopyFromDataTable(dataTable, "CES_MDA_STAGING", colMap);

				DBAccess.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);

				return new PelroRioActionResponse() { Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful, ResponseMessage = "" };
			}
			catch (Exception)
			{
				if (Tran != null && DBAccess != null)
				{
					DBAccess.RollBackTransaction(true);
				}
				throw;
			}
		}
		#endregion Staging

		#region Processing

		/// <summary>
		/// Call SP that is performing main processing of MDC feed
		/// </summary>
		/// <returns></returns>
		internal static PelroRioActionResponse ProcessMDC(PelroRioAuditRequest auditInfo, string PasswordChangeDateCipher, string PasswordExpiryDateCipher)
		{
			try
			{
				PelroRio.SVCLib.Core.DB.IFINIQDBAccess DBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
				List<System.Data.IDbDataParameter> DBParamList = new List<IDbDataParameter>();
				// The audit request is serialized to XML so the procedure receives host and
				// application details in one string parameter.
				DBParamList.Add(DBAccess.GetINParameter("@AuditInfoXML", GetAuditInfoXML(auditInfo), System.Data.DbType.String));
				// Both password date values are passed through as the given strings; they are not
				// decrypted or checked here.
				DBParamList.Add(DBAccess.GetINParameter("@PelroRioPasswordChangeDate", PasswordChangeDateCipher, System.Data.DbType.String));
				DBParamList.Add(DBAccess.GetINParameter("@PelroRioPasswordExpiryDate", PasswordExpiryDateCipher, System.Data.DbType.String));

				System.Data.IDbDataParameter ActionResponseMessageDelimiter = DBAccess.GetOUTParameter("@ActionResponseMessageDelimiter", 1, System.Data.DbType.String);
				DBParamList.Add(ActionResponseMessageDelimiter);

				// Output parameters are read back after the call, and the message is sized for up
				// to 2048 characters.
				System.Data.IDbDataParameter ActionResponseMessage = DBAccess.GetOUTParameter("@ActionResponseMessage", 2048, System.Data.DbType.String);
				DBParamList.Add(ActionResponseMessage);

				System.Data.IDbDataParameter ActionResult = DBAccess.GetOUTParameter("@ActionResult", 0, System.Data.DbType.Boolean);
				DBParamList.Add(ActionResult);

				System.Data.IDbDataParameter ActionErrorCode = DBAccess.GetOUTParameter("@ActionErrorCode", 0, System.Data.DbType.Int64);
				DBParamList.Add(ActionErrorCode);

				// The output parameter values are available only once this call has returned.
				DBAccess.ExecuteStoredProc("SP_CUD_MDC_UserProfiles_In_PelroRio", DBParamList.ToArray());

				PelroRioActionResponse resp = new PelroRioActionResponse() { Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful, ResponseMessage = string.Empty };

				// Success requires a non-null @ActionResult that converts to true. Otherwise the
				// procedure's message becomes the response text.
				if (ActionResult.Value != null && System.Convert.ToBoolean(ActionResult.Value))
				{
					resp.Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful;
					// On success any message from the procedure is discarded, unlike ProcessMDA,
					// which returns it in both cases.
					resp.ResponseMessage = string.Empty;
				}
				else
				{
					resp.Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful;
					resp.ResponseMessage = System.Convert.ToString(ActionResponseMessage.Value);
				}

				return resp;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns result data from MDC processing
		/// </summary>
		/// <returns></returns>
		internal static System.Data.DataTable GetMDCProcessResult()
		{
			try
			{
				StringBuilder sbGetMDC = new StringBuilder();

				// Returns every row of the table, whatever its CreatedAt or ProcessingStatus.
				// NOLOCK lets the read see uncommitted rows instead of waiting on locks.
				sbGetMDC.Append("SELECT * FROM CES_MDC_STAGING WITH(NOLOCK)");

				return PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory()
													.GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName)
													.GetDataTable(sbGetMDC.ToString());
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Call SP that is performing main processing of MDA feed
		/// </summary>
		/// <returns></returns>
		internal static PelroRioActionResponse ProcessMDA(PelroRioAuditRequest auditInfo, long RemainingLicenses, bool LicenseCheckNeeded)
		{
			try
			{
				PelroRioActionResponse MDAActionResp = new PelroRioActionResponse() { Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful, ResponseMessage = string.Empty };

				PelroRio.SVCLib.Core.DB.IFINIQDBAccess DBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
				List<System.Data.IDbDataParameter> DBParamList = new List<IDbDataParameter>();
				DBParamList.Add(DBAccess.GetINParameter("@AuditInfoXML", GetAuditInfoXML(auditInfo), System.Data.DbType.String));
				// RemainingLicenses is a long, but it is passed through the double parameter
				// helper.
				DBParamList.Add(DBAccess.GetDoubleParameter("@RemainingLicenses", RemainingLicenses));
				// The boolean is sent as the text "Y" or "N".
				DBParamList.Add(DBAccess.GetINParameter("@LicenseCheckNeededYN", LicenseCheckNeeded ? "Y" : "N", System.Data.DbType.String));

				System.Data.IDbDataParameter ActionResponseMessageDelimiter = DBAccess.GetOUTParameter("@ActionResponseMessageDelimiter", 1, System.Data.DbType.String);
				DBParamList.Add(ActionResponseMessageDelimiter);

				System.Data.IDbDataParameter ActionResponseMessage = DBAccess.GetOUTParameter("@ActionResponseMessage", 2048, System.Data.DbType.String);
				DBParamList.Add(ActionResponseMessage);

				System.Data.IDbDataParameter ActionResult = DBAccess.GetOUTParameter("@ActionResult", 0, System.Data.DbType.Boolean);
				DBParamList.Add(ActionResult);

				System.Data.IDbDataParameter ActionErrorCode = DBAccess.GetOUTParameter("@ActionErrorCode", 0, System.Data.DbType.Int64);
				DBParamList.Add(ActionErrorCode);

				DBAccess.ExecuteStoredProc("SP_MDA_UserProfiles_In_PelroRio", DBParamList.ToArray());

				// Both branches copy the procedure's message; only the status depends on
				// @ActionResult.
				if (ActionResult.Value != null && System.Convert.ToBoolean(ActionResult.Value))
				{
					MDAActionResp.Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful;
					MDAActionResp.ResponseMessage = System.Convert.ToString(ActionResponseMessage.Value);
				}
				else
				{
					MDAActionResp.Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful;
					MDAActionResp.ResponseMessage = System.Convert.ToString(ActionResponseMessage.Value);
				}

				return MDAActionResp;
			}
			catch (Exception)
			{
				throw;
			}
		}

		internal static PelroRioActionResponse PerformPreProcessingOnMDAStagingData(PelroRioAuditRequest auditInfo)
		{
			try
			{
				PelroRioActionResponse StageActionResponse = new PelroRioActionResponse() { Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful, ResponseMessage = string.Empty };

				PelroRio.SVCLib.Core.DB.IFINIQDBAccess DBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
				List<System.Data.IDbDataParameter> DBParamList = new List<IDbDataParameter>();
				DBParamList.Add(DBAccess.GetINParameter("@AuditInfoXML", GetAuditInfoXML(auditInfo), System.Data.DbType.String));

				System.Data.IDbDataParameter ActionResponseMessage = DBAccess.GetOUTParameter("@ActionResponseMessage", 2048, System.Data.DbType.String);
				DBParamList.Add(ActionResponseMessage);

				System.Data.IDbDataParameter ActionResult = DBAccess.GetOUTParameter("@ActionResult", 0, System.Data.DbType.Boolean);
				DBParamList.Add(ActionResult);

				System.Data.IDbDataParameter ActionErrorCode = DBAccess.GetOUTParameter("@ActionErrorCode", 0, System.Data.DbType.Int64);
				DBParamList.Add(ActionErrorCode);

				// This procedure returns a result set as well as output parameters.
				System.Data.DataTable dtMessage = DBAccess.GetDataTableFromStProc("SP_CES_MDA_PreProcess", DBParamList.ToArray());

				// The count is captured before an empty table is replaced by null below. rowCount
				// is therefore 0 for an empty result, and null only when no table came back.
				int? rowCount = dtMessage?.Rows?.Count;
				if (dtMessage != null && dtMessage.Rows.Count == 0)
				{
					dtMessage = null;
				}

				if (ActionResult.Value != null && System.Convert.ToBoolean(ActionResult.Value))
				{
					StageActionResponse.Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful;
					// Example: 3 returned rows give "RowCount = [3], Result = " followed by the
					// table's XML, while no rows give an empty message. The failure branch builds
					// the same text.
					StageActionResponse.ResponseMessage = (rowCount.HasValue && rowCount.Value > 0 ? "RowCount = [" + rowCount.Value.ToString() + "], Result = " + dtMessage?.TryGetXML() : "");
				}
				else
				{
					StageActionResponse.Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful;
					StageActionResponse.ResponseMessage = (rowCount.HasValue && rowCount.Value > 0 ? "RowCount = [" + rowCount.Value.ToString() + "], Result = " + dtMessage?.TryGetXML() : "");
				}

				return StageActionResponse;
			}
			catch (Exception)
			{
				throw;
			}
		}
		#endregion Processing

		#region Tracking

		/// <summary>
		/// Convert PelroRioAuditRequest object into XML string
		/// </summary>
		/// <param name="AuditRequest">PelroRioAuditRequest object</param>
		/// <returns></returns>
		private static string GetAuditInfoXML(PelroRioAuditRequest AuditRequest)
		{
			// Builds a DataSet named AuditInfo with one-row HostData and AppData tables. GetXml
			// names the elements after the DataSet, its tables and its columns, so the procedures
			// receive XML with exactly these names.
			DataSet AuditInfo = new DataSet("AuditInfo");

			DataTable HostData = AuditInfo.Tables.Add("HostData");
			HostData.Columns.Add("AuditHostIP");
			HostData.Columns.Add("AuditHostName");
			HostData.Columns.Add("OSName");

			DataRow HostRow = HostData.NewRow();
			// Only six request fields go into the XML; AuditUserHomeEntityID, AuditUserRole and
			// AuditUserSessionStartedAt are left out. A null request throws here.
			HostRow["AuditHostIP"] = AuditRequest.ClientIP;
			HostRow["AuditHostName"] = AuditRequest.ClientMachineName;
			HostRow["OSName"] = AuditRequest.ClientOperatingSystem;
			HostData.Rows.Add(HostRow);

			DataTable AppData = AuditInfo.Tables.Add("AppData");
			AppData.Columns.Add("AppMode");
			AppData.Columns.Add("AppStartupPath");
			AppData.Columns.Add("AuditActionBy");

			DataRow AppRow = AppData.NewRow();
			AppRow["AppMode"] = AuditRequest.ApplicationMode;
			AppRow["AppStartupPath"] = AuditRequest.ApplicationStartupPath;
			AppRow["AuditActionBy"] = AuditRequest.AuditActionBy;
			AppData.Rows.Add(AppRow);

			AuditInfo.AcceptChanges();
			return AuditInfo.GetXml();
		}
		#endregion Tracking

		/// <summary>
		/// Gets USER & POS records from PelroRio database
		/// </summary>
		/// <param name="POSDataList">out parameter which will contain POS records after db query. </param>
		/// <returns></returns>
		internal static PelroRioActionResponse GetPOSProfileData(out List<POSData> POSDataList)
		{
			try
			{
				// Assigned first, so the out list is empty rather than null when the query matches
				// nothing.
				POSDataList = new List<POSData>();

				PelroRioActionResponse POSActionResp = new PelroRioActionResponse() { Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful, ResponseMessage = "" };

				StringBuilder sb = new StringBuilder();

				// DISTINCT removes repeated UserCode and RoleName pairs that the join with Users
				// could produce.
				sb.Append(" SELECT DISTINCT ");
				sb.Append(" 	L.External_ID [UserCode]");
				// Two login IDs are reported under the single role name PROFILING; every other
				// login reports its U_Id as the role.
				sb.Append(" 	,(CASE WHEN L.U_ID = 'PROFILINGADM' OR L.U_ID = 'PROFILINGAUT' THEN 'PROFILING' ELSE L.U_Id END) [RoleName] ");
				sb.Append(" FROM LOGIN L WITH (NOLOCK) ");
				sb.Append(" INNER JOIN [Users] U WITH (NOLOCK) ON L.U_Id = U.U_Id ");
				// Only active logins with a non-empty External_ID, whose user role is outside the
				// three system roles, are returned.
				sb.Append(" WHERE L.Active = 1 ");
				sb.Append(" 	AND L.External_ID IS NOT NULL ");
				sb.Append(" 	AND L.External_ID <> '' ");
				sb.Append(" 	AND U.[Role] NOT IN ('SysAdm', 'SysAut', 'SysReg') ");

				DataTable PosData = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName).GetDataTable(sb.ToString());

				// A null table or zero rows gives an unsuccessful status with an explanatory
				// message and an empty list.
				if (PosData != null && PosData.Rows.Count > 0)
				{
					for (int i = 0; i < PosData.Rows.Count; i++)
					{
						// Values are read by the column aliases set in the query and converted
						// with ToString.
						POSData po = new POSData { UserCode = NDLib.Core.ExtendedMethods.DataExtendedMethods.GetRecordValue(PosData.Rows[i], "UserCode").ToString(), RoleName = NDLib.Core.ExtendedMethods.DataExtendedMethods.GetRecordValue(PosData.Rows[i], "RoleName").ToString() };

						POSDataList.Add(po);
					}

					POSActionResp.Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful;
				}
				else
				{
					POSActionResp.Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful;
					POSActionResp.ResponseMessage = "No data matched the POS selection criteria";
				}

				return POSActionResp;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Returns result data from MDA processing
		/// </summary>
		/// <returns></returns>
		internal static System.Data.DataTable GetMDAProcessResult()
		{
			try
			{
				StringBuilder sbGetMDA = new StringBuilder();

				// Same as GetMDCProcessResult, for the MDA staging table.
				sbGetMDA.Append("SELECT * FROM CES_MDA_STAGING WITH(NOLOCK)");

				return PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory()
													.GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName)
													.GetDataTable(sbGetMDA.ToString());
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Counts the MDC staging rows whose CreatedAt falls on the database server's current date.
		/// </summary>
		internal static int Number_of_MDCE_Records_for_today()
		{
			try
			{
				PelroRio.SVCLib.Core.DB.IFINIQDBAccess DBAccess =
				PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

				// CreatedAt is written from the application host's clock in
				// SaveDataInMDCStagingTable, while this compares against the server's getdate().
				// Example: a row stamped 23:59 on the host is counted only while the server's date
				// is still that same day.
				String sqlStatement =
					"SELECT COUNT(1) FROM CES_MDC_Staging WITH(NOLOCK) WHERE CONVERT(Date, CreatedAt) = CONVERT(Date, getdate())";

				return DBAccess.ExecuteIntegerScalar(sqlStatement);
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
