/*
 * Turns a quoted USD rate curve and an alternate-currency swap-point curve into interest rates at
 * each requested forward day. It also builds the strikes and deltas of a five-point volatility
 * smile, and writes volatility diagnostics and surface flags to the database. The three rate
 * methods share a two-pass shape: a first loop calls a per-day helper for every quoted alternate
 * day to build a curve on alt_Quoted_Days, then a second loop interpolates that curve and the USD
 * curve at each Forward_Days entry and writes the results into IR1/IR2 at the same index. Which
 * array gets the USD rate and which the alternate rate is chosen by USDPosition,
 * originalUSDPosition and whichIRNeeded. getDeltaVolSmile_V1 looks up conventions, sets
 * gbl_ForwardRate, fills strikes K from the vols Y, then fills deltas X from those strikes. The
 * three database methods each build a parameterized SQL statement and run it through an accessor
 * from PELRORIO_DB_FACTORY.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.VolQuery
{
    internal partial class DB_Provider
    {
        /// <summary>
        /// Fills IR1/IR2 at each Forward_Days entry from the USD curve and from alternate-currency
        /// curves rebuilt day by day through calculateIRUsingSwapPointsInterpolationUsingMid.
        /// Returns 1 after IR_Day_Count days, or -1 if InterpolationMethod is neither LINEAR nor
        /// CUBICSPLINE.
        /// </summary>
        public double calculateIRUsingIRInterpolationUsingMid(double[] Quoted_USD_ir_Days, double[] mid_USD_ir_Quoted, int USD_UBOUND, double[] Forward_Days, double[] alt_Quoted_Days, double[] mid_alt_Swap_Points_Quoted, int Left_UBOUND
            , double DecimalRate, double ALTCcy_Basis, int USDPosition, double originalUSDPosition, int whichIRNeeded, string InterpolationMethod, double mid_Spot, int IR_Day_Count, string CPFlag, string BSFlag, int CcyCount, ref double[] IR1, ref double[] IR2)
        {// int whichIRNeeded --> 		1 = Domestic CCY IR ,  		2 = Foreign CCY IR ,  		3 = Alternate IR

            // Day-count basis for the USD side in the conversion at the end of each forward day;
            // the alternate side uses ALTCcy_Basis instead.
            double USD_IR = 360;
            // The three per-day interpolated rates are the USD rate, the alternate rate read from
            // alt_Quoted_ir_Days and the alternate rate read from mid_alt_IR_Quoted; each is
            // overwritten on every forward day.
            double mid_USD_IR_for_T_days = 0;
            double mid_altccy_IR_for_T_days = 0;
            double mid_altccy_ir_for_T_days_BuySell_Final = 0;

            int CurrDay_IR = 0;
            int FwdDay_IR = 0;
            int result = 0;
            double tenor_days = 0;

            // Alternate-currency curves on the alt_Quoted_Days grid; only the first Left_UBOUND
            // slots are filled. A Left_UBOUND above 200 throws IndexOutOfRangeException in the
            // first loop, which is outside the try and so is not wrapped in
            // PelroRioServiceException.
            double[] alt_Quoted_ir_Days = new double[200];
            double[] mid_alt_IR_Quoted = new double[200];

            // Receive the helper's ref outputs on every call of the first loop; they are reused
            // for each quoted day, and only slot 0 is read after a call.
            double[] alt_SwapPts_Days = new double[10];
            double[] mid_alt_SwapPts_Quoted = new double[10];

            double mid_Swap_for_T_days = 0;

            CurrDay_IR = 0;
            // First pass: one helper call per quoted alternate day, with the value for that day
            // stored at the same index, so the rebuilt curves share the x-grid of alt_Quoted_Days.
            for (FwdDay_IR = 0; FwdDay_IR < Left_UBOUND; FwdDay_IR++)
            {
                mid_Swap_for_T_days = calculateIRUsingSwapPointsInterpolationUsingMid(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, alt_Quoted_Days[FwdDay_IR], alt_Quoted_Days,
                          mid_alt_Swap_Points_Quoted, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, mid_Spot, 1, CPFlag, BSFlag, CcyCount, ref alt_SwapPts_Days, ref mid_alt_SwapPts_Quoted);

                // Positions 1/1 store slot 0 of mid_alt_SwapPts_Quoted in mid_alt_IR_Quoted, which
                // later feeds IR2; positions 2/2 store slot 0 of alt_SwapPts_Days in
                // alt_Quoted_ir_Days, which later feeds IR1. Mixed positions such as USDPosition 1
                // with originalUSDPosition 2 match no branch and leave both arrays zero at that
                // index.
                if (USDPosition == 1 && originalUSDPosition == 1)
                {
                    mid_alt_IR_Quoted[FwdDay_IR] = mid_alt_SwapPts_Quoted[0];
                }
                else if (USDPosition == 2 && originalUSDPosition == 2)
                {
                    alt_Quoted_ir_Days[FwdDay_IR] = alt_SwapPts_Days[0];
                }
                else if (originalUSDPosition == 0)
                {//" If originalUSDPosition is 0, we need calculate both sides. 
                    // whichIRNeeded 1 fills the array behind IR1; 2, 3 or any other value fills
                    // the one behind IR2, matching the else at the write step below.
                    if (whichIRNeeded == 1)
                    {
                        alt_Quoted_ir_Days[FwdDay_IR] = alt_SwapPts_Days[0];
                    }
                    else
                    {
                        mid_alt_IR_Quoted[FwdDay_IR] = mid_alt_SwapPts_Quoted[0];
                    }
                }
            }//For FwdDay_IR
            // Second pass: result advances in step with CurrDay_IR, so Forward_Days, IR1 and IR2
            // each need at least IR_Day_Count slots.
            for (CurrDay_IR = 0; CurrDay_IR < IR_Day_Count; CurrDay_IR++)
            {
                tenor_days = Forward_Days[CurrDay_IR];
                try
                {
                    // Compared ignoring case, so "linear" also matches; the chosen method is
                    // applied to all three curves for this day.
                    if (String.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        // The USD curve uses its own USD_UBOUND points, while both alternate
                        // curves are read against alt_Quoted_Days with Left_UBOUND as their
                        // length.
                        mid_USD_IR_for_T_days = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, tenor_days);
                        mid_altccy_IR_for_T_days = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, alt_Quoted_ir_Days, Left_UBOUND, Left_UBOUND, tenor_days);
                        mid_altccy_ir_for_T_days_BuySell_Final = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, mid_alt_IR_Quoted, Left_UBOUND, Left_UBOUND, tenor_days);
                    }
                    else if (String.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        mid_USD_IR_for_T_days = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, tenor_days);
                        mid_altccy_IR_for_T_days = objNumericalFunctions.CubicSpline(alt_Quoted_Days, alt_Quoted_ir_Days, Left_UBOUND, tenor_days);
                        mid_altccy_ir_for_T_days_BuySell_Final = objNumericalFunctions.CubicSpline(alt_Quoted_Days, mid_alt_IR_Quoted, Left_UBOUND, tenor_days);
                    }
                    else
                    {
                        // Debug_ini gates only the log line. The method name is the same for every
                        // day, so this exit happens on the first day, before any IR1/IR2 write.
                        // With IR_Day_Count 0 the loop never runs and 1 is returned even for an
                        // unknown method.
                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("FUNCTION NAME: PELRORIO_GET_IR_FROM_SWAP_POINTS::INFORMATION: INVALID INTERPOLATION METHOD.");
                        }
                        return (-1);
                    }
                    // Turns each interpolated exponential percent rate on a 365-day year into a
                    // simple percent rate on the side's basis: (e^(r/100·t/365) − 1)·basis/t·100.
                    // Example r 5, t 365, basis 360: e^0.05 − 1 = 0.051271, ×360/365 = 0.050569,
                    // ×100 ≈ 5.057. A tenor_days of 0 gives 0/0, so the result is NaN rather than
                    // an exception.
                    mid_USD_IR_for_T_days = (Math.Exp((mid_USD_IR_for_T_days / 100) * tenor_days / 365) - 1) * USD_IR / tenor_days * 100;
                    mid_altccy_IR_for_T_days = (Math.Exp((mid_altccy_IR_for_T_days / 100) * tenor_days / 365) - 1) * ALTCcy_Basis / tenor_days * 100;
                    mid_altccy_ir_for_T_days_BuySell_Final = (Math.Exp((mid_altccy_ir_for_T_days_BuySell_Final / 100) * tenor_days / 365) - 1) * ALTCcy_Basis / tenor_days * 100;
                    // USD goes to IR1 and the alternate rate to IR2 when positions are 1/1,
                    // swapped for 2/2. A CcyCount other than 0 skips the USD write and leaves that
                    // slot as the caller supplied it.
                    if (USDPosition == 1 && originalUSDPosition == 1)
                    {
                        if (CcyCount == 0)
                        {
                            IR1[result] = mid_USD_IR_for_T_days;
                        }
                        IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final;
                    }
                    else if (USDPosition == 2 && originalUSDPosition == 2)
                    {
                        if (CcyCount == 0)
                        {
                            IR2[result] = mid_USD_IR_for_T_days;
                        }
                        IR1[result] = mid_altccy_IR_for_T_days;
                    }
                    else if (originalUSDPosition == 0)
                    {//" If originalUSDPosition is 0, we need calculate both sides. 
                        // With originalUSDPosition 0 each call writes one side only, so filling
                        // both IR1 and IR2 takes one call with whichIRNeeded 1 and another with a
                        // different value.
                        if (whichIRNeeded == 1)
                        {//" Need domestic side IR's 
                            IR1[result] = mid_altccy_IR_for_T_days;
                        }
                        else
                        {
                            IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Wraps failures from interpolation, conversion or the IR writes for this day;
                    // slots already written for earlier days stay as they are.
                    throw new PelroRioServiceException(ex);
                }
                result++;
            }
            return 1;
        }

        /// <summary>
        /// Same two-pass flow as calculateIRUsingIRInterpolationUsingMid, but each quoted day is
        /// rebuilt by calculateIRUsingSwapPointsInterpolationUsingSimpleMidRates. The
        /// exponential-to-simple conversion runs only when calculateContinuousSimple contains
        /// "Continuous"; otherwise the interpolated values are stored unchanged. Returns 1, or -1
        /// for an unknown interpolation method.
        /// </summary>
        public double calculateIRUsingIRInterpolationUsingSimpleMidIR(double[] Quoted_USD_ir_Days, double[] mid_USD_ir_Quoted, int USD_UBOUND, double[] Forward_Days, double[] alt_Quoted_Days, double[] mid_alt_Swap_Points_Quoted, int Left_UBOUND
          , double DecimalRate, double ALTCcy_Basis, int USDPosition, double originalUSDPosition, int whichIRNeeded, string InterpolationMethod, double mid_Spot, int IR_Day_Count, string CPFlag, string BSFlag, int CcyCount, ref double[] IR1, ref double[] IR2, String calculateContinuousSimple, string Entity_ID)
        {// int whichIRNeeded --> 		1 = Domestic CCY IR ,  		2 = Foreign CCY IR ,  		3 = Alternate IR

            double mid_USD_IR_for_T_days = 0;
            double mid_altccy_IR_for_T_days = 0;
            double mid_altccy_ir_for_T_days_BuySell_Final = 0;

            int CurrDay_IR = 0;
            int FwdDay_IR = 0;
            int result = 0;
            double tenor_days = 0;

            // Same 200-slot limit as the first method: a larger Left_UBOUND throws in the first
            // loop, outside the try.
            double[] alt_Quoted_ir_Days = new double[200];
            double[] mid_alt_IR_Quoted = new double[200];

            double[] alt_SwapPts_Days = new double[10];
            double[] mid_alt_SwapPts_Quoted = new double[10];

            double mid_Swap_for_T_days = 0;

            CurrDay_IR = 0;
            for (FwdDay_IR = 0; FwdDay_IR < Left_UBOUND; FwdDay_IR++)
            {
                // ALTCcy_Basis is passed twice, as the helper's leading argument and again in its
                // usual place. calculateContinuousSimple is forwarded so the helper runs in the
                // same mode as the conversion below.
                mid_Swap_for_T_days = calculateIRUsingSwapPointsInterpolationUsingSimpleMidRates(ALTCcy_Basis, Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, alt_Quoted_Days[FwdDay_IR], alt_Quoted_Days,
                          mid_alt_Swap_Points_Quoted, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, mid_Spot, 1, CPFlag, BSFlag, CcyCount,
                        ref alt_SwapPts_Days, ref mid_alt_SwapPts_Quoted, calculateContinuousSimple);

                // Same routing as the first method: 1/1 fills mid_alt_IR_Quoted, which feeds IR2;
                // 2/2 fills alt_Quoted_ir_Days, which feeds IR1.
                if (USDPosition == 1 && originalUSDPosition == 1)
                {
                    mid_alt_IR_Quoted[FwdDay_IR] = mid_alt_SwapPts_Quoted[0];
                }
                else if (USDPosition == 2 && originalUSDPosition == 2)
                {
                    alt_Quoted_ir_Days[FwdDay_IR] = alt_SwapPts_Days[0];
                }
                else if (originalUSDPosition == 0)
                {//" If originalUSDPosition is 0, we need calculate both sides. 
                    if (whichIRNeeded == 1)
                    {
                        alt_Quoted_ir_Days[FwdDay_IR] = alt_SwapPts_Days[0];
                    }
                    else
                    {
                        mid_alt_IR_Quoted[FwdDay_IR] = mid_alt_SwapPts_Quoted[0];
                    }
                }
            }//For FwdDay_IR
            for (CurrDay_IR = 0; CurrDay_IR < IR_Day_Count; CurrDay_IR++)
            {
                tenor_days = Forward_Days[CurrDay_IR];
                try
                {
                    if (String.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        mid_USD_IR_for_T_days = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, tenor_days);
                        mid_altccy_IR_for_T_days = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, alt_Quoted_ir_Days, Left_UBOUND, Left_UBOUND, tenor_days);
                        mid_altccy_ir_for_T_days_BuySell_Final = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, mid_alt_IR_Quoted, Left_UBOUND, Left_UBOUND, tenor_days);
                    }
                    else if (String.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        mid_USD_IR_for_T_days = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, tenor_days);
                        mid_altccy_IR_for_T_days = objNumericalFunctions.CubicSpline(alt_Quoted_Days, alt_Quoted_ir_Days, Left_UBOUND, tenor_days);
                        mid_altccy_ir_for_T_days_BuySell_Final = objNumericalFunctions.CubicSpline(alt_Quoted_Days, mid_alt_IR_Quoted, Left_UBOUND, tenor_days);
                    }
                    else
                    {
                        // Logged without checking Debug_ini, unlike the first method. As there,
                        // this exit comes before any IR write, and with IR_Day_Count 0 it is never
                        // reached.
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingIRInterpolationUsingSimpleMidIR::INFORMATION: INVALID INTERPOLATION METHOD.");
                        return (-1);
                    }
                    // A NaN only adds a log line; the loop continues and the NaN flows through the
                    // conversion into IR1/IR2.
                    if (double.IsNaN(mid_USD_IR_for_T_days) || double.IsNaN(mid_altccy_IR_for_T_days) || double.IsNaN(mid_altccy_ir_for_T_days_BuySell_Final))
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingIRInterpolationUsingSimpleMidIR :: INFORMATION: INVALID INTERPOLATION Values .Kindly check the DB");
                    }
                    // string.Contains is ordinal and case-sensitive, so "continuous" does not
                    // match and the interpolated values are stored as they are. A null
                    // calculateContinuousSimple throws NullReferenceException here, which the
                    // catch wraps.
                    if (calculateContinuousSimple.Contains("Continuous"))
                    {
                        // The USD side uses a literal 360 as its basis and the alternate side uses
                        // ALTCcy_Basis, as in the first method.
                        mid_USD_IR_for_T_days = (Math.Exp((mid_USD_IR_for_T_days / 100) * tenor_days / 365) - 1) * 360 / tenor_days * 100;
                        mid_altccy_IR_for_T_days = (Math.Exp((mid_altccy_IR_for_T_days / 100) * tenor_days / 365) - 1) * ALTCcy_Basis / tenor_days * 100;
                        mid_altccy_ir_for_T_days_BuySell_Final = (Math.Exp((mid_altccy_ir_for_T_days_BuySell_Final / 100) * tenor_days / 365) - 1) * ALTCcy_Basis / tenor_days * 100;
                    }
                    // Same IR1/IR2 routing and CcyCount rule as the first method.
                    if (USDPosition == 1 && originalUSDPosition == 1)
                    {
                        if (CcyCount == 0)
                        {
                            IR1[result] = mid_USD_IR_for_T_days;
                        }
                        IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final;
                    }
                    else if (USDPosition == 2 && originalUSDPosition == 2)
                    {
                        if (CcyCount == 0)
                        {
                            IR2[result] = mid_USD_IR_for_T_days;
                        }
                        IR1[result] = mid_altccy_IR_for_T_days;
                    }
                    else if (originalUSDPosition == 0)
                    {//" If originalUSDPosition is 0, we need calculate both sides. 
                        if (whichIRNeeded == 1)
                        {//" Need domestic side IR's 
                            IR1[result] = mid_altccy_IR_for_T_days;
                        }
                        else
                        {
                            IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }
                result++;
            }
            return 1;
        }

        /// <summary>
        /// Derives the alternate-currency rate at each forward day from interpolated swap points
        /// and the USD rate, using covered interest parity. Points are scaled by 10^DecimalRate and
        /// divided by mid_Spot. USD rates stay in percent; the derived rate is multiplied by 100 to
        /// match. The swap-point curve holds at least Left_UBOUND slots.
        /// </summary>
        public double calculateIRAndSwapInterpolationUsingSimpleMidIR(double[] Quoted_USD_ir_Days, double[] mid_USD_ir_Quoted, int USD_UBOUND, double[] Forward_Days, double[] alt_Quoted_Days, double[] mid_alt_Swap_Points_Quoted, int Left_UBOUND
           , double DecimalRate, double ALTCcy_Basis, int USDPosition, double originalUSDPosition, int whichIRNeeded, string InterpolationMethod, double mid_Spot, int IR_Day_Count, string CPFlag, string BSFlag, int CcyCount, ref double[] IR1, ref double[] IR2, String calculateContinuousSimple, string Entity_Id)
        {// int whichIRNeeded --> 		1 = Domestic CCY IR ,  		2 = Foreign CCY IR ,  		3 = Alternate IR


            double mid_USD_IR_for_T_days = 0;
            double mid_altccy_IR_for_T_days = 0;
            double mid_altccy_ir_for_T_days_BuySell_Final = 0;

            int CurrDay_IR = 0;
            int FwdDay_IR = 0;
            int result = 0;
            double tenor_days = 0;

            double[] alt_Quoted_ir_Days = new double[200];
            double[] mid_alt_IR_Quoted = new double[200];

            double[] alt_SwapPts_Days = new double[10];
            double[] mid_alt_SwapPts_Quoted = new double[10];
            // Sized to at least Left_UBOUND, so the first loop's by-ref element writes stay in
            // range for any count; the floor of 10 only adds spare zero slots.
            double[] OpBuySell = new double[Math.Max(10, Left_UBOUND)];
            double[] Mid_Ir = new double[Math.Max(10, Left_UBOUND)];
            double mid_Swap_for_T_days = 0;

            CurrDay_IR = 0;
            for (FwdDay_IR = 0; FwdDay_IR < Left_UBOUND; FwdDay_IR++)
            {

                // Each call writes one value per quoted day into Mid_Ir and OpBuySell through
                // element refs. OpBuySell then holds the y-values on alt_Quoted_Days that the
                // formulas below scale by 10^DecimalRate and divide by mid_Spot, treating them as
                // swap points.
                mid_Swap_for_T_days = calculateIRAndSwapPointsInterpolationUsingSimpleMidRates(ALTCcy_Basis, Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, alt_Quoted_Days[FwdDay_IR], alt_Quoted_Days,
                          mid_alt_Swap_Points_Quoted, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, mid_Spot, 1, CPFlag, BSFlag, CcyCount,
                         ref Mid_Ir[FwdDay_IR], ref OpBuySell[FwdDay_IR]);


            }//For FwdDay_IR
            // Second pass: result equals CurrDay_IR, so Forward_Days, IR1 and IR2 need at least
            // IR_Day_Count slots.
            for (CurrDay_IR = 0; CurrDay_IR < IR_Day_Count; CurrDay_IR++)
            {
                tenor_days = Forward_Days[CurrDay_IR];
                try
                {
                    if (String.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        // The interpolation length comes from Left_UBOUND and USD_UBOUND, the
                        // counts of entries actually used.
                        mid_altccy_IR_for_T_days = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, OpBuySell, Left_UBOUND, Left_UBOUND, tenor_days);
                        mid_USD_IR_for_T_days = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, tenor_days);
                    }
                    else if (String.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        // The cubic spline runs over the same two curves; the method name is
                        // matched ignoring case.
                        mid_altccy_IR_for_T_days = objNumericalFunctions.CubicSpline(alt_Quoted_Days, OpBuySell, Left_UBOUND, tenor_days);
                        mid_USD_IR_for_T_days = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, tenor_days);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRAndSwapInterpolationUsingSimpleMidIR::INFORMATION: INVALID INTERPOLATION METHOD.");
                        // Returns before any IR1/IR2 write, since the method name is the same for
                        // every day; with IR_Day_Count 0 the result is 1 whatever the name.
                        return (-1);
                    }
                    // A NaN is logged and the calculation carries on, so a NaN rate reaches
                    // IR1/IR2. The Debug_ini trace runs only when neither value is NaN.
                    if (double.IsNaN(mid_USD_IR_for_T_days) || double.IsNaN(mid_altccy_IR_for_T_days))
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRAndSwapInterpolationUsingSimpleMidIR :: INFORMATION: INVALID INTERPOLATION METHOD.Kindly check the DB");
                    }
                    else if (Debug_ini)
                    {
                        oLogger.LogInformationMessage("mid_alt_Swap_for_T_days after Interploation: " + mid_altccy_IR_for_T_days + "Ät Tenor T :" + tenor_days);
                        oLogger.LogInformationMessage("mid_USD_IR_for_T_days after interpolation : " + mid_USD_IR_for_T_days + "Ät Tenor T :" + tenor_days);

                    }
                    // USDPosition 1 multiplies the USD growth factor by the points factor;
                    // USDPosition 2 below divides by it. Any other USDPosition writes nothing for
                    // this day, though result still advances.
                    if (USDPosition == 1)
                    {
                        if (calculateContinuousSimple.Contains("Continuous"))
                        {
                            // Continuous form, with the result as a decimal: (r_usd/100·t/365 +
                            // ln(1 + pts/10^DecimalRate/mid_Spot))/(t/365). Example r_usd 5, t
                            // 365, pts 100, DecimalRate 4, mid_Spot 1.25: the points term is
                            // 0.008, ln(1.008) = 0.007968, and 0.05 + 0.007968 = 0.057968 is
                            // stored as 5.7968. The log argument must stay above 0, or the result
                            // is NaN or negative infinity.
                            mid_altccy_ir_for_T_days_BuySell_Final = (mid_USD_IR_for_T_days / 100 * tenor_days / 365 + Math.Log(1 + mid_altccy_IR_for_T_days / Math.Pow(10, DecimalRate) / mid_Spot)) / (tenor_days / 365);
                        }
                        else
                        {
                            // Simple form on a 360-day USD year: ((1 + r_usd/100·t/360)·(1 +
                            // pts/10^DecimalRate/mid_Spot) − 1)/(t/ALTCcy_Basis). Example r_usd 5,
                            // t 360, pts 100, DecimalRate 4, mid_Spot 1.25, basis 360: 1.05 ×
                            // 1.008 = 1.0584, minus 1 is 0.0584, stored as 5.84. A tenor_days of 0
                            // divides by zero and gives infinity or NaN, not an exception.
                            mid_altccy_ir_for_T_days_BuySell_Final = ((1 + (mid_USD_IR_for_T_days / 100) * tenor_days / 360) * (1 + (mid_altccy_IR_for_T_days / Math.Pow(10, DecimalRate)) / mid_Spot) - 1) / (tenor_days / ALTCcy_Basis);
                        }

                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("mid_altccy_ir_for_T_days after Calculation: " + mid_altccy_ir_for_T_days_BuySell_Final);
                        }
                        // All four CPFlag/BSFlag branches below make the same assignments, so what
                        // lands in IR1/IR2 depends only on originalUSDPosition and whichIRNeeded.
                        if ((string.Compare(CPFlag, "CALL", true) == 0) || (string.Compare(CPFlag, "OT1C", true) == 0) || (String.Compare(CPFlag, "OT2C", true) == 0) || (String.Compare(CPFlag, "UAIC", true) == 0) || (String.Compare(CPFlag, "DAOC", true) == 0))
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                // originalUSDPosition 0 writes only the requested side, as the
                                // decimal rate times 100; whichIRNeeded 3 or any other value
                                // writes nothing.
                                if (originalUSDPosition == 0 && whichIRNeeded == 1)
                                {
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition == 0 && whichIRNeeded == 2)
                                {
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition != 0)
                                {
                                    // The USD rate is stored as interpolated because it is already
                                    // in percent; the derived decimal rate is scaled by 100 to
                                    // match.
                                    IR1[result] = mid_USD_IR_for_T_days;
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                            }
                            else
                            {
                                if (originalUSDPosition == 0 && whichIRNeeded == 1)
                                {
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition == 0 && whichIRNeeded == 2)
                                {
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition != 0)
                                {
                                    IR1[result] = mid_USD_IR_for_T_days;
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                            }
                        }
                        else
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (originalUSDPosition == 0 && whichIRNeeded == 1)
                                {
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition == 0 && whichIRNeeded == 2)
                                {
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition != 0)
                                {
                                    IR1[result] = mid_USD_IR_for_T_days;
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                            }
                            else
                            {
                                if (originalUSDPosition == 0 && whichIRNeeded == 1)
                                {
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition == 0 && whichIRNeeded == 2)
                                {
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition != 0)
                                {
                                    IR1[result] = mid_USD_IR_for_T_days;
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                            }
                        }

                    }
                    else if (USDPosition == 2)
                    {
                        // Inverse relation for USDPosition 2: the continuous form subtracts the
                        // log term and the simple form divides by the points factor.
                        if (calculateContinuousSimple.Contains("Continuous"))
                        {
                            mid_altccy_ir_for_T_days_BuySell_Final = (mid_USD_IR_for_T_days / 100 * tenor_days / 365 - Math.Log(1 + mid_altccy_IR_for_T_days / Math.Pow(10, DecimalRate) / mid_Spot)) / (tenor_days / 365);
                        }
                        else
                        {
                            // Example r_usd 5, t 360, pts 100, DecimalRate 4, mid_Spot 1.25, basis
                            // 360: 1.05 / 1.008 = 1.041667, minus 1 is 0.041667, stored as 4.1667.
                            mid_altccy_ir_for_T_days_BuySell_Final = ((1 + (mid_USD_IR_for_T_days / 100) * tenor_days / 360) / (1 + (mid_altccy_IR_for_T_days / Math.Pow(10, DecimalRate)) / mid_Spot) - 1) / (tenor_days / ALTCcy_Basis);
                        }
                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("mid_altccy_ir_for_T_days after Calculation: " + mid_altccy_ir_for_T_days_BuySell_Final);
                        }
                        if ((string.Compare(CPFlag, "CALL", true) == 0) || (string.Compare(CPFlag, "OT1C", true) == 0) || (String.Compare(CPFlag, "OT2C", true) == 0) || (String.Compare(CPFlag, "UAIC", true) == 0) || (String.Compare(CPFlag, "DAOC", true) == 0))
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (originalUSDPosition == 0 && whichIRNeeded == 1)
                                {
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition == 0 && whichIRNeeded == 2)
                                {
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition != 0)
                                {
                                    // Sides swap relative to USDPosition 1: USD goes to IR2 and
                                    // the derived rate to IR1.
                                    IR2[result] = mid_USD_IR_for_T_days;
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                            }
                            else
                            {
                                if (originalUSDPosition == 0 && whichIRNeeded == 1)
                                {
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition == 0 && whichIRNeeded == 2)
                                {
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition != 0)
                                {
                                    IR2[result] = mid_USD_IR_for_T_days;
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                            }
                        }
                        else
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (originalUSDPosition == 0 && whichIRNeeded == 1)
                                {
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition == 0 && whichIRNeeded == 2)
                                {
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition != 0)
                                {
                                    IR2[result] = mid_USD_IR_for_T_days;
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                            }
                            else
                            {
                                if (originalUSDPosition == 0 && whichIRNeeded == 1)
                                {
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition == 0 && whichIRNeeded == 2)
                                {
                                    IR2[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                                else if (originalUSDPosition != 0)
                                {
                                    IR2[result] = mid_USD_IR_for_T_days;
                                    IR1[result] = mid_altccy_ir_for_T_days_BuySell_Final * 100;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Wraps any failure for this day; slots written for earlier days remain.
                    throw new PelroRioServiceException(ex);
                }
                result++;
            }
            return 1;
        }

        /// <summary>
        /// Builds a five-point smile. K gets strikes for the 0.1, 0.25, 0.75 and 0.9 deltas from
        /// the vols in Y, plus an ATM strike at K[2]; X then gets the absolute put deltas at those
        /// strikes. Also sets gbl_ForwardRate. Returns 1, or -1 if any strike solve throws; X, K
        /// and Y each need at least five slots.
        /// </summary>
        public double getDeltaVolSmile_V1(ref double[] X, ref double[] Y, ref double[] K, string CPFlag, string TSDFlag, string ccyPair
            , ref string PA_NPA_Flag, ref string delta_convention, ref string atm_convention, double S0, double r1, double r2
            , double T_Days, string UseSimpleIRForFwd, double Basis1, double Basis2, bool UseBisectionForStrike)
        {
            // Reset before getConventionTypes so the lookup starts from empty strings; any value
            // it leaves empty matches none of the case-insensitive comparisons below.
            PA_NPA_Flag = "";
            delta_convention = "";
            atm_convention = "";

            double f, Basis = 0;
            //Get the current delta convention from the DB
            Basis = getConventionTypes(ccyPair, TSDFlag, ref PA_NPA_Flag, ref delta_convention, ref atm_convention, T_Days);

            //Get the forward rate.
            string CalcFwdUsingFwdDays = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalCulateForwardRateUsingForwardDays", EntityId, "");
            // YES or Y in any case selects a simple-rate forward over gbl_Forward_days with each
            // side's basis; any other value selects exponential growth over T_Days/365.
            if (CalcFwdUsingFwdDays.ToUpper() == "YES" || CalcFwdUsingFwdDays.ToUpper() == "Y")
            {
                // Example S0 1.10, r2 0.05, r1 0.03, gbl_Forward_days 360, both bases 360:
                // 1.05/1.03 = 1.019417, so f = 1.121359.
                f = S0 * ((1 + r2 * gbl_Forward_days / Basis2) / (1 + r1 * gbl_Forward_days / Basis1));
            }
            else
            {
                // Example S0 1.10, r2 0.05, r1 0.03, T_Days 365: e^0.02 = 1.020201, so f =
                // 1.122221.
                f = S0 * System.Math.Exp((r2 - r1) * T_Days / 365);
            }
            // Published through gbl_ForwardRate before the strike solves. The FWD ATM branch below
            // can recompute f afterwards, and that later value is not copied here.
            gbl_ForwardRate = f;

            // Exact match after upper-casing, so only CALL in any case takes this path. Every
            // other CPFlag takes the put path, including OT1C, OT2C, UAIC and DAOC, which the rate
            // methods group with CALL. A null CPFlag throws outside any try.
            if (CPFlag.ToUpper() == "CALL")
            {
			    try 
			    {
					// Strike slots 0, 1, 3 and 4 pair with deltas 0.1, 0.25, 0.75 and 0.9 and with
					// the vol at the same index of Y; K[2] is left for the ATM step. Time is
					// passed in years as T_Days/365.0.
					K[0] = GetStrikeFromDelta_V1("C", PA_NPA_Flag, delta_convention, 0.1, S0, r1, r2,
						T_Days / 365.0, Y[0], UseBisectionForStrike);

					K[1] = GetStrikeFromDelta_V1("C", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2,
						T_Days / 365.0, Y[1], UseBisectionForStrike);

					K[3] = GetStrikeFromDelta_V1("C", PA_NPA_Flag, delta_convention, 0.75, S0, r1, r2,
						T_Days / 365.0, Y[3], UseBisectionForStrike);

					K[4] = GetStrikeFromDelta_V1("C", PA_NPA_Flag, delta_convention, 0.9, S0, r1, r2,
						T_Days / 365.0, Y[4], UseBisectionForStrike);
			    }
                catch
                {
                    // A failed solve returns with K partly filled and X untouched.
                    return (-1);
                }
        }
            else
        {
				//" Convert to Call Form
				Basis = getPutVols(Y);
				// getPutVols receives the Y array itself, so any change it makes to the vols is
				// what the strike solves and the delta step below use.
				try 
				{
					// The put path uses GetStrikeFromDelta with "P", not the _V1 solver used for
					// calls, at the same delta levels and Y indices.
					K[0] = GetStrikeFromDelta("P", PA_NPA_Flag, delta_convention, 0.1, S0, r1, r2,
						T_Days / 365.0, Y[0], UseBisectionForStrike);

					K[1] = GetStrikeFromDelta("P", PA_NPA_Flag, delta_convention, 0.25, S0, r1, r2,
						T_Days / 365.0, Y[1], UseBisectionForStrike);

					K[3] = GetStrikeFromDelta("P", PA_NPA_Flag, delta_convention, 0.75, S0, r1, r2,
						T_Days / 365.0, Y[3], UseBisectionForStrike);

					K[4] = GetStrikeFromDelta("P", PA_NPA_Flag, delta_convention, 0.9, S0, r1, r2,
						T_Days / 365.0, Y[4], UseBisectionForStrike);
			    }
                catch
                {
                    return (-1);
                }
            }
            ////' Determine the ATM strike\
            if (string.Compare(atm_convention, "SPOT", true) == 0)
                K[2] = S0;
            else if (string.Compare(atm_convention, "FWD", true) == 0)
            {
                // FWD keeps the forward computed above unless UseSimpleIRForFwd is Y or YES in any
                // case; then f is rebuilt with simple rates over T_Days, not gbl_Forward_days. If
                // atm_convention matches none of SPOT, FWD or ZERO_DELTA, K[2] keeps the caller's
                // value.
                if (string.Compare(UseSimpleIRForFwd, "Y", true) == 0 || string.Compare(UseSimpleIRForFwd, "YES", true) == 0)
                    f = S0 * (1 + r2 * T_Days / Basis2) / (1 + r1 * T_Days / Basis1);
                K[2] = f;
            }
            else if (string.Compare(atm_convention, "ZERO_DELTA", true) == 0)
            {
                // Zero-delta ATM shifts the forward by e^(±σ²T/2), with σ = Y[2] and T =
                // T_Days/365: up for NPA, down otherwise. Example σ 0.10, T_Days 365: e^0.005 =
                // 1.005013, so K[2] = 1.005013·f for NPA and f/1.005013 otherwise.
                if (string.Compare(PA_NPA_Flag, "NPA", true) == 0)
                    K[2] = f * System.Math.Exp(((Y[2] * Y[2]) / 2) * (T_Days / 365.0));
                else
                    K[2] = f * System.Math.Exp(-((Y[2] * Y[2]) / 2) * (T_Days / 365.0));
            }

            ////' Convert strike to delta.
            //' Ensure we are taking the deltas as positive numbers.
            if (string.Compare(PA_NPA_Flag, "NPA", true) == 0)
            {
                // Both branches of the NPA check compute the same thing: the absolute put delta at
                // each of the five strikes with its own vol. X therefore holds positive deltas
                // whichever CPFlag was given.
                X[0] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[0], T_Days / 365.0, r1, r2, Y[0]));
                X[1] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[1], T_Days / 365.0, r1, r2, Y[1]));
                X[2] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[2], T_Days / 365.0, r1, r2, Y[2]));
                X[3] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[3], T_Days / 365.0, r1, r2, Y[3]));
                X[4] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[4], T_Days / 365.0, r1, r2, Y[4]));
            }
            else
            {
                X[0] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[0], T_Days / 365.0, r1, r2, Y[0]));
                X[1] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[1], T_Days / 365.0, r1, r2, Y[1]));
                X[2] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[2], T_Days / 365.0, r1, r2, Y[2]));
                X[3] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[3], T_Days / 365.0, r1, r2, Y[3]));
                X[4] = Math.Abs(GeneralDelta(PA_NPA_Flag, delta_convention, "P", S0, K[4], T_Days / 365.0, r1, r2, Y[4]));
            }
            return 1;
        }
        /// <summary>
        /// Inserts one diagnostic row of smile and second-derivative values, all passed as strings,
        /// into Temp_DoubleDerivateValuesForVOl in the common database, with the server time added.
        /// Returns 1 if ExecuteSQL reports success and -1 if it reports failure; exceptions
        /// propagate.
        /// </summary>
        public int InsertDataDoubleDerivate(string BS_Pair, string Tenor, string Strike, string s10dc, string s25dc, string ATM
            , string s25dp, string s10dp, string Min_Strike, string Max_Strike, string Mid_Vol, string OptionPrice, string Numerator
            , string Denominator, string Double_Derivative, string butterflyArbitrageCounter)
        {
            Int32 result = (-1);
            IFINIQDBAccess objDBAccess = null;

            bool status = false;

            StringBuilder objSql = null;
            // Sixteen parameters, one per @ placeholder; GETDATE() fills the ninth value without a
            // parameter.
            IDbDataParameter[] dbParams = new IDbDataParameter[16];
            try
            {

                // The accessor and the table prefix read the common database name from two
                // different sources, DBN and PELRORIO_DBN.Instance().
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                objSql = new StringBuilder(); ;
                objSql.AppendLine("insert into ");

                // No column list follows the table name, so the 17 values bind by position and
                // must follow the table's column order: eight strings, the insert time, then eight
                // more strings.
                objSql.Append(PELRORIO_DBN.Instance().CommonDBName + "..Temp_DoubleDerivateValuesForVOl " + DB_Com_Methods.WRLC());
                objSql.Append("  Values ( ");
                objSql.Append(" @BS_Pair , @Tenor, @Strike, @s10dc, @s25dc, @ATM, @s25dp, @s10dp, ");
                objSql.Append(" GETDATE() ");
                objSql.Append(" , @Min_Strike,   @Max_Strike, @Mid_Vol, @OptionPrice, @Numerator,  @Denominator, @Double_Derivative, ");
                objSql.Append("  @butterflyArbitrageCounter ");
                objSql.Append("  ) ");
                dbParams[0] = new SqlParameter("@BS_Pair", BS_Pair);
                dbParams[1] = new SqlParameter("@Tenor", Tenor);
                dbParams[2] = new SqlParameter("@Strike", Strike);
                dbParams[3] = new SqlParameter("@s10dc", s10dc);
                dbParams[4] = new SqlParameter("@s25dc", s25dc);
                dbParams[5] = new SqlParameter("@ATM", ATM);
                dbParams[6] = new SqlParameter("@s25dp", s25dp);
                dbParams[7] = new SqlParameter("@s10dp", s10dp);

                dbParams[8] = new SqlParameter("@Min_Strike", Min_Strike);
                dbParams[9] = new SqlParameter("@Max_Strike", Max_Strike);
                dbParams[10] = new SqlParameter("@Mid_Vol", Mid_Vol);
                dbParams[11] = new SqlParameter("@OptionPrice", OptionPrice);
                dbParams[12] = new SqlParameter("@Numerator", Numerator);
                dbParams[13] = new SqlParameter("@Denominator", Denominator);
                dbParams[14] = new SqlParameter("@Double_Derivative", Double_Derivative);
                dbParams[15] = new SqlParameter("@butterflyArbitrageCounter", butterflyArbitrageCounter);

                // A false status gives -1; a thrown exception skips this and goes to the catch.
                status = objDBAccess.ExecuteSQL(objSql.ToString(), dbParams);
                if (!status)
                {
                    result = -1;
                }
                else
                {
                    result = 1;
                }

            }
            catch (Exception ex)
            {
                result = (-1);
                // Rethrows, so callers see the exception rather than the -1 set just before it.
                throw ex;
            }
            finally
            {
                objDBAccess = null;
                objSql = null;
                dbParams = null;
            }
            return result;
        }
        /// <summary>
        /// Sets the ArbirtrageExist column of every VolatilitySurface row in the rates database
        /// whose Pair equals pair, with both values bound as parameters.
        /// </summary>
        public int InsertArbitrageData(String AddArbirtrageExist, String pair)
        {
            Int32 result = (-1);
            IFINIQDBAccess objDBAccess = null;
            bool status = false;
            StringBuilder objSql = null;
            IDbDataParameter[] dbParams = new IDbDataParameter[2];
            try
            {

                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                objSql = new StringBuilder(); ;
                objSql.Append("Update  ");
                objSql.Append(PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface ");
                objSql.Append("set ArbirtrageExist = ");
                objSql.Append("@AddArbirtrageExist");
                objSql.Append(" where Pair = ");
                objSql.Append("@CcyPair");

                dbParams[0] = new SqlParameter("@AddArbirtrageExist", AddArbirtrageExist);
                dbParams[1] = new SqlParameter("@CcyPair", pair);
                status = objDBAccess.ExecuteSQL(objSql.ToString(), dbParams);
                // Set to 1 whatever ExecuteSQL reported, unlike InsertDataDoubleDerivate; only an
                // exception, rethrown by the catch, keeps 1 from being returned.
                result = 1;
            }
            catch (Exception ex)
            {
                result = (-1);
                throw ex;
            }
            finally
            {
                objDBAccess = null;
                objSql = null;
                dbParams = null;
            }
            return result;
        }
        /// <summary>
        /// Same update as InsertArbitrageData against VolatilitySurface, but it writes
        /// UseOldDeltaasixInterpolationMethod for the given pair.
        /// </summary>
        public int InsertInterpolationMethod(String UseOldDeltaasixInterpolationMethod, String pair)
        {
            Int32 result = (-1);
            IFINIQDBAccess objDBAccess = null;
            bool status = false;
            StringBuilder objSql = null;
            IDbDataParameter[] dbParams = new IDbDataParameter[2];
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                objSql = new StringBuilder(); ;
                objSql.Append("Update  ");
                objSql.Append(PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface ");
                objSql.Append("set UseOldDeltaasixInterpolationMethod = ");
                objSql.Append("@UseOldDeltaasixInterpolationMethod");
                objSql.Append(" where Pair = ");
                objSql.Append("@CcyPair");

                dbParams[0] = new SqlParameter("@UseOldDeltaasixInterpolationMethod", UseOldDeltaasixInterpolationMethod);
                dbParams[1] = new SqlParameter("@CcyPair", pair);
                status = objDBAccess.ExecuteSQL(objSql.ToString(), dbParams);
                // As in InsertArbitrageData, 1 is returned whatever status holds, and exceptions
                // are rethrown.
                result = 1;
            }
            catch (Exception ex)
            {
                result = (-1);
                throw ex;
            }
            finally
            {
                objDBAccess = null;
                objSql = null;
                dbParams = null;
            }
            return result;
        }
    }
}
