/*
 * Builds a five-point FX volatility smile: it turns five quoted vols, laid out as 10-delta,
 * 25-delta, ATM, 25-delta and 10-delta on the other side, into strikes and recomputed absolute
 * deltas. Each public smile builder follows the same path: look up the premium-adjusted (PA/NPA),
 * delta and ATM conventions, reverse the vol array, compute a forward, solve a strike for each
 * wing, set the ATM strike by convention, then write |delta| at every strike into X. Strike
 * solving uses a closed form for NPA and, for PA, either a Newton loop on GeneralDelta or
 * bisection fallbacks. getDeltaVolSmile and getDeltaVolSmile_bucketted also store the forward and
 * the strike array in the shared gbl_ForwardRate and gbl_StrikeArray fields.
 */
using System;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.VolQuery
{
    partial class DB_Provider
    {
        /// <summary>
        /// Fills X with absolute deltas for the smile whose vols are in Y, and returns 1 on success
        /// or -1 if any wing strike solve throws. X and Y must each hold at least five elements. Y
        /// is reversed in place by getPutVols before use, so the caller sees the reordered vols.
        /// The three convention strings are outputs to the caller.
        /// </summary>
        public Double getDeltaVolSmile(ref Double[] X, ref Double[] Y, String CPFlag, String TSDFlag,
            String ccyPair, ref String PA_NPA_Flag, ref String delta_convention, ref String atm_convention,
            Double S0, Double r1, Double r2, Double T_Days, String UseSimpleIRForFwd, Double Basis1, Double Basis2, Boolean UseBisectionForStrike)
        {

            // Cleared first so the caller never gets stale values if the convention lookup leaves
            // any of them unset.
            PA_NPA_Flag = "";
            delta_convention = "";
            atm_convention = "";
            Double result = 0;
            // Day-count denominator used to turn T_Days into years; Y values are multiplied by it
            // after dividing by 365, so with 365 here that scaling leaves them unchanged.
            Double nod_inoneyear = 365;

            // The returned status is overwritten by the next call and is not checked.
            result = getConventionTypes(ccyPair, TSDFlag, ref PA_NPA_Flag, ref delta_convention, ref atm_convention, T_Days);

            //To handle Put Delta Case
            result = getPutVols(Y);

            // Strike slots follow Y: K[0] and K[1] are the 10- and 25-delta wing, K[2] the ATM,
            // K[3] and K[4] the opposite 25- and 10-delta wing; K[2] stays 0 if atm_convention
            // matches none of SPOT, FWD or ZERO_DELTA.
            Double[] K = new Double[5];
            Double F;
            String sForwDays = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalCulateForwardRateUsingForwardDays", this.EntityId, "");
            // "YES" or "Y" in any case selects a simple-interest forward over gbl_Forward_days;
            // every other value uses continuous compounding over T_Days.
            if (sForwDays.ToUpper() == "YES" || sForwDays.ToUpper() == "Y")
            {
                // Example: S0 = 1.10, r2 = 0.05, r1 = 0.03, 365 forward days, both bases 365 gives
                // F = 1.10 × 1.05 / 1.03 ≈ 1.1214.
                F = S0 * (1 + (r2 * this.gbl_Forward_days) / Basis2) / (1 + (r1 * this.gbl_Forward_days) / Basis1);
            }
            else
            {
                // Example: S0 = 1.10, r2 = 0.05, r1 = 0.03, T_Days = 365 gives F = 1.10 × e^0.02 ≈
                // 1.1222.
                F = S0 * Math.Exp((r2 - r1) * T_Days / nod_inoneyear);
            }

            // Stored before the ATM step, so the shared field holds this forward even when the FWD
            // branch later recomputes F with simple interest.
            this.gbl_ForwardRate = F;
            // The match is case-insensitive; any other CPFlag value takes the put branch, which
            // swaps which wing is solved as calls and which as puts.
            if (String.Compare(CPFlag, "Call_Delta", true) == 0)   //For Call Deltas
            {
                try
                {
                    K[0] = GetStrikeFromDelta("C", PA_NPA_Flag, delta_convention, 0.10, S0, r1, r2,
                        T_Days / nod_inoneyear, Y[0] / 365 * nod_inoneyear, UseBisectionForStrike);
                    K[1] = GetStrikeFromDelta("C", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2,
                        T_Days / nod_inoneyear, Y[1] / 365 * nod_inoneyear, UseBisectionForStrike);

                    K[3] = GetStrikeFromDelta("P", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2,
                        T_Days / nod_inoneyear, Y[3] / 365 * nod_inoneyear, UseBisectionForStrike);
                    K[4] = GetStrikeFromDelta("P", PA_NPA_Flag, delta_convention, 0.10, S0, r1, r2,
                        T_Days / nod_inoneyear, Y[4] / 365 * nod_inoneyear, UseBisectionForStrike);
                }
                catch
                {
                    // Any exception from a strike solve, including the one GetStrikeFromDelta
                    // throws when its numeric derivative is zero, ends the method here with X
                    // untouched.
                    return -1;
                }
            }
            else    // for Put deltas
            {
                try
                {
                    // Here the vols are passed as given, without the 365 / nod_inoneyear factor
                    // used in the call branch.
                    K[0] = GetStrikeFromDelta("P", PA_NPA_Flag, delta_convention, 0.10, S0, r1, r2,
                        T_Days / nod_inoneyear, Y[0], UseBisectionForStrike);
                    K[1] = GetStrikeFromDelta("P", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2,
                        T_Days / nod_inoneyear, Y[1], UseBisectionForStrike);

                    K[3] = GetStrikeFromDelta("C", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2,
                        T_Days / nod_inoneyear, Y[3], UseBisectionForStrike);
                    K[4] = GetStrikeFromDelta("C", PA_NPA_Flag, delta_convention, 0.10, S0, r1, r2,
                        T_Days / nod_inoneyear, Y[4], UseBisectionForStrike);
                }
                catch
                {
                    return -1;
                }
            }

            // All three ATM names are compared case-insensitively.
            if (String.Compare(atm_convention, "SPOT", true) == 0)
            {
                K[2] = S0;
            }
            else if (String.Compare(atm_convention, "FWD", true) == 0)
            {
                if (String.Compare(UseSimpleIRForFwd, "Y", true) == 0 || String.Compare(UseSimpleIRForFwd, "YES", true) == 0)
                {
                    // With simple rates enabled, this replaces the forward over T_Days, not
                    // gbl_Forward_days; gbl_ForwardRate keeps the earlier value.
                    F = S0 * (1 + r2 * T_Days / Basis2) / (1 + r1 * T_Days / Basis1);
                }
                K[2] = F;
            }
            else if (String.Compare(atm_convention, "ZERO_DELTA", true) == 0)
            {
                if (String.Compare(PA_NPA_Flag, "NPA", true) == 0)
                {
                    // Example: F = 1.1222, vol 0.10, one year gives K[2] = 1.1222 × e^0.005 ≈
                    // 1.1278 for NPA, or 1.1222 × e^-0.005 ≈ 1.1166 otherwise.
                    K[2] = F * Math.Exp(Y[2] * Y[2] / 2 * T_Days / nod_inoneyear);
                }
                else
                {
                    K[2] = F * Math.Exp(-1 * Y[2] * Y[2] / 2 * T_Days / nod_inoneyear);
                }
            }
            // The array itself is shared with the field, so later writes to K would show there
            // too.
            this.gbl_StrikeArray = K;
            if (String.Compare(CPFlag, "Call_Delta", true) == 0)  //For Call Deltas
            {
                // The NPA and non-NPA branches make identical calls; the flag still reaches
                // GeneralDelta, which picks the delta formula.
                if (String.Compare(PA_NPA_Flag, "NPA", true) == 0)
                {
                    X[0] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "C", S0, K[0], T_Days / nod_inoneyear, r1, r2, Y[0]));
                    X[1] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "C", S0, K[1], T_Days / nod_inoneyear, r1, r2, Y[1]));
                    X[2] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "C", S0, K[2], T_Days / nod_inoneyear, r1, r2, Y[2]));
                    X[3] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "C", S0, K[3], T_Days / nod_inoneyear, r1, r2, Y[3]));
                    X[4] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "C", S0, K[4], T_Days / nod_inoneyear, r1, r2, Y[4]));
                }
                else
                {
                    X[0] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "C", S0, K[0], T_Days / nod_inoneyear, r1, r2, Y[0]));
                    X[1] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "C", S0, K[1], T_Days / nod_inoneyear, r1, r2, Y[1]));
                    X[2] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "C", S0, K[2], T_Days / nod_inoneyear, r1, r2, Y[2]));
                    X[3] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "C", S0, K[3], T_Days / nod_inoneyear, r1, r2, Y[3]));
                    X[4] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "C", S0, K[4], T_Days / nod_inoneyear, r1, r2, Y[4]));
                }
            }
            else // for Put deltas
            {
                if (String.Compare(PA_NPA_Flag, "NPA", true) == 0)
                {
                    X[0] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[0], T_Days / nod_inoneyear, r1, r2, Y[0]));
                    X[1] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[1], T_Days / nod_inoneyear, r1, r2, Y[1]));
                    X[2] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[2], T_Days / nod_inoneyear, r1, r2, Y[2]));
                    X[3] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[3], T_Days / nod_inoneyear, r1, r2, Y[3]));
                    X[4] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[4], T_Days / nod_inoneyear, r1, r2, Y[4]));
                }
                else
                {
                    X[0] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[0], T_Days / nod_inoneyear, r1, r2, Y[0]));
                    X[1] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[1], T_Days / nod_inoneyear, r1, r2, Y[1]));
                    X[2] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[2], T_Days / nod_inoneyear, r1, r2, Y[2]));
                    X[3] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[3], T_Days / nod_inoneyear, r1, r2, Y[3]));
                    X[4] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[4], T_Days / nod_inoneyear, r1, r2, Y[4]));
                }
            }
            // 1 marks success; -1 above marks a failed strike solve.
            return 1;
        }


        //--------------------------------bucketted------------------------------
        public Double getDeltaVolSmile_bucketted(ref Double[] X, ref Double[] Y, String CPFlag, String TSDFlag,
    String ccyPair, ref String PA_NPA_Flag, ref String delta_convention, ref String atm_convention,
    Double S0, Double r1, Double r2, Double T_Days, String UseSimpleIRForFwd, Double Basis1, Double Basis2, Boolean UseBisectionForStrike)
        {
            // Cleared before the bucketted lookup; empty results are replaced by defaults just
            // below.
            PA_NPA_Flag = "";
            delta_convention = "";
            atm_convention = "";
            Double result = 0;
            Double nod_inoneyear = 365;
            String convergenceIssue = "";
            String convergenceIssue1 = "";
            String convergenceIssue2 = "";
            String convergenceIssue3 = "";
            String convergenceIssue4 = "";

            // T_Days is rounded to whole days for the lookup; Convert.ToInt32 on a double rounds
            // halves to even, so 90.5 becomes 90.
            result = getConventionTypes_bucketted(ccyPair, TSDFlag, ref PA_NPA_Flag, ref delta_convention, ref atm_convention, Convert.ToInt32(T_Days), ref convergenceIssue);
            // Defaults when the lookup leaves a convention empty: NPA, forward delta and
            // zero-delta ATM.
            if (String.Compare(PA_NPA_Flag, "", true) == 0)
                PA_NPA_Flag = "NPA";
            if (String.Compare(delta_convention, "", true) == 0)
                delta_convention = "FWD";
            if (String.Compare(atm_convention, "", true) == 0)
                atm_convention = "ZERO_DELTA";

            //To handle Put Delta Case
            result = getPutVols(Y);

            Double[] K = new Double[5];
            Double F;

            // Same forward choice as getDeltaVolSmile: "Y"/"YES" gives simple interest over
            // gbl_Forward_days, otherwise continuous compounding over T_Days.
            String sForwDays = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalCulateForwardRateUsingForwardDays", this.EntityId, "");
            if (sForwDays.ToUpper() == "YES" || sForwDays.ToUpper() == "Y")
            {
                F = S0 * (1 + (r2 * this.gbl_Forward_days) / Basis2) / (1 + (r1 * this.gbl_Forward_days) / Basis1);
            }
            else
            {
                F = S0 * Math.Exp((r2 - r1) * T_Days / nod_inoneyear);
            }

            this.gbl_ForwardRate = F;

            // Unlike getDeltaVolSmile, the wings are always solved as puts for slots 0 and 1 and
            // as calls for slots 3 and 4, whatever CPFlag holds.
            try
            {
                K[0] = GetStrikeFromDelta_UseConvergence("P", PA_NPA_Flag, delta_convention, 0.10, S0, r1, r2,
                    T_Days / nod_inoneyear, Y[0] / 365 * nod_inoneyear, UseBisectionForStrike, convergenceIssue1);

                K[1] = GetStrikeFromDelta_UseConvergence("P", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2,
                    T_Days / nod_inoneyear, Y[1] / 365 * nod_inoneyear, UseBisectionForStrike, convergenceIssue2);

                K[3] = GetStrikeFromDelta_UseConvergence("C", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2,
                    T_Days / nod_inoneyear, Y[3] / 365 * nod_inoneyear, UseBisectionForStrike, convergenceIssue3);

                K[4] = GetStrikeFromDelta_UseConvergence("C", PA_NPA_Flag, delta_convention, 0.10, S0, r1, r2,
                    T_Days / nod_inoneyear, Y[4] / 365 * nod_inoneyear, UseBisectionForStrike, convergenceIssue4);
            }
            catch
            {
                // Any exception during the four solves returns -1 with X untouched.
                return -1;
            }

            // A "Y" in any of the four flags, compared case-insensitively, reports non-convergence
            // as -2 before the ATM strike is set or gbl_StrikeArray is updated.
            if (String.Compare(convergenceIssue1, "Y", true) == 0 || String.Compare(convergenceIssue2, "Y", true) == 0 ||
                String.Compare(convergenceIssue3, "Y", true) == 0 || String.Compare(convergenceIssue4, "Y", true) == 0)
            {
                return -2;
            }

            // Same ATM rules as getDeltaVolSmile: spot, forward (optionally simple-interest over
            // T_Days) or the zero-delta straddle strike.
            if (String.Compare(atm_convention, "SPOT", true) == 0)
            {
                K[2] = S0;
            }
            else if (String.Compare(atm_convention, "FWD", true) == 0)
            {
                if (String.Compare(UseSimpleIRForFwd, "Y", true) == 0 || String.Compare(UseSimpleIRForFwd, "YES", true) == 0)
                {
                    F = S0 * (1 + r2 * T_Days / Basis2) / (1 + r1 * T_Days / Basis1);
                }
                K[2] = F;
            }
            else if (String.Compare(atm_convention, "ZERO_DELTA", true) == 0)
            {
                if (String.Compare(PA_NPA_Flag, "NPA", true) == 0)
                {
                    K[2] = F * Math.Exp(Y[2] * Y[2] / 2 * T_Days / nod_inoneyear);
                }
                else
                {
                    K[2] = F * Math.Exp(-1 * Y[2] * Y[2] / 2 * T_Days / nod_inoneyear);
                }
            }

            // Shared field now references this K, including K[2] = 0 if no ATM convention matched.
            this.gbl_StrikeArray = K;

            // Every delta here is a put delta, and the NPA and other branches make the same calls.
            if (String.Compare(PA_NPA_Flag, "NPA", true) == 0)
            {
                X[0] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[0], T_Days / nod_inoneyear, r1, r2, Y[0] / 365 * nod_inoneyear));
                X[1] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[1], T_Days / nod_inoneyear, r1, r2, Y[1] / 365 * nod_inoneyear));
                X[2] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[2], T_Days / nod_inoneyear, r1, r2, Y[2] / 365 * nod_inoneyear));
                X[3] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[3], T_Days / nod_inoneyear, r1, r2, Y[3] / 365 * nod_inoneyear));
                X[4] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[4], T_Days / nod_inoneyear, r1, r2, Y[4] / 365 * nod_inoneyear));
            }
            else
            {
                X[0] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[0], T_Days / nod_inoneyear, r1, r2, Y[0] / 365 * nod_inoneyear));
                X[1] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[1], T_Days / nod_inoneyear, r1, r2, Y[1] / 365 * nod_inoneyear));
                X[2] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[2], T_Days / nod_inoneyear, r1, r2, Y[2] / 365 * nod_inoneyear));
                X[3] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[3], T_Days / nod_inoneyear, r1, r2, Y[3] / 365 * nod_inoneyear));
                X[4] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[4], T_Days / nod_inoneyear, r1, r2, Y[4] / 365 * nod_inoneyear));
            }

            return 1;
        }

        /// <summary>
        /// Returns the strike whose |delta| equals givenDelta at the given vol. NPA uses the closed
        /// form, PA calls with bisection enabled use bisectionForStrike, and every other case runs
        /// Newton from S0 to a tolerance of 1e-12 × S0. A zero derivative or reaching 1001
        /// iterations hands over to the bisection overload that takes nine arguments.
        /// </summary>
        public Double GetStrikeFromDelta_V1(String callPutFlag, String deltaAdjType, String deltaType,
            Double givenDelta, Double S0, Double r1, Double r2, Double T_year, Double vol, Boolean UseBisectionForStrike)
        {
            int multi_flag;
            Double v, v0, z, z0, z2;
            int count = 0, count_max = 1001;
            // Absolute tolerance on the strike step scaled by spot; with S0 = 1.10 the loop stops
            // once a step is under 1.1e-12.
            Double tol = Math.Pow(10, -12) * (S0);
            if (String.Compare(callPutFlag, "C", true) == 0) { multi_flag = 1; }
            else { multi_flag = -1; }


            if (String.Compare(deltaAdjType, "NPA", true) == 0)
            {
                Double T;
                // For SPOT delta the target is multiplied by e^(r1·T), undoing the e^(-r1·T)
                // factor GeneralDelta applies to spot deltas.
                if (String.Compare(deltaType, "SPOT", true) == 0) { T = Math.Exp(r1 * T_year); }
                else { T = 1.0; }
                // Solves d1 = NormSInv(T·givenDelta) for the strike; multi_flag flips the sign for
                // puts. Example: S0 = 1.10, r1 = r2 = 0, vol 0.10, one year, forward 25-delta call
                // gives K ≈ 1.10 × e^(0.005 + 0.0674) ≈ 1.183.
                v = S0 * Math.Exp((r2 - r1 + 0.5 * vol * vol) * T_year - multi_flag * vol * Math.Sqrt(T_year) * NormSInv(T * givenDelta));
            }
            else if (UseBisectionForStrike && (String.Compare(callPutFlag, "C", true) == 0))
            {
                v = bisectionForStrike(callPutFlag, deltaAdjType, deltaType, givenDelta, S0, r1, r2, T_year, vol);
            }
            else
            {
                v = S0;
                do
                {
                    v0 = v;
                    z = (Math.Log(S0 / v0) + (r2 - r1 - vol * vol / 2) * T_year) / (vol * Math.Sqrt(T_year));
                    // z0 is the delta error at the current guess; the root of z0 is the wanted
                    // strike.
                    z0 = Math.Abs(GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, v0, T_year, r1, r2, vol)) - givenDelta;
                    // Central-difference slope of |delta| in strike using ±0.01% bumps; 0.0002 ×
                    // v0 is the distance between the two bumped strikes.
                    z2 = (Math.Abs(GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, 1.0001 * v0, T_year, r1, r2, vol)) -
                        Math.Abs(GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, 0.9999 * v0, T_year, r1, r2, vol))) / (0.0002 * v0);
                    if (z2 == 0)
                    {

                        // With a flat slope, the bisection result becomes the next guess, and the
                        // loop carries on from there unless that step is already within tolerance.
                        v = bisectionForStrike_V1(callPutFlag, deltaAdjType, deltaType, givenDelta, S0, r1, r2, T_year, vol);

                    }
                    else
                    {
                        // Newton step: v0 = 1.10, error 0.02, slope -2.0 gives v = 1.11.
                        v = v0 - z0 / z2;
                    }
                    count++;
                } while ((Math.Abs(v - v0) > tol) && count < count_max);

                // Hitting the iteration cap discards the last Newton guess in favour of bisection.
                if (count >= count_max)
                {
                    v = bisectionForStrike_V1(callPutFlag, deltaAdjType, deltaType, givenDelta, S0, r1, r2, T_year, vol);
                }
            }
            return v;
        }


        /// <summary>
        /// Same solver as GetStrikeFromDelta_V1 with a looser tolerance of 1e-6 × S0. A zero slope
        /// logs and throws instead of switching to bisection, which getDeltaVolSmile turns into a
        /// -1 result.
        /// </summary>
        public Double GetStrikeFromDelta(String callPutFlag, String deltaAdjType, String deltaType,
            Double givenDelta, Double S0, Double r1, Double r2, Double T_year, Double vol, Boolean UseBisectionForStrike)
        {
            int multi_flag;
            Double v, v0, z, z0, z2;
            int count = 0, count_max = 1001;
            Double tol = Math.Pow(10, -6) * (S0);

            if (String.Compare(callPutFlag, "C", true) == 0) { multi_flag = 1; }
            else { multi_flag = -1; }


            if (String.Compare(deltaAdjType, "NPA", true) == 0)
            {
                Double T;
                if (String.Compare(deltaType, "SPOT", true) == 0) { T = Math.Exp(r1 * T_year); }
                else { T = 1.0; }
                v = S0 * Math.Exp((r2 - r1 + 0.5 * vol * vol) * T_year - multi_flag * vol * Math.Sqrt(T_year) * NormSInv(T * givenDelta));
            }
            else if (UseBisectionForStrike && (String.Compare(callPutFlag, "C", true) == 0))
            {
                v = bisectionForStrike(callPutFlag, deltaAdjType, deltaType, givenDelta, S0, r1, r2, T_year, vol);
            }
            else
            {
                v = S0;
                do
                {
                    v0 = v;
                    z = (Math.Log(S0 / v0) + (r2 - r1 - vol * vol / 2) * T_year) / (vol * Math.Sqrt(T_year));
                    z0 = Math.Abs(GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, v0, T_year, r1, r2, vol)) - givenDelta;
                    z2 = (Math.Abs(GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, 1.0001 * v0, T_year, r1, r2, vol)) -
                        Math.Abs(GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, 0.9999 * v0, T_year, r1, r2, vol))) / (0.0002 * v0);
                    if (z2 == 0)
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: GetStrikeFromDelta::failed");
                        // A plain Exception carries no message; the log line above is the only
                        // record of which solve failed.
                        throw new Exception();
                    }
                    else
                    {
                        v = v0 - z0 / z2;
                    }
                    count++;
                } while ((Math.Abs(v - v0) > tol) && count < count_max);

                if (count >= count_max)
                {
                    v = bisectionForStrike_V1(callPutFlag, deltaAdjType, deltaType, givenDelta, S0, r1, r2, T_year, vol);
                }
            }
            return v;
        }
        /// <summary>
        /// Same Newton solver as GetStrikeFromDelta_V1, but with ±1% bumps for the slope. A NaN
        /// slope is treated like a zero slope, and both fallbacks go to the bisection overload that
        /// takes a convergence flag.
        /// </summary>
        public Double GetStrikeFromDelta_UseConvergence(String callPutFlag, String deltaAdjType, String deltaType,
            Double givenDelta, Double S0, Double r1, Double r2, Double T_year, Double vol, Boolean UseBisectionForStrike, String convergenceError)
        {
            int multi_flag;
            Double v, v0, z, z0, z2;
            int count = 0, count_max = 1001;
            Double tol = Math.Pow(10, -12) * (S0);
            // Reset to "N" at entry; the bisection fallbacks are the only other writers.
            convergenceError = "N";
            if (String.Compare(callPutFlag, "C", true) == 0) { multi_flag = 1; }
            else { multi_flag = -1; }
            if (String.Compare(deltaAdjType, "NPA", true) == 0)
            {
                Double T;
                if (String.Compare(deltaType, "SPOT", true) == 0) { T = Math.Exp(r1 * T_year); }
                else { T = 1.0; }
                v = S0 * Math.Exp((r2 - r1 + 0.5 * vol * vol) * T_year - multi_flag * vol * Math.Sqrt(T_year) * NormSInv(T * givenDelta));
            }
            else if (UseBisectionForStrike && (String.Compare(callPutFlag, "C", true) == 0))
            {
                v = bisectionForStrike(callPutFlag, deltaAdjType, deltaType, givenDelta, S0, r1, r2, T_year, vol);
            }
            else
            {
                v = S0;
                do
                {
                    v0 = v;
                    z = (Math.Log(S0 / v0) + (r2 - r1 - vol * vol / 2) * T_year) / (vol * Math.Sqrt(T_year));
                    z0 = Math.Abs(GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, v0, T_year, r1, r2, vol)) - givenDelta;
                    // Wider ±1% bumps, so 0.02 × v0 is the spacing between the two strikes used
                    // for the slope.
                    z2 = (Math.Abs(GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, 1.01 * v0, T_year, r1, r2, vol)) -
                        Math.Abs(GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, 0.99 * v0, T_year, r1, r2, vol))) / (0.02 * v0);
                    // NaN arises when a bumped delta is NaN, for example from a non-positive
                    // strike in the log; any comparison with NaN is false, so it needs its own
                    // test.
                    if (z2 == 0 || Double.IsNaN(z2))
                    {
                        v = bisectionForStrike_V1(callPutFlag, deltaAdjType, deltaType, givenDelta, S0, r1, r2, T_year, vol, convergenceError);
                    }
                    else
                    {
                        v = v0 - z0 / z2;
                    }
                    count++;
                } while ((Math.Abs(v - v0) > tol) && count < count_max);

                if (count >= count_max)
                {
                    v = bisectionForStrike_V1(callPutFlag, deltaAdjType, deltaType, givenDelta, S0, r1, r2, T_year, vol, convergenceError);
                }
            }
            return v;
        }
        /// <summary>
        /// Returns the signed delta of a call (Q = 1) or put (Q = -1), with r2 - r1 as drift so the
        /// forward is s·e^((r2-r1)·T). Spot-type delta carries an e^(-r1·T) factor and forward-type
        /// does not. NPA uses CND_2T(Q·d1); otherwise x/s × e^((r1-r2)·T), which equals x/F, scales
        /// CND_2T(Q·d2). A T_year or v of zero gives an infinite or NaN d1.
        /// </summary>
        public Double GeneralDelta(String deltaAdjType, String deltaType, String callPutFlag, Double s, Double x, Double T_year, Double r1, Double r2, Double v)
        {
            Double d1, d2;
            Double b = r2 - r1;
            d1 = (Math.Log(s / x) + (b + v * v / 2) * T_year) / (v * Math.Sqrt(T_year));
            d2 = d1 - v * Math.Sqrt(T_year);
            Double T;
            int Q;
            if (String.Compare(callPutFlag, "C", true) == 0) { Q = 1; }
            else { Q = -1; }

            // "Spot" is matched case-insensitively, so the "SPOT" strings used elsewhere select
            // the spot factor too.
            if (String.Compare(deltaType, "Spot", true) == 0) { T = Math.Exp(-r1 * T_year); }
            else { T = 1.0; }
            if (String.Compare(deltaAdjType, "NPA", true) == 0) { return (Q * T * CND_2T(Q * d1)); }
            else { return (Q * (x / s) * T * Math.Exp((r1 - r2) * T_year) * CND_2T(Q * d2)); }
        }

        //To flip a given Put Deltas to Call Deltas
        public Double getPutVols(Double[] Y)
        {

            // Reverses the first five vols in place through a copy, so [a, b, c, d, e] becomes [e,
            // d, c, b, a]; the middle (ATM) vol stays put. Y needs at least five elements, and the
            // result is always 1.
            Double[] tmp = new Double[5];

            tmp[0] = Y[4];
            tmp[1] = Y[3];
            tmp[2] = Y[2];
            tmp[3] = Y[1];
            tmp[4] = Y[0];
            Y[0] = tmp[0];
            Y[1] = tmp[1];
            Y[2] = tmp[2];
            Y[3] = tmp[3];
            Y[4] = tmp[4];

            return 1;//To handle Put Delta Case
        }
        //D1 value to calculate EURCF Delta
        public Double d1_FX(Double S, Double X, Double r, Double q, Double v, Double T)
        {
            // Standard d1 with r - q as drift; T and v must be positive.
            return (Math.Log(S / X) + (r - q + v * v / 2) * T) / v / Math.Sqrt(T);
        }

        //To handle Solvency EURC Discounting method 
        public Double GD_S_EURC_F(Double S, Double X, Double r, Double q, Double v, Double T)
        {
            Double delta;
            // T is rounded to 15 decimal places before use in both d1 and the discount factor.
            Double Tyr = Math.Round(T, 15);
            Double D1 = d1_FX(S, X, r, q, v, Tyr);
            // Discounted by e^(-q·T) and multiplied by CND(D1); the value is never negative when
            // CND returns a probability.
            delta = Math.Exp(-q * Tyr) * CND(D1);
            return delta;
        }

        /// <summary>
        /// Builds the smile from separate forward and expiry day counts, returning 1, or -2 if any
        /// strike-solve flag is "Y". Conventions come from getConventionTypes_nonBucketted into
        /// locals, since the three convention parameters are passed by value. Y is reversed only
        /// for puts. There is no try/catch, so exceptions from the solvers reach the caller.
        /// </summary>
        public Double generateDeltaVolSmile(ref Double[] X, ref Double[] Y, String CPFlag, String TSDFlag,
            String ccyPair, Double S0, Double r1, Double r2, Double T_FwdDays, Double T_ExpiryDays, String LogFile,
            String PA_NPA_Flag, String delta_convention, String atm_convention, Double Basis1, Double Basis2)
        {
            PA_NPA_Flag = "";
            delta_convention = "";
            atm_convention = "";

            String UseSimpleIRForFwd = new String('\0', 10);
            String convergenceError = "";
            String convergenceError1 = "";
            String convergenceError2 = "";
            String convergenceError3 = "";
            Double result = 0;
            Boolean UseBisectionForStrike = false;

            // "CALL" and "PUT" are mapped to "C" and "P" in any case; other values pass through,
            // and GeneralDelta treats anything other than "C" as a put.
            if (String.Compare(CPFlag, "CALL", true) == 0) { CPFlag = "C"; }
            else if (String.Compare(CPFlag, "PUT", true) == 0) { CPFlag = "P"; }
            Double nod_inoneyear = 365;
            result = getConventionTypes_nonBucketted(ccyPair, TSDFlag, ref PA_NPA_Flag, ref delta_convention, ref atm_convention, T_ExpiryDays);

            UseSimpleIRForFwd = "N";
            // The simple-interest switch is read from entity 0 under this key, replacing the "N"
            // default just set.
            UseSimpleIRForFwd = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_BackwardCompatibilityEnabled", 0, "");
            

            if (String.Compare(CPFlag, "P", true) == 0)
                result = getPutVols(Y);     //To handle Put Delta Case

            Double[] K = new Double[5];
            Double F;
            // The forward grows over T_FwdDays, and it is computed before the rates below are
            // rescaled.
            F = S0 * Math.Exp((r2 - r1) * T_FwdDays / nod_inoneyear);
            // Rescales the rates so that a rate times T_ExpiryDays/365 equals the original rate
            // times T_FwdDays/365. Example: r2 = 0.05, 92 forward days, 90 expiry days gives
            // 0.05111, and 0.05111 × 90 equals 0.05 × 92. A T_ExpiryDays of zero makes these
            // infinite or NaN.
            r2 = r2 * T_FwdDays / T_ExpiryDays;
            r1 = r1 * T_FwdDays / T_ExpiryDays;

            // Put smiles solve the low slots as puts and the high slots as calls; every other flag
            // does the reverse.
            if (String.Compare(CPFlag, "P", true) == 0)
            {
                K[0] = GetStrikeFromDelta_UseConvergence("P", PA_NPA_Flag, delta_convention, 0.10, S0, r1, r2, T_ExpiryDays / nod_inoneyear, Y[0], UseBisectionForStrike, convergenceError);
                K[1] = GetStrikeFromDelta_UseConvergence("P", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2, T_ExpiryDays / nod_inoneyear, Y[1], UseBisectionForStrike, convergenceError1);
                K[3] = GetStrikeFromDelta_UseConvergence("C", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2, T_ExpiryDays / nod_inoneyear, Y[3], UseBisectionForStrike, convergenceError2);
                K[4] = GetStrikeFromDelta_UseConvergence("C", PA_NPA_Flag, delta_convention, 0.10, S0, r1, r2, T_ExpiryDays / nod_inoneyear, Y[4], UseBisectionForStrike, convergenceError3);
            }
            else
            {
                K[0] = GetStrikeFromDelta_UseConvergence("C", PA_NPA_Flag, delta_convention, 0.10, S0, r1, r2, T_ExpiryDays / nod_inoneyear, Y[0], UseBisectionForStrike, convergenceError);
                K[1] = GetStrikeFromDelta_UseConvergence("C", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2, T_ExpiryDays / nod_inoneyear, Y[1], UseBisectionForStrike, convergenceError1);
                K[3] = GetStrikeFromDelta_UseConvergence("P", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2, T_ExpiryDays / nod_inoneyear, Y[3], UseBisectionForStrike, convergenceError2);
                K[4] = GetStrikeFromDelta_UseConvergence("P", PA_NPA_Flag, delta_convention, 0.10, S0, r1, r2, T_ExpiryDays / nod_inoneyear, Y[4], UseBisectionForStrike, convergenceError3);
            }
            if (String.Compare(convergenceError, "Y", true) == 0 || String.Compare(convergenceError1, "Y", true) == 0 ||
                String.Compare(convergenceError2, "Y", true) == 0 || String.Compare(convergenceError3, "Y", true) == 0)
            {
                return -2;
            }
            if (String.Compare(atm_convention, "SPOT", true) == 0)
            {
                K[2] = S0;
            }
            else if (String.Compare(atm_convention, "FWD", true) == 0)
            {
                if (String.Compare(UseSimpleIRForFwd, "Y", true) == 0 || String.Compare(UseSimpleIRForFwd, "YES", true) == 0)
                {
                    // Uses the rescaled rates over T_ExpiryDays, which equals r × T_FwdDays /
                    // Basis with the original rates.
                    F = S0 * (1 + r2 * T_ExpiryDays / Basis2) / (1 + r1 * T_ExpiryDays / Basis1);
                }
                K[2] = F;
            }
            else if (String.Compare(atm_convention, "ZERO_DELTA", true) == 0)
            {
                if (String.Compare(PA_NPA_Flag, "NPA", true) == 0)
                {
                    // The forward reflects T_FwdDays, while the vol term uses the expiry time.
                    K[2] = F * Math.Exp(Y[2] * Y[2] / 2 * T_ExpiryDays / nod_inoneyear);
                }
                else
                {
                    K[2] = F * Math.Exp(-1 * Y[2] * Y[2] / 2 * T_ExpiryDays / nod_inoneyear);
                }

            }

            // All five deltas use the single CPFlag, so one wing is reported with the opposite
            // option type to the one it was solved with.
            X[0] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, CPFlag, S0, K[0], T_ExpiryDays / nod_inoneyear, r1, r2, Y[0]));
            X[1] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, CPFlag, S0, K[1], T_ExpiryDays / nod_inoneyear, r1, r2, Y[1]));
            X[2] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, CPFlag, S0, K[2], T_ExpiryDays / nod_inoneyear, r1, r2, Y[2]));
            X[3] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, CPFlag, S0, K[3], T_ExpiryDays / nod_inoneyear, r1, r2, Y[3]));
            X[4] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, CPFlag, S0, K[4], T_ExpiryDays / nod_inoneyear, r1, r2, Y[4]));

            return 1;
        }

        /// <summary>
        /// Bisects the strike over [0, 5·S0] until |delta| is within 1e-6 of the target or 50
        /// halvings have run. For puts the bounds start swapped, mİnv = 5·S0 and maxv = 0, so the
        /// same f &gt; 0 rule moves the strike down: a put's |delta| rises with strike. The first
        /// probe is 2.5·S0, and 50 halvings narrow the bracket to about 4.4e-15·S0.
        /// </summary>
        public Double bisectionForStrike_V1(String callPutFlag, String deltaAdjType, String deltaType,
            Double givenDelta, Double S0, Double r1, Double r2, Double T_year, Double vol, String convergenceError)
        {
            Double maxv, mİnv, c, f;
            Double tol = 0.000001;
            int N = 50, count = 0;

            if (String.Compare(callPutFlag, "C", true) == 0)
            {
                mİnv = 0;
                maxv = 5 * S0;
            }
            else
            {
                mİnv = 5 * S0;
                maxv = 0;
            }

            do
            {
                c = (mİnv + maxv) / 2;
                f = Math.Abs(GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, c, T_year, r1, r2, vol)) - givenDelta;
                // A positive f means |delta| is above target: for a call the strike must rise, and
                // for a put the mİnv end, which starts at 5·S0, moves down to c.
                if (f > 0)
                {
                    mİnv = c;
                }
                else
                {
                    maxv = c;
                }
                count++;
            } while (Math.Abs(f) > tol && count < N);


            if (count > N)
            {
                convergenceError = "Y";
            }
            return c;
        }

        /// <summary>
        /// Finds a starting strike k1 from bisectmax, then bisects between k1 and 20·S0 for the
        /// strike whose signed delta equals givenDelta. Returns -1 when the delta at k1 is already
        /// below the target. Identical in body to bisectionForStrike.
        /// </summary>
        public Double bisectionForStrike_V1(String callPutFlag, String deltaAdjType, String deltaType,
            Double givenDelta, Double S0, Double r1, Double r2, Double T_year, Double vol)
        {
            Double r_1;
            Double r_2;
            Double k1;
            Double k2;

            // The arguments go in as an upper end of 10, a lower end of -vol·√T, and vol·√T as the
            // scale in bisectmax's test.
            r_1 = bisectmax(10, -vol * Math.Sqrt(T_year), vol * Math.Sqrt(T_year));
            // Treats the bisectmax root as d2 and inverts d2 = (ln(S0/K) + (r2 - r1 -
            // vol²/2)·T)/(vol·√T) to get ln k1 = ln S0 + (r2 - r1 - vol²/2)·T - d2·vol·√T.
            k1 = S0 * Math.Exp((r2 - r1 - Math.Pow(vol, 2) / 2) * T_year - r_1 * vol * Math.Sqrt(T_year));
            if (GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, k1, T_year, r1, r2, vol) < givenDelta)
            {
                // -1 is returned as the strike itself, so callers receive it as the solve result.
                r_2 = -1.0;
            }
            else
            {
                r_2 = bisectK(k1, 20 * S0, deltaAdjType, deltaType, callPutFlag, S0, T_year, r1, r2, vol, givenDelta);
            }
            return r_2;
        }

        //to bisectMax strike
        public Double bisectmax(Double d1, Double d2, Double volsqrtt)
        {
            // Bisects between d1 and d2 for a root of CND(x) - ND(x)/volsqrtt, for up to 500
            // halvings or until |K| < 1e-8. Here K is that residual, not a strike, and the last
            // midpoint is returned even if the tolerance is never met.
            Double K;
            Double res = 0.0;
            int bisectcount = 500;
            for (int i = 0; i < bisectcount; i++)
            {
                res = 0.5 * (d1 + d2);
                K = CND(res) - ND(res) / (volsqrtt);
                if (Math.Abs(K) < Math.Pow(10, -8))
                    break;
                // A positive residual moves the first bound (10 in both callers) down to the
                // midpoint, otherwise the second bound moves up.
                if (K > 0) { d1 = res; } else { d2 = res; }
            }
            return res;
        }

        //to bisectK strike
        public Double bisectK(Double k1, Double k2, String deltaAdjType, String deltaType, String callPutFlag,
            Double S0, Double T_year, Double r1, Double r2, Double vol, Double givenDelta)
        {
            // Bisects strikes between k1 and k2 for up to 500 halvings or until the signed delta
            // is within 1e-12 of givenDelta. It assumes delta falls as strike rises on that
            // interval, so a delta above target raises k1; the last midpoint is returned.
            Double Kdelta;
            Double res = 0.0;
            int bisectcount = 500;
            for (int i = 0; i < bisectcount; i++)
            {
                res = (0.5 * (k1 + k2));
                Kdelta = (GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, res, T_year, r1, r2, vol)) - givenDelta;

                if (Math.Abs(Kdelta) < (Math.Pow(10, -12)))
                    break;
                if (Kdelta > 0) { k1 = res; } else { k2 = res; }
            }
            return res;
        }

        public Double bisectionForStrike(String callPutFlag, String deltaAdjType, String deltaType,
            Double givenDelta, Double S0, Double r1, Double r2, Double T_year, Double vol)
        {
            // Same steps as the nine-argument bisectionForStrike_V1: a starting strike from
            // bisectmax, -1 when the delta there is already below target, otherwise bisectK up to
            // 20·S0.
            Double r_1;
            Double r_2;
            Double k1;
            Double k2;

            r_1 = bisectmax(10, -vol * Math.Sqrt(T_year), vol * Math.Sqrt(T_year));
            k1 = S0 * Math.Exp((r2 - r1 - Math.Pow(vol, 2) / 2) * T_year - r_1 * vol * Math.Sqrt(T_year));
            if (GeneralDelta(deltaAdjType, deltaType, callPutFlag, S0, k1, T_year, r1, r2, vol) < (givenDelta))
            {
                r_2 = -1;
            }
            else
            {
                r_2 = bisectK(k1, 20 * S0, deltaAdjType, deltaType, callPutFlag, S0, T_year, r1, r2, vol, givenDelta);
            }
            return r_2;
        }


        //Swaps two rows of a jagged array
        public void swaprows(Double[][] arr, int row0, int row1)
        {
            // Swaps the two row references, so no element is copied and rows of different lengths
            // can be swapped. Equal indices leave arr unchanged, and an index out of range throws
            // IndexOutOfRangeException.
            Double[] tmpswap = new Double[1000];
            int i = row0;
            int k = row1;

            tmpswap = arr[i];
            arr[i] = arr[k];
            arr[k] = tmpswap;
        }

    }
}
