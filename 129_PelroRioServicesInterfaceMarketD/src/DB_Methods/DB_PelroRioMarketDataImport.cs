/*
 * Moves market-data DataTables into the common database through stored procedures. FX rates and
 * stock prices are first matched against the active assets the database returns, counted and
 * screened for non-positive prices, and then sent as a table-valued parameter. A configuration
 * flag of "Y" or "YES" selects multi-entity procedure variants that also take an entity id. Other
 * methods run a preparation procedure, send five instrument tables in one call, read
 * configuration, company description and session-token rows, and build an empty table shaped like
 * a named user-defined table type. Counts, an invalid-price log and each procedure's output
 * message go back to the caller through ref strings.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;

using SD = System.Data;
using ISO = System.Globalization.CultureInfo;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;

using PelroRio.Services.Interface.MarketDataImport.V47.DataContracts;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Interface.MarketDataImport.V47.DB_Methods
{
	#region PelroRioMarketDataImport
	internal class DB_PelroRioMarketDataImport
	{
		#region member variables

		/// <summary>
		/// Accessor shared by most methods: each one fetches a fresh accessor from the factory
		/// before its database call, and several set it back to null in finally, so its value
		/// between calls carries nothing. The session-token methods declare a local of the same
		/// name and leave this field alone.
		/// </summary>
		private IFINIQDBAccess objDBAcc;


		#endregion
		#region Update FX Rate
		/// <summary>
		/// Returns the active currency rows; DB_Update_FXRate reads their Code and QuotedAgainst
		/// columns to build its pair filter.
		/// </summary>
		public DataTable DB_GetActiveCCY()
		{
			try
			{
				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				return objDBAcc.GetDataTableFromStProc("USP_Get_ActiveCcy", null);
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		/// <summary>
		/// Update FX rate to database
		/// </summary>
		public bool DB_Update_FXRate(DataTable dtUnderlyingData, int EntityID, PelroRio_ConfigSettings oPelroRio_ConfigSettings, PelroRio.NDLib.Core.Com.Logger logger, ref string strLogMsg, ref string strInvalidPriceLog, ref string sActiveCcys, ref string sActiveAndPriceFound, ref string sSucsUpdate, ref string sInvalidPrice, ref string exMsg)
		{
			// Five slots are allocated, but only the first two are filled, or three in
			// multi-entity mode; the remaining slots stay null.
			IDbDataParameter[] parArray = new IDbDataParameter[5];
			DataTable SuccessfullyUpdatedPrices = new DataTable();

			DataTable AssetsTable;
			StringBuilder StrResult;
			DataTable ActiveAndPriceFound;
			try
			{
				AssetsTable = new DataTable("Assets");
				ActiveAndPriceFound = new DataTable("ActiveAndPriceFound");

				// Replaces the empty table created above. A null or empty result ends the method
				// with false and the reason in exMsg before any count is written.
				AssetsTable = DB_GetActiveCCY();

				if (AssetsTable == null || AssetsTable.Rows.Count <= 0)
				{
					exMsg = "No active currencies were found in database.";
					return false;
				}
				sActiveCcys = AssetsTable.Rows.Count.ToString();

				// Clone copies columns but no rows, so matched feed rows can be imported with the
				// feed's own schema.
				ActiveAndPriceFound = dtUnderlyingData.Clone(); //just schema

				for (int i = 0; i <= AssetsTable.Rows.Count - 1; i++)
				{
					// Matches the pair in either direction. For an asset with Code "EUR" and
					// QuotedAgainst "USD", the filter accepts feed rows whose base and secondary
					// codes form "USD - EUR" or "EUR - USD".
					string filterString = "Base_Currency_Code + ' - ' + Secondary_Currency_Code = '" + AssetsTable.Rows[i]["QuotedAgainst"] + " - " + AssetsTable.Rows[i]["Code"] + "'" + " OR " + " Base_Currency_Code + ' - ' + Secondary_Currency_Code = '" + AssetsTable.Rows[i]["Code"] + " - " + AssetsTable.Rows[i]["QuotedAgainst"] + "'";

					if (dtUnderlyingData.Select(filterString).Length != 0)
					{
						// Only the first matching feed row per asset is kept, so further rows for
						// the same pair are dropped. An asset listed twice in AssetsTable imports
						// its row twice.
						ActiveAndPriceFound.ImportRow(dtUnderlyingData.Select(filterString)[0]); //import only first underlyingdata
					}

				}
				sActiveAndPriceFound = ActiveAndPriceFound.Rows.Count.ToString();

				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				StrResult = new StringBuilder();
				// This copy is used only to count rows with a usable price; it is never sent to
				// the database.
				SuccessfullyUpdatedPrices = dtUnderlyingData.Clone();

				// Bid and ask are checked separately. A row with both prices invalid therefore
				// writes two log lines but is counted once in sInvalidPrice, because that count
				// uses OR.
				foreach (DataRow prID in ActiveAndPriceFound.Select("Universal_Bid_Price <= 0"))
				{
					StrResult.AppendLine("Bid Price(TRDSS:Universal_Bid_Price) not updated for: " + prID["Base_Currency_Code"].ToString() + " - " + prID["Secondary_Currency_Code"].ToString() + " because of invalid bid price" + "(" + prID["Universal_Bid_Price"].ToString() + ")");
				}
				foreach (DataRow prID in ActiveAndPriceFound.Select("Universal_Ask_Price <= 0"))
				{
					StrResult.AppendLine("Ask Price(TRDSS:Universal_Ask_Price) not updated for: " + prID["Base_Currency_Code"].ToString() + " - " + prID["Secondary_Currency_Code"].ToString() + " because of invalid bid price" + "(" + prID["Universal_Ask_Price"].ToString() + ")");
				}
				// When no price is invalid, strInvalidPriceLog is not assigned, so the caller's
				// previous value survives.
				if (StrResult.ToString().Trim() != "")
				{
					strInvalidPriceLog = StrResult.ToString();
				}
				sInvalidPrice = ActiveAndPriceFound.Select("Universal_Bid_Price <= 0" + " OR Universal_Ask_Price <= 0").Count().ToString();

				// Because of the OR, a row with one positive side counts as updated and also as
				// invalid. For example, bid 0 and ask 1.1 adds one to both sInvalidPrice and
				// sSucsUpdate.
				foreach (DataRow RequiredToUpdatePrice in ActiveAndPriceFound.Select("Universal_Bid_Price > 0 OR Universal_Ask_Price > 0"))
				{
					SuccessfullyUpdatedPrices.ImportRow(RequiredToUpdatePrice);
				}
				strLogMsg = "";
				// Every matched row is sent, including rows with non-positive prices; the
				// screening above affects only the log and the counts.
				parArray[0] = new System.Data.SqlClient.SqlParameter("@UnderlyingData", ActiveAndPriceFound);
				parArray[1] = objDBAcc.GetOUTParameter("@LogMsg", 500, DbType.String);
				string SPName = "";


				// The flag is upper-cased first, so "y" and "Yes" also select multi-entity mode.
				// Any other value, such as "N" or "1", selects the single-entity procedure, and
				// @EntityId is then not sent.
				if ((oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper() == "Y") || (oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper() == "YES"))
				{
					SPName = "Usp_update_insert_FXprice_MultiEntity";
					parArray[2] = new System.Data.SqlClient.SqlParameter("@EntityId", EntityID);

				}
				else
				{
					SPName = "Usp_update_insert_FXprice";
				}

				logger.LogDebugMessage("Config EQC_MultiEntityMarketDataFeed_YN :" + oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper());
				logger.LogDebugMessage("SPName :" + SPName);



				// sSucsUpdate is set only when the procedure succeeds. On false, strLogMsg keeps
				// the empty string assigned above.
				if (objDBAcc.ExecuteStoredProc(SPName, parArray))
				{
					sSucsUpdate = SuccessfullyUpdatedPrices.Rows.Count.ToString();
					// An unset output usually comes back as DBNull.Value rather than null;
					// Convert.ToString turns DBNull into an empty string, so both cases yield "".
					if (parArray[1].Value == null)

						strLogMsg = "";
					else
						strLogMsg = Convert.ToString(parArray[1].Value);

					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				objDBAcc = null;
			}
		}

		#endregion
		#region UpdatePrice
		/// <summary>
		/// Update Stock price to database
		/// </summary>
		public bool DB_UpdatePrice_Intraday(DataTable dtUnderlyingData, int EntityID, PelroRio_ConfigSettings oPelroRio_ConfigSettings, PelroRio.NDLib.Core.Com.Logger logger, ref string strLogMsg, ref string strInvalidPriceLog, ref string sActiveStocks, ref string sActiveAndPriceFound, ref string sSucsUpdate, ref string sInvalidPrice, ref string exMsg)
		{

			IDbDataParameter[] parArray = new IDbDataParameter[5];
			DataTable SuccessfullyUpdatedPrices = new DataTable();

			DataTable AssetsTable;
			DataTable ActiveAndPriceFound;
			StringBuilder StrResult;
			int i;
			try
			{
				AssetsTable = new DataTable("Assets");
				ActiveAndPriceFound = new DataTable("ActiveAndPriceFound");

				// getActiveStocks assigns the shared accessor itself, and that accessor is fetched
				// again further down before the update runs.
				AssetsTable = getActiveStocks();

				if (AssetsTable == null || AssetsTable.Rows.Count <= 0)
				{
					exMsg = "No active stocks were found in database.";
					return false;
				}

				sActiveStocks = AssetsTable.Rows.Count.ToString();

				// The join key is RIC plus upper-cased currency against Code plus upper-cased
				// QuotedAgainst. For example, RIC "VOD.L" with currency "gbp" gives "VOD.L - GBP"
				// and matches Code "VOD.L" quoted against "GBP". RIC and Code are compared
				// case-sensitively, and each matching pair yields one output row.
				var result =
							  from Price in dtUnderlyingData.AsEnumerable()
							  join Assets in AssetsTable.AsEnumerable()
							  on Price.Field<string>("RIC") + " - " + Price.Field<string>("Currency_Code").ToUpper() equals Assets.Field<string>("Code") + " - " + Assets.Field<string>("QuotedAgainst").ToUpper()
							  select new
							  {
								  // Field<double> throws when Last_Price is DBNull, so one feed
								  // row without a price aborts the whole import. The text fields
								  // simply come through as null.
								  RIC = Price.Field<string>("RIC"),
								  Instrument_Name = Price.Field<string>("Instrument_Name"),
								  Currency_Code = Price.Field<string>("Currency_Code"),
								  Exchange_Description = Price.Field<string>("Exchange_Description"),
								  Last_Price = Price.Field<double>("Last_Price"),
								  Last_Update_Time = Price.Field<string>("Last_Update_Time"),
								  Instrument_Snap_Time = Price.Field<string>("Instrument_Snap_Time")
							  };
				i = 0;
				// The schema copy keeps every feed column. Columns not projected above remain at
				// their default values in the rows added below.
				ActiveAndPriceFound = dtUnderlyingData.Clone(); //just schema
				foreach (var v in result)
				{
					// Rows.Add() appends an empty row, and i always holds its index because rows
					// are only ever appended.
					ActiveAndPriceFound.Rows.Add();
					ActiveAndPriceFound.Rows[i]["RIC"] = v.RIC;
					ActiveAndPriceFound.Rows[i]["Instrument_Name"] = v.Instrument_Name;
					ActiveAndPriceFound.Rows[i]["Currency_Code"] = v.Currency_Code;
					ActiveAndPriceFound.Rows[i]["Exchange_Description"] = v.Exchange_Description;
					ActiveAndPriceFound.Rows[i]["Last_Price"] = v.Last_Price;
					ActiveAndPriceFound.Rows[i]["Last_Update_Time"] = v.Last_Update_Time;
					ActiveAndPriceFound.Rows[i]["Instrument_Snap_Time"] = v.Instrument_Snap_Time;
					i = i + 1;
				}
				sActiveAndPriceFound = ActiveAndPriceFound.Rows.Count.ToString();

				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				StrResult = new StringBuilder();
				SuccessfullyUpdatedPrices = dtUnderlyingData.Clone();

				// Here a single price decides validity, so each invalid row writes exactly one log
				// line.
				foreach (DataRow prID in ActiveAndPriceFound.Select("Last_Price <= 0"))
				{
					StrResult.AppendLine("Price not updated for: " + prID["RIC"].ToString() + " - " + prID["Currency_Code"].ToString() + " because of invalid close price" + "(" + prID["Last_Price"].ToString() + ")");
				}
				if (StrResult.ToString().Trim() != "")
				{
					strInvalidPriceLog = StrResult.ToString();
				}
				sInvalidPrice = ActiveAndPriceFound.Select("Last_Price <= 0").Count().ToString();

				// With a single price and no nulls possible, the valid and invalid sets split the
				// matched rows. For example, 10 matched rows with 2 priced at 0 give sInvalidPrice
				// "2" and sSucsUpdate "8".
				foreach (DataRow RequiredToUpdatePrice in ActiveAndPriceFound.Select("Last_Price > 0"))
				{
					SuccessfullyUpdatedPrices.ImportRow(RequiredToUpdatePrice);
				}
				strLogMsg = "";
				// As in the FX path, all matched rows are sent, including those logged as invalid.
				parArray[0] = new System.Data.SqlClient.SqlParameter("@UnderlyingData", ActiveAndPriceFound);
				parArray[1] = objDBAcc.GetOUTParameter("@LogMsg", 500, DbType.String);
				string SPName = "";


				if ((oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper() == "Y") || (oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper() == "YES"))
				{
					SPName = "Usp_update_insert_TRDSS_Intraday_stockprice_MultiEntity";
					parArray[2] = new System.Data.SqlClient.SqlParameter("@EntityId", EntityID);

				}
				else
				{
					SPName = "Usp_update_insert_TRDSS_Intraday_stockprice";
				}

				logger.LogDebugMessage("Config EQC_MultiEntityMarketDataFeed_YN :" + oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper());
				logger.LogDebugMessage("SPName :" + SPName);



				if (objDBAcc.ExecuteStoredProc(SPName, parArray))
				{
					sSucsUpdate = SuccessfullyUpdatedPrices.Rows.Count.ToString();
					if (parArray[1].Value == null)

						strLogMsg = "";
					else
						strLogMsg = Convert.ToString(parArray[1].Value);

					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				objDBAcc = null;
			}
		}
		/// <summary>
		/// End-of-day variant of DB_UpdatePrice_Intraday. It uses the same active-stock join and
		/// the same flow, but carries closing-price columns and uses different procedures.
		/// </summary>
		public bool DB_UpdatePrice_EODRates(DataTable dtUnderlyingData, int EntityID, PelroRio_ConfigSettings oPelroRio_ConfigSettings, PelroRio.NDLib.Core.Com.Logger logger, ref string strLogMsg, ref string strInvalidPriceLog, ref string sActiveStocks, ref string sActiveAndPriceFound, ref string sSucsUpdate, ref string sInvalidPrice, ref string exMsg)
		{
			IDbDataParameter[] parArray = new IDbDataParameter[5];
			DataTable SuccessfullyUpdatedPrices = new DataTable();

			DataTable AssetsTable;
			DataTable ActiveAndPriceFound;
			StringBuilder StrResult;
			int i;
			try
			{
				AssetsTable = new DataTable("Assets");
				ActiveAndPriceFound = new DataTable("ActiveAndPriceFound");

				AssetsTable = getActiveStocks();

				if (AssetsTable == null || AssetsTable.Rows.Count <= 0)
				{
					exMsg = "No active stocks were found in database.";
					return false;
				}
				sActiveStocks = AssetsTable.Rows.Count.ToString();

				// The join key is the same RIC/currency key as in the intraday import.
				// Close_Price, Alternate_Close_Price and VWAP_Price are read with Field<double>,
				// so DBNull in any of them throws.
				var result =
								from Price in dtUnderlyingData.AsEnumerable()
								join Assets in AssetsTable.AsEnumerable()
								on Price.Field<string>("RIC") + " - " + Price.Field<string>("Currency_Code").ToUpper() equals Assets.Field<string>("Code") + " - " + Assets.Field<string>("QuotedAgainst").ToUpper()
								select new
								{

									RIC = Price.Field<string>("RIC"),
									Issuer_Name = Price.Field<string>("Issuer_Name"),
									Currency_Code = Price.Field<string>("Currency_Code"),
									Exchange_Code = Price.Field<string>("Exchange_Code"),
									Exchange_Description = Price.Field<string>("Exchange_Description"),
									Close_Price = Price.Field<double>("Close_Price"),
									Alternate_Close_Price = Price.Field<double>("Alternate_Close_Price"),
									VWAP_Price = Price.Field<double>("VWAP_Price"),
									First_Trade_Date = Price.Field<string>("First_Trade_Date"),
									Last_Updated_Close_Price_Date = Price.Field<string>("Last_Updated_Close_Price_Date")
								};

				i = 0;
				ActiveAndPriceFound = dtUnderlyingData.Clone(); //just schema

				foreach (var v in result)
				{
					ActiveAndPriceFound.Rows.Add();
					ActiveAndPriceFound.Rows[i]["RIC"] = v.RIC;
					ActiveAndPriceFound.Rows[i]["Issuer_Name"] = v.Issuer_Name;
					ActiveAndPriceFound.Rows[i]["Currency_Code"] = v.Currency_Code;
					ActiveAndPriceFound.Rows[i]["Exchange_Code"] = v.Exchange_Code;
					ActiveAndPriceFound.Rows[i]["Exchange_Description"] = v.Exchange_Description;
					ActiveAndPriceFound.Rows[i]["Close_Price"] = v.Close_Price;
					ActiveAndPriceFound.Rows[i]["Alternate_Close_Price"] = v.Alternate_Close_Price;
					ActiveAndPriceFound.Rows[i]["VWAP_Price"] = v.VWAP_Price;
					ActiveAndPriceFound.Rows[i]["First_Trade_Date"] = v.First_Trade_Date;
					ActiveAndPriceFound.Rows[i]["Last_Updated_Close_Price_Date"] = v.Last_Updated_Close_Price_Date;
					i = i + 1;
				}
				sActiveAndPriceFound = ActiveAndPriceFound.Rows.Count.ToString();

				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				StrResult = new StringBuilder();
				SuccessfullyUpdatedPrices = dtUnderlyingData.Clone();


				// Validity is judged on Close_Price only. Alternate_Close_Price and VWAP_Price are
				// copied but never checked, so a zero VWAP does not stop a row being counted as
				// updated.
				foreach (DataRow prID in ActiveAndPriceFound.Select("Close_Price <= 0"))
				{
					StrResult.AppendLine("Price not updated for: " + prID["RIC"].ToString() + " - " + prID["Currency_Code"].ToString() + " because of invalid close price" + "(" + prID["Close_Price"].ToString() + ")");
				}
				if (StrResult.ToString().Trim() != "")
				{
					strInvalidPriceLog = StrResult.ToString();
				}
				sInvalidPrice = ActiveAndPriceFound.Select("Close_Price <= 0").Count().ToString();

				foreach (DataRow RequiredToUpdatePrice in ActiveAndPriceFound.Select("Close_Price > 0"))
				{
					SuccessfullyUpdatedPrices.ImportRow(RequiredToUpdatePrice);
				}
				strLogMsg = "";
				parArray[0] = new System.Data.SqlClient.SqlParameter("@UnderlyingData", ActiveAndPriceFound);
				parArray[1] = objDBAcc.GetOUTParameter("@LogMsg", 500, DbType.String);
				string SPName = "";


				// The same flag rule as the other imports: "Y" or "YES" in any case selects the
				// multi-entity procedure and adds @EntityId.
				if ((oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper() == "Y") || (oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper() == "YES"))
				{
					SPName = "usp_Update_Insert_StockPrice_MultiEntity";
					parArray[2] = new System.Data.SqlClient.SqlParameter("@EntityId", EntityID);

				}
				else
				{
					SPName = "usp_Update_Insert_StockPrice";
				}

				logger.LogDebugMessage("Config EQC_MultiEntityMarketDataFeed_YN :" + oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper());
				logger.LogDebugMessage("SPName :" + SPName);



				if (objDBAcc.ExecuteStoredProc(SPName, parArray))
				{
					sSucsUpdate = SuccessfullyUpdatedPrices.Rows.Count.ToString();
					if (parArray[1].Value == null)

						strLogMsg = "";
					else
						strLogMsg = Convert.ToString(parArray[1].Value);

					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				objDBAcc = null;
			}
		}
		#endregion
		#region Prepare Data Table For DB Update
		/// <summary>
		/// Runs the preparation procedure selected by the multi-entity flag and returns the
		/// accessor's result directly. In single-entity mode every parameter slot is null.
		/// </summary>
		public bool DB_prepareTRDSDataTableForDataUpdate(int EntityID, PelroRio_ConfigSettings oPelroRio_ConfigSettings, PelroRio.NDLib.Core.Com.Logger logger)
		{
			try
			{
				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);



				IDbDataParameter[] parArray = new IDbDataParameter[5];
				string SPName = "";


				if ((oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper() == "Y") || (oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper() == "YES"))
				{
					SPName = "uspPrepareTRDSForDataImport_MultiEntity";
					parArray[0] = new System.Data.SqlClient.SqlParameter("@EntityId", EntityID);

				}
				else
				{
					SPName = "uspPrepareTRDSForDataImport";
				}

				logger.LogDebugMessage("Config EQC_MultiEntityMarketDataFeed_YN :" + oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN.ToUpper());
				logger.LogDebugMessage("SPName :" + SPName);

				return objDBAcc.ExecuteStoredProc(SPName, parArray);
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		#endregion
		#region Update InstrumentInfo
		/// <summary>
		/// Sends five instrument tables, as table-valued parameters, together with template, entity
		/// and user ids in one procedure call. Unlike the price imports, the flag is passed to the
		/// procedure as a parameter instead of choosing the procedure name.
		/// </summary>
		public bool DB_Update_InstrumentInfo(DataTable dtTRDSS_SHORT_TECH, DataTable dtTRDSS_INTRADAY, DataTable dtTRDSS_DIVIDENDS, DataTable dtTRDSS_ACTUAL_MULTI_ESTIM,
												   DataTable dtTRDSS_COMPOSITE, string EQC_MultiEntityMarketDataFeed_YN, PelroRio.NDLib.Core.Com.Logger logger, string TemplateID, string EntityId, string UserID, ref string strLogMsg)
		{
			IDbDataParameter[] parArray = new IDbDataParameter[10];
			try
			{
				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				strLogMsg = "";
				parArray[0] = new System.Data.SqlClient.SqlParameter("@UDT_TRDSS_SHORT_TECH", dtTRDSS_SHORT_TECH);
				parArray[1] = new System.Data.SqlClient.SqlParameter("@UDT_TRDSS_INTRADAY", dtTRDSS_INTRADAY);
				parArray[2] = new System.Data.SqlClient.SqlParameter("@UDT_TRDSS_DIVIDENDS", dtTRDSS_DIVIDENDS);
				parArray[3] = new System.Data.SqlClient.SqlParameter("@UDT_TRDSS_ACTUAL_MULTI_ESTIM", dtTRDSS_ACTUAL_MULTI_ESTIM);
				parArray[4] = new System.Data.SqlClient.SqlParameter("@UDT_TRDSS_COMPOSITE", dtTRDSS_COMPOSITE);
				parArray[5] = new System.Data.SqlClient.SqlParameter("@TemplateID", TemplateID);
				parArray[6] = new System.Data.SqlClient.SqlParameter("@EntityId", EntityId);
				parArray[7] = new System.Data.SqlClient.SqlParameter("@UserID", UserID);
				// Upper-cased so the procedure sees "Y" or "YES" regardless of the configured
				// case.
				parArray[8] = new System.Data.SqlClient.SqlParameter("@MultiEntityMarketDataFeed_YN", EQC_MultiEntityMarketDataFeed_YN.ToUpper());
				parArray[9] = objDBAcc.GetOUTParameter("@ErrorMessages", 500, DbType.String);


				string SPName = "USP_Update_TRDS_Stock_Data";
				logger.LogDebugMessage("Config EQC_MultiEntityMarketDataFeed_YN :" + EQC_MultiEntityMarketDataFeed_YN.ToUpper());
				logger.LogDebugMessage("SPName :" + SPName);

				if (objDBAcc.ExecuteStoredProc(SPName, parArray))
				{
					// Slot 9 is the @ErrorMessages output; its text, or "" when it is null or
					// DBNull, becomes strLogMsg.
					if (parArray[9].Value == null)

						strLogMsg = "";
					else
						strLogMsg = Convert.ToString(parArray[9].Value);
					return true;
				}
				else
				{
					return false;
				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				objDBAcc = null;
			}
		}
		#endregion
		#region Get Configuration value
		public DataTable DB_getConfigurationSettings(string configName, string EntityID)
		{
			IDbDataParameter[] parArray = new IDbDataParameter[5];
			try
			{
				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parArray[0] = new System.Data.SqlClient.SqlParameter("@configName", configName);
				// int.Parse throws on a null or non-numeric EntityID before any database work, for
				// example FormatException for "A1".
				parArray[1] = new System.Data.SqlClient.SqlParameter("@EntityID", int.Parse(EntityID));
				parArray[2] = objDBAcc.GetOUTParameter("@LogMsg", 500, DbType.String);



				return objDBAcc.GetDataTableFromStProc("USP_GET_Configuration_Settings_Interface", parArray);
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		/// <summary>
		/// Returns an empty table whose columns match the named user-defined table type. Declaring
		/// a table variable of that type and selecting from it yields the schema with no rows.
		/// </summary>
		public DataTable DB_GetUDTSchema(string UDT, DBN odbn)
		{
			try
			{
				// The name is limited to word characters, dots and brackets, so "dbo.UDT_Prices"
				// or "[dbo].[UDT_Prices]" pass. Anything with spaces, quotes or semicolons is
				// rejected before it is placed into the SQL text.
				if (UDT == null || !System.Text.RegularExpressions.Regex.IsMatch(UDT, @"^[\w\.\[\]]+$"))
				{
					throw new ArgumentException("Invalid user-defined table type name.", "UDT");
				}
				// The type name cannot be passed as a parameter, which is why it is concatenated
				// into the DECLARE statement after the check above.
				string strStmt = "DECLARE @UnderlyingData " + UDT + Environment.NewLine + " Select * from @UnderlyingData ";
				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(odbn);
				return objDBAcc.GetDataTable(strStmt);

			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		#endregion
		#region Get Active underlying
		/// <summary>
		/// Returns the active underlyings. Both price imports join the feed on this table's Code
		/// and QuotedAgainst columns.
		/// </summary>
		public DataTable getActiveStocks()
		{
			try
			{
				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				return objDBAcc.GetDataTableFromStProc("USP_Get_ActiveUnderlyings", null);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		#endregion
		#region Get Company Description
		public DataTable DB_getCompanyDescription(string UnderlyingCode, int EntityID)
		{
			IDbDataParameter[] parArray = new IDbDataParameter[5];
			try
			{
				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parArray[0] = new System.Data.SqlClient.SqlParameter("@UnderlyingCode", UnderlyingCode);
				parArray[1] = new System.Data.SqlClient.SqlParameter("@EntityID", EntityID);
				parArray[2] = objDBAcc.GetOUTParameter("@LogMsg", 500, DbType.String);

				return objDBAcc.GetDataTableFromStProc("USP_GetUnderlyingDescription", parArray);
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		#endregion
		#region Update share Info
		/// <summary>
		/// Sends the caller's table unfiltered to the stock-info procedure. No active-asset match
		/// or price check is applied here.
		/// </summary>
		public bool DB_UpdateShareInfo(DataTable dtUnderlyingData, ref string strLogMsg, ref string strInvalidShareInfoLog, ref string sSucsUpdate)
		{
			IDbDataParameter[] parArray = new IDbDataParameter[5];
			DataTable SuccessfullyUpdatedPrices = new DataTable();
			try
			{
				objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strLogMsg = "";
				parArray[0] = new System.Data.SqlClient.SqlParameter("@UnderlyingData", dtUnderlyingData);
				parArray[1] = objDBAcc.GetOUTParameter("@LogMsg", 500, DbType.String);


				if (objDBAcc.ExecuteStoredProc("[usp_Update_StockInfo]", parArray))
				{
					sSucsUpdate = SuccessfullyUpdatedPrices.Rows.Count.ToString();
					// ToString is called on the output value directly, so this line depends on the
					// value not being null.
					strLogMsg = parArray[1].Value.ToString();
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				objDBAcc = null;
			}
		}
		#endregion
        #region Portal10
        /// <summary>
        /// To get the TR session token
        /// </summary>
        public System.Data.DataTable DB_GetTRSessionToken(string TRUserID, string TRPassword, string EntityID)
        {
            // The local variable shadows the shared field, so this method neither reads nor clears
            // the accessor the other methods use.
            IFINIQDBAccess objDBAcc = null;
            IDbDataParameter[] parArray = null;
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parArray = new IDbDataParameter[3];
                parArray[0] = new System.Data.SqlClient.SqlParameter("@EntityID", EntityID);
                parArray[1] = new System.Data.SqlClient.SqlParameter("@TRUserID", TRUserID);
                parArray[2] = new System.Data.SqlClient.SqlParameter("@TRPassword", TRPassword);

                // The caller gets whatever rows the procedure returns for this entity and user.
                return objDBAcc.GetDataTableFromStProc("USP_GetTRSessionToken", parArray);
            }
            catch (Exception ex)
            {
                objDBAcc.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }
        /// <summary>
        /// To update the TR session token
        /// </summary>
        public System.Data.DataTable DB_SetTRSessionToken(string TRUserID, string TRPassword, string EntityID, string TRSessionToken)
        {
            // Again a local accessor, independent of the shared field.
            IFINIQDBAccess objDBAcc = null;
            IDbDataParameter[] parArray = null;
            try
            {
                parArray = new IDbDataParameter[4];
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parArray[0] = new System.Data.SqlClient.SqlParameter("@EntityID", EntityID);
                parArray[1] = new System.Data.SqlClient.SqlParameter("@TRUserID", TRUserID);
                parArray[2] = new System.Data.SqlClient.SqlParameter("@TRPassword", TRPassword);
                parArray[3] = new System.Data.SqlClient.SqlParameter("@TRSessionToken", TRSessionToken);

                // Although this method performs an update, it returns the procedure's result set
                // as a table rather than a success flag.
                return objDBAcc.GetDataTableFromStProc("USP_UpdateTRSessionToken", parArray);
            }
            catch (Exception ex)
            {
                objDBAcc.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }
        #endregion

    }


	#endregion
}
