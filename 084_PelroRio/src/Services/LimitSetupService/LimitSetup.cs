/*
 * Exposes limit setup operations as an implementation of ILimit, mostly as thin pass-throughs to
 * one LimitSetUp_DB object created in the constructor. Each reader fetches a DataTable, maps its
 * rows to a data-contract array with ToList<T>().ToArray(), and in most cases returns null when
 * the table is null or has no rows. Exceptions become a FaultException carrying the innermost
 * exception's message. Writers hand tables, objects or flags to the database layer and return its
 * result. ExposureBatch has its own logic: it sets up a file logger from INI settings, sums
 * per-limit exposure over batch rows that must come grouped by limit, and writes all totals back
 * in one call.
 */
using PelroRio.DataContracts.CVP;
using PelroRio.DataContracts.LimitServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.ServiceModel;


namespace PelroRio.Services.LimitSetupService
{

	/// <summary>
	/// State lives only in the two fields. oDB is shared by every member. oLogger stays null until
	/// ExposureBatch calls InitializeLog, so no other member writes to the log.
	/// </summary>
	public class LimitSetup : ILimit
	{
		/// <summary>
		/// Data-access object behind every operation. Each interface member forwards its arguments
		/// here and converts the returned DataTable, string or flag.
		/// </summary>
		DB_Provider.LimitSetUp_DB oDB;
		/// <summary>
		/// Set only by InitializeLog. The catch block of ExposureBatch tests it for null, so a
		/// failure during logger setup still surfaces as PelroRioServiceException.
		/// </summary>
		private Logger oLogger;
		public LimitSetup()
		{
			oDB = new DB_Provider.LimitSetUp_DB();
		}

		/// <summary>
		/// Builds oLogger from the LOG section of the INI file: the directory part of
		/// ServiceLogPath, plus the level and file format as read. It also reads a growth-control
		/// flag, true when the trimmed value starts with Y in either case, and a maximum size in
		/// kilobytes that falls back to 1024 when the setting is missing or not an integer.
		/// </summary>
		private void InitializeLog(string UserID, string p_strCallingMode, string EntityName)
		{
			int MaximumSizeAllowedForLogFile;
			string LogPath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
			oLogger = new Logger(UserID, p_strCallingMode, EntityName, LogPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
			var IsControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "").Trim().ToUpper().StartsWith("Y");

			if (!Int32.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out MaximumSizeAllowedForLogFile))
				MaximumSizeAllowedForLogFile = 1024;
		}

