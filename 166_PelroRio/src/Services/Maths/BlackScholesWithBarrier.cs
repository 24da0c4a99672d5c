/*
 * Prices FX options in closed form under a lognormal spot model, and derives Greeks by bumping one
 * input and repricing. CalculateBSPremium turns an option-type string into sign flags and shared
 * d-terms. It then dispatches to vanilla, single-barrier, double-knock, touch, double-touch, KIKO
 * and digital formulas, which rest on the CND and NormSDist normal-distribution approximations.
 * __Vega, greeksforbarrier_Blackscholes and GammaCalculation reprice through CalculateBSPremium or
 * the formula methods with one input shifted, while CalculateEuropeanPricing fills premium, delta,
 * vega and gamma through ref parameters and sends unlisted types to EuropeanDigitalPremium. The
 * only shared mutable state is global_vol, which KIKO_CALL reads for its double-barrier leg and
 * __Vega overwrites and restores around its KIKO bumps.
 */
using System;
using System.Linq;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Maths;
using PelroRio.DataContracts.VolQuery;
using ProcessStatus = PelroRio.DataContracts.Maths.ProcessStatus;
using PelroRio.Services.VolQuery;
using PelroRio.Services.ScheduleGeneration;
using static PelroRio.NDLib.Core.Com.Core_Log;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Holds only a logger and the global_vol field. CalculateEuropeanPricing and
    /// EuropeanDigitalPremium each create a fresh instance sharing this logger on every call, so
    /// that instance starts with global_vol at 0.
    /// </summary>
    class BlackScholesWithBarrier
    {
        /// <summary>
        /// Used by the catch blocks to log before rethrowing. If it is null, the logging call
        /// itself throws a NullReferenceException, which replaces the original exception.
        /// </summary>
        private Logger oLogger;
       
        /// <summary>
        /// Volatility that KIKO_CALL uses for its DKOC leg instead of its own vol argument. It
        /// defaults to 0, in which case DKOC raises it to its floor of 0.0101. __Vega sets it to a
        /// bumped value around each KIKO call and then restores the saved value.
        /// </summary>
        public double global_vol;
        /// <summary>
        /// Used by CND and BinaryDoubleBarrierKO_2T. ND declares its own local PI, and
        /// Binary_DoubleBarrierin uses Math.PI instead.
        /// </summary>
        private const double PI = 3.141592653589;

        /// <summary>
        /// Only stores the logger; any exception is wrapped in PelroRioServiceException, like the
        /// service-level handlers do.
        /// </summary>
        public BlackScholesWithBarrier(Logger oLog)
        {
            try
            {
                oLogger = oLog;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }
        }


        #region Public Members

        // The option value logic starts here
        public double CalculateBSPremium(string optype, double spot, double rd, double rf, double strike, double tenor, double tenor_fwd, double vol, double barrier, double LB, double UB, string rebateccy = "", double rebate = 1)
        {
           
            // Returns the premium for the named type per unit of notional, or 0 when optype
            // matches no branch. Single-barrier names such as "Standard UAOC" are matched
            // case-sensitively, while DKOC/DKIC/DKOP/DKIP and the vanilla names are upper-cased
            // first. All d-terms and barrier terms are computed up front even when the chosen
            // branch ignores them. A zero vol or tenor therefore gives infinite or NaN
            // intermediates, which only matter to branches that read them.
            try
            {
                // d is the call/put sign (omega: +1 call, -1 put) and F the barrier-direction sign
                // (eta: -1 up, +1 down). Both stay 0 for names outside the sixteen single-barrier
                // forms listed below.
                double d1, d2, d = 0;
                double F = 0;
                double Z;
                Z = Math.Log((spot / strike));
                // Drift uses the forward time tenor_fwd, while variance and the denominator use
                // tenor, so settlement lag and expiry can differ. Example: spot 1.25, strike 1.25,
                // rd 0.05, rf 0.03, vol 0.10 and both times 1 give Z = 0, d1 = (0.02 + 0.005) /
                // 0.1 = 0.25 and d2 = 0.15.
                d1 = (Z + ((rd - rf) * tenor_fwd + (Math.Pow(vol, 2) / 2) * (tenor))) / (vol * (Math.Pow(tenor, 0.5)));
                d2 = (Z + ((rd - rf) * tenor_fwd - (Math.Pow(vol, 2) / 2) * (tenor))) / (vol * (Math.Pow(tenor, 0.5)));
                //omega & eta value
                if (string.Compare(optype, "Standard UAOC") == 0 || string.Compare(optype, "Standard UAIC") == 0 ||
                    string.Compare(optype, "Reverse UAOC") == 0 || string.Compare(optype, "Reverse UAIC") == 0)
                {
                    // Up-barrier calls: omega = +1 and eta = -1, so the reflected terms below
                    // evaluate CND at the negated argument.
                    d = 1;
                    F = -1;
                }
                else if (string.Compare(optype, "Standard DAOC") == 0 || string.Compare(optype, "Standard DAIC") == 0 ||
                    string.Compare(optype, "Reverse DAOC") == 0 || string.Compare(optype, "Reverse DAIC") == 0)
                {
                    // Down-barrier calls: omega = +1, eta = +1.
                    d = 1;
                    F = 1;
                }
                else if (string.Compare(optype, "Standard UAOP") == 0 || string.Compare(optype, "Standard UAIP") == 0 ||
                    string.Compare(optype, "Reverse UAOP") == 0 || string.Compare(optype, "Reverse UAIP") == 0)
                {
                    // Up-barrier puts: omega = -1 turns every call-style term below into its put
                    // counterpart; eta = -1.
                    d = -1;
                    F = -1;
                }
                else if (string.Compare(optype, "Standard DAOP") == 0 || string.Compare(optype, "Standard DAIP") == 0 ||
                    string.Compare(optype, "Reverse DAOP") == 0 || string.Compare(optype, "Reverse DAIP") == 0)
                {
                    // Down-barrier puts: omega = -1, eta = +1.
                    d = -1;
                    F = 1;
                }

                // barrierD1 repeats d1. barrierD2 uses the barrier as strike, Lbarrier1 uses the
                // reflected point barrier²/(spot·strike), and barrierD2_prime uses barrier/spot.
                // Each shares d1's drift and variance terms.
                double barrierD2, barrierD1, Lbarrier1, barrierD2_prime;

                barrierD1 = (Math.Log(spot / strike) + ((rd - rf) * tenor_fwd + (Math.Pow(vol, 2) / 2) * (tenor))) / (vol * (Math.Pow(tenor, 0.5)));
                barrierD2 = (Math.Log(spot / barrier) + (rd - rf) * tenor_fwd + (Math.Pow(vol, 2) / 2) * (tenor)) / (vol * (Math.Pow(tenor, 0.5)));
                Lbarrier1 = (Math.Log((Math.Pow(barrier, 2)) / (spot * strike)) + (rd - rf) * tenor_fwd + (Math.Pow(vol, 2) / 2) * (tenor)) / (vol * (Math.Pow(tenor, 0.5)));
                barrierD2_prime = (Math.Log((barrier / spot)) + (rd - rf) * tenor_fwd + (Math.Pow(vol, 2) / 2) * (tenor)) / (vol * (Math.Pow(tenor, 0.5)));
                //For UAIP and DAIC

                double mu, lambda, A;
                // These reduce to A = 0.5 + (rd - rf)/vol², so the reflection power 2A - 2 equals
                // 2(rd - rf)/vol² - 1. Example: rd 0.05, rf 0.03 and vol 0.10 give mu 0.15, lambda
                // 0.015, A 2.5 and a power of 3.
                mu = ((rd - rf) / vol) - vol / 2;
                lambda = vol * mu;
                A = 1 + (lambda / Math.Pow(vol, 2));

                double call, call_H, call_3H, call_5H;
                // Vanilla value under sign d, through omega·CND(omega·x): with d = 1 it is the
                // call and with d = -1 the put.
                call = d * spot * Math.Exp(-rf * tenor_fwd) * CND(d * d1) - d * strike * Math.Exp(-rd * tenor_fwd) * CND(d * (d1 - vol * Math.Pow(tenor, 0.5)));
                // Same form, evaluated at the barrier-based argument barrierD2 while still paying
                // against strike.
                call_H = d * spot * Math.Exp(-rf * tenor_fwd) * CND(d * barrierD2) - d * strike * Math.Exp(-rd * tenor_fwd) * CND(d * (barrierD2 - vol * Math.Pow(tenor, 0.5)));
                // Reflection term. It is scaled by (barrier/spot)^(2A-2), the spot leg carries an
                // extra (barrier/spot)², and eta F picks which side of the reflected distribution
                // counts. With barrier 1.30, spot 1.25 and power 3, the outer factor is 1.04³ ≈
                // 1.125.
                call_3H = d * Math.Pow(barrier / spot, 2 * A - 2) * (spot * Math.Exp(-rf * tenor_fwd) * (Math.Pow((barrier / spot), 2)) * CND(F * Lbarrier1) - strike * Math.Exp(-rd * tenor_fwd) * CND(F * (Lbarrier1 - vol * Math.Pow(tenor, 0.5))));
                // Same reflection scaling as call_3H, but with the barrier/spot argument instead
                // of barrier²/(spot·strike).
                call_5H = d * Math.Pow(barrier / spot, 2 * A - 2) * (spot * Math.Exp(-rf * tenor_fwd) * (Math.Pow((barrier / spot), 2)) * CND(F * barrierD2_prime) - strike * Math.Exp(-rd * tenor_fwd) * CND(F * (barrierD2_prime - vol * Math.Pow(tenor, 0.5))));

                //Double Barrier option
                double premium_DB = 0;
                // Upper-casing here throws on a null optype; the catch below logs that exception
                // and rethrows it.
                if (string.Compare(optype.ToUpper(), "DKOC") == 0)
                {
                    // DKOCin's signature orders its last arguments (U, L, fwd), while DKICin,
                    // DKOPin and DKIPin order them (fwd, U, L). Each call here follows its own
                    // callee's order.
                    premium_DB = DKOCin(spot, strike, rd, rf, vol, tenor, UB, LB, tenor_fwd);
                }
                else if (string.Compare(optype.ToUpper(), "DKIC") == 0)
                {
                    premium_DB = DKICin(spot, strike, rd, rf, vol, tenor, tenor_fwd, UB, LB);
                }
                else if (string.Compare(optype.ToUpper(), "DKOP") == 0)
                {
                    premium_DB = DKOPin(spot, strike, rd, rf, vol, tenor, tenor_fwd, UB, LB);
                }
                else if (string.Compare(optype.ToUpper(), "DKIP") == 0)
                {
                    premium_DB = DKIPin(spot, strike, rd, rf, vol, tenor, tenor_fwd, UB, LB);
                }
                else if (string.Compare(optype.ToUpper(), "VANILLA CALL") == 0 || string.Compare(optype.ToUpper(), "CALL") == 0)
                {
                    // BSCall_2T takes the yield on spot first, so rf comes before rd here.
                    premium_DB = BSCall_2T(spot, rf, rd, vol, tenor, strike, tenor_fwd);
                }
                else if (string.Compare(optype.ToUpper(), "VANILLA PUT") == 0 || string.Compare(optype.ToUpper(), "PUT") == 0)
                {
                    // Inline put built from d1 and d2 above; it gives the same value as BSPut_2T
                    // with the same inputs.
                    premium_DB = -spot * Math.Exp(-rf * tenor_fwd) * CND(-d1) + strike * Math.Exp(-rd * tenor_fwd) * CND(-d2);
                }
                //UAIC

                else if (string.Compare(optype, "Standard UAIC") == 0)
                {
                    // Each single-barrier name maps to a fixed sum of call, call_H, call_3H and
                    // call_5H. The Standard and Reverse variants of a name use different
                    // combinations.
                    premium_DB = call;
                }
                else if (string.Compare(optype, "Reverse UAIC") == 0)
                {
                    // The signs of the reflected terms already carry omega and eta from the flags
                    // set at the top.
                    premium_DB = call_H - call_3H + call_5H;
                }
                //UAIP
                else if (string.Compare(optype, "Reverse UAIP") == 0)
                {
                    premium_DB = call - call_H + call_5H;
                }
                else if (string.Compare(optype, "Standard UAIP") == 0)
                {
                    premium_DB = call_3H;
                }


                //DAIC
                else if (string.Compare(optype, "Standard DAIC") == 0)
                {
                    premium_DB = call_3H;
                }
                else if (string.Compare(optype, "Reverse DAIC") == 0)
                {
                    premium_DB = call - call_H + call_5H;
                }
                else if (string.Compare(optype, "Reverse DAIP") == 0)
                {
                    premium_DB = call_H - call_3H + call_5H;
                }

                //DAIP
                else if (string.Compare(optype, "Standard DAIP") == 0)
                {
                    premium_DB = call;
                }


                //UAOC
                else if (string.Compare(optype, "Standard UAOC") == 0)
                {
                    // This name and "Standard DAOP" are priced at exactly 0.
                    premium_DB = 0;
                }
                else if (string.Compare(optype, "Reverse UAOC") == 0)
                {
                    // Four-term combination. It reuses the same four building blocks, so changing
                    // the flags above changes every branch.
                    premium_DB = call - call_H + call_3H - call_5H;
                }
                //UAOP
                else if (string.Compare(optype, "Reverse UAOP") == 0)
                {
                    premium_DB = call_H - call_5H;
                }
                else if (string.Compare(optype, "Standard UAOP") == 0)
                {
                    premium_DB = call - call_3H;
                }

                //DAOC
                else if (string.Compare(optype, "Standard DAOC") == 0)
                {
                    premium_DB = call - call_3H;
                }
                else if (string.Compare(optype, "Reverse DAOC") == 0)
                {
                    premium_DB = call_H - call_5H;
                }
                //DAOP
                else if (string.Compare(optype, "Reverse DAOP") == 0)
                {
                    premium_DB = call - call_H + call_3H - call_5H;
                }
                else if (string.Compare(optype, "Standard DAOP") == 0)
                {
                    premium_DB = 0;
                }

                else if (string.Compare(optype, "OT1C") == 0 || string.Compare(optype, "OT2C") == 0)
                {
                    // "Expiry" sets FXOTNT's rebate-timing flag to 1, so the rebate is discounted
                    // from expiry. A rebateccy of "LHC" makes FXOTNT price in the inverted quote.
                    premium_DB = FXOTNT("OT", rebate, rebateccy, "Expiry", spot, barrier, tenor, tenor_fwd, rf, rd, vol);
                }

                else if (string.Compare(optype, "OTCP") == 0 || string.Compare(optype, "OTCP") == 0)
                {
                    premium_DB = FXOTNT("OT", rebate, rebateccy, "Expiry", spot, barrier, tenor, tenor_fwd, rf, rd, vol);
                }

                else if (string.Compare(optype, "DIGC") == 0 || string.Compare(optype, "DIGC2") == 0 || string.Compare(optype, "DIGP") == 0 || string.Compare(optype, "DIGP2") == 0)
                {
                    // Digitals reuse the one-touch formula in its OT branch, with the strike as
                    // the level instead of the barrier.
                    premium_DB = FXOTNT("OT", rebate, rebateccy, "Expiry", spot, strike, tenor, tenor_fwd, rf, rd, vol);
                }
                else if (string.Compare(optype, "KIDC") == 0)
                {
                    premium_DB = KI_Digital_Call(spot, strike, barrier, rf, rd, vol, tenor, 1, 1000, 10000);
                }
                else if (string.Compare(optype, "KIDP") == 0)
                {
                    premium_DB = KI_Digital_Put(spot, strike, barrier, rf, rd, vol, tenor, 1, 1000, 10000);
                }

                else if (string.Compare(optype, "NT") == 0)
                {
                    // Same call as the one-touch branch, but FXOTNT returns the discounted rebate
                    // minus the one-touch value.
                    premium_DB = FXOTNT("NT", rebate, rebateccy, "Expiry", spot, barrier, tenor, tenor_fwd, rf, rd, vol);
                }

                else if (string.Compare(optype, "DOT") == 0 || string.Compare(optype, "DT") == 0 || optype.ToUpper() == "DT2")
                {
                    // LB goes in as b1 and UB as b2. FXDOTDNT picks the upper barrier from S0, so
                    // for a spot between the barriers either order gives the same result.
                    premium_DB = FXDOTDNT("DOT", rebate, rebateccy, spot, LB, UB, tenor, tenor_fwd, rf, rd, vol);
                }

                else if (string.Compare(optype, "DNT") == 0)
                {
                    premium_DB = FXDOTDNT("DNT", rebate, rebateccy, spot, LB, UB, tenor, tenor_fwd, rf, rd, vol);
                }
                else if (string.Compare(optype, "DNT2") == 0)
                {
                    // Priced exactly like DNT. __Vega tells the two apart only by passing "RHC"
                    // instead of "LHC" as rebateccy.
                    premium_DB = FXDOTDNT("DNT", rebate, rebateccy, spot, LB, UB, tenor, tenor_fwd, rf, rd, vol);
                }
                else if (string.Compare(optype, "DDN") == 0)
                {
                    // Inverts spot and both barriers and swaps the rates, so the binary is priced
                    // in the inverted quote and 1/UB becomes the lower bound. Example: LB 1.10, UB
                    // 1.30 and spot 1.20 give lower 0.769, upper 0.909 and spot 0.833.
                    premium_DB = BinaryDoubleBarrierKO_2T(1 / spot, 1 / UB, 1 / LB, 1, tenor, tenor_fwd, rd, rf, vol);
                }
                else if (string.Compare(optype, "DDN2") == 0)
                {
                    // Direct-quote version: barriers in their natural order, with rf passed where
                    // the inverted call passes rd.
                    premium_DB = BinaryDoubleBarrierKO_2T(spot, LB, UB, 1, tenor, tenor_fwd, rf, rd, vol);
                }
                //For KIKO CALL
                else if (optype.ToUpper() == "KIKOC")
                {
                    // KIKOC treats LB as the knock-in barrier and UB as the knock-out barrier;
                    // RKIKOC swaps those roles.
                    premium_DB = KIKO_CALL(spot, strike, rf, rd, vol, tenor, tenor_fwd, LB, UB);
                }
                else if (optype.ToUpper() == "RKIKOC")
                {
                    premium_DB = KIKO_CALL(spot, strike, rf, rd, vol, tenor, tenor_fwd, UB, LB);
                }
                //For KIKO PUT
                else if (optype.ToUpper() == "KIKOP")
                {
                    // KIKOP uses UB as knock-in and LB as knock-out, the reverse of KIKOC; RKIKOP
                    // swaps them back.
                    premium_DB = KIKO_PUT(spot, strike, rf, rd, vol, tenor, tenor_fwd, UB, LB);
                }
                else if (optype.ToUpper() == "RKIKOP")
                {
                    premium_DB = KIKO_PUT(spot, strike, rf, rd, vol, tenor, tenor_fwd, LB, UB);
                }
                // Any optype not matched above falls through with premium_DB still 0.
                return premium_DB;

            }

            catch (Exception ex)
            {
                oLogger.LogInformationMessage("Error on Function CalculateBSPremium : " + ex);
                throw ex;
            }
        }
        #endregion
        #region _Vega Calc with Bump for Complex options
        public double __Vega(double S0, double K, double ir1, double ir2, double v, double T, double UB, double LB, string OptionType, string OptionType1, double fwd, double rebate =1)
        {
            // Returns (premium at bumped-up vol - premium at bumped-down vol) / v_multi, with each
            // premium divided by S0. Double-knock, vanilla and KIKO types call their formula
            // methods directly. Touch and single-barrier types go through CalculateBSPremium,
            // using OptionType1 as the name, while OptionType only selects the branch.
            try
            {
                double Barrier1 = UB;
                double Barrier2 = LB;
                double premium_DB = 0.0;
                double dbGamma = 0;
                string sbkiko = "";
                double vega = 0.0;
                string sbrev = "";
                double rev = 0;
                double Barrier = UB;
                double v_up = 0, v_down = 0, v_multi = 0,  vol_up=0.00,vol_down=0.00,org_vol=0;
                // Saved so that global_vol can be restored after the KIKO bumps below.
                org_vol = global_vol;
                // Below a vol of 0.001 the bump is ±1% relative and the divisor is 2v; otherwise
                // it is ±0.01 absolute and the divisor is 2. Example: v = 0.10 prices at 0.11 and
                // 0.09 and halves the difference. v = 0.0005 prices at 0.000505 and 0.000495 and
                // divides by 0.001.
                if (v < 0.001)
                {
                    v_up = v * 1.01; v_down = v * .99; v_multi = v * 2;
                    // global_vol is bumped by the rule chosen from v's size, not from global_vol's
                    // own size.
                    vol_up = global_vol * 1.01; vol_down = global_vol * .99; 
                }
                else
                {
                    v_up = v + 0.01; v_down = v - 0.01; v_multi = 2;
                    vol_up = global_vol + 0.01; vol_down = global_vol - .01;
                }

                if (string.Compare(OptionType.ToUpper(), "DKOC") == 0)
                {
                    premium_DB = DKOCin(S0, K, ir2, ir1, v_up, T, LB, UB, fwd) / S0;
                    dbGamma = DKOCin(S0, K, ir2, ir1, v_down, T, LB, UB, fwd) / S0;
                    return (premium_DB - dbGamma) / v_multi;
                }
                else if (string.Compare(OptionType.ToUpper(), "DKIC") == 0)
                {
                    premium_DB = DKICin(S0, K, ir2, ir1, v_up, T, fwd, LB, UB) / S0;
                    dbGamma = DKICin(S0, K, ir2, ir1, v_down, T, fwd, LB, UB) / S0;
                    return (premium_DB - dbGamma) / v_multi;
                }
                else if (string.Compare(OptionType.ToUpper(), "DKOP") == 0)
                {
                    premium_DB = DKOPin(S0, K, ir2, ir1, v_up, T, fwd, LB, UB) / S0;
                    dbGamma = DKOPin(S0, K, ir2, ir1, v_down, T, fwd, LB, UB) / S0;
                    return (premium_DB - dbGamma) / v_multi;
                }
                else if (string.Compare(OptionType.ToUpper(), "DKIP") == 0)
                {
                    premium_DB = DKIPin(S0, K, ir2, ir1, v_up, T, fwd, LB, UB) / S0;
                    dbGamma = DKIPin(S0, K, ir2, ir1, v_down, T, fwd, LB, UB) / S0;
                    return (premium_DB - dbGamma) / v_multi;
                }
                else if (string.Compare(OptionType.ToUpper(), "C") == 0 || string.Compare(OptionType.ToUpper(), "CALL") == 0)
                {
                    premium_DB = BSCall_2T(S0, ir2, ir1, v_up, T, K,fwd) / S0;
                    dbGamma = BSCall_2T(S0, ir2, ir1, v_down, T, K, fwd) / S0;
                    return (premium_DB - dbGamma) / v_multi;
                }
                else if (string.Compare(OptionType.ToUpper(), "P") == 0 || string.Compare(OptionType.ToUpper(), "PUT") == 0)
                {
                    premium_DB = BSPut_2T(S0, ir2, ir1, v_up, T, K, fwd) / S0;
                    dbGamma = BSPut_2T(S0, ir2, ir1, v_down, T, K, fwd) / S0;
                    return (premium_DB - dbGamma) / v_multi;
                }
                else if (OptionType.ToUpper() == "KIOC" || OptionType.ToUpper() == "KIOP" || OptionType.ToUpper() == "KIKOC" || OptionType.ToUpper() == "KIKOP" || OptionType.ToUpper() == "RKIOC" || OptionType.ToUpper() == "RKIOP" || OptionType.ToUpper() == "RKIKOC" || OptionType.ToUpper() == "RKIKOP")
                {
                    if (OptionType.ToUpper() == "KIOC" || OptionType.ToUpper() == "KIKOC")
                    {
                        // KIKO_CALL reads global_vol for its DKOC leg, so the field is bumped in
                        // step with v before each call and restored afterwards. An exception
                        // thrown by either call leaves global_vol at the bumped value.
                        global_vol = vol_up;
                        premium_DB = KIKO_CALL(S0, K, ir2, ir1, v_up, T, fwd, UB, LB) / S0;
                        global_vol = vol_down;
                        dbGamma = KIKO_CALL(S0, K, ir2, ir1, v_down, T, fwd, UB, LB) / S0;
                        global_vol = org_vol;
                    }
                    else if (OptionType.ToUpper() == "RKIOC" || OptionType.ToUpper() == "RKIKOC")
                    {
                        global_vol = vol_up;
                        premium_DB = KIKO_CALL(S0, K, ir2, ir1, v_up, T, fwd, LB, UB) / S0;
                        global_vol = vol_down;
                        dbGamma = KIKO_CALL(S0, K, ir2, ir1, v_down, T, fwd, LB, UB) / S0;
                        global_vol = org_vol;
                    }
                    else if (OptionType.ToUpper() == "KIOP" || OptionType.ToUpper() == "KIKOP")
                    {
                        global_vol = vol_up;
                        premium_DB = KIKO_PUT(S0, K, ir2, ir1, v_up, T, fwd, LB, UB) / S0;
                        global_vol = vol_down;
                        dbGamma = KIKO_PUT(S0, K, ir2, ir1, v_down, T, fwd, LB, UB) / S0;
                        global_vol = org_vol;
                    }
                    else
                    {
                        // The names left for this branch are RKIOP and RKIKOP, which put UB in the
                        // knock-in slot.
                        global_vol = vol_up;
                        premium_DB = KIKO_PUT(S0, K, ir2, ir1, v_up, T, fwd, UB, LB) / S0;
                        global_vol = vol_down;
                        dbGamma = KIKO_PUT(S0, K, ir2, ir1, v_down, T, fwd, UB, LB) / S0;
                        global_vol = org_vol;
                    }
                    return (premium_DB - dbGamma) / v_multi;
                }
                else if (OptionType.ToUpper() == "DNT" || OptionType.ToUpper() == "OT1C" || OptionType.ToUpper() == "DT")
                {
                    // "LHC" tells FXOTNT or FXDOTDNT to invert spot and barriers and swap the
                    // rates. UB is passed both as the barrier and as the LB argument, and LB is
                    // passed as the UB argument.
                    premium_DB = CalculateBSPremium(OptionType1, S0, ir1, ir2, K, T, fwd, v_up, Barrier1, Barrier1, Barrier2, "LHC",rebate) / S0;
                    dbGamma = CalculateBSPremium(OptionType1, S0, ir1, ir2, K, T, fwd, v_down, Barrier1, Barrier1, Barrier2, "LHC", rebate) / S0;
                    return (premium_DB - dbGamma) / v_multi;
                }
                else if (OptionType.ToUpper() == "DNT2" || OptionType.ToUpper() == "OT2C" || OptionType.ToUpper() == "DT2" || OptionType.ToUpper() == "OTCP")
                {
                    // Same as above but with "RHC". FXOTNT and FXDOTDNT only test for "LHC", so
                    // this means no inversion.
                    premium_DB = CalculateBSPremium(OptionType1, S0, ir1, ir2, K, T, fwd, v_up, Barrier1, Barrier1, Barrier2, "RHC",rebate) / S0;
                    dbGamma = CalculateBSPremium(OptionType1, S0, ir1, ir2, K, T, fwd, v_down, Barrier1, Barrier1, Barrier2, "RHC",rebate) / S0;
                    return (premium_DB - dbGamma) / v_multi;
                }
                else if (string.Compare(OptionType.ToUpper(), "UAOC") == 0 || string.Compare(OptionType.ToUpper(), "UAIC") == 0 || string.Compare(OptionType.ToUpper(), "UAOP") == 0 || string.Compare(OptionType.ToUpper(), "UAIP") == 0)
                {
                    // Single-barrier names pass UB as the barrier and 0 as the UB argument, which
                    // the single-barrier branches of CalculateBSPremium do not read.
                    premium_DB = CalculateBSPremium(OptionType1, S0, ir1, ir2, K, T, fwd, v_up, Barrier, Barrier, 0) / S0;
                    dbGamma = CalculateBSPremium(OptionType1, S0, ir1, ir2, K, T, fwd, v_down, Barrier, Barrier, 0) / S0;
                    return (premium_DB - dbGamma) / v_multi;
                }
                else
                {
                    // Any other OptionType, including the down-barrier names, is repriced the same
                    // way as the up-barrier branch.
                    premium_DB = CalculateBSPremium(OptionType1, S0, ir1, ir2, K, T, fwd, v_up, Barrier, Barrier, 0) / S0;
                    dbGamma = CalculateBSPremium(OptionType1, S0, ir1, ir2, K, T, fwd, v_down, Barrier, Barrier, 0) / S0;
                    return (premium_DB - dbGamma) / v_multi;
                }
            }
            catch (Exception exp)
            {
                oLogger.WriteLog(LogType.Error_log, " in function : __Vega , : " + exp.Message);
                throw exp;
            }
        }
        #endregion

        #region double Barrier formulas
        /// <summary>
        /// Standardised log-distance (ln(S/X) + wT)/(v√T), where w is the drift the caller supplies
        /// (r - q ± v²/2 in DKOCin).
        /// </summary>
        public double DbsDB(double S, double X, double w, double v, double T)
        {
            return (Math.Log(S / X) + w * T) / v / Math.Sqrt(T);
        }

        /// <summary>
        /// Twice n times the log-width of the corridor: the offset of the nth image.
        /// </summary>
        private double x1n(double n, double S, double U, double L)
        {
            return 2 * n * Math.Log(U / L);
        }

        /// <summary>
        /// Offset for the mirrored image: twice the log-distance from S to U, less the same
        /// 2n·ln(U/L) shift.
        /// </summary>
        private double x2n(double n, double S, double U, double L)
        {
            return 2 * Math.Log(U / S) - 2 * n * Math.Log(U / L);
        }
               
        /// <summary>
        /// One image term of the corridor probability series. The first part, weighted by
        /// (U/L)^(2nw/v²), counts paths landing between X and U, shifted by x1. The second part,
        /// weighted by (U/S)^(2w/v²) divided by that same factor, subtracts their reflections
        /// through U, shifted by x2.
        /// </summary>
        public double pd(double n, double w, double S, double X, double r, double q, double v, double T, double U, double L)
        {
            double d1 = DbsDB(S, X, w, v, T);
            double d2 = DbsDB(S, U, w, v, T);
            double x1 = x1n(n, S, U, L) / v / Math.Sqrt(T);
            double x2 = x2n(n, S, U, L) / v / Math.Sqrt(T);
            // Example: U 1.30, L 1.10, n 1, w 0.025 and v 0.10 give an exponent of 5 and one =
            // 1.1818^5 ≈ 2.31.
            double one = Math.Pow((U / L), (2 * (n * (w) / v) / v));
            return (one) * (CND(d1 + x1) - CND(d2 + x1)) - Math.Pow((U / S), (2 * w / v / v)) / one * (CND(d1 + x2) - CND(d2 + x2));
        }

        /// <summary>
        /// Polynomial tail approximation in t = 1/(1 + 0.2316419·|d|). For d ≥ 0 it returns 1 -
        /// tail, and for d &lt; 0 the tail itself. Check: d = 0 gives t = 1 and a coefficient sum
        /// of 1.253314, which divided by √(2π) gives 0.5.
        /// </summary>
        public double CND(double d)
        {

            //Abramowitz Stegun approx of CND(d1)
            if (d >= 0)
            {
                return (1 - ((1.330274429 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 5)
                    - 1.821255978 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 4) + 1.781477937 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 3)
                    - 0.356563782 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * PI)) * Math.Exp(-0.5 * d * d));
            }
            else
            {
                // Written as 1 - (1 - tail), which equals the tail, using CND(-x) = 1 - CND(x).
                return (1 - (1 - ((1.330274429 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 5)
                    - 1.821255978 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 4) + 1.781477937 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 3)
                    - 0.356563782 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * PI)) * Math.Exp(-0.5 * d * d)));
            }
        }

        /// <summary>
        /// Sums pd over n = 0, ±1, ±2, … until a step adds no more than 1e-6 in absolute value. A
        /// NaN term ends the loop at once, because any comparison with NaN is false, and the NaN is
        /// returned. Nothing else bounds the number of iterations.
        /// </summary>
        public double PD(double w, double S, double X, double r, double q, double v, double T, double U, double L)
        {
            double epsilon = 0.000001;
            double sum1, sum0, n;
            sum1 = 0;
            n = 0;
            sum0 = 1;
            while (Math.Abs(sum0) > epsilon)
            {
                // n is a double, and this test is true only on the first pass, where n = 0 has no
                // mirrored partner.
                if (n < epsilon)
                {
                    sum0 = pd(n, w, S, X, r, q, v, T, U, L);
                }
                else
                {
                    sum0 = pd(n, w, S, X, r, q, v, T, U, L) + pd(-n, w, S, X, r, q, v, T, U, L);
                }
                sum1 = sum1 + sum0;
                n = n + 1;
            }
            return sum1;
        }

        /// <summary>
        /// Single-time call: spot is discounted at q and strike at r, both over fwd. d1_FX and
        /// d2_FX use fwd for drift and T for variance.
        /// </summary>
        private double Pcall_FXin(double S, double X, double r, double q, double v, double T, double fwd)
        {
            return S * Math.Exp(-q * fwd) * CND(d1_FX(S, X, r, q, v, T, fwd)) - X * Math.Exp(-r * fwd) * CND(d2_FX(S, X, r, q, v, T, fwd));
        }

        private double d1_FX(double S, double X, double r, double q, double v, double T, double fwd)
        {
            return (Math.Log(S / X) + (r - q) * fwd + v * v / 2 * T) / v / Math.Sqrt(T);
        }

        private double d2_FX(double S, double X, double r, double q, double v, double T, double fwd)
        {
            return (Math.Log(S / X) + (r - q) * fwd - v * v / 2 * T) / v / Math.Sqrt(T);
        }

        private double Pput_FXin(double S, double X, double r, double q, double v, double T, double fwd)
        {
            return -S * Math.Exp(-q * fwd) * CND(-d1_FX(S, X, r, q, v, T, fwd)) + X * Math.Exp(-r * fwd) * CND(-d2_FX(S, X, r, q, v, T, fwd));
        }

        /// <summary>
        /// Double knock-out call = S·e^(-q·fwd)·PD(r - q + v²/2) - X·e^(-r·fwd)·PD(r - q - v²/2).
        /// Each PD is the image-series sum for finishing between X and U.
        /// </summary>
        public double DKOCin(double S, double X, double r, double q, double v, double T, double U, double L, double fwd)
        {
            // Vols at or below 0.01 are replaced by 0.0101, so v = 0 and v = 0.008 both price at
            // 0.0101, and v = 0 never reaches the divisions by v and v².
            if (v == 0 || v <= 0.01)
                v = 0.0101;
            double d, PD1, PD2, px;
            // d is the log drift r - q - v²/2; the spot leg uses d + v², that is r - q + v²/2.
            d = r - q - v * v / 2;
            PD1 = PD(d + v * v, S, X, r, q, v, T, U, L);
            PD2 = PD(d, S, X, r, q, v, T, U, L);
            px = S * Math.Exp(-q * fwd) * PD1 - X * Math.Exp(-r * fwd) * PD2;
            return px;
        }

        /// <summary>
        /// In-out parity: knock-in call = vanilla call - knock-out call with the same inputs.
        /// </summary>
        public double DKICin(double S, double X, double r, double q, double v, double T, double fwd, double U, double L)
        {
            return Pcall_FXin(S, X, r, q, v, T, fwd) - DKOCin(S, X, r, q, v, T, U, L, fwd);
        }

        /// <summary>
        /// A put on S struck at X is priced as S·X times a call on 1/S struck at 1/X, with the
        /// rates swapped. Inversion maps the corridor to [1/U, 1/L], so 1/L fills the upper slot.
        /// Example: S 1.2, X 1.25, L 1.1 and U 1.3 become spot 0.833, strike 0.8 and corridor
        /// [0.769, 0.909], scaled by 1.5.
        /// </summary>
        public double DKOPin(double S, double X, double r, double q, double v, double T, double fwd, double U, double L)
        {
            if (v == 0 || v <= 0.01)
                v = 0.0101;
            return DKOCin(1 / S, 1 / X, q, r, v, T, 1 / L, 1 / U, fwd) * S * X;
        }

        /// <summary>
        /// Parity again: knock-in put = vanilla put - knock-out put. The vol floor is applied
        /// before both legs, so they use the same vol.
        /// </summary>
        public double DKIPin(double S, double X, double r, double q, double v, double T, double fwd, double U, double L)
        {
            if (v == 0 || v <= 0.01)
                v = 0.0101;
            return Pput_FXin(S, X, r, q, v, T, fwd) - DKOPin(S, X, r, q, v, T, fwd, U, L);
        }

        /// <summary>
        /// Analytic vega with cost of carry b = ir2 - ir1: S·e^(-ir1·T)·n(d1)·√T per unit of vol,
        /// using one time for both drift and variance.
        /// </summary>
        public double GVega(double S0, double K, double T_Years, double ir1, double ir2, double v)
        {
            double b;
            double d1;
            b = ir2 - ir1;
            d1 = (Math.Log(S0 / K) + (b + v * v / 2) * T_Years) / (v * Math.Sqrt(T_Years));
            return (S0 * Math.Exp((b - ir2) * T_Years) * ND(d1) * Math.Sqrt(T_Years));
        }

        /// <summary>
        /// Standard normal density; the local PI shadows the class constant.
        /// </summary>
        public static double ND(double x)
        {
            double PI = 3.14159265358979;
            double NDx = 1.0 / Math.Sqrt(2.0 * PI) * Math.Exp(-0.5 * x * x);
            return NDx;
        }

        #endregion

        #region _PM27 changes for calculating greeks Using Blackscholes
        /// <summary>
        /// Forward difference in spot with a 0.01% relative bump. It divides by the relative bump,
        /// not by the spot change, so the result is spot × dV/dS. KI_barrier fills both the barrier
        /// and LB arguments, and KO_barrier the UB argument. Example: spot 1.25 is repriced at
        /// 1.250125.
        /// </summary>
        public double greeksforbarrier_Blackscholes(double spot, string optiontype, double  strike, double rd, double rf, double vol, double tenor, double tfwd, double KI_barrier, double KO_barrier, string rebCcy = "", double rebate = 1)
        {
            double del_d = 0.0001;
            double value1 = CalculateBSPremium(optiontype, spot * (1 + del_d), rd, rf, strike, tenor, tfwd, vol, KI_barrier, KI_barrier, KO_barrier, rebCcy, rebate);
            double value2 = CalculateBSPremium(optiontype, spot, rd, rf, strike, tenor, tfwd, vol, KI_barrier, KI_barrier, KO_barrier, rebCcy, rebate);
            double gamma = 0.0;
            gamma = (value1 - value2) / (del_d);
            return gamma;
        }

        /// <summary>
        /// Central difference of greeksforbarrier_Blackscholes with step h = 0.0001·spot: (f(S+h) -
        /// f(S-h))/(2h). Example: spot 1.25 gives h = 0.000125, evaluations at 1.250125 and
        /// 1.249875, and a divisor of 0.00025. Each evaluation itself prices at two spots, so four
        /// premiums are computed.
        /// </summary>
        public double GammaCalculation(double spot, string optiontype, double strike, double rd, double rf, double vol, double tenor, double tfwd, double KI_barrier, double KO_barrier, string rebCcy = "", double rebate = 1)
        {
            try
            {
                double del_d = 0.0001* spot;
                double value1 = greeksforbarrier_Blackscholes(spot + del_d, optiontype, strike, rd, rf, vol, tenor, tfwd, KI_barrier, KO_barrier, rebCcy, rebate);
                double value2 = greeksforbarrier_Blackscholes(spot - del_d, optiontype, strike, rd, rf, vol, tenor, tfwd, KI_barrier, KO_barrier, rebCcy, rebate);
                double gamma = 0.0;
                gamma = (value1 - value2) / (2 * del_d);
                return gamma;
            }
            catch (Exception exp)
            {
                oLogger.LogInformationMessage("Error on Function GammaCalculation : " + exp);
                throw exp;
            }

        }
        /// <summary>
        /// Call with IR1 as the yield on spot and IR2 as the discount rate on strike. Drift and
        /// discounting run over T_fwd_year, variance over T_opt_year. This order is the reverse of
        /// CalculateBSPremium's (rd, rf).
        /// </summary>
        public double BSCall_2T(double spot, double IR1, double IR2, double Vol, double T_opt_year, double strike, double T_fwd_year)
        {
            double d1, d2, C;
            double Z = 0;
            double Z1 = 0;
            // Z is the usual d1 and Z1 = Z - vol·√T_opt the usual d2. The variables named d1 and
            // d2 hold their CND values.
            Z = (Math.Log(spot / strike) + (IR2 - IR1) * T_fwd_year + (Vol * Vol / 2) * T_opt_year) / (Vol * Math.Sqrt(T_opt_year));
            Z1 = Z - (Vol * Math.Sqrt(T_opt_year));
            d1 = CND(Z);
            d2 = CND(Z1);
            C = spot * Math.Exp(-IR1 * T_fwd_year) * d1 - strike * Math.Exp(-IR2 * T_fwd_year) * d2;
            return C;//Black-Scholes with continuous yield q
        }
        /// <summary>
        /// Put counterpart of BSCall_2T, with the same argument order and the same split between
        /// the two times.
        /// </summary>
        public double BSPut_2T(double spot, double IR1, double IR2, double Vol, double T_opt_year, double strike, double T_fwd_year)
        {
            double d1, d2, P;
            double Z = 0;
            double Z1 = 0;
            Z = (Math.Log(spot / strike) + (IR2 - IR1) * T_fwd_year + (Vol * Vol / 2) * T_opt_year) / (Vol * Math.Sqrt(T_opt_year));
            Z1 = Z - (Vol * Math.Sqrt(T_opt_year));
            d1 = CND(-Z);
            d2 = CND(-Z1);
            P = -spot * Math.Exp(-IR1 * T_fwd_year) * d1 + strike * Math.Exp(-IR2 * T_fwd_year) * d2;
            return P;//Black-Scholes with continuous yield q
        }

        #endregion
        #region OT functions

        /// <summary>
        /// Drift term in vol units: ((ir2 - ir1)·T_YearF)/(vol·T_Year) + plusMinus·vol/2. Example:
        /// ir1 0.03, ir2 0.05, vol 0.10 and both times 1 give 0.2 - 0.05 = 0.15 for plusMinus = -1.
        /// </summary>
        public double theta(double plusMinus, double ir1, double ir2, double vol, double T_YearF, double T_Year)
        {
            double theta;
            theta = ((ir2 - ir1) * T_YearF) / (vol * T_Year) + plusMinus * vol / 2;
            return theta;
        }
        /// <summary>
        /// sqrt(theta² + 2(1 - omega)·ir2). With omega = 1 (rebate at expiry) it equals |theta|,
        /// for example 0.15 in the example above.
        /// </summary>
        public double nu(double thetaMinus, double omega, double ir2)
        {
            double nu;
            nu = Math.Sqrt(Math.Pow(thetaMinus, 2) + 2 * (1 - omega) * ir2);
            return nu;
        }
        /// <summary>
        /// Standardised distance to the barrier, shifted by the nu drift; plusMinus selects the
        /// sign of the log term.
        /// </summary>
        public double EPSILON(double plusMinus, double S0, double b, double vol, double nuMinus, double tau)
        {
            double EPSILON;
            //N[(Log[S0/b] v One + nuMinus* vol*tau)/(vol*tau^(0.5))]
            EPSILON = (plusMinus * Math.Log(S0 / b) - vol * nuMinus * tau) / (vol * Math.Pow(tau, 0.5));
            return EPSILON;
        }
        /// <summary>
        /// Normal CDF for |x|: a rational approximation below the first threshold and a continued
        /// fraction above it. Beyond |x| = 37 the tail is taken as 0, so the result is exactly 0 or
        /// 1. The sign of x is applied at the end.
        /// </summary>
        public double NormSDist(double x)
        {
            double absX = Math.Abs(x);
            double Ret;
            double LnormalDis;
            if (absX > 37.0)
            {
                LnormalDis = 0;
            }
            else
            {
                double Exp1 = Math.Exp(-absX * absX / 2);
                if (absX < 7.07106781186547)
                {
                    double Build1 = 0.0352624965998911 * absX + 0.700383064443688;
                    Build1 = Build1 * absX + 6.37396220353165;
                    Build1 = Build1 * absX + 33.912866078383;
                    Build1 = Build1 * absX + 112.079291497871;
                    Build1 = Build1 * absX + 221.213596169931;
                    Build1 = Build1 * absX + 220.206867912376;
                    double buildnor = 0.0883883476483184 * absX + 1.75566716318264;
                    buildnor = buildnor * absX + 16.064177579207;
                    buildnor = buildnor * absX + 86.7807322029461;
                    buildnor = buildnor * absX + 296.564248779674;
                    buildnor = buildnor * absX + 637.333633378831;
                    buildnor = buildnor * absX + 793.826512519948;
                    buildnor = buildnor * absX + 440.413735824752;
                    LnormalDis = Exp1 * Build1 / buildnor;
                }
                else
                {
                    double buildnor = absX + 1 / (absX + 2 / (absX + 3 / (absX + 4 / (absX + 0.65))));
                    LnormalDis = Exp1 / (1448.197500343099 * buildnor);
                }
            }
            // Positive x takes 1 - tail. x = 0 returns the tail itself, which the rational branch
            // gives as 0.5.
            if (x > 0)
            {
                Ret = 1 - LnormalDis;
            }
            else
            {
                Ret = LnormalDis;
            }
            return Ret;
        }
        /// <summary>
        /// One-touch when optionType is "OT", otherwise no-touch, on a single barrier b paying
        /// Rebate. One-touch = Rebate·e^(-omega·ir2·T_YearF)·[(b/S0)^thetaPlus·N(-phi·EPS1) +
        /// (b/S0)^p·N(phi·EPS1_Minus_ve)]. No-touch = the rebate discounted over T_YearF minus
        /// that. ir2 discounts the payout, so after inversion it is the other currency's rate.
        /// </summary>
        public double FXOTNT(string optionType, double Rebate, string rebateCcy, string rebatePaidAt, double S0, double b, double T_year, double T_YearF, double ir1, double ir2, double vol, double Notional = 0, double MinCouponPerc = 0, double MaxCouponPerc = 0)
        {
            try
            {
                double plus, minus, THETA, VOmega, EPS1, EPS1_Minus_ve, omega, alphap, alpham, OT, NT, phi;

                double thetaPlus = 0, p, q;
                omega = 0;
                p = 0;
                q = 0;
                // Prices in the inverted quote: spot and barrier become reciprocals, and alphap
                // serves as a temporary for swapping ir1 and ir2. Example: spot 1.25 and barrier
                // 1.30 become 0.8 and 0.769.
                if (string.Compare(rebateCcy, "LHC") == 0)
                {
                    S0 = 1 / S0;
                    b = 1 / b;
                    alphap = ir2;
                    ir2 = ir1;
                    ir1 = alphap;
                }

                // Any non-zero notional or coupon input replaces Rebate with the coupon spread as
                // a decimal; max 5 and min 1 give 0.04.
                if (Notional != 0 || MinCouponPerc != 0 || MaxCouponPerc != 0)
                {
                    Rebate = (MaxCouponPerc - MinCouponPerc) / 100;
                }

                // MinCouponPerc is zeroed after that use, so every MinCouponPerc term below adds
                // 0. For example, a no-touch with spot on the barrier returns exactly 0.
                MinCouponPerc = 0;
                // phi = -1 when spot is below the barrier (an up barrier) and +1 otherwise; it
                // flips which normal tails count.
                phi = S0 < b ? -1 : 1;
                if (optionType == "NT" && S0 == b)
                {
                    NT = MinCouponPerc * Math.Exp(-1 * ir2 * T_YearF) / 100;
                    return NT;
                }


                // Spot exactly on the barrier counts as touched, so the one-touch is the rebate
                // discounted over T_YearF. Example: rebate 1, ir2 0.05 and T_YearF 0.5 give
                // e^-0.025 ≈ 0.9753.
                if (S0 == b && optionType == "OT")
                {
                    OT = Rebate * Math.Exp(-1 * ir2 * T_YearF) + MinCouponPerc * Math.Exp(-1 * ir2 * T_YearF) / 100;
                    return OT;
                }
                else
                {
                    // The flag is 1 when the rebate is paid at expiry and 0 otherwise. It feeds nu
                    // and the discount exponent, and then the same variable is reused to hold the
                    // one-touch value.
                    int ValForOmega = (string.Compare(rebatePaidAt, "Expiry") == 0) ? 1 : 0;
                    omega = ValForOmega;
                    THETA = theta(-1, ir1, ir2, vol, T_YearF, T_year);
                    VOmega = nu(THETA, omega, ir2);
                    EPS1 = EPSILON(1, S0, b, vol, VOmega, T_year);
                    EPS1_Minus_ve = EPSILON(-1, S0, b, vol, VOmega, T_year);
                    // thetaPlus and p are the two exponents (theta ± nu)/vol, applied to q = b/S0.
                    thetaPlus = (THETA + VOmega) / vol;
                    q = b / S0;
                    p = (THETA - VOmega) / vol;
                    alphap = (MinCouponPerc * Math.Exp(-1 * ir2 * T_YearF)) / 100;
                    // The whole right side, including the discount built from the rebate-timing
                    // flag, is evaluated before omega is overwritten with the one-touch value.
                    omega = Rebate * Math.Exp(-1 * omega * ir2 * T_YearF) * (Math.Pow(q, thetaPlus) * NormSDist(-1 * phi * EPS1) + Math.Pow(q, p) * NormSDist(1 * phi * EPS1_Minus_ve));

                    // No-touch by parity: the discounted rebate minus the one-touch.
                    alpham = Rebate * Math.Exp(-1 * ir2 * T_YearF) - omega;
                    NT = (string.Compare(optionType, "OT") == 0 ? omega : alpham) + alphap;
                    return NT;
                }
            }
            catch (Exception exp)
            {
                oLogger.LogInformationMessage("Error on Function FXOTNT : " + exp);
                throw exp;
            }
        }
        #endregion
        #region DOT,DNT
        public double hTilda(double S0, double UB, double vol)
        {
            double hTilda;
            hTilda = Math.Log(UB / S0) / vol;
            return hTilda;
        }
        public double lTilda(double S0, double LB, double vol)
        {
            double lTilda;
            lTilda = Math.Log(LB / S0) / vol;
            return lTilda;
        }

        /// <summary>
        /// Double one-touch ("DOT") or double no-touch ("DNT") on a corridor, paying Rebate. The
        /// no-touch value is Rebate times a discounted image series over j = -100…100, and the
        /// one-touch is the rebate discounted over T_yearF minus that. Inversion, the coupon
        /// override and the MinCouponPerc reset work as in FXOTNT.
        /// </summary>
        public double FXDOTDNT(string optionType, double Rebate, string rebateCcy, double S0, double b1, double b2, double T_year, double T_yearF, double ir1, double ir2, double vol,
            double Notional = 0, double MinCouponPerc = 0, double MaxCouponPerc = 0)
        {
            try
            {
                if (string.Compare(rebateCcy, "LHC") == 0)
                {
                    S0 = 1 / S0;
                    b1 = 1 / b1;
                    b2 = 1 / b2;
                    double minus_R1 = ir2;
                    ir2 = ir1;
                    ir1 = minus_R1;
                }

                if (Notional != 0 || MinCouponPerc != 0 || MaxCouponPerc != 0)
                {
                    Rebate = (MaxCouponPerc - MinCouponPerc) / 100;
                }

                MinCouponPerc = 0;
                double b, L, h, thetaVal, hTilda, lTilda, R2;
                int j = 0, M = 100, negM = -100;
                double ssum = 0, B0, B1, DN;

                // With spot on either barrier, a DNT is worth the MinCouponPerc term, which the
                // reset above makes 0, and a DOT is worth the discounted rebate.
                if (optionType == "DNT")
                {
                    if (S0 == b1 || S0 == b2)
                    {
                        DN = MinCouponPerc * Math.Exp(-1 * ir2 * T_yearF) / 100;
                        return DN;
                    }
                }

                if (optionType == "DOT")
                {
                    if (S0 == b1 || S0 == b2)
                    {
                        DN = Rebate * Math.Exp(-1 * ir2 * T_yearF) + MinCouponPerc * Math.Exp(-1 * ir2 * T_yearF) / 100;
                        return DN;
                    }
                }

                // For a spot between the barriers, b becomes the upper and L the lower barrier,
                // whichever order b1 and b2 arrive in. Example: LB 1.10, UB 1.30 and spot 1.20
                // give b 1.30 and L 1.10. After LHC inversion, spot 0.833 < b1 0.909, so b is
                // 0.909 and L is 0.769.
                if (S0 < b1)
                {
                    b = b1;
                    L = b2;
                }
                else
                {
                    b = b2;
                    L = b1;
                }
                // Drift and barrier distances are scaled by √T_year, so the loop works in standard
                // deviations over the option's life.
                thetaVal = theta(-1, ir1, ir2, vol, T_yearF, T_year) * Math.Sqrt(T_year);
                hTilda = Math.Log(b / S0) / vol / Math.Sqrt(T_year);
                lTilda = Math.Log(L / S0) / vol / Math.Sqrt(T_year);
                j = negM;
                // 201 image terms. B0 takes the normal mass between the two barriers around each
                // shifted centre, and B1 subtracts the term reflected through b. Every term
                // carries the same discount factor e^(-ir2·T_yearF).
                while (j <= M)
                {
                    h = y(j, hTilda, lTilda, thetaVal);
                    B0 = Math.Exp(-2 * j * thetaVal * (hTilda - lTilda)) * (NormSDist(hTilda + h) - NormSDist(lTilda + h));
                    B1 = Math.Exp(-2 * j * thetaVal * (hTilda - lTilda) + 2 * thetaVal * hTilda) * (NormSDist(hTilda - 2 * hTilda + h) - NormSDist(lTilda - 2 * hTilda + h));
                    ssum += Math.Exp(-1 * ir2 * T_yearF) * (B0 - B1);
                    j += 1;
                }

                // R2 is the no-touch value, and R1 is the one-touch by parity against the
                // discounted rebate.
                R2 = Rebate * ssum;
                double R1 = Rebate * Math.Exp(-1 * ir2 * T_yearF) - R2;
                DN = (string.Compare(optionType, "DNT") == 0 ? R2 : R1) + MinCouponPerc * Math.Exp(-1 * ir2 * T_yearF) / 100;

                return DN;
            }
            catch (Exception exp)
            {
                oLogger.LogInformationMessage("Error on Function FXDOTDNT : " + exp);
                throw exp;
            }
        }
        /// <summary>
        /// Variant of FXDOTDNT. It first widens the corridor by increment on each side, sums 101
        /// image terms (J = -50…50) using CND instead of NormSDist, and keeps MinCouponPerc, adding
        /// it undiscounted as MinCouponPerc/100.
        /// </summary>
        public double FXDOTDNTSB(string optionType, double Rebate, string rebateCcy, double spot, double barrier1, double barrier2, double TenorInYear, double TenorForwardYear, double r1, double r2, double vol,
            double increment, double Notional = 0, double MinCouponPerc = 0, double MaxCouponPerc = 0)
        {
            double B, L, H, N, thetaVal, hTilda, lTilda;
            int J = 0, M = 50, negM = -50;
            double alphaPrime, R1, R2, DN;
            double B0, B1, ssum = 0;
            // The shift is applied in the original quote, before any LHC inversion; barrier1 must
            // be the lower barrier for this to widen the corridor. Example: increment 0.001 turns
            // 1.10/1.30 into 1.099/1.301.
            barrier1 = barrier1 - increment;
            barrier2 = barrier2 + increment;

            if (string.Compare(rebateCcy, "LHC") == 0)
            {
                spot = 1 / spot;
                barrier1 = 1 / barrier1;
                barrier2 = 1 / barrier2;
                double minus_R1 = r2;
                r2 = r1;
                r1 = minus_R1;
            }

            if (Notional != 0 || MinCouponPerc != 0 || MaxCouponPerc != 0)
            {
                Rebate = (MaxCouponPerc - MinCouponPerc) / 100;
            }

            if (optionType == "DNT")
            {
                if (spot == barrier1 || spot == barrier2)
                {
                    // At a barrier, a DNT returns the undiscounted coupon term, and a DOT adds
                    // that term to the discounted rebate.
                    DN = MinCouponPerc / 100;
                    return DN;
                }
            }

            if (optionType == "DOT")
            {
                if (spot == barrier1 || spot == barrier2)
                {
                    DN = Rebate * Math.Exp(-1 * r2 * TenorForwardYear) + MinCouponPerc / 100;
                    return DN;
                }
            }

            if (spot < barrier1)
            {
                B = barrier1;
                L = barrier2;
            }
            else
            {
                B = barrier2;
                L = barrier1;
            }

            thetaVal = theta(-1, r1, r2, vol, TenorForwardYear, TenorInYear) * Math.Sqrt(TenorInYear);
            hTilda = Math.Log(B / spot) / vol / Math.Sqrt(TenorInYear);
            lTilda = Math.Log(L / spot) / vol / Math.Sqrt(TenorInYear);
            J = negM;
            double h;
            double left, right;
            double yellowplank, blueplank;
            double orangeplank, pinkPlank;

            while (J <= M)
            {
                h = 2 * J * (hTilda - lTilda) - thetaVal;
                yellowplank = Math.Exp(-2 * J * thetaVal * (hTilda - lTilda));
                blueplank = CND(hTilda + h);
                left = CND(lTilda + h);
                orangeplank = hTilda - 2 * hTilda + h;
                pinkPlank = lTilda - 2 * hTilda + h;
                B0 = yellowplank * (blueplank - left);
                B1 = Math.Exp(-2 * J * thetaVal * (hTilda - lTilda) + 2 * thetaVal * hTilda) * (CND(orangeplank) - CND(pinkPlank));
                ssum += Math.Exp(-1 * r2 * TenorForwardYear) * (B0 - B1);
                J += 1;
            }

            R2 = Rebate * ssum;
            R1 = Rebate * Math.Exp(-1 * r2 * TenorForwardYear) - R2;
            DN = (string.Compare(optionType, "DNT") == 0 ? R2 : R1) + MinCouponPerc / 100;
            return DN;
        }
        /// <summary>
        /// Centre shift for the jth image: 2j·(h - L) - thetaVal, with h and L already in
        /// standard-deviation units.
        /// </summary>
        public double y(double j, double h, double L, double thetaVal)
        {
            double y;
            y = 2 * j * (h - L) - thetaVal;
            return y;
        }
        #endregion
        #region Kiko Calculation
        /// <summary>
        /// Call that pays only if spot touches KI_Barrier and never touches KO_Barrier, built as a
        /// difference of knock-out prices for each arrangement of spot and barriers. Any
        /// arrangement not listed, such as spot equal to a barrier or KI equal to KO, returns 0.
        /// </summary>
        public double KIKO_CALL(double spot, double strike, double rf, double rd, double vol, double tenor, double t_fwd, double KI_Barrier, double KO_Barrier)
        {
            try
            {
                double KIKO_CALL = 0;
                // Both barriers are below spot, with KI nearer. Paths avoiding KO minus paths
                // avoiding KI leaves those that touched KI but never KO, because falling to KO
                // means passing KI first.
                if ( spot > KI_Barrier &&  KI_Barrier >  KO_Barrier)
                {
                    KIKO_CALL = DAOC(spot, strike, rd, rf, vol, tenor, t_fwd, KO_Barrier) - DAOC(spot, strike, rd, rf, vol, tenor, t_fwd, KI_Barrier);
                }

                else if (spot <  KI_Barrier && KI_Barrier < KO_Barrier)
                {
                    // Mirror case: both barriers above spot, with KI nearer.
                    KIKO_CALL = UAOC(spot, strike, rd, rf, vol, tenor, t_fwd, KO_Barrier) - UAOC(spot, strike, rd, rf, vol, tenor, t_fwd, KI_Barrier);
                }

                else if ( KI_Barrier <spot && spot <  KO_Barrier)
                {
                    // Spot is between the barriers. The up-and-out call at KO minus the double
                    // knock-out on [KI, KO] leaves paths that touched KI without reaching KO. The
                    // double knock-out uses global_vol, not vol; at its default of 0, DKOC floors
                    // it to 0.0101. Example: spot 1.20, KI 1.10 and KO 1.30 land here.
                    KIKO_CALL = UAOC(spot, strike, rd, rf, vol, tenor, t_fwd, KO_Barrier) - DKOC(spot, strike, rd, rf, global_vol, tenor, t_fwd, KO_Barrier, KI_Barrier);
                }

                else if ( KO_Barrier <spot && spot <  KI_Barrier)
                {
                    // Spot is between the barriers with KO below and KI above, so KI fills DKOC's
                    // upper slot.
                    KIKO_CALL = DAOC(spot, strike, rd, rf, vol, tenor, t_fwd, KO_Barrier) - DKOC(spot, strike, rd, rf, global_vol, tenor, t_fwd, KI_Barrier, KO_Barrier);
                }

                return KIKO_CALL;
            }

            catch (Exception exp)
            {
                oLogger.LogInformationMessage("Error on Function KIKO_CALL : " + exp);
                throw exp;
            }
        }

        /// <summary>
        /// Down-and-out call with barrier H = KO_Barrier, priced by reflection: the value at spot
        /// minus the value at the image spot H²/spot, weighted by (H/spot)^(2d/vol²). Both are
        /// evaluated at X = max(H, strike), plus a digital term (X - strike) that is non-zero when
        /// the barrier is above the strike. rd discounts the strike and rf the spot.
        /// </summary>
        public double DAOC(double spot, double strike, double rd, double rf, double vol, double tenor, double t_fwd, double KO_Barrier)
        {
            try
            {
                if (vol == 0 || vol <= 0.01)
                    vol = 0.0101;
                double d = rd - rf - vol * vol / 2;
                // Image spot for the reflection; with H 1.10 and spot 1.25 it is 0.968.
                double temp1 = (KO_Barrier * KO_Barrier) / spot;
                double X = KO_Barrier;
                // The digital term is discounted over tenor, while Cbs discounts over t_fwd.
                double D = Math.Exp(-rd * tenor);

                // Example: H 1.10 and strike 1.20 give X 1.20, so the digital term is 0. H 1.20
                // and strike 1.10 give X 1.20 and a digital term of 0.10 times the discounted
                // probability difference.
                if (KO_Barrier > strike)
                { X = KO_Barrier; }
                else
                { X = strike; }
                
                return (Cbs(spot, X, rd, rf, vol, tenor, t_fwd) - Math.Pow((KO_Barrier / spot), 2 * d / vol / vol) * Cbs(temp1, X, rd, rf, vol, tenor, t_fwd) + (X - strike) * D * (CND(Dbs(spot, X, rd, rf, vol, tenor, t_fwd)) - (Math.Pow((KO_Barrier / spot), 2 * d / vol / vol) * CND(Dbs(temp1, X, rd, rf, vol, tenor, t_fwd)))));
            }
            catch (Exception exp)
            {

                oLogger.LogInformationMessage("Error on Function DAOC : " + exp);
                throw exp;
            }
        }

        /// <summary>
        /// Plain call. Dbs returns the d2-style value, so here d1 holds d2, and d2 = d1 + v√T holds
        /// the standard d1. The result is S·e^(-q·t_fwd)·N(standard d1) - X·e^(-r·t_fwd)·N(standard
        /// d2).
        /// </summary>
        private double Cbs(double S, double X, double r, double q, double v, double T, double t_fwd)
        {
            double d1 = Dbs(S, X, r, q, v, T, t_fwd);
            double d2 = d1 + v * Math.Sqrt(T);

            double tent = (S * Math.Exp(-q * t_fwd) * CND(d2) - X * Math.Exp(-r * t_fwd) * CND(d1));
            return tent;
        }

        /// <summary>
        /// (ln(S/X) + (r - q)·t_fwd - v²T/2)/(v√T): the standard d2, with drift over t_fwd and
        /// variance over T.
        /// </summary>
        public double Dbs(double S, double X, double r, double q, double v, double T, double t_fwd)
        {
            double Dbs = (Math.Log(S / X) + (r - q) * t_fwd - v * v / 2 * T) / v / Math.Sqrt(T);
            return Dbs;
        }
        /// <summary>
        /// Up-and-out call with barrier B. When B is at or below the strike, G makes it 0, because
        /// the call could only pay at a level that has already knocked it out. Otherwise it is the
        /// vanilla spread between X and B, minus a B-digital, minus the same combination at the
        /// image spot B²/S weighted by (B/S)^(2d/v²).
        /// </summary>
        public double UAOC(double S, double X, double r, double q, double v, double T, double t_fwd, double B)
        {
            try
            {
                // The floor here is 0.01, not the 0.0101 used by most barrier methods, so a vol of
                // 0.005 prices at 0.01.
                if (v == 0 || v <= 0.01)
                    v = 0.01;
                double d = r - q - v * v / 2;
                double temp = (B * B / S);
                double K = B;
                double D = Math.Exp(-r * T);

                double G;
                if (B > X)
                { G = 1; }
                else
                { G = 0; K = X; }

                // Every term is multiplied by G, so the whole value is 0 when G is 0.
                return (G * (Cbs(S, X, r, q, v, T, t_fwd) - Cbs(S, B, r, q, v, T, t_fwd) - (B - X) * D * CND(Dbs(S, B, r, q, v, T, t_fwd)) - (Math.Pow((B / S), 2 * d / v / v) * (Cbs(temp, X, r, q, v, T, t_fwd) - Cbs(temp, B, r, q, v, T, t_fwd) - (B - X) * D * CND(Dbs(B, S, r, q, v, T, t_fwd))))));
            }
            
            catch (Exception exp)
            {

                oLogger.LogInformationMessage("Error on Function UAOC : " + exp);
                throw exp;
            }
        }
        /// <summary>
        /// Floors vol at 0.0101 and delegates to GDblBarrierin, with U as the upper and L as the
        /// lower barrier.
        /// </summary>
        public double DKOC(double S, double X, double r, double q, double v, double T, double t_fwd, double U, double L)
        {
            try
            {
                if (v == 0 || v <= 0.01)
                    v = 0.0101;
                return GDblBarrierin("DKOC", S, X, r, q, v, T, t_fwd, U, L);
            }
            catch (Exception exp)
            {
                oLogger.LogInformationMessage("Error on Function DKOC : " + exp);
                throw exp;
            }
        }

        /// <summary>
        /// Chooses how to price a double-barrier option from where the strike sits relative to the
        /// corridor [LB, UB].
        /// </summary>
        public double GDblBarrierin(string flag, double S, double X, double r, double q, double v, double T, double t_fwd, double UB, double LB)
        {
            try
            {
                double C1 = 0;
                double Binary_U = 0;

                // Strike strictly inside the corridor: the series formula applies directly.
                if (X > LB && X < UB)
                {
                    return dblStdHin(flag, S, X, r, q, v, T, UB, LB);
                }

                // A call struck above the upper barrier can never pay, and a put struck below the
                // lower barrier can never pay, so both are 0.
                if (flag.ToUpper() == "DKOC" && X > UB)
                {
                    return 0;
                }
                if (flag.ToUpper() == "DKOP" && X < LB)
                {
                    return 0;
                }

                // Call struck at or below LB. Inside the corridor the payoff S - X splits into S -
                // LB plus a fixed LB - X, so it is priced as a call struck at LB plus a
                // double-barrier binary paying LB - X. Example: LB 1.10 and X 1.00 add a binary
                // paying 0.10.
                if (flag.ToUpper() == "DKOC")
                {
                    C1 = dblStdHin(flag, S, LB, r, q, v, T, UB, LB);
                    Binary_U = Binary_DoubleBarrierin(S, LB, UB, LB - X, T, r, q, v);
                    return C1 + Binary_U;
                }
                else if (flag.ToUpper() == "DKOP")
                {
                    // Put struck at or above UB: a put struck at UB plus a binary paying X - UB.
                    C1 = dblStdHin(flag, S, UB, r, q, v, T, UB, LB);
                    Binary_U = Binary_DoubleBarrierin(S, LB, UB, X - UB, T, r, q, v);
                    return C1 + Binary_U;
                }

                else
                {
                    // Other flags (DKIC, DKIP) with the strike outside the corridor go straight to
                    // the series.
                    return dblStdHin(flag, S, X, r, q, v, T, UB, LB);
                }
            }
            catch (Exception exp)
            {

                oLogger.LogInformationMessage("Error on Function GDblBarrierin : " + exp);
                throw exp;
            }
        }

        /// <summary>
        /// Series price for double-barrier calls and puts. It sums image terms over k, collecting a
        /// spot-weighted sum in dblKOC and a strike-weighted sum in dblIN. It combines them into
        /// the knock-out value, floored at 0, and for knock-in flags subtracts that from the
        /// vanilla.
        /// </summary>
        private double dblStdHin(string flag, double S, double X, double r, double q, double v, double T, double UB, double LB)
        {
            try
            {

                double G1 = 0, G2 = 0, E1 = 0, E2 = 0, Oz = 0, Oz1 = 0, Oz2 = 0, Oz3 = 0, Oz4 = 0;
                // b is the cost of carry r - q; U and l are the upper and lower barriers.
                double b = r - q;
                double U = UB, l = LB, dblKOC = 0, dblKOP = 0, dblIN = 0;

                if (flag.ToUpper() == "DKOC" || flag.ToUpper() == "DKIC")
                {
                    // Eleven terms for calls (k = -5…5).
                    for (int k = -5; k <= 5; k++)
                    {
                        // G1 and G2 bracket the payoff window from strike X up to U. E1 and E2 are
                        // the same bounds reflected through the lower barrier.
                        G1 = (Math.Log((S * Math.Pow(U, (2 * k))) / (X * Math.Pow(l, (2 * k)))) + (b + (v * v / 2)) * T) / (v * Math.Sqrt(T));
                        G2 = (Math.Log((S * Math.Pow(U, (2 * k))) / (U * Math.Pow(l, (2 * k)))) + (b + (v * v / 2)) * T) / (v * Math.Sqrt(T));
                        E1 = (Math.Log((Math.Pow(l, (2 * k + 2))) / (X * S * Math.Pow(U, (2 * k)))) + (b + (v * v / 2)) * T) / (v * Math.Sqrt(T));
                        E2 = (Math.Log((Math.Pow(l, (2 * k + 2))) / (U * S * Math.Pow(U, (2 * k)))) + (b + (v * v / 2)) * T) / (v * Math.Sqrt(T));

                        // Power on the barrier ratios: 2b/v² + 1. Example: b 0.02 and v 0.10 give
                        // Oz 5 and Oz2 3. Oz1 is fixed at 0, so Oz3 = (l/S)^0 is always 1.
                        Oz = (2 * b) / (Math.Pow(v, 2)) + 1;
                        Oz1 = 0;
                        Oz2 = Oz - 2;
                        Oz3 = Math.Pow(l / S, Oz1);
                        Oz4 = (Math.Pow((Math.Pow(l, (k + 1)) / (Math.Pow(U, (k)) * S)), Oz));

                        dblKOC = dblKOC + Math.Pow(Math.Pow(U, k) / Math.Pow(l, k), Oz) * Oz3 * (CND(G1) - CND(G2)) - Oz4 * (CND(E1) - CND(E2));
                        dblIN = dblIN + (Math.Pow(Math.Pow(U, k) / Math.Pow(l, k), Oz2)) * (Oz3) * (CND(G1 - v * Math.Sqrt(T)) - CND(G2 - v * Math.Sqrt(T))) - Math.Pow(Math.Pow(l, (k + 1)) / (Math.Pow(U, k) * S), (Oz - 2)) * (CND(E1 - v * Math.Sqrt(T)) - CND(E2 - v * Math.Sqrt(T)));
                    }
                    // Knock-out call = S·e^((b - r)T)·dblKOC - X·e^(-rT)·dblIN, floored at 0. All
                    // discounting here uses T.
                    dblKOP = Max(S * Math.Exp((b - r) * T) * dblKOC - X * Math.Exp(-r * T) * dblIN, 0);
                }
                else if (flag.ToUpper() == "DKOP" || flag.ToUpper() == "DKIP")
                {
                    // Puts use 21 terms (k = -10…10) and a payoff window from LB up to X.
                    for (int k = -10; k <= 10; k++)
                    {
                        G1 = (Math.Log((S * Math.Pow(U, (2 * k))) / (LB * Math.Pow(l, (2 * k)))) + (b + (v * v / 2)) * T) / (v * Math.Sqrt(T));
                        G2 = (Math.Log((S * Math.Pow(U, (2 * k))) / (X * Math.Pow(l, (2 * k)))) + (b + (v * v / 2)) * T) / (v * Math.Sqrt(T));
                        E1 = (Math.Log((Math.Pow(l, (2 * k + 2))) / (LB * S * Math.Pow(U, (2 * k)))) + (b + (v * v / 2)) * T) / (v * Math.Sqrt(T));
                        E2 = (Math.Log((Math.Pow(l, (2 * k + 2))) / (X * S * Math.Pow(U, (2 * k)))) + (b + (v * v / 2)) * T) / (v * Math.Sqrt(T));
                        Oz = (2 * b) / (Math.Pow(v, 2)) + 1;
                        Oz1 = 0;
                        Oz2 = Oz - 2;
                        Oz3 = Math.Pow(l / S, Oz1);
                        Oz4 = (Math.Pow((Math.Pow(l, (k + 1)) / (Math.Pow(U, (k)) * S)), Oz));

                        dblKOC = dblKOC + Math.Pow(Math.Pow(U, k) / Math.Pow(l, k), Oz) * Oz3 * (CND(G1) - CND(G2)) - Oz4 * (CND(E1) - CND(E2));
                        dblIN = dblIN + (Math.Pow(Math.Pow(U, k) / Math.Pow(l, k), Oz2)) * (Oz3) * (CND(G1 - v * Math.Sqrt(T)) - CND(G2 - v * Math.Sqrt(T))) - Math.Pow(Math.Pow(l, (k + 1)) / (Math.Pow(U, k) * S), (Oz - 2)) * (CND(E1 - v * Math.Sqrt(T)) - CND(E2 - v * Math.Sqrt(T)));
                    }
                    // Knock-out put = X·e^(-rT)·dblIN - S·e^((b - r)T)·dblKOC, floored at 0.
                    dblKOP = Max(X * Math.Exp(-r * T) * dblIN - S * Math.Exp((b - r) * T) * dblKOC, 0);

                }
                double output = 0;
                // Knock-in values come from parity with a vanilla that uses T for both times. The
                // variable named dblKOP holds the knock-out value for calls as well as puts.
                if (flag.ToUpper() == "DKOC" || flag.ToUpper() == "DKOP")
                    output = dblKOP;
                else if (flag.ToUpper() == "DKIC")
                    output = BSCall_2T(S, q, r, v, T, X, T) - dblKOP;
                else if (flag.ToUpper() == "DKIP")
                    output = BSPut(S, q, r, v, T, X) - dblKOP;
                return output;
            }
            catch (Exception exp)
            {
                oLogger.LogInformationMessage("Error on Function dblStdHin : " + exp);
                throw exp;
            }
        }

        /// <summary>
        /// Returns the larger of two values; equal inputs return N2.
        /// </summary>
        private double Max(double N1, double N2)
        {
            return (N1 > N2 ? N1 : N2);
        }

        /// <summary>
        /// Single-time put: IR1 is the yield on spot and IR2 the discount rate on strike, all over
        /// Expiry.
        /// </summary>
        public double BSPut(double spot, double IR1, double IR2, double Vol, double Expiry, double strike)
        {
            double d1, d2, P;
            double Z = 0;
            double Z1 = 0;
            Z = (Math.Log(spot / strike) + (IR2 - IR1 + (Vol * Vol / 2)) * Expiry) / (Vol * Math.Sqrt(Expiry));
            Z1 = Z - (Vol * Math.Sqrt(Expiry));
            d1 = CND(-Z);
            d2 = CND(-Z1);
            P = strike * Math.Exp(-IR2 * Expiry) * d2 - (spot * Math.Exp(-IR1 * Expiry) * d1);
            return P;
            // Black-Scholes with continuous yield q
        }

        /// <summary>
        /// Fourier sine series for a binary paying k inside the corridor [L, U]: returns
        /// k·e^(-r2·T) minus 500 series terms. Every sine factor vanishes at S = L and at S = U, so
        /// the sum is 0 at either barrier.
        /// </summary>
        private double Binary_DoubleBarrierin(double S, double L, double U, double k, double T, double r1, double r2, double v)
        {
            try
            {
                double alpha, beta, delt, sum;
                int n;

                double dif = r1 - r2;
                // alpha and beta come from the rate difference normalised by v². Example: r1 - r2
                // = 0.02, r1 = 0.05 and v = 0.10 give 2·dif/v² = 4, alpha = -1.5 and beta = -2.25
                // - 10 = -12.25.
                alpha = -0.5 * ((2 * (dif / (v * v))) - 1);
                beta = (-0.25) * ((2 * (dif / (v * v))) - 1) * ((2 * (dif / (v * v))) - 1) - 2 * (r1 / (v * v));
                delt = Math.Log(U / L);
                sum = 0;

                // Math.Pow(-1, n) alternates the sign of the upper-barrier term. The exponential
                // factor falls with n², so later terms shrink quickly.
                for (n = 1; n <= 500; n++)
                {
                    sum = sum + (((2 * Math.PI * n * k / (delt * delt)) * ((Math.Pow((S / L), alpha)) - (Math.Pow(-1, Convert.ToDouble(n))) * Math.Pow((S / U), alpha)) / (alpha * alpha + (Math.Pow((n * Math.PI / (delt)), 2))))
                        * Math.Sin(n * Math.PI / (delt) * Math.Log(S / L)) * Math.Exp(-0.5 * (Math.Pow((n * Math.PI / delt), 2) - beta) * v * v * T));
                }
                return k * Math.Exp(-r2 * T) - sum;
            }
            catch (Exception exp)
            {
                oLogger.LogInformationMessage("Error on Function Binary_DoubleBarrierin : " + exp);
                throw exp;
            }
        }
        /// <summary>
        /// Put counterpart of KIKO_CALL. It passes IR2 as the discount rate r and IR1 as the spot
        /// yield q to DAOP, UAOP and DKOP. Unlike KIKO_CALL, its double knock-out leg uses
        /// Volatility and it has no exception logging. Arrangements not matched return 0.
        /// </summary>
        public double KIKO_PUT(double S0, double Strike, double IR1, double IR2, double Volatility, double ExpiryDays, double t_fwd, double KI_Barrier, double KO_Barrier)
        {
            double KIKO_Put = 0;
            if (S0 > KI_Barrier && KI_Barrier > KO_Barrier)
            {
                KIKO_Put = DAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, t_fwd, KO_Barrier) - DAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, t_fwd, KI_Barrier);
            }
            else if (S0 < KI_Barrier && KI_Barrier < KO_Barrier)
            {
                KIKO_Put = UAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, t_fwd, KO_Barrier) - UAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, t_fwd, KI_Barrier);
            }
            else if (KI_Barrier < S0 && S0 < KO_Barrier)
            {
                // Spot is between the barriers: the up-and-out put at KO minus the double
                // knock-out put on [KI, KO].
                KIKO_Put = UAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, t_fwd, KO_Barrier) - DKOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, t_fwd, KO_Barrier, KI_Barrier);
            }
            else if (KO_Barrier < S0 && S0 < KI_Barrier)
            {
                KIKO_Put = DAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, t_fwd, KO_Barrier) - DKOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, t_fwd, KI_Barrier, KO_Barrier);
            }
            return KIKO_Put;
        }

        /// <summary>
        /// Down-and-out put with barrier B. It returns 0 when the strike is at or below B, because
        /// the put could only pay below the barrier. Otherwise it is a put spread between X and B
        /// plus a B-digital term, minus the same combination at the image spot B²/S, weighted by
        /// (B/S)^(2d/v²).
        /// </summary>
        private double DAOP(double S, double X, double r, double q, double v, double T, double t_fwd, double B)
        {
            if (v == 0 || v <= 0.01)
                v = 0.0101;
            double d = r - q - v * v / 2;
            double temp1 = B * B / S;
            double K = B;
            double D = Math.Exp(-r * T);

            int G;
            if (X > B)
            {
                G = 1;
            }
            else
            {
                G = 0;
                K = X;
            }
            // Every term is multiplied by G, so G = 0 makes the whole value 0.
            return G * ((Pbs(S, X, r, q, v, T, t_fwd) - Pbs(S, B, r, q, v, T, t_fwd) + (B - X) * D * CND(-Dbs(S, B, r, q, v, T, t_fwd))) - Math.Pow((B / S), 2 * d / v / v) * (Pbs(temp1, X, r, q, v, T, t_fwd) - Pbs(temp1, B, r, q, v, T, t_fwd) + (B - X) * D * CND(-Dbs(temp1, K, r, q, v, T, t_fwd))));
        }

        /// <summary>
        /// Plain put, using the same swapped d1/d2 naming as Cbs.
        /// </summary>
        private double Pbs(double S, double X, double r, double q, double v, double T, double t_fwd)
        {
            double d1 = Dbs(S, X, r, q, v, T, t_fwd);
            double d2 = d1 + v * Math.Sqrt(T);
            return-(S * Math.Exp(-q * t_fwd) * CND(-d2)) + X * Math.Exp(-r * t_fwd) * CND(-d1);
        }

        /// <summary>
        /// Up-and-out put with barrier B. K = min(X, B), so a strike above the barrier is capped at
        /// B, with a (K - X) digital adjustment. Example: X 1.30 and B 1.25 give K 1.25 and K - X =
        /// -0.05; X 1.20 gives K 1.20 and no adjustment.
        /// </summary>
        private double UAOP(double S, double X, double r, double q, double v, double T, double t_fwd, double B)
        {
            if (v == 0 || v <= 0.01)
                v = 0.0101;
            double d = r - q - v * v / 2;
            double temp1 = B * B / S;
            double K = B;
            double D = Math.Exp(-r * T);
            if (X > B)
            { K = B; }
            else
            { K = X; }

            // With K = X the (K - X) terms vanish, leaving the put at spot minus the weighted put
            // at the image spot.
            return (Pbs(S, K, r, q, v, T, t_fwd) - Math.Pow((B / S), 2 * d / v / v) * Pbs(temp1, K, r, q, v, T, t_fwd) - (K - X) * D * (CND(-Dbs(S, K, r, q, v, T, t_fwd)) - (Math.Pow((B / S), 2 * d / v / v) * (CND(-Dbs(temp1, K, r, q, v, T, t_fwd))))));
        }

        /// <summary>
        /// Floors vol at 0.01 and delegates to GDblBarrierin with the DKOP flag.
        /// </summary>
        private double DKOP(double S, double X, double r, double q, double v, double T, double t_fwd, double U, double L)
        {
            try
            {
                if (v == 0 || v <= 0.01)
                    v = 0.01;
                return GDblBarrierin("DKOP", S, X, r, q, v, T, t_fwd, U, L);
            }
            catch (Exception exp)
            {
                oLogger.LogInformationMessage("Error on Function DKOP : " + exp);
                throw exp;
            }
        }
        #endregion
        #region Digital
        /// <summary>
        /// Cash-or-nothing call paying N if S finishes above X: N·e^(-r·T_fwd)·N(d2), with drift
        /// over T_fwd and variance over T_expiry.
        /// </summary>
        public double Pcall_FXDigital_2T(double S, double X, double N, double r, double q, double v, double T_fwd, double T_expiry)
        {
            return N * Math.Exp(-r * T_fwd) * CND(d2_FX_2T(S, X, r, q, v, T_fwd, T_expiry));
        }
        private double d2_FX_2T(double S, double X, double r, double q, double v, double T_fwd, double T_expiry)
        {
            return (Math.Log(S / X) + (r - q) * T_fwd - v * v / 2 * T_expiry) / v / Math.Sqrt(T_expiry);
        }
        /// <summary>
        /// Cash-or-nothing put: N·e^(-r·T_fwd)·N(-d2). The call plus the put with the same inputs
        /// equals N·e^(-r·T_fwd).
        /// </summary>
        public double Pput_FXDigital_2T(double S, double X, double N, double r, double q, double v, double T_fwd, double T_expiry)
        {
            return N * Math.Exp(-r * T_fwd) * CND(-d2_FX_2T(S, X, r, q, v, T_fwd, T_expiry));
        }
        /// <summary>
        /// Sine-series double-barrier binary in which the rate terms are scaled by T_fwd/T before
        /// entering alpha and beta. It returns only the 500-term sum, without the k·e^(-rT) term
        /// that Binary_DoubleBarrierin adds.
        /// </summary>
        private double BinaryDoubleBarrierKO_2T(double S, double L, double U, double k, double T_fwd, double T, double ir1, double ir2, double v)
        {
            double alpha, beta, delt, sum;
            int n;

            double dif = ir2 - ir1;
            alpha = -0.5 * ((2 * (dif * T_fwd / (v * v * T))) - 1);
            beta = (-0.25) * ((2 * (dif * T_fwd / (v * v * T))) - 1) * ((2 * (dif * T_fwd / (v * v * T))) - 1) - 2 * (ir2 * T_fwd / (v * v * T));
            delt = Math.Log(U / L);
            sum = 0;

            for (n = 1; n <= 500; n++)
            {
                sum = sum + (((2 * PI * n * k / (delt * delt)) * ((Math.Pow((S / L), alpha)) - (Math.Pow(-1, Convert.ToDouble(n))) * Math.Pow((S / U), alpha)) / (alpha * alpha + (Math.Pow((n * PI / (delt)), 2))))
                    * Math.Sin(n * PI / (delt) * Math.Log(S / L)) * Math.Exp(-0.5 * (Math.Pow((n * PI / delt), 2) - beta) * v * v * T));
            }
            return sum;
        }
        private double KI_Digital_Call(double S0, double X, double LB, double ir1, double ir2, double vol, double T_year, double rebate, double Steps, double Simulation)
        {
            double seed0 = 23;
            double seed1 = 789;
            double seed2 = 1989;
            double seed3 = 433;
            double seed4 = 679;
            double seed5 = 937;
            double seed6 = 88876;
            double seed7 = 6523;
            double seed8 = 7651;
            double seed9 = 77433;

            int M = 0;
            int N = 0;
            int option_type = 1;
            bool KnockOut = false;

            double b = ir2 - ir1 - 0.5 * vol * vol;
            double deltaT = T_year / M;

            double FWD = 0;
            double PayOff = 0;
            double Std_Error = 0, St = 0, dSum = 0;
            double DF = Math.Exp(-ir2 * T_year);
            double sum = 0, Finalsum = 0, AvgRate = 0;

            sum = PayOff / N;
            Finalsum = Std_Error;

            dSum = sum * DF;
            AvgRate = Finalsum / DF;
            return dSum;
        }

        private double Generate(ref double s10, ref double s11, ref double s12, ref double s13, ref double s14, ref double s20, ref double s21, ref double s22, ref double s23, ref double s24)
        {
            try
            {
                long nTemp;
                double dTemp = 0;
                double dTemp1 = 0;


                dTemp = 1154721.0 * s13 - 1108499.0 * s10;
                if (dTemp > 0.0)
                    dTemp -= 4294949027.0 * 1739991.0;

                dTemp += 1739991.0 * s11;
                nTemp = Convert.ToInt64(dTemp / 4294949027.0);
                dTemp -= nTemp * 4294949027.0;

                if (dTemp < 0.0)
                    dTemp += 4294949027.0;

                s10 = s11;
                s11 = s12;
                s12 = s13;
                s13 = s14;
                s14 = dTemp;

                dTemp1 = 1776413.0 * s24 - 1641052.0 * s20;
                if (dTemp1 > 0.0)
                    dTemp1 -= 4294934327.0 * 865203.0;

                dTemp1 += 865203.0 * s22;
                nTemp = Convert.ToInt64(dTemp1 / 4294934327.0);
                dTemp1 -= nTemp * 4294934327.0;

                if (dTemp1 < 0.0)
                    dTemp1 += 4294934327.0;

                s20 = s21;
                s21 = s22;
                s22 = s23;
                s23 = s24;
                s24 = dTemp1;

                if (dTemp <= dTemp1)
                    return ((dTemp - dTemp1 + 4294949027.0) * 2.32831633968346e-10);
                else
                    return ((dTemp - dTemp1) * 2.32831633968346e-10);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }



        private double NormSInv(double p)
        {
            double a1 = -39.6968302866538; double a2 = 220.946098424521; double a3 = -275.928510446969; double a4 = 138.357751867269; double a5 = -30.6647980661472; double a6 = 2.50662827745924;
            double b1 = -54.4760987982241; double b2 = 161.585836858041; double b3 = -155.698979859887; double b4 = 66.8013118877197; double b5 = -13.2806815528857; double c1 = -7.78489400243029E-03;
            double c2 = -0.322396458041136; double c3 = -2.40075827716184; double c4 = -2.54973253934373; double c5 = 4.37466414146497; double c6 = 2.93816398269878; double d1 = 7.78469570904146E-03;
            double d2 = 0.32246712907004; double d3 = 2.445134137143; double d4 = 3.75440866190742;

            // Define break-points.
            double p_low = 0.02425; double p_high = 1 - p_low;

            // Rational approximation for lower region:
            double q, r, LnormSInv;
            if ((p < 0) || (p > 1))
            {
                LnormSInv = 0;
            }
            else if (p < p_low)
            {
                q = Math.Sqrt(-2 * Math.Log(p));
                LnormSInv = (((((c1 * q + c2) * q + c3) * q + c4) * q + c5) * q + c6) / ((((d1 * q + d2) * q + d3) * q + d4) * q + 1);

            }
            else if (p <= p_high)
            {
                // Rational approximation for central region:
                q = p - 0.5; r = q * q;
                LnormSInv = (((((a1 * r + a2) * r + a3) * r + a4) * r + a5) * r + a6) * q / (((((b1 * r + b2) * r + b3) * r + b4) * r + b5) * r + 1);
            }
            else
            {
                // Rational approximation for upper region: 
                q = Math.Sqrt(-2 * Math.Log(1 - p));
                LnormSInv = -(((((c1 * q + c2) * q + c3) * q + c4) * q + c5) * q + c6) / ((((d1 * q + d2) * q + d3) * q + d4) * q + 1);
            }

            return LnormSInv;
        }


        private double KI_Digital_Put(double S0, double X, double LB, double ir1, double ir2, double vol, double T_year, double rebate, double Steps, double Simulation)
        {
            double seed0 = 23;
            double seed1 = 789;
            double seed2 = 1989;
            double seed3 = 433;
            double seed4 = 679;
            double seed5 = 937;
            double seed6 = 88876;
            double seed7 = 6523;
            double seed8 = 7651;
            double seed9 = 77433;

            int M = Convert.ToInt32(Steps);
            M = 1000;

            int N = Convert.ToInt32(Simulation);
            int option_type = 1;
            bool KnockOut = false;

            double b = ir2 - ir1 - 0.5 * vol * vol;
            double deltaT = T_year / M;
            double FWD = 0;
            double PayOff = 0;
            double Std_Error = 0, St = 0, dSum = 0;
            double DF = Math.Exp(-ir2 * T_year);
            double sum = 0, Finalsum = 0, AvgRate = 0;

            sum = PayOff / N;
            Finalsum = Std_Error;

            dSum = sum * DF;
            AvgRate = Finalsum / DF;
            return dSum;


        }
        /// <summary>
        /// "C" prices a single-time call with inputs as given. "P" converts r, q and v from percent
        /// by dividing by 100. Any other type goes to BinomialOptionPricing, with optionType used
        /// as both type arguments.
        /// </summary>
        public double OptionPricing_For_American_European_Window(string optionType, double S, double X, double r, double q, double v, double T, double fwd, double UB, double LB, double Basis, double barrier1, double barrier2)
        {

            if (optionType == "C")
            {
                return Pcall_FXin(S, X, r, q, v, T, fwd);
            }
            else if (optionType == "P")
            {
                return Pput_FXin(S, X, r/100, q/100, v/100, T, fwd);
            }
            else
            {
                return BinomialOptionPricing(optionType, optionType, S, r, q, v, T, fwd, X, UB, LB, Basis, barrier1, barrier2);
            }
        }

        /// <summary>
        /// Routes barrier and KIKO types to BinomialOptionPricingClass, passing rates and vol
        /// multiplied by 100, together with the year basis. Vanilla names are priced by
        /// CalculateBSPremium with vol as given. Unlisted types return 0.
        /// </summary>
        private double BinomialOptionPricing(string optiontype, string optiontype1, double spot, double rf, double rd, double vol_ATM_mid, double tenor, double forwarddays, double Strike, double KObarrier, double KIbarrier, double yearBasis, double barrier1, double barrier2)
        {
            double hypot = 0;
            BinomialOptionPricingClass oBinomial = null;
            try
            {
                oBinomial = new BinomialOptionPricingClass();
                // Knock-in types pass KIbarrier and knock-out types pass KObarrier; double and
                // KIKO types pass both, KO first.
                switch (optiontype.ToUpper())
                {

                    case "UAOC":
                        hypot = oBinomial.UAOC_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "UAIC":
                        hypot = oBinomial.UAIC_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DAOC":
                        hypot = oBinomial.DAOC_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(yearBasis));
                        break;
                     case "DAIC":
                        hypot = oBinomial.DAIC_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;

                    case "UAOP":
                        hypot = oBinomial.UAOP_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "UAIP":
                        hypot = oBinomial.UAIP_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DAOP":
                        hypot = oBinomial.DAOP_Binomial(Convert.ToDouble(spot), (rf) * 100, (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DAIP":
                        hypot = oBinomial.DAIP_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DKOC":
                        hypot = oBinomial.DKOC_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DKIC":
                        hypot = oBinomial.DKIC_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DKOP":
                        hypot = oBinomial.DKOP_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "DKIP":
                        hypot = oBinomial.DKIP_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "KIKOC":
                        hypot = oBinomial.KIKOC_Binomial(Convert.ToDouble(spot), (rf) * 100, (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "RKIKOC":
                        hypot = oBinomial.RKIKOC_Binomial(Convert.ToDouble(spot), ((rf) * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "KIKOP":
                        hypot = oBinomial.KIKOP_Binomial(Convert.ToDouble(spot), ((rf) * 100), ((rd) * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "RKIKOP":
                        hypot = oBinomial.RKIKOP_Binomial(Convert.ToDouble(spot), (rf * 100), (rd * 100), (vol_ATM_mid * 100), tenor, Strike, Convert.ToDouble(KObarrier), Convert.ToDouble(KIbarrier), Convert.ToDouble(yearBasis));
                        break;
                    case "VANILLA CALL":
                    case "VANILLACALL":
                    case "CALL":
                        // Both vanilla groups reuse CalculateBSPremium with optiontype1, so the
                        // name check there decides call versus put.
                        hypot = CalculateBSPremium(optiontype1, Convert.ToDouble(spot), rd, rf, Strike, tenor, forwarddays, vol_ATM_mid, barrier1, barrier1, barrier2, "", 1);
                        break;

                    case "VANILLA PUT":
                    case "VANILLAPUT":
                    case "PUT":
                        hypot = CalculateBSPremium(optiontype1, Convert.ToDouble(spot), rd, rf, Strike, tenor, forwarddays, vol_ATM_mid, barrier1, barrier1, barrier2, "", 1);
                        break;

                }
                return hypot;

            }
            catch (Exception exp)
            {
                oLogger.LogInformationMessage("Error on Function BinomialOptionPricing : " + exp);
                throw exp;
            }
            finally
            {
                oBinomial = null;
            }

        }

        /// <summary>
        /// Fills premium, delta, Vega, gamma and UnAdjPremium through ref parameters for the type
        /// named by optiontype1, and returns PS_SUCCESSFUL. Any failure is logged and rethrown
        /// wrapped in PelroRioServiceException, so PS_UNSUCCESSFUL is never returned. Outputs that
        /// a branch does not set, such as gamma in the vanilla branches, keep the caller's values.
        /// </summary>
        public ProcessStatus CalculateEuropeanPricing(string optiontype1, double spot, double Strike, double IR1, double IR2, double expiry, double forwarddays, double vol, double barrier1, double IR1_Comp, double IR2_Comp, string useCompunderIR,  ref double premium, ref double gamma, ref double UnAdjPremium,
            string CallPutFlag, ref double delta, ref double Vega, string PremiumCcy, string LeftCcy, string RightCcy, double barrier2, double Basis, double VolMid)
        {
            ProcessStatus status = ProcessStatus.PS_UNSUCCESSFUL;
            BlackScholesWithBarrier oBlack_Barrier;
            try
            {
                double IR1eff = 0;
                double IR2eff = 0;
                double FXbump = 0.0001;
                double volbump = 0.01;
                IR1eff = IR1;
                IR2eff = IR2;
                // Compounded rates are used when useCompunderIR is exactly "Y" or "YES" in any
                // casing. A null flag throws at ToUpper.
                if (useCompunderIR == "Y" || useCompunderIR.ToUpper() == "YES")
                {
                    IR1eff = IR1_Comp;
                    IR2eff = IR2_Comp;
                }
                else
                {
                    IR1eff = IR1;
                    IR2eff = IR2;
                }

                #region OT Option
                // A separate instance prices every branch; its global_vol starts at 0.
                oBlack_Barrier = new BlackScholesWithBarrier(oLogger);

                // Type names are upper-cased for these outer tests, but several inner tests below
                // compare case-sensitively.
                if (optiontype1.ToUpper() == "OT1C")
                {
                    // Barrier below spot: priced in the inverted quote as a digital call on 1/spot
                    // struck at 1/barrier, since a level below spot lies above it after inversion.
                    if (barrier1 < spot)
                    {
                        premium = oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry);
                        // Delta here divides by the relative bump only, not by spot·FXbump as the
                        // vanilla branches do. The bumped spot is inverted, so a rise from 1.25 to
                        // 1.250125 moves the priced input from 0.8 to 0.79992.
                        delta = (oBlack_Barrier.Pcall_FXDigital_2T((1 / (spot * (1 + FXbump))), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) / FXbump;
                        // Central vega over ±0.01 vol, divided by 0.02.
                        Vega = (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol - volbump, forwarddays, expiry)) / (2 * volbump); 
                        gamma = (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot) * (1 + FXbump), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) * (1 + FXbump) + (oBlack_Barrier.Pcall_FXDigital_2T(((1 / spot) * (1 - FXbump)), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) - 2 * (oBlack_Barrier.Pcall_FXDigital_2T(((1 / spot)), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) / (Math.Pow((FXbump), 2) * spot);
                        
                    }
                    else if (barrier1 >= spot)
                    {
                        premium = oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pput_FXDigital_2T((1 / (spot * (1 + FXbump))), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) / FXbump;
                        Vega = (oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol - volbump, forwarddays, expiry)) / (2 * volbump);
                        gamma = (oBlack_Barrier.Pput_FXDigital_2T((1 / spot) * (1 + FXbump), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) * (1 + FXbump) + (oBlack_Barrier.Pput_FXDigital_2T(((1 / spot) * (1 - FXbump)), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) - 2 * (oBlack_Barrier.Pput_FXDigital_2T(((1 / spot)), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) / (Math.Pow((FXbump), 2) * spot);
                    }

                }//OT1
                #endregion
                #region OT2
                else if (optiontype1.ToUpper() == "OT2C")
                {
                    // Direct-quote counterpart. A barrier below spot prices a digital put on spot
                    // and a barrier above prices a digital call, with IR2eff as the payout
                    // discount rate.
                    if (barrier1 < spot)
                    {
                        premium = oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pput_FXDigital_2T((spot) * (1 + FXbump), barrier1,1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / FXbump;
                        Vega = (oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) -oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol - volbump, forwarddays, expiry)) / (2 * volbump);
                        gamma = oBlack_Barrier.Pput_FXDigital_2T((spot) * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pput_FXDigital_2T((spot) * (1 - FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - 2 * oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) / (Math.Pow(FXbump, 2) * spot);

                        
                    }
                    else if (barrier1 >= spot)
                    {
                        premium = oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pcall_FXDigital_2T((spot) * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / FXbump;
                        Vega = (oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol + volbump,forwarddays,expiry)- oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol - volbump,forwarddays, expiry)) / (2 * volbump);
                        gamma = oBlack_Barrier.Pcall_FXDigital_2T((spot) * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pcall_FXDigital_2T((spot) * (1 - FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - 2 * oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) / (Math.Pow(FXbump, 2) * spot);

                    }

                }//OT2
                #endregion 
                #region OT CALL
                else if (optiontype1.ToUpper() == "OTCP")
                {
                    // Digital call in the direct quote, whichever side the barrier sits on.
                    premium = oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                    delta = (oBlack_Barrier.Pcall_FXDigital_2T((spot) * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / FXbump;
                    Vega = (oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol - volbump, forwarddays, expiry)) / (2 * volbump);
                    gamma = oBlack_Barrier.Pcall_FXDigital_2T((spot) * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pcall_FXDigital_2T((spot) * (1 - FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - 2 * oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) / (Math.Pow(FXbump, 2) * spot);

                }
                #endregion OT CALL
                #region NT Option
                else if (optiontype1.ToUpper() == "NT1C" || optiontype1.ToUpper() == "NT")
                {
                    // NT1C and NT take the inverted-quote digitals with call and put swapped
                    // relative to OT1C.
                    if (barrier1 < spot)
                    {
                        premium = oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pput_FXDigital_2T((1 / (spot * (1 + FXbump))), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) / FXbump;
                        Vega = (oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol - volbump, forwarddays, expiry)) / (2 * volbump);
                        gamma = (oBlack_Barrier.Pput_FXDigital_2T((1 / spot) * (1 + FXbump), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) * (1 + FXbump) + (oBlack_Barrier.Pput_FXDigital_2T(((1 / spot) * (1 - FXbump)), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) - 2 * (oBlack_Barrier.Pput_FXDigital_2T(((1 / spot)), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) / (Math.Pow((FXbump), 2) * spot);
                    }
                    else if (barrier1 >= spot)
                    {
                        premium = oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pcall_FXDigital_2T((1 / (spot * (1 + FXbump))), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) / FXbump;
                        Vega = (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol - volbump, forwarddays, expiry)) / (2 * volbump);
                        gamma = (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot) * (1 + FXbump), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) * (1 + FXbump) + (oBlack_Barrier.Pcall_FXDigital_2T(((1 / spot) * (1 - FXbump)), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) - 2 * (oBlack_Barrier.Pcall_FXDigital_2T(((1 / spot)), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry)) / (Math.Pow((FXbump), 2) * spot);
                    }
                }//NT1
                #endregion
                #region NT2
                else if (optiontype1.ToUpper() == "NT2C")
                {
                    if (barrier1 < spot)
                    {
                        premium = oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pcall_FXDigital_2T(spot * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / FXbump;
                        Vega = (oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol - volbump, forwarddays, expiry)) / (2 * volbump);
                        gamma = oBlack_Barrier.Pcall_FXDigital_2T((spot) * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pcall_FXDigital_2T((spot) * (1 - FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - 2 * oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) / (Math.Pow(FXbump, 2) * spot);



                    }
                    else if (barrier1 >= spot)
                    {
                        premium = oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pput_FXDigital_2T(spot * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / FXbump;
                        Vega = (oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol - volbump, forwarddays, expiry)) / (2 * volbump);
                        gamma = oBlack_Barrier.Pput_FXDigital_2T((spot) * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pput_FXDigital_2T((spot) * (1 - FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - 2 * oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) / (Math.Pow(FXbump, 2) * spot);

                    }
                }//NT2
                #endregion
                #region DIGC
                else if (optiontype1.ToUpper().Contains("DIGC"))
                {
                    // Only DIGC and DIGC1 here, and DIGC2 below, set outputs. Another name
                    // containing DIGC leaves them unchanged but still reports success.
                    if (optiontype1.ToUpper() == "DIGC1" || optiontype1.ToUpper() == "DIGC")
                    {
                        premium = oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pput_FXDigital_2T((1 / (spot * (1 + FXbump))), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / FXbump;
                        // Vega in the digital branches is a one-sided forward difference over
                        // +0.01 vol. Gamma is a central second difference over the squared
                        // relative bump.
                        Vega = ((oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / volbump);
                        gamma = ((oBlack_Barrier.Pput_FXDigital_2T((1 / (spot * (1 + FXbump))), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) + (oBlack_Barrier.Pput_FXDigital_2T((1 / (spot * (1 - FXbump))), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) - (2 * oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry))) / (Math.Pow(FXbump, 2)));
                    }
                    else if (optiontype1.ToUpper() == "DIGC2")
                    {
                        premium = oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pcall_FXDigital_2T(spot*(1+FXbump), barrier1,1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / FXbump;
                        Vega = (oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol+volbump,forwarddays,expiry) - oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / volbump;
                        gamma = ((oBlack_Barrier.Pcall_FXDigital_2T((spot * (1 + FXbump)), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) + (oBlack_Barrier.Pcall_FXDigital_2T((spot * (1 - FXbump)), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) - (2 * oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry))) / (Math.Pow(FXbump, 2)));
                    }
                }//DIGC
                #endregion 
                #region DIGP
                else if (optiontype1.ToUpper().Contains("DIGP"))
                {
                    if (optiontype1.ToUpper() == "DIGP" || optiontype1.ToUpper() == "DIGP1")
                    {
                        premium = oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pcall_FXDigital_2T((1 / (spot * (1 + FXbump))), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / FXbump;
                        Vega = ((oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / volbump);
                        gamma = (oBlack_Barrier.Pcall_FXDigital_2T((1 / (spot * (1 + FXbump))), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) + (oBlack_Barrier.Pcall_FXDigital_2T((1 / (spot * (1 - FXbump))), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) - (2 * oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry))) / (Math.Pow(FXbump, 2));
                    }
                    
                    else if (optiontype1.ToUpper() == "DIGP2")
                    {
                        premium = oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pput_FXDigital_2T(spot * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / FXbump;
                        Vega = (oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) / volbump;
                        gamma = ((oBlack_Barrier.Pput_FXDigital_2T((spot * (1 + FXbump)), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) + (oBlack_Barrier.Pput_FXDigital_2T((spot * (1 - FXbump)), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry)) - (2 * oBlack_Barrier.Pput_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry))) / (Math.Pow(FXbump, 2)));
                    }
                }//DIPG
                #endregion
                #region DDT DDT2
                else if ((optiontype1.ToUpper().Contains("DDT") || optiontype1.ToUpper().Contains("DT")) && optiontype1.ToUpper() != "DDT2" && optiontype1.ToUpper() != "DT2")
                {
                    // These inner names compare case-sensitively, so a lower-case "dt" enters the
                    // block but sets nothing. DDT2 and DT2 are excluded by the outer test and
                    // handled next.
                    if (optiontype1 == "DDT" || optiontype1 == "DDT1" || optiontype1 == "DT")
                    {
                        // Double touch as the sum of a digital call at barrier1 and a digital put
                        // at barrier2 in the inverted quote. It pays when spot ends below barrier1
                        // or above barrier2.
                        premium = oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) + oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pcall_FXDigital_2T((1 / (spot * (1 + FXbump))), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) + oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(1 / (spot * (1 + FXbump))), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry) - (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) + oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry))) / FXbump;
                        Vega = (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol + (volbump), forwarddays, expiry) + oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier2, 1, IR1eff, IR2eff, vol + (volbump), forwarddays, expiry) - (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol - (volbump), forwarddays, expiry) + oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier2, 1, IR1eff, IR2eff, vol - (volbump), forwarddays, expiry))) / (2 * (volbump));
                        gamma = (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot) * (1 + FXbump), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pput_FXDigital_2T((1 / spot) * (1 + FXbump), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pcall_FXDigital_2T((1 / spot) * (1 - FXbump), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pput_FXDigital_2T((1 / spot) * (1 - FXbump), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry) * (1 + FXbump) - 2 * (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pput_FXDigital_2T((1 / spot), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry))) / (Math.Pow(FXbump, 2) * spot);

                    }
                }//DDT
                 #endregion DDT
                 #region (DDT2 DT2)
                else if (optiontype1.ToUpper() == "DDT2" || optiontype1.ToUpper() == "DT2")
                {
                        // Direct-quote double touch: a digital put at barrier2 plus a digital call
                        // at barrier1.
                        premium = oBlack_Barrier.Pput_FXDigital_2T(Convert.ToDouble(spot), barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry) + oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pput_FXDigital_2T((spot) * (1 + FXbump), barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry) + oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot) * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - (oBlack_Barrier.Pput_FXDigital_2T(spot, barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry) + oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry))) / FXbump;
                        Vega = (oBlack_Barrier.Pput_FXDigital_2T(spot, barrier2, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) + oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) - (oBlack_Barrier.Pput_FXDigital_2T(spot, barrier2, 1, IR2eff, IR1eff, vol - volbump, forwarddays, expiry) + oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol - volbump, forwarddays, expiry))) / (2 * volbump);
                        gamma = (oBlack_Barrier.Pput_FXDigital_2T((spot) * (1 + FXbump), barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pcall_FXDigital_2T((spot) * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pput_FXDigital_2T((spot) * (1 - FXbump), barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pcall_FXDigital_2T((spot) * (1 - FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) - 2 * (oBlack_Barrier.Pput_FXDigital_2T(spot, barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pcall_FXDigital_2T(spot, 1 / barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry))) / (Math.Pow(FXbump, 2) * spot);
                }//DDT2
                #endregion
                #region DNT
                else if (optiontype1.ToUpper().Contains("DNT"))
                {
                    // DNT and DNT1 compare case-sensitively. The premium is the difference of two
                    // inverted-quote digital calls, which pays when spot ends between barrier1 and
                    // barrier2.
                    if (optiontype1 == "DNT" || optiontype1 == "DNT1")
                    {
                        premium = oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pcall_FXDigital_2T((1 / (spot * (1 + FXbump))), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(1 / (spot * (1 + FXbump))), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) - (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry))) / FXbump;
                        Vega = (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier2, 1, IR1eff, IR2eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol + volbump, forwarddays, expiry) - (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier2, 1, IR1eff, IR2eff, vol - volbump, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol - volbump, forwarddays, expiry))) / (2 * (volbump));
                        gamma = (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot) * (1 + FXbump), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pcall_FXDigital_2T((1 / spot) * (1 + FXbump), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) * (1 + FXbump) + (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot) * (1 - FXbump), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry) * (1 + FXbump)) + (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot) * (1 - FXbump), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry) * (1 + FXbump)) - 2 * (oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier2, 1, IR1eff, IR2eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pcall_FXDigital_2T((1 / spot), 1 / barrier1, 1, IR1eff, IR2eff, vol, forwarddays, expiry))) / (Math.Pow(FXbump, 2) * spot);

                        
                    }
                    else if (optiontype1.ToUpper() == "DNT2")
                    {
                        // Direct-quote no-touch: the call at barrier1 minus the call at barrier2,
                        // paying between them.
                        premium = oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry);
                        delta = (oBlack_Barrier.Pcall_FXDigital_2T(spot * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot) * (1 + FXbump), barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - (oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry))) / FXbump;
                        Vega = (oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier2, 1, IR2eff, IR1eff, vol + volbump, forwarddays, expiry) - (oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol - volbump, forwarddays, expiry) - oBlack_Barrier.Pcall_FXDigital_2T(Convert.ToDouble(spot), barrier2, 1, IR2eff, IR1eff, vol - volbump, forwarddays, expiry))) / (2 * volbump);
                        gamma = (oBlack_Barrier.Pcall_FXDigital_2T(spot * (1 + FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T(spot * (1 + FXbump), barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) + oBlack_Barrier.Pcall_FXDigital_2T(spot * (1 - FXbump), barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T(spot * (1 - FXbump), barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry) * (1 + FXbump) - 2 * (oBlack_Barrier.Pcall_FXDigital_2T(spot, barrier1, 1, IR2eff, IR1eff, vol, forwarddays, expiry) - oBlack_Barrier.Pput_FXDigital_2T(spot, barrier2, 1, IR2eff, IR1eff, vol, forwarddays, expiry))) / (Math.Pow(FXbump, 2) * spot);

                        
                    }
                }//DNT
                 #endregion DNT
                 #region VANILLA CALL
                else if (optiontype1.ToUpper() == "VANILLA CALL" || optiontype1.ToUpper() == "CALL")
                {
                    // Repeats the rate selection from the top of the method, with the same result.
                    IR1eff = IR1; IR2eff = IR2;

                    if (useCompunderIR == "Y" || useCompunderIR.ToUpper() == "YES")
                    {
                        IR1eff = IR1_Comp;
                        IR2eff = IR2_Comp;
                    }
                    else
                    {
                        IR1eff = IR1; IR2eff = IR2;
                    }
                    premium = 0;
                    premium = oBlack_Barrier.BSCall_2T(spot, IR1eff, IR2eff, vol, expiry, Strike, forwarddays);
                    // Vanilla delta is a true dV/dS: the price change divided by spot·FXbump.
                    // Example: spot 1.25 divides by 0.000125.
                    delta = (oBlack_Barrier.BSCall_2T(spot * (1 + FXbump), IR1eff, IR2eff, vol, expiry, Strike, forwarddays) - oBlack_Barrier.BSCall_2T(spot, IR1eff, IR2eff, vol, expiry, Strike, forwarddays)) / (spot * FXbump);
                    // Vanilla vega is a central difference over ±0.01, also divided by spot; gamma
                    // is not set in this branch.
                    Vega = (oBlack_Barrier.BSCall_2T(spot, IR1eff, IR2eff, vol + 0.01, expiry, Strike, forwarddays) - oBlack_Barrier.BSCall_2T(spot, IR1eff, IR2eff, vol - 0.01, expiry, Strike, forwarddays)) / (spot * 2 * 0.01);


                }//VANILLA CALL
                #endregion VANILLA CALL
                #region VANILLA PUT
                else if (optiontype1.ToUpper() == "VANILLA PUT" || optiontype1.ToUpper() == "PUT")
                {
                    IR1eff = IR1; IR2eff = IR2;

                    if (useCompunderIR == "Y" || useCompunderIR.ToUpper() == "YES")
                    {
                        IR1eff = IR1_Comp;
                        IR2eff = IR2_Comp;
                    }
                    else
                    {
                        IR1eff = IR1; IR2eff = IR2;
                    }
                    premium = 0;
                    premium = oBlack_Barrier.BSPut_2T(spot, IR1eff, IR2eff, vol, expiry, Strike, forwarddays);
                    delta = (oBlack_Barrier.BSPut_2T(spot * (1 + FXbump), IR1eff, IR2eff, vol, expiry, Strike, forwarddays) - oBlack_Barrier.BSPut_2T(spot, IR1eff, IR2eff, vol, expiry, Strike, forwarddays)) / (spot * FXbump);
                    Vega = (oBlack_Barrier.BSPut_2T(spot, IR1eff, IR2eff, vol + (0.01), expiry, Strike, forwarddays) - oBlack_Barrier.BSPut_2T(spot, IR1eff, IR2eff, vol - (0.01), expiry, Strike, forwarddays)) / (spot * 2 * (0.01));
                    
                }//VANILLA PUT
                 #endregion VANILLA PUT
                else //EUROPEAN BARRIER DIGITAL
                {
                    // Unlisted types are treated as European barrier digitals. vol is replaced by
                    // VolMid read as a percent (10 becomes 0.10), and EuropeanDigitalPremium
                    // chooses the rates itself from the raw IR1 and IR2.
                    vol = VolMid / 100;
                    premium = EuropeanDigitalPremium(optiontype1, spot, Strike, IR1, IR2, expiry, forwarddays, vol, barrier1, IR1_Comp, IR2_Comp, useCompunderIR, CallPutFlag, PremiumCcy, LeftCcy, RightCcy, barrier2, Basis);
                    // Delta and vega here are divided by spot, like the vanilla branches.
                    delta = (EuropeanDigitalPremium(optiontype1, spot * (1 + FXbump), Strike, IR1, IR2, expiry, forwarddays, vol, barrier1, IR1_Comp, IR2_Comp, useCompunderIR,  CallPutFlag, PremiumCcy, LeftCcy, RightCcy, barrier2, Basis) - EuropeanDigitalPremium(optiontype1, spot, Strike, IR1, IR2, expiry, forwarddays, vol, barrier1, IR1_Comp, IR2_Comp, useCompunderIR, CallPutFlag, PremiumCcy, LeftCcy, RightCcy, barrier2, Basis)) / spot / FXbump;
                    Vega = (EuropeanDigitalPremium(optiontype1, spot, Strike, IR1, IR2, expiry, forwarddays, vol + volbump, barrier1, IR1_Comp, IR2_Comp, useCompunderIR, CallPutFlag, PremiumCcy, LeftCcy, RightCcy, barrier2, Basis) - EuropeanDigitalPremium(optiontype1, spot, Strike, IR1, IR2, expiry, forwarddays, vol - volbump, barrier1, IR1_Comp, IR2_Comp, useCompunderIR, CallPutFlag, PremiumCcy, LeftCcy, RightCcy, barrier2, Basis)) / spot / (2 * volbump);
                }
                // UnAdjPremium receives the same value as premium.
                UnAdjPremium = premium;
                status = ProcessStatus.PS_SUCCESSFUL;
                return status;
            }
            catch (Exception exp)
            {
                oLogger.LogInformationMessage("Error on Function IsDigitalRisk : " + exp);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oBlack_Barrier = null;
            }

        }

        /// <summary>
        /// Approximates a barrier option as a vanilla struck at barrier1 plus a digital at barrier1
        /// paying |barrier1 - Strike|/barrier1 × spot. For names containing a capital O, the result
        /// is the vanilla at Strike minus that knock-in approximation.
        /// </summary>
        public double EuropeanDigitalPremium(string optiontype1, double spot, double Strike, double IR1, double IR2, double expiry, double forwarddays, double vol, double barrier1, double IR1_Comp, double IR2_Comp, string useCompunderIR,  string CallPutFlag, string PremiumCcy, string LeftCcy, string RightCcy, double barrier2, double Basis)
        {
            double premium = 0;
            double IR1eff = 0;
            double IR2eff = 0;
            double optionValue = 0;
            double probal = 0;
            double adjNum = 0;
            IR1eff = IR1;
            IR2eff = IR2;  
            // Same rate choice as CalculateEuropeanPricing; a null useCompunderIR throws at
            // ToUpper before the try block.
            if (useCompunderIR == "Y" || useCompunderIR.ToUpper() == "YES" )
            {
                IR1eff = IR1_Comp;
                IR2eff = IR2_Comp;
            }
            else
            {
                IR1eff = IR1;
                IR2eff = IR2;
            }
            BlackScholesWithBarrier oBlack_Barrier = null;
            try
            {
                oBlack_Barrier = new BlackScholesWithBarrier(oLogger);
                // Contains("C") sends any flag with a capital C to the call branch before the put
                // test is reached. A flag with neither C nor P leaves every term at 0 and returns
                // 0. A null flag throws at Contains and is rethrown.
                if (string.Compare(CallPutFlag, "C") == 0 || string.Compare(CallPutFlag, "CALL") == 0 ||CallPutFlag.Contains("C") )
                {
                    optionValue = oBlack_Barrier.BSCall_2T(spot, IR1eff, IR2eff, vol, expiry, barrier1, forwarddays);
                    // Dbs takes the discount rate before the spot yield, so IR2eff and IR1eff go
                    // in that order; probal is the standard d2 at barrier1.
                    probal = Dbs(spot, barrier1, IR2eff, IR1eff, vol, expiry, forwarddays);
                    // Discounted probability of finishing above barrier1, the value of a unit
                    // digital call.
                    adjNum = oBlack_Barrier.CND(probal) * Math.Exp(-1 * (IR2eff) * (forwarddays));
                }
                else if (string.Compare(CallPutFlag, "P") == 0 || string.Compare(CallPutFlag, "PUT") == 0 || CallPutFlag.Contains("P"))
                {
                    optionValue = oBlack_Barrier.BSPut_2T(spot, IR1eff, IR2eff, vol, expiry, barrier1, forwarddays);
                    probal = Dbs(spot, barrier1, IR2eff, IR1eff, vol, expiry, forwarddays);
                    // The put side uses 1 - CND: the discounted probability of finishing below
                    // barrier1.
                    adjNum = (1 - oBlack_Barrier.CND(probal)) * Math.Exp(-1 * (IR2eff) * (forwarddays));
                }

                // Scales the digital by the barrier-strike gap in spot terms. Example: barrier
                // 1.30, strike 1.25 and spot 1.28 give 0.05/1.30 × 1.28 ≈ 0.0492 times the
                // digital; the absolute value keeps it non-negative.
                adjNum = Math.Abs((barrier1 - Strike) / barrier1 * adjNum * spot);
                premium = optionValue + adjNum;

                // Every explicit name in this list also contains a capital O, so the test admits
                // exactly the names containing O, touch and KIKO names included.
                if (optiontype1.Contains("O")||string.Compare(optiontype1, "Reverse UAOP") == 0 || string.Compare(optiontype1, "Reverse UAOC") == 0 || string.Compare(optiontype1, "Standard DAOP") == 0 || string.Compare(optiontype1, "Reverse DAOP") == 0 || string.Compare(optiontype1, "Reverse DAOC") == 0 || string.Compare(optiontype1, "Standard DAOC") == 0 || string.Compare(optiontype1, "Standard UAOP") == 0 || string.Compare(optiontype1, "Reverse UAOP") == 0 || string.Compare(optiontype1, "Reverse UAOC") == 0 || string.Compare(optiontype1, "Standard UAOC") == 0)
                {
                    if (string.Compare(CallPutFlag, "C") == 0 || string.Compare(CallPutFlag, "CALL") == 0 || CallPutFlag.Contains("C"))
                        optionValue = oBlack_Barrier.BSCall_2T(spot, IR1eff, IR2eff, vol, expiry, Strike, forwarddays);
                    else if (string.Compare(CallPutFlag, "P") == 0 || string.Compare(CallPutFlag, "PUT") == 0 || CallPutFlag.Contains("P"))
                        optionValue = oBlack_Barrier.BSPut_2T(spot, IR1eff, IR2eff, vol, expiry, Strike, forwarddays);

                    // Knock-out by parity: the vanilla at Strike minus the knock-in approximation.
                    premium = optionValue - premium;
                }

                return premium;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oBlack_Barrier = null;
            }
        }
        #endregion
    }
}
