/*
 * Builds and checks volatility data for a currency pair, as two steps of the partial VolQuery
 * class. VolSurfCheck asks objDBProvider for the quoted vols, then the holiday and special-day
 * calendar, then daily and period vol arrays for five smile points in a fixed order; it stops at
 * the first status that marks a failure. PelroRio_VolQuery_CLS forces free-text flags and methods
 * onto allowed values and pads the activate flag. It reads configuration and may interpolate
 * rates, turning them into continuously compounded rates for the duration of
 * PELRORIO_IGP_CALCULATION. It then logs the resulting status. Both methods share class state:
 * objDBProvider, oLogger, Debug_ini, Global_todToSpotDays, lowerQuotedTenor, upperQuotedTenor and
 * strikefordelta.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.VolQuery;
using System.Diagnostics;
using System.ServiceModel;
namespace PelroRio.Services.VolQuery
{
    public partial class VolQuery : IVolQuery
    {
        //Control Volatility Surface Construction
        public PelroRio.DataContracts.VolQuery.ProcessStatus VolSurfCheck(string TSDFlag,
         string CcyPair,
         double ExpiryDays,
         string volinterpolationMethodtimeaxis,
         string BidAsk_ATMVol_Spread,
         string VolqueryMethodType,
         string CPFlag,
         string Entity_ID,
         string ID3,
         string BuySellFlag,
         double inputMisc1,
         ref double[] ATM_DailyVol,
         ref double[] ATM_Final_Period_Vol,

         ref double[] _25dCV_DailyVol,
         ref double[] _25dCV_Final_Period_Vol,
         ref double[] _10dCV_DailyVol,
         ref double[] _10dCV_Final_Period_Vol,
         ref double[] _10dPV_DailyVol,
         ref double[] _10dPV_Final_Period_Vol,
         ref double[] _25dPV_DailyVol,
         ref double[] _25dPV_Final_Period_Vol)
        {

            // Tenor_Days, Days_Called, datesCount and Days_BetweenAB start at zero and are filled
            // only through ref arguments of the provider calls below. Each later call reads what
            // the earlier ones left, so the order of the calls matters.
            int Tenor_Days = 0;

            // The status starts as failure and is overwritten by every provider call; the method
            // always returns the status of the last call it made.
            DataContracts.VolQuery.ProcessStatus eStatus = PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL;
            int datesCount = 0;
            int Days_BetweenAB = 0;
            int Days_Called = 0;

            // ID3 is copied so the provider can change sOS by ref while the caller's ID3 argument
            // stays as it was.
            string sOS = ID3;

            string sCurrentTime = "";

            // inputMisc1 is forwarded to the vol lookup as the expiry-time day count; nothing else
            // in this method uses it.
            double ExpiryDaysForExpiryTimeEOD = inputMisc1;


            // The literal true and the method type, call/put and buy/sell flags go only to this
            // first lookup. BidAsk_ATMVol_Spread and Entity_ID are passed by ref, so the later leg
            // calls use whatever spread value this call leaves behind.
            eStatus = objDBProvider.PELRORIO_DATABASE_VOLS(TSDFlag, CcyPair, ExpiryDays, ref Tenor_Days, ref Days_Called, ref BidAsk_ATMVol_Spread, ref sOS, ref Entity_ID, ExpiryDaysForExpiryTimeEOD, true,
                VolqueryMethodType, CPFlag, BuySellFlag);

            // Four statuses end the method here, VOL_LIFE_EXPIRED among them; any other status
            // moves on to the holiday step.
            if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.NO_DATA_IN_DATABASE || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.VOLS_NOT_PUBLISHED || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.VOL_LIFE_EXPIRED)
                return eStatus;


            // 1st :  Cons
            //</Cons holiday and special days>
            eStatus = objDBProvider.PELRORIO_HOLIDAYS_SPECIAL_DAYS_V1(TSDFlag, CcyPair, ExpiryDays, ref datesCount, ref Days_Called, ref Days_BetweenAB, ref volinterpolationMethodtimeaxis, sCurrentTime);

            // volinterpolationMethodtimeaxis was passed by ref to the holiday call, so the method
            // chosen here comes from its value after that call, not necessarily from the caller's
            // argument.
            string CubicsplineLastMethod;

            // The match ignores case, so "cubicsplinewsddecay" also becomes "CUBICSPLINE"; every
            // other value passes through unchanged.
            if (string.Compare(volinterpolationMethodtimeaxis, "CUBICSPLINEWSDDECAY", true) == 0)
                CubicsplineLastMethod = "CUBICSPLINE";
            else
                CubicsplineLastMethod = volinterpolationMethodtimeaxis;

            // The holiday step ends the method on three statuses; unlike the vol lookup,
            // VOL_LIFE_EXPIRED is not one of them here.
            if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.NO_DATA_IN_DATABASE || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.VOLS_NOT_PUBLISHED)
                return eStatus;

            // With Tenor_Days still zero no leg is built: the ref vol arrays are left as the
            // caller passed them, and the holiday step's status is returned.
            if (Tenor_Days != 0)
            {
                // Only these four time-axis methods, compared upper-cased, build legs. FLAT,
                // LAGRANGE or any other value skips all five calls and returns the holiday step's
                // status.
                if (CubicsplineLastMethod.ToUpper() == "CUBICSPLINE" || CubicsplineLastMethod.ToUpper() == "POLYNOMIAL" || CubicsplineLastMethod.ToUpper() == "LINEAR" || CubicsplineLastMethod.ToUpper() == "2005")
                {
                    // Legs run in the order 10dCV, 25dCV, ATM, 25dPV, 10dPV. Each passes
                    // Tenor_Days, datesCount and the shared lowerQuotedTenor and upperQuotedTenor
                    // fields by ref, so a leg starts from what the previous one left.
                    eStatus = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("10dCV", ref _10dCV_DailyVol,
                        ref _10dCV_Final_Period_Vol, ref Tenor_Days, ref datesCount, BidAsk_ATMVol_Spread, CubicsplineLastMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                    // NEGATIVE_VARIANCE and EXCEED_QUOTED_TENOR stop the chain as well as plain
                    // failure; the arrays of any leg not yet run stay untouched.
                    if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.NEGATIVE_VARIANCE || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.EXCEED_QUOTED_TENOR)
                        return eStatus;

                    eStatus = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("25dCV", ref _25dCV_DailyVol,
                        ref _25dCV_Final_Period_Vol, ref Tenor_Days, ref datesCount, BidAsk_ATMVol_Spread, CubicsplineLastMethod, ref lowerQuotedTenor, ref upperQuotedTenor);

                    if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.NEGATIVE_VARIANCE || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.EXCEED_QUOTED_TENOR)
                        return eStatus;

                    // The ATM leg always passes "DEFAULT" instead of the caller's spread mode; the
                    // four wing legs pass the spread value left by the first lookup.
                    eStatus = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("ATM", ref ATM_DailyVol,
                        ref ATM_Final_Period_Vol, ref Tenor_Days, ref datesCount, "DEFAULT", CubicsplineLastMethod, ref lowerQuotedTenor, ref upperQuotedTenor);

                    if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.NEGATIVE_VARIANCE || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.EXCEED_QUOTED_TENOR)
                        return eStatus;

                    eStatus = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("25dPV", ref _25dPV_DailyVol,
                        ref _25dPV_Final_Period_Vol, ref Tenor_Days, ref datesCount, BidAsk_ATMVol_Spread, CubicsplineLastMethod, ref lowerQuotedTenor, ref upperQuotedTenor);

                    if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.NEGATIVE_VARIANCE || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.EXCEED_QUOTED_TENOR)
                        return eStatus;

                    eStatus = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("10dPV", ref _10dPV_DailyVol,
                        ref _10dPV_Final_Period_Vol, ref Tenor_Days, ref datesCount, BidAsk_ATMVol_Spread, CubicsplineLastMethod, ref lowerQuotedTenor, ref upperQuotedTenor);

                    // Any other status falls through and is returned unchanged at the end.
                    if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL || eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.NEGATIVE_VARIANCE)
                        return eStatus;
                }
            }

            return eStatus;
        }


        /// <summary>
        /// Runs one vol query. It normalises the inputs, optionally interpolates rates, optionally
        /// converts them to continuously compounded form, and delegates the pricing to
        /// PELRORIO_IGP_CALCULATION. Results reach the caller only through the ref arrays and
        /// positions; the returned status tells whether they were filled.
        /// </summary>
        public PelroRio.DataContracts.VolQuery.ProcessStatus PelroRio_VolQuery_CLS(string inputVolType,
         string inputTSDFlag,
         string inputCcyPair,
         string inputCPFlag,
         string bankBuySellFlag,
         string inputSDFlag,
         double[] inputSDValue,
         double inputExpiryDays,
         double inputSpot,
         ref double[] inputIR1,
         ref double[] inputIR2,
         double inputCcy1Basis,
         double inputCcy2Basis,
         string inputInterpolationMethod,
         string inputIR_Interpolation_Method,
         string inputActivateFlag,
         double[] inputFixing_Days,
         double[] inputForward_Days,
         double StrikeCount,
         ref double[] _10dCall,
         ref double[] _25dCall,
         ref double[] Output_ATM_Vol_PC,
         ref double[] _25dPut,
         ref double[] _10dPut,
         string inputBidAsk_ATMVol_Spread,
         ref double[] Output_Mid_Vol_PC,
         ref double[] Output_Bid_Vol_PC,
         ref double[] Output_Ask_Vol_PC,
         ref double[] Output_Mid_Prem_PC,
         ref double[] Output_Bid_Prem_PC,
         ref double[] Output_Ask_Prem_PC,
         ref double[] Output_Raw_Delta_PC,
         ref double[] Output_Market_Delta_PC,
         ref double[] Output_Gamma_PC,
         double[] Output_Vega_PC,
         string Output_Prem_Ccy,
         string Output_Delta_Ccy,
         ref double Output_PremiumCcy_Postion,
         ref double Output_DeltaCcy_Position,
         ref double[] Output_DailyVol_10D_Put,
         ref double[] Output_DailyVol_25D_Put,
         ref double[] Output_DailyVol_ATM,
         ref double[] Output_DailyVol_25D_Call,
         ref double[] Output_DailyVol_10D_Call,
         ref double[] Output_PeriodVol_10D_Put,
         ref double[] Output_PeriodVol_25DPut,
         ref double[] Output_PeriodVol_ATM,
         ref double[] Output_PeriodVol_25D_Call,
         ref double[] Output_PeriodVol_10D_Call,
         string AP_User,
         string AP_Password,
         string AP_Mode,
         string AP_Path,
         string SS_Time,
         string SS_IP,
         string SS_OS,
         string ID_1,
         string ID_2,
         string ID_3,
         ref double inputMisc1,
         ref double[] inputMisc2,
         ref double Rate_Interpolation_Basis,
         string LogFile,
          string VolqueryMethodType
         )
        {

            // The call/put flag is saved here, before it is upper-cased and forced to CALL, and is
            // restored after the rate step.
            string szTempCpFlag = "";

            // These arrays hold the first two rates of inputIR1 and inputIR2 while those slots
            // carry compounded values; only indices 0 and 1 are used.
            double[] compoundedIR1 = new double[1000]; ;
            double[] compoundedIR2 = new double[1000];

            szTempCpFlag = inputCPFlag;

            DataContracts.VolQuery.ProcessStatus eStatus = PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL;

            //inputInterpolationMethod:  CUBICSPLINE, CUBICSPLINEWSDDECAY, LINEAR, FLAT, LAGRANGE, POLYNOMIAL, 2005, 1BendLinear, T5

            inputInterpolationMethod = inputInterpolationMethod.ToUpper();
            // Upper-casing makes every case-insensitive compare below equivalent to an exact one.
            // A null argument here would throw before any check runs.
            inputCPFlag = inputCPFlag.ToUpper();
            bankBuySellFlag = bankBuySellFlag.ToUpper();
            inputActivateFlag = inputActivateFlag.ToUpper();
            inputBidAsk_ATMVol_Spread = inputBidAsk_ATMVol_Spread.ToUpper();
            inputIR_Interpolation_Method = inputIR_Interpolation_Method.ToUpper();
            ID_3 = ID_3.ToUpper();

            //Sanity Positions
            if (String.Compare(inputCPFlag, "", true) != 0)
            {
                // A blank call/put flag is kept blank; any other value that is neither CALL nor
                // PUT becomes CALL.
                if ((String.Compare(inputCPFlag, "CALL", true) != 0) && (String.Compare(inputCPFlag, "PUT", true) != 0))
                {
                    inputCPFlag = "CALL";
                }
            }

            // Unlike the flags around it, the buy/sell flag has no blank exemption: blank or
            // unknown becomes BUY.
            if ((String.Compare(bankBuySellFlag, "BUY", true) != 0) && (String.Compare(bankBuySellFlag, "SELL", true) != 0))
            {
                bankBuySellFlag = "BUY";
            }

            if (String.Compare(inputInterpolationMethod, "", true) != 0)
            {
                // The list is the set of accepted spot-axis methods; a non-blank value outside it
                // falls back to CUBICSPLINE, and blank is kept.
                if ((String.Compare(inputInterpolationMethod, "CUBICSPLINE", true) != 0) &&
                    (String.Compare(inputInterpolationMethod, "CUBICSPLINEWSDDECAY", true) != 0) &&
                    (String.Compare(inputInterpolationMethod, "LINEAR", true) != 0) &&
                    (String.Compare(inputInterpolationMethod, "FLAT", true) != 0) &&
                    (String.Compare(inputInterpolationMethod, "LAGRANGE", true) != 0) &&
                    (String.Compare(inputInterpolationMethod, "POLYNOMIAL", true) != 0) &&
                    (String.Compare(inputInterpolationMethod, "2005", true) != 0) &&
                    (String.Compare(inputInterpolationMethod, "1BendLinear", true) != 0) &&
                    (String.Compare(inputInterpolationMethod, "T5", true) != 0))
                {
                    inputInterpolationMethod = "CUBICSPLINE";
                }
            }

            if (String.Compare(inputInterpolationMethod, "SALESVOLQUERY", true) == 0)
            {
                inputInterpolationMethod = "CUBICSPLINE";
            }


            if (String.Compare(inputIR_Interpolation_Method, "", true) != 0)
            {
                // Blank is kept; any rate method other than LINEAR or CUBICSPLINE becomes LINEAR.
                if ((String.Compare(inputIR_Interpolation_Method, "LINEAR", true) != 0) && (String.Compare(inputIR_Interpolation_Method, "CUBICSPLINE", true) != 0))
                {
                    inputIR_Interpolation_Method = "LINEAR";
                }
            }

            if (String.Compare(inputBidAsk_ATMVol_Spread, "", true) != 0)
            {
                // Blank is kept; anything other than DEFAULT or TWOWAY becomes DEFAULT.
                if ((String.Compare(inputBidAsk_ATMVol_Spread, "DEFAULT", true) != 0) && (String.Compare(inputBidAsk_ATMVol_Spread, "TWOWAY", true) != 0))
                {
                    inputBidAsk_ATMVol_Spread = "DEFAULT";
                }
            }

            if (String.Compare(inputTSDFlag, "", true) != 0)
            {
                // The source flag is not upper-cased first, but the compares ignore case; unknown
                // values become TRADER.
                if ((String.Compare(inputTSDFlag, "DCD", true) != 0) && (String.Compare(inputTSDFlag, "TRADER", true) != 0) &&
                    (String.Compare(inputTSDFlag, "SALES", true) != 0) && (String.Compare(inputTSDFlag, "XMLAPX", true) != 0))
                {
                    inputTSDFlag = "TRADER";
                }
            }

            // The activate flag is always brought to 24 characters of flag positions. A
            // 24-character value is used as given, lengths 14 to 17 are padded with 'N', and any
            // other length becomes all 'N'.
            string szActivateFlag = new String(new char[25]);

            if (inputActivateFlag.Length == 24)
            {
                szActivateFlag = inputActivateFlag;
            }
            else if (inputActivateFlag.Length == 14)
            {
                szActivateFlag = inputActivateFlag;
                // 14 characters plus 10 'N' gives 24; each branch below pads by 24 minus its
                // length, e.g. 15 + 9.
                szActivateFlag = szActivateFlag + "NNNNNNNNNN";
            }
            else if (inputActivateFlag.Length == 15)
            {
                szActivateFlag = inputActivateFlag;
                szActivateFlag = szActivateFlag + "NNNNNNNNN";
            }
            else if (inputActivateFlag.Length == 16)
            {
                szActivateFlag = inputActivateFlag;
                szActivateFlag = szActivateFlag + "NNNNNNNN";
            }
            else if (inputActivateFlag.Length == 17)
            {
                szActivateFlag = inputActivateFlag;
                szActivateFlag = szActivateFlag + "NNNNNNN";
            }
            else
            {
                // Any unexpected length, including empty, switches every flag position off.
                szActivateFlag = "NNNNNNNNNNNNNNNNNNNNNNNN";
            }

            //set Debug flag.
            string sWriteDebugMessages;
            // Debug logging is off when the setting is "N", "NO" or empty, in any case; any other
            // value turns it on.
            sWriteDebugMessages = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolqueryWriteDebugMessages", 0, "");
            if ((string.Compare(sWriteDebugMessages, "N", true) == 0) || (string.Compare(sWriteDebugMessages, "NO", true) == 0) || (string.Compare(sWriteDebugMessages, "", true) == 0))
                Debug_ini = false;
            else
                Debug_ini = true;

            // set debug info level
            bool verbose_debug = false;

            // The advanced setting uses the same rule, read into verbose_debug.
            sWriteDebugMessages = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolqueryWriteDebugMessages_Advanced", 0, "");

            if ((string.Compare(sWriteDebugMessages, "N", true) == 0) || (string.Compare(sWriteDebugMessages, "NO", true) == 0) || (string.Compare(sWriteDebugMessages, "", true) == 0))
                verbose_debug = false;
            else
                verbose_debug = true;


            String extrapolationMethodToUse = "LINEAR";
            // The "LINEAR" default is replaced by the config value; the check below brings an
            // empty or unknown value back to LINEAR.
            extrapolationMethodToUse = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("IRExtrapolationMethodToUse", 0, "");

            if ((string.Compare(extrapolationMethodToUse, "FLAT", true) != 0) && (string.Compare(extrapolationMethodToUse, "LINEAR", true) != 0))
                extrapolationMethodToUse = "LINEAR";



            // A zero day-count basis becomes 365, which keeps the divisions by basis in the
            // compounding step from dividing by zero.
            if (inputCcy1Basis == 0)
                inputCcy1Basis = Convert.ToDouble(365);

            if (inputCcy2Basis == 0)
                inputCcy2Basis = Convert.ToDouble(365);

            bool Global_todToSpotDays_read = false;
            // Index 14, the fifteenth character, is flag position 15. For a 14-character input it
            // is the first padding 'N', so rate interpolation runs unless the caller's value is 15
            // or more characters long with 'Y' at that position.
            if (szActivateFlag[14] != 'Y')
            {
                double[] pass = new double[1];
                double g = 0;
                g = Global_todToSpotDays;
                Global_todToSpotDays = g;
                // The provider's copy of Global_todToSpotDays is synced from this class before the
                // interpolation call.
                objDBProvider.Global_todToSpotDays = Global_todToSpotDays;
                // inputIR1, inputIR2, Rate_Interpolation_Basis and the extrapolation method are
                // passed by ref and may come back changed. pass is a one-element scratch array.
                eStatus = objDBProvider.PELRORIO_IR_INTERPOLATION(inputCcyPair, inputExpiryDays, ref inputIR1, ref inputIR2, inputForward_Days, StrikeCount, inputIR_Interpolation_Method, inputCcy1Basis, inputCcy2Basis, ref Rate_Interpolation_Basis, inputCPFlag, bankBuySellFlag, ref Global_todToSpotDays_read, ref extrapolationMethodToUse, ref pass, ID_2);

                // Only plain failure stops the query here; every other status from the rate step
                // carries on.
                if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL)
                {
                    oLogger.LogInformationMessage("FAILED TO INTERPOLATE INTEREST RATE.");
                    return eStatus;
                }

                if (Debug_ini)
                {
                    oLogger.LogInformationMessage("IR1 : " + inputIR1[0].ToString());
                    oLogger.LogInformationMessage("IR2 : " + inputIR2[0].ToString());
                }


            }

            bool useCompoundedIRinVolquery = false;
            // The compounding step runs only when the config lookup returns 1 and the flag it
            // fills is true.
            double configExists = objDBProvider.readConfigUseCompoundedIRinVolquery(ref useCompoundedIRinVolquery);

            // Added on 07th Jan 2016
            if (configExists == 1)
            {
                if (useCompoundedIRinVolquery == true)
                {
                    // The raw rates are saved so they can be written back after the calculation.
                    // Both rate arrays need at least two elements.
                    compoundedIR1[0] = inputIR1[0];
                    compoundedIR1[1] = inputIR1[1];
                    compoundedIR2[0] = inputIR2[0];
                    compoundedIR2[1] = inputIR2[1];

                    string sFwdDaysIRBackwardCompatibilityEnabled =
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_BackwardCompatibilityEnabled",
                            Convert.ToInt64(ID_2), "");

                    if (sFwdDaysIRBackwardCompatibilityEnabled.ToUpper() == "YES" ||
                        sFwdDaysIRBackwardCompatibilityEnabled.ToUpper() == "Y" ||
                        sFwdDaysIRBackwardCompatibilityEnabled.ToUpper() == "TRUE")
                    {
                        // Rescales forward days by the ccy1 basis, e.g. 180 days at basis 360
                        // becomes 180/365*360 = 177.53. This writes into the caller's array, which
                        // the calculation below also reads.
                        inputForward_Days[0] = inputForward_Days[0]/365.0*inputCcy1Basis;
                    }


                    string sDCDDENIRCompoundingUsing365Basis =
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_IRCompoundingUsing365Basis",
                            Convert.ToInt64(ID_2), "");

                    //DCD Queries should use a basis of 365, but for IR Compounding it can take the Ccy basis also

                    if (sDCDDENIRCompoundingUsing365Basis.ToUpper() == "YES" ||
                        sDCDDENIRCompoundingUsing365Basis.ToUpper() == "Y" ||
                        sDCDDENIRCompoundingUsing365Basis.ToUpper() == "TRUE")
                    {
                        // Converts a simple rate to a continuously compounded one: 100*ln(1 +
                        // r/100*d/B) annualised over 365 days. For r = 5, d = 365, B = 360:
                        // ln(1.050694)*100 = 4.9451.
                        inputIR1[0] = 100*Math.Log(1 + inputIR1[0]/100*inputForward_Days[0]/inputCcy1Basis)*
                                      (365/inputForward_Days[0]);
                        inputIR2[0] = 100*Math.Log(1 + inputIR2[0]/100*inputForward_Days[0]/inputCcy2Basis)*
                                      (365/inputForward_Days[0]);
                    }
                    else
                    {
                        // Same conversion annualised on the currency basis instead. The example
                        // above gives 4.9451*360/365 = 4.8774.
                        inputIR1[0] = 100*Math.Log(1 + inputIR1[0]/100*inputForward_Days[0]/inputCcy1Basis)*
                                      (inputCcy1Basis/inputForward_Days[0]);
                        inputIR2[0] = 100*Math.Log(1 + inputIR2[0]/100*inputForward_Days[0]/inputCcy2Basis)*
                                      (inputCcy2Basis/inputForward_Days[0]);
                    }

                    if (Debug_ini)
                    {
                        oLogger.LogInformationMessage("IR1 Compounded Value : " + inputIR1[0].ToString());
                        oLogger.LogInformationMessage("IR2 Compounded Value : " + inputIR2[0].ToString());
                    }
                }
            }



            // The calculation receives the caller's original call/put text, not the upper-cased or
            // CALL-defaulted value used by the rate interpolation.
            inputCPFlag = szTempCpFlag;

            // currency pair on which time axis
            string timeaxisInterpolationMethodOutput = "";
            // A non-empty time-axis method configured for this pair and source flag replaces the
            // caller's method, even one outside the accepted list above.
            configExists = objDBProvider.getTimeAxisInterpolationMethod(inputCcyPair,inputTSDFlag, ref timeaxisInterpolationMethodOutput);

            if (string.Compare(timeaxisInterpolationMethodOutput, "", true) != 0)
                inputInterpolationMethod = timeaxisInterpolationMethodOutput;

            if (Debug_ini)
            {
                oLogger.LogInformationMessage("interpolation method" + timeaxisInterpolationMethodOutput);
            }
            // All pricing and vol outputs are produced by this call. The effective method, padded
            // activate flag, forward days, ID_2, inputMisc1 and the compounding flag go with it.
            eStatus = PELRORIO_IGP_CALCULATION(inputVolType, inputTSDFlag, inputCcyPair, inputExpiryDays, inputCPFlag, bankBuySellFlag, inputSDFlag, ref inputSDValue, inputSpot, ref inputIR1, ref inputIR2, inputCcy1Basis, inputCcy2Basis, inputFixing_Days, StrikeCount, ref _10dCall, ref _25dCall, ref Output_ATM_Vol_PC, ref _25dPut, ref _10dPut, ref Output_Mid_Vol_PC, ref Output_Bid_Vol_PC, ref Output_Ask_Vol_PC, ref Output_Mid_Prem_PC, ref Output_Bid_Prem_PC, ref Output_Ask_Prem_PC, ref Output_Raw_Delta_PC, ref Output_Market_Delta_PC, ref Output_Gamma_PC, ref Output_Vega_PC, Output_Prem_Ccy, Output_Delta_Ccy, ref Output_PremiumCcy_Postion, ref Output_DeltaCcy_Position, ref Output_DailyVol_10D_Put, ref Output_DailyVol_25D_Put, ref Output_DailyVol_ATM, ref Output_DailyVol_25D_Call, ref Output_DailyVol_10D_Call, ref Output_PeriodVol_10D_Put, ref Output_PeriodVol_25DPut, ref Output_PeriodVol_ATM, ref Output_PeriodVol_25D_Call, ref Output_PeriodVol_10D_Call, inputInterpolationMethod, szActivateFlag, LogFile, inputBidAsk_ATMVol_Spread, ID_3, inputForward_Days, ID_2, inputMisc1, AP_User, useCompoundedIRinVolquery, VolqueryMethodType);

            // added on 07th Jan 2016
            if (useCompoundedIRinVolquery == true)
            {
                // The saved rates are written back so the caller's ref rate arrays end up holding
                // the values from before the compounding conversion.
                inputIR1[0] = compoundedIR1[0];
                inputIR1[1] = compoundedIR1[1];
                inputIR2[0] = compoundedIR2[0];
                inputIR2[1] = compoundedIR2[1];
            }

            // Each status is mapped to a log line. The status itself is returned unchanged
            // whatever is logged.
            if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.PS_UNSUCCESSFUL)
            {
                oLogger.LogInformationMessage("PROGRAM FAILED BECAUSE OF UNKNOWN ERROR");
            }
            else if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.NEGATIVE_VARIANCE)
            {
                oLogger.LogInformationMessage("PROGRAM FAILED BECAUSE OF NEGATIVE SUM VARIANCE");

            }
            else if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.NO_DATA_IN_DATABASE)
            {
                oLogger.LogInformationMessage("PROGRAM FAILED BECAUSE OF NEGATIVE SUM VARIANCE");
            }
            else if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.VOLS_NOT_PUBLISHED)
            {
                oLogger.LogInformationMessage("PROGRAM FAILED BECAUSE VOLS ARE NOT PUBLISHED");
            }
            else if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.EXCEED_QUOTED_TENOR)
            {
                oLogger.LogInformationMessage("PROGRAM FAILED BECUASE OF HARDWARE MEMORY LIMITATIONS. PLEASE CURTAIL TENORS TO 4 YEARS");
            }
            else if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.CONVERGENCE_FAILURE)
            {
                oLogger.LogInformationMessage("PROGRAM FAILED BECUASE OF CONVERGENCE FAILURE");
            }
            else if (eStatus == PelroRio.DataContracts.VolQuery.ProcessStatus.NO_STANDARD_VOL_SURFACE)
            {
                oLogger.LogInformationMessage("PROGRAM FAILED DUE TO NEGATIVE VOL SURFACE ON QUOTED DAYS");
            }
            else
            {
                //PS_SUCCESS
                strikefordelta = inputSDValue[0];
                if (Debug_ini)
                    oLogger.LogInformationMessage(" FUNCTION - PelroRio_VolQuery_CLS COMPLETED SUCCESSFULLY");
            }

            return eStatus;
        }
    }
}
