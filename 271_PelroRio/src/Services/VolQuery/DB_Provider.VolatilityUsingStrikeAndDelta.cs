/*
 * Turns a five-point FX vol smile into a volatility for a given strike or delta, as part of
 * DB_Provider. PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA_NEWMETHOD builds the smile and prices
 * a Black-Scholes call at each smile strike. It then takes the strike slope of those prices from
 * getCallGreeks, fits NB_StrikeInterpolation through them, reads the call price at the wanted
 * strike and inverts it with getimpliedVol. PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA either
 * alternates between the put delta at the strike and the smile vol at that delta, or, for pairs
 * flagged by currencyCheckToInterpolateOnStrike, reads the vol straight off a strike axis, and
 * then recomputes the delta. Both methods write the shared field gbl_Forward_days, the strike
 * method also replaces gbl_StrikeArray and gbl_CallPricing, and switches and limits come from the
 * PELRORIO_ENTITY_CONFIG singleton.
 */
using System;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System.Xml.XPath;
using System.ServiceModel;
using System.Xml.Serialization;

namespace PelroRio.Services.VolQuery
{
    /// <summary>
    /// Summary description: Helper class to do data base query etc. to support 
    /// DB_IO class.
    /// </summary>
    partial class DB_Provider
    {
        /// <summary>
        /// computes the dual delta of the calls on the strike grid, with the smile correction term
        /// </summary>
        /// <param name="spot"></param>
        /// <param name="rf2"></param>
        /// <param name="rf1"></param>
        /// <param name="InterpolatedImpliedVol"></param>
        /// <param name="T"></param>
        /// <param name="strikes"></param>
        /// <param name="dualdelta"></param>
        /// <param name="dualgamma"></param>
        private void getCallGreeks(double spot, double rf2, double rf1, double[] InterpolatedImpliedVol, double T, double[] strikes, out double[] dualdelta, out double[] dualgamma)
        {

            // dualdelta gets one entry per strike and holds the slope of the discounted call price
            // with respect to strike.
            dualdelta = new double[strikes.Length];
            dualgamma = new double[strikes.Length]; ;
            double nd1;
            // rf is the forward, spot·exp((rf2−rf1)·T); with spot 1.20, rf2 0.05, rf1 0.02 and T
            // 0.5 it is 1.20·e^0.015 ≈ 1.2181.
            double rf = spot * System.Math.Exp((rf2 - rf1) * T);
            double sqrtT = System.Math.Sqrt(T);
            double tempsqrt;
            // hedgeFX scales the smile correction; it starts at 1 and is cut by 10% each time the
            // deltas come out non-monotone, so after three retries it is 0.729.
            double hedgeFX = 1;

            // The spline data la is built once from the strike/vol pairs and reused for every
            // derivative lookup inside the retry loop.
            double[] la = objNumericalFunctions.CubicSplineInterpolator(strikes, InterpolatedImpliedVol);


            bool addfanoCorrection = true;
            // Only NO or N in any case switch the correction off; YES, Y, the default YES passed
            // to the lookup and any other text keep it on.
            string type = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CorrectionTermOnDelta", 0, "YES");
            if (type.ToUpper() == "YES" || type.ToUpper() == "Y")
                addfanoCorrection = true;
            else if (type.ToUpper() == "NO" || type.ToUpper() == "N")
                addfanoCorrection = false;
            else
                addfanoCorrection = true;


            // Recomputes the whole delta array until no earlier strike has a larger value than the
            // next one; between passes only the correction term changes, through hedgeFX.
            bool recompute = true;
            while (recompute)
            {
                recompute = false;
                for (int j = 0; j < strikes.Length; j++)
                {
                    // tempsqrt is the total variance σ²T, so its square root below is σ√T and nd1
                    // is (ln(F/K) − σ²T/2)/(σ√T), the d2 term of Black-Scholes.
                    tempsqrt = InterpolatedImpliedVol[j] * InterpolatedImpliedVol[j] * T;
                    nd1 = (System.Math.Log(rf / strikes[j]) - tempsqrt / 2.0) / System.Math.Sqrt(tempsqrt);


                    // Flat-vol slope −e^(−rf2·T)·N(d2); with rf2 0.05, T 0.5 and N(d2) = 0.5 it is
                    // −0.4877.
                    dualdelta[j] = -System.Math.Exp(-rf2 * T) * CND(nd1);


                    if (addfanoCorrection)
                    {
                        // sd_dx is the slope of the spline vol curve at this strike, dσ/dK.
                        double sd_dx = objNumericalFunctions.CubicSplineInterpolatedFirstDerivative(strikes, la, strikes[j]);
                        // The added term is K·e^(−rf2·T)·n(d2)·√T, the call's vega, times dσ/dK
                        // and the damping factor hedgeFX carried inside priceDual.
                        double priceDual = System.Math.Exp(-rf2 * T) * ND(nd1) * hedgeFX;

                        dualdelta[j] += strikes[j] * priceDual * sqrtT * sd_dx;
                    }

                }
               

                //when the delta is not monotonic, damp the correction term and compute it again
                for (int j = 0; j < (strikes.Length - 1) && addfanoCorrection; j++)
                {
                    // The first pair where the earlier strike has the larger value shrinks hedgeFX
                    // and restarts the outer loop; with the correction off, this loop's condition
                    // fails at once and only one pass is made.
                    if (dualdelta[j] > dualdelta[j + 1])
                    {
                        hedgeFX = hedgeFX * 0.9;

                        recompute = true;
                        break;
                    }
                }
            }
        }
     

