/*
 * Quotes FX option volatilities for a currency pair. CLS first normalises its text flags and reads
 * the debug and extrapolation settings from the entity configuration. It then interpolates
 * interest rates through the database provider, can convert the first rate of each currency to a
 * continuously compounded form, and hands everything to PELRORIO_IGP_CALCULATION, which fills the
 * caller's ref arrays. For successful XMLAPX requests with a positive USD notional,
 * getPostSpreadedVol widens each strike's bid and ask vol: it prices the option, shifts the
 * premium by a spread on the notional and solves back for vol through the Newton loop in
 * ImpliedVol. On the normal path the backed-up rate entries are restored, then the status is
 * logged under the shared Debug_ini flag and returned.
 */
using System;
using PelroRio.DataContracts.VolQuery;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.VolQuery
{
    /// <summary>
    /// Business service layer interface for the VolQuery resource namespace.
    /// </summary>
    public partial class VolQuery : IVolQuery
    {
        /// <summary>
        /// Business service layer operation for the VolQuery resource namespace.
        /// </summary>
        public ProcessStatus PelroRio_VolQuery_CLS(
            string inputVolType, string inputTSDFlag, string inputCcyPair, string inputCPFlag, string bankBuySellFlag, string inputSDFlag, double[] inputSDValue,
            double inputExpiryDays, double inputSpot,
            ref double[] inputIR1, ref double[] inputIR2,
            double inputCcy1Basis, double inputCcy2Basis,
            string inputInterpolationMethod, string inputIR_Interpolation_Method,
            string inputActivateFlag, double[] inputFixing_Days, double[] inputForward_Days, double StrikeCount,
            ref double[] _10dCall, ref double[] _25dCall, ref double[] Output_ATM_Vol_PC, ref double[] _25dPut, ref double[] _10dPut, string inputBidAsk_ATMVol_Spread,
            ref double[] Output_Mid_Vol_PC, ref double[] Output_Bid_Vol_PC, ref double[] Output_Ask_Vol_PC,
            ref double[] Output_Mid_Prem_PC, ref double[] Output_Bid_Prem_PC, ref double[] Output_Ask_Prem_PC,
            ref double[] Output_Raw_Delta_PC, ref double[] Output_Market_Delta_PC, ref double[] Output_Gamma_PC, double[] Output_Vega_PC,
            string Output_Prem_Ccy, string Output_Delta_Ccy, ref double Output_PremiumCcy_Postion, ref double Output_DeltaCcy_Position,
            ref double[] Output_DailyVol, ref double[] Output_PeriodVol,
            string AP_User, string AP_Password, string AP_Mode, string AP_Path,
            string SS_Time, string SS_IP, string SS_OS,
            string ID_1, string ID_2, string ID_3, ref double inputMisc1, ref double[] inputMisc2, ref double Rate_Interpolation_Basis, string VolqueryMethodType,
            double[] inputMaturity_Days = null, double notional = 0, double USDNotional = 0, double adjustedSpread = 0
            )
        {
            // When the caller omits maturities, the shared Maturity_DaysDefault array is used in
            // their place, and that array is what the rate interpolation receives by ref.
            if (inputMaturity_Days == null)
            {
                inputMaturity_Days = Maturity_DaysDefault;
            }
            String tempInputFlag = "";
            // These are backup buffers for the compounding conversion. Only indices 0 and 1 are
            // ever written and read back.
            double[] temp_inputIR1 = new double[1000];
            double[] temp_inputIR2 = new double[1000];

            // Step 00: Initialize
            tempInputFlag = inputCPFlag;
            // This is the default status until the rate interpolation or the IGP calculation
            // assigns one.
            ProcessStatus VolQueryProcess_FN_ = ProcessStatus.PS_UNSUCCESSFUL;
            // A null in any of these string arguments raises NullReferenceException here, before
            // the try block. It therefore reaches the caller as an exception rather than as
            // PS_UNSUCCESSFUL.
            inputInterpolationMethod = inputInterpolationMethod.ToUpper();
            inputCPFlag = inputCPFlag.ToUpper();
            bankBuySellFlag = bankBuySellFlag.ToUpper();
            inputActivateFlag = inputActivateFlag.ToUpper();
            inputBidAsk_ATMVol_Spread = inputBidAsk_ATMVol_Spread.ToUpper();
            inputIR_Interpolation_Method = inputIR_Interpolation_Method.ToUpper();
            ID_3 = ID_3.ToUpper();

            // Default 
            if (String.Compare(inputCPFlag, "CALL", true) != 0 && String.Compare(inputCPFlag, "PUT", true) != 0) inputCPFlag = "CALL";
            // Anything other than BUY or SELL becomes BUY, so for example "B" turns into "BUY".
            if (String.Compare(bankBuySellFlag, "BUY", true) != 0 && String.Compare(bankBuySellFlag, "SELL", true) != 0) bankBuySellFlag = "BUY";
            // Unrecognised method names fall back to CUBICSPLINE, while an empty string is kept as
            // empty. Because the input was upper-cased and the compare ignores case, "1BendLinear"
            // still matches "1BENDLINEAR".
            if (String.Compare(inputInterpolationMethod, "", true) != 0
                 && String.Compare(inputInterpolationMethod, "CUBICSPLINEWSDDECAY", true) != 0
                 && String.Compare(inputInterpolationMethod, "LINEAR", true) != 0
                 && String.Compare(inputInterpolationMethod, "FLAT", true) != 0

                 && String.Compare(inputInterpolationMethod, "LAGRANGE", true) != 0
                 && String.Compare(inputInterpolationMethod, "POLYNOMIAL", true) != 0
                 && String.Compare(inputInterpolationMethod, "2005", true) != 0
                 && String.Compare(inputInterpolationMethod, "1BendLinear", true) != 0
                 && String.Compare(inputInterpolationMethod, "T5", true) != 0
                 && String.Compare(inputInterpolationMethod, "T2", true) != 0
                 && String.Compare(inputInterpolationMethod, "T3", true) != 0
                 && String.Compare(inputInterpolationMethod, "T4", true) != 0
                 ) inputInterpolationMethod = "CUBICSPLINE";
            if (String.Compare(inputInterpolationMethod, "SALESVOLQUERY", true) == 0) inputInterpolationMethod = "CUBICSPLINE";

            // Rate interpolation accepts only empty, LINEAR or CUBICSPLINE, and any other text
            // becomes LINEAR.
            if (String.Compare(inputIR_Interpolation_Method, "", true) != 0 && String.Compare(inputIR_Interpolation_Method, "LINEAR", true) != 0 && String.Compare(inputIR_Interpolation_Method, "CUBICSPLINE", true) != 0) inputIR_Interpolation_Method = "LINEAR";
            // The spread mode accepts only empty, DEFAULT, TWOWAY, ASK or BID, and anything else
            // becomes DEFAULT.
            if (String.Compare(inputBidAsk_ATMVol_Spread, "", true) != 0 && String.Compare(inputBidAsk_ATMVol_Spread, "DEFAULT", true) != 0 && String.Compare(inputBidAsk_ATMVol_Spread, "TWOWAY", true) != 0 && String.Compare(inputBidAsk_ATMVol_Spread, "ASK", true) != 0 && String.Compare(inputBidAsk_ATMVol_Spread, "BID", true) != 0) inputBidAsk_ATMVol_Spread = "DEFAULT";
            // inputTSDFlag was not upper-cased, but this compare ignores case. So "sales" is kept
            // as typed, while "xyz" becomes TRADER.
            if (String.Compare(inputTSDFlag, "", true) != 0 && String.Compare(inputTSDFlag, "DCD", true) != 0 && String.Compare(inputTSDFlag, "TRADER", true) != 0 && String.Compare(inputTSDFlag, "SALES", true) != 0 && String.Compare(inputTSDFlag, "XMLAPX", true) != 0) inputTSDFlag = "TRADER";

            // TFlag becomes a 24-character Y/N flag string. A 24-character input is used as is,
            // inputs of 14 to 17 characters are padded with N up to 24, and any other length
            // yields all N. For example, a 15-character input gains nine N characters. Positions
            // 14 and 16 are read below.
            string TFlag = new string(new char[25]);
            if (inputActivateFlag.Length == 24) TFlag = inputActivateFlag;
            else if (inputActivateFlag.Length == 14)
            {
                TFlag = inputActivateFlag;
                TFlag += "NNNNNNNNNN";
            }
            else if (inputActivateFlag.Length == 15)
            {
                TFlag = inputActivateFlag;
                TFlag += "NNNNNNNNN";
            }
            else if (inputActivateFlag.Length == 16)
            {
                TFlag = inputActivateFlag;
                TFlag += "NNNNNNNN";
            }
            else if (inputActivateFlag.Length == 17)
            {
                TFlag = inputActivateFlag;
                TFlag += "NNNNNNN";
            }
            else TFlag = "NNNNNNNNNNNNNNNNNNNNNNNN";

            int Days = (int)inputExpiryDays;
            bool UsingDatabase;
            double flagy;
            string str, ADV_CAP_IR_Extrapolation_Method;
            bool uSE_COMPOUNDED_TRANSLATION;
            string inputVolType_localCopy;

            // Step 03: Turn ON/OFF the diagnostic log, based on configuration DB
            if (TFlag[16] == 'Y' || inputActivateFlag.Length >= 17) { }
            else
            {
                string inputFilePath = ""; inputFilePath = ""; string.Compare(inputFilePath, "WINDOWS", true);
                inputFilePath = null;
            }
            UsingDatabase = false;

            // Step 03.1:  Get the debugMessage flag
            str = ""; str = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolqueryWriteDebugMessages", 0, "");
            // Debug messages are off when the config value is N, NO or empty, compared
            // case-insensitively, and any other value such as Y turns them on. Debug_ini gates
            // every log call in this method.
            if (String.Compare(str, "N", true) == 0 || String.Compare(str, "NO", true) == 0 || String.Compare(str, "", true) == 0) Debug_ini = false;
            else Debug_ini = true;

            // Step 03.2:  Get the debugMessage_Advanced flag
            str = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolqueryWriteDebugMessages_Advanced", 0, "");
            // The advanced flag follows the same N/NO/empty rule and sets UsingDatabase.
            if (String.Compare(str, "N", true) == 0 || String.Compare(str, "NO", true) == 0 || String.Compare(str, "", true) == 0) UsingDatabase = false;
            else UsingDatabase = true;

            // Step 04: Extrapolation method flag, FLAT or LINEAR (default LINEAR).
            ADV_CAP_IR_Extrapolation_Method = "LINEAR";
            // The configured value replaces the LINEAR literal, and an empty or unknown value is
            // reset to LINEAR on the next line. The result is passed by ref to the rate
            // interpolation, which can write back to it.
            ADV_CAP_IR_Extrapolation_Method = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("IRExtrapolationMethodToUse", 0, "");
            if (String.Compare(ADV_CAP_IR_Extrapolation_Method, "FLAT", true) != 0 && String.Compare(ADV_CAP_IR_Extrapolation_Method, "LINEAR", true) != 0) ADV_CAP_IR_Extrapolation_Method = "LINEAR";

            // Step 04.0: Set the default interest rate basis
            if (inputCcy1Basis == 0) inputCcy1Basis = Convert.ToDouble(365);
            // A zero basis on either currency is taken as 365 days. This must happen before the
            // rate interpolation and the compounding step, both of which divide by the basis.
            if (inputCcy2Basis == 0) inputCcy2Basis = Convert.ToDouble(365);

            // Step 05.0: Perform normal interest rate interpolation only when turn off input vol flag is OFF
            bool inputVolPtsExceedIRDates;
            inputVolPtsExceedIRDates = false;
            // A Y at position 14 of TFlag skips rate interpolation, leaving inputIR1 and inputIR2
            // exactly as the caller supplied them.
            if (TFlag[14] != 'Y')
            {
                // The provider writes interpolated rates into inputIR1 and inputIR2 by ref. It can
                // also update the rate basis, the extrapolation method, the maturity days and the
                // exceed flag.
                VolQueryProcess_FN_ = objDBProvider.PELRORIO_IR_INTERPOLATION(
                    inputCcyPair, inputExpiryDays, ref inputIR1, ref inputIR2, inputForward_Days, StrikeCount,
                    inputIR_Interpolation_Method, inputCcy1Basis, inputCcy2Basis, ref Rate_Interpolation_Basis, inputCPFlag, bankBuySellFlag, ref inputVolPtsExceedIRDates, ref ADV_CAP_IR_Extrapolation_Method, ref inputMaturity_Days, ID_2
                    );
                // A failed interpolation returns at once, so the IGP step never runs on rates that
                // were not filled.
                if (VolQueryProcess_FN_ == ProcessStatus.PS_UNSUCCESSFUL) // PELRORIO FAILED TO INTERPOLATE IR
                {
                    if (Debug_ini) oLogger.LogInformationMessage("FAILED TO INTERPOLATE INTEREST RATE.");
                    return VolQueryProcess_FN_;
                }
            }

            // Backup Interest Rate AS
            uSE_COMPOUNDED_TRANSLATION = false;
            // The conversion below is enabled only when this call returns 1 and also sets the
            // output flag to true.
            flagy = objDBProvider.readConfigUseCompoundedIRinVolquery(ref uSE_COMPOUNDED_TRANSLATION);
            // For Use Compounded IR in Volquery
            if (flagy == 1)
            {
                if (uSE_COMPOUNDED_TRANSLATION)
                {
                    // The first two entries of each rate array are saved here. The arrays are ref
                    // parameters the caller sees, so they are put back after the IGP call.
                    temp_inputIR1[0] = inputIR1[0];
                    temp_inputIR1[1] = inputIR1[1];
                    temp_inputIR2[0] = inputIR2[0];
                    temp_inputIR2[1] = inputIR2[1];
                    // This converts the first simple rate to a continuously compounded annual
                    // rate: 100 * ln(1 + r/100 * fwd/basis) * 365/fixing. For example, r = 5 with
                    // forward days, fixing days and basis all 365 gives 100 * ln(1.05), about
                    // 4.879. Only index 0 is converted, although index 1 is also saved.
                    inputIR1[0] = (100) * (Math.Log(1 + inputIR1[0] / 100 * inputForward_Days[0] / inputCcy1Basis) * (365 / inputFixing_Days[0]));
                    inputIR2[0] = (100) * (Math.Log(1 + inputIR2[0] / 100 * inputForward_Days[0] / inputCcy2Basis) * (365 / inputFixing_Days[0]));
                }

            }
            // Puts back the call/put flag exactly as the caller sent it. Up to here the
            // upper-cased and defaulted value was used, so IGP and the spread code get the raw
            // text.
            inputCPFlag = tempInputFlag;

            // Step 05.1: Change the Hidden Risk interpolation method
            inputVolType_localCopy = ""; // Interp_Method_bu
            // A non-empty method configured for this pair and TSD flag overrides the validated
            // inputInterpolationMethod, and an empty result leaves it unchanged.
            flagy = objDBProvider.getTimeAxisInterpolationMethod(inputCcyPair, inputTSDFlag, ref inputVolType_localCopy);
            if (String.Compare(inputVolType_localCopy, "", true) != 0) inputInterpolationMethod = inputVolType_localCopy;
            if (Debug_ini) oLogger.LogInformationMessage("interpolation method" + inputVolType_localCopy);

            // Step 06: Calling PELRORIO_IGP_CALCULATION [Calculate 25 Delta Call & Put and ATM Straddle Vol.]
            try
            {
                // This overload returns the ATM daily and period vols only; the other pillars' go to a scratch array.
                double[] otherPillarVols = new double[Output_PeriodVol.Length];
                // IGP fills the caller's quote arrays through ref. Daily and period vols occupy
                // the third and eighth of the ten vol slots, and every other slot shares
                // otherPillarVols, so whatever is written there is discarded. A null
                // Output_PeriodVol fails when the scratch array is sized, inside the try, and so
                // yields PS_UNSUCCESSFUL.
                VolQueryProcess_FN_ = PELRORIO_IGP_CALCULATION(
                    inputVolType,
                    inputTSDFlag, inputCcyPair, inputExpiryDays, inputCPFlag, bankBuySellFlag, inputSDFlag, ref inputSDValue, inputSpot, ref inputIR1, ref inputIR2,
                    inputCcy1Basis, inputCcy2Basis,
                    inputFixing_Days, StrikeCount,
                    ref _10dCall, ref _25dCall, ref Output_ATM_Vol_PC, ref _25dPut, ref _10dPut,
                    // output
                    ref Output_Mid_Vol_PC, ref Output_Bid_Vol_PC, ref Output_Ask_Vol_PC,
                    ref Output_Mid_Prem_PC, ref Output_Bid_Prem_PC, ref Output_Ask_Prem_PC,
                    ref Output_Raw_Delta_PC, ref Output_Market_Delta_PC, ref Output_Gamma_PC, ref Output_Vega_PC,
                    Output_Prem_Ccy, Output_Delta_Ccy, ref Output_PremiumCcy_Postion, ref Output_DeltaCcy_Position,
                    // output
                    ref otherPillarVols, ref otherPillarVols, ref Output_DailyVol, ref otherPillarVols, ref otherPillarVols,
                    ref otherPillarVols, ref otherPillarVols, ref Output_PeriodVol, ref otherPillarVols, ref otherPillarVols,
                    // misc
                    inputInterpolationMethod, TFlag, "", inputBidAsk_ATMVol_Spread, ID_3, inputForward_Days, ID_2, inputMisc1, AP_User, uSE_COMPOUNDED_TRANSLATION, VolqueryMethodType);

                // This flag match is case-sensitive, so only the exact text XMLAPX enables
                // spreading.
                if (VolQueryProcess_FN_ == ProcessStatus.PS_SUCCESSFUL && String.Compare(inputTSDFlag, "XMLAPX") == 0)
                {
                    // Spread widening runs only for XMLAPX quotes that came back successful and
                    // carry a positive USD notional. The bid vol is pushed down and the ask vol up,
                    // strike by strike.
                    if (USDNotional > 0)
                    {
                        // StrikeCount is a double, so a fractional count such as 2.5 runs indices
                        // 0, 1 and 2. Each index i reads entry i of the forward, rate, day and vol
                        // arrays.
                        for (int i = 0; i < StrikeCount; i++)
                        {
                            double BidSpotFx = inputSpot;
                            // The value from inputSDValue is passed as the strike argument of
                            // getPostSpreadedVol.
                            double BidFwdFx = inputSDValue[i];
                            double BidBestCcy1IR = inputIR1[i];
                            double BidBestCcy2IR = inputIR2[i];
                            // Vols are held in percent while the pricer works in decimals, so 10.5
                            // becomes 0.105 here and the result is scaled back by 100 when it is
                            // stored.
                            double BidBestVol = Output_Bid_Vol_PC[i] / 100;
                            double BidImpFwdPts = inputForward_Days[i];
                            double BidCcy1T2 = inputFixing_Days[i];
                            // Any flag other than PUT, in any case, counts as a call. At this
                            // point inputCPFlag holds the caller's raw text again.
                            bool BidIsCall = (String.Compare(inputCPFlag, "PUT", true) != 0 ? true : false);

                            // BID subtracts the spread from the premium, so the solved bid vol
                            // normally comes out lower than the input vol.
                            double postSpreadBidVol = getPostSpreadedVol(BidSpotFx, BidFwdFx, BidBestCcy1IR, BidBestCcy2IR, BidBestVol, BidImpFwdPts, BidCcy1T2, BidIsCall, notional, USDNotional, adjustedSpread, inputCcy1Basis, "BID");
                            Output_Bid_Vol_PC[i] = postSpreadBidVol * 100;

                            double AskSpotFx = inputSpot;
                            double AskFwdFx = inputSDValue[i];
                            double AskBestCcy1IR = inputIR1[i];
                            double AskBestCcy2IR = inputIR2[i];
                            double AskBestVol = Output_Ask_Vol_PC[i] / 100;
                            double AskImpFwdPts = inputForward_Days[i];
                            double AskCcy1T2 = inputFixing_Days[i];
                            bool AskIsCall = (String.Compare(inputCPFlag, "PUT", true) != 0 ? true : false);

                            // OFFER adds the spread, lifting the ask vol. The bid and ask for each
                            // strike start from their own arrays, so writing the bid result first
                            // does not affect the ask.
                            double postSpreadAskVol = getPostSpreadedVol(AskSpotFx, AskFwdFx, AskBestCcy1IR, AskBestCcy2IR, AskBestVol, AskImpFwdPts, AskCcy1T2, AskIsCall, notional, USDNotional, adjustedSpread, inputCcy1Basis, "OFFER");
                            Output_Ask_Vol_PC[i] = postSpreadAskVol * 100;
                        }
                    }
                }




            }
            catch
            {
                // Any exception from IGP or the spread loop becomes PS_UNSUCCESSFUL. This return
                // also skips the rate restore below, so converted rates stay in the caller's
                // arrays.
                return ProcessStatus.PS_UNSUCCESSFUL;
            }

            // Extra call to avoid crash in LSS. Don't remove. Don't modify.
            str = "";
            str = inputCcyPair; string.Compare(inputCcyPair, str, true); inputCcyPair = str;
            if (uSE_COMPOUNDED_TRANSLATION)
            {
                // These restores leave the caller's ref arrays holding their saved rates again.
                // They run after the spread loop, which therefore priced with the converted index
                // 0.
                inputIR1[0] = temp_inputIR1[0];
                inputIR1[1] = temp_inputIR1[1];
                inputIR2[0] = temp_inputIR2[0];
                inputIR2[1] = temp_inputIR2[1];
            }

            // Step 07.7.X: Print process flag based on Return Valuse from PELRORIO_IGP_CALCULATION
            if (VolQueryProcess_FN_ == ProcessStatus.PS_UNSUCCESSFUL) // Unknown Error
            {
                if (Debug_ini) oLogger.LogInformationMessage("PROGRAM FAILED BECAUSE OF UNKNOWN ERROR");
            }
            else if (VolQueryProcess_FN_ == ProcessStatus.NEGATIVE_VARIANCE)
            {
                if (Debug_ini) oLogger.LogInformationMessage("PROGRAM FAILED BECAUSE OF NEGATIVE SUM VARIANCE");
            }
            else if (VolQueryProcess_FN_ == ProcessStatus.NO_DATA_IN_DATABASE)
            {
                if (Debug_ini) oLogger.LogInformationMessage("PROGRAM FAILED BECAUSE OF NEGATIVE SUM VARIANCE");
            }
            else if (VolQueryProcess_FN_ == ProcessStatus.VOLS_NOT_PUBLISHED)
            {
                if (Debug_ini) oLogger.LogInformationMessage("PROGRAM FAILED BECAUSE VOLS ARE NOT PUBLISHED");
            }
            else if (VolQueryProcess_FN_ == ProcessStatus.EXCEED_QUOTED_TENOR)
            {
                if (Debug_ini) oLogger.LogInformationMessage("PROGRAM FAILED BECUASE OF HARDWARE MEMORY LIMITATIONS. PLEASE CURTAIL TENORS TO 4 YEARS");
            }
            else if (VolQueryProcess_FN_ == ProcessStatus.CONVERGENCE_FAILURE)
            {
                if (Debug_ini) oLogger.LogInformationMessage("PROGRAM FAILED BECUASE OF CONVERGENCE FAILURE");
            }
            else
            {
                if (Debug_ini) oLogger.LogInformationMessage(" PROGRAM COMPLETED SUCCESSFULLY");
            }

            // The IGP status is returned as is, so codes such as NEGATIVE_VARIANCE or
            // VOLS_NOT_PUBLISHED reach the caller, and logging never changes the result.
            return VolQueryProcess_FN_;
        }

        /// <summary>
        /// Implied volatility after applying the premium spread on the notional
        /// </summary>
        public double getPostSpreadedVol(double Spot1, double strike1, double IR1, double IR2, double bestVol, double fwdDays, double days, bool isCallYN, double notional,
            double USDNotional, double adjustedSpread, double basis1, string volType)
        {
            // The method prices the option at bestVol, moves its premium by the spread on
            // USDNotional, and solves for the vol that reproduces the moved premium.
            double calcCall, inverseSpot1, inverseStrike1; ;

            // Puts are priced as calls on the inverted pair, with spot and strike inverted; for
            // example, a spot of 1.25 becomes 0.8.
            if (isCallYN)
            {
                inverseSpot1 = Spot1;
                inverseStrike1 = strike1;
            }
            else
            {
                inverseSpot1 = 1 / Spot1;
                inverseStrike1 = 1 / strike1;
            }

            if (isCallYN)
            {
                // IMPORTANT - IR mix up is intentional in this block
                calcCall = objNumericalFunctions.CPP_Pcall_FX_2T(inverseSpot1, inverseStrike1, IR2 / 100, IR1 / 100, bestVol, fwdDays / basis1, (days / 365));
            }
            else
            {
                // Please study and adhere the comments in the above if block
                calcCall = objNumericalFunctions.CPP_Pcall_FX_2T(inverseSpot1, inverseStrike1, IR1 / 100, IR2 / 100, bestVol, fwdDays / basis1, (days / 365));
            }

            // Dividing by the pricing spot turns the price into a percent of notional. For
            // example, a price of 0.02 at spot 1.25 gives 1.6 percent.
            double priceCcy1 = (calcCall / inverseSpot1) * 100; // Premium in ccy1 %
            // Continuing the example, 1.6 percent on a USDNotional of 1,000,000 is 16,000.
            double newprice = priceCcy1 * USDNotional / 100; // Premium in ccy1
            // adjustedSpread is read as a percent of USDNotional, so 0.05 on 1,000,000 is 500.
            double spreadSize = adjustedSpread * USDNotional / 100;
            double newFinalprice;
            // Only the exact text OFFER, case-sensitive, adds the spread; BID and any other text
            // subtract it.
            if (String.Compare(volType, "OFFER") == 0)
            {
                newFinalprice = newprice + spreadSize;
            }
            else
            {
                newFinalprice = newprice - spreadSize;

            }
            // The caller invokes this only with USDNotional > 0, so the division is defined.
            // Continuing the example, an offer of 16,500 on 1,000,000 is 1.65 percent, and the
            // next line gives 1.65 * 1.25 / 100 = 0.020625 in the pricer's units.
            double spreadedPrice = (newFinalprice / USDNotional) * 100; //Premium in %
            var spreadedPrc = spreadedPrice * inverseSpot1 / 100;

            double impVol;
            // The solve keeps the same rate order as the pricing above and starts from bestVol as
            // its first guess.
            if (isCallYN)
            {
                impVol = ImpliedVol(1, 0, days, inverseStrike1, inverseSpot1, IR2 / 100, IR1 / 100, bestVol, spreadedPrc);
            }
            else
            {
                impVol = ImpliedVol(1, 0, days, inverseStrike1, inverseSpot1, IR1 / 100, IR2 / 100, bestVol, spreadedPrc);
            }

            return impVol;
        }

        /// <summary>
        /// This is a Newton iteration on vol. Each step subtracts (model price - target) / vega,
        /// with vega passed through ZeroCheck, and it stops when two successive vols differ by at
        /// most 0.000001. It returns the latest vol, or 0 after 1000 iterations without
        /// convergence.
        /// </summary>
        private double ImpliedVol(double call_or_put, double start_t, double end_t, double strike, double spot,
           double IR2, double IR1, double vol, double Price)
        {
            double v2, optprice, dif, i;
            optprice = objNumericalFunctions.B_S(call_or_put, start_t, end_t, strike, spot, IR2, IR1, vol);

            // This is the first Newton step from the starting vol. If it moves less than 0.000001,
            // the loop is skipped and this value is returned.
            v2 = vol - ((optprice - Price) / objNumericalFunctions.ZeroCheck(objNumericalFunctions.vega(start_t, end_t, strike, spot, IR2, IR1, vol)));

            dif = v2;
            i = 0;
            while (Math.Abs(v2 - vol) > 0.000001)
            {
                // v2 keeps the previous vol so that the loop test compares successive iterates.
                v2 = vol;
                optprice = objNumericalFunctions.B_S(call_or_put, start_t, end_t, strike, spot, IR2, IR1, vol);

                double vega = objNumericalFunctions.vega(start_t, end_t, strike, spot, IR2, IR1, vol);

                vol = vol - ((optprice - Price) / objNumericalFunctions.ZeroCheck(vega));
                dif = vol;
                i += 1;
                // After 1000 steps without converging, the result is 0 instead of the last vol.
                if (i == 1000)
                {
                    dif = 0;
                    break;
                }

            }
            return dif;
        }
    }
}
