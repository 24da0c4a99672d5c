/*
 * Reads FX spot bid and ask rates, interest-rate curve points and rate-feed staleness from SQL
 * Server definition and rates databases, and interpolates curve values. A lazily built singleton
 * caches pair definitions (Pair_Info) and asset definitions (Asset_Info) on first use; the static
 * helpers GetAssetOrder and GetShortTermBasis read that cache. The FX methods first ask
 * GetAssetOrder whether the requested pair is stored in STANDARD orientation. They then build a
 * SQL UNION that either derives a cross rate from two USD legs or reads a direct quote, and write
 * the results into the caller's PelroRioRatesInfo. GetInterestRate calls Interpolation, which
 * loads ordered X/Y points and hands them to the linear, cubic-spline or least-squares evaluators,
 * then optionally converts the result with DepoToYieldPelroRio. Many public methods turn failures
 * into a FaultException carrying the innermost exception message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Microsoft.VisualBasic;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Market.Core.Market
{
    /// <summary>
    /// Instance members run the SQL queries and the curve math. The static members and the private
    /// finders always go through the singleton from Instance(), so a Rates created with new by a
    /// caller never loads or consults its own _dsAsset.
    /// </summary>
    class Rates
    {
        /// <summary>
        /// Cache holding two tables, Pair_Info from CrossDef and Asset_Info from
        /// Asset.GetAssetInfo. Within this class it is assigned only in initialize, so only the
        /// singleton's copy is ever filled, and it is filled once.
        /// </summary>
        DataSet _dsAsset;

        /// <summary>
        /// Interpolation method code used when the caller gives none; "S" selects linear
        /// interpolation through SLIeval.
        /// </summary>
        private const string _DEFAULT_INTERPOLATION = "S";
        /// <summary>
        /// When the caller's mode equals this after trimming and uppercasing, the queries that have
        /// an _MTM table variant switch to it. Any other value, including empty, uses the plain
        /// tables.
        /// </summary>
        private const string _CALCULATIONMODE = "MTM"; // CR-22558 : Added Calculation Mode
        /// <summary>
        /// Decides the ActivationFlag clause in initialize. The constructor sets Include, which
        /// adds no filter.
        /// </summary>
        EN_ActivationFilter _Deactivated;
        /// <summary>
        /// Shared instance, created on the first call to Instance() and null until then.
        /// </summary>
        static Rates _Instance = null;

        public Rates()
		{
            _Deactivated = EN_ActivationFilter.Include;
		}

        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' literal in the built SQL or
        /// in a DataTable.Select filter; for example, A'B becomes A''B. Null becomes the empty
        /// string.
        /// </summary>
        private static string EscapeSql(string i_Value)
        {
            return i_Value == null ? "" : i_Value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the Asset_Info rows whose AssetCode equals the given code. The result is null
        /// when the cache is missing or the table has no rows, and an empty array when no code
        /// matches, so callers check for both.
        /// </summary>
        private DataRow[] FindAssetInfo(string i_AssetCode)
        {
            DataRow[] retVal;
            DataRow[] drAssetInfo = null;

            try
            {
                if (Information.IsNothing(Rates.Instance()._dsAsset) == false && Rates.Instance()._dsAsset.Tables["Asset_Info"].Rows.Count > 0)
                {
                    // Select uses DataTable filter syntax, so the escaped code is compared as a
                    // string literal, with the table's CaseSensitive setting deciding case.
                    drAssetInfo = Rates.Instance()._dsAsset.Tables["Asset_Info"].Select("AssetCode = '" + EscapeSql(i_AssetCode) + "'");
                }

                retVal = drAssetInfo;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return retVal;
        }

        /// <summary>
        /// Returns YearBasisShortTerm from the first Asset_Info row for the code as an int, or 0
        /// when no row exists. The value is read as text and parsed with Conversion.Val, so "365"
        /// gives 365 and non-numeric text gives 0.
        /// </summary>
        public static int GetShortTermBasis(string i_AssetCode)
        {
            int retVal;

            try
            {
                DataRow[] drAssetInfo = Rates.Instance().FindAssetInfo(i_AssetCode);

                if (!(Information.IsNothing(drAssetInfo)) && drAssetInfo.Length >= 1)
                {
                    // Conversion.Val takes the leading number of the text. Math.Round then rounds
                    // half to even before the int conversion, so 360.5 becomes 360.
                    retVal = Convert.ToInt32(Math.Round(Conversion.Val(DB_Com_Methods.Get_Record_Value(drAssetInfo[0], "YearBasisShortTerm"))));
                }
                else
                {
                    // DepoToYieldPelroRio replaces any basis other than 360 or 365 with 360, so an
                    // unknown asset ends up on a 360-day basis there.
                    retVal = 0;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return retVal;
        }

        /// <summary>
        /// Builds the shared instance on first use. initialize runs the database queries, so the
        /// first caller pays that cost, and a load failure surfaces from whichever lookup asked
        /// first.
        /// </summary>
        private static Rates Instance()
        {
            try
            {
                if (Rates._Instance == null)
                {
                    _Instance = new Rates();
                    Rates._Instance.initialize();

                }

                return _Instance;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Loads the pair definitions from CrossDef into Pair_Info and adds the asset table as
        /// Asset_Info. It must run before FindPairInfo or FindAssetInfo, which Instance() ensures
        /// for the singleton.
        /// </summary>
        private void initialize()
        {
            StringBuilder strBuilder = new StringBuilder();

            try
            {
                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                _dsAsset = new DataSet();

                // Several columns are aliased, for example Code as PairCode and DecimalRate as
                // RateDecimalPlaces. Filters on Pair_Info must therefore use the alias names, as
                // FindPairInfo does with PairCode.
                strBuilder.Append("SELECT Id PairID, Code PairCode, LongName, DecimalRate RateDecimalPlaces, PointShift, AssetCross AssetCrossFlag, AssetOrder, ");
                strBuilder.Append(" ExoticTradableYN, MinExoticPointsAllowed, MaxExoticPointsAllowed, QuoteType, ");
                strBuilder.Append(" Left_USD_Pair, Right_USD_Pair, Bid_Calculation_Method, Ask_Calculation_Method, Spot_Factor SpotFactor, ActivationFlag ");
                strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC());
                // Exclude keeps only active pairs and Only keeps only inactive ones. Include falls
                // to the default branch, so Pair_Info then holds active and inactive pairs alike.
                switch (_Deactivated)
                {
                    case EN_ActivationFilter.Exclude:
                        strBuilder.Append(" WHERE ActivationFlag = 1 "); //-- show only active asset
                        break;
                    case EN_ActivationFilter.Only:
                        strBuilder.Append(" WHERE ActivationFlag = 0 "); //--show only inactive asset
                        break;
                    default:
                        break;
                }
                
                // The table is created by name first, so a table named Pair_Info exists when
                // FillDataSet is asked to fill it.
                _dsAsset.Tables.Add("Pair_Info");
                objDBAccess.FillDataSet(_dsAsset, strBuilder.ToString(), "Pair_Info");

                // Asset definitions come from Asset.GetAssetInfo rather than from a query here.
                // Renaming the returned table to Asset_Info is what lets FindAssetInfo find it by
                // name.
                DataTable dtAsset = new Asset().GetAssetInfo();
                dtAsset.TableName = "Asset_Info";
                _dsAsset.Tables.Add(dtAsset);
            }

            catch (Exception Ex)
            {
                // A failure in either load is wrapped with a fixed message, and the original
                // exception is kept as InnerException.
                throw new Exception("Error while reading pair info!", Ex);
            }

            finally
            {
                strBuilder = null;
            }
        }

        /// <summary>
        /// Returns the AssetOrder text of the first Pair_Info row whose PairCode matches, or the
        /// empty string when none matches. The FX rate methods treat anything other than STANDARD,
        /// including this empty result, as a pair to look up in reverse.
        /// </summary>
        public static string GetAssetOrder(string i_PairCode)
        {
            string retVal;

            try
            {
                DataRow[] drPairInfo = Rates.Instance().FindPairInfo(i_PairCode);

                if (!(Information.IsNothing(drPairInfo)) && drPairInfo.Length > 0)
                {
                    retVal = DB_Com_Methods.Get_Record_Value(drPairInfo[0], "AssetOrder");
                }
                else
                {
                    retVal = "";
                }
            }
            catch (Exception Ex)
            {
                // Errors, including those from the first-time cache load, reach the caller as a
                // FaultException that carries only the innermost message; the stack trace and the
                // outer messages are not passed on.
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }

            return retVal;
        }


        /// <summary>
        /// Same lookup as FindAssetInfo, but on Pair_Info: null when the cache is absent or empty,
        /// and an empty array when no PairCode matches.
        /// </summary>
        private DataRow[] FindPairInfo(string i_PairCode)
        {
            DataRow[] drPairInfo = null;

            if (Information.IsNothing(Rates.Instance()._dsAsset) == false && Rates.Instance()._dsAsset.Tables["Pair_Info"].Rows.Count > 0)
            {
                drPairInfo = Rates.Instance()._dsAsset.Tables["Pair_Info"].Select("PairCode = '" + EscapeSql(i_PairCode) + "'");
            }

            return drPairInfo;
        }


        /// <summary>
        /// Forwards with an empty calculation mode, so the plain RatesSpotBidAsk table is read
        /// rather than the _MTM one.
        /// </summary>
        public Database_Transaction_Response DBGetFXBidAskRate(string I_strCcy1,string I_strCcy2,string I_strEnableRateFeedDownTimeCheck,
                                                                    string I_strActionIfRateStale, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            
            try
            {
                return this.DBGetFXBidAskRate(I_strCcy1,I_strCcy2,I_strEnableRateFeedDownTimeCheck,I_strActionIfRateStale, "", O_PelroRioRatesInfo);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Fills O_PelroRioRatesInfo with the bid and ask for the pair Ccy1 - Ccy2, plus the two
        /// USD legs behind a cross rate. Returns Db_Successful when a row is found and Db_No_Data
        /// when none is; errors surface as FaultException. The output object must be non-null,
        /// because it is written before the query runs.
        /// </summary>
        public Database_Transaction_Response DBGetFXBidAskRate(string I_strCcy1, string I_strCcy2, string I_strEnableRateFeedDownTimeCheck,
                            string I_strActionIfRateStale, string i_calcMode, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            Database_Transaction_Response functionReturnValue = default(Database_Transaction_Response);

            string strLeftHandsidePair = "";
            string strAssetOrder = "";
            StringBuilder strBuilder = null;
            DataTable dtSpotBidAskRAte = null;

            IFINIQDBAccess objDBAccess = null;

            // ---- Run the Database
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                strBuilder = new StringBuilder();

                // The key uses the spaced format of CrossDef codes, such as EUR - USD. A pair
                // missing from the cache gives an empty order.
                strAssetOrder = Rates.GetAssetOrder((I_strCcy1 + " - " + I_strCcy2)).Trim().ToUpper();

                // string.Compare with ignoreCase false is an exact match, which is why the order
                // text is trimmed and uppercased first.
                if (string.Compare(strAssetOrder, "STANDARD", false)==0)
                {
                    strLeftHandsidePair = I_strCcy1 + " - " + I_strCcy2;
                    // B means the stored orientation matches the request; the query then takes the
                    // bid-side legs for LCY_RATE and RCY_RATE.
                    O_PelroRioRatesInfo.RESULT_BID_ASK = "B";
                }
                else
                {
                    // For any other order the request is reversed. Asking for GBP - EUR when only
                    // EUR - GBP is STANDARD queries EUR - GBP and uses the ask side, marked A.
                    strLeftHandsidePair = I_strCcy2 + " - " + I_strCcy1;
                    O_PelroRioRatesInfo.RESULT_BID_ASK = "A";
                }

                //Apply Rate Downtime Check
                if (string.Compare(Strings.UCase(Strings.Trim(I_strEnableRateFeedDownTimeCheck)), "YES", false)==0
                            | string.Compare(Strings.UCase(Strings.Trim(I_strEnableRateFeedDownTimeCheck)), "Y", false)==0)
                {
                    // DBIsFXRateStale sets IsFXRateStaleYN and FXRateDowntimeReason itself; this
                    // switch reacts only to its status. A missing FXSPOT row becomes an error, the
                    // unsuccessful and error statuses reset the flag to N, and Db_Successful keeps
                    // whatever flag the check found. The check runs only when the enable argument
                    // is YES or Y after trimming and uppercasing.
                    switch (this.DBIsFXRateStale(O_PelroRioRatesInfo))
                    {
                        case Database_Transaction_Response.Db_No_Data:
                            {
                                throw new Exception("No record defined for FXSPOT for Ratefeed downtime check, please contact system administrator");
                            }
                        case Database_Transaction_Response.DB_Unsuccessful:
                            {
                                O_PelroRioRatesInfo.IsFXRateStaleYN = "N";
                                break;
                            }
                        case Database_Transaction_Response.Db_Error:
                            {
                                O_PelroRioRatesInfo.IsFXRateStaleYN = "N";
                                break;
                            }
                    }
                }

                // The outer SELECT turns the inner per-leg columns into LCY_RATE and RCY_RATE,
                // choosing bid or ask legs according to RESULT_BID_ASK. That value is embedded as
                // a literal, so every row carries it.
                strBuilder.Append("SELECT\r\n");
                strBuilder.Append("'" + O_PelroRioRatesInfo.RESULT_BID_ASK + "' AS RESULT_BID_ASK,\r\n");
                strBuilder.Append(" LCY_RATE =\r\n");
                strBuilder.Append(" CASE '" + O_PelroRioRatesInfo.RESULT_BID_ASK + "'\r\n");
                strBuilder.Append(" WHEN 'B'\r\n");
                // The flip flag is Y for method codes starting with R, whose LEFT_ and RIGHT_
                // columns hold the legs the other way round. Picking RIGHT_ then means that, for
                // every listed code, LCY_RATE is a quote of the LR leg.
                strBuilder.Append(" THEN CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE ELSE LEFT_BID_RATE END\r\n");
                strBuilder.Append(" ELSE CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE ELSE LEFT_ASK_RATE END\r\n");
                strBuilder.Append(" END,\r\n");
                strBuilder.Append(" RCY_RATE =\r\n");
                strBuilder.Append(" CASE '" + O_PelroRioRatesInfo.RESULT_BID_ASK + "'\r\n");
                strBuilder.Append(" WHEN 'B' THEN\r\n");
                // RCY_RATE recovers the right leg: for a flipped code it is the right rate times
                // the pair rate; otherwise the pair rate is divided back out. Example for LBDRA
                // with left bid 1.10, right ask 1.25 and zero misc2: PAIR_BID_RATE is 0.88,
                // LCY_RATE is 1.10 and RCY_RATE is 1.10 / 0.88 = 1.25.
                strBuilder.Append(" CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE * PAIR_BID_RATE\r\n");
                strBuilder.Append(" Else\r\n");
                strBuilder.Append(" Case Bid_Calculation_Divide_Multiply\r\n");
                strBuilder.Append(" WHEN 'M' THEN PAIR_BID_RATE / LEFT_BID_RATE -- RIGHT_BID_RATE -- BID * BID\r\n");
                strBuilder.Append(" ELSE LEFT_BID_RATE / PAIR_BID_RATE  -- BID / ASK\r\n");
                strBuilder.Append(" End\r\n");
                strBuilder.Append(" End\r\n");
                strBuilder.Append(" Else\r\n");
                strBuilder.Append(" CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE * PAIR_ASK_RATE\r\n");
                strBuilder.Append(" Else\r\n");
                strBuilder.Append(" Case Bid_Calculation_Divide_Multiply\r\n");
                strBuilder.Append(" WHEN 'M' THEN PAIR_ASK_RATE / LEFT_ASK_RATE -- RIGHT_ASK_RATE -- ASK * ASK\r\n");
                strBuilder.Append(" ELSE LEFT_ASK_RATE / PAIR_ASK_RATE -- ASK / BID\r\n");
                strBuilder.Append(" End\r\n");
                strBuilder.Append(" End\r\n");
                strBuilder.Append(" END,\r\n");
                strBuilder.Append(" CR.*\r\n");
                strBuilder.Append(" From\r\n");
                strBuilder.Append(" (\r\n");
                // Inner query: one row per matching cross definition, joining CrossDef to the
                // rates table twice, LR for the Left_USD_Pair leg and RR for the Right_USD_Pair
                // leg.
                strBuilder.Append(" SELECT\r\n");
                // Method codes are read by position. The first character, L or R, sets the flip
                // flag, and the third character, taken below with SUBSTRING, is D or M. For
                // example, LBDRA maps to left bid divided by right ask, and LBMRB to left bid
                // times right bid.
                strBuilder.Append(" case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip,\r\n");
                strBuilder.Append(" case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,\r\n");
                strBuilder.Append(" CD.Code, CD.Assetorder,\r\n");
                // Each method code maps to one formula on the two legs, rounded to
                // CrossDef.decimalrate places. A code not listed gives NULL, and NULL plus misc2
                // stays NULL, which the C# side reads as 0. CD.misc2 is added to the bid and
                // subtracted from the ask.
                strBuilder.Append(" PAIR_BID_RATE = (CASE Bid_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LADRB' THEN ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'LBMRB' THEN ROUND(LR.SpotBidQuote * RR.SpotBidQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'RBDLA' THEN ROUND(RR.SpotBidQuote / LR.SpotAskQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'LBDRA' THEN ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" END + CD.misc2),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" PAIR_ASK_RATE = (CASE Ask_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LBDRA' THEN ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'LADRB' THEN ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'LAMRA' THEN ROUND(LR.SpotAskQuote * RR.SpotAskQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'RADLB' THEN ROUND(RR.SpotAskQuote / LR.SpotBidQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" End - CD.misc2),\r\n");
                strBuilder.Append(" --------------\r\n");
                // The LEFT_ and RIGHT_ columns keep the raw leg quotes that went into each
                // formula, so the outer query can derive LCY_RATE and RCY_RATE from them.
                strBuilder.Append(" LEFT_BID_RATE = (CASE Bid_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LADRB' THEN LR.SpotAskQuote\r\n");
                strBuilder.Append(" WHEN 'LBMRB' THEN LR.SpotBidQuote\r\n");
                strBuilder.Append(" WHEN 'RBDLA' THEN RR.SpotBidQuote\r\n");
                strBuilder.Append(" WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n");
                strBuilder.Append(" END),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" RIGHT_BID_RATE = (CASE Bid_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LBMRB' THEN RR.SpotBidQuote\r\n");
                strBuilder.Append(" WHEN 'RBDLA' THEN LR.SpotAskQuote\r\n");
                strBuilder.Append(" WHEN 'LBDRA' THEN RR.SpotAskQuote\r\n");
                strBuilder.Append(" END),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" LEFT_ASK_RATE = (CASE Ask_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n");
                strBuilder.Append(" WHEN 'LADRB' THEN LR.SpotAskQuote\r\n");
                strBuilder.Append(" WHEN 'LAMRA' THEN LR.SpotAskQuote\r\n");
                strBuilder.Append(" WHEN 'RADLB' THEN RR.SpotAskQuote\r\n");
                strBuilder.Append(" End),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" RIGHT_ASK_RATE = (CASE Ask_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LADRB' THEN RR.SpotBidQuote\r\n");
                strBuilder.Append(" WHEN 'LAMRA' THEN RR.SpotAskQuote\r\n");
                strBuilder.Append(" WHEN 'RADLB' THEN LR.SpotBidQuote End),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" CD.Left_USD_Pair,\r\n");
                strBuilder.Append(" SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply,\r\n");
                strBuilder.Append(" SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply,\r\n");
                strBuilder.Append(" CD.Right_USD_Pair\r\n");

                //CR-22558 Added Calculation Mode
                string strCalculationMode = Strings.UCase(Strings.Trim(i_calcMode));
                // MTM mode switches both leg joins to RatesSpotBidAsk_MTM. The same choice is
                // repeated for the direct-pair half of the UNION below, so both halves read the
                // same table family.
                if (string.Compare(strCalculationMode, _CALCULATIONMODE, false)==0)
                {
                    strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + " ,  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_MTM LR " + DB_Com_Methods.WRPC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_MTM RR " + DB_Com_Methods.WRPC() + "\r\n");
                }
                else
                {
                    strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + " ,  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk LR " + DB_Com_Methods.WRPC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RR " + DB_Com_Methods.WRPC() + "\r\n");
                }

                // Only cross definitions in STANDARD orientation take part, which is why the pair
                // code was reversed above for non-standard requests.
                strBuilder.Append(" WHERE CD.AssetCross='Y'\r\n");
                strBuilder.Append(" AND UPPER(CD.AssetOrder)='STANDARD'\r\n");
                strBuilder.Append(" AND CD.Left_USD_Pair = LR.PairCode\r\n");
                strBuilder.Append(" AND CD.Right_USD_Pair=RR.PairCode\r\n");
                // The pair code is the only caller-supplied text in the query, and it is escaped
                // before being placed in the literal.
                strBuilder.Append(" AND CD.Code = '" + EscapeSql(strLeftHandsidePair) + "'\r\n");
                // USD - USD is excluded as the pair and as either leg. These three fragments carry
                // no line break, which works because each starts with spaces.
                strBuilder.Append("     AND CD.Code <> 'USD - USD'");
                strBuilder.Append("     AND LR.PairCode <> 'USD - USD'");
                strBuilder.Append("     AND RR.PairCode <> 'USD - USD'");
                strBuilder.Append(" ) as CR\r\n");
                // UNION, not UNION ALL, removes duplicate rows. The second branch supplies direct,
                // non-cross pairs whose quote sits in the rates table itself.
                strBuilder.Append(" Union\r\n");
                strBuilder.Append(" SELECT\r\n");
                // Columns line up by position with the first SELECT's 17 columns and take its
                // names. The two NULLs fill LCY_RATE and RCY_RATE, the two method codes fill the
                // Bid_Flip and Ask_Flip slots, and the eight trailing NULLs fill the four leg
                // rates, the USD pair names and the divide/multiply flags.
                strBuilder.Append("  '" + O_PelroRioRatesInfo.RESULT_BID_ASK + "',\r\n");
                strBuilder.Append(" NULL, NULL,\r\n");
                strBuilder.Append(" Bid_Calculation_Method, Ask_Calculation_Method,\r\n");

                strBuilder.Append(" CD.code, CD.AssetOrder,\r\n");
                // Direct quotes get the same rounding and the same misc2 adjustment as cross
                // rates.
                strBuilder.Append(" ROUND(R.SpotBidQuote,CD.decimalrate)+ CD.misc2 [PAIR_BID_RATE],\r\n");
                strBuilder.Append(" ROUND(R.SpotAskQuote, CD.decimalrate)- CD.misc2 [PAIR_ASK_RATE],\r\n");
                strBuilder.Append(" NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL\r\n");

                if (string.Compare(strCalculationMode, _CALCULATIONMODE, false)==0)
                {
                    strBuilder.Append(" FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_MTM R " + DB_Com_Methods.WRPC() + "\r\n");
                }
                else
                {
                    strBuilder.Append(" FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk R " + DB_Com_Methods.WRPC() + "\r\n");
                }

                strBuilder.Append(" WHERE CD.AssetCross='N'\r\n");
                strBuilder.Append(" AND UPPER(CD.AssetOrder)='STANDARD'\r\n");
                strBuilder.Append(" AND CD.Code = R.PairCode\r\n");
                strBuilder.Append(" AND CD.Code ='" + EscapeSql(strLeftHandsidePair) + "'\r\n");

                // The accessor is opened on the definition database, while every table name is
                // qualified with a database name from PELRORIO_DBN, so one query spans both
                // databases.
                dtSpotBidAskRAte = objDBAccess.GetDataTable(strBuilder.ToString());

                // Only the first row is read. With no row, the rates are zeroed and Db_No_Data is
                // returned without touching the USD leg fields.
                if (! Information.IsNothing(dtSpotBidAskRAte) && dtSpotBidAskRAte.Rows.Count > 0)
                {
                    // A NULL pair rate, for example from an unlisted method code, becomes 0 rather
                    // than an error.
                    O_PelroRioRatesInfo.BidRate = Convert.ToDouble(Interaction.IIf(dtSpotBidAskRAte.Rows[0].IsNull("PAIR_BID_RATE"), 0, dtSpotBidAskRAte.Rows[0]["PAIR_BID_RATE"]));
                    O_PelroRioRatesInfo.AskRate = Convert.ToDouble(Interaction.IIf(dtSpotBidAskRAte.Rows[0].IsNull("PAIR_ASK_RATE"), 0, dtSpotBidAskRAte.Rows[0]["PAIR_ASK_RATE"]));
                    // Only the bid method's divide/multiply flag is exported. For direct pairs it
                    // is NULL and becomes the empty string.
                    O_PelroRioRatesInfo.LCY_To_RCY_Divide_Multiply = Interaction.IIf(dtSpotBidAskRAte.Rows[0].IsNull("Bid_Calculation_Divide_Multiply"), "", dtSpotBidAskRAte.Rows[0]["Bid_Calculation_Divide_Multiply"]).ToString();

                    // For a STANDARD pair, the left currency's USD rate and USD pair map straight
                    // across.
                    if (string.Compare(strAssetOrder, "STANDARD", false)==0)
                    {
                        O_PelroRioRatesInfo.LCY_USD_Rate = Conversion.Val(DB_Com_Methods.Get_Record_Value(dtSpotBidAskRAte.Rows[0], "LCY_RATE"));
                        O_PelroRioRatesInfo.RCY_USD_Rate = Conversion.Val(DB_Com_Methods.Get_Record_Value(dtSpotBidAskRAte.Rows[0], "RCY_RATE"));
                        O_PelroRioRatesInfo.LCY_USD_Pair = DB_Com_Methods.Get_Record_Value(dtSpotBidAskRAte.Rows[0], "Left_USD_Pair");
                        O_PelroRioRatesInfo.RCY_USD_Pair = DB_Com_Methods.Get_Record_Value(dtSpotBidAskRAte.Rows[0], "Right_USD_Pair");
                    }
                    else
                    {
                        // For a reversed lookup the legs are swapped, so LCY still refers to the
                        // caller's first currency. Asking for GBP - EUR when EUR - GBP is stored
                        // gives LCY the stored right leg.
                        O_PelroRioRatesInfo.LCY_USD_Rate = Conversion.Val(DB_Com_Methods.Get_Record_Value(dtSpotBidAskRAte.Rows[0], "RCY_RATE"));
                        O_PelroRioRatesInfo.RCY_USD_Rate = Conversion.Val(DB_Com_Methods.Get_Record_Value(dtSpotBidAskRAte.Rows[0], "LCY_RATE"));
                        O_PelroRioRatesInfo.LCY_USD_Pair = DB_Com_Methods.Get_Record_Value(dtSpotBidAskRAte.Rows[0], "Right_USD_Pair");
                        O_PelroRioRatesInfo.RCY_USD_Pair = DB_Com_Methods.Get_Record_Value(dtSpotBidAskRAte.Rows[0], "Left_USD_Pair");
                    }

                    // The position comes from where USD starts in the leg code, using 1-based
                    // InStr. USD - JPY gives 1 and so L, while EUR - USD gives 7 and so R. A code
                    // without USD gives 0 and also L, and a blank leg, as for direct pairs, gives
                    // the empty string.
                    if (string.Compare(Strings.Trim(O_PelroRioRatesInfo.LCY_USD_Pair), "", false)==0)
                    {
                        O_PelroRioRatesInfo.LCY_USD_Position = "";
                    }
                    else if (Strings.InStr(1, O_PelroRioRatesInfo.LCY_USD_Pair, "USD", CompareMethod.Binary) < 4)
                    {
                        O_PelroRioRatesInfo.LCY_USD_Position = "L";
                    }
                    else
                    {
                        O_PelroRioRatesInfo.LCY_USD_Position = "R";
                    }

                    // Same rule for the right-hand currency's USD leg.
                    if (string.Compare(Strings.Trim(O_PelroRioRatesInfo.RCY_USD_Pair), "", false)==0)
                    {
                        O_PelroRioRatesInfo.RCY_USD_Position = "";
                    }
                    else if (Strings.InStr(1, O_PelroRioRatesInfo.RCY_USD_Pair, "USD", CompareMethod.Binary) < 4)
                    {
                        O_PelroRioRatesInfo.RCY_USD_Position = "L";
                    }
                    else
                    {
                        O_PelroRioRatesInfo.RCY_USD_Position = "R";
                    }

                    functionReturnValue = Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    // Conversion.Val(0) is 0.0. Resetting both rates means a value left from an
                    // earlier call on the same object does not survive a no-data result.
                    O_PelroRioRatesInfo.BidRate = Conversion.Val(0);
                    O_PelroRioRatesInfo.AskRate = Conversion.Val(0);
                    functionReturnValue = Database_Transaction_Response.Db_No_Data;
                }

            }
            catch (Exception ex)
            {
                // Db_Error is assigned, but the method then throws, so callers see the
                // FaultException rather than this status.
                functionReturnValue= Database_Transaction_Response.Db_Error;
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                dtSpotBidAskRAte = null;
                objDBAccess = null;
                strBuilder = null;

            }

            return functionReturnValue;

        }

        
        /// <summary>
        /// Forwards to the five-argument overload. It passes the output object's current BidRate,
        /// as text, in the downtime-check position and an empty stale action; that overload then
        /// reads the plain rates table.
        /// </summary>
        public Database_Transaction_Response DBGetFXBidAskRate(string I_strCcy1, string I_strCcy2, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            try
            {
                return this.DBGetFXBidAskRate(I_strCcy1, I_strCcy2, Convert.ToString(O_PelroRioRatesInfo.BidRate), "", O_PelroRioRatesInfo);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This overload takes the calculation mode as the second argument, between the two
        /// currencies.
        /// </summary>
        public Database_Transaction_Response DBGetFXBidAskRate(string I_strCcy1, string i_calcMode, string I_strCcy2, PelroRioRatesInfo O_PelroRioRatesInfo )
        {
            // Runs the same UNION query as the six-argument overload, with the calculation mode
            // taken from the second argument. It performs no staleness check and writes only
            // BidRate and AskRate; RESULT_BID_ASK and the USD leg fields on the output object are
            // left as they were.
            Database_Transaction_Response functionReturnValue = default(Database_Transaction_Response);
            string strLeftHandsidePair = "";
            // Local counterpart of RESULT_BID_ASK: B for a STANDARD pair and A for a reversed one,
            // embedded in the query text.
            string bidAskFactor = "B";
            DataTable dtSpotBidAskRAte = null;
            StringBuilder strBuilder = null;
            

            string strAssetOrder = "";
            try
            {

                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                strBuilder = new StringBuilder();

                strAssetOrder = Rates.GetAssetOrder((I_strCcy1 + " - " + I_strCcy2)).Trim().ToUpper();

                if (string.Compare(strAssetOrder, "STANDARD", false)==0)
                {
                    strLeftHandsidePair = I_strCcy1 + " - " + I_strCcy2;
                    bidAskFactor = "B";
                }
                else
                {
                    strLeftHandsidePair = I_strCcy2 + " - " + I_strCcy1;
                    bidAskFactor = "A";
                }

                // This query text duplicates the six-argument overload. A change to the rate
                // formulas has to be made in both places for the overloads to keep returning the
                // same rates.
                strBuilder.Append("SELECT\r\n");
                strBuilder.Append("'" + bidAskFactor + "' AS RESULT_BID_ASK,\r\n");
                strBuilder.Append(" LCY_RATE =\r\n");
                strBuilder.Append(" CASE '" + bidAskFactor + "'\r\n");
                strBuilder.Append(" WHEN 'B'\r\n");
                strBuilder.Append(" THEN CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE ELSE LEFT_BID_RATE END\r\n");
                strBuilder.Append(" ELSE CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE ELSE LEFT_ASK_RATE END\r\n");
                strBuilder.Append(" END,\r\n");
                strBuilder.Append(" RCY_RATE =\r\n");
                strBuilder.Append(" CASE '" + bidAskFactor + "'\r\n");
                strBuilder.Append(" WHEN 'B' THEN\r\n");
                strBuilder.Append(" CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE * PAIR_BID_RATE\r\n");
                strBuilder.Append(" Else\r\n");
                strBuilder.Append(" Case Bid_Calculation_Divide_Multiply\r\n");
                strBuilder.Append(" WHEN 'M' THEN PAIR_BID_RATE / LEFT_BID_RATE -- RIGHT_BID_RATE -- BID * BID\r\n");
                strBuilder.Append(" ELSE LEFT_BID_RATE / PAIR_BID_RATE  -- BID / ASK\r\n");
                strBuilder.Append(" End\r\n");
                strBuilder.Append(" End\r\n");
                strBuilder.Append(" Else\r\n");
                strBuilder.Append(" CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE * PAIR_ASK_RATE\r\n");
                strBuilder.Append(" Else\r\n");
                strBuilder.Append(" Case Bid_Calculation_Divide_Multiply\r\n");
                strBuilder.Append(" WHEN 'M' THEN PAIR_ASK_RATE / LEFT_ASK_RATE -- RIGHT_ASK_RATE -- ASK * ASK\r\n");
                strBuilder.Append(" ELSE LEFT_ASK_RATE / PAIR_ASK_RATE -- ASK / BID\r\n");
                strBuilder.Append(" End\r\n");
                strBuilder.Append(" End\r\n");
                strBuilder.Append(" END,\r\n");
                strBuilder.Append(" CR.*\r\n");
                strBuilder.Append(" From\r\n");
                strBuilder.Append(" (\r\n");
                strBuilder.Append(" SELECT\r\n");
                strBuilder.Append(" case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip,\r\n");
                strBuilder.Append(" case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,\r\n");
                strBuilder.Append(" CD.Code, CD.Assetorder,\r\n");
                strBuilder.Append(" PAIR_BID_RATE = (CASE Bid_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LADRB' THEN ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'LBMRB' THEN ROUND(LR.SpotBidQuote * RR.SpotBidQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'RBDLA' THEN ROUND(RR.SpotBidQuote / LR.SpotAskQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'LBDRA' THEN ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" END + CD.misc2),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" PAIR_ASK_RATE = (CASE Ask_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LBDRA' THEN ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'LADRB' THEN ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'LAMRA' THEN ROUND(LR.SpotAskQuote * RR.SpotAskQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" WHEN 'RADLB' THEN ROUND(RR.SpotAskQuote / LR.SpotBidQuote, CD.decimalrate)\r\n");
                strBuilder.Append(" End - CD.misc2),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" LEFT_BID_RATE = (CASE Bid_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LADRB' THEN LR.SpotAskQuote\r\n");
                strBuilder.Append(" WHEN 'LBMRB' THEN LR.SpotBidQuote\r\n");
                strBuilder.Append(" WHEN 'RBDLA' THEN RR.SpotBidQuote\r\n");
                strBuilder.Append(" WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n");
                strBuilder.Append(" END),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" RIGHT_BID_RATE = (CASE Bid_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LBMRB' THEN RR.SpotBidQuote\r\n");
                strBuilder.Append(" WHEN 'RBDLA' THEN LR.SpotAskQuote\r\n");
                strBuilder.Append(" WHEN 'LBDRA' THEN RR.SpotAskQuote\r\n");
                strBuilder.Append(" END),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" LEFT_ASK_RATE = (CASE Ask_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n");
                strBuilder.Append(" WHEN 'LADRB' THEN LR.SpotAskQuote\r\n");
                strBuilder.Append(" WHEN 'LAMRA' THEN LR.SpotAskQuote\r\n");
                strBuilder.Append(" WHEN 'RADLB' THEN RR.SpotAskQuote\r\n");
                strBuilder.Append(" End),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" RIGHT_ASK_RATE = (CASE Ask_Calculation_Method\r\n");
                strBuilder.Append(" WHEN 'LADRB' THEN RR.SpotBidQuote\r\n");
                strBuilder.Append(" WHEN 'LAMRA' THEN RR.SpotAskQuote\r\n");
                strBuilder.Append(" WHEN 'RADLB' THEN LR.SpotBidQuote End),\r\n");
                strBuilder.Append(" --------------\r\n");
                strBuilder.Append(" CD.Left_USD_Pair,\r\n");
                strBuilder.Append(" SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply,\r\n");
                strBuilder.Append(" SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply,\r\n");
                strBuilder.Append(" CD.Right_USD_Pair\r\n");


                //CR-22558 Added Calculation Mode
                string strCalculationMode = Strings.UCase(Strings.Trim(i_calcMode));
                if (string.Compare(strCalculationMode, _CALCULATIONMODE, false)==0)
                {
                    strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + " ,  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_MTM LR " + DB_Com_Methods.WRPC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_MTM RR " + DB_Com_Methods.WRPC() + "\r\n");
                }
                else
                {
                    strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + " ,  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk LR " + DB_Com_Methods.WRPC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RR " + DB_Com_Methods.WRPC() + "\r\n");
                }

                strBuilder.Append(" WHERE CD.AssetCross='Y'\r\n");
                strBuilder.Append(" AND UPPER(CD.AssetOrder)='STANDARD'\r\n");
                strBuilder.Append(" AND CD.Left_USD_Pair = LR.PairCode\r\n");
                strBuilder.Append(" AND CD.Right_USD_Pair=RR.PairCode\r\n");
                strBuilder.Append(" AND CD.Code = '" + EscapeSql(strLeftHandsidePair) + "'\r\n");
                strBuilder.Append("     AND CD.Code <> 'USD - USD'");
                strBuilder.Append("     AND LR.PairCode <> 'USD - USD'");
                strBuilder.Append("     AND RR.PairCode <> 'USD - USD'");
                strBuilder.Append(" ) as CR\r\n");
                // As in the other overload, the direct-pair branch must keep 17 columns in the
                // same order as the cross branch for the UNION to line up.
                strBuilder.Append(" Union\r\n");
                strBuilder.Append(" SELECT\r\n");
                strBuilder.Append("  '" + bidAskFactor + "',\r\n");
                strBuilder.Append(" NULL, NULL,\r\n");
                strBuilder.Append(" Bid_Calculation_Method, Ask_Calculation_Method,\r\n");

                strBuilder.Append(" CD.code, CD.AssetOrder,\r\n");
                strBuilder.Append(" ROUND(R.SpotBidQuote,CD.decimalrate)+ CD.misc2 [PAIR_BID_RATE],\r\n");
                strBuilder.Append(" ROUND(R.SpotAskQuote, CD.decimalrate)- CD.misc2 [PAIR_ASK_RATE],\r\n");
                strBuilder.Append(" NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL\r\n");

                if (string.Compare(strCalculationMode, _CALCULATIONMODE, false)==0)
                {
                    strBuilder.Append(" FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_MTM R " + DB_Com_Methods.WRPC() + "\r\n");
                }
                else
                {
                    strBuilder.Append(" FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk R " + DB_Com_Methods.WRPC() + "\r\n");
                }

                strBuilder.Append(" WHERE CD.AssetCross='N'\r\n");
                strBuilder.Append(" AND UPPER(CD.AssetOrder)='STANDARD'\r\n");
                strBuilder.Append(" AND CD.Code = R.PairCode\r\n");
                strBuilder.Append(" AND CD.Code ='" + EscapeSql(strLeftHandsidePair) + "'\r\n");

                dtSpotBidAskRAte = null;
                dtSpotBidAskRAte = objDBAccess.GetDataTable(strBuilder.ToString());

                // Only the two pair rates are read, with NULL becoming 0. With no row, both are
                // zeroed and Db_No_Data is returned.
                if (!Information.IsNothing(dtSpotBidAskRAte) && dtSpotBidAskRAte.Rows.Count > 0)
                {
                    O_PelroRioRatesInfo.BidRate = Convert.ToDouble(Interaction.IIf(dtSpotBidAskRAte.Rows[0].IsNull("PAIR_BID_RATE"), 0, dtSpotBidAskRAte.Rows[0]["PAIR_BID_RATE"]));
                    O_PelroRioRatesInfo.AskRate = Convert.ToDouble(Interaction.IIf(dtSpotBidAskRAte.Rows[0].IsNull("PAIR_ASK_RATE"), 0, dtSpotBidAskRAte.Rows[0]["PAIR_ASK_RATE"]));
                    functionReturnValue = Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    O_PelroRioRatesInfo.BidRate = Conversion.Val(0);
                    O_PelroRioRatesInfo.AskRate = Conversion.Val(0);
                    functionReturnValue = Database_Transaction_Response.Db_No_Data;
                }

            }

            catch (Exception Ex)
            {
                functionReturnValue = Database_Transaction_Response.Db_Error;
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }

            finally
            {
                dtSpotBidAskRAte = null;
		        strBuilder = null;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns the spot bid and ask for Ccy1 - Ccy2 of one asset type, computed in SQL. Non-USD
        /// pairs are built from their two USD legs, USD pairs come straight from the rates table,
        /// and the outer filter keeps whichever orientation of the requested code is STANDARD.
        /// Results go to BidSpot and AskSpot; the status is Db_Successful or Db_No_Data, and a
        /// FaultException is thrown when a quote cannot be parsed or anything fails.
        /// </summary>
        public Database_Transaction_Response DBGetFXBidAskRateUsingSQL(string I_strCcy1, string I_strCcy2, string i_calcMode, string I_TypeAsset, PelroRioRatesInfo O_PelroRioRatesInfo)
        {
            Database_Transaction_Response functionReturnValue = default(Database_Transaction_Response);
            
            StringBuilder strBuilder = null;
            IFINIQDBAccess objDBAccess = null;
            
            try
            {
                string strFxBidAsk = I_strCcy1 + " - " + I_strCcy2;

                strBuilder = new StringBuilder();
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // The outer SELECT wraps a UNION of derived cross quotes and direct USD quotes, so
                // the final WHERE filters both halves by code at once.
                strBuilder.Append("SELECT * FROM (");
                // LCY_CCY_POS and RCY_CCY_POS are concatenated into a two-letter case, LL, RR, LR
                // or RL, one letter per leg.
                strBuilder.Append(" SELECT DT.Code, DT.AssetOrder, SpotBidQuote = ROUND(CASE(DT.LCY_CCY_POS + DT.RCY_CCY_POS)");
                // LL means both leg codes have USD second, as EUR - USD and GBP - USD for EUR -
                // GBP. The bid is then the left leg's bid over the right leg's ask, so 1.10 / 1.25
                // gives 0.88 before rounding. RR divides the other way round, and LR and RL both
                // multiply the two bids, or the two asks for SpotAskQuote.
                strBuilder.Append(" WHEN 'LL' THEN DT.LCY_USD_BID / DT.RCY_USD_ASK");
                strBuilder.Append(" WHEN 'RR' THEN DT.RCY_USD_BID / DT.LCY_USD_ASK");
                strBuilder.Append(" WHEN 'LR' THEN DT.RCY_USD_BID * DT.LCY_USD_BID");
                strBuilder.Append(" WHEN 'RL' THEN DT.RCY_USD_BID * DT.LCY_USD_BID");
                strBuilder.Append(" END, DT.ROUND_DIGITS),");
                strBuilder.Append(" SpotAskQuote =  ROUND(CASE(DT.LCY_CCY_POS + DT.RCY_CCY_POS)");
                strBuilder.Append(" WHEN 'LL' THEN DT.LCY_USD_ASK / DT.RCY_USD_BID");
                strBuilder.Append(" WHEN 'RR' THEN DT.RCY_USD_ASK / DT.LCY_USD_BID");
                strBuilder.Append(" WHEN 'LR' THEN DT.RCY_USD_ASK * DT.LCY_USD_ASK");
                strBuilder.Append(" WHEN 'RL' THEN DT.RCY_USD_ASK * DT.LCY_USD_ASK");
                strBuilder.Append(" END, DT.ROUND_DIGITS),");
                strBuilder.Append(" DT.ROUND_DIGITS AS DecimalRate");
                strBuilder.Append(" FROM (");
                // Inner derivation: CM is the requested cross definition, CL and CR are its left
                // and right USD legs in CrossDef, and RL and RR are their quotes.
                strBuilder.Append(" SELECT CM.Code, CM.AssetOrder, CM.DecimalRate AS ROUND_DIGITS, CL.Code AS LCY_USD_PAIR, CR.Code AS RCY_USD_PAIR,");
                strBuilder.Append(" RL.SpotBidQuote LCY_USD_BID, RR.SpotBidQuote AS RCY_USD_BID, RL.SpotAskQuote LCY_USD_ASK,");
                strBuilder.Append(" RR.SpotAskQuote AS RCY_USD_ASk,");
                // The letter is R when the leg code starts with USD, as in USD - JPY, and L
                // otherwise, as in EUR - USD. This is the reverse of the mapping used for
                // LCY_USD_Position in DBGetFXBidAskRate, where a leading USD gives L.
                strBuilder.Append(" CASE CHARINDEX ('USD', CL.Code)");
                strBuilder.Append(" WHEN 1 THEN 'R'");
                strBuilder.Append(" Else 'L'");
                strBuilder.Append(" END AS LCY_CCY_POS,");
                strBuilder.Append(" CASE CHARINDEX ('USD', CR.Code)");
                strBuilder.Append(" WHEN 1 THEN 'R'");
                strBuilder.Append(" Else 'L'");
                strBuilder.Append(" END As RCY_CCY_POS");

                //CR-22558 Added Calculation Mode
                string strCalculationMode = Strings.UCase(Strings.Trim(i_calcMode));
                // MTM mode switches both leg quote tables, and later the direct-quote table, to
                // RatesSpotBidAsk_MTM.
                if (string.Compare(strCalculationMode, _CALCULATIONMODE, false)==0)
                {
                    strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CM WITH(NOLOCK), " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CL WITH(NOLOCK),");
                    strBuilder.Append(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CR WITH(NOLOCK), " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_MTM RL WITH(NOLOCK),");
                    strBuilder.Append(" " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_MTM RR WITH(NOLOCK)");
                }
	            else
                {
	                strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CM WITH(NOLOCK), " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CL WITH(NOLOCK),");
	                strBuilder.Append(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CR WITH(NOLOCK), " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RL WITH(NOLOCK),");
	                strBuilder.Append(" " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RR WITH(NOLOCK)");
                }
	            strBuilder.Append(" WHERE UPPER(CM.AssetOrder) IN ('STANDARD') ");
	            // CM is always filtered by TypeAsset. The legs CL and CR get the same filter only
	            // when the accessor reports a TypeAsset column in CrossDef, and that check is made
	            // on every call.
	            strBuilder.Append(" AND CM.TypeAsset = " + Core_String.QuotedString(I_TypeAsset) + " ");
                if (objDBAccess.ColumnExists("CrossDef", "TypeAsset"))
                {
	                strBuilder.Append(" AND CL.TypeAsset = " + Core_String.QuotedString(I_TypeAsset) + " ");
	                strBuilder.Append(" AND CR.TypeAsset = " + Core_String.QuotedString(I_TypeAsset) + " ");
	            }
                // Only active crosses without USD in their code are derived here, because USD
                // pairs come from the second half of the UNION.
                strBuilder.Append(" AND CM.ActivationFlag = 1");
	            strBuilder.Append(" AND CM.code NOT LIKE '%USD%'");
	            // A left leg qualifies when both of its assets are drawn from USD and the cross's
	            // first asset and it is STANDARD, so for EUR - GBP it is whichever of EUR - USD or
	            // USD - EUR is standard. The right leg is matched the same way against the second
	            // asset.
	            strBuilder.Append(" AND (CL.Asset1 IN ('USD', CM.Asset1) AND CL.Asset2 IN ('USD', CM.Asset1) AND UPPER(CL.AssetOrder) = 'STANDARD')");
	            strBuilder.Append(" AND (CR.Asset1 IN ('USD', CM.Asset2) AND CR.Asset2 IN ('USD', CM.Asset2) AND UPPER(CR.AssetOrder) = 'STANDARD')");
	            strBuilder.Append(" AND (CL.Code = RL.PairCode) AND (CR.Code = RR.PairCode)");
                strBuilder.Append(" AND CM.Code <> 'USD - USD'");
                strBuilder.Append(" AND CL.Code <> 'USD - USD'");
                // USD - USD is excluded for the cross, the left leg and both quote rows. CR.Code
                // is covered through RR.PairCode, which must equal it.
                strBuilder.Append(" AND RL.PairCode <> 'USD - USD'");
                strBuilder.Append(" AND RR.PairCode <> 'USD - USD'");
                strBuilder.Append("     ) AS DT");
                strBuilder.Append(" UNION");
                // Direct half: every active USD pair of the asset type, with quotes rounded to the
                // pair's DecimalRate and no misc2 adjustment. It has no AssetOrder filter of its
                // own; the outer WHERE applies STANDARD to both halves.
                strBuilder.Append(" SELECT UR.PairCode, CM.AssetOrder, ROUND(UR.SpotBidQuote, CM.DecimalRate), ROUND(UR.SpotAskQuote, CM.DecimalRate), CM.DecimalRate");
                
             	if (string.Compare(strCalculationMode, _CALCULATIONMODE, false)==0)
	                strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_MTM UR WITH(NOLOCK), " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CM WITH(NOLOCK)");
	            else
	                strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk UR WITH(NOLOCK), " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CM WITH(NOLOCK)");
                
                strBuilder.Append(" WHERE UR.PairCode LIKE '%USD%' AND CM.Code = UR.PairCode ");
	            strBuilder.Append(" AND CM.TypeAsset = " + Core_String.QuotedString(I_TypeAsset) + " ");
                strBuilder.Append(" AND CM.ActivationFlag = 1");
                strBuilder.Append(" ) AS AP");
	            // Accepts the requested code or its reverse, built from the last three and first
	            // three characters, so EUR - GBP also matches GBP - EUR. This relies on
	            // three-letter codes joined by " - ". The matched row's quotes are taken as
	            // stored, in whichever orientation matched.
	            strBuilder.Append(" WHERE CODE IN ('" + EscapeSql(strFxBidAsk) + "', RIGHT('" + EscapeSql(strFxBidAsk) + "',3) + ' - ' + LEFT('" + EscapeSql(strFxBidAsk) + "',3)) ");
	            strBuilder.Append(" AND UPPER(AssetOrder) = 'STANDARD'");
                
	            IFINIQDBAccess objDB = objDBAccess;
	            DataTable dtSpotBidAskRate = new DataTable();
	            dtSpotBidAskRate = objDB.GetDataTable(strBuilder.ToString());
                
	            // Only the first row is read. With none, the status is Db_No_Data and the output
	            // spot fields are not touched.
	            if (dtSpotBidAskRate.Rows.Count > 0)
	            {
	                // The quote arrives as text and is parsed with double.TryParse, which uses the
	                // current culture. A failed parse still writes 0 to BidSpot before the failure
	                // is reported.
	                string strSpotBidQuote = DB_Com_Methods.Get_Record_Value(dtSpotBidAskRate.Rows[0], "SpotBidQuote");
                    double dblSpotRate;
	                bool bSuccess = double.TryParse(strSpotBidQuote, out dblSpotRate);
                    O_PelroRioRatesInfo.BidSpot = dblSpotRate;
	                if (bSuccess)
	                {
                        string strSpotAskQuote = DB_Com_Methods.Get_Record_Value(dtSpotBidAskRate.Rows[0], "SpotAskQuote");
		                bSuccess = double.TryParse(strSpotAskQuote, out dblSpotRate);
                        O_PelroRioRatesInfo.AskSpot = dblSpotRate;
		                if (bSuccess)
		                {
		                    // Returning from inside try still runs the finally block.
		                    functionReturnValue = Database_Transaction_Response.Db_Successful;
		                    return functionReturnValue;
		                }
	                }
	                // Both parse failures end here. The thrown message is rewrapped into a
	                // FaultException by the catch below, so Db_Unsuccessful is never actually
	                // returned.
	                functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
		            throw new Exception("Invalid bid ask rate for " + strFxBidAsk + "!");
	           }
	           else
	           {
	               functionReturnValue = Database_Transaction_Response.Db_No_Data;
	           }
	       }
           catch (Exception Ex)
            {
                functionReturnValue= Database_Transaction_Response.Db_Error;
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
		        objDBAccess = null;
		        strBuilder = null;
	        }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns the interest rate for a currency at a tenor in days by interpolating the MR
        /// money-rate curve with the default linear method. When DepoYN is N, the rate is then
        /// converted with DepoToYieldPelroRio using the currency's short-term year basis. The ini*
        /// arguments stand in for settings otherwise read through the INI reader.
        /// </summary>
        public double GetInterestRate(string Ccy, long Days, string DepoYN, string SingleRateYN, string BidMidAskBMA, string i_RateSetName, string i_RateSetType,
                            string iniUseRateSet, string iniDCDDefaultBidMidAskChoice, string iniDCDInterestRatesBidAskAllowed, string i_calcMode)
        {
            double GetInterestRate = default(double);
            string InterestRatesBidAskAllowed = string.Empty;
            PelroRioRatesInfo Return_Yield = new PelroRioRatesInfo();
            try
            {
                // Bid/mid/ask resolution runs only when no choice is passed.
                if (string.Compare(BidMidAskBMA, "", false)==0)
                {
                    // The default choice is read from the INI file, falling back to M, only when
                    // the ini argument is empty.
                    if (string.Compare(iniDCDDefaultBidMidAskChoice, "", false)==0)
                    {
                        BidMidAskBMA = PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "DCDDefaultBidMidAskChoice", "M");
                    }

                    // The bid/ask permission is read from the INI file, defaulting to NO, only
                    // when the ini argument is empty.
                    if (string.Compare(iniDCDInterestRatesBidAskAllowed, "", false)==0)
                    {
                        InterestRatesBidAskAllowed = PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "DCDInterestRatesBidAskAllowed", "NO");
                    }

                    // A permission starting with N forces mid. An empty permission string has an
                    // empty first character, so it does not force mid.
                    if (string.Compare(Strings.Left(InterestRatesBidAskAllowed.ToUpper(), 1), "N", false)==0)
                    {
                        BidMidAskBMA = "M";
                    }
                }

                // The curve is always type MR with linear interpolation, no second currency and
                // entity 0. SingleRateYN decides between the money-rate tables and the yield
                // curve, where BidMidAskBMA picks the column.
                GetInterestRate = Interpolation(Days, "MR", Ccy, "", _DEFAULT_INTERPOLATION, SingleRateYN, BidMidAskBMA, i_RateSetName, i_RateSetType, iniUseRateSet,0,"N",i_calcMode);


                // The flag is uppercased, so n and N both convert. Any other value returns the
                // interpolated rate unchanged.
                if (string.Compare(Strings.UCase(DepoYN), "N", false)==0)
                {
                    // A currency with no asset row gives basis 0, which DepoToYieldPelroRio treats
                    // as 360.
                    double Basis = Rates.GetShortTermBasis(Ccy);

                    // Only a return of 1 means a yield was written. With a zero tenor it returns 0
                    // and the interpolated rate is kept.
                    if (this.DepoToYieldPelroRio(GetInterestRate, Days, Basis, Return_Yield) == 1)
                    {
                        GetInterestRate = Return_Yield.Return_Yield;
                    }
                }
            }
            catch (Exception Ex)
            {
                // The 1 is never seen, because the throw follows; callers receive a FaultException
                // instead.
                GetInterestRate = 1;
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            return GetInterestRate;
        }

        /// <summary>
        /// Checks whether the FXSPOT feed in RateFeed_Master is stale and writes a stale flag and a
        /// reason into the output object. Returns Db_Successful when the row exists and Db_No_Data
        /// when it does not; the query always targets the FXSPOT row.
        /// </summary>
        public Database_Transaction_Response DBIsFXRateStale(PelroRioRatesInfo O_PelroRioRatesInfo, string I_strRateFeedDowntimeCheckLevel="", 
                                                                    long I_lngRateFeedDownTimeThreshold=0, string I_strCurrencyPair="")
        {
            Database_Transaction_Response functionReturnValue = default(Database_Transaction_Response);

            StringBuilder strBuilder = null;
            DataTable dtRateFeedInfo = null;

            try
            {
                strBuilder = new StringBuilder();
                dtRateFeedInfo = new DataTable();
                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                string strShowRFReasonDefault="";
                //Default text shown to end user
                strShowRFReasonDefault="FX spot rate is STALE,\r\n this could be due to fx spot ratefeed is down.\r\n Please contact trader";
                // Both output fields are reset before the query, so a failure leaves N and an
                // empty reason rather than a value from an earlier call.
                O_PelroRioRatesInfo.IsFXRateStaleYN="N";
                O_PelroRioRatesInfo.FXRateDowntimeReason="";

                strBuilder.Append("SELECT RF_CODE,RF_Last_Record_Updated_At ,");
                strBuilder.Append(" STALE_YN = case");
                // STALE_YN is Y when more seconds have passed since the last update than the row's
                // threshold; a row updated 90 seconds ago with a threshold of 60 is stale. A NULL
                // timestamp or threshold makes the comparison unknown, so the ELSE branch gives N.
                strBuilder.Append(" WHEN datediff(s, RF_Last_Record_Updated_At ,getdate()) > rf_downtime_threshold_seconds THEN 'Y'");
                strBuilder.Append(" Else 'N' END");
                strBuilder.Append(" ,RF_Downtime_Reason");
                strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RateFeed_Master " + DB_Com_Methods.WRPC());
                strBuilder.Append(" WHERE RF_CODE In('FXSPOT')");

                dtRateFeedInfo = objDBAccess.GetDataTable(strBuilder.ToString());

                if (!Information.IsNothing(dtRateFeedInfo) && dtRateFeedInfo.Rows.Count > 0)
                {
                    // The CASE always yields Y or N, but a NULL is still mapped to N. A NULL
                    // reason is replaced by the default text.
                    O_PelroRioRatesInfo.IsFXRateStaleYN = Interaction.IIf(dtRateFeedInfo.Rows[0].IsNull("STALE_YN"), "N", DB_Com_Methods.Get_Record_Value(dtRateFeedInfo.Rows[0], "STALE_YN")).ToString();
                    O_PelroRioRatesInfo.FXRateDowntimeReason = Interaction.IIf(dtRateFeedInfo.Rows[0].IsNull("RF_Downtime_Reason"), strShowRFReasonDefault, DB_Com_Methods.Get_Record_Value(dtRateFeedInfo.Rows[0], "RF_Downtime_Reason")).ToString();
                    functionReturnValue = Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    // With no FXSPOT row, the feed is reported as not stale but with the default
                    // reason. DBGetFXBidAskRate turns this Db_No_Data into an error.
                    O_PelroRioRatesInfo.IsFXRateStaleYN="N";
                    O_PelroRioRatesInfo.FXRateDowntimeReason=strShowRFReasonDefault;
                    functionReturnValue = Database_Transaction_Response.Db_No_Data;
                }

                dtRateFeedInfo = null;

            }
            catch (Exception Ex)
            {
                functionReturnValue = Database_Transaction_Response.Db_Error;

                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }

            finally
            {

                strBuilder = null;
                dtRateFeedInfo = null;
            }
            return functionReturnValue;
        }


        /// <summary>
        /// Loads an ordered set of (Xaxis, Yaxis) points for curve type IType and returns the value
        /// at xvalue. The value is clamped to the end points, otherwise evaluated with method S
        /// (linear), C (cubic spline) or L (least squares), and rounded to 6 decimals. The types
        /// are MR (money rates or yield curve), MS (money spreads), OS (option spreads) and SS
        /// (sales spreads); a curve with no rows gives 0.
        /// </summary>
        public double Interpolation(double xvalue, string IType, string strCcy1, string strCcy2, string IMethod, string SingleRateYN="Y", string BidMidAskBMA="M", 
                                                 string i_RateSetName="", string i_RateSetType="", string i_UseRateSet="N", 
                                                int I_vntEntity_Id=0, string i_EnableMultiEntity="N", string i_calcMode="")
        {
            double Interpolation = default(double);

            double[] X = null;
            double[] Y = null;

            StringBuilder strBuilder = null;
            IFINIQDBAccess objDBAccess = null;
            try
            {
                strBuilder = new StringBuilder();
                // This accessor is opened on the rates database, whereas the FX methods use the
                // definition database and qualify tables by name.
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                // An empty method falls back to linear, and an empty single-rate flag falls back
                // to Y.
                if (string.Compare(IMethod, "", false)==0)
                {
                    IMethod = _DEFAULT_INTERPOLATION;
                }
                if (string.Compare(SingleRateYN, "", false)==0)
                {
                    SingleRateYN = "Y";
                }

                DataTable objTable;
                // MR with SingleRateYN Y reads money-market yields by maturity. The rate-set
                // tables, filtered by entity name and with an MTM variant, are used only when
                // i_UseRateSet is Y or YES after trimming and uppercasing.
                if (string.Compare(IType.Trim().ToUpper(), "MR", false)==0 & string.Compare(SingleRateYN.Trim().ToUpper(), "Y", false)==0)
                {
                    if (string.Compare(i_UseRateSet.Trim().ToUpper(), "YES", false)==0 | string.Compare(i_UseRateSet.Trim().ToUpper(), "Y", false)==0)
                    {
                        //CR-22558 Added Calculation Mode
                        string strCalculationMode = Strings.UCase(Strings.Trim(i_calcMode));
                        if (string.Compare(strCalculationMode, _CALCULATIONMODE, false)==0)
                        {
                            strBuilder.Append(" SELECT A.MoneyMaturity as Xaxis, A.MoneyYield as Yaxis");
                            strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_RatesMoney_MTM A" + DB_Com_Methods.WNLC());
                            strBuilder.Append(" WHERE A.CurrencyMnemonic='" + EscapeSql(strCcy1) + "'");
                            strBuilder.Append(" AND RMY_Entity_Name='" + EscapeSql(i_RateSetName) + "'");
                            strBuilder.Append(" ORDER BY A.MoneyMaturity ASC");
                        }
                        else
                        {
                            strBuilder.Append(" SELECT A.MoneyMaturity as Xaxis, A.MoneyYield as Yaxis");
                            strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_RatesMoney A" + DB_Com_Methods.WNLC());
                            strBuilder.Append(" WHERE A.CurrencyMnemonic='" + EscapeSql(strCcy1) + "'");
                            strBuilder.Append(" AND RMY_Entity_Name='" + EscapeSql(i_RateSetName) + "'");
                            strBuilder.Append(" ORDER BY A.MoneyMaturity ASC");
                        }
                    }
                    else
                    {
                        // Without a rate set, the plain RatesMoney table is read whatever the
                        // calculation mode.
                        strBuilder.Append(" SELECT A.MoneyMaturity as Xaxis, A.MoneyYield as Yaxis ");
                        strBuilder.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesMoney A " + DB_Com_Methods.WNLC());
                        strBuilder.Append("WHERE A.CurrencyMnemonic='" + EscapeSql(strCcy1) + "' ");
                        strBuilder.Append("ORDER BY A.MoneyMaturity ASC");
                    }
                }

                // MR with SingleRateYN N reads the yield curve by tenor in days. The Y-axis column
                // follows BidMidAskBMA, and anything other than B or A, including empty, gives
                // mid.
                if (string.Compare(IType.Trim().ToUpper(), "MR", false)==0 & string.Compare(SingleRateYN.Trim().ToUpper(), "N", false)==0)
                {
                    string strBMA = BidMidAskBMA.Trim().ToUpper();

                    string strdbColumn;

                    switch (strBMA)
                    {
                        case "M":
                            strdbColumn = "YCRateMid";
                            break;
                        case "B":
                            strdbColumn = "YCRateBid";
                            break;
                        case "A":
                            strdbColumn = "YCRateAsk";
                            break;
                        default:
                            strdbColumn = "YCRateMid";
                            break;
                    }

                    strBuilder.Append("SELECT A.YCTenorDays as Xaxis, A." + strdbColumn + " as Yaxis");

                    //CR-22558 Added Calculation Mode
                    string strCalculationMode = Strings.UCase(Strings.Trim(i_calcMode));
                    if (string.Compare(strCalculationMode, _CALCULATIONMODE, false)==0)
                    {
                        strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSYieldCurve_MTM A" + DB_Com_Methods.WNLC());
                    }
                    else
                    {
                        strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve A" + DB_Com_Methods.WNLC());
                    }

                    strBuilder.Append(" WHERE A.YCCurrency ='" + EscapeSql(strCcy1) + "'");
                    // Only the curve flagged as master for the currency is read.
                    strBuilder.Append(" AND YCMasterCurveYN = 'Y'");
                    strBuilder.Append(" ORDER BY A.YCTenorDays ASC");
                }

                if (string.Compare(IType.Trim().ToUpper(), "MS", false)==0)
                {
                    // For MS, only the first letter of i_UseRateSet is checked after uppercasing,
                    // so any value starting with y selects the rate-set tables. An empty value is
                    // replaced by a space, so it never selects them.
                    if (string.Compare(Strings.Left(Interaction.IIf(string.Compare(i_UseRateSet, "", false)==0, " ", i_UseRateSet).ToString(), 1).ToUpper(), "Y", false)==0)
                    {
                        strBuilder.Append(" SELECT A.MoneyMaturity as Xaxis, A.MoneySpread as Yaxis");
                        
                        //CR-22558 Added Calculation Mode
                        string strCalculationMode = Strings.UCase(Strings.Trim(i_calcMode));
                        if (string.Compare(strCalculationMode, _CALCULATIONMODE, false)==0)
                        {
                            strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_RatesMoney_MTM A" + DB_Com_Methods.WNLC());
                        }
                        else
                        {
                            strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_RatesMoney A" + DB_Com_Methods.WNLC());
                        }

                        strBuilder.Append(" WHERE A.CurrencyMnemonic='" + EscapeSql(strCcy1) + "'");
                        strBuilder.Append(" AND RMY_Entity_Name='" + EscapeSql(i_RateSetName) + "'");
                        strBuilder.Append(" ORDER BY A.MoneyMaturity ASC");
                    }
                    else
                    {
                        strBuilder.Append(" SELECT A.MoneyMaturity as Xaxis, A.MoneySpread as Yaxis ");
                        strBuilder.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesMoney A " + DB_Com_Methods.WNLC());
                        strBuilder.Append("WHERE A.CurrencyMnemonic='" + EscapeSql(strCcy1) + "' ");
                        strBuilder.Append("ORDER BY A.MoneyMaturity ASC");
                    }
                }

                // OS and SS compare IType exactly, without the Trim and ToUpper used for MR and
                // MS, so "os" or a padded value matches neither branch.
                if (string.Compare(IType, "OS", false)==0)
                {
                    // With multi-entity enabled, the rate-set spread tables are also filtered by
                    // the numeric entity id, not just the currency pair.
                    if (string.Compare(i_EnableMultiEntity.Trim().ToUpper(), "YES", false)==0 | string.Compare(i_EnableMultiEntity.Trim().ToUpper(), "Y", false)==0)
                    {

                        strBuilder.Append(" SELECT OptionMaturity as Xaxis, OptionSpread as Yaxis");
                        strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread " + DB_Com_Methods.WNLC());
                        strBuilder.Append("WHERE DepositCurrency = '" + EscapeSql(strCcy1) + "' ");
                        strBuilder.Append("AND AlternateCurrency = '" + EscapeSql(strCcy2) + "' ");
                        strBuilder.Append("AND ROS_Entity_Id = " + Convert.ToString(I_vntEntity_Id));
                        strBuilder.Append(" ORDER BY (OptionMaturity) ASC");
                    }
                    else
                    {
                        strBuilder.Append(" SELECT OptionMaturity as Xaxis, OptionSpread as Yaxis");
                        strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesOptionSpread " + DB_Com_Methods.WNLC());
                        strBuilder.Append("WHERE DepositCurrency = '" + EscapeSql(strCcy1) + "' ");
                        strBuilder.Append("AND AlternateCurrency = '" + EscapeSql(strCcy2) + "' ");
                        strBuilder.Append(" ORDER BY (OptionMaturity) ASC");
                    }
                }

                // SS follows the same pattern as OS, on the sales-spread tables.
                if (string.Compare(IType, "SS", false)==0)
                {
                    if (string.Compare(i_EnableMultiEntity.Trim().ToUpper(), "YES", false)==0 | string.Compare(i_EnableMultiEntity.Trim().ToUpper(), "Y", false)==0)
                    {
                        strBuilder.Append(" SELECT A.SalesMaturity as Xaxis, A.SalesSpread as Yaxis");
                        strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_SalesSpread A " + DB_Com_Methods.WNLC());
                        strBuilder.Append("WHERE A.DepositCurrency = '" + EscapeSql(strCcy1) + "' ");
                        strBuilder.Append("AND A.AlternateCurrency = '" + EscapeSql(strCcy2) + "' ");
                        strBuilder.Append("AND RSS_Entity_Id = " + Convert.ToString(I_vntEntity_Id));
                        strBuilder.Append(" ORDER BY (A.SalesMaturity)");
                    }
                    else
                    {
                        strBuilder.Append(" SELECT A.SalesMaturity as Xaxis, A.SalesSpread as Yaxis");
                        strBuilder.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSalesSpread A " + DB_Com_Methods.WNLC());
                        strBuilder.Append("WHERE A.DepositCurrency = '" + EscapeSql(strCcy1) + "' ");
                        strBuilder.Append("AND A.AlternateCurrency = '" + EscapeSql(strCcy2) + "' ");
                        strBuilder.Append(" ORDER BY (A.SalesMaturity)");
                    }
                }

                // The type branches are mutually exclusive, so at most one query has been appended
                // by this point.
                objTable = objDBAccess.GetDataTable(strBuilder.ToString());

                int iRC = 0;

                if (!(Information.IsNothing(objTable)) && objTable.Rows.Count > 0)
                {
                    // Rows are copied in the query's ascending X order, which the clamping below
                    // and all three evaluators depend on. NULL coordinates become 0.
                    for (iRC = 0; iRC < objTable.Rows.Count; iRC++)
                    {
                        // Each pass resizes both arrays to one more than the rows copied so far,
                        // so they end one slot longer than the data. The evaluators receive the
                        // last data index, not the array length.
                        Array.Resize(ref X, iRC + 2);
                        Array.Resize(ref Y, iRC + 2);
                        X[iRC] = Convert.ToDouble(Interaction.IIf(objTable.Rows[iRC].IsNull("Xaxis"), 0, objTable.Rows[iRC]["Xaxis"]));
                        Y[iRC] = Convert.ToDouble(Interaction.IIf(objTable.Rows[iRC].IsNull("Yaxis"), 0, objTable.Rows[iRC]["Yaxis"]));
                    }
                    // The loop leaves iRC equal to the row count, so this turns it into the last
                    // index: three rows give iRC 2, which is the N passed to the evaluators.
                    iRC -= 1;
                }
                else
                {
                    // An empty curve yields 0 rather than an error.
                    Interpolation = 0;
                    return Interpolation;
                }

                objTable = null;

                // Values at or beyond the ends are held flat. With points at 30 and 360 days,
                // xvalue 10 returns the 30-day value and 400 returns the 360-day value. A one-row
                // curve always returns its single Y here.
                if (xvalue <= X[0])
                {
                    Interpolation = Y[0];
                    return Interpolation;
                }

                if (xvalue >= X[iRC])
                {
                    Interpolation = Y[iRC];
                    return Interpolation;
                }

                // Selection of Interpolation Method
                if (string.Compare(IMethod, "S", false)==0)
                {
                    // IMethod is compared exactly, so a lowercase or unknown code leaves the
                    // result at 0. Example for S with points (30, 2.0) and (90, 2.6) at 60: 2.0 +
                    // 0.6 * 30 / 60 = 2.3.
                    Interpolation = Math.Round(SLIeval(iRC, X, Y, xvalue), 6);
                }
                if (string.Compare(IMethod, "C", false)==0)
                {
                    // CSIeval fills this array with the spline second derivatives, so it needs iRC
                    // + 1 slots, one per point.
                    double[] tempYm = new double[iRC + 1];
                    Interpolation = Math.Round(CSIeval(iRC, X, Y, tempYm, xvalue), 6);
                }
                if (string.Compare(IMethod, "L", false)==0)
                {
                    // L fits one straight line through all points by least squares, so unlike S
                    // and C the result need not pass through the neighbouring points.
                    Interpolation = Math.Round(LSIeval(iRC, X, Y, xvalue), 6);
                }

            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }

            finally
            {
                objDBAccess = null;
                strBuilder = null;
            }

            return Interpolation;

        }

        /// <summary>
        /// Converts a simple deposit rate in percent, accrued on a Basis-day year for Tenure days,
        /// to a continuously compounded rate on a 365-day year: 100 * ln(1 + Depo/100 *
        /// Tenure/Basis) / (Tenure/365). It writes Return_Yield on the passed object and returns 1,
        /// or returns 0 without writing when Tenure is 0.
        /// </summary>
        public long DepoToYieldPelroRio(double Depo, double Tenure, double Basis, PelroRioRatesInfo Return_Yield)
        {
            long DepoToYieldPelroRio = default(long);

            try
            {
                // Any basis other than 360 or 365, including the 0 returned for an unknown asset,
                // is replaced by 360.
                if (!(Basis == 360 | Basis == 365))
                {
                    Basis = 360;
                }

                // A zero tenor would make Tenure/365 a zero divisor, so it is rejected before the
                // formula.
                if (Tenure == 0)
                {
                    DepoToYieldPelroRio = 0;
                    return DepoToYieldPelroRio;
                }
                // Example: Depo 5, Tenure 365 and Basis 360 give ln(1 + 0.05 * 1.013889) =
                // ln(1.050694), about 0.049451, so the yield is about 4.945. A log argument of
                // zero or below gives -Infinity or NaN rather than an exception.
                Return_Yield.Return_Yield = (100 * Math.Log(1 + (Depo) / 100 * (Tenure / Basis)) / (Tenure / 365));
                DepoToYieldPelroRio = 1;
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }

            return DepoToYieldPelroRio;

        }

        /// <summary>
        /// Reads RegSpotRate for a pair and entity from RatesSpotRegulatory as a single scalar into
        /// GLSpotRate.GLSpotRate, passing "0" as the accessor's second argument. It returns
        /// Db_Successful, or lets the exception propagate without the FaultException wrapping used
        /// elsewhere.
        /// </summary>
        public Database_Transaction_Response GetGLSpotRate(string CurrencyPair, string EntityID, PelroRioRatesInfo GLSpotRate)
        {
            Database_Transaction_Response functionReturnValue = default(Database_Transaction_Response);

            StringBuilder strBuilder = null;

            try
            {
                strBuilder = new StringBuilder();
                strBuilder.AppendLine("SELECT ");
                strBuilder.AppendLine(" RegSpotRate  ");
                strBuilder.AppendLine(" FROM ");
                strBuilder.AppendLine("\t" + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRegulatory " + DB_Com_Methods.WNLC());
                strBuilder.AppendLine(" WHERE ");
                // The pair goes through Core_String.QuotedString, while the entity id goes through
                // EscapeSql inside literal quotes, so the entity is compared as a string.
                strBuilder.AppendLine(" PairCode = " + Core_String.QuotedString(CurrencyPair) + " ");
                strBuilder.AppendLine(" AND RSR_EntityId = '" + EscapeSql(EntityID) + "'");

                GLSpotRate.GLSpotRate = Convert.ToDouble(PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName).ExecuteScalar(strBuilder.ToString(), "0"));
                functionReturnValue = Database_Transaction_Response.Db_Successful;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            finally
            {
                strBuilder = null;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Linear interpolation over points 0..N of X, which must be ascending. An exact match
        /// returns its Y; otherwise the segment is chosen by scanning down from N-1 for the first X
        /// at or below xvalue.
        /// </summary>
        public double SLIeval(int N, double[] X, double[] y, double xvalue)
        {
            double SLIeval = default(double);

            int i;
            double d;

            bool found = false;

            for (i = 0; i <= N; i++)
            {
                if (xvalue == X[i])
                {
                    SLIeval = y[i];
                    found = true;
                    break;
                }
            }
            if (!found)
            {


                // The scan stops at 1, so if no point from 1 upward qualifies, the loop exits with
                // i = 0. Values below X[1], and even below X[0], then use the first segment and
                // extrapolate.
                for (i = N - 1; i >= 1; i--)
                {
                    if (xvalue - X[i] >= 0)
                    {
                        break;
                    }
                }
                // Example with X 30, 90, 180 and Y 1.0, 1.5, 2.0 at 120: the scan stops at i = 1,
                // d = 90, giving 1.5 + 0.5 * 30 / 90 = 1.6667. Equal neighbouring X values make d
                // zero.
                d = X[i + 1] - X[i];
                SLIeval = y[i] + (y[i + 1] - y[i]) * (xvalue - X[i]) / d;
            }

            return SLIeval;
        }
        //! evaluates the function via linear interpolation in two dimensions
        private double SLI3Deval(int m, int N, double[] x1, double[] x2, double[,] y, double X1value, double X2value)
        {
            // Bilinear interpolation over a grid y[x1 index, x2 index], with x1 holding indices
            // 0..m and x2 indices 0..N. It finds the bracketing indices j and i with the same
            // downward scan as SLIeval, interpolates along x2 in rows j and j + 1, then
            // interpolates along x1 between those two results.
            double SLI3Deval = default(double);
            int i, j;

            double[] xx = new double[2];
            double[] yy = new double[2];
            double[] Ym = new double[2];
            double[] tempYm = new double[2];

            // for x1 find trace back to find most distant reference point
            for (j = m - 1; j >= 1; j--)
            {
                // As in SLIeval, falling through the loop leaves j at 0, so X1value below x1[1]
                // uses the first interval.
                if (X1value - x1[j] >= 0)
                {
                    break;
                }
            } // end j loop
            // for the second independant variate only one pass is required x2
            for (i = N - 1; i >= 1; i--)
            {
                if (X2value - x2[i] >= 0)
                {
                    break;
                }
            }
            xx[0] = x2[i];

            xx[1] = x2[i + 1];
            yy[0] = y[j, i];
            yy[1] = y[j, i + 1];
            // SLIeval is called with N = 1 on the two bracketing points, which reduces it to plain
            // two-point linear interpolation.
            Ym[0] = SLIeval(1, xx, yy, X2value); // now have first column
            // and repeat for the next x1 value
            xx[0] = x2[i];

            xx[1] = x2[i + 1];
            // Second row, j + 1, at the same x2 interval.
            yy[0] = y[j + 1, i];
            yy[1] = y[j + 1, i + 1];

            Ym[1] = SLIeval(1, xx, yy, X2value);
            // final x1 value requiring attention
            xx[0] = x1[j];
            xx[1] = x1[j + 1];
            // The two row results become the Y values of a final linear step in x1.
            SLI3Deval = SLIeval(1, xx, Ym, X1value);

            return SLI3Deval;
        }


        /// <summary>
        /// Computes natural cubic spline second derivatives Z[0..N] for ascending X. Z[0] and Z[N]
        /// are fixed at 0, and the inner values solve a tridiagonal system by forward elimination
        /// and back substitution. It needs N of at least 2 and a Z array of N + 1 slots; with N =
        /// 1, the diag[1] access throws.
        /// </summary>
        public void CSI_coef(int N, double[] X, double[] y, double[] Z)
        {
            // The work arrays have N slots, indices 0..N-1, one per interval; index 0 of diag and
            // B is never used.
            double[] h = new double[N - 1 + 1];
            double[] delta = new double[N - 1 + 1];
            double[] diag = new double[N - 1 + 1];
            double[] B = new double[N - 1 + 1];
            int i;

            for (i = 0; i <= N - 1; i++)
            {
                // h is the width of interval i and delta is its slope. Equal X values give a zero
                // h.
                h[i] = X[i + 1] - X[i];
                delta[i] = (y[i + 1] - y[i]) / h[i];
            }
            // The first inner equation seeds the elimination with the two intervals around X[1].
            diag[1] = 2 * (h[0] + h[1]);
            B[1] = 6 * (delta[1] - delta[0]);

            // Forward elimination folds each previous row into the current diagonal and right-hand
            // side, so each row keeps a single unknown plus its link to the next.
            for (i = 2; i <= N - 1; i++)
            {
                diag[i] = 2 * (h[i] + h[i - 1]) - h[i - 1] * h[i - 1] / diag[i - 1];
                B[i] = 6 * (delta[i] - delta[i - 1]) - h[i - 1] * B[i - 1] / diag[i - 1];
            }
            // Natural end condition: zero curvature at the last point, which also starts the back
            // substitution.
            Z[N] = 0;
            for (i = N - 1; i >= 1; i -= 1)
            {
                Z[i] = (B[i] - h[i] * Z[i + 1]) / diag[i];
            }
            // Natural end condition at the first point.
            Z[0] = 0;

        }
        //! cubic spline evaluator
        public double CSIeval(int N, double[] X, double[] y, double[] Z, double xvalue)
        {
            // Evaluates the natural cubic spline through points 0..N at xvalue. Z is a work array
            // of N + 1 slots that receives the second derivatives and is overwritten on every
            // call.
            double CSIeval = default(double);

            try
            {
                int i;
                double h, C, D;

                // Exact knot matches return the knot value before any coefficient work.
                for (i = 0; i <= N; i++)
                {
                    if (xvalue == X[i])
                    {
                        CSIeval = y[i];
                        return CSIeval;
                    }
                }
                CSI_coef(N, X, y, Z);
                // The same downward scan as SLIeval picks interval i, with i = 0 for values below
                // X[1].
                for (i = N - 1; i >= 1; i--)
                {
                    if (xvalue - X[i] >= 0)
                    {
                        break;
                    }
                }
                h = X[i + 1] - X[i];
                C = Z[i] / 2 + (xvalue - X[i]) * (Z[i + 1] - Z[i]) / (6 * h); // corrected 11-Jun-2002, seems as per original local ref
                D = -(h / 6) * (Z[i + 1] + 2 * Z[i]) + (y[i + 1] - y[i]) / h;
                // The nested form expands to y[i] + D*t + (Z[i]/2)*t^2 + (Z[i+1]-Z[i])/(6h)*t^3,
                // with t = xvalue - X[i] and D the slope at X[i]. With all Z zero, it reduces to
                // linear interpolation.
                CSIeval = y[i] + (xvalue - X[i]) * (D + (xvalue - X[i]) * C);
            }
            catch (Exception Ex)
            {
                // With two points (N = 1), CSI_coef throws on diag[1] and this branch falls back
                // to linear interpolation. When N is 2 or more, an exception leaves the result at
                // 0.
                if (N < 2)
                {
                    // Not enough points remaining...failover to SLI
                    CSIeval = Math.Round(SLIeval(N, X, y, xvalue), 6);
                }
            }
            return CSIeval;
        }


        //! 'shell to evaluates the function cubic spline in two dimensions

        private void CSI3Deval(int m, int N, double[] x1, double[] x2, double[,] y, double[] tempYm, double X1value, double X2value)
        {

            // Runs a cubic spline along x2 at X2value for each of the m + 1 rows of y, storing
            // each result in a freshly allocated array held in the tempYm parameter.
            tempYm = new double[m + 1 + 1];
            int j, i;
            // C is the second-derivative work array reused for each row's spline, and Ym is the
            // row copy; both have N + 2 slots for N + 1 points.
            double[] C = new double[N + 1 + 1];
            double[] Ym = new double[N + 1 + 1];

            for (j = 0; j <= m; j++)
            {
                for (i = 0; i <= N; i++)
                {
                    Ym[i] = y[j, i];
                }
                tempYm[j] = CSIeval(N, x2, Ym, C, X2value);
            } // j

        }

        // returns the coefficients for least squares interpolation given the data points
        private void LSIcoef(int N, double[] X, double[] y, ref double a, ref double B)
        {
            // Ordinary least squares for a line y = a * x + B over points 0..N, using running sums
            // of x, x squared, y and x*y. Example for (0, 1), (1, 3), (2, 5): the sums are 3, 5, 9
            // and 13, Xval2 = 3 * 5 - 9 = 6, a = (39 - 27) / 6 = 2 and B = (45 - 39) / 6 = 1.
            double SXi = 0;
            double SXiSq = 0;
            double SYi = 0;
            double SXiYi = 0;
            double Xval2;

            for (int i = 0; i <= N; i++)
            {
                SXi = SXi + X[i];
                SXiSq = SXiSq + X[i] * X[i];
                SYi = SYi + y[i];
                SXiYi = SXiYi + X[i] * y[i];
            }
            // Xval2 is zero when all X are equal or there is a single point, giving infinite or
            // NaN coefficients.
            Xval2 = (N + 1) * SXiSq - SXi * SXi;
            // Coeff a
            a = ((N + 1) * SXiYi - SXi * SYi) / Xval2;
            // Coeff b
            B = (SXiSq * SYi - SXi * SXiYi) / Xval2;
        }


        //'! least squares interpolation given the data point, N, and the xvalue at which the yvalue is to be interpolated.

        private double LSIeval(int N, double[] X, double[] y, double xvalue)
        {
            // Returns the stored Y on an exact X match, otherwise the fitted line at xvalue.
            // Values between points therefore generally differ from straight-line interpolation.
            double LSIeval = default(double);


            double a = 0;
            double B = 0;

            for (int i = 0; i <= N; i++)
            {
                if (xvalue == X[i])
                {
                    LSIeval = y[i];
                    return LSIeval;
                }
            }
            // The line is refitted from all points on every call.
            LSIcoef(N, X, y, ref a, ref B);
            LSIeval = a * xvalue + B;

            return LSIeval;
        }

        //! shell to evaluates the function  least squares in two dimensions

        private void LSI3Deval(int m, int N, double[] x1, double[] x2, double[,] y, double[] tempYm, double X1value, double X2value)
        {
            // Fills the caller's tempYm[0..m] with the least-squares fit along x2 at X2value for
            // each row of y. tempYm must hold m + 1 slots, and Ym is the per-row copy.
            int j, i;
            double[] Ym = new double[N + 1 + 1];

            // for x1 traverse all x2 dims at interpolated val
            for (j = 0; j <= m; j++)
            {
                for (i = 0; i <= N; i++)
                {
                    Ym[i] = y[j, i];
                }
                tempYm[j] = LSIeval(N, x2, Ym, X2value); // now have first column
            } // j
        }

    }
}
