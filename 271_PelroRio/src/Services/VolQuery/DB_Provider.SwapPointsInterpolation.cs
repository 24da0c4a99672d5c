/*
 * Turns interpolated USD interest-rate curves and swap-point curves into implied rates for the
 * other currency of a pair. Each public method interpolates its curves at T_days with the
 * numerical-functions helper, picking linear or cubic-spline by name. The three array-writing
 * methods then work in the forward factor, swap points scaled by 10^DecimalRate and divided by
 * spot, to add it to or take it out of the USD rate. Their results go into caller-owned IR1/IR2
 * arrays, two slots per pass, while the other two methods return raw interpolated values through
 * ref scalars. Each returns -1 when the name is neither LINEAR nor CUBICSPLINE, checked on the
 * first pass, and 1 after its passes finish.
 */
using System;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Security.Cryptography;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.VolQuery
{
    partial class DB_Provider
    {
        /// <summary>
        /// Builds bid and ask implied rates at T_days from a USD rate curve and a swap-point curve.
        /// USDPosition and originalUSDPosition choose whether the forward factor is added to or
        /// taken out of the USD rate. calculateContinuousSimple chooses continuous or simple
        /// compounding, and CPFlag and BSFlag decide which of the two values lands in the first
        /// slot of each output pair. Returns -1 for an unknown interpolation name, else 1.
        /// </summary>
        public double calculateIRUsingSwapPointsInterpolation(double[] Quoted_USD_ir_Days, double[] bid_USD_ir_Quoted, double[] ask_USD_ir_Quoted,
            int USD_UBOUND, double T_days, double[] alt_Quoted_Days, double[] bid_alt_Swap_Points_Quoted, double[] ask_alt_Swap_Points_Quoted, int Left_UBOUND,
            double DecimalRate, double ALTCcy_Basis, int USDPosition, double originalUSDPosition, int whichIRNeeded, string InterpolationMethod, double bid_Spot,
            double mid_Spot, double ask_Spot, int IR_Day_Count, string CPFlag, string BSFlag, int CcyCount, ref double[] IR1, ref double[] IR2,string calculateContinuousSimple)
        {
            // parityIR comes from the bid USD curve, baseIR from the ask USD curve, and swapPoints
            // and swapPoint2 from the bid and ask point curves. The zero defaults are always
            // overwritten before use, because the unknown-method branch returns first.
            double parityIR = 0, baseIR = 0, swapPoints = 0, swapPoint2 = 0;
            // resultCounter is the first of the two output slots written in a pass and grows by
            // two per pass. Any array written on every pass must therefore hold at least 2 ×
            // IR_Day_Count entries, or the write fails inside the try and is wrapped.
            int Day_Count = 0, resultCounter = 0;

            // Read once, before the loop. Only "YES" or "Y", compared after ToUpper so any case
            // works, switch every formula below to mid_Spot. Any other value, including the empty
            // default, uses bid_Spot and ask_Spot.
            string useMidSpotConfig = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("calculateIRUsingMidSpot", EntityId, "");
            // No statement in a pass reads Day_Count, so every pass interpolates the same inputs
            // at the same T_days and only the output slots move. An IR_Day_Count of zero or less
            // skips the loop and returns 1 with nothing written.
            for (Day_Count = 0; Day_Count < IR_Day_Count; Day_Count++)
            {
                try
                {
                    // The third argument true makes the match ignore case, so "linear" also
                    // selects this branch.
                    if (string.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        // The USD curve's count is passed twice to Linear_Interpolation, and the
                        // point curve below uses Left_UBOUND the same way.
                        parityIR = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, bid_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, T_days);
                        baseIR = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, ask_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, T_days);
                        // Bid points feed swapPoints and ask points feed swapPoint2. Which rate
                        // each is paired with depends on the position branch below.
                        swapPoints = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, bid_alt_Swap_Points_Quoted, Left_UBOUND, Left_UBOUND, T_days);
                        swapPoint2 = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, ask_alt_Swap_Points_Quoted, Left_UBOUND, Left_UBOUND, T_days);
                    }
                    else if (string.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        // CubicSpline takes a single count per curve: USD_UBOUND for rates and
                        // Left_UBOUND for swap points.
                        parityIR = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, bid_USD_ir_Quoted, USD_UBOUND, T_days);
                        baseIR = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, ask_USD_ir_Quoted, USD_UBOUND, T_days);
                        swapPoints = objNumericalFunctions.CubicSpline(alt_Quoted_Days, bid_alt_Swap_Points_Quoted, Left_UBOUND, T_days);
                        swapPoint2 = objNumericalFunctions.CubicSpline(alt_Quoted_Days, ask_alt_Swap_Points_Quoted, Left_UBOUND, T_days);
                    }
                    else
                    {
                        // Any other name ends the call on the first pass. No slot of IR1 or IR2 is
                        // written and the caller sees -1.
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingSwapPointsInterpolation::INFORMATION: INVALID INTERPOLATION METHOD.");
                        return -1;
                    }
                    // NaN values are only logged. The pass goes on, and NaN flows through the
                    // formulas into the output slots.
                    if (Double.IsNaN(parityIR) || Double.IsNaN(baseIR) || Double.IsNaN(swapPoints) || Double.IsNaN(swapPoint2))
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingSwapPointsInterpolation :: INFORMATION: INVALID INTERPOLATION Values .Kindly check the DB");
                    }

                    // Both hold a converted rate as a yearly fraction. They are multiplied by 100
                    // when stored so they match the percent-quoted inputs.
                    double simphalfBaseIR = 0;
                    double simphalfParityIR = 0;
                    // Both positions are 1: the other currency's rate is the USD rate combined
                    // with the forward factor 1 + points / 10^DecimalRate / spot.
                    if (USDPosition == 1 && originalUSDPosition == 1)
                    {
                        // Contains is case-sensitive, so only a value holding "Continuous" exactly
                        // picks the log formulas. Every other string, such as "continuous", takes
                        // the simple-interest branch.
                        if (calculateContinuousSimple.Contains("Continuous"))
                        {
                            if (useMidSpotConfig.ToUpper() == "YES" || useMidSpotConfig.ToUpper() == "Y")
                            {
                                // Continuous rate on a 365-day year: (r·T/365 + ln(1 +
                                // points/10^d/spot)) / (T/365). Take baseIR 5, T_days 365,
                                // swapPoints 50, DecimalRate 4 and mid_Spot 1.25. Then
                                // 50/10000/1.25 = 0.004, ln(1.004) ≈ 0.003992, and the result is
                                // 0.053992, stored later as 5.3992.
                                simphalfBaseIR = (baseIR / 100 * T_days / 365 + Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                       simphalfParityIR = (parityIR / 100 * T_days / 365 + Math.Log(1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                            }
                            else
                            {
                                 // Without the mid-spot setting, baseIR is paired with bid points
                                 // over bid_Spot, and parityIR with ask points over ask_Spot.
                                 simphalfBaseIR = (baseIR / 100 * T_days / 365 + Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / bid_Spot)) / (T_days / 365);
                        simphalfParityIR = (parityIR / 100 * T_days / 365 + Math.Log(1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / ask_Spot)) / (T_days / 365);
                            }
                        }
                        else
                        {
                            // Simple rates accrue USD on a 360-day year but annualise the result
                            // over ALTCcy_Basis.
                            if (useMidSpotConfig.ToUpper() == "YES" || useMidSpotConfig.ToUpper() == "Y")
                            {
                                // ((1 + r·T/360) × (1 + points/10^d/spot) − 1) / (T/ALTCcy_Basis).
                                // With parityIR 5, T_days 360, ALTCcy_Basis 360 and factor 1.004:
                                // (1.05 × 1.004 − 1) / 1 = 0.0542, stored as 5.42. A T_days of
                                // zero divides doubles by zero and gives NaN or infinity, not an
                                // exception.
                                simphalfParityIR = ((1.0 + parityIR / 100 * T_days / 360) * (1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / mid_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                            simphalfBaseIR = ((1.0 + baseIR / 100 * T_days / 360) * (1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                            }
                            else
                            {
                                // Same pairing as the continuous branch: parityIR with ask points
                                // over ask_Spot, and baseIR with bid points over bid_Spot.
                                simphalfParityIR = ((1.0 + parityIR / 100 * T_days / 360) * (1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / ask_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                            simphalfBaseIR = ((1.0 + baseIR / 100 * T_days / 360) * (1.0 + swapPoints / Math.Pow(10, DecimalRate) / bid_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                            }
                            
                        }
                        // Only when CcyCount is 0 are the raw, unconverted USD rates put into IR1.
                        // Any other value leaves IR1 as the caller passed it.
                        if (CcyCount == 0)
                        {
                            // CALL, OT1C, OT2C, UAIC and DAOC, matched ignoring case, take the
                            // call ordering. Every other flag takes the reverse ordering.
                            if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 ||
                                            string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                            {
                                // The ask-based baseIR goes first when the flag is a call with
                                // BSFlag BUY. It also goes first for a non-call with any other
                                // BSFlag. Otherwise parityIR goes first.
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    IR1[resultCounter] = baseIR;
                                    IR1[resultCounter + 1] = parityIR;
                                }
                                else
                                {
                                    IR1[resultCounter] = parityIR;
                                    IR1[resultCounter + 1] = baseIR;
                                }
                            }
                            else
                            {
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    IR1[resultCounter] = parityIR;
                                    IR1[resultCounter + 1] = baseIR;
                                }
                                else
                                {
                                    IR1[resultCounter] = baseIR;
                                    IR1[resultCounter + 1] = parityIR;
                                }
                            }

                        }
                        // IR2 is written whatever CcyCount is. It gets the converted rates in
                        // percent, ordered by the same rule as the IR1 block above.
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 ||
                                          string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR2[resultCounter] = simphalfBaseIR * 100;
                                IR2[resultCounter + 1] = simphalfParityIR * 100;
                            }
                            else
                            {
                                IR2[resultCounter] = simphalfParityIR * 100;
                                IR2[resultCounter + 1] = simphalfBaseIR * 100;
                            }
                        }
                        else
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR2[resultCounter] = simphalfParityIR * 100;
                                IR2[resultCounter + 1] = simphalfBaseIR * 100;
                            }
                            else
                            {
                                IR2[resultCounter] = simphalfBaseIR * 100;
                                IR2[resultCounter + 1] = simphalfParityIR * 100;
                            }
                        }
                    }
                    else if (USDPosition == 2 && originalUSDPosition == 2)
                    {
                        // Both positions are 2: the forward factor is taken out of the USD rate
                        // instead. Continuous rates subtract the log term and simple rates divide
                        // by the factor.
                        if (calculateContinuousSimple.Contains("Continuous"))
                        {
                            if (useMidSpotConfig.ToUpper() == "YES" || useMidSpotConfig.ToUpper() == "Y")
                        {
                        // With the inputs from the position-1 example, 0.05 − 0.003992 = 0.046008,
                        // stored as 4.6008.
                        simphalfParityIR = (parityIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                        simphalfBaseIR = (baseIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                             }
                            else
                            {
                                 // The pairing reverses that of position 1: parityIR goes with bid
                                 // points over bid_Spot, and baseIR with ask points over ask_Spot.
                                 simphalfParityIR = (parityIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / bid_Spot)) / (T_days / 365);
                        simphalfBaseIR = (baseIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / ask_Spot)) / (T_days / 365);
                            }
                        }
                        else
                        {
                            if (useMidSpotConfig.ToUpper() == "YES" || useMidSpotConfig.ToUpper() == "Y")
                            {
                                // ((1 + r·T/360) / (1 + points/10^d/spot) − 1) / (T/ALTCcy_Basis).
                                // With 5%, T_days 360, basis 360 and factor 1.004: 1.05 / 1.004 −
                                // 1 ≈ 0.045817, stored as about 4.5817.
                                simphalfParityIR = ((1 + parityIR / 100 * T_days / 360) / (1 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot) - 1) / (T_days / ALTCcy_Basis);
                            simphalfBaseIR = ((1 + baseIR / 100 * T_days / 360) / (1 + swapPoint2 / Math.Pow(10, DecimalRate) / mid_Spot) - 1) / (T_days / ALTCcy_Basis);
                            }
                            else
                            {
                            simphalfParityIR = ((1 + parityIR / 100 * T_days / 360) / (1 + swapPoints / Math.Pow(10, DecimalRate) / bid_Spot) - 1) / (T_days / ALTCcy_Basis);
                            simphalfBaseIR = ((1 + baseIR / 100 * T_days / 360) / (1 + swapPoint2 / Math.Pow(10, DecimalRate) / ask_Spot) - 1) / (T_days / ALTCcy_Basis);
                            }
                            

                        }
                        // Raw USD rates go to IR2 and converted ones to IR1, mirroring the
                        // position-1 branch. CcyCount still gates only the raw write.
                        if (CcyCount == 0)
                        {
                            if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 ||
                                            string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                            {
                                // The ordering flips against position 1. parityIR goes first for a
                                // call with BUY, or for a non-call with any other BSFlag;
                                // otherwise baseIR goes first.
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    IR2[resultCounter] = parityIR;
                                    IR2[resultCounter + 1] = baseIR;
                                }
                                else
                                {
                                    IR2[resultCounter] = baseIR;
                                    IR2[resultCounter + 1] = parityIR;
                                }
                            }
                            else
                            {
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    IR2[resultCounter] = baseIR;
                                    IR2[resultCounter + 1] = parityIR;
                                }
                                else
                                {
                                    IR2[resultCounter] = parityIR;
                                    IR2[resultCounter + 1] = baseIR;
                                }
                            }
                        }
                        // IR1 always gets the converted rates in percent, ordered by the same rule
                        // as the raw IR2 block.
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 ||
                                        string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR1[resultCounter] = simphalfParityIR * 100;
                                IR1[resultCounter + 1] = simphalfBaseIR * 100;
                            }
                            else
                            {
                                IR1[resultCounter] = simphalfBaseIR * 100;
                                IR1[resultCounter + 1] = simphalfParityIR * 100;
                            }
                        }
                        else
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR1[resultCounter] = simphalfBaseIR * 100;
                                IR1[resultCounter + 1] = simphalfParityIR * 100;
                            }
                            else
                            {
                                IR1[resultCounter] = simphalfParityIR * 100;
                                IR1[resultCounter + 1] = simphalfBaseIR * 100;
                            }
                        }
                    }
                    else
                    {
                        // Reached when the positions are neither 1/1 nor 2/2, and only an
                        // originalUSDPosition of exactly 0 writes anything. A pass with any other
                        // value, such as 1 with USDPosition 2, writes nothing but still advances
                        // resultCounter.
                        if (originalUSDPosition == 0)
                        {

                            // USDPosition 1 uses the adding formulas of the 1/1 branch.
                            if (USDPosition == 1)
                            {
                                if (calculateContinuousSimple.Contains("Continuous"))
                                {
                                    // The formulas and spot pairing repeat those of the 1/1
                                    // branch, so any change there has to be made here too.
                                    if (useMidSpotConfig.ToUpper() == "YES" || useMidSpotConfig.ToUpper() == "Y")
                                    {
                                    simphalfBaseIR = (baseIR / 100 * T_days / 365 + Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                        simphalfParityIR = (parityIR / 100 * T_days / 365 + Math.Log(1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                                    }
                                    else
                                    {
                                    simphalfBaseIR = (baseIR / 100 * T_days / 365 + Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / bid_Spot)) / (T_days / 365);
                        simphalfParityIR = (parityIR / 100 * T_days / 365 + Math.Log(1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / ask_Spot)) / (T_days / 365);
                                    }
                                }
                                else
                                {
                                    if (useMidSpotConfig.ToUpper() == "YES" || useMidSpotConfig.ToUpper() == "Y")
                                    {
                                        simphalfParityIR = ((1.0 + parityIR / 100 * T_days / 360) * (1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / mid_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                                    simphalfBaseIR = ((1.0 + baseIR / 100 * T_days / 360) * (1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                                    }
                                    else
                                    { 
                                    simphalfParityIR = ((1.0 + parityIR / 100 * T_days / 360) * (1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / ask_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                                    simphalfBaseIR = ((1.0 + baseIR / 100 * T_days / 360) * (1.0 + swapPoints / Math.Pow(10, DecimalRate) / bid_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                                    }
                                    

                                }
                                // Only one array is written, IR1 when whichIRNeeded is 1 and IR2
                                // for any other value. No raw USD rates are written on this path.
                                if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 ||
                                           string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                                {
                                    if (string.Compare(BSFlag, "BUY", true) == 0)
                                    {
                                        // For the same flags the two arrays take opposite orders.
                                        // A call with BUY puts the converted parityIR first in IR1
                                        // but the converted baseIR first in IR2.
                                        if (whichIRNeeded == 1)
                                        {
                                            IR1[resultCounter] = simphalfParityIR * 100;
                                            IR1[resultCounter + 1] = simphalfBaseIR * 100;
                                        }
                                        else
                                        {
                                            IR2[resultCounter] = simphalfBaseIR * 100;
                                            IR2[resultCounter + 1] = simphalfParityIR * 100;
                                        }
                                    }
                                    else
                                    {
                                        if (whichIRNeeded == 1)
                                        {

                                            IR1[resultCounter] = simphalfBaseIR * 100;
                                            IR1[resultCounter + 1] = simphalfParityIR * 100;
                                        }
                                        else
                                        {
                                         

                                            IR2[resultCounter] = simphalfParityIR * 100;
                                            IR2[resultCounter + 1] = simphalfBaseIR * 100;
                                        }

                                      
                                    }
                                }
                                else
                                {
                                    // Non-call flags reverse the call orders in each array. Under
                                    // BUY, IR1 starts with the converted baseIR and IR2 with the
                                    // converted parityIR.
                                    if (string.Compare(BSFlag, "BUY", true) == 0)
                                    {
                                        if (whichIRNeeded == 1)
                                        {
                                           
                                            IR1[resultCounter] = simphalfBaseIR * 100;
                                            IR1[resultCounter + 1] = simphalfParityIR * 100;
                                        }
                                        else
                                        {

                                            IR2[resultCounter] = simphalfParityIR * 100;
                                            IR2[resultCounter + 1] = simphalfBaseIR * 100;
                                        }
                                    }
                                    else
                                    {
                                        if (whichIRNeeded == 1)
                                        {

                                            IR1[resultCounter] = simphalfParityIR * 100;
                                            IR1[resultCounter + 1] = simphalfBaseIR * 100;
                                        }
                                        else
                                        {

                                            IR2[resultCounter] = simphalfBaseIR * 100;
                                            IR2[resultCounter + 1] = simphalfParityIR * 100;
                                        }

                                       
                                    }
                                }

                            }
                            else
                            { //USDPosition==2
                                // Entered for every USDPosition other than 1, including 0. The
                                // formulas and spot pairing repeat those of the 2/2 branch.
                                if (calculateContinuousSimple.Contains("Continuous"))
                                {
                                    if (useMidSpotConfig.ToUpper() == "YES" || useMidSpotConfig.ToUpper() == "Y")
                                    {
                                    simphalfParityIR = (parityIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                        simphalfBaseIR = (baseIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                                    }
                                    else
                                    {
                                    simphalfParityIR = (parityIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / bid_Spot)) / (T_days / 365);
                        simphalfBaseIR = (baseIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoint2 / Math.Pow(10, DecimalRate) / ask_Spot)) / (T_days / 365);
                                    }
                                }
                                else
                                {
                                    if (useMidSpotConfig.ToUpper() == "YES" || useMidSpotConfig.ToUpper() == "Y")
                                    {
                                    simphalfParityIR = ((1 + parityIR / 100 * T_days / 360) / (1 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot) - 1) / (T_days / ALTCcy_Basis);
                                    simphalfBaseIR = ((1 + baseIR / 100 * T_days / 360) / (1 + swapPoint2 / Math.Pow(10, DecimalRate) / mid_Spot) - 1) / (T_days / ALTCcy_Basis);
                                    }
                                    else
                                    {
                                    simphalfParityIR = ((1 + parityIR / 100 * T_days / 360) / (1 + swapPoints / Math.Pow(10, DecimalRate) / bid_Spot) - 1) / (T_days / ALTCcy_Basis);
                                    simphalfBaseIR = ((1 + baseIR / 100 * T_days / 360) / (1 + swapPoint2 / Math.Pow(10, DecimalRate) / ask_Spot) - 1) / (T_days / ALTCcy_Basis);
                                    }
                                }
                                // The slot ordering matches the USDPosition 1 half above exactly,
                                // so only the formulas differ between the two halves.
                                if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 ||
                                          string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                                {
                                    if (string.Compare(BSFlag, "BUY", true) == 0)
                                    {
                                        if (whichIRNeeded == 1)
                                        {
                                            IR1[resultCounter] = simphalfParityIR * 100;
                                            IR1[resultCounter + 1] = simphalfBaseIR * 100;
                                        }
                                        else
                                        {
                                            
                                            IR2[resultCounter] = simphalfBaseIR * 100;
                                            IR2[resultCounter + 1] = simphalfParityIR * 100;
                                        }
                                    }
                                    else
                                    {
                                        if (whichIRNeeded == 1)
                                        {

                                            IR1[resultCounter] = simphalfBaseIR * 100;
                                            IR1[resultCounter + 1] = simphalfParityIR * 100;
                                        }
                                        else
                                        {
                                            IR2[resultCounter] = simphalfParityIR * 100;
                                            IR2[resultCounter + 1] = simphalfBaseIR * 100;
                                        }
                                    }
                                }
                                else
                                {
                                    if (string.Compare(BSFlag, "BUY", true) == 0)
                                    {
                                        if (whichIRNeeded == 1)
                                        {

                                            IR1[resultCounter] = simphalfBaseIR * 100;
                                            IR1[resultCounter + 1] = simphalfParityIR * 100;
                                        }
                                        else
                                        {

                                            IR2[resultCounter] = simphalfParityIR * 100;
                                            IR2[resultCounter + 1] = simphalfBaseIR * 100;
                                        }
                                    }
                                    else
                                    {
                                        if (whichIRNeeded == 1)
                                        {
                                            IR1[resultCounter] = simphalfParityIR * 100;
                                            IR1[resultCounter + 1] = simphalfBaseIR * 100;
                                        }
                                        else
                                        {
                                            IR2[resultCounter] = simphalfBaseIR * 100;
                                            IR2[resultCounter + 1] = simphalfParityIR * 100;
                                       
                                        }


                                    }
                                }

                            }
                        }


                    }
                }
                catch (Exception ex)
                {
                    // Every failure inside a pass, including an index past the end of IR1 or IR2,
                    // is rethrown wrapped in PelroRioServiceException.
                    throw new PelroRioServiceException(ex);
                }
                // Reached only after a pass finishes without returning or throwing, and the only
                // place the slot index changes.
                resultCounter = resultCounter + 2;
            }

            // 1 means every pass ran. It says nothing about NaN values, which were only logged.
            return 1;
        }

        /// <summary>
        /// Interpolates the same four curves as the method above at T_days and returns them
        /// unconverted through IRBid, IRAsk, SwapBid and SwapAsk. No spot, position or flag
        /// argument changes the result. Returns -1 for an unknown interpolation name, else 1.
        /// </summary>
        public double calculateIRAndSwapPointsInterpolation(double[] Quoted_USD_ir_Days, double[] bid_USD_ir_Quoted, double[] ask_USD_ir_Quoted,
            int USD_UBOUND, double T_days, double[] alt_Quoted_Days, double[] bid_alt_Swap_Points_Quoted, double[] ask_alt_Swap_Points_Quoted, int Left_UBOUND,
            double DecimalRate, double ALTCcy_Basis, int USDPosition, double originalUSDPosition, int whichIRNeeded, string InterpolationMethod, double bid_Spot,
            double mid_Spot, double ask_Spot, int IR_Day_Count, string CPFlag, string BSFlag, int CcyCount, ref double IRBid, ref double IRAsk, ref double SwapBid, ref double SwapAsk
            )
        {
            double parityIR = 0, baseIR = 0, swapPoints = 0, swapPoint2 = 0;
            int Day_Count = 0, resultCounter = 0;

            // Each pass writes the same four ref values again. With IR_Day_Count of zero or less
            // they keep the caller's values and 1 is returned.
            for (Day_Count = 0; Day_Count < IR_Day_Count; Day_Count++)
            {
                try
                {
                    if (string.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        // The count arguments match the array-writing method, so both interpolate
                        // identical values from identical inputs.
                        parityIR = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, bid_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, T_days);
                        baseIR = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, ask_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, T_days);
                        swapPoints = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, bid_alt_Swap_Points_Quoted, Left_UBOUND, Left_UBOUND, T_days);
                        swapPoint2 = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, ask_alt_Swap_Points_Quoted, Left_UBOUND, Left_UBOUND, T_days);
                    }
                    else if (string.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        parityIR = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, bid_USD_ir_Quoted, USD_UBOUND, T_days);
                        baseIR = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, ask_USD_ir_Quoted, USD_UBOUND, T_days);
                        swapPoints = objNumericalFunctions.CubicSpline(alt_Quoted_Days, bid_alt_Swap_Points_Quoted, Left_UBOUND, T_days);
                        swapPoint2 = objNumericalFunctions.CubicSpline(alt_Quoted_Days, ask_alt_Swap_Points_Quoted, Left_UBOUND, T_days);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRAndSwapPointsInterpolation::INFORMATION: INVALID INTERPOLATION METHOD.");
                        // Returns before any ref value is set.
                        return -1;
                    }
                    // The check only logs, and the NaN values are still copied into the ref
                    // outputs below.
                    if (Double.IsNaN(parityIR) || Double.IsNaN(baseIR) || Double.IsNaN(swapPoints) || Double.IsNaN(swapPoint2))
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRAndSwapPointsInterpolation :: INFORMATION: INVALID INTERPOLATION Values .Kindly check the DB");
                    }

                    // Bid USD curve to IRBid, ask USD curve to IRAsk, bid points to SwapBid, ask
                    // points to SwapAsk.
                    IRBid = parityIR;
                    IRAsk = baseIR;
                    SwapBid = swapPoints;
                    SwapAsk = swapPoint2;
                } 
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }
                resultCounter = resultCounter + 2;
            }
            return 1;
        }

        /// <summary>
        /// Mid-rate variant that interpolates one mid USD curve and one mid point curve at T_days
        /// and converts with the continuous formula and mid_Spot. Each pass writes only the first
        /// slot of its pair in IR1/IR2; the second slot is never touched. Returns -1 for an unknown
        /// interpolation name, else 1.
        /// </summary>
        public double calculateIRUsingSwapPointsInterpolationUsingMid(double[] Quoted_USD_ir_Days, double[] mid_USD_ir_Quoted,
             int USD_UBOUND, double T_days, double[] alt_Quoted_Days, double[] mid_alt_Swap_Points_Quoted, int Left_UBOUND,
             double DecimalRate, double ALTCcy_Basis, int USDPosition, double originalUSDPosition, int whichIRNeeded,
             string InterpolationMethod, double mid_Spot, int IR_Day_Count, string CPFlag, string BSFlag, int CcyCount,
             ref double[] IR1, ref double[] IR2)
        {
            double MidIR = 0, swapPoints = 0;
            int Day_Count = 0, resultCounter = 0;
            // Day_Count only bounds the loop. resultCounter picks slots 0, 2, 4 …, so an array
            // written on every pass needs at least 2 × IR_Day_Count − 1 entries.
            for (Day_Count = 0; Day_Count < IR_Day_Count; Day_Count++)
            {
                try
                {
                    if (string.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        MidIR = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, T_days);
                        swapPoints = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, mid_alt_Swap_Points_Quoted, Left_UBOUND, Left_UBOUND, T_days);
                    }
                    else if (string.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        MidIR = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, T_days);
                        swapPoints = objNumericalFunctions.CubicSpline(alt_Quoted_Days, mid_alt_Swap_Points_Quoted, Left_UBOUND, T_days);
                    }
                    else
                    {
                        // Here the message is logged only when Debug_ini is true, and -1 is
                        // returned either way.
                        const string ERRORMSG = "FUNCTION NAME: PELRORIO_GET_IR_FROM_SWAP_POINTS::INFORMATION: INVALID INTERPOLATION METHOD.";

                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage(ERRORMSG);
                        }
                        return -1;
                    }
                    double simpleMidIR = 0;


                    // This method has no NaN check and no simple-compounding option, so the
                    // continuous formula is always used.
                    if (USDPosition == 1 && originalUSDPosition == 1)
                    {
                        // MidIR 5, T_days 365, swapPoints 50, DecimalRate 4 and mid_Spot 1.25 give
                        // ln(1.004) + 0.05 ≈ 0.053992, stored as 5.3992.
                        simpleMidIR = (Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot) + (MidIR / 100 * T_days) / 365) / (T_days / 365);
                        // The raw mid USD rate goes to IR1 only when CcyCount is 0. The converted
                        // rate goes to IR2 regardless.
                        if (CcyCount == 0)
                        {
                            IR1[resultCounter] = MidIR;
                        }

                            IR2[resultCounter] = simpleMidIR * 100;

                    }
                    else if (USDPosition == 2 && originalUSDPosition == 2)
                    {
                        // Subtracting form for USD in position 2. The same inputs give ≈ 0.046008,
                        // stored as 4.6008.
                        simpleMidIR = (MidIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);

                        // Mirrors position 1: the raw rate goes to IR2 when CcyCount is 0, and the
                        // converted rate always goes to IR1.
                        if (CcyCount == 0)
                        {
                            IR2[resultCounter] = MidIR;
                        }

                        IR1[resultCounter] = simpleMidIR * 100;

                    }
                    else
                    {
                        // A mismatched pair with originalUSDPosition other than 0 writes nothing
                        // in the pass.
                        if (originalUSDPosition == 0)
                        {

                            // USDPosition 1 adds the log term and any other value subtracts it.
                            // whichIRNeeded 1 picks IR1, anything else IR2. With one value per
                            // pass, CPFlag and BSFlag play no part.
                            if (USDPosition == 1)
                            {
                                // Same value as the 1/1 formula; the extra brackets do not change
                                // the result.
                                simpleMidIR = (Math.Log(1 + (swapPoints / Math.Pow(10, DecimalRate)) / mid_Spot) + ((MidIR / 100) * T_days) / 365) / (T_days / 365);

                                if (whichIRNeeded == 1)
                                {
                                    IR1[resultCounter] = simpleMidIR * 100;
                                }
                                else
                                {
                                    IR2[resultCounter] = simpleMidIR * 100;
                                }

                            }
                            else
                            {
                                simpleMidIR = (MidIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);

                                if (whichIRNeeded == 1)
                                {
                                    IR1[resultCounter] = simpleMidIR * 100;
                                }
                                else
                                {
                                    IR2[resultCounter] = simpleMidIR * 100;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }
                // Advances by two although only one slot is written per pass, so odd slots keep
                // the caller's values.
                resultCounter = resultCounter + 2;
            }
            return 1;
        }

        /// <summary>
        /// Mid-rate variant offering continuous or simple compounding, chosen by whether
        /// calculateContinuousSimple contains "Continuous". Results fill the first slot of each
        /// pair in IR1/IR2 under the same position, CcyCount and whichIRNeeded rules as the
        /// continuous-only mid method. Simple rates are annualised over ALTCcy_Basis. Returns -1
        /// for an unknown interpolation name, else 1.
        /// </summary>
        public double calculateIRUsingSwapPointsInterpolationUsingSimpleMidRates(double AltCcyBasis, double[] Quoted_USD_ir_Days, double[] mid_USD_ir_Quoted,
            int USD_UBOUND, double T_days, double[] alt_Quoted_Days, double[] mid_alt_Swap_Points_Quoted, int Left_UBOUND,
            double DecimalRate, double ALTCcy_Basis, int USDPosition, double originalUSDPosition, int whichIRNeeded,
            string InterpolationMethod, double mid_Spot, int IR_Day_Count, string CPFlag, string BSFlag, int CcyCount, ref double[] IR1,
            ref double[] IR2,string calculateContinuousSimple)
        {
            // Left unassigned here. The compiler accepts the later reads because the
            // unknown-method branch returns before them.
            double MidIR;
            double swapPoints;
            int Day_Count, resultCounter = 0;
            // Passes are identical and resultCounter steps by two, so an array written on every
            // pass needs at least 2 × IR_Day_Count − 1 entries.
            for (Day_Count = 0; Day_Count < IR_Day_Count; Day_Count++)
            {
                try
                {
                    if (string.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        MidIR = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, T_days);
                        swapPoints = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, mid_alt_Swap_Points_Quoted, Left_UBOUND, Left_UBOUND, T_days);
                    }
                    else if (string.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        MidIR = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, mid_USD_ir_Quoted, USD_UBOUND, T_days);
                        swapPoints = objNumericalFunctions.CubicSpline(alt_Quoted_Days, mid_alt_Swap_Points_Quoted, Left_UBOUND, T_days);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingSwapPointsInterpolationUsingSimpleMidRates::INFORMATION: INVALID INTERPOLATION METHOD.");
                        return -1;
                    }
                    double simpleMidIR = 0;
                    // Logged only; NaN goes on into the stored rates.
                    if (Double.IsNaN(MidIR) || Double.IsNaN(swapPoints))
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingSwapPointsInterpolationUsingSimpleMidRates :: INFORMATION: INVALID INTERPOLATION Values .Kindly check the DB");
                    }
                    if (USDPosition == 1 && originalUSDPosition == 1)
                    {
                        if (calculateContinuousSimple.Contains("Continuous"))
                        {
                            // Continuous form on a 365-day year, as in the bid/ask method, with
                            // mid_Spot in place of both spots.
                            simpleMidIR = (MidIR / 100 * T_days / 365 + Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);    
                        }
                        else
                        {
                            // Simple form with 360-day USD accrual and annualising over
                            // ALTCcy_Basis. MidIR 5, T_days 360, basis 365 and factor 1.004 give
                            // (1.05 × 1.004 − 1) / (360/365) ≈ 0.054953, stored as about 5.4953.
                            simpleMidIR = ((1.0 + MidIR / 100 * T_days / 360) * (1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot) - 1.0) / (T_days / ALTCcy_Basis);    
                        }
                        // The raw mid USD rate goes to IR1 only when CcyCount is 0. The converted
                        // rate goes to IR2 always.
                        if (CcyCount == 0)
                        {
                            IR1[resultCounter] = MidIR;
                        }
                        IR2[resultCounter] = simpleMidIR * 100;
                    }
                    else if (USDPosition == 2 && originalUSDPosition == 2)
                    {
                        if (calculateContinuousSimple.Contains("Continuous"))
                        {
                            simpleMidIR = (MidIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                        }
                        else
                        {
                            // Position 2 divides by the forward factor. With basis 360 the same
                            // inputs give 1.05 / 1.004 − 1 ≈ 0.045817, stored as about 4.5817.
                            simpleMidIR = ((1.0 + MidIR / 100 * T_days / 360) / (1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                        }
                        // Mirrors position 1: the raw rate goes into IR2 and the converted rate
                        // into IR1.
                        if (CcyCount == 0)
                        {
                            IR2[resultCounter] = MidIR;
                        }
                        IR1[resultCounter] = simpleMidIR * 100;
                    }
                    else
                    {
                        // Only originalUSDPosition 0 writes; other mismatched pairs leave the pass
                        // empty.
                        if (originalUSDPosition == 0)
                        {
                            // USDPosition 1 takes the adding or multiplying formulas. Any other
                            // value takes the subtracting or dividing ones.
                            if (USDPosition == 1)
                            {
                                if (calculateContinuousSimple.Contains("Continuous"))
                                {
                                    simpleMidIR = (MidIR / 100 * T_days / 365 + Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                                }
                                else
                                {
                                    simpleMidIR = ((1.0 + MidIR / 100 * T_days / 360) * (1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                                }
                                // whichIRNeeded 1 sends the single converted rate to IR1, and any
                                // other value sends it to IR2.
                                if (whichIRNeeded == 1)
                                {
                                    IR1[resultCounter] = simpleMidIR * 100;
                                }
                                else
                                {
                                    IR2[resultCounter] = simpleMidIR * 100;
                                }
                            }
                            else
                            {
                                if (calculateContinuousSimple.Contains("Continuous"))
                                {
                                    simpleMidIR = (MidIR / 100 * T_days / 365 - Math.Log(1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot)) / (T_days / 365);
                                }
                                else
                                {
                                    simpleMidIR = ((1.0 + MidIR / 100 * T_days / 360) / (1.0 + swapPoints / Math.Pow(10, DecimalRate) / mid_Spot) - 1.0) / (T_days / ALTCcy_Basis);
                                }
                                if (whichIRNeeded == 1)
                                {
                                    IR1[resultCounter] = simpleMidIR * 100;
                                }
                                else
                                {
                                    IR2[resultCounter] = simpleMidIR * 100;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }
                // Advances by two with one slot written per pass.
                resultCounter = resultCounter + 2;
            }
            // Reached after all passes, or at once when IR_Day_Count is zero or less.
            return 1;
        }
        /// <summary>
        /// Interpolates the mid USD curve and the mid point curve at T_days and returns them
        /// unconverted through IR and Swap. No spot, position or flag argument changes the result.
        /// Returns -1 for an unknown interpolation name, else 1.
        /// </summary>
        public double calculateIRAndSwapPointsInterpolationUsingSimpleMidRates(double AltCcyBasis, double[] Quoted_USD_ir_Days, double[] mid_USD_ir_Quoted,
            int USD_UBOUND, double T_days, double[] alt_Quoted_Days, double[] mid_alt_Swap_Points_Quoted, int Left_UBOUND,
            double DecimalRate, double ALTCcy_Basis, int USDPosition, double originalUSDPosition, int whichIRNeeded,
            string InterpolationMethod, double mid_Spot, int IR_Day_Count, string CPFlag, string BSFlag, int CcyCount,
            ref double IR, ref double Swap)
        {
            double MidIR = 0, swapPoints = 0;
            int Day_Count = 0, resultCounter = 0;
            for (Day_Count = 0; Day_Count < IR_Day_Count; Day_Count++)
            {
                try
                {
                    if (string.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        // Counts here are each day array's length from LINQ Count(), not
                        // USD_UBOUND or Left_UBOUND, so the UBOUND arguments do not affect this
                        // method.
                        MidIR = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, mid_USD_ir_Quoted, Quoted_USD_ir_Days.Count(), Quoted_USD_ir_Days.Count(), T_days);
                        swapPoints = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, mid_alt_Swap_Points_Quoted, alt_Quoted_Days.Count(), alt_Quoted_Days.Count(), T_days);
                    }
                    else if (string.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        // The spline also takes its counts from the day arrays' lengths.
                        MidIR = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, mid_USD_ir_Quoted, Quoted_USD_ir_Days.Count(), T_days);
                        swapPoints = objNumericalFunctions.CubicSpline(alt_Quoted_Days, mid_alt_Swap_Points_Quoted, alt_Quoted_Days.Count(), T_days);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRAndSwapPointsInterpolationUsingSimpleMidRates::INFORMATION: INVALID INTERPOLATION METHOD.");
                        // Returns before IR and Swap are set.
                        return -1;
                    }

                    // Set before the NaN check, so a NaN result is logged and still returned to
                    // the caller.
                    IR = MidIR;
                    Swap = swapPoints;

                     if (Double.IsNaN(MidIR) || Double.IsNaN(swapPoints))
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRAndSwapPointsInterpolationUsingSimpleMidRates :: INFORMATION: INVALID INTERPOLATION METHOD.Kindly check the DB");
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }
                resultCounter = resultCounter + 2;
            }
            // Each pass overwrote IR and Swap with the same values; 1 is returned after the loop.
            return 1;
        }

    }
}
