using System;
using PelroRio.DataContracts.Maths;
using PelroRio.Services.VolQuery;
using PelroRio.Services.Maths;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Activation;


namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        #region interFace Implementation

#if MISSING_IN_CODE
        /// <summary>
        /// Returns the raw volatility array filled by the vol lookup for a single expiry equal to
        /// the forward days, with zero spot.
        /// </summary>
        public double[] GetVol(string ForwwadDays, string entityID, string CcyPair, string User)
        {
            try
            {
                AF = new AdditionalFunction();
                // Arrays of 1000 slots give the lookup room to write per-fixing values; only slot
                // 0 is set here.
                double[] oVol = new double[1000];
                double spot = Convert.ToDouble(0);
                double fp = Convert.ToDouble(0);
                double[] FwdDays = new double[1000];
                // The forward days string doubles as the expiry and the first fixing day, so both
                // are the same tenor.
                FwdDays[0] = Convert.ToDouble(ForwwadDays);
                double ExpiryDay = Convert.ToDouble(ForwwadDays);
                double NotionaleperFix = 0;
                int EntityID = Convert.ToInt32(entityID);
                string PricingModel = "";
                string BarrierStyle = "";
                string LinearInterpol = "";
                string LiborPta = "";
                string spec_db = "";
                string ccyPair = "";
                string optionType = "";
                string Premccy = "";
                string VolConv = "";
                double Basis1 = 0;
                double Basis2 = 0;
                double IR1 = 0;
                double IR2 = 0;
                double Vol = 0;
                double TimeToSpotDays = 0;
                double TimeToExpiryDays = 0;
                double TimeToDelvDays = 0;
                double USDCCy = 0;
                double[] fixingDays = new double[1000];
                fixingDays[0] = ExpiryDay;
                double Premopt = 0;
                double[] adjSpot = new double[1000];
                adjSpot[0] = fp;

                // VolConfig must run first: it fills the pricing model, conventions and bases that
                // the vol lookup reads.
                AF.VolConfig(EntityID, CcyPair, ref BarrierStyle, ref VolConv, ref PricingModel, ref LinearInterpol, ref ccyPair, ref spec_db, ref optionType, ref LiborPta, ref Premccy, ref Basis1, ref Basis2);
                AF.PELRORIO_GET_VOL(CcyPair, "Call", ccyPair, fixingDays, FwdDays, ExpiryDay, adjSpot, spot, Basis1, Basis2, spec_db, optionType, User, entityID, PricingModel, LinearInterpol, ref IR1, ref IR2, ref NotionaleperFix, ref Vol, "BUY", VolConv, BarrierStyle, LiborPta, Premccy, ref TimeToSpotDays, ref TimeToExpiryDays, ref TimeToDelvDays, ref Premopt, ref USDCCy, ref oVol);
                return oVol;
            }
            catch (Exception ex)
            {
                // Errors are logged in full and rethrown wrapped as a service exception so clients
                // receive a fault.
                objLog.LogErrorMessage(ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                // AF is a shared field; it is cleared on every exit, so overlapping calls on the
                // same instance can see it replaced or null.
                AF = null;
            }
        }
#endif


#if MISSING_IN_CODE
        /// <summary>
        /// Same lookup as GetVol, but returns only the two interest rates and a trailing zero.
        /// </summary>
        public double[] IRCalculation(string ForwwadDays, string entityID, string CcyPair, string User)
        {
            try
            {
                AF = new AdditionalFunction();
                double[] oVol = new double[1000];
                double spot = Convert.ToDouble(0);
                double fp = Convert.ToDouble(0);
                double[] FwdDays = new double[1000];
                FwdDays[0] = Convert.ToDouble(ForwwadDays);
                double ExpiryDay = Convert.ToDouble(ForwwadDays);
                double NotionaleperFix = 0;
                int EntityID = Convert.ToInt32(entityID);
                string PricingModel = "";
                string BarrierStyle = "";
                string LinearInterpol = "";
                string LiborPta = "";
                string spec_db = "";
                string ccyPair = "";
                string optionType = "";
                string Premccy = "";
                string VolConv = "";
                double Basis1 = 0;
                double Basis2 = 0;
                double IR1 = 0;
                double IR2 = 0;
                double Vol = 0;
                double TimeToSpotDays = 0;
                double TimeToExpiryDays = 0;
                double TimeToDelvDays = 0;
                double USDCCy = 0;
                double[] fixingDays = new double[1000];
                fixingDays[0] = ExpiryDay;
                double Premopt = 0;
                double[] adjSpot = new double[1000];
                adjSpot[0] = fp;

                AF.VolConfig(EntityID, CcyPair, ref BarrierStyle, ref VolConv, ref PricingModel, ref LinearInterpol, ref ccyPair, ref spec_db, ref optionType, ref LiborPta, ref Premccy, ref Basis1, ref Basis2);
                AF.PELRORIO_GET_VOL(CcyPair, "Call", ccyPair, fixingDays, FwdDays, ExpiryDay, adjSpot, spot, Basis1, Basis2, spec_db, optionType, User, entityID, PricingModel, LinearInterpol, ref IR1, ref IR2, ref NotionaleperFix, ref Vol, "BUY", VolConv, BarrierStyle, LiborPta, Premccy, ref TimeToSpotDays, ref TimeToExpiryDays, ref TimeToDelvDays, ref Premopt, ref USDCCy, ref oVol);
                // The third element is always zero.
                return new double[] { IR1, IR2, 0 };
            }
            catch (Exception ex)
            {
                objLog.LogErrorMessage(ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                AF = null;
            }
        }
#endif
        #endregion Interface iplementation

#if MISSING_IN_CODE
        /// <summary>
        /// Numeric inputs are parsed with the server culture; a null or malformed value throws and
        /// becomes a service fault.
        /// </summary>
        private string BarrierPremiumCalculation(string Spot, string Strike, string ForwardDays, string OptionDays, string DepositDays,
             string RMMargin, string CallPutFlag, string entityID, string CcyPair, string bankBuySell, string User, string SoftTenorCode, string CurrentDate,
             string KIBarrier, string KOBarrier, string barrier, string upperBarrier, string lowerBarrier, string NotionalAmount, string optiontype, string InvestmentCurrency, string premiumccy
            , string BarrierSytle, string PricingModel, string ConnectionTest, string rebate, string RR25, string BF25, string MarketValue, string VolInput)
        {
            try
            {
                AF = new AdditionalFunction();
                double proposedRR25 = 0;
                double proposedBF25 = 0;
                double proposedVolMid = 0;
                double Spot_F = Convert.ToDouble(Spot);
                double Strike_F = Convert.ToDouble(Strike);
                double ForwardDays_F = Convert.ToDouble(ForwardDays);
                double OptionDays_F = Convert.ToDouble(OptionDays);
                double DepositDays_F = Convert.ToDouble(DepositDays);
                double RMMargin_F = Convert.ToDouble(RMMargin);
                double KIBarrier_F = Convert.ToDouble(KIBarrier);
                double KOBarrier_F = Convert.ToDouble(KOBarrier);
                double NotionalAmount_F = Convert.ToDouble(NotionalAmount);
                double barrier_F = Convert.ToDouble(barrier);
                double upperBarrier_F = Convert.ToDouble(upperBarrier);
                double lowerBarrier_F = Convert.ToDouble(lowerBarrier);
                bool ConnectionTest_B = Convert.ToBoolean(ConnectionTest);
                double rebate_D = Convert.ToDouble(rebate);
                // "Y"/"YES" means market values are used and the proposed risk reversal, butterfly
                // and mid vol are sent as zero. Any other value, including "N"/"NO", only differs
                // in that "N"/"NO" parses the proposals; other values also send zeros.
                if (MarketValue.ToUpper() == "Y" || MarketValue.ToUpper() == "YES")
                {
                    proposedRR25 = 0;
                    proposedBF25 = 0;
                    proposedVolMid = 0;
                }
                else if (MarketValue.ToUpper() == "N" || MarketValue.ToUpper() == "NO")
                {
                    proposedRR25 = Convert.ToDouble(RR25);
                    proposedBF25 = Convert.ToDouble(BF25);
                    proposedVolMid = Convert.ToDouble(VolInput);
                }

                return AF.GetBarrierCalculation(Spot_F, Strike_F, ForwardDays_F, OptionDays_F, DepositDays_F, RMMargin_F, CallPutFlag,
                    entityID, CcyPair, bankBuySell, User, SoftTenorCode, CurrentDate, KIBarrier_F, KOBarrier_F, barrier_F, upperBarrier_F,
                    lowerBarrier_F, NotionalAmount_F, optiontype, InvestmentCurrency, premiumccy, BarrierSytle, PricingModel, ConnectionTest_B, rebate_D, proposedRR25, proposedBF25, MarketValue, proposedVolMid);
            }
            catch (Exception ex)
            {
                objLog.LogErrorMessage(ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                AF = null;
            }
        }
#endif

#if MISSING_IN_CODE
        /// <summary>
        /// Differential-evolution Heston calibration; population, generation, crossover and
        /// mutation settings are parsed and passed through.
        /// </summary>
        private string HestonDECalculation(string Spot, string CcyPair, string StartValues, string Abscissa2Use, string Daybasis, string CallAndPut
            , string NumbersOfGeneration, string NumbersOfPopulation, string CrossOverRatios, string Mutationfactor, string ConnectionTest)
        {
            try
            {
                AF = new AdditionalFunction();
                double Spot_F = Convert.ToDouble(Spot);
                int Abscissa2Use_I = Convert.ToInt32(Abscissa2Use);
                int Daybasis_I = Convert.ToInt32(Daybasis);
                int NumbersOfGeneration_I = Convert.ToInt32(NumbersOfGeneration);
                int NumbersOfPopulation_I = Convert.ToInt32(NumbersOfPopulation);
                double CrossOverRatios_D = Convert.ToDouble(CrossOverRatios);
                double Mutationfactor_D = Convert.ToDouble(Mutationfactor);
                bool ConnectionTest_B = Convert.ToBoolean(ConnectionTest);
                // Accepts "1" or any casing of "true" as true; everything else, including "0" and
                // empty, becomes false.
                if (CallAndPut == "1" || CallAndPut == "True" || CallAndPut.ToUpper() == "TRUE")
                {
                    CallAndPut = "True";
                }
                else
                {
                    CallAndPut = "False";
                }
                bool CallAndPut_B = Convert.ToBoolean(CallAndPut);

                return AF.GetHestonDECalculation(ConnectionTest_B, CcyPair, StartValues, Spot_F, Abscissa2Use_I, Daybasis_I, CallAndPut_B, NumbersOfGeneration_I, NumbersOfPopulation_I, CrossOverRatios_D, Mutationfactor_D);
            }
            catch (Exception ex)
            {
                objLog.LogErrorMessage(ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                AF = null;
            }
        }
#endif

        /// <summary>
        /// The asset, spot, domestic and foreign rate lists are comma-separated and matched by
        /// position; a shorter spot or rate list throws an index error.
        /// </summary>
        private string HestonCuiCalculation(string ConnectionTest, string AssetList, string StartValues, string Spot, string Abscissa2Use, string Daybasis, string DomesticRate, string ForeignRate, string FX_Equity = "Equity")
        {
            HestonCuiCalibration obj = null;
            try
            {
                string results = "";
                obj = new HestonCuiCalibration();
                bool connectiontest_B = Convert.ToBoolean(ConnectionTest);
                int abscissa2use_I = Convert.ToInt32(Abscissa2Use);
                double Daybasis_D = Convert.ToDouble(Daybasis);
                string abc = "";
                for (int i = 0; i < AssetList.Split(',').Length; i++)
                {
                    results = results + "~" + obj.HestonCui(AssetList.Split(',')[i], StartValues, Convert.ToDouble(Spot.Split(',')[i]), abscissa2use_I, Daybasis_D,
                        Convert.ToDouble(DomesticRate.Split(',')[i]), Convert.ToDouble(ForeignRate.Split(',')[i]), FX_Equity);
                }
                return results;
            }
            catch (Exception ex)
            {
                objLog.LogErrorMessage(ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                obj = null;
            }
        }

#if MISSING_IN_CODE
        /// <summary>
        /// ConnectionTest is parsed, so a value that is not a boolean fails the call even though
        /// the flag is not passed on.
        /// </summary>
        private string HestonMontecarloCalculation(string seeded, string initialSpot, string rate, string dividendYield, string totalTenor, string simulations,
            string init_Expression, string path_Expression, string payoff_Expression, string currencyStr, string greekListcsv,
            string AssetList, string Method, string ConnectionTest, string EntityID, string FX_Equity, string NumberOfUnderlyings = "1", string correlation = "1", string startDay = "1")
        {
            try
            {
                AF = new AdditionalFunction();
                bool ConnectionTest_B = Convert.ToBoolean(ConnectionTest);
                DatabaseFunctions DBFun = new DatabaseFunctions();
                ServiceFunctions.HestonMonteCarloQE obj = new ServiceFunctions.HestonMonteCarloQE();
                // The sixth argument is always an empty string.
                return obj.getHestonPricingForGMC(seeded, initialSpot, startDay, rate, dividendYield, "", totalTenor, NumberOfUnderlyings, correlation, simulations, init_Expression, path_Expression, payoff_Expression,
                    currencyStr, greekListcsv, AssetList, Method, FX_Equity);
            }
            catch (Exception ex)
            {
                objLog.LogErrorMessage(ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                AF = null;
            }
        }
#endif

#if MISSING_IN_CODE
        /// <summary>
        /// Only the connection test flag is parsed here; all other inputs go to the back-solve as
        /// text.
        /// </summary>
        private string FXFPBackSolveCalculation(string SoftTenorCode, string currentDate, string assetPair, string buySell
            , string conversionRate1, string conversionRate2, string conversionRate3, string referenceRate, string barrierRate
            , string settlementFrequency, string fixingFrequency, string investmentCurrency, string yearBasis
            , string TotalInvAmount, string EntityID, string solveFor, string PricingModel, string TemplateCode_VegaRangeByCcyPair
            , string TemplateCode_VegaRangeByTenor, string TemplateCode_VegaRangeByNotional, string TemplateCode_VegaRangeByOption
            , string showDebugMsgYN, string debugLogPath, string ReferencePrice, string no_of_Fixings, string ConnectionTest)
        {
            try
            {
                AF = new AdditionalFunction();
                bool ConnectionTest_B = Convert.ToBoolean(ConnectionTest);
                return AF.GetFXFPBackSolveCalculation(SoftTenorCode, currentDate, assetPair, buySell, conversionRate1,
                conversionRate2, conversionRate3, referenceRate, barrierRate, settlementFrequency, fixingFrequency,
                investmentCurrency, yearBasis, TotalInvAmount, EntityID, solveFor, PricingModel, TemplateCode_VegaRangeByCcyPair,
                TemplateCode_VegaRangeByTenor, TemplateCode_VegaRangeByNotional, TemplateCode_VegaRangeByOption, showDebugMsgYN,
                debugLogPath, ReferencePrice, no_of_Fixings, ConnectionTest_B);
            }
            catch (Exception ex)
            {
                objLog.LogErrorMessage(ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                AF = null;
            }
        }
#endif



        /// <summary>
        /// Back-solves the strike that matches the given premium. Exceptions from parsing or the
        /// solver are not logged here.
        /// </summary>
        public string BacksolveForStrikeUsingIterations(string Spot, string CPFlag, string Forward_Day, string CcyPair, string ExpiryDays, string Ccy_Basis1, string Ccy_Basis2, string AP_User, string EntityID, string Premium, string BuySell)
        {
            PelroRio.Services.Maths.PelroRioMath objmath = new PelroRioMath();
            Backsolve_Strike_Using_Iterations_Response res = new Backsolve_Strike_Using_Iterations_Response();
            Backsolve_Strike_Using_Iterations_Request objRequest = new Backsolve_Strike_Using_Iterations_Request();


            #region Local Variable Declaration

            double Spot1 = Convert.ToDouble(Spot);

            double Expiry1 = Convert.ToDouble(ExpiryDays);

            double Forwarddays1 = Convert.ToDouble(Forward_Day);

            double Expiryday_inp = Convert.ToDouble(ExpiryDays);

            double CcyBasis11 = Convert.ToDouble(Ccy_Basis1);

            double CcyBasis21 = Convert.ToDouble(Ccy_Basis2);

            double[] f_set = new double[10];
            f_set[0] = Convert.ToDouble(ExpiryDays);

            double[] f_Fwdd = new double[10];
            f_Fwdd[0] = Convert.ToDouble(Forward_Day);

            double IR1 = 0;

            double IR2 = 0;

            double IR3 = 0;

            // Adjusted spot slots are seeded with the zero rates; only the first three of the ten
            // slots are set.
            double[] adjSpot = new double[10];
            adjSpot[0] = Convert.ToDouble(IR1);
            adjSpot[1] = Convert.ToDouble(IR2);
            adjSpot[2] = Convert.ToDouble(IR3);

            double[] Todtospot = new double[10];
            Todtospot[0] = 0;

            // Daily basis factor is 365 over the first currency's basis; a basis of 360 gives
            // about 1.0139. A basis of zero gives infinity rather than an exception.
            double d_basis = 365 / Convert.ToDouble(CcyBasis11);

            // Missing or empty entity configuration falls back to method "1"; likewise the vol
            // source mode below falls back to "DCD".
            string volqueryMethodType = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("volQueryMethodType", Convert.ToInt32(EntityID), "");
            if (volqueryMethodType == null || volqueryMethodType == "")
            {
                volqueryMethodType = "1";
            }
            // An empty buy/sell side is treated as a bank buy.
            if (BuySell.ToUpper() == "") { BuySell = "BUY"; }
            string QType1 = "";
            // Bank buys are quoted on the bid and sells on the ask for both calls and puts. Any
            // other combination of flags leaves the quote type empty.
            if ((CPFlag.ToUpper() == "CALL" || CPFlag == "C") && (BuySell.ToUpper() == "BUY" || BuySell == "B"))
            {
                QType1 = "BID";
            }
            else if ((CPFlag.ToUpper() == "CALL" || CPFlag == "C") && (BuySell.ToUpper() == "SELL" || BuySell == "S"))
            {
                QType1 = "ASK";
            }
            else if ((CPFlag.ToUpper() == "PUT" || CPFlag == "P") && (BuySell.ToUpper() == "BUY" || BuySell == "B"))
            {
                QType1 = "BID";
            }
            else if ((CPFlag.ToUpper() == "PUT" || CPFlag == "P") && (BuySell.ToUpper() == "SELL" || BuySell == "S"))
            {
                QType1 = "ASK";
            }


            string ignvol_TSD = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("GetVolSourceMode", Convert.ToInt32(EntityID), "");

            if (ignvol_TSD == null || ignvol_TSD == "")
            {
                ignvol_TSD = "DCD";
            }
            #endregion

            objRequest.Adjspot = adjSpot;
            objRequest.adjustedSpread = 0;
            objRequest.AP_User = AP_User;
            objRequest.CcyBasis1 = CcyBasis11;
            objRequest.CcyBasis2 = CcyBasis21;
            objRequest.CcyPair = CcyPair;
            objRequest.CPFlag = CPFlag;
            objRequest.Premium = Convert.ToDouble(Premium);
            objRequest.CustomerYield = 0;
            objRequest.dailyBasisFactor = d_basis;
            objRequest.EntityID = EntityID;
            objRequest.Expiry = Expiryday_inp;
            objRequest.FD = 0;
            objRequest.FixingDays = f_set;
            objRequest.ForwardDays = f_Fwdd;
            objRequest.IRIM = "";
            objRequest.MMSpread = 0;
            objRequest.notional = 0;
            objRequest.OptionPremBasedOn = "";
            objRequest.PremSpread = 0;
            objRequest.PremSpreadBasedOn = "";
            objRequest.Q = 0;
            objRequest.R = 0;
            objRequest.RMMargin = 0;
            objRequest.S0 = Spot1;
            objRequest.T_fwd = f_Fwdd[0] / CcyBasis11;
            // T_mat takes the forward days and T_set the expiry days, in years of the first
            // currency's basis as the solver reads them; T_fwd is the same forward value read from the array.
            objRequest.T_mat = Forwarddays1 / CcyBasis11;
            objRequest.T_set = Expiry1 / CcyBasis11;
            objRequest.Todtospot = Todtospot;
            objRequest.TSDFlag = ignvol_TSD;
            objRequest.USDNotional = 0;
            // The request is built as version 3 with all spreads, margins and notionals zero, so
            // the strike is solved from the premium alone.
            objRequest.Version = 3;
            objRequest.VIM = "";
            objRequest.Vol = 0;
            objRequest.VolqueryMethodType = volqueryMethodType;
            objRequest.volType_Bid_Mid_Ask = QType1;

            // The solved strike is returned as text using the server's current culture format.
            return objmath.Backsolve_Strike_Using_Iterations(objRequest).Strike.ToString().ToString();
        }

#if MISSING_IN_CODE
        /// <summary>
        /// SolveFor selects the barrier or strike back-solve; any other value returns an empty
        /// string. The result is "value;delta;vega".
        /// </summary>
        public string AccumBackSolve(string Spot, string Strike, string ExpiryDay, string forwdardDay, string Barrier,
            string PremiumPercentage, string Notionalperfixing, string settlement, string leverage, string Guarantee,
            string KO_Flag, string KO_freq, string AP_User, string OptionType, string CcyPair, string CPFlag, string EntityID, string BankBuySell, string SolveFor, string ProductType)
        {
            /*
             * this function will return "BackSolveValue", "Delta" and "Vega"
             * when solveFor = "BARRIER" it will call the PelroRio_FXAccumBackSolvePricingForBarrier returns "BackSolveBarrier"
             * when solveFor = "STRIKE" it will call the PelroRio_FXAccumBackSolvePricingForStrike returns "BackSolveStrike"
             */
            string result = "";

            double IR1 = 0;

            double IR2 = 0;

            double VolValue = 0;

            string ccyPair = "";

            double[] FixingDays = new double[2];
            FixingDays[0] = Convert.ToDouble(ExpiryDay);

            double[] FwdDays = new double[2];
            FwdDays[0] = Convert.ToDouble(forwdardDay);

            double[] adjSpot = new double[2];

            // When solving for the barrier, the volatility lookup is anchored at the strike
            // instead of the spot, so the smile is read at a different level for the same trade.
            if (SolveFor.ToUpper() == "BARRIER")
            {
                adjSpot[0] = Convert.ToDouble(Strike);
            }
            else
            {
                adjSpot[0] = Convert.ToDouble(Spot);
            }


            // Defaults of 360 stay in force if the currency pair lookup leaves the bases
            // untouched; VolConfig may overwrite them again afterwards.
            double Basis1 = 360;
            double Basis2 = 360;

            string PricingModel = "";
            string BarrierStyle = "";
            string LinearInterpol = "";

            string LiborPeriod = ""; string spec_db = "";
            string Premccy = "";
            string VolConv = "";
            string optiontype = "";

            double Vol = 0;

            double TimeToSpotDays = 0;
            double TimeToExpiryDays = 0;
            double TimeToDelvDays = 0;
            double Premopt = 0;

            double USDCCCY = 0;
            double[] decomp = new double[1000];
            double IR3 = 0;

            PelroRio.Services.Maths.PelroRioMath objmath = null;
            PelroRio.DataContracts.Maths.FXAccumBackSolveRequest objRequest = null;
            PelroRio.DataContracts.Maths.FXAccumBackSolveResponse objResult = null;

            try
            {
                AdditionalFunction AF = new AdditionalFunction();
                // Currency pair details fill the day-count bases first, then VolConfig reads the
                // configuration that the vol lookup depends on; the lookup needs both.
                AF.getCurrencyPairDetails(CcyPair, ref Basis1, ref Basis2);

                int entity_id = Convert.ToInt32(EntityID);

                AF.VolConfig(entity_id, CcyPair, ref BarrierStyle, ref VolConv, ref PricingModel, ref LinearInterpol, ref ccyPair, ref spec_db, ref optiontype, ref LiborPeriod, ref Premccy, ref Basis1, ref Basis2);

                AF.PELRORIO_GET_VOL(CcyPair, "Call", ccyPair, FixingDays, FwdDays, Convert.ToDouble(ExpiryDay), adjSpot, Convert.ToDouble(Spot), Basis1, Basis2, spec_db, optiontype, AP_User, EntityID, PricingModel, LinearInterpol, ref IR1, ref IR2, ref IR3, ref Vol, "BUY", VolConv, BarrierStyle, LiborPeriod, Premccy, ref TimeToSpotDays, ref TimeToExpiryDays, ref TimeToDelvDays, ref Premopt, ref USDCCCY, ref decomp);
                // The volatility used for the back-solve is read from the USDCCCY out-parameter,
                // in percent; it is divided by 100 when copied into the request.
                VolValue = USDCCCY;

                objRequest = new FXAccumBackSolveRequest();

                objResult = new FXAccumBackSolveResponse();

                objmath = new PelroRio.Services.Maths.PelroRioMath();

                objRequest.AP_User = AP_User;
                // Day counts become year fractions on a fixed 360-day year, whatever basis the
                // currency pair reports; 90 days gives 0.25.
                objRequest.ExpiryDay = Convert.ToDouble(ExpiryDay) / 360;
                objRequest.ForwardDay = Convert.ToDouble(forwdardDay) / 360;
                // Rates come back from the vol lookup in percent; 2.5 becomes 0.025.
                objRequest.IR1 = Convert.ToDouble(IR1 / 100);
                objRequest.IR2 = Convert.ToDouble(IR2 / 100);
                objRequest.Barrier = Convert.ToDouble(Barrier);
                objRequest.Guarantee = Convert.ToInt32(Guarantee);
                objRequest.Strike = Convert.ToDouble(Strike);
                objRequest.KOFlag = Convert.ToBoolean(KO_Flag);
                // KO frequency and settlement frequency are given in days and are scaled to years
                // the same way; 30 days gives about 0.0833.
                objRequest.KOFrequency = Convert.ToDouble(KO_freq) / 360;
                objRequest.Leverage = Convert.ToDouble(leverage);
                objRequest.Notionalperfixing = Convert.ToDouble(Notionalperfixing);
                objRequest.OptionType = OptionType;
                objRequest.PremiumPercentage = Convert.ToDouble(PremiumPercentage);
                objRequest.SettlementFrequency = Convert.ToDouble(settlement) / 360;
                objRequest.Spot = Convert.ToDouble(Spot);
                objRequest.Volatility = VolValue / 100;
                objRequest.Product = ProductType;
                if (SolveFor.ToUpper() == "BARRIER")
                {
                    objResult = objmath.PelroRio_FXAccumBackSolvePricingForBarrier(objRequest);
                    // Results are joined with semicolons using the server's current culture, so
                    // decimal separators follow that culture.
                    result = objResult.BackSolveBarrier.ToString() + ";" + objResult.Delta.ToString() + ";" + objResult.Vega.ToString();
                }
                else if (SolveFor.ToUpper() == "STRIKE")
                {
                    objResult = objmath.PelroRio_FXAccumBackSolvePricingForStrike(objRequest);
                    result = objResult.BackSolveStrike.ToString() + ";" + objResult.Delta.ToString() + ";" + objResult.Vega.ToString();
                }
            }
            catch (Exception ex)
            {
                // Rethrowing this way restarts the stack trace at this line, and nothing is
                // logged.
                throw ex;
            }
            finally
            {
                objResult = null;
                objRequest = null;
                objmath = null;
            }
            return result;
        }
#endif

#if MISSING_IN_CODE
        /// <summary>
        /// Returns "value;delta;vega" from the digital back-solve; SolveFor is passed through as
        /// given.
        /// </summary>
        public string DigitalBackSolvePricing(string Spot, string ExpiryDay, string forwdardDay, string LowerBarrier, string PremiumPercentage, string UpperBarrier, string OptionType
        , string CcyPair, string EntityID, string Product, string AP_User, string Rebate, string RebateCcy, string RebatePaidAt, string Notional, string MinCouponPerc
        , string MaxCouponPerc, string Strike, string Barrier, string SolveFor)
        {
            string result = "";

            double IR1 = 0;

            double IR2 = 0;

            double VolValue = 0;

            string ccyPair = "";

            double[] FixingDays = new double[2];
            FixingDays[0] = Convert.ToDouble(ExpiryDay);

            double[] Fwddays1 = new double[2];
            Fwddays1[0] = Convert.ToDouble(forwdardDay);

            double[] adjSpot = new double[2];

            adjSpot[0] = Convert.ToDouble(Spot);

            // Only the spot slot is used; the second slot is kept at zero.
            adjSpot[1] = 0;

            double Basis1 = 360;
            double Basis2 = 360;

            string PricingModel = "";
            string BarrierStyle = "";
            string LinearInterpol = "";

            string LiborPeriod = ""; string spec_db = ""; string Premccy = ""; string VolConv = ""; string optiontype = "";

            double Vol = 0;

            double TimeToSpotDays = 0;
            double TimeToExpiryDays = 0;
            double TimeToDelvDays = 0;
            double Premopt = 0;

            double USDCCCY = 0;

            double[] decomp = new double[1000];
            double IR3 = 0;

            PelroRio.DataContracts.Maths.FXBackSolveForDigitalPriceResponse objResult = null;
            PelroRio.DataContracts.Maths.FXBackSolveForDigitalPriceRequest objRequest = null;
            try
            {
                AdditionalFunction AF = new AdditionalFunction();
                AF.getCurrencyPairDetails(CcyPair, ref Basis1, ref Basis2);

                int entity_id = Convert.ToInt32(EntityID);

                AF.VolConfig(entity_id, CcyPair, ref BarrierStyle, ref VolConv, ref PricingModel, ref LinearInterpol, ref ccyPair, ref spec_db, ref optiontype, ref LiborPeriod, ref Premccy, ref Basis1, ref Basis2);

                AF.PELRORIO_GET_VOL(CcyPair, "Call", ccyPair, FixingDays, Fwddays1, Convert.ToDouble(ExpiryDay), adjSpot, Convert.ToDouble(Spot), Basis1, Basis2, spec_db, optiontype, AP_User, EntityID, PricingModel, LinearInterpol, ref IR1, ref IR2, ref IR3, ref Vol, "BUY", VolConv, BarrierStyle, LiborPeriod, Premccy, ref TimeToSpotDays, ref TimeToExpiryDays, ref TimeToDelvDays, ref Premopt, ref USDCCCY, ref decomp);
                // As in the accumulator back-solve, the volatility is taken from the USDCCCY
                // out-parameter and is in percent.
                VolValue = USDCCCY;

                objResult = new PelroRio.DataContracts.Maths.FXBackSolveForDigitalPriceResponse();
                objRequest = new PelroRio.DataContracts.Maths.FXBackSolveForDigitalPriceRequest();
                PelroRio.Services.Maths.PelroRioMath objmath = new PelroRio.Services.Maths.PelroRioMath();
                objRequest.AP_User = AP_User;
                objRequest.FixingDays = Convert.ToDouble(ExpiryDay);
                objRequest.Forwarddays = Convert.ToDouble(forwdardDay);
                objRequest.IR1 = Convert.ToDouble(IR1 / 100);
                objRequest.IR2 = Convert.ToDouble(IR2 / 100);
                objRequest.LowerBarrier = Convert.ToDouble(LowerBarrier);
                objRequest.UpperBarrier = Convert.ToDouble(UpperBarrier);
                objRequest.Optiontype = OptionType;
                // The premium is taken as a percentage and scaled to a fraction; 1.5 becomes
                // 0.015. The day counts below are passed on as raw days, unlike the accumulator
                // requests.
                objRequest.Premium = Convert.ToDouble(PremiumPercentage) / 100;
                objRequest.Product = Product;
                objRequest.Rebate = Convert.ToDouble(Rebate);
                objRequest.RebateCcy = RebateCcy;
                objRequest.RebatePaidAt = RebatePaidAt;
                objRequest.Spot = Convert.ToDouble(Spot);
                objRequest.Volatility = VolValue / 100;
                objRequest.Ccy1Basis = Basis1;
                objRequest.Ccy2Basis = Basis2;
                objRequest.Notional = Convert.ToDouble(Notional);
                objRequest.MaxCouponPerc = Convert.ToDouble(MaxCouponPerc);
                objRequest.MinCouponPerc = Convert.ToDouble(MinCouponPerc);
                objRequest.Strike = Convert.ToDouble(Strike);
                objRequest.Barrier = Convert.ToDouble(Barrier);
                objRequest.SolveFor = SolveFor;
                objResult = objmath.PelroRio_DigitalBacksolvePricing(objRequest);

                result = objResult.BacksolveValue.ToString() + ";" + objResult.Delta.ToString() + ";" + objResult.Vega.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objResult = null;
                objRequest = null;
            }

            return result;
        }
#endif

        /// <summary>
        /// All collar inputs are passed as text; parsing and validation happen in the pricer.
        /// </summary>
        public string FXCollarPricing(string SoftTenorCode, string lowerStrike, string upperStrike, string ProductType, string currentDate, string assetPair, string buySell
        , string settlementFrequency, string fixingFrequency, string notionalCurrency, string premiumCurrency, string yearBasis
        , string NotionalPerFix, string EntityID, string solveFor, string no_of_Fixings, string spot)

        {
            string functionReturnValue = "";
            PelroRio.DataContracts.Maths.FXCollarRequest objFXCollarRequest = null;


            try
            {
                PelroRio.DataContracts.Maths.FXCollarResponse objFXCollarResponse = new PelroRio.DataContracts.Maths.FXCollarResponse();
                objFXCollarRequest = new PelroRio.DataContracts.Maths.FXCollarRequest();

                PelroRio.Services.Maths.PelroRioMath obj = new PelroRio.Services.Maths.PelroRioMath();

                objFXCollarRequest.assetPair = assetPair;
                objFXCollarRequest.buySell = buySell;
                objFXCollarRequest.currentDate = currentDate;
                objFXCollarRequest.EntityID = EntityID;
                objFXCollarRequest.fixingFrequency = fixingFrequency;
                objFXCollarRequest.ProductType = ProductType;
                objFXCollarRequest.lowerStrike = lowerStrike;
                objFXCollarRequest.no_of_Fixings = no_of_Fixings;
                objFXCollarRequest.notionalCurrency = notionalCurrency;
                objFXCollarRequest.NotionalPerFix = NotionalPerFix;
                objFXCollarRequest.premiumCurrency = premiumCurrency;
                objFXCollarRequest.settlementFrequency = settlementFrequency;
                objFXCollarRequest.SoftTenorCode = SoftTenorCode;
                objFXCollarRequest.solveFor = solveFor;
                objFXCollarRequest.spot = spot;
                objFXCollarRequest.upperStrike = upperStrike;
                objFXCollarRequest.yearBasis = yearBasis;

                functionReturnValue = obj.PelroRio_FXCollarPricing(objFXCollarRequest).FXCollarPremium;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
#if MISSING_IN_CODE
                // Clears the shared AF field even though this method never sets it.
                AF = null;
#endif
                objFXCollarRequest = null;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Back-solves the other collar strike from the upfront amount; inputs are passed as text.
        /// </summary>
        public string FXBackSolveCollarPricing(string SoftTenorCode, string UpperorLowerStrike, string ProductType, string currentDate, string assetPair, string buySell
        , string settlementFrequency, string fixingFrequency, string notionalCurrency, string premiumCurrency, string yearBasis
        , string NotionalPerFix, string EntityID, string solveFor, string no_of_Fixings, string spot, string UpFront)

        {
            string functionReturnValue = "";
            PelroRio.DataContracts.Maths.FXCollarBackSolveRequest objFXCollarRequest = null;


            try
            {
                PelroRio.DataContracts.Maths.FXCollarBackSolveResponse objFXBackCollarResponse = new PelroRio.DataContracts.Maths.FXCollarBackSolveResponse();
                objFXCollarRequest = new PelroRio.DataContracts.Maths.FXCollarBackSolveRequest();

                PelroRio.Services.Maths.PelroRioMath obj = new PelroRio.Services.Maths.PelroRioMath();

                objFXCollarRequest.assetPair = assetPair;
                objFXCollarRequest.buySell = buySell;
                objFXCollarRequest.currentDate = currentDate;
                objFXCollarRequest.EntityID = EntityID;
                objFXCollarRequest.fixingFrequency = fixingFrequency;
                objFXCollarRequest.ProductType = ProductType;
                objFXCollarRequest.no_of_Fixings = no_of_Fixings;
                objFXCollarRequest.notionalCurrency = notionalCurrency;
                objFXCollarRequest.NotionalPerFix = NotionalPerFix;
                objFXCollarRequest.premiumCurrency = premiumCurrency;
                objFXCollarRequest.settlementFrequency = settlementFrequency;
                objFXCollarRequest.SoftTenorCode = SoftTenorCode;
                objFXCollarRequest.solveFor = solveFor;
                objFXCollarRequest.spot = spot;
                objFXCollarRequest.Upfront = UpFront;
                objFXCollarRequest.UpperorLowerStrike = UpperorLowerStrike;
                objFXCollarRequest.yearBasis = yearBasis;

                functionReturnValue = obj.PelroRio_FXCollarBackSolve(objFXCollarRequest).FXCollarBackSolve.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
#if MISSING_IN_CODE
                AF = null;
#endif
                objFXCollarRequest = null;
            }
            return functionReturnValue;
        }


#if MISSING_IN_CODE
        /// <summary>
        /// Returns "price;delta;vega" for an accumulator using a 360-day year for all tenors.
        /// </summary>
        public string FX_AccumPricing(string Spot, string Strike, string ExpiryDay, string ForwardDay, string Notionalperfixing, string SettlementFrequency, string Leverage
        , string Guarantee, string UpperBarrier, string KOFlag, string KOFrequency, string AP_User, string OptionType, string CcyPair, string CPFlag, string EntityID
        , string BankBuySell, string ProductType)
        {
            string result = "";

            double IR1 = 0;

            double IR2 = 0;

            double VolValue = 0;

            string ccyPair = "";

            double[] FixingDays = new double[2];
            FixingDays[0] = Convert.ToDouble(ExpiryDay);

            double[] FwdDays = new double[2];
            FwdDays[0] = Convert.ToDouble(ForwardDay);

            double[] adjSpot = new double[2];

            // The volatility lookup is anchored at the strike, not the spot.
            adjSpot[0] = Convert.ToDouble(Strike);



            double Basis1 = 360;
            double Basis2 = 360;

            string PricingModel = "";
            string BarrierStyle = "";
            string LinearInterpol = "";

            string LiborPeriod = ""; string spec_db = "";
            string Premccy = "";
            string VolConv = "";
            string optiontype = "";

            double Vol = 0;

            double TimeToSpotDays = 0;
            double TimeToExpiryDays = 0;
            double TimeToDelvDays = 0;
            double Premopt = 0;

            double USDCCCY = 0;
            double[] decomp = new double[1000];
            double IR3 = 0;

            PelroRio.Services.Maths.PelroRioMath objmath = null;
            PelroRio.DataContracts.Maths.FXAccumPriceResponse objResult = null;
            PelroRio.DataContracts.Maths.FXAccumPriceRequest objRequest = null;
            try
            {
                AdditionalFunction AF = new AdditionalFunction();
                AF.getCurrencyPairDetails(CcyPair, ref Basis1, ref Basis2);

                int entity_id = Convert.ToInt32(EntityID);

                AF.VolConfig(entity_id, CcyPair, ref BarrierStyle, ref VolConv, ref PricingModel, ref LinearInterpol, ref ccyPair, ref spec_db, ref optiontype, ref LiborPeriod, ref Premccy, ref Basis1, ref Basis2);

                // Accumulator pricing reads the volatility from the IR3 out-parameter (the
                // NotionaleperFix slot) and quotes it from the "SELL" side, unlike the back-solve
                // methods, which read USDCCCY and quote "BUY".
                AF.PELRORIO_GET_VOL(CcyPair, "Call", ccyPair, FixingDays, FwdDays, Convert.ToDouble(ExpiryDay), adjSpot, Convert.ToDouble(Spot), Basis1, Basis2, spec_db, optiontype, AP_User, EntityID, PricingModel, LinearInterpol, ref IR1, ref IR2, ref IR3, ref Vol, "SELL", VolConv, BarrierStyle, LiborPeriod, Premccy, ref TimeToSpotDays, ref TimeToExpiryDays, ref TimeToDelvDays, ref Premopt, ref USDCCCY, ref decomp);
                // The value arrives in percent; it is divided by 100 below, so 12.5 becomes 0.125.
                VolValue = IR3;

                objResult = new PelroRio.DataContracts.Maths.FXAccumPriceResponse();
                objRequest = new PelroRio.DataContracts.Maths.FXAccumPriceRequest();
                objmath = new PelroRio.Services.Maths.PelroRioMath();

                objRequest.AP_User = AP_User;
                objRequest.ExpiryDay = Convert.ToDouble(ExpiryDay) / 360;
                objRequest.ForwardDay = Convert.ToDouble(ForwardDay) / 360;
                objRequest.IR1 = Convert.ToDouble(IR1 / 100);
                objRequest.IR2 = Convert.ToDouble(IR2 / 100);
                objRequest.UpperBarrier = Convert.ToDouble(UpperBarrier);
                objRequest.Guarantee = Convert.ToInt32(Guarantee);
                objRequest.Strike = Convert.ToDouble(Strike);
                objRequest.KOFlag = Convert.ToBoolean(KOFlag);
                objRequest.KOFrequency = Convert.ToDouble(KOFrequency) / 360;
                objRequest.Leverage = Convert.ToDouble(Leverage);
                // The notional per fixing is converted to an integer here, while the back-solve
                // request keeps it as a double; a fractional or larger-than-int value throws.
                objRequest.Notionalperfixing = Convert.ToInt32(Notionalperfixing);
                objRequest.OptionType = OptionType;
                objRequest.SettlementFrequency = Convert.ToDouble(SettlementFrequency) / 360;
                objRequest.Spot = Convert.ToDouble(Spot);
                objRequest.Volatility = VolValue / 100;
                objRequest.Product = ProductType;

                // These adjustments run after the request fields have been filled, so they change
                // only the local IR1 and IR2, not what is sent to the pricer.
                if (ProductType == "AQ")
                {
                    IR1 = IR1 / 100;
                    IR2 = IR2 / 100;
                }
                if (ProductType == "DQ")
                {
                    // For "DQ" the two rates trade places, each scaled from percent to a fraction.
                    var tempIRDQ = IR2;
                    IR2 = IR1 / 100;
                    IR1 = tempIRDQ / 100;
                }

                objResult = objmath.PelroRio_AccumPricing(objRequest);
                result = objResult.Price.ToString() + ";" + objResult.Delta.ToString() + ";" + objResult.Vega.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objResult = null;
                objRequest = null;
            }
            return result;
        }
#endif

        #region HestonTestNewCode
        /// <summary>
        /// Differential-evolution Heston calibration of HestonDE (ServiceFunctions), its inputs parsed from text.
        /// </summary>
        public string HestonDE(string NG, string NP, string CR, string F, string StartValues, string AssetList, string S, string rf, string q, string ObjFun, string dayBasis, string FX_Equity)
        {
            return new ServiceFunctions.HestonDE().HestonCalibiration(Convert.ToInt32(NG), Convert.ToInt32(NP), Convert.ToDouble(CR), Convert.ToDouble(F), StartValues, AssetList,
                Convert.ToDouble(S), Convert.ToDouble(rf), Convert.ToDouble(q), Convert.ToInt32(ObjFun), dayBasis, FX_Equity);
        }

        /// <summary>
        /// The Heston Monte Carlo price and greeks (HestonMonteCarloQE) with the assets' stored Heston parameters.
        /// </summary>
        public string HestonMonteCarloPremium(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility,
          string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression,
          string path_Expression, string payoff_Expression, string currencyStr, string greekListcsv, string AssetList, string FX_Equity, string Method)
        {
            return new HestonMonteCarloQE().getHestonPricingForGMC(seeded, initialSpot, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations,
                init_Expression, path_Expression, payoff_Expression, currencyStr, greekListcsv, AssetList, Method, FX_Equity);
        }

        /// <summary>
        /// The same on the scenario cube (HestonMonteCarloCube): scenarioCSV holds the scenarios, "~"-separated.
        /// </summary>
        public string HestonMonteCarloPremiumCube(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility,
            string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression,
            string path_Expression, string payoff_Expression, string currencyStr, string greekListcsv, string AssetList, string Method, string FX_Equity = "Equity", string scenarioCSV = "")
        {
            return new HestonMonteCarloCube().getHestonPricingForGMCCube(seeded, initialSpot, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations,
                init_Expression, path_Expression, payoff_Expression, currencyStr, greekListcsv, AssetList, Method, FX_Equity, scenarioCSV);
        }

        /// <summary>
        /// Solves varName of the init expression so that the Heston price reaches targetPremium (HestonMonteCarloQE's solver).
        /// </summary>
        public string BackSolveHeston(string initExpression, string pathExpression, string payoffExpression,
            string correlationString, string riskFreeRateString, string divYieldString, string spotList, string volatility, string hardTenor, string basketSize, string solveFor, string targetPremium,
            string varName, string flatVolYN, string assetList, string solveForRoot, string iterations, string numsim, string FX_Equity, string Method)
        {
            return new HestonMonteCarloQE().SolveForUsingHeston(initExpression, pathExpression, payoffExpression, correlationString, riskFreeRateString, divYieldString, spotList, volatility,
                hardTenor, basketSize, solveFor, targetPremium, varName, flatVolYN, assetList, solveForRoot, Convert.ToInt32(iterations), Convert.ToInt32(numsim), Method, FX_Equity);
        }

        /// <summary>
        /// The double-Heston back-solve of PremiumCalculationsMonteCarlo, which holds it.
        /// </summary>
        public string BackSolveUsingDoubleHeston(string initExpression, string pathExpression, string payoffExpression, string CalibrateY_N, string AP_User,
            string ConnectionTest, string StartDay, string correlationString, string riskFreeRateString, string divYieldString, string spotList,
            string volatility, string totalTenor, string basketSize, string solveFor,
            string targetPremium, string varName, string assetList, string solveForRoot, string iterations, string numsim, string Method)
        {
            return new PremiumCalculationsMonteCarlo().BackSolveUsingDoubleHeston(initExpression, pathExpression, payoffExpression, CalibrateY_N, AP_User, ConnectionTest, StartDay,
                correlationString, riskFreeRateString, divYieldString, spotList, volatility, totalTenor, basketSize, solveFor, targetPremium, varName, assetList, solveForRoot, iterations, numsim, Method);
        }
        #endregion
    }
}
