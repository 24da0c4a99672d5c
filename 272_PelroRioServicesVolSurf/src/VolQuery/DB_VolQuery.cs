/*
 * Reads volatility-surface, settlement-day and convention data from the rates, common and
 * definition databases, and runs date-calculation stored procedures. It also fills requests for
 * the VolQuery engine and maps the engine's answers into the service's contracts.
 * GetCalculatedDates chains getDebit_Credit_Days, GetHardMaturityDays and DB_GetDates_List to turn
 * a tenor code into one row of dates and day counts. DailyVolDetails sizes its engine request from
 * the stored surface. GetVolDetails calls PublishVolQueryDetails two or three times on one request
 * object and rewrites that object between calls. The class has no fields, so the only shared state
 * is that request and the entity configuration singleton.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.VolQuery;

namespace PelroRio.Services.VolSurf.VolQuery
{
    /// <summary>
    /// Holds no fields, so instances carry nothing between calls. Every method gets its own
    /// accessor from the database factory and reads entity settings each time it runs. Every
    /// exception caught inside a method is rethrown, so query and engine failures reach the caller.
    /// </summary>
    public class DB_VolQuery
    {
        /// <summary>
        /// Builds the parameter array for the stored procedure named in the final call and returns
        /// its result table as is. Only Request[0] is read, because i stays 0. An empty array
        /// therefore fails at the first config lookup with an index error, and any later elements
        /// have no effect.
        /// </summary>
        internal DataTable VolDetail(VolRequest[] Request)
        {
            IFINIQDBAccess db;
            int i = 0;
            try
            {
                StringBuilder sbSql = new StringBuilder();
                // Uses the common database accessor. FillVolatilitySurface and the two
                // Vol*DateforCurrency methods read from the rates database instead.
                db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] pa = new IDbDataParameter[35];
                // These four settings are keyed by the first request's EntityId and are bound
                // unchanged at slots 7, 9, 10 and 13. The other slots come from the request
                // itself.
                string ConfigEnableDynamicWeekendCheck = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableDynamicWeekendCheck", Request[i].EntityId);
                string ConfigEnableMonthEndConcept = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableMonthEndConcept", Request[i].EntityId);
                string ConfigUseSoftTenorForCalculation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_UseSoftTenorForCalculation", Request[i].EntityId);
                string ConfigCheckValueDateHolidayForTPlus0Deal = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_CheckValueDateHolidayForTPlus0Deal", Request[i].EntityId);
                // Scalar inputs are bound as strings through Convert.ToString. Boolean request
                // flags go through Boolean.ConvertToYNString. The exception is IsRollOverMode at
                // slot 15, which is bound as an integer parameter built by ConvertToBitValue.
                pa[0] = db.GetINParameter("@I_Pair", Convert.ToString(Request[i].CurrencyPair), DbType.String);
                pa[1] = db.GetINParameter("@EntityId", Convert.ToString(Request[i].EntityId), DbType.String);
                pa[2] = db.GetINParameter("@BankLocalCurrency", Convert.ToString(Request[i].BankLocalCurrency), DbType.String);
                // The trade date is formatted by Core_Date before binding, so the procedure
                // receives it as DbType.String text rather than as a date value.
                pa[3] = db.GetINParameter("@Date", Core_Date.PelroRioDate(Request[i].TradeDate), DbType.String);
                pa[4] = db.GetINParameter("@DateCalculationLogic", Convert.ToString(Request[i].DateCalculationLogic), DbType.String);
                pa[5] = db.GetINParameter("@UseDateLookUp", Boolean.ConvertToYNString(Request[i].UseDateLookUp), DbType.String);
                pa[6] = db.GetINParameter("@RollOver_ValueDays", Convert.ToString(Request[i].RollOverValueDays), DbType.String);
                pa[7] = db.GetINParameter("@EnableDynamicWeekendCheck", ConfigEnableDynamicWeekendCheck, DbType.String);
                pa[8] = db.GetINParameter("@CheckHomeLocalCcyHoliday", Boolean.ConvertToYNString(Request[i].CheckHomeLocalCcyHoliday), DbType.String);
                pa[9] = db.GetINParameter("@EnableMonthEndConcept", ConfigEnableMonthEndConcept, DbType.String);
                pa[10] = db.GetINParameter("@UseSoftTenorForCalc", ConfigUseSoftTenorForCalculation, DbType.String);
                pa[11] = db.GetINParameter("@EnableMonthEndConceptForYear", Boolean.ConvertToYNString(Request[i].EnableMonthEndConceptForYear), DbType.String);
                pa[12] = db.GetINParameter("@EnableMonthEndConceptForFixingFirst", Boolean.ConvertToYNString(Request[i].EnableMonthEndConceptForFixingFirst), DbType.String);
                pa[13] = db.GetINParameter("@DCDDEN_CheckValueDateHolidayForTPlus0Deal", ConfigCheckValueDateHolidayForTPlus0Deal, DbType.String);
                pa[14] = db.GetINParameter("@EnableModifiedFollowingLogic", Boolean.ConvertToYNString(Request[i].EnableModifiedFollowingLogic), DbType.String);
                pa[15] = db.GetIntParameter("@IsRollOverMode", Boolean.ConvertToBitValue(Request[i].IsRollOverMode));
                // RollOverValueDate is converted with the same boolean helper as the other flags.
                // RollOverValueDays at slot 6 is bound as text.
                pa[16] = db.GetINParameter("@RollOver_ValueDate", Boolean.ConvertToYNString(Request[i].RollOverValueDate), DbType.String);
                return db.GetDataTableFromStProc("usp_PelroRio_VOLSRF", pa);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Produces daily and period volatility arrays for a currency pair. It reads the pair's
        /// stored surface and derives the number of daily points from the first and last maturities
        /// and a configured horizon. It then fills one engine request with fixed values plus the
        /// caller's market inputs and runs the VolQuery engine once. It returns the engine's arrays
        /// together with a success flag derived from the engine's ResponseFlag.
        /// </summary>
        internal DailyVolResponse DailyVolDetails(DailyVolRequest Request)
        {
            // Only index 0 of Fixing_Days and Forward_Days is ever set. The engine receives the
            // whole arrays, with every other slot at 0.
            double[] Fixing_Days = new double[10000];
            double[] Forward_Days = new double[10000];
            int number_of_strikes;
            // These buffers are 1000 long, and that length bounds number_of_strikes in the zeroing
            // loop below. The arrays finally returned are the ones the engine response supplies.
            double[] Output_DailyVol = new double[1000];
            double[] Output_PeriodVol = new double[1000];
            try
            {
                VolqueryRequest objDailyVolRequest = new VolqueryRequest();
                VolqueryResponse objDailyVolResponse = new VolqueryResponse();
                DailyVolResponse objDailyVolDetailsResponse = new DailyVolResponse();

                // EntityID arrives as a string and is converted with Convert.ToInt32, so a
                // non-numeric value throws FormatException before any database work. The IR
                // interpolation method sent to the engine comes from this entity setting. The vol
                // interpolation method sent is the request's own inputInterpolationMethod.
                string Inc_vol_interpolation_method = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolInterpolationMethod", Convert.ToInt32(Request.EntityID));
                string Inc_IR_interpolation_method = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("IRMethodToUseForInterpolation", Convert.ToInt32(Request.EntityID));
                // Daily vol always sends method type "1". PublishVolQueryDetails instead forwards
                // the caller's VolqueryMethodType.
                string Inc_volQueryMethodType = "1";

                int StartDate = VolStartDateforCurrency(Request.inputCcyPair);
                string Inc_ConfigDailyVolHorizonCalculation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolSurf_DailyVolHorizonCalculation", Convert.ToInt32(Request.EntityID));
                // An empty horizon setting falls back to 365 days. A non-numeric setting is not
                // defaulted, and it makes the Convert.ToInt32 calls below throw.
                if (Inc_ConfigDailyVolHorizonCalculation == "")
                {
                    Inc_ConfigDailyVolHorizonCalculation = "365";
                }
                // FillVolatilitySurface orders rows by maturity, so row 0 holds the shortest
                // maturity and the last row the longest, both in days. Both ends fall back to 0
                // when the pair has no surface rows.
                DataTable dtVol = FillVolatilitySurface(Request.inputCcyPair);
                int EndDate = dtVol.Rows.Count > 0 ? Convert.ToInt32(dtVol.Rows[(dtVol.Rows.Count - 1)]["Maturity"]) : 0;
                int BeginDate = dtVol.Rows.Count > 0 ? Convert.ToInt32(dtVol.Rows[0]["Maturity"]) : 0;
                if (dtVol.Rows.Count > 0)
                {
                    // The point count is the surface span clipped at the horizon, and both sides
                    // count inclusively from the first maturity. With first maturity 1, last 730
                    // and horizon 365, the result is min(730, 365) = 365 points. With last
                    // maturity 180 it is min(180, 365) = 180. The forward-days entry is the
                    // horizon itself, 365 in both cases.
                    Fixing_Days[0] = Math.Min((EndDate - BeginDate + 1), (Convert.ToInt32(Inc_ConfigDailyVolHorizonCalculation) - BeginDate + 1));
                    Forward_Days[0] = Convert.ToDouble(Inc_ConfigDailyVolHorizonCalculation);
                    number_of_strikes = Convert.ToInt32(Fixing_Days[0]);
                }
                else
                {
                    // With an empty surface the engine is still called, with zero expiry days and
                    // zeroed day arrays.
                    number_of_strikes = 0;
                }
                // Requires number_of_strikes to be at most 1000, the length of the output buffers;
                // a larger count raises IndexOutOfRangeException in this loop.
                for (int i = 0; i < number_of_strikes; i++)
                {
                    Output_DailyVol[i] = 0.0;
                    Output_PeriodVol[i] = 0.0;
                }
                // A fixed activation string for the daily-vol call, passed to the engine
                // unchanged. GetVolDetails sets its own strings on the request instead.
                string activateFlag = "YYYYYYYYYYYNYY";


                objDailyVolRequest.inputVolType = Request.inputVolType;
                objDailyVolRequest.inputTSDFlag = Request.inputTSDFlag;
                objDailyVolRequest.inputCcyPair = Request.inputCcyPair;
                objDailyVolRequest.inputCPFlag = Request.inputCPFlag;
                objDailyVolRequest.bankBuySellFlag = Request.bankBuySellFlag;
                objDailyVolRequest.inputSDFlag = Request.inputSDFlag;
                objDailyVolRequest.inputFixing_Days = Fixing_Days;
                objDailyVolRequest.inputForward_Days = Forward_Days;
                objDailyVolRequest.inputExpiryDays = number_of_strikes;
                objDailyVolRequest.AP_Password = Request.AP_Password;
                objDailyVolRequest.inputSDValue = Request.inputSDValue;
                objDailyVolRequest.inputSpot = Request.inputSpot;
                objDailyVolRequest.inputIR1 = Request.inputIR1;
                objDailyVolRequest.inputIR2 = Request.inputIR2;
                objDailyVolRequest.inputCcy1Basis = Request.inputCcy1Basis;
                objDailyVolRequest.inputCcy2Basis = Request.inputCcy2Basis;
                objDailyVolRequest.inputInterpolationMethod = Request.inputInterpolationMethod;
                objDailyVolRequest.inputIR_Interpolation_Method = Inc_IR_interpolation_method;
                objDailyVolRequest.inputActivateFlag = activateFlag;
                objDailyVolRequest.inputBidAsk_ATMVol_Spread = Request.inputBidAskATMVolSpread;
                objDailyVolRequest.AP_User = Request.APUser;
                // The password copied from the request above is overwritten here, so the engine
                // receives an empty AP_Password. The other AP_ and SS_ fields and ID_1 are empty
                // as well, ID_2 carries the entity ID as received, and ID_3 is the literal "NO".
                objDailyVolRequest.AP_Password = "";
                objDailyVolRequest.AP_Mode = "";
                objDailyVolRequest.AP_Path = "";
                objDailyVolRequest.SS_Time = "";
                objDailyVolRequest.SS_IP = "";
                objDailyVolRequest.SS_OS = "";
                objDailyVolRequest.ID_1 = "";
                objDailyVolRequest.ID_2 = Request.EntityID;
                objDailyVolRequest.ID_3 = "NO";
                objDailyVolRequest.inputMisc1 = Request.inputMisc1;
                objDailyVolRequest.inputMisc2 = Request.inputMisc2;
                objDailyVolRequest.Rate_Interpolation_Basis = Request.RateInterpolationBasis;
                objDailyVolRequest.LogFile = "";
                objDailyVolRequest.VolqueryMethodType = Inc_volQueryMethodType;
                objDailyVolRequest.StrikeCount = Request.StrikeCount;

                // A new VolQuery engine instance serves this one synchronous call. Its response
                // supplies both the output arrays and ResponseFlag.
                objDailyVolResponse = new PelroRio.Services.VolQuery.VolQuery().PelroRio_VolQuery(objDailyVolRequest);

                Output_DailyVol = objDailyVolResponse.Output_DailyVol;
                Output_PeriodVol = objDailyVolResponse.Output_PeriodVol;
                // ResponseFlag becomes a boolean: -1 and 0 give false, while 1 and any other value
                // give true, so a flag of 2 also reports success. The output arrays are returned
                // whatever the flag is.
                switch ((int)objDailyVolResponse.ResponseFlag)
                {

                    case -1:
                        objDailyVolDetailsResponse.responseMsg = false;
                        break;
                    case 0:
                        objDailyVolDetailsResponse.responseMsg = false;
                        break;
                    case 1:
                        objDailyVolDetailsResponse.responseMsg = true;
                        break;
                    default:
                        objDailyVolDetailsResponse.responseMsg = true;
                        break;
                }
                objDailyVolDetailsResponse.Output_DailyVol = Output_DailyVol;
                objDailyVolDetailsResponse.Output_PeriodVol = Output_PeriodVol;
                return objDailyVolDetailsResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //To fill and populate the Volatility Surface Datatable
        internal DataTable FillVolatilitySurface(string CurrencyPair)
        {
            // Loads the full stored surface for one pair, ordered by maturity so callers can take
            // the first and last rows as the range ends. Each row carries Maturity in days and
            // five smile points rounded to two decimals. It also carries an ExpiryDate string,
            // computed on the database server as today plus Maturity days in CONVERT style 106
            // with spaces replaced by hyphens (dd-Mon-yyyy). An unknown pair yields an empty
            // table.
            StringBuilder sbSql = null;

            try
            {
                sbSql = new StringBuilder();
                // The table name is qualified with the configured rates database name, and the
                // query runs through the rates accessor.
                IFINIQDBAccess db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                IDbDataParameter[] pa = new IDbDataParameter[1];

                sbSql.Append(" ");
                sbSql.AppendLine(" SELECT Maturity, Replace(CONVERT(VARCHAR, GETDATE()+ maturity, 106), ' ', '-') ExpiryDate, ");
                sbSql.AppendLine(" CONVERT(DECIMAL(16, 2), s10dp) s10dp, CONVERT(DECIMAL(16, 2), s25dp) s25dP,");
                sbSql.AppendLine(" CONVERT(DECIMAL(16, 2), atm) ATM, CONVERT(DECIMAL(16, 2), s25dc) s25dC, CONVERT(DECIMAL(16, 2), s10dc) s10dc");
                sbSql.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface A WITH (nolock) ");
                sbSql.AppendLine(" WHERE PAIR = @CurrencyPair ORDER BY maturity");

                // Built directly as a SqlParameter rather than through the accessor's
                // GetINParameter, so the parameter type is inferred from the string value.
                pa[0] = new SqlParameter("@CurrencyPair", CurrencyPair);

                return db.GetDataTable(sbSql.ToString(), pa);
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Prices a vol query at a derived strike and returns the mid and DNS results in one
        /// response, choosing between them by the caller's original SD flag. The first engine call
        /// uses the request as given. A forward and a strike (xDNS) are then derived from the mid
        /// ATM vol, and a second call prices that strike with the mid call's rates. DELTA quotes
        /// get a third call that checks the strike found. The caller's request is modified in
        /// place, so on return inputSDFlag, inputSDValue[0], inputActivateFlag and the IR arrays
        /// hold the values of the last call.
        /// </summary>
        internal VolQueryResponse GetVolDetails(VolQueryRequest Request)
        {
            try
            {
                double IR1 = 0, IR2 = 0;
                double SpotRate = 0;
                SpotRate = Request.inputSpot;
                // Only the first fixing-days entry drives the forward and strike math, so
                // inputFixingDays must hold at least one element. The two bases below divide it to
                // give year fractions per currency.
                double FixingDays = Request.inputFixingDays[0];
                double Ccy1DepositDays = Request.inputCcy1Basis;
                double Ccy2DepositDays = Request.inputCcy2Basis;
                string swapIndicator = "";
                int RateShow = 2;
                double IVol = 0;
                double input_xOrdelta = 0;
                double xDNS = 0;
                double strikeForDelta = 0;
                string sdFlag = "";
                // The original flag is kept in sdFlag because Request.inputSDFlag is rewritten
                // below, and the later DNS and DELTA branches must test what the caller asked for.
                // inputSDFlag must be non-null, since ToUpper is called on it directly.
                sdFlag = Request.inputSDFlag;
                //Determine if this quote is ATM or Strike
                if (Request.inputSDFlag.ToUpper() == "ATM FWD" || Request.inputSDFlag.ToUpper() == "ATM SPOT" || Request.inputSDFlag.ToUpper() == "DNS")
                {
                    // ATM FWD, ATM SPOT and DNS quotes are all sent to the first engine call as
                    // STRIKE quotes. The comparison is case-insensitive through ToUpper.
                    Request.inputSDFlag = "STRIKE";
                }

                // Saved before any engine call because inputSDValue[0] is later overwritten with
                // the derived strike, and the DELTA check needs the caller's value.
                input_xOrdelta = Request.inputSDValue[0];
                // The first (mid) call uses the request's own rates and SD value. Its rates, ATM
                // vol and StrikeForDelta feed every later step.
                VolQueryResponse outputMid = PublishVolQueryDetails(Request);
                IR1 = outputMid.inputIR1[0];
                IR2 = outputMid.inputIR2[0];
                if (!(Request.inputSDFlag.ToUpper() == "STRIKE"))
                {
                    // Captured only when the flag is still not STRIKE after the rewrite above, as
                    // with a DELTA quote. On every other path strikeForDelta stays 0.
                    strikeForDelta = outputMid.StrikeForDelta;
                }
                if (swapIndicator == "Y")
                {
                    SpotRate = Math.Round(SpotRate, RateShow);
                    IR2 = Math.Round(IR2, RateShow);
                    IR1 = Math.Round(IR1, RateShow);
                    IVol = ((1 + IR2 * FixingDays / Ccy2DepositDays / 100) / (1 + IR1 * FixingDays / Ccy1DepositDays / 100) * SpotRate);
                }
                else
                {
                    // IVol here holds a forward outright from interest parity. It equals spot × (1
                    // + IR2 × days / Ccy2 basis / 100) / (1 + IR1 × days / Ccy1 basis / 100), with
                    // rates in percent. For spot 1.1000, IR2 5, IR1 3, 90 fixing days and both
                    // bases 360: 1.0125 / 1.0075 = 1.004963, times 1.1000 gives about 1.105459. A
                    // zero basis produces an infinite or NaN double rather than an exception.
                    IVol = ((1 + IR2 * FixingDays / Ccy2DepositDays / 100) / (1 + IR1 * FixingDays / Ccy1DepositDays / 100) * SpotRate);
                }

                // Prem Adj quotes take the forward times exp(-0.5 × vol² × t), and all others use
                // exp(+0.5 × vol² × t). Here vol is the first mid ATM vol divided by 100, and t is
                // fixing days over the Ccy1 basis. Continuing the example with a 10% ATM vol and t
                // = 90/360 gives 0.5 × 0.01 × 0.25 = 0.00125. xDNS is then about 1.106841, or
                // about 1.104078 when premium-adjusted. DeltaAdjType must be non-null unless it
                // equals "Prem Adj" exactly.
                if (Request.DeltaAdjType == "Prem Adj" || Request.DeltaAdjType.ToUpper() == "PREM ADJ")
                {
                    xDNS = IVol * Math.Exp(-0.5 * outputMid.Output_ATM_Vol_PC[0] / 100 * outputMid.Output_ATM_Vol_PC[0] / 100 * FixingDays / Ccy1DepositDays);
                }
                else
                {
                    xDNS = IVol * Math.Exp(0.5 * outputMid.Output_ATM_Vol_PC[0] / 100 * outputMid.Output_ATM_Vol_PC[0] / 100 * FixingDays / Ccy1DepositDays);
                }

                // The derived strike replaces the caller's SD value in the shared request so the
                // next call prices at xDNS.
                Request.inputSDValue[0] = xDNS;

                VolQueryResponse outputASK = new VolQueryResponse();

                // DNS_Strikerate is set only here, and none of the field copies that follow touch
                // it.
                outputASK.DNS_Strikerate = xDNS;

                if (IR1.ToString() != "" && IR1.ToString() != "")
                {
                    // Writes the mid call's IR1 and IR2 into index 0 of the request's rate arrays,
                    // so the DNS call and any DELTA-check call price with the rates the mid call
                    // reported. A new fixed activation string is set alongside. Both rate arrays
                    // need at least one element.
                    Request.inputActivateFlag = "YYYYYYYYYYYYYYYNNNNNNNNN";
                    Request.inputIR1[0] = IR1;
                    Request.inputIR2[0] = IR2;
                }
                else
                {
                    Request.inputActivateFlag = "YYYYYYYYYYYYYYNNNNNNNNNN";
                }
                // Forced to STRIKE so the engine reads inputSDValue[0], now xDNS, as a strike
                // whatever the original flag was.
                Request.inputSDFlag = "STRIKE";

                //Compute DNS
                VolQueryResponse outputDNS = PublishVolQueryDetails(Request);

                //Now that we have detailed data for the mid price, we will need to populate the bid and ask details with the correct ATM
                outputASK._10dCall = outputMid._10dCall;
                outputASK._10dPut = outputMid._10dPut;
                outputASK._25dCall = outputMid._25dCall;
                outputASK._25dPut = outputMid._25dPut;
                outputASK.inputIR1 = outputMid.inputIR1;
                outputASK.inputIR2 = outputMid.inputIR2;
                outputASK.Output_Ask_Prem_PC = outputMid.Output_Ask_Prem_PC;
                outputASK.Output_Ask_Vol_PC = outputMid.Output_Ask_Vol_PC;
                outputASK.Output_ATM_Vol_PC = outputMid.Output_ATM_Vol_PC;
                outputASK.Output_Bid_Prem_PC = outputMid.Output_Bid_Prem_PC;
                outputASK.Output_Bid_Vol_PC = outputMid.Output_Bid_Vol_PC;
                outputASK.Output_DailyVol = outputMid.Output_DailyVol;
                outputASK.Output_DailyVol_10D_Call = outputMid.Output_DailyVol_10D_Call;
                outputASK.Output_DailyVol_10D_Put = outputMid.Output_DailyVol_10D_Put;
                outputASK.Output_DailyVol_25D_Call = outputMid.Output_DailyVol_25D_Call;
                outputASK.Output_DailyVol_25D_Put = outputMid.Output_DailyVol_25D_Put;
                outputASK.Output_DailyVol_ATM = outputMid.Output_DailyVol_ATM;
                outputASK.Output_Delta_Ccy = outputMid.Output_Delta_Ccy;
                outputASK.Output_DeltaCcy_Position = outputMid.Output_DeltaCcy_Position;
                outputASK.Output_Gamma_PC = outputMid.Output_Gamma_PC;
                outputASK.Output_Market_Delta_PC = outputMid.Output_Market_Delta_PC;
                outputASK.Output_Mid_Prem_PC = outputMid.Output_Mid_Prem_PC;
                outputASK.Output_Mid_Vol_PC = outputMid.Output_Mid_Vol_PC;
                outputASK.Output_PeriodVol = outputMid.Output_PeriodVol;
                outputASK.Output_PeriodVol_10D_Call = outputMid.Output_PeriodVol_10D_Call;
                outputASK.Output_PeriodVol_10D_Put = outputMid.Output_PeriodVol_10D_Put;
                outputASK.Output_PeriodVol_25D_Call = outputMid.Output_PeriodVol_25D_Call;
                outputASK.Output_PeriodVol_25DPut = outputMid.Output_PeriodVol_25DPut;
                outputASK.Output_PeriodVol_ATM = outputMid.Output_PeriodVol_ATM;
                outputASK.Output_Prem_Ccy = outputMid.Output_Prem_Ccy;
                outputASK.Output_PremiumCcy_Postion = outputMid.Output_PremiumCcy_Postion;
                outputASK.Output_Raw_Delta_PC = outputMid.Output_Raw_Delta_PC;
                outputASK.Output_Vega_PC = outputMid.Output_Vega_PC;
                outputASK.Rate_Interpolation_Basis = outputMid.Rate_Interpolation_Basis;
                outputASK.RequestStatus = outputMid.RequestStatus;
                // RequestStatus and StrikeForDelta always come from the mid call, because the DNS
                // branch below leaves them alone.
                outputASK.StrikeForDelta = outputMid.StrikeForDelta;

                // Message is cleared here and set again only by the DELTA check below. Within this
                // method, a non-empty Message means the recomputed delta missed the input delta by
                // at least the tolerance.
                outputASK.Message = "";

                // For an original DNS quote, the premiums, vols, gamma and vega come from the DNS
                // call. The smile points, rates and daily and period vol arrays stay those of the
                // mid call. Output_ATM_Vol_PC is also replaced, so the returned ATM vol is the DNS
                // call's rather than the one used to derive xDNS.
                if (sdFlag.ToUpper() == "DNS")
                {
                    outputASK.Output_Ask_Prem_PC = outputDNS.Output_Ask_Prem_PC;
                    outputASK.Output_Ask_Vol_PC = outputDNS.Output_Ask_Vol_PC;
                    outputASK.Output_ATM_Vol_PC = outputDNS.Output_ATM_Vol_PC;
                    outputASK.Output_Bid_Prem_PC = outputDNS.Output_Bid_Prem_PC;
                    outputASK.Output_Bid_Vol_PC = outputDNS.Output_Bid_Vol_PC;
                    outputASK.Output_Gamma_PC = outputDNS.Output_Gamma_PC;
                    outputASK.Output_Vega_PC = outputDNS.Output_Vega_PC;
                    outputASK.Output_Mid_Prem_PC = outputDNS.Output_Mid_Prem_PC;
                    outputASK.Output_Mid_Vol_PC = outputDNS.Output_Mid_Vol_PC;
                    outputASK.oDNSDelta = Convert.ToDouble(outputDNS.Output_Raw_Delta_PC[0]);
                    outputASK.oDelta1 = outputDNS.Output_Market_Delta_PC[0];
                    outputASK.oDelta2 = outputDNS.Output_Raw_Delta_PC[0];

                }
                else if (sdFlag.ToUpper() != "DNS")
                {
                    // Non-DNS quotes keep the mid call's market and raw deltas in oDelta1 and
                    // oDelta2. oDNSDelta comes from the DNS call on both paths, so it is filled
                    // for every quote type. Each read uses index 0, so the engine must return
                    // non-empty delta arrays.
                    outputASK.oDNSDelta = Convert.ToDouble(outputDNS.Output_Raw_Delta_PC[0]);
                    outputASK.oDelta1 = outputMid.Output_Market_Delta_PC[0];
                    outputASK.oDelta2 = outputMid.Output_Raw_Delta_PC[0];
                }

                //Check the deviation w.r.t Delta for the strike found
                if (sdFlag.ToUpper() == "DELTA")
                {
                    // The third engine call prices the strike found by the first call as a STRIKE
                    // quote, and the DNS call's flag and rates are still on the request. Its raw
                    // delta is then compared with the caller's original delta. For an input of
                    // 0.25 and a recomputed 0.31, the difference is 0.06, which exceeds the
                    // default 0.05 tolerance and sets the warning. A difference of 0.03 leaves
                    // Message empty.
                    Request.inputSDValue[0] = strikeForDelta;
                    double deltaDifference = Math.Abs(PublishVolQueryDetails(Request).Output_Raw_Delta_PC[0] - input_xOrdelta);
                    string acceptableDeltaDifference = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VOLSRF_AcceptableDeltaDiffrenceForStrike", Convert.ToInt32(Request.EntityID));
                    if (acceptableDeltaDifference == "")
                    {
                        acceptableDeltaDifference = "0.05";
                    }
                    // The test is inclusive, so a difference exactly equal to the tolerance also
                    // produces the warning.
                    if (Convert.ToDouble(acceptableDeltaDifference) <= Math.Abs(deltaDifference))
                    {
                        outputASK.Message = "Due to the extreme values of Delta, the interpolation results for Strike may not be reliable, please verify the results manually before quoting them.";
                    }
                }
                return outputASK;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Runs one VolQuery engine call. It copies the service request into the engine's request
        /// type, adds the entity's IR interpolation method from configuration, and maps the engine
        /// response back into the service contract. GetVolDetails uses it as its only route to the
        /// engine, calling it two or three times on the same request.
        /// </summary>
        internal VolQueryResponse PublishVolQueryDetails(VolQueryRequest Request)
        {
            try
            {
                PelroRio.Services.VolQuery.VolQuery obj = new PelroRio.Services.VolQuery.VolQuery();
                VolqueryRequest objVolQueryRequest = new VolqueryRequest();
                VolqueryResponse objVolQueryResponse = new VolqueryResponse();
                VolQueryResponse outputVolQueryResponse = new VolQueryResponse();

                string Inc_vol_interpolation_method = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolInterpolationMethod", Convert.ToInt32(Request.EntityID));
                string Inc_IR_interpolation_method = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("IRMethodToUseForInterpolation", Convert.ToInt32(Request.EntityID));
                // Unlike DailyVolDetails, which fixes the method type to "1", this call takes it
                // from the request.
                string Inc_volQueryMethod = Request.VolqueryMethodType;

                objVolQueryRequest.inputVolType = Request.inputVolType;
                objVolQueryRequest.inputTSDFlag = Request.inputTSDFlag;
                objVolQueryRequest.inputCcyPair = Request.inputCcyPair;
                objVolQueryRequest.inputCPFlag = Request.inputCPFlag;
                objVolQueryRequest.bankBuySellFlag = Request.bankBuySellFlag;
                objVolQueryRequest.inputSDFlag = Request.inputSDFlag;
                objVolQueryRequest.inputFixing_Days = Request.inputFixingDays;
                // Expiry days come from the first fixing-days entry, so inputFixingDays must hold
                // at least one element.
                objVolQueryRequest.inputExpiryDays = Request.inputFixingDays[0];
                objVolQueryRequest.inputForward_Days = Request.inputForwardDays;
                objVolQueryRequest.AP_Password = Request.AP_Password;
                objVolQueryRequest.inputSDValue = Request.inputSDValue;
                objVolQueryRequest.inputSpot = Request.inputSpot;
                objVolQueryRequest.inputIR1 = Request.inputIR1;
                objVolQueryRequest.inputIR2 = Request.inputIR2;
                objVolQueryRequest.inputCcy1Basis = Request.inputCcy1Basis;
                objVolQueryRequest.inputCcy2Basis = Request.inputCcy2Basis;
                objVolQueryRequest.inputInterpolationMethod = Request.inputInterpolationMethod;
                objVolQueryRequest.inputIR_Interpolation_Method = Inc_IR_interpolation_method;
                // The activation string is forwarded as the caller set it. GetVolDetails sets a
                // fixed string before its second call.
                objVolQueryRequest.inputActivateFlag = Request.inputActivateFlag;
                objVolQueryRequest.inputBidAsk_ATMVol_Spread = Request.inputBidAskATMVolSpread;
                objVolQueryRequest.AP_User = Request.APUser;
                // The password copied above is overwritten with an empty string. The other AP_ and
                // SS_ fields and ID_1 are also empty, ID_2 carries the entity ID and ID_3 is "NO".
                // This call also forwards CustomerBuySellFlag, which DailyVolDetails does not set.
                objVolQueryRequest.AP_Password = "";
                objVolQueryRequest.AP_Mode = "";
                objVolQueryRequest.AP_Path = "";
                objVolQueryRequest.SS_Time = "";
                objVolQueryRequest.SS_IP = "";
                objVolQueryRequest.SS_OS = "";
                objVolQueryRequest.ID_1 = "";
                objVolQueryRequest.ID_2 = Request.EntityID;
                objVolQueryRequest.ID_3 = "NO";
                objVolQueryRequest.inputMisc1 = Request.inputMisc1;
                objVolQueryRequest.inputMisc2 = Request.inputMisc2;
                objVolQueryRequest.Rate_Interpolation_Basis = Request.RateInterpolationBasis;
                objVolQueryRequest.LogFile = "";
                objVolQueryRequest.inputCustBuySellFlag = Request.CustomerBuySellFlag;
                objVolQueryRequest.StrikeCount = Request.StrikeCount;
                objVolQueryRequest.VolqueryMethodType = Inc_volQueryMethod;

                objVolQueryResponse = obj.PelroRio_VolQuery(objVolQueryRequest);

                outputVolQueryResponse._10dCall = objVolQueryResponse._10dCall;
                outputVolQueryResponse._10dPut = objVolQueryResponse._10dPut;
                outputVolQueryResponse._25dCall = objVolQueryResponse._25dCall;
                outputVolQueryResponse._25dPut = objVolQueryResponse._25dPut;
                outputVolQueryResponse.inputIR1 = objVolQueryResponse.inputIR1;
                outputVolQueryResponse.inputIR2 = objVolQueryResponse.inputIR2;
                outputVolQueryResponse.Output_Ask_Prem_PC = objVolQueryResponse.Output_Ask_Prem_PC;
                outputVolQueryResponse.Output_Ask_Vol_PC = objVolQueryResponse.Output_Ask_Vol_PC;
                outputVolQueryResponse.Output_ATM_Vol_PC = objVolQueryResponse.Output_ATM_Vol_PC;
                outputVolQueryResponse.Output_Bid_Prem_PC = objVolQueryResponse.Output_Bid_Prem_PC;
                outputVolQueryResponse.Output_Bid_Vol_PC = objVolQueryResponse.Output_Bid_Vol_PC;
                outputVolQueryResponse.Output_DailyVol = objVolQueryResponse.Output_DailyVol;
                outputVolQueryResponse.Output_DailyVol_10D_Call = objVolQueryResponse.Output_DailyVol_10D_Call;
                outputVolQueryResponse.Output_DailyVol_10D_Put = objVolQueryResponse.Output_DailyVol_10D_Put;
                outputVolQueryResponse.Output_DailyVol_25D_Call = objVolQueryResponse.Output_DailyVol_25D_Call;
                outputVolQueryResponse.Output_DailyVol_25D_Put = objVolQueryResponse.Output_DailyVol_25D_Put;
                outputVolQueryResponse.Output_DailyVol_ATM = objVolQueryResponse.Output_DailyVol_ATM;
                outputVolQueryResponse.Output_Delta_Ccy = objVolQueryResponse.Output_Delta_Ccy;
                outputVolQueryResponse.Output_DeltaCcy_Position = objVolQueryResponse.Output_DeltaCcy_Position;
                outputVolQueryResponse.Output_Gamma_PC = objVolQueryResponse.Output_Gamma_PC;
                outputVolQueryResponse.Output_Market_Delta_PC = objVolQueryResponse.Output_Market_Delta_PC;
                outputVolQueryResponse.Output_Mid_Prem_PC = objVolQueryResponse.Output_Mid_Prem_PC;
                outputVolQueryResponse.Output_Mid_Vol_PC = objVolQueryResponse.Output_Mid_Vol_PC;
                outputVolQueryResponse.Output_PeriodVol = objVolQueryResponse.Output_PeriodVol;
                outputVolQueryResponse.Output_PeriodVol_10D_Call = objVolQueryResponse.Output_PeriodVol_10D_Call;
                outputVolQueryResponse.Output_PeriodVol_10D_Put = objVolQueryResponse.Output_PeriodVol_10D_Put;
                outputVolQueryResponse.Output_PeriodVol_25D_Call = objVolQueryResponse.Output_PeriodVol_25D_Call;
                outputVolQueryResponse.Output_PeriodVol_25DPut = objVolQueryResponse.Output_PeriodVol_25DPut;
                outputVolQueryResponse.Output_PeriodVol_ATM = objVolQueryResponse.Output_PeriodVol_ATM;
                outputVolQueryResponse.Output_Prem_Ccy = objVolQueryResponse.Output_Prem_Ccy;
                outputVolQueryResponse.Output_PremiumCcy_Postion = objVolQueryResponse.Output_PremiumCcy_Postion;
                outputVolQueryResponse.Output_Raw_Delta_PC = objVolQueryResponse.Output_Raw_Delta_PC;
                outputVolQueryResponse.Output_Vega_PC = objVolQueryResponse.Output_Vega_PC;
                outputVolQueryResponse.Rate_Interpolation_Basis = objVolQueryResponse.Rate_Interpolation_Basis;
                outputVolQueryResponse.RequestStatus = objVolQueryResponse.RequestStatus;
                // The engine's Strike is exposed as StrikeForDelta, which GetVolDetails reads for
                // non-STRIKE quotes. ResponseFlag is narrowed with Convert.ToInt16, which throws
                // OverflowException for values outside the Int16 range.
                outputVolQueryResponse.StrikeForDelta = objVolQueryResponse.Strike;
                outputVolQueryResponse.SanityResponse = Convert.ToInt16((objVolQueryResponse.ResponseFlag));
                outputVolQueryResponse.VolDeltaType = objVolQueryResponse.VolDeltaType;
                outputVolQueryResponse.UpperQuotedTenor = objVolQueryResponse.UpperQuotedTenor;
                return outputVolQueryResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Turns a tenor code and trade date into one row of dates and day counts. It looks up
        /// default debit and credit settlement days for the pair, entity and product, and reads the
        /// entity's date-calculation logic and bank base currency. It then converts the tenor code
        /// to calendar days and hands everything to DB_GetDates_List.
        /// </summary>
        internal DataTable GetCalculatedDates(CalculateDateRequest Request)
        {
            DataTable CalculatedDatesDataTable = new DataTable();
            string I_Pair;
            long Out_Dr_Days_Default = 0;
            long Out_Cr_Days_Default = 0;
            string Date_Meta_DateCalculationLogic = "";
            string BaseCurrency = "";
            try
            {
                // The pair is built as Ccy1, a spaced hyphen, then Ccy2 (for example "EUR - USD").
                // getDebit_Credit_Days compares this exact text with CrossDef.Code.
                I_Pair = Request.Ccy1 + " - " + Request.Ccy2;
                getDebit_Credit_Days(I_Pair, (int)Request.EntityID, Convert.ToInt32(Request.sProductId), ref Out_Dr_Days_Default, ref Out_Cr_Days_Default);

                Date_Meta_DateCalculationLogic = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_DateCalculationLogic", Request.EntityID);
                BaseCurrency = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankBaseCurrency", Request.EntityID);

                // The tenor code is resolved against the trade date, so month and year tenors give
                // the real calendar-day count from that date.
                long SortedMaturity = GetHardMaturityDays(Request.strTenorCode, Request.strTransactionDate);

                // The empty arguments send no roll-over mode or value date, no premium settlement
                // days and no threshold basis. They also skip product scoping, so no product id is
                // bound. I_Mode is empty and matches none of the date-lookup mode cases. The
                // default day counts and the maturity are passed as decimal strings.
                return DB_GetDates_List(Request.Ccy1, Request.Ccy2, BaseCurrency, Request.strTransactionDate, SortedMaturity.ToString(), Out_Dr_Days_Default.ToString(), Out_Cr_Days_Default.ToString(), Date_Meta_DateCalculationLogic, "", "", Request.EntityID.ToString(), Request.strTenorCode, "", "", Request.sProductId.ToString(), "", "", Request.sProductCode, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fills Dr_Days and Cr_Days with the default settlement days for a pair, entity and
        /// product, reading only active rows joined to the pair's CrossDef entry. When no row
        /// matches, both are set to 2. The query has no ORDER BY, so when several rows match, the
        /// database decides which one comes first.
        /// </summary>
        public void getDebit_Credit_Days(string I_Pair, int I_Entity_Id, int I_Product_Id, ref long Dr_Days, ref long Cr_Days)
        {
            DataTable dtDayCounts = null;
            StringBuilder sbSql = null;

            try
            {
                sbSql = new StringBuilder();
                IFINIQDBAccess db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] pa = new IDbDataParameter[1];

                //To Get the Other Details
                sbSql.AppendLine("SELECT ETSD_Default_Dr_Days, ");
                sbSql.AppendLine("ETSD_Default_Cr_Days ");
                // Settlement-day rows are read from the common database and joined by pair ID to
                // CrossDef in the definition database.
                sbSql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Settlement_Days ETSD, ");
                sbSql.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD ");
                sbSql.AppendLine("WHERE  CD.ID = ETSD.ETSD_Pair_ID ");
                sbSql.AppendLine("AND CD.Code = @I_Pair ");
                sbSql.AppendLine("AND ETSD.ETSD_Active_YN = 'Y' ");
                // The entity and product IDs are appended as literal integers, while the pair goes
                // through a parameter. A null pair is sent as an empty string.
                sbSql.AppendLine("AND ETSD_Entity_ID = " + I_Entity_Id.ToString());
                sbSql.AppendLine("AND ETSD.ETSD_Product_Id = " + I_Product_Id.ToString());

                pa[0] = db.GetINParameter("@I_Pair", I_Pair ?? "", DbType.String);

                dtDayCounts = db.GetDataTable(sbSql.ToString(), pa);


                if (dtDayCounts.Rows.Count > 0)
                {
                    // Only the last character of each stored value is parsed, so the result is a
                    // single digit from 0 to 9, and any value ending in 2 gives 2. A value ending
                    // in a non-digit throws FormatException. An empty or NULL column reads as an
                    // empty string, and Substring(-1) then throws ArgumentOutOfRangeException.
                    Dr_Days = Convert.ToInt64(dtDayCounts.Rows[0]["ETSD_Default_Dr_Days"].ToString().Substring(dtDayCounts.Rows[0]["ETSD_Default_Dr_Days"].ToString().Length - 1));
                    Cr_Days = Convert.ToInt64(dtDayCounts.Rows[0]["ETSD_Default_Cr_Days"].ToString().Substring(dtDayCounts.Rows[0]["ETSD_Default_Cr_Days"].ToString().Length - 1));
                }
                else
                {
                    Dr_Days = 2;
                    Cr_Days = 2;
                }

            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Converts a tenor code to a day count from TradeDate. A plain integer is returned as is,
        /// so "30" gives 30. Otherwise the last character is the unit and the rest is the count. D
        /// gives n days, W gives 7n, and M and Y give the real calendar span via AddMonths and
        /// AddYears. Lower-case units work after ToUpper. An unparsable count ("ON", "XW") and an
        /// unknown unit ("3Q") both return 0.
        /// </summary>
        public int GetHardMaturityDays(string SoftMaturity, string TradeDate)
        {
            string strChar = null;
            int iIntTenor = 0;
            try
            {
                if (int.TryParse(SoftMaturity, out iIntTenor))
                    return Convert.ToInt32(SoftMaturity);
                else
                {
                    // A null input throws NullReferenceException here. An empty string reaches
                    // this line because TryParse rejected it, and Substring then receives -1 and
                    // throws ArgumentOutOfRangeException.
                    strChar = SoftMaturity.Substring(SoftMaturity.Length - 1, 1);

                    // A digit as the last character means the text is not in count-plus-unit form.
                    // When the rest is not a number either, as in "X5", the result is 0.
                    if (int.TryParse(strChar, out iIntTenor))
                    {
                        if (int.TryParse(SoftMaturity.Substring(0, SoftMaturity.Length - 1), out iIntTenor))
                            return Convert.ToInt32(SoftMaturity);
                        else
                            return 0;
                    }
                }

                strChar = strChar.ToUpper();

                if (!int.TryParse(strChar, out iIntTenor))
                {
                    if (!(int.TryParse(SoftMaturity.Substring(0, SoftMaturity.Length - 1), out iIntTenor)))
                        return 0;
                    else
                        iIntTenor = Convert.ToInt32(SoftMaturity.Substring(0, SoftMaturity.Length - 1));
                }
                switch (strChar)
                {
                    // TradeDate is parsed by Convert.ToDateTime with the current culture, so its
                    // format must suit the server's culture. An unparsable date throws
                    // FormatException.
                    case "D":
                        //code for daily tenor count
                        TimeSpan ts = Convert.ToDateTime(TradeDate).AddDays(iIntTenor) - Convert.ToDateTime(TradeDate);
                        // Adding n days and subtracting the same date gives n, so "10D" returns
                        // 10.
                        return Convert.ToInt32(ts.TotalDays);

                    case "W":
                        //Code for weekly tenor count
                        return Convert.ToInt32((Convert.ToDateTime(TradeDate).AddDays(iIntTenor * 7) - Convert.ToDateTime(TradeDate)).TotalDays);

                    // Month spans follow AddMonths, which clamps to the last day of a shorter
                    // target month. 1M therefore counts 28 to 31 days depending on the trade date,
                    // and 3M ranges from 89 to 92.
                    case "M":
                        //Code for monthly tenor count
                        return Convert.ToInt32((Convert.ToDateTime(TradeDate).AddMonths(iIntTenor) - Convert.ToDateTime(TradeDate)).TotalDays);


                    // Year spans are 365 or 366 days depending on whether a leap day falls inside
                    // the period. AddYears moves a leap-day start to the 28th in a common year.
                    case "Y":
                        //Code for Yearly tenor count
                        return Convert.ToInt32((Convert.ToDateTime(TradeDate).AddYears(iIntTenor) - Convert.ToDateTime(TradeDate)).TotalDays);

                    default:
                        return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Calls the metadata-based date-calculation procedure and returns a table with spot,
        /// value, fixing and maturity dates, the expiry, forward and deposit day counts, and the
        /// procedure's lookup indicator, all as strings. The calculation logic (slot 11), date
        /// lookup (15), soft-tenor flag (19) and product id (21) are bound only under the
        /// conditions below. The table has no row when the procedure returns an empty or unparsable
        /// date.
        /// </summary>
        public DataTable DB_GetDates_List(string DepoCcy,
                                                       string AltCcy,
                                                       string BaseCcy,
                                                       string TradeDate,
                                                       string Tenor,
                                                       string DR_Settlement_Date,
                                                       string CR_Settlement_Date,
                                                       string DateCalculationLogic,
                                                       string IsRollOverMode,
                                                       string RollOver_ValueDate,
                                                       string EntityID,
                                                       string Tenor_Code,
                                                       string Prem_Settlement_Days,
                                                       string UseProductInDateMetadataDefinition,
                                                       string ProductId,
                                                       string sSpecialShortTermMaturityThresholdBasedOn,
                                                       string sSpecialShortTermMaturityThreshold,
                                                        string I_ProductCode,
                                                        string I_Mode)
        {


            IDbDataParameter[] parameters = new IDbDataParameter[23];
            IFINIQDBAccess db = null;
            StringBuilder sbSQL = new StringBuilder();

            // These settings are read before the try block. A non-numeric EntityID throws
            // FormatException at the first lookup.
            string ConfigUseDateLookupInDCDQuickEntry = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDateLookupInDCDQuickEntry", Convert.ToInt32(EntityID));
            string ConfigUseDateLookupInDCDSolverEntry = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDateLookupInDCDSolverEntry", Convert.ToInt32(EntityID));
            string ConfigEnableMonthEndConcept = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableMonthEndConcept", Convert.ToInt32(EntityID));
            string ConfigUseSoftTenorForCalculation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseSoftTenorForCalculation", Convert.ToInt32(EntityID));

            // Defaults the soft-tenor setting to "NO" so that the Substring(0, 1) test on it below
            // always has a character to read.
            if (ConfigUseSoftTenorForCalculation.ToString().Equals(""))
                ConfigUseSoftTenorForCalculation = "NO";

            string Mode = I_Mode;
            try
            {
                // Columns added without a type hold strings, so the day counts are stored as the
                // text of TotalDays.
                DataTable DT_Dates = new DataTable("DATE");
                DT_Dates.Columns.Add("SpotDate");
                DT_Dates.Columns.Add("ValueDate");
                DT_Dates.Columns.Add("FixingDate");
                DT_Dates.Columns.Add("MaturityDate");
                DT_Dates.Columns.Add("ExpiryDays");
                DT_Dates.Columns.Add("FwdDays");
                DT_Dates.Columns.Add("DepositDays");
                DT_Dates.Columns.Add("IsDateLookUpUsed");

                db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = db.GetINParameter("@Deposit_Currency", DepoCcy, DbType.String);
                parameters[1] = db.GetINParameter("@Alternate_Currency", AltCcy, DbType.String);
                parameters[2] = db.GetINParameter("@BankLocalCurrency", BaseCcy, DbType.String);
                parameters[3] = db.GetINParameter("@Trade_Date", TradeDate, DbType.String);
                parameters[4] = db.GetINParameter("@Tenor", Tenor.ToString(), DbType.String);
                parameters[5] = db.GetINParameter("@DR_Settlement_Days", DR_Settlement_Date.ToString(), DbType.String);
                parameters[6] = db.GetINParameter("@CR_Settlement_Days", CR_Settlement_Date.ToString(), DbType.String);
                // Output parameters are sized at 25 characters for dates and 10 for the lookup
                // indicator. Their Value is read back once the procedure has run.
                parameters[7] = db.GetOUTParameter("@Spot_Date", 25, DbType.String);
                parameters[8] = db.GetOUTParameter("@Value_Date", 25, DbType.String);
                parameters[9] = db.GetOUTParameter("@Fixing_Date", 25, DbType.String);
                parameters[10] = db.GetOUTParameter("@Maturity_Date ", 25, DbType.String);

                // With a HARD basis, the logic follows the day count in Tenor: above the threshold
                // gives LONGDATED, otherwise FIXINGFIRST. With threshold 30, Tenor 92 gives
                // LONGDATED, while 30 and 14 give FIXINGFIRST. An empty threshold falls back to
                // the DateCalculationLogic argument. Both values must be integer strings, or
                // Convert.ToInt32 throws.
                if (sSpecialShortTermMaturityThresholdBasedOn == "HARD")
                {
                    if (sSpecialShortTermMaturityThreshold.Trim() != "")
                    {
                        if (Convert.ToInt32(Tenor) > Convert.ToInt32(sSpecialShortTermMaturityThreshold))
                        {
                            parameters[11] = db.GetINParameter("@DateCalculationLogic", "LONGDATED", DbType.String);
                        }
                        else
                        {
                            parameters[11] = db.GetINParameter("@DateCalculationLogic", "FIXINGFIRST", DbType.String);
                        }
                    }
                    else
                    {
                        parameters[11] = db.GetINParameter("@DateCalculationLogic", DateCalculationLogic, DbType.String);
                    }
                }
                else if (sSpecialShortTermMaturityThresholdBasedOn == "SOFT")
                {
                    // With a SOFT basis only the unit letter of the tenor code counts. M and Y
                    // tenors such as 3M or 1Y are LONGDATED, and any other unit such as D or W is
                    // FIXINGFIRST. A basis other than HARD or SOFT binds nothing to slot 11.
                    switch (Tenor_Code.Trim().ToUpper().Substring(Tenor_Code.Length - 1, 1))
                    {
                        case "M":
                            parameters[11] = db.GetINParameter("@DateCalculationLogic", "LONGDATED", DbType.String);
                            break;
                        case "Y":
                            parameters[11] = db.GetINParameter("@DateCalculationLogic", "LONGDATED", DbType.String);
                            break;
                        default:
                            parameters[11] = db.GetINParameter("@DateCalculationLogic", "FIXINGFIRST", DbType.String);
                            break;
                    }

                }

                parameters[12] = db.GetINParameter("@IsRollOverMode", IsRollOverMode, DbType.String);
                parameters[13] = db.GetINParameter("@RollOver_ValueDate", RollOver_ValueDate, DbType.String);
                parameters[14] = db.GetOUTParameter("@RollOver_ValueDays ", 25, DbType.String);

                // Date lookup is bound only for the listed quick-entry or solver mode codes, and
                // only when the matching entity setting starts with Y after trimming; the
                // setting's own text is then sent. For those modes an empty setting makes
                // Substring(0, 1) throw. Any other mode, including an empty one, leaves slot 15
                // unset.
                switch (Mode)
                {
                    case "DCDQEN":
                    case "DCDQEC":
                    case "DCDTEN":
                    case "DCDREN":
                        if (ConfigUseDateLookupInDCDQuickEntry.Trim().ToUpper().Substring(0, 1) == "Y")
                            parameters[15] = db.GetINParameter("@UseDateLookUp", ConfigUseDateLookupInDCDQuickEntry, DbType.String);

                        break;


                    case "DCDSEN":
                    case "DCDSEC":
                    case "DCDSLN":
                    case "DCDSRN":
                        if (ConfigUseDateLookupInDCDSolverEntry.Trim().ToUpper().Substring(0, 1) == "Y")
                            parameters[15] = db.GetINParameter("@UseDateLookUp", ConfigUseDateLookupInDCDSolverEntry, DbType.String);

                        break;

                }

                parameters[16] = db.GetINParameter("@Tenor_Code", Tenor_Code.ToString(), DbType.String);
                parameters[17] = db.GetINParameter("@EntityId", EntityID, DbType.String);
                parameters[18] = db.GetINParameter("@EnableMonthEndConcept", ConfigEnableMonthEndConcept, DbType.String);
                // The soft-tenor flag is sent as "Y" when the basis is SOFT or the entity setting
                // starts with Y. Otherwise slot 19 stays unset.
                if ((sSpecialShortTermMaturityThresholdBasedOn == "SOFT") || (ConfigUseSoftTenorForCalculation.Trim().ToUpper().Substring(0, 1) == "Y"))
                {
                    parameters[19] = db.GetINParameter("@UseSoftTenorForCalc", "Y", DbType.String);
                }
                
                parameters[20] = db.GetINParameter("@Prem_Settlement_Days", Prem_Settlement_Days, DbType.String);
                // Product scoping applies only for exactly "YES" or "Y". Lower-case values do not
                // match.
                if ((UseProductInDateMetadataDefinition == "YES") || (UseProductInDateMetadataDefinition == "Y"))
                {
                    parameters[21] = db.GetINParameter("@Product_Id", ProductId, DbType.String);
                }

                parameters[22] = db.GetOUTParameter("@DateLookUpUsedYN", 10, DbType.String);

                db.ExecuteStoredProc("usp_PelroRio_Date_Calculation_Metadata_Based", parameters);

                DateTime dateValue;

                // A row is added only when all four output dates are non-empty and the value,
                // fixing and maturity dates parse. Otherwise the empty table is returned without
                // raising an error.
                if ((parameters[7].Value.ToString() != "") & (parameters[8].Value.ToString() != "") & (parameters[9].Value.ToString() != "") & (parameters[10].Value.ToString() != ""))
                {
                    if ((DateTime.TryParse(parameters[8].Value.ToString(), out dateValue)) && (DateTime.TryParse(parameters[9].Value.ToString(), out dateValue)) && (DateTime.TryParse(parameters[10].Value.ToString(), out dateValue)))
                    {
                        DataRow dr = DT_Dates.NewRow();
                        dr["SpotDate"] = parameters[7].Value.ToString();
                        dr["ValueDate"] = parameters[8].Value.ToString();
                        dr["FixingDate"] = parameters[9].Value.ToString();
                        dr["MaturityDate"] = parameters[10].Value.ToString();
                        // Expiry days run from trade date to fixing date, both truncated to the
                        // day. Forward days run from spot date to maturity, and deposit days from
                        // value date to maturity. Counting the trade date as day 0, with spot on
                        // day 2, value on day 3, fixing on day 88 and maturity on day 90, the
                        // results are ExpiryDays 88, FwdDays 88 and DepositDays 87.
                        dr["ExpiryDays"] = (Convert.ToDateTime(parameters[9].Value.ToString()).Date - Convert.ToDateTime(TradeDate.ToString()).Date).TotalDays.ToString();
                        dr["FwdDays"] = (DateTime.Parse(parameters[10].Value.ToString()) - DateTime.Parse(parameters[7].Value.ToString())).TotalDays.ToString();
                        dr["DepositDays"] = (DateTime.Parse(parameters[10].Value.ToString()) - DateTime.Parse(parameters[8].Value.ToString())).TotalDays.ToString();
                        // The lookup indicator is passed through exactly as the procedure returned
                        // it.
                        dr["IsDateLookUpUsed"] = parameters[22].Value.ToString();
                        DT_Dates.Rows.Add(dr);
                    }

                }

                return DT_Dates;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db = null;
            }
        }
        /// <summary>
        /// Finds the quoting conventions for a pair and user mode: delta, ATM and smile terms,
        /// delta currency and interpolation method. A conventions row with VC_MISC1 set to Y
        /// selects tenor-bucketed conventions by expiry days. Otherwise, or when no conventions row
        /// exists, the method falls back to a mode-specific query on CrossDef and the vol-surface
        /// tables. A null or empty user mode is treated as TRADERS and written back to the request.
        /// </summary>
        public VolQuerySourceResponse GetVolQuerySourceInputs(VolQuerySourceRequest Request)
        {
            DataTable dtSourceInputs;
            StringBuilder sbSQL = new StringBuilder();
            IFINIQDBAccess db = null;
            // The fallback query text is built in sbSql, and each call appends to it at most once
            // because the branches exclude each other. sbSQL holds the conventions query.
            StringBuilder sbSql = new StringBuilder();
            IDbDataParameter[] pa;
            try
            {
                db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                VolQuerySourceResponse response = new VolQuerySourceResponse();

                if (string.IsNullOrEmpty(Request.I_strUserMode))
                {
                    Request.I_strUserMode = "TRADERS";
                }

                sbSQL = new StringBuilder();
                sbSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..VolatilitySurface_Conventions (nolock)");
                // Ordering by VC_ID descending makes row 0 the row with the highest VC_ID when
                // several match the pair and mode.
                sbSQL.AppendLine(" WHERE VC_Pair = @CcyPair  and UPPER(VC_Mode) = @UserMode   order by VC_ID desc ");
                pa = new IDbDataParameter[2];
                pa[0] = db.GetINParameter("@CcyPair", Request.I_strCcyPair ?? "", DbType.String);
                pa[1] = db.GetINParameter("@UserMode", Request.I_strUserMode, DbType.String);
                dtSourceInputs = db.GetDataTable(sbSQL.ToString(), pa);
                // Buckets are chosen by expiry days. Up to and including the bucket 1 limit uses
                // bucket 1, above the bucket 3 limit uses bucket 3, and everything between uses
                // bucket 2. With limits 30 and 365, 20 or 30 days give bucket 1, 100 or 365 give
                // bucket 2, and 400 gives bucket 3. Both limit columns must be non-NULL, since
                // Convert.ToInt32 cannot convert DBNull.
                if (dtSourceInputs.Rows.Count > 0)
                {
                    //if the new Logic is enabled
                    if (dtSourceInputs.Rows[0]["VC_MISC1"].ToString().Equals("Y"))
                    { 
                        
                        //Get the conventions depending on Tenor
                        if (Convert.ToInt32(dtSourceInputs.Rows[0]["VC_Bucket1_Tenor_Days"]) >= Request._Expirydays)
                        {
                            // The row indexer returns DBNull.Value, not null, for a database NULL,
                            // so this test is false for it. DBNull's ToString is empty, so either
                            // branch yields an empty string. The same holds for every null test in
                            // this method.
                            if (dtSourceInputs.Rows[0]["VC_Bucket1_Delta_Convention"] == null)
                            {
                                response.I_strSoureDeltaInputTerm = "";
                            }
                            else
                            {
                                response.I_strSoureDeltaInputTerm = dtSourceInputs.Rows[0]["VC_Bucket1_Delta_Convention"].ToString();
                            }
                            if (dtSourceInputs.Rows[0]["VC_Bucket1_ATM_Convention"] == null)
                            {
                                response.I_strSoureATMInputTerm = "";
                            }
                            else
                            {
                                response.I_strSoureATMInputTerm = dtSourceInputs.Rows[0]["VC_Bucket1_ATM_Convention"].ToString();
                            }
                        }
                        else if (Convert.ToInt32(dtSourceInputs.Rows[0]["VC_Bucket3_Tenor_Days"]) < Request._Expirydays)
                        {

                            if (dtSourceInputs.Rows[0]["VC_Bucket3_Delta_Convention"] == null)
                            {
                                response.I_strSoureDeltaInputTerm = "";
                            }
                            else
                            {
                                response.I_strSoureDeltaInputTerm = dtSourceInputs.Rows[0]["VC_Bucket3_Delta_Convention"].ToString();
                            }
                            if (dtSourceInputs.Rows[0]["VC_Bucket3_ATM_Convention"] == null)
                            {
                                response.I_strSoureATMInputTerm = "";
                            }
                            else
                            {
                                response.I_strSoureATMInputTerm = dtSourceInputs.Rows[0]["VC_Bucket3_ATM_Convention"].ToString();
                            }


                        }
                        else
                        {

                            if (dtSourceInputs.Rows[0]["VC_Bucket2_Delta_Convention"] == null)
                            {
                                response.I_strSoureDeltaInputTerm = "";
                            }
                            else
                            {
                                response.I_strSoureDeltaInputTerm = dtSourceInputs.Rows[0]["VC_Bucket2_Delta_Convention"].ToString();
                            }
                            if (dtSourceInputs.Rows[0]["VC_Bucket2_ATM_Convention"] == null)
                            {
                                response.I_strSoureATMInputTerm = "";
                            }
                            else
                            {
                                response.I_strSoureATMInputTerm = dtSourceInputs.Rows[0]["VC_Bucket2_ATM_Convention"].ToString();
                            }
                        }
                        //Get the Common Fields
                        if (dtSourceInputs.Rows[0]["VC_Delta_Adj_Type"] == null)
                        {
                            response.I_strSoureSmileInputTerm = "";
                        }
                        else
                        {
                            // On this path the smile input term is taken from the
                            // VC_Delta_Adj_Type column.
                            response.I_strSoureSmileInputTerm = dtSourceInputs.Rows[0]["VC_Delta_Adj_Type"].ToString();
                        }



                        if (dtSourceInputs.Rows[0]["VC_Delta_Ccy"] == null)
                        {
                            response.I_strSourceDeltaCcy = "";
                        }
                        else
                        {
                            response.I_strSourceDeltaCcy = dtSourceInputs.Rows[0]["VC_Delta_Ccy"].ToString();
                        }


                        if (dtSourceInputs.Rows[0]["VC_Interpolation_Method_Time"] == null)
                        {
                            response.I_strInterpolationMethod = "";
                        }
                        else
                        {
                            response.I_strInterpolationMethod = dtSourceInputs.Rows[0]["VC_Interpolation_Method_Time"].ToString();
                        }

                    }
                    else
                    {
                        sbSQL = new StringBuilder();
                        // This fallback runs when the conventions row does not enable bucketing.
                        // TRADERS and unrecognised modes read CrossDef joined to the smallest
                        // Interpolation_Method per pair in the vol surface. SALES reads
                        // VolatilitySurface_Sales and DCD reads RatesVolatilitySmile, and both
                        // return NULL as Delta_Reference_Ccy. With EnableVolset on, each query
                        // also filters by VOLSET, and the join path groups by it as well.
                        if (Request.I_strUserMode.ToString().ToUpper() == "TRADERS")
                        {
                            sbSql.AppendLine(" Select");
                            sbSql.AppendLine(" CD.Source_Smile_Input_Term");
                            sbSql.AppendLine(" , CD.Source_Delta_Type_Term");
                            sbSql.AppendLine(" , CD.Source_ATM_Type_Term, CD.Delta_Reference_Ccy");
                            sbSql.AppendLine(" , VS.Interpolation_Method");
                            sbSql.AppendLine(" From " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH(NOLOCK)");
                            sbSql.AppendLine(" Left Outer join");
                            sbSql.AppendLine(" (select Pair" + (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableVolset", Request.EntityId) ? ", VOLSET" : "") + ", min(Interpolation_Method) as Interpolation_Method from " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitySurface (NOLOCK) group by Pair" + (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableVolset", Request.EntityId) ? ", VOLSET" : "") + ") VS");
                            sbSql.AppendLine(" On VS.Pair = CD.Code");
                            // Append adds no line break, so the next fragment depends on its
                            // leading space to keep the SQL tokens apart.
                            sbSql.Append(" Where CD.Code = @CcyPair");
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableVolset", Request.EntityId))
                            {
                                sbSql.AppendLine(" AND vs.VOLSET=@Volset");
                            }
                        }
                        else if (Request.I_strUserMode.ToString().ToUpper() == "SALES")
                        {

                            sbSql.AppendLine(" Select");
                            sbSql.AppendLine(" Source_Smile_Input_Term");
                            sbSql.AppendLine(" , Source_Delta_Type_Term");
                            sbSql.AppendLine(" , Source_ATM_Type_Term, NULL as Delta_Reference_Ccy");
                            sbSql.AppendLine("  , Interpolation_Method ");
                            sbSql.AppendLine(" From " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface_Sales  WITH(NOLOCK)");
                            sbSql.Append(" Where Pair = @CcyPair");
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableVolset", Request.EntityId))
                            {
                                sbSql.AppendLine(" AND VOLSET=@Volset");
                            }
                        }
                        else if (Request.I_strUserMode.ToString().ToUpper() == "DCD")
                        {

                            sbSql.AppendLine(" Select");
                            sbSql.AppendLine(" Source_Smile_Input_Term");
                            sbSql.AppendLine(" , Source_Delta_Type_Term");
                            sbSql.AppendLine(" , Source_ATM_Type_Term, NULL as Delta_Reference_Ccy");
                            sbSql.AppendLine("  , Interpolation_Method ");
                            sbSql.Append(" From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile  WITH(NOLOCK)");
                            sbSql.Append(" Where Pair = @CcyPair");
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableVolset", Request.EntityId))
                            {
                                sbSql.AppendLine(" AND VOLSET=@Volset");
                            }
                        }
                        else
                        {

                            sbSql.AppendLine(" Select");
                            sbSql.AppendLine(" CD.Source_Smile_Input_Term");
                            sbSql.AppendLine(" , CD.Source_Delta_Type_Term");
                            sbSql.AppendLine(" , CD.Source_ATM_Type_Term, CD.Delta_Reference_Ccy");
                            sbSql.AppendLine("  ,VS.Interpolation_Method");
                            sbSql.AppendLine(" From " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH(NOLOCK)");
                            sbSql.AppendLine("  Left Outer join");
                            sbSql.AppendLine("  (select Pair" + (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableVolset", Request.EntityId) ? ", VOLSET" : "") + ", min(Interpolation_Method) as Interpolation_Method from " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitySurface (NOLOCK) group by Pair" + (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableVolset", Request.EntityId) ? ", VOLSET" : "") + ") VS");
                            sbSql.AppendLine("  On VS.Pair = CD.Code");
                            sbSql.AppendLine(" Where CD.Code = @CcyPair");
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableVolset", Request.EntityId))
                            {
                                sbSql.AppendLine(" AND VS.VOLSET=@Volset");
                            }
                        }
                        pa = new IDbDataParameter[2];
                        pa[0] = db.GetINParameter("@CcyPair", Request.I_strCcyPair ?? "", DbType.String);
                        // Both parameters are always bound, even when EnableVolset is off and the
                        // query does not reference @Volset. A null volset is sent as an empty
                        // string.
                        pa[1] = db.GetINParameter("@Volset", Request.I_strvolset ?? "", DbType.String);
                        dtSourceInputs = db.GetDataTable(sbSql.ToString(), pa);
                        if (dtSourceInputs.Rows.Count > 0)
                        {
                            if (dtSourceInputs.Rows[0]["Source_Smile_Input_Term"] == null)
                            {
                                response.I_strSoureSmileInputTerm = "";
                            }
                            else
                            {
                                response.I_strSoureSmileInputTerm = dtSourceInputs.Rows[0]["Source_Smile_Input_Term"].ToString();
                            }
                            if (dtSourceInputs.Rows[0]["Source_Delta_Type_Term"] == null)
                            {
                                response.I_strSoureDeltaInputTerm = "";
                            }
                            else
                            {
                                response.I_strSoureDeltaInputTerm = dtSourceInputs.Rows[0]["Source_Delta_Type_Term"].ToString();
                            }
                            if (dtSourceInputs.Rows[0]["Source_ATM_Type_Term"] == null)
                            {
                                response.I_strSoureATMInputTerm = "";
                            }
                            else
                            {
                                response.I_strSoureATMInputTerm = dtSourceInputs.Rows[0]["Source_ATM_Type_Term"].ToString();
                            }

                            if (dtSourceInputs.Rows[0]["Delta_Reference_Ccy"] == null)
                            {
                                response.I_strSourceDeltaCcy = "";
                            }
                            else
                            {
                                response.I_strSourceDeltaCcy = dtSourceInputs.Rows[0]["Delta_Reference_Ccy"].ToString();
                            }
                            if (dtSourceInputs.Rows[0]["Interpolation_Method"] == null)
                            {
                                response.I_strInterpolationMethod = "";
                            }
                            else
                            {
                                response.I_strInterpolationMethod = dtSourceInputs.Rows[0]["Interpolation_Method"].ToString();
                            }
                        }
                        else
                        {
                            // With no fallback row, the four convention terms become empty strings
                            // and I_strInterpolationMethod is left unassigned.
                            response.I_strSoureSmileInputTerm = "";
                            response.I_strSoureDeltaInputTerm = "";
                            response.I_strSoureATMInputTerm = "";
                            response.I_strSourceDeltaCcy = "";

                        }
                    }


                }
                else
                {
                    sbSQL = new StringBuilder();
                    // Without any conventions row the same mode-specific queries run, but without
                    // VOLSET grouping or filtering, and only the pair parameter is bound.
                    if (Request.I_strUserMode.ToString().ToUpper() == "TRADERS")
                    {
                        sbSql.AppendLine(" Select");
                        sbSql.AppendLine(" CD.Source_Smile_Input_Term");
                        sbSql.AppendLine(" , CD.Source_Delta_Type_Term");
                        sbSql.AppendLine(" , CD.Source_ATM_Type_Term, CD.Delta_Reference_Ccy");
                        sbSql.AppendLine(" , VS.Interpolation_Method");
                        sbSql.AppendLine(" From " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH(NOLOCK)");
                        sbSql.AppendLine(" Left Outer join");
                        sbSql.AppendLine(" (select Pair, min(Interpolation_Method) as Interpolation_Method from " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitySurface (NOLOCK) group by Pair) VS");
                        sbSql.AppendLine(" On VS.Pair = CD.Code");
                        sbSql.AppendLine(" Where CD.Code = @CcyPair");

                    }
                    else if (Request.I_strUserMode.ToString().ToUpper() == "SALES")
                    {

                        sbSql.AppendLine(" Select");
                        sbSql.AppendLine(" Source_Smile_Input_Term");
                        sbSql.AppendLine(" , Source_Delta_Type_Term");
                        sbSql.AppendLine(" , Source_ATM_Type_Term, NULL as Delta_Reference_Ccy");
                        sbSql.AppendLine("  , Interpolation_Method ");
                        sbSql.AppendLine(" From " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface_Sales  WITH(NOLOCK)");
                        sbSql.AppendLine(" Where Pair = @CcyPair");

                    }
                    else if (Request.I_strUserMode.ToString().ToUpper() == "DCD")
                    {
                        sbSql.AppendLine(" Select");
                        sbSql.AppendLine(" Source_Smile_Input_Term");
                        sbSql.AppendLine(" , Source_Delta_Type_Term");
                        sbSql.AppendLine(" , Source_ATM_Type_Term, NULL as Delta_Reference_Ccy");
                        sbSql.AppendLine("  , Interpolation_Method ");
                        sbSql.AppendLine(" From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile  WITH(NOLOCK)");
                        sbSql.AppendLine(" Where Pair = @CcyPair");

                    }
                    else
                    {
                        sbSql.AppendLine(" Select");
                        sbSql.AppendLine(" CD.Source_Smile_Input_Term");
                        sbSql.AppendLine(" , CD.Source_Delta_Type_Term");
                        sbSql.AppendLine(" , CD.Source_ATM_Type_Term, CD.Delta_Reference_Ccy");
                        sbSql.AppendLine("  ,VS.Interpolation_Method");
                        sbSql.AppendLine(" From " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH(NOLOCK)");
                        sbSql.AppendLine("  Left Outer join");
                        sbSql.AppendLine("  (select Pair, min(Interpolation_Method) as Interpolation_Method from " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitySurface (NOLOCK) group by Pair) VS");
                        sbSql.AppendLine("  On VS.Pair = CD.Code");
                        sbSql.AppendLine(" Where CD.Code = @CcyPair");

                    }
                    pa = new IDbDataParameter[1];
                    pa[0] = db.GetINParameter("@CcyPair", Request.I_strCcyPair ?? "", DbType.String);
                    dtSourceInputs = db.GetDataTable(sbSql.ToString(), pa);
                    if (dtSourceInputs.Rows.Count > 0)
                    {
                        if (dtSourceInputs.Rows[0]["Source_Smile_Input_Term"] == null)
                        {
                            response.I_strSoureSmileInputTerm = "";
                        }
                        else
                        {
                            response.I_strSoureSmileInputTerm = dtSourceInputs.Rows[0]["Source_Smile_Input_Term"].ToString();
                        }
                        if (dtSourceInputs.Rows[0]["Source_Delta_Type_Term"] == null)
                        {
                            response.I_strSoureDeltaInputTerm = "";
                        }
                        else
                        {
                            response.I_strSoureDeltaInputTerm = dtSourceInputs.Rows[0]["Source_Delta_Type_Term"].ToString();
                        }
                        if (dtSourceInputs.Rows[0]["Source_ATM_Type_Term"] == null)
                        {
                            response.I_strSoureATMInputTerm = "";
                        }
                        else
                        {
                            response.I_strSoureATMInputTerm = dtSourceInputs.Rows[0]["Source_ATM_Type_Term"].ToString();
                        }

                        if (dtSourceInputs.Rows[0]["Delta_Reference_Ccy"] == null)
                        {
                            response.I_strSourceDeltaCcy = "";
                        }
                        else
                        {
                            response.I_strSourceDeltaCcy = dtSourceInputs.Rows[0]["Delta_Reference_Ccy"].ToString();
                        }
                        if (dtSourceInputs.Rows[0]["Interpolation_Method"] == null)
                        {
                            response.I_strInterpolationMethod = "";
                        }
                        else
                        {
                            response.I_strInterpolationMethod = dtSourceInputs.Rows[0]["Interpolation_Method"].ToString();
                        }
                    }
                    else
                    {
                        // The same empty-string defaults as the bucketing fallback apply here, and
                        // the interpolation method again stays unassigned.
                        response.I_strSoureSmileInputTerm = "";
                        response.I_strSoureDeltaInputTerm = "";
                        response.I_strSoureATMInputTerm = "";
                        response.I_strSourceDeltaCcy = "";

                    }

                }

                return response;

            }

            catch (Exception ex)
            {
                throw ex;
            }

        }

        //Function to get order of start date for corresponding currency.(To get the orderd vol date.
        public int VolStartDateforCurrency(string currencyPair)
        {
            StringBuilder sbSql = null;
            IFINIQDBAccess db = null;
            int[] StartDate = new int[10];
            DataTable dtStartDate = new DataTable();
            int i = 0;
            try
            {
                sbSql = new StringBuilder();
                db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                IDbDataParameter[] pa = new IDbDataParameter[1];
                // Returns the smallest stored maturity for the pair. TOP 1 with ascending order
                // yields at most one row, so only StartDate[0] is ever filled. An unknown pair
                // returns 0, and a maturity above 32767 makes Convert.ToInt16 throw
                // OverflowException.
                sbSql.Append("SELECT TOP 1 Maturity from " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitySurface Where pair = @CurrencyPair  order by Maturity asc");
                pa[0] = db.GetINParameter("@CurrencyPair", currencyPair, DbType.String);

                dtStartDate = db.GetDataTable(sbSql.ToString(), pa);
                for (i = 0; i < dtStartDate.Rows.Count; i++)
                {
                    StartDate[i] = Convert.ToInt16(dtStartDate.Rows[i]["Maturity"]);
                }

                return StartDate[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Function to get order of end date for corresponding currency.(To get the orderd vol date.
        public int VolEndDateforCurrency(string currencyPair)
        {
            StringBuilder sbSql = null;
            IFINIQDBAccess db = null;
            int[] EndDate = new int[10];
            DataTable dtEndDate = new DataTable();
            int i = 0;
            try
            {
                sbSql = new StringBuilder();
                db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                IDbDataParameter[] pa = new IDbDataParameter[1];
                // Works like VolStartDateforCurrency but orders descending, so it returns the
                // largest stored maturity, or 0 when the pair has none. The same Int16 limit
                // applies.
                sbSql.Append("SELECT TOP 1 Maturity from " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitySurface Where pair = @CurrencyPair  order by Maturity desc");
                pa[0] = db.GetINParameter("@CurrencyPair", currencyPair, DbType.String);

                dtEndDate = db.GetDataTable(sbSql.ToString(), pa);
                for (i = 0; i < dtEndDate.Rows.Count; i++)
                {
                    EndDate[i] = Convert.ToInt16(dtEndDate.Rows[i]["Maturity"]);
                }

                return EndDate[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