		/// <summary>
		/// Pattern shared by most readers below: a null table and a table with zero rows both yield
		/// null rather than an empty array, so callers must test for null. Any exception, including
		/// one from the row mapping, reaches the client as a FaultException.
		/// </summary>
		CCYData[] ILimit.Get_Ccy()
		{
			DataTable Outp_dsCurrencies = null;

			try
			{
				Outp_dsCurrencies = oDB.DB_Get_Ccy();

				if (Outp_dsCurrencies != null)
				{
					if (Outp_dsCurrencies.Rows.Count > 0)
						return Outp_dsCurrencies.ToList<CCYData>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				// GetBaseException follows InnerException to the end, so a wrapped provider error
				// is reported by its own message and the outer wrapper's text is dropped.
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Takes no filter and lists every owner row the database layer returns, under the same
		/// null-on-empty rule.
		/// </summary>
		LimitOwnerData[] ILimit.GetLimitOwnerDetails()
		{
			try
			{
				DataTable OutputData = oDB.DB_GetLimitOwnerDetails();
				if (OutputData != null)
				{
					if (OutputData.Rows.Count > 0)
						return OutputData.ToList<LimitOwnerData>().ToArray();
					else
						return null;
				}
				else
					return null;
			}
			catch (Exception excepn)
			{
				throw new FaultException(excepn.GetBaseException().Message);
			}
		}

		/// <summary>
		/// The whole Inp_Searchfilter object is forwarded, and the database layer decides how its
		/// fields filter. Rows come back as CVPair items.
		/// </summary>
		CVPair[] ILimit.Get_SearchFilter(Inp_Searchfilter objSearchfilter)
		{
			try
			{
				DataTable Outp_dsCurrencies = oDB.DB_Get_Searchfilter(objSearchfilter);

				if (Outp_dsCurrencies != null)
				{
					if (Outp_dsCurrencies.Rows.Count > 0)
						return Outp_dsCurrencies.ToList<CVPair>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Custid is forwarded as given. No range check is made here, so zero or negative ids go to
		/// the query unchanged.
		/// </summary>
		CVPair[] ILimit.Get_LimitId(int Custid)
		{
			DataTable Outp_dsCurrencies = null;

			try
			{
				Outp_dsCurrencies = oDB.DB_Get_LimitId(Custid);

				if (Outp_dsCurrencies != null)
				{
					if (Outp_dsCurrencies.Rows.Count > 0)
						return Outp_dsCurrencies.ToList<CVPair>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		Settlement_Limits[] ILimit.Get_DetailsForLimitId(int intlimitid)
		{
			try
			{
				DataTable Outp_DsLimitDetails = oDB.DB_Get_DetailsforLimitid(intlimitid);

				if (Outp_DsLimitDetails != null)
				{
					if (Outp_DsLimitDetails.Rows.Count > 0)
						return Outp_DsLimitDetails.ToList<Settlement_Limits>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		LimitOwnerData[] ILimit.GetLimitOwnerName(int intlimitownerid)
		{
			try
			{
				DataTable Outp_DsLimitOwner = oDB.DB_GetLimitOwnerName(intlimitownerid);

				if (Outp_DsLimitOwner != null)
				{
					if (Outp_DsLimitOwner.Rows.Count > 0)
						return Outp_DsLimitOwner.ToList<LimitOwnerData>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		CVPair[] ILimit.Get_Customer(int intCustid)
		{
			try
			{
				DataTable Outp_DsLimitOwner = oDB.DB_Get_Customer(intCustid);

				if (Outp_DsLimitOwner != null)
				{
					if (Outp_DsLimitOwner.Rows.Count > 0)
						return Outp_DsLimitOwner.ToList<CVPair>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		SharedLimitData[] ILimit.GetDetailsForLimitIdFromShared(int intlimitid)
		{
			try
			{
				DataTable DTLimitIdData = oDB.DB_GetDetailsForLimitIdFromShared(intlimitid);

				if (DTLimitIdData != null)
				{
					if (DTLimitIdData.Rows.Count > 0)
						return DTLimitIdData.ToList<SharedLimitData>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}
		/// <summary>
		/// PageNumber and RowsPerPage go straight to the database layer, which does the paging.
		/// onlyActiveDealsYN is forwarded unchanged.
		/// </summary>
		LimitTradeData[] ILimit.Get_Trade_Details(string strlimitid, short PageNumber, short RowsPerPage, string onlyActiveDealsYN)
		{
			try
			{
				DataTable Outp_DsGetTradeData = oDB.DB_Get_Trade_Details(strlimitid, PageNumber, RowsPerPage, onlyActiveDealsYN);

				if (Outp_DsGetTradeData != null)
				{
					if (Outp_DsGetTradeData.Rows.Count > 0)
						return Outp_DsGetTradeData.ToList<LimitTradeData>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Takes the same limit id and active-deals flag as Get_Trade_Details but no page
		/// arguments, so everything the database layer returns comes back in one array.
		/// </summary>
		LimitTradeData[] ILimit.Get_Trade_Detailsforweb(string strlimitid, string onlyActiveDealsYN)
		{
			DataTable Outp_DsGetTradeData = null;
			try
			{
				Outp_DsGetTradeData = oDB.DB_Get_Trade_DetailsForweb(strlimitid, onlyActiveDealsYN);

				if (Outp_DsGetTradeData != null)
				{
					if (Outp_DsGetTradeData.Rows.Count > 0)
						return Outp_DsGetTradeData.ToList<LimitTradeData>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		Settlement_Limit_Currecies[] ILimit.Get_CurrenciesForLimitId(int intlimitid)
		{
			try
			{
				DataTable Outp_DsLimitDetails = oDB.DB_Get_CurrenciesforLimitid(intlimitid);

				if (Outp_DsLimitDetails != null)
				{
					if (Outp_DsLimitDetails.Rows.Count > 0)
						return Outp_DsLimitDetails.ToList<Settlement_Limit_Currecies>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}
		#region ILimit Members



		/// <summary>
		/// Converts the three input arrays to DataTables and saves them in one DB_UpdateInformation
		/// call. strLimitID goes by ref, so the database layer may replace it. The method returns
		/// that value whether the call reports success or not, except that a failed call with a
		/// null or empty id returns "".
		/// </summary>
		string ILimit.UpdateInformation(Settlement_LimitsData[] Inp_Settlement_Limits, SharedLimitData[] Inp_SharedLimitData, Settlement_Limit_Currecies[] Inp_Settlement_Limit_Currecies, string strLimitID)
		{

			// These conversions run before the try, so an exception from ToDataTable here is not
			// turned into a FaultException.
			DataTable Outp_dtLimit = Inp_Settlement_Limits.ToDataTable();
			DataTable Outp_dtLimitDetailsFromShared = Inp_SharedLimitData.ToDataTable();
			DataTable Outp_dtLimitCurrencies = new DataTable();
			if (Inp_Settlement_Limit_Currecies != null)
				Outp_dtLimitCurrencies = Inp_Settlement_Limit_Currecies.ToDataTable();
			else
			{
				// With no currency rows supplied, a one-element array (its slot null) is converted
				// only to get the column layout, then emptied. The database layer thus gets the
				// table shape ToDataTable builds for Settlement_Limit_Currecies, with zero rows,
				// instead of a bare DataTable.
				Inp_Settlement_Limit_Currecies = new Settlement_Limit_Currecies[1];
				Outp_dtLimitCurrencies = Inp_Settlement_Limit_Currecies.ToDataTable();
				Outp_dtLimitCurrencies.Rows.Clear();
			}

			try
			{
				// On success, whatever strLimitID now holds is returned, which may itself be null.
				if (oDB.DB_UpdateInformation(Outp_dtLimit, Outp_dtLimitDetailsFromShared, Outp_dtLimitCurrencies, ref strLimitID))
					return strLimitID;
				else
				{
					// On a false result the id is normalised so it is never null: null becomes "",
					// while "42" comes back as "42".
					if (String.IsNullOrEmpty(strLimitID))
						return "";
					else
						return strLimitID;
				}

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// The limit id is a double here, while most other limit-id members take int or string. It
		/// is forwarded unchanged.
		/// </summary>
		Settlement_Limits[] ILimit.Get_Creator(double dbllimitid)
		{
			try
			{
				DataTable Outp_DsLimitOwner = oDB.DB_Get_Creator(dbllimitid);

				if (Outp_DsLimitOwner != null)
				{
					if (Outp_DsLimitOwner.Rows.Count > 0)
						return Outp_DsLimitOwner.ToList<Settlement_Limits>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}

		}

		/// <summary>
		/// The customer name is forwarded as given, with no trimming or case change here.
		/// </summary>
		CVPair[] ILimit.Get_CustomerId(string strCustName)
		{
			DataTable Outp_dsCurrencies = null;

			try
			{
				Outp_dsCurrencies = oDB.DB_Get_CustomerId(strCustName);

				if (Outp_dsCurrencies != null)
				{
					if (Outp_dsCurrencies.Rows.Count > 0)
						return Outp_dsCurrencies.ToList<CVPair>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// One of four single-key searches (facility, project code, SL code, CA). All return
		/// Settlement_Limits and differ only in the database method called.
		/// </summary>
		Settlement_Limits[] ILimit.Get_detailsForFacilityID_Search(string FacilityID)
		{
			DataTable Outp_dsLimitdata = null;

			try
			{
				Outp_dsLimitdata = oDB.DB_Get_DetailsForFacilityID_Search(FacilityID);

				if (Outp_dsLimitdata != null)
				{
					if (Outp_dsLimitdata.Rows.Count > 0)
						return Outp_dsLimitdata.ToList<Settlement_Limits>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}



		Settlement_Limits[] ILimit.Get_DetailsForProjectCode_Search(string ProjectCode)
		{
			DataTable Outp_dsLimitdata = null;

			try
			{
				Outp_dsLimitdata = oDB.DB_Get_DetailsForProjectCode_Search(ProjectCode);

				if (Outp_dsLimitdata != null)
				{
					if (Outp_dsLimitdata.Rows.Count > 0)
						return Outp_dsLimitdata.ToList<Settlement_Limits>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// The search filter object is forwarded whole, the same input type Get_SearchFilter takes,
		/// but rows map to ApplicableData.
		/// </summary>
		ApplicableData[] ILimit.Get_Apllicable(Inp_Searchfilter objSearchfilter)
		{
			DataTable Outp_dsCurrencies = null;

			try
			{
				Outp_dsCurrencies = oDB.DB_Get_Apllicable(objSearchfilter);

				if (Outp_dsCurrencies != null)
				{
					if (Outp_dsCurrencies.Rows.Count > 0)
						return Outp_dsCurrencies.ToList<ApplicableData>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Returns the database layer's flag directly. A false result is not turned into a fault,
		/// so callers must check it.
		/// </summary>
		bool ILimit.UpdateVerifiedRecord(Inp_VerifiedData objVerifiedData)
		{
			try
			{
				return oDB.DB_UpdateVerifiedRecord(objVerifiedData);

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		Settlement_Limits[] ILimit.Get_detailsforSLCode_Search(string SLCode)
		{
			DataTable Outp_dsLimitdata = null;

			try
			{
				Outp_dsLimitdata = oDB.DB_Get_detailsforSLCode_Search(SLCode);

				if (Outp_dsLimitdata != null)
				{
					if (Outp_dsLimitdata.Rows.Count > 0)
						return Outp_dsLimitdata.ToList<Settlement_Limits>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		Settlement_Limits[] ILimit.Get_detailsforCA_Search(string CA)
		{
			DataTable Outp_dsLimitdata = null;

			try
			{
				Outp_dsLimitdata = oDB.DB_Get_detailsforCA_Search(CA);

				if (Outp_dsLimitdata != null)
				{
					if (Outp_dsLimitdata.Rows.Count > 0)
						return Outp_dsLimitdata.ToList<Settlement_Limits>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Takes the limit id as a string, whereas GetDetailsForLimitIdFromShared takes an int.
		/// Both map to SharedLimitData under the same null-on-empty rule.
		/// </summary>
		SharedLimitData[] ILimit.Get_SharedLimitData(string strLimitID)
		{
			DataTable Outp_dsgetsharedlimitdata = null;
			try
			{
				Outp_dsgetsharedlimitdata = oDB.DB_Get_SharedLimitData(strLimitID);

				if (Outp_dsgetsharedlimitdata != null)
				{
					if (Outp_dsgetsharedlimitdata.Rows.Count > 0)
						return Outp_dsgetsharedlimitdata.ToList<SharedLimitData>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}
		/// <summary>
		/// The input object is forwarded whole. Its fields are interpreted by the database layer.
		/// </summary>
		Settlement_Limits[] ILimit.Get_CreditLimitData(Inp_CreditLimitData objInp_CreditLimitData)
		{
			DataTable Outp_dsLimitdata = null;

			try
			{
				Outp_dsLimitdata = oDB.DB_Get_CreditLimitData(objInp_CreditLimitData);

				if (Outp_dsLimitdata != null)
				{
					if (Outp_dsLimitdata.Rows.Count > 0)
						return Outp_dsLimitdata.ToList<Settlement_Limits>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}
		PelroRio_LMTLOG_DTO[] ILimit.GetLimitLogDetails(LimitLogDetails objLimitLogDetails)
		{
			DataTable Outp_dsLog = null;

			try
			{
				Outp_dsLog = oDB.DB_LimitLog(objLimitLogDetails);

				if (Outp_dsLog != null)
				{
					if (Outp_dsLog.Rows.Count > 0)
						return Outp_dsLog.ToList<PelroRio_LMTLOG_DTO>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// The three strings are forwarded in order to DB_LimitHistory. Rows map to the same log
		/// DTO that GetLimitLogDetails returns.
		/// </summary>
		PelroRio_LMTLOG_DTO[] ILimit.GetLimitHistroyDetails(string FilterID, string FilterVal, string DealOrOrder)
		{

			DataTable Outp_DsHistory = null;

			try
			{
				Outp_DsHistory = oDB.DB_LimitHistory(FilterID, FilterVal, DealOrOrder);

				if (Outp_DsHistory != null)
				{
					if (Outp_DsHistory.Rows.Count > 0)
						return Outp_DsHistory.ToList<PelroRio_LMTLOG_DTO>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Returns the database layer's string directly, with no null-or-empty normalisation.
		/// </summary>
		string ILimit.Get_Customer_AH_Parent_Company(string strCustomerID)
		{
			try
			{
				return oDB.DB_Get_Customer_AH_Parent_Company(strCustomerID); ;
			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// This member, the next two and GetBatchLimitDetails skip the null and row-count checks
		/// and map the table at once. An empty table therefore does not become null here, and any
		/// exception raised by the mapping becomes a FaultException.
		/// </summary>
		PurposeCodeData[] ILimit.GetLimitPurposeCode(string strLimitID)
		{
			try
			{
				DataTable Outp_DsPC = oDB.DB_GetLimitPurposeCode(strLimitID); ;

				return Outp_DsPC.ToList<PurposeCodeData>().ToArray();
			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}


		Parent_Company[] ILimit.GetCustomerParentComapnyHierarchy(string strCustomerID)
		{
			try
			{
				DataTable Outp_DsAh_parent = oDB.DB_GetCustomerParentComapnyHierarchy(strCustomerID);

				return Outp_DsAh_parent.ToList<Parent_Company>().ToArray();

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		FXCreditLimitHistoryLogData[] ILimit.GetFXCreditLimitHistoryLogData(string DEAL_ID, string Order_YN)
		{
			try
			{
				DataTable Outp_DsAh_parent = oDB.DB_Get_FXCreditLimitHistoryLogData(DEAL_ID, Order_YN);

				return Outp_DsAh_parent.ToList<FXCreditLimitHistoryLogData>().ToArray();

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Same shape and null-on-empty rule as Get_LimitId, backed by a different database query.
		/// </summary>
		CVPair[] ILimit.Get_LimitIdForCustomer(int Custid)
		{
			DataTable Outp_dsLimit = null;

			try
			{
				Outp_dsLimit = oDB.DB_Get_LimitIdForCustomer(Custid);

				if (Outp_dsLimit != null)
				{
					if (Outp_dsLimit.Rows.Count > 0)
						return Outp_dsLimit.ToList<CVPair>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}


		/// <summary>
		/// Interface operation backed by DB_GetLimitDetails. It returns log DTOs under the same
		/// null-on-empty rule as GetLimitLogDetails.
		/// </summary>
		PelroRio_LMTLOG_DTO[] ILimit.DB_GetLimitDetails(string FilterID, string FilterVal, string OrderYN)
		{
			DataTable Outp_dsLog = null;

			try
			{
				Outp_dsLog = oDB.DB_GetLimitDetails(FilterID, FilterVal, OrderYN);

				if (Outp_dsLog != null)
				{
					if (Outp_dsLog.Rows.Count > 0)
						return Outp_dsLog.ToList<PelroRio_LMTLOG_DTO>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}
		#endregion

		#region DoValidation

		/// <summary>
		/// Declared public, not as an explicit ILimit member. It returns the database layer's
		/// answer for the customer, facility and limit-id triple.
		/// </summary>
		public bool LimitExistsWithCustomerAndFacility(String Limit_CustomerID, String Facility_ID, string LimitID)
		{
			try
			{
				return oDB.DB_LimitExistsWithCustomerAndFacility(Limit_CustomerID, Facility_ID, LimitID);

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}
		#endregion

		#region--Auditing log---

		/// <summary>
		/// With the next two members, reads log-side records that use the same contract types as
		/// Get_DetailsForLimitId, GetDetailsForLimitIdFromShared and Get_CurrenciesForLimitId.
		/// </summary>
		Settlement_Limits[] ILimit.Get_LogDetailsforLimitid(int intAuditid)
		{
			try
			{
				DataTable Outp_dtLimit = oDB.DB_Get_LogDetailsforLimitid(intAuditid);

				if (Outp_dtLimit != null)
				{
					if (Outp_dtLimit.Rows.Count > 0)
						return Outp_dtLimit.ToList<Settlement_Limits>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		SharedLimitData[] ILimit.GetLogDetailsForLimitIdFromShared(int intAuditLimitID)
		{
			try
			{
				DataTable DTLimitIdData = oDB.DB_GetLogDetailsForLimitIdFromShared(intAuditLimitID);

				if (DTLimitIdData != null)
				{
					if (DTLimitIdData.Rows.Count > 0)
						return DTLimitIdData.ToList<SharedLimitData>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		Settlement_Limit_Currecies[] ILimit.Get_LogCurrenciesforLimitid(int intAuditLimitID)
		{
			try
			{
				DataTable Outp_DsLimitDetails = oDB.DB_Get_LogCurrenciesforLimitid(intAuditLimitID);

				if (Outp_DsLimitDetails != null)
				{
					if (Outp_DsLimitDetails.Rows.Count > 0)
						return Outp_DsLimitDetails.ToList<Settlement_Limit_Currecies>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Unlike the other credit-limit reader, rows map to Settlement_Limits_Log rather than
		/// Settlement_Limits.
		/// </summary>
		Settlement_Limits_Log[] ILimit.Get_CreditLimitLogData(Inp_CreditLimitLog objInp_CreditLimitLog)
		{
			DataTable Outp_dsLimitdata = null;

			try
			{
				Outp_dsLimitdata = oDB.DB_Get_CreditLimitLogData(objInp_CreditLimitLog);

				if (Outp_dsLimitdata != null)
				{
					if (Outp_dsLimitdata.Rows.Count > 0)
						return Outp_dsLimitdata.ToList<Settlement_Limits_Log>().ToArray();
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Returns a new three-element array in fixed positions: [0] the growth-control flag, [1]
		/// the maximum log size text, [2] the log level. All are raw strings from the LOG section,
		/// read with an empty default and not parsed.
		/// </summary>
		public string[] GetINIXMLParameterValue()
		{
			string[] strIniParameters = new string[3];
			try
			{

				strIniParameters[0] = PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "");
				strIniParameters[1] = PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "");
				strIniParameters[2] = PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "");
				return strIniParameters;
			}


			catch (Exception Ex)
			{
				// Unlike the other members, this wraps the error in PelroRioServiceException
				// rather than FaultException.
				throw new PelroRioServiceException(Ex);

			}
		}
		#endregion

		#region UpdateLimitExposure
		/// <summary>
		/// Returns every batch row the database layer gives, with no null or row-count check.
		/// </summary>
		LimitTradeData[] ILimit.GetBatchLimitDetails()
		{
			try
			{
				DataTable Outp_DTExposure = oDB.DB_GetBatchLimitDetails();

				return Outp_DTExposure.ToList<LimitTradeData>().ToArray();

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Takes a caller-built table. ExposureBatch builds one with LimitID (Int32) and Exposure
		/// (Double) columns for this same database method.
		/// </summary>
		bool ILimit.UpdateLimitExposure(DataTable dtData)
		{

			try
			{
				return oDB.DB_UpdateLimitExposure(dtData);

			}
			catch (Exception Ex)
			{
				throw new FaultException(Ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Forwards the date and login id unchanged and returns the database layer's flag.
		/// UpdateLimitBlock below has the same shape.
		/// </summary>
		bool ILimit.UpdateLimitDormant(DateTime date, string loginID)
		{
			try
			{
				return oDB.DB_UpdateLimitDormant(date, loginID);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}

		}

		bool ILimit.UpdateLimitBlock(DateTime date, string loginID)
		{
			try
			{
				return oDB.DB_UpdateLimitBlock(date, loginID);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}

		}
		/// <summary>
		/// Reads all batch rows, sums each limit's exposure and writes the totals with
		/// DB_UpdateLimitExposure, returning its flag. Rows must be ordered so that each limit's
		/// rows are adjacent. A total is emitted whenever the next row's Limit_Id differs and on
		/// the last row, so a limit split by another limit's rows gets two rows in resultdt.
		/// </summary>
		bool ILimit.ExposureBatch(string LoginID)
		{
			// Exposure is the running total for the current limit and is reset to 0 each time a
			// limit's row is written. Addon and MTM are reset after every row.
			double Addon = 0.0;
			double MTM = 0.0;
			double Exposure = 0.0;
			int limitID;
			LimitTradeData[] LimitTradeData;
			// These two columns are the layout DB_UpdateLimitExposure receives. Type.GetType
			// resolves Int32 and Double by name.
			DataTable resultdt = new DataTable("resultdt");
			resultdt.Columns.Add("LimitID", (Type.GetType("System.Int32")));
			resultdt.Columns.Add("Exposure", (Type.GetType("System.Double")));

			try
			{


				// The logger must exist before any WriteLog below. If setup throws on a first
				// call, oLogger is still null, which the catch block checks.
				InitializeLog(LoginID, "LimitExposureBatch", new PelroRio_Login_Entity_Manager(LoginID).HomeEntity().EntityName);
				this.oLogger.WriteLog(Core_Log.LogType.Info_Log, "-----------------------------------");
				this.oLogger.WriteLog(Core_Log.LogType.Info_Log, "Calculating Limit Exposure start");

				// If the batch has no rows, the loop is skipped and an empty resultdt is still
				// sent to the database layer below.
				LimitTradeData = oDB.DB_GetBatchLimitDetails().ToList<LimitTradeData>().ToArray();

				if (LimitTradeData.Length > 0)
				{
					for (int i = 0; i <= LimitTradeData.Length - 1; i++)
					{
						oLogger.WriteLog(Core_Log.LogType.Info_Log, "Starting calculation for Deal " + LimitTradeData[i].Transaction_Id);
						// Remembers the current row's limit so it can be compared with the next
						// row's Limit_Id at the group-boundary check.
						limitID = Convert.ToInt32(LimitTradeData[i].Limit_Id);
						// Commas are removed and the text is parsed with the invariant culture
						// allowing only a decimal point. So "1,234.50" gives 1234.5, while text
						// with a sign, spaces or an exponent fails, and TryParse then sets Addon
						// to 0.
						Double.TryParse((LimitTradeData[i].Add_On ?? "").Replace(",", ""), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out Addon);

						// A null Add_On is read as an empty string on the line above. The net
						// effect is that null, empty or unparsable text counts as 0.
						if (string.IsNullOrEmpty(LimitTradeData[i].Add_On) || (LimitTradeData[i].Add_On == "") || string.IsNullOrWhiteSpace(Addon.ToString()) || double.IsNaN(Addon))
						{
							Addon = 0.0;
						}
						oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Addon " + Addon);

						// Same parse rule as Add_On: "2,500" gives 2500, and "-300" fails the
						// parse, leaving MTM at 0.
						Double.TryParse((LimitTradeData[i].MTM ?? "").Replace(",", ""), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out MTM);
						if (string.IsNullOrEmpty(LimitTradeData[i].MTM) || (LimitTradeData[i].MTM == "") || string.IsNullOrWhiteSpace(MTM.ToString()) || double.IsNaN(MTM))
						{
							MTM = 0.0;
						}
						oLogger.WriteLog(Core_Log.LogType.Debug_Log, "MTM " + MTM);


						// Add_On always counts, and MTM only when positive. A limit with rows (MTM
						// 100, Add_On 10) and (MTM 0, Add_On 5) totals 110 + 5 = 115.
						if (MTM == 0.0)
						{
							Exposure = Exposure + Addon;

						}
						else if (MTM > 0.0)
						{
							Exposure = Exposure + MTM + Addon;
						}
						else
						{
							Exposure = Exposure + Addon;
						}
						oLogger.WriteLog(Core_Log.LogType.Debug_Log, "End calculation for Deal " + LimitTradeData[i].Transaction_Id);


						// At a group boundary the finished total is stored and Exposure restarts
						// at 0. Limit_Id order 7, 7, 9 writes limit 7 after the second row and
						// limit 9 after the third, through the last-row branch.
						if (i < LimitTradeData.Length - 1 && limitID != Convert.ToInt32(LimitTradeData[i + 1].Limit_Id))
						{
							oLogger.WriteLog(Core_Log.LogType.Info_Log, "Limit Exposure Updation START:");
							DataRow dr = resultdt.NewRow();
							dr["LimitID"] = limitID;
							dr["Exposure"] = Exposure;
							resultdt.Rows.Add(dr);
							oLogger.WriteLog(Core_Log.LogType.Info_Log, "Exposure for limitID " + limitID + " is " + Exposure);
							Exposure = 0.0;
						}
						// The last row is always flushed here. When it also ends a group, the
						// check above does not apply because i is not below Length - 1, so no
						// limit is written twice.
						if (i == LimitTradeData.Length - 1)
						{
							DataRow dr = resultdt.NewRow();
							dr["LimitID"] = limitID;
							dr["Exposure"] = Exposure;
							resultdt.Rows.Add(dr);
							oLogger.WriteLog(Core_Log.LogType.Info_Log, "Exposure for limitID " + limitID + " is " + Exposure);
							Exposure = 0.0;
							oLogger.WriteLog(Core_Log.LogType.Info_Log, "Limit Exposure Updation END:");
						}
						Addon = 0.0;
						MTM = 0.0;
					}
				}

				// All totals go to the database in one call. A false result is logged and returned
				// as false rather than thrown.
				if (oDB.DB_UpdateLimitExposure(resultdt))
				{
					oLogger.WriteLog(Core_Log.LogType.Info_Log, "Calculating Limit Exposure end");
					oLogger.WriteLog(Core_Log.LogType.Info_Log, "-----------------------------------");
					return true;
				}
				else
				{
					oLogger.WriteLog(Core_Log.LogType.Info_Log, "Limit Exposure Updation failed");
					oLogger.WriteLog(Core_Log.LogType.Info_Log, "Calculating Limit Exposure end");
					oLogger.WriteLog(Core_Log.LogType.Info_Log, "-----------------------------------");
					return false;
				}
			}

			catch (Exception Ex)
			{

				// The error is logged three ways, as the outer message, the base message and the
				// stack trace, before being rethrown as PelroRioServiceException.
				if (oLogger == null)
					throw new PelroRioServiceException(Ex);
				oLogger.LogErrorMessage("Error occured in function ExposureBatch() " + Ex.Message);
				oLogger.LogErrorMessage(Ex.GetBaseException().Message.ToString());
				oLogger.LogErrorMessage(Ex.StackTrace);
				// The end markers are written on the error path too, so each run's log section
				// closes whether or not it failed.
				oLogger.WriteLog(Core_Log.LogType.Info_Log, "Calculating Limit Exposure end");
				oLogger.WriteLog(Core_Log.LogType.Info_Log, "-----------------------------------");
				throw new PelroRioServiceException(Ex);
			}
		}

		//=======================================================================================
		// METHOD : FormatFloatDeciamlTag()
		//=======================================================================================
		internal string FormatFloatDeciamlTag(string NumericValue, string RoundingValue = "4")
		{
			//--LOCALS----------------------------------------------------------------------------
			string vFloatValue = string.Empty;
			string strFracValue = string.Empty;
			try
			{
				// Joins a thousands-separated integer part with a fractional part of RoundingValue
				// digits (default "4"). An empty input returns "". For example, "-1234.5" with "2"
				// gives "-1,234" + ".50" = "-1,234.50".
				if (NumericValue != string.Empty)
				{
					vFloatValue = Convert.ToString(GetFormattedNumericPart(Convert.ToString(NumericValue)));
					// RoundingValue arrives as text and is converted with Convert.ToInt32, so a
					// non-numeric value throws and is rethrown by the catch.
					vFloatValue = vFloatValue + Convert.ToString(GetFormattedFractionalPart(Convert.ToString(NumericValue), Convert.ToInt32(RoundingValue)));
				}

				return vFloatValue;
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
			finally
			{
				strFracValue = string.Empty;
			}
		}
		/// <summary>
		/// The sign is taken from the whole value before the fraction is cut. "-0.5" has integer
		/// text "-0", which converts to a zero that has lost its minus, so the sign is added back
		/// here, giving "-0". Other values use "#,##0": "1234567.89" becomes "1,234,567" with the
		/// current culture's group separator.
		/// </summary>
		private string GetFormattedNumericPart(string TagToFormat)
		{
			bool IsValueNegtive = false;
			try
			{
				if (Convert.ToDouble(TagToFormat) < 0)
					IsValueNegtive = true;
				else
					IsValueNegtive = false;


				if (TagToFormat.Contains("."))
				{
					// Cuts at the first ".", dropping the fractional digits without rounding:
					// "12.99" keeps "12".
					TagToFormat = Convert.ToString(TagToFormat.Substring(0, TagToFormat.IndexOf(".")));
				}
				if (IsValueNegtive == true)
				{

					const string NEGATIVE_SIGN = "-";
					var NumstringValue = Convert.ToDouble(TagToFormat);
					return NEGATIVE_SIGN + Convert.ToString(Math.Abs(NumstringValue).ToString("#,##0"));
				}
				else
					return (Convert.ToDouble(TagToFormat).ToString("#,##0"));
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
			finally
			{
				IsValueNegtive = false;
			}
		}
		/// <summary>
		/// The digits after "." are padded with zeros and then cut to RoundingValue characters, so
		/// they are truncated, not rounded: "1.23456" with 4 gives ".2345", and "1.5" gives
		/// ".5000". With no "." the result is "." plus RoundingValue zeros, such as ".0000", and a
		/// RoundingValue of 0 gives "".
		/// </summary>
		private string GetFormattedFractionalPart(string TagToFormat, int RoundingValue)
		{
			string vFracValue = string.Empty;
			try
			{
				if (TagToFormat.Contains(".") && RoundingValue != 0)
				{
					vFracValue = TagToFormat.Substring(TagToFormat.IndexOf(".") + 1, TagToFormat.Length - 1 - TagToFormat.IndexOf("."));
					vFracValue = vFracValue.PadRight(RoundingValue, '0');
					vFracValue = vFracValue.Substring(0, RoundingValue);
					return "." + vFracValue.Trim();
				}
				else
				{
					if (RoundingValue != 0)
						return ".".ToString().PadRight(RoundingValue + 1, '0');
					else
						return "";
				}
			}
			catch (Exception Ex)
			{
				return Ex.ToString();
			}
		}
		#endregion
	}
}