        /// <summary>
        /// internal function to determine the implied vol from a call premium
        /// </summary>
        /// <param name="Call_Price"></param>
        /// <param name="Spot"></param>
        /// <param name="rf"></param>
        /// <param name="q"></param>
        /// <param name="Maturity"></param>
        /// <param name="Strike"></param>
        /// <returns></returns>
        public double getimpliedVol(double Call_Price, double Spot, double rf, double q, double Maturity, double Strike)
        {
            // Newton-style search on Sigma starting at 30% vol; wiggle is the 1% relative bump for
            // a finite-difference vega and MaxStep caps each move.
            double Sigma = 0.3;
            double wiggle = 0.01;
            double MaxStep = 0.100;
            int count = 10;

            double sig2call;

            do
            {
                // count/10 is integer division: it is 1 for the first ten passes (count 10–19), so
                // MaxStep stays 0.1; at count 20–29 MaxStep is halved on every pass and at 30–39
                // divided by 3 on every pass, so steps shrink fast after ten passes.
                MaxStep /= (count / 10);
                // The pricer receives q before rf; callers here pass ir2_forward as rf and
                // ir1_forward as q, so the rates land in the same order (ir1, then ir2) as in the
                // smile pricing loop.
                sig2call = PELRORIO_BS_PREMIUM_GREEKS("CALL", Spot, Strike, q, rf, Maturity, Sigma, "PREMIUM");

                // Vega by forward difference, (C(σ·(1+wiggle)) − C(σ))/(wiggle·σ); at σ 0.3 the
                // bumped vol is 0.303 and the divisor 0.003.
                double sig2vega = (PELRORIO_BS_PREMIUM_GREEKS("CALL", Spot, Strike, q, rf, Maturity, Sigma * (1 + wiggle), "PREMIUM") - sig2call) / (wiggle * Sigma);
                // Step is price gap over vega, clipped to ±MaxStep, and the result is floored at
                // 0.001 so Sigma stays positive; a gap of 0.002 with vega 0.01 gives 0.2, clipped
                // to 0.1, so 0.3 becomes 0.4.
                Sigma = System.Math.Max(System.Math.Min((Call_Price - sig2call) / sig2vega, MaxStep), -MaxStep) + Sigma;
                Sigma = System.Math.Max(Sigma, 0.001); 
                count++;

            } while (System.Math.Abs(Call_Price - sig2call) > .0000000001 && count < 400);

            // The loop stops when the premium priced in that pass is within 1e-10 of Call_Price or
            // after 390 passes (count 10 to 400); the returned Sigma has had one more step applied
            // after that price check.
            return Sigma;
        }

