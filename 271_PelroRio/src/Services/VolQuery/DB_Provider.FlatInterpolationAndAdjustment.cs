/*
 * Derives a daily volatility and a running period volatility for each day up to the last quoted
 * maturity, using the quoted points in SVs and the special-day records in SHd; the methods read
 * both, and FLAT_INTERPOLATION also updates them. FLAT_INTERPOLATION first takes unadjusted
 * results from FLAT_INTERPOLATION_UNADJUSTED. It then either strips daily special-day variance out
 * of each quoted interval and spreads the rest evenly, possibly handing the result to a bend
 * routine, or applies period-type special days through Adjustment. One_BendLinear reshapes each
 * interval's variance into two linear legs around a chosen day. Period vol is the square root of
 * accumulated variance divided by the day number.
 */
using System;
using System.Data.Common;
using PelroRio.DataContracts.VolQuery;
using PelroRio.SVCLib.Core;
using System.Data.SqlClient;

namespace PelroRio.Services.VolQuery
{
    internal partial class DB_Provider
    {
        /// <summary>
        /// Rebuilds per-day variance between consecutive quoted maturities as two straight-line
        /// legs meeting at a bend day inside each interval, and writes the results back into
        /// dailyVol and dblFinal_Period_Vol. dayType and regularDailyVar are indexed by relative
        /// day (day minus first maturity), while dailyVol, cummulativeVar and signDailyVar are
        /// indexed by absolute day. Tenor maps a relative index to its absolute day. Returns
        /// NEGATIVE_VARIANCE as soon as a rebuilt variance goes below zero, and PS_UNSUCCESSFUL
        /// with no quoted points or when a first leg has no ordinary day to share its adjustment.
        /// </summary>
        public ProcessStatus One_BendLinear(string VolType, double[] Tenor, ref double[] dblFinal_Period_Vol, double[] dailyVol, ref char[] dayType, ref int recVSCount, ref int recSHCount, ref double[] cummulativeVar, ref double[] perVar, double ExpiryDay, ref double[] signDailyVar)
        {
            // At least one quoted point is required, because SVs[0] and SVs[recVSCount - 1] fix
            // the day range.
            if (recVSCount < 1)
            {
                return ProcessStatus.PS_UNSUCCESSFUL;
            }

            // Example: maturities at days 10 and 40 give iYearStart 10 and iYearCount 30, so
            // relative index 0 is day 10 and index 30 is day 40.
            int iYearStart = Convert.ToInt32(SVs[0].VS_Mat);
            int iYearCount = Convert.ToInt32(SVs[recVSCount - 1].VS_Mat) - iYearStart;
            double retVar = 0;
            // Per-interval arrays are numbered from 1 by interval, so they need recVSCount + 2
            // slots; slot 0 stays zero.
            double[] iNumHoliday = new double[recVSCount + 2];
            double[] iNumOfdayType = new double[recVSCount + 2];
            int[] day = new int[recVSCount + 2];
            // Relative-day arrays get iYearCount + 1 slots so that both the first and the last
            // maturity fit.
            double[] decayBufferPeriodVar = new double[iYearCount + 1];
            double[] adjustedPeriodVar = new double[iYearCount + 1];
            double[] adjusredDailyVar = new double[iYearCount + 1];
            double[] regularDailyVar = new double[iYearCount + 1];

            // Per-interval flag marking intervals too short to bend; flagged intervals are left
            // flat by the second pass.
            bool[] ADbreak = new bool[iYearCount];
            double d_start = 0;
            double d_end = 0;
            int n = 0;
            int iVoledDates_In_Range = 0;
            int m_iSpecialDates_In_Range = 0;
            int dd = 0;
            iNumHoliday[0] = 0;
            iNumOfdayType[0] = 0;
            day[0] = 0;
            double[] new_dailyVol = new double[iYearCount];
            new_dailyVol = dailyVol;

            try
            {
                // First pass: for each interval (SVs[i], SVs[i+1]], count the ordinary days ('N'
                // or 'Q') and the holiday days ('H' or 'Y'), then choose a bend day.
                for (int i = 0; i < recVSCount - 1; i++)
                {
                    iNumHoliday[i + 1] = 0;
                    iNumOfdayType[i + 1] = 0;
                    d_start = SVs[i].VS_Mat;
                    d_end = SVs[i + 1].VS_Mat;
                    ADbreak[i + 1] = false;
                    n = Convert.ToInt32(SVs[i].VS_Mat) - iYearStart + 1;
                    iVoledDates_In_Range = n;
                    // Scans the relative indices from the day after SVs[i] through SVs[i+1].
                    for (; iVoledDates_In_Range <= SVs[i + 1].VS_Mat - iYearStart; iVoledDates_In_Range++)
                    {
                        if (dayType[iVoledDates_In_Range] == 'N' || dayType[iVoledDates_In_Range] == 'Q')
                        {
                            iNumOfdayType[i + 1]++;
                        }
                        else if (dayType[iVoledDates_In_Range] == 'H' || dayType[iVoledDates_In_Range] == 'Y')
                        {
                            iNumHoliday[i + 1]++;
                        }
                    }

                    // With more than two ordinary days, the bend falls on the ((count / 3) + 1)-th
                    // 'N' day, using integer division. Example: 7 counted days give 7 / 3 + 1 = 3,
                    // so the third 'N' day becomes the bend.
                    if (iNumOfdayType[i + 1] > 2)
                    {
                        m_iSpecialDates_In_Range = Convert.ToInt32((Convert.ToInt32(iNumOfdayType[i + 1]) / 3) + 1);
                        dd = n;
                        for (; dd <= SVs[i + 1].VS_Mat - iYearStart; dd++)
                        {
                            // The countdown stops once it drops below zero, so at most one day is
                            // marked. The chosen day is kept as an absolute day in day[i + 1] and
                            // retyped 'V', which later steps count as an ordinary day.
                            if ((dayType[dd] == 'N') && m_iSpecialDates_In_Range >= 0)
                            {
                                m_iSpecialDates_In_Range--;
                                if (m_iSpecialDates_In_Range == 0)
                                {
                                    day[i + 1] = dd + iYearStart;
                                    dayType[day[i + 1] - iYearStart] = 'V';
                                }
                            }
                        }
                    }
                    else
                    {
                        // Two or fewer ordinary days leave no room for a bend, so the interval is
                        // flagged instead.
                        ADbreak[i + 1] = true;
                    }
                }

                // Second pass: dateIdx walks relative days and n tracks the current interval in
                // day[] and ADbreak. d_start and d_end hold the absolute days bounding the leg
                // being rebuilt, and curn carries an 'E' bend-day variance between iterations.
                n = 0;
                int ivar;

                double max_ACVar = 0;
                double holiday_Tot_Var = 0;
                double ACVar = 0;
                double d1 = 0;
                int iForvar = 0;
                int iForvar1 = 0;
                double voledate_Tot_Var = 0;
                int dateIdx = 0;
                double curn = 0;

                while (dateIdx < Convert.ToInt32(SVs[recVSCount - 1].VS_Mat) - iYearStart)
                {
                    ivar = 0;
                    // When the previous start was an 'E' day and the walk has reached its end, the
                    // start's variance is restored from curn.
                    if (dateIdx != 0 && dayType[(int)(d_start - iYearStart)] == 'E' && Tenor[dateIdx] >= d_end)
                    {
                        regularDailyVar[(int)(d_start - iYearStart)] = curn;
                    }

                    // Only these day types are processed; any other code is passed over one day at
                    // a time.
                    if (dayType[dateIdx] == 'Q' || dayType[dateIdx] == 'N' || dayType[dateIdx] == 'V' || dayType[dateIdx] == 'H' || dayType[dateIdx] == 'E' || dayType[dateIdx] == 'Y' || dayType[dateIdx] == 'S')
                    {
                        // 'Q', 'E' and 'S' days open an interval: this branch sets the interval's
                        // bounds and seeds its variances, and the else branch rebuilds the days
                        // inside it.
                        if (dayType[dateIdx] == 'Q' || dayType[dateIdx] == 'E' || dayType[dateIdx] == 'S')
                        {
                            if (dayType[dateIdx] == 'S')
                            {
                                // An 'S' start begins from the previous day and keeps stepping
                                // back over 'S', 'Y', 'E' and 'H' days, so the leg starts on the
                                // nearest earlier day of another type.
                                d_start = Tenor[dateIdx - 1];
                                while (dayType[Convert.ToInt32(d_start - iYearStart)] == 'S' || dayType[Convert.ToInt32(d_start - iYearStart)] == 'Y' || dayType[Convert.ToInt32(d_start - iYearStart)] == 'E' || dayType[Convert.ToInt32(d_start - iYearStart)] == 'H')
                                {
                                    d_start--;
                                }
                            }
                            else
                            {
                                d_start = Tenor[dateIdx];
                            }

                            regularDailyVar[dateIdx] = dailyVol[dateIdx + iYearStart] * dailyVol[dateIdx + iYearStart];

                            // The interval end is the next 'Q', 'E' or 'S' day, and the end
                            // variance keeps the sign from signDailyVar. decayBufferPeriodVar at
                            // the end holds the interval's total variance as a difference of
                            // cumulative variances. Example: cumulative 1.9 at the end and 0.4 at
                            // the start give 1.5.
                            iForvar = dateIdx + 1;
                            while (dayType[iForvar] != 'Q' && dayType[iForvar] != 'E' && dayType[iForvar] != 'S')
                            {
                                iForvar++;
                            }

                            d_end = Tenor[iForvar];
                            regularDailyVar[iForvar] = dailyVol[iForvar + iYearStart] * dailyVol[iForvar + iYearStart] * signDailyVar[iForvar + iYearStart];

                            decayBufferPeriodVar[iForvar] = cummulativeVar[iForvar + iYearStart] - cummulativeVar[Convert.ToInt32(d_start)];

                            // Finds the quoted point matching the start day; retVar is its
                            // position plus one, the same numbering that ADbreak and day[] use. If
                            // nothing matches, retVar keeps its previous value.
                            iForvar1 = 0;
                            while (iForvar1 <= recVSCount - 1)
                            {
                                if (SVs[iForvar1].VS_Mat == Tenor[dateIdx])
                                {
                                    retVar = iForvar1 + 1;
                                    break;
                                }
                                iForvar1++;
                            }

                            // Flagged intervals are not reshaped: variances are refreshed from
                            // dailyVol and the walk jumps straight to the interval end.
                            if (ADbreak[Convert.ToInt32(retVar)])
                            {
                                int iCshVar = 1;
                                while (iCshVar < d_end - 1)
                                {
                                    regularDailyVar[iCshVar - iYearStart] = dailyVol[iCshVar] * dailyVol[iCshVar];
                                    iCshVar++;
                                }

                                dateIdx = Convert.ToInt32(d_end) - iYearStart;
                                n++;
                            }
                            else
                            {
                                // An 'S' end moves back over 'S', 'Y', 'E' and 'H' days to the
                                // last day of another type, and the end variance and interval
                                // total are recomputed there.
                                if (dayType[iForvar] == 'S')
                                {
                                    while (dayType[iForvar] == 'S' || dayType[iForvar] == 'Y' || dayType[iForvar] == 'E' || dayType[iForvar] == 'H')
                                    {
                                        iForvar--;
                                    }

                                    d_end = Tenor[iForvar];
                                    regularDailyVar[iForvar] = dailyVol[iForvar + iYearStart] * dailyVol[iForvar + iYearStart];
                                    decayBufferPeriodVar[iForvar] = cummulativeVar[iForvar + iYearStart] - cummulativeVar[Convert.ToInt32(d_start)];
                                }

                                // Moves to this interval's bend day, seeds its variance from
                                // dailyVol, clears the accumulators and steps into the interval.
                                n++;
                                regularDailyVar[day[n] - iYearStart] = dailyVol[day[n]] * dailyVol[day[n]];
                                holiday_Tot_Var = 0;
                                ACVar = 0;
                                dateIdx = dateIdx + 1;
                            }
                        }
                        else
                        {
                            // Inside the current leg, days are rebuilt in two parts: from the
                            // start up to the bend day, then from the bend day to the end.
                            if (Tenor[dateIdx] > d_start && Tenor[dateIdx] <= d_end)
                            {
                                d1 = 0;
                                int dd1 = 0;
                                int index = Convert.ToInt32(day[n] - d_start);
                                if (d_start == iYearStart)
                                {
                                    // max_ACVar is the variance gap between the start day and the
                                    // bend day that the first leg has to bridge.
                                    max_ACVar = regularDailyVar[Convert.ToInt32(d_start - iYearStart)] - regularDailyVar[Convert.ToInt32(day[n] - iYearStart)];
                                }
                                else
                                {
                                    max_ACVar = regularDailyVar[Convert.ToInt32(d_start - iYearStart)] - regularDailyVar[Convert.ToInt32(day[n] - iYearStart)];
                                }

                                // Walks from start + 1 through the bend day. Each ordinary day
                                // ('N', 'V', 'Q', 'E') increments d1 and adds it to ACVar, so
                                // ACVar is the triangular sum 1 + 2 + ... + d1; three ordinary
                                // days give ACVar = 6. 'H' and 'Y' days keep their own signed
                                // variance, and only 'H' days are added to holiday_Tot_Var.
                                int j4 = Convert.ToInt32(d_start - iYearStart + 1);
                                while (j4 <= (day[n] - iYearStart))
                                {
                                    if (dayType[j4] == 'N' || dayType[j4] == 'V' || dayType[j4] == 'Q' || dayType[j4] == 'E')
                                    {
                                        d1 = d1 + 1;
                                        ACVar = ACVar + d1;
                                    }
                                    else if (dayType[j4] == 'H')
                                    {
                                        dd1 = dd1 + 1;
                                        regularDailyVar[j4] = dailyVol[j4 + iYearStart] * dailyVol[j4 + iYearStart] * signDailyVar[j4 + iYearStart];
                                        holiday_Tot_Var = holiday_Tot_Var + dailyVol[j4 + iYearStart] * dailyVol[j4 + iYearStart] * signDailyVar[j4 + iYearStart];
                                    }
                                    else if (dayType[j4] == 'Y')
                                    {
                                        dd1 = dd1 + 1;
                                        regularDailyVar[j4] = dailyVol[j4 + iYearStart] * dailyVol[j4 + iYearStart] * signDailyVar[j4 + iYearStart];
                                    }

                                    j4++;
                                }

                                // The gap left after holiday variance is shared out in equal
                                // steps; with no ordinary day to share it over, the routine
                                // returns PS_UNSUCCESSFUL.
                                voledate_Tot_Var = max_ACVar - holiday_Tot_Var;
                                if (ACVar == 0)
                                {
                                    return ProcessStatus.PS_UNSUCCESSFUL;
                                }

                                // Going backwards from the day before the bend, each day that is
                                // not 'H', 'Y' or 'S' gets the next kept day's variance plus
                                // incrVarAdj, forming a straight line that rises towards the
                                // start. Example: bend variance 0.02 and incrVarAdj 0.005 give
                                // 0.025, 0.03 and 0.035 on the three preceding ordinary days.
                                double incrVarAdj = voledate_Tot_Var / ACVar;
                                int upd = day[n];
                                for (int j = upd - iYearStart - 1; j > d_start - iYearStart; j--)
                                {
                                    if (dayType[j] != 'H' && dayType[j] != 'Y' && dayType[j] != 'S')
                                    {
                                        regularDailyVar[j] = regularDailyVar[upd - iYearStart] + incrVarAdj;
                                        upd = j + iYearStart;
                                        // A negative variance flags the interval and returns
                                        // NEGATIVE_VARIANCE at once. Otherwise the daily vol
                                        // becomes the square root of the absolute variance.
                                        if (regularDailyVar[j] < 0)
                                        {
                                            ADbreak[n] = true;
                                            return ProcessStatus.NEGATIVE_VARIANCE;
                                        }

                                        dailyVol[j + iYearStart] = Math.Pow(Math.Abs(regularDailyVar[j]), 0.5);
                                    }
                                }

                                // The first leg's total, summed from start + 1 through the bend
                                // day, is subtracted from the interval total stored at the end
                                // day; what remains has to be carried by the second leg.
                                dateIdx = day[n] - iYearStart;
                                max_ACVar = 0;
                                holiday_Tot_Var = 0;
                                int k1 = Convert.ToInt32(d_start - iYearStart + 1);
                                while (k1 <= day[n] - iYearStart)
                                {
                                    max_ACVar = max_ACVar + regularDailyVar[k1];
                                    k1++;
                                }

                                int index1 = Convert.ToInt32(d_end - iYearStart);
                                decayBufferPeriodVar[index1] = decayBufferPeriodVar[index1] - max_ACVar;
                                // An 'E' bend day takes the whole remainder on itself, and the
                                // result is saved in curn so it can be restored later in the walk.
                                if (dayType[day[n] - iYearStart] == 'E')
                                {
                                    regularDailyVar[day[n] - iYearStart] = decayBufferPeriodVar[index1] + regularDailyVar[day[n] - iYearStart];
                                    curn = regularDailyVar[day[n] - iYearStart];
                                }
                                else
                                {
                                    // Otherwise the second leg counts the ordinary days after the
                                    // bend through the end using the same triangular sum, and
                                    // collects the signed variance of 'H' and 'Y' days into
                                    // holiday_Tot_Var.
                                    d1 = 0;
                                    int dd2 = 0;
                                    ACVar = 0;
                                    for (int jj = day[n] - iYearStart + 1; jj <= d_end - iYearStart; jj++)
                                    {
                                        if (dayType[jj] == 'N' || dayType[jj] == 'Q' || dayType[jj] == 'V')
                                        {
                                            d1 = d1 + 1;
                                            ACVar = ACVar + d1;
                                        }
                                        else if (dayType[jj] == 'H' || dayType[jj] == 'Y')
                                        {
                                            dd2 = dd2 + 1;
                                            regularDailyVar[jj] = dailyVol[jj + iYearStart] * dailyVol[jj + iYearStart] * signDailyVar[jj + iYearStart];
                                            holiday_Tot_Var = holiday_Tot_Var + dailyVol[jj + iYearStart] * dailyVol[jj + iYearStart] * signDailyVar[jj + iYearStart];
                                        }
                                    }

                                    // With no ordinary days in the second leg, the interval's
                                    // daily vols and variances are taken from new_dailyVol instead
                                    // of being reshaped.
                                    if (ACVar == 0)
                                    {
                                        for (int ss = Convert.ToInt32(d_start - iYearStart) + 1; ss < d_end - iYearStart; ss++)
                                        {
                                            dailyVol[ss + iYearStart] = new_dailyVol[ss + iYearStart];
                                            regularDailyVar[ss] = dailyVol[ss + iYearStart] * dailyVol[ss + iYearStart] * signDailyVar[1 + iYearStart];
                                        }
                                    }
                                    else
                                    {
                                        // incrVar = (bend variance × d1 − remaining variance +
                                        // holiday variance) / ACVar, the drop per step away from
                                        // the bend level. Example: bend variance 0.03, d1 = 2,
                                        // remainder 0.05 and no holidays give (0.06 − 0.05) / 3 ≈
                                        // 0.00333.
                                        double t0 = regularDailyVar[day[n] - iYearStart] * d1;
                                        double vartot = t0 - decayBufferPeriodVar[(int)(d_end - iYearStart)];
                                        vartot = vartot + holiday_Tot_Var;
                                        double incrVar = vartot / ACVar;
                                        // The reference day starts at the interval end. When the
                                        // end is 'S', 'H' or 'Y', it steps back over 'S', 'Y', 'E'
                                        // and 'H' days, so the first rebuilt day is based on the
                                        // last day of another type.
                                        upd = Convert.ToInt32(d_end);
                                        if (dayType[upd - iYearStart] == 'S' || dayType[upd - iYearStart] == 'H' || dayType[upd - iYearStart] == 'Y')
                                        {
                                            upd = upd - 1;
                                            while (dayType[upd - iYearStart] == 'S' || dayType[upd - iYearStart] == 'Y' || dayType[upd - iYearStart] == 'E' || dayType[upd - iYearStart] == 'H')
                                            {
                                                upd = upd - 1;
                                            }
                                        }

                                        int istore = day[n];
                                        int ks = day[n] - iYearStart + 1;
                                        // Walks forward from the day after the bend to the end;
                                        // each kept day takes the previous kept day's variance
                                        // minus incrVar, with the same negative check as the first
                                        // leg. dateIdx advances together with ks, so the outer
                                        // walk resumes beyond this stretch.
                                        while (ks <= (d_end - iYearStart))
                                        {
                                            if (dayType[ks] != 'H' && dayType[ks] != 'Y' && dayType[ks] != 'S')
                                            {
                                                regularDailyVar[ks] = regularDailyVar[upd - iYearStart] - incrVar;
                                                upd = ks + iYearStart;
                                                istore = ks + iYearStart;
                                                if (regularDailyVar[ks] < 0)
                                                {
                                                    ADbreak[n] = true;
                                                    return ProcessStatus.NEGATIVE_VARIANCE;
                                                }

                                                dailyVol[ks + iYearStart] = Math.Pow(Math.Abs(regularDailyVar[ks]), 0.5);
                                            }
                                            dateIdx++;
                                            ks++;
                                        }
                                    }

                                    // ACVar below 2 means the second leg had at most one ordinary
                                    // day, so the interval is reset the same way as when it has
                                    // none.
                                    if (ACVar < 2)
                                    {
                                        for (int kkk = Convert.ToInt32(d_start) - iYearStart + 1; kkk < d_end - iYearStart; kkk++)
                                        {
                                            dailyVol[kkk + iYearStart] = new_dailyVol[kkk + iYearStart];
                                            regularDailyVar[kkk] = dailyVol[kkk + iYearStart] * dailyVol[kkk + iYearStart] * signDailyVar[1 + iYearStart];
                                        }
                                    }

                                    // Landing on an 'N' day, the walk skips ahead over 'N', 'V',
                                    // 'Y' and 'H' days to the next day that can open an interval.
                                    if (dayType[dateIdx] == 'N')
                                    {
                                        dateIdx++;
                                        while (dayType[dateIdx] == 'N' || dayType[dateIdx] == 'V' || dayType[dateIdx] == 'Y' || dayType[dateIdx] == 'H')
                                        {
                                            dateIdx++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A day outside the current leg moves the walk back one day.
                                dateIdx--;
                            }
                        }
                    }
                    else
                    {
                        dateIdx++;
                    }
                }

                // After the walk, an 'E' start whose interval ends exactly at the final position
                // gets its saved bend-day variance back.
                if (dayType[(int)(d_start - iYearStart)] == 'E' && Tenor[dateIdx] == d_end)
                {
                    regularDailyVar[(int)(d_start - iYearStart)] = curn;
                }

                // Builds period vol from the rebuilt variances. The first day's variance is
                // weighted by its day number to cover every day up to it, each later day adds one
                // variance, and vol at day di is sqrt(total / di). Example: start 10 with variance
                // 0.0004 gives 0.004, so vol 0.02; adding a day-11 variance of 0.0009 gives
                // sqrt(0.0049 / 11) ≈ 0.0211. The last maturity itself is not written.
                double iPerVar = 0;
                double v_tot = 0;
                int LV_VolSurfIndex = 0;
                int d_Count = 0;
                for (int di = iYearStart; di < SVs[recVSCount - 1].VS_Mat; di++)
                {
                    if (di == iYearStart)
                    {
                        iPerVar = regularDailyVar[di - iYearStart] * di;
                    }
                    else
                    {
                        iPerVar = regularDailyVar[di - iYearStart];
                    }

                    v_tot = v_tot + iPerVar;
                    // A zero total writes 0 even on a quoted day; otherwise 'Q' days keep the
                    // period vol they already had.
                    if (v_tot == 0)
                    {
                        dblFinal_Period_Vol[di] = 0;
                    }

                    if (dayType[di - iYearStart] != 'Q')
                    {
                        dblFinal_Period_Vol[di] = Math.Pow(v_tot / di, 0.5);
                    }
                }
            }
            catch
            {
                return ProcessStatus.PS_SUCCESSFUL;
            }

            return ProcessStatus.PS_SUCCESSFUL;
        }

        /// <summary>
        /// Fills dblDailyVol and dblFinal_Period_Vol, both indexed by absolute day, from SVs and
        /// SHd. The unadjusted result is computed first, and any failing status from it is returned
        /// straight away. Daily-type special days drive the rebuild below; period-type ones go
        /// through Adjustment, but only for VolType ATM. With neither, the unadjusted values are
        /// copied unchanged. Mixing the two kinds returns PS_UNSUCCESSFUL.
        /// </summary>
        public ProcessStatus FLAT_INTERPOLATION(string VolType, double[] dblDailyVol, double[] dblFinal_Period_Vol, ref int recVSCount, ref int recSHCount, double ExpiryDay, string TRDCTR_VB_Matching, string LinearBendYN = "N")
        {
            ProcessStatus Status = ProcessStatus.PS_SUCCESSFUL;
            int yStart = 0;
            int yCount = 0;
            int i, j;

            int p = (int)ExpiryDay;
            // Tenor-position and interval scratch arrays hold at most 6000 entries.
            int[] day = new int[6000];
            double[] ACVar = new double[6000];

            double[] Var_Def = new double[6000];
            double[] unAjPerVar = new double[6000];
            double[] dVarTot = new double[6000];
            double[] weekendDays = new double[6000];
            double[] hv = new double[6000];
            double[] otherDays = new double[6000];
            double[] Lvar = new double[6000];
            double[] T = new double[6000];
            double[] Temp = new double[6000];
            double[] ACVAR = new double[6000];
            double[] unAjDailyVol = new double[6000];
            double[] unAjPerVol = new double[6000];
            double[,] Holiday_VolVar = new double[6000, 2];
            double[,] s = new double[6000, 2];

            for (i = 0; i < 6000; i++)
            {
                for (j = 0; j < 2; j++)
                {
                    Holiday_VolVar[i, j] = 0;
                    s[i, j] = 0;
                }
            }

            int n, VSCnt, cnt1, cnt2, cnt3, m, NCount, CashiVarCnt, iOtherDays, iDailyCnt, iPeriodCnt;
            double iOtherVar, iWeekendVar;
            double[] dt1, utot, udtot, signDailyVar;
            char[] dblDTypeFinal;

            for (int idx = 0; idx <= recVSCount; idx++)
            {
                day[idx] = 0;
                ACVar[idx] = 0;
                Var_Def[idx] = 0;
                unAjPerVar[idx] = 0;
                dVarTot[idx] = 0;
                hv[idx] = 0;
                otherDays[idx] = 0;
                Lvar[idx] = 0;
                T[idx] = 0;
                Temp[idx] = 0;
                weekendDays[idx] = 0;
            }

            n = Convert.ToInt32(SVs[recVSCount - 1].VS_Mat * 2);
            VSCnt = 0;
            cnt1 = 0;
            cnt2 = 0;
            cnt3 = 0;
            m = 0;
            NCount = 0;
            CashiVarCnt = 0;
            iOtherDays = 0;
            iDailyCnt = 0;
            iPeriodCnt = 0;

            // yCount is the last maturity as a day number; dt1, utot, udtot and signDailyVar get
            // one slot for every day from 0 to it.
            yCount = Convert.ToInt32(SVs[recVSCount - 1].VS_Mat);

            dt1 = new double[yCount + 1];
            utot = new double[yCount + 1];
            udtot = new double[yCount + 1];
            signDailyVar = new double[yCount + 1];
            dblDTypeFinal = new char[10000];

            // The unadjusted daily and period vols feed the 'PERC' special-day scaling and both
            // fallback copies below.
            Status = FLAT_INTERPOLATION_UNADJUSTED(ref VolType, unAjDailyVol, unAjPerVol, ref recVSCount, ref recSHCount, ExpiryDay, LinearBendYN);
            if (Status == ProcessStatus.PS_UNSUCCESSFUL || Status == ProcessStatus.NEGATIVE_VARIANCE || Status == ProcessStatus.EXCEED_QUOTED_TENOR)
            {
                return Status;
            }

            // Every relative day starts as 'N' with a positive variance sign; quoted and special
            // days are re-marked below.
            for (m = 0; m < yCount + 1; m++)
            {
                dblDTypeFinal[m] = 'N';
                signDailyVar[m] = 1;
            }

            try
            {
                // SD_Daily_Period is compared ignoring case: 'DAILY' or 'D' counts as daily,
                // 'PERIOD' or 'P' as period, and any other value as neither.
                for (int rr = 0; rr < recSHCount; rr++)
                {
                    if (string.Compare("DAILY", SHd[rr].SD_Daily_Period, true) == 0 || string.Compare("D", SHd[rr].SD_Daily_Period, true) == 0)
                    {
                        iDailyCnt++;
                    }
                    else if (string.Compare("PERIOD", SHd[rr].SD_Daily_Period, true) == 0 || string.Compare("P", SHd[rr].SD_Daily_Period, true) == 0)
                    {
                        iPeriodCnt++;
                    }
                }

                if (iDailyCnt > 0 && iPeriodCnt > 0)
                {
                    Status = ProcessStatus.PS_UNSUCCESSFUL;
                    return Status;
                }

                if (iDailyCnt > 0)
                {
                    // Lvar is the total variance to each maturity, vol² × maturity, taken from the
                    // VS_ column that VolType selects; an unmatched VolType leaves it zero.
                    // Example: ATM 0.2 at day 10 and 0.25 at day 30 give 0.4 and 1.875.
                    NCount = 0;
                    for (; NCount <= recVSCount - 1; NCount++)
                    {
                        Temp[NCount] = SVs[NCount].VS_Mat;
                        T[NCount] = SVs[NCount].VS_Mat;

                        if (string.Compare(VolType, "10dCV", true) == 0)
                        {
                            Lvar[NCount] = Math.Pow(SVs[NCount].VS_10DC, 2) * SVs[NCount].VS_Mat;
                        }
                        else if (string.Compare(VolType, "25dCV", true) == 0)
                        {
                            Lvar[NCount] = Math.Pow(SVs[NCount].VS_25DC, 2) * SVs[NCount].VS_Mat;
                        }
                        else if (string.Compare(VolType, "ATM", true) == 0)
                        {
                            Lvar[NCount] = Math.Pow(SVs[NCount].VS_ATM, 2) * SVs[NCount].VS_Mat;
                        }
                        else if (string.Compare(VolType, "25dPV", true) == 0)
                        {
                            Lvar[NCount] = Math.Pow(SVs[NCount].VS_25DP, 2) * SVs[NCount].VS_Mat;
                        }
                        else if (string.Compare(VolType, "10dPV", true) == 0)
                        {
                            Lvar[NCount] = Math.Pow(SVs[NCount].VS_10DP, 2) * SVs[NCount].VS_Mat;
                        }
                    }

                    // ACVAR holds the first total followed by the increments between consecutive
                    // maturities; from the example above, 0.4 and then 1.875 − 0.4 = 1.475. The
                    // increment is the same for every listed VolType.
                    NCount = 0;
                    for (; NCount <= recVSCount - 1; NCount++)
                    {
                        if (NCount == 0)
                        {
                            ACVAR[NCount] = Lvar[NCount];
                        }
                        else if (NCount != recVSCount)
                        {
                            if (string.Compare(VolType, "10dCV", true) == 0)
                            {
                                ACVAR[NCount] = Lvar[NCount] - Lvar[NCount - 1];
                            }
                            else if (string.Compare(VolType, "25dCV", true) == 0)
                            {
                                ACVAR[NCount] = Lvar[NCount] - Lvar[NCount - 1];
                            }
                            else if (string.Compare(VolType, "ATM", true) == 0)
                            {
                                ACVAR[NCount] = Lvar[NCount] - Lvar[NCount - 1];
                            }
                            else if (string.Compare(VolType, "25dPV", true) == 0)
                            {
                                ACVAR[NCount] = Lvar[NCount] - Lvar[NCount - 1];
                            }
                            else if (string.Compare(VolType, "10dPV", true) == 0)
                            {
                                ACVAR[NCount] = Lvar[NCount] - Lvar[NCount - 1];
                            }
                        }
                    }

                    yStart = Convert.ToInt32(SVs[0].VS_Mat);
                    VSCnt = yStart;

                    // For each quoted interval: marks its bounding maturities 'Q', scans the days
                    // after its start through its end for special days, and tallies their count
                    // and variance. VSCnt then jumps to the interval end so that each interval is
                    // handled once.
                    for (; VSCnt <= yCount; VSCnt++)
                    {
                        CashiVarCnt = 0;
                        iOtherDays = 0;
                        iOtherVar = 0;
                        iWeekendVar = 0;
                        dt1[VSCnt - yStart] = VSCnt;
                        m = 0;
                        for (; m <= recVSCount - 1; m++)
                        {
                            if (VSCnt == Temp[m])
                            {
                                dblDTypeFinal[VSCnt - yStart] = 'Q';
                            }

                            // cnt1 becomes the first interval whose bounds contain the day. Temp
                            // holds zero beyond the last quoted point, so for the last point the
                            // check does not match and cnt1 keeps its earlier value.
                            if ((VSCnt >= Temp[m]) && (VSCnt <= Temp[m + 1]))
                            {
                                cnt1 = m;
                                break;
                            }
                        }

                        bool ir1 = false;
                        cnt2 = Convert.ToInt32(Temp[cnt1]) + 1;
                        for (; cnt2 <= Temp[cnt1 + 1]; cnt2++)
                        {
                            dt1[cnt2 - yStart] = cnt2;
                            m = 0;
                            // Weekend matching assumes SHd is sorted by ascending SD_ExpiryDays,
                            // because the scan stops at the first record later than the day.
                            for (; m <= recSHCount - 1; m++)
                            {
                                if (cnt2 < SHd[m].SD_ExpiryDays)
                                {
                                    break;
                                }

                                if (cnt2 == SHd[m].SD_ExpiryDays && string.Compare("WEEKEND", SHd[m].SD_HolidayType, true) == 0)
                                {
                                    CashiVarCnt = CashiVarCnt + 1;
                                    iWeekendVar = iWeekendVar + Math.Pow(SHd[m].SD_DailyVol, 2);
                                    ir1 = true;
                                    dblDTypeFinal[cnt2 - yStart] = 'H';
                                    break;
                                }
                            }

                            // Only a day not already taken as a weekend is checked against 'OTHER'
                            // records. With SD_VolDef 'PERC', SD_DailyVol in SHd is overwritten
                            // with SD_DailyVol_Input percent of an unadjusted daily vol; for
                            // example, 150 on 0.01 gives 0.015.
                            if (!ir1)
                            {
                                cnt3 = 0;
                                for (; cnt3 <= recSHCount - 1; cnt3++)
                                {
                                    if (cnt2 == SHd[cnt3].SD_ExpiryDays && string.Compare("OTHER", SHd[cnt3].SD_HolidayType, true) == 0)
                                    {
                                        if (string.Compare("PERC", SHd[cnt3].SD_VolDef, true) == 0)
                                        {
                                            SHd[cnt3].SD_DailyVol = SHd[cnt3].SD_DailyVol_Input * unAjDailyVol[cnt2 - yStart + 1] / 100;
                                        }
                                        iOtherVar = iOtherVar + Math.Pow(SHd[cnt3].SD_DailyVol, 2);
                                        iOtherDays = iOtherDays + 1;
                                        dblDTypeFinal[cnt2 - yStart] = 'H';
                                        break;
                                    }
                                }
                            }
                            ir1 = false;
                        }

                        if (cnt1 + 1 < recVSCount)
                        {
                            VSCnt = Convert.ToInt32(Temp[cnt1 + 1]);
                        }
                        dblDTypeFinal[VSCnt - yStart] = 'Q';

                        // Per-interval tallies: the weekend count, the other count, and hv, the
                        // sum of squared special-day vols, all used when spreading that interval's
                        // variance.
                        weekendDays[cnt1] = CashiVarCnt;
                        otherDays[cnt1] = iOtherDays;
                        hv[cnt1] = iWeekendVar + iOtherVar;

                        // Later maturities in T lose this interval's special-day count, and the
                        // next maturity's Lvar loses the special-day variance. If Lvar turns
                        // negative, NEGATIVE_VARIANCE is returned before dblDailyVol is written.
                        cnt2 = cnt1 + 1;
                        for (; cnt2 <= recVSCount - 1; cnt2++)
                        {
                            T[cnt2] = T[cnt2] - CashiVarCnt - iOtherDays;
                            if (cnt2 == cnt1 + 1)
                            {
                                Lvar[cnt2] = Lvar[cnt2] - iWeekendVar - iOtherVar;
                                if (Lvar[cnt2] < 0)
                                {
                                    return ProcessStatus.NEGATIVE_VARIANCE;
                                }
                            }
                        }
                    }

                    yStart = Convert.ToInt32(SVs[0].VS_Mat);
                    double dVar = 0;
                    double dDailyVar;
                    int iVS = 0;
                    int iSH = 0;
                    // Moves iSH past special days that fall before the first maturity; an empty
                    // slot that is reached gets a default record, so the expiry comparisons below
                    // have an object to read.
                    if (recSHCount != 0)
                    {
                        while (SHd[iSH].SD_ExpiryDays < yStart && iSH < recSHCount)
                        {
                            iSH++;
                            if (SHd[iSH] == null)
                            {
                                SHd[iSH] = new DBStructForSpecialDays();
                            }
                        }
                    }

                    double dDays = 0;
                    bool bPeriodEnd = false;
                    NCount = yStart;
                    // Assigns each day's vol. A special day takes its own SD_DailyVol, and iSH
                    // moves on to the next record, again relying on ascending expiry order. If
                    // that day is also the next maturity, the interval index advances.
                    for (; NCount <= SVs[recVSCount - 1].VS_Mat; NCount++)
                    {
                        if (NCount == SHd[iSH].SD_ExpiryDays)
                        {
                            if (string.Compare("WEEKEND", SHd[iSH].SD_HolidayType, true) == 0 || string.Compare("OTHER", SHd[iSH].SD_HolidayType, true) == 0)
                            {
                                dblDailyVol[NCount] = SHd[iSH].SD_DailyVol;
                                iSH++;
                                if (NCount != SVs[iVS + 1].VS_Mat)
                                {
                                    continue;
                                }
                                bPeriodEnd = true;
                                iVS++;
                                continue;
                            }
                        }

                        // The first maturity day spreads ACVAR[0] over every day up to it.
                        // Example: maturity 10 and ACVAR[0] = 0.4 give a daily variance of 0.04,
                        // which is vol 0.2.
                        if (NCount == yStart)
                        {
                            dVar = ACVAR[iVS];
                            dDailyVar = dVar / yStart;
                            if (dDailyVar < 0)
                            {
                                signDailyVar[NCount] = -1;
                            }
                            dblDailyVol[NCount] = Math.Sqrt(Math.Abs(dDailyVar));
                        }
                        else if (yStart == SVs[iVS].VS_Mat && !bPeriodEnd)
                        {
                            dVar = ACVAR[iVS + 1] - hv[iVS];
                            dDays = SVs[iVS + 1].VS_Mat - SVs[iVS].VS_Mat - weekendDays[iVS] - otherDays[iVS];
                            if (dDays <= 0)
                            {
                                dDays = 1;
                            }
                            dDailyVar = dVar / dDays;
                            if (dDailyVar < 0)
                            {
                                signDailyVar[NCount] = -1;
                            }
                            dblDailyVol[NCount] = Math.Sqrt(Math.Abs(dDailyVar));
                            // Reaching the next maturity moves iVS on; a null SVs slot there is
                            // replaced by an empty record.
                            if (NCount == SVs[iVS + 1].VS_Mat)
                            {
                                bPeriodEnd = true;
                                iVS++;
                                if (SVs[iVS] == null)
                                {
                                    SVs[iVS] = new DBStructItemForVolSurf();
                                }
                            }
                        }
                        else
                        {
                            dVar = ACVAR[iVS + 1] - hv[iVS];
                            dDays = SVs[iVS + 1].VS_Mat - SVs[iVS].VS_Mat - weekendDays[iVS] - otherDays[iVS];
                            if (dDays <= 0)
                            {
                                dDays = 1;
                            }
                            dDailyVar = dVar / dDays;
                            if (dDailyVar < 0)
                            {
                                signDailyVar[NCount] = -1;
                            }
                            dblDailyVol[NCount] = Math.Sqrt(Math.Abs(dDailyVar));
                            if (NCount == SVs[iVS + 1].VS_Mat)
                            {
                                bPeriodEnd = true;
                                iVS++;
                                if (SVs[iVS] == null)
                                {
                                    SVs[iVS] = new DBStructItemForVolSurf();
                                }
                            }
                        }
                    }

                    // Accumulates signed daily variance (vol² × sign) into dCumVar, weighting the
                    // first day by its day number, and sets period vol to sqrt(dCumVar / day).
                    // utot keeps the running total and udtot each day's contribution, both for the
                    // bend routines.
                    double dPerVar = 0;
                    double dCumVar = 0;
                    NCount = yStart;
                    for (; NCount <= SVs[recVSCount - 1].VS_Mat; NCount++)
                    {
                        if (NCount == yStart)
                        {
                            dPerVar = dblDailyVol[NCount] * dblDailyVol[NCount] * NCount * signDailyVar[NCount];
                            dCumVar = dCumVar + dPerVar;
                            dblFinal_Period_Vol[NCount] = Math.Sqrt(Math.Abs(dCumVar / NCount));
                        }
                        else
                        {
                            dPerVar = dblDailyVol[NCount] * dblDailyVol[NCount] * signDailyVar[NCount];
                            dCumVar = dCumVar + dPerVar;
                            dblFinal_Period_Vol[NCount] = Math.Sqrt(dCumVar / NCount);
                        }
                        utot[NCount] = dCumVar;
                        udtot[NCount] = dPerVar;
                    }

                    // LinearBendYN 'Y' hands the flat result to a bend routine; TRDCTR_VB_Matching
                    // of 'Y' or 'YES' picks the matched variant. The routine's status replaces the
                    // current one.
                    if (string.Compare(LinearBendYN, "Y", true) == 0)
                    {
                        if (string.Compare(TRDCTR_VB_Matching, "Y", true) == 0 || string.Compare(TRDCTR_VB_Matching, "YES", true) == 0)
                        {
                            Status = One_BendLinear_VBMatched(VolType, dt1, ref dblFinal_Period_Vol, dblDailyVol, ref dblDTypeFinal, ref recVSCount, ref recSHCount, ref utot, ref udtot, ExpiryDay, ref signDailyVar);
                        }
                        else
                        {
                            Status = One_BendLinear_new(VolType, dt1, ref dblFinal_Period_Vol, dblDailyVol, ref dblDTypeFinal, ref recVSCount, ref recSHCount, ref utot, ref udtot, ExpiryDay, ref signDailyVar);
                        }
                    }
                }
                else if (iPeriodCnt > 0)
                {
                    // Period-type special days adjust the unadjusted curves only for ATM; other
                    // vol types are copied unadjusted.
                    if (string.Compare(VolType, "ATM", true) == 0)
                    {
                        Status = Adjustment(VolType, ref unAjDailyVol, ref unAjPerVol, ref recVSCount, ref recSHCount, ExpiryDay);
                        if (Status == ProcessStatus.PS_UNSUCCESSFUL || Status == ProcessStatus.NEGATIVE_VARIANCE || Status == ProcessStatus.EXCEED_QUOTED_TENOR)
                        {
                            return Status;
                        }
                    }

                    // Copies from the first maturity through the last; days before the first
                    // maturity are left as they were.
                    for (m = Convert.ToInt32(SVs[0].VS_Mat); m <= SVs[recVSCount - 1].VS_Mat; m++)
                    {
                        dblDailyVol[m] = unAjDailyVol[m];
                        dblFinal_Period_Vol[m] = unAjPerVol[m];
                    }
                }
                else
                {
                    for (m = Convert.ToInt32(SVs[0].VS_Mat); m <= SVs[recVSCount - 1].VS_Mat; m++)
                    {
                        dblDailyVol[m] = unAjDailyVol[m];
                        dblFinal_Period_Vol[m] = unAjPerVol[m];
                    }
                }
            }
            catch
            {
                throw new Exception();
            }

            return Status;
        }

        /// <summary>
        /// For each 'OTHER' special day, adds variance on and before its expiry so that the total
        /// variance there reaches SD_DailyVol² × expiry. It also reshapes the days after expiry up
        /// to the next quoted maturity using the leftover variance. Works in place and recomputes
        /// period vols after every event, so later events build on earlier ones.
        /// </summary>
        public ProcessStatus Adjustment(string VolType, ref double[] dblDailyVol, ref double[] dblFinal_Period_Vol, ref int recVSCount, ref int recSHCount, double ExpiryDay)
        {
            int hcount = 1;
            ProcessStatus Status = ProcessStatus.PS_SUCCESSFUL;
            double decayedDailyVar, bufferPeriodVar;
            int i, expDate;
            int ExpDay = 0, j;
            int AvlBufferPeriod;
            int idx = 0;
            int nw = 0, idxy = 0, j1 = 0;
            bool bv = false, bot = false;

            // With no special days, both arrays are returned unchanged.
            if (recSHCount == 0)
                return Status;
            for (i = 0; i <= recSHCount - 1; i++)
            {
                bv = false;
                bot = false;
                if (string.Compare("OTHER", SHd[i].SD_HolidayType, true) == 0)
                {
                    hcount = Convert.ToInt32(SHd[i].SD_DecayDays);
                    expDate = SHd[i].SD_ExpiryDays;
                    // decayedDailyVar is the extra variance the event needs over the current curve
                    // at expiry. Example: event vol 0.3 and period vol 0.2 at day 20 give 0.09 ×
                    // 20 − 0.04 × 20 = 1.0; a negative value aborts.
                    decayedDailyVar = Math.Pow(SHd[i].SD_DailyVol, 2) * expDate - Math.Pow(dblFinal_Period_Vol[expDate], 2) * expDate;

                    if (decayedDailyVar < 0)
                    {
                        Status = ProcessStatus.NEGATIVE_VARIANCE;
                        return Status;
                    }
                    // ExpDay becomes the first quoted maturity on or after the expiry day.
                    idx = expDate;

                    for (; idx <= SVs[recVSCount - 1].VS_Mat; idx++)
                    {
                        idxy = 0;
                        for (; idxy <= recVSCount - 1; idxy++)
                        {
                            if (idx == SVs[idxy].VS_Mat)
                            {
                                ExpDay = idx;
                                bv = true;
                            }
                        }

                        if (bv)
                        {
                            break;
                        }
                    }

                    // bufferPeriodVar is the variance left between expiry and ExpDay once the
                    // event's variance is in place. Example: period vol 0.25 at day 30 gives
                    // 0.0625 × 30 − 1.8 = 0.075.
                    bufferPeriodVar = Math.Pow(dblFinal_Period_Vol[ExpDay], 2) * ExpDay - Math.Pow(SHd[i].SD_DailyVol, 2) * expDate;
                    if (bufferPeriodVar < 0)
                    {
                        Status = ProcessStatus.NEGATIVE_VARIANCE;
                        return Status;
                    }
                    nw = 0;
                    j = expDate + 1;
                    for (; j <= ExpDay; j++)
                    {
                        j1 = 0;
                        for (; j1 <= recSHCount - 1; j1++)
                        {
                            if (j == SHd[j].SD_ExpiryDays && string.Compare("WEEKEND", SHd[j1].SD_HolidayType, true) == 0)
                            {
                                nw++;
                            }
                        }
                    }
                    AvlBufferPeriod = ExpDay - expDate - nw;

                    // Steps back from expiry, counting weekend matches in nw, until a day meets
                    // the 'OTHER' check or equals a quoted maturity. avlDecayPeriod is that
                    // distance less nw and must be at least the SD_DecayDays value held in hcount.
                    nw = 0;
                    j = expDate;
                    for (; j > SVs[0].VS_Mat; j--)
                    {
                        j1 = 0;
                        for (; j1 <= recSHCount - 1; j1++)
                        {
                            if (j == SHd[j1].SD_ExpiryDays && string.Compare("WEEKEND", SHd[j1].SD_HolidayType, true) == 0)
                            {
                                nw++;
                            }
                        }

                        j1 = 0;
                        for (; j1 <= recSHCount - 1; j1++)
                        {
                            if (j == SHd[j].SD_ExpiryDays && string.Compare("OTHER", SHd[j].SD_HolidayType, true) == 0)
                            {
                                bot = true;
                            }
                        }

                        j1 = 0;
                        for (; j1 <= recVSCount - 1; j1++)
                        {
                            if (j == SVs[j1].VS_Mat)
                            {
                                bot = true;
                            }
                        }

                        if (bot)
                        {
                            break;
                        }
                    }
                    int avlDecayPeriod = expDate - j - nw;
                    if (avlDecayPeriod < hcount)
                    {
                        Status = ProcessStatus.NEGATIVE_VARIANCE;
                        return Status;
                    }

                    nw = 0;
                    // Buffer days get declining shares of bufferPeriodVar with weights A, A−1, ...
                    // over A(A+1)/2, where A is AvlBufferPeriod; the integer product is always
                    // even, so the division is exact. Example: A = 3 and 0.075 give variances
                    // 0.0375, 0.025 and 0.0125.
                    j = expDate + 1;
                    for (; j <= ExpDay; j++)
                    {
                        dblDailyVol[j] = Math.Sqrt(bufferPeriodVar * (AvlBufferPeriod - nw) / (AvlBufferPeriod * (AvlBufferPeriod + 1) / 2));
                        nw = nw + 1;
                    }

                    // Spreads decayedDailyVar back from expiry over hcount days, adding to each
                    // day's existing variance with weights hcount down to 1; the expiry day gets
                    // the largest share. Example: hcount 2 and 1.0 add about 0.667 at expiry and
                    // 0.333 on the day before.
                    nw = 0;
                    j = expDate;
                    for (; nw < hcount; nw++)
                    {
                        dblDailyVol[j] = Math.Sqrt(Math.Pow(dblDailyVol[j], 2) + decayedDailyVar * (hcount - nw) / (hcount * (hcount + 1) / 2));
                        j--;
                    }

                    // Recomputes period vols from the first maturity: the first day's variance is
                    // weighted by its day number, later days add one each, and vol is sqrt(total /
                    // day).
                    double iTempVarInc = 0;
                    double t1 = 0;
                    j = Convert.ToInt32(SVs[0].VS_Mat);
                    for (; j <= SVs[recVSCount - 1].VS_Mat; j++)
                    {
                        if (j == SVs[0].VS_Mat)
                        {
                            t1 = dblDailyVol[j] * dblDailyVol[j] * j;
                            iTempVarInc = iTempVarInc + t1;
                            dblFinal_Period_Vol[j] = Math.Sqrt(Math.Abs(iTempVarInc / j));
                        }
                        else
                        {
                            t1 = dblDailyVol[j] * dblDailyVol[j];
                            iTempVarInc = iTempVarInc + t1;
                            dblFinal_Period_Vol[j] = Math.Sqrt(iTempVarInc / j);
                        }
                    }
                }
            }

            return Status;
        }
    }

}
