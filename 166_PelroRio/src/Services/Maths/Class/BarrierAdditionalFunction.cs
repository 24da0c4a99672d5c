/*
 * Prices FX barrier, touch and digital options and writes premiums, Greeks, vol levels and stealth
 * charges into a long list of ref outputs. BarrierCalculationWithStealth drives each run. It loads
 * entity settings through volconfiguration, queries rates and vols, and turns premium spreads into
 * bid and ask vols using a vanilla vega. It then maps the trade text to a pricer code and barriers
 * with SetOptionDetails, flags digital risk with IsDigitalRisk, and dispatches by barrier style
 * and model to the external European pricer or to the binomial, Black-Scholes and vanna-volga
 * routines here. Those routines add a barrier-distance charge to digital-risk premiums through
 * StealthCalculation and Exotic_Option_Spread. BAF_gobal_Vol is the shared state: the driver
 * writes it before CalculateBSPricing copies it into a fresh pricer, while
 * BarrierBSBackSolveForStrike resolves barriers with SetBarriernDetails and delegates the strike
 * solve.
 */
using PelroRio.DataContracts.Maths;
using PelroRio.DataContracts.VolQuery;
using ProcessStatus = PelroRio.DataContracts.Maths.ProcessStatus;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;

namespace PelroRio.Services.Maths.Class
{
    /// <summary>
    /// objDBProvider is replaced on each BarrierCalculationWithStealth call and set to null in that
    /// method's finally block. BAF_gobal_Vol keeps the last value written until a later call
    /// overwrites it, so results depend on call order within one instance.
    /// </summary>
    class BarrierAdditionalFunction
    {

        /// <summary>
        /// Supplied by the constructor and used by every method for information and error logging;
        /// with a null logger the first logging call throws a NullReferenceException.
        /// </summary>
        Logger oLogger = null;
        public static bool Debug;
        AdditionalFunctions objAdditionalFunctions;
        /// <summary>
        /// Created fresh at the start of BarrierCalculationWithStealth for the spread and
        /// multiplier lookups and set to null in that method's finally block, so it only holds a
        /// provider during that call.
        /// </summary>
        DBProvider objDBProvider = null;
        /// <summary>
        /// Vol copied from objpricing.global_vol just before the final pricing on the European and
        /// American Black-Scholes paths. CalculateBSPricing loads it into the pricer it creates, so
        /// it must be written before that call.
        /// </summary>
        public double BAF_gobal_Vol;

        /// <summary>
        /// Stores the logger only; every pricing helper is created inside the method that needs it.
        /// </summary>
        public BarrierAdditionalFunction(Logger oLog)
        {
            this.oLogger = oLog;
        }