        /// <summary>
        /// Returns the vol at strike k when input_type is Strike, or at call delta k when it is
        /// delta or Delta, and writes the matching delta into delta1. The steps are: build the
        /// smile, price the five smile strikes, take strike slopes, fit NB_StrikeInterpolation,
        /// read the call price at the wanted strike and invert it to a vol.
        /// </summary>
        public double PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA_NEWMETHOD(double k, double S, double ir1, double ir2, double T_Days, double ATM_Vol, ref double delta1,
        double Basis, double Basis2, double[] X, double[] Y, int recVSCount, String CPFlag, String interpolationMethod, double epsilon,
        String TSDFlag, String ccyPair, double[] forwardDays, String matchWithSandeepsExe, bool UseCompoundedIR, bool extrapolateLinearly, bool UseBisectionForStrikeFinding, string timeAxisInterpolation, string convergenceError, string VolMethodType, string input_type = "Strike")
        {
            // gbl_Forward_days is shared class state taken from the first forward-days entry, so
            // forwardDays must hold at least one element.
            gbl_Forward_days = forwardDays[0];

            // when voltype = 1 (Q/R) and the interpolationMethod = 2005, then the vols should always be linearly interpolated.
            // Fixed as part of mantis bug#0163960.
            if (VolMethodType.Trim().Equals("1") && string.Compare(interpolationMethod, "2005", true) == 0)
            {
                interpolationMethod = "LINEAR";
            }
            double[] DeltaStrikeityArray_vol = new double[5];//sigma squared times time
            double Sigma = ATM_Vol;
            String PA_NPA_Flag = "";
            PA_NPA_Flag = interpolationMethod;
            String delta_convention = "";
            String atm_convention = "";
            String gamma_type = "";
            double alpha = 0;
            // Fresh five-element arrays replace the shared fields on every call; this method
            // writes only call prices into gbl_CallPricing, and the strikes it reads from
            // gbl_StrikeArray after the smile step are not written anywhere in this method.
            gbl_StrikeArray = new double[5];
            gbl_CallPricing = new double[5];

            double swapRatesAvg = 0;
            double rateAdjustment = 0;

            // Fixed delta grid running from 0.90 down to 0.10, paired in order with the five smile
            // strikes when a target delta is turned into a starting strike.
            double[] Y1 = new double[] { 0.90, 0.75, 0.50, 0.25, 0.10 };


            if (VolMethodType.Trim().Equals("1"))
            {
                // VolMethodType 1 selects the bucketted smile builder; both builders take X and Y
                // by ref and hand the conventions back by ref, and T_Days is still in days at this
                // point.
                alpha = getDeltaVolSmile_bucketted(ref X, ref Y, CPFlag, TSDFlag, ccyPair, ref delta_convention, ref atm_convention, ref gamma_type, S, ir1, ir2, T_Days, "N", Basis, Basis2, UseBisectionForStrikeFinding);
            }
            else
            {
                alpha = getDeltaVolSmile(ref X, ref Y, CPFlag, TSDFlag, ccyPair, ref delta_convention, ref atm_convention, ref gamma_type, S, ir1, ir2, T_Days, "N", Basis, Basis2, UseBisectionForStrikeFinding);
            }
            // -1 aborts with a bare Exception; -2 only sets the local convergenceError, and the
            // method carries on with the smile it got.
            if (alpha == -1)
            {
                if(Debug_ini)
                    oLogger.LogErrorMessage("Division by zero when generating vol-delta smile");
                throw new Exception();
            }
            if (alpha == -2)
            {
                if (Debug_ini)
                    oLogger.LogErrorMessage("Convergence Error in getDeltaVolSmile");
                convergenceError = "Y";
            }
            // From here on T_Days is a year fraction: 90 days on Basis 360 gives 0.25.
            T_Days = T_Days / Basis;

            // price the calls at the smile strikes
            for (int i = 0; i < 5; i++)
            {
                // Each smile strike is priced as a call with its own smile vol Y[i], and σ²T is
                // kept for the strike fit; Y 0.10 at T 0.25 gives 0.0025.
                gbl_CallPricing[i] = PELRORIO_BS_PREMIUM_GREEKS("CALL", S, gbl_StrikeArray[i], ir1, ir2, T_Days, Y[i], "PREMIUM");
                DeltaStrikeityArray_vol[i] = Y[i] * Y[i] * T_Days;
            }//end of for (int i = 0; i < 5; i++) loop

            double[] dualdelta;
            double[] dualgamma;
            // ir2 is passed as rf2 and ir1 as rf1, so the forward is S·exp((ir2−ir1)·T) and
            // discounting uses ir2, as in the call pricing above.
            getCallGreeks(S, ir2, ir1, Y, T_Days, gbl_StrikeArray, out dualdelta, out dualgamma);

            if (Debug_ini)            
                oLogger.LogErrorMessage("Delta and vol values: ");
            
           
            // Logs the five smile points with their strikes and prices; it reads indices 0–4, so
            // X, Y and the shared arrays must hold at least five entries.
            if (Debug_ini)
            {
                oLogger.LogErrorMessage("Delta[0]: " + X[0].ToString());
                oLogger.LogErrorMessage("Vol[0]: " + Y[0].ToString());
                oLogger.LogErrorMessage("Strike[0]: " + gbl_StrikeArray[0].ToString());
                oLogger.LogErrorMessage("CallPricing[0]: " + gbl_CallPricing[0].ToString());
                oLogger.LogErrorMessage("Delta[1]: " + X[1].ToString());
                oLogger.LogErrorMessage("Vol[1]: " + Y[1].ToString());
                oLogger.LogErrorMessage("Strike[1]: " + gbl_StrikeArray[1].ToString());
                oLogger.LogErrorMessage("CallPricing[1]: " + gbl_CallPricing[1].ToString());
                oLogger.LogErrorMessage("Delta[2]: " + X[2].ToString());
                oLogger.LogErrorMessage("Vol[2]: " + Y[2].ToString());
                oLogger.LogErrorMessage("Strike[2]: " + gbl_StrikeArray[2].ToString());
                oLogger.LogErrorMessage("CallPricing[2]: " + gbl_CallPricing[2].ToString());
                oLogger.LogErrorMessage("Delta[3]: " + X[3].ToString());
                oLogger.LogErrorMessage("Vol[3]: " + Y[3].ToString());
                oLogger.LogErrorMessage("Strike[3]: " + gbl_StrikeArray[3].ToString());
                oLogger.LogErrorMessage("CallPricing[3]: " + gbl_CallPricing[3].ToString());
                oLogger.LogErrorMessage("Delta[4]: " + X[4].ToString());
                oLogger.LogErrorMessage("Vol[4]: " + Y[4].ToString());
                oLogger.LogErrorMessage("Strike[4]: " + gbl_StrikeArray[4].ToString());
                oLogger.LogErrorMessage("CallPricing[4]: " + gbl_CallPricing[4].ToString());
            }
            
            
            //Get the lowest and highest delta allowed for lookup
            string strminimumDeltaAllowedForLookup="", strmaximumDeltaAllowedForLookup="";
            strminimumDeltaAllowedForLookup=PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolMinimumDeltaForLookUp",0, "");
            strmaximumDeltaAllowedForLookup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolMaximumDeltaForLookUp", 0, "");
            if (string.Compare(strminimumDeltaAllowedForLookup, "", true) == 0) 
            {
                strminimumDeltaAllowedForLookup = "10";
            }


            if (string.Compare(strmaximumDeltaAllowedForLookup, "", true) == 0)
            {
                strmaximumDeltaAllowedForLookup = "90";
            }


            double minimumDeltaAllowedForLookup = Convert.ToDouble(strminimumDeltaAllowedForLookup);
            double maximumDeltaAllowedForLookup = Convert.ToDouble(strmaximumDeltaAllowedForLookup);

            double ref1 = T_Days;

            // +1 only for CALL in any case; C and every other flag give −1.
            double flag = (String.Compare(CPFlag, "CALL", true) == 0) ? 1 : -1;

            #region code to account for settlement date mismatch for security master greeks
            double T_Days_forward = forwardDays[0];

            double ir1_forward = 0;
            double ir2_forward = 0;

             
            // With this setting on, or with UseCompoundedIR, the rates are used as given;
            // otherwise each simple rate over the forward days is turned into a continuous rate on
            // a 365 basis.
            string adjustSpotRate_UsingForwardRate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(EntityId), "NO");//EntityId
            if (adjustSpotRate_UsingForwardRate.ToUpper() == "Y" || adjustSpotRate_UsingForwardRate.ToUpper() == "YES")
            {
                ir1_forward = ir1;
                ir2_forward = ir2;                
            }
            else if (UseCompoundedIR)
            {
                ir1_forward = ir1;
                ir2_forward = ir2;          
            }
            else
            {
                // ln(1 + r·d/Basis)·365/d: r 0.05, d 2 and Basis 360 give about 0.05069. A
                // forwardDays[0] of zero gives 0·∞, which is NaN.
                ir1_forward = (Math.Log(1 + ir1 * T_Days_forward / Basis)) * (365 / T_Days_forward);
                ir2_forward = (Math.Log(1 + ir2 * T_Days_forward / Basis2)) * (365 / T_Days_forward);
            }  
            #endregion

            double interpolatedStrikeValue = 0;
            // volPoint gathers the price, strike, vol and delta of the answer; the branch chosen
            // by input_type fills it.
            pointvalues volPoint = default(pointvalues);

