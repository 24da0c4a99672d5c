/*
 * Two DB_Provider methods turn quoted USD interest rates and a second currency's quoted swap
 * points into bid/ask rate pairs for each requested forward day. Each first walks the alt pillars
 * and calls a per-pillar helper (calculateIRUsingSwapPointsInterpolation or
 * calculateIRAndSwapPointsInterpolation) to get implied values on alt_Quoted_Days. It then loops
 * over Forward_Days, interpolating linearly or by cubic spline, and writes two values per day into
 * the caller's IR1 and IR2 arrays. Which array is written, and whether bid or ask comes first,
 * depends on USDPosition, originalUSDPosition, whichIRNeeded, CPFlag and BSFlag. The first method
 * assigns the shared EntityId field, and the second reads that field for its mid-spot setting.
 */
using System;
using System.Linq;
using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.VolQuery
{
    partial class DB_Provider
    {
        /*function to calculate Interest Rate using interpolation.*/
        public double calculateIRUsingIRInterpolation(
            double[] Quoted_USD_ir_Days,
            double[] bid_USD_ir_Quoted,
            double[] ask_USD_ir_Quoted,
            int USD_UBOUND,
            double[] Forward_Days,
            double[] alt_Quoted_Days,
            double[] bid_alt_Swap_Points_Quoted,
            double[] ask_alt_Swap_Points_Quoted,
            int Left_UBOUND,
            double DecimalRate,
            double ALTCcy_Basis,
            int USDPosition,
            double originalUSDPosition,
            int whichIRNeeded,
            string InterpolationMethod,
            double bid_Spot,
            double mid_Spot,
            double ask_Spot,
            int IR_Day_Count,
            string CPFlag,
            string BSFlag,
            int CcyCount,
            ref double[] IR1,
            ref double[] IR2,
            string calculateContinuousSimple,
            string Entity_Id
            )
        {
            // Returns 1 after filling IR1/IR2, or -1 when InterpolationMethod is neither LINEAR
            // nor CUBICSPLINE. Results are written in pairs: forward day j fills index 2j and
            // 2j+1, so IR1 and IR2 must each hold at least 2 * IR_Day_Count entries. For
            // IR_Day_Count = 3 the writes reach index 5. When IR_Day_Count is 0, nothing is
            // interpolated or checked and 1 is returned, even for an unknown method.
            double secsPerday;
            double bid_ir1=0d;
            double ask_ir1 = 0;
            double bid_ir2 = 0;
            double ask_ir2 = 0;
            double bid_swpPt_l=0;
            double ask_swpPt_l = 0;
            int i, j;
            int ii = 0;
            // Fixed 200-slot per-pillar curves. alt_ir1 and alt_ir2 later give bid_ir2/ask_ir2,
            // and bid_alt_ir1/ask_alt_ir1 give the two swap-point values. The pillar loop indexes
            // them by i, so Left_UBOUND above 200 throws IndexOutOfRangeException. Slots that no
            // branch writes stay 0.0 but are still passed to the interpolators.
            double[] alt_ir1 = new double[200];
            double[] alt_ir2 = new double[200];
            double[] bid_alt_ir1 = new double[200];
            double[] ask_alt_ir1 = new double[200];
            // Ten-slot buffers passed by ref to the per-pillar helper: its bid pair comes back in
            // bid_alt_ir2 and its ask pair in ask_alt_ir2, and only elements 0 and 1 are read.
            // They are reused for every pillar, so each iteration reads whatever the latest call
            // left in them.
            double[] bid_alt_ir2 = new double[10];
            double[] ask_alt_ir2 = new double[10];
            double midCalcDiffer;
            bool calculateIRUsingMid = false;
           //Bug_346018: To switch over to calculate IR based on Mid
            string calculateIRUsingMidFlag = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalculateIRUsingMid", 0, "");
            // Only a value beginning with an upper-case Y sets the flag, because StartsWith is
            // case-sensitive here; a value such as yes leaves it false.
            if (calculateIRUsingMidFlag.StartsWith("Y") == true)
            {
                calculateIRUsingMid = true;
            }
            // Stores the entity in the shared EntityId field, which
            // calculateIRAndSwapInterpolationUsingSimpleBidAskIR uses to look up its mid-spot
            // setting. Convert.ToInt32 throws FormatException on non-numeric text and returns 0
            // for null. This runs outside the try block, so such an exception is not wrapped in
            // PelroRioServiceException.
            EntityId = System.Convert.ToInt32(Entity_Id);
            //Get IRs of ALT Ccy with respect to remaining USD as USDPosition has USD otherwise ALTCcy(Calling Function Logic)
            for (i = 0; i < Left_UBOUND; i++)
            {
                // Each quoted alt pillar is priced at its own day, alt_Quoted_Days[i], with the
                // forward count fixed at 1. The helper therefore yields one bid pair and one ask
                // pair for just that tenor, which the branches below copy into the per-pillar
                // curves.
                midCalcDiffer = calculateIRUsingSwapPointsInterpolation(Quoted_USD_ir_Days,
                        bid_USD_ir_Quoted,
                        ask_USD_ir_Quoted,
                        USD_UBOUND,
                        alt_Quoted_Days[i],
                        alt_Quoted_Days,
                        bid_alt_Swap_Points_Quoted,
                        ask_alt_Swap_Points_Quoted,
                        Left_UBOUND,
                        DecimalRate,
                        ALTCcy_Basis,
                        USDPosition,
                        originalUSDPosition,
                        whichIRNeeded,
                        InterpolationMethod,
                        bid_Spot,
                        mid_Spot,
                        ask_Spot,
                        1,
                        CPFlag,
                        BSFlag,
                        CcyCount,
                        ref bid_alt_ir2,
                        ref ask_alt_ir2,
                        calculateContinuousSimple
                        );

               

                // Chooses which of the four per-pillar curves receive this pillar's helper output.
                // Only the exact combinations USDPosition 1 with 1.0 and USDPosition 2 with 2.0
                // are handled here, and originalUSDPosition 0.0 is handled further down. Any other
                // combination writes nothing, leaving this pillar at 0.0 in every curve.
                if (USDPosition == 1 && originalUSDPosition == 1.0)
                {
                    // Call-type flags (CALL, OT1C, OT2C, UAIC, DAOC) and put-type flags (PUT, DNT,
                    // DNT2, DAIP, UAOP) are compared ignoring case. A CPFlag in neither group
                    // skips the pillar here. In the output stage later, by contrast, any flag that
                    // is not call-type takes the put path.
                    if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                    {
                        // In this branch only the helper's ask pair is used, and only
                        // bid_alt_ir1/ask_alt_ir1 are filled; these later become
                        // bid_swpPt_l/ask_swpPt_l for IR2. A call buy sends element 0 to
                        // bid_alt_ir1 and element 1 to ask_alt_ir1, and a call sell swaps them.
                        if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            bid_alt_ir1[i] = ask_alt_ir2[0];
                            ask_alt_ir1[i] = ask_alt_ir2[1];
                        }
                        else
                        {
                            ask_alt_ir1[i] = ask_alt_ir2[0];
                            bid_alt_ir1[i] = ask_alt_ir2[1];
                        }
                    }
                    else if (string.Compare(CPFlag, "PUT", true) == 0 || string.Compare(CPFlag,"DNT",true) ==0 || string.Compare(CPFlag,"DNT2",true) ==0 || string.Compare(CPFlag,"DAIP",true) == 0 || string.Compare(CPFlag,"UAOP",true) ==0)
                    {
                        // Puts mirror calls: a put buy takes the call-sell ordering and a put sell
                        // takes the call-buy ordering.
                        if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            ask_alt_ir1[i] = ask_alt_ir2[0];
                            bid_alt_ir1[i] = ask_alt_ir2[1];
                        }
                        else
                        {
                            bid_alt_ir1[i] = ask_alt_ir2[0];
                            ask_alt_ir1[i] = ask_alt_ir2[1];
                        }
                    }
                }
                else if (USDPosition == 2 && originalUSDPosition == 2.0)
                {
                    // With USD in position 2, only the helper's bid pair is used, feeding alt_ir1
                    // and alt_ir2, which later give bid_ir2/ask_ir2 for IR1. A call buy sends
                    // element 0 to alt_ir2 and element 1 to alt_ir1.
                    if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                    {
                        if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            alt_ir2[i] = bid_alt_ir2[0];
                            alt_ir1[i] = bid_alt_ir2[1];
                        }
                        else
                        {
                                alt_ir1[i] = bid_alt_ir2[0];
                                alt_ir2[i] = bid_alt_ir2[1];
                        }
                    }
                    else if (string.Compare(CPFlag, "PUT", true) == 0 || string.Compare(CPFlag,"DNT",true) ==0 || string.Compare(CPFlag,"DNT2",true) ==0 || string.Compare(CPFlag,"DAIP",true) == 0 || string.Compare(CPFlag,"UAOP",true) ==0)
                    {
                        // Put orderings here are the reverse of the call orderings for the same
                        // BSFlag, as in the position-1 branch.
                        if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            alt_ir1[i] = bid_alt_ir2[0];
                            alt_ir2[i] = bid_alt_ir2[1];
                        }
                        else
                        {
                            alt_ir2[i] = bid_alt_ir2[0];
                            alt_ir1[i] = bid_alt_ir2[1];
                        }
                    }
                }
                else if (originalUSDPosition == 0.0)
                {
                    // With originalUSDPosition 0.0, whichIRNeeded decides which curve pair a
                    // pillar fills. A value of 1 fills alt_ir1/alt_ir2 from the bid pair (used for
                    // IR1). Any other value fills bid_alt_ir1/ask_alt_ir1 from the ask pair (used
                    // for IR2). Only one of the two curve pairs is filled per call.
                    if (USDPosition == 1)
                    {
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                // Call buy with whichIRNeeded 1 uses the same ordering as the
                                // USDPosition 2 call-buy branch: element 0 to alt_ir2, element 1
                                // to alt_ir1.
                                if (whichIRNeeded == 1)
                                {
                                    alt_ir2[i] = bid_alt_ir2[0];
                                    alt_ir1[i] = bid_alt_ir2[1];
                                }
                                else
                                {
                                    // Same ordering as the position-1 call buy: ask element 0 to
                                    // bid_alt_ir1, element 1 to ask_alt_ir1.
                                    bid_alt_ir1[i] = ask_alt_ir2[0];
                                    ask_alt_ir1[i] = ask_alt_ir2[1];
                                }
                            }
                            else
                            {
                                if (whichIRNeeded == 1)
                                {
                                    alt_ir1[i] = bid_alt_ir2[0];
                                    alt_ir2[i] = bid_alt_ir2[1];
                                }
                                else
                                {
                                    ask_alt_ir1[i] = ask_alt_ir2[0];
                                    bid_alt_ir1[i] = ask_alt_ir2[1];
                                }
                            }
                        }
                        else if (string.Compare(CPFlag, "PUT", true) == 0 || string.Compare(CPFlag,"DNT",true) ==0 || string.Compare(CPFlag,"DNT2",true) ==0 || string.Compare(CPFlag,"DAIP",true) == 0 || string.Compare(CPFlag,"UAOP",true) ==0)
                        {
                            // Put orderings here are the call orderings with BUY and SELL
                            // exchanged, for both values of whichIRNeeded.
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (whichIRNeeded == 1)
                                {
                                    alt_ir1[i] = bid_alt_ir2[0];
                                    alt_ir2[i] = bid_alt_ir2[1];
                                }
                                else
                                {
                                    ask_alt_ir1[i] = ask_alt_ir2[0];
                                    bid_alt_ir1[i] = ask_alt_ir2[1];
                                }
                            }
                            else
                            {
                                if (whichIRNeeded == 1)
                                {
                                    alt_ir2[i] = bid_alt_ir2[0];
                                    alt_ir1[i] = bid_alt_ir2[1];
                                }
                                else
                                {
                                    bid_alt_ir1[i] = ask_alt_ir2[0];
                                    ask_alt_ir1[i] = ask_alt_ir2[1];
                                }
                            }
                        }
                    }
                    else
                    {
                        // Runs for any USDPosition other than 1 under originalUSDPosition 0.0. Its
                        // assignments match the USDPosition 1 block above case for case, so both
                        // blocks must change together.
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (whichIRNeeded == 1)
                                {
                                    alt_ir2[i] = bid_alt_ir2[0];
                                    alt_ir1[i] = bid_alt_ir2[1];
                                }
                                else
                                {
                                    bid_alt_ir1[i] = ask_alt_ir2[0];
                                    ask_alt_ir1[i] = ask_alt_ir2[1];
                                }
                            }
                            else
                            {
                                if (whichIRNeeded == 1)
                                {
                                    alt_ir1[i] = bid_alt_ir2[0];
                                    alt_ir2[i] = bid_alt_ir2[1];
                                }
                                else
                                {
                                    ask_alt_ir1[i] = ask_alt_ir2[0];
                                    bid_alt_ir1[i] = ask_alt_ir2[1];
                                }
                            }
                        }
                        else if (string.Compare(CPFlag, "PUT", true) == 0 || string.Compare(CPFlag,"DNT",true) ==0 || string.Compare(CPFlag,"DNT2",true) ==0 || string.Compare(CPFlag,"DAIP",true) == 0 || string.Compare(CPFlag,"UAOP",true) ==0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (whichIRNeeded == 1)
                                {
                                    alt_ir1[i] = bid_alt_ir2[0];
                                    alt_ir2[i] = bid_alt_ir2[1];
                                }
                                else
                                {
                                    ask_alt_ir1[i] = ask_alt_ir2[0];
                                    bid_alt_ir1[i] = ask_alt_ir2[1];
                                }
                            }
                            else
                            {
                                if (whichIRNeeded == 1)
                                {
                                    alt_ir2[i] = bid_alt_ir2[0];
                                    alt_ir1[i] = bid_alt_ir2[1];
                                }
                                else
                                {
                                    bid_alt_ir1[i] = ask_alt_ir2[0];
                                    ask_alt_ir1[i] = ask_alt_ir2[1];
                                }
                            }
                        }
                    }
                }
            }

            // Second stage: for each requested forward day, interpolate the USD quotes and the
            // four per-pillar curves at that day, then write one pair into IR1 or IR2. The pair
            // index ii advances by 2 after each day, whichever array was written.
            for (j = 0; j < IR_Day_Count; j++)
            {
                // secsPerday takes the raw Forward_Days value. It is the x-coordinate for
                // interpolation and, in the continuous conversion, both the t in t/365 and a
                // divisor. A value of 0 makes the continuous formulas 0/0 = NaN, which the NaN
                // check does not catch because that check runs before the conversion.
                secsPerday = Forward_Days[j];

                // Any exception from interpolation or output writing, including an IR1/IR2 index
                // past its end, is rethrown as a PelroRioServiceException built from the caught
                // exception.
                try
                {
                    // The method name is matched against LINEAR or CUBICSPLINE ignoring case. All
                    // six values are computed every day, although each output branch uses only
                    // some of them. Curves that the pillar loop never filled are interpolated over
                    // their zero entries.
                    if (string.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        // The USD bid/ask rates interpolate directly from the quoted USD curve.
                        // bid_ir2/ask_ir2 come from alt_ir1/alt_ir2, and the swap-point values
                        // come from bid_alt_ir1/ask_alt_ir1, all sampled at alt_Quoted_Days.
                        bid_ir1 = objNumericalFunctions.
                            Linear_Interpolation(Quoted_USD_ir_Days,
                            bid_USD_ir_Quoted,
                            USD_UBOUND,
                            USD_UBOUND,
                            secsPerday);

                        ask_ir1 =
                            objNumericalFunctions.
                            Linear_Interpolation(Quoted_USD_ir_Days,
                            ask_USD_ir_Quoted,
                            USD_UBOUND,
                            USD_UBOUND,
                            secsPerday);

                        bid_ir2 = objNumericalFunctions.
                            Linear_Interpolation(alt_Quoted_Days,
                            alt_ir1,
                            Left_UBOUND,
                            Left_UBOUND,
                            secsPerday);

                        ask_ir2 =
                            objNumericalFunctions.
                            Linear_Interpolation(alt_Quoted_Days,
                            alt_ir2,
                            Left_UBOUND,
                            Left_UBOUND,
                            secsPerday);

                        bid_swpPt_l = objNumericalFunctions.
                            Linear_Interpolation(alt_Quoted_Days,
                            bid_alt_ir1,
                            Left_UBOUND,
                            Left_UBOUND,
                            secsPerday);

                        ask_swpPt_l =
                            objNumericalFunctions.
                            Linear_Interpolation(alt_Quoted_Days,
                            ask_alt_ir1,
                            Left_UBOUND,
                            Left_UBOUND,
                            secsPerday);
                    }
                    else if (string.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        // CubicSpline takes the same arrays with one count argument, where
                        // Linear_Interpolation is given the count twice.
                        bid_ir1 = objNumericalFunctions.
                            CubicSpline(Quoted_USD_ir_Days,
                            bid_USD_ir_Quoted,
                            USD_UBOUND,
                            secsPerday);

                        ask_ir1 =
                            objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days,
                            ask_USD_ir_Quoted,
                            USD_UBOUND,
                            secsPerday);

                        bid_ir2 = objNumericalFunctions.
                            CubicSpline(alt_Quoted_Days,
                            alt_ir1,
                            Left_UBOUND,
                            secsPerday);

                        ask_ir2 =
                            objNumericalFunctions.CubicSpline(alt_Quoted_Days,
                            alt_ir2,
                            Left_UBOUND,
                            secsPerday);

                        bid_swpPt_l = objNumericalFunctions.
                            CubicSpline(alt_Quoted_Days,
                            bid_alt_ir1,
                            Left_UBOUND,
                            secsPerday);

                        ask_swpPt_l =
                            objNumericalFunctions.CubicSpline(alt_Quoted_Days,
                            ask_alt_ir1,
                            Left_UBOUND,
                            secsPerday);
                    }
                    else
                    {
                        // An unknown method stops on the first day, before anything is written to
                        // IR1 or IR2, and returns -1 instead of throwing.
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingIRInterpolation::INFORMATION: INVALID INTERPOLATION METHOD.");
                        return -1;
                    }
                    // NaN results are only logged. Execution continues, and the NaN values are
                    // converted and stored in IR1/IR2 like any other value.
                    if (Double.IsNaN(bid_ir1) || Double.IsNaN(ask_ir1) || Double.IsNaN(bid_ir2) || Double.IsNaN(ask_ir2) || Double.IsNaN(bid_swpPt_l) || Double.IsNaN(ask_swpPt_l))
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingIRInterpolation :: INFORMATION: INVALID INTERPOLATION Values .Kindly check the DB");
                    }
                    // When the mode text contains Continuous (a case-sensitive test), each
                    // interpolated percent rate r, compounded continuously over t/365, becomes a
                    // simple rate: (e^(r/100 * t/365) - 1) * basis / t * 100. The USD pair uses a
                    // basis of 360 and the alt pairs use ALTCcy_Basis. Example: r = 5, t = 365
                    // gives e^0.05 - 1 = 0.051271, and times 360/365 that is 0.050569, so 5.0569;
                    // with ALTCcy_Basis 365 it is 5.1271.
                    if (calculateContinuousSimple.Contains("Continuous") == true)
                    {
                        bid_ir1 = (Math.Exp(bid_ir1/100 * secsPerday / 365.0) - 1) * 360.0 / secsPerday * 100;

                        ask_ir1 = (Math.Exp(ask_ir1/100 * secsPerday / 365.0) - 1) * 360.0 / secsPerday * 100;

                        bid_ir2 = (Math.Exp(bid_ir2/100 * secsPerday / 365.0) -1) * ALTCcy_Basis/ secsPerday * 100;

                        ask_ir2 = (Math.Exp(ask_ir2/100 * secsPerday / 365.0) - 1) * ALTCcy_Basis / secsPerday * 100;

                        bid_swpPt_l = (Math.Exp(bid_swpPt_l/100 * secsPerday / 365.0) - 1) * ALTCcy_Basis / secsPerday * 100;

                        ask_swpPt_l = (Math.Exp(ask_swpPt_l/100 * secsPerday / 365.0) -1) * ALTCcy_Basis / secsPerday * 100;
                    }
                    // With USD in position 1 on both counts, IR1 carries the USD pair and IR2 the
                    // swap-point pair. The USD pair is written only when CcyCount is 0; for any
                    // other CcyCount, IR1 keeps whatever the caller put there.
                    if (USDPosition == 1 && originalUSDPosition == 1.0)
                    {
                        if (CcyCount == 0)
                        {
                            // A call buy puts ask first and a call sell puts bid first. For flags
                            // that are not call-type the ordering flips, so a put buy writes bid
                            // then ask.
                            if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                            {
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    IR1[ii] = ask_ir1;
                                    IR1[ii + 1] = bid_ir1;
                                }
                                else
                                {
                                    IR1[ii] = bid_ir1;
                                    IR1[ii + 1] = ask_ir1;
                                }
                            }
                            else if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR1[ii] = bid_ir1;
                                IR1[ii + 1] = ask_ir1;
                            }
                            else
                            {
                                IR1[ii] = ask_ir1;
                                IR1[ii + 1] = bid_ir1;
                            }
                        }
                        // IR2 takes the opposite ordering to IR1 for the same flags: a call buy
                        // writes the bid swap-point value first, and a non-call buy writes ask
                        // first.
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR2[ii] = bid_swpPt_l;
                                IR2[ii + 1] = ask_swpPt_l;
                            }
                            else
                            {
                                IR2[ii] = ask_swpPt_l;
                                IR2[ii + 1] = bid_swpPt_l;
                            }
                        }
                        else if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            IR2[ii] = ask_swpPt_l;
                            IR2[ii + 1] = bid_swpPt_l;
                        }
                        else
                        {
                            IR2[ii] = bid_swpPt_l;
                            IR2[ii + 1] = ask_swpPt_l;
                        }
                    }
                    else if (USDPosition == 2 && originalUSDPosition == 2.0)
                    {
                        // Position 2 mirrors position 1 with the arrays exchanged. The USD pair
                        // goes to IR2, again only when CcyCount is 0, and the alt pair
                        // bid_ir2/ask_ir2 goes to IR1.
                        if (CcyCount == 0)
                        {
                            if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                            {
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    IR2[ii] = bid_ir1;
                                    IR2[ii + 1] = ask_ir1;
                                }
                                else
                                {
                                    IR2[ii] = ask_ir1;
                                    IR2[ii + 1] = bid_ir1;
                                }
                            }
                            else if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR2[ii] = ask_ir1;
                                IR2[ii + 1] = bid_ir1;
                            }
                            else
                            {
                                IR2[ii] = bid_ir1;
                                IR2[ii + 1] = ask_ir1;
                            }
                        }
                        // IR1 takes the alt pair here: a call buy writes ask_ir2 first, a non-call
                        // buy writes bid_ir2 first, and SELL reverses each.
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                IR1[ii] = ask_ir2;
                                IR1[ii + 1] = bid_ir2;
                            }
                            else
                            {
                                IR1[ii] = bid_ir2;
                                IR1[ii + 1] = ask_ir2;
                            }
                        }
                        else if (string.Compare(BSFlag, "BUY", true) == 0)
                        {
                            IR1[ii] = bid_ir2;
                            IR1[ii + 1] = ask_ir2;
                        }
                        else
                        {
                            IR1[ii] = ask_ir2;
                            IR1[ii + 1] = bid_ir2;
                        }
                    }
                    else if (originalUSDPosition == 0.0)
                    {
                        // With originalUSDPosition 0.0, each call fills only one array.
                        // whichIRNeeded 1 writes the alt pair into IR1, and any other value writes
                        // the swap-point pair into IR2, matching the curves the pillar loop
                        // filled.
                        if (USDPosition == 1)
                        {
                            if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                            {
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    // Call buy: IR1 gets ask_ir2 then bid_ir2, and IR2 gets
                                    // bid_swpPt_l then ask_swpPt_l. Each other case reverses or
                                    // repeats these orderings following the same call/BSFlag
                                    // pattern.
                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[ii] = ask_ir2;
                                        IR1[ii + 1] = bid_ir2;
                                    }
                                    else
                                    {
                                        IR2[ii] = bid_swpPt_l;
                                        IR2[ii + 1] = ask_swpPt_l;
                                    }
                                }
                                else
                                {
                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[ii] = bid_ir2;
                                        IR1[ii + 1] = ask_ir2;
                                    }
                                    else
                                    {
                                        IR2[ii] = ask_swpPt_l;
                                        IR2[ii + 1] = bid_swpPt_l;
                                    }
                                }
                            }
                            else if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (whichIRNeeded == 1)
                                {
                                    IR1[ii] = bid_ir2;
                                    IR1[ii + 1] = ask_ir2;
                                }
                                else
                                {
                                    IR2[ii] = ask_swpPt_l;
                                    IR2[ii + 1] = bid_swpPt_l;
                                }
                            }
                            else
                            {
                                if (whichIRNeeded == 1)
                                {
                                    IR1[ii] = ask_ir2;
                                    IR1[ii + 1] = bid_ir2;
                                }
                                else
                                {
                                    IR2[ii] = bid_swpPt_l;
                                    IR2[ii + 1] = ask_swpPt_l;
                                }
                            }
                        }
                        else
                        {
                            if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                            {
                                if (string.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[ii] = ask_ir2;
                                        IR1[ii + 1] = bid_ir2;
                                    }
                                    else
                                    {
                                        IR2[ii] = bid_swpPt_l;
                                        IR2[ii + 1] = ask_swpPt_l;
                                    }
                                }
                                else
                                {
                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[ii] = bid_ir2;
                                        IR1[ii + 1] = ask_ir2;
                                    }
                                    else
                                    {
                                        IR2[ii] = ask_swpPt_l;
                                        IR2[ii + 1] = bid_swpPt_l;
                                    }
                                }
                            }
                            else if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if (whichIRNeeded == 1)
                                {
                                    IR1[ii] = bid_ir2;
                                    IR1[ii + 1] = ask_ir2;
                                }
                                else
                                {
                                    IR2[ii] = ask_swpPt_l;
                                    IR2[ii + 1] = bid_swpPt_l;
                                }
                            }
                            else
                            {
                                // The orderings in this branch and in the USDPosition 1 branch
                                // are the same. Keep them in step
                                // deliberately when editing.
                                if (whichIRNeeded == 1)
                                {
                                    IR1[ii] = ask_ir2;
                                    IR1[ii + 1] = bid_ir2;
                                }
                                else
                                {
                                    IR2[ii] = bid_swpPt_l;
                                    IR2[ii + 1] = ask_swpPt_l;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
                }
                // Moves to the next output pair after every day, even if that day's branch wrote
                // nothing, so pair positions always line up with Forward_Days indexes.
                ii = ii + 2;
            }
            // Returns 1 once all days are processed, even if NaN values were logged along the way.
            return 1;         
        }
        /* Function calculateIRAndSwapInterpolationUsingSimpleBidAskIR to calculate interest rate and swap points.This is used if Bid and Ask Quotes are used for its Interest Rates*/
        public double calculateIRAndSwapInterpolationUsingSimpleBidAskIR(
            double[] Quoted_USD_ir_Days,
            double[] bid_USD_ir_Quoted,
            double[] ask_USD_ir_Quoted,
            int USD_UBOUND,
            double[] Forward_Days,
            double[] alt_Quoted_Days,
            double[] bid_alt_Swap_Points_Quoted,
            double[] ask_alt_Swap_Points_Quoted,
            int Left_UBOUND,
            double DecimalRate,
            double ALTCcy_Basis,
            int USDPosition,
            double originalUSDPosition,
            int whichIRNeeded,
            string InterpolationMethod,
            double bid_Spot,
            double mid_Spot,
            double ask_Spot,
            int IR_Day_Count,
            string CPFlag,
            string BSFlag,
            int CcyCount,
            ref double[] IR1,
            ref double[] IR2,
            string calculateContinuousSimple,
            string Entity_ID
            )
        {
            // Rather than interpolating implied curves, this method interpolates USD bid/ask rates
            // and swap points at each forward day. It then combines them with the spot through
            // interest-parity formulas to get the other currency's rates. It returns 1 on success
            // and -1 for an unknown InterpolationMethod. As in calculateIRUsingIRInterpolation,
            // forward day j goes to IR1/IR2 at 2j and 2j+1.
            double secsPerday;
            double bid_ir1 = 0;
            double ask_ir1 = 0;
            double ir1 = 0;
            double ir2 = 0;
            double bid_swpPt_l = 0;
            double ask_swpPt_l = 0;
            int i, j;
            int ii = 0;
            // Per-pillar arrays sized exactly Left_UBOUND, matching the counts passed to the
            // interpolators. The helper fills every element through ref, and the day loop
            // interpolates bid_alt_ir1 and ask_alt_ir1.
            double[] alt_ir1 = new double[Left_UBOUND];
            double[] alt_ir2 = new double[Left_UBOUND];
            double[] bid_alt_ir1 = new double[Left_UBOUND];
            double[] ask_alt_ir1 = new double[Left_UBOUND];
            double midCalcDiffer;
            bool calculateIRUsingMid = false;
            //Bug_346018: To switch over to calculate IR based on Mid
            string calculateIRUsingMidFlag = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalculateIRUsingMid", 0, "");
            if (calculateIRUsingMidFlag.StartsWith("Y") == true)
            {
                calculateIRUsingMid = true;
            }
            // Mid-spot switch, looked up under the EntityId field. This method does not assign
            // that field, so the lookup uses the value last stored, for example by
            // calculateIRUsingIRInterpolation. The later tests upper-case the text and compare it
            // with YES or Y, so yes, y and Yes all choose mid_Spot; any other value uses bid_Spot
            // or ask_Spot.
            string calculateIRUsingMidSpot= PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("calculateIRUsingMidSpot", EntityId, "");
            //Get IRs of ALT Ccy with respect to remaining USD as USDPosition has USD otherwise ALTCcy(Calling Function Logic)
            for (i = 0; i < Left_UBOUND; i++)
            {
              
                // The helper receives each pillar's own day and writes its four results straight
                // into slot i of alt_ir1, alt_ir2, bid_alt_ir1 and ask_alt_ir1 through ref array
                // elements. No copying or flag-based ordering is needed here.
                midCalcDiffer = calculateIRAndSwapPointsInterpolation(Quoted_USD_ir_Days,
                        bid_USD_ir_Quoted,
                        ask_USD_ir_Quoted,
                        USD_UBOUND,
                        alt_Quoted_Days[i],
                        alt_Quoted_Days,
                        bid_alt_Swap_Points_Quoted,
                        ask_alt_Swap_Points_Quoted,
                        Left_UBOUND,
                        DecimalRate,
                        ALTCcy_Basis,
                        USDPosition,
                        originalUSDPosition,
                        whichIRNeeded,
                        InterpolationMethod,
                        bid_Spot,
                        mid_Spot,
                        ask_Spot,
                        1,
                        CPFlag,
                        BSFlag,
                        CcyCount,
                        ref alt_ir1[i],
                        ref alt_ir2[i],
                        ref bid_alt_ir1[i],
                        ref ask_alt_ir1[i]
                        );

            }

            // For each forward day, interpolate swap points and USD rates, then derive the rates
            // written to the outputs.
            for (j = 0; j < IR_Day_Count; j++)
            {
                secsPerday = Forward_Days[j];

                try
                {
                    // Only four values are interpolated: the swap points from
                    // bid_alt_ir1/ask_alt_ir1 and the USD bid/ask quotes.
                    if (string.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        bid_swpPt_l = objNumericalFunctions.
                            Linear_Interpolation(alt_Quoted_Days,
                            bid_alt_ir1,
                            Left_UBOUND,
                            Left_UBOUND,
                            secsPerday);

                        ask_swpPt_l =
                            objNumericalFunctions.
                            Linear_Interpolation(alt_Quoted_Days,
                            ask_alt_ir1,
                            Left_UBOUND,
                            Left_UBOUND,
                            secsPerday);
                        bid_ir1 = objNumericalFunctions.
                            Linear_Interpolation(Quoted_USD_ir_Days,
                            bid_USD_ir_Quoted,
                            USD_UBOUND,
                            USD_UBOUND,
                            secsPerday);

                        ask_ir1 =
                            objNumericalFunctions.
                            Linear_Interpolation(Quoted_USD_ir_Days,
                            ask_USD_ir_Quoted,
                            USD_UBOUND,
                            USD_UBOUND,
                            secsPerday);

                    }
                    else if (string.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        bid_swpPt_l = objNumericalFunctions.
                            CubicSpline(alt_Quoted_Days,
                            bid_alt_ir1,
                            Left_UBOUND,
                            secsPerday);

                        ask_swpPt_l =
                            objNumericalFunctions.CubicSpline(alt_Quoted_Days,
                            ask_alt_ir1,
                            Left_UBOUND,
                            secsPerday);
                        bid_ir1 = objNumericalFunctions.
                            CubicSpline(Quoted_USD_ir_Days,
                            bid_USD_ir_Quoted,
                            USD_UBOUND,
                            secsPerday);

                        ask_ir1 =
                            objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days,
                            ask_USD_ir_Quoted,
                            USD_UBOUND,
                            secsPerday);

                    }
                    else
                    {
                        // An unknown method returns -1 on the first day, before any output is
                        // written.
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRAndSwapInterpolationUsingSimpleBidAskIR::INFORMATION: INVALID INTERPOLATION METHOD.");
                        return -1;
                    }

                    // NaN values are only logged, then carried into ir1/ir2 and the outputs.
                    if (Double.IsNaN(bid_swpPt_l) || Double.IsNaN(ask_swpPt_l) || Double.IsNaN(bid_ir1) || Double.IsNaN(ask_ir1))
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRAndSwapInterpolationUsingSimpleBidAskIR :: INFORMATION: INVALID INTERPOLATION METHOD.Kindly check the DB");
                    }
                   
                    // USDPosition 1: the USD growth factor is combined with the swap-point factor
                    // (1 + points / 10^DecimalRate / spot). ir2 pairs the ask USD rate with bid
                    // swap points, and ir1 pairs the bid USD rate with ask swap points.
                    // USDPosition values other than 1 or 2 write nothing for the day.
                    if (USDPosition == 1)
                    {
                        if (calculateContinuousSimple.Contains("Continuous") == true)
                        {
                            if (calculateIRUsingMidSpot.ToUpper()=="YES" || calculateIRUsingMidSpot.ToUpper()=="Y")
                            {
                                // Continuous form: ir = (r/100 * t/365 + ln(1 +
                                // points/10^DecimalRate/spot)) / (t/365), giving a decimal rate.
                                // Example: r = 5, t = 365, points 50, DecimalRate 4, spot 1.25
                                // gives 0.05 + ln(1.004) = 0.05 + 0.003992 = 0.053992.
                                ir2 = ((ask_ir1 / 100.0) * secsPerday / 365.0 + Math.Log(1 + bid_swpPt_l / Math.Pow(10, DecimalRate) / mid_Spot)) / (secsPerday / 365.0);
                                ir1 = ((bid_ir1 / 100.0) * secsPerday / 365.0 + Math.Log(1 + ask_swpPt_l / Math.Pow(10, DecimalRate) / mid_Spot)) / (secsPerday / 365.0);
                            }
                            else
                            {
                                // Without the mid-spot switch, bid swap points are scaled by
                                // bid_Spot and ask swap points by ask_Spot.
                                ir2 = ((ask_ir1 / 100.0) * secsPerday / 365.0 + Math.Log(1 + bid_swpPt_l / Math.Pow(10, DecimalRate) / bid_Spot)) / (secsPerday / 365.0);
                                ir1 = ((bid_ir1 / 100.0) * secsPerday / 365.0 + Math.Log(1 + ask_swpPt_l / Math.Pow(10, DecimalRate) / ask_Spot)) / (secsPerday / 365.0);
                            }
                        }
                        else
                        {
                            if (calculateIRUsingMidSpot.ToUpper()=="YES" || calculateIRUsingMidSpot.ToUpper()=="Y")
                            {
                                // Simple form: ir = ((1 + r/100 * t/360) * (1 +
                                // points/10^DecimalRate/spot) - 1) / (t/ALTCcy_Basis). The USD leg
                                // always uses 360 and the result uses ALTCcy_Basis. Example: r =
                                // 5, t = 180, points 50, DecimalRate 4, spot 1.25, basis 365 gives
                                // 1.025 * 1.004 = 1.0291; minus 1 is 0.0291, and divided by
                                // 0.49315 that is 0.05901, stored later as 5.901. t = 0 gives NaN.
                                ir2 = ((1 + (ask_ir1/100.0) * secsPerday/360.0) * (1 + (bid_swpPt_l / Math.Pow(10, DecimalRate))/mid_Spot) - 1) / (secsPerday / ALTCcy_Basis);
                                ir1 = ((1 + (bid_ir1 / 100.0) * secsPerday / 360.0) * (1 + (ask_swpPt_l / Math.Pow(10, DecimalRate)) / mid_Spot) - 1) / (secsPerday / ALTCcy_Basis);
                            }
                            else
                            {
                                ir2 = ((1 + (ask_ir1 / 100.0) * secsPerday / 360.0) * (1 + (bid_swpPt_l / Math.Pow(10, DecimalRate)) / bid_Spot) - 1) / (secsPerday / ALTCcy_Basis);
                                ir1 = ((1 + (bid_ir1 / 100.0) * secsPerday / 360.0) * (1 + (ask_swpPt_l / Math.Pow(10, DecimalRate)) / ask_Spot) - 1) / (secsPerday / ALTCcy_Basis);
                            }
                        }
                        // ir1/ir2 are decimals and are multiplied by 100 when written, while
                        // bid_ir1/ask_ir1 are stored as interpolated. With originalUSDPosition
                        // 0.0, whichIRNeeded 1 writes only IR1 and 2 writes only IR2; any other
                        // value writes nothing for the day. Otherwise both arrays are written,
                        // with no CcyCount test.
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                // Call buy puts ir1 first in IR1 and ir2 first in IR2. A call sell
                                // or a non-call buy reverses these, and a non-call sell returns to
                                // the call-buy ordering.
                                if ((originalUSDPosition == 0.0) && (whichIRNeeded == 1))
                                {
                                    IR1[ii] = ir1 * 100;
                                    IR1[ii + 1] = ir2 * 100;
                                }
                                else if ((originalUSDPosition == 0.0) && (whichIRNeeded == 2))
                                {
                                    IR2[ii] = ir2 * 100;
                                    IR2[ii + 1] = ir1 * 100;
                                }
                                else if (originalUSDPosition != 0.0)
                                {
                                    // The USD pair goes ask then bid, in step with IR2's
                                    // ir2-then-ir1 order, since ir2 is built from ask_ir1.
                                    IR1[ii] = ask_ir1;
                                    IR1[ii + 1] = bid_ir1;
                                    IR2[ii] = ir2 * 100;
                                    IR2[ii + 1] = ir1 * 100;
                                }
                            }
                            else
                            {
                                if ((originalUSDPosition == 0.0) && (whichIRNeeded == 1))
                                {
                                    IR1[ii] = ir2 * 100;
                                    IR1[ii + 1] = ir1 * 100;
                                }
                                else if ((originalUSDPosition == 0.0) && (whichIRNeeded == 2))
                                {
                                    IR2[ii] = ir1 * 100;
                                    IR2[ii + 1] = ir2 * 100;
                                }
                                else if (originalUSDPosition != 0.0)
                                {
                                    IR1[ii] = bid_ir1;
                                    IR1[ii + 1] = ask_ir1;
                                    IR2[ii] = ir1 * 100;
                                    IR2[ii + 1] = ir2 * 100;
                                }
                            }
                        }
                        else
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if ((originalUSDPosition == 0.0) && (whichIRNeeded == 1))
                                {
                                    IR1[ii] = ir2 * 100;
                                    IR1[ii + 1] = ir1 * 100;
                                }
                                else if ((originalUSDPosition == 0.0) && (whichIRNeeded == 2))
                                {
                                    IR2[ii] = ir1 * 100;
                                    IR2[ii + 1] = ir2 * 100;
                                }
                                else if (originalUSDPosition != 0.0)
                                {
                                    IR1[ii] = bid_ir1;
                                    IR1[ii + 1] = ask_ir1;
                                    IR2[ii] = ir1 * 100;
                                    IR2[ii + 1] = ir2 * 100;
                                }
                            }
                            else
                            {
                                if ((originalUSDPosition == 0.0) && (whichIRNeeded == 1))
                                {
                                    IR1[ii] = ir1 * 100;
                                    IR1[ii + 1] = ir2 * 100;
                                }
                                else if ((originalUSDPosition == 0.0) && (whichIRNeeded == 2))
                                {
                                    IR2[ii] = ir2 * 100;
                                    IR2[ii + 1] = ir1 * 100;
                                }
                                else if (originalUSDPosition != 0.0)
                                {
                                    IR1[ii] = ask_ir1;
                                    IR1[ii + 1] = bid_ir1;
                                    IR2[ii] = ir2 * 100;
                                    IR2[ii + 1] = ir1 * 100;
                                }
                            }
                        }
                    }
                    else if (USDPosition == 2)
                    {
                        if (calculateContinuousSimple.Contains("Continuous") == true)
                        {
                            if (calculateIRUsingMidSpot.ToUpper() == "YES" || calculateIRUsingMidSpot.ToUpper() == "Y")
                            {
                                // Continuous form for position 2: ir = (r/100 * t/365 - ln(1 +
                                // points/10^DecimalRate/spot)) / (t/365), with ir1 using the bid
                                // USD rate and ir2 the ask rate. Both use the bid swap-point term.
                                // Example: r = 5, t = 365, points 50, DecimalRate 4, spot 1.25
                                // gives 0.05 - 0.003992 = 0.046008.
                                ir1 = ((bid_ir1 / 100.0) * secsPerday / 365.0 - Math.Log(1 + bid_swpPt_l / Math.Pow(10, DecimalRate) / mid_Spot)) / (secsPerday / 365.0);
                                ir2 = ((ask_ir1 / 100.0) * secsPerday / 365.0 - Math.Log(1 + bid_swpPt_l / Math.Pow(10, DecimalRate) / mid_Spot)) / (secsPerday / 365.0);
                            }
                            else
                            {
                                ir1 = ((bid_ir1 / 100.0) * secsPerday / 365.0 - Math.Log(1 + bid_swpPt_l / Math.Pow(10, DecimalRate) / bid_Spot)) / (secsPerday / 365.0);
                                ir2 = ((ask_ir1 / 100.0) * secsPerday / 365.0 - Math.Log(1 + bid_swpPt_l / Math.Pow(10, DecimalRate) / ask_Spot)) / (secsPerday / 365.0);
                            }
                        }
                        else
                        {
                            if (calculateIRUsingMidSpot.ToUpper() == "YES" || calculateIRUsingMidSpot.ToUpper() == "Y")
                            {
                                // Simple form for position 2: ir = ((1 + r/100 * t/360) / (1 +
                                // points/10^DecimalRate/spot) - 1) / (t/ALTCcy_Basis), pairing ask
                                // with ask and bid with bid. Example: r = 5, t = 180, points 50,
                                // DecimalRate 4, spot 1.25, basis 365 gives 1.025 / 1.004 =
                                // 1.020916; minus 1 is 0.020916, and over 0.49315 that is
                                // 0.042414.
                                ir2 = ((1 + (ask_ir1 / 100.0) * secsPerday / 360.0) / (1 + (ask_swpPt_l / Math.Pow(10, DecimalRate)) / mid_Spot) - 1) / (secsPerday / ALTCcy_Basis);
                                ir1 = ((1 + (bid_ir1 / 100.0) * secsPerday / 360.0) / (1 + (bid_swpPt_l / Math.Pow(10, DecimalRate)) / mid_Spot) - 1) / (secsPerday / ALTCcy_Basis);
                            }
                            else
                            {
                                ir2 = ((1 + (ask_ir1 / 100.0) * secsPerday / 360.0) / (1 + (ask_swpPt_l / Math.Pow(10, DecimalRate)) / ask_Spot) - 1) / (secsPerday / ALTCcy_Basis);
                                ir1 = ((1 + (bid_ir1 / 100.0) * secsPerday / 360.0) / (1 + (bid_swpPt_l / Math.Pow(10, DecimalRate)) / bid_Spot) - 1) / (secsPerday / ALTCcy_Basis);
                            }
                        }
                        // The ir1/ir2 orderings match the position-1 block. When
                        // originalUSDPosition is nonzero, the USD pair goes to IR2 and the derived
                        // pair to IR1, the reverse of position 1.
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag,"OT1C",true) ==0 || string.Compare(CPFlag,"OT2C",true) == 0 || string.Compare(CPFlag,"UAIC",true) == 0 || string.Compare(CPFlag,"DAOC",true) == 0)
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if ((originalUSDPosition == 0.0) && (whichIRNeeded == 1))
                                {
                                    IR1[ii] = ir1 * 100;
                                    IR1[ii + 1] = ir2 * 100;
                                }
                                else if ((originalUSDPosition == 0.0) && (whichIRNeeded == 2))
                                {
                                    IR2[ii] = ir2 * 100;
                                    IR2[ii + 1] = ir1 * 100;
                                }
                                else if (originalUSDPosition != 0.0)
                                {
                                    // Call buy writes bid then ask USD into IR2, and ir1 then ir2
                                    // into IR1. The other flag combinations reverse or repeat this
                                    // pairing.
                                    IR2[ii] = bid_ir1;
                                    IR2[ii + 1] = ask_ir1;
                                    IR1[ii] = ir1 * 100;
                                    IR1[ii + 1] = ir2 * 100;
                                }
                            }
                            else
                            {

                                if ((originalUSDPosition == 0.0) && (whichIRNeeded == 1))
                                {
                                    IR1[ii] = ir2 * 100;
                                    IR1[ii + 1] = ir1 * 100;
                                }
                                else if ((originalUSDPosition == 0.0) && (whichIRNeeded == 2))
                                {
                                    IR2[ii] = ir1 * 100;
                                    IR2[ii + 1] = ir2 * 100;
                                }
                                else if (originalUSDPosition != 0.0)
                                {
                                    IR2[ii] = ask_ir1;
                                    IR2[ii + 1] = bid_ir1;
                                    IR1[ii] = ir2 * 100;
                                    IR1[ii + 1] = ir1 * 100;
                                }
                            }
                        }
                        else
                        {
                            if (string.Compare(BSFlag, "BUY", true) == 0)
                            {
                                if ((originalUSDPosition == 0.0) && (whichIRNeeded == 1))
                                {
                                    IR1[ii] = ir2 * 100;
                                    IR1[ii + 1] = ir1 * 100;
                                }
                                else if ((originalUSDPosition == 0.0) && (whichIRNeeded == 2))
                                {
                                    IR2[ii] = ir1 * 100;
                                    IR2[ii + 1] = ir2 * 100;
                                }
                                else if (originalUSDPosition != 0.0)
                                {
                                    IR2[ii] = ask_ir1;
                                    IR2[ii + 1] = bid_ir1;
                                    IR1[ii] = ir2 * 100;
                                    IR1[ii + 1] = ir1 * 100;
                                }
                            }
                            else
                            {
                                if ((originalUSDPosition == 0.0) && (whichIRNeeded == 1))
                                {
                                    IR1[ii] = ir1 * 100;
                                    IR1[ii + 1] = ir2 * 100;
                                }
                                else if ((originalUSDPosition == 0.0) && (whichIRNeeded == 2))
                                {
                                    IR2[ii] = ir2 * 100;
                                    IR2[ii + 1] = ir1 * 100;
                                }
                                else if (originalUSDPosition != 0.0)
                                {
                                    IR2[ii] = bid_ir1;
                                    IR2[ii + 1] = ask_ir1;
                                    IR1[ii] = ir1 * 100;
                                    IR1[ii + 1] = ir2 * 100;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
                }
                // The pair index moves on after every day, whatever was written.
                ii = ii + 2;
            }
            // 1 signals completion; days with NaN values and days where no branch wrote anything
            // still count as success.
            return 1;
        }
    }
}
