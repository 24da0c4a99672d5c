/*
 * Turns market data for a currency pair into per-day inputs: an interest rate for each currency on
 * each requested day, and daily and cumulative volatilities for every day between quoted tenors.
 * PELRORIO_IR_INTERPOLATION first tries a swap-points route and reads the rates yield curve only
 * when that route returns a status other than success or failure. It then interpolates each
 * currency's curve at forward or maturity days. The two FLAT_INTERPOLATION methods read the shared
 * vol-surface rows in SVs and special-day rows in SHd. They split each tenor's total variance over
 * the days inside it, then accumulate daily variances into a period volatility per day; both rely
 * on SVs being ordered by VS_Mat and SHd by SD_ExpiryDays, and can pass their day arrays on to
 * One_BendLinear.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;


using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.VolQuery;

namespace PelroRio.Services.VolQuery
{
    partial class DB_Provider
    {
        /// <summary>
        /// Fills IR1 and IR2 with rates for the first and second currency of CcyPair, one entry per
        /// requested day up to IR_Day_Count, and reports the outcome as a ProcessStatus.
        /// </summary>
        public ProcessStatus PELRORIO_IR_INTERPOLATION(
            string CcyPair,
            double ExpiryDays,
            ref double[] IR1,
            ref double[] IR2,
            double[] Forward_Days,
            double IR_Day_Count,
            string InterpolationMethod,
            double Ccy1Basis,
            double Ccy2Basis,
            ref double Rate_Interpolation_Basis,
            string CPFlag,
            string BSFlag,
            ref bool Reverse_Flag,
            ref string irExtrapolation,
            ref double[] Maturity_Days,
            string Entity_Id)
        {
            ProcessStatus Proc_Status = ProcessStatus.PS_SUCCESSFUL;
            int iExpiryDays = 0;

            iExpiryDays = (int)ExpiryDays;

            // The accessor is bound to the rates database, which both yield-curve queries below
            // read from.
            IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            DataTable objDataTable = new DataTable();
            StringBuilder strBuilder = new StringBuilder();

            // For calculating IR using adj spot
            string calcAdjSpotsYN = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(Entity_Id), "NO");

            if (Debug_ini)
            {
                oLogger.LogInformationMessage("Calculate IR using Adj Spot Rates is : " + calcAdjSpotsYN.ToString() );
            }           

            // The setting is compared upper-cased, so y, Yes or YES select the adjusted-spot
            // variant, which also receives Global_todToSpotDays. Any other value, including the
            // default NO, takes the plain swap-points route with otherwise identical arguments.
            if (calcAdjSpotsYN.ToUpper() == "Y" || calcAdjSpotsYN.ToUpper() =="YES")
            {
                Proc_Status = PELRORIO_IR_USING_SWAP_POINTS_AdjSpot(CcyPair,
                                                       InterpolationMethod,
                                                       ref IR1,
                                                       ref IR2,
                                                       ref Forward_Days,
                                                       IR_Day_Count,
                                                       Ccy1Basis,
                                                       Ccy2Basis,
                                                       ref Rate_Interpolation_Basis,
                                                       CPFlag,
                                                       BSFlag,
                                                       Reverse_Flag,
                                                       Entity_Id,
                                                       Global_todToSpotDays);
            }
            else
            {
                Proc_Status = PELRORIO_IR_USING_SWAP_POINTS(CcyPair,
                                                       InterpolationMethod,
                                                       ref IR1,
                                                       ref IR2,
                                                       ref Forward_Days,
                                                       IR_Day_Count,
                                                       Ccy1Basis,
                                                       Ccy2Basis,
                                                       ref Rate_Interpolation_Basis,
                                                       CPFlag,
                                                       BSFlag,
                                                       Reverse_Flag,
                                                       Entity_Id);
            }
            // Only a status that is neither PS_UNSUCCESSFUL nor PS_SUCCESSFUL lets execution reach
            // the yield-curve code below. In that case IR1 and IR2 are then written from depo
            // curves, and that status is what the method finally returns.
            if (Proc_Status == ProcessStatus.PS_UNSUCCESSFUL)
            {
                oLogger.LogErrorMessage(" FAILED TO CALCULATE/INTERPOLATE IR FROM SWAP POINTS. ");
                return Proc_Status;
            }
            else if (Proc_Status == ProcessStatus.PS_SUCCESSFUL)
                return Proc_Status;

            if (Debug_ini)
            {
                oLogger.LogInformationMessage(" RATES INTERPOLATION BASIS IS SET AS : DEPO");
            }

            strBuilder = null;
            strBuilder = new StringBuilder();

            IDbDataParameter[] oSQLParams = new IDbDataParameter[1];
            // LEFT(@CcyPair, 3) picks the first currency, e.g. EURUSD gives EUR. Rows with a null
            // or zero tenor or a null mid rate are dropped, and the ascending tenor order is the
            // order the interpolators receive.
            strBuilder.Append("Select YCTenorDays, YCRATEMID from ");
            strBuilder.Append(PELRORIO_DBN.Instance().RatesDBName);
            strBuilder.Append("..RatesYieldCurve with (nolock) where YCCurrency = Left(");
            strBuilder.Append("@CcyPair");
            strBuilder.Append(", 3)");
            strBuilder.Append(" and YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0");
            strBuilder.Append(" order by YCTenorDays asc");

            oSQLParams[0] = new SqlParameter("@CcyPair", CcyPair);

            int iSIRCount = 0, recCount = 0;
            objDataTable = objDBAccess.GetDataTable(strBuilder.ToString(), oSQLParams);

            // With no rows only IR1[0] is zeroed and recCount stays 0, so the interpolation block
            // later skips IR1 entirely.
            if (objDataTable == null || objDataTable.Rows.Count == 0)
            {
                oLogger.LogInformationMessage("Data not present in Yieldcurve table for" + CcyPair);
                IR1[0] = 0;
            }
            else
            {
                if (objDataTable != null && objDataTable.Rows.Count > 0)
                {
                    while (iSIRCount < objDataTable.Rows.Count)
                    {
                        // SIR entries are created only when missing, and an existing entry is
                        // reused. Row i of both curves lands in the same entry, in separate IR1
                        // and IR2 fields, so neither query disturbs the other's values.
                        if (SIR[iSIRCount] == null) SIR[iSIRCount] = new structInterestRate();

                        SIR[iSIRCount]._IR1_YCTenorDays = Convert.ToDouble(objDataTable.Rows[iSIRCount]["YCTenorDays"]);
                        SIR[iSIRCount]._IR1_YCRateMid = Convert.ToDouble(objDataTable.Rows[iSIRCount]["YCRatemid"]);
                        iSIRCount++;
                        recCount++;
                    }
                }
            }

            oSQLParams = null;
            strBuilder = null;

            objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            objDataTable = new DataTable();
            strBuilder = new StringBuilder();

            oSQLParams = new IDbDataParameter[1];
            strBuilder.Append("Select YCTenorDays, YCRATEMID from ");
            strBuilder.Append(PELRORIO_DBN.Instance().RatesDBName);
            // RIGHT(@CcyPair, 3) picks the second currency, e.g. EURUSD gives USD; the filters and
            // ordering match the first query.
            strBuilder.Append("..RatesYieldCurve with (nolock) where YCCurrency = Right(");
            strBuilder.Append("@CcyPair");
            strBuilder.Append(", 3)");
            strBuilder.Append(" and YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0");
            strBuilder.Append(" order by YCTenorDays asc");

            oSQLParams[0] = new SqlParameter("@CcyPair", CcyPair);

            iSIRCount = 0;
            int recCountSIR = 0;
            objDataTable = objDBAccess.GetDataTable(strBuilder.ToString(), oSQLParams);

            // As with IR1, an empty curve zeroes only IR2[0] and leaves recCountSIR at 0, so IR2
            // is not interpolated.
            if (objDataTable == null || objDataTable.Rows.Count == 0)
            {
                oLogger.LogInformationMessage("Data not present in Yieldcurve table" + CcyPair);
                IR2[0] = 0;
            }
            else
            {
                if (objDataTable != null && objDataTable.Rows.Count > 0)
                {
                    while (iSIRCount < objDataTable.Rows.Count)
                    {
                        if (SIR[iSIRCount] == null)
                            SIR[iSIRCount] = new structInterestRate();

                        SIR[iSIRCount]._IR2_YCTenorDays = Convert.ToDouble(objDataTable.Rows[iSIRCount]["YCTenorDays"]);
                        SIR[iSIRCount]._IR2_YCRateMid = Convert.ToDouble(objDataTable.Rows[iSIRCount]["YCRatemid"]);
                        iSIRCount++;
                        recCountSIR++;
                    }
                }
            }

            //******Interpolate RATES******
            double[] DArray = new double[100];
            // Both buffers have 100 slots; the interpolators only use the leading entries given by
            // the count arguments.
            double[] DArrayValues = new double[100];

            try
            {
                // This setting is read for entity 0 with an empty default, so unless it is Y or
                // YES the choice of target days falls to Maturity_Days[0].
                String forwardDaysTreatment = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseForwardDaysInMMRate", 0, "");

                // Interpolate IR1
                for (int i = 0; i < recCount; i++)
                {
                    // Copies the first currency's tenors and mid rates into the paired x and y
                    // buffers.
                    DArray[i] = SIR[i]._IR1_YCTenorDays;
                    DArrayValues[i] = SIR[i]._IR1_YCRateMid;
                }

                if (recCount > 0)
                {
                    // Forward_Days are the targets when the setting is Y or YES in any case, or
                    // when Maturity_Days[0] is 0; otherwise Maturity_Days are used. For example,
                    // an empty setting with Maturity_Days[0] = 0 interpolates at Forward_Days.
                    if (String.Compare(forwardDaysTreatment, "Y", true) == 0 || String.Compare(forwardDaysTreatment, "YES", true) == 0 || Maturity_Days[0] == 0)
                    {
                        for (int j = 0; j < IR_Day_Count; j++)
                        {
                            // CUBICSPLINE in any case selects the spline; every other method name
                            // falls to linear interpolation, which also applies irExtrapolation
                            // beyond the curve ends.
                            if (String.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                            {
                                IR1[j] = objNumericalFunctions.CubicSpline(DArray, DArrayValues, recCount, Forward_Days[j]);
                            }
                            else
                            {
                                IR1[j] = Linear_Interpolation_IR(DArray, DArrayValues, recCount, recCount, Forward_Days[j], irExtrapolation);
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < IR_Day_Count; j++)
                        {
                            if (String.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                            {
                                IR1[j] = objNumericalFunctions.CubicSpline(DArray, DArrayValues, recCount, Maturity_Days[j]);
                            }
                            else
                            {
                                IR1[j] = Linear_Interpolation_IR(DArray, DArrayValues, recCount, recCount, Maturity_Days[j], irExtrapolation);
                            }
                        }
                    }
                }

                // Interpolate IR2
                for (int i = 0; i < recCountSIR; i++)
                {
                    // DArray is reused for the second currency. Only the first recCountSIR slots
                    // are overwritten, and slots past that count are outside what the
                    // interpolators are told to read.
                    DArray[i] = SIR[i]._IR2_YCTenorDays;
                    DArrayValues[i] = SIR[i]._IR2_YCRateMid;

                }

                if (recCountSIR > 0)
                {
                    // The same rule as for IR1 picks forward or maturity days, so both currencies
                    // are interpolated at the same set of days.
                    if (String.Compare(forwardDaysTreatment, "Y", true) == 0 || String.Compare(forwardDaysTreatment, "YES", true) == 0 || Maturity_Days[0] == 0)
                    {
                        for (int j = 0; j < IR_Day_Count; j++)
                        {
                            if (String.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                            {
                                IR2[j] = objNumericalFunctions.CubicSpline(DArray, DArrayValues, recCountSIR, Forward_Days[j]);
                            }
                            else
                            {
                                IR2[j] = Linear_Interpolation_IR(DArray, DArrayValues, recCountSIR, recCountSIR, Forward_Days[j], irExtrapolation);
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < IR_Day_Count; j++)
                        {
                            if (String.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                            {
                                IR2[j] = objNumericalFunctions.CubicSpline(DArray, DArrayValues, recCountSIR, Maturity_Days[j]);
                            }
                            else
                            {
                                IR2[j] = Linear_Interpolation_IR(DArray, DArrayValues, recCountSIR, recCountSIR, Maturity_Days[j], irExtrapolation);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception during interpolation ends the call with PS_UNSUCCESSFUL. IR1 and
                // IR2 may already be partly overwritten by then.
                DArray = null;
                DArrayValues = null;

                return ProcessStatus.PS_UNSUCCESSFUL;
            }

            DArray = null;
            DArrayValues = null;


            return Proc_Status;
        }

        /// <summary>
        /// Spreads the chosen vol column of SVs over individual days, from the first tenor day
        /// SVs[0].VS_Mat to the last tenor day. Only WEEKEND special days carry their own vol.
        /// dblDailyVol and dblFinal_Period_Vol are indexed by day number, so both must hold at
        /// least the last tenor day plus one entry.
        /// </summary>
        public ProcessStatus FLAT_INTERPOLATION_UNADJUSTED(
             ref string VolType,
            double[] dblDailyVol,
            double[] dblFinal_Period_Vol,
            ref int recVSCount,
            ref int recSHCount,
            double ExpiryDay,
            string LinearBendYN = "N")
        {

            ProcessStatus Proc_Status = ProcessStatus.PS_SUCCESSFUL;


            string strTemp_Debug_File = new string(new char[10]);
            string strTemp_Flag = new string(new char[10]);

            int iSubCount = 0;
            int iDayCnt = 0;

            int iExpiryDay = (int)ExpiryDay;

            // Per-tenor scratch arrays have 6000 slots; the loop below writes index recVSCount, so
            // the tenor count must stay below that size.
            int[] Final_itenor = new int[6000];
            double[] Finaldel_t = new double[6000];
            double[] Finaldel_t_on = new double[6000];
            double[] Finaldel_t_ts = new double[6000];
            double[] Finaldel_t_sn = new double[6000];
            double[] Final_del_alpha = new double[6000];
            double[] Finaldel_t_weekend = new double[6000];
            double[] Finaldel_t_final = new double[6000];
            double[] return_tenor_var = new double[6000];
            double[] VarianceAdjust = new double[6000];
            double[] Deltat = new double[6000];
            double[] VarianceAdjust_temp = new double[6000];
            double[,] UniqueHoliday_val = new double[6000, 2];
            double[,] DartArray = new double[6000, 2];

            int index, index2;



            for (index = 0; index < 6000; index++)
            {
                for (index2 = 0; index2 < 2; index2++)
                {
                    UniqueHoliday_val[index, index2] = 0;
                    DartArray[index, index2] = 0;
                }

            }

            int iCycleFlag_VS, j, iCount, iCycleExpiryDays, k, i, CycleMatWeekend;
            double dblHolidayVariance;
            double[] OriginalX;
            double[] X, Y, Final_denom;
            char[] Tempc;

            for (int kk = 0; kk <= recVSCount; kk++)
            {
                Final_itenor[kk] = 0;
                Finaldel_t[kk] = 0;
                Finaldel_t_on[kk] = 0;
                Finaldel_t_ts[kk] = 0;
                Finaldel_t_sn[kk] = 0;
                Finaldel_t_weekend[kk] = 0;
                Finaldel_t_final[kk] = 0;
                return_tenor_var[kk] = 0;
                VarianceAdjust[kk] = 0;
                Deltat[kk] = 0;
                Final_del_alpha[kk] = 0;
                Finaldel_t_final[kk] = 0;

            }


            iCycleFlag_VS = Convert.ToInt32(SVs[recVSCount - 1].VS_Mat * 2);
            j = 0;
            iCount = 0;
            iCycleExpiryDays = 0;
            k = 0;
            i = 0;
            CycleMatWeekend = 0;

            // iSubCount is the last tenor in days. Arrays sized iSubCount + 1 can be indexed
            // directly by day number.
            iSubCount = Convert.ToInt32(SVs[recVSCount - 1].VS_Mat);

            OriginalX = new double[iSubCount + 1];
            X = new double[iSubCount + 1];
            Y = new double[iSubCount + 1];
            Final_denom = new double[iSubCount + 1];
            // Tempc holds one marker per day, offset by the first tenor day: 'Q' for a tenor date
            // and 'H' for a weekend. One_BendLinear receives these markers.
            Tempc = new char[100000];

            for (k = 0; k < iSubCount + 1; k++)
            {

                // Final_denom of 1 marks a non-negative daily variance. A value of -1 records a
                // negative one whose square root was taken from the absolute value, so the sign
                // can be restored when variances are summed.
                Final_denom[k] = 1;
            }


            try
            {
                for (i = 0; i <= recVSCount - 1; i++)
                {
                    // Deltat keeps the tenor days. VarianceAdjust starts as the tenor day count
                    // and later loses the weekend days that fall before each tenor.
                    Deltat[i] = SVs[i].VS_Mat;
                    VarianceAdjust[i] = SVs[i].VS_Mat;
                    // Total variance is vol squared times days, e.g. ATM 0.10 at 30 days gives
                    // 0.01 × 30 = 0.3. A VolType matching none of the five names leaves the total
                    // at 0.
                    if (String.Compare(VolType, "10dCV", true) == 0)
                    {
                        return_tenor_var[i] = Math.Pow(SVs[i].VS_10DC, 2) * SVs[i].VS_Mat;
                    }
                    else if (String.Compare(VolType, "25dCV", true) == 0)
                    {
                        return_tenor_var[i] = Math.Pow(SVs[i].VS_25DC, 2) * SVs[i].VS_Mat;
                    }
                    else if (String.Compare(VolType, "ATM", true) == 0)
                    {
                        return_tenor_var[i] = Math.Pow(SVs[i].VS_ATM, 2) * SVs[i].VS_Mat;
                    }
                    else if (String.Compare(VolType, "25dPV", true) == 0)
                    {
                        return_tenor_var[i] = Math.Pow(SVs[i].VS_25DP, 2) * SVs[i].VS_Mat;
                    }
                    else if (String.Compare(VolType, "10dPV", true) == 0)
                    {
                        return_tenor_var[i] = Math.Pow(SVs[i].VS_10DP, 2) * SVs[i].VS_Mat;
                    }
                }

                // DayVolatility = VarianceRatio
                for (i = 0; i <= recVSCount - 1; i++)
                {
                    // Incremental variance per interval: the first tenor keeps its full total,
                    // later tenors subtract the previous total. For example, 10% at 7 days (0.07)
                    // and 11% at 14 days (0.1694) give 0.07 and 0.0994. All five VolType branches
                    // apply the same difference.
                    if (i == 0)
                    {
                        VarianceAdjust_temp[i] = return_tenor_var[i];
                    }
                    else if (i != recVSCount)
                    {
                        if (String.Compare(VolType, "10dCV", true) == 0)
                        {
                            VarianceAdjust_temp[i] = return_tenor_var[i] - return_tenor_var[i - 1];
                        }
                        else if (String.Compare(VolType, "25dCV", true) == 0)
                        {
                            VarianceAdjust_temp[i] = return_tenor_var[i] - return_tenor_var[i - 1];
                        }
                        else if (String.Compare(VolType, "ATM", true) == 0)
                        {
                            VarianceAdjust_temp[i] = return_tenor_var[i] - return_tenor_var[i - 1];
                        }
                        else if (String.Compare(VolType, "25dPV", true) == 0)
                        {
                            VarianceAdjust_temp[i] = return_tenor_var[i] - return_tenor_var[i - 1];
                        }
                        else if (String.Compare(VolType, "10dPV", true) == 0)
                        {
                            VarianceAdjust_temp[i] = return_tenor_var[i] - return_tenor_var[i - 1];
                        }
                    }
                }

                iDayCnt = Convert.ToInt32(SVs[0].VS_Mat);
                // Each pass handles one tenor interval, then jumps j to that interval's end.
                for (j = iDayCnt; j <= iSubCount; j++)
                {
                    CycleMatWeekend = 0;
                    dblHolidayVariance = 0;
                    OriginalX[j - iDayCnt] = j;

                    for (k = 0; k <= recVSCount - 1; k++)
                    {
                        // iCount becomes the index of the interval whose bounds contain day j, and
                        // tenor dates get the 'Q' marker.
                        if (j == Deltat[k])
                        {
                            // Set flag to Q, means end of quater.
                            Tempc[j - iDayCnt] = 'Q';
                        }

                        if (j >= Deltat[k] && j <= Deltat[k + 1])
                        {
                            iCount = k;
                            break;
                        }
                    }

                    // Counts WEEKEND days in the interval after Deltat[iCount] up to the next
                    // tenor and sums their squared vols. The inner scan stops at the first special
                    // day later than the current day, which requires SHd to be sorted by
                    // SD_ExpiryDays.
                    for (iCycleExpiryDays = Convert.ToInt32(Deltat[iCount]) + 1; iCycleExpiryDays <= Deltat[iCount + 1]; iCycleExpiryDays++)
                    {
                        OriginalX[iCycleExpiryDays - iDayCnt] = iCycleExpiryDays;

                        for (k = 0; k <= recSHCount - 1; k++)
                        {
                            if (iCycleExpiryDays < SHd[k].SD_ExpiryDays)
                            {
                                break;
                            }

                            // i.e, match with exact day.
                            if (iCycleExpiryDays == SHd[k].SD_ExpiryDays && String.Compare("WEEKEND", SHd[k].SD_HolidayType, true) == 0)
                            {
                                CycleMatWeekend += 1;
                                dblHolidayVariance += Math.Pow(SHd[k].SD_DailyVol, 2);

                                Tempc[iCycleExpiryDays - iDayCnt] = 'H'; // WEEKEND
                                break;
                            }

                        }
                    }

                    // Moving j to the interval end lets the outer j++ start the next interval; on
                    // the last interval j stays put.
                    if (iCount + 1 < recVSCount)
                        j = Convert.ToInt32(Deltat[iCount + 1]);
                    Tempc[j - iDayCnt] = 'Q'; // end of quater
                    // Per interval, Final_del_alpha keeps the weekend count and Finaldel_t_weekend
                    // keeps their summed variance; the second pass reads both.
                    Final_del_alpha[iCount] = CycleMatWeekend;
                    Finaldel_t_weekend[iCount] = dblHolidayVariance;

                    // Every later tenor's day count loses this interval's weekend days, but only
                    // the next tenor's total variance loses the weekend variance. If that total
                    // turns negative the method stops with PS_UNSUCCESSFUL, e.g. 0.005 − 0.006 =
                    // −0.001.
                    for (iCycleExpiryDays = iCount + 1; iCycleExpiryDays <= recVSCount - 1; iCycleExpiryDays++)
                    {
                        VarianceAdjust[iCycleExpiryDays] = VarianceAdjust[iCycleExpiryDays] - CycleMatWeekend;
                        if (iCycleExpiryDays == iCount + 1)
                        {
                            return_tenor_var[iCycleExpiryDays] = return_tenor_var[iCycleExpiryDays] - dblHolidayVariance;
                            if (return_tenor_var[iCycleExpiryDays] < 0)
                            {
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                        }
                    }
                }

                iDayCnt = Convert.ToInt32(SVs[0].VS_Mat);
                double dblTemp = 0;
                double dblFinalDailyVolatility;

                int iVolCount = 0;
                int iHCount = 0;

                // Advances the special-day pointer past entries before the first tenor. From there
                // it moves forward in step with the days walked below.
                if (recSHCount != 0)
                {
                    while (((SHd[iHCount].SD_ExpiryDays < iDayCnt)) && iHCount < recSHCount)
                    {
                        iHCount++;
                    }
                }

                double Deltat_val = 0;
                // ABC turns true once a tenor date has been crossed. Both branches of the
                // non-first-day case below compute the daily vol the same way, so the flag only
                // selects between them.
                bool ABC = false;
                for (i = iDayCnt; i <= SVs[recVSCount - 1].VS_Mat; i++)
                {
                    // A WEEKEND entry on this day gives the day its own SD_DailyVol unchanged. If
                    // that day is also the next tenor date, iVolCount moves on to the following
                    // interval.
                    if (i == SHd[iHCount].SD_ExpiryDays && String.Compare("WEEKEND", SHd[iHCount].SD_HolidayType, true) == 0)
                    {
                        dblDailyVol[i] = SHd[iHCount].SD_DailyVol;
                        iHCount++;
                        if (i == SVs[iVolCount + 1].VS_Mat)
                        {
                            ABC = true;
                            iVolCount++;
                        }
                    }
                    else
                    {
                        // An OTHER entry at the pointer is stepped past; the day itself still
                        // takes the ordinary daily vol below.
                        if (String.Compare("OTHER", SHd[iHCount].SD_HolidayType, true) == 0)
                        {
                            iHCount++;
                        }

                        // On the first tenor day, the full first-tenor variance divided by its
                        // days returns the tenor vol squared, e.g. 0.07 / 7 = 0.01, giving a daily
                        // vol of 0.1.
                        if (i == iDayCnt)
                        {
                            dblTemp = VarianceAdjust_temp[iVolCount];
                            dblFinalDailyVolatility = dblTemp / iDayCnt;
                            if (dblFinalDailyVolatility < 0)
                            {

                                Final_denom[k] = -1;
                            }
                            dblDailyVol[i] = Math.Sqrt(Math.Abs(dblFinalDailyVolatility));
                        }
                        else
                        {
                            if (iDayCnt == SVs[iVolCount].VS_Mat && ABC == false)
                            {
                                // Ordinary days share the interval's variance net of weekend
                                // variance, spread over the interval length minus weekend days.
                                // For example, (0.0994 − 0.0014) / (7 − 2) = 0.0196, giving a
                                // daily vol of 0.14.
                                dblTemp = VarianceAdjust_temp[iVolCount + 1] - Finaldel_t_weekend[iVolCount];

                                //Defect Id: 1080078
                                Deltat_val = SVs[iVolCount + 1].VS_Mat - SVs[iVolCount].VS_Mat - Final_del_alpha[iVolCount];
                                // A zero or negative day count is floored at 1, so the division
                                // cannot fail or flip sign.
                                if (Deltat_val <= 0)
                                {
                                    Deltat_val = 1;
                                }
                                dblFinalDailyVolatility = dblTemp / Deltat_val;
                                // A negative daily variance is flagged in Final_denom before its
                                // magnitude goes through the square root.
                                if (dblFinalDailyVolatility < 0)
                                {
                                    Final_denom[i] = -1;
                                }

                                dblDailyVol[i] = Math.Sqrt(Math.Abs(dblFinalDailyVolatility));
                                // Reaching the next tenor date moves iVolCount on, so the
                                // following days use the next interval's variance.
                                if (i == SVs[iVolCount + 1].VS_Mat)
                                {
                                    ABC = true;
                                    iVolCount++;
                                }
                            }
                            else
                            {
                                dblTemp = VarianceAdjust_temp[iVolCount + 1] - Finaldel_t_weekend[iVolCount];

                                Deltat_val = SVs[iVolCount + 1].VS_Mat - SVs[iVolCount].VS_Mat - Final_del_alpha[iVolCount];
                                if (Deltat_val <= 0)
                                {
                                    Deltat_val = 1;
                                }

                                dblFinalDailyVolatility = dblTemp / Deltat_val;
                                if (dblFinalDailyVolatility < 0)
                                {

                                    Final_denom[i] = -1;
                                }

                                dblDailyVol[i] = Math.Sqrt(Math.Abs(dblFinalDailyVolatility));
                                if (i == SVs[iVolCount + 1].VS_Mat)
                                {
                                    ABC = true;
                                    iVolCount++;
                                }
                            }
                        }
                    }

                }

                double Temp_vol_variance = 0;
                double Temp_vol_variance1 = 0;
                for (i = iDayCnt; i <= SVs[recVSCount - 1].VS_Mat; i++)
                {

                    if (i == iDayCnt)
                    {
                        // The first day stands for all days up to the first tenor, so its variance
                        // is weighted by i. For example, 0.1² × 7 = 0.07 gives a period vol of
                        // sqrt(0.07 / 7) = 0.1.
                        Temp_vol_variance = dblDailyVol[i] * dblDailyVol[i] * i * Final_denom[i];
                        Temp_vol_variance1 = Temp_vol_variance1 + Temp_vol_variance;
                        //Defect Id: 991153-- Corrected a small mistake in calculation, Just modified the order of calculation in the above statement
                        dblFinal_Period_Vol[i] = Math.Sqrt(Math.Abs(Temp_vol_variance1 / i));
                    }
                    else
                    {
                        // Each later day adds its signed daily variance to the running total, and
                        // the period vol is sqrt(total / day). Continuing the example, day 8 adds
                        // 0.0196: sqrt(0.0896 / 8) ≈ 0.1058.
                        Temp_vol_variance = dblDailyVol[i] * dblDailyVol[i] * Final_denom[i];
                        Temp_vol_variance1 = Temp_vol_variance1 + Temp_vol_variance;
                        dblFinal_Period_Vol[i] = Math.Sqrt(Temp_vol_variance1 / i);
                    }
                    // X keeps the cumulative variance and Y the single day's variance; both are
                    // passed to One_BendLinear.
                    X[i] = Temp_vol_variance1;
                    Y[i] = Temp_vol_variance;

                }
                // Only Y, in any case, triggers the bend step, which may rewrite the period and
                // daily vols and sets the returned status.
                if (String.Compare(LinearBendYN, "Y", true) == 0)
                {
                    Proc_Status = One_BendLinear(VolType, OriginalX, ref dblFinal_Period_Vol, ref dblDailyVol, Tempc, ref recVSCount, ref recSHCount, ref X, ref Y, ExpiryDay, ref Final_denom);
                }
            }
            catch
            {
                // Any failure reaches the caller as a plain Exception rather than as a status
                // code.
                throw new Exception();

            }





            return Proc_Status;
        }



        /// <summary>
        /// Like the unadjusted version, but both WEEKEND and OTHER special days are handled. A
        /// special day's vol is either an absolute daily vol or a percentage weight of the
        /// interval's ordinary daily vol, depending on SD_VolDef. The returned status adds
        /// NEGATIVE_VARIANCE for variance that special days push below zero.
        /// </summary>
        public ProcessStatus FLAT_INTERPOLATION_1BendLiner(
            string VolType,
            double[] dblDailyVol,
            double[] dblFinal_Period_Vol,
            ref int recVSCount,
            ref int recSHCount,
            double ExpiryDay,
            string TRDCTR_VB_Matching,
            string LinearBendYN = "N")
        {

            ProcessStatus Proc_Status = ProcessStatus.PS_SUCCESSFUL;

            int iSubCount = 0;
            int iDayCnt = 0;

            int iExpiryDay = (int)ExpiryDay;

            int[] Final_itenor = new int[6000];
            double[] Finaldel_t = new double[6000];
            double[] Finaldel_t_on = new double[6000];
            double[] Finaldel_t_sn = new double[6000];
            double[] Finaldel_t_final = new double[6000];
            double[] Finaldel_t_weekend = new double[6000];
            double[] Finaldel_t_local = new double[6000];
            double[] Finaldel_t_ts = new double[6000];
            double[] return_tenor_var = new double[6000];
            double[] Finaldel_t_weekend1 = new double[6000];
            double[] Final_del_alpha = new double[6000];
            double[] VarianceAdjust_temp = new double[6000];
            double[] VarianceAdjust = new double[6000];
            double[] Deltat = new double[6000];
            double[] AdjustingFactor = new double[6000];
            double[,] UniqueHoliday_val = new double[6000, 2];
            double[,] DartArray = new double[6000, 2];

            int index, index2;



            for (index = 0; index < 6000; index++)
            {
                for (index2 = 0; index2 < 2; index2++)
                {
                    UniqueHoliday_val[index, index2] = 0;
                    DartArray[index, index2] = 0;
                }

            }

            int iCycleFlag_VS, j, k, iDay, iSD_Row, i;
            long NowSP, NowSPON;
            double dblOtherVariance, dblWeekendVariance;
            double[] OriginalX;
            double[] EW, X, Final_denom;
            char[] Tempc, Tempd;

            for (int kk = 0; kk <= recVSCount; kk++)
            {
                Final_itenor[kk] = 0;
                Finaldel_t[kk] = 0;
                Finaldel_t_on[kk] = 0;
                Finaldel_t_sn[kk] = 0;
                Finaldel_t_final[kk] = 0;
                Finaldel_t_local[kk] = 0;
                Finaldel_t_ts[kk] = 0;
                return_tenor_var[kk] = 0;
                VarianceAdjust[kk] = 0;
                Deltat[kk] = 0;
                Finaldel_t_weekend[kk] = 0;
                Finaldel_t_ts[kk] = 0;
            }




            iCycleFlag_VS = Convert.ToInt32(SVs[recVSCount - 1].VS_Mat * 2);
            j = 0;
            k = 0;
            iDay = 0;
            iSD_Row = 0;
            i = 0;
            NowSP = 0;
            NowSPON = 0;

            iSubCount = Convert.ToInt32(SVs[recVSCount - 1].VS_Mat);
            OriginalX = new double[iSubCount + 1];
            EW = new double[iSubCount + 1];
            X = new double[iSubCount + 1];
            Final_denom = new double[iSubCount + 1];
            // Tempc holds one marker per day walked, indexed by a running counter rather than by
            // day number. It starts as 'N' for ordinary days and gets 'Q', 'H', 'S' or 'Y' below.
            Tempc = new char[iSubCount + 1];
            // Tempd is indexed by day number; '1' marks a percentage-weighted special day.
            Tempd = new char[iSubCount + 1];

            for (int kk = 0; kk < iSubCount + 1; kk++)
            {
                Tempc[kk] = 'N';
            }

            for (int kk = 0; kk < iSubCount + 1; kk++)
            {

                Final_denom[kk] = 1;
            }

            try
            {
                // Total variance per tenor uses the same vol-squared-times-days rule and VolType
                // names as the unadjusted method.
                for (i = 0; i <= recVSCount - 1; i++)
                {
                    Deltat[i] = SVs[i].VS_Mat;
                    VarianceAdjust[i] = SVs[i].VS_Mat;
                    if (String.Compare(VolType, "10dCV", true) == 0)
                    {
                        return_tenor_var[i] = Math.Pow(SVs[i].VS_10DC, 2) * SVs[i].VS_Mat;
                    }
                    else if (String.Compare(VolType, "25dCV", true) == 0)
                    {
                        return_tenor_var[i] = Math.Pow(SVs[i].VS_25DC, 2) * SVs[i].VS_Mat;
                    }
                    else if (String.Compare(VolType, "ATM", true) == 0)
                    {
                        return_tenor_var[i] = Math.Pow(SVs[i].VS_ATM, 2) * SVs[i].VS_Mat;
                    }
                    else if (String.Compare(VolType, "25dPV", true) == 0)
                    {
                        return_tenor_var[i] = Math.Pow(SVs[i].VS_25DP, 2) * SVs[i].VS_Mat;
                    }
                    else if (String.Compare(VolType, "10dPV", true) == 0)
                    {
                        return_tenor_var[i] = Math.Pow(SVs[i].VS_10DP, 2) * SVs[i].VS_Mat;
                    }
                }

                // DayVolatility = VarianceRatio
                for (i = 0; i <= recVSCount - 1; i++)
                {
                    // AdjustingFactor starts as incremental variance per interval and later loses
                    // the variance of absolute-vol special days.
                    if (i == 0)
                    {
                        AdjustingFactor[i] = return_tenor_var[i];
                    }
                    else if (i != recVSCount)
                    {
                        if (String.Compare(VolType, "10dCV", true) == 0)
                        {
                            AdjustingFactor[i] = return_tenor_var[i] - return_tenor_var[i - 1];
                        }
                        else if (String.Compare(VolType, "25dCV", true) == 0)
                        {
                            AdjustingFactor[i] = return_tenor_var[i] - return_tenor_var[i - 1];
                        }
                        else if (String.Compare(VolType, "ATM", true) == 0)
                        {
                            AdjustingFactor[i] = return_tenor_var[i] - return_tenor_var[i - 1];
                        }
                        else if (String.Compare(VolType, "25dPV", true) == 0)
                        {
                            AdjustingFactor[i] = return_tenor_var[i] - return_tenor_var[i - 1];
                        }
                        else if (String.Compare(VolType, "10dPV", true) == 0)
                        {
                            AdjustingFactor[i] = return_tenor_var[i] - return_tenor_var[i - 1];
                        }

                    }

                }

                double dblAddForThisDate = 0;
                int iCountAlphabet = 0;
                // D keeps each special day's value by day number: a weight for percentage days, an
                // absolute daily vol otherwise.
                double[] D = new double[iSubCount + 1];

                iDayCnt = Convert.ToInt32(SVs[0].VS_Mat);
                k = 0;
                int iCycleExpiryDays = 0;
                // j is the first day of the current interval, iCycleExpiryDays the interval index,
                // and k the next tenor to mark with 'Q'.
                j = iDayCnt;

                double dblTemp, dblFinalDailyVolatility;
                int iVolCount, iHCount;
                double Tmp_SVmat;
                bool ABC;
                int iDayStart;

                for (; j <= iSubCount; j++)
                {
                    NowSP = 0;
                    NowSPON = 0;
                    dblAddForThisDate = 0;
                    dblOtherVariance = 0;
                    dblWeekendVariance = 0;
                    OriginalX[j - iDayCnt] = j;

                    bool isWeekendDay = false;

                    // Walks every day up to the next tenor date. The shared counter iCountAlphabet
                    // advances once per day, and the second pass retraces it.
                    for (iDay = j; iDay <= Deltat[iCycleExpiryDays + 1]; iDay++)
                    {
                        // A tenor date gets 'Q', and k moves to the following tenor.
                        if (iDay == Deltat[k])
                        {
                            Tempc[iCountAlphabet] = 'Q';
                            k++;
                        }
                        for (iSD_Row = 0; iSD_Row <= recSHCount - 1; iSD_Row++)
                        {
                            if (iDay < SHd[iSD_Row].SD_ExpiryDays)
                            {
                                break;
                            }
                            // WEEKEND rows are checked first. Only when none matches (isWeekendDay still
                            // false) are OTHER rows looked at for the same day, so a day listed as
                            // both is treated as a weekend.
                            if (iDay == SHd[iSD_Row].SD_ExpiryDays && String.Compare("WEEKEND", SHd[iSD_Row].SD_HolidayType, true) == 0)
                            {
                                NowSP++;
                                isWeekendDay = true;
                                Tempc[iCountAlphabet] = 'H';
                                // Percentage and weight
                                if (SHd[iSD_Row].SD_VolDef.ToUpper() == "PERC" || SHd[iSD_Row].SD_VolDef.ToUpper() == "PERCENTAGE" || SHd[iSD_Row].SD_VolDef.ToUpper() == "P")
                                {
                                    dblAddForThisDate = dblAddForThisDate + Math.Pow(SHd[iSD_Row].SD_VolWeightage, 2);
                                    Tempd[iDay] = '1';

                                    // By definition 100% means the day will be considered as working day.
                                    if (SHd[iSD_Row].SD_VolWeightage == 1.0)
                                        Tempc[iCountAlphabet] = 'N';


                                    D[iDay] = Math.Pow(SHd[iSD_Row].SD_VolWeightage, 1);
                                    break;
                                }

                                // Number 
                                dblWeekendVariance = dblWeekendVariance + Math.Pow(SHd[iSD_Row].SD_DailyVol, 2);
                                D[iDay] = Math.Pow(SHd[iSD_Row].SD_DailyVol, 1);
                                break;
                            }
                        }

                        // OTHER rows are scanned only when no WEEKEND row matched this day.
                        if (!isWeekendDay)
                        {
                            for (iSD_Row = 0; iSD_Row <= recSHCount - 1; iSD_Row++)
                            {
                                if (iDay < SHd[iSD_Row].SD_ExpiryDays)
                                {
                                    break;
                                }
                                if (iDay == SHd[iSD_Row].SD_ExpiryDays && String.Compare("OTHER", SHd[iSD_Row].SD_HolidayType, true) == 0)
                                {
                                    // An OTHER day on the previous or next tenor date is marked
                                    // 'S'; one strictly between tenors is marked 'Y'.
                                    if (iDay == Deltat[k - 1] || iDay == Deltat[k])
                                    {
                                        Tempc[iCountAlphabet] = 'S'; // First & Last cannot be holidays
                                    }
                                    else
                                    {
                                        // Mark this as holiday & other
                                        Tempc[iCountAlphabet] = 'Y'; // Holidays in-between Fin.Q
                                    }

                                    // NowSPON counts OTHER days and NowSP counts WEEKEND days;
                                    // both are subtracted from the interval's day count.
                                    NowSPON++;

                                    // Percentage and weight
                                    if (SHd[iSD_Row].SD_VolDef.ToUpper() == "PERC" || SHd[iSD_Row].SD_VolDef.ToUpper() == "PERCENTAGE" || SHd[iSD_Row].SD_VolDef.ToUpper() == "P")
                                    {
                                        // A 100% weight is marked 'N', so the second pass treats
                                        // the day as ordinary.
                                        if (SHd[iSD_Row].SD_VolWeightage == 1.0)
                                            Tempc[iCountAlphabet] = 'N';

                                        Tempd[iDay] = '1';

                                        dblAddForThisDate = dblAddForThisDate + Math.Pow(SHd[iSD_Row].SD_VolWeightage, 2);

                                        D[iDay] = Math.Pow(SHd[iSD_Row].SD_VolWeightage, 1);
                                        break;
                                    }

                                    // Number
                                    dblOtherVariance = dblOtherVariance + Math.Pow(SHd[iSD_Row].SD_DailyVol, 2);

                                    D[iDay] = Math.Pow(SHd[iSD_Row].SD_DailyVol, 1);
                                    break;
                                }
                            }
                        }

                        if (j == Deltat[iDay] && D[j] != 0)
                        {
                            Tempc[iCountAlphabet] = 'Y';
                        }

                        // The counter advances for every day, special or not, keeping it aligned
                        // with the second pass.
                        iCountAlphabet = iCountAlphabet + 1;
                        isWeekendDay = false;

                    }

                    // Moves to the interval just walked. Its effective day count is length minus
                    // special days plus the squared percentage weights: for example, 7 days with
                    // two weekend days at weight 0.5 gives 7 − 2 + 0.25 + 0.25 = 5.5.
                    iCycleExpiryDays = iCycleExpiryDays + 1;

                    /* Overwrite VS proceesing done normally by Fin.Quater */
                    VarianceAdjust[iCycleExpiryDays] = Deltat[iCycleExpiryDays] - Deltat[iCycleExpiryDays - 1] - (NowSPON + NowSP) + dblAddForThisDate;
                    // Only absolute-vol special days remove variance here; percentage days instead
                    // change the effective day count.
                    AdjustingFactor[iCycleExpiryDays] = AdjustingFactor[iCycleExpiryDays] - dblWeekendVariance - dblOtherVariance;

                    // A negative remainder fails with NEGATIVE_VARIANCE only when special-day
                    // variance caused it. A negative increment from the surface itself passes
                    // through to Final_denom.
                    if (AdjustingFactor[iCycleExpiryDays] < 0 && (dblWeekendVariance + dblOtherVariance) > 0)
                    {
                        return ProcessStatus.NEGATIVE_VARIANCE;
                    }

                    Finaldel_t_weekend[k] = NowSP;
                    Finaldel_t_ts[k] = NowSPON;

                    // Setting j to the last day walked makes the loop's j++ start the next
                    // interval on the following day.
                    j = iDay - 1;
                }

                iDayCnt = Convert.ToInt32(SVs[0].VS_Mat);
                dblTemp = 0;

                iVolCount = 0;
                iHCount = 0;
                iCountAlphabet = 0;

                // After skipping special days before the first tenor, a special day falling on the
                // first tenor date itself makes the method return PS_UNSUCCESSFUL.
                if (recSHCount != 0)
                {
                    while (((SHd[iHCount].SD_ExpiryDays < iDayCnt)) && iHCount < recSHCount)
                    {
                        iHCount++;
                    }

                    if (iDayCnt == SHd[iHCount].SD_ExpiryDays)
                    {
                        return ProcessStatus.PS_UNSUCCESSFUL;
                    }
                }

                Tmp_SVmat = 0;
                ABC = false;

                // The second pass starts at interval 1, matching the indices written in the first
                // pass.
                iCycleExpiryDays = 1;

                for (iDayStart = iDayCnt; iDayStart < iSubCount; iDayStart++)
                {
                    for (i = iDayStart; i <= Deltat[iCycleExpiryDays]; i++)
                    {
                        if (SHd[iHCount] == null)
                            SHd[iHCount] = new DBStructForSpecialDays();


                        // Days marked 'H', 'Y' or 'S' are special; 'N' and 'Q' days, including
                        // 100%-weighted ones, use the ordinary rate.
                        if ((Tempc[iCountAlphabet] == 'H') || (Tempc[iCountAlphabet] == 'Y') || (Tempc[iCountAlphabet] == 'S'))
                        {
                            // A percentage day takes the per-effective-day variance scaled by its
                            // squared weight. For example, 0.055 / 5.5 = 0.01 per day, times 0.5²
                            // = 0.0025, gives a daily vol of 0.05.
                            if (Tempd[i] == '1')
                            {
                                // Calc variance (%)
                                dblTemp = AdjustingFactor[iCycleExpiryDays];

                                // Calc Daily volatility
                                Tmp_SVmat = VarianceAdjust[iCycleExpiryDays];
                                if (Tmp_SVmat <= 0)
                                {
                                    //Defect Id: 1080078
                                    Tmp_SVmat = 1;
                                }

                                dblFinalDailyVolatility = dblTemp / Tmp_SVmat * Math.Pow(D[i], 2);
                                dblDailyVol[i] = Math.Pow(dblFinalDailyVolatility, 0.5);
                                iHCount++;
                            }
                            else
                            {
                                // An absolute-vol special day uses its SD_DailyVol unchanged.
                                dblFinalDailyVolatility = Math.Pow(D[i], 2);
                                dblDailyVol[i] = D[i];
                            }
                        }
                        else
                        {
                            // The first tenor day gets the first tenor's vol, and its cumulative
                            // variance counts all i days up to it.
                            if (iDayCnt == i)
                            {
                                dblTemp = AdjustingFactor[iVolCount];
                                dblFinalDailyVolatility = dblTemp / iDayCnt;
                                if (dblFinalDailyVolatility < 0)
                                {
                                    Final_denom[i] = -1;
                                }
                                dblDailyVol[i] = Math.Sqrt(Math.Abs(dblFinalDailyVolatility));
                                EW[i] = dblDailyVol[i] * dblDailyVol[i] * (i);
                                dblFinal_Period_Vol[i] = dblDailyVol[i];
                            }
                            else
                            {
                                dblTemp = AdjustingFactor[iCycleExpiryDays];

                                // Calc Daily volatility
                                Tmp_SVmat = VarianceAdjust[iCycleExpiryDays];
                                if (Tmp_SVmat <= 0)
                                {
                                    Tmp_SVmat = 1;
                                }
                                // Ordinary days share the adjusted interval variance over the
                                // effective day count, floored at 1. A negative result is flagged
                                // in Final_denom and its magnitude used.
                                dblFinalDailyVolatility = dblTemp / Tmp_SVmat;

                                if (dblFinalDailyVolatility < 0)
                                {
                                    Final_denom[i] = -1;
                                }
                                dblDailyVol[i] = Math.Sqrt(Math.Abs(dblFinalDailyVolatility));

                                // Reaching the next tenor date moves iVolCount forward.
                                if (i == SVs[iVolCount + 1].VS_Mat)
                                {
                                    ABC = true;
                                    iVolCount++;
                                    if (SVs[i] == null)
                                        SVs[i] = new DBStructItemForVolSurf();
                                }
                            }
                        }

                        // EW accumulates daily variances from the first tenor day onward, and the
                        // period vol for day i is sqrt(|EW / i|).
                        if ((i != iDayCnt))
                        {
                            EW[i] = dblDailyVol[i] * dblDailyVol[i] + EW[i - 1];
                            dblFinal_Period_Vol[i] = Math.Sqrt(Math.Abs(EW[i] / i));
                        }
                        // OriginalX records the day number at each position of the shared counter,
                        // pairing days with their Tempc markers.
                        OriginalX[iCountAlphabet] = i;
                        iCountAlphabet++;
                    }

                    iCycleExpiryDays++;
                    // Setting iDayStart to the last day walked makes iDayStart++ begin the next
                    // interval on the following day.
                    iDayStart = i - 1;
                }

                // Y in any case passes the markers, cumulative variance EW and period vols to
                // One_BendLinear, whose status becomes the result.
                if (String.Compare(LinearBendYN, "Y", true) == 0)
                {
                    Proc_Status = One_BendLinear(VolType, OriginalX, ref dblFinal_Period_Vol, dblDailyVol, ref Tempc, ref recVSCount, ref recSHCount, ref EW, ref X, ExpiryDay, ref Final_denom);
                }

            }
            catch
            {
                // Any failure reaches the caller as a plain Exception rather than as a status
                // code.
                throw new Exception();

            }

            return Proc_Status;
        }


    }

}