            // This test ignores case, so Strike, STRIKE and strike all take this branch, while the
            // delta branch below matches only delta or Delta.
            if(input_type.ToUpper() == "STRIKE")
            { 
                double inner_deltaATMput;
                double ATM_Strike;//strike at delta 50
                // ATM_Strike is the forward, S·exp((ir2_forward−ir1_forward)·T).
                ATM_Strike = S * System.Math.Exp((ir2_forward-ir1_forward) * T_Days);

                double[][] Fanoparameters;
                // rateAdjustment and swapRatesAvg go in by ref; rateAdjustment starts as ir2, and
                // swapRatesAvg, as it comes back, is fed into each NB_InterpolatedValue call on
                // these parameters.
                rateAdjustment = ir2;
                Fanoparameters = objNumericalFunctions.NB_StrikeInterpolation(gbl_CallPricing, gbl_StrikeArray, dualdelta, S, ATM_Strike, T_Days, DeltaStrikeityArray_vol, ref swapRatesAvg, ref rateAdjustment);

                // Reads the call price at strike k off the fitted parameters; getimpliedVol then
                // turns it into a vol.
                interpolatedStrikeValue = objNumericalFunctions.NB_InterpolatedValue(gbl_StrikeArray, Fanoparameters, k, swapRatesAvg);
                volPoint.callPrice = interpolatedStrikeValue;
                volPoint.strike = k;
                volPoint.impliedVol = getimpliedVol(interpolatedStrikeValue, S, ir2_forward, ir1_forward, T_Days, k);

                // inner_deltaATMput holds d1 = (ln(S/k) + (ir2f − ir1f + σ²/2)·T)/(σ√T), and
                // volPoint.delta is N(d1) with no discount factor; with S = k, zero rates, σ 0.1
                // and T 0.25, d1 = 0.025 and the delta is about 0.51.
                inner_deltaATMput = (Math.Log(S / k) + (ir2_forward - ir1_forward + volPoint.impliedVol * volPoint.impliedVol / 2) * T_Days) / (volPoint.impliedVol * Math.Sqrt(T_Days));
                volPoint.delta = CND(inner_deltaATMput);

            }


            // Searches for the strike whose N(d1) equals k, then reports that strike's vol.
            if (input_type == "delta" || input_type == "Delta")
            {
                double target_delta = k;

                // A spline from the Y1 delta grid to the smile strikes gives the starting strike
                // for the target delta.
                double[]  temp_strikes = objNumericalFunctions.CubicSplineInterpolator(Y1, gbl_StrikeArray);
                double temp_delta_strike = objNumericalFunctions.CubicSplineInterpolatedValue(Y1, temp_strikes, target_delta);

                double ATM_Strike2;//strike at delta 50
                ATM_Strike2 = S * System.Math.Exp((ir2_forward - ir1_forward) * T_Days);

                double[][] Fanoparameters2;
                // Same fit as in the strike branch, but here rateAdjustment still holds its
                // initial 0.
                Fanoparameters2 = objNumericalFunctions.NB_StrikeInterpolation(gbl_CallPricing, gbl_StrikeArray, dualdelta, S, ATM_Strike2, T_Days, DeltaStrikeityArray_vol, ref swapRatesAvg, ref rateAdjustment);

                double tmpclose = temp_delta_strike;

                interpolatedStrikeValue = objNumericalFunctions.NB_InterpolatedValue(gbl_StrikeArray, Fanoparameters2, tmpclose, swapRatesAvg);
                // putvol1 is the vol implied from the fitted price at the current strike guess.
                double putvol1 = getimpliedVol(interpolatedStrikeValue, S, ir2_forward, ir1_forward, T_Days, tmpclose);

                double inner_deltaATMput1 = (Math.Log(S / tmpclose) + (ir2_forward - ir1_forward + putvol1 * putvol1 / 2) * T_Days) / (putvol1 * Math.Sqrt(T_Days));
                double inner_deltaATMcall1 = CND(inner_deltaATMput1);

                // Newton search on the strike until its delta matches the target delta
                for (int i = 0; Math.Abs(target_delta - inner_deltaATMcall1) > 0.0001 && i < 100 ; i++)
                {
                    // Step = delta gap · S·σ√T / n(d1). With target 0.25, current delta 0.30, S
                    // 1.2, σ 0.1 and T 0.25, n(d1) ≈ 0.348 and the step is about −0.0086, so the
                    // strike rises by 0.0086 and the call delta falls toward 0.25.
                    double tmpdelta = (target_delta - inner_deltaATMcall1) * S * putvol1 * Math.Sqrt(T_Days) / ND(inner_deltaATMput1);

                    // From pass 26 on, the step keeps its sign but its size is capped at
                    // exp(−i/15), where −i/15 is integer division: e^−1 ≈ 0.37 for i 26–29, e^−2 ≈
                    // 0.14 for 30–44, e^−3 ≈ 0.05 for 45–59, and so on.
                    if (i > 25)
                        tmpdelta = tmpdelta / Math.Abs(tmpdelta) * Math.Min(Math.Exp(-i/15), Math.Abs(tmpdelta));

                    tmpclose = tmpclose - tmpdelta;

                    // Each move reprices on the fitted curve and re-inverts the vol before the
                    // delta is checked again; the loop ends when the gap is at most 0.0001 or
                    // after 100 moves.
                    interpolatedStrikeValue = objNumericalFunctions.NB_InterpolatedValue(gbl_StrikeArray, Fanoparameters2, tmpclose, swapRatesAvg);

                    putvol1 = getimpliedVol(interpolatedStrikeValue, S, ir2_forward, ir1_forward, T_Days, tmpclose);

                inner_deltaATMput1 = (Math.Log(S / tmpclose) + (ir2_forward - ir1_forward + putvol1 * putvol1 / 2) * T_Days) / (putvol1 * Math.Sqrt(T_Days));
                inner_deltaATMcall1 = CND(inner_deltaATMput1);

                }

                // The last strike tried is returned with its vol and delta, even when the search
                // ran out of moves.
                volPoint.callPrice = interpolatedStrikeValue;
                volPoint.strike = tmpclose;
                volPoint.impliedVol = putvol1;
                volPoint.delta = inner_deltaATMcall1;
            }


