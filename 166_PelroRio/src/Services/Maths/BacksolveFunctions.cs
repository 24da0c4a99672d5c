/*
 * Finds the option strike whose price matches a target premium, where the target comes from a
 * customer yield less margins and spreads or from a given Premium. It does this by repeating a
 * pricing-and-update pass until the strike stops moving. Entity configuration values choose how
 * the time fractions are rescaled, which premium formula applies, where the interest rates come
 * from, and whether each pass takes a local finite-difference step or calls Backsolve_BSCall_2T.
 * When Vol is not positive, every pass asks the volatility query for a vol at the current strike;
 * otherwise the caller's Vol is used throughout. Puts are solved on the inverted quote 1/S0, and
 * the result is inverted back before it is returned.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Holds the helper objects the strike backsolve calls into. They are created once per instance
    /// and reused on every call.
    /// </summary>
    class BacksolveFunctions
    {
        /// <summary>
        /// Logger used for the optional math trace and also for iteration messages that are written
        /// whatever the trace switch says.
        /// </summary>
        private Logger oLogger;
        private PelroRio.Services.Maths.Cap_Floor objcap_floor;
        private PelroRio.Services.Maths.BlackscholesFunctions objBlackscholesFunctions;
        /// <summary>
        /// Supplies the bid, mid and ask volatility for a strike, and rrMkt and bfMkt through ref
        /// arguments, when the caller passes no volatility.
        /// </summary>
        private PelroRio.Services.Maths.VolqueryCallFunctions objVolqueryCallFunctions;
        /// <summary>
        /// Only its Write_math_logs property is touched here, as the holder of the trace switch
        /// read from configuration.
        /// </summary>
        private PelroRio.Services.Maths.AdditionalFunctions objAdditionalFunctions;

        /// <summary>
        /// Each instance builds its own helpers; only AdditionalFunctions is given the logger.
        /// </summary>
        public BacksolveFunctions(Logger olog)
        {
            oLogger = olog;
            objBlackscholesFunctions = new BlackscholesFunctions();
            objcap_floor = new Cap_Floor();
            objVolqueryCallFunctions = new VolqueryCallFunctions();
            objAdditionalFunctions = new AdditionalFunctions(oLogger);
        }


        

        /// <summary>
        /// R, Q, the yield, margin and spread inputs arrive as percentages and are divided by 100
        /// inside; Vol is also divided by 100 before pricing. adjSpot, todToSpot, FixingDays and
        /// ForwardDays are used at index 0 only. Returns the strike in the original quote for calls
        /// and puts, or 0 when the target premium is not positive, the volatility is zero, or the
        /// strike has not settled within 100 passes; Vol is overwritten only on success.
        /// </summary>
        public double Backsolve_Strike_Using_Iterations(double S0
                                                  , string CPFlag
                                                  , double Q
                                                  , double R
                                                  , ref double Vol
                                                  , double T_set
                                                  , double T_mat
                                                  , double T_fwd
                                                  , double FD
                                                  , double RMMargin
                                                  , double MMSpread
                                                  , double PremSpread
                                                  , double CustomerYield
                                                  , string PremSpreadBasedOn
                                                  , string OptionPremBasedOn
                                                  , string volType_Bid_Mid_Ask
                                                  , string CcyPair
                                                  , string TSDFlag
                                                  , double Expiry
                                                  , double CcyBasis1
                                                  , double CcyBasis2
                                                  , string VIM
                                                  , string IRIM
                                                  , double[] FixingDays
                                                  , double[] ForwardDays
                                                  , string AP_User
                                                  , ref double[] adjSpot
                                                  , ref double[] todToSpot
                                                  , string EntityID
                                                  , double notional
                                                  , double USDNotional
                                                  , double adjustedSpread
                                                  , double dayBasisFactor
                                                  , string VolqueryMethodType
                                                  ,double Premium)
        {
            string print_math_logs = "";

            // Finite-difference step, also passed to Backsolve_BSCall_2T; this starting value is
            // always replaced below, either by the config value or by 0.000001.
            double ErrorTermforBSFormula = 0.0001;

            objAdditionalFunctions.Write_math_logs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0, "");


            // An empty Write_Math_DLL_Logs value turns the trace on; any value other than YES, in
            // any case, turns it off.
            if ((string.Compare(objAdditionalFunctions.Write_math_logs, "", true) == 0))
            {
                print_math_logs = "YES";
            }
            else
            {
                print_math_logs = objAdditionalFunctions.Write_math_logs;
            }





            // Input trace. FixingDays[0] and ForwardDays[0] are indexed here, so both arrays must
            // hold at least one element when tracing.
            if (string.Compare(print_math_logs, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("Backsolve_Strike_Using_Iterations_v3 Start ------------");
                oLogger.LogInformationMessage("CcyPair " + CcyPair);
                oLogger.LogInformationMessage("CPFlag " + CPFlag);
                oLogger.LogInformationMessage("S0 " + S0);
                oLogger.LogInformationMessage("Expiry " + Expiry);
                oLogger.LogInformationMessage("CcyBasis1 " + CcyBasis1);
                oLogger.LogInformationMessage("CcyBasis2 " + CcyBasis2);
                oLogger.LogInformationMessage("VIM " + VIM);
                oLogger.LogInformationMessage("IRIM " + IRIM);
                oLogger.LogInformationMessage("FixingDays " + FixingDays[0]);
                oLogger.LogInformationMessage("ForwardDays " + ForwardDays[0]);
                oLogger.LogInformationMessage("Q " + Q);
                oLogger.LogInformationMessage("R " + R);
                oLogger.LogInformationMessage("Vol " + Vol);
                oLogger.LogInformationMessage("T_set " + T_set);
                oLogger.LogInformationMessage("T_mat " + T_mat);
                oLogger.LogInformationMessage("Board Rate " + FD);
                oLogger.LogInformationMessage("RMMargin " + RMMargin);
                oLogger.LogInformationMessage("MMSpread " + MMSpread);
                oLogger.LogInformationMessage("PremSpread " + PremSpread);
                oLogger.LogInformationMessage("CustomerYield " + CustomerYield);
                oLogger.LogInformationMessage("PremSpreadBasedOn " + PremSpreadBasedOn);
                oLogger.LogInformationMessage("OptionPremBasedOn " + OptionPremBasedOn);
                oLogger.LogInformationMessage("PremSpread " + PremSpread);
                oLogger.LogInformationMessage("volType_Bid_Mid_Ask " + volType_Bid_Mid_Ask);
                oLogger.LogInformationMessage("TSDFlag " + TSDFlag);

                // Notional fields are traced only when VolqueryMethodType, trimmed, is not "1";
                // they are passed to the volatility query either way.
                if(!VolqueryMethodType.Trim().Equals("1"))
                {
                    oLogger.LogInformationMessage("notional " + notional);
                    oLogger.LogInformationMessage("USDNotional " + USDNotional);
                    oLogger.LogInformationMessage("adjustedSpread " + adjustedSpread);
                }


            }

            double iROnCurr1 = R / 100.0;
            double iROnCurr2 = Q / 100.0;
            // Convergence tolerance on the change in strike between passes; single-loop mode
            // replaces it with 1e-7 times the spot being solved on.
            double error = 0.00000001;
            int toUseForS = 0;
            // Counts completed passes; it also shrinks the step clamp in single-loop mode and
            // decides failure after the loop.
            int IterationCount = 0;
            string check = "";

            // With YES or Y, the non-principal premium formulas keep RMMargin out of their
            // denominator; principal-based formulas are the same either way.
            check = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseRMMarginToCalculateScaledUpYield", 0, "");

            string ErrorTermForBSFormulaFromConfig = "";

            ErrorTermForBSFormulaFromConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ErrorTermForBSFormula", 0, "");

            if (ErrorTermForBSFormulaFromConfig == "")
            {
                ErrorTermforBSFormula = 0.000001;
                oLogger.LogInformationMessage("Error term config Not Defined hence using value 0.00000001");
            }
            else
            {
                ErrorTermforBSFormula = Convert.ToDouble(ErrorTermForBSFormulaFromConfig);
            }

            // Percent inputs become fractions, so 0.5 becomes 0.005; the premium formulas below
            // expect fractions.
            PremSpread /= 100;
            FD /= 100;
            MMSpread /= 100;
            RMMargin /= 100;
            CustomerYield /= 100;

            // These three per-entity switches default to NO; Convert.ToInt32 requires EntityID to
            // be numeric text.
            string CalAdjustedSpotRateForMismatchSettlementDate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(EntityID), "NO");
            string settlement_basis = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SetYesforSettlementDaysbasisfactor", Convert.ToInt32(EntityID), "NO");
            string SetYestoUseInputIRsForBackSolveforStrike = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SetYestoUseInputIRsForBackSolveforStrike", Convert.ToInt32(EntityID), "NO");
            // Settlement-basis mode multiplies T_set and T_fwd by CcyBasis1/365; with CcyBasis1
            // 360, a T_set of 0.5 becomes about 0.4932. When the two bases differ, T_mat is
            // rebuilt as ForwardDays[0]/CcyBasis1, e.g. 181/360 ≈ 0.5028.
            if (settlement_basis.ToUpper() == "Y" || settlement_basis.ToUpper() == "YES")
            {
                T_set = T_set * CcyBasis1 / 365;
                T_fwd = T_fwd * CcyBasis1 / 365;
                if (CcyBasis1 != CcyBasis2)
                {
                    T_mat = ForwardDays[0] / CcyBasis1;
                }
            }
            else if (CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "Y" || CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "YES")
            {

            }
            else
            {
                // The default mode applies dayBasisFactor to exactly one time. It goes to T_set
                // when dayBasisFactor*365 equals CcyBasis1 under exact floating-point equality,
                // and to T_mat otherwise. T_mat feeds the premium formulas below.
                if ((dayBasisFactor * 365) == CcyBasis1)
                {
                    T_set = T_set * dayBasisFactor;
                }
                else
                {
                    T_mat = T_mat * dayBasisFactor;
                }
            }

            if (String.Compare(CPFlag, "CALL", true) == 0)
            {
                toUseForS = 1;
            }
            else
            {
                toUseForS = 1;
            }

            // IC is passed to the volatility query by ref, so any rewrite by the query carries
            // into later passes while CcyPair stays as given.
            string IC = "";
            IC = CcyPair;

            // Only element 0 of each array is used here: the vol arrays are filled by the query
            // and read by the bid/mid/ask choice.
            double[] Strike = new double[10];
            double[] Strike_1 = new double[10];
            double[] volBidByInput = new double[10];
            double[] volMidByInput = new double[10];
            double[] volAskByInput = new double[10];
            double rrMkt = 0;
            double bfMkt = 0;
            double backsolvedstrike_per_ = 0;

            // Mismatch-settlement mode, skipped in the block above, rescales here. For flags "PUT"
            // or "P" all three times are multiplied by CcyBasis2/CcyBasis1, and then T_set is
            // multiplied by CcyBasis1/365 for any flag. This runs before the premium is derived,
            // so the rescaled T_mat is the one the premium uses.
            if ((CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "Y") || (CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "YES"))
            {
                if ((CPFlag.ToUpper() == "PUT") || (CPFlag.ToUpper() == "P"))
                {
                    T_fwd *= CcyBasis2 / CcyBasis1;
                    T_set *= CcyBasis2 / CcyBasis1;
                    T_mat *= CcyBasis2 / CcyBasis1;
                }
                T_set = T_set * CcyBasis1 / 365;
            }

            // BS_Prem is the target price as a fraction of notional. A zero Premium means derive
            // it: T_mat times the yield left after RMMargin, MMSpread and FD, with PremSpread
            // divided out on a PREMIUM basis or subtracted otherwise. Non-principal premiums are
            // also divided by a yield term.
            double BS_Prem = 0;
            if (Premium == 0)
            {
                // Example with T_mat 0.5, yield 0.08, RMMargin 0.005, MMSpread 0.0025, FD 0.02 and
                // PremSpread 0.001: the bracket is 0.0525 and T_mat times it is 0.02625. The
                // principal PREMIUM case then gives 0.02625/1.001 ≈ 0.026224, and the principal
                // non-PREMIUM case gives 0.02625 - 0.001 = 0.02525.
                if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) == 0)
                {
                    if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                    {
                        if ((check.ToUpper() == "Y") || (check.ToUpper() == "YES"))
                        {
                            BS_Prem = T_mat * (CustomerYield - RMMargin - MMSpread - FD) / (1 + PremSpread);
                        }
                        else
                        {
                            BS_Prem = T_mat * (CustomerYield - RMMargin - MMSpread - FD) / (1 + PremSpread);
                        }
                    }
                    else
                    {
                        // Non-principal PREMIUM adds the yield over T_mat to the denominator, and
                        // without the check switch it takes RMMargin back out. With the example
                        // figures and the switch off: 0.02625/(1.001 + 0.04 - 0.0025) ≈ 0.025277.
                        if ((check.ToUpper() == "Y") || (check.ToUpper() == "YES"))
                        {
                            BS_Prem = T_mat * (CustomerYield - RMMargin - MMSpread - FD) / (1 + PremSpread + T_mat * CustomerYield);
                        }
                        else
                        {
                            BS_Prem = T_mat * (CustomerYield - RMMargin - MMSpread - FD) / (1 + PremSpread + T_mat * CustomerYield - T_mat * RMMargin);
                        }
                    }
                }
                else
                {
                    if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                    {
                        if ((check.ToUpper() == "Y") || (check.ToUpper() == "YES"))
                        {
                            BS_Prem = T_mat * (CustomerYield - RMMargin - MMSpread - FD) - PremSpread;
                        }
                        else
                        {
                            BS_Prem = T_mat * (CustomerYield - RMMargin - MMSpread - FD) - PremSpread;
                        }
                    }
                    else
                    {
                        // The same split for a subtracted spread. With the switch off and the
                        // example figures: (0.02625 - 0.001)/(1 + 0.075*0.5) = 0.02525/1.0375 ≈
                        // 0.024337.
                        if ((check.ToUpper() == "Y") || (check.ToUpper() == "YES"))
                        {
                            BS_Prem = (T_mat * (CustomerYield - RMMargin - MMSpread - FD) - PremSpread) / (1 + CustomerYield * T_mat);
                        }
                        else
                        {
                            BS_Prem = (T_mat * (CustomerYield - RMMargin - MMSpread - FD) - PremSpread) / (1 + (CustomerYield - RMMargin) * T_mat);
                        }
                    }
                }
            }
            else
            {
                // A given Premium skips every formula, including the check switch, and is only
                // converted from percent.
                BS_Prem = Premium / 100;
            }

            double BS_Prem_ticks;
            double S0Inverse = 0;
            // With YES or Y, each pass takes its own finite-difference step instead of calling
            // Backsolve_BSCall_2T.
            string CheckValGetErrFromConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BackSolve_SingleLoop", Convert.ToInt32(EntityID), "NO");

            if (string.Compare(print_math_logs, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("BS_Prem " + BS_Prem);
            }

            // Nothing to solve for a zero or negative target, so the method returns 0 before any
            // volatility query and leaves Vol unchanged.
            if (BS_Prem <= 0)
            {
                return (0);
            }

            // Any flag other than CALL or C, in any case, is handled as a put. The target is put
            // into price units by multiplying by the spot on the solved side. With S0 1.25 and
            // BS_Prem 0.02525, a call targets 0.0315625. A put works on 1/S0 = 0.8, targets 0.0202
            // and starts its strike at 0.8, while Strike_1 keeps the strike in the original quote
            // for volatility lookups.
            if ((String.Compare(CPFlag, "CALL", true) == 0) || (String.Compare(CPFlag, "C", true) == 0))
            {
                BS_Prem_ticks = BS_Prem * S0;
                Strike[0] = S0;
            }
            else
            {
                S0Inverse = 1 / S0;
                Strike[0] = S0Inverse;
                Strike_1[0] = S0;
                BS_Prem_ticks = BS_Prem * S0Inverse;
            }

            if (string.Compare(print_math_logs, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("BS_Prem_ticks " + BS_Prem_ticks);
            }

            double S_TM5 = 0;
            double volMktForBackSolve = 0;
            double toToUseForBSDiff = 0;
            // Spot on the solved side; it sizes the step clamp below and is the pricing spot in
            // single-loop mode.
            if ((CPFlag.ToUpper() == "CALL") || (CPFlag.ToUpper() == "C"))
            {
                toToUseForBSDiff = S0;
            }
            else
            {
                toToUseForBSDiff = S0Inverse;
            }

            double Strikefor_bs_diff_final;
            double backsolvedstrike_1_per;
            double bs_diffference = 0;
            double backsolvedStrike = 0;
            double toCalcuate_inStrike = 0;
            // The first step clamp is a twentieth of that spot, e.g. 1.25/20 = 0.0625 for a call.
            double toUseRatio = 100;
            double toUseDelta = toToUseForBSDiff / 20;
            double errorCurr = 0;
            double CcyBasis1New = 0;
            double strike = 0;
            // ForwardDays[0] is read here even when tracing is off, so ForwardDays must never be
            // empty.
            double Expiry_days = ForwardDays[0];
            double CcyBasis1ForIR = CcyBasis1;
            double CcyBasis2ForIR = CcyBasis2;
            double IR1forNewBasis = 0;
            double IR2forNewBasis = 0;


            // Year-basis mode first turns each percent rate into a simple rate over Expiry_days on
            // its own basis, (exp(rate*days/basis)-1)*basis/days. It then returns it to a
            // continuous fraction as ln(1+simple*CcyBasis1New/basis)/(CcyBasis1New/365). Example
            // for a call with Q 5, 365 days and CcyBasis1 360: the simple rate is about 5.1289,
            // CcyBasis1New is 360, and IR1forNewBasis ends near 0.050711. The results are
            // fractions, not percents.
            string CalInterestRatesUsingYearBasisForPremium = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalInterestRatesUsingYearBasisForPremium", Convert.ToInt32(EntityID), "NO");
            if ((CalInterestRatesUsingYearBasisForPremium.ToUpper() == "YES") || (CalInterestRatesUsingYearBasisForPremium.ToUpper() == "Y"))
            {
                    if (CPFlag.ToUpper() == "CALL" || CPFlag.ToUpper() == "C") 
                    {
                    
                        CcyBasis1New = ((Expiry_days / 365) * CcyBasis1ForIR);
                        IR1forNewBasis = ((System.Math.Exp((Q / 100) * Expiry_days / CcyBasis1ForIR) - 1) * CcyBasis1ForIR / Expiry_days) * 100;
                        IR1forNewBasis = System.Math.Log((1 + (IR1forNewBasis / 100) * (CcyBasis1New / CcyBasis1ForIR))) / ((CcyBasis1New) / 365);
                        IR2forNewBasis = ((System.Math.Exp((R / 100) * Expiry_days / CcyBasis2ForIR) - 1) * CcyBasis2ForIR / Expiry_days) * 100;
                        IR2forNewBasis = System.Math.Log((1 + (IR2forNewBasis / 100) * (CcyBasis1New / CcyBasis2ForIR))) / ((CcyBasis1New) / 365);

                    }
                    else
                    {
                        // Puts swap the two bases locally and read R before Q, so IR1forNewBasis
                        // comes from R and IR2forNewBasis from Q. These four log lines are written
                        // whether or not the trace switch is on.
                        double tempBasis;
                        tempBasis = CcyBasis1ForIR;
                        CcyBasis1ForIR = CcyBasis2ForIR;
                        CcyBasis2ForIR = tempBasis;
                    CcyBasis1New = ((Expiry_days / 365) * CcyBasis2ForIR);
                    IR1forNewBasis = ((System.Math.Exp((R / 100) * Expiry_days / CcyBasis2ForIR) - 1) * CcyBasis2ForIR / Expiry_days) * 100;
                    oLogger.LogInformationMessage("IR1 after using Log calculation  " + IR1forNewBasis);
                    IR1forNewBasis = System.Math.Log((1 + (IR1forNewBasis / 100) * (CcyBasis1New / CcyBasis1ForIR))) / ((CcyBasis1New) / 365);
                    oLogger.LogInformationMessage("IR1 after using Exp calculation  " + IR1forNewBasis);
                    IR2forNewBasis = ((System.Math.Exp((Q / 100) * Expiry_days / CcyBasis1ForIR) - 1) * CcyBasis1ForIR / Expiry_days) * 100;
                    oLogger.LogInformationMessage("IR2 after using Log calculation  " + IR2forNewBasis);
                    IR2forNewBasis = System.Math.Log((1 + (IR2forNewBasis / 100) * (CcyBasis1New / CcyBasis2ForIR))) / ((CcyBasis1New) / 365);
                    oLogger.LogInformationMessage("IR2 after using exp calculation  " + IR2forNewBasis);

                }
                
                
            }

            // Each pass records its starting strike, picks a volatility and two rates, then
            // updates Strike[0]. Passes repeat until the strike moves by no more than error or 101
            // passes have run. A strike that settles only on pass 101 still counts as a failure
            // below.
            do
            {
                
                // Reset on every pass before it is handed to the query by ref.
                string SawpPoints = string.Empty;
                
                // S_TM5 keeps the strike this pass starts from, for the convergence test and as
                // the base point of the single-loop step.
                S_TM5 = Strike[0]; 
                
                // With no usable caller volatility, the vol is queried at the current strike on
                // every pass, so it follows the strike as it moves. Calls query with Strike[0];
                // puts query with Strike_1[0], in the original quote.
                if (Vol <= 0.00000001)
                { 
                    //Start the call to calculate Vol for given strike
                    if ((String.Compare(CPFlag, "CALL", true) == 0) || (String.Compare(CPFlag, "C", true) == 0))
                    {
                        backsolvedstrike_per_ = objVolqueryCallFunctions.PELRORIO_GET_VOL_FROM_STRIKE_v2(ref IC
                                                                                               ,ref CPFlag
                                                                                               , ref TSDFlag
                                                                                               , ref Strike[0]
                                                                                               , ref Expiry
                                                                                               , ref S0
                                                                                               , ref rrMkt
                                                                                               , ref bfMkt
                                                                                               , ref CcyBasis1
                                                                                               , ref CcyBasis2
                                                                                               , ref VIM
                                                                                               , ref IRIM
                                                                                               , ref FixingDays[0]
                                                                                               , ref ForwardDays[0]
                                                                                               , volBidByInput
                                                                                               , volMidByInput
                                                                                               , volAskByInput
                                                                                               , ref AP_User
                                                                                               , ref SawpPoints
                                                                                               , ref adjSpot[0]
                                                                                               , ref todToSpot[0]
                                                                                               , EntityID
                                                                                               ,VolqueryMethodType
                                                                                               ,notional,
                                                                                               USDNotional,
                                                                                               adjustedSpread);
                    }
                    else
                    {
                        backsolvedstrike_per_ = objVolqueryCallFunctions.PELRORIO_GET_VOL_FROM_STRIKE_v2(ref IC
                                                                                              , ref CPFlag
                                                                                              , ref TSDFlag
                                                                                              , ref Strike_1[0]
                                                                                              , ref Expiry
                                                                                              , ref S0
                                                                                              , ref rrMkt
                                                                                              , ref bfMkt
                                                                                              , ref CcyBasis1
                                                                                              , ref CcyBasis2
                                                                                              , ref VIM
                                                                                              , ref IRIM
                                                                                              , ref FixingDays[0]
                                                                                              , ref ForwardDays[0]
                                                                                              , volBidByInput
                                                                                              , volMidByInput
                                                                                              , volAskByInput
                                                                                              , ref AP_User
                                                                                              , ref SawpPoints
                                                                                              , ref adjSpot[0]
                                                                                              , ref todToSpot[0]
                                                                                              , EntityID
                                                                                              ,VolqueryMethodType
                                                                                              ,notional,
                                                                                               USDNotional,
                                                                                               adjustedSpread);
                    }

                    // Only BID, MID or ASK, in any case, set the volatility. Any other value
                    // leaves volMktForBackSolve at 0, which makes the method return 0 after the
                    // loop.
                    if (String.Compare(volType_Bid_Mid_Ask, "BID", true) == 0)
                    {
                        volMktForBackSolve = volBidByInput[0];
                    }
                    else if (String.Compare(volType_Bid_Mid_Ask, "MID", true) == 0)
                    {
                        volMktForBackSolve = volMidByInput[0];
                    }
                    else if (String.Compare(volType_Bid_Mid_Ask, "ASK", true) == 0)
                    {
                        volMktForBackSolve = volAskByInput[0];
                    }
                    //end the call to calculate Vol for given strike

                    if ((CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "Y") || (CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "YES") ||
                        (SetYestoUseInputIRsForBackSolveforStrike.ToUpper() == "Y") || (SetYestoUseInputIRsForBackSolveforStrike.ToUpper() == "YES"))
                    {

                        // In mismatch or input-rate mode the caller's R and Q are used. When
                        // year-basis mode is also on they are replaced by its conversions, which
                        // are already fractions and so are not divided again.
                        iROnCurr1 = R / 100;
                        iROnCurr2 = Q / 100;

                        if ((CalInterestRatesUsingYearBasisForPremium.ToUpper() == "YES") || (CalInterestRatesUsingYearBasisForPremium.ToUpper() == "Y")) 
                        {
                            iROnCurr1 = IR2forNewBasis;
                            iROnCurr2 = IR1forNewBasis;
                        }

                    }
                    else
                {
                        // Otherwise the rates come from rrMkt and bfMkt, as the query filled them
                        // through its ref arguments, converted from percent.
                        iROnCurr2 = rrMkt / 100;
                        iROnCurr1 = bfMkt / 100;
                    }
                }
                else
                {
                    // A caller volatility stays fixed for every pass. A NaN R or Q falls back to
                    // bfMkt or rrMkt, but no query runs in this branch, so those are still 0 and
                    // that rate becomes 0.
                    volMktForBackSolve = Vol;
                    if (Double.IsNaN(R) == true)
                    {
                        iROnCurr1 = bfMkt / 100;
                    }
                    else
                    {
                        iROnCurr1 = R / 100;
                    }

                    if (Double.IsNaN(Q) == true)
                    {
                        iROnCurr2 = rrMkt / 100;
                    }
                    else
                    {
                        iROnCurr2 = Q / 100;
                    }

                }
                // Single-loop mode takes one finite-difference Newton step per pass. Let f be the
                // BSCall_2T value minus the target. f is evaluated at the current strike K and at
                // K+h, with h the error term, and the strike moves by f(K)*h/(f(K+h)-f(K)). Puts
                // swap the two rates first; every branch above reassigns both rates each pass, so
                // the swap is applied exactly once per pass.
                if ((CheckValGetErrFromConfig.ToUpper() == "YES") || (CheckValGetErrFromConfig.ToUpper() == "Y"))
                {
                    if ((CPFlag.ToUpper() == "CALL") || (CPFlag.ToUpper() == "C"))
                    {
                        toToUseForBSDiff = S0;
                        // The tolerance scales with the spot, e.g. 1.25 gives 1.25e-7.
                        error = 0.0000001 * toToUseForBSDiff;
                    }
                    else
                    {
                        toToUseForBSDiff = S0Inverse;
                        error = 0.0000001 * toToUseForBSDiff;
                        errorCurr = iROnCurr2;
                        iROnCurr2 = iROnCurr1;
                        iROnCurr1 = errorCurr;
                    }
                    Strikefor_bs_diff_final = S_TM5;
                    bs_diffference = objBlackscholesFunctions.BSCall_2T(toToUseForBSDiff
                                                                        , iROnCurr2
                                                                        , iROnCurr1
                                                                        , volMktForBackSolve / 100
                                                                        , T_set
                                                                        , Strikefor_bs_diff_final
                                                                        , T_fwd) - BS_Prem_ticks;

                    strike = Strikefor_bs_diff_final + ErrorTermforBSFormula;

                    backsolvedStrike = objBlackscholesFunctions.BSCall_2T(toToUseForBSDiff
                                                                        ,iROnCurr2
                                                                        ,iROnCurr1
                                                                        ,volMktForBackSolve / 100
                                                                        ,T_set, strike
                                                                        ,T_fwd) - BS_Prem_ticks;

                    // Example: with f(K) 0.002, f(K+h) 0.0019999 and h 0.000001, the step is
                    // 0.002*0.000001/(-0.0000001) = -0.02, so before clamping the strike rises by
                    // 0.02.
                    toCalcuate_inStrike = (bs_diffference * ErrorTermforBSFormula) / (backsolvedStrike - bs_diffference);


                    // The step is clamped to plus or minus toUseDelta*exp(-14*IterationCount/100),
                    // which shrinks each pass; the division is floating point because toUseRatio
                    // is a double. With toUseDelta 0.0625 the bound is 0.0625 on the first pass,
                    // about 0.0154 at count 10 and about 0.000057 at count 50.
                    double distance_from_implied_strike = toUseDelta * System.Math.Exp(-1 * 14 * IterationCount / toUseRatio);
                    toCalcuate_inStrike = System.Math.Min(System.Math.Max(toCalcuate_inStrike, -distance_from_implied_strike), distance_from_implied_strike);
                    backsolvedstrike_1_per = Strikefor_bs_diff_final - toCalcuate_inStrike;
                    Strike[0] = backsolvedstrike_1_per;
                    
                    // Keeps the original-quote strike in step for the next volatility query.
                    if ((CPFlag.ToUpper() != "CALL") && (CPFlag.ToUpper() != "C"))
                    {
                        Strike_1[0] = 1 / Strike[0];
                    }

                    IterationCount = IterationCount + 1;
                }
                else
                {
                    // Otherwise Backsolve_BSCall_2T is given the current strike and returns the
                    // next one, and the outer loop checks how far it moved. These messages are
                    // written even with the trace off.
                    oLogger.LogInformationMessage("/**********************************/");
                    if ((String.Compare(CPFlag, "CALL", true) == 0) || (String.Compare(CPFlag, "C", true) == 0))
                    {
                        Strike[0] = objBlackscholesFunctions.Backsolve_BSCall_2T(S0, Strike[0], iROnCurr1, iROnCurr2, volMktForBackSolve / 100, T_set, BS_Prem_ticks, T_fwd, ErrorTermforBSFormula);
                        oLogger.LogInformationMessage("iteration count:" + IterationCount);
                        oLogger.LogInformationMessage("strike:" + Strike[0]);
                        oLogger.LogInformationMessage("volatility:" + volMktForBackSolve);
                    }
                    else
                    {
                        // Puts in mismatch or input-rate mode pass the two rates in call order;
                        // all other puts pass them swapped.
                        if ((CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "Y") || (CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "YES") ||
                        (SetYestoUseInputIRsForBackSolveforStrike.ToUpper() == "Y") || (SetYestoUseInputIRsForBackSolveforStrike.ToUpper() == "YES"))
                        {
                            Strike[0] = objBlackscholesFunctions.Backsolve_BSCall_2T(S0Inverse, Strike[0], iROnCurr1, iROnCurr2, volMktForBackSolve / 100, T_set, BS_Prem_ticks, T_fwd, ErrorTermforBSFormula);
                        }
                        else
                        {
                            Strike[0] = objBlackscholesFunctions.Backsolve_BSCall_2T(S0Inverse, Strike[0], iROnCurr2, iROnCurr1, volMktForBackSolve / 100, T_set, BS_Prem_ticks, T_fwd, ErrorTermforBSFormula);
                        }                        
                        // Strike_1 follows the inverted strike, and the log shows the put strike
                        // in the original quote.
                        Strike_1[0] = 1 / Strike[0];
                        
                        oLogger.LogInformationMessage("iteration count:" + IterationCount);
                        oLogger.LogInformationMessage("strike:" + Strike_1[0]);
                        oLogger.LogInformationMessage("volatility:" + volMktForBackSolve);
                    }
                    IterationCount = IterationCount + 1;
                }
                
                
            } while ((IterationCount <= 100) && (System.Math.Abs(Strike[0] - S_TM5) > error));
            
            if (string.Compare(print_math_logs, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("iterationCount " + IterationCount);
                oLogger.LogInformationMessage("Backsolve Vol " + volMktForBackSolve);
                oLogger.LogInformationMessage("Backsolve_Strike_Using_Iterations_v3 End ------------");
            }
            // A zero volatility or a count above 100, meaning no convergence by pass 100, returns
            // 0 without writing Vol.
            if ((IterationCount > 100) || (volMktForBackSolve == 0))
            {
                return (0);
            }
            else
            {
                // On success Vol receives the last pass's volatility, undivided, so a queried vol
                // reaches the caller. A put's solved strike is inverted back, e.g. 0.8 becomes
                // 1.25.
                Vol = volMktForBackSolve;
                if ((String.Compare(CPFlag, "CALL", true) == 0) || (String.Compare(CPFlag, "C", true) == 0))
                {
                    return (Strike[0]);
                }
                else
                {
                    return (1 / Strike[0]);
                }
            }

        }
    }

}
