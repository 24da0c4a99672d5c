/*
 * Computes day counts, forward and assumed coupon rates, and bond yields from settlement and
 * coupon dates, a days/zero-rate curve, and many shared instance fields such as basis,
 * settlementDate, couponType, faceValue and assumedRate, which must be set before these methods
 * run. getAccrualDays turns two dates and a convention string into a day count and is used by the
 * refix-rate and yield methods. LinearInterpolation reads a rate off the days/curve pair for the
 * refix and forward-rate methods. A360365Yield scales prices to currency by face value, adds
 * rounded accrued interest to get a dirty price, then solves for yield through an IRR service, a
 * simple money-market formula, bisection, or Newton steps over A360365Price, and finally scales
 * prices back to a per-100 basis.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using PelroRio.NDLib;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Common;

namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {
        /// <summary>
        /// Combines a yield-to-maturity, a yield-to-call and a third yield, reading the shared
        /// customerBuySell field to choose the branch; the comparison is case-insensitive because
        /// of ToUpper, and a null field throws.
        /// </summary>
        private double YTW(double YTM, double YTC, double CT)
        {
            double YTW = 0;

            try
            {
                // For a buy the result is the smallest of the three values, found by lowering step
                // by step: YTM 5, YTC 4.5 and CT 4.8 give 4.5.
                if (customerBuySell.ToUpper() == "BUY")
                {
                    YTW = YTM;
                    if (YTW > YTC)
                    {
                        YTW = YTC;
                    }
                    if (YTW > CT)
                    {
                        YTW = CT;
                    }
                }
                else
                {
                    if (YTW < YTC)
                    {
                        YTW = YTC;
                    }
                    if (YTW < CT)
                    {
                        YTW = CT;
                    }
                }
                return YTW;
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }



        //convention
        public double getAccrualDays(DateTime fromDate, DateTime toDate, String convention, DateTime endDate)
        {
            // Returns a day count between fromDate and toDate for the convention; year-fraction
            // denominators are applied by callers, not here, and endDate only changes the
            // 30E/360(ISDA) February rule. Any exception, including a null convention, is rethrown
            // wrapped in the service exception type.
            try
            {
                //proposed to be used to calculate no of days between 2 dates

                String localstrTemp;

                localstrTemp = Convert.ToDateTime("1-Jan-" + Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToDateTime(toDate))).Year.ToString()).ToString();
                localstrTemp = Convert.ToDateTime("31-Dec-" + Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToDateTime(toDate))).Year.ToString()).ToString();
                localstrTemp = Convert.ToDateTime("1-Jan-" + Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToDateTime(fromDate))).Year.ToString()).ToString();
                localstrTemp = Convert.ToDateTime("31-Dec-" + Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToDateTime(fromDate))).Year.ToString()).ToString();

                int tdays, fdays;
                TimeSpan localTimeSpan;
                // Matching is case-insensitive; a convention not listed falls through to the
                // default and yields 0 days.
                switch (convention.ToUpper())
                {
                    case "ACT/ACT(ISDA)":
                    case "ISDA ACT/ACT":
                    case "ACT/ACT":
                    case "ACT/ACT NON-EOM":
                    case "ACT/ACT NONEOM":
                    case "ACT/ACT(ICMA)":
                    case "ACT/ACT(FIXED)":
                    case "1/1":
                        // Actual calendar days; TimeSpan.Days drops any partial day from
                        // time-of-day parts and is negative when toDate precedes fromDate.
                        localTimeSpan = toDate - fromDate;
                        return localTimeSpan.Days;

                    case "NL/365":
                        localTimeSpan = toDate - fromDate;
                        // The Feb 28 values stored for non-leap years never trigger the deduction,
                        // since each test also requires its year to be a leap year.
                        if (DateTime.IsLeapYear(fromDate.Year) || DateTime.IsLeapYear(toDate.Year))
                        {
                            DateTime localFebFrm = new DateTime();
                            DateTime localFebTo = new DateTime();
                            if (DateTime.IsLeapYear(fromDate.Year)) { localFebFrm = new DateTime(fromDate.Year, 2, 29); }
                            else { localFebFrm = new DateTime(fromDate.Year, 2, 28); }
                            if (DateTime.IsLeapYear(toDate.Year)) { localFebTo = new DateTime(toDate.Year, 2, 29); }
                            else { localFebTo = new DateTime(toDate.Year, 2, 28); }

                            // One day is dropped when a Feb 29 falls after fromDate and up to
                            // toDate. For example, 2024-01-01 to 2024-03-01 is 60 calendar days,
                            // and Feb 29 falls in the range, so this returns 59.
                            if ((DateTime.IsLeapYear(fromDate.Year) && localFebFrm > fromDate && localFebFrm <= toDate) || (DateTime.IsLeapYear(toDate.Year) && localFebTo > fromDate && localFebTo <= toDate))
                            {
                                return localTimeSpan.Days - 1; ;
                            }
                            else
                            {
                                return localTimeSpan.Days;
                            }
                        }
                        else
                        {
                            return localTimeSpan.Days;
                        }

                    // These conventions return the same actual day count as ACT/ACT; the 360, 365
                    // or 364 divisor is applied elsewhere.
                    case "ACT/360":
                    case "ACT/365":
                    case "ACT/364":
                    case "ACT/365 NON-EOM":
                    case "ACT/360 NON-EOM":
                        localTimeSpan = toDate - fromDate;
                        return localTimeSpan.Days;

                    // German 30/360 moves day 31 and the last day of February (29 in a leap year,
                    // 28 otherwise) to day 30 on both ends.
                    case "GERMAN:30/360":
                        int gerisma1Month, germna2Month;
                        gerisma1Month = fromDate.Month;
                        if (gerisma1Month == 2) { if (DateTime.IsLeapYear(fromDate.Year) && (fromDate.Day == 29)) { fdays = 30; } else { if ((DateTime.IsLeapYear(fromDate.Year) == false) && fromDate.Day == 28) { fdays = 30; } else { fdays = fromDate.Day; } } }
                        else
                        {
                            if (fromDate.Day == 31) { fdays = 30; }
                            else { fdays = fromDate.Day; }
                        }

                        germna2Month = toDate.Month;
                        if (germna2Month == 2) { if (DateTime.IsLeapYear(toDate.Year) && (toDate.Day == 29)) { tdays = 30; } else { if ((DateTime.IsLeapYear(toDate.Year) == false) && toDate.Day == 28) { tdays = 30; } else { tdays = toDate.Day; } } }
                        else
                        {
                            if (toDate.Day == 31) { tdays = 30; }
                            else { tdays = toDate.Day; }
                        }

                        // 360 days per year plus 30 per month plus the adjusted day difference;
                        // for example 2023-02-28 to 2023-03-31 gives fdays 30 and tdays 30, so 0 +
                        // 30 + 0 = 30.
                        return ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month) + (tdays - fdays)));



                    case "30E/360(ISDA)":
                        // The exact DateTime comparison below needs fromDate at midnight; a time
                        // part makes the end-of-month test fail and keeps the real day.
                        DateTime localendOfMonthFrom = new DateTime(fromDate.Year, fromDate.Month, DateTime.DaysInMonth(fromDate.Year, fromDate.Month));

                        // Any month-end start counts as day 30, so 2024-01-31 to 2024-02-29 gives
                        // 30 - 30 plus one month, 30 days, unless toDate equals endDate, when
                        // tdays stays 29 and the count is 29.
                        if (fromDate == localendOfMonthFrom) { fdays = 30; } else { fdays = fromDate.Day; }

                        if (toDate.Day == 31) { tdays = 30; } else { tdays = toDate.Day; }
                        // An end date on the last day of February counts as day 30 unless it is
                        // the final endDate. Passing the maturity date as endDate keeps that last
                        // day unadjusted.
                        if ((toDate.Day == DateTime.DaysInMonth(toDate.Year, 2)) && (toDate.Month == 2) && (toDate != endDate)) { tdays = 30; }
                        return ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month) + (tdays - fdays)));

                    case "30E/360":
                    case "ISMA-30/360":
                    case "ISMA-30/360 NONEOM":
                    case "30E/360 NONEOM":
                    case "ISMA-30/360 NON-EOM":
                    case "30E/360 NON-EOM":




                        // Both ends move 31 to 30 independently, so 2023-01-31 to 2023-03-31
                        // counts 60 + (30 - 30) = 60.
                        if (fromDate.Day == 31) { fdays = 30; } else { fdays = fromDate.Day; }
                        if (toDate.Day == 31) { tdays = 30; } else { tdays = toDate.Day; }
                        return ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month) + (tdays - fdays)));

                    case "30/360":
                    case "30/360(ISDA)":
                    case "30U/360":
                    case "30U/360 NONEOM":
                    case "30/360 NONEOM":
                    case "30U/360 NON-EOM":
                    case "30/360 NON-EOM":
                    case "ISDA-30/360":
                        // US style: toDate's 31 becomes 30 only when fromDate is already 30 or 31,
                        // so 2023-01-15 to 2023-03-31 counts 60 + (31 - 15) = 76 while 2023-01-30
                        // to 2023-03-31 counts 60.
                        if (toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) { tdays = 30; } else { tdays = toDate.Day; }
                        if (fromDate.Day == 31) { fdays = 30; } else { fdays = fromDate.Day; }
                        // Writes the shared tempBasis field as a side effect, and only for this
                        // group of conventions.
                        tempBasis = "30/360";
                        return ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month) + (tdays - fdays)));

                    case "30/365":
                        // Counts days exactly like US 30/360; the 365 divisor is left to the
                        // caller.
                        if (toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) { tdays = 30; } else { tdays = toDate.Day; }
                        if (fromDate.Day == 31) { fdays = 30; } else { fdays = fromDate.Day; }
                        return ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month) + (tdays - fdays)));


                    case "30U/360 EOM":
                    case "30/360 EOM":
                        // When either date is in February, the last day of February at the start
                        // is treated as day 30 and lets the end move to 30 too.
                        if (toDate.Month == 2 | fromDate.Month == 2)
                        {
                            bool fromEndFeb = fromDate.Month == 2 && fromDate.Day == DateTime.DaysInMonth(fromDate.Year, 2);
                            // Example: 2023-02-28 to 2023-03-31 sets fromEndFeb, so tdays and
                            // fdays are both 30 and the count is 30.
                            if ((fromEndFeb && toDate.Month == 2 && toDate.Day == DateTime.DaysInMonth(toDate.Year, 2)) || (toDate.Day == 31 && (fromEndFeb || fromDate.Day == 30 || fromDate.Day == 31))) { tdays = 30; } else { tdays = toDate.Day; }
                            if (fromEndFeb || fromDate.Day == 31) { fdays = 30; } else { fdays = fromDate.Day; }
                        }
                        else
                        {
                            if (toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) { tdays = 30; } else { tdays = toDate.Day; }
                            if (fromDate.Day == 31) { fdays = 30; } else { fdays = fromDate.Day; }
                        }
                        return ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month) + (tdays - fdays)));

                    case "30/ACT":
                        // Same US 30/360 day count; the actual-day divisor is left to the caller.
                        if (toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) { tdays = 30; } else { tdays = toDate.Day; }
                        if (fromDate.Day == 31) { fdays = 30; } else { fdays = fromDate.Day; }
                        return ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month) + (tdays - fdays)));


                    case "BUS/252":
                    case "ACT/252":
                        // Counts business days through the schedule service using the shared
                        // baseCurrency's calendar, so the result depends on that service's
                        // holidays.
                        return Convert.ToDouble(oSchedule.GetNumberOfBusinessDays(Core_Date.PelroRioDate(fromDate), Core_Date.PelroRioDate(toDate), baseCurrency));

                    case "AFB ACT/ACT":
                    case "ACT/ACT AFB":

                        // Besides returning actual days, this branch writes the shared DiY field
                        // with the year length of 365 or 366 for the period.
                        if (DateTime.IsLeapYear(fromDate.Year) || DateTime.IsLeapYear(toDate.Year))
                        {
                            // MinValue makes the first Feb 29 test fail and MaxValue makes the
                            // second fail when the matching year is not a leap year.
                            DateTime localFebFrm = DateTime.IsLeapYear(fromDate.Year) ? new DateTime(fromDate.Year, 2, 29) : DateTime.MinValue;
                            DateTime localFebTo = DateTime.IsLeapYear(toDate.Year) ? new DateTime(toDate.Year, 2, 29) : DateTime.MaxValue;

                            if ((localFebFrm > fromDate && localFebFrm <= toDate) || (localFebTo <= toDate))
                            {
                                DiY = 366;
                            }
                            else
                            {
                                DiY = 365;
                            }
                        }
                        else
                        {
                            DiY = 365;
                        }

                        localTimeSpan = toDate - fromDate;
                        return localTimeSpan.Days;

                    default:
                        return 0;
                }
            }
            catch (Exception exc)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exc);
            }
        }

        //assumes that days fall in ascending order
        private void calculateAssumedRefixCouponRates(double[] days, double[] curve, double[] coupondays, double accrualDays, ref string repoRate, ref string assumedRate)
        {
            // Derives two rates from the curve, each only when the caller passes zero: assumedRate
            // from a period starting at a schedule date found from settlementDate, and repoRate
            // from settlementDate to the shared nextCouponDate; days must be ascending for the
            // interpolation.
            DateTime maturityDate, assumedMatDate;

            double tDays = 0;
            // repoRate must parse as a number; a non-numeric string throws here because this
            // method has no catch block.
            double nextCouponTemp = Convert.ToDouble(repoRate);
            double nextCoupon4M1 = 0.0;
            DateTime px;

            int assumedDays;
            double fixingRate3m, fixingRate, temp6;
            double temp7;

            px = System.DateTime.Now;

            // Gets the schedule date for the "-4" tenor from settlementDate on the USD calendar;
            // later steps measure from this date.
            maturityDate = Convert.ToDateTime(oSchedule.GetMaturityDateForNegativeTenor(Core_Date.PelroRioDate(Convert.ToDateTime(settlementDate)), "-4", "USD"));

            px = Convert.ToDateTime(oSchedule.GetMaturityDateForTenor(Core_Date.PelroRioDate(Convert.ToDateTime(maturityDate.ToString())), "3M", "USD"));
            // The 30E/360 day count between that date and the date one 3M tenor later gives the
            // day argument for GetAssumedDate.
            assumedDays = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(Core_Date.PelroRioDate(maturityDate.ToString())), px, "30E/360", px));

            assumedMatDate = Convert.ToDateTime(oSchedule.GetAssumedDate(Core_Date.PelroRioDate(maturityDate), assumedDays.ToString(), "1", "", ""));
            // tDays is the basis-convention count to the assumed date and is the curve point used
            // for assumedRate.
            tDays = getAccrualDays(maturityDate, assumedMatDate, basis, Convert.ToDateTime("29-DEC-2049"));



            // Despite its name, fixingRate3m holds the day count from settlement to the next
            // coupon date and is the curve point used for repoRate.
            fixingRate3m = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime("29-DEC-2049"));
            double dblTempInter = 0;
            temp6 = 0;
            temp7 = 0.0;

            double CouponTemp = 0;
            double Coupon3m = 0;
            double nextCoupon = 0;


            CouponTemp = coupondays[0];

            // The array length is passed as both counts so LinearInterpolation's equal-count check
            // passes.
            dblTempInter = LinearInterpolation(days, curve, (days.GetUpperBound(0) - days.GetLowerBound(0)) + 1, (days.GetUpperBound(0) - days.GetLowerBound(0)) + 1, Convert.ToDouble(fixingRate3m));
            //Applying Liner interpolation  

            temp6 = LinearInterpolation(days, curve, (days.GetUpperBound(0) - days.GetLowerBound(0)) + 1, (days.GetUpperBound(0) - days.GetLowerBound(0)) + 1, Convert.ToDouble(tDays));
            //Applying Liner interpolation  


            fixingRate = 0;
            // Year fractions use an actual/365 base; the assumedRate fraction comes from
            // coupondays[1], not from tDays.
            Coupon3m = coupondays[1] / 365;
            nextCoupon = fixingRate3m / 365;

            nextCoupon4M1 = 1;

            // Turns each interpolated rate into a simple-interest discount factor 1 / (1 + r * t),
            // with fixingRate as a zero offset.
            temp6 = 1 / (1 + temp6 * (Coupon3m - fixingRate));
            temp7 = 1 / (1 + dblTempInter * (nextCoupon - fixingRate));
            if (Convert.ToDouble(assumedRate) == 0)
            {
                // Inverting the discount factor gives back a simple rate: r 0.05 with t 90/365
                // gives a factor of about 0.98782, and ((1 / 0.98782) - 1) / 0.24658 returns 0.05,
                // stored as 5.
                assumedRate = Convert.ToString(((nextCoupon4M1 / temp6) - 1) / (Coupon3m - fixingRate));
                assumedRate = (Convert.ToDouble(assumedRate) * 100).ToString();
            }
            // A nonzero repoRate from the caller is kept as it is; only a zero triggers the
            // curve-based value.
            if (nextCouponTemp == 0)
            {
                nextCouponTemp = ((nextCoupon4M1 / temp7) - 1) / (nextCoupon - fixingRate);
                nextCouponTemp = nextCouponTemp * 100;
                repoRate = nextCouponTemp.ToString();
            }


        }


        /// <summary>
        /// Fills forwardCouponRates with one percent rate per coupon period, with spreadBasisPoints
        /// in basis points.
        /// </summary>
        private void calculateForwardCouponRates(double[] days, double[] curve, double[] couponDays, double accrualDays, double firstCouponRate, double spreadBasisPoints, ref double[] forwardCouponRates, double assumedRate)
        {
            int i = 0;
            double[] subtractCouponDays = null;
            double[] zeroRates = null;

            // The shared flag is set to Y here, so the Y branch below is the one taken on each
            // call.
            assumedRateYN = "Y";

            try
            {
                subtractCouponDays = new double[couponDays.Length];
                zeroRates = new double[couponDays.Length];



                // A new array replaces the caller's reference through ref, sized to the number of
                // coupon periods.
                forwardCouponRates = new double[couponDays.Length];

                if (assumedRateYN == "N")
                {

                    for (i = 1; i <= couponDays.Length; i++)
                    {
                        forwardCouponRates[i] = firstCouponRate + spreadBasisPoints / 100;
                    }
                }

                else if (assumedRateYN == "Y")
                {
                    // The spread goes from basis points to percent by dividing by 100:
                    // firstCouponRate 4.5 with 25 bp gives 4.75, and assumedRate 5 gives 5.25 for
                    // each later coupon.
                    forwardCouponRates[0] = firstCouponRate + spreadBasisPoints / 100;
                    for (i = 1; i <= couponDays.Length - 1; i++)
                    {
                        forwardCouponRates[i] = assumedRate + spreadBasisPoints / 100;
                    }
                }
                else
                {
                    firstCouponRate = firstCouponRate / 100;
                    subtractCouponDays[0] = couponDays[0] - accrualDays;
                    forwardCouponRates[0] = firstCouponRate + spreadBasisPoints / 10000;

                    for (i = 1; i <= couponDays.Length - 1; i++)
                    {
                        subtractCouponDays[i] = subtractCouponDays[i - 1] + couponDays[i];

                        zeroRates[i] = LinearInterpolation(days, curve, Convert.ToDouble(((days.GetUpperBound(0) - days.GetLowerBound(0)) + 1)), Convert.ToDouble(((days.GetUpperBound(0) - days.GetLowerBound(0)) + 1)), subtractCouponDays[i]);

                        forwardCouponRates[i] = ((zeroRates[i] * subtractCouponDays[i]) - (zeroRates[i - 1] * subtractCouponDays[i - 1])) / (subtractCouponDays[i] - subtractCouponDays[i - 1]);

                        forwardCouponRates[i] = ((forwardCouponRates[i] + spreadBasisPoints / 10000) * 100);
                    }
                    forwardCouponRates[0] = forwardCouponRates[0] * 100;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// couponDays holds the day length of each period; a cumulative day total is built from it,
        /// and each period gets a percent rate: fixedCoupon when its length is zero, assumedRate
        /// when couponType is CONSTANT, and otherwise a curve-implied forward rate plus the spread.
        /// </summary>
        private void calculateForwardCouponRatesForFixedFloatingCouponBond(double[] days, double[] curve, double[] couponDays, double fixedCoupon, String couponType, double assumedRate, double spreadBasisPoints, ref double[] forwardCouponRates)
        {
            int i = 0;
            double[] subtractCouponDays = null;
            double[] zeroRates = null;
            subtractCouponDays = new double[couponDays.GetUpperBound(0) + 1];
            zeroRates = new double[couponDays.GetUpperBound(0) + 1];

            forwardCouponRates = new double[couponDays.GetUpperBound(0) + 1];
            // Cumulative days start with the first period's own length.
            subtractCouponDays[0] = couponDays[0];

            if (couponDays[0] != 0)
            {
                if (couponType.ToUpper() == "CONSTANT")
                {
                    forwardCouponRates[0] = assumedRate;
                }
                else
                {
                    // The first period uses the zero rate interpolated at its end plus the spread,
                    // converted from decimal to percent; i is still 0 here.
                    forwardCouponRates[0] = (LinearInterpolation(days, curve, Convert.ToDouble(((days.GetUpperBound(0) - days.GetLowerBound(0)) + 1)), Convert.ToDouble(((days.GetUpperBound(0) - days.GetLowerBound(0)) + 1)), subtractCouponDays[i]) + spreadBasisPoints / 10000) * 100;
                }
            }
            else
            {
                forwardCouponRates[0] = fixedCoupon;
            }
            for (i = 1; i <= couponDays.GetUpperBound(0); i++)
            {
                // Adds this period's length to the running total, so the difference tested next
                // equals couponDays[i].
                subtractCouponDays[i] = subtractCouponDays[i - 1] + couponDays[i];

                // Zero-length periods take fixedCoupon, which also keeps the forward-rate formula
                // from dividing by zero.
                if ((subtractCouponDays[i] - subtractCouponDays[i - 1]) != 0)
                {
                    if (couponType.ToUpper() == "CONSTANT")
                    {
                        forwardCouponRates[i] = assumedRate;
                    }
                    else
                    {
                        zeroRates[i] = LinearInterpolation(days, curve, Convert.ToDouble(((days.GetUpperBound(0) - days.GetLowerBound(0)) + 1)), Convert.ToDouble(((days.GetUpperBound(0) - days.GetLowerBound(0)) + 1)), subtractCouponDays[i]);

                        // Forward rate from two zero rates: with the previous entry 4% at 180 days
                        // and 4.5% at 360 days, (0.045 * 360 - 0.04 * 180) / 180 = 0.05.
                        forwardCouponRates[i] = ((zeroRates[i] * subtractCouponDays[i]) - (zeroRates[i - 1] * subtractCouponDays[i - 1])) / (subtractCouponDays[i] - subtractCouponDays[i - 1]);

                        // Adds the spread in decimal (20 bp is 0.002) and converts to percent, so
                        // the example becomes 5.2.
                        forwardCouponRates[i] = ((forwardCouponRates[i] + spreadBasisPoints / 10000) * 100);
                    }
                }
                else
                {
                    forwardCouponRates[i] = fixedCoupon;
                }

            }
        }

        /// <summary>
        /// Linear interpolation on ascending x with flat extrapolation at both ends; needs at least
        /// two points, and returns -1 when the two counts differ.
        /// </summary>
        private double LinearInterpolation(double[] x, /* maturityDays*/