            // CALL or C keeps the call delta as it is, PUT or P gets 1 minus it, and any other
            // flag leaves delta1 at the caller's value; if input_type matched neither branch,
            // volPoint keeps its default value.
            if ((String.Compare(CPFlag.ToUpper().Trim(), "CALL") == 0) || (String.Compare(CPFlag.ToUpper().Trim(), "C") == 0))
            {
                delta1 = volPoint.delta;
            }
            else if ((String.Compare(CPFlag.ToUpper().Trim(), "PUT") == 0) || (String.Compare(CPFlag.ToUpper().Trim(), "P") == 0))
            {
                delta1 = 1 - volPoint.delta;
            }

            return volPoint.impliedVol;
        }

        /// <summary>
        /// get vol for a given strke and delta
        /// </summary>
        /// <param name="k">Strike - should be price without converting it value with respect to isothermic shift</param>
        /// <param name="S">Spot </param>
        /// <param name="ir1">Base interest rate</param>
        /// <param name="ir2">alt interest rate</param>
        /// <param name="T_Days">Days to maturity or expiration</param>
        /// <param name="ATM_Vol">ATM vola term</param>
        /// <param name="delta1">delta</param>
        /// <param name="Basis">Basis rate 1</param>
        /// <param name="Basis2">Basis 2</param>
        /// <param name="X">array of value points </param>
        /// <param name="Y">vola based on X</param>
        /// <param name="recVSCount">number of points present</param>
        /// <param name="CPFlag">call/put</param>
        /// <param name="interpolationMethod">interpolation method</param>
        /// <param name="epsilon">cncergence criteia</param>
        /// <param name="TSDFlag">tenor flag</param>
        /// <param name="ccyPair">currency pair</param>
        /// <param name="forwardDays">days to spot </param>
        /// <param name="matchWithSandeepsExe">flag on operation</param>
        /// <param name="UseCompoundedIR">flag on compound or stright operation</param>
        /// <param name="extrapolateLinearly">flag on extrapolating linearly outside the allowed delta range</param>
        /// <param name="UseBisectionForStrikeFinding">flag on bisection searc</param>
        /// <param name="timeAxisInterpolation">time axis interpolation; 2005 uses the forward adjusted rates</param>
        /// <param name="convergenceError">convergence error flag</param>
        /// <param name="VolMethodType">vol method type; 1 uses the bucketted smile</param>
        /// <returns></returns>
        public double PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA(double k, double S, double ir1, double ir2, double T_Days, double ATM_Vol, ref double delta1,
            double Basis, double Basis2, ref double[] X, ref double[] Y, ref int recVSCount, String CPFlag, String interpolationMethod, double epsilon,
            String TSDFlag, String ccyPair, ref double[] forwardDays, String matchWithSandeepsExe, bool UseCompoundedIR, bool extrapolateLinearly, bool UseBisectionForStrikeFinding,
            string timeAxisInterpolation, string convergenceError, string VolMethodType)
        {
            // There are two paths. By default a fixed-point loop alternates between the put delta
            // at strike k and the smile vol at that delta; for pairs flagged by
            // currencyCheckToInterpolateOnStrike the vol is read straight off a strike axis.
            // Either way the final delta at k is then recomputed with the chosen vol.
            gbl_Forward_days = forwardDays[0];

            // when voltype = 1 (Q/R) and the interpolationMethod = 2005, then the vols should always be linearly interpolated.
            // Fixed as part of mantis bug#0163960.
            if (VolMethodType.Trim().Equals("1") && string.Compare(interpolationMethod, "2005", true) == 0)
            {
                interpolationMethod = "LINEAR";
            }
            double Sigma = ATM_Vol;
            String originalInterpolationMethod = "";
            // This is saved after the 2005-to-LINEAR switch above, so the reset on each pass later
            // restores LINEAR in that case.
            originalInterpolationMethod = interpolationMethod;
            String PA_NPA_Flag = "";
            String delta_convention = "";
            String atm_convention = "";
            double alpha = 0;
        

            // temp_VARIABLE is filled only by getDeltaVolSmile_V1 and later serves as the x-axis
            // against which k is interpolated on the strike path.
            double[] temp_VARIABLE = new double[5];
            bool interpolateonstrike = false;
            // The return value lands in alpha but is overwritten by the smile builder below; only
            // the ref flag is used.
            alpha = currencyCheckToInterpolateOnStrike(ccyPair, ref interpolateonstrike);
            if (Debug_ini)
                oLogger.LogErrorMessage("InterpolateOnStrike is : " + interpolateonstrike.ToString());
            if (interpolateonstrike)
            {
                #region
                if (String.Compare(matchWithSandeepsExe, "YES", true) == 0 || String.Compare(matchWithSandeepsExe, "Y", true) == 0)
                {
                    // When the match flag is YES or Y, the builders get T_Days·365/Basis and Y;
                    // otherwise they get the raw days and N.
                    alpha = getDeltaVolSmile_V1(ref X, ref Y, ref temp_VARIABLE, CPFlag, TSDFlag, ccyPair, ref PA_NPA_Flag, ref delta_convention, ref atm_convention, S, ir1, ir2, T_Days * 365 / Basis, "Y",Basis,Basis2, UseBisectionForStrikeFinding);
                }
                else
                {
                    alpha = getDeltaVolSmile_V1(ref X, ref Y, ref temp_VARIABLE, CPFlag, TSDFlag, ccyPair, ref PA_NPA_Flag, ref delta_convention, ref atm_convention, S, ir1, ir2, T_Days, "N",Basis, Basis2, UseBisectionForStrikeFinding);
                }
                #endregion

            }
            else
            {
                #region
                if (String.Compare(matchWithSandeepsExe, "YES", true) == 0 || String.Compare(matchWithSandeepsExe, "Y", true) == 0)
                {
                    if (VolMethodType.Trim().Equals("1"))
                    {
                        alpha = getDeltaVolSmile_bucketted(ref X, ref Y, CPFlag, TSDFlag, ccyPair, ref PA_NPA_Flag, ref delta_convention, ref atm_convention, S, ir1, ir2, T_Days * 365 / Basis, "Y", Basis, Basis2, UseBisectionForStrikeFinding);
                    }
                    else
                    {
                        alpha = getDeltaVolSmile(ref X, ref Y, CPFlag, TSDFlag, ccyPair, ref PA_NPA_Flag, ref delta_convention, ref atm_convention, S, ir1, ir2, T_Days * 365 / Basis, "Y", Basis, Basis2, UseBisectionForStrikeFinding);
                    }
                }
                else
                {
                    if (VolMethodType.Trim().Equals("1"))
                    {
                        alpha = getDeltaVolSmile_bucketted(ref X, ref Y, CPFlag, TSDFlag, ccyPair, ref PA_NPA_Flag, ref delta_convention, ref atm_convention, S, ir1, ir2, T_Days, "N", Basis, Basis2, UseBisectionForStrikeFinding);
                    }
                    else
                    {
                        alpha = getDeltaVolSmile(ref X, ref Y, CPFlag, TSDFlag, ccyPair, ref PA_NPA_Flag, ref delta_convention, ref atm_convention, S, ir1, ir2, T_Days, "N", Basis, Basis2, UseBisectionForStrikeFinding);
                    }
                }
                #endregion
            }
            // Here both -1 and -2 throw, unlike the strike method, where -2 only sets a flag.
            if (alpha == -1)
            {
                oLogger.LogErrorMessage("Division by zero when generating vol-delta smile");
                throw new Exception();
            }
            if (alpha == -2)
            {
                oLogger.LogErrorMessage("Convergence Error in getDeltaVolSmile");
                convergenceError = "Y";
                throw new Exception();
            }


            if (Debug_ini)
            {
            oLogger.LogErrorMessage("PA_NPA_Flag is : " + PA_NPA_Flag.ToString());
            oLogger.LogErrorMessage("delta_convention is : " + delta_convention.ToString());
            oLogger.LogErrorMessage("atm_convention is : " + atm_convention.ToString());
            
            oLogger.LogErrorMessage("Delta and vol values: ");
            oLogger.LogErrorMessage("Delta[0]: " + X[0].ToString());
            oLogger.LogErrorMessage("Vol[0]: " + Y[0].ToString());
            oLogger.LogErrorMessage("Delta[1]: " + X[1].ToString());
            oLogger.LogErrorMessage("Vol[1]: " + Y[1].ToString());
            oLogger.LogErrorMessage("Delta[2]: " + X[2].ToString());
            oLogger.LogErrorMessage("Vol[2]: " + Y[2].ToString());
            oLogger.LogErrorMessage("Delta[3]: " + X[3].ToString());
            oLogger.LogErrorMessage("Vol[3]: " + Y[3].ToString());
            oLogger.LogErrorMessage("Delta[4]: " + X[4].ToString());
            oLogger.LogErrorMessage("Vol[4]: " + Y[4].ToString());
            }
            //Get the lowest and highest delta allowed for lookup
            string strminimumDeltaAllowedForLookup = "", strmaximumDeltaAllowedForLookup = "";
            strminimumDeltaAllowedForLookup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolMinimumDeltaForLookUp", 0, "");
            strmaximumDeltaAllowedForLookup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolMaximumDeltaForLookUp", 0, "");
            if (string.Compare(strminimumDeltaAllowedForLookup, "", true) == 0)
            {
                strminimumDeltaAllowedForLookup = "10";
            }


            if (string.Compare(strmaximumDeltaAllowedForLookup, "", true) == 0)
            {
                strmaximumDeltaAllowedForLookup = "90";
            }


            // Percent limits, 10 and 90 by default, compared below against delta·100.
            double minimumDeltaAllowedForLookup = Convert.ToDouble(strminimumDeltaAllowedForLookup);
            double maximumDeltaAllowedForLookup = Convert.ToDouble(strmaximumDeltaAllowedForLookup);


            double old_Sigma = 0;
            double ref1 = T_Days / Basis;
            double flag = (String.Compare(CPFlag, "CALL", true) == 0) ? 1 : -1;

            double deltaReq = 0;
            bool intToMin = false;
            double imp_Counter = 0;

            // iteration cap for the delta-vol loop; 1000 when not configured
            string strIterationCount = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolQueryDLL_DeltaVol_LoopBreakingCount", 0, "");
            double iterationCount = 0;
            // An empty config value sets the cap to 1000; any other value is read as the cap.
            if (String.Compare(strIterationCount, "") == 0)
            {
                iterationCount = 1000;
            }
            else
            {
                iterationCount = Convert.ToDouble(strIterationCount);
            }

            #region code to account for settlement date mismatch for security master greeks

                double T_Days_forward = forwardDays[0];

                double ir1_forward = 0;
                double ir2_forward = 0;


                // Same forward-rate rule as in the strike method: the rates are used as given when
                // the setting or UseCompoundedIR is on, and converted to continuous rates
                // otherwise.
                string adjustSpotRate_UsingForwardRate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(EntityId), "NO");//EntityId
                if (adjustSpotRate_UsingForwardRate.ToUpper() == "Y" || adjustSpotRate_UsingForwardRate.ToUpper() == "YES")
                {
                    ir1_forward = ir1;
                    ir2_forward = ir2;
                }
                else if (UseCompoundedIR)
                {
                    ir1_forward = ir1;
                    ir2_forward = ir2;
                }
                else
                {
                    ir1_forward = (Math.Log(1 + ir1 * T_Days_forward / Basis)) * (365 / T_Days_forward);
                    ir2_forward = (Math.Log(1 + ir2 * T_Days_forward / Basis2)) * (365 / T_Days_forward);
                }

