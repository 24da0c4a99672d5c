/*
 * Prices a bond from a yield and solves the yield back from a price, sharing a per-period model of
 * the remaining coupon schedule. FindFrac fills two caller-allocated arrays in place: cumulative
 * period fractions from settlement (ffrac) and the cash flow due at each period (coparr).
 * A360365Price discounts those flows and subtracts accrued interest, and the yield solver, the
 * convexity routine and the yield-to-call path all call it or FindFrac. Much of the behaviour
 * comes from class fields such as basis, couponType, the discount-config flags, arrAmortizingRate,
 * blnPartialLastPeriodFlag and dbLastPeriodDays. GetYieldToCall sets the partial-period fields
 * before its yield call and clears the flag afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using PelroRio.DataContract.PremiumCalculations;
using PelroRio.Service.PremiumCalculations;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;


namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {
        #region "Pricing/Yield Functions"

        /// <summary>
        /// This function returns the price.
        /// It computes the price from the cash inflow array and the yield provided
        /// </summary>
        /// <param name="datarr">An array containing the days for the periods</param>
        /// <param name="Set2Next">The days between settlement and the next coupon</param>
        /// <param name="coup">A vector of coupon rates</param>
        /// <param name="freq">A vector of coupon frequencies</param>
        /// <param name="conv">The number of days in the year used for day-count conventions</param>
        /// <param name="yield">The yield for which the price is to be calculated</param>
        /// <param name="cleanprice">The clear price of the bond; returned by reference</param>
        /// <param name="prev2set">The days between the previous coupon and settlement</param>
        /// <param name="rounder">The rounding off scheme for the rounding function</param>
        /// <param name="callprice">The call price of the bond</param>
        /// <param name="cadConv">Defines whether the currency used is CAD (true) or not (false)</param>
        /// <returns>Returns the price.</returns>
        private double A360365Price(double[] datarr, int Set2Next, double[] coup, double[] freq, int conv, double yield, ref double cleanprice, int prev2set, int rounder, double callprice, bool cadConv = false, string isDirectlyCalled = "N")
        {

            double price = 0;
            double[] ffrac = null;
            double[] coparr = null;
            // Both arrays are sized to the number of periods before FindFrac runs. FindFrac writes
            // into them element by element and does not allocate, so they must already have this
            // length.
            coparr = new double[datarr.Length];
            ffrac = new double[datarr.Length];
            double rate = 0;
            double rate2 = 0;
            double c1 = 0; // Discount Factor
            double t = 0;
            double frnResetRate = 0;
            string couponType_1 = "Floating Rate Note";
            double Factor = 0;
            double returnvalue = 0;

            // IRR products skip the discounting below. The dirty price comes from
            // bondIRRPriceCalc, then the accrued coupon is removed and the result is scaled to
            // percent of face.
            if (calcTypDes.ToUpper() == "IRR")
            {
                try
                {
                    double IRRCouponpayment = 0;
                    // ACT/ACT accrues over 365 days, or 366 in a leap settlement year. Other bases
                    // divide by the current period's days (datarr[0]) and the frequency. The
                    // accrual is rounded as a percent of face and then scaled back. Example:
                    // coup[0] 50, prev2set 73, basis 365 and face 1000 give 50*73/365 = 10, then
                    // 1.0 percent, which rounds to 1.0 and becomes 10.
                    if (basis.Trim().ToUpper() == "ACT/ACT")
                    {
                        double IRRBasis = 365;
                        DateTime checkleapyear = System.Convert.ToDateTime(settlementDate);
                        if (System.DateTime.IsLeapYear(checkleapyear.Year))
                        {
                            IRRBasis = 366;
                        }
                        IRRCouponpayment = Math.Round((coup[0] * prev2set) / IRRBasis * 100 / System.Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * System.Convert.ToDouble(faceValue) / 100;
                    }
                    else
                    {
                        IRRCouponpayment = Math.Round((coup[0] * prev2set) / datarr[0] / freq[0] * 100 / System.Convert.ToDouble(faceValue), rounder, MidpointRounding.AwayFromZero) * System.Convert.ToDouble(faceValue) / 100;
                    }

                    BondsIRR objBondsIRR = new BondsIRR();

                    objBondsIRR.noteMasterID = productID;
                    objBondsIRR.settlementDate = System.Convert.ToDateTime(settlementDate);
                    objBondsIRR.maturityDate = Convert.ToDateTime(bondMaturity);
                    objBondsIRR.frequency = System.Convert.ToString(freq[0]);
                    objBondsIRR.convention = basis;
                    // The yield being priced goes into couponRate. bondPrice takes the incoming
                    // cleanprice, and accrued interest is passed as zero.
                    objBondsIRR.couponRate = yield;
                    objBondsIRR.bondPrice = Convert.ToString(cleanprice);
                    objBondsIRR.accruedInterest = "0";
                    objBondsIRR.exDividendDate = Convert.ToDateTime(oExDivDateIRR);
                    objBondsIRR.nominalAmount = Convert.ToString(nominalAmount);
                    objBondsIRR.faceValue = Convert.ToString(faceValue);
                    PremiumCalculationsMonteCarlo objBasic = new PremiumCalculationsMonteCarlo();
                    string strIRR = objBasic.bondIRRPriceCalc(objBondsIRR, 0, "PRICE", "FRONTSOLVE");

                    // Subtracts the accrued amount, then expresses the result per 100 of face.
                    // Example: 1010 - 10 = 1000, and 1000 / 1000 * 100 = 100.
                    strIRR = Convert.ToString(Convert.ToDouble(strIRR) - IRRCouponpayment);
                    strIRR = Convert.ToString(Convert.ToDouble(strIRR) / Convert.ToDouble(faceValue) * 100);

                    // On this path the clean price and the return value are the same number.
                    cleanprice = Convert.ToDouble(strIRR);
                    returnvalue = Convert.ToDouble(strIRR);
                }

                catch (Exception Ex)
                {
                    // Any failure in the IRR path, including date or number parsing, surfaces as a
                    // PelroRioServiceException.
                    throw new PelroRioServiceException(Ex);
                }
                return returnvalue;
            }
            else
            {
                // "Y" means callprice arrives as percent of face, so it is turned into an amount
                // (100 * 1000 * 0.01 = 1000). The results are converted back to percent at the
                // end. Internal callers pass "N" and work in amounts throughout.
                if (isDirectlyCalled.Equals("Y"))
                {
                    callprice = callprice * System.Convert.ToDouble(faceValue) * 0.01;
                }
                // Both branches give couponType_1 the trimmed couponType, replacing the "Floating
                // Rate Note" default it was initialised with.
                if (firstCouponDiscountConfig.Trim().ToUpper() == "N" | restCouponDiscountConfig.Trim().ToUpper() == "N")
                {
                    couponType_1 = couponType.Trim();
                }
                else
                {
                    couponType_1 = couponType.Trim();
                }



                if (string.IsNullOrEmpty(repoRate))
                {
                    frnResetRate = 0;
                }
                else
                {
                    frnResetRate = System.Convert.ToDouble(repoRate);
                }
                // Factor still holds its initial 0 here, so this keeps it at 0. The floating-rate
                // rate2 below is therefore just yield / 100.
                if (string.IsNullOrEmpty(Factor.ToString()))
                {
                    Factor = 0;
                }
                else
                {
                    Factor = System.Convert.ToDouble(Factor.ToString().Trim());
                }


                // After this call ffrac and coparr are populated. FindFrac always returns 1.
                int frac = System.Convert.ToInt32(FindFrac(datarr, Set2Next, coup, freq, conv, ffrac, coparr));

                // With a single remaining period, the call price plus the last coupon is
                // discounted with simple interest over the fractional period. Example: (1000 + 25)
                // / (1 + 5/2/100 * 0.5) = 1025 / 1.0125 ≈ 1012.35.
                if (datarr.GetUpperBound(0) == 0)
                {
                    price = (System.Convert.ToDouble(callprice) + coparr[0]) / (1 + yield / freq[0] / 100 * ffrac[0]);
                }
                else
                {
                    // A negative days-since-previous-coupon drops the first coupon from the sum.
                    coparr[0] = System.Convert.ToDouble(prev2set < 0 ? 0 : coparr[0]);
                    price = 0;
                    // c1 starts at 1 and is divided by each period's growth factor. After step j
                    // it is the cumulative discount factor for cash flow j.
                    c1 = 1;

                    // For a "Floating Rate Note", the first period discounts at frnResetRate +
                    // yield/100 and later periods at Factor + yield/100. All other types use the
                    // yield directly for every period.
                    if (System.Convert.ToString(couponType_1).Trim() == "Floating Rate Note")
                    {
                        rate = frnResetRate + yield / 100;
                        rate2 = Factor + yield / 100;
                    }
                    else
                    {
                        rate = yield;
                        rate2 = yield;
                    }
                    // Floating types ("FLOATING" or "FLOATING RATE NOTE", any case) take their
                    // first and later period discount methods from firstCouponDiscountConfig and
                    // restCouponDiscountConfig. The else branch uses firstCouponTypeConfig and
                    // nextCouponDiscountConfig instead.
                    if (couponType.ToString().ToUpper().Trim() == "FLOATING" | couponType.ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                    {
                        for (int j = 0; j < datarr.Length; j++)
                        {
                            if (j == 0)
                            {
                                // "Y" selects simple-interest discounting over the fractional
                                // first period; anything else compounds. Example with rate 5, freq
                                // 2 and ffrac 0.5: simple gives 1.0125, compound gives 1.025^0.5 ≈
                                // 1.01242.
                                if (firstCouponDiscountConfig.Trim().ToUpper() == "Y")
                                {
                                    t = 1 + rate / 100 / freq[0] * ffrac[0];
                                }
                                else
                                {
                                    t = System.Math.Pow(1 + rate / 100 / freq[0], ffrac[0]);
                                }
                            }
                            else
                            {
                                // Later periods use the gap between consecutive cumulative
                                // fractions, so each step discounts only its own period. For ffrac
                                // 0.5 and 1.5 the exponent is 1.
                                if (restCouponDiscountConfig.Trim().ToUpper() == "Y")
                                {
                                    t = 1 + rate2 / 100 / freq[j] * (ffrac[j] - ffrac[j - 1]);
                                }
                                else
                                {
                                    t = System.Math.Pow(1 + rate2 / 100 / freq[j], ffrac[j] - ffrac[j - 1]);
                                }
                            }
                            c1 = c1 / t;
                            price = price + (coparr[j] * c1);
                        }

                        // For PERBND in THB, the terminal value is the last cash flow treated as a
                        // perpetuity (coupon / periodic yield), discounted by the final c1.
                        // Example: 25 / (5/100/2) = 1000, times c1. It is skipped when the last
                        // amortizing amount is nonzero, and a zero yield makes it divide by zero.
                        if (templateName.Trim() == "PERBND" & baseCurrency.ToUpper() == "THB")
                        {
                            if (arrAmortizingRate != null)
                            {
                                if (arrAmortizingRate.Length != 0)
                                {
                                    if (arrAmortizingRate[arrAmortizingRate.Length - 1] != 0)
                                    {
                                        price = price;
                                    }
                                    else
                                    {
                                        price = price + (coparr[coparr.Length - 1] / (yield / 100 / freq[0]) * c1);
                                    }
                                }
                                else
                                {
                                    price = price + (coparr[coparr.Length - 1] / (yield / 100 / freq[0]) * c1);
                                }
                            }
                            else
                            {
                                price = price + (coparr[coparr.Length - 1] / (yield / 100 / freq[0]) * c1);
                            }
                        }

                        else if (arrAmortizingRate != null)
                        {
                            if (arrAmortizingRate.Length != 0)
                            {
                                if (arrAmortizingRate[arrAmortizingRate.Length - 1] != 0)
                                {
                                    price = price;
                                }
                                else
                                {
                                    price = price + callprice * c1;
                                }
                            }
                            else
                            {
                                price = price + callprice * c1;
                            }
                        }
                        else
                        {
                            price = price + callprice * c1;
                        }
                    }
                    else
                    {
                        // Same discounting as the floating branch, but the first and later period
                        // choices come from the other two config flags.
                        for (int j = 0; j < datarr.Length; j++)
                        {
                            if (j == 0)
                            {
                                if (firstCouponTypeConfig.Trim().ToUpper() == "Y")
                                {
                                    t = 1 + rate / 100 / freq[0] * ffrac[0];
                                }
                                else
                                {
                                    t = System.Math.Pow(1 + rate / 100 / freq[0], ffrac[0]);
                                }
                            }
                            else
                            {
                                if (nextCouponDiscountConfig.Trim().ToUpper() == "Y")
                                {
                                    t = 1 + rate2 / 100 / freq[j] * (ffrac[j] - ffrac[j - 1]);
                                }
                                else
                                {
                                    t = System.Math.Pow(1 + rate2 / 100 / freq[j], ffrac[j] - ffrac[j - 1]);
                                }
                            }
                            // Accumulates the running discount factor and the present value of
                            // each cash flow in period order. The order matters because c1 depends
                            // on every earlier period.
                            c1 = c1 / t;
                            price = price + (coparr[j] * c1);
                        }
                        // Terminal value rules identical to the floating branch above.
                        if (templateName.Trim() == "PERBND" & baseCurrency.ToUpper() == "THB")
                        {
                            if (arrAmortizingRate != null)
                            {
                                if (arrAmortizingRate.Length != 0)
                                {
                                    if (arrAmortizingRate[arrAmortizingRate.Length - 1] != 0)
                                    {
                                        price = price;
                                    }
                                    else
                                    {
                                        price = price + (coparr[coparr.Length - 1] / (yield / 100 / freq[0]) * c1);
                                    }
                                }
                                else
                                {
                                    price = price + (coparr[coparr.Length - 1] / (yield / 100 / freq[0]) * c1);
                                }
                            }
                            else
                            {
                                price = price + (coparr[coparr.Length - 1] / (yield / 100 / freq[0]) * c1);
                            }
                        }

                        else if (arrAmortizingRate != null)
                        {
                            if (arrAmortizingRate.Length != 0)
                            {
                                if (arrAmortizingRate[arrAmortizingRate.Length - 1] != 0)
                                {
                                    price = price;
                                }
                                else
                                {
                                    price = price + callprice * c1;
                                }
                            }
                            else
                            {
                                price = price + callprice * c1;
                            }
                        }
                        else
                        {
                            price = price + callprice * c1;
                        }
                    }
                }
                // The clean price is the dirty price minus rounded accrued interest. CAD uses 365
                // days, conv above 300 uses conv as days per year, and conv == 1 uses the period
                // length times frequency. Example: 50 * 73 / 365 = 10. Any other conv value leaves
                // cleanprice as it came in.
                if (cadConv)
                {
                    cleanprice = price - Math.Round((coup[0] * prev2set / 365), rounder);
                }
                else
                {
                    if (conv > 300)
                    {
                        cleanprice = price - Math.Round((coup[0] * prev2set / conv), rounder);
                    }
                    else if (conv == 1)
                    {
                        cleanprice = price - Math.Round((coup[0] * prev2set / datarr[0] / freq[0]), rounder);
                    }
                }
                // Converts both prices back to percent of face, mirroring the scaling of callprice
                // at entry.
                if (isDirectlyCalled.Equals("Y"))
                {
                    price = price / System.Convert.ToDouble(faceValue) * 100;
                    cleanprice = cleanprice / System.Convert.ToDouble(faceValue) * 100;

                }

                return price;
            }
        }

        /// <summary>
        /// This function returns the yield to worst (minimum yield to call) using the Secant method
        /// It computes the yield from the cash inflow array as stated in the parameters below.
        /// </summary>
        /// <param name="datarr">An array containing the days for the periods</param>
        /// <param name="Set2Next">The days between settlement and the next coupon</param>
        /// <param name="coup">A vector of coupon rates</param>
        /// <param name="freq">A vector of coupon frequencies</param>
        /// <param name="conv">The number of days in the year used for day-count conventions</param>
        /// <param name="cleanprice">The clean price of the bond; returned by reference</param>
        /// <param name="dirtyprice">The dirty price of the bond; returned by reference</param>
        /// <param name="prev2set">The days between the previous coupon and settlement</param>
        /// <param name="rounder">The rounding off scheme for the rounding function</param>
        /// <param name="callprice">The call price of the bond</param>
        /// <param name="cadConv">Defines whether the currency used is CAD (true) or not (false)</param>
        /// <returns>Returns the yield to worst (minimum yield to call).</returns>
        private double A360365YieldTSOX(double[] datarr, int settlementToNext, double[] coup, double[] freq, int conv, ref double cleanprice, ref double dirtyprice, int previousToSettlement, int rounder, double callprice, bool cadConv, double AI_Per_Bond)
        {
            double output = 0;
            double push;

            double price = 0;
            double r1 = 0;
            // couponType_1 decides whether the floating-rate bisection branch is taken below. The
            // following if assigns the same trimmed value again.
            string couponType_1 = couponType.Trim();

            if (firstCouponDiscountConfig.Trim().ToUpper() == "N" | restCouponDiscountConfig.Trim().ToUpper() == "N")
            {
                couponType_1 = couponType.Trim();
            }

            if (assumedRate.ToString().Trim() == "")
            {
                assumedRate = "0";
            }

            // Both inputs arrive as percent of face and are turned into amounts (99.5 * 1000 / 100
            // = 995), matching what A360365Price returns when isDirectlyCalled is "N". They are
            // scaled back to percent before returning.
            cleanprice = cleanprice * System.Convert.ToDouble(faceValue) / 100;
            callprice = callprice * System.Convert.ToDouble(faceValue) / 100;

            try
            {
                // The target the solvers match is the dirty price as an amount: accrued interest
                // per bond plus clean price.
                dirtyprice = AI_Per_Bond + cleanprice;
                // With no periods, the yield is the single-period simple-interest price formula
                // solved for the yield: ((face + coupon) / dirty - 1) * freq / fraction * 100.
                if (datarr.Length == 0)
                {
                    //invoke FindFrac
                    double[] ffrac = null;
                    double[] coparr = null;
                    int frac = System.Convert.ToInt32(FindFrac(datarr, settlementToNext, coup, freq, conv, ffrac, coparr));
                    output = ((Convert.ToDouble(faceValue) + coparr[0]) / dirtyprice - 1) * freq[0] / ffrac[0] * 100;
                }
                else if (couponType_1.Trim().ToUpper() == "FLOATING RATE NOTE")
                {
                    // Bisection on the rate, starting between 1000 (g1est, upper) and -1000
                    // (newup, lower) at midpoint 0. A model price below the target means the rate
                    // is too high, so the upper bound moves down; otherwise the lower bound moves
                    // up. It runs up to 100001 iterations.
                    double g1est = 1000;
                    double newup = -1000;
                    double x1 = (g1est + newup) / 2;
                    for (int i = 0; i <= 100000; i++)
                    {
                        r1 = x1;
                        // Each call overwrites cleanprice through the ref parameter and uses the
                        // default "N", so price is an amount comparable to dirtyprice.
                        price = A360365Price(datarr, settlementToNext, coup, freq, conv, r1, ref cleanprice, previousToSettlement, rounder, callprice, cadConv);

                        if (Math.Abs(dirtyprice - price) < -14)
                        {
                            break;
                        }
                        else if (dirtyprice > price)
                        {
                            g1est = x1;
                            x1 = (g1est + newup) / 2;
                        }
                        else
                        {
                            newup = x1;
                            x1 = (g1est + newup) / 2;
                        }
                    }

                    // The result is the last rate tried, divided by 100, plus the parsed
                    // assumedRate field.
                    output = r1 / 100 + System.Convert.ToDouble(assumedRate);
                }
                else if (System.Convert.ToDateTime(settlementDate) == System.Convert.ToDateTime(bondMaturity))
                {
                    if (cleanprice > coup[0] + callprice)
                    {
                        output = -999;
                    }
                    else if (cleanprice < coup[0] + callprice)
                    {
                        output = 999;
                    }
                    else
                    {
                        output = 0;
                    }
                }
                else
                {
                    // Newton-style search starting from the coupon as a decimal rate of face (50 /
                    // 1000 = 0.05, priced as 5). It runs for 101 iterations.
                    double x = coup[0] / System.Convert.ToDouble(faceValue);
                    for (int i = 0; i <= 100; i++)
                    {
                        push = A360365Price(datarr, settlementToNext, coup, freq, conv, x * 100, ref cleanprice, previousToSettlement, rounder, callprice, cadConv, "N");
                        if (Math.Abs(push - dirtyprice) < -16)
                        {
                            break;
                        }
                        else
                        {
                            // The slope comes from a backward difference. A step of 0.01 in
                            // percent is 0.0001 as a decimal, hence the division by 0.0001, and x
                            // then moves by (model - target) / slope.
                            double m = (push - A360365Price(datarr, settlementToNext, coup, freq, conv, (x * 100) - 0.01, ref cleanprice, previousToSettlement, rounder, callprice, cadConv, "N")) / 0.0001;
                            x = x - (push - dirtyprice) / m;
                        }
                    }
                    // Converts the decimal rate back to percent.
                    output = x * 100;
                }

                // Returns both ref prices as percent of face. cleanprice holds whatever the last
                // pricing call wrote into it, or the scaled input on the maturity branch.
                dirtyprice = (dirtyprice / Convert.ToDouble(faceValue)) * 100;
                cleanprice = (cleanprice / Convert.ToDouble(faceValue)) * 100;

                //handle special conditions
                if (output.ToString() == "NaN" || output.ToString() == "-Infinity")
                {
                    output = -999;
                }
                else if (output.ToString() == "Infinity")
                {
                    output = 999;
                }

                return output;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// This is a support function that returns the total number of cashflows and 
        /// adjusts the length of cash flows depending on any anomalies
        /// </summary>
        /// <param name="datarr">An array containing the days for the periods</param>
        /// <param name="Set2Next">The days between settlement and the next coupon</param>
        /// <param name="coup">A vector of coupon rates</param>
        /// <param name="freq">A vector of coupon frequencies</param>
        /// <param name="conv">The number of days in the year used for day-count conventions</param>
        /// <param name="ffrac">Vector of accrued yearly interest; returned by reference</param>
        /// <param name="coparr">The cash flow array; returned by reference</param>
        /// <returns>Returns a count of the total number of cash flows.</returns>
        private double FindFrac(double[] datarr, int Set2Next, double[] coup, double[] freq, int conv, double[] ffrac, double[] coparr)
        {


            // conv above 300 is taken as a days-per-year basis. Other values build fractions from
            // period lengths (dblACTACTPeriodDays or datarr) instead.
            if (conv > 300)
            {
                // The special case covers SGD variable coupons on ACT/360 or ACT/365 bases, every
                // THB bond, and AU/CI fix-to-variable or fix-to-float bonds on ACT/365 bases. &&
                // binds tighter than ||, so the country and basis tests apply only to that last
                // group.
                if ((baseCurrency.ToUpper() == "SGD" & couponType.Trim().ToUpper() == "VARIABLE" & (basis.Trim().ToUpper() == "ACT/360" || basis.Trim().ToUpper() == "ACT/365" || basis.Trim().ToUpper() == "ACT/365 NON-EOM")) || baseCurrency.ToUpper() == "THB" || (calcTypDes.Trim().ToUpper() == "FIX-TO-VARIABLE BD" || calcTypDes.Trim().ToUpper() == "FIX-TO-FLOAT BONDS") && (country.ToUpper() == "AU" || country.ToUpper() == "CI") && (basis.Trim().ToUpper() == "ACT/365" || basis.Trim().ToUpper() == "ACT/365 NON-EOM"))
                {
                    // With SGDCaseConfig "Y", only the first fraction uses actual days. Later
                    // periods add exactly 1 each and pay coup/freq plus the amortizing amount.
                    // Example: Set2Next 91, freq 2, conv 365 gives ffrac 0.4986, 1.4986, 2.4986.
                    if (SGDCaseConfig.Trim().ToUpper() == "Y")
                    {
                        ffrac[0] = Set2Next * freq[0] / conv;
                        coparr[0] = coup[0] / freq[0];

                        for (int i = 1; i <= datarr.GetUpperBound(0); i++)
                        {
                            ffrac[i] = 1 + ffrac[i - 1];

                            coparr[i] = coup[i] / freq[i] + arrAmortizingRate[i];
                        }

                        // A partial final period prorates its length and coupon by datarr[last] /
                        // dbLastPeriodDays. Example: 91 of 182 days adds 0.5 to the previous
                        // fraction and halves the coupon.
                        if (blnPartialLastPeriodFlag)
                        {
                            // With one period only the coupon is prorated; ffrac[0] keeps its
                            // day-based value.
                            if (datarr.Length == 1)
                            {
                                coparr[0] = coup[0] * datarr[0] / dbLastPeriodDays / freq[0];
                            }
                            else
                            {
                                ffrac[datarr.Length - 1] = datarr[datarr.Length - 1] / dbLastPeriodDays + ffrac[datarr.Length - 2];

                                coparr[datarr.Length - 1] = coup[datarr.Length - 1] * datarr[datarr.Length - 1] / dbLastPeriodDays / freq[datarr.Length - 1] + arrAmortizingRate[datarr.Length - 1];
                            }
                        }
                    }
                    else
                    {
                        // Actual-day basis: each period contributes datarr[i] * freq / conv
                        // periods and pays coup * days / conv. Example: 50 * 182 / 365 ≈ 24.93.
                        ffrac[0] = Set2Next * freq[0] / conv;
                        coparr[0] = coup[0] * datarr[0] / conv;

                        for (int i = 1; i <= datarr.GetUpperBound(0); i++)
                        {
                            ffrac[i] = datarr[i] * freq[i] / conv + ffrac[i - 1];

                            coparr[i] = coup[i] * datarr[i] / conv + arrAmortizingRate[i];
                        }
                    }

                }
                //added for AU issue with federal lastperiodflag
                else if (blnAusCanadaLastPeriodFlag)
                {
                    ffrac[0] = Set2Next * freq[0] / conv;
                    coparr[0] = coup[0] / freq[0];
                }
                else
                {
                    ffrac[0] = Set2Next * freq[0] / conv;
                    coparr[0] = coup[0] * datarr[0] / conv;

                    for (int i = 1; i <= datarr.GetUpperBound(0); i++)
                    {
                        ffrac[i] = datarr[i] * freq[i] / conv + ffrac[i - 1];

                        coparr[i] = coup[i] * datarr[i] / conv + arrAmortizingRate[i];
                    }
                }
            }              //added for CAD
            else if (blnAusCanadaLastPeriodFlag)
            {
                // Same as the branch above, but with a fixed 365-day year because conv is not a
                // day count here.
                ffrac[0] = Set2Next * freq[0] / 365;
                coparr[0] = coup[0] / freq[0];
            }
            else
            {
                // For a first period, the first coupon and fraction are scaled by
                // dblACTACTPeriodDays. Every later period counts as one whole period paying
                // coup/freq plus the amortizing amount.
                if (blnIsFirstPeriod)
                {
                    coparr[0] = coup[0] * datarr[0] / dblACTACTPeriodDays / freq[0];
                    ffrac[0] = Set2Next / dblACTACTPeriodDays;

                    for (int i = 1; i <= datarr.GetUpperBound(0); i++)
                    {
                        ffrac[i] = 1 + ffrac[i - 1];

                        coparr[i] = coup[i] / freq[i] + arrAmortizingRate[i];
                    }
                }
                else if (datarr.GetUpperBound(0) == 0)
                {
                    coparr[0] = coup[0] * datarr[0] / dblACTACTPeriodDays / freq[0];
                    ffrac[0] = Set2Next / dblACTACTPeriodDays;
                }
                else
                {
                    // Otherwise the first coupon is paid in full, and the first fraction is
                    // days-to-next over that period's length. Example: 91 / 182 = 0.5, giving
                    // ffrac 0.5, 1.5, 2.5.
                    coparr[0] = coup[0] / freq[0];
                    ffrac[0] = Set2Next / datarr[0];

                    for (int i = 1; i <= datarr.GetUpperBound(0); i++)
                    {
                        ffrac[i] = 1 + ffrac[i - 1];

                        coparr[i] = coup[i] / freq[i] + arrAmortizingRate[i];
                    }
                }

                // The final-stub proration is applied after the branches above. In the
                // single-period case it also replaces ffrac[0] with Set2Next / dbLastPeriodDays.
                if (blnPartialLastPeriodFlag)
                {
                    if (datarr.Length == 1)
                    {
                        ffrac[0] = Set2Next / dbLastPeriodDays;
                        coparr[0] = coup[0] * datarr[0] / dbLastPeriodDays / freq[0];
                    }
                    else
                    {
                        ffrac[datarr.Length - 1] = datarr[datarr.Length - 1] / dbLastPeriodDays + ffrac[datarr.Length - 2];

                        coparr[datarr.Length - 1] = coup[datarr.Length - 1] * datarr[datarr.Length - 1] / dbLastPeriodDays / freq[datarr.Length - 1] + arrAmortizingRate[datarr.Length - 1];
                    }
                }
            }

            // The count named in the summary is not computed; the results are in ffrac and coparr.
            return 1;
        }

        /// <summary>
        /// This function returns the modified duration of our cash inflows (advanced).
        /// This is considered to be an advanced calculation since it is invoked from the premium calculation functions
        /// </summary>
        /// <param name="datarr">An array containing the days for the periods</param>
        /// <param name="Set2Next">The days between settlement and the next coupon</param>
        /// <param name="coup">A vector of coupon rates</param>
        /// <param name="freq">A vector of coupon frequencies</param>
        /// <param name="conv">The number of days in the year used for day-count conventions</param>
        /// <param name="yield">The yield for which the price is to be calculated</param>
        /// <param name="prev2set">The days between the previous coupon and settlement</param>
        /// <param name="rounder">The rounding off scheme for the rounding function</param>
        /// <param name="callprice">The call price of the bond</param>
        /// <param name="price_bond">The dirty price of the bond</param>
        /// <param name="cadConv">Defines whether the currency used is CAD (true) or not (false)</param>
        /// <returns>Returns the modified duration value.</returns>
        private double ModifiedDurationAdvanced(double[] datarr, int Set2Next, double[] coup, double[] freq, int conv, double yield, int prev2set, int rounder, double callprice, double price_bond, bool cadConv = false)
        {
            try
            {
                double durationformula;

                double[] ffrac = null;
                double[] coparr = null;

                // Array.Resize on a null reference creates a new zero-filled array of the
                // requested length, giving FindFrac the arrays it writes into.
                System.Array.Resize<double>(ref ffrac, datarr.Length);
                System.Array.Resize<double>(ref coparr, datarr.Length);

                int frac = System.Convert.ToInt32(FindFrac(datarr, Set2Next, coup, freq, conv, ffrac, coparr));

                // Single period: the time-weighted, simple-discounted flow uses 100 plus the
                // coupon rather than callprice. It is then divided by freq times price and by one
                // period of growth.
                if (datarr.GetUpperBound(0) == 0)
                {
                    durationformula = ffrac[datarr.GetUpperBound(0)] * (100 + coparr[0]) / (1 + yield / freq[0] / 100 * ffrac[0]);
                    return durationformula / (freq[freq.GetUpperBound(0)] * price_bond) * (1 / (1 + yield / 100 / freq[freq.GetUpperBound(0)]));
                }
                else
                {
                    // Drops the first coupon when prev2set is negative, as A360365Price does, so
                    // duration and price sum the same flows.
                    coparr[0] = System.Convert.ToDouble(prev2set < 0 ? 0 : coparr[0]);
                    durationformula = 0;

                    for (int j = 0; j <= datarr.GetUpperBound(0); j++)
                    {
                        // Each flow is compounded to its cumulative fraction and weighted by that
                        // fraction. The sum is a Macaulay-style duration numerator measured in
                        // periods.
                        durationformula = durationformula + ffrac[j] * (coparr[j] / System.Math.Pow(System.Convert.ToDouble(1 + yield / freq[j] / 100), System.Convert.ToDouble(ffrac[j])));
                    }

                    // The call price is treated as paid at the last fraction, discounted with the
                    // last frequency entry.
                    double v = System.Math.Pow(1 + yield / freq[freq.GetUpperBound(0)] / 100, ffrac[datarr.GetUpperBound(0)]);
                    durationformula = durationformula + ffrac[datarr.GetUpperBound(0)] * callprice / v;
                    // Dividing by freq times price turns periods into years, and the 1 / (1 + y/f)
                    // factor makes it modified duration. Example: a numerator of 180, freq 2 and
                    // price 100 give 0.9 before that factor.
                    return durationformula / (freq[freq.GetUpperBound(0)] * price_bond) * (1 / (1 + yield / 100 / freq[freq.GetUpperBound(0)]));
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This function returns the adjusted convexity of our cash flows.
        /// </summary>
        /// <param name="datarr">An array containing the days for the periods</param>
        /// <param name="Set2Next">The days between settlement and the next coupon</param>
        /// <param name="coup">A vector of coupon rates</param>
        /// <param name="freq">A vector of coupon frequencies</param>
        /// <param name="conv">The number of days in the year used for day-count conventions</param>
        /// <param name="yield">The yield for which the price is to be calculated</param>
        /// <param name="cleanprice">The clean price of the bond</param>
        /// <param name="prev2set">The days between the previous coupon and settlement</param>
        /// <param name="rounder">The rounding off scheme for the rounding function</param>
        /// <param name="callprice">The call price of the bond</param>
        /// <param name="cadConv">Defines whether the currency used is CAD (true) or not (false)</param>
        /// <returns>Returns the convexity value.</returns>
        private double CalculateAdjustedConvexity(double[] datarr, int Set2Next, double[] coup, double[] freq, int conv, double yield, double cleanprice, int prev2set, int rounder, double callprice, bool cadConv = false)
        {
            try
            {
                // The bump is 0.01 in percent yield units, one basis point.
                double ychng = 0.01;

                // All three calls use the default "N", so they return amounts. cleanprice is this
                // method's own copy, so the ref writes do not reach the caller.
                double price_up = A360365Price(datarr, Set2Next, coup, freq, conv, yield + ychng, ref cleanprice, prev2set, rounder, callprice, cadConv);

                double price_dn = A360365Price(datarr, Set2Next, coup, freq, conv, yield - ychng, ref cleanprice, prev2set, rounder, callprice, cadConv);

                double price = A360365Price(datarr, Set2Next, coup, freq, conv, yield, ref cleanprice, prev2set, rounder, callprice, cadConv);

                // Central second difference (up + down - 2p) / (p * dy²) with dy as a decimal
                // 0.0001, then divided by 100. Example: up 999.5, down 1000.6, p 1000 gives 0.1 /
                // 0.00001 = 10000, then 100.
                return ((price_up + price_dn - 2 * price) / ((1 * price * Math.Pow((ychng / 100), 2))) / 100);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This function calculates the Yield To Call (YTC) value for all rate/multi-structures.
        /// </summary>
        /// <param name="arrInt1">Array of interest</param>
        /// <param name="arrFreq">Array of frequencies</param>
        /// <param name="perpDate">Perpetual date</param>
        /// <param name="arrCouponRate">Array of coupon rates</param>
        /// <param name="arrDays">Array of days</param>
        /// <param name="arrRate">Array of rates</param>
        /// <param name="couponRate">The coupon rate of the bond</param>
        /// <param name="YTC">Yield to call to return by reference, for internal computation</param>
        /// <param name="YTCDisplay">Yield to call to return by reference, for view display</param>
        /// <param name="settlementToNextCoupon">Count of days from the settlement date to the next coupon</param>
        /// <param name="previousToSettlementCoupon">Count of days from the pervious coupon date to the settlement date</param>
        /// <param name="cleanPrice">The clear price of the bond</param>
        /// <param name="yearBasis">The number of days in the year used for day-count conventions</param>
        /// <param name="settlementPlusDays">The settlement date plus the settlement days</param>
        /// <param name="CADConv">Defines whether the currency used is CAD (true) or not (false)</param>
        /// <param name="settlementDate">Settlement date</param>
        private void GetYieldToCall(ref double[] arrInt1, ref double[] arrFreq, string perpDate, ref double[] arrCouponRate, double[] arrDays, double[] arrRate, double couponRate, ref double YTC, ref double YTCDisplay, double settlementToNextCoupon, double previousToSettlementCoupon, double cleanPrice, double yearBasis, DateTime settlementPlusDays, bool CADConv, DateTime settlementDate)
        {
            try
            {
                #region Getting Param Rule_Master
                string call_date = nextCallDate;

                // Picks coupon periods that start on or after the last coupon date and end by the
                // next call date. dtRuleMaster is a class field rebuilt here as an empty copy of
                // the schedule's columns.
                DataRow[] dr = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + Core_Date.PelroRioDate(System.Convert.ToDateTime(call_date)) + "'  ");
                dtRuleMaster = dtRuleSchedule.Clone();
                foreach (var item in dr)
                {
                    dtRuleMaster.Rows.Add(item.ItemArray);
                    dtRuleMaster.AcceptChanges();
                }

                // When whole periods exist, arrInt1 holds each period's accrual days from
                // getAccrualDays under the current basis.
                if (dr.Length != 0)
                {
                    System.Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);
                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                    {
                        arrInt1[i] = System.Convert.ToInt32(getAccrualDays(System.Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), System.Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, System.Convert.ToDateTime(perpDate)));
                    }

                    // If the last whole period ends before the call date, a stub from its end to
                    // the call date is appended and the partial-period flag is set.
                    // dbLastPeriodDays becomes the full length of the coupon period containing the
                    // call date, which FindFrac uses to prorate the stub.
                    if (System.Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"]) != System.Convert.ToDateTime(nextCallDate))
                    {

                        System.Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count + 1);
                        arrInt1[dtRuleMaster.Rows.Count] = System.Convert.ToInt32(getAccrualDays(System.Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"]), System.Convert.ToDateTime(nextCallDate), basis, System.Convert.ToDateTime(perpDate)));
                        blnPartialLastPeriodFlag = true;

                        DataRow[] drowItem = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] < '" + Core_Date.PelroRioDate(System.Convert.ToDateTime(call_date)) + "' and [Period End Date] >= '" + Core_Date.PelroRioDate(System.Convert.ToDateTime(call_date)) + "'  ");
                        // Reads the end and start dates by column position from the first matching
                        // row. Whole days of the difference become the full-period length.
                        TimeSpan ts = System.Convert.ToDateTime(((System.Collections.Generic.IEnumerable<object>)drowItem[0].ItemArray).ElementAt(System.Convert.ToInt16(drowItem[0].Table.Columns.IndexOf("Period End Date")))) - System.Convert.ToDateTime(((System.Collections.Generic.IEnumerable<object>)drowItem[0].ItemArray).ElementAt(System.Convert.ToInt16(drowItem[0].Table.Columns.IndexOf("Period Start Date"))));
                        dbLastPeriodDays = ts.Days;
                    }
                }
                else
                {
                    // When no period ends by the call date, periods starting up to the call date
                    // are used instead. The last entry is the accrual from the last coupon date to
                    // the call date, and the partial flag is always set. dtRuleMaster needs at
                    // least one row here, otherwise the indexing throws.
                    dr = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period Start Date] <= '" + Core_Date.PelroRioDate(System.Convert.ToDateTime(call_date)) + "'  ");
                    foreach (var item in dr)
                    {
                        dtRuleMaster.Rows.Add(item.ItemArray);
                        dtRuleMaster.AcceptChanges();
                    }

                    System.Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);

                    if (System.Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"]) != System.Convert.ToDateTime(nextCallDate))
                    {
                        System.Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);
                        arrInt1[dtRuleMaster.Rows.Count - 1] = System.Convert.ToInt32(getAccrualDays(System.Convert.ToDateTime(lastCouponDate), System.Convert.ToDateTime(nextCallDate), basis, System.Convert.ToDateTime(perpDate)));
                    }


                    blnPartialLastPeriodFlag = true;

                    DataRow[] drowItem = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] < '" + Core_Date.PelroRioDate(System.Convert.ToDateTime(call_date)) + "' and [Period End Date] >= '" + Core_Date.PelroRioDate(System.Convert.ToDateTime(call_date)) + "'  ");
                    TimeSpan ts = System.Convert.ToDateTime(((System.Collections.Generic.IEnumerable<object>)drowItem[0].ItemArray).ElementAt(System.Convert.ToInt16(drowItem[0].Table.Columns.IndexOf("Period End Date")))) - System.Convert.ToDateTime(((System.Collections.Generic.IEnumerable<object>)drowItem[0].ItemArray).ElementAt(System.Convert.ToInt16(drowItem[0].Table.Columns.IndexOf("Period Start Date"))));
                    dbLastPeriodDays = ts.Days;
                }
                #endregion

                #region "GetDayCount"
                double n = 0;
                bool s = false;
                System.Array.Resize<double>(ref arrFreq, arrInt1.Length);
                // arrAmortizingRate is a shared field read by FindFrac. Resizing keeps existing
                // values and zero-fills any new slots.
                System.Array.Resize<double>(ref arrAmortizingRate, arrInt1.Length);
                // RS_Misc3 of the first row gives the frequency, either as a number or as a name.
                // Unrecognised names fall back to 1 (annual).
                s = Double.TryParse(dtRuleMaster.Rows[0]["RS_Misc3"].ToString(), out n);
                if (s == true)
                {
                    arrFreq[arrInt1.Length - 1] = System.Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                }
                else
                {
                    switch ((dtRuleMaster.Rows[0]["RS_Misc3"].ToString().ToUpper()))
                    {
                        case "QUARTERLY":
                            arrFreq[arrInt1.Length - 1] = 4;
                            break;
                        case "MONTHLY":
                            arrFreq[arrInt1.Length - 1] = 12;
                            break;
                        case "SEMIANNUAL":
                            arrFreq[arrInt1.Length - 1] = 2;
                            break;
                        case "ANNUAL":
                            arrFreq[arrInt1.Length - 1] = 1;
                            break;
                        default:
                            arrFreq[arrInt1.Length - 1] = 1;
                            break;
                    }
                }

                if (bondMaturity == "")
                {
                    perpDate = Core_Date.PelroRioDate(perpDateConfig);
                }
                else
                {
                    perpDate = bondMaturity;
                }
                #endregion
                
                #region "GeneratingCashflows"
                double[] arrVariableCoupon = null;

                System.Array.Resize<double>(ref arrVariableCoupon, arrInt1.Length);
                System.Array.Resize<double>(ref arrCouponRate, arrInt1.Length);

                // Coupon amounts are the RS_Misc2 rate as a percent of face (5 * 1000 / 100 = 50).
                // When a stub entry makes arrInt1 longer than the row count, every entry uses the
                // first row's rate.
                for (int i = 0; i < arrInt1.Length; i++)
                {
                    if (arrInt1.Length > dtRuleMaster.Rows.Count)
                    {
                        arrCouponRate[i] = System.Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc2"]) * System.Convert.ToDouble(faceValue) / 100;
                    }
                    else
                    {
                        arrCouponRate[i] = System.Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]) * System.Convert.ToDouble(faceValue) / 100;
                    }

                    // Every period gets the same frequency, taken from the first row.
                    if (s == true)
                    {
                        arrFreq[i] = System.Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                    }
                    else
                    {
                        switch ((dtRuleMaster.Rows[0]["RS_Misc3"].ToString().ToUpper()))
                        {
                            case "QUARTERLY":
                                arrFreq[i] = 4;
                                break;
                            case "MONTHLY":
                                arrFreq[i] = 12;
                                break;
                            case "SEMIANNUAL":
                                arrFreq[i] = 2;
                                break;
                            case "ANNUAL":
                                arrFreq[i] = 1;
                                break;
                            default:
                                arrFreq[i] = 1;
                                break;
                        }
                    }
                }

                #endregion 
                
                #region "GetYield"
                // The next call price is used as redemption. Besides the yield it returns, the
                // call updates cleanPrice and the dirtyPrice field by reference, and the yield is
                // also stored in bidYield.
                bidYield = A360365Yield(arrInt1, System.Convert.ToInt32(settlementToNextCoupon), arrCouponRate, arrFreq, System.Convert.ToInt32(yearBasis), ref cleanPrice, ref dirtyPrice, System.Convert.ToInt32(previousToSettlementCoupon), System.Convert.ToInt32(yieldRounding), System.Convert.ToDouble(nextCallPrice), CADConv);
                YTC = bidYield;
                // The display copy is rounded away from zero to yieldDisplayDecimalRounding
                // places; YTC keeps full precision.
                YTCDisplay = Math.Round(YTC, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero);
                #endregion
                // Clears the partial-period flag so later FindFrac calls do not prorate a final
                // stub meant only for the call schedule.
                blnPartialLastPeriodFlag = false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion

    }


}
