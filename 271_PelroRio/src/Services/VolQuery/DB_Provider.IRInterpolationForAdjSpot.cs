/*
 * Converts quoted USD interest rates and the other currency's swap points into bid/ask
 * money-market rates that start at spot, one pair for each forward date. A first loop calls
 * calculateIRUsingSwapPointsInterpolation_New once per quoted tenor of the other currency. It
 * files the two values returned into one of two local bid/ask array pairs, chosen by USDPosition,
 * originalUSDPosition, whichIRNeeded, CPFlag and BSFlag. A second loop interpolates the USD curve
 * and those arrays at each forward date, removes the today-to-spot stub, converts each continuous
 * rate to a simple rate and writes the pairs into the caller's IR1 and IR2. The first loop must
 * finish before the second starts, because the second reads every tenor the first filled. The
 * method also sets the instance field EntityId and uses the shared objNumericalFunctions and
 * oLogger members.
 */
using PelroRio.NDLib.Core.Com;
using System;

namespace PelroRio.Services.VolQuery
{
    internal partial class DB_Provider
    {
        /// <summary>
        /// Builds bid/ask interest rates for both currencies at each forward date in two passes.
        /// First, each quoted swap point tenor of the other currency is turned into a rate. Second,
        /// both curves are interpolated at each forward date plus the days to spot. Returns -1 for
        /// an unknown interpolation method and 1 otherwise. Results go into IR1 and IR2 as
        /// consecutive pairs, so each must hold at least 2 * IR_Day_Count entries.
        /// </summary>
        public double calculateIRUsingIRInterpolation_ForAdjSpot(double[] Quoted_USD_ir_Days, double[] bid_USD_ir_Quoted, double[] ask_USD_ir_Quoted, int USD_UBOUND, double[] Forward_Days, double[] alt_Quoted_Days, double[] bid_alt_Swap_Points_Quoted, double[] ask_alt_Swap_Points_Quoted, int Left_UBOUND, double DecimalRate, double ALTCcy_Basis, int USDPosition, double originalUSDPosition, int whichIRNeeded, string InterpolationMethod, double bid_Spot, double mid_Spot, double ask_Spot, int IR_Day_Count, string CPFlag, string BSFlag, int CcyCount, ref double[] IR1, ref double[] IR2, string Entity_Id, bool isO_N_Defined, bool isT_N_Defined, double todToSpotDays)
        {
            // This is the USD day-count basis used in the money-market conversion.
            double usdDayCountBasis = 360.0;
            // These hold the curve reads of the second pass. RATE1 and RATE2 are the USD bid and
            // ask at the forward date plus spot days, and RATE7 and RATE8 are the same at the spot
            // days alone. RATE3, RATE4, RATE9 and RATE10 come from the_alt_bid_IR_Quoted and
            // the_alt_ask_IR_Quoted, while RATE5, RATE6, RATE11 and RATE12 come from altAskIr and
            // altBidIr. Both method branches assign all twelve for every date, so no value carries
            // over from one date to the next.
            double RATE1 = 0.0;
            double RATE2 = 0.0;
            double RATE3 = 0.0;
            double RATE4 = 0.0;
            double RATE5 = 0.0;
            double RATE6 = 0.0;
            double RATE7 = 0.0;
            double RATE8 = 0.0;
            double RATE9 = 0.0;
            double RATE10 = 0.0;
            double RATE11 = 0.0;
            double RATE12 = 0.0;
            // index2 equals 2 * index1 at the top of every second-pass iteration, so date k uses
            // slots 2k and 2k + 1. For example, the third date (index1 = 2) writes slots 4 and 5.
            int index1 = 0;
            int index2 = 0;
            // index3 counts the other currency's quoted tenors in the first pass, from 0 up to
            // Left_UBOUND - 1.
            int index3 = 0;
            double forwardDay = 0.0;
            // This pair receives result1 and reaches IR1 only, through RATE15 and RATE16. It is
            // filled when USD is in position 2 from the start, or when originalUSDPosition is 0
            // and whichIRNeeded is 1. Tenors that no branch fills keep the initial 0.0.
            double[] the_alt_bid_IR_Quoted = new double[200];
            double[] the_alt_ask_IR_Quoted = new double[200];
            // This pair receives result2 and reaches IR2 only, through RATE17 and RATE18. It is
            // filled when USD is in position 1 from the start, or when originalUSDPosition is 0
            // and whichIRNeeded is anything other than 1.
            double[] altBidIr = new double[200];
            double[] altAskIr = new double[200];
            // These are the ref output buffers of the swap point routine. Only elements 0 and 1
            // are read, right after each call.
            double[] result1 = new double[10];
            double[] result2 = new double[10];
            double swapPointsResult = 0.0;
            // Convert.ToInt32 throws on text that is not numeric, which happens before any rate is
            // computed.
            this.EntityId = Convert.ToInt32(Entity_Id);
            // Tells the swap point routine to defer a tenor. It is set for the overnight tenor at
            // index 0 and the tom-next tenor at index 1 when those are defined. It is also set
            // when a tenor repeats the day count of the tenor before it. It is cleared after every
            // call so that it applies to a single tenor only.
            bool shouldBeDeferred = false;
            // First pass. It fills one alt rate per quoted tenor, which the second pass
            // interpolates. The working arrays hold 200 entries, so Left_UBOUND must not exceed
            // 200.
            while (index3 < Left_UBOUND)
            {
                // An exception in this first loop, such as alt_Quoted_Days holding fewer than
                // Left_UBOUND entries, is not caught by the try further down. That try covers only
                // the second loop, so such an exception reaches the caller unwrapped.
                if (index3 == 0)
                {
                    if (isO_N_Defined)
                        shouldBeDeferred = true;
                }
                if (index3 == 1)
                {
                    if (isT_N_Defined)
                        shouldBeDeferred = true;
                }
                // Two tenors with equal day counts would give an interval of zero length, so the
                // later one is deferred. The index-1 check applies only when tom-next is not
                // already defined.
                if ((!isT_N_Defined && index3 == 1 && alt_Quoted_Days[0] == alt_Quoted_Days[1]) || (index3 == 2 && alt_Quoted_Days[1] == alt_Quoted_Days[2]))
                    shouldBeDeferred = true;
                // result1 carries the other currency's rate when USD is in position 2, and result2
                // carries it when USD is in position 1. Element 0 and element 1 are assigned to
                // bid or ask according to option type and side.
                swapPointsResult = this.calculateIRUsingSwapPointsInterpolation_New(Quoted_USD_ir_Days, bid_USD_ir_Quoted, ask_USD_ir_Quoted, USD_UBOUND, alt_Quoted_Days[index3], alt_Quoted_Days, bid_alt_Swap_Points_Quoted, ask_alt_Swap_Points_Quoted, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, bid_Spot, mid_Spot, ask_Spot, 1, CPFlag, BSFlag, CcyCount, ref result1, ref result2, shouldBeDeferred);
                shouldBeDeferred = false;
                // The call-type flags are CALL, OT1C, OT2C, UAIC and DAOC, and the put-type flags
                // are PUT, DNT, DNT2, DAIP and UAOP. Comparisons ignore case. Any other CPFlag
                // leaves this tenor's entry at zero in this pass.
                if (USDPosition == 1 && originalUSDPosition == 1.0)
                {
                    // When USD is in position 1 from the start, only result2 is used and only
                    // altBidIr and altAskIr are written. A bought call sends element 0 to ask and
                    // element 1 to bid, and a sold call does the opposite.
                    if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 || string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                    {
                        if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            altAskIr[index3] = result2[0];
                            altBidIr[index3] = result2[1];
                        }
                        else
                        {
                            altBidIr[index3] = result2[0];
                            altAskIr[index3] = result2[1];
                        }
                    }
                    else if (string.Compare(CPFlag, "PUT", true) == 0 || string.Compare(CPFlag, "DNT", true) == 0 || (string.Compare(CPFlag, "DNT2", true) == 0 || string.Compare(CPFlag, "DAIP", true) == 0) || string.Compare(CPFlag, "UAOP", true) == 0)
                    {
                        // Puts reverse the call mapping: a bought put sends element 0 to bid, and
                        // a sold put sends it to ask.
                        if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            altBidIr[index3] = result2[0];
                            altAskIr[index3] = result2[1];
                        }
                        else
                        {
                            altAskIr[index3] = result2[0];
                            altBidIr[index3] = result2[1];
                        }
                    }
                }
                else if (USDPosition == 2 && originalUSDPosition == 2.0)
                {
                    // When USD is in position 2 from the start, the same call and put mapping
                    // applies, but it takes result1 and writes the_alt_bid_IR_Quoted and
                    // the_alt_ask_IR_Quoted.
                    if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 || string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                    {
                        if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            the_alt_ask_IR_Quoted[index3] = result1[0];
                            the_alt_bid_IR_Quoted[index3] = result1[1];
                        }
                        else
                        {
                            the_alt_bid_IR_Quoted[index3] = result1[0];
                            the_alt_ask_IR_Quoted[index3] = result1[1];
                        }
                    }
                    else if (string.Compare(CPFlag, "PUT", true) == 0 || string.Compare(CPFlag, "DNT", true) == 0 || (string.Compare(CPFlag, "DNT2", true) == 0 || string.Compare(CPFlag, "DAIP", true) == 0) || string.Compare(CPFlag, "UAOP", true) == 0)
                    {
                        if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            the_alt_bid_IR_Quoted[index3] = result1[0];
                            the_alt_ask_IR_Quoted[index3] = result1[1];
                        }
                        else
                        {
                            the_alt_ask_IR_Quoted[index3] = result1[0];
                            the_alt_bid_IR_Quoted[index3] = result1[1];
                        }
                    }
                }
                else if (originalUSDPosition == 0.0)
                {
                    // With no original USD position, whichIRNeeded alone picks the pair: 1 sends
                    // result1 into the_alt arrays, and any other value sends result2 into altBidIr
                    // and altAskIr. A USDPosition that disagrees with a nonzero
                    // originalUSDPosition, such as 2 with 1.0, matches none of the three branches
                    // and writes nothing for the tenor.
                    if (USDPosition == 1)
                    {
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 || string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (whichIRNeeded == 1)
                                {
                                    the_alt_ask_IR_Quoted[index3] = result1[0];
                                    the_alt_bid_IR_Quoted[index3] = result1[1];
                                }
                                else
                                {
                                    altAskIr[index3] = result2[0];
                                    altBidIr[index3] = result2[1];
                                }
                            }
                            else if (whichIRNeeded == 1)
                            {
                                the_alt_bid_IR_Quoted[index3] = result1[0];
                                the_alt_ask_IR_Quoted[index3] = result1[1];
                            }
                            else
                            {
                                altBidIr[index3] = result2[0];
                                altAskIr[index3] = result2[1];
                            }
                        }
                        else if (string.Compare(CPFlag, "PUT", true) == 0 || string.Compare(CPFlag, "DNT", true) == 0 || (string.Compare(CPFlag, "DNT2", true) == 0 || string.Compare(CPFlag, "DAIP", true) == 0) || string.Compare(CPFlag, "UAOP", true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (whichIRNeeded == 1)
                                {
                                    the_alt_bid_IR_Quoted[index3] = result1[0];
                                    the_alt_ask_IR_Quoted[index3] = result1[1];
                                }
                                else
                                {
                                    altBidIr[index3] = result2[0];
                                    altAskIr[index3] = result2[1];
                                }
                            }
                            else if (whichIRNeeded == 1)
                            {
                                the_alt_ask_IR_Quoted[index3] = result1[0];
                                the_alt_bid_IR_Quoted[index3] = result1[1];
                            }
                            else
                            {
                                altAskIr[index3] = result2[0];
                                altBidIr[index3] = result2[1];
                            }
                        }
                    }
                    else if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 || string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                    {
                        // For any USDPosition other than 1, the assignments below match the
                        // USDPosition == 1 block above case for case. So when originalUSDPosition
                        // is 0, the USDPosition test does not change what is stored, and an edit
                        // to one copy needs the same edit in the other to keep them alike.
                        if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            if (whichIRNeeded == 1)
                            {
                                the_alt_ask_IR_Quoted[index3] = result1[0];
                                the_alt_bid_IR_Quoted[index3] = result1[1];
                            }
                            else
                            {
                                altAskIr[index3] = result2[0];
                                altBidIr[index3] = result2[1];
                            }
                        }
                        else if (whichIRNeeded == 1)
                        {
                            the_alt_bid_IR_Quoted[index3] = result1[0];
                            the_alt_ask_IR_Quoted[index3] = result1[1];
                        }
                        else
                        {
                            altBidIr[index3] = result2[0];
                            altAskIr[index3] = result2[1];
                        }
                    }
                    else if (string.Compare(CPFlag, "PUT", true) == 0 || string.Compare(CPFlag, "DNT", true) == 0 || (string.Compare(CPFlag, "DNT2", true) == 0 || string.Compare(CPFlag, "DAIP", true) == 0) || string.Compare(CPFlag, "UAOP", true) == 0)
                    {
                        if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            if (whichIRNeeded == 1)
                            {
                                the_alt_bid_IR_Quoted[index3] = result1[0];
                                the_alt_ask_IR_Quoted[index3] = result1[1];
                            }
                            else
                            {
                                altBidIr[index3] = result2[0];
                                altAskIr[index3] = result2[1];
                            }
                        }
                        else if (whichIRNeeded == 1)
                        {
                            the_alt_ask_IR_Quoted[index3] = result1[0];
                            the_alt_bid_IR_Quoted[index3] = result1[1];
                        }
                        else
                        {
                            altAskIr[index3] = result2[0];
                            altBidIr[index3] = result2[1];
                        }
                    }
                }
                // The increment sits outside every branch, so a tenor that no branch writes still
                // moves the loop on.
                ++index3;
            }
            // Second pass, run once per forward date. index1 walks Forward_Days, while index2
            // advances by two because each date stores one bid/ask pair.
            for (; index1 < IR_Day_Count; ++index1)
            {
                // This read sits outside the try. If Forward_Days is shorter than IR_Day_Count,
                // the IndexOutOfRangeException reaches the caller unwrapped, unlike failures
                // inside the try.
                forwardDay = Forward_Days[index1];
                // The curves are read at the forward date shifted by the today-to-spot days,
                // because the quoted day counts are measured from today.
                double daysFromToday = forwardDay + todToSpotDays;
                // The try covers interpolation, conversion and the writes for one date. Because
                // the catch rethrows, any failure ends the whole method and later dates are not
                // processed.
                try
                {
                    if (string.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        // x holds the same value as daysFromToday.
                        double x = forwardDay + todToSpotDays;
                        // Linear_Interpolation is given the curve's upper bound in two argument
                        // slots, and the alt curves pass Left_UBOUND the same way.
                        RATE1 = this.objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, bid_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, x);
                        RATE2 = this.objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, ask_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, x);
                        // These are the USD bid and ask over the stub from today to spot. They are
                        // used later to take that stub out of RATE1 and RATE2.
                        RATE7 = this.objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, bid_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, todToSpotDays);
                        RATE8 = this.objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, ask_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, todToSpotDays);
                        // All four alt arrays are read against alt_Quoted_Days, so both first-pass
                        // pairs share the tenor grid of the swap points.
                        RATE3 = this.objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, the_alt_bid_IR_Quoted, Left_UBOUND, Left_UBOUND, x);
                        RATE4 = this.objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, the_alt_ask_IR_Quoted, Left_UBOUND, Left_UBOUND, x);
                        RATE9 = this.objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, the_alt_bid_IR_Quoted, Left_UBOUND, Left_UBOUND, todToSpotDays);
                        RATE10 = this.objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, the_alt_ask_IR_Quoted, Left_UBOUND, Left_UBOUND, todToSpotDays);
                        // RATE5 and RATE11 are read from the ask array and RATE6 and RATE12 from
                        // the bid array. RATE17 therefore derives from ask and RATE18 from bid,
                        // which sets the pair orders below.
                        RATE5 = this.objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, altAskIr, Left_UBOUND, Left_UBOUND, x);
                        RATE6 = this.objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, altBidIr, Left_UBOUND, Left_UBOUND, x);
                        RATE11 = this.objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, altAskIr, Left_UBOUND, Left_UBOUND, todToSpotDays);
                        RATE12 = this.objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, altBidIr, Left_UBOUND, Left_UBOUND, todToSpotDays);
                    }
                    else if (string.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        double x = forwardDay + todToSpotDays;
                        // CubicSpline takes the upper bound once. Otherwise its twelve reads match
                        // the LINEAR branch pair for pair.
                        RATE1 = this.objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, bid_USD_ir_Quoted, USD_UBOUND, x);
                        RATE2 = this.objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, ask_USD_ir_Quoted, USD_UBOUND, x);
                        RATE7 = this.objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, bid_USD_ir_Quoted, USD_UBOUND, todToSpotDays);
                        RATE8 = this.objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, ask_USD_ir_Quoted, USD_UBOUND, todToSpotDays);
                        RATE3 = this.objNumericalFunctions.CubicSpline(alt_Quoted_Days, the_alt_bid_IR_Quoted, Left_UBOUND, x);
                        RATE4 = this.objNumericalFunctions.CubicSpline(alt_Quoted_Days, the_alt_ask_IR_Quoted, Left_UBOUND, x);
                        RATE9 = this.objNumericalFunctions.CubicSpline(alt_Quoted_Days, the_alt_bid_IR_Quoted, Left_UBOUND, todToSpotDays);
                        RATE10 = this.objNumericalFunctions.CubicSpline(alt_Quoted_Days, the_alt_ask_IR_Quoted, Left_UBOUND, todToSpotDays);
                        RATE5 = this.objNumericalFunctions.CubicSpline(alt_Quoted_Days, altAskIr, Left_UBOUND, x);
                        RATE6 = this.objNumericalFunctions.CubicSpline(alt_Quoted_Days, altBidIr, Left_UBOUND, x);
                        RATE11 = this.objNumericalFunctions.CubicSpline(alt_Quoted_Days, altAskIr, Left_UBOUND, todToSpotDays);
                        RATE12 = this.objNumericalFunctions.CubicSpline(alt_Quoted_Days, altBidIr, Left_UBOUND, todToSpotDays);
                    }
                    else
                    {
                        // Any method other than LINEAR or CUBICSPLINE, compared without case,
                        // stops at once. Pairs written for earlier dates stay in IR1 and IR2.
                        this.oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingIRInterpolation::INFORMATION: INVALID INTERPOLATION METHOD.");
                        // InterpolationMethod is the same for every date, so an unknown method
                        // returns here on the first date, before any pair is written. If
                        // IR_Day_Count is 0 or less, the loop never runs and the method returns 1
                        // even for an unknown method.
                        return -1.0;
                    }
                    // A NaN rate is only logged and processing continues, so a NaN can reach IR1
                    // or IR2.
                    if (double.IsNaN(RATE1) || double.IsNaN(RATE2) || (double.IsNaN(RATE3) || double.IsNaN(RATE4)) || (double.IsNaN(RATE5) || double.IsNaN(RATE6)))
                        this.oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingIRInterpolation :: INFORMATION: INVALID INTERPOLATION METHOD.Kindly check the DB");
                    // Removes the today-to-spot stub so the rate covers spot to the forward date
                    // only: R = (R(T+s)*(T+s) - R(s)*s) / T. Example: T = 90, s = 2, R(92) = 5.0,
                    // R(2) = 4.0 gives (460 - 8) / 90 = 5.0222.
                    double RATE13 = (RATE1 * daysFromToday - RATE7 * todToSpotDays) / (daysFromToday - todToSpotDays);
                    // When todToSpotDays is 0, each adjusted rate equals its unadjusted read. For
                    // example, RATE13 = (RATE1 * T - RATE7 * 0) / T = RATE1.
                    double RATE14 = (RATE2 * daysFromToday - RATE8 * todToSpotDays) / (daysFromToday - todToSpotDays);
                    double RATE15 = (RATE3 * daysFromToday - RATE9 * todToSpotDays) / (daysFromToday - todToSpotDays);
                    double RATE16 = (RATE4 * daysFromToday - RATE10 * todToSpotDays) / (daysFromToday - todToSpotDays);
                    double RATE17 = (RATE5 * daysFromToday - RATE11 * todToSpotDays) / (daysFromToday - todToSpotDays);
                    double RATE18 = (RATE6 * daysFromToday - RATE12 * todToSpotDays) / (daysFromToday - todToSpotDays);
                    // This is the number of days from spot to the forward date. It is also the
                    // divisor above and below, so every Forward_Days entry must be non-zero for
                    // the results to be finite.
                    double spotToForwardDays = daysFromToday - todToSpotDays;
                    // Converts the continuous act/365 rate into a simple money-market rate on the
                    // currency's basis: (exp(r*t/365) - 1) * basis / t * 100. Example: r = 5, t =
                    // 90, basis 360 gives (exp(0.012329) - 1) * 4 * 100 = 4.962. The USD legs use
                    // 360 and the other currency uses ALTCcy_Basis.
                    double RATE13_2 = (Math.Exp(RATE13 / 100.0 * spotToForwardDays / 365.0) - 1.0) * usdDayCountBasis / spotToForwardDays * 100.0;
                    double RATE14_2 = (Math.Exp(RATE14 / 100.0 * spotToForwardDays / 365.0) - 1.0) * usdDayCountBasis / spotToForwardDays * 100.0;
                    // The other currency's legs use ALTCcy_Basis. Example: r = 5, t = 90 and basis
                    // 365 give (exp(0.012329) - 1) * 365 / 90 * 100 = 5.031, against 4.962 on the
                    // USD basis of 360.
                    double RATE15_2 = (Math.Exp(RATE15 / 100.0 * spotToForwardDays / 365.0) - 1.0) * ALTCcy_Basis / spotToForwardDays * 100.0;
                    double RATE16_2 = (Math.Exp(RATE16 / 100.0 * spotToForwardDays / 365.0) - 1.0) * ALTCcy_Basis / spotToForwardDays * 100.0;
                    double RATE17_2 = (Math.Exp(RATE17 / 100.0 * spotToForwardDays / 365.0) - 1.0) * ALTCcy_Basis / spotToForwardDays * 100.0;
                    double RATE18_2 = (Math.Exp(RATE18 / 100.0 * spotToForwardDays / 365.0) - 1.0) * ALTCcy_Basis / spotToForwardDays * 100.0;
                    // Each date writes at most one pair per array, using the same position tests
                    // as the first pass. Slots that a branch skips keep their earlier contents.
                    if (USDPosition == 1 && originalUSDPosition == 1.0)
                    {
                        // The USD rate is written only when CcyCount is 0. On other calls, that
                        // slot of IR1 or IR2 keeps whatever the caller passed in.
                        if (CcyCount == 0)
                        {
                            // In IR1 a bought call gives USD ask then bid, and a sold call gives
                            // bid then ask.
                            if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 || string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                            {
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    IR1[index2] = RATE14_2;
                                    IR1[index2 + 1] = RATE13_2;
                                }
                                else
                                {
                                    IR1[index2] = RATE13_2;
                                    IR1[index2 + 1] = RATE14_2;
                                }
                            }
                            else if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                // Unlike the first pass, this else takes every CPFlag that is not
                                // a call flag, not only the listed put flags. An unrecognised flag
                                // therefore writes the USD pair in put order here.
                                IR1[index2] = RATE13_2;
                                IR1[index2 + 1] = RATE14_2;
                            }
                            else
                            {
                                IR1[index2] = RATE14_2;
                                IR1[index2 + 1] = RATE13_2;
                            }
                        }
                        // These bid/ask labels undo those of the first pass. A bought call stored
                        // result2[0] as ask, and here it writes ask first. So for every listed
                        // call or put flag, the value built from result2[0] lands in the even slot
                        // IR2[index2] and the value from result2[1] lands in the odd slot.
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 || string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR2[index2] = RATE17_2;
                                IR2[index2 + 1] = RATE18_2;
                            }
                            else
                            {
                                IR2[index2] = RATE18_2;
                                IR2[index2 + 1] = RATE17_2;
                            }
                        }
                        else if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            IR2[index2] = RATE18_2;
                            IR2[index2 + 1] = RATE17_2;
                        }
                        else
                        {
                            IR2[index2] = RATE17_2;
                            IR2[index2 + 1] = RATE18_2;
                        }
                    }
                    else if (USDPosition == 2 && originalUSDPosition == 2.0)
                    {
                        // This mirrors the USD-in-position-1 case with the arrays swapped: USD
                        // rates go to IR2 and the other currency's rates go to IR1.
                        if (CcyCount == 0)
                        {
                            // The USD order here is the reverse of position 1: a bought call gives
                            // bid then ask in IR2, where position 1 gives ask then bid in IR1.
                            if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 || string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                            {
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    IR2[index2] = RATE13_2;
                                    IR2[index2 + 1] = RATE14_2;
                                }
                                else
                                {
                                    IR2[index2] = RATE14_2;
                                    IR2[index2 + 1] = RATE13_2;
                                }
                            }
                            else if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR2[index2] = RATE14_2;
                                IR2[index2 + 1] = RATE13_2;
                            }
                            else
                            {
                                IR2[index2] = RATE13_2;
                                IR2[index2 + 1] = RATE14_2;
                            }
                        }
                        // The same undoing of labels holds for result1. For example, a sold put
                        // stored result1[0] as ask in the first pass, and here it writes RATE16_2,
                        // the ask, into the even slot. So result1[0] always reaches IR1[index2]
                        // for the listed flags.
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 || string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR1[index2] = RATE16_2;
                                IR1[index2 + 1] = RATE15_2;
                            }
                            else
                            {
                                IR1[index2] = RATE15_2;
                                IR1[index2 + 1] = RATE16_2;
                            }
                        }
                        else if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            IR1[index2] = RATE15_2;
                            IR1[index2 + 1] = RATE16_2;
                        }
                        else
                        {
                            IR1[index2] = RATE16_2;
                            IR1[index2 + 1] = RATE15_2;
                        }
                    }
                    else if (originalUSDPosition == 0.0)
                    {
                        // With no original USD position, no USD rate is written and CcyCount plays
                        // no part. When whichIRNeeded is 1, only IR1 is written, from the_alt
                        // arrays. Any other value writes only IR2, from altBidIr and altAskIr.
                        if (USDPosition == 1)
                        {
                            if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 || string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                            {
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[index2] = RATE16_2;
                                        IR1[index2 + 1] = RATE15_2;
                                    }
                                    else
                                    {
                                        IR2[index2] = RATE17_2;
                                        IR2[index2 + 1] = RATE18_2;
                                    }
                                }
                                else if (whichIRNeeded == 1)
                                {
                                    IR1[index2] = RATE15_2;
                                    IR1[index2 + 1] = RATE16_2;
                                }
                                else
                                {
                                    IR2[index2] = RATE18_2;
                                    IR2[index2 + 1] = RATE17_2;
                                }
                            }
                            else if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (whichIRNeeded == 1)
                                {
                                    IR1[index2] = RATE15_2;
                                    IR1[index2 + 1] = RATE16_2;
                                }
                                else
                                {
                                    IR2[index2] = RATE18_2;
                                    IR2[index2 + 1] = RATE17_2;
                                }
                            }
                            else if (whichIRNeeded == 1)
                            {
                                IR1[index2] = RATE16_2;
                                IR1[index2 + 1] = RATE15_2;
                            }
                            else
                            {
                                IR2[index2] = RATE17_2;
                                IR2[index2 + 1] = RATE18_2;
                            }
                        }
                        else if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "OT1C", true) == 0 || string.Compare(CPFlag, "OT2C", true) == 0 || string.Compare(CPFlag, "UAIC", true) == 0 || string.Compare(CPFlag, "DAOC", true) == 0)
                        {
                            // These assignments repeat the USDPosition == 1 block above case for
                            // case.
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (whichIRNeeded == 1)
                                {
                                    IR1[index2] = RATE16_2;
                                    IR1[index2 + 1] = RATE15_2;
                                }
                                else
                                {
                                    IR2[index2] = RATE17_2;
                                    IR2[index2 + 1] = RATE18_2;
                                }
                            }
                            else if (whichIRNeeded == 1)
                            {
                                IR1[index2] = RATE15_2;
                                IR1[index2 + 1] = RATE16_2;
                            }
                            else
                            {
                                IR2[index2] = RATE18_2;
                                IR2[index2 + 1] = RATE17_2;
                            }
                        }
                        else if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            if (whichIRNeeded == 1)
                            {
                                IR1[index2] = RATE15_2;
                                IR1[index2 + 1] = RATE16_2;
                            }
                            else
                            {
                                IR2[index2] = RATE18_2;
                                IR2[index2 + 1] = RATE17_2;
                            }
                        }
                        else if (whichIRNeeded == 1)
                        {
                            IR1[index2] = RATE16_2;
                            IR1[index2 + 1] = RATE15_2;
                        }
                        else
                        {
                            IR2[index2] = RATE17_2;
                            IR2[index2 + 1] = RATE18_2;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure inside the loop, including an index outside IR1, IR2 or the
                    // quoted arrays, is rethrown as the service exception, so the caller sees a
                    // single exception type.
                    throw (new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex));
                }
                // index2 advances after the try, which keeps it at 2 * index1 for the next date.
                index2 += 2;
            }
            // This is reached after every date has been written, or at once when IR_Day_Count is 0
            // or less. In that case IR1 and IR2 are left untouched.
            return 1.0;
        }
    }
}