        /// <summary>
        /// Prices one option and writes the results into the ref outputs, returning the status of
        /// the last sub-call on a normal run. Only strike[0], inputForward_Days[0] and
        /// inputFixing_Days[0] are read directly, and assetPair must be two codes joined by '-'.
        /// Input_IR1 and Input_IR2 are both input and output: nonzero values on entry set the
        /// rate-source flag to 'Y', and on exit they hold the rounded percent rates used. Failed
        /// config, vol query or American pricing returns early with most outputs untouched;
        /// exceptions are logged and rethrown.
        /// </summary>
        public ProcessStatus BarrierCalculationWithStealth(double[] inputFixing_Days, double[] inputForward_Days, string SoftTenorCode, string currentDate, string assetPair, double Rate_Interpolation_Basis, double spot, double[] strike, double KIbarrier, double KObarrier, double lowerBarrier, double upperBarrier, double Barrier,
            double Notional, string BuySell, string CPFlag
            , string EntityID, double ccybasis1, double ccybasis2, string optiontype, string investmentCurrency, string premiumccy, string BarrierSytle, string Pricing_Model, double InputVol, double RR25, double BF25, string MarketValue, double InputIR1, double InputIR2, string user, double expiryDays, double StrikeCount,
            ref double OptionValueAmount_OutPut, ref double UnAdjPremiumAmount_Output, ref double AdjPremiumAmount_Output, ref double BID_Spread, ref double ASK_Spread, ref double Vega,
            ref double Input_IR1, ref double Input_IR2, ref double VOL_ATM_MID, ref double VOL_25DP_MID, ref double VOL_25DC_MID, ref double Output_MID_Vol, ref double Gamma_Output,
            ref double Delta, ref double Vol_BID_Output, ref double Vol_ASK_Output, ref double IR2_Comp, ref double IR1_Comp,
            ref double OptionValuePrec_OutPut,
            ref double UnAdjPremiumPrec_Output,
            ref double AdjPremiumPrec_Output,
            ref double VannaCost,
            ref double VegaCost,
            ref double VolgaCost,
            ref double WeightCost,
            ref double touchProbability,
            ref double stealthValue,
            ref double StealthApply,
            ref double DeltaPrec, ref double deltaAmount, ref double VegaPerc, ref double VegaAmount, string BarrierList = "", double rebate = 1.0000, double todToSpotDays = 0.0000)
        {
            objAdditionalFunctions = new AdditionalFunctions(oLogger);
            string OptionType = string.Empty;
            // Receives delta from the American Black-Scholes and vanna-volga pricers only; on the
            // European paths delta lands in totalvega instead, and the binomial path produces
            // none.
            double del = 0;
            double vega = 0;
            double gamma = 0;
            // Receives the stealth charge applied inside CalculateBSPricing or VannaVolgaPricer
            // through their ChargeApplied_In_Digital_Risk parameter.
            double BinaryPremium = 0;
            // Only the first strike feeds pricing. The stealth block can later move BAF_strike to
            // the spot or to a barrier, and that moved value is the divisor in the currency
            // conversion near the end.
            double BAF_strike = strike[0];
            // Strike used only for the vanilla vega that converts premium spreads into vol points;
            // it is set to the spot or to strike[0] inside the Black-Scholes branches.
            double BAF_Strike = 0;

            string LogInputParameters = "";
            string Digital_PremiumAllocation_OnGap_YN = "";
            string QLib_Exotic_OriginalDigitalRisk_YN = "";
            // Starts as success and is overwritten by each sub-call. The value returned at the end
            // is the last one assigned, so on the European path it comes from the final pricing
            // pass and earlier failures there are not checked.
            ProcessStatus status = ProcessStatus.PS_SUCCESSFUL;

            this.objDBProvider = new DBProvider(oLogger);

            // Declared outside the try block so the finally block can release it; it is created as
            // the first step inside the try.
            BlackScholesWithBarrier objpricing;

            // EntityID must parse as an integer here and at every other config read; a non-numeric
            // ID throws before the try block, so this method's handler does not log it.
            string VolTypeToUseForInterpolation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolTypeToUseForInterpolation", Convert.ToInt32(EntityID), "");
            if (VolTypeToUseForInterpolation == null || VolTypeToUseForInterpolation == "")
            {
                VolTypeToUseForInterpolation = "DEFAULT";
            }

            VolTypeToUseForInterpolation = VolTypeToUseForInterpolation.ToUpper();
            // After upper-casing, any value other than DEFAULT or TWOWAY falls back to DEFAULT.
            // For example, 'twoway' becomes TWOWAY and 'oneway' becomes DEFAULT; the result is
            // sent to the vol query as inputBidAsk_ATMVol_Spread.
            if (string.Compare(VolTypeToUseForInterpolation, "", true) != 0 && string.Compare(VolTypeToUseForInterpolation, "DEFAULT", true) != 0 && string.Compare(VolTypeToUseForInterpolation, "TWOWAY", true) != 0)
            {
                VolTypeToUseForInterpolation = "DEFAULT";
            }

            // Second barrier pair used only by DNTWC pricing in CalculateBSPricing. It is filled
            // from a BarrierList such as '1.05;1.20', which gives 1.05 and 1.20, and stays 0
            // otherwise.
            double NKO_Barrier1 = 0;
            double NKO_Barrier2 = 0;

            LogInputParameters = "YES";
            if (string.Compare(LogInputParameters, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("Service Function Called BarrierCalculator");
                oLogger.LogInformationMessage("Premium Calculation : Input parameters---- ");
                oLogger.LogInformationMessage("Spot " + spot.ToString());
                oLogger.LogInformationMessage("Strike " + BAF_strike.ToString());
                oLogger.LogInformationMessage("Tenor " + SoftTenorCode);
                oLogger.LogInformationMessage("Current Date " + currentDate);
                oLogger.LogInformationMessage("Currency Pair " + assetPair);
                oLogger.LogInformationMessage("Year Basis of Left Curency " + ccybasis1.ToString());
                oLogger.LogInformationMessage("Year Basis of right currency " + ccybasis2.ToString());
                oLogger.LogInformationMessage("KIbarrier " + KIbarrier.ToString());
                oLogger.LogInformationMessage("KObarrier " + KObarrier.ToString());
                oLogger.LogInformationMessage("Notional " + Notional.ToString());
                oLogger.LogInformationMessage("BuySell " + BuySell);
                oLogger.LogInformationMessage("EntityID " + EntityID);
                oLogger.LogInformationMessage("Option Type " + optiontype);
                oLogger.LogInformationMessage("Investment Currency " + investmentCurrency);
                oLogger.LogInformationMessage("Premium Currency " + premiumccy);
                oLogger.LogInformationMessage("Barrier Sytle " + BarrierSytle);
                oLogger.LogInformationMessage("Barrier List " + BarrierList);

            }

            // Splits a pair such as 'EUR-USD' into left 'EUR' and right 'USD'. The left code is
            // compared with the premium currency throughout to choose left- or right-currency
            // conventions. A pair without '-' throws here, before the try block.
            string[] AssetPairArray = assetPair.Split('-');
            string LeftCcy = AssetPairArray[0].ToString().Trim();
            string RightCcy = AssetPairArray[1].ToString().Trim();

            // An empty or blank style becomes AMERICAN, so the American branch is the default
            // pricing path.
            if (string.IsNullOrEmpty(BarrierSytle) || string.IsNullOrWhiteSpace(BarrierSytle))
            {
                BarrierSytle = "AMERICAN";
            }

            // Both parts must parse as doubles; anything after a second ';' is ignored.
            if (!string.IsNullOrEmpty(BarrierList) && !string.IsNullOrWhiteSpace(BarrierList) & BarrierList.Contains(";"))
            {
                NKO_Barrier1 = Convert.ToDouble(BarrierList.Split(';')[0].Trim());
                NKO_Barrier2 = Convert.ToDouble(BarrierList.Split(';')[1].Trim());
            }

            double Input_ccy1Basis = 0;
            double Input_ccy2Basis = 0;
            double yearBasis = 0;

            // Day counts are divided by this basis further down to give year fractions, so 182
            // days becomes 0.4986 years at 365. Both '' and '0' fall back to 365, and non-numeric
            // text throws before the try block.
            string YearBasisForTenor = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("YearBasisForTenor", Convert.ToInt32(EntityID), "365");
            if (YearBasisForTenor == "" || YearBasisForTenor == "0")
            {
                yearBasis = 365;
            }
            else
            {
                yearBasis = Convert.ToDouble(YearBasisForTenor);
            }

            // BAF_Premium ends as the premium after any stealth adjustment and BAP_Spot_rate as
            // the unadjusted premium, both per unit, before the currency conversion at the end.
            double BAF_Premium = 0;
            double BAP_Spot_rate = 0;

            // ATM and mid vols stay in percent as returned or input, while the 25-delta wings are
            // converted to decimals after the rate block.
            double Output_ATM_vol = 0;
            double Output_Mid_vol = 0;
            double at_25C_Vol = 0;
            double at_25P_Vol = 0;

            // Per-side premium half-spreads from the spread table; vega later turns them into vol
            // offsets.
            double at_BID_Vol = 0;
            double at_ASK_Vol = 0;

            double IR1 = 0;
            double IR2 = 0;
            // Bid and ask vols are first in percent and are then divided by 100 before the side
            // selection.
            double Output_BID = 0;
            double Output_ASK = 0;

            // Full one-way spread width; it is filled only when the spread mode is ONEWAY and
            // stays 0 otherwise.
            double strategy_VolBid = 0;
            string opLog = "";

            try
            {
                objpricing = new BlackScholesWithBarrier(oLogger);

                if (ccybasis1 != 0)
                {
                    Input_ccy1Basis = Convert.ToDouble(ccybasis1);
                }
                else
                {
                    Input_ccy1Basis = 365;
                }

                if (ccybasis2 != 0)
                {
                    Input_ccy2Basis = Convert.ToDouble(ccybasis2);
                }
                else
                {
                    Input_ccy2Basis = 365;
                }

                // Both day counts stay in days until the conversion to years after the spread
                // lookups. The continuous-rate conversion below needs them in days.
                double Final_Number_of_Days = inputForward_Days[0];
                double Final_Number_of_SpotDays = inputFixing_Days[0];

                #region Booking

                string activateFlag = ""; string VolQueryType = ""; string VolQueryMethodType = ""; string VolTypeRequierd = "";
                string TSDFlag = ""; string IrInterpolationMethod = ""; string VolInterpolationMethod = ""; string inputSDFlag = "";
                string volTypeInterpolation = ""; string VolDecimal = ""; string useNonroundedVol = ""; string zeroBoardRate = "";
                string exoticFixedStealthCharge = ""; string addOnSpreadOptionPricing = ""; string stealthDenomintor = "";
                string exoticPricingModel = "";
                // Loads the entity settings with defaults. Of the values read here, VolDecimal
                // feeds vol rounding, stealthDenomintor the stealth charge, exoticPricingModel the
                // digital premium handling, and the rest mostly fill the vol-query request.
                status = volconfiguration(Convert.ToInt32(EntityID), ref activateFlag, ref VolQueryType, ref VolQueryMethodType, ref VolTypeRequierd, ref TSDFlag, ref IrInterpolationMethod, ref VolInterpolationMethod, ref inputSDFlag, ref volTypeInterpolation, ref VolDecimal, ref useNonroundedVol, ref zeroBoardRate, ref exoticFixedStealthCharge, ref addOnSpreadOptionPricing, ref stealthDenomintor, ref exoticPricingModel);
                if (status == ProcessStatus.PS_UNSUCCESSFUL)
                {
                    oLogger.LogInformationMessage("Fail to get the Configs - volconfiguration ");
                    return ProcessStatus.PS_UNSUCCESSFUL;
                }

                string volSource = "";

                // The query's activate flag gets one more character: 'N' when the caller passed
                // both rates as zero, 'Y' otherwise. With the default fourteen-'Y' flag and caller
                // rates 3.5 and 1.2, the flag becomes fifteen 'Y's. IR1 and IR2 are overwritten
                // from the query response either way.
                if (Input_IR1 == 0.00 && Input_IR2 == 0.00)
                {
                    volSource = activateFlag + "N";
                }
                else
                {
                    volSource = activateFlag + "Y";
                    IR2 = Input_IR2;
                    IR1 = Input_IR1;

                }


                VolqueryResponse volQueryResponse = new VolqueryResponse();
                VolqueryRequest volQueryRequest = new VolqueryRequest();
                PelroRio.Services.VolQuery.VolQuery volQuery = new Services.VolQuery.VolQuery();

                // Ten-slot rate arrays, all zero, sent with the request; the rates used come back
                // in the response's own arrays.
                double[] input_IR1 = new double[10];
                double[] input_IR2 = new double[10];
                // The request is filled from the call inputs and the config loaded above. ID_2
                // carries the entity ID, and the fixing and forward day arrays and the strike
                // array are passed whole.
                volQueryRequest.inputVolType = VolQueryType;
                volQueryRequest.inputTSDFlag = TSDFlag;
                volQueryRequest.inputCcyPair = assetPair;
                volQueryRequest.inputCPFlag = CPFlag;
                volQueryRequest.bankBuySellFlag = BuySell;
                volQueryRequest.inputSDFlag = inputSDFlag;
                volQueryRequest.inputFixing_Days = inputFixing_Days;
                volQueryRequest.inputForward_Days = inputForward_Days;
                volQueryRequest.inputExpiryDays = expiryDays;
                volQueryRequest.inputSDValue = strike;
                volQueryRequest.inputSpot = spot;
                volQueryRequest.StrikeCount = StrikeCount;
                volQueryRequest.inputIR1 = input_IR1;
                volQueryRequest.inputIR2 = input_IR2;
                volQueryRequest.inputCcy1Basis = ccybasis1;
                volQueryRequest.inputCcy2Basis = ccybasis2;
                volQueryRequest.inputInterpolationMethod = volTypeInterpolation;
                volQueryRequest.inputIR_Interpolation_Method = IrInterpolationMethod;
                volQueryRequest.inputActivateFlag = volSource;
                volQueryRequest.inputBidAsk_ATMVol_Spread = VolTypeToUseForInterpolation;
                volQueryRequest.AP_User = user;
                volQueryRequest.AP_Password = "";
                volQueryRequest.AP_Mode = "";
                volQueryRequest.AP_Path = "";
                volQueryRequest.SS_Time = "";
                volQueryRequest.SS_IP = "";
                volQueryRequest.SS_OS = "";
                volQueryRequest.ID_1 = "";
                volQueryRequest.ID_2 = EntityID;
                volQueryRequest.ID_3 = "NO";
                volQueryRequest.Rate_Interpolation_Basis = Rate_Interpolation_Basis;
                volQueryRequest.LogFile = "";
                volQueryRequest.VolqueryMethodType = VolQueryMethodType;
                volQueryRequest.TodToSpotDays = todToSpotDays;
                // Synchronous call into the vol-query service. Only index 0 of each returned array
                // is read, which matches the use of strike[0] and the first day counts.
                volQueryResponse = volQuery.PelroRio_VolQuery(volQueryRequest);
                // Later steps treat these rates as percent values and divide them by 100.
                IR1 = volQueryResponse.inputIR1[0];
                IR2 = volQueryResponse.inputIR2[0];

                // A failed query ends the call here, before any output is written.
                if (volQueryResponse.RequestStatus == true)
                {
                    oLogger.LogInformationMessage("Volatility in %" + (volQueryResponse.Output_ATM_Vol_PC[0] * 100.00).ToString());
                    oLogger.LogInformationMessage("IR1 in %" + (IR1 * 100.00).ToString());
                    oLogger.LogInformationMessage("IR2 in %" + (IR2 * 100.00).ToString());
                }
                else
                {
                    oLogger.LogInformationMessage("Error in Fetching IRs and Vols:" + status.ToString());
                    return status;
                }

                // Market mode covers Y, YES or empty and takes mid, ATM and 25-delta vols from the
                // query, all in percent; hence the division by 100 for the pricer. A null
                // MarketValue throws at ToUpper.
                if (MarketValue.ToUpper() == "Y" || MarketValue.ToUpper() == "YES" || MarketValue == "")
                {
                    Output_Mid_vol = volQueryResponse.Output_Mid_Vol_PC[0];
                    Output_ATM_vol = volQueryResponse.Output_ATM_Vol_PC[0];
                    at_25P_Vol = volQueryResponse._25dPut[0];
                    at_25C_Vol = volQueryResponse._25dCall[0];
                    objpricing.global_vol = Output_ATM_vol / 100.0;                   
                }
                else
                {
                    // Manual mode uses InputVol as both ATM and mid and rebuilds the wings as put
                    // = ATM + BF25 - RR25/2 and call = ATM + BF25 + RR25/2. ATM 10, RR25 1 and
                    // BF25 0.3 give 9.8 and 10.8. A MarketValue outside Y, YES, N, NO and empty
                    // leaves all vols at zero.
                    if (MarketValue.ToUpper() == "N" || MarketValue.ToUpper() == "NO")
                    {                       
                        Output_ATM_vol = InputVol;
                        Output_Mid_vol = Output_ATM_vol;
                        at_25P_Vol = Output_ATM_vol + (2 * BF25 - RR25) / 2;
                        at_25C_Vol = Output_ATM_vol + (2 * BF25 + RR25) / 2;                       
                        objpricing.global_vol = Output_ATM_vol / 100.00;
                    }
                }

                int spotDay = Convert.ToInt32(Final_Number_of_SpotDays);
                // Rates are rounded to six decimals before any conversion, so every rate derived
                // later comes from the rounded values.
                IR1 = Math.Round(IR1, 6);
                IR2 = Math.Round(IR2, 6);
                // An empty side is treated as a buy, which then selects the BID vol below. A null
                // BuySell throws here.
                if (BuySell.ToUpper() == "")
                {
                    BuySell = "BUY";
                }

                string VolSourceType = "";

                // Buys given as 'BUY' or 'B' price off the bid vol, and sells given as 'SELL' or
                // 'S' price off the ask vol, for calls and puts alike. Later checks upper-case
                // VolSourceType. An unmatched call/put flag or side leaves it empty, and pricing
                // then uses the ATM vol for both the priced and the stored vol.
                if (CPFlag.ToUpper() == "CALL" || CPFlag == "C")
                {
                    if (BuySell.ToUpper() == "BUY" || BuySell == "B")
                    {
                        VolSourceType = "BID";
                    }
                }
                if (CPFlag.ToUpper() == "CALL" || CPFlag == "C")
                {
                    if (BuySell.ToUpper() == "SELL" || BuySell == "S")
                    {
                        VolSourceType = "ASK";
                    }
                }
                if (CPFlag.ToUpper() == "PUT" || CPFlag == "P")
                {
                    if (BuySell.ToUpper() == "BUY" || BuySell == "B")
                    {
                        VolSourceType = "BID";
                    }
                }
                if (CPFlag.ToUpper() == "PUT" || CPFlag == "P")
                {
                    if (BuySell.ToUpper() == "SELL" || BuySell == "S")
                    {
                        VolSourceType = "ASk" ;
                    }
                }
                oLogger.LogInformationMessage("Volatility Source Type " + VolSourceType);
                string opPremAllsrch = "";
                if (premiumccy == LeftCcy)
                {
                    opPremAllsrch = "YES";
                }
                else
                {
                    opPremAllsrch = "NO";
                }
                opPremAllsrch = "YES";

                double LC_IR = 0;
                double RC_IR = 0;

                LC_IR = 0;
                RC_IR = 0;


                // LC_IR and RC_IR keep the rounded percent rates for the Input_IR1/Input_IR2
                // outputs, because IR1 and IR2 are rescaled below.
                LC_IR = IR1;
                RC_IR = IR2;

                double LC_Rate = 0;
                double RC_Rate = 0;
                // Decimal forms of the rounded rates, so 5.0 becomes 0.05. These are the rates the
                // European and American Black-Scholes calls receive.
                double IR2Compounded = IR2 / 100;
                double IR1Compounded = IR1 / 100;

                // This config value is passed on to the pricers. CalculateBSPricing switches to
                // the converted rates only when it is 'Y' or 'YES' and the exotic model flag is
                // YES.
                string useCompoundingEffectForIR = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDWEB_BackwardCompatibilityForIRCompounding", Convert.ToInt32(EntityID), "");
                if (useCompoundingEffectForIR == null || useCompoundingEffectForIR == "")
                {
                    if (CPFlag.ToUpper() == "CALL" || CPFlag == "C")
                    {
                        // Converts a simple rate over the forward period to a continuously
                        // compounded annual rate on 365: 100 * ln(1 + days/basis * r/100) *
                        // 365/days. With 90 days, basis 360 and 5%, ln(1.0125) = 0.012422, times
                        // 365/90 gives 5.0379%. For calls IR2 pairs with ccybasis2; for puts the
                        // bases are exchanged. Zero forward days make the result NaN.
                        LC_Rate = (100 * (Math.Log(1 + Final_Number_of_Days / ccybasis2 * IR2 / 100) * 365 / Final_Number_of_Days));
                        RC_Rate = (100 * (Math.Log(1 + Final_Number_of_Days / ccybasis1 * IR1 / 100) * 365 / Final_Number_of_Days));
                    }
                    else
                    {
                        LC_Rate = (100 * (Math.Log(1 + Final_Number_of_Days / ccybasis1 * IR2 / 100) * 365 / Final_Number_of_Days));
                        RC_Rate = (100 * (Math.Log(1 + Final_Number_of_Days / ccybasis2 * IR1 / 100) * 365 / Final_Number_of_Days));
                    }
                }
                else
                {
                    if (CPFlag.ToUpper() == "CALL" || CPFlag == "C")
                    {
                        LC_Rate = (100 * (Math.Log(1 + Final_Number_of_Days / ccybasis2 * IR2 / 100) * 365 / Final_Number_of_Days));
                        RC_Rate = (100 * (Math.Log(1 + Final_Number_of_Days / ccybasis1 * IR1 / 100) * 365 / Final_Number_of_Days));
                    }
                    else
                    {
                        LC_Rate = (100 * (Math.Log(1 + Final_Number_of_Days / ccybasis1 * IR2 / 100) * 365 / Final_Number_of_Days));
                        RC_Rate = (100 * (Math.Log(1 + Final_Number_of_Days / ccybasis2 * IR1 / 100) * 365 / Final_Number_of_Days));
                    }
                }
                #endregion

                // From here IR1, IR2, the converted rates and the 25-delta vols are decimals.
                // Output_ATM_vol and Output_Mid_vol stay in percent and are divided by 100 at each
                // use.
                IR1 = IR1 / 100;
                IR2 = IR2 / 100;
                LC_Rate = LC_Rate / 100;
                RC_Rate = RC_Rate / 100;
                at_25P_Vol = at_25P_Vol / 100;
                at_25C_Vol = at_25C_Vol / 100;

                double premium_spread = 0;
                double offer_spread = 0;
                double premium_spread_mul = 0;
                double bid_spread = 0;
                double Exotic_StealthFactor = 0;
                double fixedStealthCharge = 0;
                string pairBidAskToUse = "";
                // Looks up the pair's premium spreads for the spot-day tenor and returns the
                // spread mode in opLog; its status is not checked.
                status = objDBProvider.get_Premium_Spread_BOTHWAY(assetPair, pairBidAskToUse, Final_Number_of_SpotDays, ref premium_spread, ref offer_spread, ref bid_spread, ref opLog, Convert.ToInt32(EntityID));

                // Spreads become per-side half-widths. ONEWAY splits premium_spread evenly, so
                // 0.10 gives 0.05 each, and keeps the full width in strategy_VolBid. TWOWAY takes
                // half of offer_spread for the bid side and half of bid_spread for the ask side.
                // Any other mode splits premium_spread.
                if (opLog.ToUpper() == "ONEWAY")
                {
                    strategy_VolBid = premium_spread;
                    at_BID_Vol = (premium_spread / 2);
                    at_ASK_Vol = (premium_spread / 2);
                }
                else
                {
                    if (opLog.ToUpper() == "TWOWAY")
                    {
                        at_BID_Vol = (offer_spread / 2);
                        at_ASK_Vol = (bid_spread / 2);
                    }
                    else
                    {
                        at_BID_Vol = (premium_spread / 2);
                        at_ASK_Vol = (premium_spread / 2);
                    }
                }

                // Fetches the stealth factor and fixed stealth charge used by the digital-risk
                // charges. A failure is only logged, so both stay at zero and pricing continues.
                status = objDBProvider.Premium_Spread_Multiplier(assetPair, Convert.ToInt32(Final_Number_of_SpotDays), ref premium_spread_mul, ref Exotic_StealthFactor, ref fixedStealthCharge, EntityID);
                if (status == ProcessStatus.PS_UNSUCCESSFUL)
                {
                    oLogger.LogInformationMessage("Error in Fetching Premium_Spread_Multiplier");
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FixedStealthChargeForDigitalOptions", Convert.ToInt32(EntityID), "") == "")
                {
                    offer_spread = 0;
                }
                else
                {
                    offer_spread = Convert.ToDouble(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FixedStealthChargeForDigitalOptions", Convert.ToInt32(EntityID), ""));
                }

                // Rounded to six decimals before it reaches StealthCalculation, CalculateBSPricing
                // and VannaVolgaPricer as the fixed floor of the charge.
                fixedStealthCharge = Math.Round(fixedStealthCharge, 6);

                // digitalRiskYN drives every stealth step below; ExoticOriginalDigitalRiskYN holds
                // the same answer as 'Y'/'N' text.
                bool digitalRiskYN = false;
                string ExoticOriginalDigitalRiskYN = "";
                string OptionType2 = "";
                // BAF_barrier and BAF_barrer1 receive barrier1 and barrier2 from SetOptionDetails
                // and are passed to every pricer in that order. OptionType2 receives the
                // counterpart code and is passed to VannaVolgaPricer.
                double BAF_barrier = 0.0;
                double BAF_barrer1 = 0.0;
                double totalvega = 0;

                double bidSpread = 0;
                double askSpread = 0;

                // These per-side half-spreads are reported unchanged as BID_Spread and ASK_Spread.
                bidSpread = at_BID_Vol;
                askSpread = at_ASK_Vol;

                oLogger.LogInformationMessage("bid_Spread " + bidSpread.ToString());
                oLogger.LogInformationMessage("ask_Spread " + askSpread.ToString());

                // Converts both day counts to year fractions; at basis 365, 2 spot days become
                // 0.00548 and 92 forward days 0.25205. Every pricer below receives these
                // fractions.
                Final_Number_of_SpotDays = Final_Number_of_SpotDays/yearBasis;
                Final_Number_of_Days = Final_Number_of_Days/yearBasis;

                double temp_spot_days = Final_Number_of_SpotDays ;

                // Maps the trade text to the pricer code and barrier pair. It may also rewrite
                // optiontype itself, for example DCN to DDN, and the rewritten text is what
                // IsDigitalRisk and the binomial switch see.
                OptionType = SetOptionDetails(ref optiontype, BAF_strike, upperBarrier, Barrier, lowerBarrier,
                            Convert.ToDouble(KIbarrier), Convert.ToDouble(KObarrier), ref BAF_barrier, ref BAF_barrer1, ref OptionType2);

                 oLogger.LogInformationMessage("option type  is " + OptionType);

                // Checks the caller's type text, not the mapped code, against the digital-risk
                // list; an unlisted type gives false and no stealth charge. A failure is logged
                // and pricing continues.
                status = IsDigitalRisk(optiontype, BAF_strike, Convert.ToDouble(KIbarrier), Convert.ToDouble(KObarrier), ref digitalRiskYN, ref ExoticOriginalDigitalRiskYN);

                if (status == ProcessStatus.PS_UNSUCCESSFUL)
                {
                    oLogger.LogInformationMessage("Error in Function  IsDigitalRisk");
                }

                // The exotic add-on model stays YES only for digital-risk trades whose config is
                // YES or Y. Every other trade is forced to NO, which in CalculateBSPricing means
                // the simple rates instead of the compounded ones.
                if (digitalRiskYN)
                {
                    if (exoticPricingModel.ToUpper() == "YES" || exoticPricingModel.ToUpper()=="Y")
                    {
                        Digital_PremiumAllocation_OnGap_YN = "Y";
                        exoticPricingModel = "YES";
                    }
                    else
                    {
                        Digital_PremiumAllocation_OnGap_YN = "N";
                        exoticPricingModel = "NO";
                    }

                }
                else
                {
                    Digital_PremiumAllocation_OnGap_YN = "N";
                    exoticPricingModel = "NO";
                }

                // Blank, null and vanna-volga spellings become VANNAVOLGA and Black-Scholes
                // spellings become BS. Any other name, such as BINOMIAL, passes through unchanged.
                if (string.IsNullOrWhiteSpace(Pricing_Model) || Pricing_Model.ToUpper() == "VANNAVOLGA" || Pricing_Model.ToUpper() == "VANNA VOLGA" || Pricing_Model.ToUpper() == "VANNA-VOLGA"|| Pricing_Model.ToUpper()=="VV")
                {
                    Pricing_Model = "VANNAVOLGA";
                }

                if (Pricing_Model.ToUpper() == "BLACKSCHOLES" || Pricing_Model.ToUpper() == "BS" || Pricing_Model.ToUpper() == "BLACK SCHOLE" || Pricing_Model.ToUpper() == "BLACK-SCHOLES" || Pricing_Model.ToUpper()=="BLACK SCHOLES")
                {
                    Pricing_Model = "BS";
                }

                if (string.IsNullOrEmpty(Pricing_Model))
                {
                    Pricing_Model = "BS";
                }

                // European trades have BS and VANNAVOLGA branches, and American trades have
                // BINOMIAL, BS and VANNAVOLGA. Any other style or model combination skips pricing
                // and leaves premium, Greeks and vols at zero.
                if (BarrierSytle.ToUpper() == "EUROPEAN")
                {
                    if (Pricing_Model.ToUpper() == "BS") // Black Scholes
                    {
                        // The first European pass on the actual trade is used only for the sign of
                        // its vega. Its premium and Greeks are overwritten by the later passes.
                        status = objpricing.CalculateEuropeanPricing(OptionType, spot, BAF_strike, IR1Compounded, IR2Compounded, Final_Number_of_SpotDays, Final_Number_of_Days, Output_ATM_vol / 100.00, BAF_barrier,
                            LC_Rate, RC_Rate, useCompoundingEffectForIR, ref BAF_Premium, ref gamma, ref BAP_Spot_rate, CPFlag, ref totalvega, ref vega, premiumccy, LeftCcy, RightCcy, BAF_barrer1, yearBasis, Output_Mid_vol);

                        // With UseATMVolatilityForExotics set to YES, exotic trades take their
                        // spread-conversion vega from a vanilla struck at spot. Vanilla CALL/PUT
                        // trades, and every trade by default, use strike[0]. The optiontype check
                        // is case-sensitive.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseATMVolatilityForExotics", Convert.ToInt32(EntityID),"").ToUpper() == "YES" && (optiontype !="CALL" && optiontype!="PUT"))
                        {
                            BAF_Strike =spot;
                        }
                        else
                        {
                            BAF_Strike=strike[0];
                        }

                        // The second pass prices a vanilla with the trade's call/put flag at
                        // BAF_Strike to get the vega used to turn spreads into vol points. When
                        // the exotic's vega was negative, this vanilla vega is negated, so the bid
                        // and ask offsets move the other way.
                        if (vega <0)
                        {
                            status = objpricing.CalculateEuropeanPricing(CPFlag, spot, BAF_Strike, IR1Compounded, IR2Compounded, Final_Number_of_SpotDays, Final_Number_of_Days, Output_ATM_vol / 100.00, BAF_barrier,
                            LC_Rate, RC_Rate, useCompoundingEffectForIR, ref BAF_Premium, ref gamma, ref BAP_Spot_rate, CPFlag, ref totalvega, ref vega, premiumccy, LeftCcy, RightCcy, BAF_barrer1, yearBasis, Output_Mid_vol);
                            vega = -1.00 * vega;
                        }
                        else
                        {
                            status = objpricing.CalculateEuropeanPricing(CPFlag, spot, BAF_Strike, IR1Compounded, IR2Compounded, Final_Number_of_SpotDays, Final_Number_of_Days, Output_ATM_vol / 100.00, BAF_barrier,
                            LC_Rate, RC_Rate, useCompoundingEffectForIR, ref BAF_Premium, ref gamma, ref BAP_Spot_rate, CPFlag, ref totalvega, ref vega, premiumccy, LeftCcy, RightCcy, BAF_barrer1, yearBasis, Output_Mid_vol);
                        }

                        // Converts premium half-spreads into vol points by dividing by vega. ATM
                        // 10, a 0.05 half-spread and vega 0.5 give a bid of 9.9 and an ask of
                        // 10.1, which become 0.099 and 0.101 after division by 100. In the last
                        // branch strategy_VolBid is zero, so bid and ask equal ATM. A zero vega
                        // makes the offsets infinite or NaN.
                        if (opLog.ToUpper() == "TWOWAY")
                        {
                            Output_BID = Output_ATM_vol - at_BID_Vol / vega;
                            Output_ASK = Output_ATM_vol + at_ASK_Vol / vega;
                        }
                        else if (opLog.ToUpper() == "ONEWAY")
                        {
                            Output_BID = Output_ATM_vol - (strategy_VolBid / 2) / vega;
                            Output_ASK = Output_ATM_vol + (strategy_VolBid / 2) / vega;
                        }
                        else
                        {
                            Output_BID = Output_ATM_vol - (strategy_VolBid / 2) / vega;
                            Output_ASK = Output_ATM_vol + (strategy_VolBid / 2) / vega;
                        }
                        Output_BID = Output_BID / 100.00;
                        Output_ASK = Output_ASK / 100.00;

                        double Global_Vol = 0;

                        // The side being priced sets the vol for the final pass, floored at 1e-8.
                        // For a bid, the ApplyMaxVolatilityForBid cap (default 99.9999) is only
                        // tested above 9.99. The opposite side's vol goes into
                        // objpricing.global_vol with its own floor and cap, so a buy at
                        // 0.099/0.101 prices at 0.099 and stores 0.101.
                        if (VolSourceType.ToUpper() == "BID")
                        {
                           
                            Global_Vol = Output_BID;
                            if (Global_Vol < 0.00000001)
                            {
                                Global_Vol = 0.00000001;
                            }
                            else if (Global_Vol > 9.99)
                            {
                                // The cap text must parse as a double; with the default 99.9999,
                                // any vol below that passes unchanged.
                                string ApplyMaxVolatilityForBid = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyMaxVolatilityForBid", Convert.ToInt32(EntityID), "");
                                if (ApplyMaxVolatilityForBid == "")
                                {
                                    ApplyMaxVolatilityForBid = "99.9999";
                                }
                                Global_Vol = Math.Min(Global_Vol, Convert.ToDouble(ApplyMaxVolatilityForBid));
                            }
                            objpricing.global_vol = Output_ASK;
                            if (objpricing.global_vol < 0.00000001)
                            {
                                objpricing.global_vol = 0.00000001;
                            }
                            else
                            {
                                string ApplyMaxVolatilityForOffer = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyMaxVolatilityForOffer", Convert.ToInt32(EntityID), "");
                                if (ApplyMaxVolatilityForOffer == "")
                                {
                                    ApplyMaxVolatilityForOffer = "99.9999";
                                }
                                objpricing.global_vol = Math.Min(objpricing.global_vol, Convert.ToDouble(ApplyMaxVolatilityForOffer));
                            }
                        }
                        else
                        {
                            // Sells mirror the bid case: the ask vol is priced with the
                            // ApplyMaxVolatilityForOffer cap, and the bid vol, floored and capped,
                            // goes into objpricing.global_vol.
                            if (VolSourceType.ToUpper() == "ASK")
                            {
                               
                                Global_Vol = Output_ASK;
                                if (Global_Vol < 0.00000001)
                                {
                                    Global_Vol = 0.00000001;
                                }
                                else
                                {
                                    string ApplyMaxVolatilityForOffer = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyMaxVolatilityForOffer", Convert.ToInt32(EntityID), "");
                                    if (ApplyMaxVolatilityForOffer == "")
                                    {
                                        ApplyMaxVolatilityForOffer = "99.9999";
                                    }
                                    Global_Vol = Math.Min(Global_Vol, Convert.ToDouble(ApplyMaxVolatilityForOffer));
                                }
                                objpricing.global_vol = Output_BID;
                                if (objpricing.global_vol < 0.00000001)
                                {
                                    objpricing.global_vol = 0.00000001;
                                }
                                else
                                {
                                    string ApplyMaxVolatilityForBid = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyMaxVolatilityForBid", Convert.ToInt32(EntityID), "");
                                    if (ApplyMaxVolatilityForBid == "")
                                    {
                                        ApplyMaxVolatilityForBid = "99.9999";
                                    }
                                    objpricing.global_vol = Math.Min(objpricing.global_vol, Convert.ToDouble(ApplyMaxVolatilityForBid));
                                }
                            }
                            else
                            {

                                // With no bid/ask side, the priced vol and the stored vol are both
                                // the ATM vol in decimal form.
                                Global_Vol = Output_ATM_vol / 100;
                                objpricing.global_vol = Global_Vol;
                            }

                        }
                        // Rounding is on only for the exact value YES and touches only the priced
                        // vol, rounded to VolDecimal places (default 6). objpricing.global_vol
                        // keeps full precision, and a non-integer VolDecimal throws here.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyVolatilityRounding", Convert.ToInt32(EntityID), "") == "YES")
                        {
                            Global_Vol = Math.Round(Global_Vol, Convert.ToInt32(VolDecimal));
                        }
                        // Copies the stored opposite-side vol into the shared field that
                        // CalculateBSPricing reads.
                        BAF_gobal_Vol = objpricing.global_vol;
                        // The final pass on the actual trade with the side vol; its premium,
                        // gamma, unadjusted premium and delta are the values reported.
                        status = objpricing.CalculateEuropeanPricing(OptionType, spot, BAF_strike, IR1Compounded, IR2Compounded, Final_Number_of_SpotDays, Final_Number_of_Days,
                            Global_Vol, BAF_barrier,
                           LC_Rate, RC_Rate, useCompoundingEffectForIR, ref BAF_Premium, ref gamma, ref BAP_Spot_rate, CPFlag, ref totalvega, ref vega, premiumccy, LeftCcy, RightCcy, BAF_barrer1, yearBasis, Output_Mid_vol);
                        // totalvega carries the value reported as Delta. Scaling by 100 and
                        // rounding to six places turns 0.4523187 into 45.23187.
                        totalvega = Math.Round(100.00 * totalvega, 6);

                    }
                    else if (Pricing_Model.ToUpper() == "VANNAVOLGA")
                    {
                        // European vanna-volga takes the 25-delta vols already in decimals and
                        // returns per-unit premium, gamma, delta into totalvega, and vega. No
                        // spread-to-vol conversion is done on this path, so the bid and ask vols
                        // stay 0.
                        status = CalculateEuropeanVannaVolgaPricing(OptionType, spot, BAF_strike, IR1Compounded, IR2Compounded, Final_Number_of_SpotDays, Final_Number_of_Days, Output_ATM_vol / 100.00,
                            at_25C_Vol, at_25P_Vol, BAF_barrier, LC_Rate, RC_Rate, useCompoundingEffectForIR, Notional, ref BAF_Premium, ref gamma, ref BAP_Spot_rate, CPFlag, ref totalvega, ref vega, premiumccy, LeftCcy, RightCcy, BAF_barrer1, yearBasis, Output_Mid_vol);
                        totalvega = Math.Round(100.00 * totalvega, 6);
                    }


                }
                else if (BarrierSytle.ToUpper() == "AMERICAN")
                {

                    if (Pricing_Model.ToUpper() == "BINOMIAL")
                    {
                        // Binomial pricing receives decimal rates and ATM vol, which
                        // BinomialOptionPricing rescales to percent. Only the premium is produced,
                        // so delta, vega and gamma stay zero.
                        status = BinomialOptionPricing(optiontype, OptionType, spot, IR1, IR2, Output_ATM_vol / 100.00, Final_Number_of_SpotDays,
                             Final_Number_of_Days, BAF_strike, KObarrier, KIbarrier, yearBasis, BAF_barrier, BAF_barrer1, ref BAF_Premium);

                        // A binomial failure returns at once, before the stealth and output steps.
                        if (status == ProcessStatus.PS_UNSUCCESSFUL)
                        {
                            oLogger.LogInformationMessage("Fail to pricing using binomial method ");
                            return status;
                        }
                    }
                    else if (Pricing_Model.ToUpper() == "BS")
                    {
                        // Barrier vega of the actual trade with the trade's rebate, divided by
                        // 100. Only its sign is used, to orient the vanilla vega computed next.
                        vega = objpricing.__Vega(Convert.ToDouble(spot), Convert.ToDouble(strike[0]), IR2, IR1, Output_ATM_vol / 100.00,
                           Final_Number_of_SpotDays, BAF_barrier, BAF_barrer1, optiontype, OptionType, Final_Number_of_Days, rebate) / 100;
                        
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseATMVolatilityForExotics", Convert.ToInt32(EntityID), "").ToUpper() == "YES" && (optiontype != "CALL" && optiontype != "PUT"))
                        {
                            BAF_Strike = spot;
                        }
                        else
                        {
                            BAF_Strike = strike[0];
                        }

                        // Vanilla vega at BAF_Strike with rebate 1, scaled by 100 and negated when
                        // the barrier vega was negative. It converts spreads into vol points the
                        // same way as in the European branch.
                        if (vega <0)
                        {
                            vega = -1.00 * objpricing.__Vega(Convert.ToDouble(spot), BAF_Strike, IR2, IR1, Output_ATM_vol / 100.00,
                           Final_Number_of_SpotDays, BAF_barrier, BAF_barrer1, CPFlag, CPFlag, Final_Number_of_Days, 1) * 100.00;
                        }
                        else
                        {
                            vega = 1.00 * objpricing.__Vega(Convert.ToDouble(spot), BAF_Strike, IR2, IR1, Output_ATM_vol / 100.00,
                                 Final_Number_of_SpotDays, BAF_barrier, BAF_barrer1, CPFlag, CPFlag, Final_Number_of_Days, 1) * 100.00;
                        }

                        // Same spread-to-vol conversion as the European branch, using the scaled
                        // vanilla vega from above.
                        if (opLog.ToUpper() == "TWOWAY")
                        {
                            Output_BID = Output_ATM_vol - at_BID_Vol / vega;
                            Output_ASK = Output_ATM_vol + at_ASK_Vol / vega;
                        }
                        else if (opLog.ToUpper() == "ONEWAY")
                        {
                            Output_BID = Output_ATM_vol - (strategy_VolBid / 2) / vega;
                            Output_ASK = Output_ATM_vol + (strategy_VolBid / 2) / vega;
                        }
                        else
                        {
                            Output_BID = Output_ATM_vol - (strategy_VolBid / 2) / vega;
                            Output_ASK = Output_ATM_vol + (strategy_VolBid / 2) / vega;
                        }

                        Output_BID = Output_BID / 100.00;
                        Output_ASK = Output_ASK / 100.00;

                        double Global_Vol = 0;

                        // Same side selection, floors and caps as the European branch: the priced
                        // vol follows VolSourceType and objpricing.global_vol gets the other side.
                        if (VolSourceType.ToUpper() == "BID")
                        {
                            
                            Global_Vol = Output_BID;
                            if (Global_Vol < 0.00000001)
                            {
                                Global_Vol = 0.00000001;
                            }
                            else if (Global_Vol > 9.99)
                            {
                                string ApplyMaxVolatilityForBid = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyMaxVolatilityForBid", Convert.ToInt32(EntityID), "");
                                if (ApplyMaxVolatilityForBid == "")
                                {
                                    ApplyMaxVolatilityForBid = "99.9999";
                                }
                                Global_Vol = Math.Min(Global_Vol, Convert.ToDouble(ApplyMaxVolatilityForBid));
                            }
                            objpricing.global_vol = Output_ASK;
                            if (objpricing.global_vol < 0.00000001)
                            {
                                objpricing.global_vol = 0.00000001;
                            }
                            else
                            {
                                string ApplyMaxVolatilityForOffer = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyMaxVolatilityForOffer", Convert.ToInt32(EntityID), "");
                                if (ApplyMaxVolatilityForOffer == "")
                                {
                                    ApplyMaxVolatilityForOffer = "99.9999";
                                }
                                objpricing.global_vol = Math.Min(objpricing.global_vol, Convert.ToDouble(ApplyMaxVolatilityForOffer));
                            }
                        }
                        else
                        {
                            if (VolSourceType.ToUpper() == "ASK")
                            {
                               
                                Global_Vol = Output_ASK;
                                if (Global_Vol < 0.00000001)
                                {
                                    Global_Vol = 0.00000001;
                                }
                                else
                                {
                                    string ApplyMaxVolatilityForOffer = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyMaxVolatilityForOffer", Convert.ToInt32(EntityID), "");
                                    if (ApplyMaxVolatilityForOffer == "")
                                    {
                                        ApplyMaxVolatilityForOffer = "99.9999";
                                    }
                                    Global_Vol = Math.Min(Global_Vol, Convert.ToDouble(ApplyMaxVolatilityForOffer));
                                }
                                objpricing.global_vol = Output_BID;
                                if (objpricing.global_vol < 0.00000001)
                                {
                                    objpricing.global_vol = 0.00000001;
                                }
                                else
                                {
                                    string ApplyMaxVolatilityForBid = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyMaxVolatilityForBid", Convert.ToInt32(EntityID), "");
                                    if (ApplyMaxVolatilityForBid == "")
                                    {
                                        ApplyMaxVolatilityForBid = "99.9999";
                                    }
                                    objpricing.global_vol = Math.Min(objpricing.global_vol, Convert.ToDouble(ApplyMaxVolatilityForBid));
                                }
                            }
                            else
                            {
                               
                                Global_Vol = Output_ATM_vol / 100;
                                objpricing.global_vol = Global_Vol;
                            }

                        }
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ApplyVolatilityRounding", Convert.ToInt32(EntityID), "") == "YES")
                        {
                            // Only the priced vol is rounded, as in the European branch.
                            Global_Vol = Math.Round(Global_Vol, Convert.ToInt32(VolDecimal));
                        }
                        // Must be written before CalculateBSPricing, which loads it into the
                        // pricer it creates. For a buy this is the ask vol, for a sell the bid
                        // vol.
                        BAF_gobal_Vol = objpricing.global_vol;
                        // Prices with the side vol and decimal simple rates, passing IR2Compounded
                        // as the IR2 argument and LC_Rate/RC_Rate as the compounded alternatives.
                        // BAP_Spot_rate receives the unadjusted premium, BAF_Premium the adjusted
                        // one, BinaryPremium the applied charge and VegaPerc the vega.
                        // opPremAllsrch goes in as the denominator switch.
                        status = CalculateBSPricing(assetPair, premiumccy,
                    OptionType, spot, BAF_strike, IR2Compounded, IR1Compounded, Final_Number_of_SpotDays,
                    Final_Number_of_Days, Global_Vol, BAF_barrier, BAF_barrer1,
                    KIbarrier, KObarrier,
                   NKO_Barrier1, NKO_Barrier2, exoticPricingModel, yearBasis, LC_Rate, RC_Rate,
                    "", useCompoundingEffectForIR, stealthDenomintor,
                    ccybasis1, ccybasis2,
                    fixedStealthCharge,
                    Exotic_StealthFactor, digitalRiskYN, VolSourceType,
                    opPremAllsrch, Digital_PremiumAllocation_OnGap_YN,
                    ref BAF_Premium, ref gamma, ref BAP_Spot_rate, ref BinaryPremium, CPFlag,
                    ref del, rebate,ref VegaPerc);

                        vega = VegaPerc; // Setting Vega to VegaPrec value instead of BS calcualted vega
                        // del is the pricer's delta; it is scaled by 100, rounded to six places
                        // and reported as Delta.
                        totalvega = Math.Round(100.00 * del, 6);
                        if (status == ProcessStatus.PS_UNSUCCESSFUL)
                        {
                            oLogger.LogInformationMessage("Fail to pricing using Blackscholes pricing method ");
                            return status;
                        }
                    }
                    else if (Pricing_Model.ToUpper() == "VANNAVOLGA")
                    {

                        // Vanna-volga pricing with IR2 as the domestic and IR1 as the foreign
                        // decimal rate. BAP_Spot_rate gets the unadjusted premium, BAF_Premium the
                        // adjusted one, vega the bumped vega and del the delta. The vanna, vega,
                        // volga and weight costs and the touch probability go straight to the
                        // outputs.
                        status = VannaVolgaPricer(assetPair, premiumccy, OptionType, OptionType2, spot, BAF_strike, IR2, IR1, Final_Number_of_SpotDays,
                            Final_Number_of_Days, (Output_ATM_vol / 100.00), (at_25C_Vol), (at_25P_Vol), BAF_barrier, BAF_barrer1, Notional, yearBasis, exoticPricingModel,
                            stealthDenomintor, Exotic_StealthFactor, digitalRiskYN, fixedStealthCharge, opPremAllsrch, ref BAP_Spot_rate, VolSourceType, ref BinaryPremium, ref BAF_Premium, ref gamma,
                            ref vega, ref del, CPFlag, ref VannaCost, ref VegaCost, ref VolgaCost, ref WeightCost, ref touchProbability, rebate);

                        // del from the vanna-volga pricer is scaled by 100 and rounded to six
                        // places for the Delta output.
                        totalvega = Math.Round(100.00 * del, 6);

                        // These bid and ask vols use the vanna-volga vega computed above, after
                        // pricing, so they are reported only and do not change the premium.
                        if (opLog.ToUpper() == "TWOWAY")
                        {
                            Output_BID = Output_ATM_vol - at_BID_Vol / vega;
                            Output_ASK = Output_ATM_vol + at_ASK_Vol / vega;
                        }
                        else if (opLog.ToUpper() == "ONEWAY")
                        {
                            Output_BID = Output_ATM_vol - (strategy_VolBid / 2) / vega;
                            Output_ASK = Output_ATM_vol + (strategy_VolBid / 2) / vega;
                        }
                        else
                        {
                            Output_BID = Output_ATM_vol - (strategy_VolBid / 2) / vega;
                            Output_ASK = Output_ATM_vol + (strategy_VolBid / 2) / vega;
                        }
                        Output_BID = Output_BID / 100.00;
                        Output_ASK = Output_ASK / 100.00;

                        // A failed vanna-volga run returns here; the cost outputs VannaVolgaPricer
                        // already wrote stay set.
                        if (status == ProcessStatus.PS_UNSUCCESSFUL)
                        {
                            oLogger.LogInformationMessage("Fail to pricing using Blackscholes pricing method ");
                            return status;
                        }

                    }

                }

                #region calculating stealth
                double StealthPerUnit = 0;
                double Stealth_Apply = 0;
                // The reported stealth values are recomputed here with StealthCalculation,
                // separately from the charge applied inside the pricers; non-digital trades report
                // zero.
                if (digitalRiskYN)
                {
                    // Codes containing OT, and NT itself, measure the barrier distance from the
                    // spot, so the strike is replaced by the spot first.
                    if (OptionType.ToUpper().Contains("OT") || OptionType.ToUpper() == "NT")
                    {
                        BAF_strike = spot;
                        Stealth_Apply = StealthCalculation(OptionType, stealthDenomintor, spot, BAF_strike, BAF_barrier, BAF_barrer1, Exotic_StealthFactor, fixedStealthCharge, opPremAllsrch, ref StealthPerUnit);
                    }
                    else if (OptionType.ToUpper() == "DT" || OptionType.ToUpper().Contains("DNT"))
                    {
                        // DT and codes containing DNT add two charges, the first with the strike
                        // at BAF_barrer1 and the second with it at BAF_barrier. StealthPerUnit
                        // keeps only the second call's ratio, and BAF_strike is left at
                        // BAF_barrier for the conversion below.
                        BAF_strike = BAF_barrer1;
                        Stealth_Apply = StealthCalculation(OptionType, stealthDenomintor, spot, BAF_strike, BAF_barrier, BAF_barrer1, Exotic_StealthFactor, fixedStealthCharge, opPremAllsrch, ref StealthPerUnit);
                        BAF_strike = BAF_barrier;
                        Stealth_Apply += StealthCalculation(OptionType, stealthDenomintor, spot, BAF_strike, BAF_barrer1, BAF_barrer1, Exotic_StealthFactor, fixedStealthCharge, opPremAllsrch, ref StealthPerUnit);
                    }
                    else
                    {
                        // Other digital-risk codes measure from the trade strike.
                        Stealth_Apply = StealthCalculation(OptionType, stealthDenomintor, spot, BAF_strike, BAF_barrier, BAF_barrer1, Exotic_StealthFactor, fixedStealthCharge, opPremAllsrch, ref StealthPerUnit);
                    }
                    // The charge is kept as is when the premium is paid in the left currency only.
                    // When it is paid in the right currency it is scaled by spot/BAF_strike, so
                    // 0.0009 * 1.10/1.20 = 0.000825. A premium currency matching neither side
                    // leaves it unscaled.
                    if (!((AssetPairArray[0].Trim() == premiumccy) && (AssetPairArray[1].Trim() != premiumccy)))
                    {
                        if (((AssetPairArray[0].Trim() != premiumccy) && (AssetPairArray[1].Trim() == premiumccy)))
                        {
                            Stealth_Apply = Stealth_Apply * spot / BAF_strike;
                        }
                    }
                }
                else
                {
                    Stealth_Apply = 0;
                }
                #endregion

                // stealthValue is the ratio before the fixed floor from the last
                // StealthCalculation call; StealthApply is the charge after the floor, the /100
                // scaling and any currency scaling.
                stealthValue = StealthPerUnit;
                StealthApply = Stealth_Apply;

                oLogger.LogInformationMessage("pricind Model is  " + Pricing_Model);
                oLogger.LogInformationMessage("Premium is  " + BAF_Premium.ToString());
                oLogger.LogInformationMessage("delta is  " + totalvega.ToString());
                oLogger.LogInformationMessage("vega is  " + vega.ToString());
                oLogger.LogInformationMessage("Gamma is  " + gamma.ToString());

                // The per-unit option value starts as the unadjusted premium and is negated for
                // sells, so a sold option shows a negative value.
                double OptionValuePrec = BAP_Spot_rate;
                double OptionValueAmount = 0;
                if (BuySell.ToUpper() == "S" || BuySell.ToUpper() == "SELL")
                {
                     OptionValuePrec = OptionValuePrec * (-1);
                }
                bool digitalRisk = false;
                // NT, OT, DT, DNT-family and digital codes skip the currency conversion; their
                // unadjusted premium above 1 becomes 0.9999 and below 0.000001 becomes 0.00001.
                // OptionValuePrec was copied before this clamp and keeps the raw value, and
                // OptionValueAmount stays 0. The match is exact and case-sensitive.
                if (OptionType == "NT" || OptionType == "OT" || OptionType == "DT" || OptionType == "DNT" || OptionType == "OT1C"
                    || OptionType == "OT2C" || OptionType == "DNT2"
                    || OptionType == "OTCP" || OptionType == "DNT1" || OptionType == "Digital Call" || OptionType == "Digital Put" ||
                    OptionType == "DIGC" || OptionType == "DIGC2" || OptionType == "DIGP" || OptionType == "DIGP2")
                {
                    if (BAP_Spot_rate > 1)
                    {
                        BAP_Spot_rate = 0.9999;
                    }
                    if (BAP_Spot_rate < 0.000001)
                    {
                        BAP_Spot_rate = 0.00001;
                    }

                    digitalRisk = true;
                    oLogger.LogInformationMessage("digital flag is off for NT, OT , DT and DNT option type  ");
                }
                // Other codes are converted by currency case: left premium with left investment
                // divides by spot, right with right divides by the strike, and left premium with
                // right investment divides by strike * spot. Premium 0.022, spot 1.10 and strike
                // 1.20 give 0.02, 0.01833 and 0.01667. Any other combination leaves the values
                // unconverted and OptionValueAmount at 0.
                if (!digitalRisk)
                {
                    if (AssetPairArray[0].Trim() == premiumccy && AssetPairArray[0].Trim() == investmentCurrency)
                    {
                        OptionValuePrec = OptionValuePrec / Convert.ToDouble(spot);
                        OptionValueAmount = BAF_Premium / Convert.ToDouble(spot) * Notional;
                        BAF_Premium = BAF_Premium / Convert.ToDouble(spot);
                        BAP_Spot_rate = BAP_Spot_rate / Convert.ToDouble(spot);
                    }
                    else
                    {
                        if (AssetPairArray[1].Trim() == premiumccy && AssetPairArray[1].Trim() == investmentCurrency)
                        {
                            OptionValuePrec = OptionValuePrec / (BAF_strike);
                            OptionValueAmount = BAF_Premium / (BAF_strike) * Notional;
                            BAF_Premium = BAF_Premium / Convert.ToDouble(BAF_strike);
                            BAP_Spot_rate = BAP_Spot_rate / Convert.ToDouble(BAF_strike);
                        }
                        else
                        {
                            if (AssetPairArray[0].Trim() == premiumccy && AssetPairArray[1].Trim() == investmentCurrency)
                            {
                                OptionValuePrec = OptionValuePrec / ((BAF_strike) * Convert.ToDouble(spot));
                                OptionValueAmount = BAF_Premium / ((BAF_strike) * Convert.ToDouble(spot)) * Notional;
                                BAF_Premium = BAF_Premium / (Convert.ToDouble(BAF_strike) * Convert.ToDouble(spot));
                                BAP_Spot_rate = BAP_Spot_rate / (Convert.ToDouble(BAF_strike) * Convert.ToDouble(spot));
                            }
                        }
                    }
                    oLogger.LogInformationMessage("Investment Currency is  " + investmentCurrency);
                    oLogger.LogInformationMessage("option Value is  " + OptionValuePrec.ToString());
                }

                oLogger.LogInformationMessage("Option Premium in PerUnit" + OptionValuePrec.ToString());               
                oLogger.LogInformationMessage("option Premium Amount " + OptionValueAmount.ToString());
                oLogger.LogInformationMessage("Adjusted Premium in PerUnit" + BAF_Premium.ToString());
                oLogger.LogInformationMessage("Adjusted Premium Amount " + (BAF_Premium * Notional).ToString());
                oLogger.LogInformationMessage("UnAdjusted Premium in PerUnit" + BAP_Spot_rate.ToString());
                oLogger.LogInformationMessage("UnAdjusted Premium in Amount " + (BAP_Spot_rate * Notional).ToString());
                oLogger.LogInformationMessage("Final delta is  " + totalvega.ToString());
                oLogger.LogInformationMessage("Final vega is  " + vega.ToString());

                // Every premium output is rounded to six decimals, and each amount is the per-unit
                // value times Notional.
                OptionValuePrec_OutPut = Math.Round(OptionValuePrec, 6);
                OptionValueAmount_OutPut = Math.Round(OptionValueAmount, 6);
                AdjPremiumPrec_Output = Math.Round(BAP_Spot_rate, 6);
                UnAdjPremiumPrec_Output = Math.Round(BAP_Spot_rate, 6);
                AdjPremiumAmount_Output = Math.Round(BAP_Spot_rate * Notional, 6);
                UnAdjPremiumAmount_Output = Math.Round( BAP_Spot_rate * Notional, 6);
                Gamma_Output = gamma;
                Delta = totalvega;
                Vega = vega;
                BID_Spread = bidSpread;
                ASK_Spread = askSpread;
                Input_IR1 = LC_IR;
                Input_IR2 = RC_IR;
                // ATM and mid vols are reported in percent, while the 25-delta vols were divided
                // by 100 earlier and are reported as decimals.
                VOL_ATM_MID = Output_ATM_vol;
                VOL_25DP_MID = at_25P_Vol;
                VOL_25DC_MID = at_25C_Vol;
                Output_MID_Vol = Output_Mid_vol;
                // Bid and ask go back to percent for reporting; they stay 0 on the binomial and
                // European vanna-volga paths.
                Vol_BID_Output = Output_BID * 100.00;
                Vol_ASK_Output = Output_ASK * 100.00;
                IR2_Comp = (100 * (Math.Log(1 + Final_Number_of_Days / ccybasis2 * RC_IR / 100) * 365 / Final_Number_of_Days));
                IR1_Comp = (100 * (Math.Log(1 + Final_Number_of_Days / ccybasis1 * LC_IR / 100) * 365 / Final_Number_of_Days));
                // Amounts are the rounded per-unit Greek over 100 times notional: vega 0.35 on
                // 1,000,000 gives 3,500, and delta 45.2 gives 452,000.
                VegaPerc = Math.Round(Vega, 6);
                DeltaPrec = Math.Round(Delta, 6);
                VegaAmount = Math.Round(((VegaPerc / 100) * Notional), 6);
                deltaAmount = Math.Round((Delta / 100) * Notional, 6);

                return status;
            }

            catch (Exception ex)
            {
                // Logs the message and rethrows; the finally block still releases the provider and
                // pricer references.
                oLogger.WriteLog(Core_Log.LogType.Error_log, " in BarrierCalculationWithStealth " + ex.Message);
                throw ex;
            }
            finally
            {                
                // Runs whether pricing finished, returned early or threw, so the provider
                // reference never outlives the call.
                this.objDBProvider = null;
                objpricing = null;
            }
        }

        /// <summary>
        /// Reads the vol-query and stealth settings for an entity into the ref strings, replacing
        /// null or empty values with defaults. It returns PS_SUCCESSFUL after all reads and
        /// rethrows any exception.
        /// </summary>
        public ProcessStatus volconfiguration(int intEntityID, ref string ActivateFlag, ref string VolQueryType, ref string VolQueryMethodType, ref string VolTypeRequierd,
           ref string TSDFlag, ref string IrInterpolationMethod, ref string VolInterpolationMethod, ref string inputSDFlag, ref string volTypeInterpolation, ref string VolDecimal, ref string useNonroundedVol,
           ref string ZeroBoardRate, ref string Exotic_Fixed_StealthCharge, ref string AddOnSpreadOptionPricing, ref string StealthDenomintor,ref string Exotic_Pricing_Model)
        {
            // Starts as failure and becomes success only after every read completes.
            ProcessStatus psstats = ProcessStatus.PS_UNSUCCESSFUL;
            try

            {
                // The applicable-leg setting picks a fourteen-character flag: MAIN and BOTH end in
                // 'N', while FAR, blank and anything else give all 'Y'. The match is
                // case-sensitive, so 'main' gets all 'Y'. The caller then appends a fifteenth
                // character.
                switch (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PremiumBasedSpreadingApplicableLeg", Convert.ToInt32(intEntityID), ""))
                {
                    case "FAR":
                        {
                            ActivateFlag = "YYYYYYYYYYYYYY";
                            break;
                        }
                    case "MAIN":
                        {
                            ActivateFlag = "YYYYYYYYYYYYYN";
                            break;
                        }

                    case "BOTH":
                        {
                            ActivateFlag = "YYYYYYYYYYYYYN";
                            break;
                        }
                    default:
                        {
                            ActivateFlag = "YYYYYYYYYYYYYY";
                            break;
                        }
                }



                // Defaults for blank keys are SMILE vol type, method '1', Mid source, STRIKE
                // strike flag, DEFAULT interpolation type, 6 rounding decimals, Y for non-rounded
                // vol, N for zero board rate, YES for the exotic model, Y for the add-on spread
                // and B for the stealth denominator.
                VolQueryType = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolQuery_VolType", Convert.ToInt32(intEntityID), "");

                if (VolQueryType == null || VolQueryType == "")
                {
                    VolQueryType = "SMILE";
                }


                VolQueryMethodType = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("volQueryMethodType", Convert.ToInt32(intEntityID), "");
                if (VolQueryMethodType == null || VolQueryMethodType == "")
                {
                    VolQueryMethodType = "1";
                }

                VolTypeRequierd = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolatilitySourceType", Convert.ToInt32(intEntityID), "");
                if (VolTypeRequierd == null || VolTypeRequierd == "")
                {
                    VolTypeRequierd = "Mid";
                }
                // The TSD flag, surface model and IR interpolation method stay empty when not
                // configured, and the empty value is sent to the query as is.
                TSDFlag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("GetVolSourceMode", Convert.ToInt32(intEntityID), "");
                if (TSDFlag == null || TSDFlag == "")
                {
                    TSDFlag = "";
                }

                VolInterpolationMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolatilitySurfaceModel", Convert.ToInt32(intEntityID), "");
                if (VolInterpolationMethod == null || VolInterpolationMethod == "")
                {
                    VolInterpolationMethod = "";
                }

                IrInterpolationMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("IRMethodToUseForInterpolation", Convert.ToInt32(intEntityID), "");
                if (IrInterpolationMethod == null || IrInterpolationMethod == "")
                {
                    IrInterpolationMethod = "";
                }

                inputSDFlag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("GetStrikeDeltaFlag", Convert.ToInt32(intEntityID), "");
                if (inputSDFlag == null || inputSDFlag == "")
                {
                    inputSDFlag = "STRIKE";
                }
				
				volTypeInterpolation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolTypeToUseForInterpolation", Convert.ToInt32(intEntityID), "");
                if (volTypeInterpolation == null || volTypeInterpolation == "")
                {
                    volTypeInterpolation = "DEFAULT";
                }

                // The driver later passes this to Convert.ToInt32 for vol rounding, so a
                // configured value must be an integer string.
                VolDecimal = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_VolRoundingDecimals", Convert.ToInt32(intEntityID), "");
                if (VolDecimal == null || VolDecimal == "")
                {
                    VolDecimal = "6";
                }

                useNonroundedVol = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_UseNonRoundedVolForCalPremiumAndEnhancedYield", Convert.ToInt32(intEntityID), "");
                if (useNonroundedVol == null || useNonroundedVol == "")
                {
                    useNonroundedVol = "Y";
                }
                ZeroBoardRate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseZeroBoardRateInDCXDEN", Convert.ToInt32(intEntityID), "");
                if (ZeroBoardRate == null || ZeroBoardRate == "")
                {
                    ZeroBoardRate = "N";
                }


                // Exotic_Pricing_Model and AddOnSpreadOptionPricing read the same key with
                // different defaults, 'YES' and 'Y'; the driver treats both YES and Y as enabled.
                Exotic_Pricing_Model = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseAddOnSpreadInExoticOptionPricing", Convert.ToInt32(intEntityID), "");
                if (Exotic_Pricing_Model == null || Exotic_Pricing_Model == "")
                {
                    Exotic_Pricing_Model = "YES";
                }

                Exotic_Fixed_StealthCharge = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FixedStealthChargeForDigitalOptions", Convert.ToInt32(intEntityID), "");


                if (Exotic_Fixed_StealthCharge == null || Exotic_Fixed_StealthCharge == "")
                {
                    Exotic_Fixed_StealthCharge = "";
                }

                AddOnSpreadOptionPricing = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseAddOnSpreadInExoticOptionPricing", Convert.ToInt32(intEntityID), "");

                if (AddOnSpreadOptionPricing == null || AddOnSpreadOptionPricing == "")
                {
                    AddOnSpreadOptionPricing = "Y";
                }

                // With B the stealth charge divides the barrier distance by a barrier level;
                // StealthCalculation and Exotic_Option_Spread treat K or blank as dividing by the
                // strike.
                StealthDenomintor = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseStealthChargeDenominator", Convert.ToInt32(intEntityID), "");

                if (StealthDenomintor == null || StealthDenomintor == "")
                {
                    StealthDenomintor = "B";
                }

                psstats = ProcessStatus.PS_SUCCESSFUL;
                return psstats;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Maps the trade text to the code the pricers expect, returns it, and fills
        /// barrier1/barrier2 and the counterpart code optiontype2. The vanilla and KIKO checks
        /// ignore case, but the switch below does not. An unmatched type returns an empty code and
        /// leaves the barriers and optiontype2 untouched, so the caller's zeros remain.
        /// </summary>
        public string SetOptionDetails(ref string optiontype, double strike, double upperBarrier, double barrier, double lowerBarrier,
                                         double KIbarrier, double KObarrier, ref double barrier1, ref double barrier2, ref string optiontype2)
        {
            try
            {
                string OptionType = string.Empty;
                int OptionLength = optiontype.Length;

                // CALL and PUT are prefixed as 'VANILLA ' + text and keep the caller's casing, so
                // 'call' gives 'VANILLA call'; vanilla barriers are left untouched.
                if (optiontype.ToUpper() == "VANILLA CALL" || optiontype.ToUpper() == "VANILLA PUT")
                {
                    OptionType = optiontype;
                }
                else
                {
                    if (optiontype.ToUpper() == "CALL" || optiontype.ToUpper() == "PUT")
                    {
                        OptionType = "VANILLA " + optiontype;
                    }

                    else
                    {
                        // KIKOC spellings take KI as barrier1 and KO as barrier2, RKIKOC and KIKOP
                        // spellings take KO first, and RKIKOP spellings take KI first again. Each
                        // case also names its call/put counterpart in optiontype2.
                        if (optiontype.ToUpper() == "RKO+KI" || optiontype.ToUpper() == "RKOKIC" || optiontype.ToUpper() == "KIKOC")
                        {

                            barrier2 = KObarrier;
                            barrier1 = KIbarrier;
                            OptionType = "KIKOC";
                            optiontype2 = "KIKOP";
                        }
                        else
                        {
                            if (optiontype.ToUpper() == "RKI+KOC" || optiontype.ToUpper() == "RKIKOC" || optiontype.ToUpper() == "RKIKOC")
                            {

                                barrier2 = KIbarrier;
                                barrier1 = KObarrier;
                                OptionType = "RKIKOC";
                                optiontype2 = "RKIKOP";

                            }

                            else
                            {
                                if (optiontype.ToUpper() == "RKOP+KI" || optiontype.ToUpper() == "RKOKIP" || optiontype.ToUpper() == "KIKOP")
                                {
                                    barrier2 = KIbarrier;
                                    barrier1 = KObarrier;
                                    OptionType = "KIKOP";
                                    optiontype2 = "KIKOC";
                                }
                                else
                                {
                                    if (optiontype.ToUpper() == "RKI+KOP" || optiontype.ToUpper() == "RKIKOP" || optiontype.ToUpper() == "RKIKOP")
                                    {
                                        barrier2 = KObarrier;
                                        barrier1 = KIbarrier;
                                        OptionType = "RKIKOP";
                                        optiontype2 = "RKIKOC";

                                    }
                                    else
                                    {
                                        // DKOP, DKOC, DKIP and DKIC take lower as barrier1 and
                                        // upper as barrier2 and keep the caller's code.
                                        if (optiontype.ToUpper() == "DKOP" || optiontype.ToUpper() == "DKOC" || optiontype.ToUpper() == "DKIP" || optiontype.ToUpper() == "DKIC")
                                        {
                                            barrier2 = upperBarrier;
                                            barrier1 = lowerBarrier;
                                            OptionType = optiontype;

                                        }

                                        else
                                        {

                                            // From here matching is exact and case-sensitive, so
                                            // 'dnt' or ' DNT' matches nothing.
                                            switch (optiontype)
                                            {
                                                // Digital Call/Put and the OT-family codes use the
                                                // single barrier as barrier1 and 0 as barrier2;
                                                // plain OT maps to OT1C.
                                                case "Digital Call":
                                                    OptionType = "Digital Call"; optiontype2 = "Digital Put"; barrier1 = barrier; barrier2 = 0;
                                                    break;

                                                case "Digital Put":
                                                    OptionType = "Digital Put"; optiontype2 = "Digital Call"; barrier1 = barrier; barrier2 = 0;
                                                    break;

                                                case "OT1C":
                                                    OptionType = "OT1C";
                                                    barrier1 = barrier;
                                                    barrier2 = 0;
                                                    break;

                                                case "OT":
                                                    OptionType = "OT1C";
                                                    barrier1 = barrier;
                                                    barrier2 = 0;
                                                    break;
                                                case "OT2C":
                                                    OptionType = "OT2C";
                                                    barrier1 = barrier;
                                                    barrier2 = 0;
                                                    break;
                                                case "OTCP":
                                                    OptionType = "OTCP";
                                                    barrier1 = barrier;
                                                    barrier2 = 0;
                                                    break;
                                                // DDT, DDT1 and DDT2 map to DT or DT2, and DDN, DDN1
                                                // map to DNT, all with lower then upper barrier.
                                                case "DDT1":
                                                    OptionType = "DT";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DDT":
                                                    OptionType = "DT";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DDT2":
                                                    OptionType = "DT2";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DDN1":
                                                    OptionType = "DNT";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DDN":
                                                    OptionType = "DNT";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                // The DCN variants have no upper barrier input, so
                                                // barrier2 is five times the strike, 1.10 giving
                                                // 5.50. DPN variants set barrier1 to 0. All of them
                                                // rewrite optiontype to DDN or DDN2 for the rest of
                                                // the run.
                                                case "DCN":
                                                    OptionType = "DNT";
                                                    optiontype = "DDN";
                                                    barrier2 = strike * 5;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DCN1":
                                                    OptionType = "DNT";
                                                    optiontype = "DDN";
                                                    barrier2 = strike * 5;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DPN":
                                                    OptionType = "DNT";
                                                    optiontype = "DDN";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = 0;
                                                    break;
                                                case "DPN1":
                                                    OptionType = "DNT";
                                                    optiontype = "DDN";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = 0;
                                                    break;
                                                case "DDN2":
                                                    OptionType = "DNT2";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DCN2":
                                                    OptionType = "DNT2";
                                                    optiontype = "DDN2";
                                                    barrier2 = strike * 5;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DPN2":
                                                    OptionType = "DNT2";
                                                    optiontype = "DDN2";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = 0;
                                                    break;
                                                // 'Digital No Touch' and NT both map to NT with the
                                                // single barrier as barrier1.
                                                case "Digital No Touch":
                                                    OptionType = "NT";
                                                    barrier1 = barrier;
                                                    barrier2 = 0;
                                                    break;
                                                case "NT":
                                                    OptionType = "NT";
                                                    barrier1 = barrier;
                                                    barrier2 = 0;
                                                    break;
                                                // DNT and DNT1 map to DNT and DNT2 stays DNT2, all
                                                // with lower then upper barrier.
                                                case "DNT":
                                                    OptionType = "DNT";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DNT1":
                                                    OptionType = "DNT";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DNT2":
                                                    OptionType = "DNT2";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;

                                                // KIDC, KIDP and the DIG codes keep their code and
                                                // carry KI as barrier1 and KO as barrier2.
                                                case "KIDC":
                                                    OptionType = "KIDC";
                                                    barrier1 = KIbarrier;
                                                    barrier2 = KObarrier;
                                                    break;
                                                case "KIDP":
                                                    OptionType = "KIDP";
                                                    barrier1 = KIbarrier;
                                                    barrier2 = KObarrier;
                                                    break;
                                                case "DIGC":
                                                    OptionType = "DIGC";
                                                    barrier1 = KIbarrier;
                                                    barrier2 = KObarrier;
                                                    break;
                                                case "DIGC2":
                                                    OptionType = "DIGC2";
                                                    barrier1 = KIbarrier;
                                                    barrier2 = KObarrier;
                                                    break;
                                                case "DIGP":
                                                    OptionType = "DIGP";
                                                    barrier1 = KIbarrier;
                                                    barrier2 = KObarrier;
                                                    break;
                                                case "DIGP2":
                                                    OptionType = "DIGP2";
                                                    barrier1 = KIbarrier;
                                                    barrier2 = KObarrier;
                                                    break;
                                                // 'Double Touch' and DT map to DT with lower then
                                                // upper barrier.
                                                case "Double Touch":
                                                    OptionType = "DT";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                case "DT":
                                                    OptionType = "DT";
                                                    barrier2 = upperBarrier;
                                                    barrier1 = lowerBarrier;
                                                    break;
                                                // Single-barrier call codes are labelled Reverse
                                                // when the barrier is above the strike and Standard
                                                // otherwise, with the counterpart in optiontype2.
                                                // With strike 1.10, DAIC with KI 1.15 becomes
                                                // 'Reverse DAIC', and with KI 1.05 'Standard DAIC'.
                                                // Only barrier1 is set, and a barrier equal to the
                                                // strike counts as Standard.
                                                case "DAIC":
                                                    if (KIbarrier > strike)
                                                    {
                                                        OptionType = "Reverse " + optiontype;
                                                        optiontype2 = "Reverse DAIP";
                                                        barrier1 = KIbarrier;
                                                    }
                                                    else
                                                    {
                                                        OptionType = "Standard " + optiontype;
                                                        optiontype2 = "Standard DAIP";
                                                        barrier1 = KIbarrier;
                                                    }
                                                    break;
                                                case "DAOC":
                                                    if (KObarrier > strike)
                                                    {
                                                        OptionType = "Reverse " + optiontype;
                                                        optiontype2 = "Reverse DAOP";
                                                        barrier1 = KObarrier;
                                                    }
                                                    else
                                                    {
                                                        OptionType = "Standard " + optiontype;
                                                        optiontype2 = "Standard DAOP";
                                                        barrier1 = KObarrier;
                                                    }
                                                    break;
                                                // Put codes reverse the comparison: DAIP with KI
                                                // 1.05 below strike 1.10 becomes 'Reverse DAIP', and
                                                // with KI 1.15 'Standard DAIP'.
                                                case "DAIP":
                                                    if (KIbarrier < strike)
                                                    {
                                                        OptionType = "Reverse " + optiontype;
                                                        optiontype2 = "Reverse DAIC";
                                                        barrier1 = KIbarrier;
                                                    }
                                                    else
                                                    {
                                                        OptionType = "Standard " + optiontype;
                                                        optiontype2 = "Standard DAIC";
                                                        barrier1 = KIbarrier;
                                                    }
                                                    break;
                                                case "DAOP":
                                                    if (KObarrier < strike)
                                                    {
                                                        OptionType = "Reverse " + optiontype;
                                                        optiontype2 = "Reverse DAOC";
                                                        barrier1 = KObarrier;
                                                    }
                                                    else
                                                    {
                                                        OptionType = "Standard " + optiontype;
                                                        optiontype2 = "Standard DAOC";
                                                        barrier1 = KObarrier;
                                                    }
                                                    break;

                                                // The U-prefixed codes follow the same rule as the
                                                // D-prefixed ones, so the label depends only on
                                                // barrier versus strike and call versus put.
                                                case "UAIC":
                                                    if (KIbarrier > strike)
                                                    {
                                                        OptionType = "Reverse " + optiontype;
                                                        optiontype2 = "Reverse UAIP";
                                                        barrier1 = KIbarrier;
                                                    }
                                                    else
                                                    {
                                                        OptionType = "Standard " + optiontype;
                                                        optiontype2 = "Standard UAIP";
                                                        barrier1 = KIbarrier;
                                                    }
                                                    break;
                                                case "UAOC":
                                                    if (KObarrier > strike)
                                                    {
                                                        OptionType = "Reverse " + optiontype;
                                                        optiontype2 = "Reverse UAOP";
                                                        barrier1 = KObarrier;
                                                    }
                                                    else
                                                    {
                                                        OptionType = "Standard " + optiontype;
                                                        optiontype2 = "Standard UAOP";
                                                        barrier1 = KObarrier;
                                                    }
                                                    break;
                                                case "UAIP":
                                                    if (KIbarrier < strike)
                                                    {
                                                        OptionType = "Reverse " + optiontype;
                                                        optiontype2 = "Reverse UAIC";
                                                        barrier1 = KIbarrier;
                                                    }
                                                    else
                                                    {
                                                        OptionType = "Standard " + optiontype;
                                                        optiontype2 = "Standard UAIC";
                                                        barrier1 = KIbarrier;
                                                    }
                                                    break;
                                                case "UAOP":
                                                    if (KObarrier < strike)
                                                    {
                                                        OptionType = "Reverse " + optiontype;
                                                        optiontype2 = "Reverse UAOC";
                                                        barrier1 = KObarrier;
                                                    }
                                                    else
                                                    {
                                                        OptionType = "Standard " + optiontype;
                                                        optiontype2 = "Standard UAOC";
                                                        barrier1 = KObarrier;
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The returned code feeds every pricer, so it must match the exact texts tested
                // there, such as the digital list in the driver and the branches in
                // CalculateBSPricing.
                oLogger.LogInformationMessage("Function SetOptionDetails, option type is  " + OptionType);
                return OptionType;
            }
            catch (Exception ex)
            {

                // Logs the full exception text before rethrowing it to the driver.
                oLogger.LogInformationMessage("Error on Function SetOptionDetails : " + ex.ToString());
                throw ex;
            }

        }

        /// <summary>
        /// Flags the type codes that carry digital risk and mirrors the flag as 'Y'/'N'. UAOC,
        /// UAIC, DAOP and DAIP are flagged, while UAOP, UAIP, DAOC and DAIC are not; the DK, KIO,
        /// RKIO, OT-family, DT, DNT-family and NT codes are all flagged.
        /// </summary>
        private ProcessStatus IsDigitalRisk(string OptionType, double StrikeRate, double LowerBarrier, double UpperBarrier,
                               ref bool bIsDigitalRisk, ref string Exotic_OriginalDigitalRiskYN)
        {
            ProcessStatus status = ProcessStatus.PS_UNSUCCESSFUL;
            try
            {
                // Exact, case-sensitive match, so mapped texts such as 'Reverse UAOC' or
                // lower-case input fall to the default false.
                switch (OptionType)
                {

                    case "DKOC":
                        bIsDigitalRisk = true;
                        break;
                    case "DKIC":
                        bIsDigitalRisk = true;
                        break;
                    case "DKOP":
                        bIsDigitalRisk = true;
                        break;
                    case "DKIP":
                        bIsDigitalRisk = true;
                        break;
                    case "KIOC":
                        bIsDigitalRisk = true;
                        break;
                    case "KIOP":
                        bIsDigitalRisk = true;
                        break;
                    case "RKIOC":
                        bIsDigitalRisk = true;
                        break;
                    case "RKIOP":
                        bIsDigitalRisk = true;
                        break;
                    case "UAOC":
                        bIsDigitalRisk = true;
                        break;
                    case "UAIC":
                        bIsDigitalRisk = true;
                        break;
                    case "UAOP":
                        bIsDigitalRisk = false;
                        break;
                    case "UAIP":
                        bIsDigitalRisk = false;
                        break;
                    case "DAOC":
                        bIsDigitalRisk = false;
                        break;
                    case "DAIC":
                        bIsDigitalRisk = false;
                        break;
                    case "DAOP":
                        bIsDigitalRisk = true;
                        break;
                    case "DAIP":
                        bIsDigitalRisk = true;
                        break;
                    case "OT1C":
                        bIsDigitalRisk = true;
                        break;
                    case "OT2C":
                        bIsDigitalRisk = true;
                        break;
                    case "OTCP":
                        bIsDigitalRisk = true;
                        break;
                    case "DT":
                        bIsDigitalRisk = true;
                        break;
                    case "DNT1":
                        bIsDigitalRisk = true;
                        break;
                    case "DNT":
                        bIsDigitalRisk = true;
                        break;
                    case "DNT2":
                        bIsDigitalRisk = true;
                        break;
                    case "NT":
                        bIsDigitalRisk = true;
                        break;
                    default:
                        bIsDigitalRisk = false;
                        break;
                }

                // The text flag always agrees with the boolean, so either can be used downstream.
                if (bIsDigitalRisk)
                { Exotic_OriginalDigitalRiskYN = "Y"; }
                else
                { Exotic_OriginalDigitalRiskYN = "N"; }

                status = ProcessStatus.PS_SUCCESSFUL;
                return status;
            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("Error on Function IsDigitalRisk : " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// European vanna-volga pricing per unit of notional with finite-difference delta and vega.
        /// rd is the IR2 argument and rf the IR1 argument. The rebate tag is LHC when the premium
        /// is in the left currency and RHC otherwise, and gamma comes from
        /// EuropeanGammaCalculation.
        /// </summary>
        private ProcessStatus CalculateEuropeanVannaVolgaPricing(string optiontype1, double spot, double Strike,
                    double IR1, double IR2, double expiry, double forwarddays,
                   double vol_ATM_mid, double vol_25c_mid, double vol_25p_mid,
                   double barrier1, double IR1_Comp, double IR2_Comp, string useCompunderIR, double Notional,
                   ref double premium, ref double gamma, ref double UnAdjPremium, string CallPutFlag, ref double delta, ref double Vega, string PremiumCcy, string LeftCcy, string RightCcy, double barrier2, double yearBasis,
                   double VolMid)
        {
            ProcessStatus status = ProcessStatus.PS_UNSUCCESSFUL;

            VannVolga VannaVolga_model = new VannVolga(oLogger);
            BlackScholesWithBarrier blackScholes = new BlackScholesWithBarrier(oLogger);

            double YearBasis = 0;
            System.Data.DataTable tableToCalibratebw = new System.Data.DataTable();

            try
            {
                if (!string.IsNullOrEmpty(yearBasis.ToString()))
                {
                    YearBasis = Convert.ToDouble(yearBasis);
                }
                else
                {
                    YearBasis = 245;
                }

                double TempNotional = Convert.ToDouble(Notional);
                double BAP_Notional = Convert.ToDouble(Notional);

                double Vega_up = 0;
                double Vega_down = 0;

                // Vol bump of 0.01 in decimal vol, which is one vol point.
                double Vshift = 0.01;
                double rd = IR2; //domestic rate
                double rf = IR1; //foreign rate

                double K25P = 0;
                // Pillar strikes follow S * exp((rd - rf) * T_fwd + sigma^2/2 * T ± normsinv(delta
                // * e^(rf * T_fwd)) * sigma * sqrt(T)). The put pillar adds the normsinv term and
                // the call and ATM pillars subtract it, with delta 0.25 for the wings and 0.5 for
                // ATM.
                K25P = spot * Math.Exp((rd - rf) * forwarddays
                  + Math.Pow(vol_25p_mid, 2) / 2 * expiry +
                  VannaVolga_model.normsinv(0.25 * Math.Exp(rf * forwarddays)) * vol_25p_mid * Math.Pow(expiry, 0.5));

                double K25C = 0;
                K25C = spot * Math.Exp((rd - rf) * forwarddays
                    + Math.Pow(vol_25c_mid, 2) / 2 * expiry -
                    VannaVolga_model.normsinv(0.25 * Math.Exp(rf * forwarddays)) * vol_25c_mid * Math.Pow(expiry, 0.5));

                double KATM = 0;
                KATM = spot * Math.Exp((rd - rf) * forwarddays
                    + Math.Pow(vol_ATM_mid, 2) / 2 * expiry -
                    VannaVolga_model.normsinv(0.5 * Math.Exp(rf * forwarddays)) * vol_ATM_mid * Math.Pow(expiry, 0.5));

                double p_spot_up = 0;
                double p_spot_down = 0;

                // Each price is divided by Notional to give per-unit values; a zero notional gives
                // non-finite results.
                if (PremiumCcy == LeftCcy)
                {
                    premium = VannaVolga_model.EuropeanVVprice(optiontype1, spot, Strike, rd, rf, vol_ATM_mid, vol_25c_mid, vol_25p_mid, expiry, forwarddays, Convert.ToDouble(barrier1), barrier2, TempNotional,
                        K25P, K25C, KATM, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag, VolMid, "LHC") / Notional;
                    // Spot bumps are 0.01% of spot, so 1.10 becomes 1.10011 going up and 1.09989
                    // going down.
                    p_spot_up = VannaVolga_model.EuropeanVVprice(optiontype1, spot + 0.0001 * spot, Strike, rd, rf, vol_ATM_mid, vol_25c_mid, vol_25p_mid, expiry, forwarddays, Convert.ToDouble(barrier1), barrier2, TempNotional,
                        K25P, K25C, KATM, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag, VolMid, "LHC") / Notional;

                    p_spot_down = VannaVolga_model.EuropeanVVprice(optiontype1, spot - 0.0001 * spot, Strike, rd, rf, vol_ATM_mid, vol_25c_mid, vol_25p_mid, expiry, forwarddays, Convert.ToDouble(barrier1), barrier2, TempNotional,
                        K25P, K25C, KATM, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag, VolMid, "LHC") / Notional;

                    // Only the ATM vol is bumped; the 25-delta wings and the pillar strikes stay
                    // fixed.
                    Vega_up = VannaVolga_model.EuropeanVVprice(optiontype1, spot, Strike, rd, rf, vol_ATM_mid + Vshift, vol_25c_mid, vol_25p_mid, expiry, forwarddays, Convert.ToDouble(barrier1), barrier2, TempNotional,
                        K25P, K25C, KATM, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag, VolMid, "LHC") / Notional;

                    Vega_down = VannaVolga_model.EuropeanVVprice(optiontype1, spot, Strike, rd, rf, vol_ATM_mid - Vshift, vol_25c_mid, vol_25p_mid, expiry, forwarddays, Convert.ToDouble(barrier1), barrier2, TempNotional,
                        K25P, K25C, KATM, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag, VolMid, "LHC") / Notional;
                    // Gamma comes from EuropeanGammaCalculation with the ATM vol only, not from
                    // bumped prices.
                    gamma = VannaVolga_model.EuropeanGammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, rd, rf, vol_ATM_mid, expiry, forwarddays, barrier1, barrier2, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag);
                }
                else
                {
                    premium = VannaVolga_model.EuropeanVVprice(optiontype1, spot, Strike, rd, rf, vol_ATM_mid, vol_25c_mid, vol_25p_mid, expiry, forwarddays, Convert.ToDouble(barrier1), barrier2, TempNotional,
                        K25P, K25C, KATM, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag, VolMid, "RHC") / Notional;
                    p_spot_up = VannaVolga_model.EuropeanVVprice(optiontype1, spot + 0.0001 * spot, Strike, rd, rf, vol_ATM_mid, vol_25c_mid, vol_25p_mid, expiry, forwarddays, Convert.ToDouble(barrier1), barrier2, TempNotional,
                        K25P, K25C, KATM, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag, VolMid, "RHC") / Notional;

                    p_spot_down = VannaVolga_model.EuropeanVVprice(optiontype1, spot, Strike, rd, rf, vol_ATM_mid, vol_25c_mid, vol_25p_mid, expiry, forwarddays, Convert.ToDouble(barrier1), barrier2, TempNotional,
                        K25P, K25C, KATM, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag, VolMid, "RHC") / Notional;

                    Vega_up = VannaVolga_model.EuropeanVVprice(optiontype1, spot, Strike, rd, rf, vol_ATM_mid + Vshift, vol_25c_mid, vol_25p_mid, expiry, forwarddays, Convert.ToDouble(barrier1), barrier2, TempNotional,
                        K25P, K25C, KATM, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag, VolMid, "RHC") / Notional;

                    Vega_down = VannaVolga_model.EuropeanVVprice(optiontype1, spot, Strike, rd, rf, vol_ATM_mid - Vshift, vol_25c_mid, vol_25p_mid, expiry, forwarddays, Convert.ToDouble(barrier1), barrier2, TempNotional,
                        K25P, K25C, KATM, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag, VolMid, "RHC") / Notional;

                    gamma = VannaVolga_model.EuropeanGammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, rd, rf, vol_ATM_mid, expiry, forwarddays, barrier1, barrier2, PremiumCcy, LeftCcy, RightCcy, yearBasis, CallPutFlag);
                }

                // Codes containing OT, NT or DT keep delta and vega in price units, while others
                // also divide by spot. With up 0.02010, down 0.01990 and spot 1.10, a non-touch
                // delta is 0.0002/1.10/0.0001 = 1.818. Vega prices 0.0105 and 0.0095 give
                // 0.001/1.10/0.02 = 0.04545.
                if (optiontype1.ToUpper().Contains("OT") || optiontype1.ToUpper().Contains("NT") || optiontype1.ToUpper().Contains("DNT") || optiontype1.ToUpper().Contains("DT"))
                {
                    delta = (p_spot_up - p_spot_down) / 0.0001;
                    Vega = (Vega_up - Vega_down) / (2 * Vshift);
                }
                else
                {
                    delta = (p_spot_up - p_spot_down) / spot / 0.0001;
                    Vega = (Vega_up - Vega_down) / spot / (2 * Vshift);
                }

                // No stealth charge is applied on this path, so the unadjusted premium equals the
                // premium.
                UnAdjPremium = premium;

                status = ProcessStatus.PS_SUCCESSFUL;
                return status;
            }
            catch (Exception ex)
            {
                // Logs and rethrows, so a failure reaches the driver's catch instead of returning
                // a status.
                oLogger.LogInformationMessage("Error on Function VannaVolgaPricer : " + ex.ToString());
                throw ex;
            }
            finally
            {
                VannaVolga_model = null;
                blackScholes = null;
            }
        }



        /// <summary>
        /// Sends barrier and KIKO codes to the binomial lattice and vanilla codes to Black-Scholes.
        /// The lattice receives rates and vol times 100 with the year-fraction tenor and the year
        /// basis. The driver passes IR1 as rf and IR2 as rd.
        /// </summary>
        private ProcessStatus BinomialOptionPricing(
                          string optiontype, string optiontype1, double spot, double rf, double rd,
                          double vol_ATM_mid, double tenor, double forwarddays, double Strike, double KObarrier, double KIbarrier,
                          double yearBasis, double barrier1, double barrier2, ref double premium)
        {
            ProcessStatus status = ProcessStatus.PS_UNSUCCESSFUL;
            BlackScholesWithBarrier _price; ;
            BinomialOptionPricingClass objOptionPrice;
            try
            {
                objOptionPrice = new BinomialOptionPricingClass();

                // The switch uses the caller's type text upper-cased, not the mapped code; an
                // unlisted type leaves premium unchanged.
                switch (optiontype.ToUpper())
                {
                    case "UAOC":
                        // Single-barrier out codes pass KObarrier and in codes pass KIbarrier as
                        // their only barrier.
                        premium = objOptionPrice.UAOC_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "UAIC":
                        premium = objOptionPrice.UAIC_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DAOC":
                        premium = objOptionPrice.DAOC_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DAIC":
                        premium = objOptionPrice.DAIC_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "UAOP":
                        premium = objOptionPrice.UAOP_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "UAIP":
                        premium = objOptionPrice.UAIP_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DAOP":
                        premium = objOptionPrice.DAOP_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DAIP":
                        premium = objOptionPrice.DAIP_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DKOC":
                        // DK codes pass KObarrier then KIbarrier, not the lower/upper pair that
                        // SetOptionDetails stored in barrier1 and barrier2.
                        premium = objOptionPrice.DKOC_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DKIC":
                        premium = objOptionPrice.DKIC_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DKOP":
                        premium = objOptionPrice.DKOP_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DKIP":
                        premium = objOptionPrice.DKIP_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;

                    // KIKO and RKIKO codes also pass KObarrier then KIbarrier.
                    case "KIKOC":
                        premium = objOptionPrice.KIKOC_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "RKIKOC":
                        premium = objOptionPrice.RKIKOC_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "KIKOP":
                        premium = objOptionPrice.KIKOP_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "RKIKOP":
                        premium = objOptionPrice.RKIKOP_Binomial(Convert.ToDouble(spot), rf * 100.00, rd * 100.00, vol_ATM_mid * 100.00, tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;

                    // Vanilla codes go to CalculateBSPremium with the mapped code, rd before rf,
                    // the mapped barriers and rebate 1.
                    case "VANILLA CALL":
                    case "VANILLACALL":
                    case "CALL":
                        _price = new BlackScholesWithBarrier(oLogger);
                        premium = _price.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), rd, rf, Strike, tenor, forwarddays, vol_ATM_mid, barrier1, barrier1, barrier2, "",1);
                        break;
                    case "VANILLA PUT":
                    case "VANILLAPUT":
                    case "PUT":
                        _price = new BlackScholesWithBarrier(oLogger);
                        premium = _price.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), rd, rf, Strike, tenor, forwarddays, vol_ATM_mid, barrier1, barrier1, barrier2, "",1);
                        break;

                } 
                // Returns success unless an exception escapes, whether or not the type matched.
                status = ProcessStatus.PS_SUCCESSFUL;
                return status;
            }
            catch (Exception ex)
            {
                // Logs the full exception and rethrows it to the driver.
                oLogger.LogInformationMessage("Error on Function BinomialOptionPricing : " + ex.ToString());
                throw ex;
            }
            finally
            {
                _price = null;
                objOptionPrice = null;
            }
        }
        /// <summary>
        /// Black-Scholes barrier pricing for the American path. It picks the rates, computes
        /// premium, delta and gamma for the mapped code with a rebate-currency tag, computes vega,
        /// and applies the stealth spread for digital-risk trades. The pricer's global_vol is
        /// loaded from BAF_gobal_Vol. Exceptions are logged and wrapped in
        /// PelroRioServiceException.
        /// </summary>
        private ProcessStatus CalculateBSPricing(string assetPair, string premiumccy,
          string optiontype1, double spot, double Strike, double IR2, double IR1, double hardTenor, double forwarddays,
          double vol, double barrier1, double barrier2, double KIbarrier, double KObarrier,
          double BarrierWed1, double BarrierWed2, string Exotic_Pricing_Model, double yearBasis,
          double IR2_Comp, double IR1_Comp, string I_StealthSide_OneWay_Or_TwoWay, string useCompunderIR, string I_StealthCharge_Denominator,
         double ccyBasis1, double ccyBasis2, double Exotic_PremSpreadAddOnPct,
         double Exotic_StealthFactor, bool bIsDigitalRisk, string VolatilitySourceType, string ApplyDenominator,
         string Exotic_DigitalRiskYN,
         ref double premium, ref double gamma, ref double UnAdjPremium,
         ref double ChargeApplied_In_Digital_Risk, string CallPutFlag, ref double delta, double rebate, ref double VegaPrec)
        {
            ProcessStatus status = ProcessStatus.PS_UNSUCCESSFUL;

            BlackScholesWithBarrier blackScholes;
            try
            {
                // TempIR1/TempIR2 start as the simple decimal rates, and every pricer call below
                // receives them in IR2-then-IR1 order.
                double TempIR1 = 0;
                double TempIR2 = 0;

                TempIR1 = IR1;
                TempIR2 = IR2;

                // The compounded rates, which are the driver's LC_Rate and RC_Rate, replace the
                // simple ones only when the exotic model is exactly YES and useCompunderIR is Y or
                // YES. For example, 5.0379% continuous then replaces 5%.
                if (Exotic_Pricing_Model == "YES")
                {
                    if (useCompunderIR == "Y" || useCompunderIR.ToUpper() == "YES")
                    {
                        TempIR1 = IR1_Comp;
                        TempIR2 = IR2_Comp;
                    }
                    else
                    {
                        TempIR1 = IR1;
                        TempIR2 = IR2;
                    }

                    if (I_StealthSide_OneWay_Or_TwoWay == "")
                    {
                        I_StealthSide_OneWay_Or_TwoWay = "Oneway";
                    }
                    // Only the exotic YES path gets this K default; Exotic_Option_Spread already
                    // treats an empty denominator like K.
                    if (I_StealthCharge_Denominator == "")
                    {
                        I_StealthCharge_Denominator = "K";
                    }
                }

                // A fresh pricer takes the vol stored by the driver, while vol itself is passed to
                // every call below as an argument.
                blackScholes = new BlackScholesWithBarrier(oLogger);
                blackScholes.global_vol = BAF_gobal_Vol;
                double ttjDelta = 0;
                // OT1C uses the LHC rebate tag, OT2C and OTCP use RHC, and KIDC and KIDP use none;
                // each is priced with the trade's rebate.
                if (optiontype1 == "OT1C")
                {
                    premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "LHC",rebate);
                    ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                    gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                }
                else
                {
                    if (optiontype1 == "OT2C")
                    {
                        premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC",rebate);
                        ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                        gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                    }
                    else
                    {
                        if (optiontype1 == "OTCP")
                        {
                            premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC",rebate);
                            ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                            gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                        }
                        else
                        {
                            if (optiontype1 == "KIDC")
                            {
                                premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "",rebate);
                                ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "",rebate);
                                gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "",rebate);
                            }
                            else
                            {
                                if (optiontype1 == "KIDP")
                                {
                                    premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "",rebate);
                                    ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "",rebate);
                                    gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "",rebate);
                                }
                                else
                                {
                                    // DIGC and DIGC2 are priced only while spot is below the
                                    // strike, and DIGP and DIGP2 only while spot is above it;
                                    // otherwise premium is 1 and delta stays 0, so DIGC at spot
                                    // 1.12 and strike 1.10 returns 1. Codes ending in 2 use RHC,
                                    // the others LHC.
                                    if (optiontype1 == "DIGC")
                                    {
                                        if (spot < Strike)
                                        {
                                            premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "LHC",rebate);
                                            ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                            gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                        }
                                        else
                                        { premium = 1.00 * 1; }
                                    }
                                    else
                                    {
                                        if (optiontype1 == "DIGC2")
                                        {
                                            if (spot < Strike)
                                            {
                                                premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC",rebate);
                                                ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                            }
                                            else
                                            { premium = 1.00 * 1; }
                                        }
                                        else
                                        {
                                            if (optiontype1 == "DIGP")
                                            {
                                                if (spot > Strike)
                                                {
                                                    premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "LHC",rebate);
                                                    ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                                    gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                                }
                                                else
                                                { premium = 1.00 * 1; }
                                            }
                                            else
                                            {
                                                if (optiontype1 == "DIGP2")
                                                {
                                                    if (spot > Strike)
                                                    {
                                                        premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC",rebate);
                                                        ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                        gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                    }
                                                    else
                                                    { premium = 1.00 * 1; }
                                                }
                                                else
                                                {
                                                    // DNT uses LHC and DNT2 uses RHC regardless of the
                                                    // premium currency.
                                                    if (optiontype1 == "DNT")
                                                    {
                                                        premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "LHC",rebate);
                                                        ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                                        gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                                    }
                                                    else
                                                    {
                                                        if (optiontype1 == "DNT2")
                                                        {
                                                            premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC",rebate);
                                                            ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                            gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                        }
                                                        else
                                                        {

                                                            // The remaining codes take LHC when the premium
                                                            // currency is the pair's left code and RHC when it
                                                            // is the right code. If it matches neither, nothing
                                                            // is priced: premium and gamma keep their incoming
                                                            // values and delta becomes 0.
                                                            if (assetPair.Split('-')[0].Trim() == premiumccy)
                                                            {
                                                                if (optiontype1 == "NT")
                                                                {
                                                                    premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "LHC",rebate);
                                                                    ttjDelta= blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                                                    gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                                                }
                                                                else
                                                                {
                                                                    if (optiontype1 == "DT")
                                                                    {
                                                                        premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "LHC",rebate);
                                                                        ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                                                        gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                                                    }
                                                                    else
                                                                    {
                                                                        // DNTWC sums two DNT premiums, one between KIbarrier
                                                                        // and KObarrier and one between BarrierWed1 and
                                                                        // BarrierWed2, the pair parsed from BarrierList.
                                                                        // Delta and gamma use the mapped barriers only.
                                                                        if (optiontype1.ToUpper() == "DNTWC")
                                                                        {
                                                                            premium = 0;
                                                                            premium = blackScholes.CalculateBSPremium("DNT", Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, Convert.ToDouble(KIbarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(KObarrier), "LHC",rebate) +
                                                                                    blackScholes.CalculateBSPremium("DNT", Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, BarrierWed1, BarrierWed1, BarrierWed2, "LHC",rebate);
                                                                            ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), "DNT", Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                                                            gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "LHC",rebate);
                                                                        }
                                                                        else
                                                                        {
                                                                            // Every other code, vanilla and single-barrier types
                                                                            // included, is priced with no tag and rebate 1, and
                                                                            // its delta is divided by spot.
                                                                            premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, Convert.ToDouble(barrier1), Convert.ToDouble(barrier1), Convert.ToDouble(barrier2), "",1);
                                                                            ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "",1) / spot;
                                                                            gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "",1);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (assetPair.Split('-')[1].Trim() == premiumccy)
                                                                {
                                                                    if (optiontype1 == "NT")
                                                                    {
                                                                        premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC",rebate);
                                                                        ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                                        gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (optiontype1 == "DT")
                                                                        {
                                                                            premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC",rebate);
                                                                            ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                                            gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                                        }
                                                                        else
                                                                        {
                                                                            if (optiontype1.ToUpper() == "DNTWC")
                                                                            {
                                                                                premium = 0;
                                                                                premium = premium + blackScholes.CalculateBSPremium("DNT", Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, Convert.ToDouble(KIbarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(KObarrier), "RHC",rebate);
                                                                                premium = premium + blackScholes.CalculateBSPremium("DNT", Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, BarrierWed1, BarrierWed1, BarrierWed2, "RHC",rebate);
                                                                                ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                                                gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "RHC",rebate);
                                                                            }
                                                                            else
                                                                            {
                                                                                premium = blackScholes.CalculateBSPremium(optiontype1, Convert.ToDouble(spot), TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "",1);
                                                                                ttjDelta = blackScholes.greeksforbarrier_Blackscholes(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "",1) / spot;
                                                                                gamma = blackScholes.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, TempIR2, TempIR1, vol, hardTenor, forwarddays, barrier1, barrier2, "",1);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // vega display for stealth entries
                if (optiontype1.ToUpper().Contains("OT") || optiontype1.ToUpper().Contains("NT") || optiontype1.ToUpper().Contains("DNT") || optiontype1.ToUpper().Contains("DT"))
                {        
                    // Codes containing OT, NT or DT scale the pricer's vega by spot * 100 and
                    // others by 100. A raw vega of 0.002 at spot 1.10 gives 0.22 and 0.2
                    // respectively.
                    VegaPrec = blackScholes.__Vega(Convert.ToDouble(spot), Strike, TempIR2, TempIR1, vol, hardTenor, barrier1, barrier2, optiontype1, optiontype1, forwarddays, rebate)*spot*100;
                }

                else
                {                   
                    VegaPrec = blackScholes.__Vega(Convert.ToDouble(spot), Strike, TempIR2, TempIR1, vol, hardTenor, barrier1, barrier2, optiontype1, optiontype1, forwarddays, rebate)* 100;
                }

                delta = ttjDelta;

                double FinalStealthRatio = 0;
                ChargeApplied_In_Digital_Risk = 0;
                double Calculated_StealthCharge = 0;
                double FinalStealthCharge = 0;
                double FloatingStealth_OutPut = 0;

                // The unadjusted premium is captured before any spread, so the caller receives
                // both versions.
                UnAdjPremium = premium;
                if (bIsDigitalRisk)
                {
                    double vanilla_prem = 0;

                    // The vanilla for the cap uses the trade's call/put flag with the same strike,
                    // rates and vol.
                    if (CallPutFlag.ToUpper() == "CALL" || CallPutFlag == "C")
                    {
                        vanilla_prem = blackScholes.CalculateBSPremium("VANILLA CALL", spot, TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, 0, 0, 0, "", 1);
                    }
                    else
                    {
                        vanilla_prem = blackScholes.CalculateBSPremium("VANILLA PUT", spot, TempIR2, TempIR1, Strike, hardTenor, forwarddays, vol, 0, 0, 0, "", 1);
                    }

                    // The return value is a constant and is not used; the adjusted premium, capped
                    // at the vanilla, arrives in FloatingStealth_OutPut and replaces premium.
                    double res = Exotic_Option_Spread(optiontype1, I_StealthCharge_Denominator, Convert.ToDouble(spot), Strike,
                                         barrier2, barrier1, Exotic_StealthFactor,
                                         Exotic_PremSpreadAddOnPct, ApplyDenominator, ref UnAdjPremium, VolatilitySourceType, ref FloatingStealth_OutPut,
                                         bIsDigitalRisk, ref ChargeApplied_In_Digital_Risk, ref Calculated_StealthCharge, ref FinalStealthCharge,
                                         premium, ref FinalStealthRatio, vanilla_prem);

                    premium = FloatingStealth_OutPut;
                }
 

                status = ProcessStatus.PS_SUCCESSFUL;
                return status;
            }
            catch (Exception ex)
            {
                // Wraps the exception in PelroRioServiceException after logging, so callers see
                // that type rather than the raw exception.
                oLogger.LogInformationMessage("Error on Function IsDigitalRisk : " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                blackScholes = null;
            }
        }

        /// <summary>
        /// Returns the per-unit charge max(StealthFactor * d, Fixed_PremSpread) / 100, where d is a
        /// barrier-to-strike distance chosen by type. With ApplyDenominator YES, d is divided by a
        /// barrier (denominator B) or by the strike (K or blank); otherwise it is the raw distance.
        /// When no branch matches, d stays 0 and only the fixed charge is returned.
        /// </summary>
        private double StealthCalculation(
            string OptionType,
            string StealthDenominator,
            double S0,
            double Strike,
            double LB,
            double UB,
            double StealthFactor,
            double Fixed_PremSpread,
            string ApplyDenominator,
            ref double Calculated_SC)
        {
            {
                try
                {
                    double FloatingStealth;
                    double barrierDiffToStrikeAdj = 0;
                    double FinalStealthRatio = 0;

                    // ---- ***  handling RKIKO opions *** -----
                    if (OptionType.Contains("RKIKOP"))
                    {
                        if ((UB < S0) && (S0 < LB))
                        {
                            if (ApplyDenominator.ToUpper() == "YES")
                            {
                                if (StealthDenominator.ToUpper() == "B")
                                {
                                    barrierDiffToStrikeAdj = Math.Abs(UB - Strike) / LB;

                                }
                                else
                                {
                                    barrierDiffToStrikeAdj = Math.Abs(UB - Strike) / Strike;
                                }
                            }
                            else
                            {
                                barrierDiffToStrikeAdj = Math.Abs(UB - Strike);
                            }
                        }
                        else
                        {
                            if ((LB < S0) && (S0 < UB))
                            {
                                if (ApplyDenominator.ToUpper() == "YES")
                                {
                                    if (StealthDenominator.ToUpper() == "B")
                                    {
                                        barrierDiffToStrikeAdj = Math.Abs(LB - Strike) / LB;
                                    }
                                    else
                                    {
                                        barrierDiffToStrikeAdj = Math.Abs(LB - Strike) / Strike;
                                    }
                                }
                                else
                                {
                                    barrierDiffToStrikeAdj = Math.Abs(LB - Strike);
                                }
                            }
                        }
                    }
                    else
                    {

                        if (OptionType.Contains("RKIKOC"))
                        {
                            if ((LB < S0) && (S0 < UB))
                            {
                                if (ApplyDenominator.ToUpper() == "YES")
                                {
                                    if (StealthDenominator.ToUpper() == "B")
                                    {
                                        barrierDiffToStrikeAdj = Math.Abs(UB - Strike) / LB;

                                    }
                                    else
                                    {
                                        barrierDiffToStrikeAdj = Math.Abs(UB - Strike) / Strike;
                                    }
                                }
                                else
                                {
                                    barrierDiffToStrikeAdj = Math.Abs(UB - Strike);
                                }
                            }
                            else
                            {
                                if ((UB < S0) && (S0 < LB))
                                {
                                    if (ApplyDenominator.ToUpper() == "YES")
                                    {
                                        if (StealthDenominator.ToUpper() == "B")
                                        {
                                            barrierDiffToStrikeAdj = Math.Abs(LB - Strike) / LB;
                                        }
                                        else
                                        {
                                            barrierDiffToStrikeAdj = Math.Abs(LB - Strike) / Strike;
                                        }
                                    }
                                    else
                                    {
                                        barrierDiffToStrikeAdj = Math.Abs(LB - Strike);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With denominator B, the single-barrier codes and DKOP/DKIP use |LB -
                            // strike| / LB, while DKOC/DKIC use |strike - UB| / UB. UAOC with LB
                            // 1.15 and strike 1.10 gives 0.05/1.15 = 0.043478; with factor 2 and
                            // fixed charge 0.05 the return is max(0.086957, 0.05)/100 =
                            // 0.00086957.
                            if (StealthDenominator.ToUpper() == "B")
                            {
                                if ((OptionType.Contains("UAOC")) || (OptionType.Contains("UAIC")) || (OptionType.Contains("UAOP")) || (OptionType.Contains("UAIP")) ||
                                  (OptionType.Contains("DAOC")) || (OptionType.Contains("DAIC")) || (OptionType.Contains("DAOP")) || (OptionType.Contains("DAIP")) ||
                                  (OptionType.Contains("DKOP")) || (OptionType.Contains("DKIP")))
                                {
                                    if (ApplyDenominator.ToUpper() == "YES")
                                    {
                                        barrierDiffToStrikeAdj = Math.Max(0.00, Math.Abs(LB - Strike) / LB);
                                    }
                                    else
                                    {
                                        barrierDiffToStrikeAdj = Math.Max(0.00, Math.Abs(LB - Strike));
                                    }
                                }
                                else
                                {
                                    if ((OptionType.Contains("DKOC")) || (OptionType.Contains("DKIC")))
                                    {
                                        if (ApplyDenominator.ToUpper() == "YES")
                                        {
                                            barrierDiffToStrikeAdj = Math.Max(0.00, Math.Abs(Strike - UB) / UB);
                                        }
                                        else
                                        {
                                            barrierDiffToStrikeAdj = Math.Max(0.00, Math.Abs(Strike - UB));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With K or blank, every listed code, DKOC and DKIC included,
                                // measures |LB - strike| and divides by the strike. A denominator
                                // other than B, K or blank leaves d at 0.
                                if (StealthDenominator.ToUpper() == "K" || StealthDenominator.ToUpper() == "")
                                {
                                    if ((OptionType.Contains("DKOC")) || (OptionType.Contains("DKIC")) || (OptionType.Contains("UAOC")) || (OptionType.Contains("UAIC")) || (OptionType.Contains("UAOP")) ||
                                      (OptionType.Contains("UAOC")) || (OptionType.Contains("UAIC")) || (OptionType.Contains("UAOP")) || (OptionType.Contains("UAIP")) ||
                                      (OptionType.Contains("DAOC")) || (OptionType.Contains("DAIC")) || (OptionType.Contains("DAOP")) || (OptionType.Contains("DAIP")) ||
                                      (OptionType.Contains("DKOP")) || (OptionType.Contains("DKIP")))
                                    {
                                        if (ApplyDenominator.ToUpper() == "YES")
                                        {

                                            barrierDiffToStrikeAdj = Math.Max(0.00, Math.Abs(LB - Strike) / Strike);
                                        }
                                        else
                                        {
                                            barrierDiffToStrikeAdj = Math.Max(0.00, Math.Abs(LB - Strike));
                                        }
                                    }
                                    else
                                    {
                                        if ((OptionType.Contains("DKOC")) || (OptionType.Contains("DKIC")))
                                        {
                                            if (ApplyDenominator.ToUpper() == "YES")
                                            {
                                                barrierDiffToStrikeAdj = Math.Max(0.00, Math.Abs(Strike - UB) / Strike);
                                            }
                                            else
                                            {
                                                barrierDiffToStrikeAdj = Math.Max(0.00, Math.Abs(Strike - UB));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    FloatingStealth = 0;
                    // Calculated_SC receives the ratio before the floor, such as 0.086957, and the
                    // driver reports it as stealthValue.
                    FinalStealthRatio = StealthFactor * barrierDiffToStrikeAdj;
                    Calculated_SC = FinalStealthRatio;
                    FloatingStealth = Math.Max(FinalStealthRatio, Fixed_PremSpread) / 100.00;
                    return FloatingStealth;
                }
                catch (Exception ex)
                {
                    // Logs the full exception and rethrows it.
                    oLogger.LogInformationMessage("Error on Function Exotic_Option_Spread_VV : " + ex.ToString());
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Adjusts a premium for stealth charges and returns the constant 1.00; results travel
        /// through the ref parameters. AdjPremium receives the adjusted premium and
        /// ChargeApplied_In_Digital_Risk the charge used. DigitalRisk_Flag shows whether the
        /// floating RKIKO charge beat the fixed one, and comparisonResult whether the vanilla cap
        /// applied. UB comes before LB in the parameters.
        /// </summary>
        private double Exotic_Option_Spread(string OptionType,
                    string StealthDenominator,
                    double S0,
                    double Strike,
                    double UB,
                    double LB,
                    double StealthFactor,
                    double Fixed_PremSpread,
                    string ApplyDenominator,
                    ref double UnAdjPremium,
                    string VolatilityType,
                    ref double AdjPremium,
                    bool bIsDigitalRisk,
                    ref double ChargeApplied_In_Digital_Risk,
                    ref double Calculated_SC,
                    ref double DigitalRisk_Flag, double prem, ref double comparisonResult, double VanillaPremium)
        {
            {
                try
                {    
                    double resPremiumApplied = 0.0000;
                    double BarrierStrikePerUnit_diff = 0.0000;

                    double VolatilityType_Adj = 1.0000;
                    // A bid-side price subtracts the charge, and any other side adds it.
                    VolatilityType_Adj = VolatilityType.ToUpper() == "BID" ? -1.0000 : 1.0000;

                    // ---- ***  handling RKIKO opions *** -----
                    if (OptionType.Contains("RKIKOP"))
                    {
                        if ((UB < S0) && (S0 < LB))
                        {
                            if (ApplyDenominator.ToUpper() == "YES")
                            {
                                if (StealthDenominator.ToUpper() == "B")
                                {
                                    BarrierStrikePerUnit_diff = Math.Abs(UB - Strike) / LB;
                                }
                                else
                                {
                                    BarrierStrikePerUnit_diff = Math.Abs(UB - Strike) / Strike;
                                }
                            }
                            else
                            {
                                BarrierStrikePerUnit_diff = Math.Abs(UB - Strike);
                            }
                        }
                        else
                        {
                            if ((LB < S0) && (S0 < UB))
                            {
                                if (ApplyDenominator.ToUpper() == "YES")
                                {
                                    if (StealthDenominator.ToUpper() == "B")
                                    {
                                        BarrierStrikePerUnit_diff = Math.Abs(LB - Strike) / LB;
                                    }
                                    else
                                    {
                                        BarrierStrikePerUnit_diff = Math.Abs(LB - Strike) / Strike;
                                    }
                                }
                                else
                                {
                                    BarrierStrikePerUnit_diff = Math.Abs(LB - Strike);
                                }
                            }
                        }


                        // For RKIKO codes the charge is StealthFactor * d * S0, floored by
                        // Fixed_PremSpread * S0, with no division by 100. With factor 2, d 0.04,
                        // S0 1.10 and fixed 0.05, the floating 0.088 beats 0.055, so the flag is 1
                        // and the charge 0.088.
                        double FloatingStealth = StealthFactor * BarrierStrikePerUnit_diff;
                        Calculated_SC = FloatingStealth * S0;

                        ChargeApplied_In_Digital_Risk = FloatingStealth * S0;
                        double FixedReturnSpread = Fixed_PremSpread * S0;
                        if (ChargeApplied_In_Digital_Risk > FixedReturnSpread)
                        { DigitalRisk_Flag = 1.00; }
                        else
                        { DigitalRisk_Flag = 0.00; }

                        resPremiumApplied = Math.Max(ChargeApplied_In_Digital_Risk, FixedReturnSpread);
                        ChargeApplied_In_Digital_Risk = resPremiumApplied;
                        // return value
                        UnAdjPremium = Math.Max(0.0001, prem);
                        // The unadjusted and adjusted premiums are both floored at 0.0001, and no
                        // vanilla cap applies to RKIKO codes.
                        AdjPremium = Math.Max(0.0001, (UnAdjPremium + VolatilityType_Adj * resPremiumApplied));
                    }
                    else
                    {
                        if (OptionType.Contains("RKIKOC"))
                        {
                            if ((LB < S0) && (S0 < UB))
                            {
                                if (ApplyDenominator.ToUpper() == "YES")
                                {
                                    if (StealthDenominator.ToUpper() == "B")
                                    {
                                        BarrierStrikePerUnit_diff = Math.Abs(UB - Strike) / LB;
                                    }
                                    else
                                    {
                                        BarrierStrikePerUnit_diff = Math.Abs(UB - Strike) / Strike;
                                    }
                                }
                                else
                                {
                                    BarrierStrikePerUnit_diff = Math.Abs(UB - Strike);
                                }
                            }
                            else
                            {
                                if ((UB < S0) && (S0 < LB))
                                {
                                    if (ApplyDenominator.ToUpper() == "YES")
                                    {
                                        if (StealthDenominator.ToUpper() == "B")
                                        {
                                            BarrierStrikePerUnit_diff = Math.Abs(LB - Strike) / LB;
                                        }
                                        else
                                        {
                                            BarrierStrikePerUnit_diff = Math.Abs(LB - Strike) / Strike;
                                        }
                                    }
                                    else
                                    {
                                        BarrierStrikePerUnit_diff = Math.Abs(LB - Strike);
                                    }
                                }
                            }
                            double FloatingStealth = StealthFactor * BarrierStrikePerUnit_diff;
                            Calculated_SC = FloatingStealth * S0;
                            ChargeApplied_In_Digital_Risk = FloatingStealth * S0;
                            double FixedReturnSpread = Fixed_PremSpread * S0;
                            if (ChargeApplied_In_Digital_Risk > FixedReturnSpread)
                            { DigitalRisk_Flag = 1.00; }
                            else
                            { DigitalRisk_Flag = 0.00; }

                            resPremiumApplied = Math.Max(ChargeApplied_In_Digital_Risk, FixedReturnSpread);
                            ChargeApplied_In_Digital_Risk = resPremiumApplied;

                            // return value
                            UnAdjPremium = Math.Max(0.0001, UnAdjPremium);
                            AdjPremium = Math.Max(0.0001, ((UnAdjPremium) + VolatilityType_Adj * (resPremiumApplied)));
                        }
                        else
                        {                            
                            // Other codes measure d exactly as StealthCalculation does.
                            if (StealthDenominator.ToUpper() == "B")
                            {
                                if ((OptionType.Contains("UAOC")) || (OptionType.Contains("UAIC")) || (OptionType.Contains("UAOP")) || (OptionType.Contains("UAIP")) ||
                                  (OptionType.Contains("DAOC")) || (OptionType.Contains("DAIC")) || (OptionType.Contains("DAOP")) || (OptionType.Contains("DAIP")) ||
                                  (OptionType.Contains("DKOP")) || (OptionType.Contains("DKIP")))
                                {
                                    if (ApplyDenominator.ToUpper() == "YES")
                                    {
                                        BarrierStrikePerUnit_diff = Math.Max(0.00, Math.Abs(LB - Strike) / LB);
                                    }
                                    else
                                    {
                                        BarrierStrikePerUnit_diff = Math.Max(0.00, Math.Abs(LB - Strike));
                                    }
                                }
                                else
                                {
                                    if ((OptionType.Contains("DKOC")) || (OptionType.Contains("DKIC")))
                                    {
                                        if (ApplyDenominator.ToUpper() == "YES")
                                        {
                                            BarrierStrikePerUnit_diff = Math.Max(0.00, Math.Abs(Strike - UB) / UB);
                                        }
                                        else
                                        {
                                            BarrierStrikePerUnit_diff = Math.Max(0.00, Math.Abs(Strike - UB));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (StealthDenominator.ToUpper() == "K" || StealthDenominator.ToUpper() == "")
                                {
                                    if ((OptionType.Contains("DKOC")) || (OptionType.Contains("DKIC")) || (OptionType.Contains("UAOC")) || (OptionType.Contains("UAIC")) || (OptionType.Contains("UAOP")) ||
                                     (OptionType.Contains("UAOC")) || (OptionType.Contains("UAIC")) || (OptionType.Contains("UAOP")) || (OptionType.Contains("UAIP")) ||
                                     (OptionType.Contains("DAOC")) || (OptionType.Contains("DAIC")) || (OptionType.Contains("DAOP")) || (OptionType.Contains("DAIP")) ||
                                     (OptionType.Contains("DKOP")) || (OptionType.Contains("DKIP")))
                                    {
                                        if (ApplyDenominator.ToUpper() == "YES")
                                        {
                                            BarrierStrikePerUnit_diff = Math.Max(0.00, Math.Abs(LB - Strike) / Strike);
                                        }
                                        else
                                        {
                                            BarrierStrikePerUnit_diff = Math.Max(0.00, Math.Abs(LB - Strike));
                                        }
                                    }
                                    else
                                    {
                                        if ((OptionType.Contains("DKOC")) || (OptionType.Contains("DKIC")))
                                        {
                                            if (ApplyDenominator.ToUpper() == "YES")
                                            {
                                                BarrierStrikePerUnit_diff = Math.Max(0.00, Math.Abs(Strike - UB) / Strike);
                                            }
                                            else
                                            {
                                                BarrierStrikePerUnit_diff = Math.Max(0.00, Math.Abs(Strike - UB));
                                            }
                                        }
                                    }
                                }
                            }

                            // Digital-risk trades are charged max(StealthFactor * d,
                            // Fixed_PremSpread) * S0 / 100, while others are charged
                            // Fixed_PremSpread * S0 without the division. With 0.086957 against
                            // 0.05 and S0 1.10, the digital charge is 0.00095652.
                            if (bIsDigitalRisk)
                            {
                                resPremiumApplied = 0.00;
                                double FloatingStealth = StealthFactor * BarrierStrikePerUnit_diff;
                                resPremiumApplied = Math.Max(FloatingStealth, Fixed_PremSpread) * S0 / 100.00;
                                ChargeApplied_In_Digital_Risk = resPremiumApplied;
                            }
                            else
                            {
                                resPremiumApplied = Fixed_PremSpread * S0;
                                ChargeApplied_In_Digital_Risk = resPremiumApplied;
                            }

                            // return value
                            UnAdjPremium = Math.Max(0.0001, prem);                            
                            // The adjusted premium is kept only if it does not exceed
                            // VanillaPremium; otherwise the vanilla premium replaces it and the
                            // reported charge becomes 0. With unadjusted 0.02, a bid charge of
                            // 0.00095652 and vanilla 0.03, the result is 0.01904348 and
                            // comparisonResult is 1.
                            AdjPremium = Math.Max(0.0001, UnAdjPremium + VolatilityType_Adj * (resPremiumApplied));

                            if (AdjPremium <= VanillaPremium)
                            {
                                comparisonResult = 1; // Exotic premium is less than vanilla
                            }
                            else
                            {
                                AdjPremium = VanillaPremium;
                                comparisonResult = 2; // Vanila Premium replaced 
                                ChargeApplied_In_Digital_Risk = 0;
                                resPremiumApplied = 0;
                            }
                        }
                    }
                    // The constant carries no status; callers read the ref outputs.
                    return 1.00;
                }
                catch (Exception ex)
                {
                    // Logs the full exception and rethrows it.
                    oLogger.LogInformationMessage("Error on Function Exotic_Option_Spread_VV : " + ex.ToString());
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Vanna-volga barrier pricing that reports premium, gamma and the digital-risk charge, and
        /// returns true unless an exception is wrapped in PelroRioServiceException. It builds
        /// pillar strikes, picks LHC or RHC from the premium currency, prices per unit of notional,
        /// and for digital-risk trades passes the premium through Exotic_Option_Spread.
        /// </summary>
        public bool VannaVolgaPricing(
        string assetPair, string premiumccy,
        string optiontype1, double spot, double Strike, double Input_rd, double Input_rf, double hardTenor,
        double ForwardDays, double vol_ATM_mid, double vol_25c_mid, double vol_25p_mid,
        double barrier1, double barrier2, double Notional, double yearBasis, string Exotic_Pricing_Model,
        string I_StealthCharge_Denominator, double Exotic_StealthFactor,  double Exotic_PremSpreadAddOnPct,
        string ApplyDenominator,
        ref double UnAdjPremium,
        string VolatilitySourceType,
        ref double ChargeApplied_In_Digital_Risk,
        ref double premium,
        ref double gamma,string CallPutFlag,
        bool bIsDigitalRisk, double rebate)
        {
            try
            {

                bool var = true;
                double Temp_Input_rd = 0;
                double Temp_Input_rf = 0;
                double tempTouchProbaility = 0;
                double tempVannaCost = 0;
                double tempVegaCost = 0;

                VannVolga VannaVolga_model = new VannVolga(oLogger);
                BlackScholesWithBarrier blackScholes = new BlackScholesWithBarrier(oLogger);
                Temp_Input_rf = Input_rf;
                Temp_Input_rd = Input_rd;
                double Temp_Strike = Strike;

                double Temp_K25P = 0;

                // Pillar strikes on the delta convention from the rates and vols passed in; the
                // ATM pillar uses 0.5 where the wings use 0.25.
                Temp_K25P = Convert.ToDouble(spot) * Math.Exp((Temp_Input_rd - Temp_Input_rf) * ForwardDays
                    + Math.Pow(vol_25p_mid, 2) / 2 * hardTenor +
                    blackScholes.CND(0.25 * Math.Exp(Temp_Input_rf * ForwardDays)) * vol_25p_mid * Math.Pow(hardTenor, 0.5));

                double Temp_K25C = 0;

                Temp_K25C = Convert.ToDouble(spot) * Math.Exp((Temp_Input_rd - Temp_Input_rf) * ForwardDays
                    + Math.Pow(vol_25c_mid, 2) / 2 * hardTenor -
                    blackScholes.CND(0.25 * Math.Exp(Temp_Input_rf * ForwardDays)) * vol_25c_mid * Math.Pow(hardTenor, 0.5));

                double Temp_KATM = 0;

                Temp_KATM = Convert.ToDouble(spot) * Math.Exp((Temp_Input_rd - Temp_Input_rf) * ForwardDays
                       + Math.Pow(vol_ATM_mid, 2) / 2 * hardTenor -
                       blackScholes.CND(0.5 * Math.Exp(Temp_Input_rf * ForwardDays)) * vol_ATM_mid * Math.Pow(hardTenor, 0.5));


                double p_spot_up = 0;
                double p_spot_down = 0;

                // Uses the same left-code test for LHC as CalculateBSPricing, and divides each
                // VVprice result by Notional for per-unit values.
                if (assetPair.Split('-')[0].Trim() == premiumccy)
                {
                    premium = VannaVolga_model.VVprice(optiontype1, Convert.ToDouble(spot), Strike, Temp_Input_rf, Temp_Input_rd,
                    vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, ForwardDays, Convert.ToDouble(barrier1), Convert.ToDouble(barrier2), Convert.ToDouble(Notional), Temp_K25P, Temp_K25C, Temp_KATM,"LHC",rebate) / Convert.ToDouble(Notional);

                    p_spot_up = VannaVolga_model.VVprice(optiontype1, Convert.ToDouble(spot) + 0.0001 * Convert.ToDouble(spot), Strike, Temp_Input_rd, Temp_Input_rf,
                    vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, ForwardDays, Convert.ToDouble(barrier1), Convert.ToDouble(barrier2), Convert.ToDouble(Notional), Temp_K25P, Temp_K25C, Temp_KATM, "LHC", rebate) / Convert.ToDouble(Notional);

                    p_spot_down = VannaVolga_model.VVprice(optiontype1, Convert.ToDouble(spot) - 0.0001 * Convert.ToDouble(spot), Strike, Temp_Input_rd, Temp_Input_rf,
                    vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, ForwardDays, Convert.ToDouble(barrier1), Convert.ToDouble(barrier2), Convert.ToDouble(Notional), Temp_K25P, Temp_K25C, Temp_KATM, "LHC", rebate) / Convert.ToDouble(Notional);

                    VannaVolga_model.VV_Vanna_Volga_Prob(optiontype1, Convert.ToDouble(spot) - 0.0001 * Convert.ToDouble(spot), Strike, Temp_Input_rd, Temp_Input_rf,
                        vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, ForwardDays, Convert.ToDouble(barrier1), Convert.ToDouble(barrier2), Convert.ToDouble(Notional), Temp_K25P, Temp_K25C, Temp_KATM,
                        ref tempTouchProbaility, ref tempVannaCost, ref tempVegaCost,"LHC",rebate);

                    // Gamma comes from the model's GammaCalculation with the ATM vol and no wing
                    // vols.
                    gamma = VannaVolga_model.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, Temp_Input_rd, Temp_Input_rf, vol_ATM_mid, hardTenor, ForwardDays, barrier1, barrier2);
                }
                else
                {
                    premium = VannaVolga_model.VVprice(optiontype1, Convert.ToDouble(spot), Strike, Temp_Input_rd, Temp_Input_rf,
                    vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, ForwardDays, Convert.ToDouble(barrier1), Convert.ToDouble(barrier2), Convert.ToDouble(Notional), Temp_K25P, Temp_K25C, Temp_KATM, "RHC",rebate) / Convert.ToDouble(Notional);

                    p_spot_up = VannaVolga_model.VVprice(optiontype1, Convert.ToDouble(spot) + 0.0001 * Convert.ToDouble(spot), Strike, Temp_Input_rd, Temp_Input_rf,
                    vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, ForwardDays, Convert.ToDouble(barrier1), Convert.ToDouble(barrier2), Convert.ToDouble(Notional), Temp_K25P, Temp_K25C, Temp_KATM, "RHC", rebate) / Convert.ToDouble(Notional);

                    p_spot_down = VannaVolga_model.VVprice(optiontype1, Convert.ToDouble(spot) - 0.0001 * Convert.ToDouble(spot), Strike, Temp_Input_rd, Temp_Input_rf,
                    vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, ForwardDays, Convert.ToDouble(barrier1), Convert.ToDouble(barrier2), Convert.ToDouble(Notional), Temp_K25P, Temp_K25C, Temp_KATM, "RHC", rebate) / Convert.ToDouble(Notional);

                    VannaVolga_model.VV_Vanna_Volga_Prob(optiontype1, Convert.ToDouble(spot) - 0.0001 * Convert.ToDouble(spot), Strike, Temp_Input_rd, Temp_Input_rf,
                        vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, ForwardDays, Convert.ToDouble(barrier1), Convert.ToDouble(barrier2), Convert.ToDouble(Notional), Temp_K25P, Temp_K25C, Temp_KATM,
                        ref tempTouchProbaility, ref tempVannaCost, ref tempVegaCost, "RHC", rebate);

                    gamma = VannaVolga_model.GammaCalculation(Convert.ToDouble(spot), optiontype1, Strike, Temp_Input_rd, Temp_Input_rf, vol_ATM_mid, hardTenor, ForwardDays, barrier1, barrier2);
                }

                double delta = (p_spot_up - p_spot_down) / 0.0002;

                // For digital-risk trades premium becomes the adjusted output of
                // Exotic_Option_Spread, and UnAdjPremium keeps the value from before.
                if (bIsDigitalRisk)
                {
                    double FinalStealthRatio = 0;
                    double Calculated_StealthCharge = 0;
                    double FinalStealthCharge = 0;
                    double FloatingStealth_OutPut = 0;
                    UnAdjPremium = premium;
                    double vanilla_prem = 0;

                    double res2 = Exotic_Option_Spread(optiontype1, I_StealthCharge_Denominator, Convert.ToDouble(spot), Strike,
                                         barrier2, barrier1, Exotic_StealthFactor,
                                         Exotic_PremSpreadAddOnPct, ApplyDenominator, ref UnAdjPremium, VolatilitySourceType, ref FloatingStealth_OutPut,
                                         bIsDigitalRisk, ref ChargeApplied_In_Digital_Risk, ref Calculated_StealthCharge, ref FinalStealthCharge,
                                         premium, ref FinalStealthRatio, vanilla_prem);
                    premium = FloatingStealth_OutPut;
                }              
                
                return var;
            }
            catch (Exception ex)
            {
               
                // Logs the exception and wraps it in PelroRioServiceException.
                oLogger.LogInformationMessage("Error on Function VannaVolgaPricing : " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// American vanna-volga pricing used by the driver. It builds pillar strikes and a model
        /// weight, prices per unit, bumps vols and spot for vega, delta and gamma, and for
        /// digital-risk trades caps the spread-adjusted premium at a Black-Scholes vanilla.
        /// Input_rd, Input_rf and the vols are decimals. The model's cost and touch-probability
        /// properties are copied to the ref parameters.
        /// </summary>
        private ProcessStatus VannaVolgaPricer(
             string assetPair, string premiumccy,
             string optiontype1, string optiontype2, double spot, double Strike, double Input_rd, double Input_rf, double hardTenor,
            double forwarddays, double vol_ATM_mid, double vol_25c_mid, double vol_25p_mid,
            double barrier1, double barrier2, double Notional, double yearBasis, string Exotic_Pricing_Model, string I_StealthCharge_Denominator,
            double Exotic_StealthFactor,
            bool bIsDigitalRisk, double Exotic_PremSpreadAddOnPct,
            string ApplyDenominator,
            ref double UnAdjPremium,
            string VolatilitySourceType,
            ref double ChargeApplied_In_Digital_Risk,
           ref double premium,
            ref double gamma,
            ref double totalvega,
            ref double delta, string CallPutFlag,
            ref double VannaCost , ref double VegaCost , ref double VolgaCost , ref double WeightCost , ref double touchProbability, double rebate)
        {
            ProcessStatus status = ProcessStatus.PS_UNSUCCESSFUL;

            VannVolga VannaVolga_model = new VannVolga(oLogger);
            BlackScholesWithBarrier blackScholes = new BlackScholesWithBarrier(oLogger);

            double YearBasis = 0;
            double Vega_down = 0.00;
            System.Data.DataTable tableToCalibratebw = new System.Data.DataTable();

            try
            {
                if (!string.IsNullOrEmpty(yearBasis.ToString()))
                {
                    YearBasis = Convert.ToDouble(yearBasis);
                }
                else
                {
                    YearBasis = 245;
                }

                double TempNotional = Convert.ToDouble(Notional);
                double BAP_Notional = Convert.ToDouble(Notional);
                double Vega_up = 0.00;
                double price_mid = 0.00;
                double p_spot_up = 0.00;
                double p_spot_down = 0.00;
                // Vol bump of 0.01 and relative spot step of 0.0001.
                double Vshift = 0.01;
                double shift_spot = 0.0001;
                double vega = 0.00;

                double K25P = 0;
                // Pillar strikes use the same formula as the European vanna-volga routine, with
                // normsinv at 0.25 for the wings and 0.5 for ATM.
                K25P = spot * Math.Exp((Input_rd - Input_rf) * forwarddays
                  + Math.Pow(vol_25p_mid, 2) / 2 * hardTenor +
                  VannaVolga_model.normsinv(0.25 * Math.Exp(Input_rf * forwarddays)) * vol_25p_mid * Math.Pow(hardTenor, 0.5));

                double K25C = 0;
                K25C = spot * Math.Exp((Input_rd - Input_rf) * forwarddays
                    + Math.Pow(vol_25c_mid, 2) / 2 * hardTenor -
                    VannaVolga_model.normsinv(0.25 * Math.Exp(Input_rf * forwarddays)) * vol_25c_mid * Math.Pow(hardTenor, 0.5));

                double KATM = 0;
                KATM = spot * Math.Exp((Input_rd - Input_rf) * forwarddays
                    + Math.Pow(vol_ATM_mid, 2) / 2 * hardTenor -
                    VannaVolga_model.normsinv(0.5 * Math.Exp(Input_rf * forwarddays)) * vol_ATM_mid * Math.Pow(hardTenor, 0.5));

                double weight = 0;
                // The weight is computed once with the RHC rebate tag and reused by every bumped
                // price, so the bumps change the price but not the weight.
                weight = VannaVolga_model.weight(optiontype1, spot, Convert.ToDouble(barrier1), rebate, hardTenor, forwarddays, Input_rd, Input_rf, vol_ATM_mid, barrier2, rebateccy: "RHC");

                // Base per-unit price; price_mid below repeats the same call with the same inputs.
                premium = VannaVolga_model.VannaVolgaPrice(optiontype1, spot, Strike, Input_rd, Input_rf, vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, forwarddays, Convert.ToDouble(barrier1), barrier2,
                TempNotional, K25P, K25C, KATM, weight) / Notional;

                // Costs are read right after the unshifted price and before any bumped call.
                VannaCost = VannaVolga_model.VannaCost;
                VolgaCost = VannaVolga_model.VolgaCost;
                VegaCost = VannaVolga_model.VegaCost;                         

                // Vol bumps shift ATM and both 25-delta vols together by 0.01, while the pillar
                // strikes stay as built from the unshifted vols.
                Vega_down = VannaVolga_model.VannaVolgaPrice(optiontype1, spot, Strike, Input_rd, Input_rf, vol_ATM_mid - Vshift, vol_25c_mid-Vshift, vol_25p_mid-Vshift, hardTenor, forwarddays, Convert.ToDouble(barrier1), barrier2,
                TempNotional, K25P, K25C, KATM, weight) / Notional;

                price_mid = VannaVolga_model.VannaVolgaPrice(optiontype1, spot, Strike, Input_rd, Input_rf, vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, forwarddays, Convert.ToDouble(barrier1), barrier2,
                TempNotional, K25P, K25C, KATM, weight) / Notional;

                Vega_up = VannaVolga_model.VannaVolgaPrice(optiontype1, spot, Strike, Input_rd, Input_rf, vol_ATM_mid + Vshift, vol_25c_mid + Vshift, vol_25p_mid + Vshift, hardTenor, forwarddays, Convert.ToDouble(barrier1), barrier2,
                    TempNotional, K25P, K25C, KATM, weight) / Notional;

                // Spot moves up one step (×1.0001) here, and p_spot_down below holds the price at
                // two upward steps (×1.0001²).
                p_spot_up = VannaVolga_model.VannaVolgaPrice(optiontype1, spot * (1 + shift_spot), Strike, Input_rd, Input_rf,
                                vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, forwarddays, Convert.ToDouble(barrier1), barrier2,
                TempNotional, K25P, K25C, KATM, weight) / Notional;

                p_spot_down = VannaVolga_model.VannaVolgaPrice(optiontype1, spot * (1 + shift_spot) * (1 + shift_spot), Strike, Input_rd, Input_rf,
                                vol_ATM_mid, vol_25c_mid, vol_25p_mid, hardTenor, forwarddays, Convert.ToDouble(barrier1), barrier2,
                TempNotional, K25P, K25C, KATM, weight) / Notional;

                // Codes containing OT, NT or DT use delta = (up - mid)/0.0001, gamma = (up2 - 2*up
                // + mid)/0.0001 and vega = (vol up - vol down)/0.02; other codes also divide each
                // by spot. Vol prices 0.0125 and 0.0105 give a touch vega of 0.002/0.02 = 0.1.
                if (optiontype1.ToUpper().Contains("OT") || optiontype1.ToUpper().Contains("NT") || optiontype1.ToUpper().Contains("DNT") || optiontype1.ToUpper().Contains("DT"))
                {
                    delta = (p_spot_up - price_mid) / shift_spot;
                    vega = (Vega_up - Vega_down) / (2 * Vshift);
                    gamma = (p_spot_down - 2 * p_spot_up + price_mid) / shift_spot;
                }
                else
                {
                    delta = (p_spot_up - price_mid) / spot / shift_spot;
                    vega = (Vega_up - Vega_down) / spot / (2 * Vshift);
                    gamma = (p_spot_down - 2 * p_spot_up + price_mid) / spot / shift_spot;
                }



                // The unadjusted premium is fixed before the spread, and totalvega carries the
                // bumped vega back to the driver's vega variable.
                UnAdjPremium = premium;
                totalvega = vega;

                if (bIsDigitalRisk)
                {
                    double Calculated_StealthCharge = 0;
                    double FinalStealthCharge = 0;
                    double FinalStealthRatio = 0;
                    double FloatingStealth_OutPut = 0;
                    double vanilla_prem = 0;

                    // The vanilla cap is priced with Black-Scholes at the ATM vol, not with the
                    // vanna-volga smile.
                    if (CallPutFlag.ToUpper() == "CALL" || CallPutFlag == "C")
                    {                       
                        vanilla_prem = blackScholes.CalculateBSPremium("VANILLA CALL", spot, Input_rd, Input_rf, Strike, hardTenor, forwarddays, vol_ATM_mid, 0, 0, 0, "", 1);
                    }
                    else
                    {                       
                        vanilla_prem = blackScholes.CalculateBSPremium("VANILLA PUT", spot, Input_rd, Input_rf, Strike, hardTenor, forwarddays, vol_ATM_mid, 0, 0, 0, "", 1);
                    }

                    // Premium becomes the adjusted output, capped at the vanilla premium for
                    // non-RKIKO codes.
                    double res = Exotic_Option_Spread(optiontype1, I_StealthCharge_Denominator, Convert.ToDouble(spot), Strike,
                                        barrier2, barrier1, Exotic_StealthFactor,
                                         Exotic_PremSpreadAddOnPct, ApplyDenominator, ref UnAdjPremium, VolatilitySourceType, ref FloatingStealth_OutPut,
                                         bIsDigitalRisk, ref ChargeApplied_In_Digital_Risk, ref Calculated_StealthCharge, ref FinalStealthCharge,
                                         premium, ref FinalStealthRatio, vanilla_prem);
                    premium = FloatingStealth_OutPut;
                }
                double tempNotional = Convert.ToDouble(Notional);                 
                // WeightCost reports the weight used for every price above, and touchProbability
                // is read from the model after the last pricing call.
                WeightCost = weight;
                touchProbability = VannaVolga_model.touchProbability;
                status = ProcessStatus.PS_SUCCESSFUL;
                return status;
            }
            catch (Exception ex)
            {
                // Logs the full exception and rethrows it to the driver.
                oLogger.LogInformationMessage("Error on Function VannaVolgaPricer : " + ex.ToString());
                throw ex;
            }
            finally
            {
                VannaVolga_model = null;
                blackScholes = null;
            }
        }

        /// <summary>
        /// Backs out the strike that reproduces a target premium. It resolves two barrier levels
        /// from the type text and passes them, with X and every other input, to
        /// BSBarrierBacksolveForStrike, returning that solver's strike unchanged.
        /// </summary>
        public double BarrierBSBackSolveForStrike(double Spot, double X, double T, double IR1, double IR2, double vol,
           double T_Fwd, double premium, string optionType, double barrier, double lowerBarrier, double upperBarrier,
           double KOBarrier, double KIBarrier, string premiumccy, string CcyPair, string EntityID, string CPFlag, string BuySell,
           string AP_User, string rebateCcy = "", double rebate = 1.0000, double todToSpot = 0)
        {
            double StrikeRate = 0;
            double BarrierRate1 = 0;
            double BarrierRate2 = 0;

            BackSolveForBarrier barrierbackSolve = new BackSolveForBarrier(oLogger);

            // Both barriers start at 0, so types that set only barrier1, or none, leave 0 for the
            // solver.
            SetBarriernDetails(optionType, upperBarrier, barrier, lowerBarrier, KIBarrier,
                                         KOBarrier, ref BarrierRate1, ref BarrierRate2);

            StrikeRate = barrierbackSolve.BSBarrierBacksolveForStrike(Spot, X, T, IR1, IR2, vol, T_Fwd, premium,
                optionType, BarrierRate1, BarrierRate2, CcyPair, premiumccy, EntityID, CPFlag, BuySell, AP_User,
                rebateCcy, rebate, todToSpot);
            return StrikeRate;
        }

        /// <summary>
        /// Barrier-only variant of SetOptionDetails for the strike back-solve. Vanilla and Digital
        /// Call/Put types get 0 and 0, and Reverse/Standard spellings are accepted with or without
        /// spaces or with an R/S prefix. It has no DCN/DPN cases and returns no code; unlisted
        /// types leave both barriers untouched.
        /// </summary>
        private void SetBarriernDetails(string optiontype, double upperBarrier, double barrier, double lowerBarrier,
                                        double KIbarrier, double KObarrier, ref double barrier1, ref double barrier2)
        {
            try
            {
                {
                    if (optiontype.ToUpper() == "VANILLA CALL" || optiontype.ToUpper() == "VANILLA PUT")
                    {
                        barrier1 = 0;
                        barrier2 = 0;
                    }
                    else
                    {
                        if (optiontype.ToUpper() == "CALL" || optiontype.ToUpper() == "PUT")
                        {
                            barrier1 = 0;
                            barrier2 = 0;
                        }

                        else
                        {
                            // The KIKO, RKIKO and DK cases use the same barrier order as
                            // SetOptionDetails.
                            if (optiontype.ToUpper() == "RKO+KI" || optiontype.ToUpper() == "RKOKIC" || optiontype.ToUpper() == "KIKOC")
                            {
                                barrier2 = KObarrier;
                                barrier1 = KIbarrier;
                            }
                            else
                            {
                                if (optiontype.ToUpper() == "RKI+KOC" || optiontype.ToUpper() == "RKIKOC" || optiontype.ToUpper() == "RKIKOC")
                                {
                                    barrier2 = KIbarrier;
                                    barrier1 = KObarrier;
                                }

                                else
                                {
                                    if (optiontype.ToUpper() == "RKOP+KI" || optiontype.ToUpper() == "RKOKIP" || optiontype.ToUpper() == "KIKOP")
                                    {
                                        barrier2 = KIbarrier;
                                        barrier1 = KObarrier;
                                    }
                                    else
                                    {
                                        if (optiontype.ToUpper() == "RKI+KOP" || optiontype.ToUpper() == "RKIKOP" || optiontype.ToUpper() == "RKIKOP")
                                        {
                                            barrier2 = KObarrier;
                                            barrier1 = KIbarrier;
                                        }
                                        else
                                        {
                                            if (optiontype.ToUpper() == "DKOP" || optiontype.ToUpper() == "DKOC" || optiontype.ToUpper() == "DKIP" || optiontype.ToUpper() == "DKIC")
                                            {
                                                barrier2 = upperBarrier;
                                                barrier1 = lowerBarrier;
                                            }
                                            else
                                            {
                                                // From here matching is exact and case-sensitive, as
                                                // in SetOptionDetails.
                                                switch (optiontype)
                                                {
                                                    case "Digital Call":
                                                        barrier1 = 0;
                                                        barrier2 = 0;
                                                        break;
                                                    case "Digital Put":
                                                        barrier1 = 0;
                                                        barrier2 = 0;
                                                        break;

                                                    case "OT1C":
                                                        barrier1 = barrier;
                                                        barrier2 = 0;
                                                        break;

                                                    case "OT2C":
                                                        barrier1 = barrier;
                                                        barrier2 = 0;
                                                        break;
                                                    case "OTCP":
                                                        barrier1 = barrier;
                                                        barrier2 = 0;
                                                        break;
                                                    case "DDT":
                                                        barrier2 = upperBarrier;
                                                        barrier1 = lowerBarrier;
                                                        break;
                                                    case "DDT2":
                                                        barrier2 = upperBarrier;
                                                        barrier1 = lowerBarrier;
                                                        break;
                                                    case "DDN":
                                                        barrier2 = upperBarrier;
                                                        barrier1 = lowerBarrier;
                                                        break;
                                                    case "DDN2":
                                                        barrier2 = upperBarrier;
                                                        barrier1 = lowerBarrier;
                                                        break;
                                                    case "NT":
                                                        barrier1 = barrier;
                                                        barrier2 = 0;
                                                        break;
                                                    case "DNT":
                                                        barrier2 = upperBarrier;
                                                        barrier1 = lowerBarrier;
                                                        break;
                                                    case "DNT2":
                                                        barrier2 = upperBarrier;
                                                        barrier1 = lowerBarrier;
                                                        break;

                                                    case "KIDC":
                                                        barrier1 = KIbarrier;
                                                        barrier2 = KObarrier;
                                                        break;
                                                    case "KIDP":
                                                        barrier1 = KIbarrier;
                                                        barrier2 = KObarrier;
                                                        break;
                                                    case "DIGC":
                                                        barrier1 = KIbarrier;
                                                        barrier2 = KObarrier;
                                                        break;
                                                    case "DIGC2":
                                                        barrier1 = KIbarrier;
                                                        barrier2 = KObarrier;
                                                        break;
                                                    case "DIGP":
                                                        barrier1 = KIbarrier;
                                                        barrier2 = KObarrier;
                                                        break;
                                                    case "DIGP2":
                                                        barrier1 = KIbarrier;
                                                        barrier2 = KObarrier;
                                                        break;
                                                    case "DT":
                                                        barrier2 = upperBarrier;
                                                        barrier1 = lowerBarrier;
                                                        break;
                                                    // Every spelling of a single-barrier code maps in
                                                    // types to KIbarrier and out types to KObarrier as
                                                    // barrier1; Reverse and Standard differ only in name
                                                    // here.
                                                    case "Reverse DAIC":
                                                    case "R DAIC":
                                                    case "RDAIC":
                                                    case "ReverseDAIC":
                                                        barrier1 = KIbarrier;
                                                        break;
                                                    case "Standard DAIC":
                                                    case "S DAIC":
                                                    case "SDAIC":
                                                    case "StandardDAIC":
                                                        barrier1 = KIbarrier;
                                                        break;
                                                    case "ReverseDAOC":
                                                    case "Reverse DAOC":
                                                    case "RDAOC":
                                                    case "R DAOC":
                                                        barrier1 = KObarrier;
                                                        break;
                                                    case "StandardDAOC":
                                                    case "Standard DAOC":
                                                    case "SDAOC":
                                                    case "S DAOC":
                                                        barrier1 = KObarrier;
                                                        break;

                                                    case "Reverse DAIP":
                                                    case "R DAIP":
                                                    case "RDAIP":
                                                    case "ReverseDAIP":
                                                        barrier1 = KIbarrier;
                                                        break;
                                                    case "Standard DAIP":
                                                    case "S DAIP":
                                                    case "SDAIP":
                                                    case "StandardDAIP":
                                                        barrier1 = KIbarrier;
                                                        break;
                                                    case "Reverse DAOP":
                                                    case "RDAOP":
                                                    case "R DAOP":
                                                    case "ReverseDAOP":
                                                        barrier1 = KObarrier;
                                                        break;
                                                    case "Standard DAOP":
                                                    case "S DAOP":
                                                    case "SDAOP":
                                                    case "StandardDAOP":
                                                        barrier1 = KObarrier;
                                                        break;

                                                    case "Reverse UAIC":
                                                    case "RUAIC":
                                                    case "R UAIC":
                                                    case "ReverseUAIC":

                                                        barrier1 = KIbarrier;
                                                        break;
                                                    case "Standard UAIC":
                                                    case "SUAIC":
                                                    case "S UAIC":
                                                    case "StandardUAIC":
                                                        barrier1 = KIbarrier;
                                                        break;
                                                    case "Reverse UAOC":
                                                    case "RUAOC":
                                                    case "R UAOC":
                                                    case "ReverseUAOC":
                                                        barrier1 = KObarrier;
                                                        break;
                                                    case "Standard UAOC":
                                                    case "SUAOC":
                                                    case "S UAOC":
                                                    case "StandardUAOC":
                                                        barrier1 = KObarrier;
                                                        break;

                                                    case "Reverse UAIP":
                                                    case "RUAIP":
                                                    case "R UAIP":
                                                    case "ReverseUAIP":
                                                        barrier1 = KIbarrier;
                                                        break;
                                                    case "Standard UAIP":
                                                    case "StandardUAIP":
                                                    case "S UAIP":
                                                    case "SUAIP":
                                                        barrier1 = KIbarrier;
                                                        break;
                                                    case "Reverse UAOP":
                                                    case "RUAOP":
                                                    case "R UAOP":
                                                    case "ReverseUAOP":
                                                        barrier1 = KObarrier;
                                                        break;
                                                    case "Standard UAOP":
                                                    case "SUAOP":
                                                    case "S UAOP":
                                                    case "StandardUAOP":
                                                        barrier1 = KObarrier;
                                                        break;
                                                }

                                            }

                                        }

                                    }
                                }
                            }
                        }
                    }
                    // Logs the caller's type text after the barriers are set.
                    oLogger.LogInformationMessage("Function SetOptionDetails, option type is  " + optiontype);
                }
            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("Error on Function SetOptionDetails : " + ex.ToString());
                throw ex;
            }
        }
    }
}
