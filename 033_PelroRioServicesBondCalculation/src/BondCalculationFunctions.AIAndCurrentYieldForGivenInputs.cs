/*
 * Prices one client bond trade. It turns string inputs and a single bond-data row into formatted
 * prices, spread, accrued interest, costs and yield fields. After reading entity settings and the
 * bond row, prematured bonds take their accrued interest from a stored figure. Other bonds count
 * accrued days from coupon dates and a day-count basis, and may get yields to call and put. Both
 * paths bring prices to clean per-100 values, derive the client price, target and spread from the
 * output flag and order type, then scale back to the bond's quoting. Intermediate results live in
 * shared instance fields, and the helper objects are set to null in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.SVCLib.Core;
using PelroRio.Services.BondCalculation;
using PelroRio.Services.Common;

namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {
        /// <summary>
        /// Prices one client trade and fills every out parameter as a formatted string. It returns
        /// true on success and logs, then rethrows, on any failure. There are two paths. A
        /// prematured bond takes its accrued interest from the stored Accrued_Int field and reports
        /// yields as "NC". Any other bond has its accrued days and interest computed from coupon
        /// dates and day count, and gets yields to call and put.
        /// </summary>
        private bool GetAIAndCurrentYieldForGivenInputs(string productID, string templateID, string _settlementDate, string customerBuySell, string orderType, string nominal, string _spreadBPS, string customerPrice, string EntityID, string _quantoFXRate, double customerLimitPrice, double _marketPrice, string _bankBaseCurrency, ref string outAccruedInterest, ref string outCurrentYield, ref string outDirtyPrice, ref string outCustomerCleanPrice, ref string outTargetCoverPrice, ref string outCustomerCost, ref string outCustomerCostQuanto, ref string outMarginSpread, string solveUsing, string outputFlag, ref string outYTM, ref string outYTP, ref string outYTC, ref string outYTConv, ref string outMarginAmount, ref string outNominal, ref string outDaysAccrued, ref string outAIFactor, ref string outModifiedDuration, ref string outConvexity)
        {
            // The logger is a local created for each call, for the bond-calculation category and
            // the entity passed in. Every debug and error message below goes through it, including
            // the one written by the catch block.
            Logger oCommon = InitializeLogger("BOND_CALCULATION", EntityID);
            oCommon.LogDebugMessage("CALCULATION STARTED");
            nominalAmount = Convert.ToDouble(nominal);
            // htCoupon_Rate stays 0 until the coupon is read from the bond row, and
            // couponFrequencycount is set from the coupon frequency text. port_after_YIELD_num
            // later holds the coupon period length in days. It serves both as the ICMA accrual
            // denominator and as the step for rolling a passed coupon date forward.
            double htCoupon_Rate = 0.0, couponFrequencycount = 0.0, accrualYearBasis = 0.0, port_after_YIELD_num = 0.0;
            // These defaults apply when the bond row leaves the fields blank. A blank coupon
            // frequency keeps semiannual, so couponFrequencycount becomes 2. A blank sinkable flag
            // means the output amounts are not scaled by a sinking factor.
            string strCpnFrequency = "SEMIANNUAL", sinkableYN = "N";
            // A sinking factor of 1 leaves costs and amounts unchanged even when the sinkable flag
            // is "Y". marginAmount1 first holds the margin per 100 of nominal. On the
            // non-prematured path it is then turned in place into the cash margin for the whole
            // nominal.
            double sinkingFund = 1, marginAmount1 = 0.0;
            // HighiestPrice ends up holding the day count from settlement to the next coupon, and
            // MarketClosePrice holds the accrued days. Both are passed into the yield-to-call and
            // yield-to-put routines, and the accrued days also drive accrued interest. yieldToCall
            // and yieldToPut stay 0 unless those routines set them.
            double HighiestPrice = 0.0, MarketClosePrice = 0.0, yieldToCall = 0.0, yieldToPut = 0.0;
            // strDaysAccrued receives the bond row's stored day count. Together with
            // settlementDate1, it decides whether accrued days are counted from dates or taken
            // from that stored figure after it is adjusted to the requested settlement date.
            string strDaysAccrued = string.Empty;
            double customerCostQuanto = 0.0;
            // A TargetCoverPrice of 0 doubles as the marker for "no target yet". The limit-order
            // step further down derives a target only while it is still 0.
            double TargetCoverPrice = 0.0, clientDirtyPrice = 0.0;
            // This is the settlement date stored on the bond row. It is compared with the
            // requested date when the stored day count is reused.
            string settlementDate1 = string.Empty;

            // An empty or "0" FX rate becomes 1, so the quanto cost then equals the base-currency
            // cost instead of collapsing to zero.
            quantoFXRate = string.IsNullOrEmpty(_quantoFXRate) | (_quantoFXRate == "0") ? 1 : Convert.ToDouble(_quantoFXRate);
            // The market price passed in is copied to a shared field. A value of 0 means that
            // non-primary trades use the bond's ask or bid from the bond row instead. Any other
            // value is kept and, for bonds not quoted at par, converted to per 100.
            MarketcleanPrice = _marketPrice;
            // The requested settlement date is kept as text in a shared field and parsed with
            // Convert.ToDateTime at every comparison. On the non-prematured path, text that cannot
            // be parsed therefore fails at the first date step, inside the try block.
            settlementDate = _settlementDate;
            // The currency-decimal lookup sees the bank base currency on both paths, because each
            // path overwrites baseCurrency with the bond's own currency only after that lookup.
            // The CAD accrual rule further down tests the bond's currency.
            baseCurrency = _bankBaseCurrency;

            // The catch covers everything inside. It logs the product ID with the message and
            // rethrows, so the method either returns true or throws. It never returns false.
            try
            {
                // Each configuration read parses EntityID to an integer again, so a non-numeric
                // entity ID throws here. A value of "Y" or "YES" selects basis-point mode, where
                // spreads and commissions move prices by plain amounts. Any other value selects
                // relative mode, where they scale the market price.
                useBasisPointsConfig = oConfigs.UseSpreadFromInputConfig(Convert.ToInt32(EntityID));
                oCommon.LogDebugMessage("After useBasisPointsConfig read successful");
                oCommon.LogDebugMessage("useBasisPointsConfig value is" + useBasisPointsConfig);

                // In relative mode, "Y" reads spreads and commissions as percent of price, with a
                // factor of 0.01. Any other value adds a further factor of 0.01. For example, 0.5
                // in percent mode and 50 otherwise both give a buy multiplier of 1.005.
                spreadPercentOfPriceConfig = oConfigs.UseSpreadAsPercentConfig(Convert.ToInt32(EntityID));
                // These decimals are used for current yield and for yields to call and put, both
                // when rounding them and in their output format.
                yieldDisplayDecimalRounding = oConfigs.GetDisplayYieldDecimalRoundingConfig(Convert.ToInt32(EntityID));
                // The configured perpetual date stands in for maturity when the bond row has no
                // maturity date.
                perpDateConfig = oConfigs.GetPerpetualSettlementDateConfig(Convert.ToInt32(EntityID));
                SGDCaseConfig = oConfigs.GetSGDCaseConfig(Convert.ToInt32(EntityID));
                // This setting turns on the ×100 scaling pair described below. Only "N", after
                // trimming and upper-casing, switches it on.
                BidAskSpread_BPS_YesNoConfig = oConfigs.GetBidAskSpread_BPS_YesNoConfig(Convert.ToInt32(EntityID));
                // This decimal count is used twice: to round the incoming spread just below, and
                // as the decimal count of the spread output format. Input and output spreads
                // therefore share one precision.
                SpreadRounding_BondCalc = oConfigs.GetSpreadRounding_BondCalc(Convert.ToInt32(EntityID));

                // The input spread is rounded to the configured spread decimals before any use.
                // All later spread arithmetic starts from this rounded value.
                _spreadBPS = string.IsNullOrEmpty(_spreadBPS) ? _spreadBPS : Math.Round(Convert.ToDouble(_spreadBPS), SpreadRounding_BondCalc, MidpointRounding.AwayFromZero).ToString();
                // The 0.01 factor turns the input into the working spread unit, e.g. 25 becomes
                // 0.25.
                marginSpread = string.IsNullOrEmpty(_spreadBPS) ? 0.00 : (Convert.ToDouble(_spreadBPS) * 0.01);
                // When bid/ask spreads are not in basis points, the working spread is scaled up by
                // 100 here and scaled back down before output. The two scalings must stay paired.
                if ((BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N"))
                {
                    // This is undone by the division by 100 just before formatting, so any new use
                    // of marginSpread between the two sees the scaled value.
                    marginSpread = (marginSpread * 100);
                    // PRIMARY is included because it is later turned into COMMISSION, so its
                    // solveUsing is a commission as well. The division back before output tests
                    // only for COMMISSION, which by then covers primary trades too.
                    if (outputFlag.Trim().ToUpper() == "COMMISSION" || outputFlag.Trim().ToUpper() == "PRIMARY")
                    {
                        // A commission given as solveUsing gets the same scaling by 100 and the
                        // same division back before output.
                        solveUsing = (Convert.ToDouble(solveUsing) * 100).ToString();
                    }
                }
                // The template code narrows which row the bond data query returns. Every later
                // step reads row 0 of that result only.
                templateName = oDBFunctions.GetTemplateCodeFromTemplateID(templateID);
                // Only the template filter is passed along with the product ID. If the query
                // returns no rows, the Rows[0] read in the next log line throws, and the catch
                // logs and rethrows it.
                dtBondData = oDBFunctions.GetBondData(productID, "", "", "", "", templateName);
                oCommon.LogDebugMessage("After GetBondData read successful");
                oCommon.LogDebugMessage("ISIN : " + dtBondData.Rows[0]["ISIN"].ToString());
                oCommon.LogDebugMessage("NotemasterID : " + productID);

                // Prematured bonds skip date-based accrual entirely. They use the stored
                // accrued-interest figure as a per-100 amount.
                if ((((dtBondData.Rows[0]["Prematured_YN"] == null ? "" : dtBondData.Rows[0]["Prematured_YN"].ToString()).ToUpper() == "Y")))
                {
                    // The lookup reports through its return value whether it filled
                    // displayDecimalRounding. When it did not, cash amounts fall back to the
                    // configured price decimals.
                    if (!oDBFunctions.GetDecimalRoundingBasedOnCurrency(baseCurrency, ref displayDecimalRounding))
                    {
                        displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                    }
                    // Price outputs use the configured price decimals whatever the currency, so
                    // prices and cash amounts can carry different decimal counts.
                    displayPriceDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                    // Under the NOMINAL flag, solveUsing carries the nominal and replaces the
                    // value passed in nominal.
                    if (outputFlag.Trim().ToUpper() == "NOMINAL")
                    {
                        // This nominal is parsed before the face-value scaling further down. For
                        // bonds not quoted at par, it is therefore also multiplied by face value.
                        nominalAmount = Convert.ToDouble(solveUsing);
                    }
                    oCommon.LogDebugMessage("solve using is : " + solveUsing);
                    oCommon.LogDebugMessage("outputFlag using is : " + outputFlag);
                    // Misc5 holds the yield rounding decimals. A blank value falls back to 8.
                    if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                    {
                        // yieldRounding is kept as text and converted with Convert.ToInt32
                        // wherever a spread is rounded. A non-integer Misc5 therefore fails only
                        // at that point, not here.
                        yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                    }
                    else
                    {
                        yieldRounding = "8"; //Default Yield Decimal Rounding
                    }
                    // Blank bond fields fall back to these defaults: face value 100, par-quoted
                    // "Y", clean pricing, not sinkable, sinking factor 1.
                    faceValue = dtBondData.Rows[0]["Face_Value"].ToString() == "" ? "100" : dtBondData.Rows[0]["Face_Value"].ToString();
                    // A blank par-quoted flag counts as "Y". Only the exact text "N" turns on the
                    // face-value conversion, so a lower-case "n" is treated as par-quoted.
                    isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString() == "" ? "Y" : dtBondData.Rows[0]["Par_Quoted"].ToString();
                    // From here on, baseCurrency is the bond's currency. The decimal lookup above
                    // has already run on the bank base currency.
                    baseCurrency = dtBondData.Rows[0]["Currency"].ToString();
                    // Only "DIRTY", compared after trimming and upper-casing, triggers the removal
                    // of accrued interest. Any other non-blank text is treated as clean.
                    strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "" ? "CLEAN" : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                    string accruedInterest = string.Empty;
                    // A null, database null or blank value is read as "0" here, before it is used.
                    accruedInterest = dtBondData.Rows[0]["Accrued_Int"] == null || dtBondData.Rows[0]["Accrued_Int"].ToString() == "" ? "0" : dtBondData.Rows[0]["Accrued_Int"].ToString();
                    // Sinkable is compared with the exact text "Y" at output, so a lower-case "y"
                    // gets no sinking-fund scaling.
                    sinkableYN = dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString();
                    // The factor is converted straight from the column value. For example, a
                    // factor of 0.5 later halves the reported cost, margin, quanto cost and
                    // accrued amount.
                    sinkingFund = dtBondData.Rows[0]["Sinking_Fund_Factor"].ToString() == "" ? 1 : Convert.ToDouble(dtBondData.Rows[0]["Sinking_Fund_Factor"]);

                    // Any value other than "N" means prices are already per 100 of par and are
                    // used as they stand. "N" means prices are per unit of face value and are
                    // converted to percent of par below.
                    if (isPctParQuoted != "N")
                    {
                        // Call and put prices are kept as text, and an empty string marks "no
                        // price".
                        nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" :
                        dtBondData.Rows[0]["Next_Call_Price"].ToString();
                        nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" :
                        dtBondData.Rows[0]["Next_Put_Price"].ToString();
                        // For non-primary trades, a market price passed in that is not zero wins.
                        // Otherwise a buy uses the bond's ask and a sell uses its bid. A blank
                        // price leaves the market price at 0.
                        if (outputFlag.Trim().ToUpper() != "PRIMARY")
                        {
                            // Only "BUY", in any letter case, counts as a buy. Every other value,
                            // including a blank, takes the sell side and the bid price.
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                // For example, a passed market price of 0 with an ask of 99.75
                                // gives 99.75. A passed price of 101 stays 101 whatever the ask.
                                MarketcleanPrice = MarketcleanPrice == 0 ? (dtBondData.Rows[0]["Ask_Price"].ToString() == "" ?
                                0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString())) : MarketcleanPrice;
                            }
                            else
                            {
                                MarketcleanPrice = MarketcleanPrice == 0 ? (dtBondData.Rows[0]["Bid_Price"].ToString() == ""
                                ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString())) : MarketcleanPrice;
                            }
                        }
                        else
                        {
                            // Primary trades take the market price from the customer price.
                            MarketcleanPrice = Convert.ToDouble(customerPrice);
                        }
                    }
                    else
                    {
                        // Call and put prices are converted to percent of par, e.g. 1020 on a face
                        // of 1000 gives 102.
                        nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" :
                        (Convert.ToDouble(dtBondData.Rows[0]["Next_Call_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                        nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" :
                        (Convert.ToDouble(dtBondData.Rows[0]["Next_Put_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                        if (outputFlag.Trim().ToUpper() != "PRIMARY")
                        {
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                // Both a price passed in and a price from the table are divided by
                                // face value, e.g. 985 on face 1000 gives 98.5.
                                MarketcleanPrice = MarketcleanPrice == 0 ? (dtBondData.Rows[0]["Ask_Price"].ToString() == "" ?
                                0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString()) / Convert.ToDouble(faceValue) * 100) :
                                MarketcleanPrice / Convert.ToDouble(faceValue) * 100;
                            }
                            else
                            {
                                MarketcleanPrice = MarketcleanPrice == 0 ? (dtBondData.Rows[0]["Bid_Price"].ToString() == "" ?
                                0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()) / Convert.ToDouble(faceValue) * 100) :
                                MarketcleanPrice / Convert.ToDouble(faceValue) * 100;
                            }
                        }
                        else
                        {
                            // A primary trade's customer price is taken as the interbank price and
                            // converted like the others. For example, 990 on a face value of 1000
                            // gives 99.
                            MarketcleanPrice = Convert.ToDouble(customerPrice) / Convert.ToDouble(faceValue) * 100;
                        }
                        // Only these three flags carry a price in solveUsing, so only they are
                        // converted. Under COMMISSION and NOMINAL, solveUsing is not a price.
                        if ((outputFlag.ToUpper() == "PRICE") || (outputFlag.ToUpper() == "MANUALCOUNTERPARTY") ||
                            (outputFlag.ToUpper() == "RFQRESPONSE"))
                        {
                            solveUsing = (Convert.ToDouble(solveUsing) / Convert.ToDouble(faceValue) * 100).ToString();
                        }
                        // The limit price is converted too, so every price compared below is per
                        // 100 of par.
                        if ((orderType.ToUpper().Trim() == "LIMIT ORDER") | (orderType.ToUpper().Trim() == "LIMITORDER"))
                        {
                            customerLimitPrice = customerLimitPrice / Convert.ToDouble(faceValue) * 100;
                        }
                        if (outputFlag.Trim().ToUpper() == "NOMINAL")
                        {
                            // The customer price is converted only under NOMINAL, where it becomes
                            // the client clean price.
                            customerPrice = (Convert.ToDouble(customerPrice) / Convert.ToDouble(faceValue) * 100).ToString();
                        }
                        // Once prices are per 100, nominal is scaled by face value so that nominal
                        // × price / 100 still gives a cash amount, e.g. 10 × 1000 gives 10000.
                        nominalAmount = nominalAmount * Convert.ToDouble(faceValue);
                    }
                    // Dirty-quoted prices have accrued interest removed here, so every later
                    // spread and cost step works on clean prices. This has to happen before the
                    // spread steps below.
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        // The quoted dirty price is kept before the subtraction. Further down it
                        // is rebuilt as the clean price plus the stored accrued interest, which
                        // gives the same value.
                        MarketDirtyPrice = MarketcleanPrice;
                        // For example, a dirty quote of 101.25 with stored accrued interest of
                        // 1.25 leaves a clean market price of 100.
                        MarketcleanPrice -= Convert.ToDouble(accruedInterest);
                        if ((orderType.ToUpper().Trim() == "LIMIT ORDER") | (orderType.ToUpper() == "LIMITORDER"))
                        {
                            // The limit price loses the same accrual, so limit and market prices
                            // stay on one clean basis.
                            customerLimitPrice -= Convert.ToDouble(accruedInterest);
                        }
                        if ((outputFlag.ToUpper() == "PRICE") || (outputFlag.ToUpper() == "MANUALCOUNTERPARTY") ||
                            (outputFlag.ToUpper() == "RFQRESPONSE"))
                        {
                            // Under the price flags, solveUsing is a client price, so it is made
                            // clean in the same way as the market price. Under COMMISSION it is
                            // left alone because it is not a price.
                            solveUsing = (Convert.ToDouble(solveUsing) - Convert.ToDouble(accruedInterest)).ToString();
                        }
                        if (outputFlag.Trim().ToUpper() == "NOMINAL")
                        {
                            customerPrice = (Convert.ToDouble(customerPrice) - Convert.ToDouble(accruedInterest)).ToString();
                        }
                    }
                    // This runs after the dirty adjustment, so a primary trade's interbank price
                    // is already clean when the commission marks it up.
                    if (outputFlag.Trim().ToUpper() == "PRIMARY")
                    {
                        // The rebate is read for the product and added to the commission. In
                        // basis-point mode the spread later subtracts the rebate again. For
                        // example, a commission of 50 plus a rebate of 5 gives a solveUsing of 55.
                        // That is a price shift of 0.55 and a spread of 0.55 − 0.05 = 0.50.
                        rebate = oDBFunctions.GetRebateForCounterparty(productID);
                        solveUsing = (Convert.ToDouble(solveUsing) + rebate).ToString();
                        // Changing the local flag sends primary trades through the COMMISSION
                        // branches. It also makes the output step divide solveUsing back as a
                        // commission.
                        outputFlag = "COMMISSION";
                    }
                    // Under the NOMINAL flag, the client clean price is the customer price as
                    // adjusted above.
                    if (outputFlag.Trim().ToUpper() == "NOMINAL")
                    {
                        // Under NOMINAL the spread is not solved. marginSpread keeps the value
                        // taken from the input spread at the start.
                        CustcleanPrice = Convert.ToDouble(customerPrice);
                    }
                    // Under the PRICE flag, the client price is given and the spread is solved
                    // from it. Limit orders keep the spread set from the input.
                    if (outputFlag.Trim().ToUpper() == "PRICE")
                    {
                        // By now solveUsing is a clean price per 100, after the face-value and
                        // dirty adjustments above.
                        CustcleanPrice = Convert.ToDouble(solveUsing);
                        // Limit orders are skipped here. Their target is worked out by the later
                        // step that runs while TargetCoverPrice is still 0.
                        if (orderType.Trim().ToUpper() != "LIMIT ORDER" && orderType.Trim().ToUpper() != "LIMITORDER")
                        {
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // The spread is the price difference relative to market,
                                    // either in percent or, otherwise, ×100. For example, market
                                    // 100 and client 100.5 give 0.5 or 50.
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice * 100) :
                                    ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice * 100 * 100);
                                }
                                else
                                {
                                    // In basis-point mode the spread is the plain price
                                    // difference, rounded to 4 decimals.
                                    marginSpread = CustcleanPrice - MarketcleanPrice;
                                    marginSpread = Math.Round(Convert.ToDouble(marginSpread), 4, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // For a sell, the sign is reversed so the spread stays
                                    // positive when the client price is below market.
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice * 100) :
                                    ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice * 100 * 100);
                                }
                                else
                                {
                                    marginSpread = MarketcleanPrice - CustcleanPrice;
                                    marginSpread = Math.Round(Convert.ToDouble(marginSpread), 4, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                    }
                    else if (outputFlag.Trim().ToUpper() == "COMMISSION")
                    {
                        // Under the COMMISSION flag, solveUsing is the commission, rounded to 2
                        // decimals before it sets the client or target price.
                        solveUsing = Math.Round(Convert.ToDouble(solveUsing), 2, MidpointRounding.AwayFromZero).ToString();
                        CustcleanPrice = Convert.ToDouble(customerPrice);
                        // A limit order fixes the client price at the limit. The target cover
                        // price is then backed out from it by removing the commission.
                        if (orderType.Trim().ToUpper() == "LIMIT ORDER" || orderType.Trim().ToUpper() == "LIMITORDER")
                        {
                            // On a limit order the client price is the limit price, which was
                            // already converted to a clean price per 100 above.
                            CustcleanPrice = Convert.ToDouble(customerLimitPrice);
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                // Relative mode divides the limit by the commission factor, so the
                                // gap below a buy limit is the commission share of the target, not
                                // of the limit. For example, 101 / 1.01 = 100, and the gap of 1 is
                                // 1% of 100.
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // For a buy, target = limit / (1 + c%), e.g. 101 / 1.01 = 100.
                                    // The non-percent branch also divides customerLimitPrice.
                                    TargetCoverPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round(Convert.ToDouble(customerLimitPrice) / (1 + Convert.ToDouble(solveUsing) * 0.01), Convert.ToInt32(displayPriceDecimalRounding))) :
                                    (Math.Round(Convert.ToDouble(customerLimitPrice) / (1 + Convert.ToDouble(solveUsing) * 0.01 * 0.01), Convert.ToInt32(displayPriceDecimalRounding)));
                                    // The stored spread is the commission times 0.01, or times
                                    // 0.0001 outside percent mode, rounded to the bond's yield
                                    // decimals. For example, 50 gives 0.5 or 0.005.
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(solveUsing) * 0.01), Convert.ToInt32(yieldRounding))) :
                                    (Math.Round((Convert.ToDouble(solveUsing) * 0.01 * 0.01), Convert.ToInt32(yieldRounding)));
                                }
                                else
                                {
                                    // Basis-point mode shifts the price by commission × 0.01 and
                                    // subtracts any rebate from the spread. The rebate is only set
                                    // on the primary path.
                                    TargetCoverPrice = Convert.ToDouble(customerLimitPrice) - Convert.ToDouble(solveUsing) * 0.01;
                                    // For example, a limit of 101 and a commission of 50 give a
                                    // target of 101 − 0.5 = 100.5.
                                    marginSpread = Convert.ToDouble(solveUsing) * 0.01 - rebate * 0.01;
                                }
                            }
                            else
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // For a sell, the commission is added back: target = limit /
                                    // (1 − c%).
                                    TargetCoverPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round(Convert.ToDouble(customerLimitPrice) / (1 - Convert.ToDouble(solveUsing) * 0.01), Convert.ToInt32(displayPriceDecimalRounding))) :
                                    (Math.Round(Convert.ToDouble(customerLimitPrice) / (1 - Convert.ToDouble(solveUsing) * 0.01 * 0.01), Convert.ToInt32(displayPriceDecimalRounding)));
                                    // For example, in percent mode a sell limit of 99 with a
                                    // commission of 1 gives a target of 99 / 0.99 = 100.
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round(Convert.ToDouble(solveUsing) * 0.01, Convert.ToInt32(yieldRounding))) :
                                    (Math.Round(Convert.ToDouble(solveUsing) * 0.01 * 0.01, Convert.ToInt32(yieldRounding)));
                                }
                                else
                                {
                                    // For a sell the commission shift is added, e.g. 99 + 50 ×
                                    // 0.01 = 99.5.
                                    TargetCoverPrice = Convert.ToDouble(customerLimitPrice) + Convert.ToDouble(solveUsing) * 0.01;
                                    marginSpread = Convert.ToDouble(solveUsing) * 0.01 - rebate * 0.01;
                                }
                            }

                        }
                        else
                        {
                            // A market order marks the market price up for a buy, or down for a
                            // sell, by the commission to get the client price, e.g. 100 × 1.005 =
                            // 100.5.
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // These Math.Round calls pass no MidpointRounding, so .NET
                                    // rounds exact halves to even, unlike the AwayFromZero used in
                                    // the target step. For example, 100.125 to 2 decimals gives
                                    // 100.12. Outside percent mode, a commission of 50 gives 100 ×
                                    // 1.005 = 100.5.
                                    CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(MarketcleanPrice)) * (1 + (Convert.ToDouble(solveUsing) * 0.01)), Convert.ToInt32(displayPriceDecimalRounding))) :
                                        (Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (Convert.ToDouble(solveUsing) * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding)));
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(solveUsing) * 0.01), Convert.ToInt32(yieldRounding))) :
                                        (Math.Round((Convert.ToDouble(solveUsing) * 0.01 * 0.01), Convert.ToInt32(yieldRounding)));
                                }
                                else
                                {
                                    // In basis-point mode the commission shifts the price by
                                    // commission × 0.01, e.g. 100 + 50 × 0.01 = 100.5.
                                    CustcleanPrice = MarketcleanPrice + Convert.ToDouble(solveUsing) * 0.01;
                                    marginSpread = Convert.ToDouble(solveUsing) * 0.01 - rebate * 0.01;
                                }
                            }
                            else
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // For a sell in percent mode, 100 × (1 − 0.5 × 0.01) gives
                                    // 99.5.
                                    CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ?
                                    (Math.Round((Convert.ToDouble(MarketcleanPrice)) * (1 - (Convert.ToDouble(solveUsing) * 0.01)), Convert.ToInt32(displayPriceDecimalRounding))) :
                                    (Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - (Convert.ToDouble(solveUsing) * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding)));
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(solveUsing) * 0.01), Convert.ToInt32(yieldRounding))) :
                                    (Math.Round(Convert.ToDouble(solveUsing) * 0.01 * 0.01, Convert.ToInt32(yieldRounding)));
                                }
                                else
                                {
                                    // For example, 100 − 50 × 0.01 gives 99.5.
                                    CustcleanPrice = MarketcleanPrice - Convert.ToDouble(solveUsing) * 0.01;
                                    marginSpread = Convert.ToDouble(solveUsing) * 0.01 - rebate * 0.01;
                                }
                            }
                        }
                    }
                    // A limit order with no target set yet derives its target from the limit and
                    // the spread already worked out. This covers the PRICE and NOMINAL flags.
                    if ((orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper().Trim() == "LIMITORDER") && TargetCoverPrice == 0)
                    {
                        // The client price becomes the limit price even when an earlier branch set
                        // it, so a limit order reports the limit as its client price.
                        CustcleanPrice = Convert.ToDouble(customerLimitPrice);

                        if (customerBuySell.ToString().ToUpper() == "BUY")
                        {
                            if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                            {
                                // Here a buy's target is limit / (1 + spread%), rounded away from
                                // zero to the price decimals.
                                TargetCoverPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + (marginSpread * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero)) :
                                (Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + (marginSpread * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                // For example, a buy limit of 101 with a spread of 0.5 gives a
                                // target of 100.5 in basis-point mode. In percent mode, a spread
                                // of 1 gives 101 / 1.01 = 100.
                                TargetCoverPrice = Math.Round((Convert.ToDouble(CustcleanPrice) - (marginSpread)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                            {
                                // For a sell in percent mode, a limit of 99 with a spread of 1
                                // gives 99 / 0.99 = 100.
                                TargetCoverPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 - (marginSpread * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero)) :
                                (Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 - (marginSpread * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                // In basis-point mode a sell target is the limit plus the spread,
                                // e.g. 99 + 0.5 = 99.5.
                                TargetCoverPrice = Math.Round(Convert.ToDouble(CustcleanPrice) + (marginSpread), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                    }

                    // Only the spaced form "LIMIT ORDER" is matched here, so "LIMITORDER" takes
                    // the market-price branch.
                    if (orderType.ToString().ToUpper() == "LIMIT ORDER")
                    {
                        // The limit branch takes TargetCoverPrice as its price base and uses one
                        // formula for both percent settings. The market-order branch below takes
                        // the market price instead.
                        if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                        {
                            // The margin per unit of face value is spread% × target × face / 100.
                            // In basis-point mode it is the spread itself.
                            marginAmount1 = Math.Round(Convert.ToDouble(marginSpread) / 100 * TargetCoverPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // In basis-point mode the margin per 100 is the spread itself, e.g.
                            // 0.5. That becomes 5,000 on a nominal of 1,000,000 when it is scaled
                            // further down.
                            marginAmount1 = marginSpread;
                        }

                    }
                    else
                    {
                        if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                        {
                            // For example, with a face value of 100 and a market price of 100, a
                            // spread of 0.5 in percent mode gives 0.5 / 100 × 100 × 100 / 100 =
                            // 0.5. Outside percent mode, a spread of 50 gives 50 × 0.0001 × 100 =
                            // 0.5.
                            marginAmount1 = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round(Convert.ToDouble(marginSpread) / 100 * (MarketcleanPrice) * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)) :
                            (Math.Round(Convert.ToDouble(marginSpread) * 0.01 * 0.01 * MarketcleanPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero));
                        }
                        else
                        {
                            marginAmount1 = marginSpread;
                        }
                    }
                    // Under the MANUALCOUNTERPARTY flag, the client clean price is taken directly
                    // from solveUsing, overriding the steps above.
                    CustcleanPrice = outputFlag.ToUpper() == "MANUALCOUNTERPARTY" ? Convert.ToDouble(solveUsing) : CustcleanPrice;
                    // At this point in this path the coupon rate is still 0. The value is replaced
                    // after the coupon is read further down.
                    currentYield = 100 * (htCoupon_Rate / CustcleanPrice);
                    // An RFQ response reprices from market using the rounded input spread rather
                    // than solveUsing.
                    if (outputFlag.Trim().ToUpper() == "RFQRESPONSE")
                    {
                        // Both sides reprice from the clean market price, so any client price set
                        // by an earlier flag is replaced.
                        if (customerBuySell.ToUpper() == "BUY")
                        {
                            if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                            {
                                // Here _spreadBPS is the rounded input text, which was not scaled
                                // by 100 at the start. For example, 0.25 in percent mode gives 100
                                // × 1.0025 = 100.25.
                                CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(MarketcleanPrice)) *
                                (1 + (Convert.ToDouble(_spreadBPS) * 0.01)), Convert.ToInt32(displayPriceDecimalRounding))) :
                                Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (Convert.ToDouble(_spreadBPS) * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(_spreadBPS) * 0.01), Convert.ToInt32(yieldRounding))) :
                                (Math.Round((Convert.ToDouble(_spreadBPS) * 0.01 * 0.01), Convert.ToInt32(yieldRounding)));
                            }
                            else
                            {
                                // In basis-point mode the client price is the market price plus
                                // marginSpread. marginSpread is the input spread × 0.01,
                                // multiplied by 100 again when bid/ask spreads are not in basis
                                // points. For example, 25 gives 0.25 and a price of 100.25.
                                CustcleanPrice = MarketcleanPrice + marginSpread;
                            }
                        }
                        else
                        {
                            if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                            {
                                // For a sell, 0.25 in percent mode gives 100 × 0.9975 = 99.75.
                                CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(MarketcleanPrice)) *
                                (1 - (Convert.ToDouble(_spreadBPS) * 0.01)), Convert.ToInt32(displayPriceDecimalRounding))) :
                                Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - (Convert.ToDouble(_spreadBPS) * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(_spreadBPS) * 0.01), Convert.ToInt32(yieldRounding))) :
                                (Math.Round((Convert.ToDouble(_spreadBPS) * 0.01 * 0.01), Convert.ToInt32(yieldRounding)));
                            }
                            else
                            {
                                // For example, a market price of 100 and a marginSpread of 0.25
                                // give a sell price of 99.75.
                                CustcleanPrice = MarketcleanPrice - marginSpread;
                            }
                        }
                    }
                    // A blank stored accrued interest is treated as 0 so the conversion below does
                    // not fail.
                    if (accruedInterest == "")
                    {
                        accruedInterest = "0";
                    }
                    // Accrued amount = AI per 100 × nominal / 100, e.g. 1.25 × 1,000,000 / 100 =
                    // 12,500.
                    accruedInterestAmount = Math.Round(Convert.ToDouble(accruedInterest) * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    // Client cost = nominal × clean / 100 + accrued amount, e.g. 1,000,000 × 99.5
                    // / 100 + 12,500 = 1,007,500.
                    customerCost = nominalAmount * CustcleanPrice / 100 + accruedInterestAmount;
                    // The quanto cost is the cost times the FX rate, e.g. 1,007,500 × 1.1 =
                    // 1,108,250. With the default rate of 1 it equals the cost.
                    customerCostQuanto = customerCost * quantoFXRate;
                    // The market dirty price is rebuilt from the clean market price and the stored
                    // accrual.
                    MarketDirtyPrice = MarketcleanPrice + Convert.ToDouble(accruedInterest);
                    // The coupon is read only here, after the placeholder current yield. A blank
                    // rate gives 0, and so a current yield of 0.
                    htCoupon_Rate = dtBondData.Rows[0]["Coupon_Rate"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());

                    // Current yield = 100 × coupon / clean price, e.g. 5 / 99.5 gives 5.0251.
                    currentYield = Math.Round(100 * htCoupon_Rate / CustcleanPrice, Convert.ToInt32(yieldDisplayDecimalRounding), MidpointRounding.AwayFromZero);
                    // The cash margin is the per-100 margin times nominal / 100, e.g. 0.5 ×
                    // 1,000,000 / 100 = 5,000.
                    marginAmount = Math.Round(marginAmount1 * nominalAmount / Convert.ToDouble(100), displayDecimalRounding, MidpointRounding.AwayFromZero);
                    // The client dirty price adds the stored accrual to the client clean price,
                    // e.g. 99.5 + 1.25 = 100.75.
                    dirtyPrice = CustcleanPrice + Convert.ToDouble(accruedInterest);
                    clientDirtyPrice = dirtyPrice;

                    // Dirty-quoted bonds report their target cover price with accrued interest
                    // added back, matching how they were quoted.
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        TargetCoverPrice = TargetCoverPrice + Convert.ToDouble(accruedInterest);
                    }

                    // These build String.Format patterns such as "{0:f4}" from the configured
                    // decimal counts.
                    string prc_Format = "{0:f" + displayPriceDecimalRounding + "}";
                    // With a spread decimal count of 2 the pattern is "{0:f2}", so a value of 50
                    // prints as 50.00.
                    string spread_Format = "{0:f" + SpreadRounding_BondCalc + "}";
                    string amt_Format = "{0:f" + displayDecimalRounding + "}";

                    // This reverses the ×100 scaling applied at the start, so output shows the
                    // spread in its input unit.
                    if ((BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N"))
                    {
                        marginSpread = (marginSpread / 100);
                        if (outputFlag.ToUpper() == "COMMISSION")
                        {
                            solveUsing = (Convert.ToDouble(solveUsing) / 100).ToString();
                        }
                    }
                    // Output prices go back to the bond's own quoting. Non-par bonds are
                    // multiplied by face / 100, e.g. 98.5 on face 1000 gives 985.
                    if (isPctParQuoted != "N")
                    {
                        // Par-quoted bonds already hold prices per 100, so they are only
                        // formatted.
                        outCustomerCleanPrice = String.Format(prc_Format, CustcleanPrice).ToString();
                        outDirtyPrice = String.Format(prc_Format, clientDirtyPrice).ToString();
                        outTargetCoverPrice = String.Format(prc_Format, TargetCoverPrice).ToString();
                    }
                    else
                    {
                        outCustomerCleanPrice = String.Format(prc_Format, (CustcleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outDirtyPrice = String.Format(prc_Format, (clientDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outTargetCoverPrice = String.Format(prc_Format, (TargetCoverPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    }

                    oCommon.LogDebugMessage("Spread : " + marginSpread.ToString());
                    if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                    {
                        oCommon.LogDebugMessage("Target Interbank Price : " + outTargetCoverPrice);
                        oCommon.LogDebugMessage(" Client Dirty Price : " + outDirtyPrice);
                    }
                    else
                    {
                        oCommon.LogDebugMessage("Ind. Client Price : " + outCustomerCleanPrice);
                        oCommon.LogDebugMessage("Client Dirty Price : " + outDirtyPrice);
                    }
                    // On this path the AI factor is the stored text exactly as read, with no
                    // rounding.
                    outAIFactor = accruedInterest.ToString();
                    // The reported nominal includes the face-value scaling for bonds not quoted at
                    // par. For example, 10 on a face value of 1000 prints as 10000 with the cash
                    // decimals.
                    outNominal = String.Format(amt_Format, Math.Round(nominalAmount, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    // The spread is shown ×100 in the configured spread decimals.
                    outMarginSpread = String.Format(spread_Format, (marginSpread * 100)).ToString();
                    oCommon.LogDebugMessage("Spread : " + outMarginSpread);
                    // Prematured bonds report no yields, days or risk figures. Each is set to
                    // "NC".
                    outDaysAccrued = "NC"; outCurrentYield = "NC"; outYTM = "NC"; outYTC = "NC";
                    outYTP = "NC"; outYTConv = "NC";
                    // Sinkable bonds have cost, margin, quanto cost and accrued interest scaled by
                    // the sinking fund factor. Other bonds have them rounded as they are.
                    if (sinkableYN == "Y")
                    {
                        // For example, a cost of 1,007,500 with a sinking factor of 0.5 is
                        // reported as 503,750.
                        outCustomerCost = String.Format(amt_Format, Math.Round((customerCost * sinkingFund), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        // On this path the margin output reads marginAmount, the cash margin
                        // worked out above.
                        outMarginAmount = String.Format(amt_Format, Math.Round((marginAmount * sinkingFund), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outCustomerCostQuanto = String.Format(amt_Format, Math.Round((customerCostQuanto * sinkingFund), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        // Note that calcTypDes is not read from the bond in this path, so this
                        // test sees whatever value the field already holds.
                        outAccruedInterest = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : String.Format(amt_Format, Math.Round((accruedInterestAmount * sinkingFund), displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        outCustomerCost = String.Format(amt_Format, Math.Round((customerCost), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outMarginAmount = String.Format(amt_Format, Math.Round((marginAmount), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outCustomerCostQuanto = String.Format(amt_Format, Math.Round((customerCostQuanto), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outAccruedInterest = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : String.Format(amt_Format, Math.Round((accruedInterestAmount), displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    // Duration and convexity are not computed on this path and report "NC".
                    outModifiedDuration = "NC"; outConvexity = "NC";

                    oCommon.LogDebugMessage("CALCULATION COMPLETED\n");
                    // Returning here still runs the finally block, which clears the helper fields.
                    return true;

                }
                else
                {
                    // Cash amounts use the currency's decimal count when one is found, and
                    // otherwise the configured price decimals.
                    if (!oDBFunctions.GetDecimalRoundingBasedOnCurrency(baseCurrency, ref displayDecimalRounding))
                    {
                        // As on the prematured path, this lookup runs on the bank base currency,
                        // before baseCurrency is overwritten from the bond row.
                        displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                    }
                    displayPriceDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                    if (outputFlag.Trim().ToUpper() == "NOMINAL")
                    {
                        // The nominal from solveUsing is taken before the face-value scaling, so
                        // bonds not quoted at par multiply it by face value later.
                        nominalAmount = Convert.ToDouble(solveUsing);
                    }
                    oCommon.LogDebugMessage("solve using is : " + solveUsing);
                    oCommon.LogDebugMessage("outputFlag using is : " + outputFlag);
                    if (dtBondData != null)
                    {
                        // Blank dates become 01-Jan-1900, which later tests treat as "no date".
                        nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString() == "" ? "01-Jan-1900" :
                        dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                        // A missing last coupon date keeps the 1900 placeholder, which the
                        // day-count step below treats as no accrual.
                        lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "" ? "01-Jan-1900" :
                        dtBondData.Rows[0]["Last_Coupon_Date"].ToString();
                        // The ex-dividend date falls back to the next coupon date when it is blank
                        // or 1900-01-01. This makes the ex-div window empty.
                        oExDivDate = dtBondData.Rows[0]["Ex_Div"].ToString() == "" ? nextCouponDate :
                        (Core_Date.PelroRioDate(Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString())) ==
                        Core_Date.PelroRioDate("1900-01-01 00:00:00.000")) ? nextCouponDate :
                        dtBondData.Rows[0]["Ex_Div"].ToString();
                        // Missing put, call and refix dates use the same 1900 placeholder. The
                        // yield step later tests for it to choose between "NA", "NC" and a
                        // computed yield.
                        nextPutDate = dtBondData.Rows[0]["Next_Put_Date"].ToString() == "" ? "01-Jan-1900" :
                        dtBondData.Rows[0]["Next_Put_Date"].ToString();
                        nextCallDate = dtBondData.Rows[0]["Next_Call_Date"].ToString() == "" ? "01-Jan-1900" :
                        dtBondData.Rows[0]["Next_Call_Date"].ToString();
                        // A refix date left at the placeholder opens the window in which yields to
                        // call and put are computed.
                        nextRefixDate = dtBondData.Rows[0]["Refix_Date"].ToString() == "" ? "01-Jan-1900" :
                        dtBondData.Rows[0]["Refix_Date"].ToString();
                        // A blank maturity means a perpetual bond. It is given the configured
                        // perpetual date, which then stands in as maturity.
                        perpDate = dtBondData.Rows[0]["Maturity_Date"].ToString() == "" ? Core_Date.PelroRioDate(perpDateConfig) :
                        dtBondData.Rows[0]["Maturity_Date"].ToString();
                        // bondMaturity and perpDate hold the same date. bondMaturity is only
                        // compared with settlement, while perpDate is passed to every day-count
                        // and yield call.
                        bondMaturity = perpDate;
                        faceValue = dtBondData.Rows[0]["Face_Value"].ToString() == "" ? "100" : dtBondData.Rows[0]["Face_Value"].ToString();
                        // A blank stored day count sends the accrued days to a direct count from
                        // dates.
                        strDaysAccrued = dtBondData.Rows[0]["Days_Accrued"].ToString();
                        settlementDate1 = dtBondData.Rows[0]["Settlement_Date"].ToString();
                        strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "" ? "CLEAN" : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                        isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString() == "" ? "Y" : dtBondData.Rows[0]["Par_Quoted"].ToString();
                        // The calculation type is read only on this path. Its preferred-stock
                        // values are collapsed to "PRFD" further down when the bond is
                        // dirty-quoted.
                        calcTypDes = dtBondData.Rows[0]["Calc_typ_Des"].ToString();
                        baseCurrency = dtBondData.Rows[0]["Currency"].ToString();
                        // A coupon type of "FLAT TRADING" sets accrued interest to 0 in both
                        // accrual computations.
                        couponType = dtBondData.Rows[0]["CouponType"].ToString();
                        sinkableYN = dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString();
                        sinkingFund = dtBondData.Rows[0]["Sinking_Fund_Factor"].ToString() == "" ? 1 : Convert.ToDouble(dtBondData.Rows[0]["Sinking_Fund_Factor"]);
                        // The value date serves as the issue date only for the first-period test
                        // just below.
                        issueDate = dtBondData.Rows[0]["Value_Date"].ToString() == "" ? "01-Jan-1900" :
                        dtBondData.Rows[0]["Value_Date"].ToString();
                        country = dtBondData.Rows[0]["Country"].ToString();

                        // The bond counts as in its first period when the last coupon date falls
                        // within 4 days of the issue date. If only one of the two dates is known,
                        // the flag is left as it was.
                        if (issueDate != "01-Jan-1900" && lastCouponDate != "01-Jan-1900")
                        {
                            TimeSpan tsChkDateDiff = Convert.ToDateTime(lastCouponDate).Subtract(Convert.ToDateTime(issueDate));
                            // With both dates known, the flag is set to true only when the two
                            // dates lie 4 days apart or less; e.g. issue 10-Mar and last coupon
                            // 12-Mar give 2 days. Otherwise it keeps its earlier value on this
                            // instance. A missing date sets it to false.
                            if (tsChkDateDiff.Days > -5 && tsChkDateDiff.Days < 5)
                            {
                                blnIsFirstPeriod = true;
                            }
                        }
                        else
                        {
                            blnIsFirstPeriod = false;
                        }
                        // This is a first value only: the negative count of days from settlement
                        // to the next coupon. Most branches below replace it.
                        TimeSpan tsDiff = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(nextCouponDate);
                        // For example, settlement on 15-Mar and a next coupon on 15-Jul give −122.
                        // The value survives only when no branch below replaces it, such as when a
                        // coupon date is the 1900 placeholder.
                        HighiestPrice = tsDiff.Days;

                        if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                        {
                            yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                        }
                        else
                        {
                            yieldRounding = "8"; //Default Yield Decimal Rounding
                        }
                        // Misc6 holds the day-count basis. A blank value means 30/360.
                        basis = dtBondData.Rows[0]["Misc6"].ToString() == "" ? "30/360" : dtBondData.Rows[0]["Misc6"].ToString();
                        oCommon.LogDebugMessage("basis  is : " + basis);
                        // A blank frequency keeps the semiannual default set at the top.
                        if (dtBondData.Rows[0]["Coupon_Frequency"].ToString() != null && dtBondData.Rows[0]["Coupon_Frequency"].ToString() != "")
                        {
                            strCpnFrequency = dtBondData.Rows[0]["Coupon_Frequency"].ToString();
                        }
                        // accrualYearBasis is the year length used to divide accrued days. The
                        // value 1 marks ICMA-style ACT/ACT, where the coupon period length is used
                        // instead.
                        switch ((basis).ToUpper())
                        {
                            case "ACT/ACT":
                            case "ACT/ACT NON-EOM":
                            case "ICMA ACT/ACT":
                            case "ACT/ACT(ICMA)":
                                accrualYearBasis = 1;
                                break;
                            // These bases divide accrued days by 365. For example, 73 days on a
                            // coupon of 5 give 5 × 73 / 365 = 1.0 per 100.
                            case "ACT/365":
                            case "30/ACT":
                            case "ACT/ACT(ISDA)":
                            case "ISDA ACT/ACT":
                            case "30/365":
                            case "ACT/365 NON-EOM":
                            case "NL/365":
                                accrualYearBasis = 365;
                                break;
                            // These bases divide by 360, e.g. 90 days on a coupon of 5 give 1.25.
                            // Unlike the 30/360 group below, they do not set tempBasis, so days to
                            // the next coupon are counted directly.
                            case "30E/360":
                            case "30/360 EOM":
                            case "30U/360 EOM":
                            case "ISMA-30/360":
                            case "ISMA-30/360 NONEOM":
                            case "30E/360 NONEOM":
                            case "ISMA-30/360 NON-EOM":
                            case "30E/360 NON-EOM":
                            case "30E/360(ISDA)":
                            case "ACT/360 NONEOM":
                            case "ACT/360 NON-EOM":
                            case "ACT/360":
                            case "GERMAN:30/360":
                                accrualYearBasis = 360;
                                break;
                            case "30/360":
                            case "30/360(ISDA)":
                            case "30U/360":
                            case "30U/360 NONEOM":
                            case "30/360 NON-EOM":
                            case "30U/360 NON-EOM":
                            case "30/360 NONEOM":
                            case "ISDA-30/360":
                                // Only this 30/360 family sets tempBasis. With it, days to the
                                // next coupon are taken as period days minus accrued days, rather
                                // than as a direct count.
                                tempBasis = "30/360";
                                accrualYearBasis = 360;
                                break;

                            // A 365.25-day year applies here, e.g. 73.05 days on a coupon of 5
                            // give 1.0.
                            case "1/1":
                                accrualYearBasis = 365.25;
                                break;

                            case "ACT/364":
                                accrualYearBasis = 364;
                                break;

                            // Business-day bases divide by 252, e.g. 63 days on a coupon of 4 give
                            // 1.0.
                            case "BUS/252":
                            case "ACT/252":
                                accrualYearBasis = 252;
                                break;

                            case "ACT/ACT AFB":
                            case "AFB ACT/ACT":
                                // AFB conventions take the year length from DiY.
                                accrualYearBasis = DiY;
                                break;

                            // An unrecognised basis leaves accrualYearBasis at 0.
                            case "NOT DEFINED":
                            // With accrualYearBasis at 0, the non-ICMA accrual divides by zero. In
                            // double arithmetic that gives infinity, or NaN when the accrued days
                            // are also 0, rather than an exception.
                            default:
                                break;

                        }
                        // The frequency text is trimmed and upper-cased, so "Quarterly " matches.
                        // Other texts, such as "Weekly", fall to annual.
                        switch (strCpnFrequency.Trim().ToUpper())
                        {
                            case "QUARTERLY":
                                couponFrequencycount = 4;
                                break;
                            case "MONTHLY":
                                couponFrequencycount = 12;
                                break;
                            case "SEMIANNUAL":
                                couponFrequencycount = 2;
                                break;
                            case "ANNUAL":
                                couponFrequencycount = 1;
                                break;

                            // Any unrecognised coupon frequency is treated as annual.
                            default:
                                couponFrequencycount =1;
                                break;
                        }

                        // Only the exact upper-case text "ACT/ACT" rebuilds the reference period.
                        // Other ACT/ACT spellings use the stored last coupon date as given.
                        if (basis == "ACT/ACT")
                        {
                            // The frequency count is converted to an integer to pick the period
                            // length in months.
                            switch (Convert.ToInt32(couponFrequencycount))
                            {
                                case 4:
                                    // The period start is taken as next coupon minus one period.
                                    // For example, with a semiannual coupon and next coupon
                                    // 15-Jul, it is 15-Jan.
                                    tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(3).ToString();
                                    // For a quarterly coupon with the next coupon on 15-Jul, the
                                    // period start is 15-Apr.
                                    tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-3).ToString();
                                    break;
                                case 12:
                                    tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(1).ToString();
                                    tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-1).ToString();
                                    break;
                                case 2:
                                    tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(6).ToString();
                                    tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-6).ToString();
                                    break;
                                default:
                                    tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(12).ToString();
                                    tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-12).ToString();
                                    break;
                            }
                            // When the last coupon plus one period lands exactly on the next
                            // coupon, the stored last coupon date is kept as the period start.
                            if (Convert.ToDateTime(tmpNextCouponDate) == Convert.ToDateTime(nextCouponDate))
                            {
                                // For example, a last coupon of 15-Jan plus six months gives
                                // 15-Jul; if that is the next coupon, 15-Jan stays. A stored last
                                // coupon of 10-Jan would give 10-Jul, so the 15-Jan derived from
                                // the next coupon is used instead.
                                tmpLastCouponDate = lastCouponDate;
                            }
                        }
                        else
                        {
                            // Every basis other than the exact "ACT/ACT" text measures the period
                            // from the stored last coupon date.
                            tmpLastCouponDate = lastCouponDate;
                        }
                        // These period days are the denominator for ICMA accrual, e.g. 181 days
                        // from 15-Jan to 15-Jul.
                        TimeSpan dtdiff = Convert.ToDateTime(nextCouponDate) - Convert.ToDateTime(tmpLastCouponDate);
                        // dblACTACTPeriodDays is a shared field that holds the same period length.
                        dblACTACTPeriodDays = dtdiff.Days;
                        port_after_YIELD_num = dblACTACTPeriodDays;

                        // Settling on maturity means no accrual and no days to the next coupon.
                        if ((Convert.ToDateTime(settlementDate) == Convert.ToDateTime(bondMaturity)))
                        {
                            // Here the negative first value of HighiestPrice is replaced by 0.
                            MarketClosePrice = 0;
                            HighiestPrice = 0;
                        }
                        else
                        {
                            // Settling on a coupon date means zero accrued days and a full period
                            // until the next coupon.
                            if ((Convert.ToDateTime(settlementDate) == Convert.ToDateTime(nextCouponDate)) ||
                                (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(lastCouponDate)))
                            {
                                MarketClosePrice = 0;
                                // HighiestPrice becomes the day count of the whole period from the
                                // last to the next coupon under the bond's basis.
                                HighiestPrice = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate), basis,Convert.ToDateTime(perpDate));
                                
                            }
                            else if ((Core_Date.PelroRioDate(Convert.ToDateTime(nextCouponDate)) == "01-Jan-1900") ||
                                (Core_Date.PelroRioDate(Convert.ToDateTime(lastCouponDate)) == "01-Jan-1900"))
                            {
                                // With a placeholder coupon date, accrued days are 0 and
                                // HighiestPrice keeps its negative first value.
                                MarketClosePrice = 0;
                            }
                            else if ((Convert.ToDateTime(settlementDate) > Convert.ToDateTime(nextCouponDate)) && nextCouponDate != "")
                            {
                                // For example, take a next coupon of 15-Jan, settlement on 20-Jan
                                // and a 181-day period. The last coupon becomes 15-Jan, accrual
                                // runs from 15-Jan to 20-Jan, and the next coupon moves 181 days
                                // on to 15-Jul.
                                lastCouponDate = nextCouponDate;
                                MarketClosePrice = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate),basis, Convert.ToDateTime(perpDate));
                                // The roll uses the period length in days rather than months, so
                                // the new date repeats the length of the previous period.
                                nextCouponDate = Convert.ToDateTime(nextCouponDate).AddDays(port_after_YIELD_num).ToString();
                                if (tempBasis == "30/360")
                                {
                                    // Under 30/360, the days to the next coupon are the period
                                    // count minus the accrued days, e.g. a period count of 180 and
                                    // 5 accrued days give 175.
                                    HighiestPrice = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate),basis, Convert.ToDateTime(perpDate)) - MarketClosePrice;
                                }
                                else
                                {
                                    HighiestPrice = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                                }                                
                            }
                            else if (String.IsNullOrEmpty(strDaysAccrued) | String.IsNullOrEmpty(settlementDate1))
                            {
                                // Within the ex-dividend window, accrued days are negative (minus
                                // the days to the next coupon), so accrued interest is negative.
                                if (Convert.ToDateTime(settlementDate) >= Convert.ToDateTime(oExDivDate) &&
                                    Convert.ToDateTime(settlementDate) < Convert.ToDateTime(nextCouponDate))
                                {
                                    // For example, with ex-div on 8-Jul, the next coupon on 15-Jul
                                    // and settlement on 10-Jul, a day count of 5 to the coupon
                                    // gives −5 accrued days.
                                    HighiestPrice = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate),basis, Convert.ToDateTime(perpDate));
                                    MarketClosePrice = HighiestPrice * -1;
                                }
                                else
                                {
                                    // Outside that window, accrued days run from the last coupon
                                    // to settlement.
                                    MarketClosePrice = getAccrualDays(Convert.ToDateTime(lastCouponDate),
                                    Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));
                                    if (tempBasis == "30/360")
                                    {
                                        HighiestPrice = getAccrualDays(Convert.ToDateTime(lastCouponDate), 
                                        Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate)) - MarketClosePrice;
                                    }
                                    else
                                    {
                                        // Bases outside the 30/360 group count days from
                                        // settlement directly to the next coupon.
                                        HighiestPrice = getAccrualDays(Convert.ToDateTime(settlementDate),
                                        Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                                    }                                    
                                }
                            }
                            else
                            {
                                // The stored days-accrued figure is adjusted for the gap between
                                // the stored and the requested settlement dates, then used as the
                                // accrued days.
                                checkAccruedDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(settlementDate1), ref strDaysAccrued, perpDate);
                                // checkAccruedDays updates the stored count through ref.
                                // Convert.ToInt32 then needs whole-number text, and anything else
                                // throws here.
                                MarketClosePrice = Convert.ToInt32(strDaysAccrued);
                                if (tempBasis == "30/360")
                                {
                                    HighiestPrice = getAccrualDays(Convert.ToDateTime(lastCouponDate), 
                                    Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate)) - MarketClosePrice;
                                }
                                else
                                {
                                    HighiestPrice = getAccrualDays(Convert.ToDateTime(settlementDate), 
                                    Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                                }
                            }
                        }
                        // The DataRow indexer returns DBNull.Value rather than null for an empty
                        // column, and its text is blank. A missing coupon rate therefore leaves
                        // htCoupon_Rate at 0.
                        if (dtBondData.Rows[0]["Coupon_Rate"] != null)
                        {
                            if (dtBondData.Rows[0]["Coupon_Rate"].ToString() != "")
                            {
                                htCoupon_Rate = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());
                            }
                        }
                        oCommon.LogDebugMessage("Settlement Date : " + Core_Date.PelroRioDate(settlementDate));
                        oCommon.LogDebugMessage("Last Coupon Date : " + Core_Date.PelroRioDate(lastCouponDate) + "| Next Coupon Date : " + Core_Date.PelroRioDate(nextCouponDate) + "| Ex-dividend Date : " + Core_Date.PelroRioDate(oExDivDate) + "| Maturity date : " + Core_Date.PelroRioDate(perpDate));
                        oCommon.LogDebugMessage(" Coupon percent : " + htCoupon_Rate.ToString() + "| Coupon frequency : " + dtBondData.Rows[0]["Coupon_Frequency"].ToString());
                        oCommon.LogDebugMessage("Customer buy/sell : " + customerBuySell + "| Order type : " + orderType);
                        oCommon.LogDebugMessage("Day Count Convention : " + basis + "| Output Flag : " + outputFlag);
                        oCommon.LogDebugMessage("Percent of par : " + isPctParQuoted + "| Face value : " + faceValue);
                        // This test is case-sensitive, unlike the trimmed and upper-cased flag
                        // tests elsewhere. It only selects which price is logged.
                        if (outputFlag == "PRIMARY")
                        {
                            oCommon.LogDebugMessage("Interbank Price : " + customerPrice);
                        }
                        else
                        {
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                oCommon.LogDebugMessage("Ind. Interbank Price : " + dtBondData.Rows[0]["Ask_Price"].ToString());
                            }
                            else
                            {
                                oCommon.LogDebugMessage("Ind. Interbank Price : " + dtBondData.Rows[0]["Bid_Price"].ToString());
                            }
                        }
                        if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                        {
                            oCommon.LogDebugMessage("Target Client Price : " + customerPrice);
                        }

                        oCommon.LogDebugMessage("FX Rate : " + quantoFXRate.ToString());

                        #region For % of par quoted
                        // The same percent-of-par conversion as in the prematured path, applied to
                        // the bond's own prices.
                        if (isPctParQuoted != "N")
                        {
                            nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" :
                            dtBondData.Rows[0]["Next_Call_Price"].ToString();
                            nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" :
                            dtBondData.Rows[0]["Next_Put_Price"].ToString();
                            if (outputFlag.Trim().ToUpper() != "PRIMARY")
                            {
                                if (customerBuySell.ToUpper() == "BUY")
                                {
                                    // As on the other path, a passed market price of 0 means the
                                    // bond's ask is used for a buy, or its bid for a sell.
                                    MarketcleanPrice = MarketcleanPrice == 0 ? (dtBondData.Rows[0]["Ask_Price"].ToString() == "" ?
                                    0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString())) : MarketcleanPrice;
                                }
                                else
                                {
                                    MarketcleanPrice = MarketcleanPrice == 0 ? (dtBondData.Rows[0]["Bid_Price"].ToString() == "" ?
                                    0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString())) : MarketcleanPrice;
                                }
                            }
                            else
                            {
                                MarketcleanPrice = Convert.ToDouble(customerPrice);
                            }
                        }
                        else
                        {
                            nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" :
                            (Convert.ToDouble(dtBondData.Rows[0]["Next_Call_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                            nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" :
                            (Convert.ToDouble(dtBondData.Rows[0]["Next_Put_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();

                            oCommon.LogDebugMessage("solve using before adj for face value is : " + solveUsing);
                            oCommon.LogDebugMessage("outputFlag using before adj for face value is : " + outputFlag);
                            if (outputFlag.Trim().ToUpper() != "PRIMARY")
                            {
                                if (customerBuySell.ToUpper() == "BUY")
                                {
                                    MarketcleanPrice = MarketcleanPrice == 0 ? (dtBondData.Rows[0]["Ask_Price"].ToString() == "" ?
                                    0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString()) / Convert.ToDouble(faceValue) * 100) :
                                    MarketcleanPrice / Convert.ToDouble(faceValue) * 100;
                                }
                                else
                                {
                                    MarketcleanPrice = MarketcleanPrice == 0 ? (dtBondData.Rows[0]["Bid_Price"].ToString() == "" ?
                                    0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()) / Convert.ToDouble(faceValue) * 100) :
                                    MarketcleanPrice / Convert.ToDouble(faceValue) * 100;
                                }
                            }
                            else
                            {
                                MarketcleanPrice = Convert.ToDouble(customerPrice) / Convert.ToDouble(faceValue) * 100;
                            }
                            if ((outputFlag.ToUpper() == "PRICE") || (outputFlag.ToUpper() == "MANUALCOUNTERPARTY") ||
                            (outputFlag.ToUpper() == "RFQRESPONSE"))
                            {
                                solveUsing = (Convert.ToDouble(solveUsing) / Convert.ToDouble(faceValue) * 100).ToString();
                            }
                            if ((orderType.ToUpper().Trim() == "LIMIT ORDER") | (orderType.ToUpper().Trim() == "LIMITORDER"))
                            {
                                // Converting the limit keeps it on the same per-100 basis as the
                                // converted market price, e.g. 1010 on a face value of 1000 gives
                                // 101.
                                customerLimitPrice = customerLimitPrice / Convert.ToDouble(faceValue) * 100;
                            }
                            if (outputFlag.Trim().ToUpper() == "NOMINAL")
                            {
                                customerPrice = (Convert.ToDouble(customerPrice) / Convert.ToDouble(faceValue) * 100).ToString();
                            }
                            // This turns a bond count into a face amount so that cash equals
                            // nominal × price / 100.
                            nominalAmount = nominalAmount * Convert.ToDouble(faceValue);
                        }
                        #endregion
                    }
                    // On this path, the accrual removed from a dirty quote is computed from the
                    // counted days rather than read from a stored field.
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        // These preferred-stock calculation types carry no accrued interest.
                        // calcTypDes is set to "PRFD", which later also blanks days, accrued
                        // output and yields.
                        if (calcTypDes.Trim().ToUpper().Equals("%TYPE PRFD") || calcTypDes.Trim().ToUpper().Equals("AUSSIE PFDS: %TYPE") ||
                            calcTypDes.Trim().ToUpper().Equals("MULTI-CPN PRFD: %") || calcTypDes.Trim().ToUpper().Equals("U.K. PRFD STOCK") ||
                            calcTypDes.Trim().ToUpper().Equals("PRFD/ARMS:%TYPE") || calcTypDes.Trim().ToUpper().Equals("PRFDS FIX->FLOAT") ||
                            calcTypDes.Trim().ToUpper().Equals("INDEX-LINKED FLOAT"))
                        {
                            // calcTypDes is a shared field. Collapsing these texts to one value
                            // lets every later test compare against "PRFD" only.
                            calcTypDes = "PRFD";
                            // AI_Per_Bond is a shared field. Setting it to 0 leaves the dirty
                            // quote to serve as the clean price.
                            AI_Per_Bond = 0;
                        }
                        else if (couponType.Trim().ToUpper() == "FLAT TRADING")
                        {
                            // Flat-trading bonds carry no accrual, so the dirty quote is used as
                            // the clean price.
                            AI_Per_Bond = 0;
                        }
                        else
                        {
                            // This first accrual has no CAD rule. The 365-day CAD rule applies
                            // only in the second accrual computation further down.
                            if (accrualYearBasis == 1)
                            {
                                // ICMA accrual = coupon / frequency × days / period days. For
                                // example, 5 / 2 × 91 / 182 gives 1.25 per 100.
                                AI_Per_Bond = htCoupon_Rate / couponFrequencycount * 100 * 0.01 * (MarketClosePrice / port_after_YIELD_num);
                            }
                            else
                            {
                                // Other bases use coupon × days / year length. For example, 5 × 90
                                // / 360 gives 1.25 per 100.
                                AI_Per_Bond = htCoupon_Rate * 100 * 0.01 * (MarketClosePrice / accrualYearBasis);
                            }
                        }
                        // The dirty quote is kept as the market dirty price. Clean prices and
                        // inputs then have this computed accrual removed.
                        MarketDirtyPrice = MarketcleanPrice;
                        // For example, a dirty quote of 101.25 with a computed accrual of 1.25
                        // gives a clean market price of 100.
                        MarketcleanPrice = MarketcleanPrice - AI_Per_Bond;
                        if ((orderType.ToUpper().Trim() == "LIMIT ORDER") | (orderType.ToUpper() == "LIMITORDER"))
                        {
                            // The limit price loses the same accrual, so it stays on the clean
                            // basis.
                            customerLimitPrice = customerLimitPrice - AI_Per_Bond;
                        }
                        if ((outputFlag.ToUpper() == "PRICE") || (outputFlag.ToUpper() == "MANUALCOUNTERPARTY") ||
                            (outputFlag.ToUpper() == "RFQRESPONSE"))
                        {
                            // Client prices carried in solveUsing are made clean in the same way.
                            solveUsing = (Convert.ToDouble(solveUsing) - AI_Per_Bond).ToString();
                        }
                        if (outputFlag.Trim().ToUpper() == "NOMINAL")
                        {
                            // Under NOMINAL the customer price is the client price, so it is made
                            // clean too.
                            customerPrice = (Convert.ToDouble(customerPrice) - AI_Per_Bond).ToString();
                        }
                    }

                    // A primary trade is priced as a commission trade. The counterparty rebate is
                    // added to the commission first, and the flag is changed so the COMMISSION
                    // branch below runs.
                    if (outputFlag.Trim().ToUpper() == "PRIMARY")
                    {
                        rebate = oDBFunctions.GetRebateForCounterparty(productID);
                        solveUsing = (Convert.ToDouble(solveUsing) + rebate).ToString();
                        outputFlag = "COMMISSION";
                    }
                    if (outputFlag.Trim().ToUpper() == "NOMINAL")
                    {
                        // Under NOMINAL the spread is not solved and keeps its value from the
                        // input spread.
                        CustcleanPrice = Convert.ToDouble(customerPrice);
                    }
                    if (outputFlag.Trim().ToUpper() == "PRICE")
                    {
                        // The given client price is used as it stands, and only the spread is
                        // derived from it.
                        CustcleanPrice = Convert.ToDouble(solveUsing);
                        if (orderType.Trim().ToUpper() != "LIMIT ORDER" && orderType.Trim().ToUpper() != "LIMITORDER")
                        {
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // For example, a market price of 100 and a client price of
                                    // 100.5 give 0.5 in percent mode, or 50 otherwise.
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice * 100) :
                                    ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice * 100 * 100);
                                }
                                else
                                {
                                    marginSpread = CustcleanPrice - MarketcleanPrice;
                                    marginSpread = Math.Round(Convert.ToDouble(marginSpread), 4, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // For a sell, a market price of 100 and a client price of 99.5
                                    // give 0.5 or 50.
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice * 100) :
                                    ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice * 100 * 100);
                                }
                                else
                                {
                                    marginSpread = MarketcleanPrice - CustcleanPrice;
                                    marginSpread = Math.Round(Convert.ToDouble(marginSpread), 4, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                    }
                    else if (outputFlag.Trim().ToUpper() == "COMMISSION")
                    {
                        // Rounding is away from zero to 2 decimals, e.g. 0.125 becomes 0.13.
                        solveUsing = Math.Round(Convert.ToDouble(solveUsing), 2, MidpointRounding.AwayFromZero).ToString();
                        CustcleanPrice = Convert.ToDouble(customerPrice);
                        if (orderType.Trim().ToUpper() == "LIMIT ORDER" || orderType.Trim().ToUpper() == "LIMITORDER")
                        {
                            // On a limit order the client price is the clean limit price per 100.
                            CustcleanPrice = Convert.ToDouble(customerLimitPrice);
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // Buy targets divide by 1 plus the commission fraction. For
                                    // example, a limit of 101 with a commission of 1 in percent
                                    // mode gives 100.
                                    TargetCoverPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round(Convert.ToDouble(customerLimitPrice) / (1 + Convert.ToDouble(solveUsing) * 0.01), Convert.ToInt32(displayPriceDecimalRounding))) :
                                    (Math.Round(Convert.ToDouble(customerLimitPrice) / (1 + Convert.ToDouble(solveUsing) * 0.01 * 0.01), Convert.ToInt32(displayPriceDecimalRounding)));
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(solveUsing) * 0.01), Convert.ToInt32(yieldRounding))) :
                                    (Math.Round((Convert.ToDouble(solveUsing) * 0.01 * 0.01), Convert.ToInt32(yieldRounding)));
                                }
                                else
                                {
                                    // In basis-point mode the target is the limit less commission
                                    // × 0.01, and the spread nets out the rebate. The rebate is
                                    // only read from the database on the primary path.
                                    TargetCoverPrice = Convert.ToDouble(customerLimitPrice) - Convert.ToDouble(solveUsing) * 0.01;
                                    marginSpread = Convert.ToDouble(solveUsing) * 0.01 - rebate * 0.01;
                                }
                            }
                            else
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // For a sell in percent mode, a limit of 99 with a commission
                                    // of 1 gives 99 / 0.99 = 100.
                                    TargetCoverPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round(Convert.ToDouble(customerLimitPrice) / (1 - Convert.ToDouble(solveUsing) * 0.01), Convert.ToInt32(displayPriceDecimalRounding))) :
                                    (Math.Round(Convert.ToDouble(customerLimitPrice) / (1 - Convert.ToDouble(solveUsing) * 0.01 * 0.01), Convert.ToInt32(displayPriceDecimalRounding)));
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round(Convert.ToDouble(solveUsing) * 0.01, Convert.ToInt32(yieldRounding))) :
                                    (Math.Round(Convert.ToDouble(solveUsing) * 0.01 * 0.01, Convert.ToInt32(yieldRounding)));
                                }
                                else
                                {
                                    TargetCoverPrice = Convert.ToDouble(customerLimitPrice) + Convert.ToDouble(solveUsing) * 0.01;
                                    marginSpread = Convert.ToDouble(solveUsing) * 0.01 - rebate * 0.01;
                                }
                            }
                        }
                        else
                        {
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // For a buy, percent mode marks the market price up, e.g. 100
                                    // × (1 + 0.5 × 0.01) = 100.5. These rounds use .NET's default
                                    // rounding of halves to even.
                                    CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(MarketcleanPrice)) * (1 + (Convert.ToDouble(solveUsing) * 0.01)), Convert.ToInt32(displayPriceDecimalRounding))) :
                                        (Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (Convert.ToDouble(solveUsing) * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding)));
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(solveUsing) * 0.01), Convert.ToInt32(yieldRounding))) :
                                        (Math.Round((Convert.ToDouble(solveUsing) * 0.01 * 0.01), Convert.ToInt32(yieldRounding)));
                                }
                                else
                                {
                                    // For example, 100 + 50 × 0.01 gives 100.5.
                                    CustcleanPrice = MarketcleanPrice + Convert.ToDouble(solveUsing) * 0.01;
                                    marginSpread = Convert.ToDouble(solveUsing) * 0.01 - rebate * 0.01;
                                }
                            }
                            else
                            {
                                if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                                {
                                    // For a sell, 100 × (1 − 0.5 × 0.01) gives 99.5.
                                    CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ?
                                    (Math.Round((Convert.ToDouble(MarketcleanPrice)) * (1 - (Convert.ToDouble(solveUsing) * 0.01)), Convert.ToInt32(displayPriceDecimalRounding))) :
                                    (Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - (Convert.ToDouble(solveUsing) * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding)));
                                    marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(solveUsing) * 0.01), Convert.ToInt32(yieldRounding))) :
                                    (Math.Round(Convert.ToDouble(solveUsing) * 0.01 * 0.01, Convert.ToInt32(yieldRounding)));
                                }
                                else
                                {
                                    // For example, 100 − 50 × 0.01 gives 99.5.
                                    CustcleanPrice = MarketcleanPrice - Convert.ToDouble(solveUsing) * 0.01;
                                    marginSpread = Convert.ToDouble(solveUsing) * 0.01 - rebate * 0.01;
                                }
                            }
                        }
                    }
                    // This step catches limit orders under PRICE and NOMINAL, which set no target.
                    // It uses the spread already held in marginSpread.
                    if ((orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper().Trim() == "LIMITORDER") && TargetCoverPrice == 0)
                    {
                        CustcleanPrice = Convert.ToDouble(customerLimitPrice);

                        if (customerBuySell.ToString().ToUpper() == "BUY")
                        {
                            if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                            {
                                // For example, a buy limit of 101 with a spread of 1 in percent
                                // mode gives 101 / 1.01 = 100, rounded away from zero to the price
                                // decimals.
                                TargetCoverPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + (marginSpread * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero)) :
                                (Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + (marginSpread * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                // In basis-point mode a buy target is the limit less the spread,
                                // e.g. 101 − 0.5 = 100.5.
                                TargetCoverPrice = Math.Round((Convert.ToDouble(CustcleanPrice) - (marginSpread)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                            {
                                // A sell limit of 99 with a spread of 1 gives 99 / 0.99 = 100.
                                TargetCoverPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 - (marginSpread * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero)) :
                                (Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 - (marginSpread * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                // For example, 99 + 0.5 gives 99.5.
                                TargetCoverPrice = Math.Round(Convert.ToDouble(CustcleanPrice) + (marginSpread), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                        }

                    }
                    // Both branches produce a margin per 100 of nominal. The scaling to cash
                    // follows after them.
                    if (orderType.ToString().ToUpper() == "LIMIT ORDER")
                    {
                        if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                        {
                            // For example, a spread of 0.5, a target of 100 and a face value of
                            // 100 give 0.5 / 100 × 100 × 100 / 100 = 0.5 per 100.
                            marginAmount1 = Math.Round(Convert.ToDouble(marginSpread) / 100 * TargetCoverPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            marginAmount1 = marginSpread;
                        }

                    }
                    else
                    {
                        if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                        {
                            // For example, a spread of 0.5, a market price of 100 and a face value
                            // of 100 give 0.5 in percent mode. Outside percent mode, a spread of
                            // 50 gives 50 × 0.0001 × 100 = 0.5.
                            marginAmount1 = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round(Convert.ToDouble(marginSpread) / 100 * (MarketcleanPrice) * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)) :
                            (Math.Round(Convert.ToDouble(marginSpread) * 0.01 * 0.01 * MarketcleanPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero));
                        }
                        else
                        {
                            marginAmount1 = marginSpread;
                        }
                    }
                    // This turns the per-unit margin into a cash margin for the whole nominal. It
                    // uses the same formula as the cost step.
                    marginAmount1 = Math.Round(marginAmount1 * nominalAmount / Convert.ToDouble(100), displayDecimalRounding, MidpointRounding.AwayFromZero);
                    // marginAmount mirrors the cash margin, while the output below reads
                    // marginAmount1.
                    marginAmount = marginAmount1;

                    // RFQ repricing comes after the margin amount is fixed, so the cash margin
                    // reflects the spread as it stood before this block.
                    if (outputFlag.Trim().ToUpper() == "RFQRESPONSE")
                    {
                        if (customerBuySell.ToUpper() == "BUY")
                        {
                            if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                            {
                                // For a buy, an input spread of 0.25 in percent mode gives 100 ×
                                // 1.0025 = 100.25.
                                CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(MarketcleanPrice)) *
                                (1 + (Convert.ToDouble(_spreadBPS) * 0.01)), Convert.ToInt32(displayPriceDecimalRounding))) :
                                Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (Convert.ToDouble(_spreadBPS) * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(_spreadBPS) * 0.01), Convert.ToInt32(yieldRounding))) :
                                (Math.Round((Convert.ToDouble(_spreadBPS) * 0.01 * 0.01), Convert.ToInt32(yieldRounding)));
                            }
                            else
                            {
                                // For example, a market price of 100 and a marginSpread of 0.25
                                // give 100.25.
                                CustcleanPrice = MarketcleanPrice + marginSpread;
                            }
                        }
                        else
                        {
                            if (useBasisPointsConfig.ToUpper() != "Y" && useBasisPointsConfig.ToUpper() != "YES")
                            {
                                // For a sell, 0.25 in percent mode gives 100 × 0.9975 = 99.75.
                                CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(MarketcleanPrice)) *
                                (1 - (Convert.ToDouble(_spreadBPS) * 0.01)), Convert.ToInt32(displayPriceDecimalRounding))) :
                                Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - (Convert.ToDouble(_spreadBPS) * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y") ? (Math.Round((Convert.ToDouble(_spreadBPS) * 0.01), Convert.ToInt32(yieldRounding))) :
                                (Math.Round((Convert.ToDouble(_spreadBPS) * 0.01 * 0.01), Convert.ToInt32(yieldRounding)));
                            }
                            else
                            {
                                // For example, a market price of 100 less 0.25 gives 99.75.
                                CustcleanPrice = MarketcleanPrice - marginSpread;
                            }
                        }
                    }

                    // The manual override comes after every other client-price step, so it
                    // replaces RFQ and commission pricing.
                    CustcleanPrice = outputFlag.ToUpper() == "MANUALCOUNTERPARTY" ? Convert.ToDouble(solveUsing) : CustcleanPrice;
                    // Current yield is kept unrounded here and rounded only at output, e.g. 100 ×
                    // 5 / 99.5 = 5.02512…
                    currentYield = 100 * (htCoupon_Rate / CustcleanPrice);
                    // Accrual is worked out again here for the final client price. "PRFD" is only
                    // set further up when the bond is dirty-quoted.
                    if (calcTypDes.Trim().ToUpper().Equals("PRFD"))
                    {
                        // This branch matches both a "PRFD" set during the dirty step and a bond
                        // row whose calculation type already reads "PRFD".
                        calcTypDes = "PRFD";
                        AI_Per_Bond = 0;
                    }
                    else if (couponType.Trim().ToUpper() == "FLAT TRADING")
                    {
                        // Flat trading again gives no accrual, so the dirty and clean client
                        // prices match.
                        AI_Per_Bond = 0;
                    }
                    else
                    {
                        if (accrualYearBasis == 1)
                        {
                            // CAD bonds on exact "ACT/ACT" accrue over a 365-day year whatever the
                            // frequency, e.g. 5 × 73 / 365 = 1.0.
                            if (baseCurrency == "CAD" && basis == "ACT/ACT")
                            {
                                AI_Per_Bond = htCoupon_Rate * 100 * 0.01 * (MarketClosePrice / 365);
                            }
                            else
                            {
                                // Negative accrued days in the ex-dividend window give a negative
                                // accrual, e.g. 5 / 2 × (−5) / 182 ≈ −0.0687.
                                AI_Per_Bond = htCoupon_Rate / couponFrequencycount * 100 * 0.01 * (MarketClosePrice / port_after_YIELD_num);
                            }
                        }
                        else
                        {
                            if (baseCurrency == "CAD" && basis == "ACT/ACT")
                            {
                                AI_Per_Bond = htCoupon_Rate * 100 * 0.01 * (MarketClosePrice / 365);
                            }
                            else
                            {
                                // In the ex-dividend window this also turns negative, e.g. 5 ×
                                // (−5) / 365 ≈ −0.0685.
                                AI_Per_Bond = htCoupon_Rate * 100 * 0.01 * (MarketClosePrice / accrualYearBasis);
                            }
                        }
                    }
                    // Dirty-quoted bonds report their target with this accrual added back.
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        TargetCoverPrice = TargetCoverPrice + AI_Per_Bond;
                    }

                    // The dirty price uses the unrounded accrual. AI_Per_Bond is only rounded to
                    // the yield decimals afterwards.
                    dirtyPrice = CustcleanPrice + AI_Per_Bond;
                    // clientDirtyPrice is what the dirty-price output reports. For example, 99.5 +
                    // 1.2534 gives 100.7534 before it is formatted to the price decimals.
                    clientDirtyPrice = dirtyPrice;
                    // With the default of 8 decimals, 1.234567891 becomes 1.23456789.
                    AI_Per_Bond = Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                    // AI_Factor keeps the rounded per-100 accrual for the AI factor output.
                    AI_Factor = AI_Per_Bond;
                    // The cash accrued interest uses the rounded AI per 100 times nominal / 100.
                    accruedInterestAmount = Math.Round(AI_Per_Bond * nominalAmount / 100, displayDecimalRounding, MidpointRounding.AwayFromZero);
                    oCommon.LogDebugMessage("Days Accrued : " + MarketClosePrice.ToString() +
                    "| AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());
                    // daysAccrued is the reported day count, taken from MarketClosePrice.
                    daysAccrued = MarketClosePrice;
                    oCommon.LogDebugMessage("Next Refix Date : " + Core_Date.PelroRioDate(nextRefixDate));

                    // Yields to call and put are worked out only when there is no refix date, or
                    // when the call or put falls after the last coupon and on or before the refix.
                    // Preferred types are excluded.
                    if (((Core_Date.PelroRioDate(Convert.ToDateTime(nextRefixDate)) == "01-Jan-1900") ||
                    ((Convert.ToDateTime(nextCallDate) <= Convert.ToDateTime(nextRefixDate)) && (Convert.ToDateTime(nextCallDate) > Convert.ToDateTime(lastCouponDate))) ||
                    ((Convert.ToDateTime(nextPutDate) <= Convert.ToDateTime(nextRefixDate)) && (Convert.ToDateTime(nextPutDate) > Convert.ToDateTime(lastCouponDate)))) &&
                    !calcTypDes.Trim().ToUpper().Equals("PRFD"))
                    {
                        // dtNextCallDate is filled with copies of the selected coupon rows,
                        // alongside dtRuleMaster.
                        DataTable dtNextCallDate = new DataTable { TableName = "YTM" };
                        string strLastRefixDate = string.Empty;
                        double[] arrstrPeriodYears = null, arrstrNoOfCpn = null;
                        double[] htLpxCouponAmount = null, arrCouponResetDates = null;
                        // arrYTM_PVSum and arrYTM_Aux stay null here and are passed to both yield
                        // routines as they are.
                        double[] arrYTM_PVSum = null, arrYTM_Aux = null;

                        // The refix date passed to the yield routines is the 1900 placeholder, and
                        // the refix flag is false.
                        strLastRefixDate = "01-Jan-1900";
                        bool blnSWORefixExists = false;
                        // dtRuleSchedule is a shared field loaded for the product, and the date
                        // filters below read it.
                        dtRuleSchedule = oDBFunctions.GetRuleMasterAndSchedule(productID);
                        // Settling on a coupon date drops the first schedule row, so that coupon
                        // is not counted as a future cash flow. The schedule must be ordered with
                        // that coupon first.
                        if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(nextCouponDate))
                        {
                            // An empty schedule makes Rows[0] throw here, which the catch logs and
                            // rethrows.
                            DataRow drDelete = dtRuleSchedule.Rows[0];
                            dtRuleSchedule.Rows.Remove(drDelete);
                        }
                        // With no rows left, the local arrays stay null and the schedule filters
                        // below find nothing, so no yield routine is called.
                        if (dtRuleSchedule.Rows.Count > 0)
                        {
                            // This keeps coupon rows starting on or after the last coupon. The
                            // comparison uses the date text as written into the filter.
                            DataRow[] _rowsNew = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "'");
                            // Clone copies only the table structure, so both tables start empty
                            // and then receive copies of the selected rows.
                            dtRuleMaster = dtRuleSchedule.Clone();
                            dtNextCallDate = dtRuleSchedule.Clone();
                            // Each selected row is copied by its value list into both tables, and
                            // AcceptChanges marks it as unchanged.
                            foreach (DataRow dr1 in _rowsNew)
                            {
                                dtRuleMaster.Rows.Add(dr1.ItemArray);
                                dtRuleMaster.AcceptChanges();
                                dtNextCallDate.Rows.Add(dr1.ItemArray);
                                dtNextCallDate.AcceptChanges();
                            }

                            // arrAmortizingRate is a shared array. Array.Resize keeps existing
                            // entries up to the new length, so entries that the fixed-coupon loop
                            // below does not reset keep their earlier values.
                            Array.Resize(ref arrAmortizingRate, dtRuleMaster.Rows.Count);
                            Array.Resize(ref arrstrNoOfCpn, dtRuleMaster.Rows.Count);
                            Array.Resize(ref arrstrPeriodYears, dtRuleMaster.Rows.Count);
                            for (int intRow = 0; intRow < dtRuleMaster.Rows.Count; intRow++)
                            {
                                // A blank RS_Misc3 falls back to the bond's coupon frequency for
                                // that period.
                                if (dtRuleMaster.Rows[intRow]["RS_Misc3"].ToString() == "")
                                {
                                    // For example, a blank RS_Misc3 on a quarterly bond gives 4
                                    // coupons per year for that period.
                                    arrstrNoOfCpn[intRow] = couponFrequencycount;
                                }
                                else
                                {
                                    arrstrNoOfCpn[intRow] = Convert.ToInt32(dtRuleMaster.Rows[intRow]["RS_Misc3"]);
                                }
                            }

                            // When the filter leaves no coupon rows, the arrays have length 0 and
                            // this block is skipped.
                            if (dtRuleMaster.Rows.Count > 0)
                            {
                                Array.Resize(ref arrCouponResetDates, dtRuleMaster.Rows.Count);
                                Array.Resize(ref htLpxCouponAmount, dtRuleMaster.Rows.Count);
                                for (int intRow = 0; intRow < dtRuleMaster.Rows.Count; intRow++)
                                {
                                    // These are the accrual days of each schedule period under the
                                    // bond's basis.
                                    arrCouponResetDates[intRow] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[intRow]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[intRow]["Period End Date"]),basis, Convert.ToDateTime(perpDate));
                                    if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                    {
                                        for (int intCount = 0; intCount < dtRuleMaster.Rows.Count; intCount++)
                                        {
                                            // Fixed coupons take their cash amount from RS_Misc2
                                            // as a percent of face. Only the row-0 coupon type
                                            // decides this for all rows.
                                            htLpxCouponAmount[intCount] = Convert.ToDouble(dtRuleMaster.Rows[intCount]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                        }
                                    }
                                }
                                for (int intCount = 0; intCount < dtRuleMaster.Rows.Count; intCount++)
                                {
                                    // Fixed coupons get an amortising rate of 0 for every period.
                                    // Other coupon types leave the array as it was after resizing.
                                    if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                    {
                                        arrAmortizingRate[intCount] = 0;
                                    }
                                }
                            }
                        }
                        // Yield to call needs both a real call date and a call price that is
                        // neither blank nor "0". Otherwise it is "NA".
                        if ((Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-1900") &&
                        (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-00") && (nextCallPrice != "0") && (nextCallPrice != ""))
                        {
                            oCommon.LogDebugMessage("Next Call date : " + Core_Date.PelroRioDate(nextCallDate) +
                            "| Next Call price : " + dtBondData.Rows[0]["Next_Call_Price"].ToString());
                            if ((Core_Date.PelroRioDate(Convert.ToDateTime(nextRefixDate)) == "01-Jan-1900") ||
                            ((Convert.ToDateTime(nextCallDate) <= Convert.ToDateTime(nextRefixDate)) && (Convert.ToDateTime(nextCallDate) > Convert.ToDateTime(lastCouponDate))))
                            {
                                // When whole coupon periods end by the call date and a period
                                // spans it, the days to the next coupon are passed as computed.
                                // When a period merely starts by then, the days from settlement to
                                // the call date are passed instead.
                                if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length != 0 &&
                                    dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] < '" +
                                    Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) + "' and [Period End Date] >= '" +
                                    Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) + "'  ").Length != 0)
                                {
                                    // GetYieldToCall gets the period day counts, coupon counts and
                                    // amounts, the coupon rate, the days to the next coupon, the
                                    // accrued days, the clean client price and the year basis. Its
                                    // result comes back through yieldToCall, which the output
                                    // formats.
                                    GetYieldToCall(ref arrCouponResetDates, ref arrstrNoOfCpn, perpDate, ref htLpxCouponAmount, arrYTM_PVSum, arrYTM_Aux, htCoupon_Rate, ref YTC, ref yieldToCall, HighiestPrice,
                                    MarketClosePrice, CustcleanPrice, accrualYearBasis, Convert.ToDateTime(strLastRefixDate), blnSWORefixExists, Convert.ToDateTime(settlementDate));
                                }
                                else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" +
                                lastCouponDate + "' AND [Period Start Date] <= '" + nextCallDate + "'  ").Length != 0 &&
                                    dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] < '" +
                                    Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) + "' and [Period End Date] >= '" +
                                    Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) + "'  ").Length != 0)
                                {
                                    double varCount = 0;
                                    // These are the days from settlement to the call date under
                                    // the bond's basis, taken as a whole number.
                                    varCount = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCallDate), basis, Convert.ToDateTime(perpDate)));

                                    GetYieldToCall(ref arrCouponResetDates, ref arrstrNoOfCpn, perpDate, ref htLpxCouponAmount, arrYTM_PVSum, arrYTM_Aux, htCoupon_Rate, ref YTC, ref yieldToCall, varCount,
                                    MarketClosePrice, CustcleanPrice, accrualYearBasis, Convert.ToDateTime(strLastRefixDate), blnSWORefixExists, Convert.ToDateTime(settlementDate));
                                }
                                else
                                {
                                    // bidYield is set to 0 and YTCtext is not touched, so the
                                    // call-yield output depends on the value that field already
                                    // holds.
                                    bidYield = 0;
                                }
                            }
                            else
                            {
                                // A call after the refix date is not computed and reports "NC".
                                YTCtext = "NC";
                            }
                        }
                        else
                        {
                            YTCtext = "NA";
                        }

                        // Yield to put needs a real put date and a put price that is not blank.
                        // Unlike the call test, "0" is not excluded.
                        if ((Core_Date.PelroRioDate(Convert.ToDateTime(nextPutDate)) != "01-Jan-1900") && (nextPutPrice != ""))
                        {
                            oCommon.LogDebugMessage("Next Put Date : " + Core_Date.PelroRioDate(nextPutDate) + "| Next Put Price : " + dtBondData.Rows[0]["Next_Put_Price"].ToString());
                            if ((Core_Date.PelroRioDate(Convert.ToDateTime(nextRefixDate)) == "01-Jan-1900") ||
                            ((Convert.ToDateTime(nextPutDate) <= Convert.ToDateTime(nextRefixDate)) && (Convert.ToDateTime(nextPutDate) > Convert.ToDateTime(lastCouponDate))))
                            {
                                // Unlike the call test, the put tests check only the period-end
                                // and period-start filters, without requiring a period that spans
                                // the put date.
                                if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextPutDate + "'  ").Length != 0)
                                {
                                    // The days to the next coupon are passed as computed, and the
                                    // result comes back through yieldToPut.
                                    GetYieldToPut(ref arrCouponResetDates, ref arrstrNoOfCpn, perpDate, ref htLpxCouponAmount, arrYTM_PVSum, arrYTM_Aux, htCoupon_Rate, ref YTP, ref yieldToPut, HighiestPrice,
                                    MarketClosePrice, CustcleanPrice, accrualYearBasis, Convert.ToDateTime(strLastRefixDate), blnSWORefixExists, Convert.ToDateTime(settlementDate));
                                }
                                else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextPutDate + "'  ").Length != 0)
                                {
                                    double varCount = 0;
                                    // The day count from settlement to the put date is taken as a
                                    // whole number through Convert.ToInt32, which rounds halves to
                                    // even.
                                    varCount = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextPutDate), basis, Convert.ToDateTime(perpDate)));

                                    GetYieldToPut(ref arrCouponResetDates, ref arrstrNoOfCpn, perpDate, ref htLpxCouponAmount, arrYTM_PVSum, arrYTM_Aux, htCoupon_Rate, ref YTP, ref yieldToPut, varCount,
                                    MarketClosePrice, CustcleanPrice, accrualYearBasis, Convert.ToDateTime(strLastRefixDate), blnSWORefixExists, Convert.ToDateTime(settlementDate));
                                }
                                else
                                {
                                    // YTPtext is not touched here, so the put-yield output depends
                                    // on the value that field already holds.
                                    bidYield = 0;
                                }
                            }
                            else
                            {
                                YTPtext = "NC";
                            }
                        }
                        else
                        {
                            YTPtext = "NA";
                        }
                    }
                    else
                    {
                        // Outside the yield window, "NA" means there is no call or put date and no
                        // price. Any other case is reported as "NC".
                        if ((Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) == "01-Jan-1900") && String.IsNullOrEmpty(nextCallPrice))
                        {
                            YTCtext = "NA";
                        }
                        else
                        {
                            YTCtext = "NC";
                        }

                        if ((Core_Date.PelroRioDate(Convert.ToDateTime(nextPutDate)) == "01-Jan-1900") && String.IsNullOrEmpty(nextPutPrice))
                        {
                            YTPtext = "NA";
                        }
                        else
                        {
                            YTPtext = "NC";
                        }

                    }

                    // The cost is recomputed with the final client price and the computed accrued
                    // amount, e.g. 1,000,000 × 99.5 / 100 + 12,500 = 1,007,500.
                    customerCost = nominalAmount * CustcleanPrice / 100 + accruedInterestAmount;
                    // The quanto cost uses the final cost, e.g. 1,007,500 at a rate of 0.75 gives
                    // 755,625.
                    customerCostQuanto = customerCost * quantoFXRate;

                    // Current yield and the call and put yields share the yield display decimals
                    // in this pattern, e.g. 4 gives "{0:f4}".
                    string ct_prc_Format = "{0:f" + yieldDisplayDecimalRounding + "}";
                    string prc_Format = "{0:f" + displayPriceDecimalRounding + "}";
                    string spread_Format = "{0:f" + SpreadRounding_BondCalc + "}";
                    string amt_Format = "{0:f" + displayDecimalRounding + "}";

                    if ((BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N"))
                    {
                        marginSpread = (marginSpread / 100);
                        if (outputFlag.ToUpper() == "COMMISSION")
                        {
                            solveUsing = (Convert.ToDouble(solveUsing) / 100).ToString();
                        }
                    }
                    if (isPctParQuoted != "N")
                    {
                        outCustomerCleanPrice = String.Format(prc_Format, CustcleanPrice).ToString();
                        outDirtyPrice = String.Format(prc_Format, clientDirtyPrice).ToString();
                        outTargetCoverPrice = String.Format(prc_Format, TargetCoverPrice).ToString();
                    }
                    else
                    {
                        outCustomerCleanPrice = String.Format(prc_Format, (CustcleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outDirtyPrice = String.Format(prc_Format, (clientDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                        outTargetCoverPrice = String.Format(prc_Format, (TargetCoverPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    }

                    oCommon.LogDebugMessage("Spread : " + marginSpread.ToString());
                    if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                    {
                        oCommon.LogDebugMessage("Target Interbank Price : " + outTargetCoverPrice);
                        oCommon.LogDebugMessage(" Client Dirty Price : " + outDirtyPrice);
                    }
                    else
                    {
                        oCommon.LogDebugMessage("Ind. Client Price : " + outCustomerCleanPrice);
                        oCommon.LogDebugMessage("Client Dirty Price : " + outDirtyPrice);
                    }
                    // Unlike the prematured path, the AI factor here is the computed accrual
                    // rounded to the yield decimals.
                    outAIFactor = AI_Factor.ToString();
                    outNominal = String.Format(amt_Format, Math.Round(nominalAmount, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    // For example, a spread of 0.5 prints as 50.00 with 2 spread decimals.
                    outMarginSpread = String.Format(spread_Format, (marginSpread * 100)).ToString();
                    oCommon.LogDebugMessage("Spread : " + outMarginSpread);
                    // Preferred types show "NC" for days accrued. Other bonds show the raw day
                    // count, which can be negative in the ex-dividend window.
                    outDaysAccrued = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : daysAccrued.ToString();
                    // Current yield is rounded away from zero to the yield display decimals, e.g.
                    // 5.02512 with 4 decimals gives 5.0251.
                    outCurrentYield = String.Format(ct_prc_Format, Math.Round(currentYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero));
                    // The yield to maturity is not computed on this path and reports "NC".
                    outYTM = "NC";
                    // A yield is formatted only when its text flag is not "NA" or "NC".
                    outYTC = ((YTCtext == "NA") | (YTCtext == "NC")) ? YTCtext : String.Format(ct_prc_Format, Math.Round(yieldToCall, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero).ToString());
                    outYTP = ((YTPtext == "NA") | (YTPtext == "NC")) ? YTPtext : String.Format(ct_prc_Format, Math.Round(yieldToPut, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero).ToString());
                    // A bond with no workout date shows "NA" for the conversion yield, and "NC"
                    // otherwise.
                    outYTConv = (dtBondData.Rows[0]["Workout_Date"].ToString() == "") ? "NA" : "NC";
                    // On this path the margin output reads marginAmount1, the cash margin, scaled
                    // by the factor when the bond is sinkable.
                    if (sinkableYN == "Y")
                    {
                        // For example, a cost of 1,007,500 with a factor of 0.8 is reported as
                        // 806,000.
                        outCustomerCost = String.Format(amt_Format, Math.Round((customerCost * sinkingFund), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outMarginAmount = String.Format(amt_Format, Math.Round((marginAmount1 * sinkingFund), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outCustomerCostQuanto = String.Format(amt_Format, Math.Round((customerCostQuanto * sinkingFund), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        // Preferred types report "NC" for accrued interest even when they are
                        // sinkable.
                        outAccruedInterest = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : String.Format(amt_Format, Math.Round((accruedInterestAmount * sinkingFund), displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        outCustomerCost = String.Format(amt_Format, Math.Round((customerCost), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outMarginAmount = String.Format(amt_Format, Math.Round((marginAmount1), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outCustomerCostQuanto = String.Format(amt_Format, Math.Round((customerCostQuanto), displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outAccruedInterest = calcTypDes.Trim().ToUpper().Equals("PRFD") ? "NC" : String.Format(amt_Format, Math.Round((accruedInterestAmount), displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    outModifiedDuration = "NC"; outConvexity = "NC";

                    oCommon.LogDebugMessage("CALCULATION COMPLETED\n");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The error message carries the product ID and the exception text.
                oCommon.LogErrorMessage("Error in GetAIAndCurrentYieldBasedOnGivenInputs for Note_MasterID : " + productID + ". Please Verify Instrument Data. " + ex.Message);
                // The exception goes on to the caller after logging, and the finally block still
                // runs.
                throw ex;
            }
            finally
            {
                // These shared fields are cleared after every call, so the same instance needs
                // them set again before another calculation.
                oConfigs = null;
                oDBFunctions = null;
                oCommon = null;
            }
        }
    }
}
