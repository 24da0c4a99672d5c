/*
 * Prices one client bond quote: it loads per-entity settings and the bond's stored row, derives
 * market, client and cover prices from a margin spread, then turns them into yields, accrued
 * interest, duration, convexity and cash figures. Everything runs through one long method that
 * writes into instance fields and finally formats those fields into ref string outputs. Matured
 * bonds take a short branch that reports stored accrued interest and marks yields NC. Other bonds
 * are checked field by field, and their coupon schedule becomes period-length, frequency and
 * coupon arrays that feed the class's yield, duration, convexity and call, put and workout
 * routines. The configuration and database helpers are set to null when the method ends.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {
        /// <summary>
        /// Builds a client quote for one bond and writes every result as a formatted string into
        /// the ref parameters. It returns false with outWarningMsg set when stored bond or schedule
        /// data is missing or inconsistent, and true when the quote is built. Any exception is
        /// logged and rethrown. Results are held in instance fields, so one instance must not run
        /// two quotes at once.
        /// </summary>
        private bool GetQuote(string _productID, string _baseCurrency, string _templateID, string _settlementDate, Double _nominalAmount, string _bankBaseCurrency, string _callDays, string _assumedRate, string _repoRate, string _customerBuySell,
                          string orderType, string _perpCheck, string _discountMargin, string _spreadBPS, string _interBankLimitPrice, string EntityID, string _quantoFXRate, ref string outYield, ref string outCurrentYield,
                          ref string outCleanPrice, ref string outDirtyPrice, ref string outYTWCallalbe, ref string outStripYield,
                          ref string outCustomerCost, ref string outMarginSpread, ref string outMarginAmount, ref string outCustomerCleanPrice, ref string outMarketCleanPrice, ref string outMarketDirtyPrice,
                          ref string outAccruedInterest, ref string outYTN, ref string outYTM, ref string outYTP, ref string outMarketYield, ref string outModifiedDuration,
                          ref string outConvexity, ref string outMarginPrice, ref string outTargetCoverPrice, ref string outPriceRounding, ref string outYieldRounding, ref Double outMaxSpread, ref Double outMinSpread, ref string outNominal, ref string outDaysAccrued,
                          ref string outAIFactor, ref string outWarningMsg)
        {
            // The logger is made per call and tagged with the module name and the entity, so every
            // debug line of one quote goes to that entity's log. EntityID is used here only as
            // text. It is parsed as an integer inside the try block, so a non-numeric entity fails
            // through the catch and is logged there.
            Logger logger = InitializeLogger("BOND_CALCULATION", EntityID);

            logger.LogDebugMessage("CALCULATION STARTED");
            // The parameters are copied into instance fields, and from here on only the fields are
            // read. Several are rewritten later: baseCurrency and bankBaseCurrency fall back to
            // the bond's currency, settlementDate falls back to the server date, and nominalAmount
            // is multiplied by face value for bonds not quoted as a percent of par. The values
            // used can therefore differ from what the caller sent.
            baseCurrency = _baseCurrency;
            settlementDate = _settlementDate;
            nominalAmount = _nominalAmount;
            productID = _productID;
            templateID = _templateID;
            bankBaseCurrency = _bankBaseCurrency;
            callDays = _callDays;
            assumedRate = (_assumedRate == "") ? "0" : _assumedRate;
            repoRate = (_repoRate == "") ? "0" : _repoRate;
            perpCheck = _perpCheck;
            customerBuySell = _customerBuySell;
            // An empty or "0" FX rate keeps the value the field already held, so a zero rate is
            // never applied.
            quantoFXRate = ((_quantoFXRate == "") | (_quantoFXRate == "0")) ? quantoFXRate : Convert.ToDouble(_quantoFXRate);

            discountMargin = Convert.ToDouble(_discountMargin);
            interBankLimitPrice = Convert.ToDouble(_interBankLimitPrice);

            // These locals hold defaults for the full pricing path: semiannual frequency, not
            // sinkable, a sinking fund factor of 1, a 365-day year and one period per year. Each
            // is replaced from the bond row or the schedule before that path reads it. On the
            // matured-bond path strSinkable is read from the row, but sinkFundFactor stays 1.
            double dblCurrentCoupon = 0;
            string couponFrequency = "SEMIANNUAL";
            string strSinkable = "N";
            double sinkFundFactor = 1;
            double spreadPercentPrice = 0;
            double dblMarginPrice = 0.0;
            double dblDIY = 365;
            double dblYield = 0;
            double dblCurrentYield = 0;
            double dblStripYield = 0;
            double dblYTC = 0;
            double dblYTConvention = 0;
            double dblYTP = 0;
            double dblCustomerCleanPrice = 0;
            double dblMarketCleanPrice = 0;
            double dblTargetCoverPrice = 0;
            double dblDirtyPrice = 0;
            // ACTACTFreq is the number of coupon periods per year. It divides the annual coupon in
            // ACT/ACT accrual, picks the month step used to build period dates, and fills any
            // empty per-row frequency taken from the schedule.
            int ACTACTFreq = 1;

            try
            {
                // Every per-entity setting is loaded before any price is touched. EntityID must
                // parse as an integer or this throws at once.
                callableBondValueConfig = oConfigs.GetCallableBondConfig(Convert.ToInt32(EntityID));
                firstCouponDiscountConfig = oConfigs.GetFirstCouponDiscountConfig(Convert.ToInt32(EntityID));
                firstCouponTypeConfig = oConfigs.GetFirstCouponTypeConfig(Convert.ToInt32(EntityID));
                restCouponDiscountConfig = oConfigs.GetRestCouponDiscountConfig(Convert.ToInt32(EntityID));
                nextCouponDiscountConfig = oConfigs.GetNextCouponDiscountConfig(Convert.ToInt32(EntityID));
                SGDCaseConfig = oConfigs.GetSGDCaseConfig(Convert.ToInt32(EntityID));
                advancedSpreadRulesConfig = oConfigs.GetAdvacnedSpreadRulesConfig(Convert.ToInt32(EntityID));
                userGroupSpreadSetupConfig = oConfigs.GetUserGroupSpreadSetupConfig(Convert.ToInt32(EntityID));
                ELNSpreadSetupConfig = oConfigs.GetELNSpreadSetupConfig(Convert.ToInt32(EntityID));
                yieldDisplayDecimalRounding = oConfigs.GetDisplayYieldDecimalRoundingConfig(Convert.ToInt32(EntityID));
                perpDateConfig = oConfigs.GetPerpetualSettlementDateConfig(Convert.ToInt32(EntityID));
                useBasisPointsConfig = oConfigs.UseSpreadFromInputConfig(Convert.ToInt32(EntityID));
                spreadPercentOfPriceConfig = oConfigs.UseSpreadAsPercentConfig(Convert.ToInt32(EntityID));
                useDefaultAsBankBaseCcy = oConfigs.GetBankBaseCcyConfig(Convert.ToInt32(EntityID));
                BidAskSpread_BPS_YesNoConfig = oConfigs.GetBidAskSpread_BPS_YesNoConfig(Convert.ToInt32(EntityID));
                // The spread rounding setting is used twice: once to round the typed spread just
                // below, and again to build the format string for the reported spread. Both
                // therefore show the same number of decimals.
                SpreadRounding_BondCalc = oConfigs.GetSpreadRounding_BondCalc(Convert.ToInt32(EntityID));

                // A typed spread is rounded to the entity's spread precision, away from zero, and
                // turned back into text before anything reads it. For example, "25.456" with
                // precision 2 becomes "25.46", and the rounded text is also what the debug log
                // shows later. A null or empty spread is left alone, and the next step turns it
                // into a zero margin.
                _spreadBPS = string.IsNullOrEmpty(_spreadBPS) ? _spreadBPS : Math.Round(Convert.ToDouble(_spreadBPS), SpreadRounding_BondCalc, MidpointRounding.AwayFromZero).ToString();
                // Input spread is divided by 100 at this point. For example, an input of 25 gives
                // 0.25; the step at 95 may multiply it back.
                marginSpread = string.IsNullOrEmpty(_spreadBPS) ? 0 : (Convert.ToDouble(_spreadBPS) / 100);

                // With an empty product ID, the cash rounding, price rounding and template name
                // are not reloaded. They keep whatever this instance last held, and the bond
                // lookup below receives an empty ID.
                if (productID != "")
                {
                    // Cash rounding comes from the currency when one is stored. Otherwise it falls
                    // back to the entity's price rounding. Display price rounding always uses the
                    // entity value.
                    if (!oDBFunctions.GetDecimalRoundingBasedOnCurrency(baseCurrency, ref displayDecimalRounding))
                    {
                        displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                    }
                    // The template code found here goes to the bond-data lookup. On the full path
                    // it also switches on the preference-share rules for accrued interest, cash
                    // flows and strip yield.
                    templateName = oDBFunctions.GetTemplateCodeFromTemplateID(templateID);
                    displayPriceDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                }

                // With the bid/ask basis-point setting at "N", the division by 100 is undone.
                // marginSpread then equals the typed input, for example 25.
                if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N")
                {
                    // A setting other than N, Y or YES keeps the divided spread both for pricing
                    // and for the reported spread, so a typed 25 is priced and shown as 0.25. For
                    // Y or YES the divided value is used for pricing and multiplied back only
                    // after the prices are done.
                    marginSpread = marginSpread * 100;
                }

                // Three empty filters and the template name go to the lookup. The returned table
                // is kept in an instance field, and its first row is the only source of bond terms
                // for the rest of the quote; the full path also edits that row in memory.
                dtBondData = oDBFunctions.GetBondData(productID, "", "", "", "", templateName);
                // Only the first row of the bond data is read throughout. An empty result throws
                // here, before any calculation starts.
                logger.LogDebugMessage("ISIN : " + dtBondData.Rows[0]["ISIN"].ToString());

                #region Prematured Ind Section
                // Matured bonds take a short path: the stored accrued interest replaces any
                // day-count work, every yield and risk figure is reported as "NC", and the method
                // returns before the schedule checks below.
                if ((dtBondData.Rows[0]["Prematured_YN"] == null ? "" : dtBondData.Rows[0]["Prematured_YN"].ToString()).ToUpper() == "Y")
                {
                    outYTWCallalbe = "NC";
                    outYield = "NC";
                    outYTN = "NC";
                    outStripYield = "NC";
                    outYTM = "NC";
                    outYTP = "NC";
                    outMarketYield = "NC";
                    // AccruedInt holds accrued interest per 100 of face as text. It is parsed
                    // again at each use, so a non-numeric stored value throws at its first
                    // arithmetic use and the quote fails through the catch block.
                    string AccruedInt = string.Empty;
                    // A missing stored accrued interest counts as zero, so matured bonds with no
                    // accrual still price.
                    AccruedInt = (dtBondData.Rows[0]["Accrued_Int"] == null ? "" : dtBondData.Rows[0]["Accrued_Int"].ToString());
                    if (AccruedInt == "")
                    {
                        AccruedInt = "0";
                    }
                    // Misc5 holds the rounding precision for prices and yields. An empty value
                    // means 8 decimals.
                    if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                    {
                        // yieldRounding stays text and goes through Convert.ToInt32 at every
                        // Math.Round that uses it. It must be a whole number from 0 to 15, the
                        // range Math.Round accepts for a double, or that rounding throws.
                        yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                    }
                    else
                    {
                        yieldRounding = "8";
                    }
                    // The full path refuses an empty face value, but this matured path defaults it
                    // to 100. It also defaults sinkable to N and the price type to CLEAN, so a
                    // sparsely filled matured bond still prices.
                    faceValue = dtBondData.Rows[0]["Face_Value"].ToString() == "" ? "100" : dtBondData.Rows[0]["Face_Value"].ToString();
                    strSinkable = dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString();
                    strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "" ? "CLEAN" : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                    // Par_Quoted is read here with no default, so an empty value is treated like
                    // Y: prices are taken as already being a percent of par.
                    isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString();

                    // A par_Quoted value other than "N" means prices are already a percent of par
                    // and are used as stored.
                    if (isPctParQuoted != "N")
                    {
                        double dblBidPrice = 0.0;
                        if (dtBondData.Rows[0]["Bid_Price"].ToString() != "")
                        {
                            dblBidPrice = Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString());
                        }
                        // A client buy is priced off the stored ask, and any other value of
                        // customerBuySell off the bid. A missing price becomes 0, which gives a
                        // zero client price and, with a non-zero coupon, an infinite current
                        // yield.
                        if (customerBuySell.ToUpper() == "BUY")
                        {
                            MarketcleanPrice = dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString());
                        }
                        else
                        {
                            MarketcleanPrice = dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString());
                        }

                        // Redemption value is parsed here with no empty check, so an empty
                        // Redem_Val throws FormatException and the quote fails through the catch.
                        redemptionValue = Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString());
                    }
                    else
                    {
                        double dblBidPrice = 0.0;
                        if (dtBondData.Rows[0]["Bid_Price"].ToString() != "")
                        {
                            // When the bond is not quoted as a percent of par, prices are per unit
                            // of face and are turned into percent of face. For example, an ask of
                            // 990 on face 1000 becomes 99.
                            dblBidPrice = Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()) / Convert.ToDouble(faceValue);
                        }
                        if (customerBuySell.ToUpper() == "BUY")
                        {
                            MarketcleanPrice = dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0 : (Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString()) / Convert.ToDouble(faceValue) * 100);
                        }
                        else
                        {
                            MarketcleanPrice = dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0 : (Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()) / Convert.ToDouble(faceValue) * 100);
                        }
                        // The limit price is turned into percent of face like the market price, so
                        // the spread arithmetic below compares like with like. For example, a
                        // limit of 1005 on face 1000 becomes 100.5.
                        interBankLimitPrice = interBankLimitPrice / Convert.ToDouble(faceValue) * 100;
                        // Redemption is also put per 100 of face, so 1000 on face 1000 becomes
                        // 100. A stored face value of "0" is not caught on this path, and the
                        // double divisions give infinity or NaN instead of throwing.
                        redemptionValue = Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString()) / Convert.ToDouble(faceValue) * 100;
                        // Nominal is turned from a number of bonds into a face amount, for example
                        // 10 bonds × 1000 = 10000. The later nominal × price / 100 terms then give
                        // cash.
                        nominalAmount = nominalAmount * Convert.ToDouble(faceValue);
                    }

                    // Dirty-quoted market and limit prices have accrued interest taken off here.
                    // All spread arithmetic below works on clean prices.
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        // For example, a dirty ask of 101.25 with stored accrued interest of 1.25
                        // gives a clean market price of 100. The stored accrued figure is used as
                        // it is, with no day count.
                        MarketcleanPrice = MarketcleanPrice - Convert.ToDouble(AccruedInt);

                        // Only a limit order has a limit price to clean. For market orders,
                        // interBankLimitPrice is not read again on this path.
                        if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                        {
                            interBankLimitPrice = interBankLimitPrice - Convert.ToDouble(AccruedInt);
                        }
                    }

                    // For a limit order the client's target price is given, and the interbank
                    // cover price is found by backing the spread out of it.
                    if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper().Trim() == "LIMITORDER")
                    {
                        // For limit orders the client clean price is the limit price itself and is
                        // not marked up. The value worked out is spreadPercentPrice, the cover
                        // price.
                        CustcleanPrice = interBankLimitPrice;
                        if (customerBuySell.ToString().ToUpper() == "BUY")
                        {
                            // The test is true when the basis-point setting is neither Y nor YES,
                            // in any letter case. Only then are the two multiplied forms used, and
                            // the percent-of-price setting picks between them.
                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    // A percent spread is backed out by division. For example,
                                    // with marginSpread 0.5 a client price of 100.5 gives a cover
                                    // price of 100.5 / 1.005 = 100.
                                    spreadPercentPrice = Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 + ((marginSpread) * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    // Without the percent setting, the spread is read as basis
                                    // points of price: 0.01 × 0.01 per unit. 50 bp on a client
                                    // price of 100.5 gives 100.5 / 1.005 = 100.
                                    spreadPercentPrice = Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 + ((marginSpread) * 0.01 * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                // With the basis-point-input setting, the spread is taken as price
                                // points and subtracted, so 100.5 − 0.5 = 100.
                                spreadPercentPrice = Math.Round(Convert.ToDouble(CustcleanPrice) - marginSpread, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    // On a client sell the bank pays less, so the spread is backed
                                    // out with (1 − s). With marginSpread 0.5, 99.5 / 0.995 = 100.
                                    spreadPercentPrice = Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 - ((marginSpread) * .01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    // This is the basis-point form on a client sell. For example,
                                    // 50 bp on a client price of 99.5 gives 99.5 / (1 − 0.005) =
                                    // 100.
                                    spreadPercentPrice = Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 - ((marginSpread) * 0.01 * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                // Price points are added back on a sell, so a client price of 99.5
                                // with a 0.5 spread gives a cover price of 100.
                                spreadPercentPrice = Math.Round(Convert.ToDouble(CustcleanPrice) + marginSpread, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                        }

                    }
                    else
                    {
                        // For market orders the client price is the market price marked up for a
                        // buy, for example 100 × 1.005 = 100.5 at marginSpread 0.5.
                        if (customerBuySell.ToString().ToUpper() == "BUY")
                        {
                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + ((marginSpread) * .01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    // This is the basis-point form on a client buy. For example,
                                    // 50 bp on a market price of 100 gives 100 × 1.005 = 100.5,
                                    // rounded to the bond's precision.
                                    CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + ((marginSpread) * .01 * .01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                // The price-point form adds the spread directly and is not
                                // rounded, unlike the two multiplied forms. For example, 100 + 0.5
                                // gives 100.5.
                                CustcleanPrice = MarketcleanPrice + marginSpread;
                            }
                        }
                        else
                        {
                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    // These sell-side roundings pass no midpoint mode, so
                                    // Math.Round uses banker's rounding (to even) here. The buy
                                    // side rounds away from zero.
                                    CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - ((marginSpread) * .01)), Convert.ToInt32(yieldRounding));
                                }
                                else
                                {
                                    // For example, 50 bp on a market price of 100 gives the client
                                    // 100 × (1 − 0.005) = 99.5.
                                    CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - ((marginSpread) * .01 * .01)), Convert.ToInt32(yieldRounding));
                                }
                            }
                            else
                            {
                                // On a sell the price points are subtracted without rounding, so
                                // 100 − 0.5 gives 99.5.
                                CustcleanPrice = MarketcleanPrice - marginSpread;
                            }
                        }
                    }
                    // Margin per 100 of face uses the cover price for limit orders and the market
                    // price otherwise.
                    if (orderType.ToString().ToUpper() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                    {
                        if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                        {
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                            {
                                // For example, a spread of 0.5 at a cover price of 100 on face 100
                                // gives 0.5 / 100 × 100 × 100 / 100 = 0.5 per 100.
                                dblMarginPrice = Math.Round((((Convert.ToDouble(marginSpread) / 100) * spreadPercentPrice) * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // This is the basis-point form of the margin. For example, 50 bp
                                // on a cover price of 100 with face 100 gives 50 × 0.0001 × 100 ×
                                // 100 / 100 = 0.5.
                                dblMarginPrice = Math.Round((((Convert.ToDouble(marginSpread) * 0.01 * 0.01) * spreadPercentPrice) * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            // With price-point spreads the spread itself is the margin per 100. It
                            // is not scaled by price or by face value.
                            dblMarginPrice = marginSpread;
                        }
                    }
                    else
                    {
                        if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                        {
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                            {
                                // This is the same as the limit-order form but uses the market
                                // price. For example, 0.5 on a market price of 98 with face 100
                                // gives 0.49.
                                dblMarginPrice = Math.Round((((Convert.ToDouble(marginSpread) / 100) * MarketcleanPrice) * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dblMarginPrice = Math.Round(((Convert.ToDouble(marginSpread) * 0.01 * 0.01) * MarketcleanPrice) * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            dblMarginPrice = marginSpread;
                        }
                    }

                    // Cash margin is the price margin times nominal / 100. A 0.5 margin on
                    // 1,000,000 gives 5000.
                    marginAmount = Math.Round(((dblMarginPrice * nominalAmount) / Convert.ToDouble(100)), displayDecimalRounding, MidpointRounding.AwayFromZero);

                    #region Final Results
                    // The results are copied into locals that the output step formats.
                    // spreadPercentPrice stays 0 for market orders, so the reported target cover
                    // price is then 0 for clean bonds and just the accrued interest for dirty
                    // ones.
                    dblCustomerCleanPrice = CustcleanPrice;
                    dblMarketCleanPrice = MarketcleanPrice;
                    dblTargetCoverPrice = spreadPercentPrice;
                    #endregion

                    // Accrued interest in cash is the stored per-100 figure times nominal / 100.
                    // For example, 1.25 on 1,000,000 gives 12500.
                    accruedInterestDisplay = Math.Round(Convert.ToDouble(AccruedInt) * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    // Client cost is the clean consideration plus accrued cash. For example,
                    // 1,000,000 × 100.5 / 100 + 12500 = 1,017,500.
                    customerCost = nominalAmount * dblCustomerCleanPrice / 100 + accruedInterestDisplay;
                    // MarketDirtyPrice and dirtyPrice are both the market clean price plus stored
                    // accrued interest. dblDirtyPrice adds the accrued interest to the client
                    // clean price instead, and it becomes outDirtyPrice, the client dirty price.
                    MarketDirtyPrice = MarketcleanPrice + Convert.ToDouble(AccruedInt);
                    dirtyPrice = dblMarketCleanPrice + Convert.ToDouble(AccruedInt);
                    dblDirtyPrice = CustcleanPrice + Convert.ToDouble(AccruedInt);
                    // For dirty-quoted bonds the target cover price is shown dirty again, matching
                    // how the bond is quoted.
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        dblTargetCoverPrice = dblTargetCoverPrice + Convert.ToDouble(AccruedInt);
                    }
                    // An empty coupon rate counts as zero here, which gives a current yield of 0.
                    // The full path stops with a warning instead.
                    dblCurrentCoupon = dtBondData.Rows[0]["Coupon_Rate"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());

                    // Current yield is the coupon over the client clean price × 100. For example,
                    // 5 / 98 × 100 = 5.102. A zero clean price gives an infinite double, not an
                    // exception.
                    currentYield = (Math.Round((100 * dblCurrentCoupon) / dblCustomerCleanPrice, Convert.ToInt32(yieldDisplayDecimalRounding), MidpointRounding.AwayFromZero));
                    dblCurrentYield = (Math.Round(currentYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero));

                    // Format strings such as "{0:f4}" fix the number of decimals in each output.
                    // With 4, the value 101.23456 prints as "101.2346". string.Format uses the
                    // current culture.
                    string FormatSpec_YTM = String.Concat("{0:f", yieldDisplayDecimalRounding.ToString(), "}");
                    string FormatSpec_Price = String.Concat("{0:f", displayPriceDecimalRounding.ToString(), "}");
                    string FormatSpec_Spread = String.Concat("{0:f", SpreadRounding_BondCalc.ToString(), "}");
                    string FormatSpec_Display = String.Concat("{0:f", displayDecimalRounding.ToString(), "}");
                    // Par-quoted bonds show prices as a percent of par. The other branch turns
                    // prices back into per-unit prices.
                    if (isPctParQuoted != "N")
                    {
                        outCustomerCleanPrice = string.Format(FormatSpec_Price, dblCustomerCleanPrice).ToString();
                        outMarketCleanPrice = string.Format(FormatSpec_Price, dblMarketCleanPrice).ToString();
                        outMarketDirtyPrice = string.Format(FormatSpec_Price, MarketDirtyPrice).ToString();
                        outDirtyPrice = string.Format(FormatSpec_Price, dblDirtyPrice).ToString();
                        outTargetCoverPrice = string.Format(FormatSpec_Price, dblTargetCoverPrice).ToString();
                    }
                    else
                    {
                        // Non-par-quoted bonds are shown per unit of face again. For example, 99
                        // on face 1000 gives 990.
                        outCustomerCleanPrice = string.Format(FormatSpec_Price, dblCustomerCleanPrice * Convert.ToDouble(faceValue) / 100).ToString();
                        outMarketCleanPrice = string.Format(FormatSpec_Price, dblMarketCleanPrice * Convert.ToDouble(faceValue) / 100).ToString();
                        outMarketDirtyPrice = string.Format(FormatSpec_Price, MarketDirtyPrice * Convert.ToDouble(faceValue) / 100).ToString();
                        outDirtyPrice = string.Format(FormatSpec_Price, dblDirtyPrice * Convert.ToDouble(faceValue) / 100).ToString();
                        outTargetCoverPrice = string.Format(FormatSpec_Price, dblTargetCoverPrice * Convert.ToDouble(faceValue) / 100).ToString();
                    }

                    if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                    {
                        logger.LogDebugMessage("Target Interbank Price : " + outTargetCoverPrice);
                        logger.LogDebugMessage("Market Dirty Price : " + outMarketDirtyPrice + "| Client Dirty Price : " + outDirtyPrice);
                    }
                    else
                    {
                        logger.LogDebugMessage("Ind. Client Price : " + outCustomerCleanPrice);
                        logger.LogDebugMessage("Market Dirty Price : " + outMarketDirtyPrice + "| Client Dirty Price : " + outDirtyPrice);
                    }

                    // For the "Y" setting the spread was divided by 100 at 81. Multiplying by 100
                    // restores the input units for outMarginSpread. This runs only after every
                    // price that uses marginSpread has been worked out.
                    if ((BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "Y") || (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "YES"))
                    {
                        marginSpread = marginSpread * 100;
                    }

                    // The accrued factor is the stored per-100 text passed through unchanged. It
                    // does not get the number formatting the other outputs get.
                    outAIFactor = AccruedInt.ToString();
                    // On this path, days accrued, duration, convexity and current yield are all
                    // reported as NC. Only prices, spread, nominal and cash amounts carry numbers.
                    outDaysAccrued = "NC";
                    outYTWCallalbe = "NC";
                    outYield = "NC";
                    outMarginSpread = string.Format(FormatSpec_Spread, marginSpread).ToString();
                    outYTN = "NC";
                    outStripYield = "NC";
                    outYTM = "NC";
                    outYTP = "NC";
                    outCurrentYield = "NC";
                    outMarketYield = "NC";
                    outModifiedDuration = "NC";
                    outConvexity = "NC";
                    // For bonds not quoted as a percent of par, this is the face amount, because
                    // nominal was multiplied by face value above. For example, 10 bonds on face
                    // 1000 report 10000.
                    outNominal = string.Format(FormatSpec_Display, Math.Round(nominalAmount, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                    outPriceRounding = displayPriceDecimalRounding.ToString();
                    outYieldRounding = yieldDisplayDecimalRounding.ToString();
                    // Sinkable bonds scale the cash figures by the sinking fund factor. On the
                    // matured path that factor is always 1.
                    if (strSinkable == "Y")
                    {
                        outCustomerCost = string.Format(FormatSpec_Display, Math.Round(customerCost * sinkFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                        outAccruedInterest = string.Format(FormatSpec_Display, Math.Round(accruedInterestDisplay * sinkFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outMarginAmount = string.Format(FormatSpec_Display, Math.Round(marginAmount * sinkFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                        outMarginPrice = string.Format(FormatSpec_Display, Math.Round(dblMarginPrice * sinkFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        outCustomerCost = string.Format(FormatSpec_Display, Math.Round(customerCost, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                        outAccruedInterest = string.Format(FormatSpec_Display, Math.Round(accruedInterestDisplay, displayDecimalRounding, MidpointRounding.AwayFromZero));
                        outMarginAmount = string.Format(FormatSpec_Display, Math.Round(marginAmount, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                        outMarginPrice = string.Format(FormatSpec_Display, Math.Round(dblMarginPrice, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    }

                    logger.LogDebugMessage("CALCULATION COMPLETED\n");
                    // A matured bond always ends here with true. None of the face value, schedule
                    // or date checks below run for it.
                    return true;
                }
                #endregion

                // Empty currencies default to the bond's own currency. The bank base currency then
                // defaults to that.
                if (baseCurrency == "")
                {
                    baseCurrency = dtBondData.Rows[0]["Currency"].ToString();
                }
                if (bankBaseCurrency == "")
                {
                    bankBaseCurrency = baseCurrency;
                }

                // Face value must be set and non-zero, because it is used as a divisor for prices
                // and bank cost.
                if (dtBondData.Rows[0]["Face_Value"].ToString() == "" || dtBondData.Rows[0]["Face_Value"].ToString() == "0")
                {
                    outWarningMsg = "Please save face value for the selected bond.";
                    return false;
                }
                else
                {
                    // DOFC keeps the face value text for the buy-side bank cost, which divides by
                    // it.
                    faceValue = dtBondData.Rows[0]["Face_Value"].ToString();
                    DOFC = faceValue;
                }
                // A coupon type is required. Its value picks flat or defaulted accrual, the
                // zero-coupon frequency rule and the floating coupon projections.
                if (dtBondData.Rows[0]["CouponType"].ToString() == "")
                {
                    outWarningMsg = "Please save coupon type for the selected bond.";
                    return false;
                }
                else
                {
                    couponType = dtBondData.Rows[0]["CouponType"].ToString();
                }
                // Dates on or before 1900-01-01 count as unsaved. An empty string makes
                // Convert.ToDateTime throw instead.
                if (Convert.ToDateTime(dtBondData.Rows[0]["Maturity_Date"].ToString()) <= Convert.ToDateTime("01-01-1900 00:00:00.000"))
                {
                    outWarningMsg = "Please save maturity date for the selected bond.";
                    return false;
                }
                else
                {
                    // The maturity date is kept as the stored text and parsed again wherever it is
                    // compared.
                    bondMaturity = dtBondData.Rows[0]["Maturity_Date"].ToString();
                }
                // With no settlement date given, the database server's current date is used, not
                // the local clock.
                if (settlementDate == "")
                {
                    // The accessor comes from a factory for the common database, and only its
                    // server time is read. The date is turned into text with
                    // Core_Date.PelroRioDate, the same form the other date fields hold.
                    IFINIQDBAccess dbaccessor1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    settlementDate = Core_Date.PelroRioDate(dbaccessor1.GetServerDateTime());
                    dbaccessor1 = null;
                }

                // The in-memory row gets a zero minimum investment amount instead of an empty one.
                // This method does not write the row back.
                if (dtBondData.Rows[0]["Minimum_Investment_Amount"].ToString() == "")
                {
                    dtBondData.Rows[0]["Minimum_Investment_Amount"] = "0";
                }

                if (dtBondData != null)
                {
                    // An empty stored coupon date becomes the "01-Jan-1900" marker, which the test
                    // below treats as unset.
                    nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                    lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Last_Coupon_Date"].ToString();

                    // Stored coupon dates are replaced from the schedule when either one is unset,
                    // or when settlement is already past the stored next coupon.
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextCouponDate)) == "01-Jan-1900" ||
                        Core_Date.PelroRioDate(Convert.ToDateTime(lastCouponDate)) == "01-Jan-1900" ||
                        (Convert.ToDateTime(settlementDate) > Convert.ToDateTime(nextCouponDate)))
                    {
                        // The schedule lookup works from the settlement date. It fills the next
                        // and last coupon, call, put, par, workout, ex-dividend, record and worst
                        // dates and prices by ref. Its bool result and oStatus together decide
                        // whether the quote goes on.
                        if (oDBFunctions.GetNextAndLastCouponDate(settlementDate, productID, ref nextCouponDate, ref lastCouponDate, ref nextCallDate, ref nextPutDate, ref nextParDate, ref nextCallPrice, ref nextPutPrice, ref oExDivDate, ref lastCallDate, ref lastCallPrice, ref lastPutDate, ref lastPutPrice, ref worstDate, ref worstPrice, ref recordDate, ref nextWorkoutDate, ref nextWorkoutPrice, ref oStatus))
                        {
                            // Status "N" from the schedule lookup means no usable schedule, and
                            // the quote stops with a warning.
                            if (oStatus.ToUpper() == "N")
                            {
                                outWarningMsg = "Error retrieving schedule. Please check/generate schedule or save next and last coupon dates.";
                                return false;
                            }
                            else
                            {
                                // The test passes if either date came back, so one empty date can
                                // reach the steps below.
                                if (nextCouponDate != "" || lastCouponDate != "")
                                {
                                    // The schedule dates are copied into the in-memory row, so
                                    // later reads of Next_Coupon_Date and Last_Coupon_Date see
                                    // them.
                                    dtBondData.Rows[0]["Next_Coupon_Date"] = nextCouponDate;
                                    dtBondData.Rows[0]["Last_Coupon_Date"] = lastCouponDate;

                                    if (dtBondData.Rows[0]["Calc_typ_Des"].ToString().ToUpper() == "IRR")
                                    {
                                        // For IRR bonds a stored ex-dividend date wins. It falls
                                        // back to the schedule's date when the stored one is empty
                                        // or 1900-01-01.
                                        oExDivDateIRR = (dtBondData.Rows[0]["Ex_Div"].ToString() == "" ? oExDivDate : (Core_Date.PelroRioDate(Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString()))) == Core_Date.PelroRioDate("1900-01-01 00:00:00.000") ? oExDivDate : dtBondData.Rows[0]["Ex_Div"].ToString());
                                    }
                                    // Once dates come from the schedule, the ex-dividend date is
                                    // taken as the next coupon date.
                                    oExDivDate = nextCouponDate;
                                }
                                else
                                {
                                    outWarningMsg = "Error retrieving schedule. Please check/generate schedule or save next and last coupon dates.";
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // The stored coupon dates are cleared on the in-memory row only.
                            // Nothing here writes back to the database.
                            dtBondData.Rows[0]["Next_Coupon_Date"] = "";
                            dtBondData.Rows[0]["Last_Coupon_Date"] = "";

                            outWarningMsg = "Error retrieving schedule. Please check/generate schedule or save next and last coupon dates.";
                            return false;
                        }

                    }
                    else
                    {
                        // IRR bonds still call the schedule lookup here to get its ex-dividend
                        // date. That call passes nextCouponDate and lastCouponDate by ref, so it
                        // can overwrite them; this is why both are read again from the row just
                        // below.
                        if ((dtBondData.Rows[0]["Calc_typ_Des"].ToString().ToUpper() == "IRR") && oDBFunctions.GetNextAndLastCouponDate(settlementDate, productID, ref nextCouponDate, ref lastCouponDate, ref nextCallDate, ref nextPutDate, ref nextParDate, ref nextCallPrice, ref nextPutPrice, ref oExDivDate, ref lastCallDate, ref lastCallPrice, ref lastPutDate, ref lastPutPrice, ref worstDate, ref worstPrice, ref recordDate, ref nextWorkoutDate, ref nextWorkoutPrice, ref oStatus))
                        {
                            oExDivDateIRR = (dtBondData.Rows[0]["Ex_Div"].ToString() == "" ? oExDivDate : (Core_Date.PelroRioDate(Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString()))) == Core_Date.PelroRioDate("1900-01-01 00:00:00.000") ? oExDivDate : dtBondData.Rows[0]["Ex_Div"].ToString());
                        }

                        // Reading from the row again restores the stored dates this branch keeps,
                        // undoing anything the IRR lookup wrote into them.
                        nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                        lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Last_Coupon_Date"].ToString();
                        // With stored dates kept, the ex-dividend date falls back to the next
                        // coupon date when it is empty or 1900-01-01.
                        oExDivDate = (dtBondData.Rows[0]["Ex_Div"].ToString() == "" ? nextCouponDate : (Core_Date.PelroRioDate(Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString()))) == Core_Date.PelroRioDate("1900-01-01 00:00:00.000") ? nextCouponDate : dtBondData.Rows[0]["Ex_Div"].ToString());
                    }

                    // Call, put and workout dates must not be after maturity. Empty stored dates
                    // make Convert.ToDateTime throw rather than pass.
                    if (Convert.ToDateTime(dtBondData.Rows[0]["Next_Call_Date"].ToString()) > Convert.ToDateTime(dtBondData.Rows[0]["Maturity_Date"].ToString()))
                    {
                        outWarningMsg = "Next call date should be on or before maturity date for the selected bond.";
                        return false;
                    }
                    nextCallDate = dtBondData.Rows[0]["Next_Call_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Call_Date"].ToString();
                    if (Convert.ToDateTime(dtBondData.Rows[0]["Next_Put_Date"].ToString()) > Convert.ToDateTime(dtBondData.Rows[0]["Maturity_Date"].ToString()))
                    {
                        outWarningMsg = "Next put date should be on or before maturity date for the selected bond.";
                        return false;
                    }
                    nextPutDate = dtBondData.Rows[0]["Next_Put_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Put_Date"].ToString();
                    if (Convert.ToDateTime(dtBondData.Rows[0]["Workout_Date"].ToString()) > Convert.ToDateTime(dtBondData.Rows[0]["Maturity_Date"].ToString()))
                    {
                        outWarningMsg = "Workout date should be on or before maturity date for the selected bond.";
                        return false;
                    }
                    nextWorkoutDate = dtBondData.Rows[0]["Workout_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Workout_Date"].ToString();

                    // The percent-of-par flag must be saved on this path. Any value other than N
                    // is treated as par quoted.
                    if (dtBondData.Rows[0]["Par_Quoted"].ToString() == "")
                    {
                        outWarningMsg = "Please save percent of par Y/N for the selected bond.";
                        return false;
                    }
                    else
                    {
                        isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString();
                    }

                    // Redemption value must be non-zero. It is the final cash flow in every yield
                    // below.
                    if (dtBondData.Rows[0]["Redem_Val"].ToString() == "" || dtBondData.Rows[0]["Redem_Val"].ToString() == "0")
                    {
                        outWarningMsg = "Please save redemption value for the selected bond.";
                        return false;
                    }
                    else
                    {
                        // The redemption value parsed here is replaced further down by a value
                        // parsed again from the row. For bonds not quoted as a percent of par,
                        // that later value is per 100 of face.
                        redemptionValue = Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString());

                    }

                    if (dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "")
                    {
                        outWarningMsg = "Please save price type for the selected bond.";
                        return false;
                    }
                    else
                    {
                        strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                    }
                    if (dtBondData.Rows[0]["Misc6"].ToString() == "")
                    {
                        outWarningMsg = "Please save Day Count Conv. for the selected bond.";
                        return false;
                    }
                    else
                    {
                        // basis drives the year-length and ACT/ACT choices below, and calcTypDes
                        // drives the street-convention, Canadian, Australian and New Zealand
                        // cases. Both are compared as text, so spelling must match. basis is
                        // upper-cased for the switch but compared exactly elsewhere.
                        basis = dtBondData.Rows[0]["Misc6"].ToString();
                        calcTypDes = dtBondData.Rows[0]["Calc_typ_Des"].ToString();
                    }
                    // An empty sinking fund factor means 1, so cash figures are unchanged.
                    strSinkable = dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString();
                    sinkFundFactor = dtBondData.Rows[0]["Sinking_Fund_Factor"].ToString() == "" ? 1 : Convert.ToDouble(dtBondData.Rows[0]["Sinking_Fund_Factor"]);
                    // Issue date and penultimate coupon default to the 1900 marker so they still
                    // parse as dates. An empty INT_ACC becomes "0", which marks a defaulted bond
                    // as not accruing interest.
                    issueDate = dtBondData.Rows[0]["Value_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Value_Date"].ToString();
                    penultimateCpnDate = dtBondData.Rows[0]["PENULTIMATE_CPN_DT"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["PENULTIMATE_CPN_DT"].ToString();
                    TE_INT_ACC = dtBondData.Rows[0]["INT_ACC"].ToString() == "" ? "0" : dtBondData.Rows[0]["INT_ACC"].ToString();
                    Market_Sec_Des = dtBondData.Rows[0]["MARKET_SECTOR_DES"].ToString() == "" ? "" : dtBondData.Rows[0]["MARKET_SECTOR_DES"].ToString();

                    // The bond is in its first period when the last coupon is within 5 days either
                    // side of the issue date. For example, 2 days apart counts, 5 days does not.
                    if (issueDate != "01-Jan-1900" && lastCouponDate != "01-Jan-1900")
                    {
                        // TimeSpan.Days counts whole days and is negative when the last coupon
                        // falls before the issue date. For example, 3 days before gives −3, which
                        // still counts as the first period.
                        System.TimeSpan diffResult = (Convert.ToDateTime(lastCouponDate)).Subtract(Convert.ToDateTime(issueDate));
                        if (diffResult.Days > -5 && diffResult.Days < 5)
                        {
                            blnIsFirstPeriod = true;
                        }
                    }
                    else
                    {
                        blnIsFirstPeriod = false;
                    }

                    System.DateTime dteFirstcouponDate;
                    bool isLeapYr;
                    // In the final ACT/ACT period, after the penultimate coupon, Canadian and
                    // Australian or New Zealand ex-div bonds are flagged. CAD bonds also switch to
                    // ACT/365 from here on.
                    if (Core_Date.PelroRioDate(penultimateCpnDate) != "01-Jan-1900" && penultimateCpnDate != "" && (Convert.ToDateTime(penultimateCpnDate) <= Convert.ToDateTime(settlementDate)) && (basis.ToUpper() == "ACT/ACT"))
                    {
                        if (baseCurrency == "CAD" || calcTypDes == "AUSTRALIA:EX-DIV" || calcTypDes == "NEW ZEALAND:EX-DIV")
                        {
                            if (baseCurrency == "CAD")
                            {
                                // Only the basis text changes here. The year-length switch and the
                                // ACT/ACT tests below then treat this CAD bond as ACT/365.
                                basis = "ACT/365";
                            }
                            blnAusCanadaLastPeriodFlag = true;
                        }
                    }

                    if (nextCouponDate == "" || lastCouponDate == "")
                    {
                        outWarningMsg = "Please save next and last coupon dates for selected bond";
                        return false;
                    }

                    // Misc5 sets the bond's internal precision for prices, yields and accrued
                    // interest, as on the matured path. An empty value means 8 decimals.
                    if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                    {
                        yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                    }
                    else
                    {
                        yieldRounding = "8";
                    }
                    assumedRateYN = dtBondData.Rows[0]["VariablePriceYN"].ToString();

                    if (dtBondData.Rows[0]["Coupon_Rate"] == null || dtBondData.Rows[0]["Coupon_Rate"].ToString() == "")
                    {
                        outWarningMsg = "Please save coupon percent for the selected bond.";
                        return false;
                    }
                    else
                    {
                        // The coupon is a percent per year, for example 5 for 5%. Every accrual
                        // formula multiplies it by 100 × 0.01, which leaves it unchanged.
                        dblCurrentCoupon = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());
                    }

                    if (dtBondData.Rows[0]["Coupon_Frequency"].ToString() == null || dtBondData.Rows[0]["Coupon_Frequency"].ToString() == "")
                    {
                        outWarningMsg = "Please save coupon frequency for the selected bond.";
                        return false;
                    }
                    else
                    {
                        // The frequency text is trimmed and upper-cased before matching below.
                        // Unknown text falls back to two periods a year.
                        couponFrequency = dtBondData.Rows[0]["Coupon_Frequency"].ToString();
                    }

                    // The rule schedule holds every event row for the product. It is filtered
                    // below by Event and by period-date text to get coupon, sinking fund and
                    // cash-flow rows.
                    dtRuleSchedule = oDBFunctions.GetRuleMasterAndSchedule(productID);

                    // A settlement on a coupon date that is not maturity rolls forward one period.
                    // The next coupon comes from the fifth column of the schedule row starting on
                    // that date. If no row matches, this throws.
                    if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(nextCouponDate) && Convert.ToDateTime(settlementDate) != Convert.ToDateTime(bondMaturity))
                    {
                        lastCouponDate = nextCouponDate;
                        nextCouponDate = dtRuleSchedule.Select("[Period Start Date] = '" + nextCouponDate + "'")[0].ItemArray[4].ToString();
                        // The ex-dividend date moves with the new next coupon, so the ex-dividend
                        // test in the accrual step compares against the rolled period.
                        oExDivDate = nextCouponDate;

                    }

                    // Zero-coupon bonds take their frequency from the first schedule row's
                    // RS_Misc3 when a schedule exists.
                    if (couponType.Trim().ToUpper() == "ZERO COUPON" || couponType.Trim().ToUpper() == "ZERO")
                    {
                        if (dtRuleSchedule.Rows.Count > 0)
                        {
                            // RS_Misc3 replaces the frequency only for zero-coupon bonds. Its text
                            // is matched against QUARTERLY, MONTHLY and the other labels below.
                            couponFrequency = dtRuleSchedule.Rows[0]["RS_Misc3"].ToString();
                        }
                    }

                    System.TimeSpan diffResult0;
                    if (lastCouponDate != "")
                    {
                        diffResult0 = Convert.ToDateTime(Core_Date.PelroRioDate(settlementDate)) - Convert.ToDateTime(Core_Date.PelroRioDate(lastCouponDate));
                    }

                    // dblDIY is the year length used for accrual. 1 marks ACT/ACT styles, where
                    // accrual is divided by period length instead (see 961). Unlisted conventions
                    // keep the default of 365.
                    switch (basis.ToUpper())
                    {
                        case "ACT/ACT":
                        case "ACT/ACT NON-EOM":
                        case "ACT/ACT NONEOM":
                        case "ICMA ACT/ACT":
                        case "ACT/ACT(ICMA)":
                            // ACT/ACT variants set 1 as a marker, not a year length. The accrual
                            // step checks for exactly 1 and then uses coupon / frequency × days /
                            // period days.
                            dblDIY = 1;
                            break;
                        case "ACT/365":
                        case "30/ACT":
                        case "ACT/ACT(ISDA)":
                        case "ISDA ACT/ACT":
                        case "30/365":
                        case "ACT/365 NON-EOM":
                        case "ACT/365 NONEOM":
                        case "NL/365":
                            dblDIY = 365;
                            break;
                        case "30/360":
                        case "30E/360":
                        case "30U/360 EOM":
                        case "30/360 EOM":
                        case "ISMA-30/360":
                        case "ISMA-30/360 NONEOM":
                        case "30E/360 NONEOM":
                        case "ISMA-30/360 NON-EOM":
                        case "30E/360 NON-EOM":
                        case "30E/360(ISDA)":
                        case "ACT/360 NON-EOM":
                        case "ACT/360 NONEOM":
                        case "ACT/360":
                        case "GERMAN:30/360":
                        case "30/360(ISDA)":
                        case "30U/360":
                        case "30U/360 NONEOM":
                        case "30/360 NONEOM":
                        case "30U/360 NON-EOM":
                        case "30/360 NON-EOM":
                        case "ISDA-30/360":
                            dblDIY = 360;
                            break;
                        case "1/1":
                            // The 1/1 convention uses an average year of 365.25 days.
                            dblDIY = 365.25;
                            break;
                        case "ACT/364":
                            dblDIY = 364;
                            break;
                        case "BUS/252":
                        case "ACT/252":
                            // Business-day conventions use 252 days per year.
                            dblDIY = 252;
                            break;
                        case "ACT/ACT AFB":
                        case "AFB ACT/ACT":
                            // AFB ACT/ACT uses the year length held in DiY.
                            dblDIY = DiY;
                            break;
                        case "NOT DEFINED":
                        default:
                            // NOT DEFINED and any unlisted text keep the 365 set at the top of the
                            // method.
                            break;
                    }
                    // Unknown frequencies are treated as semiannual, so periods per year never
                    // drops to zero.
                    switch (couponFrequency.Trim().ToUpper())
                    {
                        case "QUARTERLY":
                            ACTACTFreq = 4;
                            break;
                        case "MONTHLY":
                            ACTACTFreq = 12;
                            break;
                        case "SEMIANNUAL":
                            ACTACTFreq = 2;
                            break;
                        case "ANNUAL":
                            ACTACTFreq = 1;
                            break;
                        default:
                            ACTACTFreq = 2;
                            break;
                    }

                    // These debug lines record every input to the pricing, so a quote can be
                    // traced again from the log.
                    logger.LogDebugMessage("Settlement Date : " + Core_Date.PelroRioDate(settlementDate));
                    logger.LogDebugMessage("Last Coupon Date : " + Core_Date.PelroRioDate(lastCouponDate) + "| Next Coupon Date : " + Core_Date.PelroRioDate(nextCouponDate) + "| Ex-dividend Date : " + Core_Date.PelroRioDate(oExDivDate) + "| Maturity date : " + Core_Date.PelroRioDate(bondMaturity));
                    logger.LogDebugMessage("Coupon type : " + couponType + "| Coupon percent : " + dblCurrentCoupon.ToString() + "| Coupon frequency : " + dtBondData.Rows[0]["Coupon_Frequency"].ToString());
                    logger.LogDebugMessage("Day Count Convention : " + basis);
                    logger.LogDebugMessage("Customer buy/sell : " + customerBuySell + "| Order type : " + orderType);
                    logger.LogDebugMessage("Percent of par : " + isPctParQuoted + "| Face value : " + faceValue + "| Redemption value : " + dtBondData.Rows[0]["Redem_Val"].ToString());
                    if (customerBuySell.ToUpper() == "BUY")
                        logger.LogDebugMessage("Ind. Interbank Price : " + dtBondData.Rows[0]["Ask_Price"].ToString());
                    else
                        logger.LogDebugMessage("Ind. Interbank Price : " + dtBondData.Rows[0]["Bid_Price"].ToString());
                    if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                        logger.LogDebugMessage("Target Client Price : " + interBankLimitPrice.ToString());
                    logger.LogDebugMessage("Spread : " + _spreadBPS);
                    logger.LogDebugMessage("FX Rate : " + quantoFXRate.ToString());

                    // The date one period after the penultimate coupon is compared with it below.
                    // For example, a semiannual bond with penultimate coupon 15-Jan gets 15-Jul.
                    dteFirstcouponDate = Convert.ToDateTime(bondMaturity);
                    // AddMonths keeps the day of the month but clamps it to the month's end. For
                    // example, a penultimate coupon of 31-Aug plus six months gives 28-Feb or
                    // 29-Feb.
                    switch (ACTACTFreq)
                    {
                        case 4:
                            dteFirstcouponDate = ((Convert.ToDateTime(penultimateCpnDate)).AddMonths(3));
                            break;
                        case 12:
                            dteFirstcouponDate = ((Convert.ToDateTime(penultimateCpnDate)).AddMonths(1));
                            break;
                        case 2:
                            dteFirstcouponDate = ((Convert.ToDateTime(penultimateCpnDate)).AddMonths(6));
                            break;
                        case 1:
                            dteFirstcouponDate = ((Convert.ToDateTime(penultimateCpnDate)).AddMonths(12));
                            break;
                        default:
                            dteFirstcouponDate = ((Convert.ToDateTime(penultimateCpnDate)).AddMonths(6));
                            break;
                    }
                    // For street-convention ACT/ACT bonds the final period is treated as partial.
                    // Its length is one regular period from the penultimate coupon; for example,
                    // 15-Jan to 15-Jul gives 181 days.
                    if (dteFirstcouponDate != Convert.ToDateTime(penultimateCpnDate) && calcTypDes.ToUpper() == "STREET CONV FIXED" && basis.ToUpper() == "ACT/ACT")
                    {
                        // This flag and dbLastPeriodDays are instance fields, and this method sets
                        // them only inside this test.
                        blnPartialLastPeriodFlag = true;
                        System.TimeSpan diffResult;
                        diffResult = (Convert.ToDateTime(bondMaturity) - Convert.ToDateTime(penultimateCpnDate));
                        switch (ACTACTFreq)
                        {
                            case 4:
                                diffResult = Convert.ToDateTime(penultimateCpnDate).AddMonths(3) - Convert.ToDateTime(penultimateCpnDate);
                                break;
                            case 12:
                                diffResult = Convert.ToDateTime(penultimateCpnDate).AddMonths(1) - Convert.ToDateTime(penultimateCpnDate);
                                break;
                            case 2:
                                diffResult = Convert.ToDateTime(penultimateCpnDate).AddMonths(6) - Convert.ToDateTime(penultimateCpnDate);
                                break;
                            case 1:
                                diffResult = Convert.ToDateTime(penultimateCpnDate).AddMonths(12) - Convert.ToDateTime(penultimateCpnDate);
                                break;
                            default:
                                diffResult = Convert.ToDateTime(penultimateCpnDate).AddMonths(6) - Convert.ToDateTime(penultimateCpnDate);
                                break;
                        }
                        // Only whole days are kept. The regular period length is stored, not the
                        // actual days from the penultimate coupon to maturity.
                        dbLastPeriodDays = diffResult.Days;
                    }

                    // For ACT/ACT the period start is rebuilt as next coupon minus one period. The
                    // stored last coupon is used instead when last + one period lands exactly on
                    // the next coupon.
                    if (basis == "ACT/ACT")
                    {
                        switch (ACTACTFreq)
                        {
                            case 4:
                                // Take a semiannual bond with last coupon 28-Feb and next coupon
                                // 31-Aug. Last plus six months is 28-Aug, which is not 31-Aug, so
                                // the period start becomes 31-Aug minus six months, which is
                                // 28-Feb or 29-Feb. Dates go through ToString and are parsed back,
                                // so the current culture must be able to read its own format.
                                tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(3).ToString();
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
                                // The default case covers annual bonds and uses a twelve-month
                                // step.
                                tmpNextCouponDate = Convert.ToDateTime(lastCouponDate).AddMonths(12).ToString();
                                tmpLastCouponDate = Convert.ToDateTime(nextCouponDate).AddMonths(-12).ToString();
                                break;
                        }
                        if (Convert.ToDateTime(tmpNextCouponDate) == Convert.ToDateTime(nextCouponDate))
                        {
                            tmpLastCouponDate = lastCouponDate;
                        }
                    }
                    else
                    {
                        // Other bases measure the period from the stored last coupon date,
                        // unchanged.
                        tmpLastCouponDate = lastCouponDate;
                    }

                    // Only a CAD bank base currency with ACT/ACT basis sets the leap-year flag
                    // passed to the yield routines.
                    isLeapYr = false;
                    if (bankBaseCurrency == "CAD")
                    {
                        if (basis == "ACT/ACT")
                        {
                            // The flag depends on the bank base currency. A CAD bond already moved
                            // to ACT/365 in its last period fails the basis test, so it gets false
                            // even with a CAD bank base currency.
                            isLeapYr = true;
                        }
                    }

                    // The market, call, put and workout prices are loaded again, in the same units
                    // as on the matured path. The call, put and workout prices from the row
                    // replace any the schedule lookup wrote.
                    if (isPctParQuoted != "N")
                    {
                        double dblBidPrice = 0.0;
                        if (dtBondData.Rows[0]["Bid_Price"].ToString() != "")
                        {
                            dblBidPrice = Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString());
                        }
                        if (customerBuySell.ToUpper() == "BUY")
                        {
                            MarketcleanPrice = dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString());
                        }
                        else
                        {
                            MarketcleanPrice = dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString());
                        }

                        // Call, put and workout prices are kept as strings, and an empty string
                        // means none. The checks later test for "".
                        nextWorkoutPrice = dtBondData.Rows[0]["Workout_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Workout_Price"].ToString();
                        nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Call_Price"].ToString();
                        nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Put_Price"].ToString();
                        // Redemption is parsed once more here, as a percent of par for par-quoted
                        // bonds.
                        redemptionValue = Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString());
                    }
                    else
                    {
                        double dblBidPrice = 0.0;
                        if (dtBondData.Rows[0]["Bid_Price"].ToString() != "")
                        {
                            dblBidPrice = Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()) / Convert.ToDouble(faceValue);
                        }
                        if (customerBuySell.ToUpper() == "BUY")
                        {
                            MarketcleanPrice = dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0 : (Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString()) / Convert.ToDouble(faceValue) * 100);
                        }
                        else
                        {
                            MarketcleanPrice = dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0 : (Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()) / Convert.ToDouble(faceValue) * 100);
                        }
                        // The limit price is put into percent of face, like the market price,
                        // before spreads are applied.
                        interBankLimitPrice = interBankLimitPrice / Convert.ToDouble(faceValue) * 100;

                        // Call, put and workout prices are also put per 100 of face but kept as
                        // text. For example, 1020 on face 1000 becomes "102".
                        nextWorkoutPrice = dtBondData.Rows[0]["Workout_Price"].ToString() == "" ? "" : (Convert.ToDouble(dtBondData.Rows[0]["Workout_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                        nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" : (Convert.ToDouble(dtBondData.Rows[0]["Next_Call_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                        nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" : (Convert.ToDouble(dtBondData.Rows[0]["Next_Put_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                        redemptionValue = Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString()) / Convert.ToDouble(faceValue) * 100;
                        // Nominal becomes a face amount here as well. The full path and the
                        // matured path each multiply it once.
                        nominalAmount = nominalAmount * Convert.ToDouble(faceValue);
                    }

                    System.TimeSpan diffResult1;

                    // The ACT/ACT period length in days is used as the divisor at 961. For
                    // example, 15-Jan to 15-Jul gives 181.
                    diffResult1 = Convert.ToDateTime(nextCouponDate) - Convert.ToDateTime(tmpLastCouponDate);
                    // dblACTACTPeriodDays is an instance field. With the rebuilt period start of
                    // 28-Feb and a next coupon of 31-Aug in a non-leap year, it is 184 days.
                    dblACTACTPeriodDays = diffResult1.Days;

                    // These locals receive the spread lookup's extra outputs by ref.
                    double dblSpread = 0;
                    string countryCode = string.Empty;
                    Double interbankSpread = 0;
                    string elnCategory = string.Empty;

                    // Unless spreads come from the input, the spread is replaced by the rule-based
                    // one. Counterparty orders always get zero.
                    if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                    {
                        // Orders typed COUNTERPARTY or COUNTER PARTY, in any case, carry no
                        // margin, so the client and market prices come out equal.
                        if (orderType.ToUpper() == "COUNTERPARTY" || orderType.ToUpper() == "COUNTER PARTY")
                        {
                            marginSpread = 0;
                        }
                        else
                        {
                            // The lookup gets the entity's spread rules, the bank base currency,
                            // the nominal as text and BOND as the product kind, and its return
                            // value becomes marginSpread. It replaces whatever the input spread
                            // produced at the start. The final Y or YES step still multiplies it
                            // by 100 for output.
                            marginSpread = oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig, userGroupSpreadSetupConfig, ELNSpreadSetupConfig, bankBaseCurrency,
                                                    "", nominalAmount.ToString(), "CCY1", 10, "", "", "", "",
                                                    "BOND", Convert.ToInt32(EntityID), customerBuySell, useDefaultAsBankBaseCcy, ref dblSpread, ref countryCode,
                                                    ref interbankSpread, ref outMaxSpread, ref outMinSpread, elnCategory, ref bondSpreadType);
                        }
                    }

                    // This second lookup runs in every case. It fills the max and min spread
                    // outputs and the interbank spread even when the input spread is used.
                    oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig, userGroupSpreadSetupConfig, ELNSpreadSetupConfig, bankBaseCurrency,
                                                    "", nominalAmount.ToString(), "CCY1", 10, "", "", "", "",
                                                    "BOND", Convert.ToInt32(EntityID), customerBuySell, useDefaultAsBankBaseCcy, ref dblSpread, ref countryCode,
                                                    ref interbankSpread, ref outMaxSpread, ref outMinSpread, elnCategory, ref bondSpreadType);

                    // These arrays stay null unless they are filled. The curve arrays are filled
                    // only for floating bonds, and the schedule arrays only when the product has
                    // schedule rows.
                    double[] arrCouponRates = null; double[] YearFracTime = null;
                    double[] PecentCoupons1 = null; double[] dblCashflowAccrualDays = null;
                    double[] CallBackRates = null;


                    // This is an empty default table. It is replaced by a clone of the schedule
                    // when rows exist; with no rows, the per-row day loops below do nothing.
                    DataTable dtBondYield = new DataTable();
                    dtBondYield.TableName = "YTM";




                    #region Accrual Days
                    double dbDaysAccrued1 = 0;
                    double dbAccrualDays = 0;
                    // perpDate is the end date given to the accrual routine: the maturity when one
                    // is saved, otherwise the entity's perpetual date setting.
                    perpDate = bondMaturity.ToString() == "" ? Core_Date.PelroRioDate(perpDateConfig) : bondMaturity;
                    System.TimeSpan diffResult2;


                    diffResult2 = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(nextCouponDate);

                    dbDaysAccrued1 = diffResult2.Days;
                    // Settlement on maturity accrues nothing.
                    if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(bondMaturity))
                    {
                        // Both counts are zero at maturity, so accrued interest and the days to
                        // the next coupon drop out of the yield inputs.
                        dbDaysAccrued1 = 0;
                        dbAccrualDays = 0;
                    }
                    else if (Convert.ToDateTime(settlementDate) >= Convert.ToDateTime(oExDivDate) && Convert.ToDateTime(settlementDate) < Convert.ToDateTime(nextCouponDate))
                    {
                        // Inside the ex-dividend window, accrual runs from settlement to the next
                        // coupon and is made negative. For example, 5 days before the coupon gives
                        // −5. Accrued interest is then negative, and the clean-price step adds it
                        // to the price instead of taking it off.
                        dbDaysAccrued1 = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                        dbAccrualDays = dbDaysAccrued1 * -1;
                    }
                    else
                    {
                        // Normally accrual runs from the last coupon to settlement, and
                        // dbDaysAccrued1 holds the days still to run to the next coupon. For
                        // example, 15-Jan to 15-Apr gives 90 days under ACT.
                        dbAccrualDays = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));
                        // For 30/360, days to the next coupon are the period days minus accrued
                        // days. This keeps the two summing to the full 30/360 period.
                        if (tempBasis == "30/360")
                        {
                            dbDaysAccrued1 = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate)) - dbAccrualDays;
                        }
                        else
                        {
                            // For bases other than 30/360, the days to the next coupon are counted
                            // directly from settlement. The two counts then need not add up to the
                            // period.
                            dbDaysAccrued1 = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                        }
                    }

                    #endregion


                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        // Flat-trading bonds, and defaulted bonds with no interest accruing, carry
                        // no accrued interest.
                        if (couponType.Trim().ToUpper() == "FLAT TRADING" || (couponType.Trim().ToUpper() == "DEFAULTED" && TE_INT_ACC == "0"))
                        {
                            // With zero accrued interest, the dirty market price is used as the
                            // clean price.
                            AI_Per_Bond = 0;
                        }
                        else
                        {
                            if (dblDIY == 1 && couponType != "FLAT TRADING")
                            {
                                // ACT/ACT accrual per 100 is coupon / frequency × days / period
                                // days. For example, 5% semiannual, 90 of 181 days: 2.5 × 90 / 181
                                // = 1.2431.
                                AI_Per_Bond = (dblCurrentCoupon / ACTACTFreq) * 100 * 0.01 * (dbAccrualDays / dblACTACTPeriodDays);
                            }
                            else
                            {
                                // Other bases use coupon × days / year length. For example, 5% for
                                // 90 days on 360 gives 1.25.
                                AI_Per_Bond = (dblCurrentCoupon) * 100 * 0.01 * (dbAccrualDays / dblDIY);
                            }
                        }
                        // For example, a dirty price of 101.2431 less 1.2431 accrued gives a clean
                        // market price of 100. On this path the accrued figure per 100 comes from
                        // the day count, not from the stored Accrued_Int.
                        MarketcleanPrice = MarketcleanPrice - AI_Per_Bond;

                        if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                        {
                            // The limit price is cleaned with the same accrued amount, so the
                            // limit and market prices stay comparable.
                            interBankLimitPrice = interBankLimitPrice - AI_Per_Bond;
                        }
                    }

                    // Floating-style bonds load the curve's tenor days and mid rates, which are
                    // used to project coupons.
                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXEDFLOATING" || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                    {
                        DataTable dtTenorRate = new DataTable();
                        dtTenorRate.TableName = "Tenor Rate";
                        // The curve name comes from the bond row. Each returned row gives a tenor
                        // in days and a mid rate, and these are kept as two parallel arrays of the
                        // same length.
                        dtTenorRate = oDBFunctions.GetYCTenorDaysandMidRate(dtBondData.Rows[0]["Curve_Name"].ToString());

                        if (dtTenorRate != null)
                        {
                            // Array.Resize on a null array creates a new array of the given
                            // length.
                            Array.Resize(ref YearFracTime, dtTenorRate.Rows.Count);
                            Array.Resize(ref PecentCoupons1, dtTenorRate.Rows.Count);
                            for (int i = 0; i < dtTenorRate.Rows.Count; i++)
                            {
                                YearFracTime[i] = Convert.ToDouble(dtTenorRate.Rows[i]["YCTenorDays"]);
                                PecentCoupons1[i] = Convert.ToDouble(dtTenorRate.Rows[i]["YCRateMid"]);
                            }
                        }
                    }

                    // dblAccrualDays holds one periods-per-year value for each coupon row and is
                    // filled below.
                    double[] dblAccrualDays = null;

                    DataTable dtInfomation = new DataTable();
                    dtInfomation.TableName = "Call Back";
                    // These are named tables for the schedule parts. amortizingSchedule is
                    // replaced by a filtered clone when cash-flow rows exist.
                    DataTable amortizingSchedule = new DataTable();
                    amortizingSchedule.TableName = "Amortizing Schedule";
                    DataTable sinkFundSchedule = new DataTable();
                    sinkFundSchedule.TableName = "Sink Fund Schedule";
                    // couponResetWithCallDate stays empty when the product has no schedule rows.
                    // The call, put and workout steps parse it with Convert.ToDateTime.
                    string couponResetWithCallDate = string.Empty;
                    double[] sinkingFundScheduleArray = null;
                    // Without schedule rows every schedule array stays null, and the yield
                    // routines below receive null period and coupon arrays.
                    if (dtRuleSchedule.Rows.Count > 0)
                    {
                        // Coupon rows from the last coupon onward become the cash-flow table. The
                        // date filters compare as strings in Select, so stored date text must sort
                        // in date order.
                        DataRow[] cpndrsRow = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "'"); ;
                        // Clone copies only the schema, so both tables start empty and then take
                        // copies of the matching rows. AcceptChanges marks each added row as
                        // unchanged.
                        dtRuleMaster = dtRuleSchedule.Clone();
                        dtBondYield = dtRuleSchedule.Clone();

                        foreach (System.Data.DataRow drCpnRow in cpndrsRow)
                        {
                            dtRuleMaster.Rows.Add(drCpnRow.ItemArray);
                            dtRuleMaster.AcceptChanges();

                            dtBondYield.Rows.Add(drCpnRow.ItemArray);
                            dtBondYield.AcceptChanges();
                        }
                        DataRow[] sinkFundScheduleRow = dtRuleSchedule.Select("Event= 'SINKFUND' AND [Period Start Date] >= '" + lastCouponDate + "'");
                        // A product with CASHFLOW rows sizes the amortizing rates to those rows.
                        // Otherwise the amortizing, sinking fund and frequency arrays are all
                        // sized to the coupon rows.
                        if (dtRuleSchedule.Select("Event= 'CASHFLOW' AND [Period Start Date] >= '" + lastCouponDate + "'").Length > 0)
                        {
                            DataRow[] amortizingScheduleRow = dtRuleSchedule.Select("Event= 'CASHFLOW' AND [Period Start Date] >= '" + lastCouponDate + "'");

                            amortizingSchedule = dtRuleSchedule.Clone();
                            foreach (System.Data.DataRow dramortizingScheduleRow in amortizingScheduleRow)
                            {
                                amortizingSchedule.Rows.Add(dramortizingScheduleRow.ItemArray);
                                amortizingSchedule.AcceptChanges();
                            }
                            Array.Resize(ref arrAmortizingRate, amortizingSchedule.Rows.Count);
                        }
                        else
                        {
                            Array.Resize(ref arrAmortizingRate, dtRuleMaster.Rows.Count);
                            Array.Resize(ref sinkingFundScheduleArray, dtRuleMaster.Rows.Count);
                            Array.Resize(ref dblAccrualDays, dtRuleMaster.Rows.Count);
                        }

                        // Each coupon row's RS_Misc3 gives its periods per year. An empty value
                        // falls back to ACTACTFreq, for example 2 for semiannual.
                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                        {
                            if (dtRuleMaster.Rows[i]["RS_Misc3"].ToString() == "")
                            {
                                dblAccrualDays[i] = ACTACTFreq;
                            }
                            else
                            {
                                dblAccrualDays[i] = Convert.ToInt32(dtRuleMaster.Rows[i]["RS_Misc3"]);
                            }
                        }

                        // There is one day count per coupon row. This array feeds the client yield
                        // on the buy and sell paths.
                        Array.Resize(ref dblCashflowAccrualDays, dtBondYield.Rows.Count);
                        // The coupon reset horizon is the server date plus callDays. It defaults
                        // to 30 days.
                        callDays = callDays == "" ? "30" : callDays;
                        IFINIQDBAccess dbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        DateTime ServerDate = dbaccessor.GetServerDateTime();

                        // For example, a server date of 1-Mar with 30 call days gives 31-Mar. The
                        // reset date is held as text in the current culture's format and parsed
                        // again at each comparison.
                        ServerDate = ServerDate.AddDays(Convert.ToDouble(callDays));
                        couponResetWithCallDate = ServerDate.ToString();

                        // With the callable setting N, a bond whose reset date falls before the
                        // next call is priced as one cash flow ending at the reset date. Every
                        // other case uses all coupon rows from the last coupon on.
                        if (callableBondValueConfig == "N")
                        {
                            if (lastCallDate != "" && lastCallDate != "01-Jan-1900" && Convert.ToDateTime(couponResetWithCallDate) < Convert.ToDateTime(nextCallDate))
                            {
                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    Array.Resize(ref arrCouponRates, 1);
                                    Array.Resize(ref CallBackRates, 1);
                                    // dbDaysAccrued1 becomes the days from settlement to the reset
                                    // date. The single period runs from the last coupon to that
                                    // date.
                                    dbDaysAccrued1 = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(couponResetWithCallDate), basis, Convert.ToDateTime(perpDate));
                                    CallBackRates[0] = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(couponResetWithCallDate), basis, Convert.ToDateTime(perpDate));
                                    // Only a FIXED first coupon row sets a coupon; for other types
                                    // arrCouponRates[0] stays 0. The rate is read from the first
                                    // row of the whole schedule, not from the filtered coupon
                                    // rows.
                                    if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED")
                                    {
                                        // Coupon cash per period is the rate × face / 100. For
                                        // example, 5 on face 1000 gives 50.
                                        arrCouponRates[0] = Convert.ToDouble(dtRuleSchedule.Rows[0]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                    }
                                }
                            }
                            else
                            {
                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    Array.Resize(ref CallBackRates, dtRuleMaster.Rows.Count);
                                    Array.Resize(ref arrCouponRates, dtRuleMaster.Rows.Count);
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        CallBackRates[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                        // The first row's coupon type decides, for every row,
                                        // whether coupon amounts are filled from RS_Misc2.
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            arrCouponRates[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                        }
                                    }

                                    if (amortizingSchedule != null && amortizingSchedule.Rows.Count > 0)
                                    {
                                        for (int i = 0; i < amortizingSchedule.Rows.Count; i++)
                                        {
                                            if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                            {
                                                // Amortizing rates are the raw RS_Misc2 values. They
                                                // are not scaled by face value, unlike the coupon
                                                // amounts.
                                                arrAmortizingRate[i] = Convert.ToDouble(amortizingSchedule.Rows[i]["RS_Misc2"]);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                        {
                                            if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                            {
                                                // With no cash-flow rows every amortizing rate is 0,
                                                // so only the coupons and the redemption remain.
                                                arrAmortizingRate[i] = 0;
                                            }
                                        }
                                    }

                                    double[] arrPeriodFloaties = new double[CallBackRates.Length];
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                                    {
                                        // The period-length array is shared with the forward-rate
                                        // routine, not copied, so changes it makes show up in
                                        // CallBackRates.
                                        arrPeriodFloaties = CallBackRates;
                                        calculateForwardCouponRates(YearFracTime, PecentCoupons1, arrPeriodFloaties, dbAccrualDays, dblCurrentCoupon, Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref arrCouponRates, Convert.ToDouble(assumedRate));
                                        // This loop sets every coupon to RS_Misc2 × face / 100, so
                                        // the amounts kept are the schedule's, not the projected
                                        // ones.
                                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                        {
                                            arrCouponRates[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any callable setting other than N uses the full coupon list from the
                            // last coupon on.
                            if (dtRuleMaster.Rows.Count > 0)
                            {
                                Array.Resize(ref CallBackRates, dtRuleMaster.Rows.Count);
                                Array.Resize(ref arrCouponRates, dtRuleMaster.Rows.Count);
                                for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                {
                                    if (basis == "ACT/ACT")
                                    {
                                        CallBackRates[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                            {
                                                arrCouponRates[j] = Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        CallBackRates[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                            {
                                                arrCouponRates[j] = Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                            }
                                        }
                                    }
                                }

                                // Amortizing rates follow the same rules as in the N path above.
                                if (amortizingSchedule != null && amortizingSchedule.Rows.Count > 0)
                                {
                                    for (int i = 0; i < amortizingSchedule.Rows.Count; i++)
                                    {
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            arrAmortizingRate[i] = Convert.ToDouble(amortizingSchedule.Rows[i]["RS_Misc2"]);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            arrAmortizingRate[i] = 0;
                                        }
                                    }
                                }

                                double[] arrPeriodFloaties = new double[CallBackRates.Length];
                                if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                                {
                                    arrPeriodFloaties = CallBackRates;
                                    // The refix step runs first because it can rewrite assumedRate
                                    // by ref, and the forward projection on the next line reads
                                    // the updated value. It is given the whole days from the last
                                    // coupon to settlement.
                                    calculateAssumedRefixCouponRates(YearFracTime, PecentCoupons1, arrPeriodFloaties, Convert.ToInt32(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                    // In this path the forward projection gets marginSpread as its
                                    // spread. The N path passes the bond's Spread_bps instead.
                                    calculateForwardCouponRates(YearFracTime, PecentCoupons1, arrPeriodFloaties, dbAccrualDays, dblCurrentCoupon, marginSpread, ref arrCouponRates, Convert.ToDouble(assumedRate));
                                }
                                else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING" | dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXEDFLOATING")
                                {
                                    // arrPeriodFloaties is its own array in this branch, so
                                    // zeroing the fixed periods leaves CallBackRates unchanged.
                                    Array.Resize(ref arrPeriodFloaties, CallBackRates.Length);
                                    for (int i = 0; i < CallBackRates.Length; i++)
                                    {
                                        // For fixed-floating bonds, fixed periods get 0 so only
                                        // floating periods are projected from the curve.
                                        if (dtRuleMaster.Rows[i]["CouponType"].ToString().ToUpper() == "FIXED")
                                        {
                                            arrPeriodFloaties[i] = 0;
                                        }
                                        else
                                        {
                                            arrPeriodFloaties[i] = CallBackRates[i];
                                        }
                                    }
                                    calculateForwardCouponRatesForFixedFloatingCouponBond(YearFracTime, PecentCoupons1, arrPeriodFloaties, Convert.ToDouble(dblCurrentCoupon), couponType, Convert.ToDouble(assumedRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref arrCouponRates);
                                }
                            }
                        }
                    }

                    // The buy and sell paths each work out client prices, yields, accrued
                    // interest, margin and cash again. A customerBuySell value that is neither BUY
                    // nor SELL skips both, which leaves the price locals at 0 and the instance
                    // fields at their earlier values.
                    if (customerBuySell.ToUpper() == "BUY")
                    {
                        if (dtBondYield.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtBondYield.Rows.Count; i++)
                            {
                                // Each coupon period's day count is cast to int, so fractional
                                // counts are truncated before the client yield.
                                dblCashflowAccrualDays[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtBondYield.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtBondYield.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                            }
                        }

                        // The client and cover prices are worked out again because the market and
                        // limit prices were reloaded and, for dirty bonds, reduced by the computed
                        // accrued interest. The formulas match the matured path.
                        if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                        {
                            CustcleanPrice = interBankLimitPrice;

                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    spreadPercentPrice = Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 + ((marginSpread) * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    spreadPercentPrice = Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 + ((marginSpread) * 0.01 * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                spreadPercentPrice = Math.Round(Convert.ToDouble(CustcleanPrice) - marginSpread, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + ((marginSpread) * .01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + ((marginSpread) * .01 * .01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                CustcleanPrice = MarketcleanPrice + marginSpread;
                            }
                        }

                        dblMarketCleanPrice = MarketcleanPrice;
                        dblCustomerCleanPrice = CustcleanPrice;
                        // The locals keep the spread-based prices from before the yield calls,
                        // which take the clean prices by ref.
                        dblTargetCoverPrice = spreadPercentPrice;

                        // With no target cover price, market yield comes from the market clean
                        // price. The yield routine returns the dirty price by ref, and accrued
                        // interest is taken as dirty minus clean.
                        if (spreadPercentPrice == 0)
                        {
                            // The market yield call takes the period day counts, days to the next
                            // coupon, coupon amounts, per-period frequencies, year length, the
                            // clean price and dirty price by ref, accrued days, precision,
                            // redemption and the leap-year flag.
                            marketYield = A360365Yield(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), isLeapYr);
                            AI_Per_Bond = dirtyPrice - dblMarketCleanPrice;
                        }
                        else
                        {
                            marketYield = A360365Yield(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), ref spreadPercentPrice, ref dirtyPrice, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), isLeapYr);
                            // When a cover price exists, the yield is run on it, so accrued
                            // interest is the cover dirty price less the cover clean price.
                            AI_Per_Bond = dirtyPrice - dblTargetCoverPrice;
                            if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                            {
                                // Dirty bonds show the cover price dirty again, and dirtyPrice is
                                // rebuilt from the market clean price plus the same accrued
                                // figure.
                                dblTargetCoverPrice = dblTargetCoverPrice + AI_Per_Bond;
                                dirtyPrice = dblMarketCleanPrice + AI_Per_Bond;
                            }
                        }
                        logger.LogDebugMessage("Days Accrued : " + dbAccrualDays.ToString() + "| AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());
                        // daysAccrued and AI_Factor are instance fields that the final outputs
                        // read.
                        daysAccrued = dbAccrualDays;
                        MarketDirtyPrice = dirtyPrice;
                        // The client dirty price is rounded to 2 decimals, not to the bond's own
                        // precision.
                        customerPrice = Math.Round(CustcleanPrice + AI_Per_Bond, 2, MidpointRounding.AwayFromZero);
                        // The accrued figure is rounded after the client dirty price is set, so
                        // that price uses the unrounded value.
                        AI_Per_Bond = Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        AI_Factor = AI_Per_Bond;
                        // For example, 1.2431 per 100 on a nominal of 1,000,000 gives 12,431 in
                        // cash, rounded to the currency's decimals.
                        accruedInterestAmount = (Math.Round((AI_Per_Bond * nominalAmount / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero));
                        accruedInterestDisplay = Math.Round(AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        // CAD ACT/ACT bonds report accrued interest on a 365-day year. For
                        // example, 5% for 90 days gives 1.2329.
                        if (baseCurrency.ToUpper() == "CAD" && basis == "ACT/ACT")
                        {
                            temp_AI_Per_Bond = dblCurrentCoupon * 100 * 0.01 * (dbAccrualDays / 365);
                            temp_AI_Per_Bond = Math.Round(temp_AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            AI_Factor = temp_AI_Per_Bond;
                            accruedInterestAmount = (Math.Round((temp_AI_Per_Bond * nominalAmount / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero));
                            accruedInterestDisplay = Math.Round(temp_AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }

                        // The margin is worked out again with the reloaded prices. On this path
                        // the limit-order forms round to the cash decimals, and the market-order
                        // forms stay unrounded until the cash step below.
                        if (orderType.ToUpper() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                        {
                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    dblMarginPrice = Math.Round((((Convert.ToDouble(marginSpread) / 100) * spreadPercentPrice) * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    dblMarginPrice = Math.Round((((Convert.ToDouble(marginSpread) * 0.01 * 0.01) * spreadPercentPrice) * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                dblMarginPrice = marginSpread;
                            }
                        }
                        else
                        {
                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    // For example, 0.5 on a market clean price of 98 with face 100
                                    // gives 0.49.
                                    dblMarginPrice = Convert.ToDouble(marginSpread) / 100 * dblMarketCleanPrice * Convert.ToDouble(faceValue) / 100;
                                }
                                else
                                {
                                    dblMarginPrice = (Convert.ToDouble(marginSpread) * .01 * .01 * dblMarketCleanPrice) * Convert.ToDouble(faceValue) / 100;
                                }
                            }
                            else
                            {
                                dblMarginPrice = marginSpread;
                            }
                        }

                        if (templateName.ToUpper() == "PREFSHARE")
                        {
                            // Preference shares accrue from the record date filled by the schedule
                            // lookup, not from the last coupon.
                            diffResult2 = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(recordDate);

                            // For this template the basis text is parsed as a number of days, so
                            // it must hold a plain number such as 365. The result is face × coupon
                            // × days / basis, rounded to the cash decimals; for example, 100 × 5 ×
                            // 73 / 365 = 100.
                            AI_Per_Bond = Math.Round(Convert.ToDouble(faceValue) * dblCurrentCoupon * (diffResult2.Days / Convert.ToDouble(basis)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            accruedInterestAmount = (Math.Round((AI_Per_Bond * nominalAmount / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero));
                            accruedInterestDisplay = Math.Round(accruedInterestAmount, displayDecimalRounding, MidpointRounding.AwayFromZero);
                            // The market clean price is set from the client price per 100 of face.
                            // For example, 98 on face 1000 gives 9.8.
                            MarketcleanPrice = (CustcleanPrice * 100) / Convert.ToDouble(faceValue);
                            // After the ex-dividend date the first preference dividend is dropped
                            // from the cash flows.
                            if (Convert.ToDateTime(oExDivDate) < Convert.ToDateTime(settlementDate))
                            {
                                arrCouponRates[0] = 0;
                            }
                        }
                        else
                        {
                            // For other templates, the market clean field takes the client clean
                            // price before the client yield run.
                            MarketcleanPrice = CustcleanPrice;
                        }


                        // Bank cost divides by face (DOFC), so the dirty price is read per face
                        // unit.
                        bankCost = (nominalAmount * dirtyPrice / Convert.ToDouble(DOFC));
                        // The client yield uses the per-row cash-flow day counts instead of
                        // CallBackRates and takes the client clean price by ref. dirtyPrice then
                        // holds the client dirty price, which becomes outDirtyPrice.
                        bidYield = A360365Yield(dblCashflowAccrualDays, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), isLeapYr);
                        dblDirtyPrice = dirtyPrice;
                        customerYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        // customerYield keeps the bond's precision for the later duration,
                        // convexity and worst-yield steps. dblYield is rounded for display and
                        // becomes outYTM.
                        dblYield = (Math.Round(bidYield, Convert.ToInt32(yieldDisplayDecimalRounding), MidpointRounding.AwayFromZero));

                        // Client cost uses the client clean price saved before the yield run, plus
                        // the accrued cash.
                        customerCost = nominalAmount * dblCustomerCleanPrice / 100 + accruedInterestAmount;
                        marginAmount = Math.Round((dblMarginPrice * nominalAmount / Convert.ToDouble(100)), displayDecimalRounding, MidpointRounding.AwayFromZero);
                        accruedInterestDisplay = Math.Round(accruedInterestAmount, displayDecimalRounding, MidpointRounding.AwayFromZero);
                        // Empty dates get the 1900 marker, so Convert.ToDateTime in the tests
                        // below can parse them and the tests read them as unset.
                        if (nextCallDate == "") { nextCallDate = "01-Jan-1900"; }
                        if (nextPutDate == "") { nextPutDate = "01-Jan-1900"; }
                        if (nextWorkoutDate == "") { nextWorkoutDate = "01-Jan-1900"; }
                        if (nextParDate == "") { nextParDate = "01-Jan-1900"; }

                        if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                        {
                            // On a buy the discount margin is only rounded, to 5 decimals.
                            discountMargin = Math.Round(discountMargin, 5, MidpointRounding.AwayFromZero);
                        }
                        // Duration and convexity use the client yield and the dirty price from the
                        // client yield run just above.
                        modifiedDuration = Math.Round(ModifiedDurationAdvanced(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), customerYield, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldDisplayDecimalRounding), 100, dirtyPrice, isLeapYr), Convert.ToInt32(yieldDisplayDecimalRounding));
                        convexity = Math.Round(CalculateAdjustedConvexity(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), Convert.ToDouble(customerYield), 0, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldDisplayDecimalRounding), 100, isLeapYr), Convert.ToInt32(yieldDisplayDecimalRounding));
                        // A call yield runs only when the call date is neither marker form,
                        // 01-Jan-1900 or 01-Jan-00, and a call price other than 0 is saved.
                        if (((Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-1900") && (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-00")) && (nextCallPrice != "0" && (nextCallPrice != "")))

                        {
                            logger.LogDebugMessage("Next Call date : " + Core_Date.PelroRioDate(nextCallDate) + "| Next Call price : " + dtBondData.Rows[0]["Next_Call_Price"].ToString());
                            // Yield to call uses the remaining periods when the call falls inside
                            // a coupon period. If the call falls between coupon starts only, days
                            // to the call are used. Otherwise the schedule is rejected.
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length > 0
                                && dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] < '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) + "' and [Period End Date] >= '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) + "'  ").Length > 0)
                            {
                                // The call routine receives the period, frequency and coupon
                                // arrays by ref and writes YTC and dblYTC. Passing the arrays by
                                // ref lets it replace them, and the put and workout steps then see
                                // whatever it left.
                                GetYieldToCall(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTC, ref dblYTC, dbDaysAccrued1, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextCallDate + "'  ").Length > 0
                                && dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] < '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) + "' and [Period End Date] >= '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) + "'  ").Length > 0)
                            {
                                double dbAccrualDays2 = 0;
                                // When the call date falls only between coupon starts, the days
                                // from settlement to the call date take the place of the days to
                                // the next coupon.
                                dbAccrualDays2 = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCallDate), basis, Convert.ToDateTime(perpDate)));
                                GetYieldToCall(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTC, ref dblYTC, dbAccrualDays2, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else
                            {
                                bidYield = 0;
                                outWarningMsg = "Schedule not generated properly";
                                // A call date that fits neither schedule test stops the whole
                                // quote with a warning, even though earlier figures are already
                                // worked out.
                                return false;
                            }
                        }
                        else
                        {
                            // YTCtext set to NA makes outYield report NA.
                            YTCtext = "NA";
                        }

                        // A put yield needs a real put date and a saved put price. Unlike the call
                        // test, a price of 0 still counts.
                        if (((Core_Date.PelroRioDate(Convert.ToDateTime(nextPutDate)) != "01-Jan-1900")) && (nextPutPrice != ""))

                        {
                            logger.LogDebugMessage("Next Put Date : " + Core_Date.PelroRioDate(nextPutDate) + "| Next Put Price : " + dtBondData.Rows[0]["Next_Put_Price"].ToString());
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextPutDate + "'  ").Length > 0)
                            {
                                GetYieldToPut(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTP, ref dblYTP, dbDaysAccrued1, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextPutDate + "'  ").Length > 0)
                            {
                                double dbAccrualDays2 = 0;
                                dbAccrualDays2 = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextPutDate), basis, Convert.ToDateTime(perpDate)));
                                GetYieldToPut(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTP, ref dblYTP, dbAccrualDays2, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else
                            {
                                // When the put date fits neither schedule test, only bidYield is
                                // zeroed. dblYTP stays 0, and YTPtext is not set to NA on this
                                // branch.
                                bidYield = 0;
                            }
                        }
                        else
                        {
                            YTPtext = "NA";
                        }
                        if (((Core_Date.PelroRioDate(Convert.ToDateTime(nextWorkoutDate)) != "01-Jan-1900")) && (nextWorkoutPrice != ""))
                        {
                            logger.LogDebugMessage("Next Workout Date : " + Core_Date.PelroRioDate(nextWorkoutDate) + "| Next Workout Price : " + dtBondData.Rows[0]["Workout_Price"].ToString());
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextWorkoutDate + "'  ").Length > 0)
                            {
                                GetYieldToConvention(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTConvention, ref dblYTConvention, dbDaysAccrued1, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextWorkoutDate + "'  ").Length > 0)
                            {
                                // This overwrites dbDaysAccrued1, which the next-par yield below
                                // then reads as its days to the next coupon.
                                dbDaysAccrued1 = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextWorkoutDate), basis, Convert.ToDateTime(perpDate)));
                                GetYieldToConvention(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTConvention, ref dblYTConvention, dbDaysAccrued1, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else
                            {
                                // As with puts, a mismatch here leaves dblYTConvention at 0 and
                                // does not set YTConventiontext to NA.
                                bidYield = 0;
                            }
                        }
                        else
                        {
                            YTConventiontext = "NA";
                        }

                        // Yield to next par is worked out only on the buy side. The sell side
                        // leaves it at zero, and outYTN reports "NA".
                        if (Core_Date.PelroRioDate(Convert.ToDateTime(nextParDate)) != "01-Jan-1900")
                        {
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  ").Length > 0)
                            {

                                // dtRuleMaster is rebuilt with the coupon rows that end on or
                                // before the par date, and CallBackRates is resized to match. The
                                // coupon and frequency arrays keep their earlier lengths.
                                DataRow[] cpndrsRow = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  "); ;

                                dtRuleMaster = dtRuleSchedule.Clone();
                                foreach (System.Data.DataRow drCpnRow in cpndrsRow)
                                {
                                    dtRuleMaster.Rows.Add(drCpnRow.ItemArray);
                                    dtRuleMaster.AcceptChanges();
                                }
                                // Array.Resize keeps the leading values and drops or zero-fills
                                // the rest before the loop overwrites them.
                                Array.Resize(ref CallBackRates, dtRuleMaster.Rows.Count);

                                if (bondMaturity.ToUpper() == "")
                                {
                                    perpDate = Core_Date.PelroRioDate(perpDateConfig);
                                }
                                else
                                {
                                    perpDate = bondMaturity;
                                }

                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        // Day counts here are truncated to whole days, unlike the
                                        // unconverted counts used for the main yields.
                                        CallBackRates[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                                    }
                                }
                                double[] arrPeriodFloaties;

                                {
                                    arrPeriodFloaties = new double[CallBackRates.Length];
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING" || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE"))
                                    {
                                        arrPeriodFloaties = CallBackRates;
                                        // On this path the forward projection runs before the
                                        // refix step, so it reads assumedRate as it stood before
                                        // the refix.
                                        calculateForwardCouponRates(YearFracTime, PecentCoupons1, arrPeriodFloaties, Convert.ToDouble(dbAccrualDays), Convert.ToDouble(dblCurrentCoupon), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"].ToString()), ref arrCouponRates, Convert.ToDouble(assumedRate));
                                        calculateAssumedRefixCouponRates(YearFracTime, PecentCoupons1, arrPeriodFloaties, Convert.ToDouble(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                    }
                                    else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED FLOATING")
                                    {
                                        Array.Resize(ref arrPeriodFloaties, CallBackRates.Length);
                                        for (int i = 0; i < CallBackRates.Length; i++)
                                        {
                                            if (dtRuleMaster.Rows[i]["coupon_Type"].ToString().ToUpper() == "FIXED")
                                            {
                                                arrPeriodFloaties[i] = 0;
                                            }
                                            else
                                            {
                                                arrPeriodFloaties[i] = CallBackRates[i];
                                            }
                                        }
                                        calculateForwardCouponRatesForFixedFloatingCouponBond(YearFracTime, PecentCoupons1, arrPeriodFloaties, dblCurrentCoupon, "FLOATING", Convert.ToDouble(assumedRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref arrCouponRates);
                                    }
                                    // The next-par yield reprices at the client clean price over
                                    // the shortened period list. It is rounded to bond precision
                                    // and then to display precision.
                                    bidYield = Math.Round(A360365Yield(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), isLeapYr), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                    yieldToNextPar = Math.Round(bidYield, Convert.ToInt32(yieldDisplayDecimalRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                bidYield = 0;
                            }
                        }
                        else
                        {
                            bidYield = 0;
                            YTNtext = "NA";
                        }

                    }
                    else if (customerBuySell.ToUpper() == "SELL")
                    {

                        if (dtBondYield.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtBondYield.Rows.Count; i++)
                            {
                                dblCashflowAccrualDays[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtBondYield.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtBondYield.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                            }
                        }

                        // On the sell path, unset dates get the marker up front, before any date
                        // test.
                        if (nextCallDate == "") { nextCallDate = "01-Jan-1900"; }
                        if (nextPutDate == "") { nextPutDate = "01-Jan-1900"; }
                        if (nextWorkoutDate == "") { nextWorkoutDate = "01-Jan-1900"; }
                        if (nextParDate == "") { nextParDate = "01-Jan-1900"; }

                        if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper().Trim() == "LIMITORDER")
                        {
                            CustcleanPrice = interBankLimitPrice;

                            if (customerBuySell.ToString().ToUpper() == "BUY")
                            {
                                if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                                {
                                    if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                    {
                                        spreadPercentPrice = Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 + ((marginSpread) * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        spreadPercentPrice = Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 + ((marginSpread) * 0.01 * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                    }
                                }
                                else
                                {
                                    spreadPercentPrice = Math.Round(Convert.ToDouble(CustcleanPrice) - marginSpread, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                                {
                                    if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                    {
                                        spreadPercentPrice = Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 - ((marginSpread) * .01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        spreadPercentPrice = Math.Round((Convert.ToDouble(CustcleanPrice)) / (1 - ((marginSpread) * 0.01 * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                    }
                                }
                                else
                                {
                                    spreadPercentPrice = Math.Round(Convert.ToDouble(CustcleanPrice) + marginSpread, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                        else
                        {
                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - ((marginSpread) * .01)), Convert.ToInt32(yieldRounding));
                                }
                                else
                                {
                                    CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - ((marginSpread) * .01 * .01)), Convert.ToInt32(yieldRounding));
                                }
                            }
                            else
                            {
                                CustcleanPrice = MarketcleanPrice - marginSpread;
                            }
                        }

                        dirtyPrice = Math.Round(MarketcleanPrice + accruedInterestAmount, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        customerPrice = Math.Round(CustcleanPrice - accruedInterestAmount, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        dblMarketCleanPrice = MarketcleanPrice;
                        dblCustomerCleanPrice = CustcleanPrice;
                        dblTargetCoverPrice = spreadPercentPrice;
                        if (spreadPercentPrice == 0)
                        {
                            // The sell-side market yield is priced off the cover price when one
                            // exists, otherwise off the market clean price. Accrued interest again
                            // comes out as dirty less clean.
                            bidYield = A360365Yield(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), isLeapYr);
                            AI_Per_Bond = dirtyPrice - dblMarketCleanPrice;

                        }
                        else
                        {
                            bidYield = A360365Yield(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), ref spreadPercentPrice, ref dirtyPrice, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), isLeapYr);
                            AI_Per_Bond = dirtyPrice - dblTargetCoverPrice;
                        }
                        // Unlike the buy path, this dirty-bond step also runs for market orders.
                        // There the cover price is 0, so it becomes just the accrued figure.
                        if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                        {
                            dblTargetCoverPrice = dblTargetCoverPrice + AI_Per_Bond;
                            dirtyPrice = dblMarketCleanPrice + AI_Per_Bond;
                        }
                        MarketDirtyPrice = dirtyPrice;
                        logger.LogDebugMessage("Days Accrued : " + dbAccrualDays.ToString() + "| AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());
                        daysAccrued = dbAccrualDays;
                        dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        AI_Per_Bond = Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        AI_Factor = AI_Per_Bond;
                        accruedInterestAmount = Math.Round((nominalAmount * AI_Per_Bond / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        // On a sell the market yield is rounded to bond precision; on a buy it is
                        // left unrounded until output.
                        marketYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);

                        accruedInterestDisplay = Math.Round(accruedInterestAmount, displayDecimalRounding, MidpointRounding.AwayFromZero);
                        // On a sell, the 365-day accrual is chosen by calculation type, Canadian
                        // compounding or Bank of Canada yield. The buy path instead checks for a
                        // CAD currency with ACT/ACT.
                        if (calcTypDes.ToUpper() == "CANADA:COMPND METH" || calcTypDes.ToUpper() == "BANK OF CANADA YLD")
                        {
                            temp_AI_Per_Bond = dblCurrentCoupon * 100 * 0.01 * (dbAccrualDays / 365);
                            temp_AI_Per_Bond = Math.Round(temp_AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            AI_Factor = temp_AI_Per_Bond;
                            accruedInterestAmount = (Math.Round((temp_AI_Per_Bond * nominalAmount / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero));
                            accruedInterestDisplay = Math.Round(temp_AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }

                        if (orderType.ToString().ToUpper() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                        {
                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    dblMarginPrice = Math.Round((((Convert.ToDouble(marginSpread) / 100) * spreadPercentPrice) * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    dblMarginPrice = Math.Round((((Convert.ToDouble(marginSpread) * 0.01 * 0.01) * spreadPercentPrice) * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                dblMarginPrice = marginSpread;
                            }
                        }
                        else
                        {
                            if (!((useBasisPointsConfig.ToUpper() == "Y") | (useBasisPointsConfig.ToUpper() == "YES")))
                            {
                                if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                {
                                    dblMarginPrice = Math.Round((((Convert.ToDouble(marginSpread) / 100) * dblMarketCleanPrice) * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    dblMarginPrice = Math.Round((((Convert.ToDouble(marginSpread) * 0.01 * 0.01) * dblMarketCleanPrice) * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                dblMarginPrice = marginSpread;
                            }
                        }
                        marginAmount = Math.Round((dblMarginPrice * nominalAmount / Convert.ToDouble(100)), displayDecimalRounding, MidpointRounding.AwayFromZero);
                        // Sell-side bank cost divides by 100 and rounds to the cash decimals. The
                        // buy side divides by the face value text and does not round.
                        bankCost = Math.Round(nominalAmount * dirtyPrice / Convert.ToDouble(100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        // customerPrice is the client clean price plus accrued interest per 100,
                        // rounded to the cash decimals. It is the price given to the duration step
                        // below.
                        customerPrice = Math.Round(CustcleanPrice + AI_Per_Bond, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        if (bondMaturity == "")
                        {
                            if (Convert.ToDateTime(nextCouponDate) == Convert.ToDateTime(bondMaturity))
                            {
                                bidYield = A360365Yield(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), isLeapYr);
                                customerYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                dblYield = (Math.Round(customerYield, Convert.ToInt32(yieldDisplayDecimalRounding), MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                bidYield = A360365Yield(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), isLeapYr);
                                customerYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                dblYield = (Math.Round(customerYield, Convert.ToInt32(yieldDisplayDecimalRounding), MidpointRounding.AwayFromZero));
                            }
                        }
                        else
                        {
                            // The client yield is priced from the client clean price over
                            // CallBackRates and fills dirtyPrice by ref. customerYield then keeps
                            // bond precision and dblYield display precision.
                            bidYield = A360365Yield(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), isLeapYr);
                            customerYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            dblYield = (Math.Round(customerYield, Convert.ToInt32(yieldDisplayDecimalRounding), MidpointRounding.AwayFromZero));
                        }
                        dblDirtyPrice = dirtyPrice;
                        // Client cost is the clean consideration plus accrued cash. For example,
                        // 1,000,000 × 99.5 / 100 + 12,431 = 1,007,431.
                        customerCost = nominalAmount * dblCustomerCleanPrice / 100 + accruedInterestAmount;
                        if (nextCallDate == "") { nextCallDate = "01-Jan-1900"; }

                        if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE")
                        {
                            // On a sell, the discount margin is scaled down by 100 before
                            // rounding. On a buy it is only rounded.
                            discountMargin = Math.Round(discountMargin / 100, 5, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // Bonds that are not floating report a zero discount margin on a sell.
                            discountMargin = 0;
                        }
                        // On a sell, the duration routine gets bond precision and customerPrice as
                        // its price. The buy side gives it display precision and the dirty price.
                        modifiedDuration = Math.Round(ModifiedDurationAdvanced(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), Convert.ToDouble(customerYield), Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), 100, Convert.ToDouble(customerPrice), isLeapYr), Convert.ToInt32(yieldDisplayDecimalRounding));
                        convexity = Math.Round(CalculateAdjustedConvexity(CallBackRates, Convert.ToInt32(dbDaysAccrued1), arrCouponRates, dblAccrualDays, Convert.ToInt32(dblDIY), Convert.ToDouble(customerYield), 0, Convert.ToInt32(dbAccrualDays), Convert.ToInt32(yieldRounding), 100, isLeapYr), Convert.ToInt32(yieldDisplayDecimalRounding));
                        // Unlike the buy side, the sell-side call yield needs only one of two
                        // schedule tests to pass. It does not add the test that a coupon period
                        // spans the call date.
                        if (((Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-1900") && (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-00")) && (nextCallPrice != "0" && (nextCallPrice != "")))
                        {
                            logger.LogDebugMessage("Next Call date : " + Core_Date.PelroRioDate(nextCallDate) + "| Next Call price : " + dtBondData.Rows[0]["Next_Call_Price"].ToString());
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length > 0)
                            {
                                GetYieldToCall(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTC, ref dblYTC, dbDaysAccrued1, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextCallDate + "'  ").Length > 0)
                            {
                                double dbAccrualDays2 = 0;
                                dbAccrualDays2 = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCallDate), basis, Convert.ToDateTime(perpDate)));
                                GetYieldToCall(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTC, ref dblYTC, dbAccrualDays2, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else
                            {
                                bidYield = 0;
                                outWarningMsg = "Schedule not generated properly";
                                return false;
                            }
                        }
                        else
                        {
                            YTCtext = "NA";
                        }

                        if (((Core_Date.PelroRioDate(Convert.ToDateTime(nextPutDate)) != "01-Jan-1900")) && (nextPutPrice != ""))

                        {
                            logger.LogDebugMessage("Next Put Date : " + Core_Date.PelroRioDate(nextPutDate) + "| Next Put Price : " + dtBondData.Rows[0]["Next_Put_Price"].ToString());
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextPutDate + "'  ").Length > 0)
                            {
                                GetYieldToPut(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTP, ref dblYTP, dbDaysAccrued1, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextPutDate + "'  ").Length > 0)
                            {
                                double dbAccrualDays2 = 0;
                                dbAccrualDays2 = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextPutDate), basis, Convert.ToDateTime(perpDate)));
                                GetYieldToPut(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTP, ref dblYTP, dbAccrualDays2, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else
                            {
                                bidYield = 0;
                            }
                        }
                        else
                        {
                            YTPtext = "NA";
                        }

                        if (((Core_Date.PelroRioDate(Convert.ToDateTime(nextWorkoutDate)) != "01-Jan-1900")) && (nextWorkoutPrice != ""))
                        {
                            logger.LogDebugMessage("Next Workout Date : " + Core_Date.PelroRioDate(nextWorkoutDate) + "| Next Workout Price : " + dtBondData.Rows[0]["Workout_Price"].ToString());
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextWorkoutDate + "'  ").Length > 0)
                            {
                                GetYieldToConvention(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTConvention, ref dblYTConvention, dbDaysAccrued1, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextWorkoutDate + "'  ").Length > 0)
                            {
                                // dbDaysAccrued1 is overwritten here as well, and nothing after
                                // this on the sell path reads it for a yield.
                                dbDaysAccrued1 = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextWorkoutDate), basis, Convert.ToDateTime(perpDate)));
                                GetYieldToConvention(ref CallBackRates, ref dblAccrualDays, perpDate, ref arrCouponRates, YearFracTime, PecentCoupons1, dblCurrentCoupon, ref YTConvention, ref dblYTConvention, dbDaysAccrued1, dbAccrualDays, dblCustomerCleanPrice, dblDIY,
                                    Convert.ToDateTime(couponResetWithCallDate), isLeapYr, Convert.ToDateTime(settlementDate));
                            }
                            else
                            {
                                bidYield = 0;
                            }
                        }
                        else
                        {
                            YTConventiontext = "NA";
                        }
                        // This block rebuilds dtRuleMaster, perpDate and CallBackRates from the
                        // coupon rows up to nextParDate, and it runs no yield.
                        if (((Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-1900") && (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-00")) && (nextCallPrice != "0" && (nextCallPrice != "")))
                        {
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length > 0)
                            {
                                DataRow[] cpndrsRow = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  "); ;

                                dtRuleMaster = dtRuleSchedule.Clone();
                                foreach (System.Data.DataRow drCpnRow in cpndrsRow)
                                {
                                    dtRuleMaster.Rows.Add(drCpnRow.ItemArray);
                                    dtRuleMaster.AcceptChanges();
                                }
                                Array.Resize(ref CallBackRates, dtRuleMaster.Rows.Count);

                                if (bondMaturity.ToString().ToUpper() == "")
                                {
                                    perpDate = Core_Date.PelroRioDate(perpDateConfig);
                                }
                                else
                                {
                                    perpDate = bondMaturity;
                                }

                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        CallBackRates[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                                    }
                                }
                            }
                            else
                            {
                                yieldToNextPar = 0;
                            }
                        }
                        else
                        {
                            yieldToNextPar = 0;
                            // YTNtext set to NA makes outYTN report NA.
                            YTNtext = "NA";
                        }
                    }

                    // Current yield is worked out again from the full path's client clean price. A
                    // zero client price gives an infinite value rather than an exception.
                    currentYield = (Math.Round((100 * dblCurrentCoupon) / dblCustomerCleanPrice, Convert.ToInt32(yieldDisplayDecimalRounding), MidpointRounding.AwayFromZero));
                    dblCurrentYield = (Math.Round(currentYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero));
                    stripPrice = CustcleanPrice - accruedInterestAmount;
                    stripYield = 0;
                    if (templateName.ToUpper() == "PREFSHARE")
                    {
                        // Strip yield is face × coupon / (strip price / 100). For example, 100 × 5
                        // / 0.98 ≈ 510.20 before rounding.
                        stripYield = (Math.Round(Convert.ToDouble(faceValue) * dblCurrentCoupon / (stripPrice * .01), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero));
                        dblStripYield = (Math.Round(stripYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero));
                    }
                    else { stripYield = 0; dblStripYield = 0; }

                    // Yield to worst takes the client yield wherever no call yield or next-par
                    // yield exists.
                    if (YTC == 0)
                    {
                        if (yieldToNextPar != 0)
                        {
                            // Missing yields are filled with the client yield, so YTW always gets
                            // three numbers. A next-par yield of exactly 0 counts as missing.
                            yieldToWorstPar = Math.Round(YTW(customerYield, customerYield, yieldToNextPar), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            YTWCallable = yieldToWorstPar;
                        }
                        else
                        {
                            yieldToWorstPar = Math.Round(YTW(customerYield, customerYield, customerYield), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            YTWCallable = yieldToWorstPar;
                        }

                    }
                    else
                    {
                        if (yieldToNextPar != 0)
                        {
                            yieldToWorstPar = Math.Round(YTW(YTC, customerYield, yieldToNextPar), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            YTWCallable = yieldToWorstPar;
                        }
                        else
                        {
                            yieldToWorstPar = Math.Round(YTW(YTC, customerYield, customerYield), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            YTWCallable = yieldToWorstPar;
                        }
                    }
                }


                // Format strings like "{0:f4}" fix the decimals shown for yields, prices, spreads
                // and cash.
                string FormatSpec_YTM1 = String.Concat("{0:f", yieldDisplayDecimalRounding.ToString(), "}");
                string FormatSpec_Price1 = String.Concat("{0:f", displayPriceDecimalRounding.ToString(), "}");
                string FormatSpec_Spread1 = String.Concat("{0:f", SpreadRounding_BondCalc.ToString(), "}");
                string FormatSpec_Display1 = String.Concat("{0:f", displayDecimalRounding.ToString(), "}");
                // The full-path prices are formatted the same way as on the matured path: percent
                // of par as it is, otherwise price × face / 100.
                if (isPctParQuoted != "N")
                {
                    outCustomerCleanPrice = string.Format(FormatSpec_Price1, dblCustomerCleanPrice).ToString();
                    outMarketCleanPrice = string.Format(FormatSpec_Price1, dblMarketCleanPrice).ToString();
                    outMarketDirtyPrice = string.Format(FormatSpec_Price1, MarketDirtyPrice).ToString();
                    outDirtyPrice = string.Format(FormatSpec_Price1, dblDirtyPrice).ToString();
                    outTargetCoverPrice = string.Format(FormatSpec_Price1, dblTargetCoverPrice).ToString();
                }
                else
                {
                    outCustomerCleanPrice = string.Format(FormatSpec_Price1, dblCustomerCleanPrice * Convert.ToDouble(faceValue) / 100).ToString();
                    outMarketCleanPrice = string.Format(FormatSpec_Price1, dblMarketCleanPrice * Convert.ToDouble(faceValue) / 100).ToString();
                    outMarketDirtyPrice = string.Format(FormatSpec_Price1, MarketDirtyPrice * Convert.ToDouble(faceValue) / 100).ToString();
                    outDirtyPrice = string.Format(FormatSpec_Price1, dblDirtyPrice * Convert.ToDouble(faceValue) / 100).ToString();
                    outTargetCoverPrice = string.Format(FormatSpec_Price1, dblTargetCoverPrice * Convert.ToDouble(faceValue) / 100).ToString();
                }

                if (orderType.ToUpper().Trim() == "LIMIT ORDER" | orderType.ToUpper() == "LIMITORDER")
                {
                    logger.LogDebugMessage("Target Interbank Price : " + outTargetCoverPrice);
                    logger.LogDebugMessage("Market Dirty Price : " + outMarketDirtyPrice + "| Client Dirty Price : " + outDirtyPrice);
                }
                else
                {
                    logger.LogDebugMessage("Ind. Client Price : " + outCustomerCleanPrice);
                    logger.LogDebugMessage("Market Dirty Price : " + outMarketDirtyPrice + "| Client Dirty Price : " + outDirtyPrice);
                }
                // Same restoration of input units as in the matured-bond path. It must stay after
                // all price and margin steps, which expect the divided value.
                if ((BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "Y") || (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "YES"))
                {
                    marginSpread = marginSpread * 100;
                }
                // AI_Factor and daysAccrued come from the buy or sell path. They are printed with
                // the default ToString, not a format string.
                outAIFactor = AI_Factor.ToString();
                outDaysAccrued = daysAccrued.ToString();
                // outYTWCallalbe carries the yield to convention (workout), and outYield carries
                // the yield to call.
                outYTWCallalbe = (YTConventiontext == "NA" ? YTConventiontext : string.Format(FormatSpec_YTM1, (Math.Round(dblYTConvention, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero))));
                outYield = (YTCtext == "NA" ? YTCtext : string.Format(FormatSpec_YTM1, (Math.Round(dblYTC, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero)).ToString()));
                outMarginSpread = string.Format(FormatSpec_Spread1, marginSpread).ToString();
                // Yield to next par shows "NA" also when no call date exists, even if a par yield
                // was found.
                outYTN = YTNtext == "NA" || (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) == "01-Jan-1900") ? "NA" : string.Format(FormatSpec_YTM1, (Math.Round(yieldToNextPar, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero)).ToString());
                // Strip yield is reported only for preference shares.
                outStripYield = templateName.ToUpper() == "PREFSHARE" ? dblStripYield.ToString() : "NA";
                // outYTM is dblYield, the client yield from the buy or sell path, at display
                // precision.
                outYTM = (string.Format(FormatSpec_YTM1, (Math.Round(dblYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero))));
                outYTP = YTPtext == "NA" ? YTPtext : string.Format(FormatSpec_YTM1, (Math.Round(dblYTP, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero)).ToString());
                outCurrentYield = (string.Format(FormatSpec_YTM1, (Math.Round(dblCurrentYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero))));
                // Market yield is the yield at the market price, or at the cover price when one
                // exists.
                outMarketYield = (string.Format(FormatSpec_YTM1, (Math.Round(marketYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero))));

                // Duration and convexity share the yield's display format.
                outModifiedDuration = string.Format(FormatSpec_YTM1, modifiedDuration);
                outConvexity = string.Format(FormatSpec_YTM1, convexity);
                // Nominal is reported after any multiplication by face value.
                outNominal = string.Format(FormatSpec_Display1, Math.Round(nominalAmount, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                outPriceRounding = displayPriceDecimalRounding.ToString();
                outYieldRounding = yieldDisplayDecimalRounding.ToString();
                // Sinkable output scales cost, accrued interest, margin cash and margin price by
                // the sinking fund factor. For example, 1,007,431 × 0.5 = 503,715.5 before
                // rounding.
                if (strSinkable == "Y")
                {
                    outCustomerCost = string.Format(FormatSpec_Display1, Math.Round(customerCost * sinkFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                    outAccruedInterest = string.Format(FormatSpec_Display1, Math.Round(accruedInterestDisplay * sinkFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    outMarginAmount = string.Format(FormatSpec_Display1, Math.Round(marginAmount * sinkFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                    outMarginPrice = string.Format(FormatSpec_Display1, Math.Round(dblMarginPrice * sinkFundFactor, displayDecimalRounding, MidpointRounding.AwayFromZero));
                }
                else
                {
                    outCustomerCost = string.Format(FormatSpec_Display1, Math.Round(customerCost, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                    outAccruedInterest = string.Format(FormatSpec_Display1, Math.Round(accruedInterestDisplay, displayDecimalRounding, MidpointRounding.AwayFromZero));
                    outMarginAmount = string.Format(FormatSpec_Display1, Math.Round(marginAmount, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
                    outMarginPrice = string.Format(FormatSpec_Display1, Math.Round(dblMarginPrice, displayDecimalRounding, MidpointRounding.AwayFromZero));
                }
                logger.LogDebugMessage("CALCULATION COMPLETED\n");
                return true;
            }
            catch (Exception e)
            {
                // The product ID goes into the log so a failing instrument can be found. The
                // exception is then passed on unchanged, so the caller sees the failure rather
                // than a false result.
                logger.LogErrorMessage("Error in GetQuote for Note_MasterID : " + _productID + ". Please verify Instrument Data. " + e.Message);
                // throw e starts the exception's stack trace again at this line, so callers see
                // this method as the origin rather than the step that failed.
                throw e;
            }
            finally
            {
                // The configuration and database helpers are cleared after every call, success or
                // failure. This instance cannot run GetQuote again unless both are assigned anew;
                // otherwise the first config lookup fails with a null reference.
                oConfigs = null;
                oDBFunctions = null;
                logger = null;
            }
        }
    }
}