                #endregion

            if (String.Compare(matchWithSandeepsExe, "YES", true) == 0 || String.Compare(matchWithSandeepsExe, "Y", true) == 0)
            {
                // Rescales so that T_Days/365 below equals days/Basis: 90 days on Basis 360
                // becomes 91.25, and 91.25/365 = 0.25 instead of 90/365 ≈ 0.2466.
                T_Days = T_Days * 365 / Basis;
            }

            if (!interpolateonstrike)
            {
                #region
                // Each pass prices the put delta at k with the current vol, applies the range
                // rules, then reads a new vol off the delta smile at |delta|.
                do
                {
                    // imp_Counter counts passes against iterationCount; the loop also stops once
                    // Sigma moves by no more than epsilon, so with epsilon 0 it runs to the cap
                    // unless the vol repeats exactly.
                    imp_Counter = imp_Counter + 1;
                    old_Sigma = Sigma;

                    if (Debug_ini)
                    {
                        oLogger.LogErrorMessage("sigma for delta: " + Sigma.ToString());
                        oLogger.LogErrorMessage("Delta convention: " + delta_convention);
                    }
                    if (String.Compare(matchWithSandeepsExe, "YES", true) == 0 || String.Compare(matchWithSandeepsExe, "Y", true) == 0)
                    {
                        // Forward rates are used only when the match flag is set and
                        // timeAxisInterpolation is 2005.
                        if (String.Compare(timeAxisInterpolation, "2005", true) == 0)
                        {
                            delta1 = GeneralDelta(PA_NPA_Flag, delta_convention, "P", S, k, T_Days / 365, ir1_forward, ir2_forward, old_Sigma);
                        }
                        else
                        {
                            delta1 = GeneralDelta(PA_NPA_Flag, delta_convention, "P", S, k, T_Days / 365, ir1, ir2, old_Sigma);
                        }
                    }
                    else
                    {
                        delta1 = GeneralDelta(PA_NPA_Flag, delta_convention, "P", S, k, T_Days / 365, ir1, ir2, old_Sigma);
                    }

                    // if we need to extrapolate linearly, then do so
                    if (extrapolateLinearly)
                    {

                        // The range rules apply only under NPA. Below the minimum (for example
                        // |delta| 0.05 with a minimum of 10), vol method 1 moves delta to 0.90 for
                        // CALL or 0.10 otherwise; every method then interpolates linearly once and
                        // returns right after.
                        if (Math.Abs(delta1 * 100) < minimumDeltaAllowedForLookup && String.Compare(PA_NPA_Flag, "NPA", true) == 0)
                        {
                            if (VolMethodType.Trim().Equals("1"))
                            {
                                // make the delta flow into the interpolation scheme and ride on the curve - dirty fix
                                if (String.Compare(CPFlag, "CALL", true) == 0)
                                {
                                    delta1 = maximumDeltaAllowedForLookup / 100;
                                }
                                else
                                {
                                    delta1 = minimumDeltaAllowedForLookup / 100;
                                }
                            }      

                            interpolationMethod = "Linear";
                            intToMin = true;
                        }

                        // This test sees delta1 as the block above left it; above the maximum,
                        // method 1 moves CALL to the minimum and other flags to the maximum.
                        if (Math.Abs(delta1 * 100) > maximumDeltaAllowedForLookup && String.Compare(PA_NPA_Flag, "NPA", true) == 0)
                        {
                            // make the delta flow into the interpolation scheme and ride on the curve - dirty fix
                            if (VolMethodType.Trim().Equals("1"))
                            {
                                if (String.Compare(CPFlag, "CALL", true) == 0)
                                {
                                    delta1 = minimumDeltaAllowedForLookup / 100;
                                }
                                else
                                {
                                    delta1 = maximumDeltaAllowedForLookup / 100;
                                }
                            }

                            interpolationMethod = "Linear";
                            intToMin = true;
                        }

                        //extrapolate linearly when the delta lies outside the delta range of the smile
                        if (Math.Abs(delta1) > X[4] || Math.Abs(delta1) < X[0])
                        {
                            interpolationMethod = "Linear";
                        }
                    }
                    else // else truncate to the hard set limits
                    {
                        // Same thresholds without the switch to linear: the chosen method still
                        // interpolates, and the loop returns right after it.
                        if (Math.Abs(delta1 * 100) < minimumDeltaAllowedForLookup && String.Compare(PA_NPA_Flag, "NPA", true) == 0)
                        {
                            if (VolMethodType.Trim().Equals("1"))
                            {
                                // make the delta flow into the interpolation scheme and ride on the curve - dirty fix
                                if (String.Compare(CPFlag, "CALL", true) == 0)
                                {
                                    delta1 = maximumDeltaAllowedForLookup / 100;
                                }
                                else
                                {
                                    delta1 = minimumDeltaAllowedForLookup / 100;
                                }
                            }     
                            intToMin = true;
                        }

                        // Above the maximum, only method 1 with CALL goes to the minimum; every
                        // other case is capped at the maximum.
                        if (Math.Abs(delta1 * 100) > maximumDeltaAllowedForLookup && String.Compare(PA_NPA_Flag, "NPA", true) == 0)
                        {
                            // make the delta flow into the interpolation scheme and ride on the curve - dirty fix
                            if (VolMethodType.Trim().Equals("1") && String.Compare(CPFlag, "CALL", true) == 0)
                                delta1 = minimumDeltaAllowedForLookup / 100;
                            else
                                delta1 = maximumDeltaAllowedForLookup / 100;
                            intToMin = true;
                        }
                    }


                    // get the new sigma
                    deltaReq = Math.Abs(delta1);
                    // Method names are compared ignoring case; any other name, including the
                    // forced Linear and a 2005 that was not switched, falls through to linear
                    // interpolation.
                    if (String.Compare(interpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        Sigma = (objNumericalFunctions.CubicSpline(X, Y, recVSCount, Math.Abs(deltaReq)));
                    }
                    else if (String.Compare(interpolationMethod, "POLYNOMIAL", true) == 0)
                    {
                        Sigma = getVolFromDeltaUsingPolynomialMethod(X, Y, recVSCount, recVSCount, Math.Abs(deltaReq));
                    }
                    else if (String.Compare(interpolationMethod, "MONOTONIC CUBICSPLINE", true) == 0 || String.Compare(interpolationMethod, "MONOTONIC", true) == 0)
                    {
                        Sigma = Monotonic_Cubicspline(X, Y, recVSCount, Math.Abs(deltaReq));
                    }
                    else
                    {
                        Sigma = objNumericalFunctions.Linear_Interpolation(X, Y, recVSCount, recVSCount, Math.Abs(deltaReq));
                    }


                    // The forced Linear lasts for one pass only.
                    interpolationMethod = originalInterpolationMethod; //Reinitialize to the original


                    // A delta moved by the range rules ends the search at once: CALL returns 1 −
                    // delta1 (0.90 becomes 0.10) and other flags the negated value, and the final
                    // delta recomputation and convergence check below are skipped.
                    if (intToMin == true)
                    {
                        if (String.Compare(CPFlag, "CALL", true) == 0)
                        {
                            delta1 = 1 - delta1;
                        }
                        else
                        {
                            delta1 = delta1 * -1;
                        }
                        return Sigma;
                    }

                } while (imp_Counter < iterationCount && Math.Abs(Sigma - old_Sigma) > epsilon);
                #endregion
            }
            else //if (interpolateonstrike)
            {
                #region
                // Only for CALL or C are Y, temp_VARIABLE and X passed through getPutVols before
                // the lookup; the values it returns are not kept.
                if (CPFlag.ToUpper() == "CALL" || CPFlag.ToUpper() == "C")
                {
                    alpha = getPutVols(Y);
                     
                    alpha = getPutVols(temp_VARIABLE);
                    alpha = getPutVols(X);
                }
                // The vol is read at strike k against temp_VARIABLE; this path has no monotonic
                // option, so anything but CUBICSPLINE or POLYNOMIAL is interpolated linearly.
                if (interpolationMethod.ToUpper() == "CUBICSPLINE")
                {
                    if (Debug_ini)
                        oLogger.LogErrorMessage("Pelrorio_GetVolatility_UsingStrike_And_Delta : interpolationMethod:CUBICSPLINE");

                    Sigma = (objNumericalFunctions.CubicSpline_V1(temp_VARIABLE, Y, recVSCount, k));
                }
                else if (interpolationMethod.ToUpper() == "POLYNOMIAL")
                {
                    if (Debug_ini)
                        oLogger.LogErrorMessage("Pelrorio_GetVolatility_UsingStrike_And_Delta : interpolationMethod:POLYNOMIAL");

                    Sigma = getVolFromDeltaUsingPolynomialMethod(temp_VARIABLE, Y, recVSCount, recVSCount, k);
                }
                else
                {
                    if (Debug_ini)
                        oLogger.LogErrorMessage("Pelrorio_GetVolatility_UsingStrike_And_Delta : interpolationMethod:Default LINEAR");
                    Sigma = objNumericalFunctions.Linear_Interpolation(temp_VARIABLE, Y, recVSCount, recVSCount, k);

                    if (Debug_ini)
                        oLogger.LogErrorMessage("Pelrorio_GetVolatility_UsingStrike_And_Delta : Sigma1 is : " + Sigma.ToString());
                }
                #endregion
            }

            // convert the answer back to a delta
            if (String.Compare(CPFlag, "CALL", true) == 0)
            {
                // Only CPFlag CALL, in any case, takes this branch; C and every other flag get the
                // put delta below.
                double putk;
                if (VolMethodType.Trim().Equals("1"))
                {
                    // Vol method 1 uses the convergence variant with rates rescaled by 365/Basis
                    // and is handed the caller's convergenceError string.
                    putk = GetStrikeFromDelta_UseConvergence("P", PA_NPA_Flag, delta_convention, Math.Abs(delta1), S, ir1 * 365 / Basis, ir2 * 365 / Basis, T_Days / 365, Sigma, UseBisectionForStrikeFinding, convergenceError);
                }
                else
                {
                    putk = GetStrikeFromDelta("P", PA_NPA_Flag, delta_convention, Math.Abs(delta1), S, ir1, ir2, T_Days / 365, Sigma, UseBisectionForStrikeFinding);

                }


                // The final delta at k with the chosen Sigma uses forward rates whenever the match
                // flag is YES or Y, whatever timeAxisInterpolation holds.
                if (String.Compare(matchWithSandeepsExe, "YES", true) == 0 || String.Compare(matchWithSandeepsExe, "Y", true) == 0)
                {
                    delta1 = GeneralDelta(PA_NPA_Flag, delta_convention, "C", S, k, T_Days / 365, ir1_forward, ir2_forward, Sigma);
                }
                else
                {
                    delta1 = GeneralDelta(PA_NPA_Flag, delta_convention, "C", S, k, T_Days / 365, ir1, ir2, Sigma);
                }
            }
            else
            {
                if (String.Compare(matchWithSandeepsExe, "YES", true) == 0 || String.Compare(matchWithSandeepsExe, "Y", true) == 0)
                {
                    delta1 = GeneralDelta(PA_NPA_Flag, delta_convention, "P", S, k, T_Days / 365, ir1_forward, ir2_forward, Sigma);
                }
                else
                {
                    delta1 = GeneralDelta(PA_NPA_Flag, delta_convention, "P", S, k, T_Days / 365, ir1, ir2, Sigma);
                }
            }
            //check for convergence error Y only for Bulge and spline vol methodtype=1 and not in case of Vol type 4
            if (VolMethodType.Trim().Equals("1") && convergenceError == "Y")
            {
                // convergenceError is a by-value string that still holds the caller's value here,
                // since the only assignment above is followed by a throw; so this throws only when
                // the caller passed Y together with vol method 1.
                oLogger.LogErrorMessage("Convergence Error in getDeltaVolSmile");
                throw new Exception();
            }


            // The returned delta is never negative, so the sign of a put delta is dropped.
            delta1 = Math.Abs(delta1);

            return Sigma;

        }

    }
}
