/*
 * Reads and saves fixing spot rates for currency pairs, and provides helpers that split pair text
 * and derive cross rates. Read queries take the pair definitions in CrossDef and join them to a
 * stored rate table. That table is RatesFixingSpotRates, or Fixing_Rates_By_Cut when the
 * multiple-option-cut setting starts with Y. Saving updates or inserts each rate inside one
 * transaction, and can also write history, audit and index rows. Every method shares one lazily
 * opened accessor in oConn and the list field parameters, and several methods set oConn back to
 * null when they end, so the next call opens a new accessor. Pair text is read as two codes around
 * a hyphen, such as "EUR - GBP".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Microsoft.VisualBasic;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MarketServices.DB
{
	
	/// <summary>
	/// Data-access object for the fixing rate screens. Each method builds SQL text with table names
	/// qualified by the database names from PELRORIO_DBN and runs it through the IFINIQDBAccess
	/// accessor. Callers take an instance from GetInstance and may call the methods in any order,
	/// because every method opens the accessor itself when oConn is null.
	/// </summary>
	[Serializable()]
	internal class DB_Fixing_Exer_Spot_Non_USD_Based
	{
		/// <summary>
		/// Accessor shared by all methods. The first method to run while it is null chooses which
		/// database name goes to GetAccessor (CommonDBName, RatesDBName or DefinitionDBName).
		/// DB_Save_FSRData, Get_NUSD_CrossDefData, Is_ReciprocalCcyExist and
		/// DB_Save_FSR_NonGoodOrderCrossesFixingRates always clear it in finally.
		/// IsRatesRecordExist and DB_InsertUpdate_Index clear it only when they opened it
		/// themselves.
		/// </summary>
		private IFINIQDBAccess oConn;
		
		/// <summary>
		/// Holds the most recent instance handed out by GetInstance. Each call overwrites it; it is
		/// never returned a second time.
		/// </summary>
		private static DB_Fixing_Exer_Spot_Non_USD_Based _Instance;

		/// <summary>
		/// Parameter list shared between methods. getCurrencyPairId and IsRatesRecordExist replace
		/// it, and IsRatesRecordExist also sets it to null in finally. Parameters placed in this
		/// field before calling either of those methods therefore do not survive the call.
		/// </summary>
		private List<IDbDataParameter> parameters;
		
		
		/// <summary>
		/// Builds a fresh instance on every call and stores it in _Instance, so each caller gets
		/// its own oConn and parameters state. The catch block only rethrows.
		/// </summary>
		internal static DB_Fixing_Exer_Spot_Non_USD_Based GetInstance()
		{
			try {
				_Instance = new DB_Fixing_Exer_Spot_Non_USD_Based();
			}
			catch (Exception ex) {
				throw ex;
			}
			return _Instance;
		}
		
		
		/// <summary>
		/// Returns the distinct option cut codes for one event type, upper-cased into a column
		/// named Code, from the Option_Cut table in the common database. Only rows with
		/// Active_YN_Flag 'Y' are kept, and the result is sorted in descending order. Both sides of
		/// the event type test are upper-cased, so "expiry" and "EXPIRY" match the same rows. An
		/// empty result and a null table both return null, not an empty table. Failures are
		/// rethrown with the method name in front of the message and the original as the inner
		/// exception.
		/// </summary>
		public DataTable DB_Rea_NUSD_AllOptionCutLoc(string I_EventType)
		{
			StringBuilder strSql = new StringBuilder();
			// Replaces the shared list so that parameters left from an earlier call are not sent
			// with this query.
			this.parameters = new List<IDbDataParameter>();
			try {
				DataTable dtRecords = new DataTable("EOPC");
				if ((object)oConn == null) {
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				// The event type arrives as a parameter, and only the database name and the WNLC
				// text are concatenated into the statement.
				strSql.Append(" SELECT DISTINCT UPPER(Option_Cut) AS Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Option_Cut " + DB_Com_Methods.WNLC() + " WHERE UPPER(Event_Type) = UPPER(@I_EventType)");
				strSql.Append(" AND Active_YN_Flag='Y'");
				strSql.Append(" ORDER BY Option_Cut DESC");
				this.parameters.Add(oConn.GetINParameter("@I_EventType", I_EventType, DbType.String));
				dtRecords = oConn.GetDataTable(strSql.ToString(), this.parameters.ToArray());
				if ((dtRecords != null)) {
					if ((dtRecords.Rows.Count > 0)) {
						return dtRecords;
					} else {
						return null;
					}
				} else {
					return null;
				}
			}
			catch (Exception ex) {
				throw new Exception("Error occurred at DB_Rea_NUSD_AllOptionCutLoc :" + ex.Message, ex);
			}
		}
		
		
		/// <summary>
		/// Builds and runs the rate grid query over every active CrossDef pair with AssetOrder
		/// STANDARD. I_blnUSDBased true keeps pairs that have USD on one side; false keeps pairs
		/// with no USD leg. Each pair is outer-joined to its stored rate, so a pair with no rate
		/// still appears with null rate columns. DBType chooses the dialect: ACCESS uses UCase,
		/// SQLSERVER uses UPPER and NOLOCK hints. Flag strings are tested by their first letter
		/// after upper-casing, so "Y", "y" and "Yes" all switch a feature on.
		/// </summary>
		public DataTable DB_Read_FixingRateData(string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, long l_PriceProvider, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string strAllowMultipleOptionCut, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
		{
			string strSql = null;
			List<IDbDataParameter> lstParams = new List<IDbDataParameter>();
			if ((object)oConn == null) {
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
			}
			DataTable dtRecords = new DataTable("recFSR");
			// The Access branch adds a constant false bit column named click in front of the pair
			// columns. The SQL Server branches do not add it, so the column set of the result
			// depends on DBType.
			if (Strings.UCase(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DBType) == "ACCESS") {
				if (I_blnUSDBased) {
					strSql = "SELECT cast(0 as bit) as click,  Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
					strSql += " convert(datetime,R.CurrencyDate) as CurrencyDate, convert(datetime,R.CurrencyTime) as CurrencyTime";
					// FRC_Cut_Off_Time is selected only when this setting starts with Y.
					// DB_Save_FSRData writes the same column under the same test, so reading and
					// saving stay in step.
					if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
						strSql = (strSql + " ,R.FRC_Cut_Off_Time");
					}
					// The right outer join from the rate table keeps every CrossDef row. The WHERE
					// on CD columns then narrows the result to active STANDARD pairs that have USD
					// as Asset1 or Asset2.
					strSql = (strSql + " FROM " 
								+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RATESFIXINGSPOTRATES R " 
								+ (PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + (" right outer join " 
								+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + ("..CROSSDEF CD " 
								+ (PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + ("\r on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UCase(CD.AssetOrder) = \'STANDARD\'" 
								+ "\r AND (UCase(CD.Asset1) = \'USD\' OR UCase(CD.Asset2) = \'USD\')"))))))));
                }
                else {
					// Same as the USD branch except for the asset test, which keeps pairs where
					// neither asset is USD. For example, EUR - GBP qualifies and EUR - USD does
					// not.
					strSql = "SELECT cast(0 as bit) as click,  Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
					strSql += "convert(datetime,R.CurrencyDate) as CurrencyDate, convert(datetime,R.CurrencyTime) as CurrencyTime";
					if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
						strSql = (strSql + " ,R.FRC_Cut_Off_Time");
					}
					strSql = (strSql + " FROM " 
								+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RATESFIXINGSPOTRATES R " 
								+ (PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + (" right outer join " 
								+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + ("..CROSSDEF CD " 
								+ (PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + ("\r on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UCase(CD.AssetOrder) = \'STANDARD\'" 
								+ "\r AND (UCase(CD.Asset1) NOT IN (\'USD\') AND UCase(CD.Asset2) NOT IN (\'USD\'))"))))))));
				}
				
			}
            else if (Strings.UCase(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DBType) == "SQLSERVER") {
				// Multiple option cuts: CrossDef is the left table and Fixing_Rates_By_Cut is
				// left-joined to it. The cut test sits inside the ON clause, not the WHERE, so a
				// pair with no rate for the requested cut still returns one row with null rate
				// columns instead of dropping out.
				if (Strings.Left(strAllowMultipleOptionCut.ToUpper(), 1) == "Y") {
					if (I_blnUSDBased) {
						strSql = " SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
						strSql = (strSql + " convert(datetime,R.CurrencyDate) as CurrencyDate,convert(datetime,R.CurrencyTime) as CurrencyTime");
						if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
							strSql = (strSql + " ,R.FRC_Cut_Off_Time");
						}
						strSql = (strSql + " FROM " 
									+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + ("..CrossDef CD WITH (NOLOCK) Left join\r" 
									+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut R WITH (NOLOCK) \r"))));
						// When the price-provider setting is on and the column exists, an INNER
						// JOIN to Price_Provider is placed between the left-joined table and that
						// join's ON clause. SQL Server reads this as a nested join. R is first
						// matched to its provider and limited to provider l_PriceProvider, and
						// only then left-joined to CrossDef. The provider id is a long and is
						// written into the text as a number.
						if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
							if (p_blnIs_PriceProvider_ID_Exists) {
								strSql = (strSql + (" INNER JOIN " 
											+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + ("..Price_Provider PP WITH (NOLOCK) ON R.PriceProvider_ID=PP.PP_ID" 
											+ (" AND R.PriceProvider_ID=" 
											+ (l_PriceProvider + "\r"))))));
							}
						}
						// The single @I_strOCL parameter inside IN matches one cut equal to the
						// whole parameter value. The pair link and the cut filter must stay
						// together in this ON clause to keep the left-join behaviour described
						// above.
						strSql = (strSql + " ON  CD.Code = R.CurrencyPairMnemonic \r" 
									+ (" AND R.Option_Cut IN (@I_strOCL" 
									+ (") \r" 
									+ (" WHERE 1=1 \r" 
									+ (" AND CD.ActivationFlag = 1 \r" 
									+ (" AND UPPER(CD.AssetOrder) = \'STANDARD\' \r" 
									+ (" AND (UPPER(CD.Asset1) = \'USD\'" 
									+ ("OR UPPER(CD.Asset2) = \'USD\') \r" 
									+ ""))))))));
						// The parameter is added after the text is built. Only the name must
						// match, because the accessor receives the text and the parameter list
						// together when GetDataTable runs.
						lstParams.Add(oConn.GetINParameter("@I_strOCL", I_strOCL, DbType.String));
                    }
                    else {
						// Mirror of the USD query. Only the asset test changes, here to pairs with
						// USD on neither side.
						strSql = " SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
						strSql = (strSql + " convert(datetime,R.CurrencyDate) as CurrencyDate,convert(datetime,R.CurrencyTime) as CurrencyTime");
						if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
							strSql = (strSql + " ,R.FRC_Cut_Off_Time");
						}
						strSql = (strSql + " FROM " 
									+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + ("..CrossDef CD WITH (NOLOCK) Left join\r" 
									+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut R WITH (NOLOCK) \r"))));
						if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
							if (p_blnIs_PriceProvider_ID_Exists) {
								strSql = (strSql + (" INNER JOIN " 
											+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + ("..Price_Provider PP WITH (NOLOCK) ON R.PriceProvider_ID=PP.PP_ID" 
											+ (" AND R.PriceProvider_ID=" 
											+ (l_PriceProvider + "\r"))))));
							}
						}
						strSql = (strSql + " ON  CD.Code = R.CurrencyPairMnemonic \r" 
									+ (" AND R.Option_Cut IN (@I_strOCL" 
									+ (") \r" 
									+ (" WHERE 1=1 \r" 
									+ (" AND CD.ActivationFlag = 1 \r" 
									+ (" AND UPPER(CD.AssetOrder) = \'STANDARD\' \r" 
									+ (" AND (UPPER(CD.Asset1) NOT IN (\'USD\') " 
									+ ("AND UPPER(CD.Asset2) NOT IN (\'USD\')) \r" 
									+ ""))))))));
						lstParams.Add(oConn.GetINParameter("@I_strOCL", I_strOCL, DbType.String));
                    }

                }
                else if (I_blnUSDBased) {
					strSql = "SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
					strSql += " convert(datetime,R.CurrencyDate) as CurrencyDate, convert(datetime,R.CurrencyTime) as CurrencyTime";
					if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
						strSql = (strSql + " ,R.FRC_Cut_Off_Time");
					}
					strSql = (strSql + " FROM " 
								+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RATESFIXINGSPOTRATES R " 
								+ (PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + (" right outer join " 
								+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + ("..CrossDef CD " 
								+ (PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + ("\r on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UPPER(CD.AssetOrder)=\'STANDARD\'" 
								+ ("\r AND (UPPER(CD.Asset1) = \'USD\' OR UPPER(CD.Asset2) = \'USD\')\r" 
								+ "")))))))));
                }
                else {
					strSql = "SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
					strSql += " convert(datetime,R.CurrencyDate) as CurrencyDate, convert(datetime,R.CurrencyTime) as CurrencyTime";
					if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
						strSql = (strSql + " ,R.FRC_Cut_Off_Time");
					}
					strSql = (strSql + " FROM " 
								+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates R " 
								+ (PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + (" Right Outer Join " 
								+ (PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + ("..CrossDef CD " 
								+ (PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + ("\r on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UPPER(CD.AssetOrder) = \'STANDARD\'" 
								+ ("\r AND (UPPER(CD.Asset1) NOT IN (\'USD\') AND UPPER(CD.Asset2) NOT IN (\'USD\'))" 
								+ "\r")))))))));
                }
                

            }
			
			// This asset filter is appended to every branch. Each fragment starts with AND because
			// every branch above ends inside a WHERE clause. A value other than ALL (case and
			// surrounding spaces ignored) must equal TypeAsset; ALL limits the result to FX and EQ
			// pairs.
			if ((Strings.UCase(Strings.Trim(I_strAsset_Type)) != "ALL")) {
				strSql = (strSql + " AND UPPER(CD.TypeAsset) = @I_strAsset_Type\r");
				lstParams.Add(oConn.GetINParameter("@I_strAsset_Type", Strings.Trim(I_strAsset_Type), DbType.String));
            }
            else {
				strSql = (strSql + " AND ( UPPER(CD.TypeAsset) = \'FX\' OR UPPER(CD.TypeAsset) = \'EQ\')\r");
			}
			
			// An optional pair search is wrapped in wildcards, so "JPY" becomes "%JPY%" and
			// matches any pair code that contains it. A null or blank value adds no filter.
			if (!string.IsNullOrEmpty(Strings.UCase(Strings.Trim(I_strPair_Like)))) {
				strSql = (strSql + " AND UPPER(CD.Code) Like @I_strPair_Like");
				lstParams.Add(oConn.GetINParameter("@I_strPair_Like", "%" + Strings.Trim(I_strPair_Like) + "%", DbType.String));
			}
			
			// The text and the parameters collected across all the branches go to the accessor in
			// a single call.
			dtRecords = oConn.GetDataTable(strSql.ToString(), lstParams.ToArray());
			
			int intFilterCount = dtRecords.Rows.Count;
			return dtRecords;
		}

		
		#region GetCurrencyCrossRate
		/// <summary>
		/// Derives a non-USD cross rate from its two USD legs. The pair text is split into deposit
		/// and alternate codes. For each code, Get_Quotation_Order fetches the USD pair rate and
		/// the side, L or R, on which the code sits. The two legs are then combined according to
		/// their sides. Status is "Successful" only when both legs are found; if either is missing
		/// the rate is 0 and status is an empty string. Any exception is swallowed, and the object
		/// is returned as filled so far.
		/// </summary>
		public DCGetCurrencyCrossRate_NUSD DB_GetCurrencyCrossRate(string I_strCrossRatePair, string strAllowMultipleOptionCut, string I_strOptionCut = "")
		{
			DCGetCurrencyCrossRate_NUSD CurCrossRateData = new DCGetCurrencyCrossRate_NUSD();
			double dblGoodOrderRate1 = 0;
			double dblGoodOrderRate2 = 0;
			double dblCurCrossRate = 0;
			string O_strCcyPair = string.Empty;
			string O_strPosition1 = string.Empty;
			string O_strPosition2 = string.Empty;

			try {
				// The deposit leg is looked up first; the alternate leg is looked up only if the
				// deposit leg was found.
				if (Get_Quotation_Order(Get_NUSD_DepositCcy(I_strCrossRatePair), O_strCcyPair, ref dblGoodOrderRate1, ref O_strPosition1, false, strAllowMultipleOptionCut,I_strOptionCut)) {
					if (Get_Quotation_Order(Get_NUSD_AlternateCcy(I_strCrossRatePair), O_strCcyPair, ref dblGoodOrderRate2, ref O_strPosition2, false, strAllowMultipleOptionCut, I_strOptionCut)) {
						// Both codes are on the left of their USD pair, so the legs are divided.
						// For EUR - GBP with EUR - USD at 1.10 and GBP - USD at 1.25: 1.10 / 1.25
						// = 0.88.
						if (((string)O_strPosition1 == "L") & ((string)O_strPosition2 == "L")) {
							dblCurCrossRate = dblGoodOrderRate1 / dblGoodOrderRate2;
						}
						else if (((string)O_strPosition1 == "R") & ((string)O_strPosition2 == "R")) {
							dblCurCrossRate = dblGoodOrderRate2 / dblGoodOrderRate1;
						}
						else {
							dblCurCrossRate = dblGoodOrderRate1 * dblGoodOrderRate2;
						}
						CurCrossRateData.dblCrossRate = dblCurCrossRate;
						CurCrossRateData.status = "Successful";
						return CurCrossRateData;
					}
					else {
						CurCrossRateData.dblCrossRate = 0;
						CurCrossRateData.status = ""; 
						 return CurCrossRateData;
					}
				}
				else {
					CurCrossRateData.dblCrossRate = 0;
					CurCrossRateData.status = "";
					return CurCrossRateData;
				}
			}
			catch (Exception) {
				return CurCrossRateData;
			}

		}

		/// <summary>
		/// Returns the trimmed text after the first hyphen. In "EUR - GBP" InStr, which counts from
		/// 1, finds the hyphen at 5; Mid from 6 gives " GBP", and Trim gives "GBP". Null, empty or
		/// hyphen-free input returns an empty string. It does not depend on the first code having
		/// any set length.
		/// </summary>
		public string Get_NUSD_AlternateCcy(string I_CcyPair)
		{
			string Get_NUSD_AlternateCcy = null;
			int NUL_Integer = 0;
			Get_NUSD_AlternateCcy = "";
			try {

				if (!string.IsNullOrEmpty(I_CcyPair)) {
					NUL_Integer = Strings.InStr(I_CcyPair, "-", Microsoft.VisualBasic.CompareMethod.Binary);
					if ((NUL_Integer > 0)) {
						// Passing the full string length as the Mid length just means "to the
						// end", because Mid stops at the last character.
						Get_NUSD_AlternateCcy = Strings.Trim(Strings.Mid(I_CcyPair, NUL_Integer + 1, Strings.Len(I_CcyPair)));
					}
				}
			}
			catch (Exception ex) {
				throw new Exception("Error occurred at Get_NUSD_AlternateCcy :" + ex.Message, ex);
			}
			return Get_NUSD_AlternateCcy;
		}
		
		/// <summary>
		/// Returns the trimmed text before the first hyphen. For "EUR - GBP" InStr gives 5, Left
		/// takes 4 characters ("EUR "), and Trim gives "EUR". Input without a hyphen, including an
		/// empty string, returns an empty string instead of throwing.
		/// </summary>
		public string Get_NUSD_DepositCcy(string I_CcyPair)
		{
			string Get_NUSD_DepositCcy = null;
			Get_NUSD_DepositCcy = "";
			try {
				if ((Strings.InStr(I_CcyPair, "-", Microsoft.VisualBasic.CompareMethod.Binary) > 0)) {
					Get_NUSD_DepositCcy = Strings.Trim(Strings.Left(I_CcyPair, Strings.InStr(I_CcyPair, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1));
				}
			}
			catch (Exception ex) {
				throw new Exception("Error occurred at Get_NUSD_DepositCcy :" + ex.Message, ex);
			}
			return Get_NUSD_DepositCcy;
		}
		
		/// <summary>
		/// Finds a USD pair that contains the given currency and reports its GoodOrderRate and
		/// whether the currency is Asset1 (L) or Asset2 (R). CrossDef is joined to the rate table
		/// chosen by the multiple-option-cut flag and limited to STANDARD pairs. Returns true when
		/// at least one row comes back and false otherwise. On false the ref outputs keep the
		/// values the caller passed in.
		/// </summary>
		public bool Get_Quotation_Order(string I_strCcy, string O_strCcyPair, ref double O_dblGoodOrderRate, ref string O_strPosition, bool I_blnCloseConn, string strAllowMultipleOptionCut, string I_strOptionCut = "")
		{
			DataTable dtQuotationOrder = null;
			StringBuilder strSql = new StringBuilder();
			IDbDataParameter[] parmArray = new IDbDataParameter[2];
			try {
				if ((object)oConn == null) {
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				// Both branches build the same query and differ only in the rate table they join:
				// Fixing_Rates_By_Cut or RatesFixingSpotRates.
				if (Strings.Left(strAllowMultipleOptionCut.ToUpper(), 1) == "Y") {
					strSql.AppendLine("SELECT Code,Asset1,Asset2,AssetOrder,GoodOrderRate,");
					// Position is L or R only when Asset1 or Asset2 equals the code exactly as
					// passed. Otherwise Position is NULL, which becomes an empty string below.
					strSql.AppendLine("CASE WHEN Asset1=@I_strCcyCode THEN 'L' WHEN Asset2=@I_strCcyCode THEN 'R' END AS Position");
					strSql.AppendLine("FROM ");
					strSql.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName +"..CrossDef with(Nolock)");
					strSql.AppendLine(" ," + PELRORIO_DBN.Instance().RatesDBName +"..Fixing_Rates_By_Cut with(Nolock)");
					strSql.AppendLine("WHERE Code = CurrencyPairMnemonic AND UPPER(AssetOrder) = 'STANDARD'");
					// Pairs are matched by substring, so any STANDARD pair containing both the
					// code and USD can come back. No cut filter is applied to Fixing_Rates_By_Cut,
					// so the same pair can also appear once for each stored cut.
					strSql.AppendLine(" AND CurrencyPairMnemonic LIKE @I_strCcy ");
					strSql.AppendLine(" AND CurrencyPairMnemonic LIKE '%USD%'");
				} else {
					strSql.AppendLine("SELECT Code,Asset1,Asset2,AssetOrder,GoodOrderRate,");
					strSql.AppendLine("CASE WHEN Asset1=@I_strCcyCode THEN 'L' WHEN Asset2=@I_strCcyCode THEN 'R' END AS Position");
					strSql.AppendLine("FROM ");
					strSql.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName +"..CrossDef with(Nolock)");
					strSql.AppendLine(" ," + PELRORIO_DBN.Instance().RatesDBName +"..RatesFixingSpotRates with(Nolock)");
					strSql.AppendLine("WHERE Code = CurrencyPairMnemonic AND UPPER(AssetOrder) = 'STANDARD'");
					strSql.AppendLine(" AND CurrencyPairMnemonic LIKE @I_strCcy ");
					strSql.AppendLine(" AND CurrencyPairMnemonic LIKE '%USD%'");

				}
				// The first parameter carries the wildcard form, such as "%EUR%", for the LIKE.
				// The second carries the bare code for the CASE comparison.
				parmArray[0] = oConn.GetINParameter("@I_strCcy", "%" + I_strCcy + "%", DbType.String);
				parmArray[1] = oConn.GetINParameter("@I_strCcyCode", I_strCcy, DbType.String);
				dtQuotationOrder = oConn.GetDataTable(strSql.ToString(), parmArray);
                if ((dtQuotationOrder != null) && (dtQuotationOrder.Rows.Count > 0)) {
					// Each row overwrites the outputs, so when several rows match, the values from
					// the last row returned are kept. The inner loop over columns repeats the same
					// assignments without changing the result. A NULL GoodOrderRate becomes an
					// empty string, makes double.Parse throw, and is rethrown with this method's
					// name.
					foreach (DataRow row in dtQuotationOrder.Rows) {
						foreach (DataColumn col in dtQuotationOrder.Columns) {
							O_dblGoodOrderRate = double.Parse(row["GoodOrderRate"].ToString());
							O_strCcyPair = row["Code"].ToString();
							if ((row["Position"].ToString() != "")) {
								O_strPosition = row["Position"].ToString();
							} else {
								O_strPosition = "";
							}
						}
					}
					return true;
				} else {
					return false;
				}
				
			} catch (Exception ex) {
				throw new Exception("Error occurred at Get_Quotation_Order :" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns every CrossDef code in a column named Code, or null when the table is empty.
		/// oConn is cleared in finally even when this method did not open it, so the next call on
		/// this instance opens a new accessor.
		/// </summary>
		public DataTable Get_NUSD_CrossDefData()
		{
			StringBuilder strSql = null;
			try {
				DataTable dtCrossDefData = new DataTable("CrossDefData");
				if ((object)oConn == null) {
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				strSql = new StringBuilder();
				strSql.Append("Select code as Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName +"..CrossDef WITH(NOLOCK)");
				dtCrossDefData = oConn.GetDataTable(strSql.ToString());
				if (dtCrossDefData.Rows.Count > 0) {
					return dtCrossDefData;
				} else {
					int intcross = dtCrossDefData.Rows.Count;
					return null;
				}
			}
			catch (Exception ex) {
				throw new Exception("Error occurred at Get_NUSD_CrossDefData :" + ex.Message, ex);
			} finally {
				oConn = null;
				strSql = null;
			}
		}

		#endregion

		#region Saving Data

		/// <summary>
		/// Saves each entered fixing rate within one transaction. It first requires the
		/// Fixing_Rates_History table and a SQLSERVER DBType, and returns false before writing
		/// anything if either is missing. It then works out the next batch number and whether
		/// SpotRateId is an identity column. For each element with a pair code it updates the
		/// existing row or inserts a new one, adds a history row when multiple cuts are on, and can
		/// refresh the index tables. The commit happens only if the last element to run its
		/// statement succeeded.
		/// </summary>
		public bool DB_Save_FSRData(DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, long l_PP_Id, string I_AllowUserToSaveFixingDate, string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport, string StrUserID, string StrCurrentHostIPAddress, string AllowFixingRateUpdateInIndexTables, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string strBusinessDate, string Global_Server_Date, string strShowPriceProvider,bool p_blnIs_PriceProvider_ID_Exists)
		{
			long intSpotRateId = 0;
			bool blnisIds = false;
			bool blnCheck = false;
			long lngBatchId = 0;
			DataTable dtNewId = null;
			StringBuilder strSql = null;
			int i = 0;
			StringBuilder strDate = null;
			StringBuilder strLogInsert = null;
			StringBuilder strAuditTrialInsert = null;
			StringBuilder strAuditTrailUpdate = null;
			StringBuilder strAudit_string = new StringBuilder();
			List<IDbDataParameter> parms1 = null;
			List<IDbDataParameter> parms = new List<IDbDataParameter>();



			try {
				// Round-trips the current time through its default string form, which drops
				// fractions of a second. Only its time of day is used below, paired with
				// strBusinessDate.
				DateTime dtcurDate = System.Convert.ToDateTime(DateTime.Now.ToString());
				#region Variable declaration 

				strAuditTrialInsert = new StringBuilder();
				strAuditTrailUpdate = new StringBuilder();
				strAudit_string = new StringBuilder();
				strLogInsert = new StringBuilder();

				strDate = new StringBuilder();
				strSql = new StringBuilder();
				if ((object)oConn == null) {
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
				}
				#endregion

				// Without the history table nothing is written, and false is returned before any
				// transaction starts.
				if (!oConn.IsTableExists("Fixing_Rates_History")) {
					return false;
				}

				#region commonmethods
				if (Strings.UCase(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DBType) == "SQLSERVER") {

					#region BatchId
					// Batch number for this save: one more than the highest Batch_ID in
					// Fixing_Rates_History, so 41 gives 42. A NULL maximum from an empty table, or
					// no row at all, gives 1. MAX returns a single row, so the loop runs once, and
					// every history row written in this call shares the number.
					if (((Strings.UCase(strAllowMultipleOptionCut) == "YES") 
								|| (Strings.UCase(strAllowMultipleOptionCut) == "Y"))) {
						strDate.Append("SELECT MAX(Batch_ID) AS Batch_ID FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_History " + DB_Com_Methods.WNLC());
						dtNewId = oConn.GetDataTable(strDate.ToString());
						if ((dtNewId != null) && (dtNewId.Rows.Count > 0)) {
							for (i = 0; i <= dtNewId.Rows.Count - 1; i++) {
								DataRow rowcur = dtNewId.Rows[i];

								if ((Information.IsDBNull(rowcur["Batch_ID"]))) {
									lngBatchId = 1;
								} else {
									lngBatchId = System.Convert.ToInt64(rowcur["Batch_ID"]) + 1;
								}
							}
						} else {
							lngBatchId = 1;
						}
					}
					#endregion

                    #region identity
                    // blnisIds true means the database fills SpotRateId itself, so the insert
                    // branches below leave that column out. When it is false they take the next id
                    // from GetNextValue and write it into the text.
                    if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") 
								|| (Strings.UCase(strAllowMultipleOptionCut) == "Y")) {

						blnisIds = oConn.IsIdentitySet("Fixing_Rates_By_Cut", "SpotRateId");
                    }
                    else {
						blnisIds = oConn.IsIdentitySet("RatesFixingSpotRates", "SpotRateId");
                    }
                    #endregion

                } else {
					return false;
                }
				#endregion


				//saving the data now
				oConn.BeginTransaction(OnErrorAction.RollBack);

                #region The if and else part generates the insert and update statemnts with the data got
				// Walks the array up to its upper bound. Elements with a null CurrencyPairMnemonic
				// are skipped and leave blnCheck untouched. The parameter lists and the audit
				// update builder are recreated for each element, so nothing from the previous pair
				// reaches this pair's statements.
				for (i = 0; i <= Information.UBound(IA_udtFixingSpotRate, 1); i++) {
					if (IA_udtFixingSpotRate[i].CurrencyPairMnemonic != null) {
						DCFixingSpotRate curFSD = IA_udtFixingSpotRate[i];
						List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();
						List<IDbDataParameter> logParams = new List<IDbDataParameter>();
						strAuditTrailUpdate = new StringBuilder();
						parms = new List<IDbDataParameter>();
						//for Insert and Update
						if (IsRatesRecordExist(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, l_PP_Id, I_strOCL, strAllowMultipleOptionCut,strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists)) {

							// Existing row with multiple cuts on: Fixing_Rates_By_Cut is updated,
							// matched by pair, cut and, when enabled, provider. These are the same
							// keys IsRatesRecordExist tested.
							if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") 
										|| (Strings.UCase(strAllowMultipleOptionCut) == "Y")) {
								strSql = new StringBuilder();
								if ((object)oConn == null) {
									oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
								}

								if (strEnableAuditTrailFunctionalityForRatesImport == "Y") {
									#region LOG Insert
									strAuditTrialInsert.Append("insert into " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log(CurrencyPairId,CurrencySpotRate,\r\n");
									strAuditTrialInsert.Append("CurrencyDate,CurrencyTime,DepositCurrency, AlternateCurrency, CurrencyPairMnemonic,\r\n");
									strAuditTrialInsert.Append("GoodOrderLabel, GoodOrderRate, Fixing_Source,Option_Cut, Entity_Id,\r\n");
									if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
										if (p_blnIs_PriceProvider_ID_Exists) {
											strAuditTrialInsert.Append(" PriceProvider_ID,\r\n");
										}
									}
									strAuditTrialInsert.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_ID)\r\n");


									strAuditTrialInsert.Append("select CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency,\r\n");
									strAuditTrialInsert.Append("AlternateCurrency,CurrencyPairMnemonic,GoodOrderLabel,GoodOrderRate,\r\n");
									strAuditTrialInsert.Append("Fixing_Source,Option_Cut,Entity_Id,\r\n");

									if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
										if (p_blnIs_PriceProvider_ID_Exists) {
											strAuditTrialInsert.Append("PriceProvider_ID,");
										}
									}

									if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {

										strAuditTrialInsert.Append("'U','" + StrUserID + "','" + Strings.Format(System.Convert.ToDateTime(strBusinessDate), "dd-MMM-yyyy") + " " + Strings.Format(Core_Date.PelroRioDate(System.Convert.ToDateTime(dtcurDate)), "hh:mm:ss tt ") + "','O',");
									} else {
										strAuditTrialInsert.Append("'U','" + StrUserID + "','" + Strings.Format(System.Convert.ToDateTime(strBusinessDate), "dd-MMM-yyyy") + " " + Strings.Format(Core_Date.PelroRioDate(System.Convert.ToDateTime(dtcurDate)), "hh:mm:ss tt ") + "','O',");
									}
									#region HFE_Rates_Audit_SequenceId
									StringBuilder strsequenceid = null;
									strsequenceid = new StringBuilder();
									parms1 = new List<IDbDataParameter>();
									if ((object)oConn == null) {
										oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
									}
									strsequenceid.Append("select isnull(max(sequenceid),0)+1 ");
									strsequenceid.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log with(nolock) \r\n");
									strsequenceid.Append(" WHERE CurrencyPairMnemonic= @CurrencyPairMnemonic\r\n");
									parms1.Add(oConn.GetINParameter("@CurrencyPairMnemonic", curFSD.CurrencyPairMnemonic, DbType.String));
									strsequenceid.Append(" AND Option_Cut = @I_strOCL\r\n");
									parms1.Add(oConn.GetINParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL)), DbType.String));
									if ((object)oConn == null) {
										oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
									}
									if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
										if (p_blnIs_PriceProvider_ID_Exists) {
											strsequenceid.Append(" AND PriceProvider_ID = " + l_PP_Id + "\r\n");
										}
									}
									int seqid = oConn.ExecuteIntegerScalar(strsequenceid.ToString(), parms1.ToArray());
									strsequenceid = null;
									parms1 = new List<IDbDataParameter>();
									strAuditTrialInsert.Append(seqid + ",");
									strAuditTrialInsert.Append("'" + StrCurrentHostIPAddress + "',\r\n");
									strAuditTrialInsert.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log with(nolock))");
									#endregion

									strAuditTrialInsert.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut with(nolock) \r\n");
									strAuditTrialInsert.Append(" WHERE CurrencyPairMnemonic='" + curFSD.CurrencyPairMnemonic + "'\r\n");
									strAuditTrialInsert.Append("AND Option_Cut = '" + Strings.UCase(Strings.Trim(I_strOCL)) + "'\r\n");
									if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
										if (p_blnIs_PriceProvider_ID_Exists) {
											strAuditTrialInsert.Append(" AND PriceProvider_ID = " + l_PP_Id + "\r\n");
										}
									}
									#endregion
								}

								#region Querying Update
								// CurrencySpotRate and GoodOrderRate both take the entered rate
								// through one parameter. When users may save the fixing date, the
								// date and time columns come from the element. Otherwise both are
								// written as the business date plus the current time of day, in
								// the form dd-MMM-yyyy hh:mm:ss tt.
								strSql.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut " + DB_Com_Methods.WRLC());
								strSql.Append(" SET CurrencySpotRate = @CurrencySpotRate");
								sqlParams.Add(oConn.GetINParameter("@CurrencySpotRate", curFSD.CurrencySpotRate, DbType.String));
								if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
									strSql.Append(" ,CurrencyDate=@CurrencyDate");
									strSql.Append(" ,CurrencyTime=@CurrencyTime");
									sqlParams.Add(oConn.GetINParameter("@CurrencyDate", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
									sqlParams.Add(oConn.GetINParameter("@CurrencyTime", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
								} else {
									strSql.Append(" ,CurrencyDate='" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(dtcurDate).ToString("hh:mm:ss tt ") + "' ");
									strSql.Append(" ,CurrencyTime='" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(dtcurDate).ToString("hh:mm:ss tt ") + "' ");
								}
								strSql.Append(" ,GoodOrderRate=@CurrencySpotRate");
								if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
									strSql.Append(" ,FRC_Cut_Off_Time=@FRC_Cut_Off_Time");
									sqlParams.Add(oConn.GetINParameter("@FRC_Cut_Off_Time", System.Convert.ToString(curFSD.FRC_Cut_Off_Time), DbType.String));
								}

								// The cut is trimmed and upper-cased before it is compared. The
								// pair parameter contains no wildcard, so the LIKE behaves as an
								// equality test.
								strSql.Append(" WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic");
								strSql.Append(" AND Option_Cut = @I_strOCL");
								sqlParams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", curFSD.CurrencyPairMnemonic, DbType.String));
								sqlParams.Add(oConn.GetINParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL)), DbType.String));
								if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
									if (p_blnIs_PriceProvider_ID_Exists) {
										strSql.Append(" AND PriceProvider_ID = " + l_PP_Id);
									}
								}
								#endregion


								if (strEnableAuditTrailFunctionalityForRatesImport == "Y") {


									#region LOG_UPDATE
									// Audit row for the update: an INSERT ... SELECT that copies
									// the pair's Fixing_Rates_By_Cut row into the log table,
									// marked 'U' and 'N'. It runs only after the UPDATE succeeds,
									// so it captures the new values.
									strAuditTrailUpdate.Append("insert into " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log(CurrencyPairId,CurrencySpotRate,\r\n");
									strAuditTrailUpdate.Append("CurrencyDate,CurrencyTime,DepositCurrency, AlternateCurrency, CurrencyPairMnemonic,\r\n");
									strAuditTrailUpdate.Append("GoodOrderLabel, GoodOrderRate, Fixing_Source,Option_Cut, Entity_Id,\r\n");
									if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
										if (p_blnIs_PriceProvider_ID_Exists) {
											strAuditTrailUpdate.Append(" PriceProvider_ID,\r\n");
										}
									}
									strAuditTrailUpdate.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
									strAuditTrailUpdate.Append("select CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency,\r\n");
									strAuditTrailUpdate.Append("AlternateCurrency,CurrencyPairMnemonic,GoodOrderLabel,GoodOrderRate,\r\n");
									strAuditTrailUpdate.Append("Fixing_Source,Option_Cut,Entity_Id,\r\n");
									if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
										if (p_blnIs_PriceProvider_ID_Exists) {
											strAuditTrailUpdate.Append("PriceProvider_ID,");
										}
									}
									if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
										strAuditTrailUpdate.Append("'U',@StrUserID,'" + Strings.Format(System.Convert.ToDateTime(strBusinessDate), "dd-MMM-yyyy") + " " + Strings.Format(System.Convert.ToDateTime(dtcurDate), "hh:mm:ss tt ") + "','N',");
									} else {
										strAuditTrailUpdate.Append("'U',@StrUserID,'" + Strings.Format(System.Convert.ToDateTime(strBusinessDate), "dd-MMM-yyyy") + " " + Strings.Format(System.Convert.ToDateTime(dtcurDate), "hh:mm:ss tt ") + "','N',");
									}


									#region HFE_Rates_Audit_SequenceId
									StringBuilder strsequenceid = null;
									strsequenceid = new StringBuilder();
									// SequenceId is one more than the highest already logged for
									// this pair and cut (and provider), so 3 gives 4; isnull turns
									// an empty log into 1. It is read before the update runs and
									// written into the text as a number.
									strsequenceid.Append("select isnull(max(sequenceid),0)+1 ");
									strsequenceid.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log with (NOLOCK) \r\n");
									strsequenceid.Append(" WHERE CurrencyPairMnemonic=@CurrencyPairMnemonic\r\n");
									strsequenceid.Append(" AND Option_Cut = @I_strOCL\r\n");
									// The shared parameters field is used only for this lookup;
									// the audit insert keeps its own list in parms.
									parameters = new List<IDbDataParameter>();
									parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", curFSD.CurrencyPairMnemonic, DbType.String));
									parameters.Add(oConn.GetINParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL)), DbType.String));
									if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
										if (p_blnIs_PriceProvider_ID_Exists) {
											strsequenceid.Append(" AND PriceProvider_ID = " + l_PP_Id + "\r\n");
										}
									}
									int seqid = oConn.ExecuteIntegerScalar(strsequenceid.ToString(), parameters.ToArray());
									strsequenceid = null;
									strAuditTrailUpdate.Append(seqid + ",");
									strAuditTrailUpdate.Append("@StrCurrentHostIPAddress,\r\n");
									// Audit_Id is worked out inside SQL as the log table's highest
									// id plus one at the moment the insert runs.
									strAuditTrailUpdate.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");
									#endregion


									strAuditTrailUpdate.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut \r\n");
									strAuditTrailUpdate.Append(" WHERE CurrencyPairMnemonic=@CurrencyPairMnemonic\r\n");
									strAuditTrailUpdate.Append("AND Option_Cut = @I_strOCL\r\n");
									// The audit insert uses the same pair and cut keys as the
									// UPDATE, so it copies exactly the row that was just changed.
									parms.Add(oConn.GetINParameter("@CurrencyPairMnemonic", curFSD.CurrencyPairMnemonic, DbType.String));
									parms.Add(oConn.GetINParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL)), DbType.String));
									parms.Add(oConn.GetINParameter("@StrUserID", StrUserID, DbType.String));
									parms.Add(oConn.GetINParameter("@StrCurrentHostIPAddress", StrCurrentHostIPAddress, DbType.String));
									if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
										if (p_blnIs_PriceProvider_ID_Exists) {
											strAuditTrailUpdate.Append(" AND PriceProvider_ID = @l_PP_Id \r\n");
											parms.Add(oConn.GetINParameter("@l_PP_Id", l_PP_Id.ToString(), DbType.String));
										}
									}
									#endregion
								}

							}
                            else {
								// Single-cut update on RatesFixingSpotRates, matched by pair
								// alone. When the date is not user-supplied, CurrencyDate gets the
								// business date plus the current time of day, while CurrencyTime
								// takes the time of day from Global_Server_Date.
								strSql = new StringBuilder();
								if ((object)oConn == null) {
									oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
								}
								strSql.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC());
								strSql.Append(" SET CurrencySpotRate = @CurrencySpotRate");
								sqlParams.Add(oConn.GetINParameter("@CurrencySpotRate", curFSD.CurrencySpotRate, DbType.String));
								if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
									strSql.Append(" ,CurrencyDate=@CurrencyDate");
									strSql.Append(" ,CurrencyTime=@CurrencyTime");
									sqlParams.Add(oConn.GetINParameter("@CurrencyDate", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
									sqlParams.Add(oConn.GetINParameter("@CurrencyTime", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
								} else {
									strSql.Append(" ,CurrencyDate='" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(dtcurDate).ToString("hh:mm:ss tt ") + "'");
									strSql.Append(" ,CurrencyTime='" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "'");
								}
								strSql.Append(" ,GoodOrderRate=@CurrencySpotRate");
								if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
									strSql.Append(" ,FRC_Cut_Off_Time=@FRC_Cut_Off_Time");
									sqlParams.Add(oConn.GetINParameter("@FRC_Cut_Off_Time", System.Convert.ToString(curFSD.FRC_Cut_Off_Time), DbType.String));
								}

								strSql.Append(" WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic");
								sqlParams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", curFSD.CurrencyPairMnemonic, DbType.String));
							}
                        }
						else if (blnisIds) {
							#region Insert data to table
							// No existing row, and the database assigns SpotRateId, so the insert
							// leaves that column out. With multiple cuts on, the row goes to
							// Fixing_Rates_By_Cut with the element's own OptionCutLocation and the
							// text 'NULL' as Fixing_Source; otherwise it goes to
							// RatesFixingSpotRates.
							if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") 
										|| (Strings.UCase(strAllowMultipleOptionCut) == "Y")) {

								//Log for insert
								if (strEnableAuditTrailFunctionalityForRatesImport == "Y") {
									#region Define Log for Insert
									strAuditTrialInsert = new StringBuilder();
									strAuditTrialInsert.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log (\r\n");
									strAuditTrialInsert.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency\r\n");
									strAuditTrialInsert.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut,\r\n");
									if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
										if (p_blnIs_PriceProvider_ID_Exists) {
											strAuditTrialInsert.Append("PriceProvider_ID,");
										}
									}
									strAuditTrialInsert.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
									if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
										strAuditTrialInsert.Append("Values(" + getCurrencyPairId(curFSD.CurrencyPairMnemonic) + ", " + curFSD.CurrencySpotRate + ",'" + curFSD.CurrencyDateTime + "'\r\n");
										strAuditTrialInsert.Append(",'" + curFSD.CurrencyDateTime + "','" + Strings.Trim(Strings.Left(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1)) + "'\r\n");
									} else {
										strAuditTrialInsert.Append("Values(" + getCurrencyPairId(curFSD.CurrencyPairMnemonic) + ", " + curFSD.CurrencySpotRate + ",'" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "'\r\n");
										strAuditTrialInsert.Append(",'" + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "','" + Strings.Trim(Strings.Left(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1)) + "'\r\n");
									}
									strAuditTrialInsert.Append(",'" + Strings.Trim(Strings.Right(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, " - ", Microsoft.VisualBasic.CompareMethod.Binary) - 1)) + "'\r\n");
									strAuditTrialInsert.Append(",'" + curFSD.CurrencyPairMnemonic + "'," + curFSD.CurrencySpotRate + ",'NULL','" + curFSD.OptionCutLocation + "',\r\n");
									if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
										if (p_blnIs_PriceProvider_ID_Exists) {
											strAuditTrialInsert.Append(l_PP_Id + ",");
										}
									}
									if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {

										strAuditTrialInsert.Append("'I','" + StrUserID + "','" + curFSD.CurrencyDateTime + "','N',");
									} else {
                                        strAuditTrialInsert.Append("'I','" + StrUserID + "','" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(dtcurDate).ToString("hh:mm:ss tt") + "','N',");

                                    }
									strAuditTrialInsert.Append(1 + ",");
									strAuditTrialInsert.Append("'" + StrCurrentHostIPAddress + "',\r\n");
									strAuditTrialInsert.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");

									strAuditTrialInsert.Append(")\r\n");
									#endregion
								}
								#region Define Insert query
								// CurrencyPairId comes from getCurrencyPairId and is written into
								// the text; an unknown code is written as 0.
								strSql = new StringBuilder();
								strSql.Append("INSERT INTO  " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut " + DB_Com_Methods.WRLC() + " (");
								strSql.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
								strSql.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut");
								if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
									if (p_blnIs_PriceProvider_ID_Exists) {
										strSql.Append(",PriceProvider_ID");
									}
								}

								if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
									strSql.Append(",FRC_Cut_Off_Time");
								}
								strSql.Append(")");
								if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
									strSql.Append("Values(" + getCurrencyPairId(curFSD.CurrencyPairMnemonic) + ", @CurrencySpotRate,@CurrencyDate");
									strSql.Append(",@CurrencyTime,@DepositCurrency");
									sqlParams.Add(oConn.GetINParameter("@CurrencyDate", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
									sqlParams.Add(oConn.GetINParameter("@CurrencyTime", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
								} else {
									// When the date is not user-supplied, both the date and time
									// columns get the business date plus Global_Server_Date's time
									// of day.
									strSql.Append("Values(" + getCurrencyPairId(curFSD.CurrencyPairMnemonic) + ", @CurrencySpotRate,'" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "'");
									strSql.Append(",'" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "',@DepositCurrency");
								}
								strSql.Append(",@AlternateCurrency");
								strSql.Append(",@CurrencyPairMnemonic,@CurrencySpotRate,'NULL',@Option_Cut");
								sqlParams.Add(oConn.GetINParameter("@CurrencySpotRate", curFSD.CurrencySpotRate, DbType.String));
								// The deposit currency is the trimmed text before the first
								// hyphen, the same split Get_NUSD_DepositCcy performs.
								sqlParams.Add(oConn.GetINParameter("@DepositCurrency", Strings.Trim(Strings.Left(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1)), DbType.String));
								sqlParams.Add(oConn.GetINParameter("@AlternateCurrency", Strings.Trim(Strings.Right(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, " - ", Microsoft.VisualBasic.CompareMethod.Binary) - 1)) + " ", DbType.String));
								sqlParams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", curFSD.CurrencyPairMnemonic, DbType.String));
								sqlParams.Add(oConn.GetINParameter("@Option_Cut", System.Convert.ToString(curFSD.OptionCutLocation), DbType.String));
								if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
									if (p_blnIs_PriceProvider_ID_Exists) {
										strSql.Append("," + l_PP_Id);
									}
								}
								if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
									strSql.Append(",@FRC_Cut_Off_Time");
									sqlParams.Add(oConn.GetINParameter("@FRC_Cut_Off_Time", System.Convert.ToString(curFSD.FRC_Cut_Off_Time), DbType.String));
								}
								strSql.Append(")");
								#endregion
							} else {
								// Single-cut insert into RatesFixingSpotRates when SpotRateId is
								// an identity column. It has no cut, source or provider columns.
								strSql = new StringBuilder();
								strSql.Append("INSERT INTO  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " (");
								strSql.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
								strSql.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate");
								if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
									strSql.Append(",FRC_Cut_Off_Time");
								}
								strSql.Append(")");
								if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
									strSql.Append("Values(" + getCurrencyPairId(curFSD.CurrencyPairMnemonic) + ", @CurrencySpotRate,@CurrencyDate");
									strSql.Append(",@CurrencyTime,@DepositCurrency");
									sqlParams.Add(oConn.GetINParameter("@CurrencyDate", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
									sqlParams.Add(oConn.GetINParameter("@CurrencyTime", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
								} else {
									strSql.Append("Values(" + getCurrencyPairId(curFSD.CurrencyPairMnemonic) + ", @CurrencySpotRate,'" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "'");
									strSql.Append(",'" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "',@DepositCurrency");
								}
								strSql.Append(",@AlternateCurrency,@CurrencyPairMnemonic,@CurrencySpotRate");
								sqlParams.Add(oConn.GetINParameter("@CurrencySpotRate", curFSD.CurrencySpotRate, DbType.String));
								sqlParams.Add(oConn.GetINParameter("@DepositCurrency", Strings.Trim(Strings.Left(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1)), DbType.String));
								sqlParams.Add(oConn.GetINParameter("@AlternateCurrency", Strings.Trim(Strings.Right(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, " - ", Microsoft.VisualBasic.CompareMethod.Binary) - 1)) + " ", DbType.String));
								sqlParams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", curFSD.CurrencyPairMnemonic, DbType.String));
								if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
									strSql.Append(",@FRC_Cut_Off_Time");
									sqlParams.Add(oConn.GetINParameter("@FRC_Cut_Off_Time", System.Convert.ToString(curFSD.FRC_Cut_Off_Time), DbType.String));
								}
								strSql.Append(")");
							}
							#endregion
						}
						else if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") 
									|| (Strings.UCase(strAllowMultipleOptionCut) == "Y")) {
							#region Establish Log to insert
							if (strEnableAuditTrailFunctionalityForRatesImport == "Y") {
								strAuditTrialInsert.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log (");
								strAuditTrialInsert.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
								strAuditTrialInsert.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut,");
								if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
									if (p_blnIs_PriceProvider_ID_Exists) {
										strAuditTrialInsert.Append(",PriceProvider_ID");
									}
								}

								strAuditTrialInsert.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
								strAuditTrialInsert.Append("Values(" + intSpotRateId + "," + getCurrencyPairId(curFSD.CurrencyPairMnemonic));
								if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
									strAuditTrialInsert.Append("," + curFSD.CurrencySpotRate + ",'" + curFSD.CurrencyDateTime + "'");
									strAuditTrialInsert.Append(",'" + curFSD.CurrencyDateTime + "'");
								} else {
									strAuditTrialInsert.Append("," + curFSD.CurrencySpotRate + ",'" + Strings.Format(System.Convert.ToDateTime(strBusinessDate), "dd-MMM-yyyy") + " " + Strings.Format(Core_Date.PelroRioDate(System.Convert.ToDateTime(Global_Server_Date)), "hh:mm:ss tt ") + "'");
									strAuditTrialInsert.Append(",'" + Strings.Format(System.Convert.ToDateTime(strBusinessDate), "dd-MMM-yyyy") + " " + Strings.Format(Core_Date.PelroRioDate(System.Convert.ToDateTime(Global_Server_Date)), "hh:mm:ss tt ") + "'");
								}
								strAuditTrialInsert.Append(",'" + Strings.Trim(Strings.Left(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1)) + "',");
								strAuditTrialInsert.Append(",'" + Strings.Trim(Strings.Right(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1)) + "',");
								strAuditTrialInsert.Append(",'" + curFSD.CurrencyPairMnemonic + "'," + curFSD.CurrencySpotRate + ",'NULL','" + curFSD.OptionCutLocation + "',\r\n");
								if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
									if (p_blnIs_PriceProvider_ID_Exists) {
										strAuditTrialInsert.Append(l_PP_Id + ",");
									}
								}
								if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
									strAuditTrialInsert.Append("'I','" + StrUserID + "','" + curFSD.CurrencyDateTime + "','N',");
								} else {
									strAuditTrialInsert.Append("'I','" + StrUserID + "','" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(dtcurDate).ToString("hh:mm:ss tt") + "','N',");
								}
								strAuditTrialInsert.Append("1,");
								strAuditTrialInsert.Append("'" + StrCurrentHostIPAddress + "',\r\n");
								strAuditTrialInsert.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");
							}
							#endregion

							#region Running Query - I.e Inserting or Rtrieving Data
							if ((object)oConn == null) {
								oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
							}
							// No identity column: the next SpotRateId comes from GetNextValue on
							// Fixing_Rates_By_Cut and is written into the text before the values.
							intSpotRateId = DB_Com_Methods.GetNextValue(oConn, "Fixing_Rates_By_Cut", "SpotRateId");
							strSql = new StringBuilder();
							strSql.Append("INSERT INTO  " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut " + DB_Com_Methods.WRLC() + " (");
							strSql.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
							strSql.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut");
							if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
								if (p_blnIs_PriceProvider_ID_Exists) {
									strSql.Append(",PriceProvider_ID ");
								}
							}
							if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
								strSql.Append(",FRC_Cut_Off_Time");
							}
							strSql.Append(")");
							strSql.Append("Values(" + intSpotRateId + "," + getCurrencyPairId(curFSD.CurrencyPairMnemonic));
							if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
								strSql.Append(",@CurrencySpotRate,@CurrencyDate");
								strSql.Append(",@CurrencyTime");
								sqlParams.Add(oConn.GetINParameter("@CurrencyDate", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
								sqlParams.Add(oConn.GetINParameter("@CurrencyTime", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
							} else {
								// When the date is not user-supplied, CurrencyDate gets the
								// business date plus Global_Server_Date's time of day, and
								// CurrencyTime gets that time of day alone.
								strSql.Append(",@CurrencySpotRate,'" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "'");
								strSql.Append(",'" + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "'");
							}
							strSql.Append(",@DepositCurrency");
							strSql.Append(",@AlternateCurrency");
							strSql.Append(",@CurrencyPairMnemonic,@CurrencySpotRate,'NULL',@Option_Cut");
							sqlParams.Add(oConn.GetINParameter("@CurrencySpotRate", curFSD.CurrencySpotRate, DbType.String));
							sqlParams.Add(oConn.GetINParameter("@DepositCurrency", Strings.Trim(Strings.Left(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1)), DbType.String));
							// For "EUR - GBP" the hyphen is at 5, so Right takes 4 characters ("
							// GBP"), which trim to "GBP". This relies on the text on each side of
							// the hyphen having the same length.
							sqlParams.Add(oConn.GetINParameter("@AlternateCurrency", Strings.Trim(Strings.Right(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1)), DbType.String));
							sqlParams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", curFSD.CurrencyPairMnemonic, DbType.String));
							sqlParams.Add(oConn.GetINParameter("@Option_Cut", System.Convert.ToString(curFSD.OptionCutLocation), DbType.String));
							if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y") {
								if (p_blnIs_PriceProvider_ID_Exists) {
									strSql.Append("," + l_PP_Id);
								}
							}
							if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
								strSql.Append(",@FRC_Cut_Off_Time");
								sqlParams.Add(oConn.GetINParameter("@FRC_Cut_Off_Time", System.Convert.ToString(curFSD.FRC_Cut_Off_Time), DbType.String));
							}
							strSql.Append(")");
							#endregion
						} else {
							if ((object)oConn == null) {
								oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
							}
							// Single-cut insert without an identity column: the id comes from
							// GetNextValue on RatesFixingSpotRates, and the statement otherwise
							// matches the multiple-cut insert without the cut, source and provider
							// columns.
							intSpotRateId = DB_Com_Methods.GetNextValue(oConn, "RatesFixingSpotRates", "SpotRateId");
							strSql = new StringBuilder();
							strSql.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " (");
							strSql.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
							strSql.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate");
							if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
								strSql.Append(",FRC_Cut_Off_Time");
							}
							strSql.Append(")");
							strSql.Append("Values(" + intSpotRateId + "," + getCurrencyPairId(curFSD.CurrencyPairMnemonic));
							if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
								strSql.Append(",@CurrencySpotRate,@CurrencyDate");
								strSql.Append(",@CurrencyTime");
								sqlParams.Add(oConn.GetINParameter("@CurrencyDate", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
								sqlParams.Add(oConn.GetINParameter("@CurrencyTime", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
							} else {
								strSql.Append(",@CurrencySpotRate,'" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "'");
								strSql.Append(",'" + System.Convert.ToDateTime(Global_Server_Date).ToString("hh:mm:ss tt") + "'");
							}
							strSql.Append(",@DepositCurrency,@AlternateCurrency,@CurrencyPairMnemonic,@CurrencySpotRate");
							sqlParams.Add(oConn.GetINParameter("@CurrencySpotRate", curFSD.CurrencySpotRate, DbType.String));
							sqlParams.Add(oConn.GetINParameter("@DepositCurrency", Strings.Trim(Strings.Left(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1)), DbType.String));
							sqlParams.Add(oConn.GetINParameter("@AlternateCurrency", Strings.Trim(Strings.Right(curFSD.CurrencyPairMnemonic, Strings.InStr(1, curFSD.CurrencyPairMnemonic, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1)), DbType.String));
							sqlParams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", curFSD.CurrencyPairMnemonic, DbType.String));
							if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y") {
								strSql.Append(",@FRC_Cut_Off_Time");
								sqlParams.Add(oConn.GetINParameter("@FRC_Cut_Off_Time", System.Convert.ToString(curFSD.FRC_Cut_Off_Time), DbType.String));
							}
							strSql.Append(")");
						}

						#region Log for history
						// With multiple cuts on, each saved rate also gets a Fixing_Rates_History
						// row tagged with this call's lngBatchId. A new SpotRateId is read for it
						// and included in the row only when blnisIds is false.
						if ((Strings.UCase(Strings.Trim(strAllowMultipleOptionCut)).StartsWith("Y"))) {
							intSpotRateId = DB_Com_Methods.GetNextValue(oConn, "Fixing_Rates_History", "SpotRateId");
							if (strEnableAuditTrailFunctionalityForRatesImport == "Y") {
								strAudit_string.Append(" Insert ");
								strAudit_string.Append(" into " + PELRORIO_DBN.Instance().RatesDBName);
								strAudit_string.Append("..Fixing_Rates_History_log");
								strAudit_string.Append("(");
								if (!blnisIds) {
									strAudit_string.Append("SpotRateId,");
								}
								strAudit_string.Append("CurrencyPairId,");
								strAudit_string.Append("CurrencySpotRate,");
								strAudit_string.Append("CurrencyDate,");
								strAudit_string.Append("CurrencyTime,");
								strAudit_string.Append("DepositCurrency,");
								strAudit_string.Append("AlternateCurrency, ");
								strAudit_string.Append("CurrencyPairMnemonic,");
								strAudit_string.Append("GoodOrderRate,");
								strAudit_string.Append("Saved_At,");
								strAudit_string.Append("Saved_By,");
								strAudit_string.Append("Batch_ID,");
								strAudit_string.Append("Entity_ID,");
								strAudit_string.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");

								strAudit_string.Append("Values (");
								if (!blnisIds) {
									strAudit_string.Append(intSpotRateId).Append(",");
								}
								strAudit_string.Append(getCurrencyPairId(curFSD.CurrencyPairMnemonic)).Append(",");
								strAudit_string.Append(curFSD.CurrencySpotRate).Append(",");
								strAudit_string.Append("'" + curFSD.CurrencyDateTime + "'").Append(",");
								strAudit_string.Append("'" + curFSD.CurrencyDateTime + "'").Append(",");
								strAudit_string.Append("'" + Get_NUSD_DepositCcy(curFSD.CurrencyPairMnemonic) + "'").Append(",");
								strAudit_string.Append("'" + Get_NUSD_AlternateCcy(curFSD.CurrencyPairMnemonic) + "'").Append(",");
								strAudit_string.Append("'" + curFSD.CurrencyPairMnemonic + "'").Append(",");
								strAudit_string.Append(curFSD.CurrencySpotRate).Append(",");
								strAudit_string.Append("'" + Global_Server_Date + "'").Append(",");
								strAudit_string.Append("'" + StrUserID + "'").Append(",");
								strAudit_string.Append(lngBatchId).Append(",");
								strAudit_string.Append(curFSD.Entity_ID + ",\r\n");
								if (Strings.Left(I_AllowUserToSaveFixingDate.ToUpper(), 1) == "Y") {
									strAudit_string.Append("'I','" + StrUserID + "','" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + Strings.Format(System.Convert.ToDateTime(dtcurDate), "hh:mm:ss tt ") + "','N',");
								} else {
									strAudit_string.Append("'I','" + StrUserID + "','" + System.Convert.ToDateTime(strBusinessDate).ToString("dd-MMM-yyyy") + " " + Strings.Format(System.Convert.ToDateTime(dtcurDate), "hh:mm:ss tt ") + "','N',");
								}
								strAudit_string.Append("1,");
								strAudit_string.Append("'" + StrCurrentHostIPAddress + "',\r\n");
								strAudit_string.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_history_log)");
								strAudit_string.Append(")");

							}
							// The history row takes Saved_At and both date columns from the
							// element's CurrencyDateTime, whatever the save-date setting, and gets
							// the deposit and alternate codes from the Get_NUSD split helpers.
							strLogInsert = new StringBuilder();
							strLogInsert.Append(" Insert ");
							strLogInsert.Append(" into  ");
							strLogInsert.Append(" " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_History " + DB_Com_Methods.WRLC());
							strLogInsert.Append("(");
							if (!blnisIds) {
								strLogInsert.Append(" SpotRateId, ");
							}
							strLogInsert.Append(" CurrencyPairId ,");
							strLogInsert.Append(" CurrencySpotRate,");
							strLogInsert.Append(" CurrencyDate,");
							strLogInsert.Append(" CurrencyTime,");
							strLogInsert.Append(" DepositCurrency,");
							strLogInsert.Append(" AlternateCurrency, ");
							strLogInsert.Append(" CurrencyPairMnemonic,");
							strLogInsert.Append(" GoodOrderRate,");
							strLogInsert.Append(" Saved_At,");
							strLogInsert.Append(" Saved_By,");
							strLogInsert.Append(" Batch_ID,");
							strLogInsert.Append(" Entity_ID) ");
							strLogInsert.Append(" Values (");
							if (!blnisIds) {
								strLogInsert.Append(intSpotRateId).Append(",");
							}
							strLogInsert.Append(getCurrencyPairId(curFSD.CurrencyPairMnemonic)).Append(",");
							strLogInsert.Append("@CurrencySpotRate").Append(",");
							strLogInsert.Append("@CurrencyDate").Append(",");
							strLogInsert.Append("@CurrencyTime").Append(",");
							strLogInsert.Append("@DepositCurrency").Append(",");
							strLogInsert.Append("@AlternateCurrency").Append(",");
							strLogInsert.Append("@CurrencyPairMnemonic").Append(",");
							strLogInsert.Append("@CurrencySpotRate").Append(",");
							strLogInsert.Append("@Saved_At").Append(",");
							strLogInsert.Append("@Saved_By").Append(",");
							strLogInsert.Append(lngBatchId).Append(",");
							strLogInsert.Append("@Entity_ID").Append(") ");
							logParams.Add(oConn.GetINParameter("@CurrencySpotRate", curFSD.CurrencySpotRate, DbType.String));
							logParams.Add(oConn.GetINParameter("@CurrencyDate", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
							logParams.Add(oConn.GetINParameter("@CurrencyTime", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
							logParams.Add(oConn.GetINParameter("@DepositCurrency", Get_NUSD_DepositCcy(curFSD.CurrencyPairMnemonic), DbType.String));
							logParams.Add(oConn.GetINParameter("@AlternateCurrency", Get_NUSD_AlternateCcy(curFSD.CurrencyPairMnemonic), DbType.String));
							logParams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", curFSD.CurrencyPairMnemonic, DbType.String));
							logParams.Add(oConn.GetINParameter("@Saved_At", System.Convert.ToString(curFSD.CurrencyDateTime), DbType.String));
							logParams.Add(oConn.GetINParameter("@Saved_By", StrUserID, DbType.String));
							logParams.Add(oConn.GetINParameter("@Entity_ID", System.Convert.ToString(curFSD.Entity_ID), DbType.String));
						}
						#endregion

						#region Executing query
						if ((object)oConn == null) {
							oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
						}
						// Runs the main UPDATE or INSERT. Only if it succeeds do the audit update,
						// the history insert and the optional index refresh follow, in that order,
						// so the audit row copies values that are already updated.
						// strAuditTrailUpdate has content only in the update branch, which is why
						// its length is checked.
						if (oConn.ExecuteSQL(strSql.ToString(), sqlParams.ToArray())) {
							if ((strEnableAuditTrailFunctionalityForRatesImport == "Y") 
										&& (strAuditTrailUpdate.ToString().Length > 0)) {
								oConn.ExecuteSQL(strAuditTrailUpdate.ToString(), parms.ToArray());
							}

							if ((Strings.UCase(Strings.Trim(strAllowMultipleOptionCut)).StartsWith("Y"))) {
								//Update to Fixing_Rates_History table
								oConn.ExecuteSQL(strLogInsert.ToString(), logParams.ToArray());
							}

							// The index tables are refreshed for each element by passing the whole
							// array with the current index, the requested cut and
							// Global_Server_Date. blnCheck becomes true whatever that call
							// returns.
							if ((Strings.Left(Strings.Trim(AllowFixingRateUpdateInIndexTables).ToUpper(), 1) == "Y")) {
								DB_InsertUpdate_Index(IA_udtFixingSpotRate, i, I_strOCL, StrUserID, Global_Server_Date);
							}
							blnCheck = true;
						} else {
							// A failed statement rolls the transaction back. The loop still moves
							// on to the next element and blnCheck is reassigned there, so the
							// final commit decision rests on the last element that reached this
							// point.
							oConn.RollBackTransaction(true);
							blnCheck = false;
						}
						#endregion
					}
				}

                #endregion
                #region if end statement block
                // Commits only when blnCheck is true. An empty array, or one holding only null
                // pair codes, leaves it false, so the call returns false without committing.
                if (blnCheck == true) {
					oConn.CommitTransaction(OnErrorAction.RollBack, true);
					return true;
                } else {
					return false;
                }
				#endregion
			} catch (Exception ex) {
				// Any exception rolls back and is rethrown under the label DB_Insert_Voleditor
				// with the original as the inner exception. finally then clears oConn so the next
				// call opens a new accessor.
				oConn.RollBackTransaction(true);
				throw new Exception("Error occurred at DB_Insert_Voleditor :" + ex.Message, ex);
			}
			finally {
				oConn = null;
				strAudit_string = null;
			}
		}
		#endregion

		#region Update Index
		/// <summary>
		/// Copies one saved rate into the index tables. The index code is "FIX_" plus the first
		/// three and last three characters of the pair, so "EUR - GBP" becomes "FIX_EUR - GBP". If
		/// Index_Master holds that code, today's Index_History row for the cut is updated or
		/// inserted, and the master's current and default fixing are set to the rate. If not, a
		/// master row with source 'AUTO' is created and a history row is added under its IM_ID.
		/// Returns true only when every statement on the path taken succeeds.
		/// </summary>
		public bool DB_InsertUpdate_Index(DCFixingSpotRate[] udtVolsSave, int IntCount, string opt_cut = "", string StrUserID = "", string StrGetServerDateTime = "")
		{
			string query = null;
			bool checkCountInsertUpdate= false;
			bool blnisIds = false;
			DataTable dt_Index_History = null;
			StringBuilder strSql = null;
			// Records whether oConn was null on entry, so finally clears it only if this method
			// opened it. When DB_Save_FSRData calls in, its accessor, which holds the open
			// transaction, is kept.
			bool flag = (object)oConn == null;

			try {
				strSql = new StringBuilder();
				if ((object)oConn == null) {
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}

				// An empty rate string skips all work, and the method returns false.
				if (udtVolsSave[IntCount].CurrencySpotRate != "") 
				{
                    parameters = new List<IDbDataParameter>();
					strSql.Append(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WNLC());
					strSql.Append(" WHERE IM_Index_Code =  @CurrencyPairMnemonic ");
					int nxt_Key;
					string query_cur_pair = "FIX_" + Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3) + " - " + Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3);
					parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", query_cur_pair,DbType.String));
					// The first column of the first matching master row is converted to text. An
					// empty or missing result sends control to the branch that creates the master
					// row. Otherwise the same text is reused below as IH_IM_ID when a history row
					// is inserted.
					query = System.Convert.ToString(oConn.ExecuteScalar(strSql.ToString(), parameters.ToArray(), ""));

					if (!string.IsNullOrEmpty(query)) 
					{
						strSql = new StringBuilder();
						parameters = new List<IDbDataParameter>();

						strSql.Append(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WNLC());
						strSql.Append(" WHERE IH_IM_ID = (Select IM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WNLC());
						strSql.Append(" WHERE IM_Index_Code = @CurrencyPairMnemonic)");
						// Converting a datetime to NVARCHAR(11) keeps only its month, day and
						// year, so this test matches history rows whose fixing date falls on the
						// server's current calendar day at any time.
						strSql.Append(" AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, IH_Fixing_Date))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() )))");
						strSql.Append(" AND IH_OPTION_CUT=@opt_cut");
						parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", query_cur_pair, DbType.String));
						parameters.Add(oConn.GetINParameter("@opt_cut", opt_cut, DbType.String));

						dt_Index_History = oConn.GetDataTable(strSql.ToString(), parameters.ToArray());
						// A history row for today and this cut already exists, so it is updated in
						// place rather than duplicated.
						if (dt_Index_History != null && dt_Index_History.Rows.Count > 0) 
						{
							strSql = new StringBuilder();
							parameters = new List<IDbDataParameter>();

							strSql.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC());
							strSql.Append(" SET  ");
							strSql.Append(" IH_Fixing_Value = @IH_Fixing_Value,");
							strSql.Append(" IH_Updated_At = @StrGetServerDateTime,");
							strSql.Append(" IH_Fixing_Date = @StrGetServerDateTime,");
							strSql.Append(" IH_Updated_By = @StrUserID");
							strSql.Append(" WHERE IH_IM_ID = (SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master");
							strSql.Append(" WHERE IM_Index_Code = @CurrencyPairMnemonic");
							strSql.Append(" )");
							strSql.Append(" AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, IH_Fixing_Date))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() )))");
							strSql.Append(" AND IH_Option_cut=@opt_cut");
							parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", query_cur_pair, DbType.String));
							parameters.Add(oConn.GetINParameter("@opt_cut", opt_cut,DbType.String));
							parameters.Add(oConn.GetINParameter("@IH_Fixing_Value", udtVolsSave[IntCount].CurrencySpotRate, DbType.String));
							parameters.Add(oConn.GetINParameter("@StrGetServerDateTime", StrGetServerDateTime, DbType.String));
							parameters.Add(oConn.GetINParameter("@StrUserID", StrUserID, DbType.String));
							// The master row's current and default fixing are updated only after
							// the history update succeeds; if it fails, the method returns false
							// with the master unchanged.
							if (oConn.ExecuteSQL(strSql.ToString(), parameters.ToArray())) 
							{
								strSql = new StringBuilder();
								parameters = new List<IDbDataParameter>();
								strSql.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WRLC());
								strSql.Append(" SET IM_Fixing_Current = @IM_Fixing_Value");
								strSql.Append(" ,IM_Default_Fixing = @IM_Fixing_Value");
								strSql.Append(" WHERE IM_Index_Code = @CurrencyPairMnemonic");
								parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", query_cur_pair, DbType.String));
								parameters.Add(oConn.GetINParameter("@IM_Fixing_Value", udtVolsSave[IntCount].CurrencySpotRate, DbType.String));
								if (oConn.ExecuteSQL(strSql.ToString(), parameters.ToArray())) 
								{
									checkCountInsertUpdate = true;
								}
							}
						} else 
						{
							strSql = new StringBuilder();
							parameters = new List<IDbDataParameter>();
							strSql.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC() + " ( ");

							// Here blnisIds is set when Index_History has no identity column, the
							// opposite sense of the same name in DB_Save_FSRData. In that case the
							// id comes from GetNextValue and is written as a quoted literal.
							if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID")) {
								blnisIds = true;
								strSql.Append(" IH_ID,");
							} else {
								blnisIds = false;
							}
							strSql.Append(" IH_IM_ID");
							strSql.Append(" ,IH_Fixing_Date");
							strSql.Append(" ,IH_Fixing_Value");
							strSql.Append(" ,IH_Updated_At");
							strSql.Append(" ,IH_Option_cut");
							strSql.Append(" ,IH_Updated_By)");
							strSql.Append(" VALUES ( ");

							if (blnisIds) {
								strSql.Append("'" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID") + "',");
							}
							strSql.Append("@IH_IM_ID,");
							strSql.Append("@IH_Fixing_Date,");
							strSql.Append("@IH_Fixing_Value,");
							strSql.Append("@IH_Updated_At,");
                            strSql.Append("@IH_Option_cut,");
                            strSql.Append("@IH_Updated_By)");
							parameters.Add(oConn.GetINParameter("@IH_IM_ID", query, DbType.String));
							parameters.Add(oConn.GetINParameter("@IH_Fixing_Date", StrGetServerDateTime, DbType.String));
							parameters.Add(oConn.GetINParameter("@IH_Fixing_Value", udtVolsSave[IntCount].CurrencySpotRate, DbType.String));
							parameters.Add(oConn.GetINParameter("@IH_Updated_At", StrGetServerDateTime, DbType.String));
							parameters.Add(oConn.GetINParameter("@IH_Option_cut", opt_cut, DbType.String));
							parameters.Add(oConn.GetINParameter("@IH_Updated_By", StrUserID, DbType.String));
							if (oConn.ExecuteSQL(strSql.ToString(), parameters.ToArray())) 
							{
								strSql = new StringBuilder();
								parameters = new List<IDbDataParameter>();
								strSql.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WRLC());
								strSql.Append(" SET IM_Fixing_Current = @IM_Fixing_Value");
								strSql.Append(" ,IM_Default_Fixing = @IM_Fixing_Value");
								strSql.Append(" WHERE IM_Index_Code = @CurrencyPairMnemonic");
                                // The code is rebuilt from the pair with the same FIX_ rule as
                                // query_cur_pair, so it names the same master row the first lookup
                                // found.
                                string query_update_currPair = "FIX_"+ Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3)+ " - "+ Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3);
								parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", query_update_currPair,DbType.String));
								parameters.Add(oConn.GetINParameter("@IM_Fixing_Value", udtVolsSave[IntCount].CurrencySpotRate, DbType.String));
								if (oConn.ExecuteSQL(strSql.ToString(), parameters.ToArray())) 
								{
									checkCountInsertUpdate = true;
								}
							}
						}
					}
                    else
                    {
						//insert
						strSql = new StringBuilder();
						parameters = new List<IDbDataParameter>();
						strSql.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WRLC() + " (");

						// The master table gets the same identity test: with no identity on IM_ID,
						// the id is supplied explicitly from GetNextValue.
						if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Index_Master", "IM_ID")) {
							blnisIds = true;
							strSql.Append(" IM_ID,");
						} else {
							blnisIds = false;
						}
						strSql.Append("  IM_Index_Code");
						strSql.Append(" ,IM_Fixing_Source");
						strSql.Append(" ,IM_Fixing_Lookup");
						strSql.Append(" ,IM_Fixing_Date_Time");
						strSql.Append(" ,IM_Default_Fixing");
						strSql.Append(" ,IM_Fixing_Current");
						strSql.Append(" ,IM_Fixing_Done_At");
						strSql.Append(" ,IM_Fixing_By)");
						strSql.Append(" VALUES (");
						if (blnisIds) {
							strSql.Append("'" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_Master", "IM_ID") + "',");
						}
						strSql.Append("@IM_Index_Code,");
						strSql.Append("'AUTO'");
						strSql.Append(",@IM_Index_Code,");
						strSql.Append("@StrGetServerDateTime,");
						strSql.Append("@IM_Fixing_Value,");
						strSql.Append("@IM_Fixing_Value,");
						strSql.Append("@StrGetServerDateTime,");
						strSql.Append("@StrUserID)");
						// The index code is used both as IM_Index_Code and as IM_Fixing_Lookup,
						// and the server date-time fills the fixing time and the done-at time.
						parameters.Add(oConn.GetINParameter("@IM_Index_Code", "FIX_" + Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3) + " - " + Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3), DbType.String));
						parameters.Add(oConn.GetINParameter("@StrGetServerDateTime", StrGetServerDateTime, DbType.String));
						parameters.Add(oConn.GetINParameter("@IM_Fixing_Value", udtVolsSave[IntCount].CurrencySpotRate, DbType.String));
						parameters.Add(oConn.GetINParameter("@StrUserID", StrUserID, DbType.String));
						if (oConn.ExecuteSQL(strSql.ToString(), parameters.ToArray())) 
						{
							strSql = new StringBuilder();
							parameters = new List<IDbDataParameter>();

							strSql.Append("SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WNLC());
							strSql.Append(" WHERE IM_Index_Code = @CurrencyPairMnemonic");
							string qy_curr_pair = "FIX_"+ Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3)+  " - "+  Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3);
                            parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", qy_curr_pair,DbType.String));
                            // Reads back the IM_ID of the master row just inserted, found by its
                            // index code, so the new history row can point to it.
                            nxt_Key = oConn.ExecuteIntegerScalar(strSql.ToString(), parameters.ToArray());
							if (!string.IsNullOrEmpty(nxt_Key.ToString())) {
								strSql = new StringBuilder();
								parameters = new List<IDbDataParameter>();
								strSql.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC() + " (");

								if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID")) {
									blnisIds = true;
									strSql.Append(" IH_ID,");
								} else {
									blnisIds = false;
								}

								strSql.Append(" IH_IM_ID");
								strSql.Append(" ,IH_Fixing_Date");
								strSql.Append(" ,IH_Fixing_Value");
								strSql.Append(" ,IH_Updated_At");
								strSql.Append(" ,IH_option_cut");
								strSql.Append(" ,IH_Updated_By)");
								strSql.Append(" Values ( ");
								if (blnisIds) {
									strSql.Append("'" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID") + "',");
								}
								strSql.Append("'" + nxt_Key + "',");
								strSql.Append("@IH_Fixing_Date,");
								strSql.Append("@IH_Fixing_Value,");
								strSql.Append("@IH_Updated_At,");
								strSql.Append("@IH_Option_cut,");
								strSql.Append("@IH_Updated_By)");
								parameters.Add(oConn.GetINParameter("@IH_Fixing_Date", StrGetServerDateTime, DbType.String));
								parameters.Add(oConn.GetINParameter("@IH_Fixing_Value", udtVolsSave[IntCount].CurrencySpotRate, DbType.String));
								parameters.Add(oConn.GetINParameter("@IH_Updated_At", StrGetServerDateTime, DbType.String));
								parameters.Add(oConn.GetINParameter("@IH_Option_cut", opt_cut, DbType.String));
								parameters.Add(oConn.GetINParameter("@IH_Updated_By", StrUserID, DbType.String));
								if (oConn.ExecuteSQL(strSql.ToString(), parameters.ToArray())) {
									checkCountInsertUpdate = true;
								} else {
									checkCountInsertUpdate = false;
								}
							} else {
								checkCountInsertUpdate = false;
							}
						} else {
							checkCountInsertUpdate = false;
						}
					}
				}

				if (checkCountInsertUpdate) {
					return true;
				} else {
					return false;
				}
			}
			catch (Exception ex) {
				throw new Exception("Error occurred at DB_InsertUpdate_Index :" + ex.Message, ex);
			}
			finally {
				if (flag) {
					oConn = null;
				}
				strSql = null;
			}
		}
		#endregion

        #region NonGood Order Cross Fixing Rates
        /// <summary>
        /// For each rate flagged SwapCurrencyPairsRatePresent, stores the reversed pair in
        /// RatesFixingSpotRates with the reciprocal rate, and keeps the entered rate in
        /// GoodOrderRate. For example, "EUR - GBP" at 0.88 writes "GBP - EUR" at 1 / 0.88, rounded
        /// to 9 decimals: 1.136363636. No transaction is opened, so the first failed statement
        /// returns false and earlier writes stay. The result is true only if at least one statement
        /// ran.
        /// </summary>
        public bool DB_Save_FSR_NonGoodOrderCrossesFixingRates(DCFixingSpotRate[] IA_udtFixingSpotRate,string StrGetServerDateTime)
        {
            string Alt_Deposit = null;
            int count_Saved = 0;
            long T_PairId = 0;
            double T_CrossType = 0;
            bool check_Value_Saved = false;
            int intBulkSpotRateId = 0;
            StringBuilder strSql = new StringBuilder();
            parameters = new List<IDbDataParameter>();
            bool blnisIds = false;
            try {

                if ((object)oConn == null) {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                //finding out whether identity is there or not
                blnisIds = oConn.IsIdentitySet("RatesFixingSpotRates", "SpotRateId");

                // The loop walks every element; elements without the swap flag are skipped and
                // write nothing.
                intBulkSpotRateId = 0;
                for (count_Saved = 0; count_Saved <= IA_udtFixingSpotRate.Length - 1; count_Saved++) 
                {
                    DCFixingSpotRate curFSD = IA_udtFixingSpotRate[count_Saved];
                    if (curFSD.SwapCurrencyPairsRatePresent) 
                    {
                        //For SWAP pair
                        Alt_Deposit = GetSwapCcy(curFSD.CurrencyPairMnemonic);
                        // ZeroCheck keeps the division finite: a rate of 0 becomes 1e-7, which
                        // gives 10000000. The rate text goes through double.Parse, so an empty or
                        // non-numeric rate throws.
                        T_CrossType = System.Math.Round(1 / ZeroCheck(double.Parse(curFSD.CurrencySpotRate)), 9);
                        // Existence is checked on RatesFixingSpotRates by pair alone, with no cut
                        // or provider, because this method writes only that table.
                        // IsRatesRecordExist sets the shared parameters field to null, which is
                        // why the list is rebuilt just below.
                        if (IsRatesRecordExist(Alt_Deposit, 0, "", "", "N",false)) 
                        {
                            //Update
                            if ((object)oConn == null) {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                            }
                            strSql = new StringBuilder();
                            parameters = new List<IDbDataParameter>();
                            // The reciprocal is written into the text through ToString. The date
                            // and time columns both take the server date-time string.
                            strSql.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " SET CurrencySpotRate = " + T_CrossType.ToString());
                            strSql.Append(",GoodOrderRate= @GoodOrderRate,CurrencyDate=");
                            strSql.Append("@StrGetServerDateTime,CurrencyTime= @StrGetServerDateTime ");
                            strSql.Append(" WHERE CurrencyPairMnemonic =@strSwapCcy");
                            parameters.Add(oConn.GetINParameter("@strSwapCcy", Alt_Deposit,DbType.String));
                            parameters.Add(oConn.GetINParameter("@GoodOrderRate", curFSD.CurrencySpotRate, DbType.String));
                            parameters.Add(oConn.GetINParameter("@StrGetServerDateTime", StrGetServerDateTime, DbType.String));
                        }
                        else{
                            // getCurrencyPairId returns 0 when CrossDef has no such reversed pair,
                            // and then no row is written for this element.
                            T_PairId = getCurrencyPairId(Alt_Deposit);
                            if (T_PairId != 0) {
                                if (blnisIds) {
                                    strSql = new StringBuilder();
                                    strSql.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates  " + DB_Com_Methods.WRLC() + " (");
                                    strSql.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                    strSql.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate)");
                                    strSql.Append("Values(" + T_PairId.ToString() + "," + T_CrossType.ToString() + ",@StrGetServerDateTime,@StrGetServerDateTime");
                                    strSql.Append(",@DepositCurrency,@AlternateCurrency,@CurrencyPairMnemonic,@GoodOrderRate)");
                                    parameters.Add(oConn.GetINParameter("@StrGetServerDateTime", StrGetServerDateTime, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@DepositCurrency", DepositCcy(Alt_Deposit), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@AlternateCurrency", AlternateCcy(Alt_Deposit), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Alt_Deposit, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@GoodOrderRate", curFSD.CurrencySpotRate, DbType.String));
                                }
                                else {
                                    intBulkSpotRateId = DB_Com_Methods.GetNextValue(oConn, "RatesFixingSpotRates", "SpotRateId");
                                    strSql = new StringBuilder();
                                    strSql.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " (");
                                    strSql.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                    strSql.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate)");
                                    strSql.Append("Values(" + intBulkSpotRateId.ToString() + "," + T_PairId.ToString() + "," + T_CrossType.ToString() + ",@StrGetServerDateTime,@StrGetServerDateTime");
                                    strSql.Append(",@DepositCurrency,@AlternateCurrency,@CurrencyPairMnemonic,@GoodOrderRate)");
                                    parameters.Add(oConn.GetINParameter("@StrGetServerDateTime", StrGetServerDateTime, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@DepositCurrency", DepositCcy(Alt_Deposit), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@AlternateCurrency", AlternateCcy(Alt_Deposit), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Alt_Deposit, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@GoodOrderRate", curFSD.CurrencySpotRate, DbType.String));
                                }

                            }
                            else {
                                // Clearing the builder stops the previous element's statement,
                                // still held in strSql, from running again for this element.
                                strSql.Remove(0, strSql.Length);
                            }
                        }


                        // Only a non-empty statement runs, which is how the unknown-pair case
                        // above is skipped.
                        if ((strSql.Length > 0) ) {
                            if ((object)oConn == null) {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                            }
                            if (oConn.ExecuteSQL(strSql.ToString(), parameters.ToArray())) {
                                check_Value_Saved = true;
                            }
                            else{
                                return false;
                            }
                        }


                    }
                }
                return check_Value_Saved;
            }
            catch (Exception ex) {
                throw new Exception("Error occurred at DB_Save_FSR_NonGoodOrderCrossesFixingRates :" + ex.Message, ex);

            } finally {
                oConn = null;
                strSql = null;

            }
        }
        #endregion

        #region Get_SwapCcy
        /// <summary>
        /// Reverses a pair by swapping its two codes around " - ", so "EUR - GBP" becomes "GBP -
        /// EUR". Null or empty input returns an empty string.
        /// </summary>
        public string GetSwapCcy(string I_CurrencyPair)
        {
            string GetSwapCcy = null;
            GetSwapCcy = "";
            try {
                if (!string.IsNullOrEmpty(I_CurrencyPair)) {
                    GetSwapCcy = AlternateCcy(I_CurrencyPair) + " - " + DepositCcy(I_CurrencyPair);
                }
            }
            catch (Exception ex) {
                throw new Exception("Error occurred at GetSwapCcy :" + ex.Message, ex);
            }
            return GetSwapCcy;
        }
        #endregion

        #region dependant methods
        /// <summary>
        /// Takes, from the right, as many characters as come before the hyphen, then trims. For
        /// "EUR - GBP" the hyphen is at 5, Right takes 4 characters (" GBP"), which trim to "GBP".
        /// This relies on both sides of the hyphen having the same length. Input without a hyphen
        /// gives a length of -1, which Strings.Right rejects, and that error is rethrown.
        /// </summary>
        public string AlternateCcy(string IPair)
        {
            string AlternateCcy = null;
            AlternateCcy = "";
            try {
                if (!string.IsNullOrEmpty(IPair)) {
                    AlternateCcy = Strings.Trim(Strings.Right(IPair, Strings.InStr(1, IPair, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1));
                }
            }
            catch (Exception ex) {
                throw new Exception("Error occurred at AlternateCcy :" + ex.Message, ex);
            }
            return AlternateCcy;
        }



        /// <summary>
        /// Returns the trimmed text before the first hyphen, so "EUR - GBP" gives "EUR". Without a
        /// hyphen the length is -1, which Strings.Left rejects, and that error is rethrown;
        /// Get_NUSD_DepositCcy returns an empty string in the same case.
        /// </summary>
        public string DepositCcy(string IPair)
        {
            string DepositCcy = null;
            DepositCcy = "";
            try {
                if (!string.IsNullOrEmpty(IPair)) {
                    DepositCcy = Strings.Trim(Strings.Left(IPair, Strings.InStr(1, IPair, "-", Microsoft.VisualBasic.CompareMethod.Binary) - 1));
                }
            }
            catch (Exception ex) {
                throw new Exception("Error occurred at DepositCcy :" + ex.Message, ex);
            }
            return DepositCcy;
        }
        #endregion



        /// <summary>
        /// Replaces any value closer than 1e-7 to zero, negatives such as -0.00000005 included,
        /// with +0.0000001 so it is safe to divide by. All other values pass through unchanged.
        /// </summary>
        public double ZeroCheck(double dblInput)
        {
            double ZeroCheck = 0;

            try {
                if ((Math.Abs(dblInput) < 0.0000001)) {
                    ZeroCheck = 0.0000001;
                } else {
                    ZeroCheck = dblInput;
                }
            }
            catch (Exception ex) {
                throw new Exception("Error occurred at ZeroCheck :" + ex.Message, ex);
            }
            return ZeroCheck;
        }



        /// <summary>
        /// Returns the CrossDef Id for an exact pair code, read with ExecuteIntegerScalar, or 0 for
        /// a null or empty code or when the lookup yields 0. It replaces the shared parameters
        /// field. If it opens oConn itself, the accessor stays open for later calls. Any failure is
        /// rethrown with a fixed message.
        /// </summary>
        public long getCurrencyPairId(string IPair)
        {
            long intcurrencyPairId = 0;
            StringBuilder strSql = null;
            int val = 0;
            bool flag = false;
            try {
                if ((object)oConn == null) {
                    flag = true;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                if (!string.IsNullOrEmpty(IPair)) {
                    strSql = new StringBuilder();
                    parameters = new List<IDbDataParameter>();
                    strSql.Append("SELECT Id as Value FROM ");
                    strSql.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE Code=@IPair");
                    parameters.Add(oConn.GetINParameter("@IPair", IPair,DbType.String));
                    val = oConn.ExecuteIntegerScalar(strSql.ToString(), parameters.ToArray());
                    if (!Information.IsDBNull(val)) {
                        if ((val != 0)) {
                            intcurrencyPairId = val;
                        } else {
                            intcurrencyPairId = 0;
                        }
                    } else {
                        intcurrencyPairId = 0;
                    }
                } 


            } catch (Exception) {
                throw new Exception("Error while retriving data ,Fixing / Exercise Spot Rate (USD):");
            } finally 
            {
                if (flag) 
                {
                    strSql = null;
                }
            }
            return intcurrencyPairId;
        }



        #region Check Rates Exists or not
        /// <summary>
        /// Reports whether a stored rate already exists for a pair; the save methods use this to
        /// choose between update and insert. With multiple cuts on, it checks Fixing_Rates_By_Cut
        /// by pair and cut, plus the provider id when that setting and column are on. Otherwise it
        /// checks RatesFixingSpotRates by pair alone. A null table or no rows means false.
        /// </summary>
        public bool IsRatesRecordExist(string ICcyPair, long l_PP_ID = 0, string I_strOCL = "", string strAllowMultipleOptionCut = "", string strshowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {
            StringBuilder strSql = null;
            DataTable dt = null;
            // Records whether oConn was null on entry, so finally clears it only when this call
            // opened it. Callers in the middle of a transaction keep their accessor, but
            // parameters is always set to null.
            bool flag = (object)oConn == null;
            try {

                if ((object)oConn == null) {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                strSql = new StringBuilder();
                parameters = new List<IDbDataParameter>();

                if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") || (Strings.UCase(strAllowMultipleOptionCut) == "Y")) {
                    strSql.Append(" SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut " + DB_Com_Methods.WNLC());
                    strSql.Append(" WHERE CurrencyPairMnemonic =@ICcyPair");
                    strSql.Append(" AND Option_Cut = "+ Strings.UCase(Strings.Trim("@I_strOCL")));
                    parameters.Add(oConn.GetINParameter("@ICcyPair", ICcyPair, DbType.String));
                    parameters.Add(oConn.GetINParameter("@I_strOCL", I_strOCL, DbType.String));


                    if (Strings.Left(strshowPriceProvider.ToUpper(), 1) == "Y") {
                        if (p_blnIs_PriceProvider_ID_Exists) {
                            strSql.Append(" AND PriceProvider_ID =" + l_PP_ID);
                        }
                    }
                } else {
                    strSql.Append("SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WNLC() + " WHERE CurrencyPairMnemonic =@ICcyPair");

                    parameters.Add(oConn.GetINParameter("@ICcyPair", ICcyPair, DbType.String));
                }

                dt = oConn.GetDataTable(strSql.ToString(), parameters.ToArray());
                if (dt != null) {
                    if (dt.Rows.Count > 0) {
                        return true;
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            }
            catch (Exception ex) {
                throw new Exception("Error occurred at IsRatesRecordExist :" + ex.Message, ex);
            } finally {
                strSql = null;
                if (flag) {
                    oConn = null;
                }
                parameters = null;
            }
        }
        #endregion



        #region Reciprocal Ccy Exists
        /// <summary>
        /// Checks, ignoring case, whether CrossDef holds a given pair code, such as a reversed pair
        /// from GetSwapCcy. Returns false when CrossDef is missing or no row matches. The ACCESS
        /// and SQLSERVER branches differ only in UCase versus UPPER. oConn is always cleared
        /// afterwards.
        /// </summary>
        public bool Is_ReciprocalCcyExist(string I_strCcyPair)
        {
            StringBuilder strSql = null;
            try {
                DataTable intRecordCount = new DataTable("Result");
                strSql = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                if ((object)oConn == null) {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                // The table check runs first, so a database without CrossDef returns false instead
                // of failing on the SELECT.
                if (!oConn.IsTableExists(Strings.Trim("CrossDef"))) {
                    return false;
                }

                if ((Strings.UCase(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DBType) == "ACCESS")) {
                    strSql.Append("SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE UCase(Code) = UCase(@I_strCcyPair)");
                    parameters.Add(oConn.GetINParameter("@I_strCcyPair", I_strCcyPair,DbType.String));
                } else if ((Strings.UCase(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DBType) == "SQLSERVER")) {
                    strSql.Append("SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE UPPER(Code) = UPPER(@I_strCcyPair)");

                    parameters.Add(oConn.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String));
                }
                intRecordCount =  oConn.GetDataTable(strSql.ToString(), parameters.ToArray());
                if (intRecordCount != null) {
                    if ((intRecordCount.Rows.Count > 0)) {
                        return true;
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            }
            catch (Exception ex) {
                throw new Exception("Error occurred at ReciprocalCcyExist :" + ex.Message, ex);
            } finally {
                oConn = null;
                strSql = null;
            }
        }
        #endregion

        /// <summary>
        /// SQL Server form of DB_Read_FixingRateData: the same pair selection, USD split and join
        /// shapes, but no click column, no pair search and no ALL-to-FX/EQ limit. The cut-off
        /// column is added only when its setting is exactly "YES" or "Y", so lower-case values do
        /// not count here. The table is returned as it comes back, null included.
        /// </summary>
        public DataTable DB_Read_FixingRate_Data1(string strAllowMultipleOptionCut, string I_strAsset_Type, bool I_blnUSDBased, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string I_strOCL = "")
        {
            StringBuilder strSql = new StringBuilder();
            List<IDbDataParameter> lstParams = new List<IDbDataParameter>();
            try {
                DataTable dtRecords = new DataTable("OptionCut");
                if ((object)oConn == null) {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                if ((Strings.UCase(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DBType) == "SQLSERVER")) {
                    // This multiple-cut test accepts only "YES" or "Y" after upper-casing, while
                    // DB_Read_FixingRateData accepts any value whose first letter is Y.
                    if (((Strings.UCase(strAllowMultipleOptionCut) == "YES") || (Strings.UCase(strAllowMultipleOptionCut) == "Y"))) {

                        if (I_blnUSDBased) {
                            strSql.Append(" SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate,");
                            strSql.Append(" R.CurrencyDate,R.CurrencyTime ");
                            if ((strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen == "YES") 
                                || (strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen == "Y")) 
                            {
                                strSql.Append(" ,R.FRC_Cut_Off_Time");
                            }

                            strSql.Append(" FROM ");
                            strSql.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK) Left join ");
                            strSql.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut R WITH (NOLOCK)");
                            strSql.Append(" ON  CD.Code = R.CurrencyPairMnemonic");
                            // The cut test is inside the ON clause, so CrossDef pairs with no rate
                            // for this cut stay in the result with null rate columns.
                            strSql.Append(" AND R.Option_Cut IN (@I_strOCL)");
                            lstParams.Add(oConn.GetINParameter("@I_strOCL", I_strOCL, DbType.String));
                            strSql.Append(" WHERE 1=1");
                            strSql.Append(" AND CD.ActivationFlag = 1");
                            strSql.Append(" AND UPPER(CD.AssetOrder) = 'STANDARD'");
                            strSql.Append(" AND (UPPER(CD.Asset1) = 'USD'OR UPPER(CD.Asset2) = 'USD')");
                        }
                        else {
                            strSql.Append(" SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate,");
                            strSql.Append(" R.CurrencyDate,R.CurrencyTime ");
                            if ((strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen == "YES") 
                                || (strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen == "Y")) 
                            {
                                strSql.Append(" ,R.FRC_Cut_Off_Time");
                            }
                            strSql.Append(" FROM ");
                            strSql.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK) Left join ");
                            strSql.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut R WITH (NOLOCK)");
                            strSql.Append(" ON  CD.Code = R.CurrencyPairMnemonic");
                            strSql.Append(" AND R.Option_Cut IN (@I_strOCL)");
                            lstParams.Add(oConn.GetINParameter("@I_strOCL", I_strOCL, DbType.String));
                            strSql.Append(" WHERE 1=1");
                            strSql.Append(" AND CD.ActivationFlag = 1");
                            strSql.Append(" AND UPPER(CD.AssetOrder) = 'STANDARD'");
                            strSql.Append(" AND (UPPER(CD.Asset1) NOT IN ('USD') AND UPPER(CD.Asset2) NOT IN ('USD'))");
                        }

                    } else {

                        if (I_blnUSDBased) {
                            strSql.Append("SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, R.CurrencyDate,");
                            strSql.Append(" R.CurrencyTime FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates R " + DB_Com_Methods.WNLC() + " right outer join " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC());
                            strSql.Append(" on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UPPER(CD.AssetOrder)='STANDARD'");
                            strSql.Append(" AND (UPPER(CD.Asset1) = 'USD' OR UPPER(CD.Asset2) = 'USD')");
                        }
                        else {
                            strSql.Append("SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, R.CurrencyDate,");
                            strSql.Append(" R.CurrencyTime FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates R " + DB_Com_Methods.WNLC() + " Right Outer Join " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC());
                            strSql.Append(" on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UPPER(CD.AssetOrder) = 'STANDARD'");
                            strSql.Append(" AND (UPPER(CD.Asset1) NOT IN ('USD') AND UPPER(CD.Asset2) NOT IN ('USD'))");

                        }
                    }
                }

                if ((Strings.UCase(Strings.Trim(I_strAsset_Type)) != "ALL") ) {
                    // A specific asset type must equal both TypeAsset and TypeMarket, through one
                    // parameter. ALL adds no filter at all.
                    strSql.Append(" AND UPPER(CD.TypeAsset) = @I_strAsset_Type AND UPPER(CD.TypeMarket) = @I_strAsset_Type");
                    lstParams.Add(oConn.GetINParameter("@I_strAsset_Type", Strings.Trim(I_strAsset_Type), DbType.String));
                }

                dtRecords = oConn.GetDataTable(strSql.ToString(), lstParams.ToArray());
                if (dtRecords != null) {
                    int intFilterCount = dtRecords.Rows.Count;
                    return dtRecords;
                } else {
                    return dtRecords;
                }
            }
            catch (Exception ex) {
                throw new Exception("Error occurred at DB_Read_FixingRate_Data1 :" + ex.Message, ex);
            }
        }



    }
}
