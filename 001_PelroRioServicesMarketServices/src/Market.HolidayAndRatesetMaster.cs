/*
 * Implements service operations that each delegate to a data-layer class obtained through
 * GetInstance and return its result. The data-layer classes are DB_PelroRioCalenderFunction,
 * DB_Audit_Trail_Report, DB_RateSetMasterSetUp, DB_RatesetSpreadSetup and ExpRuleForOffMktContl.
 * Query results come back as a DataTable, which the ToList<T> extension turns into contract
 * objects and then an array. Most list operations return null instead of an empty array when the
 * table has no rows, so callers must treat null as "nothing found". Failures are wrapped in
 * PelroRioServiceException, except the rate set save, which throws a FaultException. The class
 * keeps no state between calls.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.Services.MarketServices.DB;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Services.MarketServices
{
	public partial class Market : IMarket
	{
		

		#region " Implement "

		/// <summary>
		/// Returns CVPair items from the calendar data layer; a missing table and an empty table
		/// both give null, so the caller cannot tell them apart.
		/// </summary>
		public DataContracts.CVP.CVPair[] FillCCY_ANYControl()
		{
			try
			{
				DataTable dt = null;

				dt = DB.DB_PelroRioCalenderFunction.GetInstance().FillCCY_ANYControl();

				// The null test has to come before Rows.Count, or a null table would raise. For
				// example, null gives null, a table with 0 rows gives null, and a table with 3
				// rows gives a three-element array.
				if (dt == null)
					return null;

				else if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;

					
			}
			catch (System.Exception ex)
			{
				// Every failure, including a null-reference from the conversion, is rethrown as
				// PelroRioServiceException so the client receives one fault type.
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// This uses the same mapping as FillCCY_ANYControl, but the table comes from a separate
		/// data-layer method.
		/// </summary>
		public DataContracts.CVP.CVPair[] FillANY_CCYControl()
		{
			try
			{
				DataTable dt = null;

				dt = DB.DB_PelroRioCalenderFunction.GetInstance().FillANY_CCYControl();
				// There is no null check before Rows.Count, so a null table from the data layer
				// becomes a NullReferenceException wrapped in PelroRioServiceException, not a null
				// result.
				if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// Rows are mapped to DCCurrencyPairControl rather than CVPair; zero rows still give null.
		/// </summary>
		public DCCurrencyPairControl[] FillCurrencyPairControl()
		{
			try
			{
				DataTable dt = null;

				dt = DB.DB_PelroRioCalenderFunction.GetInstance().FillCurrencyPairControl();
				// There is no null guard here, so a null table fails on Rows.Count and leaves
				// through the catch as PelroRioServiceException.
				if (dt.Rows.Count > 0)
						return dt.ToList<DataContract.DCCurrencyPairControl>().ToArray();
				else
						return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// This is the null-guarded pattern: a null table or zero rows both give null, and
		/// otherwise each row becomes one DCGet_ChecksystemdefineCcy.
		/// </summary>
		public DCGet_ChecksystemdefineCcy[] Get_ChecksystemdefineCcy()
		{
			try
			{
				DataTable dt = null;

				dt = DB.DB_PelroRioCalenderFunction.GetInstance().Get_ChecksystemdefineCcy();

				if (dt == null)
					return null;

				else if (dt.Rows.Count > 0)
					return dt.ToList<DataContract.DCGet_ChecksystemdefineCcy>().ToArray();

				else
					return null;

					
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// The entity ID is passed through unchanged, so any int, including zero or a negative
		/// value, reaches the data layer.
		/// </summary>
		public DataContracts.CVP.CVPair[] DB_AssetCcy(int I_RMY_Entity_ID)
		{
			try
			{
				DataTable dt = null;

				// Zero rows returns null; a null table fails on Rows.Count and is rethrown as
				// PelroRioServiceException.
				dt = DB.DB_PelroRioCalenderFunction.GetInstance().DB_AssetCcy(I_RMY_Entity_ID);
				if (dt.Rows.Count > 0)
				return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
				return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}


		// ---------------------------For Holiday Class -------------------------------

		public bool Holiday_Import_AuditTrail(string CurrentHostIPAddress, string UserID, string strServerDate, string ID, string StrIUDType, string Old_New_Flag)
		{
			try
			{
				// The data layer's bool is returned as is; all six arguments, including the server
				// date, stay strings, and nothing here parses or validates them.
				return DB.DB_PelroRioCalenderFunction.GetInstance().DB_Holiday_Import_AuditTrail(CurrentHostIPAddress, UserID, strServerDate, ID, StrIUDType, Old_New_Flag);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// The address comes first and the array second here, which is the reverse of
		/// DB_InsetUpdateDateLookup, so mind the order when calling either one.
		/// </summary>
		public bool DB_Delete_DateLookUp(string CurrentHostIPAddress, DataContract.DC_InsetUpdateDateLookup[] structDB)
		{
			try
			{
				return DB.DB_PelroRioCalenderFunction.GetInstance().DB_Delete_DateLookUp(CurrentHostIPAddress, structDB);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// The array comes first and the host address second, the opposite order to
		/// DB_Delete_DateLookUp; the array is forwarded without being checked here.
		/// </summary>
		public bool DB_InsetUpdateDateLookup(DataContract.DC_InsetUpdateDateLookup[] dgvDataLookUp, string CurrentHostIPAddress)
		{
			try
			{
				return DB.DB_PelroRioCalenderFunction.GetInstance().DB_InsetUpdateDateLookup(dgvDataLookUp, CurrentHostIPAddress);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// The holiday type, both dates and the filter value are strings, passed in this same order
		/// to DB_ReadDefinitionData.
		/// </summary>
		public DataContract.DCReadDefinitionData[] Get_ReadDefinitionData(string Holidaytype, string I_strFromDate, string I_strToDate, string I_strCcy)
		{
			try
			{
				// The result is converted without a null or row-count check, so an empty result
				// gives an empty array, while a null table raises inside the try block and reaches
				// the client wrapped in PelroRioServiceException.
				return DB.DB_PelroRioCalenderFunction.GetInstance().DB_ReadDefinitionData( Holidaytype, I_strFromDate, I_strToDate, I_strCcy).ToList<DataContract.DCReadDefinitionData>().ToArray();
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContract.DCRead_HolidayData[] Read_HolidayData()
		{
			try
			{
				// Because no null check precedes Rows.Count, a null table is rethrown wrapped,
				// while zero rows give null.
				DataTable dt = DB.DB_PelroRioCalenderFunction.GetInstance().DB_Read_HolidayData();
				if (dt.Rows.Count > 0)
				{
						return dt.ToList<DataContract.DCRead_HolidayData>().ToArray();
				}
				else
						return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// Both paging values go to the data layer unchanged. If a page beyond the last one yields
		/// an empty table, the caller gets null, not an empty array.
		/// </summary>
		public DataContract.DCRead_HolidayDataPagging[] Read_HolidayDataPaging(int RowsPerPage, int PageNumber)
		{
			try
			{
				DataTable dt = DB.DB_PelroRioCalenderFunction.GetInstance().DB_Read_HolidayDataPaging(RowsPerPage, PageNumber);
				if (dt.Rows.Count > 0)
				{
						return dt.ToList<DataContract.DCRead_HolidayDataPagging>().ToArray();
				}
				else
						return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// The five strings are forwarded in the same order as declared, with the date passed as
		/// text.
		/// </summary>
		public bool UpdateHolidayCalender(string Holiday_Name, string Holiday_Type, string Misc, string Holiday_Ccy, string holiday_date)
		{
			try
			{
				return DB.DB_PelroRioCalenderFunction.GetInstance().DB_Update_HolidayCalender(Holiday_Name, Holiday_Type, Misc, Holiday_Ccy, holiday_date);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// This calls the parameterless data-layer overload; a null table or zero rows both give
		/// null.
		/// </summary>
		public DataContracts.CVP.CVPair[] SelectIDHolidayCalender()
		{
			try
			{
				DataTable dt = null;
				dt = DB.DB_PelroRioCalenderFunction.GetInstance().DB_SelectID_HolidayCalender();

				if (dt == null)
					return null;

				else if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// This calls the two-argument data-layer overload and maps rows to
		/// DCSelectIDHolidayCalender, the same contract type that
		/// Delete_HolidayCalender_ImportDataFromExcel_By_SP accepts.
		/// </summary>
		public DataContract.DCSelectIDHolidayCalender[] DB_SelectID_HolidayCalender(string holidayCcy, string holidayDate)
		{
			try
			{
				DataTable dt = null;
				dt = DB.DB_PelroRioCalenderFunction.GetInstance().DB_SelectID_HolidayCalender(holidayCcy, holidayDate);
				// A null table fails at this point and is rethrown wrapped; zero rows give null.
				if (dt.Rows.Count > 0)
						return dt.ToList<DataContract.DCSelectIDHolidayCalender>().ToArray();
				else
						return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool Insert_HolidayCalender(string holidayCcy, string holidaydate, string holidayName, string Misc, string holidayType, bool IsIdentitySet)
		{
			try
			{
				// The IsIdentitySet flag is forwarded with the five strings; how it is used is
				// decided in the data layer.
				return DB.DB_PelroRioCalenderFunction.GetInstance().DB_Insert_HolidayCalender(holidayCcy, holidaydate, holidayName, Misc, holidayType, IsIdentitySet);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool Delete_HolidayCalender_ImportDataFromExcel(string ID, string strHolidayType)
		{
			try
			{
				// This takes one ID string, while the _By_SP variant takes an array of
				// DCSelectIDHolidayCalender.
				return DB.DB_PelroRioCalenderFunction.GetInstance().DB_Delete_HolidayCalender_ImportDataFromExcel(ID, strHolidayType);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// The whole array reaches the data layer as a single DataTable in one call, not element by
		/// element.
		/// </summary>
		public bool Delete_HolidayCalender_ImportDataFromExcel_By_SP(DCSelectIDHolidayCalender[] _oDB_SelectIDHolidayCalender)
		{
			// The array is converted to a DataTable before the try block, so a failure in
			// ToDataTable escapes without being wrapped in PelroRioServiceException.
			DataTable dt = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<DCSelectIDHolidayCalender>(_oDB_SelectIDHolidayCalender);
			try
			{
				return DB.DB_PelroRioCalenderFunction.GetInstance().DB_Delete_HolidayCalender_ImportDataFromExcel_By_SP(dt);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] SelectID_HolidayCalende_ImportDataFromExcel()
		{
			try
			{
				DataTable dt = null;
				dt = DB.DB_PelroRioCalenderFunction.GetInstance().DB_SelectID_HolidayCalende_ImportDataFromExcel();
				// There is no null guard; zero rows give null, and a null table is rethrown
				// wrapped.
				if (dt.Rows.Count > 0)
						return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();
				else
						return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] DB_GetCcyTableOnDate(string checkDate)
		{
			try
			{
				DataTable dt = null;

				// The date stays a string, so its format is whatever the data layer expects.
				dt = DB.DB_PelroRioCalenderFunction.GetInstance().DB_GetCcyTableOnDate(checkDate);
				if (dt.Rows.Count > 0)
						return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
						return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}


		public bool Delete_HolidayCalender()
		{
			try
			{
				// This takes no arguments and returns the data layer's bool unchanged.
				return DB.DB_PelroRioCalenderFunction.GetInstance().Delete_HolidayCalender();
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// This reads from DB_Audit_Trail_Report rather than the calendar class, and takes the
		/// entity ID as a long, whereas DB_AssetCcy takes an int.
		/// </summary>
		public DataContracts.CVP.CVPair[] DB_Get_Entity_Logins(long I_EntityId)
		{
			try
			{
				DataTable dt = null;

				dt = DB_Audit_Trail_Report.GetInstance().DB_Get_Entity_Logins(I_EntityId);

				if (dt == null)
					return null;
				else if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;

					
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DCRates_Yeild_Curve_Rpt[] DB_Rates_Yeild_Curve_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
		{
			try
			{
				DataTable dt = null;

				// All ten arguments, including the five bool flags, are forwarded positionally in
				// the declared order.
				dt = DB_Audit_Trail_Report.GetInstance().DB_Rates_Yeild_Curve_Rpt( I_Type, I_lngEntity,  I_strLogin, I_From_Date,  I_To_Date,  I_blnDateFlag,  I_blnInsertFlag,  I_blnDeleteFlag,  I_blnUpdateOldFlag,  I_blnUpdateNewFlag);

				// A null table or zero rows both give null; otherwise each row becomes one
				// DCRates_Yeild_Curve_Rpt.
				if (dt == null)
					return null;
				else if (dt.Rows.Count > 0)
					return dt.ToList<DataContract.DCRates_Yeild_Curve_Rpt>().ToArray();

				else
					return null;

					
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DCRates_Spot_Bid_Ask_Rpt[] DB_Rates_Spot_Bid_Ask_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
		{
			try
			{
				DataTable dt = null;

				// The signature is the same as DB_Rates_Yeild_Curve_Rpt; only the data-layer
				// method and the result contract differ.
				dt = DB_Audit_Trail_Report.GetInstance().DB_Rates_Spot_Bid_Ask_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);

				if (dt == null)
					return null;
				else if (dt.Rows.Count > 0)
					return dt.ToList<DataContract.DCRates_Spot_Bid_Ask_Rpt>().ToArray();

				else
					return null;

					
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DCAssetDef_Rpt[] DB_AssetDef_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
		{
			try
			{
				// There is no null or row-count check, so zero rows give an empty array rather
				// than null, unlike the two rate reports above. A null table is rethrown wrapped.
				return DB_Audit_Trail_Report.GetInstance().DB_AssetDef_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DataContract.DCAssetDef_Rpt>().ToArray();
					
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DCCrossDef_Rpt[] DB_CrossDef_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
		{
			try
			{
				// This works like DB_AssetDef_Rpt: an empty result gives an empty array, not null.
				return DB_Audit_Trail_Report.GetInstance().DB_CrossDef_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DataContract.DCCrossDef_Rpt>().ToArray();

					
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}


		// ---------------------------For FXRateSetMaster Class -------------------------------

		public DataContract.DCFXRateSetMaster[] DB_Get_FX_Rateset_Master_Data(string I_str1, string I_str2, string RSID)
		{
			try
			{
				DataTable dt = null;

				// The two filters and the RSID are forwarded in order.
				dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_FX_Rateset_Master_Data(I_str1, I_str2, RSID);
				// This is the only method here that returns null for a null table but an empty
				// array for zero rows, because it has no row-count check.
				if (dt == null)
					return null;
				else
					return dt.ToList<DataContract.DCFXRateSetMaster>().ToArray();
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool DB_Save_FX_Rateset_Master(DataContract.DCRateSetMaster[] I_UdtFX_Rateset_Master, string strUserID, string StrCurrentHostIPAddress)
		{
			try
			{
					// The array, user ID and host address go to the data layer together, and its
					// bool is returned unchanged.
					return DB_RateSetMasterSetUp.GetInstance().DB_Save_FX_Rateset_Master(I_UdtFX_Rateset_Master, strUserID, StrCurrentHostIPAddress);
			}
			catch (System.Exception ex)
			{
				// Unlike every other operation here, a save failure reaches the client as a plain
				// FaultException carrying only the innermost exception's message, not as a
				// PelroRioServiceException.
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		public DataContracts.CVP.CVPair[] DB_Get_FX_Rateset_Master_Common_Data()
		{
			try
			{
				DataTable dt = null;

				dt = DB.DB_RateSetMasterSetUp.GetInstance().DB_Get_FX_Rateset_Master_Common_Data();

				// There is no null guard, so a null table is rethrown wrapped; zero rows give
				// null.
				if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] DB_Get_Currency()
		{
			try
			{
				DataTable dt = null;

				// A null table or zero rows both give null.
				dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_Currency();

				if (dt == null)
					return null;

				else if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] DB_Get_FX_Rateset_Master()
		{
			try
			{
				DataTable dt = null;

				// This returns null for a null or empty table; otherwise each row becomes one
				// CVPair.
				dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_FX_Rateset_Master();
				if (dt == null)
					return null;

				else if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] DB_Get_Customer_Segment()
		{
			try
			{
				DataTable dt = null;

				// This follows the same null-guarded pattern as DB_Get_Currency.
				dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_Customer_Segment();

				if (dt == null)
					return null;

				else if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] DB_Get_TransactionType()
		{
			try
			{
				DataTable dt = null;

				// This reads from DB_RateSetMasterSetUp. Get_TransactionType below reads from
				// DB_RatesetSpreadSetup, so the two similarly named operations have separate
				// sources.
				dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_TransactionType();

				if (dt == null)
					return null;

				else if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] Get_Rate_Type()
		{
			try
			{
				DataTable dt = null;

				// The public name drops the DB_ prefix that the data-layer method DB_Get_Rate_Type
				// carries.
				dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_Rate_Type();

				if (dt == null)
					return null;

				else if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] DB_Get_TRDS_Code()
		{
			try
			{
				DataTable dt = null;

				// This follows the same null-guarded pattern; a table with 4 rows gives four
				// CVPair items.
				dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_TRDS_Code();

				if (dt == null)
					return null;

				else if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool DB_Delete_FX_Rateset_Master(string I_FXRateset_Id, string strUserID, string StrCurrentHostIPAddress)
		{
			try
			{
				// The ID, user ID and host address are forwarded together, and the data layer's
				// bool is returned unchanged.
				return DB_RateSetMasterSetUp.GetInstance().DB_Delete_FX_Rateset_Master(I_FXRateset_Id, strUserID, StrCurrentHostIPAddress);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool Get_FX_Rateset_Master_Min_Max(string I_strMin, string I_strMax, string I_CustSegType)
		{
			try
			{
				// The bool comes straight from the data layer; what true means is decided there,
				// not here.
				return DB_RateSetMasterSetUp.GetInstance().DB_Get_FX_Rateset_Master_Min_Max(I_strMin, I_strMax, I_CustSegType);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool Chk_Dubli_Min_Max(string I_strMin, string I_strMax, string I_RatesetID)
		{
			try
			{
					// The min, max and rate set ID strings are forwarded unchanged, and nothing
					// here parses them.
					return DB_RateSetMasterSetUp.GetInstance().DB_Chk_Dubli_Min_Max(I_strMin, I_strMax, I_RatesetID);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		// _____________________ For RatesetSpreadSetup Class ________________________


		public DCGetCurrencyRSSP[] GetRatesetSpreadSetup(string TransactionType, string Status, string BankLocalCurrency, string StrShowAllCurrencyPair)
		{
			try
			{
				DataTable dt = null;
				// The public name differs from the data-layer method GetCurrency. Results map to
				// DCGetCurrencyRSSP, and a null or empty table gives null.
				dt = DB_RatesetSpreadSetup.GetInstance().GetCurrency(TransactionType, Status, BankLocalCurrency, StrShowAllCurrencyPair);
				if (dt == null)
					return null;
				else if (dt.Rows.Count > 0)
					return dt.ToList<DCGetCurrencyRSSP>().ToArray();
				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] GetRateSetData(string strTranType)
		{
			try
			{
				DataTable dt = null;

				dt = DB_RatesetSpreadSetup.GetInstance().GetRateSetData(strTranType);
				// There is no null guard, so a null table is rethrown wrapped; zero rows give
				// null.
				if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();
				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public string GetRateSetID(string FXRateSet_Name)
		{
			try
			{
				// The data layer's string is returned directly, with no conversion or check.
				return DB_RatesetSpreadSetup.GetInstance().GetRateSetID(FXRateSet_Name);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] Get_TransactionType()
		{
			try
			{
				DataTable dt = null;

				// This is the spread-setup source for transaction types, separate from
				// DB_Get_TransactionType above.
				dt = DB_RatesetSpreadSetup.GetInstance().DB_Get_TransactionType();

				if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();
				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] GetEntityRSSST()
		{
			try
			{
				DataTable dt = null;

				// The public name differs from the data-layer method DB_GetEntity; zero rows give
				// null.
				dt = DB_RatesetSpreadSetup.GetInstance().DB_GetEntity();

				if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();
				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool InsertRateSetData(DCInsertRateSetData[] INRateSetSpreadData, string EntityID, string UserID, string UserIP, bool isVerified = false)
		{
			try
			{
					// When a caller in the same assembly omits isVerified, false is forwarded; the
					// array and the three strings pass through unchanged.
					return DB_RatesetSpreadSetup.GetInstance().DB_InsertRateSetData(INRateSetSpreadData, EntityID, UserID, UserIP, isVerified);
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		// _____________________ For ExceptionRuleForOffMarketControl Class ________________________

		public DataContract.DCSaveExceptionRuleOffMktControl[] ExceptionRuleForOffMarketControl(string I_str1, string I_str2, string I_str3, string I_str4, string I_str5, string I_str6, string I_str7, string I_str8, string I_str9, string RSID)
		{
			try
			{
				DataTable dt = null;
				// All ten arguments are strings passed by position, so the compiler cannot catch
				// swapped arguments.
				dt = ExpRuleForOffMktContl.GetInstance().ExceptionRuleForOffMarketControl(I_str1, I_str2, I_str3, I_str4, I_str5, I_str6, I_str7, I_str8, I_str9, RSID);
				if (dt == null)
					return null;
				else if (dt.Rows.Count > 0)
					return dt.ToList<DataContract.DCSaveExceptionRuleOffMktControl>().ToArray();
				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContract.DCAudit_Trail_ExceptionRuleOffMktControl[] ExceptionRuleForOffMarketControl_Audit_Trail(string I_str1, string I_str2, string I_str3, string I_str4, string I_str5, string I_str6, string I_str7, string I_str8, string I_str9, string RSID)
		{
			try
			{
				DataTable dt = null;
				// This takes the same ten arguments as ExceptionRuleForOffMarketControl but maps
				// rows to the audit-trail contract; a null or empty table gives null.
				dt = ExpRuleForOffMktContl.GetInstance().ExceptionRuleForOffMarketControl_Audit_Trail(I_str1, I_str2, I_str3, I_str4, I_str5, I_str6, I_str7, I_str8, I_str9, RSID);
				if (dt == null)
					return null;
				else if (dt.Rows.Count > 0)
					return dt.ToList<DataContract.DCAudit_Trail_ExceptionRuleOffMktControl>().ToArray();
				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public DataContracts.CVP.CVPair[] Get_CCY_Common_Data_EROMKT()
		{
			try
			{
				DataTable dt = null;

				// There is no null guard before Rows.Count, so a null table is rethrown wrapped,
				// while zero rows give null.
				dt = ExpRuleForOffMktContl.GetInstance().DB_Get_CCY_Common_Data();

				if (dt.Rows.Count > 0)
					return dt.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();

				else
					return null;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		#endregion
	}
}
