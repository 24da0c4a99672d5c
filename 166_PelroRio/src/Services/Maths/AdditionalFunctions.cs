/*
 * Prices an FX-style option through a shared Black-Scholes helper and turns the premium into
 * deposit yields; it also offers interpolation, spline and rate-conversion routines. The premium
 * methods divide percentage inputs by 100 and price a call or put with two time arguments, option
 * expiry and forward period. They express the price as a percentage of spot for calls or of strike
 * for puts, then annualize it over the deposit days and add board rate, money-market spread and
 * margin. Entity configuration flags, read on every call, decide deferred-premium growth, rate
 * conversion, truncation and which margins enter customer and total yield. The Write_math_logs
 * field is rewritten by each logging method, an empty logging setting turns tracing on, and the
 * interpolation helpers are stateless and expect knots sorted ascending.
 */
using System;
using System.Linq;
using PelroRio.DataContracts.Maths;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Every premium and yield method here returns 0 and hands its results back through ref
    /// parameters or a response object, so callers must read those rather than the return value.
    /// Only CubicSpline and the truncating premium method call other members of this class.
    /// </summary>
    public class AdditionalFunctions
    {
        /// <summary>
        /// Supplied by the caller and written to without a null check; because an empty logging
        /// setting enables tracing, a null logger makes the logging methods throw.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Created once in the constructor and reused by every pricing method; BSCall_2T and
        /// BSPut_2T are passed rates and volatility as proportions and both times as year
        /// fractions.
        /// </summary>
        private BlackscholesFunctions objBlackscholesFunctions;
        /// <summary>
        /// Public, and overwritten on entry by each logging method with the raw Write_Math_DLL_Logs
        /// value, so after a call it holds what that call read; concurrent calls on one instance
        /// share it.
        /// </summary>
        public string Write_math_logs = "";
        /// <summary>
        /// Stores the logger and builds the single Black-Scholes helper that all premium methods
        /// share.
        /// </summary>
        public AdditionalFunctions(Logger oLog)
        {
            oLogger = oLog;
            objBlackscholesFunctions = new BlackscholesFunctions();
        }
        /// <summary>
        /// Prices with BSCall_2T for calls and puts alike, then reports three values through ref:
        /// premium gets the raw price, BS_Premium_Perc gets it as a percentage of S0 (call) or X
        /// (put), and Annualized_BS_Premium_Enhanced gets that percentage as a proportion, grown by
        /// board-rate interest when deferred premium is enabled for the entity.
        /// </summary>
        public double CalPremium_V1(
                double S0, double X, double FwdDays, double OptionDays, double DepositDays,
                double Basis1, double Basis2,
                double Vol, double IR1, double IR2,
                string CPFlag, double BoardRate,
                string EntityID, ref double BS_Premium_Perc, ref double Annualized_BS_Premium_Enhanced, ref double premium)
        {

            long entityID = 0;
            // Convert.ToInt32 throws FormatException for non-numeric text and returns 0 for null;
            // the id selects which entity's configuration values are read below.
            entityID = Convert.ToInt32(EntityID);
            // Inputs arrive as percentages, so 5 becomes 0.05; volatility and board rate follow
            // the same rule.
            IR1 = IR1 / 100;//convert percentage into proportion
            IR2 = IR2 / 100;
            Vol = Vol / 100;
            BoardRate = BoardRate / 100;
            double T_opt = 0;
            double T_fwd = 0;
            double BSCall_2T = 0;
            // Option time is a year fraction on a fixed 365-day year whatever Basis1 holds, so 91
            // days gives about 0.2493.
            T_opt = OptionDays / 365;

            // ToUpper throws on a null flag; an empty flag is only defaulted to call after
            // pricing, so the default affects only the percentage conversion.
            CPFlag = CPFlag.ToUpper();
            T_fwd = FwdDays / 365;
            // Forward time also uses 365 days, so 182 forward days give about 0.4986; the call
            // pricer runs whatever CPFlag holds.
            BSCall_2T = objBlackscholesFunctions.BSCall_2T(S0, IR1, IR2, Vol, T_opt, X, T_fwd);

            // premium keeps the unscaled price before the percentage conversion below rewrites
            // BSCall_2T.
            premium = BSCall_2T;
            if (string.Compare(CPFlag, "", true) == 0)
            {
                CPFlag = "C";
            }
            //convert abs value to percentage
            //based on call or put, convert BSCall_2T into % 						
            if (string.Compare(CPFlag, "C", true) == 0)
            {
                // Call price as a percentage of spot: a price of 0.012 with S0 1.2 gives 1.0.
                BSCall_2T = (BSCall_2T / S0) * 100;
            }
            if (string.Compare(CPFlag, "P", true) == 0)
            {
                // Put price is scaled by strike instead; a flag that is neither C nor P leaves the
                // raw price untouched, so BS_Premium_Perc then holds the absolute value.
                BSCall_2T = (BSCall_2T / X) * 100;
            }

            BS_Premium_Perc = BSCall_2T;
            // Annualizes the percentage over the deposit term: 1.0 percent with Basis1 365 and 91
            // deposit days gives about 4.011.
            double AnnualizedPrem = (BS_Premium_Perc * Basis1) / DepositDays;
            // Back to a proportion, so 1.0 becomes 0.01 before the optional deferral growth.
            BSCall_2T = BSCall_2T / 100;

            string UseDeferredPremium = "";
            // Looked up for this entity with an empty default; only Y or YES, in any case, turns
            // deferral on.
            UseDeferredPremium = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDeferredPremium", entityID, "");
            if (string.Compare(UseDeferredPremium, "Y", true) == 0 || string.Compare(UseDeferredPremium, "YES", true) == 0)
            {
                // Grows the premium by simple board-rate interest over the deposit: BoardRate
                // 0.04, 91 days and Basis1 365 give a factor of about 1.00997, turning 0.01 into
                // about 0.0100997.
                BSCall_2T = BSCall_2T * (1 + ((BoardRate * DepositDays) / Basis1));
            }

            // Receives the proportion, neither a percentage nor annualized; the percentage form is
            // in BS_Premium_Perc.
            Annualized_BS_Premium_Enhanced = BSCall_2T;
            // Result values travel only through the ref parameters.
            return (0);
        }


        /// <summary>
        /// Turns an already computed premium percentage into customer and total yields for one
        /// entity. It optionally defers the premium, then picks a formula by MethodType ("1"
        /// truncates the premium to a configured number of decimals and subtracts the spread, "2"
        /// keeps the full premium and adds it), by PremSpreadBasedOn (PREMIUM makes the spread a
        /// share of the premium, any other value an absolute amount) and by OptionPremBasedOn
        /// (PRINCIPAL skips the gross-up by 1 minus premium). TotalYield is recomputed at the end
        /// from CustomerYield, whichever branch ran.
        /// </summary>
        public double CalYield_V1(
                string PremSpreadBasedOn, string OptionPremBasedOn, string MethodType, string EntityID,

                double PremiumSpread, double BoardRate, double MMSpread, double RMMargin, double Basis1,
                double Basis2, double DepositDays,
                double premium, ref double TotalYield, ref double CustomerYield,
                ref double scalingFactor)
        {
            // Filled only for MethodType 1, from entity configuration.
            int DecimalRequired = 0;
            double Delta = 0;
            // Starts as the caller's premium percentage and becomes the working premium proportion
            // used by method 2 and as the source of the truncated value in method 1.
            double DeltaAgain = premium;
            int Value = 0;
            double premiumNew = 0;

            // Spreads, board rate and margin arrive as percentages and become proportions, so a
            // 0.2 spread becomes 0.002.
            PremiumSpread = PremiumSpread / 100;//convert percentage into proportion
            BoardRate = BoardRate / 100;
            MMSpread = MMSpread / 100;
            RMMargin = RMMargin / 100;

            // ToUpper throws on null; MethodType is never uppercased but is compared
            // case-insensitively.
            PremSpreadBasedOn = PremSpreadBasedOn.ToUpper();
            OptionPremBasedOn = OptionPremBasedOn.ToUpper();

            long entityID = 0;
            // Non-numeric ids make Convert.ToInt32 throw FormatException; the id drives every
            // configuration lookup below.
            entityID = Convert.ToInt32(EntityID);

            // premium is a percentage, so 1.25 becomes 0.0125.
            DeltaAgain = DeltaAgain / 100;

            string UseDeferredPremium = "";
            UseDeferredPremium = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDeferredPremium", entityID, "");
            if (string.Compare(UseDeferredPremium, "Y", true) == 0 || string.Compare(UseDeferredPremium, "YES", true) == 0)
            {
                // Same simple-interest growth as in the premium method: 0.0125 with BoardRate 0.04
                // over 91 of 365 days becomes about 0.012625.
                DeltaAgain = DeltaAgain * (1 + (BoardRate * DepositDays / Basis1));
            }

            string UseRMMarginToCalculateScaledUpYield = "";
            // Y or YES puts RMMargin inside the customer-yield formula and inside any gross-up;
            // otherwise RMMargin is added in percent after TotalYield is formed.
            UseRMMarginToCalculateScaledUpYield = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseRMMarginToCalculateScaledUpYield", entityID, "");
            string ExcludeOnlyRMMarginFromInternalCost = "";
            // Y or YES makes the final TotalYield subtract only RMMargin from CustomerYield;
            // otherwise the annualized spread and MMSpread are subtracted as well.
            ExcludeOnlyRMMarginFromInternalCost = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExcludeOnlyRMMarginFromInternalCost", entityID, "");

            // A MethodType other than 1 or 2 skips every formula and leaves CustomerYield and
            // scalingFactor as the caller passed them, though TotalYield is still recomputed from
            // that CustomerYield.
            if (string.Compare(MethodType, "1", true) == 0)
            {
                // The lookup defaults to an empty string, which Convert.ToInt32 rejects with
                // FormatException, so MethodType 1 requires this setting to hold an integer.
                DecimalRequired = Convert.ToInt32(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_PremiumRoundingDecimal", entityID, ""));
                // Truncates rather than rounds, at DecimalRequired places of the percentage, hence
                // the extra 2: 0.0123456 with 2 decimals becomes 123.456, then 123, then 0.0123.
                // The int cast drops the fraction toward zero.
                Delta = DeltaAgain * Math.Pow(10, DecimalRequired + 2);
                Value = (int)Delta;
                premiumNew = Value / Math.Pow(10, DecimalRequired + 2);


                // Under PREMIUM the spread is a share of the premium, so method 1 keeps premiumNew
                // times (1 minus spread).
                if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) == 0)
                {
                    // Principal-based premiums add to the yield directly, with no division by 1
                    // minus premium and a scaling factor of 1.
                    if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            // This path sets only CustomerYield; TotalYield comes from the final
                            // step after the branches.
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (premiumNew - premiumNew * PremiumSpread) * Basis1 / DepositDays);
                        }
                        else
                        {
                            // Example: MMSpread 0.001, BoardRate 0.04, premiumNew 0.0123, spread
                            // 0.1, Basis1 365 and 91 days: 0.0123 times 0.9 is 0.01107, annualized
                            // about 0.0444, total about 8.54 percent; CustomerYield then adds
                            // RMMargin times 100.
                            TotalYield = 100 * (MMSpread + BoardRate + (premiumNew - premiumNew * PremiumSpread) * Basis1 / DepositDays);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1;

                    }
                    else
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            // Notional-based premiums gross the yield up by dividing by 1 minus
                            // premiumNew; a premium of exactly 1 makes the double division produce
                            // infinity.
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (premiumNew - premiumNew * PremiumSpread) * Basis1 / DepositDays) / (1 - premiumNew);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (premiumNew - premiumNew * PremiumSpread) * Basis1 / DepositDays) / (1 - premiumNew);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        // Converts the customer yield into deposit growth over the term: 8.54
                        // percent over 91 of 365 days gives about 1.0213.
                        scalingFactor = 1 + (CustomerYield / 100) * (DepositDays / Basis1);
                    }
                }
                else if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) != 0)
                {
                    if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            // Example with an absolute spread of 0.002: 0.0123 minus 0.002 is
                            // 0.0103, times 365 over 91 about 0.0413, added to board rate,
                            // MMSpread and RMMargin.
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (premiumNew - PremiumSpread) * Basis1 / DepositDays);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (premiumNew - PremiumSpread) * Basis1 / DepositDays);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1;
                    }
                    else
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (premiumNew - PremiumSpread) * Basis1 / DepositDays) / (1 - premiumNew);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (premiumNew - PremiumSpread) * Basis1 / DepositDays) / (1 - premiumNew);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1 + (CustomerYield / 100) * (DepositDays / Basis1);
                    }
                }
            }
            else if (string.Compare(MethodType, "2", true) == 0)
            {
                if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) == 0)
                {
                    if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            // Premium-share spread under method 2: 0.0125 with spread 0.1
                            // contributes 0.01375, annualized over 91 of 365 days to about 0.0552.
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (DeltaAgain + DeltaAgain * PremiumSpread) * Basis1 / DepositDays);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (DeltaAgain + DeltaAgain * PremiumSpread) * Basis1 / DepositDays);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1;
                    }
                    else
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            // Gross-up divides by 1 minus the untruncated premium.
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (DeltaAgain + DeltaAgain * PremiumSpread) * Basis1 / DepositDays) / (1 - DeltaAgain);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (DeltaAgain + DeltaAgain * PremiumSpread) * Basis1 / DepositDays) / (1 - DeltaAgain);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1 + (CustomerYield / 100) * (DepositDays / Basis1);
                    }
                }
                else if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) != 0)
                {
                    if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            // The absolute spread is added to the premium: 0.0125 plus 0.002 gives
                            // 0.0145 before annualizing.
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (DeltaAgain + PremiumSpread) * Basis1 / DepositDays);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (DeltaAgain + PremiumSpread) * Basis1 / DepositDays);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1;
                    }
                    else
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (DeltaAgain + PremiumSpread) * Basis1 / DepositDays) / (1 - DeltaAgain);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (DeltaAgain + PremiumSpread) * Basis1 / DepositDays) / (1 - DeltaAgain);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1 + (CustomerYield / 100) * (DepositDays / Basis1);
                    }
                }
            }


            // Overrides any TotalYield set inside the branches, so the reported TotalYield depends
            // only on CustomerYield and the inputs used here.
            if (string.Compare(ExcludeOnlyRMMarginFromInternalCost, "Y", true) == 0 || string.Compare(ExcludeOnlyRMMarginFromInternalCost, "YES", true) == 0)
            {
                // Example: CustomerYield 8.74 with RMMargin 0.002 gives 8.54.
                TotalYield = 100 * (CustomerYield / 100 - RMMargin);
            }
            else
            {
                // Also removes the spread annualized by Basis1 over deposit days, and MMSpread:
                // CustomerYield 8.54, RMMargin 0, spread 0.002 and MMSpread 0.001 over 91 of 365
                // days give 100 times (0.0854 minus 0.00802 minus 0.001), about 7.64. The spread
                // is taken at its own value here in either spread mode.
                TotalYield = 100 * (CustomerYield / 100 - RMMargin - PremiumSpread * Basis1 / DepositDays - (MMSpread));
            }

            // Outputs are the ref parameters only.
            return 0;
        }

        /// <summary>
        /// Full pipeline for one entity: optional restatement of IR1 and IR2 through exponential
        /// and log steps, pricing with BSCall_2T or BSPut_2T, expression as a percentage of S0 or
        /// X, optional deferral growth, and the same MethodType, spread and principal yield
        /// branches as CalYield_V1, plus Annualized_BS_Premium_Enhanced. Puts may see exchanged day
        /// bases in the yield formulas, depending on which swaps run. Tracing is on when the
        /// logging setting is empty, Y or YES.
        /// </summary>
        public double CalPremiumAndEnhancedYield_V1(double S0, double X, double FwdDays, double OptionDays,
                                              double DepositDays, double Basis1, double Basis2, double Vol,
                                              double IR1, double IR2,
                                              double PremiumSpread, double BoardRate, double MMSpread, double RMMargin, string CPFlag,
                                              string PremSpreadBasedOn, string OptionPremBasedOn,
                                              string EntityID, ref double BS_Premium_Perc,
                                              ref double Annualized_BS_Premium_Enhanced,
                                              ref double TotalYield, ref double CustomerYield, string MethodType)
        {
            long entityID = 0;
            // Non-numeric ids throw FormatException; the id selects the entity for every
            // configuration lookup in this method.
            entityID = Convert.ToInt32(EntityID);

            string Write_Math_Logs_Opt = "";
            // An empty value turns tracing on; any other value is used as given and enables
            // tracing only when it is Y or YES.
            Write_math_logs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", entityID, "");
            if (string.Compare(Write_math_logs, "", true) == 0)
            {
                Write_Math_Logs_Opt = "YES";
            }
            else
            {
                Write_Math_Logs_Opt = Write_math_logs;
            }

            // Add a trace in log file.
            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0 || string.Compare(Write_Math_Logs_Opt, "Y", true) == 0)
            {
                oLogger.LogInformationMessage("CalPremiumAndEnhancedYield_V1_1 Start ------------");
                oLogger.LogInformationMessage("Basis1 " + Basis1.ToString());
                oLogger.LogInformationMessage("Basis2 " + Basis2.ToString());
                oLogger.LogInformationMessage("FwdDays " + FwdDays.ToString());
                oLogger.LogInformationMessage("OptionDays " + OptionDays.ToString());
                oLogger.LogInformationMessage("DepositDays " + DepositDays.ToString());
                oLogger.LogInformationMessage("Vol " + Vol.ToString());
                oLogger.LogInformationMessage("PremiumSpread " + PremiumSpread.ToString());
                oLogger.LogInformationMessage("BoardRate " + BoardRate.ToString());
                oLogger.LogInformationMessage("MMSpread " + MMSpread.ToString());
                oLogger.LogInformationMessage("RMMargin " + RMMargin.ToString());
                oLogger.LogInformationMessage("PremSpreadBasedOn " + PremSpreadBasedOn);
                oLogger.LogInformationMessage("OptionPremBasedOn " + OptionPremBasedOn);
                oLogger.LogInformationMessage("MethodType " + MethodType);

            }

            // Default NO keeps the plain percentage-to-proportion rate conversion.
            string CalPremiumUsingDays = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalInterestRatesUsingYearBasisForPremium", Convert.ToInt32(entityID), "NO");

            // LQF MIG CHANGES: Bug 11536 - Added Flags for Call and Put
            //------Start---

            double T_fwd = 0;
            // ToUpper throws on a null flag. An empty flag is not yet defaulted to C here, so the
            // conversion below sends it down the swapped-basis path.
            CPFlag = CPFlag.ToUpper();
            double swap;

            // Y or YES, in any case, switches to the exponential-then-log rate conversion.
            if (CalPremiumUsingDays.ToUpper() == "YES" || CalPremiumUsingDays.ToUpper() == "Y")
            {
                // CALL passes this test, but the pricing steps below compare with exactly C or P,
                // so CALL gets converted rates yet no price, leaving BS_Premium_Perc at 0.
                if (CPFlag.ToUpper() == "CALL" || CPFlag.ToUpper() == "C")
                {
                    // Here T_fwd is in basis days rather than years: 91 forward days on a 365
                    // basis give 91, on a 360 basis about 89.75; it is overwritten before pricing.
                    T_fwd = FwdDays / 365 * Basis1;
                    // Treats IR1 as a continuously compounded percentage over FwdDays on Basis1
                    // and restates it as a simple annual percentage: 5 over 91 of 365 days gives
                    // exp(0.012466) minus 1, about 0.012544, times 365 over 91, about 5.0314.
                    IR1 = (Math.Exp((IR1 / 100) * FwdDays / Basis1) - 1) * Basis1 / FwdDays * 100;
                    // Converts back to a continuous rate on a 365-day year and leaves a
                    // proportion: ln(1 + 0.050314 times 91/365) is about 0.012466, divided by
                    // 91/365 gives 0.05, so on a 365 basis 5 percent round-trips to 0.05.
                    IR1 = (Math.Log(1 + (IR1 / 100) * (T_fwd / Basis1))) / (T_fwd / 365);

                    // IR2 goes through the same two steps with Basis2 in the rate terms, while
                    // T_fwd still comes from Basis1.
                    IR2 = (Math.Exp((IR2 / 100) * FwdDays / Basis2) - 1) * Basis2 / FwdDays * 100;
                    IR2 = (Math.Log(1 + (IR2 / 100) * (T_fwd / Basis2))) / (T_fwd / 365);
                }
                else
                {
                    // For any other flag the bases are exchanged first; the put-side swap later
                    // exchanges them again, so with this conversion on, the yield formulas see the
                    // original Basis1 for puts.
                    swap = Basis1;
                    Basis1 = Basis2;
                    Basis2 = swap;

                    // After the swap Basis2 holds the original Basis1, so T_fwd equals its
                    // call-side value.
                    T_fwd = FwdDays / 365 * Basis2;
                    IR1 = (Math.Exp((IR1 / 100) * FwdDays / Basis2) - 1) * Basis2 / FwdDays * 100;
                    // These four messages are written whatever the logging setting is.
                    oLogger.LogInformationMessage("IR1 after using Log calculation  " + IR1.ToString());
                    // IR1 uses the original Basis1 in the exponential step and the original Basis2
                    // in the log step.
                    IR1 = (Math.Log(1 + (IR1 / 100) * (T_fwd / Basis1))) / (T_fwd / 365);
                    oLogger.LogInformationMessage("IR1 after using Exp calculation  " + IR1.ToString());

                    // IR2 mirrors IR1 with the bases reversed: original Basis2 in the exponential
                    // step, original Basis1 in the log step.
                    IR2 = (Math.Exp((IR2 / 100) * FwdDays / Basis1) - 1) * Basis1 / FwdDays * 100;
                    oLogger.LogInformationMessage("IR2 after using Log calculation  " + IR2.ToString());
                    IR2 = (Math.Log(1 + (IR2 / 100) * (T_fwd / Basis2))) / (T_fwd / 365);
                    oLogger.LogInformationMessage("IR2 after using exp calculation  " + IR2.ToString());
                }

            }
            else
            {
                // Without the conversion the rates simply become proportions, 5 becoming 0.05.
                IR1 = IR1 / 100;//convert percentage into proportion
                IR2 = IR2 / 100;
            }

            // ----End----

            Vol = Vol / 100;
            // Same percentage-to-proportion rule as the rates, applied to the spread, board rate
            // and both margins.
            PremiumSpread = PremiumSpread / 100;//convert percentage into proportion
            BoardRate = BoardRate / 100;
            MMSpread = MMSpread / 100;
            RMMargin = RMMargin / 100;


            double T_opt = 0;
            double BSCall_2T = 0;
            // Option time uses a 365-day year in every case here.
            T_opt = OptionDays / 365;

            CPFlag = CPFlag.ToUpper();
            PremSpreadBasedOn = PremSpreadBasedOn.ToUpper();
            OptionPremBasedOn = OptionPremBasedOn.ToUpper();
            // An empty flag becomes a call for pricing, although the conversion above already
            // treated it as non-call.
            if (string.Compare(CPFlag, "", true) == 0)
            {
                CPFlag = "C";
            }
            //bug id:34619 for fwd outright issue
            if (string.Compare(CPFlag, "C", true) == 0)
            {
                // With this setting the forward time uses Basis1 (91 days on 360 give about
                // 0.2528) instead of 365 (about 0.2493); either way it replaces the T_fwd from the
                // conversion step.
                string CalcAdjSpotRate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(entityID), "NO");
                if (CalcAdjSpotRate.ToUpper() == "Y" || CalcAdjSpotRate.ToUpper() == "YES")
                {
                    T_fwd = FwdDays / (Basis1);
                }
                else
                {
                    T_fwd = FwdDays / (365);
                }
                // Only YES enables this dump.
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("CPFlag " + CPFlag);
                    oLogger.LogInformationMessage("S0 " + S0.ToString());
                    oLogger.LogInformationMessage("X " + X.ToString());
                    oLogger.LogInformationMessage("S0 " + S0.ToString());
                    oLogger.LogInformationMessage("IR1 " + IR1.ToString());
                    oLogger.LogInformationMessage("IR2 " + IR2.ToString());
                    oLogger.LogInformationMessage("Vol " + Vol.ToString());
                    oLogger.LogInformationMessage("T_opt " + T_opt.ToString());
                    oLogger.LogInformationMessage("T_fwd " + T_fwd.ToString());
                }

                // Rates and volatility go in as proportions and both times as year fractions.
                BSCall_2T = objBlackscholesFunctions.BSCall_2T(S0, IR1, IR2, Vol, T_opt, X, T_fwd);
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0 || string.Compare(Write_Math_Logs_Opt, "Y", true) == 0)
                {
                    oLogger.LogInformationMessage("P " + BSCall_2T.ToString());
                }
                //based on call or put, convert BSCall_2T into %
                BSCall_2T = (BSCall_2T / S0) * 100;
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0 || string.Compare(Write_Math_Logs_Opt, "Y", true) == 0)
                {
                    oLogger.LogInformationMessage("P/S0*100 " + BSCall_2T.ToString());
                }
            }


            // LQF MIG Bug 11536 - To Calculate the Put Overheads we need the BSPut_2T function

            //-----START---

            if (string.Compare(CPFlag, "P", true) == 0)
            {
                // Same forward-time choice as for calls, but when the rate conversion ran, Basis1
                // here already holds the original Basis2.
                string CalcAdjSpotRate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(entityID), "NO");
                if (CalcAdjSpotRate.ToUpper() == "Y" || CalcAdjSpotRate.ToUpper() == "YES")
                {
                    T_fwd = FwdDays / (Basis1);
                }
                else
                {
                    T_fwd = FwdDays / (365);
                }
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0 || string.Compare(Write_Math_Logs_Opt, "Y", true) == 0)
                {
                    oLogger.LogInformationMessage("CPFlag " + CPFlag);
                    oLogger.LogInformationMessage("S0 " + S0.ToString());
                    oLogger.LogInformationMessage("X " + X.ToString());
                    oLogger.LogInformationMessage("IR1 " + IR1.ToString());
                    oLogger.LogInformationMessage("IR2 " + IR2.ToString());
                    oLogger.LogInformationMessage("Vol " + Vol.ToString());
                    oLogger.LogInformationMessage("T_opt " + T_opt.ToString());
                    oLogger.LogInformationMessage("T_fwd " + T_fwd.ToString());
                }


                // The put price lands in the same variable as a call price, so the shared steps
                // below treat both alike.
                BSCall_2T = objBlackscholesFunctions.BSPut_2T(S0, IR1, IR2, Vol, T_opt, X, T_fwd);
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0 || string.Compare(Write_Math_Logs_Opt, "Y", true) == 0)
                {
                    oLogger.LogInformationMessage("P " + BSCall_2T.ToString());
                }
                // Put price as a percentage of strike: 0.015 with X 1.25 gives 1.2.
                BSCall_2T = (BSCall_2T / X) * 100;
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0 || string.Compare(Write_Math_Logs_Opt, "Y", true) == 0)
                {
                    oLogger.LogInformationMessage("P/X*100 " + BSCall_2T.ToString());
                }

            }
            //---END---


            BS_Premium_Perc = BSCall_2T;

            // The percentage logged here is also the BS_Premium_Perc output.
            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0 || string.Compare(Write_Math_Logs_Opt, "Y", true) == 0)
            {
                oLogger.LogInformationMessage("BS_Premium_Perc " + BS_Premium_Perc.ToString());
            }
            // Annualized percentage that feeds only the trace below: 1.2 percent over 91 of 365
            // days is about 4.81.
            double AnnualizedPrem = (BS_Premium_Perc * Basis1) / DepositDays; //Premium_1

            //convert abs value to percentage
            BSCall_2T = (BSCall_2T / 100);
            // The truncation working values and scalingFactor are locals; scalingFactor is
            // reported only through the closing trace.
            int DecimalRequired = 0;
            double Delta = 0;
            int Value = 0;
            double premiumNew = 0;
            double scalingFactor = 0;

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0 || string.Compare(Write_Math_Logs_Opt, "Y", true) == 0)
            {
                oLogger.LogInformationMessage("AnnualizedPrem " + AnnualizedPrem.ToString());
            }


            string UseRMMarginToCalculateScaledUpYield = "";
            // Read once so each yield branch below can test it; Y or YES places RMMargin inside
            // the gross-up.
            UseRMMarginToCalculateScaledUpYield = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseRMMarginToCalculateScaledUpYield", entityID, "");
            string UseDeferredPremium = "";
            UseDeferredPremium = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDeferredPremium", entityID, "");
            if (string.Compare(UseDeferredPremium, "Y", true) == 0 || string.Compare(UseDeferredPremium, "YES", true) == 0)
            {
                // Deferral grows the proportion by board-rate simple interest before both the
                // truncation and the enhanced annualization use it.
                BSCall_2T = BSCall_2T * (1 + ((BoardRate * DepositDays) / Basis1));
            }
            string ExcludeOnlyRMMarginFromInternalCost = "";
            // Decides how much the final TotalYield step subtracts.
            ExcludeOnlyRMMarginFromInternalCost = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExcludeOnlyRMMarginFromInternalCost", entityID, "");
            //for puts the basis is swapped
            if (CPFlag.ToUpper().StartsWith("P"))
            {
                // Any flag starting with P, PUT included, swaps bases for the yield formulas;
                // combined with the conversion swap above, puts end up on the original Basis1 when
                // the conversion ran and on the original Basis2 when it did not.
                swap = Basis1;
                Basis1 = Basis2;
                Basis2 = swap;
            }
            if (string.Compare(MethodType, "1", true) == 0)
            {
                // MethodType 1 needs this integer setting; an empty value makes Convert.ToInt32
                // throw FormatException.
                DecimalRequired = Convert.ToInt32(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_PremiumRoundingDecimal", entityID, ""));
                // Truncates toward zero at DecimalRequired places of the percentage: 0.0100997
                // with 2 decimals gives 100.997, then 100, then 0.01.
                Delta = BSCall_2T * Math.Pow(10, DecimalRequired + 2);
                Value = (int)Delta;
                premiumNew = (Value) / Math.Pow(10, DecimalRequired + 2);

                if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) == 0)
                {
                    if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (premiumNew - premiumNew * PremiumSpread) * Basis1 / DepositDays);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (premiumNew - premiumNew * PremiumSpread) * Basis1 / DepositDays);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1;
                        // Uses the untruncated BSCall_2T even in method 1: 0.0125 over 91 of 365
                        // days gives 100 times 0.0125 times about 4.011, roughly 5.01 percent.
                        Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (Basis1 / DepositDays);
                    }
                    else
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (premiumNew - premiumNew * PremiumSpread) * Basis1 / DepositDays) / (1 - premiumNew);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (premiumNew - premiumNew * PremiumSpread) * Basis1 / DepositDays) / (1 - premiumNew);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }

                        // The enhanced premium carries this growth factor: 8.54 percent over 91 of
                        // 365 days multiplies it by about 1.0213.
                        scalingFactor = 1 + (CustomerYield / 100) * (DepositDays / Basis1);
                        Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (Basis1 / DepositDays);
                    }
                }
                else if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) != 0)
                {
                    if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            // Method 1 subtracts the absolute spread from the truncated premium.
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (premiumNew - PremiumSpread) * Basis1 / DepositDays);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (premiumNew - PremiumSpread) * Basis1 / DepositDays);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1;
                        Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (Basis1 / DepositDays);
                    }
                    else
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (premiumNew - PremiumSpread) * Basis1 / DepositDays) / (1 - premiumNew);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (premiumNew - PremiumSpread) * Basis1 / DepositDays) / (1 - premiumNew);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1 + (CustomerYield / 100) * (DepositDays / Basis1);
                        Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (Basis1 / DepositDays);
                    }
                }
            }
            else if (string.Compare(MethodType, "2", true) == 0)
            {
                // Method 2 uses the untruncated premium and adds the spread, as in CalYield_V1.
                if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) == 0)
                {
                    if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (BSCall_2T + BSCall_2T * PremiumSpread) * Basis1 / DepositDays);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (BSCall_2T + BSCall_2T * PremiumSpread) * Basis1 / DepositDays);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1;
                        Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (Basis1 / DepositDays);
                    }
                    else
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            // Gross-up divides by 1 minus the full premium proportion.
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (BSCall_2T + BSCall_2T * PremiumSpread) * Basis1 / DepositDays) / (1 - BSCall_2T);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (BSCall_2T + BSCall_2T * PremiumSpread) * Basis1 / DepositDays) / (1 - BSCall_2T);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1 + (CustomerYield / 100) * (DepositDays / Basis1);
                        Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (Basis1 / DepositDays);
                    }
                }
                else if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) != 0)
                {
                    if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            // Premium plus absolute spread, for example 0.0125 plus 0.002.
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (BSCall_2T + PremiumSpread) * Basis1 / DepositDays);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (BSCall_2T + PremiumSpread) * Basis1 / DepositDays);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1;
                        Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (Basis1 / DepositDays);
                    }
                    else
                    {
                        if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 || string.Compare(UseRMMarginToCalculateScaledUpYield, "YES", true) == 0)
                        {
                            CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (BSCall_2T + PremiumSpread) * Basis1 / DepositDays) / (1 - BSCall_2T);
                        }
                        else
                        {
                            TotalYield = 100 * (MMSpread + BoardRate + (BSCall_2T + PremiumSpread) * Basis1 / DepositDays) / (1 - BSCall_2T);
                            CustomerYield = TotalYield + RMMargin * 100;
                        }
                        scalingFactor = 1 + (CustomerYield / 100) * (DepositDays / Basis1);
                        Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (Basis1 / DepositDays);
                    }
                }
            }

            // Overrides any TotalYield from the branches. A MethodType other than 1 or 2 leaves
            // CustomerYield and Annualized_BS_Premium_Enhanced as passed in, and TotalYield is
            // then derived from that CustomerYield.
            if (string.Compare(ExcludeOnlyRMMarginFromInternalCost, "Y", true) == 0 || string.Compare(ExcludeOnlyRMMarginFromInternalCost, "YES", true) == 0)
            {
                TotalYield = 100 * (CustomerYield / 100 - RMMargin);
            }
            else
            {
                // For puts Basis1 may hold either original basis, depending on the swaps above,
                // and that changes the annualized spread subtracted here.
                TotalYield = 100 * (CustomerYield / 100 - RMMargin - PremiumSpread * Basis1 / DepositDays - MMSpread);
            }

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0 || string.Compare(Write_Math_Logs_Opt, "Y", true) == 0)
            {
                oLogger.LogInformationMessage("scalingFactor " + scalingFactor.ToString());
                oLogger.LogInformationMessage("Annualized_BS_Premium_Enhanced " + Annualized_BS_Premium_Enhanced.ToString());
                oLogger.LogInformationMessage("CustomerYield " + CustomerYield.ToString());
                oLogger.LogInformationMessage("TotalYield " + TotalYield.ToString());
                oLogger.LogInformationMessage("CalPremiumAndEnhancedYield_V1_1 End------- ");
            }
            // Results are returned through the ref parameters.
            return 0;
        }
        // COMBINED!!!! THIS FUNCTION ALLOWS CALL AND PUT, DEFAULT IS CALL
        public double CalPremiumAndEnhancedYield_V2(double S0, double X, double FwdDays, double OptionDays,
                                              double DepositDays, double Basis1, double Basis2, double Vol,
                                              double IR1, double IR2,
                                              double PremiumSpread, double BoardRate, double MMSpread, double RMMargin, string CPFlag,
                                              string PremSpreadBasedOn, string OptionPremBasedOn,
                                              ref double BS_Premium_Perc,
                                              ref double Annualized_BS_Premium_Enhanced,
                                              ref double TotalYield, ref double CustomerYield,
                                              string useNotionalTiers, string notionalTiersForPremSpreadIn, double premSpreadMultiplier,
                                  ref double calculatedPremSpread
                                  )
        {
            // Every setting in this method is read for entity 0, and there is no rate conversion,
            // deferral or MethodType choice; the premium is used untruncated. An empty logging
            // setting turns tracing on; otherwise only YES, in any case, enables it.
            string Write_Math_Logs_Opt = "";
            Write_math_logs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0, "");
            if (string.Compare(Write_math_logs, "", true) == 0)
            {
                Write_Math_Logs_Opt = "YES";
            }
            else
            {
                Write_Math_Logs_Opt = Write_math_logs;
            }

            // Add a trace in log file.
            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("CalPremiumAndEnhancedYield_V2_1 Start------ ");
                oLogger.LogInformationMessage("Basis1 " + Basis1.ToString());
                oLogger.LogInformationMessage("Basis2 " + Basis2.ToString());
                oLogger.LogInformationMessage("FwdDays " + FwdDays.ToString());
                oLogger.LogInformationMessage("OptionDays " + OptionDays.ToString());
                oLogger.LogInformationMessage("DepositDays " + DepositDays.ToString());
                oLogger.LogInformationMessage("Vol " + Vol.ToString());
                oLogger.LogInformationMessage("PremiumSpread " + PremiumSpread.ToString());
                oLogger.LogInformationMessage("BoardRate " + BoardRate.ToString());
                oLogger.LogInformationMessage("MMSpread " + MMSpread.ToString());
                oLogger.LogInformationMessage("RMMargin " + RMMargin.ToString());
                oLogger.LogInformationMessage("PremSpreadBasedOn " + PremSpreadBasedOn);
                oLogger.LogInformationMessage("OptionPremBasedOn " + OptionPremBasedOn);
            }

            // All rate-like inputs become proportions, 5 becoming 0.05.
            IR1 = IR1 / 100;//convert percentage into proportion
            IR2 = IR2 / 100;
            Vol = Vol / 100;
            PremiumSpread = PremiumSpread / 100;//convert percentage into proportion
            BoardRate = BoardRate / 100;
            MMSpread = MMSpread / 100;
            RMMargin = RMMargin / 100;


            double T_opt = 0;
            double T_fwd = 0;
            double BSCall_2T = 0;

            // Option time on a 365-day year.
            T_opt = OptionDays / 365;

            // ToUpper throws on any null string among these three.
            CPFlag = CPFlag.ToUpper();
            PremSpreadBasedOn = PremSpreadBasedOn.ToUpper();
            OptionPremBasedOn = OptionPremBasedOn.ToUpper();
            // An empty flag defaults to a call; a flag other than C or P leaves BSCall_2T at 0 and
            // every premium output at 0.
            if (string.Compare(CPFlag, "", true) == 0)
            {
                CPFlag = "C";
            }
            //bug id:34619 for fwd oitright issue
            if (string.Compare(CPFlag, "C", true) == 0)
            {
                // Forward time uses Basis1 for calls and puts alike: 91 days on 360 give about
                // 0.2528.
                T_fwd = FwdDays / (Basis1);
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("CPFlag " + CPFlag);
                    oLogger.LogInformationMessage("S0 " + S0.ToString());
                    oLogger.LogInformationMessage("X " + X.ToString());
                    oLogger.LogInformationMessage("S0 " + S0.ToString());
                    oLogger.LogInformationMessage("IR1 " + IR1.ToString());
                    oLogger.LogInformationMessage("IR2 " + IR2.ToString());
                    oLogger.LogInformationMessage("Vol " + Vol.ToString());
                    oLogger.LogInformationMessage("T_opt " + T_opt.ToString());
                    oLogger.LogInformationMessage("T_fwd " + T_fwd.ToString());
                }

                // The call price is then expressed as a percentage of spot.
                BSCall_2T = objBlackscholesFunctions.BSCall_2T(S0, IR1, IR2, Vol, T_opt, X, T_fwd);
                //based on call or put, convert BSCall_2T into %


                BSCall_2T = (BSCall_2T / S0) * 100;
                // The logged P is already the percentage, not the raw price.
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("P " + BSCall_2T.ToString());

                }
            }
            if (string.Compare(CPFlag, "P", true) == 0)
            {
                // Puts use Basis1 as well; no basis swap happens anywhere in this method.
                T_fwd = FwdDays / (Basis1);
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("CPFlag " + CPFlag);
                    oLogger.LogInformationMessage("S0 " + S0.ToString());
                    oLogger.LogInformationMessage("X " + X.ToString());
                    oLogger.LogInformationMessage("S0 " + S0.ToString());
                    oLogger.LogInformationMessage("IR1 " + IR1.ToString());
                    oLogger.LogInformationMessage("IR2 " + IR2.ToString());
                    oLogger.LogInformationMessage("Vol " + Vol.ToString());
                    oLogger.LogInformationMessage("T_opt " + T_opt.ToString());
                    oLogger.LogInformationMessage("T_fwd " + T_fwd.ToString());
                }

                // The put price is then expressed as a percentage of strike.
                BSCall_2T = objBlackscholesFunctions.BSPut_2T(S0, IR1, IR2, Vol, T_opt, X, T_fwd);
                //based on call or put, convert BSCall_2T into %

                BSCall_2T = (BSCall_2T / X) * 100;
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("P " + BSCall_2T.ToString());

                }
            }

            // The tier spread applies only when useNotionalTiers is Y in any case and the tier
            // unit is Percentage or Percent; otherwise the spread stays the caller's value divided
            // by 100.
            if (string.Compare(useNotionalTiers, "Y", true) == 0)
            {
                if (string.Compare(notionalTiersForPremSpreadIn, "Percentage", true) == 0 || string.Compare(notionalTiersForPremSpreadIn, "Percent", true) == 0)
                {
                    // Works on the percentage premium: 1.2 with a multiplier of 0.8 gives 0.24.
                    PremiumSpread = BSCall_2T * (1 - premSpreadMultiplier);
                    // Forced to zero or below and made a proportion, so 0.24 becomes -0.0024; the
                    // yield formulas then add this negative spread, lowering the premium's
                    // contribution.
                    PremiumSpread = Math.Abs(PremiumSpread) * -1 / 100;
                }
            }

            // Reports the magnitude only, for example 0.0024, as a proportion whatever sign the
            // spread had.
            calculatedPremSpread = Math.Abs(PremiumSpread);

            BS_Premium_Perc = BSCall_2T;
            // Feeds only the trace: 1.2 percent over 91 of 365 days is about 4.81.
            double AnnualizedPrem = (BS_Premium_Perc * Basis1) / DepositDays; //Premium_1
            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("BS_Premium_Perc " + BS_Premium_Perc.ToString());
                oLogger.LogInformationMessage("AnnualizedPrem " + AnnualizedPrem.ToString());
            }

            //convert abs value to percentage
            BSCall_2T = (BSCall_2T / 100);

            // Each spread branch below sets it; it is only logged.
            double scalingFactor = 0;

            string UseRMMarginToCalculateScaledUpYield = "Y";
            // The initial Y is replaced by whatever the lookup returns, so only a configured Y
            // (any case) keeps RMMargin inside the yield formula; YES does not.
            UseRMMarginToCalculateScaledUpYield = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseRMMarginToCalculateScaledUpYield", 0, "");
            string ExcludeOnlyRMMarginFromInternalCost = "";
            // Only Y, in any case, limits the final TotalYield subtraction to RMMargin.
            ExcludeOnlyRMMarginFromInternalCost = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExcludeOnlyRMMarginFromInternalCost", 0, "");


            // The two tests are complementary, so exactly one spread branch runs and
            // CustomerYield, scalingFactor and Annualized_BS_Premium_Enhanced are all set.
            if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) == 0)
            {
                if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                {
                    if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0)
                    {
                        // Premium-share spread: a premium of 0.012 with a tier spread of -0.0024
                        // contributes 0.012 times 0.9976, about 0.011971, before annualizing.
                        CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (BSCall_2T + BSCall_2T * PremiumSpread) * Basis1 / DepositDays);
                    }
                    else
                    {
                        TotalYield = 100 * (MMSpread + BoardRate + (BSCall_2T + BSCall_2T * PremiumSpread) * Basis1 / DepositDays);
                        CustomerYield = TotalYield + RMMargin * 100;
                    }
                    scalingFactor = 1;
                    Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (Basis1 / DepositDays);
                }
                else
                {
                    if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0)
                    {
                        // Notional-based premiums gross the yield up by dividing by 1 minus the
                        // premium.
                        CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (BSCall_2T + BSCall_2T * PremiumSpread) * Basis1 / DepositDays) / (1 - BSCall_2T);
                    }
                    else
                    {
                        TotalYield = 100 * (MMSpread + BoardRate + (BSCall_2T + BSCall_2T * PremiumSpread) * Basis1 / DepositDays) / (1 - BSCall_2T);
                        CustomerYield = TotalYield + RMMargin * 100;
                    }

                    scalingFactor = 1 + (CustomerYield / 100) * (DepositDays / Basis1);
                    // The enhanced premium is divided by 1 minus the premium too: 0.012 with
                    // factor 1.0213 over 91 of 365 days gives about 4.92 percent, about 4.98 after
                    // the division.
                    Annualized_BS_Premium_Enhanced = 100 * BSCall_2T * scalingFactor * (Basis1 / DepositDays) / (1 - BSCall_2T);
                }
            }
            else if (string.Compare(PremSpreadBasedOn, "PREMIUM", true) != 0)
            {

                if (string.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                {
                    if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0)
                    {
                        // The absolute spread is added to the premium: 0.012 plus -0.0024 gives
                        // 0.0096 before annualizing.
                        CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (BSCall_2T + PremiumSpread) * Basis1 / DepositDays);
                    }
                    else
                    {
                        TotalYield = 100 * (MMSpread + BoardRate + (BSCall_2T + PremiumSpread) * Basis1 / DepositDays);
                        CustomerYield = TotalYield + RMMargin * 100;
                    }
                    scalingFactor = 1;
                    Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (Basis1 / DepositDays);
                }
                else
                {
                    if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0)
                    {
                        CustomerYield = 100 * (MMSpread + BoardRate + RMMargin + (BSCall_2T + PremiumSpread) * Basis1 / DepositDays) / (1 - BSCall_2T);
                    }
                    else
                    {
                        TotalYield = 100 * (MMSpread + BoardRate + (BSCall_2T + PremiumSpread) * Basis1 / DepositDays) / (1 - BSCall_2T);
                        CustomerYield = TotalYield + RMMargin * 100;
                    }

                    scalingFactor = 1 + (CustomerYield / 100) * (DepositDays / Basis1);
                    // Same extra division by 1 minus the premium as in the premium-share branch.
                    Annualized_BS_Premium_Enhanced = 100 * BSCall_2T * scalingFactor * (Basis1 / DepositDays) / (1 - BSCall_2T);

                }
            }


            // Only Y here; YES falls through to the full subtraction.
            if (string.Compare(ExcludeOnlyRMMarginFromInternalCost, "Y", true) == 0)
            {
                TotalYield = 100 * (CustomerYield / 100 - RMMargin);
            }
            else
            {
                // With a notional-tier spread, subtracting a negative spread raises TotalYield:
                // -0.0024 over 91 of 365 days adds about 0.96 percentage points.
                TotalYield = 100 * (CustomerYield / 100 - RMMargin - PremiumSpread * Basis1 / DepositDays - MMSpread);
            }
            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("scalingFactor " + scalingFactor.ToString());
                oLogger.LogInformationMessage("Annualized_BS_Premium_Enhanced " + Annualized_BS_Premium_Enhanced.ToString());
                oLogger.LogInformationMessage("CustomerYield " + CustomerYield.ToString());
                oLogger.LogInformationMessage("TotalYield " + TotalYield.ToString());
                oLogger.LogInformationMessage("CalPremiumAndEnhancedYield_V2_1 End------------- ");
            }


            // Results travel through the ref parameters.
            return 0;
        }
        /// <summary>
        /// Takes every rate, premium and margin as a proportion, with nothing divided by 100, and
        /// reads the logging setting for entity 0. It grosses the yield up by 1 minus premium plus
        /// spread, derives the growth factor over T_Days, and scales premium plus spread by it.
        /// Misc1 and Misc2 are left unchanged.
        /// </summary>
        public double CalEnhancedYield(double Premium, double BoardRate, double T_Days, double CcyBasis,
                                   double PremiumSpread, double MMSpread, double RMMargin, ref double EnhancedYield,
                                   ref double ScaledUpPremium,
                                   ref double ScalingFactor, ref double Misc1, ref double Misc2)

        {
            string Write_Math_Logs_Opt = "";
            // An empty setting enables tracing; otherwise only YES does.
            Write_math_logs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0, "");
            if (string.Compare(Write_math_logs, "", true) == 0)
            {
                Write_Math_Logs_Opt = "YES";
            }
            else
            {
                Write_Math_Logs_Opt = Write_math_logs;
            }

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("CalEnhancedYield Start ------------");
                oLogger.LogInformationMessage("Premium " + Premium.ToString());
                oLogger.LogInformationMessage("BoardRate " + BoardRate.ToString());
                oLogger.LogInformationMessage("T_Days " + T_Days.ToString());
                oLogger.LogInformationMessage("CcyBasis " + CcyBasis.ToString());
                oLogger.LogInformationMessage("PremiumSpread " + PremiumSpread.ToString());
                oLogger.LogInformationMessage("MMSpread " + MMSpread.ToString());
                oLogger.LogInformationMessage("RMMargin " + RMMargin.ToString());
            }


            // Option Based On Notional. Very strange to listen to here, but we always expect the Cust Yield.
            EnhancedYield = (BoardRate + (Premium + PremiumSpread) * CcyBasis / T_Days
                                + (MMSpread + RMMargin)) / (1 - (Premium + PremiumSpread));

            // Example: Premium 0.01, spread 0.001, BoardRate 0.04, MMSpread 0.001, RMMargin 0.002
            // and 91 of 365 days make EnhancedYield (0.04 + 0.04412 + 0.003) divided by 0.989,
            // about 0.0881, so this factor is about 1.02196.
            ScalingFactor = 1 + (EnhancedYield) * T_Days / CcyBasis;
            // With the example above, 0.011 times 1.02196 is about 0.01124; a premium plus spread
            // of exactly 1 makes the yield above infinite.
            ScaledUpPremium = (Premium + PremiumSpread) * (ScalingFactor);

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("ScalingFactor " + ScalingFactor.ToString());
                oLogger.LogInformationMessage("ScaledUpPremium " + ScaledUpPremium.ToString());
                oLogger.LogInformationMessage("EnhancedYield " + EnhancedYield.ToString());
                oLogger.LogInformationMessage("CalEnhancedYield End ------------");
            }

            // Results travel through the ref parameters.
            return 0;
        }

        // Flat Interpolation 
        // for flat left (yc=y0) for x<=x0, yc=y_n-1 for x>x_n-1
        // for flat right (yc=y1) for x<=x1, yc=y_n for x>x_n
        public double Flat_Interpolation(double[] x, double[] y, double xCnt, double yCnt, double tgtValue)
        {
            // Counts arrive as doubles and are truncated to int; when they differ the method
            // returns -1 before reading the arrays. Knots must ascend, and at least two are needed
            // because a target at or below x[0] also reads x[1].
            int n = (int)xCnt;
            int ny = (int)yCnt;

            double x0 = 0;
            double y0 = 0;
            double x1 = 0;
            double y1 = 0;

            int index = 0;
            int indexV = 0;

            if (n != ny)
            {
                return (-1);
            }

            // At or below the first knot the result is y[0].
            if (tgtValue <= x[0])
            {
                x0 = x[0];
                y0 = y[0];
                x1 = x[1];
                y1 = y[1];
            }
            else if (tgtValue >= x[n - 1])
            {
                // At or beyond the last knot the result is the last y.
                x0 = x[n - 1];
                y0 = y[ny - 1];
                x1 = x[n - 1];
                y1 = y[ny - 1];
            }
            else
            {
                // Counts knots at or below the target; for ascending x, indexV minus 1 is the last
                // such knot. With x {1,3,6} and y {10,20,30}, a target of 4 gives indexV 2 and
                // y[1] = 20, and a target of exactly 3 also gives 20.
                for (index = 0; index < n; index++)
                {
                    if (tgtValue >= x[index])
                    {
                        indexV++;
                    }
                }
                x0 = x[indexV - 1];
                y0 = y[indexV - 1];
                x1 = x[indexV];
                y1 = y[indexV];
            }

            // Only the left value is returned, so the curve steps at each knot and holds the value
            // to its left.
            double yout = y0;
            return yout;
        }

        // Linear Interpolation of Forward Rates
        // for spot rate less than known shortest expiry y_n, y_c = y_n
        // for spot rate above known longest expiry y_n, y_c = y_n
        public double Linear_Interpolation(double[] x, double[] y, double xCnt, double yCnt, double tgtValue)
        {
            // Counts must match or -1 is returned; at least two ascending knots are needed for the
            // end segments below.
            int n = (int)xCnt;
            int ny = (int)yCnt;

            double x0 = 0;
            double y0 = 0;
            double x1 = 0;
            double y1 = 0;
            double yout = 0;

            int index = 0;
            int indexV = 0;

            if (n != ny)
            {
                return (-1);
            }

            // Below the first knot the first segment is extended: with x {1,3,6} and y {10,20,30},
            // a target of 0 gives 10 + 5 times (0 minus 1) = 5, not y[0].
            if (tgtValue <= x[0])
            {
                x0 = x[0];
                y0 = y[0];
                x1 = x[1];
                y1 = y[1];
            }
            else if (tgtValue >= x[n - 1])
            {
                // Beyond the last knot the last segment is extended: a target of 8 gives 20 + 10/3
                // times 5, about 36.67.
                x0 = x[n - 2];
                y0 = y[ny - 2];
                x1 = x[n - 1];
                y1 = y[ny - 1];
            }
            else
            {
                // Same bracketing count as in the flat version, giving the knots on either side of
                // the target.
                for (index = 0; index < n; index++)
                {
                    if (tgtValue >= x[index])
                    {
                        indexV++;
                    }
                }
                x0 = x[indexV - 1];
                y0 = y[indexV - 1];
                x1 = x[indexV];
                y1 = y[indexV];
            }
            // Straight line through the bracketing knots: a target of 4 gives 20 + 10/3 times 1,
            // about 23.33; two equal x values make the slope divide by zero.
            yout = y0 + (y1 - y0) / (x1 - x0) * (tgtValue - x0);
            return yout;
        }

        /// <summary>
        /// Interpolates linearly on rate squared times period and returns the square root of the
        /// result divided by x. periodcolArray must ascend and line up with ratecolArray.
        /// </summary>
        public double LinerInterpolationForIntegers(int[] periodcolArray, double[] ratecolArray, int size, double x, double fixing)
        {
            int x0 = 0;
            // Past the longest period the last rate is returned flat; Max throws on an empty
            // array.
            if (x > periodcolArray.Max())
            {
                return ratecolArray[ratecolArray.Length - 1];
            }

            // Walks to the first period not below x; because x does not exceed the maximum, the
            // walk stays inside the array.
            while (x > periodcolArray[x0])
            {
                x0++;

            }
            // At or below the first period the first rate is returned flat, which also keeps x0
            // minus 1 from going negative.
            if (x0 == 0)
            {
                return ratecolArray[0];
            }

            double q = ratecolArray[x0 - 1];
            double p = ratecolArray[x0];
            double a = periodcolArray[x0 - 1];
            double b = periodcolArray[x0];
            // Example: periods {30, 90}, rates {0.10, 0.12}, x 60: c = 0.01 times 30 = 0.3, d =
            // 0.0144 times 90 = 1.296.
            double c = Math.Pow(q, 2) * a;
            double d = Math.Pow(p, 2) * b;
            double e = 0;
            double f = 0;

            // Continuing the example: e = 0.3 + 0.996 times 30/60 = 0.798.
            e = (c + (d - c) * (x - a) / (b - a));
            // f = sqrt(0.798 / 60), about 0.1153, slightly above the straight midpoint rate of
            // 0.11.
            f = Math.Pow(e / x, 0.5);
            return f;

        }
        /// <summary>
        /// Evaluates a cubic spline whose curvature terms are held at zero at both ends: it solves
        /// a tridiagonal system for the quadratic coefficients, derives linear and cubic
        /// coefficients per interval, and evaluates the cubic on the interval found by the
        /// left-index helper. Outside [x[0], x[nx-1]] it returns the end y values flat. x must
        /// strictly ascend, since equal knots divide by zero, and nx must be at least 2.
        /// </summary>
        public double CubicSpline(double[] x, double[] y, int nx, double xval)
        {
            int n, index1, index;
            // Two spare slots let index n be written without overrunning the arrays.
            double[] h = new double[nx + 2];
            double[] diff = new double[nx + 2];
            double[] r = new double[nx + 2];
            double[] s = new double[nx + 2];
            double[] w = new double[nx + 2];
            double[] v = new double[nx + 2];
            double[] m = new double[nx + 2];
            double[] l = new double[nx + 2];
            double[] v1 = new double[nx + 2];


            double x0;
            double y0;
            double b;
            double c;
            double d;
            double v0;

            if (xval < x[0])
            {
                return y[0];
            }
            if (xval > x[nx - 1])
            {
                return y[nx - 1];
            }
            n = nx - 1;
            // h holds interval widths and diff the rises; for x {0,1,3} and y {0,1,1}, h is {1,2}
            // and diff {1,0}.
            for (index = 0; index <= n - 1; index++)
            {
                h[index] = x[index + 1] - x[index];
                diff[index] = y[index + 1] - y[index];
            }
            for (index = 1; index <= n - 1; index++)
            {
                // Right-hand side: three times the change in slope at each interior knot; for the
                // example, 3 times (0 minus 1) = -3.
                v[index] = 3.0 * ((diff[index] / h[index]) - (diff[index - 1] / h[index - 1]));
            }
            // Forward elimination starts from the zero-curvature left end.
            m[0] = 1.0;
            l[0] = 0.0;
            v1[0] = 0.0;
            for (index = 1; index <= n - 1; index++)
            {
                // For the example: m[1] = 2 times 3 = 6, l[1] = 2/6, v1[1] = -3/6 = -0.5.
                m[index] = (2.0 * (h[index - 1] + h[index])) - (h[index - 1] * l[index - 1]);
                l[index] = h[index] / m[index];
                v1[index] = (v[index] - h[index - 1] * v1[index - 1]) / m[index];
            }
            // The right end is held at zero curvature as well.
            m[n] = 0.0;
            s[n] = 0.0;
            v1[n] = 0.0;
            for (index1 = n - 1; index1 >= 0; index1--)
            {
                // Back substitution gives s, the quadratic coefficient per knot; r and w are the
                // linear and cubic coefficients. For the example, s[1] = -0.5, s[0] = 0, r[0] = 1
                // minus (1/3) times -0.5, about 1.1667, and w[0] = -0.5/3, about -0.1667.
                s[index1] = v1[index1] - l[index1] * s[index1 + 1];
                r[index1] = (diff[index1] / h[index1]) - (h[index1] / 3.0) * (s[index1 + 1] + (2.0 * s[index1]));
                w[index1] = (s[index1 + 1] - s[index1]) / (3.0 * h[index1]);
            }
            // An xval equal to the last knot gets index nx-1, whose coefficients were never filled
            // and stay zero, so the result is exactly y[nx-1].
            index = PelroRio_GetLeft_Index(x, nx, xval);
            x0 = x[index];
            y0 = y[index];
            b = r[index];
            c = s[index];
            d = w[index];

            // For the example, xval 0.5 gives 1.1667 times 0.5 minus 0.1667 times 0.125, about
            // 0.5625, and xval 1 gives 1.0, matching the knot.
            v0 = y0 + (b * (xval - x0)) + (c * (xval - x0) * (xval - x0)) + (d * (xval - x0) * (xval - x0) * (xval - x0));
            h = null;
            diff = null;
            r = null;
            s = null;
            w = null;
            v = null;
            m = null;
            l = null;
            v1 = null;
            return v0;
        }

        /// <summary>
        /// Second spline routine over integer periods: copies the first size knots into 1000-slot
        /// buffers, computes second derivatives with zero end conditions, shifts the x buffer to
        /// one-based positions, narrows kLow and kHigh around x, and blends the two bracketing
        /// values with their second derivatives. size must stay below 1000 because the shift writes
        /// xs[size].
        /// </summary>
        public double Spline(int[] periodcolArray, double[] ratecolArray, int size, double x, double fixing)
        {
            // Fixed-size buffers; xx keeps the original periods for the shift after the second
            // derivatives are solved.
            double[] xx = new double[1000];
            double[] yy = new double[1000];
            for (int w = 0; w < size; w++)
            {
                xx[w] = periodcolArray[w];
            }

            for (int w = 0; w < size; w++)
            {
                yy[w] = ratecolArray[w];
            }
            int n = size;
            double dblNumber = size;
            double[] xs = new double[1000];
            double[] ys = new double[1000];

            for (int j = 0; j < size; j++)
            {
                xs[j] = xx[j];
            }

            for (int j = 0; j < size; j++)
            {
                ys[j] = yy[j];
            }

            double[] s = new double[1000];
            double[] dY2 = new double[1000];

            int iRecordLimit = n;
            // Zero second derivative at the left end.
            dY2[0] = 0;
            s[0] = 0;
            double p = 0, l = 0;
            for (int i = 1; i <= iRecordLimit - 1; i++)
            {
                // p is the relative position of knot i between its neighbours, the weight for the
                // tridiagonal sweep; l is the pivot.
                p = (xs[i] - xs[i - 1]) / (xs[i + 1] - xs[i - 1]);
                l = p * dY2[i - 1] + 2;
                dY2[i] = (p - 1) / l;
                // Difference of the slopes on either side of knot i, then scaled and reduced by
                // the previous row.
                s[i] = (ys[i + 1] - ys[i]) / (xs[i + 1] - xs[i]) - (ys[i] - ys[i - 1]) / (xs[i] - xs[i - 1]);
                s[i] = (6 * s[i] / (xs[i + 1] - xs[i - 1]) - p * s[i - 1]) / l;
            }
            double qn = 0, un = 0;
            // With qn and un both zero, dY2 at the last index comes out as zero, the right-end
            // condition.
            qn = 0;
            un = 0;
            dY2[iRecordLimit] = (un - qn * s[iRecordLimit - 1]) / (qn * dY2[iRecordLimit - 1] + 1);
            // Back substitution turns the stored ratios into second derivatives.
            for (int k = iRecordLimit - 1; k >= 0; k--)
            {
                dY2[k] = dY2[k] * dY2[k + 1] + s[k];
            }

            // From here xs is one-based: xs[k] holds the k-th knot while ys and dY2 stay
            // zero-based, hence the minus-one indices in the final formula.
            xs[0] = 0;
            for (int i = 1; i <= size; i++)
            {
                xs[i] = xx[i - 1];
            }
            int kMid;
            int kLow;
            int kHigh;
            kMid = 0;
            kLow = 1;
            kHigh = iRecordLimit;

            // Each pass compares xs at kHigh minus kLow with x and moves one bound there; the loop
            // ends once the bounds differ by 1.
            do
            {
                kMid = kHigh - kLow;

                if (xs[kMid] > x)
                {
                    kHigh = kMid;
                }
                else
                {
                    kLow = kMid;
                }
                kMid = kHigh - kLow;

            }
            while (kMid > 1);

            double dblXInfo = 0, dblAInfo = 0, dblBInfo = 0, dblCalcResult = 0;

            // Width of the bracketing interval; A and B weight its left and right ends and sum to
            // 1.
            dblXInfo = xs[kHigh] - xs[kLow];
            dblAInfo = (xs[kHigh] - x) / dblXInfo;
            dblBInfo = (x - xs[kLow]) / dblXInfo;

            // Linear blend of the end values plus a cubic correction from their second derivatives
            // scaled by width squared over 6; at B = 0 both correction terms vanish and the left
            // value is returned exactly.
            dblCalcResult = (dblAInfo * ys[kLow - 1]) + (dblBInfo * ys[kHigh - 1]) +
                   (((Math.Pow(dblAInfo, 3) - dblAInfo) * dY2[kLow - 1]) + ((Math.Pow(dblBInfo, 3) - dblBInfo) * dY2[kHigh - 1])) * Math.Pow(dblXInfo, 2) / 6;
            return dblCalcResult;
        }
        /// <summary>
        /// Returns the i with x[i] at or below xval and xval below x[i+1]; when no interval
        /// matches, including xval at or past the last knot, it returns nx-1. With x {1,3,6}, xval
        /// 3 gives 1 and xval 6 gives 2.
        /// </summary>
        public int PelroRio_GetLeft_Index(double[] x /* array */, int nx, double xval)
        {
            for (int i = 0; i <= nx - 2; i++)
            {
                if (x[i] <= xval && xval < x[i + 1])
                {
                    return i;
                }
            }

            return nx - 1;
        }

        // converting annualized simple interest to continuously compounded interest
        public double IR_Annualized2Compounding(double T_day,
                                              double YearBasis, double IR_Annualized)
        {
            // Takes and returns percentages.
            double IR_Annualized1 = IR_Annualized / 100;
            // Example: 91 days, basis 365, 5 percent: ln(1.012466) is about 0.012389, times 365/91
            // about 0.04969, returned as 4.969; T_day of 0 gives 0 over 0 and NaN.
            double IR_Conversion1 = (Math.Log(1 + (T_day / YearBasis) * (IR_Annualized1))) * YearBasis / T_day;
            return (IR_Conversion1 * 100);
        }
        public double IR_Annualized2Compounding_v2(double T_day, double YearBasis, double IR_Annualized)
        {
            // Same percentage input as the function above.
            double IR_Annualized1 = IR_Annualized / 100;
            // Annualizes with 365 whatever YearBasis holds: 5 percent over 91 days on a 360 basis
            // gives about 5.037, where the YearBasis version gives about 4.968.
            double IR_Conversion1 = (Math.Log(1 + (T_day / YearBasis) * (IR_Annualized1))) * 365 / T_day;
            return (IR_Conversion1 * 100);
        }

        // CALCULATE DELTA
        // ACCEPTS: 1. IR1 = Foreign Interest Rate, IR2 = Domestic Interest Rate
        // - both of these are simple interest rates expressed as percentages
        //
        public double Calculate_Delta(String CPFlag, double S0, double x,
                                      double IR2,
                                      double IR1, double Vol, double ExpiryDays)
        {
            // IR2 comes before IR1 in the parameter list; both, like Vol, are percentages divided
            // by 100 at the call below, and time is ExpiryDays over 365.
            Cap_Floor B = new Cap_Floor();
            GreekFunctions d = new GreekFunctions();

            string Write_Math_Logs_Opt = "";
            // An empty setting enables tracing; otherwise only YES does.
            Write_math_logs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0, "");
            if (string.Compare(Write_math_logs, "", true) == 0)
            {
                Write_Math_Logs_Opt = "YES";
            }
            else
            {
                Write_Math_Logs_Opt = Write_math_logs;
            }

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                // The trace carries the DCD method's label.
                oLogger.LogInformationMessage("CalculateDCD_Delta Start ------------");
                oLogger.LogInformationMessage("CPFlag " + CPFlag);
                oLogger.LogInformationMessage("S0 " + S0.ToString());
                oLogger.LogInformationMessage("Strike " + x.ToString());
                oLogger.LogInformationMessage("IR2 " + IR2.ToString());
                oLogger.LogInformationMessage("IR1 " + IR1.ToString());
                oLogger.LogInformationMessage("Vol " + Vol.ToString());
                oLogger.LogInformationMessage("ExpiryDays(OptionDays) " + ExpiryDays.ToString());
            }
            // The value returned does not depend on CPFlag; calls and puts get the same result.
            CPFlag = CPFlag.ToUpper();

            // B.CND applied to B.d1_FX with spot, strike, IR2 then IR1 as proportions, volatility
            // and ExpiryDays over 365; 91 days give about 0.2493.
            double Delta = B.CND(B.d1_FX(S0, x, IR2 / 100, IR1 / 100, Vol / 100, ExpiryDays / 365.0));

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("Delta " + Delta.ToString());
            }
            
            return Delta;
        }

        /// <summary>
        /// Delta for a call or put with a configurable option-day basis: time is ExpiryDays over
        /// OptionDaysBasisFactor, while the discount applied afterwards uses a 365-day year. IR2
        /// precedes IR1 in the parameter list, and all rate and volatility inputs are percentages.
        /// </summary>
        public double CalculateDCD_Delta(String CPFlag, double S0, double x,
                                       double IR2,
                                       double IR1, double Vol, double ExpiryDays, double depoyearbasis, double OptionDaysBasisFactor )
        {
            Cap_Floor B = new Cap_Floor();
            GreekFunctions d = new GreekFunctions();

            string Write_Math_Logs_Opt = "";
            Write_math_logs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0, "");
            if (string.Compare(Write_math_logs, "", true) == 0)
            {
                Write_Math_Logs_Opt = "YES";
            }
            else
            {
                Write_Math_Logs_Opt = Write_math_logs;
            }

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("CalculateDCD_Delta Start ------------");
                oLogger.LogInformationMessage("CPFlag " + CPFlag);
                oLogger.LogInformationMessage("S0 " + S0.ToString());
                oLogger.LogInformationMessage("Strike " + x.ToString());
                oLogger.LogInformationMessage("IR2 " + IR2.ToString());
                oLogger.LogInformationMessage("IR1 " + IR1.ToString());
                oLogger.LogInformationMessage("Vol " + Vol.ToString());
                oLogger.LogInformationMessage("ExpiryDays(OptionDays) " + ExpiryDays.ToString());
            }
            CPFlag = CPFlag.ToUpper();
            double Delta;
            // 91 days on a factor of 360 give about 0.2528; a factor of 0 gives an infinite time.
            double T = ExpiryDays / OptionDaysBasisFactor;
            // An empty flag defaults to a call.
            if (string.Compare(CPFlag, "", true) == 0)
            {
                CPFlag = "C";
            }

            // Choice of call or put depends on CPFlag
            if (CPFlag == "C")
            {
                // Only exactly C takes this path; CALL or any other text goes to the put branch.
                // Rates are passed as IR2 then IR1.
                Delta = d.GD_S_EURC_F(S0, x, IR2 / 100, IR1 / 100, Vol / 100, T);
                // Discounts by IR1 over 365-day time: 3 percent over 91 days multiplies by about
                // 0.99255.
                Delta *= Math.Exp(-(IR1 / 100) * ExpiryDays / 365.0);
            }
            else
            {
                // The put passes the rates in the opposite order, IR1 then IR2.
                Delta = d.GD_S_EURP_F(S0, x, IR1 / 100, IR2 / 100, Vol / 100, T);
                // Discounts by IR2 instead of IR1.
                Delta *= Math.Exp(-(IR2 / 100) * ExpiryDays / 365.0);
            }

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("Delta " + Delta.ToString());
            }
            return Delta;
        }

        

        //ANNV3 BASELINE ONLY function
        public double CalPremiumAndEnhancedYield_Truncate(CalPremiumAndEnhancedYield_Truncate_Request _igetCalPremiumYield_Truncate_Request,CalPremiumAndEnhancedYield_Truncate_Response _oGetCalPremiumYield_Truncate_Response)
        {
            // The request object is changed in place: rates, volatility, spreads and margins are
            // divided by 100 and the flags uppercased, so passing the same request again rescales
            // it. Settings are read for entity 0 and results are written to the response object.
            string Write_Math_Logs_Opt = "";
            Write_math_logs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0, "");
            if (string.Compare(Write_math_logs, "", true) == 0)
            {
                Write_Math_Logs_Opt = "YES";
            }
            else
            {
                Write_Math_Logs_Opt = Write_math_logs;
            }
            // Add a trace in log file.
            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("CalPremiumAndEnhancedYield_Truncate Start ------------");
                oLogger.LogInformationMessage("Basis1 " + _igetCalPremiumYield_Truncate_Request.Basis1.ToString());
                oLogger.LogInformationMessage("Basis2 " + _igetCalPremiumYield_Truncate_Request.Basis2.ToString());
                oLogger.LogInformationMessage("FwdDays " + _igetCalPremiumYield_Truncate_Request.FwdDays.ToString());
                oLogger.LogInformationMessage("OptionDays " + _igetCalPremiumYield_Truncate_Request.OptionDays.ToString());
                oLogger.LogInformationMessage("DepositDays " + _igetCalPremiumYield_Truncate_Request.DepositDays.ToString());
                oLogger.LogInformationMessage("Vol " + _igetCalPremiumYield_Truncate_Request.Vol.ToString());
                oLogger.LogInformationMessage("PremiumSpread " + _igetCalPremiumYield_Truncate_Request.PremiumSpread.ToString());
                oLogger.LogInformationMessage("BoardRate " + _igetCalPremiumYield_Truncate_Request.BoardRate.ToString());
                oLogger.LogInformationMessage("MMSpread " + _igetCalPremiumYield_Truncate_Request.MMSpread.ToString());
                oLogger.LogInformationMessage("RMMargin " + _igetCalPremiumYield_Truncate_Request.RMMargin.ToString());
                oLogger.LogInformationMessage("PremSpreadBasedOn " + _igetCalPremiumYield_Truncate_Request.PremSpreadBasedOn);
                oLogger.LogInformationMessage("OptionPremBasedOn " + _igetCalPremiumYield_Truncate_Request.OptionPremBasedOn);
            }

            // Each field is replaced by its proportion, 5 becoming 0.05.
            _igetCalPremiumYield_Truncate_Request.IR1 = _igetCalPremiumYield_Truncate_Request.IR1 / 100;//convert percentage into proportion
            _igetCalPremiumYield_Truncate_Request.IR2 = _igetCalPremiumYield_Truncate_Request.IR2 / 100;
            _igetCalPremiumYield_Truncate_Request.Vol= _igetCalPremiumYield_Truncate_Request.Vol / 100;
            _igetCalPremiumYield_Truncate_Request.PremiumSpread= _igetCalPremiumYield_Truncate_Request.PremiumSpread / 100;//convert percentage into proportion
            _igetCalPremiumYield_Truncate_Request.BoardRate= _igetCalPremiumYield_Truncate_Request.BoardRate / 100;
            _igetCalPremiumYield_Truncate_Request.MMSpread= _igetCalPremiumYield_Truncate_Request.MMSpread / 100;
            _igetCalPremiumYield_Truncate_Request.RMMargin= _igetCalPremiumYield_Truncate_Request.RMMargin / 100;

            
            double T_opt = 0;
            double T_fwd = 0;
            double BSCall_2T = 0;

            // Option time on a 365-day year.
            T_opt = _igetCalPremiumYield_Truncate_Request.OptionDays / 365;

            // ToUpper throws on any null flag among these three.
            _igetCalPremiumYield_Truncate_Request.CPFlag = _igetCalPremiumYield_Truncate_Request.CPFlag.ToUpper();
            _igetCalPremiumYield_Truncate_Request.PremSpreadBasedOn = _igetCalPremiumYield_Truncate_Request.PremSpreadBasedOn.ToUpper();
            _igetCalPremiumYield_Truncate_Request.OptionPremBasedOn = _igetCalPremiumYield_Truncate_Request.OptionPremBasedOn.ToUpper();
            if (string.Compare(_igetCalPremiumYield_Truncate_Request.CPFlag, "", true) == 0)
            {
                _igetCalPremiumYield_Truncate_Request.CPFlag = "C";
            }
            //bug id:34619 for fwd outright issue
            if (string.Compare(_igetCalPremiumYield_Truncate_Request.CPFlag, "C", true) == 0)
            {
                // Calls use a 365-day forward time here, whatever Basis1 holds.
                T_fwd = _igetCalPremiumYield_Truncate_Request.FwdDays / (365);
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("CPFlag " + _igetCalPremiumYield_Truncate_Request.CPFlag);
                    oLogger.LogInformationMessage("S0 " + _igetCalPremiumYield_Truncate_Request.S0.ToString());
                    oLogger.LogInformationMessage("X " + _igetCalPremiumYield_Truncate_Request.X.ToString());
                    oLogger.LogInformationMessage("S0 " + _igetCalPremiumYield_Truncate_Request.S0.ToString());
                    oLogger.LogInformationMessage("IR1 " + _igetCalPremiumYield_Truncate_Request.IR1.ToString());
                    oLogger.LogInformationMessage("IR2 " + _igetCalPremiumYield_Truncate_Request.IR2.ToString());
                    oLogger.LogInformationMessage("Vol " + _igetCalPremiumYield_Truncate_Request.Vol.ToString());
                    oLogger.LogInformationMessage("T_opt " + T_opt.ToString());
                    oLogger.LogInformationMessage("T_fwd " + T_fwd.ToString());
                }
                // Raw call price from the shared helper, turned into a percentage of spot below.
                BSCall_2T = objBlackscholesFunctions.BSCall_2T(_igetCalPremiumYield_Truncate_Request.S0, _igetCalPremiumYield_Truncate_Request.IR1, _igetCalPremiumYield_Truncate_Request.IR2, _igetCalPremiumYield_Truncate_Request.Vol, T_opt, _igetCalPremiumYield_Truncate_Request.X, T_fwd);

                // This trace fires only when the setting is ON, which the empty default, treated
                // as YES, does not match.
                if (string.Compare(Write_Math_Logs_Opt, "ON", true) == 0)
                {
                    oLogger.LogInformationMessage("P " + BSCall_2T.ToString());

                }
                //based on call or put, convert BSCall_2T into %
                BSCall_2T = (BSCall_2T / _igetCalPremiumYield_Truncate_Request.S0) * 100;
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("P/S0*100 " + BSCall_2T.ToString());

                }
            }


            // LQF MIG Bug 11536 - To Calculate the Put Overheads we need the BSPut_2T function

            //-----START---

            if (string.Compare(_igetCalPremiumYield_Truncate_Request.CPFlag, "P", true) == 0)
            {
                // Puts also use 365 days for the forward time.
                T_fwd = _igetCalPremiumYield_Truncate_Request.FwdDays / 365;
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("CPFlag " + _igetCalPremiumYield_Truncate_Request.CPFlag);
                    oLogger.LogInformationMessage("S0 " + _igetCalPremiumYield_Truncate_Request.S0.ToString());
                    oLogger.LogInformationMessage("X " + _igetCalPremiumYield_Truncate_Request.X.ToString());
                    oLogger.LogInformationMessage("IR1 " + _igetCalPremiumYield_Truncate_Request.IR1.ToString());
                    oLogger.LogInformationMessage("IR2 " + _igetCalPremiumYield_Truncate_Request.IR2.ToString());
                    oLogger.LogInformationMessage("Vol " + _igetCalPremiumYield_Truncate_Request.Vol.ToString());
                    oLogger.LogInformationMessage("T_opt " + T_opt.ToString());
                    oLogger.LogInformationMessage("T_fwd " + T_fwd.ToString());
                }

                BSCall_2T = objBlackscholesFunctions.BSPut_2T(_igetCalPremiumYield_Truncate_Request.S0, _igetCalPremiumYield_Truncate_Request.IR1, _igetCalPremiumYield_Truncate_Request.IR2, _igetCalPremiumYield_Truncate_Request.Vol, T_opt, _igetCalPremiumYield_Truncate_Request.X, T_fwd);
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("P " + BSCall_2T.ToString());
                }
                //based on call or put, convert BSCall_2T into %
                BSCall_2T = (BSCall_2T / _igetCalPremiumYield_Truncate_Request.X) * 100;
                // The put price is already a percentage of strike when logged here.
                if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("P/X*100 " + BSCall_2T.ToString());
                }

            }
            //---END---
            _oGetCalPremiumYield_Truncate_Response.BS_Premium_Perc = BSCall_2T;

            // BS_Premium_Perc_tr is the percentage truncated toward zero to digits places, for
            // example 1.23456 with 2 giving 1.23; digits must convert to an int.
            _oGetCalPremiumYield_Truncate_Response.BS_Premium_Perc_tr =trunc_doub(_oGetCalPremiumYield_Truncate_Response.BS_Premium_Perc,Convert.ToInt32(_igetCalPremiumYield_Truncate_Request.digits));
            // When config converts to true, the truncated percentage replaces the full one for all
            // yields; BS_Premium_Perc keeps the full value either way.
            if(Convert.ToBoolean(_igetCalPremiumYield_Truncate_Request.config))
            {
                BSCall_2T =_oGetCalPremiumYield_Truncate_Response.BS_Premium_Perc_tr;
            }
            

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("BS_Premium_Perc " + _oGetCalPremiumYield_Truncate_Response.BS_Premium_Perc.ToString());
            }
            // Uses the untruncated percentage and feeds only the trace.
            double AnnualizedPrem = (_oGetCalPremiumYield_Truncate_Response.BS_Premium_Perc * _igetCalPremiumYield_Truncate_Request.Basis1) / _igetCalPremiumYield_Truncate_Request.DepositDays; //Premium_1


            //convert abs value to percentage
            BSCall_2T = BSCall_2T / 100;
            double scalingFactor = 0;

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("AnnualizedPrem " + AnnualizedPrem.ToString());
            }


            string UseRMMarginToCalculateScaledUpYield = "";
            // Only Y, in any case, places RMMargin inside the yield formula here.
            UseRMMarginToCalculateScaledUpYield = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseRMMarginToCalculateScaledUpYield", 0, "");


            string UseDeferredPremium = "";
            UseDeferredPremium = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDeferredPremium", 0, "");


            
            // Only Y, in any case; YES leaves the premium undeferred.
            if (string.Compare(UseDeferredPremium, "Y", true) == 0)
            {
                BSCall_2T = BSCall_2T * (1 + ((_igetCalPremiumYield_Truncate_Request.BoardRate * _igetCalPremiumYield_Truncate_Request.DepositDays) / _igetCalPremiumYield_Truncate_Request.Basis1));
            }


            string ExcludeOnlyRMMarginFromInternalCost = "";
            ExcludeOnlyRMMarginFromInternalCost =PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExcludeOnlyRMMarginFromInternalCost", 0, "");
            
            // PREMIUM is tested first; otherwise the absolute-spread cases split on PRINCIPAL, and
            // a request that is neither takes the last branch.
            if (string.Compare(_igetCalPremiumYield_Truncate_Request.PremSpreadBasedOn, "PREMIUM", true) == 0)
            {
                if (string.Compare(_igetCalPremiumYield_Truncate_Request.OptionPremBasedOn, "PRINCIPAL", true) == 0)
                {
                    if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0 )
                    {
                        _oGetCalPremiumYield_Truncate_Response.CustomerYield = 100 * (_igetCalPremiumYield_Truncate_Request.MMSpread + _igetCalPremiumYield_Truncate_Request.BoardRate + _igetCalPremiumYield_Truncate_Request.RMMargin + (BSCall_2T + BSCall_2T * _igetCalPremiumYield_Truncate_Request.PremiumSpread) * _igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays);
                    }
                    else
                    {
                        _oGetCalPremiumYield_Truncate_Response.TotalYield = 100 * (_igetCalPremiumYield_Truncate_Request.MMSpread + _igetCalPremiumYield_Truncate_Request.BoardRate + (BSCall_2T + BSCall_2T * _igetCalPremiumYield_Truncate_Request.PremiumSpread) * _igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays);
                        _oGetCalPremiumYield_Truncate_Response.CustomerYield = _oGetCalPremiumYield_Truncate_Response.TotalYield + _igetCalPremiumYield_Truncate_Request.RMMargin * 100;
                    }
                    scalingFactor = 1;
                    _oGetCalPremiumYield_Truncate_Response.Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (_igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays);
                }
                else
                {
                    if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0)
                    {
                        _oGetCalPremiumYield_Truncate_Response.CustomerYield = 100 * (_igetCalPremiumYield_Truncate_Request.MMSpread + _igetCalPremiumYield_Truncate_Request.BoardRate + _igetCalPremiumYield_Truncate_Request.RMMargin + (BSCall_2T + BSCall_2T * _igetCalPremiumYield_Truncate_Request.PremiumSpread) * _igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays) / (1 - BSCall_2T);
                    }
                    else
                    {
                        _oGetCalPremiumYield_Truncate_Response.TotalYield = 100 * (_igetCalPremiumYield_Truncate_Request.MMSpread + _igetCalPremiumYield_Truncate_Request.BoardRate + (BSCall_2T + BSCall_2T * _igetCalPremiumYield_Truncate_Request.PremiumSpread) * _igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays) / (1 - BSCall_2T);
                        _oGetCalPremiumYield_Truncate_Response.CustomerYield = _oGetCalPremiumYield_Truncate_Response.TotalYield + _igetCalPremiumYield_Truncate_Request.RMMargin * 100;
                    }

                    scalingFactor = 1 + (_oGetCalPremiumYield_Truncate_Response.CustomerYield / 100) * (_igetCalPremiumYield_Truncate_Request.DepositDays / _igetCalPremiumYield_Truncate_Request.Basis1);
                    // The enhanced premium here is not divided by 1 minus the premium.
                    _oGetCalPremiumYield_Truncate_Response.Annualized_BS_Premium_Enhanced = 100 * BSCall_2T * scalingFactor * (_igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays);
                }

            }
            else if (string.Compare(_igetCalPremiumYield_Truncate_Request.OptionPremBasedOn, "PRINCIPAL", true) == 0)
            {
                // Absolute spread with a principal-based premium: no gross-up and a scaling factor
                // of 1.
                if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0)
                {
                    _oGetCalPremiumYield_Truncate_Response.CustomerYield = 100 * (_igetCalPremiumYield_Truncate_Request.MMSpread + _igetCalPremiumYield_Truncate_Request.BoardRate + _igetCalPremiumYield_Truncate_Request.RMMargin + (BSCall_2T + _igetCalPremiumYield_Truncate_Request.PremiumSpread) * _igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays);
                }
                else
                {
                    _oGetCalPremiumYield_Truncate_Response.TotalYield = 100 * (_igetCalPremiumYield_Truncate_Request.MMSpread + _igetCalPremiumYield_Truncate_Request.BoardRate + (BSCall_2T + _igetCalPremiumYield_Truncate_Request.PremiumSpread) * _igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays);
                    _oGetCalPremiumYield_Truncate_Response.CustomerYield = _oGetCalPremiumYield_Truncate_Response.TotalYield + _igetCalPremiumYield_Truncate_Request.RMMargin * 100;
                }
                scalingFactor = 1;
                _oGetCalPremiumYield_Truncate_Response.Annualized_BS_Premium_Enhanced = (100) * BSCall_2T * (scalingFactor) * (_igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays);
            }
            else
            {
                // Absolute spread with a notional-based premium: gross-up by 1 minus the premium.
                if (string.Compare(UseRMMarginToCalculateScaledUpYield, "Y", true) == 0)
                {
                    _oGetCalPremiumYield_Truncate_Response.CustomerYield = 100 * (_igetCalPremiumYield_Truncate_Request.MMSpread + _igetCalPremiumYield_Truncate_Request.BoardRate + _igetCalPremiumYield_Truncate_Request.RMMargin + (BSCall_2T + _igetCalPremiumYield_Truncate_Request.PremiumSpread) * _igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays) / (1 - BSCall_2T);
                }
                else
                {
                    _oGetCalPremiumYield_Truncate_Response.TotalYield = 100 * (_igetCalPremiumYield_Truncate_Request.MMSpread + _igetCalPremiumYield_Truncate_Request.BoardRate + (BSCall_2T + _igetCalPremiumYield_Truncate_Request.PremiumSpread) * _igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays) / (1 - BSCall_2T);
                    _oGetCalPremiumYield_Truncate_Response.CustomerYield = _oGetCalPremiumYield_Truncate_Response.TotalYield + _igetCalPremiumYield_Truncate_Request.RMMargin * 100;
                }

                scalingFactor = 1 + (_oGetCalPremiumYield_Truncate_Response.CustomerYield / 100) * (_igetCalPremiumYield_Truncate_Request.DepositDays / _igetCalPremiumYield_Truncate_Request.Basis1);
                _oGetCalPremiumYield_Truncate_Response.Annualized_BS_Premium_Enhanced = 100 * BSCall_2T * scalingFactor * (_igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays);

            }
            // Only Y limits the subtraction to RMMargin; otherwise the annualized spread and
            // MMSpread are removed too.
            if (string.Compare(ExcludeOnlyRMMarginFromInternalCost, "Y", true) == 0)
            {
                _oGetCalPremiumYield_Truncate_Response.TotalYield = 100 * (_oGetCalPremiumYield_Truncate_Response.CustomerYield / 100 - _igetCalPremiumYield_Truncate_Request.RMMargin);
            }
            else
            {
                _oGetCalPremiumYield_Truncate_Response.TotalYield = 100 * (_oGetCalPremiumYield_Truncate_Response.CustomerYield / 100 - _igetCalPremiumYield_Truncate_Request.RMMargin - _igetCalPremiumYield_Truncate_Request.PremiumSpread * _igetCalPremiumYield_Truncate_Request.Basis1 / _igetCalPremiumYield_Truncate_Request.DepositDays - _igetCalPremiumYield_Truncate_Request.MMSpread);
            }

            if (string.Compare(Write_Math_Logs_Opt, "YES", true) == 0)
            {
                oLogger.LogInformationMessage("scalingFactor " + scalingFactor.ToString());
                oLogger.LogInformationMessage("Annualized_BS_Premium_Enhanced " + _oGetCalPremiumYield_Truncate_Response.Annualized_BS_Premium_Enhanced.ToString());
                oLogger.LogInformationMessage("CustomerYield " + _oGetCalPremiumYield_Truncate_Response.CustomerYield.ToString());
                oLogger.LogInformationMessage("TotalYield " + _oGetCalPremiumYield_Truncate_Response.TotalYield.ToString());
                oLogger.LogInformationMessage("CalPremiumAndEnhancedYield_Truncate End------- ");
            }
            // Results are in the response object.
            return 0;
        }

        /// <summary>
        /// Truncates toward zero: 1.23456 with 2 digits gives 123.456, then 123, then 1.23, and
        /// -1.239 gives -1.23. val times 10 to the digits must fit in an int.
        /// </summary>
        private double trunc_doub(double val, int digits)
        {
            double temp = 0;
            temp = val * Math.Pow(10, digits);
            temp = (int)(temp);
            temp /= Math.Pow(10, digits);
            return temp;
        }

        public double CalEnhancedYieldAndTotalYield_v2(double Premium, double BoardRate, double T_Days, double CcyBasis,
                                   double PremiumSpread, double MMSpread, double RMMargin, string excludeRMMarginFromInternalCost,string UseRMMarginToCalculateScaledUpYield, ref double EnhancedYield,
                                   ref double ScaledUpPremium,
                                   ref double ScalingFactor, ref double optionBasedOn, ref double Misc2, ref double TotalYield)
        {
            // optionBasedOn is only read; exactly 1 means principal-based, with no division by 1
            // minus premium plus spread.
            if (optionBasedOn == 1)
            {
                EnhancedYield = (BoardRate + (Premium + PremiumSpread) * CcyBasis / T_Days
                                + (MMSpread + RMMargin));
            }
            else if(string.Compare(UseRMMarginToCalculateScaledUpYield,"Y")==0)
            {
                // The two-argument compare is case-sensitive, so y or YES fall to the next branch,
                // which adds RMMargin after the gross-up.
                EnhancedYield = (BoardRate + (Premium + PremiumSpread) * CcyBasis / T_Days
                                + (MMSpread + RMMargin)) / (1 - (Premium + PremiumSpread));

            }
            else
            {
                EnhancedYield = (BoardRate + (Premium + PremiumSpread) * CcyBasis / T_Days
                                + (MMSpread)) / (1 - (Premium + PremiumSpread));
                // RMMargin added after the gross-up is not scaled: with Premium 0.01, spread
                // 0.001, BoardRate 0.04, MMSpread 0.001, RMMargin 0.002 over 91 of 365 days this
                // gives about 0.08807, against about 0.08809 with RMMargin inside.
                EnhancedYield = EnhancedYield + RMMargin;

            }
            string Write_Math_Logs_Opt = "";
            int NumberOfDecimals = 4;


            // Four decimals, so 0.088068 becomes 0.0881.
            double RoundedEnhancedYield = Math.Round(EnhancedYield, NumberOfDecimals);

            // ScaledUpPremium uses the unrounded yield.
            ScalingFactor = 1 + (EnhancedYield) * T_Days / CcyBasis;

            ScaledUpPremium = (Premium + PremiumSpread) * (ScalingFactor);

            // The reported ScalingFactor is recomputed from the rounded yield: 1 + 0.0881 times
            // 91/365, about 1.021965.
            ScalingFactor = 1 + (RoundedEnhancedYield) * T_Days / CcyBasis;

            double ScaledUpPremium_1 = (Premium + PremiumSpread) * (ScalingFactor);
            if (optionBasedOn == 1)
            {
                ScaledUpPremium_1 = (Premium + PremiumSpread);
            }
            // Exact Y only, case-sensitive.
            if (String.Compare(excludeRMMarginFromInternalCost, "Y") == 0)
            {
                // Example: 0.088068 minus 0.002 gives 0.086068.
                TotalYield = EnhancedYield - (RMMargin);
            }
            else
            {
                // Also removes the annualized spread and MMSpread: 0.088068 minus (0.002 +
                // 0.004011 + 0.001) gives about 0.081057.
                TotalYield = EnhancedYield - ((RMMargin) + (PremiumSpread) * CcyBasis / T_Days + MMSpread);
            }



            // Results travel through the ref parameters.
            return 0;

        }

        /// <summary>
        /// Same yield and scaling steps as CalEnhancedYieldAndTotalYield_v2, but RMMargin is inside
        /// the formula in both branches, and TotalYield is rebuilt from the premium scaled at the
        /// rounded factor instead of being derived by subtraction. Inputs are proportions.
        /// </summary>
        public double CalEnhancedYieldAndTotalYield(double Premium, double BoardRate, double T_Days, double CcyBasis,
                                   double PremiumSpread, double MMSpread, double RMMargin, ref double EnhancedYield,
                                   ref double ScaledUpPremium,
                                   ref double ScalingFactor, ref double optionBasedOn, ref double Misc2, string excludeRMMarginFromInternalCost, ref double TotalYield)
        {

            // Option Based On Notional. Very strange to listen to here, but we always expect the Cust Yield.
            if (optionBasedOn == 1)
            {
                // Principal-based example: Premium 0.01, spread 0.001, BoardRate 0.04, MMSpread
                // 0.001, RMMargin 0.002, 91 of 365 days: 0.04 + 0.04412 + 0.003 = 0.08712.
                EnhancedYield = (BoardRate + (Premium + PremiumSpread) * CcyBasis / T_Days
                                + (MMSpread + RMMargin));
            }
            else
            {
                // Notional-based premiums divide by 1 minus premium plus spread: 0.08712 divided
                // by 0.989 is about 0.08809.
                EnhancedYield = (BoardRate + (Premium + PremiumSpread) * CcyBasis / T_Days
                                + (MMSpread + RMMargin)) / (1 - (Premium + PremiumSpread));
            }
            string Write_Math_Logs_Opt = "";
            int NumberOfDecimals = 4;


            // Four decimals, so 0.08809 becomes 0.0881.
            double RoundedEnhancedYield = Math.Round(EnhancedYield, NumberOfDecimals);

            // ScaledUpPremium uses the unrounded yield.
            ScalingFactor = 1 + (EnhancedYield) * T_Days / CcyBasis;

            ScaledUpPremium = (Premium + PremiumSpread) * (ScalingFactor);

            // The reported ScalingFactor comes from the rounded yield.
            ScalingFactor = 1 + (RoundedEnhancedYield) * T_Days / CcyBasis;

            // Premium plus spread grown at the rounded factor; this value, not ScaledUpPremium,
            // feeds TotalYield.
            double ScaledUpPremium_1 = (Premium + PremiumSpread) * (ScalingFactor);
            if (optionBasedOn == 1)
            {
                // Principal-based premiums are not grown, so TotalYield uses plain premium plus
                // spread.
                ScaledUpPremium_1 = (Premium + PremiumSpread);
            }
            // Exact Y only, case-sensitive.
            if (String.Compare(excludeRMMarginFromInternalCost, "Y") == 0)
            {
                {
                    // Principal-based example: 0.04 + 0.011 times 365/91 + 0.001, about 0.08512.
                    TotalYield = BoardRate + (ScaledUpPremium_1) * CcyBasis / T_Days + MMSpread;
                }
            }
            else
            {
                {
                    // Without the flag MMSpread is left out: about 0.08412 for the same example.
                    TotalYield = BoardRate + (ScaledUpPremium_1) * CcyBasis / T_Days;
                }
            }


            // Results travel through the ref parameters.
            return 0;

        }







    }
}
