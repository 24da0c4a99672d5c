/*
 * Prices bonds by discounting their scheduled cash flows, solves for the rate that reproduces a
 * quoted price, computes rebalancing trades for a weighted portfolio, and routes portfolio
 * performance, contribution and drawdown requests. For a price, bondIRRPriceCalc calls
 * bondPriceCalc once; for a rate, it calls BondsIRRBacksolve, which calls bondPriceCalc twice per
 * pass and moves BondsIRR.couponRate in place until the priced value meets the target. The three
 * wrappers split comma-separated securities and weights and load histories, holdings, benchmark
 * and dates through DatabaseFunctions. They fill empty date bounds from the dates table and
 * dispatch on an upper-cased solveFor keyword. Tables come back as XML with schema and numbers
 * through Convert.ToString. Each metric method here starts from the portfolioValue series and
 * returns an empty string or table when that series is empty.
 */
using PelroRio.DataContract.PremiumCalculations;
using PelroRio.Service.PremiumCalculations.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculationsMonteCarlo : IPremiumCalculationsMonteCarlo
    {
        /// <summary>
        /// Returns the present value of the cash-flow rows in dt, each discounted at (couponRate /
        /// 100 + increment) per year, compounded over days-from-settlement / 365. BondsIRRBacksolve
        /// calls it with a nonzero increment to price at a shifted rate. With couponRate 5 and
        /// increment 0, the rate is 0.05. A single flow of 105 due 365 days after settlement is
        /// worth 105 / 1.05 = 100.
        /// </summary>
        public string bondPriceCalc(DataTable dt, BondsIRR BondsIRR, string solveFor, string frontOrBack, double amountOutstanding, double increment)
        {
            int noteMasterID = Convert.ToInt32(BondsIRR.noteMasterID);

            DateTime settlementDate = BondsIRR.settlementDate;
            DateTime maturityDate = BondsIRR.maturityDate;

            string convention = BondsIRR.convention;
            // The rate is a percentage, while increment is already a fraction and is added after
            // the division.
            double couponRate = Convert.ToDouble(BondsIRR.couponRate) / 100 + increment;
            double faceValue = Convert.ToDouble(BondsIRR.faceValue);
            double daysBasic = 365.0;
            DateTime exDividendDate = BondsIRR.exDividendDate;
            // dt.Rows[0] throws IndexOutOfRangeException when the cash-flow table has no rows.
            DateTime preBondDate = Convert.ToDateTime(dt.Rows[0]["RS_schedule_PreDate"]);

            List<double> Coupon = new List<double>();
            double coupon = 0;
            List<double> PrinAmount = new List<double>();
            double prinAmount = 0;
            List<double> daysToPmnt = new List<double>();


            // Run through the Data Table to calculate the days and payments and store in a list
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Blank cells are written back as "0" into the caller's table. A table reused
                // across calls, as in BondsIRRBacksolve, keeps these zeros after the first call.
                if (dt.Rows[i]["RS_Principle_Repayment"].ToString() == "")
                {
                    dt.Rows[i]["RS_Principle_Repayment"] = "0";
                }
                if (dt.Rows[i]["RS_Coupon_Payment"].ToString() == "")
                {
                    dt.Rows[i]["RS_Coupon_Payment"] = "0";
                }
                coupon = Convert.ToDouble(dt.Rows[i]["RS_Coupon_Payment"]);
                Coupon.Add(coupon);

                if (dt.Rows[i]["RS_Principle_Repayment"].ToString() == "")
                {
                    dt.Rows[i]["RS_Principle_Repayment"] = "0";
                }
                prinAmount = Convert.ToDouble(dt.Rows[i]["RS_Principle_Repayment"]);
                PrinAmount.Add(prinAmount);
            }

            List<double> Amt = new List<double>();
            double amt = 0;
            // When settlement falls after the ex-dividend date, the first row contributes only its
            // principal and its coupon is left out. Every later row adds coupon plus principal.
            if (settlementDate > exDividendDate)
            {
                for (int i = 0; i < Coupon.Count; i++)
                {
                    if (i == 0)
                    {
                        amt = PrinAmount[0];
                        Amt.Add(amt);
                    }
                    else
                    {
                        amt = Coupon[i] + PrinAmount[i];
                        Amt.Add(amt);
                    }
                }
            }
            else
            {
                for (int i = 0; i < Coupon.Count; i++)
                {
                    amt = Coupon[i] + PrinAmount[i];
                    Amt.Add(amt);
                }
            }

            // The first entry is measured to the first row's schedule date. It is negative when
            // that date precedes settlement, and then its discount factor exceeds 1.
            DateTime firstDate = Convert.ToDateTime(dt.Rows[0]["RS_Schedule_PreDate"]);

            double eachDay = Convert.ToDouble((firstDate - settlementDate).TotalDays);
            daysToPmnt.Add(eachDay);
            double dayDiff = 0;
            // Calculates days from settlement to each payment
            for (int i = 1; i < dt.Rows.Count; i++)
            {
            dayDiff = Convert.ToDouble((Convert.ToDateTime(dt.Rows[i]["RS_Schedule_PreDate"]) - settlementDate).TotalDays);
            daysToPmnt.Add(dayDiff);
            }


            // Calculation of PV
            double premiumPricing = 0;
            for (int i = 0; i < Amt.Count; i++)
            {
                // Example: Amt 105 due in 730 days at 0.05 gives 105 / 1.05^2 = 95.24.
                premiumPricing = premiumPricing + Amt[i] / (Math.Pow(1 + couponRate, daysToPmnt[i] / daysBasic));
            }

            // Only "BACKSOLVE", in any case, returns the raw present value. Every other value
            // takes the front-solve branch.
            if (frontOrBack.ToUpper() == "BACKSOLVE")
            {
                double result = premiumPricing;
                return Convert.ToString(result);
            }
            else
            {
                // Rescales the present value of the outstanding amount to a price per face value.
                // A present value of 500,000, face 100 and outstanding 1,000,000 give 500,000 ×
                // 100 / 1,000,000 = 50. An outstanding amount of zero gives Infinity or NaN rather
                // than an exception.
                double frontSolveResult = premiumPricing * faceValue / amountOutstanding;
                return Convert.ToString(frontSolveResult);
            }
        }

        /// <summary>
        /// Any case of "PRICE" loads the outstanding amount and cash flows and returns a
        /// front-solved price at the stored rate. Any other value treats BondsIRR.bondPrice as the
        /// target and returns the solved rate. The solveFor and frontOrBack values passed on are
        /// fixed here, whatever the caller supplied.
        /// </summary>
        public string bondIRRPriceCalc(BondsIRR BondsIRR, double increment, string solveFor, string frontOrBack)
        {


            if (solveFor.ToUpper() == "PRICE")
            {
                DatabaseFunctions db = new DatabaseFunctions();
                DataTable dt = new DataTable();
                double bondAmtOutstanding = db.getBondAmtOutstanding(BondsIRR.noteMasterID);
                dt = db.retrieveBondsCashFlows(BondsIRR.noteMasterID, BondsIRR.settlementDate);
                return bondPriceCalc(dt, BondsIRR, "PRICE", "FRONTSOLVE", bondAmtOutstanding, 0 );
            }
            else
            {
                return BondsIRRBacksolve(BondsIRR, Convert.ToDouble(BondsIRR.bondPrice));
            }
        }

        /// <summary>
        /// Searches for the rate at which the discounted cash flows equal bondPrice, using a secant
        /// step. Each pass prices at the current BondsIRR.couponRate and at that rate plus a step.
        /// It estimates the slope from the two prices and moves the rate by the capped amount
        /// needed to close the gap to the target. BondsIRR.couponRate is changed in place, so the
        /// caller's object keeps the last rate tried. The result is returned in the same percentage
        /// form.
        /// </summary>
        public string BondsIRRBacksolve(BondsIRR BondsIRR, double bondPrice)
        {
            DatabaseFunctions db = new DatabaseFunctions();
            DataTable dt = new DataTable();
            double zeroPricingResult, unitPricingResult, initialDeltaMultiplier;
            double couponRate = BondsIRR.couponRate;
            double initialDeltaCpnMultiplier = 0.01 * couponRate;
            int iteration = 0;
            double deltaPrice;

            // The config value sets both the step size and the iteration bound. An empty result
            // falls back to "0.1", which also sets the step to 0.1 before the rate scaling.
            string getInitialStartValue = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().
                GetConfigValue("Bond_IRR_Increment_cpn", 0, "");
            if (getInitialStartValue == "")
            {
                getInitialStartValue = "0.1";
                initialDeltaCpnMultiplier = Convert.ToDouble(0.1);
            }
            // Face tiers scale the configured step by 10 or 100 before multiplying by the rate.
            // With config 0.1, face 5,000 and rate 5: 0.1 × 10 × 5 = 5. With face 250,000: 0.1 ×
            // 100 × 5 = 50.
            if (Convert.ToDouble(BondsIRR.faceValue) >= 1000 &&
                Convert.ToDouble(BondsIRR.faceValue) < 100000)
            {
                initialDeltaCpnMultiplier = Convert.ToDouble(getInitialStartValue) * 10;
            }
            else if (Convert.ToDouble(BondsIRR.faceValue) >= 100000)
            {
                initialDeltaCpnMultiplier = Convert.ToDouble(getInitialStartValue) * 100;
            }
            initialDeltaCpnMultiplier = Convert.ToDouble(initialDeltaCpnMultiplier) * couponRate;
            string bondId = BondsIRR.noteMasterID;
            double bondAmtOutstanding = (double)db.getBondAmtOutstanding(bondId);
            // Puts the target on the same scale as the priced results. A price of 98 with
            // outstanding 1,000,000 and face 100 gives 980,000.
            double unitPrice = bondPrice * Convert.ToDouble(bondAmtOutstanding) / Convert.ToDouble(BondsIRR.faceValue);

            // Cash flows are loaded once and the same table is reused by every pass.
            dt = db.retrieveBondsCashFlows(bondId, BondsIRR.settlementDate);

            do
            {
                // Both prices use the back-solve result, so neither is divided by the outstanding
                // amount inside bondPriceCalc. Both are then scaled by outstanding / face, like
                // unitPrice.
                zeroPricingResult = Convert.ToDouble(bondPriceCalc(dt, BondsIRR, "PRICE", "BACKSOLVE", bondAmtOutstanding, 0)) * (Convert.ToDouble(bondAmtOutstanding) / Convert.ToDouble(BondsIRR.faceValue));

                unitPricingResult = Convert.ToDouble(bondPriceCalc(dt, BondsIRR, "PRICE", "BACKSOLVE", bondAmtOutstanding, initialDeltaCpnMultiplier)) * (Convert.ToDouble(bondAmtOutstanding) / Convert.ToDouble(BondsIRR.faceValue));

                // Logs each pass number through objLog.
                objLog.LogDebugMessage("bondIRRPriceCalc iteration : " + iteration.ToString());
                // Equal prices mean the step did not move the price. The slope would then be zero,
                // so the current rate is returned before the division below.
                if (zeroPricingResult == unitPricingResult)
                {
                    return Convert.ToString(BondsIRR.couponRate);
                }
                // deltaPrice is taken before this pass's rate change and controls the loop exit.
                deltaPrice = (unitPrice - zeroPricingResult);
                // Secant step: gap to target divided by price change per unit of step. Example:
                // target 980, price at current rate 1,000, price at shifted rate 990, step 0.5.
                // The slope is -20 per unit, so the change is -20 / -20 = 1.
                initialDeltaMultiplier = (unitPrice - zeroPricingResult) / ((unitPricingResult - zeroPricingResult) / initialDeltaCpnMultiplier);

                // The cap is tested against the current rate but sized from the starting rate, and
                // the sign is kept. With a starting rate of 5, a proposed change of 1 exceeds
                // 0.005 and becomes +0.005.
                if ((Math.Abs(initialDeltaMultiplier)) > 0.001 * BondsIRR.couponRate)
                {
                    initialDeltaMultiplier = 0.001 * couponRate * initialDeltaMultiplier
                                         / Math.Abs(initialDeltaMultiplier);
                }

                BondsIRR.couponRate = BondsIRR.couponRate + initialDeltaMultiplier;

                iteration++;

            }
            // With config 0.1 the bound is 1,000, which allows 1,001 passes. The loop also stops
            // once the scaled price gap is within 1e-6 (10e-7). A config of 0 makes the bound
            // infinite, and Convert.ToInt32 then throws OverflowException.
            while ((iteration <= Convert.ToInt32(100 / Convert.ToDouble(getInitialStartValue))) &&
                    (Math.Abs(deltaPrice) > 10e-7));
            return Convert.ToString(BondsIRR.couponRate);
        }

        /// <summary>
        /// CALENDAR BASED REBALANCING
        /// </summary>
        public string calendarRebalancing(double[] weights, double[] previousValues, double[] currentValues, string[] securities)
        {
            // Calendar rebalancing turns the previous weighted shares into target values on the
            // current total and returns, per security, the target minus the current value. The
            // result is rounded to 2 places and formatted as "security,amount" pairs joined by
            // ';'. Example with weights [1,1], previous [60,40] and current [70,50]: the total is
            // 120 and the shares are 0.6 and 0.4. The targets are 72 and 48, so the trades are 2
            // and -2.
            double currentWeightsSum = 0;
            // weights, currentValues and securities are indexed by the positions of
            // previousValues. Shorter arrays throw IndexOutOfRangeException.
            double[] rebalanceValues = new double[previousValues.Length];
            for (int i = 0; i < currentValues.Length; i++)
            {
                currentWeightsSum = currentValues.Sum();
                previousValues.Sum();
            }
            

            // Previous portfolio value with each holding multiplied by its weight. When this sum
            // is zero, the shares below become NaN or Infinity.
            double previousPortfolioSum = 0;
            for (int i = 0; i < weights.Length; i++)
            {
                previousPortfolioSum = previousPortfolioSum + (previousValues[i] * weights[i]);
            }

            double[] previousWeights = new double[previousValues.Length];
            for (int i = 0; i < previousValues.Length; i++)
            {
                previousWeights[i] = (previousValues[i] * weights[i]) / previousPortfolioSum;
            }

            double[] previousPortfolioWeights = new double[previousWeights.Length];
            for (int i = 0; i < previousWeights.Length; i++)
            {
                // Scales each previous share to the current total value, giving the target
                // holding.
                previousPortfolioWeights[i] = previousWeights[i] * currentWeightsSum;
            }



            for (int i = 0; i < previousPortfolioWeights.Length; i++)
            {
                rebalanceValues[i] = Math.Round((previousPortfolioWeights[i] - currentValues[i]), 2);
            }

            string returnString = "";
            for(int i=0; i< rebalanceValues.Length;i++)
            {
                returnString = returnString + securities[i] + "," + Convert.ToString(rebalanceValues[i]) + ";";
            }


            // TrimEnd drops the trailing separator. Empty arrays return an empty string.
            return returnString.TrimEnd(';');
        }

        /// <summary>
        /// THRESHOLD BASED REBALANCING
        /// </summary>
        public string thresholdRebalancing(double[] weights, double[] previousValues, double[] currentValues, string[] securities, double thresholdValue)
        {
            // Same targets as calendarRebalancing, but trades are produced only when at least one
            // security's weight has drifted by thresholdValue or more. Current weights divide by
            // the previous weighted total, not the current one. Example with weights 1, previous
            // [60,40], current [70,50] and threshold 0.05: previous weights are 0.6 and 0.4, and
            // current weights are 0.7 and 0.5. The drift of 0.1 passes the threshold, so the
            // trades are 2 and -2.
            double currentWeightsSum = 0;
            double[] rebalanceValues = new double[previousValues.Length];
            for (int i = 0; i < currentValues.Length; i++)
            {
                currentWeightsSum = currentValues.Sum();
                previousValues.Sum();
            }


            double previousPortfolioSum = 0;
            for (int i = 0; i < weights.Length; i++)
            {
                previousPortfolioSum = previousPortfolioSum + (previousValues[i] * weights[i]);
            }

            double[] previousWeights = new double[previousValues.Length];
            double[] currentWeights = new double[currentValues.Length];
            for (int i = 0; i < previousValues.Length; i++)
            {
                previousWeights[i] = (previousValues[i] * weights[i]) / previousPortfolioSum;
                currentWeights[i] = (currentValues[i] * weights[i]) / previousPortfolioSum;
            }

            bool isThresholdExceed = false;
            for (int i=0; i < previousWeights.Length; i++)
            {
                // Both bounds are inclusive. A drift exactly equal to the threshold counts as
                // exceeded.
                if (currentWeights[i] >= previousWeights[i] + thresholdValue || currentWeights[i] <= previousWeights[i] - thresholdValue)
                {
                    isThresholdExceed = true;
                }
            }

            double[] previousPortfolioWeights = new double[previousWeights.Length];
            if (isThresholdExceed == true)
            {
                for (int i = 0; i < previousWeights.Length; i++)
                {
                    previousPortfolioWeights[i] = previousWeights[i] * currentWeightsSum;
                    rebalanceValues[i] = Math.Round((previousPortfolioWeights[i] - currentValues[i]), 2);
                }
            }
            else
            {
                // Below the threshold, every security is still listed, with amount 0.
                for (int i = 0; i < previousWeights.Length; i++) {
                    rebalanceValues[i] = 0;
                }
            }
            

            string returnString = "";
            for (int i = 0; i < rebalanceValues.Length; i++)
            {
                returnString = returnString + securities[i] + "," + Convert.ToString(rebalanceValues[i]) + ";";
            }


            return returnString.TrimEnd(';');
        }

        /// <summary>
        /// Parses the inputs, loads all data sets once, resolves the date range, then runs the
        /// metric named by solveFor. Each branch's result goes back unchanged, except where the
        /// branch itself formats it.
        /// </summary>
        public string performanceWrapper(string securities, string customerID, string facilityCode, string solveFor, string benchmark, string riskFreeRate, string date1, string date2, string weights)
        {
            DatabaseFunctions db = new DatabaseFunctions();
            
            DataTable securitiesHistorys = new DataTable();
            DataTable portfolioHoldings = new DataTable();
            DataTable dates = new DataTable();
            DataTable benchmarkData = new DataTable();
            DateTime dateOne = new DateTime();
            DateTime dateTwo = new DateTime();

            //parsing the input for securities, weights, and types of variables
            string[] securitiesArray = securities.Split(',');
            string[] weightsArray1;
            // An empty weights string gives a zero-length array. portfolioWeights takes that as
            // the cue to use held quantities.
            if (weights.Length > 0)
            {
                weightsArray1 = weights.Split(',');
            }
            else
            {
                weightsArray1 = new string[0];
            }
            double[] weightsArray = new double[weightsArray1.Length];

            for (int l = 0; l < weightsArray1.Length; l++)
            {
                // A non-numeric weight throws FormatException.
                weightsArray[l] = Convert.ToDouble(weightsArray1[l]);
            }
            // riskFreeRate is parsed for every keyword, so an empty or non-numeric value throws
            // FormatException even for metrics that do not use it.
            double riskFreeRateValue = Convert.ToDouble(riskFreeRate);

            // The raw date strings, possibly empty, go to the database calls. Parsed dates are
            // only used by the metric methods.
            securitiesHistorys = db.retrieveSecuritiesData(securitiesArray, date1, date2);

            portfolioHoldings = db.getPortfolioHoldings(customerID, facilityCode);
            benchmarkData = db.retrieveBenchmarkData(benchmark, date1, date2);        
            dates = db.retrieveDates(date1, date2);
            // parsing input for dates, through database call if empty
            if (date1 != "")
            {
                dateOne = Convert.ToDateTime(date1);
            }
            else {
                // An empty date1 takes the first SA_Date row. An empty dates table then throws
                // IndexOutOfRangeException.
                dateOne = Convert.ToDateTime(dates.Rows[0]["SA_Date"]);
            }

            if (date2 != "")
            {
                dateTwo = Convert.ToDateTime(date2);
            }
            else
            {
                // An empty date2 takes the last SA_Date row.
                dateTwo = Convert.ToDateTime(dates.Rows[dates.Rows.Count - 1]["SA_Date"]);
            }

            // depending on the solve for input, execute appropriate function
            if (solveFor.ToUpper() == "CUMULATIVERETURN")
            {
                // Cumulative return comes back as the rebased-prices table written to XML with its
                // schema.
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);

                DataTable rebasedPricesTable = new DataTable();

                rebasedPricesTable.TableName = "dt";

                rebasedPricesTable = rebasedPrices(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, benchmarkData, dateOne, dateTwo, weightsArray);
                rebasedPricesTable.WriteXml(sw, XmlWriteMode.WriteSchema);

                return sw.ToString();
            }
            else if (solveFor.ToUpper() == "SHARPERATIO")
            {
                return sharpeRatio(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, riskFreeRateValue, dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "STANDARDDEVIATION")
            {
                List<double> benchmarkVal = benchmarkValues(benchmarkData, dateOne, dateTwo, dates);

                DataTable rebasedPricesTable = new DataTable() { TableName = "dt" };

                rebasedPricesTable = rebasedPrices(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, benchmarkData, dateOne, dateTwo, weightsArray);
                List<double> portfolioValues = new List<double>();
                // Standard deviation is taken over the "Benchmark Values" column of the rebased
                // table, and the last row is left out by the Count - 1 bound.
                for (int r = 0; r < rebasedPricesTable.Rows.Count - 1; r++)
                {
                        portfolioValues.Add(Convert.ToDouble(rebasedPricesTable.Rows[r]["Benchmark Values"]));
                }
                return Convert.ToString(standardDeviation(portfolioValues));
            }
            else if (solveFor.ToUpper() == "SORTINORATIO")
            {
                return sortinoRatio(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, riskFreeRateValue, dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "HISTORICALVAR")
            {
                return historicalVAR(securitiesHistorys, customerID, securitiesArray, dates, portfolioHoldings,  dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "IMPLIEDVAR")
            {
                return impliedVAR(securitiesHistorys, customerID, securitiesArray, dates, portfolioHoldings, dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "ANNUALVOLATILITY")
            {
                return annualVolatility(securitiesHistorys, securitiesArray, portfolioHoldings, customerID, dates, dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "BETA")
            {
                return beta(benchmarkData, securitiesHistorys, portfolioHoldings, securitiesArray, customerID, dates, dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "ALPHA")
            {
                return alpha(benchmarkData, securitiesHistorys, portfolioHoldings, securitiesArray, customerID, dates, dateOne, dateTwo, riskFreeRate, weightsArray);
            }
            else if (solveFor.ToUpper() == "TRACKINGERROR")
            {
                return trackingError(benchmarkData, securitiesHistorys, portfolioHoldings, securitiesArray, customerID, dates, dateOne, dateTwo, riskFreeRate, weightsArray);
            }
            else if (solveFor.ToUpper() == "UPCAPTURE")
            {
                return upCaptureRatio(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, benchmarkData, dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "DOWNCAPTURE")
            {
                return downCaptureRatio(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, benchmarkData, dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "CAGR")
            {
                return CAGR(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, benchmarkData, dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "ANNUALRETURN")
            {
                return annualReturn(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, benchmarkData, dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "INFORMATIONRATIO")
            {
                return informationRatio(benchmarkData, securitiesHistorys, portfolioHoldings, securitiesArray, customerID, dates, dateOne, dateTwo, riskFreeRate, weightsArray);
            }
            else if (solveFor.ToUpper() == "TODATE")
            {
                return toDate(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, dateOne, dateTwo, weightsArray);
            }
            else if (solveFor.ToUpper() == "PORTFOLIOWEIGHTS")
            {
                // portfolioWeights returns an empty list when explicit weights were given, so this
                // branch then returns an empty string.
                List<double> tempPortfolioWeights = portfolioWeights(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, dateOne, dateTwo, weightsArray);
                double sumWeights = tempPortfolioWeights.Sum();
                string tempPortfolioWeightsString = "";
                for (int i = 0; i < tempPortfolioWeights.Count; i++)
                {
                    if (i != tempPortfolioWeights.Count - 1)
                    {
                        // Each quantity is divided by the total. Holdings of 30 and 70 give
                        // "0.3,0.7", and no trailing comma is written after the last entry.
                        tempPortfolioWeightsString = tempPortfolioWeightsString + Convert.ToString(tempPortfolioWeights[i] / sumWeights) + ",";
                    }
                    else
                    {
                        tempPortfolioWeightsString = tempPortfolioWeightsString + Convert.ToString(tempPortfolioWeights[i] / sumWeights);
                    }

                }

                return tempPortfolioWeightsString;
            }

            else if (solveFor.ToUpper() == "CORRELATION")
            {
                DataTable rebasedPricesTable = new DataTable();
                rebasedPricesTable.TableName = "dt";
                rebasedPricesTable = rebasedPrices(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, benchmarkData, dateOne, dateTwo, weightsArray);
                List<double> portfolioValues = new List<double>();
                List<double> benchmarkValues = new List<double>();
                // Portfolio and benchmark columns are paired row by row, and the last row is again
                // excluded.
                for (int r = 0; r < rebasedPricesTable.Rows.Count - 1; r++)
                {
                    portfolioValues.Add(Convert.ToDouble(rebasedPricesTable.Rows[r]["Portfolio Value"]));
                    benchmarkValues.Add(Convert.ToDouble(rebasedPricesTable.Rows[r]["Benchmark Values"]));
                }
                return Convert.ToString(correlationList(portfolioValues, benchmarkValues));
            }
            // Reached for an empty or unrecognised keyword.
            return "Please specify solve for";
        }

        /// <summary>
        /// Uses the same loading and date fallback as performanceWrapper. The only keyword it
        /// handles is SOURCESOFPORTFOLIORETURNS, which returns the contribution table as XML with
        /// schema.
        /// </summary>
        public string contributionWrapper(string securities, string customerID, string facilityCode, string solveFor, string benchmark, string riskFreeRate, string date1, string date2, string weights)
        {
            DatabaseFunctions db = new DatabaseFunctions();
            
            DataTable securitiesHistorys = new DataTable();
            DataTable portfolioHoldings = new DataTable();
            DataTable dates = new DataTable();
            DataTable benchmarkData = new DataTable();
            DateTime dateOne = new DateTime();
            DateTime dateTwo = new DateTime();

            string[] securitiesArray = securities.Split(',');
            string[] weightsArray1;
            if (weights.Length > 0)
            {
                weightsArray1 = weights.Split(',');
            }
            else
            {
                weightsArray1 = new string[0];
            }
            double[] weightsArray = new double[weightsArray1.Length];

            for (int l = 0; l < weightsArray1.Length; l++)
            {
                weightsArray[l] = Convert.ToDouble(weightsArray1[l]);
            }
            // Parsed even though no branch here uses it, so a bad value still throws
            // FormatException.
            double riskFreeRateValue = Convert.ToDouble(riskFreeRate);

            securitiesHistorys = db.retrieveSecuritiesData(securitiesArray, date1, date2);

            portfolioHoldings = db.getPortfolioHoldings(customerID, facilityCode);

            benchmarkData = db.retrieveBenchmarkData(benchmark, date1, date2);
            dates = db.retrieveDates(date1, date2);

            if (date1 != "")
            {
                dateOne = Convert.ToDateTime(date1);
            }
            else
            {
                dateOne = Convert.ToDateTime(dates.Rows[0]["SA_Date"]);
            }

            if (date2 != "")
            {
                dateTwo = Convert.ToDateTime(date2);
            }
            else
            {
                dateTwo = Convert.ToDateTime(dates.Rows[dates.Rows.Count - 1]["SA_Date"]);
            }


            if (solveFor.ToUpper() == "SOURCESOFPORTFOLIORETURNS")
            {
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);

                DataTable returnsTable = new DataTable();

                returnsTable.TableName = "dt";

                returnsTable = contributionAnalysisTable(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, benchmarkData, dateOne, dateTwo, weightsArray);
                returnsTable.WriteXml(sw, XmlWriteMode.WriteSchema);

                return sw.ToString();
            }
            return "Please specify solve for";
        }

        /// <summary>
        /// With no explicit weights, reads each security's CEHDF_Available_Qty from holdings by
        /// stock code. Single quotes are doubled so the code stays a valid Select filter literal. A
        /// security with no holding row makes [0] throw IndexOutOfRangeException. With explicit
        /// weights it returns an empty list.
        /// </summary>
        public List<double> portfolioWeights(string[] securities, string customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> weights2 = new List<double>();
            if (weights.Length == 0)
            {
                double tempWeight = 0;
                for (int i = 0; i < securities.Length; i++)
                {
                    tempWeight = Convert.ToDouble(portfolioHoldings.Select("CEHDF_Stock_Code = '" + securities[i].Replace("'", "''") + "'")[0]["CEHDF_Available_Qty"]);
                    weights2.Add(tempWeight);
                }
            }
            return weights2;
        }

        /// <summary>
        /// Builds one row per security with its own CAGR, its allocation and the product of the
        /// two. The portfolio CAGR is repeated on every row. Allocation is the last value of the
        /// series built from that security's history rows, divided by the last value of the full
        /// series. Full final value 200,000 and security-only final value 50,000 give allocation
        /// 0.25.
        /// </summary>
        public DataTable contributionAnalysisTable(string[] securities, string customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DataTable benchmarkData, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> portfolioValues = portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            
            DataTable contributionReturns = new DataTable() { TableName = "dt" };

            contributionReturns.Columns.Add("Security Name");
            contributionReturns.Columns.Add("Total Return");
            contributionReturns.Columns.Add("Contribution to Return");
            contributionReturns.Columns.Add("Allocation in Portfolio");
            contributionReturns.Columns.Add("Total Portfolio Return");

            int countPortfolioValues;
            if (portfolioValues.Count != 0)
            {
                countPortfolioValues = portfolioValues.Count;
            }
            else
            {
                // An empty value series returns the table with its columns but no rows.
                return contributionReturns;
            }

            double softReturn = 0;
            double softWeights = 0;
            List<double> contributionReturnsSoft = new List<double>();
            // CAGR runs portfolioValue again with the same arguments, so it returns a number here
            // rather than an empty string.
            double portfolioReturn = Convert.ToDouble(CAGR(securities, customerID, securitiesHistory, portfolioHoldings, dates, benchmarkData, date1, date2, weights));
          

            for (int i = 0; i < securities.Length; i++)
            {
                string[] securitiesArray = new string[1];

                securitiesArray[0] = securities[i];
                // Keeps rows whose long name equals the security or whose trimmed ISIN equals the
                // trimmed security. CopyToDataTable throws InvalidOperationException when no row
                // matches.
                DataTable tempSecuritiesHistory = securitiesHistory.AsEnumerable().Where(sh => sh.Field<string>("SA_Long_Name") == securitiesArray[0] || sh.Field<string>("SA_ISIN").Trim() == securitiesArray[0].Trim()).CopyToDataTable();

                softReturn = Convert.ToDouble(CAGR(securitiesArray, customerID, tempSecuritiesHistory, portfolioHoldings, dates, benchmarkData, date1, date2, weights));

                // Passes the full securities list together with the single-security history.
                List<double> PortfolioValueTemp = portfolioValue(securities, customerID, tempSecuritiesHistory, portfolioHoldings, dates, date1, date2, weights);
                softWeights = PortfolioValueTemp[PortfolioValueTemp.Count - 1] / portfolioValues[portfolioValues.Count - 1];
                double contributionReturn = softWeights * softReturn;

                DataRow tempRow = null;
                tempRow = contributionReturns.NewRow();
                tempRow["Security Name"] = securitiesArray[0];
                tempRow["Total Return"] = softReturn * 100;
                tempRow["Contribution to Return"] = contributionReturn * 100;
                tempRow["Allocation in Portfolio"] = softWeights * 100;
                tempRow["Total Portfolio Return"] = portfolioReturn * 100;
                contributionReturns.Rows.Add(tempRow);
            }

            return contributionReturns;
        }

        /// <summary>
        /// Simple return over the whole series in percent. Values of 100 then 110 give 10. A
        /// starting value of zero gives Infinity or NaN.
        /// </summary>
        public string toDate(string[] securities, string customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> portfolioValues = portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            int countPortfolioValues;
            if (portfolioValues.Count != 0)
            {
                countPortfolioValues = portfolioValues.Count;
            }
            else
            {
                return "";
            }

            double initialInvestment = portfolioValues[0];
            double endingValue = portfolioValues[portfolioValues.Count - 1];
            return Convert.ToString(((endingValue - initialInvestment) / initialInvestment) * 100);
        }

        /// <summary>
        /// Annualised growth in percent, counting 252 values per year. The count is of values, not
        /// of intervals. With 504 values going from 100 to 121: years is 2 and the result is
        /// (1.21^0.5 - 1) × 100 = 10.
        /// </summary>
        public string CAGR(string[] securities, string customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DataTable benchmarkData, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> portfolioValues = portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            int countPortfolioValues;
            if (portfolioValues.Count != 0)
            {
                countPortfolioValues = portfolioValues.Count;
            }
            else
            {
                return "";
            }

            double initialInvestment = portfolioValues[0];
            double endingValue = portfolioValues[portfolioValues.Count - 1];
            double years = portfolioValues.Count / 252.0;
            return Convert.ToString((Math.Pow(endingValue / initialInvestment, 1 / years) - 1) * 100);
        }

        /// <summary>
        /// Divides simple return by years for both the portfolio and the benchmark, and returns
        /// "portfolio,benchmark". The year count comes from the portfolio series length and is used
        /// for the benchmark too. Going from 100 to 115 over 378 values gives 15% / 1.5 = 10. An
        /// empty benchmark list throws ArgumentOutOfRangeException.
        /// </summary>
        public string annualReturn(string[] securities, string customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DataTable benchmarkData, DateTime date1, DateTime date2, double[] weights)
        {
            double annualTradingDays = 252.0; /* 252 no. of trading days */
            List<double> portfolioValues = portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            List<double> benchmarkVaues = benchmarkValues(benchmarkData, date1, date2, dates);
            int count;
            if (portfolioValues.Count != 0)
            {
                count = portfolioValues.Count;
            }
            else
            {
                return "";
            }

            //portfolio
            double initialInvestment = portfolioValues[0];
            double endingValue = portfolioValues[portfolioValues.Count - 1];
            //portfolio
            double lastDayOfFinalYear = Convert.ToDouble(portfolioValues.Count) / annualTradingDays;
            //benchmark
            double initialInvestmentBenchmark = benchmarkVaues[0];
            double endingValueBenchmark = benchmarkVaues[benchmarkVaues.Count - 1];
            //benchmark
            //portfolio
            double annualReturn = ((endingValue - initialInvestment) / initialInvestment);
            annualReturn = (annualReturn / lastDayOfFinalYear) * 100;
            //portfolio
            //benchmark
            double annualReturnBench = ((endingValueBenchmark - initialInvestmentBenchmark) / initialInvestmentBenchmark);
            annualReturnBench = (annualReturnBench / lastDayOfFinalYear) * 100;
            //benchmark
            return Convert.ToString(annualReturn) + "," + Convert.ToString(annualReturnBench);
        }

        /// <summary>
        /// Uses the same loading and date fallback as the other wrappers. Only GRAPH is handled,
        /// returning the drawdown table as XML with schema.
        /// </summary>
        public string drawdownWrapper(string securities, string customerID, string facilityCode, string solveFor, string benchmark, string riskFreeRate, string date1, string date2, string weights)
        {
            DatabaseFunctions db = new DatabaseFunctions();

            DataTable securitiesHistorys = new DataTable();
            DataTable portfolioHoldings = new DataTable();
            DataTable dates = new DataTable();
            DataTable benchmarkData = new DataTable();
            DateTime dateOne = new DateTime();
            DateTime dateTwo = new DateTime();

            string[] securitiesArray = securities.Split(',');
            string[] weightsArray1;
            if (weights.Length > 0)
            {
                weightsArray1 = weights.Split(',');
            }
            else
            {
                weightsArray1 = new string[0];
            }
            double[] weightsArray = new double[weightsArray1.Length];

            for (int l = 0; l < weightsArray1.Length; l++)
            {
                weightsArray[l] = Convert.ToDouble(weightsArray1[l]);
            }
            double riskFreeRateValue = Convert.ToDouble(riskFreeRate);

            securitiesHistorys = db.retrieveSecuritiesData(securitiesArray, date1, date2);

            portfolioHoldings = db.getPortfolioHoldings(customerID, facilityCode);
            benchmarkData = db.retrieveBenchmarkData(benchmark, date1, date2);        
            dates = db.retrieveDates(date1, date2);
            //parse input from dates, through function call if empty
            if (date1 != "")
            {
                dateOne = Convert.ToDateTime(date1);
            }
            else
            {
                dateOne = Convert.ToDateTime(dates.Rows[0]["SA_Date"]);
            }

            if (date2 != "")
            {
                dateTwo = Convert.ToDateTime(date2);
            }
            else
            {
                dateTwo = Convert.ToDateTime(dates.Rows[dates.Rows.Count - 1]["SA_Date"]);
            }


            if (solveFor.ToUpper() == "GRAPH")
            {
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);

                DataTable drawdownsTable = new DataTable();

                drawdownsTable.TableName = "dt";

                //parse input to call function with corresponding arrays
                drawdownsTable = drawdownGraph(securitiesArray, customerID, securitiesHistorys, portfolioHoldings, dates, benchmarkData, dateOne, dateTwo, weightsArray);
                drawdownsTable.WriteXml(sw, XmlWriteMode.WriteSchema);

                return sw.ToString();

            }

            return "Please specify solve for";
        }

        /// <summary>
        /// Scans the value series for local peaks (sell points) and troughs (buy points). Each time
        /// a trough follows a peak, it records the percentage drop, both dates and prices, and the
        /// calendar days between them. dates.Rows is read at the same positions as the series, so
        /// the two must line up.
        /// </summary>
        public DataTable drawdownGraph(string[] securities, string customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DataTable benchmarkData, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> portfolioValues = portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            DataTable drawdowns = new DataTable() { TableName = "dt" };

            int countPortfolioValues;
            if (portfolioValues.Count != 0)
            {
                countPortfolioValues = portfolioValues.Count;
            }
            else
            {
                // An empty series returns a table with no columns, since the columns are added
                // only after the scan.
                return drawdowns;
            }


            double initialInvestment = portfolioValues[0];
            int sellPointIndex = 0;
            int buyPointIndex = 0;
            double worstReturn = portfolioValues[0];
            int potentialSell;
            int potentialBuy;
            int potentialInstance;
            bool isSearching = false;
            bool hitLowPoint = false;
            bool recovered = false;

            List<double> Var = new List<double>();
            List<DateTime> drawdownStart = new List<DateTime>();
            List<DateTime> drawdownEnd = new List<DateTime>();
            List<double> startingPrices = new List<double>();
            List<double> endingPrices = new List<double>();
            List<double> daysRecover = new List<double>();
            
            double tempVar = 0;

            DataRow tempRow;
            // The loop runs over positions 1 to Count-2 so that i-1 and i+1 stay in range. A
            // series of fewer than three values records nothing.
            for (int i = 1; i < portfolioValues.Count - 1; i++)
            {
                double tempDifference = portfolioValues[i + 1] - portfolioValues[i];
                if (tempDifference > 0)
                {
                    // isSearching and hitLowPoint are never reset once set. recovered goes back to
                    // false on each fall.
                    isSearching = true;
                }
                else if (tempDifference < 0)
                {
                    hitLowPoint = true;
                    recovered = false;
                }

                potentialBuy = i + 1;
                potentialSell = i;
                potentialInstance = i - 1;
                // A peak means the series rose into i and falls after it.
                if (hitLowPoint && portfolioValues[potentialBuy] - portfolioValues[potentialSell] < 0 && portfolioValues[potentialSell] - portfolioValues[potentialInstance] > 0)
                {
                    sellPointIndex = potentialSell;
                }
                else if (isSearching && portfolioValues[potentialBuy] - portfolioValues[potentialSell] > 0 && portfolioValues[potentialSell] - portfolioValues[potentialInstance] < 0)
                {
                    recovered = true;
                    buyPointIndex = potentialSell;
                }

                // recovered stays true until the next fall, so steps after a trough record the
                // latest peak/trough pair again.
                if (recovered)
                {
                    // Drop from peak to trough as a negative percentage. Example: series [100,
                    // 110, 105, 95, 100]; the peak at 110 and the trough at 95 give -100 × 15 /
                    // 110 = -13.64.
                    tempVar = -100 * ((portfolioValues[sellPointIndex] - portfolioValues[buyPointIndex]) / portfolioValues[sellPointIndex]);
                    Var.Add(tempVar);
                    drawdownStart.Add(Convert.ToDateTime(dates.Rows[sellPointIndex]["SA_Date"]));
                    drawdownEnd.Add(Convert.ToDateTime(dates.Rows[buyPointIndex]["SA_Date"]));   
                    startingPrices.Add(portfolioValues[sellPointIndex]);
                    endingPrices.Add(portfolioValues[buyPointIndex]);
                    double daysRecoverTemp = (Convert.ToDateTime(dates.Rows[buyPointIndex]["SA_Date"]) - Convert.ToDateTime(dates.Rows[sellPointIndex]["SA_Date"])).TotalDays;
                    daysRecover.Add(daysRecoverTemp);
                }       
            }
            drawdowns.Columns.Add("Drawdowns");
            drawdowns.Columns.Add("Start Dates");
            drawdowns.Columns.Add("Start Price");
            drawdowns.Columns.Add("End Dates");
            drawdowns.Columns.Add("End Price");
            drawdowns.Columns.Add("Days to Recover");
            tempRow = null;
            if (Var.Count == drawdownStart.Count)
            {
                for (int i = 0; i < Var.Count; i++)
                {
                    // Pairs whose start and end dates are exactly one calendar day apart are
                    // omitted.
                    if(daysRecover[i] != 1)
                    {
                        tempRow = drawdowns.NewRow();
                        tempRow["Start Dates"] = drawdownStart[i];
                        tempRow["Drawdowns"] = Var[i];
                        tempRow["End Dates"] = drawdownEnd[i];
                        tempRow["Start Price"] = startingPrices[i];
                        tempRow["End Price"] = endingPrices[i];
                        tempRow["Days to Recover"] = daysRecover[i];
                        drawdowns.Rows.Add(tempRow);
                    }
                }
                return drawdowns;
            }
            return drawdowns;
        }

        /// <summary>
        /// Up-capture: on each step where the benchmark rose, takes the portfolio and benchmark
        /// returns from the rebased table and compounds each into a geometric mean. It returns
        /// portfolio mean / benchmark mean × 100. Example: portfolio up-day returns of 2% and 1%
        /// give a mean of √(1.02 × 1.01) − 1 = 1.4988%. Benchmark returns of 2% and 2% give 2%. The
        /// ratio is 74.94.
        /// </summary>
        public string upCaptureRatio(string[] securities, string customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DataTable benchmarkData, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> portfolioValues = portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            List<double> benchmarkVaues = benchmarkValues(benchmarkData, date1, date2, dates);

            if (portfolioValues.Count != 0)
            {
                int countPortfolioValues = portfolioValues.Count;
            }
            else
            {
                return "";
            }

            if (benchmarkVaues.Count != 0)
            {
                int countbenchmarkVaues = benchmarkVaues.Count;
            }
            else
            {
                return "";
            }

            List<double> benchMoves = new List<double>();
            List<double> portMoves = new List<double>();
            List<double> portComparison = new List<double>();
            List<double> benchComparison = new List<double>();
            List<double> percentChange = new List<double>();

            // Step returns from the benchmark series decide which rows count as up days. A
            // benchmark value of zero makes the next return Infinity or NaN.
            for (int i = 0; i < benchmarkVaues.Count - 1; i++)
            {
                double priceChange = (benchmarkVaues[i + 1] - benchmarkVaues[i]);
                double percentChangeTwo = priceChange / benchmarkVaues[i];
                percentChange.Add(percentChangeTwo);
            }

            DataTable rebasedPricesTable = new DataTable() { TableName = "dt" };

            rebasedPricesTable = rebasedPrices(securities, customerID, securitiesHistory, portfolioHoldings, dates, benchmarkData, date1, date2, weights);

            for (int r = 0; r < rebasedPricesTable.Rows.Count - 1; r++)
            {
                // percentChange is indexed by rebased-table row, so the table may have at most as
                // many rows as the benchmark series. Otherwise this throws
                // ArgumentOutOfRangeException.
                if (percentChange[r] > 0)
                {
                    // Start and end values of each up step are stored next to each other, which is
                    // why the next loop steps by two.
                    portMoves.Add(Convert.ToDouble(rebasedPricesTable.Rows[r]["Portfolio Value"]));
                    benchMoves.Add(Convert.ToDouble(rebasedPricesTable.Rows[r]["Benchmark Values"]));
                    portMoves.Add(Convert.ToDouble(rebasedPricesTable.Rows[r + 1]["Portfolio Value"]));
                    benchMoves.Add(Convert.ToDouble(rebasedPricesTable.Rows[r + 1]["Benchmark Values"]));
                }
            }

            double percentageChangePort = 0;
            double percentageChangeBench = 0;

            for (int i = 0; i < portMoves.Count - 1; i += 2)
            {
                percentageChangePort = (portMoves[i + 1] - portMoves[i]) / portMoves[i];
                percentageChangeBench = (benchMoves[i + 1] - benchMoves[i]) / benchMoves[i];
                portComparison.Add(percentageChangePort);
                benchComparison.Add(percentageChangeBench);
            }

            double portMovesGeometric;
            double benchMovesGeometric;

            List<float> logReturnBench = new List<float>();

            portMovesGeometric = 1;
            benchMovesGeometric = 1;

            for (int i = 0; i < portComparison.Count; i++)
            {
                portMovesGeometric = portMovesGeometric * (1 + portComparison[i]);
                benchMovesGeometric = benchMovesGeometric * (1 + benchComparison[i]);
            }

            // The geometric mean is computed in float, so results carry single precision. With no
            // up days both products stay at 1.
            float returnPort = ((float)Math.Pow(portMovesGeometric, (1f / portComparison.Count))) - 1;
            float returnBench = (float)Math.Pow(benchMovesGeometric, (1f/ benchComparison.Count)) - 1;

            float returnPortPercent = returnPort * 100;
            returnBench = returnBench * 100;

            // returnPortPercent and returnBench are both percentages here, so the ratio is scaled
            // by 100 once more.
            return Convert.ToString((returnPortPercent / returnBench) * 100);
        }
    }       
}