double[] y, /* Zero rate */
double xCnt, double yCnt, double tgtValue)
        {
            int xCount = (int)xCnt;
            int yCount = (int)yCnt;

            double xm1Val = 0.0, ym1Val = 0.0;
            double xp1Val = 0.0, yp1Val = 0.0;
            int cnt1 = 0;

            if (xCount != yCount)
            {
                // Callers pass the same length for both counts, so this -1 is not reached from
                // this class.
                return -1;
            }

            else if (tgtValue < x[0])
            {
                // A target below the first x returns the first y unchanged.
                xm1Val = x[0];
                ym1Val = y[0];

                xp1Val = x[1];
                yp1Val = y[1];
                return ym1Val;
            }
            else if (tgtValue >= x[xCount - 1])
            {
                // A target at or beyond the last x returns the last y; with a single point the
                // x[xCount - 2] read throws.
                xm1Val = x[xCount - 2];
                ym1Val = y[yCount - 2];

                xp1Val = (x[xCount - 1]);
                yp1Val = (y[yCount - 1]);
                return yp1Val;
            }
            else
            {
                cnt1 = 0;
                // Because x is ascending, the number of x values at or below the target is the
                // index of the first x above it, which brackets the target.
                for (int i = 0; i < xCount; i++)
                {
                    if (tgtValue >= x[i])
                    {
                        cnt1++;
                    }

                }

                xm1Val = x[cnt1 - 1];
                ym1Val = y[cnt1 - 1];

                xp1Val = x[cnt1];
                yp1Val = y[cnt1];

                // Example: x {30, 90, 180}, y {0.02, 0.03, 0.04} and target 120 give cnt1 2, so
                // 0.03 + (0.01 / 90) * 30 = 0.03333; a target equal to 90 returns exactly 0.03.
                return (ym1Val + (((yp1Val - ym1Val) / (xp1Val - xm1Val)) * (tgtValue - xm1Val)));
            }


        }



        ///25-Jun-2014/YTM Calculation******///


        private double A360365Yield(double[] datarr, int settlementToNext,
                                     double[] coup, double[] freq,
                                     int conv, ref double cleanprice,
                                     ref double dirtyprice, int previousToSettlement,
                                     int rounder, double callprice, bool cadConv)
        {
            // Returns the yield in percent and rewrites cleanprice and dirtyprice through ref;
            // coup[0] is a coupon amount in currency, since it is divided by faceValue to get a
            // percent rate.
            double Yield = 0;
            double price, f0 = 0;
            double f1;
            double dblCeil;
            String TE_Trading_Flag;

            {
                TE_Trading_Flag = couponType.Trim();
                if (firstCouponDiscountConfig.Trim().ToUpper() == "N" |   restCouponDiscountConfig.Trim().ToUpper() == "N")
                {
                    TE_Trading_Flag = couponType.Trim();
                }
                // A blank shared assumedRate becomes "0" so the later numeric conversion of it
                // does not fail.
                if (assumedRate.ToString().Trim() == "") { assumedRate = "0"; }


                // Prices arrive per 100 of face and are turned into currency amounts here; they
                // are scaled back before returning.
                cleanprice = cleanprice * Convert.ToDouble(faceValue) / 100;
                callprice = callprice * Convert.ToDouble(faceValue) / 100;

                try
                {
                    // Flat-trading bonds, and defaulted bonds with TE_INT_ACC "0", carry no
                    // accrued interest, so dirty equals clean.
                    if (couponType.Trim().ToUpper() == "FLAT TRADING" ||  (couponType.Trim().ToUpper() == "DEFAULTED" && TE_INT_ACC == "0"))
                    {
                        dirtyprice = cleanprice;

                    }
                    else if (basis.ToUpper() == "ISMA-30/360 NONEOM")
                    {
                        double localNumDays;
                        // For this basis the accrual divisor is the full coupon period's day count
                        // from the last to the next coupon date.
                        localNumDays = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                        double TEST = coup[0] * previousToSettlement / localNumDays / freq[0] * 100 / Convert.ToDouble(faceValue);
                        // Accrued is worked out as percent of face and rounded to rounder
                        // decimals; for IDR government bonds of the Indonesian type, a 5 at string
                        // index rounder + 2 is truncated instead of rounded up when nothing or a 0
                        // follows it.
                        if (calcTypDes.Trim().ToUpper() == "INDONESIA FIXED RT" && baseCurrency == "IDR" && Market_Sec_Des.Trim().ToUpper() == "GOVT" &&  Convert.ToString(TEST).ElementAtOrDefault(rounder + 2) == '5')
                        {
                            if (Convert.ToString(TEST).ElementAtOrDefault(rounder + 3) == 0||Convert.ToString(TEST).ElementAtOrDefault(rounder + 3) == '0')
                            {
                                // Example: with rounder 2 and accrued text 1.125, index 4 is the
                                // final 5, so Floor gives 1.12 rather than the 1.13 from rounding
                                // away from zero.
                                dirtyprice = (Math.Floor(coup[0]  * previousToSettlement / localNumDays / freq[0] * 100 / Convert.ToDouble(faceValue) * (Math.Pow(10, rounder)))) / Math.Pow(10, rounder) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                            }
                            else
                            {
                                dirtyprice = Math.Round(coup[0] * previousToSettlement / localNumDays / freq[0] * 100 / Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                            }
                        }
                        else
                        {
                            dirtyprice = Math.Round(coup[0] * previousToSettlement / localNumDays / freq[0] * 100 / Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                        }
                    }


                    else if (conv > 300)
                    {
                        double TEST = coup[0] * previousToSettlement / conv * 100 / Convert.ToDouble(faceValue);
                        if (calcTypDes.Trim().ToUpper() == "INDONESIA FIXED RT" && baseCurrency == "IDR" &&  Market_Sec_Des.Trim().ToUpper() == "GOVT" &&  Convert.ToString(TEST).ElementAtOrDefault(rounder + 2) == '5')
                        {
                            if (Convert.ToString(TEST).ElementAtOrDefault(rounder + 3) == 0 || Convert.ToString(TEST).ElementAtOrDefault(rounder + 3) == '0')
                            {
                                dirtyprice = (Math.Floor(coup[0] * previousToSettlement / conv * 100 / Convert.ToDouble(faceValue) * (Math.Pow(10, rounder)))) / Math.Pow(10, rounder) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                            }
                            else
                            {
                                dirtyprice = Math.Round(coup[0] * previousToSettlement / conv * 100 / Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                            }
                        }
                        else
                        {
                            dirtyprice = Math.Round(coup[0] * previousToSettlement / conv * 100 / Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                        }

                        //'Dirty price should show IRR
                        if (calcTypDes.ToUpper() == "IRR")
                        {

                            dirtyprice = Math.Round(coup[0] * previousToSettlement / conv * 100 / Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                        }

                    }
                    else if (conv == 1)
                    {

                        // ACT/ACT uses the precomputed dblACTACTPeriodDays as the period length
                        // divided by frequency, unless it holds the -50 marker.
                        if (basis.Trim().ToUpper() == "ACT/ACT" && dblACTACTPeriodDays != -50)
                        {
                            double TEST = coup[0] * previousToSettlement / dblACTACTPeriodDays / freq[0] * 100 / Convert.ToDouble(faceValue);
                            if (calcTypDes.Trim().ToUpper() == "INDONESIA FIXED RT" && baseCurrency == "IDR" && Market_Sec_Des.Trim().ToUpper() == "GOVT" && Convert.ToString(TEST).ElementAtOrDefault(rounder + 2) =='5')
                            {
                                if (Convert.ToString(TEST).ElementAtOrDefault(rounder + 3) == 0 || Convert.ToString(TEST).ElementAtOrDefault(rounder + 3) == '0')
                                {
                                    dirtyprice = (Math.Floor(coup[0] * previousToSettlement / dblACTACTPeriodDays / freq[0] * 100 / Convert.ToDouble(faceValue) * (Math.Pow(10, rounder)))) / Math.Pow(10, rounder) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                                }
                                else
                                {
                                    dirtyprice = Math.Round(coup[0] * previousToSettlement / dblACTACTPeriodDays / freq[0] * 100 / Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                                }
                            }
                            else
                            {
                                dirtyprice = Math.Round(coup[0] * previousToSettlement / dblACTACTPeriodDays / freq[0] * 100 / Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                            }
                            //'Dirty price should show IRR
                            if (calcTypDes.ToUpper() == "IRR")
                            {
                                // For IRR the accrual instead uses the settlement year's length,
                                // 366 in a leap year and 365 otherwise, with no frequency
                                // division.
                                double localDiY;
                                localDiY = 365;
                                if (DateTime.IsLeapYear(Convert.ToDateTime(settlementDate).Year))
                                {
                                    localDiY = 366;
                                }

                                dirtyprice = Math.Round(coup[0] * previousToSettlement / localDiY * 100 / Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                            }
                        }
                        else // Take as Act/365NonEOM
                        {
                            // Otherwise datarr[0] serves as the period length, so datarr must have
                            // an element on this branch.
                            double TEST = coup[0] * previousToSettlement / datarr[0] / freq[0] * 100 / Convert.ToDouble(faceValue);

                            if (calcTypDes.Trim().ToUpper() == "INDONESIA FIXED RT" && baseCurrency == "IDR" && Market_Sec_Des.Trim().ToUpper() == "GOVT" && Convert.ToString(TEST).ElementAtOrDefault(rounder + 2) == '5')
                            {
                                if (Convert.ToString(TEST).ElementAtOrDefault(rounder + 3) == 0 || Convert.ToString(TEST).ElementAtOrDefault(rounder + 3) == '0')
                                {
                                    dirtyprice = (Math.Floor(coup[0] * previousToSettlement / datarr[0] / freq[0] * 100 / Convert.ToDouble(faceValue) * (Math.Pow(10, rounder)))) / Math.Pow(10, rounder) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                                }
                                else
                                {
                                    dirtyprice = Math.Round(coup[0] * previousToSettlement / datarr[0] / freq[0] * 100 / Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                                }
                            }
                            else
                            {
                                dirtyprice = Math.Round(coup[0] * previousToSettlement / datarr[0] / freq[0] * 100 / Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * Convert.ToDouble(faceValue) / 100 + cleanprice;
                            }
                        }
                    }



                    //'Dirty price should show IRR
                    if ((calcTypDes.ToUpper() == "IRR"))
                    {
                        try
                        {


                            PelroRio.DataContract.PremiumCalculations.BondsIRR oBondIRR = new PelroRio.DataContract.PremiumCalculations.BondsIRR();

                            oBondIRR.noteMasterID = productID;
                            oBondIRR.settlementDate = Convert.ToDateTime(settlementDate);
                            oBondIRR.maturityDate = Convert.ToDateTime(bondMaturity);
                            oBondIRR.frequency = Convert.ToString(freq[0]);
                            oBondIRR.convention = basis;
                            // The coupon amount goes back to a percent rate: 5 on face 100 gives
                            // 5.
                            oBondIRR.couponRate = ((coup[0] * 100) / Convert.ToDouble(faceValue));
                            oBondIRR.bondPrice = Convert.ToString(dirtyprice);
                            oBondIRR.nominalAmount = Convert.ToString(nominalAmount);
                            oBondIRR.faceValue = Convert.ToString(faceValue);
                            oBondIRR.exDividendDate = Convert.ToDateTime(oExDivDateIRR);

                            string oRstemp = new PelroRio.Service.PremiumCalculations.PremiumCalculationsMonteCarlo().bondIRRPriceCalc(oBondIRR, 0.001, "ytm", "BACKSOLVE");

                            // Prices are rescaled to per 100 here because this branch returns
                            // early.
                            dirtyprice = dirtyprice / Convert.ToDouble(faceValue) * 100;
                            cleanprice = cleanprice / Convert.ToDouble(faceValue) * 100;
                            return Convert.ToDouble(oRstemp);
                        }

                        catch (Exception exc) { throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exc); }
                    }
                    //To handle next coupon date is null
                    else if (datarr.Length == 0)
                    {
                        double[] rtrnfrac = new double[1];
                        double[] adj = new double[1];

                        int ReturnValue = Convert.ToInt32(FindFrac(datarr, settlementToNext, coup, freq, conv, rtrnfrac, adj));
                        Yield = ((Convert.ToDouble(callprice) + adj[0]) / dirtyprice - 1) * freq[0] / rtrnfrac[0] * 100;

                    }

                    else
                    {
                        // Floating rate notes solve by bisection on the rate argument of
                        // A360365Price, starting at 0 between 1000 and -1000; each step keeps the
                        // half holding the target dirty price, assuming price falls as the
                        // argument rises.
                        if ((TE_Trading_Flag.Trim().ToUpper() == "FLOATING RATE NOTE"))
                        {
                            double lower = 1000;
                            dblCeil = lower * -1;
                            double Mid = (lower + dblCeil) / 2;


                            for (int i = 0; i <= 100000; i++)
                            {
                                f0 = Mid;
                                f1 = A360365Price(datarr, settlementToNext, coup, freq, conv, f0, ref cleanprice, previousToSettlement, rounder, callprice, cadConv, "N");
                                if (Math.Abs((dirtyprice - f1)) < -14)
                                {
                                    break;
                                }
                                if ((dirtyprice > f1))
                                {
                                    lower = Mid;
                                    Mid = (lower + dblCeil) / 2;
                                }
                                else
                                {
                                    dblCeil = Mid;
                                    Mid = (lower + dblCeil) / 2;
                                }

                            }
                            // The solved value is divided by 100 and added to the assumed rate to
                            // give the yield.
                            Yield = (f0 / 100 + Convert.ToDouble(assumedRate));

                        }
                        else if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(bondMaturity))
                        {
                            // On the maturity date no yield can be solved, so the sentinels -999
                            // and 999 mark a clean price above or below the final coupon plus
                            // redemption, and 0 marks a match.
                            if ((cleanprice > (coup[0] + callprice)))
                            {
                                Yield = (-999);
                            }
                            else if ((cleanprice < (coup[0] + callprice)))
                            {
                                Yield = 999;
                            }
                            else
                            {
                                Yield = 0;
                            }
                        }
                        else
                        {
                            //Find IRR by iterative process
                            double Yield1 = (coup[0] / Convert.ToDouble(faceValue));
                            //'~~> Calls Newton's Method to find the root of the difference:
                            for (int i = 0; i <= 100; i++)
                            {
                               price = A360365Price(datarr, settlementToNext, coup, freq, conv, Yield1 * 100, ref cleanprice, previousToSettlement, rounder, callprice, cadConv, "N");

                                double dblDefValue = 0.01;
                                if (Math.Abs((price - dirtyprice)) < dblDefValue * -1) { break; }


                                // The slope comes from repricing at a rate 0.01 lower in percent
                                // terms, that is 0.0001 in decimal, so dividing by 0.0001 gives
                                // price change per unit of decimal yield for the Newton step.
                                double Testo = (price - A360365Price(datarr, settlementToNext, coup, freq, conv, Yield1 * 100 - dblDefValue, ref cleanprice, previousToSettlement, rounder, callprice, cadConv, "N")) / 0.0001;

                                Yield1 = Yield1 - (price - dirtyprice) / Testo;
                            }


                            // The solution is held as a decimal and returned in percent.
                            Yield = (Yield1 * 100);
                        }
                    }

                    // Scales both ref prices back to per 100 of face for the caller.
                    dirtyprice = dirtyprice / Convert.ToDouble(faceValue) * 100;
                    cleanprice = cleanprice / Convert.ToDouble(faceValue) * 100;

                    // Failed solutions are mapped to the same sentinels used at maturity: NaN and
                    // negative infinity to -999 and positive infinity to 999.
                    if (Yield.ToString() == "NaN" || Yield.ToString() == "-Infinity")
                    {
                        Yield = -999;
                    }
                    else if (Yield.ToString() == "Infinity")
                    {
                        Yield = 999;
                    }
                    return Yield;
                }
                catch (Exception exc)
                {
                    throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(exc);
                }
            }

        }







    }
}
