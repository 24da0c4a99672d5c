/*
 * Prices FX options with smile adjustments built on a barrier Black-Scholes engine, with greeks
 * found by finite differences over repeated engine calls. The premium method is the base: vega,
 * volga and vanna bump spot or vol around it, the gamma methods nest two spot differences, and the
 * pricers combine these results. VVprice and VV_Vanna_Volga_Prob scale a vanna/volga correction by
 * a weight from the engine's touch values. VannaVolgaPrice solves a 3x3 cost system through
 * inverse, and EuropeanVVprice repeats the VVprice steps with the engine's European pricing call.
 * All of them share the BSB field, which several methods replace and premium clears, so
 * EuropeanVanna and EuropeanVolga rely on a caller having set it first.
 */
using System;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Maths;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Vol bumps of 0.0001, together with the extra division by 100 in vanna, vega and volga, give
    /// sensitivities per 0.01 of vol. Callers that multiply by 100 or 10000 turn them back into raw
    /// derivatives.
    /// </summary>
    public class VannVolga
    {
        /// <summary>
        /// Logger supplied at construction. It is passed to every BlackScholesWithBarrier made
        /// here, every catch block writes to it, and VannaVolgaPrice logs its intermediate values
        /// through it.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger oLogger;
        /// <summary>
        /// The three cost fields hold results from the most recent VannaVolgaPrice call. They stay
        /// 0.0 until that method runs, and the other pricers never reset them.
        /// </summary>
        public double VannaCost = 0.0;
        public double VegaCost = 0.0;
        public double VolgaCost = 0.0;
        /// <summary>
        /// Set by weight before it checks the option type, so vanilla requests also update it.
        /// VVprice, VV_Vanna_Volga_Prob and EuropeanVVprice all change it through weight.
        /// </summary>
        public double touchProbability = 0;

        /// <summary>
        /// Shared engine instance. premium, weight, greeksforbarrier_Blackscholes, EuropeanVVprice
        /// and Europeangreeksforbarrier_Blackscholes each assign a new one, and premium sets it
        /// back to null when it finishes.
        /// </summary>
        BlackScholesWithBarrier BSB;

        /// <summary>
        /// Only stores the logger; BSB stays null until a method creates an engine.
        /// </summary>
        public VannVolga(PelroRio.NDLib.Core.Com.Logger oLog)
        {
            this.oLogger = oLog;
        }

        /// <summary>
        /// Adjusts the flat-vol (vATM) price of option_type using 25-delta put and call pillars: it
        /// prices the pillars, takes their vanna and volga, expresses the option's vanna and volga
        /// as multiples of those, and adds the weighted cost of those multiples. kATM is accepted
        /// but the ATM pillar premia reuse the k25dP and k25dC strikes.
        /// </summary>
        public double VVprice(string option_type, double spot, double strike, double rd, double rf,
           double vATM, double v25dC, double v25dP, double tenor, double t_fwd,
            double barrier1, double barrier2, double notional, double k25dP, double k25dC, double kATM, string rebateccy = "", double rebate = 1)
        {


            double F = 0;
            F = spot * Math.Exp((rd - rf) * tenor);


            //put options
            double call_v25dP = 0, call_vATM_P = 0;//put premium
            double call_vATM_C = 0, call_v25dC = 0;//call premium

            // Each put pillar is priced at k25dP and each call pillar at k25dC, once at its wing
            // vol and once at vATM. The "Vanilla" names reach the default branch of premium, and
            // the barriers are still forwarded.
            call_v25dP = premium("Vanilla Put", spot, rd, rf, k25dP, tenor, t_fwd, v25dP, barrier1, barrier2);
            call_vATM_P = premium("Vanilla Put", spot, rd, rf, k25dP, tenor, t_fwd, vATM, barrier1, barrier2);
            call_vATM_C = premium("Vanilla Call", spot, rd, rf, k25dC, tenor, t_fwd, vATM, barrier1, barrier2);
            call_v25dC = premium("Vanilla Call", spot, rd, rf, k25dC, tenor, t_fwd, v25dC, barrier1, barrier2);

            double put_vanna_25dP = 0, put_vanna_ATM = 0, call_vanna_ATM = 0, call_vanna_25dC = 0;
            double put_volga_25dP = 0, put_volga_ATM = 0, call_volga_ATM = 0, call_volga_25dC = 0;

            // Multiplying by 100 cancels the 1/100 inside vanna. Multiplying by 10000 cancels the
            // two 1/100 factors inside volga (one in vega, one in volga). Both leave raw
            // derivatives.
            put_vanna_25dP = 100 * vanna("Vanilla Put", spot, rd, rf, k25dP, tenor, t_fwd, v25dP, barrier1, barrier2);
            put_volga_25dP = 10000 * volga("Vanilla Put", spot, rd, rf, k25dP, tenor, t_fwd, v25dP, barrier1, barrier2);

            put_vanna_ATM = 100 * vanna("Vanilla Put", spot, rd, rf, k25dP, tenor, t_fwd, vATM, barrier1, barrier2);
            put_volga_ATM = 10000 * volga("Vanilla Put", spot, rd, rf, k25dP, tenor, t_fwd, vATM, barrier1, barrier2);

            call_vanna_ATM = 100 * vanna("Vanilla Call", spot, rd, rf, k25dC, tenor, t_fwd, vATM, barrier1, barrier2);
            call_volga_ATM = 10000 * volga("Vanilla Call", spot, rd, rf, k25dC, tenor, t_fwd, vATM, barrier1, barrier2);

            call_vanna_25dC = 100 * vanna("Vanilla Call", spot, rd, rf, k25dC, tenor, t_fwd, v25dC, barrier1, barrier2);
            call_volga_25dC = 10000 * volga("Vanilla Call", spot, rd, rf, k25dC, tenor, t_fwd, v25dC, barrier1, barrier2);


            double x1 = 0, x2 = 0, x3 = 0, x4 = 0;

            // x1 is the wing premium spread (call minus put) less the same spread at ATM vol; x2
            // is the average wing premium less the average ATM premium. Example: call 0.012 and
            // put 0.010 at wing vols, 0.011 and 0.0105 at vATM, give x1 = 0.002 - 0.0005 = 0.0015
            // and x2 = 0.011 - 0.01075 = 0.00025.
            x1 = (call_v25dC - (call_v25dP) - (((call_vATM_C - (call_vATM_P))))); //vega
            x2 = (0.5 * (call_v25dC + (call_v25dP)) - (((call_vATM_C + (call_vATM_P))) * 0.5)); //vega private cost
            // x3 is the pillar vanna spread (25-delta call minus put) and x4 the mean pillar
            // volga. These are the units the option's own vanna and volga are divided by below.
            x3 = (call_vanna_25dC - (put_vanna_25dP)); //vanna
            x4 = (0.5 * (call_volga_25dC + (put_volga_25dP))); // volga

            double w = 0;
            // w scales the whole correction. It is 1 for vanilla names, the discounted DNT value
            // for "DNT", and otherwise 1 minus the touch value; the rebate currency here is fixed
            // to "RHC".
            w = weight(option_type, spot, barrier1, rebate, tenor, t_fwd, rd, rf, vATM, barrier2, "RHC");


            double opt_v = 0 * notional;
            // The option itself is priced at vATM with the real strike and rebate currency. Its
            // premium and greeks are scaled by notional, while the pillar terms are not.
            opt_v = notional * premium(option_type, spot, rd, rf, strike, tenor, t_fwd, vATM, barrier1, barrier2, rebateccy);
            double opt_vanna = 0, opt_volga = 0;
            opt_vanna = notional * 100 * vanna(option_type, spot, rd, rf, strike, tenor, t_fwd, vATM, barrier1, barrier2, rebateccy);
            opt_volga = notional * 10000 * volga(option_type, spot, rd, rf, strike, tenor, t_fwd, vATM, barrier1, barrier2, rebateccy);

            double x5 = 0, x6 = 0, x7 = 0, x8 = 0, x9 = 0, x10 = 0, x11 = 0;

            // x9 prices the option's vanna and volga in pillar units with the spreads x1 and x2.
            // Example: opt_vanna 50, x3 10, x1 0.0015, opt_volga 200, x4 40, x2 0.00025 and w 0.8
            // give x9 = 0.0075 + 0.00125 = 0.00875, x10 = 0.007, added to opt_v. A zero x3 or x4
            // yields an infinite or NaN result, because this is double division.
            x5 = opt_vanna / x3;
            x6 = opt_volga / x4;
            x7 = x5 * x1;
            x8 = x6 * x2;
            x9 = x7 + x8;
            x10 = w * x9;
            x11 = opt_v + x10;

            return x11;


        }

        /// <summary>
        /// Sums engine premia over the legs named in optype, mapping several knock-in/knock-out
        /// spellings onto the engine's "KIKOP" and "KIKOC" names. Every greek method here calls it
        /// repeatedly.
        /// </summary>
        public double premium(string optype, double spot, double rd, double rf, double strike, double tenor, double forwarddays, double vol,
                   double KIbarrier, double KObarrier, string rebateccy = "")
        {
            // Declare the BS model to calculate premium // greeks 
            BSB = new BlackScholesWithBarrier(this.oLogger);
            double prm = 0;
            // Three slots serve the single-name path; the split path replaces this array with the
            // Split result.
            string[] str = new string[3];
            int cnt = 0;
            try
            {
                if (optype.Contains(";"))
                {
                    str = optype.Split(';');
                    // cnt is one less than the number of parts, so the part after the last ';' is
                    // never priced. "KIKOP;KIKOC;" splits into three parts, the last one empty,
                    // and prices two legs, while "KIKOP;KIKOC" prices only KIKOP.
                    cnt = optype.Split(';').Length - 1;
                }
                else
                {
                    str[0] = optype;
                    cnt = 1;
                }
                for (int i = 0; i < cnt; i++)
                {
                    // Each leg's premium is added to prm, so a multi-leg string returns the sum of
                    // its legs, and a string with no usable parts returns 0.
                    switch (str[i])
                    {
                        // These six spellings all price as "KIKOP". The KI barrier fills both of
                        // the engine's first two barrier slots, the KO barrier fills the third,
                        // and the final argument is 1.
                        case "RKIKOP":
                        case "RKI+KOP":
                        case "KIKOP":
                        case "KI+KOP":
                        case "RKO+KIP":
                        case "RKOKIP":
                            prm = prm + BSB.CalculateBSPremium("KIKOP", spot, rd, rf, strike, tenor, forwarddays, vol,
                                            KIbarrier, KIbarrier, KObarrier, rebateccy, 1);
                            break;

                        // These six names, including the one with a space after '+', all price as
                        // "KIKOC", with the same barrier layout as the put case.
                        case "RKIKOC":
                        case "RKI+ KOC":
                        case "RKO+KIC":
                        case "RKOKIC":
                        case "KIKOC":
                        case "KI+KOC":
                            prm = prm + BSB.CalculateBSPremium("KIKOC", spot, rd, rf, strike, tenor, forwarddays, vol,
                                            KIbarrier, KIbarrier, KObarrier, rebateccy, 1);
                            break;

                        // Any other part, vanilla names included, lands here. This branch passes
                        // the whole optype string to the engine, not the current part str[i].
                        default:
                            prm = prm + BSB.CalculateBSPremium(optype, spot, rd, rf, strike, tenor, forwarddays, vol,
                                              KIbarrier, KIbarrier, KObarrier, rebateccy, 1);

                            break;

                    }

                }
                return prm;

            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                BSB = null;
            }

        }

        /// <summary>
        /// Mixed spot-vol derivative from a four-corner central difference, with absolute bumps of
        /// 0.0001 on spot and on vol. It makes four premium calls, each with its own short-lived
        /// engine.
        /// </summary>
        public double vanna(string optype, double spot, double rd, double rf, double strike, double tenor, double forwarddays,
                    double vol, double barrier, double barrier2, string rebateccy = "")
        {

            try
            {
                double hx, hy, a, b, c, d;
                double vanna = 0;

                hx = 0.0001; hy = 0.0001;

                a = premium(optype, (spot + hx), rd, rf, strike,
                                tenor, forwarddays, (vol + hy), barrier, barrier2, rebateccy);

                b = premium(optype, (spot - hx), rd, rf, strike,
                              tenor, forwarddays, (vol + hy), barrier, barrier2, rebateccy);

                c = premium(optype, (spot + hx), rd, rf, strike,
                              tenor, forwarddays, (vol - hy), barrier, barrier2, rebateccy);

                d = premium(optype, (spot - hx), rd, rf, strike,
                              tenor, forwarddays, (vol - hy), barrier, barrier2, rebateccy);

                // (a - b - c + d) / (4 hx hy) approximates the mixed second derivative, and the
                // extra 100 scales it per 0.01 of vol. Example: a - b - c + d = 4e-6 gives a raw
                // value of 4e-6 / 4e-8 = 100, which is returned as 1.
                vanna = (a - b - c + d) / (4 * hx * hy * 100);
                return vanna;
            }
            catch (Exception ex)
            {
                // Failures are logged with the function name and then rethrown to the caller.
                this.oLogger.LogInformationMessage("Error on Function vanna : " + ex);
                throw ex;
            }
        }


        /// <summary>
        /// Central first difference of premium in vol, from two premium calls at vol ± 0.0001 with
        /// spot unchanged, returned per 0.01 of vol.
        /// </summary>
        public double vega(string optype, double spot, double rd, double rf, double strike, double tenor, double forwarddays,
                   double vol, double barrier, double barrier2, string rebateccy = "")
        {
            try
            {
                double hy, a, c, vega;
                hy = 0.0001;

                a = premium(optype, (spot), rd, rf, strike,
                             tenor, forwarddays, (vol + hy), barrier, barrier2, rebateccy);


                c = premium(optype, (spot), rd, rf, strike,
                             tenor, forwarddays, (vol - hy), barrier, barrier2, rebateccy);


                // Example: a - c = 0.0002 gives 0.0002 / (0.0002 * 100) = 0.01, i.e. a raw vega of
                // 1 reported as 0.01.
                vega = (a - c) / (2.0 * hy * 100);
                return vega;
            }
            catch (Exception ex)
            {
                this.oLogger.LogInformationMessage("Error on Function vega : " + ex);
                throw ex;
            }
        }

        /// <summary>
        /// Second vol derivative as a central difference of vega at vol ± 0.0001, so it makes four
        /// premium calls in total. With vega's own 1/100 the result carries 1/10000, which the
        /// pricers multiply back out.
        /// </summary>
        public double volga(string optype, double spot, double rd, double rf, double strike, double tenor, double forwarddays,
                    double vol, double barrier, double barrier2, string rebateccy = "")
        {
            try
            {
                double hy, volga, a, c;
                hy = 0.0001;
                a = vega(optype, (spot), rd, rf, strike,
                              tenor, forwarddays, (vol + hy), barrier, barrier2, rebateccy);

                c = vega(optype, (spot), rd, rf, strike,
                              tenor, forwarddays, (vol - hy), barrier, barrier2, rebateccy);

                // Example: the two vegas differ by 0.0002, giving 0.0002 / 0.02 = 0.01.
                volga = (a - c) / (2.0 * hy * 100);

                return volga;
            }

            catch (Exception ex)
            {
                this.oLogger.LogInformationMessage("Error on Function volga : " + ex);
                throw ex;
            }
        }


        /// <summary>
        /// Returns the factor that scales the smile correction and records the touch value in
        /// touchProbability. v is the vol passed to the engine, and barr2 is used only for "DNT".
        /// </summary>
        public double weight(string option_type, double spot, double barr1, double rebate, double T_year,
            double forwarddays, double rd, double rf, double v, double barr2, string rebateccy = "RHC")
        {
            try
            {
                
                // The engine created here stays in BSB after return. EuropeanVVprice relies on
                // this, because it calls EuropeanVanna and EuropeanVolga after weight.
                BSB = new BlackScholesWithBarrier(this.oLogger);
                double  OT = 0;
               
                // The engine's "OT" value at barr1 is multiplied by exp(rd * forwarddays). That
                // product is both stored in touchProbability and used for the default weight 1 -
                // OT; for example, OT = 0.3 gives a weight of 0.7.
                OT = Math.Exp(rd *forwarddays) * BSB.FXOTNT("OT", rebate, rebateccy, "Expiry", spot, barr1, T_year, forwarddays, rf, rd,
                    v, 0, 0, 0);
                    
                touchProbability = OT;
                // Vanilla names get weight 1, and the ToUpper comparisons make the match
                // case-insensitive. A null option_type gets past the first two comparisons, throws
                // on ToUpper, and is then logged and rethrown.
                if (string.Compare(option_type, "Vanilla Call") == 0 || string.Compare(option_type, "Vanilla Put") == 0 ||
                    string.Compare(option_type.ToUpper(), "VANILLA CALL") == 0 || string.Compare(option_type.ToUpper(), "VANILLA PUT") == 0)
                    return 1;
                // Only the exact string "DNT" takes this branch, which uses both barriers and
                // multiplies by exp(rd * T_year). Every other name returns 1 - OT.
                if (string.Compare(option_type, "DNT") == 0)
                    return Math.Exp(rd* T_year) * BSB.FXDOTDNT("DNT", rebate, rebateccy, spot, barr1, barr2, T_year, forwarddays, rf, rd,
                        v, 0, 0, 0);
                   
                else
                    return 1 - OT;
            }

            catch (Exception ex)
            {
                this.oLogger.LogInformationMessage("Error on Function weight : " + ex);
                throw ex;
            }
        }


        /// <summary>
        /// Runs the VVprice steps but reports through ref parameters: the option's notional-scaled
        /// vanna and volga, and the weight. Unlike VVprice, it forwards rebateccy to weight instead
        /// of the fixed "RHC".
        /// </summary>
        public void VV_Vanna_Volga_Prob(string option_type, double spot, double strike, double rd, double rf,
           double vATM, double v25dC, double v25dP, double tenor, double forwarddays,
            double barrier1, double barrier2, double notional, double k25dP, double k25dC, double kATM,ref double vanna_return,
            ref double volga_return, ref double prob_return , string rebateccy = "", double rebate = 1)
        {


            double F = 0;
            
            F = spot * Math.Exp((rd - rf) * tenor);


            //put options
           
            //initialising the values
            double call_v25dP = 0, call_vATM_P = 0;//put premium
            double call_vATM_C = 0, call_v25dC = 0;//call premium

            
            call_v25dP = premium("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, v25dP, barrier1, barrier2);
            call_vATM_P = premium("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, vATM, barrier1, barrier2);
            call_vATM_C = premium("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, vATM, barrier1, barrier2);
            call_v25dC = premium("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, v25dC, barrier1, barrier2);


            //initialising the vanna values
            double put_vanna_25dP = 0, put_vanna_ATM = 0, call_vanna_ATM = 0, call_vanna_25dC = 0;
            double put_volga_25dP = 0, put_volga_ATM = 0, call_volga_ATM = 0, call_volga_25dC = 0;

            //Calcilating the greeks (vanna and volga) 

            put_vanna_25dP = 100 * vanna("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, v25dP, barrier1, barrier2);
            put_volga_25dP = 10000 * volga("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, v25dP, barrier1, barrier2);

            put_vanna_ATM = 100 * vanna("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, vATM, barrier1, barrier2);
            put_volga_ATM = 10000 * volga("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, vATM, barrier1, barrier2);

            call_vanna_ATM = 100 * vanna("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, vATM, barrier1, barrier2);
            call_volga_ATM = 10000 * volga("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, vATM, barrier1, barrier2);

            call_vanna_25dC = 100 * vanna("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, v25dC, barrier1, barrier2);
            call_volga_25dC = 10000 * volga("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, v25dC, barrier1, barrier2);


            //multiplying the above values and premium by 100 due to the discrepancy in k25dC and kATM, k25dP and kATM

            double x1 = 0, x2 = 0, x3 = 0, x4 = 0;

            x1 = (call_v25dC - (call_v25dP) - (((call_vATM_C - (call_vATM_P))))); //vega
            x2 = (0.5 * (call_v25dC + (call_v25dP)) - (((call_vATM_C + (call_vATM_P))) * 0.5)); //vega private cost
            x3 = (call_vanna_25dC - (put_vanna_25dP)); //vanna
            x4 = (0.5 * (call_volga_25dC + (put_volga_25dP))); // volga

            double w = 0;
            w = weight(option_type, spot, barrier1, rebate, tenor, forwarddays, rd, rf, vATM, barrier2, rebateccy);


            double opt_v = 0 * notional;
            opt_v = notional * premium(option_type, spot, rd, rf, strike, tenor, forwarddays, vATM, barrier1, barrier2, rebateccy);
            double opt_vanna = 0, opt_volga = 0;
            opt_vanna = notional * 100 * vanna(option_type, spot, rd, rf, strike, tenor, forwarddays, vATM, barrier1, barrier2, rebateccy);
            opt_volga = notional * 10000 * volga(option_type, spot, rd, rf, strike, tenor, forwarddays, vATM, barrier1, barrier2, rebateccy);

            double x5 = 0, x6 = 0, x7 = 0, x8 = 0, x9 = 0, x10 = 0, x11 = 0;

            x5 = opt_vanna / x3;
            x6 = opt_volga / x4;
            x7 = x5 * x1;
            x8 = x6 * x2;
            x9 = x7 + x8;
            x10 = w * x9;
            x11 = opt_v + x10;

            // The ref outputs hold the option greeks before they are divided by x3 and x4.
            // prob_return is w itself, so it is 1 for vanilla names rather than the touch value
            // kept in touchProbability.
            vanna_return = opt_vanna;
            volga_return = opt_volga;
            prob_return  = w;


        }
        /// <summary>
        /// Second spot derivative as a central difference of greeksforbarrier_Blackscholes, which
        /// is itself a first spot difference. Example: spot 1.25 gives an outer step h = 0.000125,
        /// and each inner call recomputes its own step from the spot it receives.
        /// </summary>
        public double GammaCalculation(double spot, string optiontype, double strike, double rd, double rf, double vol,
            double tenor,
            double forwarddays, double KI_barrier, double KO_barrier)
        {
            double h, greeks_plus, greeks_min, gamma;
            h = 0.0001 * spot;
            greeks_plus = greeksforbarrier_Blackscholes(spot + h, optiontype, strike, rd, rf, vol, tenor,
                                               forwarddays, KI_barrier, KO_barrier);
            greeks_min = greeksforbarrier_Blackscholes(spot - h, optiontype, strike, rd, rf, vol, tenor,
                                               forwarddays, KI_barrier, KO_barrier);

            gamma = 0;
            gamma = (greeks_plus - greeks_min) / (2 * h);

            return gamma;
        }
        /// <summary>
        /// Central first difference of the engine premium in spot, (P(S+h) - P(S-h)) / 2h with h =
        /// 0.0001 * spot; the local named gamma holds this first difference. Unlike premium, it
        /// calls the engine directly, with no alias mapping or ';' splitting, and leaves its engine
        /// in BSB.
        /// </summary>
        public double greeksforbarrier_Blackscholes(double spot, string optiontype, double strike, double rd, double rf, double vol,
            double tenor, double forwarddays, double KI_barrier, double KO_barrier)
        {
            BSB = new BlackScholesWithBarrier(this.oLogger);
            double h, greeks_plus, greeks_min, gamma;
            h = 0.0001 * spot;
            greeks_plus = BSB.CalculateBSPremium(optiontype, spot + h, rd, rf, strike, tenor,
                                        forwarddays, vol, KI_barrier, KI_barrier, KO_barrier, "", 1);
            greeks_min = BSB.CalculateBSPremium(optiontype, spot - h, rd, rf, strike, tenor,
                                        forwarddays, vol, KI_barrier, KI_barrier, KO_barrier, "", 1);

            gamma = 0;
            gamma = (greeks_plus - greeks_min) / (2 * h);

            return gamma;
        }

        /// <summary>
        /// The vega central difference without a rebate currency, then converted to a per-spot
        /// percentage figure.
        /// </summary>
        public double Vega_BS(string optype, double spot, double rd, double rf, double strike, double tenor, double forwarddays,
                   double vol, double barrier, double barrier2)
        {

            
            double hy, a, c, vega;
            hy = 0.0001;

            a = premium(optype, (spot), rd, rf, strike,
                         tenor, forwarddays, (vol + hy), barrier, barrier2);


            c = premium(optype, (spot), rd, rf, strike,
                         tenor, forwarddays, (vol - hy), barrier, barrier2);


            vega = (a - c) / (2.0 * hy * 100);
            // Example: a vega of 0.01 at spot 1.25 becomes 0.01 / 1.25 * 100 = 0.8.
            vega = (vega / spot) * 100;// to observe charges in hedge matrix
            
            return vega;
        }

        /// <summary>
        /// Smile adjustment from a 3x3 system. The pillars' vega, vanna and volga form a matrix,
        /// which is inverted and applied to the pillars' smile costs to get a cost per greek. The
        /// option's own greeks, weighted by survival probability, are then charged at those costs.
        /// </summary>
        public double VannaVolgaPrice(string option_type, double spot, double strike, double rd, double rf,
           double vATM, double v25dC, double v25dP, double tenor, double forwarddays,
            double barrier1, double barrier2, double notional, double k25dP, double k25dC, double kATM, double p_survival)
        {
            try
            {
                // Survival weights: vega and volga use the midpoint between p_survival and 1,
                // vanna uses p_survival itself. Example: p_survival 0.6 gives 0.8, 0.6 and 0.8.
                double Vega_Surv = 0.5 + 0.5 * p_survival;
                double Vanna_Surv = p_survival;
                double Volga_Surv = Vega_Surv;// (== 0.5 + 0.5 * p_survival)


                double[] costVector = new double[] { 0, 0, 0 };
                double[,] costMatrix = new double[,] { { 0, 0, 0 }, { 0, 0, 0 }, { 0, 0, 0 } };//declare 
                double[,] InvCostMatrix = new double[,] { { 0, 0, 0 }, { 0, 0, 0 }, { 0, 0, 0 } };

                #region filling CostMatrix
                // Smile cost per pillar: 0 for ATM, and for each wing the premium at its wing vol
                // minus the premium at vATM, times notional.
                costVector[0] = 0;
                costVector[1] = ((premium("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, v25dC, barrier1, barrier2) - (premium("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, vATM, barrier1, barrier2))) * notional);
                costVector[2] = ((premium("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, v25dP, barrier1, barrier2) - (premium("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, vATM, barrier1, barrier2))) * notional);
                


                // Rows are vega, vanna and volga; columns are the instruments at kATM, k25dC and
                // k25dP. All are priced as "Vanilla Call" at vATM, and the vanna row is also
                // multiplied by spot.
                costMatrix[0, 0] = vega("Vanilla Call", spot, rd, rf, kATM, tenor, forwarddays, vATM, barrier1, barrier2) * notional;
                costMatrix[0, 1] = vega("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, vATM, barrier1, barrier2) * notional;
                costMatrix[0, 2] = vega("Vanilla Call", spot, rd, rf, k25dP, tenor, forwarddays, vATM, barrier1, barrier2) * notional;

                costMatrix[1, 0] = vanna("Vanilla Call", spot, rd, rf, kATM, tenor, forwarddays, vATM, barrier1, barrier2) * notional * spot;
                costMatrix[1, 1] = vanna("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, vATM, barrier1, barrier2) * notional * spot;
                costMatrix[1, 2] = vanna("Vanilla Call", spot, rd, rf, k25dP, tenor, forwarddays, vATM, barrier1, barrier2) * notional * spot;

                costMatrix[2, 0] = volga("Vanilla Call", spot, rd, rf, kATM, tenor, forwarddays, vATM, barrier1, barrier2) * notional;
                costMatrix[2, 1] = volga("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, vATM, barrier1, barrier2) * notional;
                costMatrix[2, 2] = volga("Vanilla Call", spot, rd, rf, k25dP, tenor, forwarddays, vATM, barrier1, barrier2) * notional;

                #endregion
                // The status string is kept in JobDone. When the determinant is 0, InvCostMatrix
                // keeps its zeros, all three costs come out 0, and the price equals optionPx.
                string JobDone = inverse(costMatrix, ref InvCostMatrix);

                // Each cost is one row of the inverse times costVector. Because costVector[0] is
                // 0, only the inverse's second and third columns contribute.
                double VegaCostPrice = (InvCostMatrix[0, 0] * costVector[0]) + (InvCostMatrix[0, 1] * costVector[1]) + (InvCostMatrix[0, 2] * costVector[2]);
                double VannaCostPrice = (InvCostMatrix[1, 0] * costVector[0]) + (InvCostMatrix[1, 1] * costVector[1]) + (InvCostMatrix[1, 2] * costVector[2]);
                double VolgaCostPrice = (InvCostMatrix[2, 0] * costVector[0]) + (InvCostMatrix[2, 1] * costVector[1]) + (InvCostMatrix[2, 2] * costVector[2]);
              
                // Costs are copied to the public fields so callers can read them after the price
                // is returned.
                VannaCost = VannaCostPrice;
                VolgaCost = VolgaCostPrice;
                VegaCost = VegaCostPrice;
                #region finding ordinary BS Price

                //Now , finding an ordinary BS price of an input option

                double optionPx = premium(option_type, spot, rd, rf, strike,
                                             tenor, forwarddays, vATM, barrier1, barrier2) * notional;


                double optionAsVega = vega(option_type, spot, rd, rf, strike,
                                              tenor, forwarddays, vATM, barrier1, barrier2) * notional;

                // Each charge is the option's own greek times its survival weight times the
                // matching cost. These greeks keep the 1/100 scaling of vega, vanna and volga,
                // unlike VVprice, which multiplies that scaling away.
                double RatioVega = optionAsVega * Vega_Surv * VegaCostPrice;

                double optionAsVanna = vanna(option_type, spot, rd, rf, strike,
                                              tenor, forwarddays, vATM, barrier1, barrier2) * spot * notional;

                // The option's vanna is scaled by spot, matching the vanna row of costMatrix.
                double RatioVanna = optionAsVanna * Vanna_Surv * VannaCostPrice;
               
                double optionAsVolga = volga(option_type, spot, rd, rf, strike,
                                              tenor, forwarddays, vATM, barrier1, barrier2) * notional;
               
                double RatioVolga = optionAsVolga * Volga_Surv * VolgaCostPrice;
                // The flat-vol price plus the three charges. Any of them can be negative, since
                // the costs come from a matrix solve.
                double VannaVolgaPrice = optionPx + RatioVega + RatioVanna + RatioVolga;
 #endregion

                // Logs each intermediate so a price can be traced without a debugger.
                oLogger.LogInformationMessage("Vanna Cost is : " + VannaCost.ToString());
                oLogger.LogInformationMessage("Volga Cost is : " + VolgaCost.ToString());
                oLogger.LogInformationMessage("Vega Cost is : " + VegaCost.ToString());
                oLogger.LogInformationMessage("opt_vega Calculation using BS function is: " + optionAsVega.ToString());
                oLogger.LogInformationMessage("opt_vanna Calculation using BS function  is : " + optionAsVanna.ToString());
                oLogger.LogInformationMessage("opt_volga Calculation using BS function  is : " + optionAsVolga.ToString());
                oLogger.LogInformationMessage("Survival Vega : " + Vega_Surv.ToString());
                oLogger.LogInformationMessage("Survival vanna : " + Vanna_Surv.ToString());
                oLogger.LogInformationMessage("Survival volga : " + Volga_Surv.ToString());
                oLogger.LogInformationMessage("Vega Charge is: " + RatioVega.ToString());
                oLogger.LogInformationMessage("vanna charge is : " + RatioVanna.ToString());
                oLogger.LogInformationMessage("volga charge is : " + RatioVolga.ToString());
                oLogger.LogInformationMessage("BS caluclation value is  : " + optionPx.ToString());
                oLogger.LogInformationMessage("total vannavolga price is  : " + VannaVolgaPrice.ToString());
                return VannaVolgaPrice;
            }
            
            catch (Exception e)
            {
                // Wrapping in a new Exception passes on only the message; the original exception
                // type and inner details are not attached.
                throw new Exception(e.Message);
            }
            
            
        }

        //function to do inverse of a matrix
        public string inverse(double[,] m, ref double[,] inverse_matrix)//ref variable : in order to get back our refreshable inverted matrix (in 2D array)
        {//inverse_matrix : (k,n) transpose of the m (cofactor matrix/ determinant)
            // Only the top-left 3x3 of m is read and of inverse_matrix written, so the caller must
            // supply at least a 3x3 inverse_matrix. The method returns "successful" or
            // "determinant 0".
            double det = 0;

            for (int i = 0; i < 3; i++)//row loop
            {
                // Cofactor expansion along row 0, with cyclic indices supplying the signs.
                // Example: diag(2, 3, 4) gives 2 * (3 * 4 - 0 * 0) = 24 from i = 0 and 0 from the
                // other two terms.
                det = det + (m[0, i] * (m[1, (i + 1) % 3] * m[2, (i + 2) % 3] - m[1, (i + 2) % 3] * m[2, (i + 1) % 3]));
            }

            if (det == 0)//a transformation which collapse hyperplane into subspace or line segment
            {
                // Returns before writing anything, so inverse_matrix keeps what the caller passed
                // in. The test is an exact comparison with 0.
                return "determinant 0";
            }

            for (int k = 0; k < 3; k++)//row loop
            {
                for (int n = 0; n < 3; n++)//column loop
                {
                    // The cyclic indices give the signed cofactor of m[n, k], so each entry is the
                    // adjugate divided by det. Example: for diag(2, 3, 4), entry [0, 0] is (3 * 4
                    // - 0 * 0) / 24 = 0.5.
                    inverse_matrix[k, n] = ((m[(n + 1) % 3, (k + 1) % 3] * m[(n + 2) % 3, (k + 2) % 3]) - (m[(n + 1) % 3, (k + 2) % 3] * m[(n + 2) % 3, (k + 1) % 3])) / det;
                }
            }

            return "successful";
        }

        /// <summary>
        /// Inverse of the standard normal CDF by rational approximations over three regions, split
        /// at 0.02425 and 0.97575.
        /// </summary>
        public double normsinv(double p) // cumulative normal distribution inverse to find a deviate (z-value) of that random variable
        {


            // Any p below 0 or above 1 falls through this empty branch to the final return 0.
            if (p < 0 || p > 1)
            {
            }
            else if (p < 0.02425)
            {
                // Lower tail: works in sqrt(-2 ln p) and returns a negative deviate from a ratio
                // of fifth- and fourth-degree polynomials.
                double z = (Math.Pow(-2.0 * Math.Log(p), 0.5)); //avoiding negative log ()

                return ((((((-0.00778489400243029 * z - 0.322396458041136) * z - 2.40075827716184) * z - 2.54973253934373) * z + 4.37466414146497) * z + 2.93816398269878) /
                    (((((0.00778469570904146 * z + 0.32246712907004) * z + 2.445134137143) * z + 3.75440866190742) * z + 1)));
            }
            else if (p <= 0.97575)
            {
                // Central region: a ratio of polynomials in (p - 0.5)^2, times (p - 0.5). Example:
                // p = 0.5 gives z = 0 and returns 0.
                double z = p - 0.5;
                double r = (z * z);
                return ((((((-39.6968302866538 * r + 220.946098424521) * r - 275.928510446969) * r + 138.357751867269) * r - 30.6647980661472) * r + 2.50662827745924)
                    * z / ((((((-54.4760987982241 * r + 161.585836858041) * r - 155.698979859887) * r + 66.8013118877197) * r - 13.2806815528857) * r + 1)));
            }
            else
            {
                // Upper tail mirrors the lower-tail formula using 1 - p and negates its result,
                // giving a positive deviate.
                double z = (Math.Pow(-2.0 * Math.Log(1 - p), 0.5));
                return -((((((-0.00778489400243029 * z - 0.322396458041136) * z - 2.40075827716184) * z - 2.54973253934373) * z + 4.37466414146497)
                    * z + 2.93816398269878) / ((((0.00778469570904146 * z + 0.32246712907004) * z + 2.445134137143) * z + 3.75440866190742) * z + 1));
            }
            return 0;
        }


        #region European barrier.
        /// <summary>
        /// Follows the VVprice combination, but every premium and greek comes from the engine's
        /// CalculateEuropeanPricing with currency, year basis and call/put inputs. Any unsuccessful
        /// status returns -1 in place of a price.
        /// </summary>
        public double EuropeanVVprice(string option_type, double spot, double strike, double rd, double rf,
           double vATM, double v25dC, double v25dP, double tenor, double forwarddays,
            double barrier1, double barrier2, double notional, double k25dP, double k25dC, double kATM,
            string PremiumCcy, string leftCcy, string rightCcy, double yearbasis,
            string CallPutFlag,double VolMid, string rebateccy = "")
        {
            // The status starts as unsuccessful and is overwritten by each engine call before it
            // is checked.
            ProcessStatus StatusOut = ProcessStatus.PS_UNSUCCESSFUL;
            double F = 0;
            F = spot * Math.Exp((rd - rf) * tenor);
            // This engine must exist before EuropeanVanna and EuropeanVolga run, since they use
            // BSB without creating one.
            BSB = new BlackScholesWithBarrier(this.oLogger);
            //put options
            double call_v25dP = 0, call_vATM_P = 0;//put premium
            double call_vATM_C = 0, call_v25dC = 0;//call premium
            double premiumReturn = 0; 
            double premiumStriclyRHS = 0;
            double premiumStricltLHS = 0;
            double PremiumAsSpot = 0;
            double premiumAsPercent = 0;
          

            // Each pillar passes barrier1 in the first barrier slot and barrier2 near the end, and
            // shares the ref outputs. premiumReturn is read after a successful status; any other
            // status ends the method with -1.
            StatusOut = BSB.CalculateEuropeanPricing("Vanilla Put", spot, k25dP, rd, rf, tenor, forwarddays, v25dP,
                                 barrier1, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent,
                                  CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy,
                                 leftCcy, rightCcy, barrier2, yearbasis,VolMid);
            if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
            {
                call_v25dP = premiumReturn;

            }
            else
            {
                
                return -1;
            }


            StatusOut = BSB.CalculateEuropeanPricing("Vanilla Put", spot, k25dP, rd, rf, tenor, forwarddays, vATM,
                                 barrier1, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent, 
                                 CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy,
                                 leftCcy, rightCcy, barrier2, yearbasis,VolMid);
            if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
            {
                call_vATM_P = premiumReturn;
            }
            else
            {
               
                return -1;
            }
            StatusOut = BSB.CalculateEuropeanPricing("Vanilla Call", spot, k25dC, rd, rf, tenor, forwarddays, vATM,
                               barrier1, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent,
                               CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy,
                               leftCcy, rightCcy, barrier2, yearbasis,VolMid);
            if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
            {
                call_vATM_C = premiumReturn;
            }
            else
            {
                
                return -1;
            }
            StatusOut = BSB.CalculateEuropeanPricing("Vanilla Call", spot, k25dC, rd, rf, tenor, forwarddays, v25dC,
                         barrier1, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent, 
                         CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy,
                         leftCcy, rightCcy, barrier2, yearbasis,VolMid);
            if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
            {
                call_v25dC = premiumReturn;
            }
            else
            {
                
                return -1;
            }
            //initialising the vanna values
            double put_vanna_25dP = 0, put_vanna_ATM = 0, call_vanna_ATM = 0, call_vanna_25dC = 0;
            double put_volga_25dP = 0, put_volga_ATM = 0, call_volga_ATM = 0, call_volga_25dC = 0;

            //Calcilating the greeks (vanna and volga) 

            put_vanna_25dP = 100 * EuropeanVanna("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, v25dP, barrier1, barrier2,
                                                 PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag);
            put_volga_25dP = 10000 * EuropeanVolga("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, v25dP, barrier1, barrier2,
                                                   PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag);

            put_vanna_ATM = 100 * EuropeanVanna("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, vATM, barrier1, barrier2,
                                                PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag);
            put_volga_ATM = 10000 * EuropeanVolga("Vanilla Put", spot, rd, rf, k25dP, tenor, forwarddays, vATM, barrier1, barrier2,
                                                   PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag);

            call_vanna_ATM = 100 * EuropeanVanna("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, vATM, barrier1, barrier2,
                                                 PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag);
            call_volga_ATM = 10000 * EuropeanVolga("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, vATM, barrier1, barrier2,
                                                   PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag);

            call_vanna_25dC = 100 * EuropeanVanna("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, v25dC, barrier1, barrier2,
                                                 PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag);
            call_volga_25dC = 10000 * EuropeanVolga("Vanilla Call", spot, rd, rf, k25dC, tenor, forwarddays, v25dC, barrier1, barrier2,
                                                   PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag);


            //multiplying the above values and premium by 100 due to the discrepancy in k25dC and kATM, k25dP and kATM

            double x1 = 0, x2 = 0, x3 = 0, x4 = 0;

            x1 = (call_v25dC - (call_v25dP) - (((call_vATM_C - (call_vATM_P))))); //vega
            x2 = (0.5 * (call_v25dC + (call_v25dP)) - (((call_vATM_C + (call_vATM_P))) * 0.5)); //vega private cost
            x3 = (call_vanna_25dC - (put_vanna_25dP)); //vanna
            x4 = (0.5 * (call_volga_25dC + (put_volga_25dP))); // volga

            double w = 0;
            // weight is called with rebate 1 and "RHC". It builds a new engine into BSB, and the
            // later EuropeanVanna and EuropeanVolga calls use that instance.
            w = weight(option_type, spot, barrier1, 1, tenor, forwarddays, rd, rf, vATM, barrier2, "RHC");


            double opt_v = 0;

            // The option itself is priced at vATM with the same currency and flag inputs as the
            // pillars.
            StatusOut = BSB.CalculateEuropeanPricing(option_type, spot, strike, rd, rf, tenor, forwarddays, vATM,
                                 barrier1, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent,
                                  CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy,
                                 leftCcy, rightCcy, barrier2, yearbasis,VolMid);
            if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
            {
                opt_v = premiumReturn;
            }
            else
            {
                
                return -1;
            }
            // opt_v is overwritten with the notional-scaled premium. The steps from here on match
            // VVprice, including the double division by x3 and x4.
            opt_v = notional * premiumReturn;
            double opt_vanna = 0, opt_volga = 0;
            opt_vanna = notional * 100 * EuropeanVanna(option_type, spot, rd, rf, strike, tenor, forwarddays, vATM, barrier1, barrier2,
                                                       PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag,rebateccy);
            opt_volga = notional * 10000 * EuropeanVolga(option_type, spot, rd, rf, strike, tenor, forwarddays, vATM, barrier1, barrier2,
                                                       PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag, rebateccy);

            double x5 = 0, x6 = 0, x7 = 0, x8 = 0, x9 = 0, x10 = 0, x11 = 0;

            x5 = opt_vanna / x3;
            x6 = opt_volga / x4;
            x7 = x5 * x1;
            x8 = x6 * x2;
            x9 = x7 + x8;
            x10 = w * x9;
            x11 = opt_v + x10;

            return x11;
        }

        /// <summary>
        /// Central difference of the engine's premiumStriclyRHS output across vol ± 0.0001, divided
        /// by 2 * hy * 100. BSB must already hold an engine. A failed status leaves that side at 0
        /// and the difference is still taken.
        /// </summary>
        public double EuropeanVolga(string optype, double spot, double rd, double rf, double strike, double tenor, double forwarddays,
                    double vol, double barrier, double barrier2, string PremiumCcy, string leftCcy, string rightCcy, double yearbasis, 
                        string CallPutFlag, string rebateccy = "", double VolMid = 0)
        {
            try
            {
                double hy, volga, premLow = 0, premHigh = 0;
                hy = 0.0001;
                ProcessStatus StatusOut = ProcessStatus.PS_UNSUCCESSFUL;
                double premiumReturn = 0;
                double PremiumAsSpot = 0;
                double premiumAsPercent = 0;
                double premiumStricltLHS = 0;
                double premiumStriclyRHS = 0;
                StatusOut = BSB.CalculateEuropeanPricing(optype, (spot), strike, rd, rf,
                              tenor, forwarddays, (vol + hy), barrier, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent,
                                  CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy, leftCcy, rightCcy, barrier2, yearbasis,VolMid);
                 
                if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
                {
                    premHigh = premiumStriclyRHS;
                }
                StatusOut = BSB.CalculateEuropeanPricing(optype, (spot), strike, rd, rf,
                              tenor, forwarddays, (vol - hy), barrier, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent,
                                  CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy, leftCcy, rightCcy, barrier2, yearbasis,VolMid);
                if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
                {
                    premLow = premiumStriclyRHS;
                }
                volga = (premHigh - premLow) / (2.0 * hy * 100);
                return volga;
            }

            catch (Exception ex)
            {
                this.oLogger.LogInformationMessage("Error on Function volga : " + ex);
                throw ex;
            }
        }
        /// <summary>
        /// Four-corner spot-vol difference through CalculateEuropeanPricing, with BSB already set.
        /// The (spot + hx, vol + hy) corner is read from premiumReturn and the other three from
        /// premiumStriclyRHS; any failed status returns -1.
        /// </summary>
        public double EuropeanVanna(string optype, double spot, double rd, double rf, double strike, double tenor, double forwarddays,
                    double vol, double barrier, double barrier2, string PremiumCcy, string leftCcy, string rightCcy, double yearbasis, string CallPutFlag,
                    string rebateccy = "",double VolMid = 0)
        {

            try
            {
                double hx, hy, premSpotHigh, premSpotLow, premHighHigh, premLowLow, prem;
                hx = 0.0001; hy = 0.0001;
                ProcessStatus StatusOut = ProcessStatus.PS_UNSUCCESSFUL;
                double premiumReturn = 0;
                double premiumAsPercent = 0;
                double PremiumAsSpot = 0;
                double premiumStricltLHS = 0;
                double premiumStriclyRHS = 0;


                StatusOut = BSB.CalculateEuropeanPricing(optype, (spot + hx), strike, rd, rf, tenor, forwarddays, (vol + hy),
                                barrier, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent,
                                  CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy, leftCcy, rightCcy, barrier2, yearbasis,VolMid);
                                   
                if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
                {
                    premSpotHigh = premiumReturn;
                }
                else
                {
                    return -1;
                }
                StatusOut = BSB.CalculateEuropeanPricing(optype, (spot - hx), strike, rd, rf, tenor, forwarddays, (vol + hy),
                                barrier, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent, 
                                  CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy, leftCcy, rightCcy, barrier2, yearbasis,VolMid);
                if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
                {
                    premSpotLow = premiumStriclyRHS;
                }
                else
                {
                    return -1;
                }
                StatusOut = BSB.CalculateEuropeanPricing(optype, (spot + hx), strike, rd, rf, tenor, forwarddays, (vol - hy),
                                barrier, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent,
                                 CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy, leftCcy, rightCcy, barrier2, yearbasis,VolMid);
                if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
                {
                    premHighHigh = premiumStriclyRHS;
                }
                else
                {
                    return -1;
                }
                StatusOut = BSB.CalculateEuropeanPricing(optype, (spot - hx), strike, rd, rf, tenor, forwarddays, (vol - hy), 
                        barrier, 0, 0, "", ref premiumReturn, ref PremiumAsSpot, ref premiumAsPercent,
                         CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy, leftCcy, rightCcy, barrier2, yearbasis,VolMid);
                if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
                {
                    premLowLow = premiumStriclyRHS;
                }
                else
                {
                    return -1;
                }
                // The same mixed-difference formula as vanna, including the extra 100 that scales
                // it per 0.01 of vol.
                prem = (premSpotHigh - premSpotLow - premHighHigh + premLowLow) / (4 * hx * hy * 100);
                

                return prem;
            }
            catch (Exception ex)
            {
                this.oLogger.LogInformationMessage("Error on Function vanna : " + ex);
                throw ex;
            }
        }

        /// <summary>
        /// Second spot difference of Europeangreeksforbarrier_Blackscholes with step 0.0001 * spot,
        /// passing VolMid as 0. A -1 returned from an inner failure enters the difference like any
        /// other value.
        /// </summary>
        public double EuropeanGammaCalculation(double spot, string optiontype, double strike, double rd, double rf, double vol,
            double tenor, double forwarddays, double barrier1, double barrier2,
                string PremiumCcy, string leftCcy, string rightCcy, double yearbasis, string CallPutFlag)
        {
            double h, greeks_plus, greeks_min, gamma;
            h = 0.0001 * spot;
            greeks_plus = Europeangreeksforbarrier_Blackscholes(
                spot + h, optiontype, strike, rd, rf, vol, tenor,
               forwarddays, barrier1, barrier2, PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag,0);
            greeks_min = Europeangreeksforbarrier_Blackscholes(
                spot - h, optiontype, strike, rd, rf, vol, tenor,
                forwarddays, barrier1, barrier2, PremiumCcy, leftCcy, rightCcy, yearbasis, CallPutFlag,0);

            gamma = 0;
            gamma = (greeks_plus - greeks_min) / (2 * h);

            return gamma;
        }
        /// <summary>
        /// Private by default access. It builds its own engine into BSB, takes (P(S+h) - P(S-h)) /
        /// 2h from premReturn with h = 0.0001 * spot, and returns -1 if either engine call fails.
        /// </summary>
        double Europeangreeksforbarrier_Blackscholes(double spot, string optiontype, double strike, double rd, double rf, double vol,
            double tenor, double forwarddays, double barrier, double barrier2, 
            string PremiumCcy, string leftCcy, string rightCcy, double yearbasis, string CallPutFlag,double VolMid=0)

        {
            BSB = new BlackScholesWithBarrier(this.oLogger);
            double h;
            double premReturn = 0;
            double PremiumAsSpot = 0;
            double premiumAsPercent = 0;
            double premiumStricltLHS = 0;
            double premiumStriclyRHS = 0;
            ProcessStatus StatusOut = ProcessStatus.PS_UNSUCCESSFUL;
            double premiumSpotPlus=0.0;
            double premiumSpotMinus=0;
            h = 0.0001 * spot;
             
            StatusOut = BSB.CalculateEuropeanPricing(optiontype, spot + h, strike, rd, rf, tenor, forwarddays, vol,
                           barrier, 0, 0, "", ref premReturn, ref PremiumAsSpot, ref premiumAsPercent, 
                           CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy, leftCcy, rightCcy, barrier2, yearbasis,VolMid);
            if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
            {
                premiumSpotPlus = premReturn;
            }
            else
            {
                return -1;
            }

            StatusOut = BSB.CalculateEuropeanPricing(optiontype, spot - h, strike, rd, rf, tenor, forwarddays, vol,
                           barrier, 0, 0, "", ref premReturn, ref PremiumAsSpot, ref premiumAsPercent,
                           CallPutFlag,ref premiumStricltLHS, ref premiumStriclyRHS, PremiumCcy, leftCcy, rightCcy, barrier2, yearbasis,VolMid);
            if (StatusOut == ProcessStatus.PS_SUCCESSFUL)
            {
                premiumSpotMinus = premReturn;
            }
            else
            {
                return -1;
            }
            double  gamma = 0;
            gamma = (premiumSpotPlus - premiumSpotMinus) / (2 * h);
            return gamma;
        }
        #endregion
    }
}
