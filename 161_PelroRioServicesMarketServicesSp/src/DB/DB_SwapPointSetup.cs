/*
 * Reads and writes the RatesSwapPoints table in the rates database: the list of swap codes, bid
 * and ask points per pair for a code, tenor days per pair and tenor, plus a day-count stored
 * procedure. Methods create the accessor only when oConn is null and then reuse it across calls.
 * Only DB_InsertTenureINRatesSwapPointDetails sets it back to null, so DB_UpdateDayCountNewDetails
 * runs on a rates-database accessor if an earlier call left one open. Both write paths run inside
 * a transaction on that accessor. They commit when every ExecuteSQL returns true and roll back
 * otherwise. Two of the reads sort tenors by unit and length.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Collections.Generic;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
	[Serializable()]
	internal class DB_SwapPointSetup
	{
		private List<IDbDataParameter> parameters;
		/// <summary>
		/// Shared across calls on one instance. Methods test it for null before creating a new one.
		/// </summary>
		private IFINIQDBAccess oConn;

		#region "Singleton Object"
		//'Variables
		static DB_SwapPointSetup _Instance;

		//'Creates a new Instance on every call.

		internal static DB_SwapPointSetup GetInstance()
		{
			// Builds a new instance on each call and also stores it in _Instance. The catch only
			// rethrows.
			DB_SwapPointSetup oInstance;
			try {
				oInstance = new DB_SwapPointSetup();
				_Instance = oInstance;
			} catch (Exception ex) {
				throw ex;
			}
			return oInstance;
		}



		//'**************************************** START SWAP SECTION ****************************************

		public DataTable DB_GetSwapCodeDetails()
		{
			// Returns the distinct non-empty swap codes in ascending order. It returns null
			// instead of an empty table, so callers must check for null. Errors are wrapped with
			// the method label.
			StringBuilder strSQL = new StringBuilder("");
			this.parameters = new List<IDbDataParameter>();
			if (this.oConn == null)
				this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
			try {
				System.Data.DataTable dtMainSQL = new System.Data.DataTable("MainSQL");
				strSQL.AppendLine("SELECT  DISTINCT RSP_SwapPointsCode as Code ");
				strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints  WITH(NOLOCK) where RSP_SwapPointsCode <>'' ORDER BY RSP_SwapPointsCode ASC ");
				dtMainSQL = this.oConn.GetDataTable(strSQL.ToString());
				if (dtMainSQL.Rows.Count > 0) {
					return dtMainSQL;
				} else {
					return null;
				}
			} catch (Exception ex) {
				throw new Exception("Error occurred at DB_Get_Swap_Code_Details :" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Saves a swap-point row by pair, tenor and swap code. A match is updated in place with
		/// new bid, ask and tenor days. Otherwise a row is inserted with the next RSP_ID. Returns
		/// true only after a commit.
		/// </summary>
		public bool DB_InsertRatesNDFRateSwapPointDetails(string strCCy, string strMaturity, string strRate, string strMode, string strBidSpot, string strAskSpot, string strBidAskFwd, string I_Id, 
		string I_Pair, string StrTenorCode, string strRSPSwapPointsCode, string strTenorDays, string strUserID)
		{
			System.Data.DataTable oDtIDValidation = null;
			bool blnStatus = false;
			string strSqlCommand = "";
			try {
				this.parameters = new List<IDbDataParameter>();
				if (this.oConn == null) {
					this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
				}
				// The lookup and the write run in one transaction on the shared accessor.
				this.oConn.BeginTransaction(OnErrorAction.RollBack);
				strSqlCommand = "";
				strSqlCommand += " SELECT RSP.RSP_ID, RSP.RSP_Ccy_Pair, RSP.RSP_TenorCode ";
				strSqlCommand += " FROM ";
				strSqlCommand += PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints RSP WITH(NOLOCK)";
				strSqlCommand += " WHERE";
				strSqlCommand += " UPPER(RSP_Ccy_Pair) =@strCCy";
				// The lookup matches strMaturity, while the insert stores StrTenorCode. Later
				// calls find the row only if both hold the same tenor.
				strSqlCommand += " AND  RSP_TenorCode =@strMaturity";
				strSqlCommand += " And RSP_SwapPointsCode =@strRSPSwapPointsCode";
				this.parameters.Add(oConn.GetINParameter("@strCCy", strCCy, DbType.String));
				this.parameters.Add(oConn.GetINParameter("@strMaturity", strMaturity, DbType.String));
				this.parameters.Add(oConn.GetINParameter("@strRSPSwapPointsCode", strRSPSwapPointsCode, DbType.String));
				oDtIDValidation = this.oConn.GetDataTable(strSqlCommand,this.parameters.ToArray());
				if (oDtIDValidation.Rows.Count > 0) {
					//'Existing
					strSqlCommand = "";
					List<IDbDataParameter> parameters1 = new List<IDbDataParameter>();
					strSqlCommand = " Update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints ";
					strSqlCommand += " SET ";
					strSqlCommand += " RSP_Bid_Points = @BidPoints,";
					strSqlCommand += " RSP_Ask_Points = @AskPoints,";
					strSqlCommand += " RSP_TenorDays = @TenorDays,";
					strSqlCommand += " Updated_At = Getdate(),";
					strSqlCommand += " Updated_By =  @UserID";
					strSqlCommand += " where RSP_ID =@RSP_ID";
					strSqlCommand += " And RSP_SwapPointsCode =@strRSPSwapPointsCode";
					// Strings.Replace removes thousands separators, so "1,250.5" becomes "1250.5".
					// The ?? turns a null result into an empty string.
					parameters1.Add(oConn.GetINParameter("@BidPoints", Strings.Replace(strBidSpot, ",", string.Empty) ?? string.Empty, DbType.String));
					parameters1.Add(oConn.GetINParameter("@AskPoints", Strings.Replace(strAskSpot, ",", string.Empty) ?? string.Empty, DbType.String));
					parameters1.Add(oConn.GetINParameter("@TenorDays", Strings.Replace(strTenorDays, ",", string.Empty) ?? string.Empty, DbType.String));
					parameters1.Add(oConn.GetINParameter("@UserID", strUserID ?? string.Empty, DbType.String));
					// The update is keyed on the RSP_ID of the first matching row, together with
					// the swap code.
					parameters1.Add(oConn.GetINParameter("@RSP_ID", oDtIDValidation.Rows[0]["RSP_ID"].ToString(), DbType.String));
					parameters1.Add(oConn.GetINParameter("@strRSPSwapPointsCode", strRSPSwapPointsCode, DbType.String));
					if (this.oConn.ExecuteSQL(strSqlCommand,parameters1.ToArray())) {
						blnStatus = true;
					} else {
						blnStatus = false;
					}
					if (blnStatus == true) {
						this.oConn.CommitTransaction(OnErrorAction.RollBack, true);
						return true;
					} else {
						this.oConn.RollBackTransaction(true);
						return false;
					}
				} else {
					int intRSPID = 0;
					// The new key comes from the shared helper and is written into the SQL as a
					// quoted literal. For example, 42 gives "Values ('42',@strCCy,...".
					intRSPID = (int)PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, "RatesSwapPoints", "RSP_ID");
					strSqlCommand = "";
					strSqlCommand = " Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints ";
					strSqlCommand += " (RSP_ID,RSP_Ccy_Pair,RSP_Bid_Points,RSP_Ask_Points,RSP.RSP_TenorCode,RSP_SwapPointsCode)";
					strSqlCommand += "Values (";
					strSqlCommand += "'";
					strSqlCommand += intRSPID + "',@strCCy,@strBidSpot,@strAskSpot,@StrTenorCode,@strRSPSwapPointsCode) ";
					List<IDbDataParameter> parameters2 = new List<IDbDataParameter>();
					parameters2.Add(oConn.GetINParameter("@strCCy", strCCy ?? string.Empty, DbType.String));
					// On this path, bid and ask are stored as sent, with commas left in, and tenor
					// days are not written.
					parameters2.Add(oConn.GetINParameter("@strBidSpot", strBidSpot ?? string.Empty, DbType.String));
					parameters2.Add(oConn.GetINParameter("@strAskSpot", strAskSpot ?? string.Empty, DbType.String));
					parameters2.Add(oConn.GetINParameter("@StrTenorCode", StrTenorCode ?? string.Empty, DbType.String));
					parameters2.Add(oConn.GetINParameter("@strRSPSwapPointsCode", strRSPSwapPointsCode ?? string.Empty, DbType.String));
					// If the insert throws, blnStatus stays false and the catch does not rethrow.
					// The rollback below then runs and the method returns false.
					try {
						if (this.oConn.ExecuteSQL(strSqlCommand, parameters2.ToArray())) {
							blnStatus = true;
						} else {
							blnStatus = false;
						}
					} catch (Exception ex) {
						try {
							strSqlCommand = "";
							strSqlCommand = " Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints ";
							strSqlCommand += " (RSP_Ccy_Pair,RSP_Bid_Points,RSP_Ask_Points,RSP.RSP_TenorCode,RSP_SwapPointsCode)";
							strSqlCommand += "Values (";
							strSqlCommand += "'";
							strSqlCommand += strCCy + "','" + strBidSpot + "','" + strAskSpot + "','" + StrTenorCode + "','" + strRSPSwapPointsCode + "') ";
						} catch (Exception exc) {
							throw exc;
						}
					}

					if (blnStatus == true) {
						this.oConn.CommitTransaction(OnErrorAction.RollBack, true);
						blnStatus = true;
					} else {
						this.oConn.RollBackTransaction(true);
						blnStatus = false;
					}
				}
			} catch (Exception ex) {
				throw new Exception("Error occurred at DB_InsertINTO_RatesNDFRate_SwapPoint :" + ex.Message, ex);
			}

			return blnStatus;
		}

		/// <summary>
		/// Returns bid and ask points per pair and tenor for one swap code, or null when nothing
		/// matches. The WHERE on CrossDef columns drops pairs that have no active FX definition, so
		/// the left join acts like an inner join.
		/// </summary>
		public DataTable DB_GetSwapCcyPairSpreadsDetails(string strMM_LIBOR, string strSwapCode)
		{
			StringBuilder strSQL = new StringBuilder("");
			this.parameters = new List<IDbDataParameter>();
			if (this.oConn == null)
				this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
			try {
				System.Data.DataTable dtMainSQL = new System.Data.DataTable("dtMainSQL");
				strSQL.AppendLine("SELECT AD.Code as[YCCurrency] ,");
				strSQL.AppendLine(" RSP_Bid_Points as [Rate_Bid],RSP_Ask_Points as [Rate_Ask] , RSP_TenorCode ,RSP_TenorDays");
				strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints  WITH(NOLOCK) left join");
				strSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef AD WITH(NOLOCK) ON  RSP_Ccy_Pair= AD.Code ");
				strSQL.AppendLine("where");
				strSQL.AppendLine("  AD.ActivationFlag = 1 AND AD.TypeMarket = 'FX' AND AD.TypeAsset = 'FX' and RSP_SwapPointsCode=@strSwapCode");
				// The first key ranks tenors: ON 1, TN and days 2, weeks 3, months 4, years 5,
				// others 6. The second key gives length in days or months: 1W→7, 1Y→12, 6M→6. TN
				// has no branch, so its NULL sorts ahead of 1D. The CASE is numeric, so 10D
				// follows 2D.
				strSQL.AppendLine(" ORDER BY AD.Code,Case Right(RSP_TenorCode, 1) WHEN 'N' THEN (CASE WHEN LEFT(RSP_TenorCode,1)='O' THEN 1 ELSE 2 END) WHEN 'D' THEN 2 WHEN 'W' THEN 3 WHEN 'M' ");
				strSQL.AppendLine(" THEN 4 WHEN 'Y' THEN 5 ELSE 6 END, Case Right(RSP_TenorCode, 1) WHEN 'D'  ");
				strSQL.AppendLine(" THEN LEFT(RTRIM(RSP_TenorCode), LEN(RTRIM(RSP_TenorCode)) -1) WHEN 'W'  ");
				strSQL.AppendLine(" THEN 7*LEFT(RTRIM(RSP_TenorCode), LEN(RTRIM(RSP_TenorCode)) -1) WHEN 'M'  ");
				strSQL.AppendLine(" THEN LEFT(RTRIM(RSP_TenorCode), LEN(RTRIM(RSP_TenorCode)) -1) WHEN 'Y'  ");
				strSQL.AppendLine(" THEN 12*LEFT(RTRIM(RSP_TenorCode), LEN(RTRIM(RSP_TenorCode)) -1) End ");
				this.parameters.Add(oConn.GetINParameter("@strSwapCode", strSwapCode, DbType.String));
				dtMainSQL = this.oConn.GetDataTable(strSQL.ToString(),this.parameters.ToArray());
				if (dtMainSQL.Rows.Count > 0) {
					return dtMainSQL;
				} else {
					return null;
				}
			} catch (Exception ex) {
				throw new Exception("Error occurred at DB_GET_Swap_CcyPair_Spreads :" + ex.Message, ex);
			}
		}
		/// <summary>
		/// Lists tenor days for active FX pairs, keeping one row per pair and tenor. Any exception
		/// returns null, so a failure looks the same as finding no rows.
		/// </summary>
		public DataTable DB_GETUpdateDayCountCcyPairSpreadsDetails(bool blnSoft_Maturity_MODE)
		{
			string strSQL = "";
			if (this.oConn == null) {
				this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
			}
			try {
				System.Data.DataTable dtMainSQL = new System.Data.DataTable("MainSQL");
				strSQL += " SELECT X.* FROM (SELECT AD.CODE AS CURRENCY,RYC.RSP_TENORCODE Tenor,RYC.RSP_TENORDAYS AS TENORDAYS,          ";
				strSQL += " RYC.RSP_TENORCODE,RYC.RSP_ID FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RATESSWAPPOINTS RYC WITH (NOLOCK) LEFT OUTER JOIN                   ";
				strSQL += " " + PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF AD WITH (NOLOCK) ON RYC.RSP_CCY_PAIR = AD.CODE WHERE AD.ACTIVATIONFLAG = 1              ";
				// Y takes the highest RSP_ID per pair and tenor across all swap codes. Joining on
				// it keeps only that newest row from X.
				strSQL += " AND AD.TYPEMARKET = 'FX' AND AD.TYPEASSET = 'FX') X,(SELECT Max(RSP_ID) Y_ID,RYC.RSP_Ccy_Pair Y_Currency     ";
				strSQL += " ,RYC.RSP_TENORCODE Y_Tenor FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RATESSWAPPOINTS RYC GROUP BY RYC.RSP_Ccy_Pair,RYC.RSP_TENORCODE) Y    ";
				strSQL += " WHERE X.RSP_ID = Y.Y_ID ORDER BY CURRENCY ,CASE RIGHT(RSP_TENORCODE, 1) WHEN 'N' THEN (CASE WHEN             ";
				strSQL += " LEFT(RSP_TENORCODE, 1) = 'O' THEN 1 ELSE 2 END) WHEN 'D' THEN 2 WHEN 'W' THEN 3 WHEN 'M' THEN 4              ";
				strSQL += " WHEN 'Y' THEN 5 ELSE 6 END,CASE RIGHT(RSP_TENORCODE, 1) WHEN 'D' THEN LEFT(RTRIM(RSP_TENORCODE),             ";
				strSQL += " LEN(RTRIM(RSP_TENORCODE)) - 1) WHEN 'W' THEN 7 * LEFT(RTRIM(RSP_TENORCODE), LEN(RTRIM(RSP_TENORCODE)) - 1)   ";
				strSQL += " WHEN 'M' THEN LEFT(RTRIM(RSP_TENORCODE), LEN(RTRIM(RSP_TENORCODE)) - 1)                                      ";
				strSQL += " WHEN 'Y' THEN 12 * LEFT(RTRIM(RSP_TENORCODE), LEN(RTRIM(RSP_TENORCODE)) - 1) END                             ";
				dtMainSQL = this.oConn.GetDataTable(strSQL);
				if (dtMainSQL.Rows.Count > 0) {
					return dtMainSQL;
				} else {
					return null;
				}
			} catch (Exception ex) {
				return null;
			}
		}
		/// <summary>
		/// For each element, sets tenor days on every row with that pair and tenor, or inserts a
		/// row holding just pair, tenor and days. The loop stops at the first false result and
		/// rolls back. An empty array returns true without opening a transaction. finally nulls
		/// oConn, so the next call creates a new accessor.
		/// </summary>
		public bool DB_InsertTenureINRatesSwapPointDetails(PelroRio.Services.MarketServices.DataContract.RatesSwapPoint[] I_RatesSwapPoint)
		{
			string strSQL = "";
			if (this.oConn == null) {
				this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
			}
			try {
				bool boolStatus = true;
				if (I_RatesSwapPoint.Length > 0) {
					oConn.BeginTransaction(OnErrorAction.RollBack);
					int count = 0;
					for (count = 0; count <= I_RatesSwapPoint.Length - 1; count++) {
						strSQL = "";
						this.parameters = new List<IDbDataParameter>();
						strSQL += " SELECT *";
						strSQL += " FROM ";
						strSQL += PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints WITH(NOLOCK)";
						strSQL += " WHERE";
						// This lookup upper-cases only the column. The UPDATE below upper-cases
						// both sides and does not filter on swap code, so it changes every code's
						// row for that pair and tenor.
						strSQL += " UPPER(RSP_Ccy_Pair) =@CCy";
						strSQL += " AND  RSP_TenorCode =@Maturity";
						this.parameters.Add(oConn.GetINParameter("@CCy", I_RatesSwapPoint[count].CCy, DbType.String));
						this.parameters.Add(oConn.GetINParameter("@Maturity", I_RatesSwapPoint[count].Maturity, DbType.String));
						DataTable dtMainSQL = this.oConn.GetDataTable(strSQL,this.parameters.ToArray());
						if (dtMainSQL.Rows.Count > 0) {
							//'Existing
							strSQL = " ";
							this.parameters = new List<IDbDataParameter>();
							strSQL = " Update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC();
							strSQL = strSQL + " SET RSP_TenorDays = @TenureDays ";
							strSQL = strSQL + " WHERE UPPER(RSP_Ccy_Pair) = UPPER(@CCy) ";
							strSQL += " AND  RSP_TenorCode =@Maturity";
							// Appending "" turns the value into a string, and a null becomes "".
							this.parameters.Add(oConn.GetINParameter("@TenureDays", I_RatesSwapPoint[count].TenureDays + "", DbType.String));
							this.parameters.Add(oConn.GetINParameter("@CCy", I_RatesSwapPoint[count].CCy, DbType.String));
							this.parameters.Add(oConn.GetINParameter("@Maturity", I_RatesSwapPoint[count].Maturity, DbType.String));
							if (this.oConn.ExecuteSQL(strSQL,this.parameters.ToArray())) {
								boolStatus = true;
							} else {
								boolStatus = false;
								break;
							}
						} else {
							strSQL = "";
							strSQL = " Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC();
							strSQL += " (RSP_TenorDays,";
							strSQL += " RSP_TenorCode,";
							strSQL += " RSP_Ccy_Pair) Values (";
							strSQL = strSQL + "@TenureDays,";
							strSQL = strSQL + "@Maturity,";
							strSQL = strSQL + "@CCy)";
							this.parameters = new List<IDbDataParameter>();
							this.parameters.Add(oConn.GetINParameter("@TenureDays", I_RatesSwapPoint[count].TenureDays + "", DbType.String));
							this.parameters.Add(oConn.GetINParameter("@Maturity", I_RatesSwapPoint[count].Maturity + "", DbType.String));
							// New rows store the pair in upper case.
							this.parameters.Add(oConn.GetINParameter("@CCy", Strings.UCase(I_RatesSwapPoint[count].CCy), DbType.String));
							if (this.oConn.ExecuteSQL(strSQL, this.parameters.ToArray())) {
								boolStatus = true;
							} else {
								boolStatus = false;
								break;
							}
						}
					}
					if (boolStatus == true) {
						this.oConn.CommitTransaction(OnErrorAction.RollBack, true);
						return true;
					} else {
						this.oConn.RollBackTransaction(true);
						return false;
					}
				} else {
					return true;
				}
			} catch (Exception ex) {
				// Rolls back before wrapping, so a failed statement leaves no partial batch
				// behind.
				oConn.RollBackTransaction(true);
				throw new Exception("Error occurred at DB_InsertTenureIN_RatesYieldCurve :" + ex.Message, ex);
			}finally {
				oConn = null;
				strSQL = null;
			}
		}
		public bool DB_UpdateDayCountNewDetails(string strUserID)
		{
			if (this.oConn == null) {
				this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			}
			try {
				IDbDataParameter[] arParameters = new IDbDataParameter[1];
				arParameters[0] = oConn.GetINParameter("@AppUser", strUserID, DbType.String);
				if (this.oConn.ExecuteStoredProc("usp_PelroRio_Day_Count", arParameters)) {
					return true;
				} else {
					return false;
				}
			} catch (Exception ex1) {
				return false;
			}
		}

		//'**************************************** END SWAP SECTION ****************************************
		#endregion
	}
}
