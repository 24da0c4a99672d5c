/*
 * Computes a bond quote for one product and one side of a trade. It loads per-entity settings and
 * the bond's stored record, turns the caller's prices into clean percent-of-par figures, works out
 * the client price, market price and margin spread for the mode named by outputFlag, and writes
 * rounded strings into the ref outputs. A bond flagged as matured or redeemed takes a short path
 * that returns early with NC in the yield, duration and convexity outputs. Otherwise the coupon
 * schedule is read and turned into cash-flow arrays, day counts and prices, which are passed to
 * the class's pricing and yield helpers such as A360365Yield, A360365Price and GetYieldToCall.
 * Most working values are instance fields, so each call replaces the previous call's state, and
 * the finally block sets oConfigs and oDBFunctions to null on every exit. Exceptions inside the
 * try are logged with the product ID and rethrown.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.Common;
using System;
using System.Data;


namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {
        #region GetQuoteForGivenInputs
        /// <summary>
        /// outputFlag picks what is solved for, and the meaning of solveUsing follows it: the
        /// client price for PRICE, the market price for TRADERPRICE and MANUALCOUNTERPARTY, a
        /// commission for COMMISSION and a yield for YTM. Returns true after filling the outputs,
        /// and false when the coupon-date lookup reports status N or the coupon dates come back
        /// empty. outMaxSpread and outMinSpread are written only by the GetSpecialSpreadELN calls.
        /// </summary>
        private bool GetQuoteForGivenInputs(string _productID, string _baseCurrency, string _templateID, string _settlementDate, double _nominalAmount
               
                , string _bankBaseCurrency, string _callDays, string _assumedRate, string _repoRate, string _customerBuySell, string orderType, string _perpCheck
                , string _discountMargin, string customerCleanPrice, string _spreadBPS, string marketCleanPrice, string EntityID

                , ref string outYield, ref string outCurrentYield, ref string outCleanPrice, ref string outDirtyPrice, ref string outYTWCallalbe, ref string outStripYield
                , ref string outCustomerCost, ref string outMarginSpread, ref string outMarginAmount, ref string outCustomerCleanPrice, ref string outMarketCleanPrice
                , ref string outMarketDirtyPrice, ref string outAccruedInterest, ref string outYTN, ref string outYTM, ref string outYTP, ref string outMarketYield 
                , ref string outModifiedDuration, ref string outConvexity, ref string outMarginPrice, ref string outBankCost, ref string outTargetCoverPrice
                , ref string outPriceRounding, ref string outYieldRounding, string outputFlag, string solveUsing, ref double outMaxSpread, ref double outMinSpread
                , ref string outNominal, ref string outDaysAccrued, ref string outAIFactor)
        
        {
            // Create logger object instance
            Logger l_oLogger = InitializeLogger("BOND_CALCULATION", EntityID);

            // Log 'Start of Method'
            l_oLogger.LogDebugMessage("CALCULATION STARTED");

            // These locals start at the values used when the bond record lacks a field: no coupon,
            // semiannual frequency and a sinking-fund factor of 1, so the money amounts of a
            // non-sinkable bond are not scaled.
            double coupon = 0.0;
            string frequency = "SEMIANNUAL";
            string sinkable = "N";
            double sinkingFundFactor = 1.0;
            // This local shadows the instance field of the same name. Unqualified uses below read
            // and write this local, which starts at 0, while the lines written as
            // this.interBankLimitPrice change the field. The local feeds the target cover price
            // output and the limit-order margin price.
            double interBankLimitPrice = 0;
            double marginPrice = 0;
            double basisInt = 365;  // 365 in Act/365 calcs but will change to Act/ACT
            // clientYield and divYield are the rounded client and current yields behind outYTM and
            // outCurrentYield.
            double clientYield = 0;
            double divYield = 0;
            // yieldToCall, yieldToConvention and yieldToPut are filled by reference by
            // GetYieldToCall, GetYieldToConvention and GetYieldToPut, and stay 0 when those
            // helpers are not reached.
            double yieldToCall = 0;
            double yieldToConvention = 0;
            double yieldToPut = 0;
            // userGroupID, spreadBaseCurrency and discountOffsetValue only receive the
            // by-reference results of GetSpecialSpreadELN; nothing later in the method reads them.
            double userGroupID = 0;
            string spreadBaseCurrency = string.Empty;
            double discountOffsetValue = 0;
            // clientDirtyPrice is what outDirtyPrice is formatted from.
            double clientDirtyPrice = 0;
            // clientPrice is the client clean price snapshot behind current yield, customer cost
            // and the customer clean price output.
            double clientPrice = 0;
            // MaxPrice keeps the market clean price once the spread step is done, because
            // MarketcleanPrice is later overwritten with the client price. Bank cost, the
            // non-limit margin price and the market clean price output are built from MaxPrice.
            double MaxPrice = 0;
            // tmpIBLimitPrice is the figure shown as the target cover price. It copies the
            // interbank limit price, and for dirty-quoted limit orders accrued interest is added
            // back so the output follows the bond's own quoting convention.
            double tmpIBLimitPrice = 0;
            // Coupons per year, set from the frequency text by the switch further down, where
            // unknown text gives 2. The short path for matured bonds never reads it.
            int intFrequency = 1;
            // Decimal places for yields. It also sets the pattern pPrice_2D used by every yield
            // output.
            int displayYieldDecimalRounding = 0;
            // Inputs are copied into instance fields rather than locals, so each call replaces
            // whatever the previous call on this instance left in them.
            baseCurrency = _baseCurrency;
            settlementDate = _settlementDate;
            nominalAmount = _nominalAmount;
            productID = _productID;
            templateID = _templateID;
            bankBaseCurrency = _bankBaseCurrency;
            callDays = _callDays;
            assumedRate = _assumedRate;
            repoRate = _repoRate;
            perpCheck = _perpCheck;
            customerBuySell = _customerBuySell;
            // Parsed here, outside the try block. The floating-coupon branches later round it to 5
            // decimals, and the sell branch also divides it by 100 or sets it to 0 for other
            // coupon types.
            discountMargin = Convert.ToDouble(_discountMargin);


            /*Changes related CR509*/
            try 
            {
            // Every setting is fetched per entity, with EntityID parsed as an integer for each
            // call; a non-numeric EntityID throws here and is logged by the catch.
            // callableBondValueConfig later decides whether cash flows are cut at the call
            // horizon.
            callableBondValueConfig = oConfigs.GetCallableBondConfig(Convert.ToInt32(EntityID));
            firstCouponDiscountConfig = oConfigs.GetFirstCouponDiscountConfig(Convert.ToInt32(EntityID));
            firstCouponTypeConfig = oConfigs.GetFirstCouponTypeConfig(Convert.ToInt32(EntityID));
            restCouponDiscountConfig = oConfigs.GetRestCouponDiscountConfig(Convert.ToInt32(EntityID));
            nextCouponDiscountConfig = oConfigs.GetNextCouponDiscountConfig(Convert.ToInt32(EntityID));
            SGDCaseConfig = oConfigs.GetSGDCaseConfig(Convert.ToInt32(EntityID));
            /*End of Changes related CR509*/

            advancedSpreadRulesConfig = oConfigs.GetAdvacnedSpreadRulesConfig(Convert.ToInt32(EntityID));
            // These rule sets are passed unchanged to every GetSpecialSpreadELN call in the
            // method.
            userGroupSpreadSetupConfig = oConfigs.GetUserGroupSpreadSetupConfig(Convert.ToInt32(EntityID));
            ELNSpreadSetupConfig = oConfigs.GetELNSpreadSetupConfig(Convert.ToInt32(EntityID));
            displayYieldDecimalRounding = oConfigs.GetDisplayYieldDecimalRoundingConfig(Convert.ToInt32(EntityID));  //Entity based config 
            // A useBasisPointsConfig of Y or YES, in any case, makes the spread an absolute price
            // difference, so client = market plus or minus spread. Any other value makes it
            // relative to the market price, scaled as spreadPercentOfPriceConfig says.
            useBasisPointsConfig = oConfigs.UseSpreadFromInputConfig(Convert.ToInt32(EntityID));
            // A spreadPercentOfPriceConfig of Y treats a relative spread as a percentage and
            // multiplies by 0.01; any other value treats it as basis points and multiplies by 0.01
            // twice. With a market price of 100 and a spread of 25, Y gives 125 and anything else
            // gives 100.25.
            spreadPercentOfPriceConfig = oConfigs.UseSpreadAsPercentConfig(Convert.ToInt32(EntityID));
            // Passed to GetSpecialSpreadELN as read.
            useDefaultAsBankBaseCcy = oConfigs.GetBankBaseCcyConfig(Convert.ToInt32(EntityID));
            // A BidAskSpread_BPS_YesNoConfig of N scales the spread up by 100 before the
            // calculation and back down by 100 before output; any other value leaves out both
            // steps.
            BidAskSpread_BPS_YesNoConfig = oConfigs.GetBidAskSpread_BPS_YesNoConfig(Convert.ToInt32(EntityID));
            // Decimal places used both to round the incoming spread and to format outMarginSpread.
            SpreadRounding_BondCalc = oConfigs.GetSpreadRounding_BondCalc(Convert.ToInt32(EntityID));
            // An empty or null spread passes through unchanged; otherwise it is rounded with
            // midpoints away from zero and turned back into text, so 12.3456 with two decimals
            // becomes 12.35.
            _spreadBPS = string.IsNullOrEmpty(_spreadBPS) ? _spreadBPS : Math.Round(Convert.ToDouble(_spreadBPS), SpreadRounding_BondCalc, MidpointRounding.AwayFromZero).ToString();
            // The spread is divided by 100 here, so 25 becomes 0.25, and an empty spread gives 0.
            // With the N setting the multiplication by 100 below brings 25 back.
            marginSpread = (string.IsNullOrEmpty(_spreadBPS) ? 0.0 : Convert.ToDouble(_spreadBPS) / 100);


            // With an empty productID the rounding and template lookups are skipped, and
            // displayDecimalRounding, templateName and displayPriceDecimalRounding keep whatever
            // values the instance already holds.
            if (productID != "")
            {
                // The currency's own decimal places are tried first; only when that lookup returns
                // false does the entity's price-rounding setting stand in. displayDecimalRounding
                // governs money amounts such as cost and accrued interest.
                if (!oDBFunctions.GetDecimalRoundingBasedOnCurrency(baseCurrency, ref displayDecimalRounding))
                {
                    displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                }
                    
                // templateName selects the bond data lookup below and switches on the PREFSHARE
                // rules for accrued interest and strip yield.
                templateName = oDBFunctions.GetTemplateCodeFromTemplateID(templateID);
                // Decimal places for prices, used by the pPrice_Digits pattern and in the rounding
                // of derived prices.
                displayPriceDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
            }

            //if switched spread to Basis points -> convert spread end calculations to percentage -> then switch spread back to Basis points for reporting.
            if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N")
            {
                //convert Spread to percentage for calculations.
                marginSpread = marginSpread * 100;

                // In COMMISSION mode solveUsing holds a spread-like figure as well, so it is
                // scaled in step with marginSpread; the matching division by 100 at the end of
                // each output path undoes both.
                if (outputFlag.ToUpper() == "COMMISSION")
                {
                    // Example: a commission of 0.5 becomes 50.
                    solveUsing = (Convert.ToDouble(solveUsing) * 100).ToString();
                }
            }


            // Only the first row of the result is read. An empty result makes Rows[0] throw, which
            // the catch logs and rethrows.
            dtBondData = oDBFunctions.GetBondData(productID, "", "", "", "", templateName);
            l_oLogger.LogDebugMessage("ISIN : " + dtBondData.Rows[0]["ISIN"].ToString());

            // The four display patterns are assigned separately on each path, just before the
            // outputs are formatted.
            string pPrice_2D, pPrice_Digits, bidAskDigitsToDisplay, digitsToDisplay;

            // Price or yield for a matured or redeemed security
            var maturedOrRedeemedYN = dtBondData.Rows[0]["Prematured_YN"] == null ? "" : dtBondData.Rows[0]["Prematured_YN"].ToString();
            // A Prematured_YN of Y, in any case, takes the short path: accrued interest comes from
            // the stored Accrued_Int figure instead of the coupon schedule, no yields are
            // computed, and the method returns true before any schedule lookup. The DataRow
            // indexer gives DBNull rather than null for an absent value, and its text is empty, so
            // such a bond is treated as not flagged.
            if (maturedOrRedeemedYN.ToUpper() == "Y")
            {
                // Absent fields fall back to defaults: quoted as percent of par, redeemed at 100
                // and priced clean.
                isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString() == "" ? "Y" : dtBondData.Rows[0]["Par_Quoted"].ToString();
                redemptionValue = Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString() == "" ? "100" : dtBondData.Rows[0]["Redem_Val"].ToString());
                strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "" ? "CLEAN" : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                sinkable = dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString();
                // The sinking-fund factor only changes output amounts when Sinkable is Y; the
                // default 1.0 leaves them as they are.
                sinkingFundFactor = dtBondData.Rows[0]["Sinking_Fund_Factor"].ToString() == "" ? 1.0 : Convert.ToDouble(dtBondData.Rows[0]["Sinking_Fund_Factor"]);
                string accInt = string.Empty;
                // accInt is the stored accrued interest per 100 of nominal; empty text becomes 0
                // so the arithmetic below never parses an empty string.
                accInt = (dtBondData.Rows[0]["Accrued_Int"] == null ? "" : dtBondData.Rows[0]["Accrued_Int"].ToString());
                if (accInt == "")
                {
                    accInt = "0";
                }

                //Added for CR 314
                if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                {
                    // Misc5 holds the yield rounding as text, with 8 places as the fallback. The
                    // short path stores it but formats no yields with it.
                    yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                }
                else
                {
                    yieldRounding = "8";
                }
                // Face value as text, defaulting to 100 so the percent-of-par conversions change
                // nothing when the field is empty.
                faceValue = (dtBondData.Rows[0]["Face_Value"].ToString() == "" ? "100" : dtBondData.Rows[0]["Face_Value"].ToString());
                sinkable = (dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString());
                // For bonds not quoted as percent of par, each price is turned from a per-unit
                // figure into percent of face value and nominal is turned into a money amount, so
                // nominal × price / 100 still gives the same cost. With face 1000, a price of 980
                // becomes 98; 5 units become 5000 nominal, and 5000 × 98 / 100 = 4900 = 5 × 980.
                if (isPctParQuoted == "N")
                {
                    customerCleanPrice = (Convert.ToDouble(customerCleanPrice) / Convert.ToDouble(faceValue) * 100).ToString();

                    // The market price may still be empty at this point because the Ask or Bid
                    // fallback comes later; empty text is left for that step.
                    if (!string.IsNullOrEmpty(marketCleanPrice))
                    {
                        marketCleanPrice = (Convert.ToDouble(marketCleanPrice) / Convert.ToDouble(faceValue) * 100).ToString();
                    }
                    // solveUsing is converted only in the modes where it carries a price; a
                    // commission or a yield keeps its own units.
                    if (outputFlag == "PRICE" || outputFlag == "TRADERPRICE" || outputFlag == "MANUALCOUNTERPARTY")
                    {
                        solveUsing = (Convert.ToDouble(solveUsing) / Convert.ToDouble(faceValue) * 100).ToString();
                    }
                    // Redemption value is rescaled to percent of face as well, parsing Redem_Val
                    // directly, so this step needs the field to be present.
                    redemptionValue = Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString()) / Convert.ToDouble(faceValue) * 100;
                    nominalAmount = nominalAmount * Convert.ToDouble(faceValue);
                }

                // When the caller gave no market price, a client buy is priced off the stored Ask
                // and a sell off the stored Bid; an empty stored price leaves the text empty.
                // MANUALCOUNTERPARTY skips the fallback because its market price comes from
                // solveUsing.
                if (customerBuySell.ToUpper() == "BUY")
                {
                    if (outputFlag.ToUpper() != "MANUALCOUNTERPARTY")
                    {
                        marketCleanPrice = string.IsNullOrEmpty(marketCleanPrice) ? (dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Ask_Price"].ToString()) : marketCleanPrice;
                    }
                }
                else
                {
                    if (outputFlag.ToUpper() != "MANUALCOUNTERPARTY")
                    {
                        marketCleanPrice = string.IsNullOrEmpty(marketCleanPrice) ? (dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Bid_Price"].ToString()) : marketCleanPrice;
                    }
                }

                // For dirty-quoted bonds the stored accrued interest is taken off the input prices
                // so the spread logic below works on clean prices; the dirty outputs then add
                // accInt to the clean figures.
                if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                {
                    //create CR(537) changed
                    MarketcleanPrice = Convert.ToDouble(MarketcleanPrice) - Convert.ToDouble(accInt);
                    // Both spellings of limit order are accepted. this.interBankLimitPrice is the
                    // instance field, not the local of the same name declared at the top of the
                    // method.
                    if ((orderType.ToUpper().Trim() == "LIMIT ORDER") || (orderType.ToUpper() == "LIMITORDER"))
                    {
                        this.interBankLimitPrice = Convert.ToDouble(this.interBankLimitPrice) - Convert.ToDouble(accInt);
                    }
                    //create CR(537) changed end
                    if (outputFlag.ToUpper() == "PRICE" || outputFlag.ToUpper() == "MANUALCOUNTERPARTY")
                    {
                        // In these two modes solveUsing is a dirty price, so it is made clean in
                        // the same way.
                        solveUsing = (Convert.ToDouble(solveUsing) - Convert.ToDouble(accInt)).ToString();
                    }
                    marketCleanPrice = (Convert.ToDouble(marketCleanPrice) - Convert.ToDouble(accInt)).ToString();
                    // Only NOMINAL and COMMISSION take the customer price from customerCleanPrice;
                    // PRICE takes it from solveUsing, already made clean above.
                    if (outputFlag.Trim().ToUpper() == "NOMINAL" || outputFlag.Trim().ToUpper() == "COMMISSION")
                    {
                        customerCleanPrice = (Convert.ToDouble(customerCleanPrice) - Convert.ToDouble(accInt)).ToString();
                    }
                }
                // NOMINAL mode prices both sides from the inputs, defaulting each to 100 when
                // empty, and calls GetSpecialSpreadELN only for its by-reference results such as
                // outMaxSpread and outMinSpread. The return value is discarded, so marginSpread
                // stays as parsed from the input spread.
                if (outputFlag.ToUpper() == "NOMINAL")
                {
                    CustcleanPrice = (string.IsNullOrEmpty(customerCleanPrice) ? 100.0 : Convert.ToDouble(customerCleanPrice));
                    MarketcleanPrice = (string.IsNullOrEmpty(marketCleanPrice) ? 100.0 : Convert.ToDouble(marketCleanPrice));
                    // Apart from the configs, currency, nominal, entity and side, the arguments
                    // are fixed literals, the same in every call in this method.
                    oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig
                                    , userGroupSpreadSetupConfig
                                    , ELNSpreadSetupConfig
                                    , bankBaseCurrency
                                    , ""
                                    , nominalAmount.ToString()
                                    , "CCY1"
                                    , 10.00
                                    , ""
                                    , ""
                                    , ""
                                    , ""
                                    , "BOND"
                                    , Convert.ToInt32(EntityID)
                                    , customerBuySell
                                    , useDefaultAsBankBaseCcy
                                    , ref userGroupID
                                    , ref spreadBaseCurrency
                                    , ref discountOffsetValue
                                    , ref outMaxSpread
                                    , ref outMinSpread
                                    , ""
                                    , ref bondSpreadType);
                }
                else if (customerBuySell.ToUpper() == "BUY")
                {
                    // A manual counterparty quote treats solveUsing as the market price. With a
                    // relative spread, the spread is the return value of GetSpecialSpreadELN and
                    // the customer price is marked up from the market price; with the absolute
                    // setting the input spread is added as it stands.
                    if (outputFlag.ToUpper() == "MANUALCOUNTERPARTY")
                    {
                        MarketcleanPrice = Convert.ToDouble(solveUsing);
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            marginSpread = oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig
                                , userGroupSpreadSetupConfig
                                , ELNSpreadSetupConfig
                                , bankBaseCurrency
                                , ""
                                , nominalAmount.ToString()
                                , "CCY1"
                                , 10.00
                                , ""
                                , ""
                                , ""
                                , ""
                                , "BOND"
                                , Convert.ToInt32(EntityID)
                                , customerBuySell
                                , useDefaultAsBankBaseCcy
                                , ref userGroupID
                                , ref spreadBaseCurrency
                                , ref discountOffsetValue
                                , ref outMaxSpread
                                , ref outMinSpread
                                , ""
                                , ref bondSpreadType);
                            // Example: market 100 and spread 25 give 100 × (1 + 25 × 0.0001) =
                            // 100.25 unless spreadPercentOfPriceConfig is Y, where a spread of
                            // 0.25 gives the same 100.25.
                            customerCleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToString(MarketcleanPrice * (1 + marginSpread * 0.01)) : Convert.ToString(MarketcleanPrice * (1 + marginSpread * 0.01 * 0.01)));
                        }
                        else
                        {
                            // Example: market 100 plus an absolute spread of 0.25 gives 100.25.
                            customerCleanPrice = Convert.ToString(MarketcleanPrice + marginSpread);
                        }
                    }
                    // This call runs for every buy outside NOMINAL, so the max and min spread
                    // outputs are refreshed even when the manual branch above already called it;
                    // its return value is not used.
                    oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig
                                    , userGroupSpreadSetupConfig
                                    , ELNSpreadSetupConfig
                                    , bankBaseCurrency
                                    , ""
                                    , nominalAmount.ToString()
                                    , "CCY1"
                                    , 10.00
                                    , ""
                                    , ""
                                    , ""
                                    , ""
                                    , "BOND"
                                    , Convert.ToInt32(EntityID)
                                    , customerBuySell
                                    , useDefaultAsBankBaseCcy
                                    , ref userGroupID
                                    , ref spreadBaseCurrency
                                    , ref discountOffsetValue
                                    , ref outMaxSpread
                                    , ref outMinSpread
                                    , ""
                                    , ref bondSpreadType);
                    // Outside TRADERPRICE and MANUALCOUNTERPARTY the market price comes from the
                    // input text, then the stored Ask, then 0. In those two modes both prices are
                    // already known, so the spread is backed out from them instead.
                    if (outputFlag.ToUpper() != "TRADERPRICE" && outputFlag.ToUpper() != "MANUALCOUNTERPARTY")
                    {
                        MarketcleanPrice = string.IsNullOrEmpty(marketCleanPrice) ? (dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString())) : Convert.ToDouble(marketCleanPrice);
                    }
                    else
                    {
                        CustcleanPrice = Convert.ToDouble(customerCleanPrice);
                        MarketcleanPrice = Convert.ToDouble(solveUsing);
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            // Relative spread = (client − market) / market, as a percentage for Y
                            // or in basis points otherwise. Example: client 101 and market 100
                            // give 1 with Y and 100 without.
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                marginSpread = ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice) * 100;
                            else
                                marginSpread = ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice) * 100 * 100;
                        }
                        else
                            marginSpread = CustcleanPrice - MarketcleanPrice;
                    }
                    // COMMISSION mode reads solveUsing as the commission and sets the spread from
                    // it, replacing the input spread.
                    if (outputFlag.ToUpper() == "COMMISSION")
                    {
                        // For a buy limit order the client price is fixed and the interbank price
                        // is solved backwards by dividing out the commission mark-up. Example with
                        // Y and a commission of 1: 101 / 1.01 = 100.
                        if ((orderType.ToUpper() == "LIMIT ORDER") || (orderType.ToUpper() == "LIMITORDER"))
                        {
                            CustcleanPrice = Convert.ToDouble(customerCleanPrice);
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                interBankLimitPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? (CustcleanPrice / (1 + Convert.ToDouble(solveUsing) * 0.01)) : (CustcleanPrice / (1 + Convert.ToDouble(solveUsing) * 0.01 * 0.01)));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToDouble(solveUsing) * 0.01 : Convert.ToDouble(solveUsing) * 0.01 * 0.01);
                            }
                            else
                            {
                                // With the absolute setting the commission scaled by 0.01 is
                                // simply taken off: a commission of 100 turns 101 into 100.
                                interBankLimitPrice = CustcleanPrice - (Convert.ToDouble(solveUsing) * 0.01);
                                marginSpread = Convert.ToDouble(solveUsing) * 0.01;
                            }
                        }
                        else
                        {
                            // Other buy orders apply the commission forward, marking the market
                            // price up to the client price.
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                // Example: market 100 and commission 50 without Y give 100 × (1 +
                                // 50 × 0.0001) = 100.5.
                                CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? MarketcleanPrice * (1 + Convert.ToDouble(solveUsing) * 0.01) : MarketcleanPrice * (1 + Convert.ToDouble(solveUsing) * 0.01 * 0.01));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToDouble(solveUsing) * 0.01 : Convert.ToDouble(solveUsing) * 0.01 * 0.01);
                            }
                            else
                            {
                                // Example: market 100 plus 0.01 × 50 gives 100.5.
                                CustcleanPrice = MarketcleanPrice + (Convert.ToDouble(solveUsing) * 0.01);
                                marginSpread = Convert.ToDouble(solveUsing) * 0.01;
                            }
                        }

                    }

                }
                else
                {
                    // The sell side mirrors the buy side with the signs reversed, so the customer
                    // receives less than the market price.
                    if (outputFlag.ToUpper() == "MANUALCOUNTERPARTY") //added for CR539
                    {
                        MarketcleanPrice = Convert.ToDouble(solveUsing);
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            marginSpread = oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig
                                        , userGroupSpreadSetupConfig
                                        , ELNSpreadSetupConfig
                                        , bankBaseCurrency
                                        , ""
                                        , nominalAmount.ToString()
                                        , "CCY1"
                                        , 10.00
                                        , ""
                                        , ""
                                        , ""
                                        , ""
                                        , "BOND"
                                        , Convert.ToInt32(EntityID)
                                        , customerBuySell
                                        , useDefaultAsBankBaseCcy
                                        , ref userGroupID
                                        , ref spreadBaseCurrency
                                        , ref discountOffsetValue
                                        , ref outMaxSpread
                                        , ref outMinSpread
                                        , ""
                                        , ref bondSpreadType);
                            // Unlike the buy branch, a customer price supplied by the caller is
                            // kept here; a derived one is the market price marked down by the
                            // spread.
                            customerCleanPrice = (string.IsNullOrEmpty(customerCleanPrice) ? (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToString(MarketcleanPrice * (1 - (marginSpread * 0.01))) : Convert.ToString(MarketcleanPrice * (1 - (marginSpread * 0.01 * 0.01)))) : customerCleanPrice);
                        }
                        else
                        {
                            // Example: market 100 less an absolute spread of 0.25 gives 99.75.
                            customerCleanPrice = Convert.ToString(MarketcleanPrice - marginSpread);
                        }
                    }
                    // As on the buy side, this call runs for the refreshed spread limits and its
                    // return value is dropped.
                    oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig
                                    , userGroupSpreadSetupConfig
                                    , ELNSpreadSetupConfig
                                    , bankBaseCurrency
                                    , ""
                                    , nominalAmount.ToString()
                                    , "CCY1"
                                    , 10.00
                                    , ""
                                    , ""
                                    , ""
                                    , ""
                                    , "BOND"
                                    , Convert.ToInt32(EntityID)
                                    , customerBuySell
                                    , useDefaultAsBankBaseCcy
                                    , ref userGroupID
                                    , ref spreadBaseCurrency
                                    , ref discountOffsetValue
                                    , ref outMaxSpread
                                    , ref outMinSpread
                                    , ""
                                    , ref bondSpreadType);
                    if (outputFlag.ToUpper() != "TRADERPRICE" && outputFlag.ToUpper() != "MANUALCOUNTERPARTY")
                    {
                        // A sell falls back to the stored Bid price, then 0.
                        MarketcleanPrice = string.IsNullOrEmpty(marketCleanPrice) ? (dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString())) : Convert.ToDouble(marketCleanPrice);
                    }
                    else
                    {
                        // Both prices are known in these two modes, so the spread is backed out
                        // from them.
                        MarketcleanPrice = Convert.ToDouble(solveUsing);
                        CustcleanPrice = Convert.ToDouble(customerCleanPrice);
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            // Relative spread for a sell = (market − client) / market, so a client
                            // price below market gives a positive spread. Example: market 100 and
                            // client 99.5 give 0.5 with Y or 50 otherwise.
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                marginSpread = ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice) * 100;
                            else
                                marginSpread = ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice) * 100 * 100;
                        }
                        else
                            marginSpread = MarketcleanPrice - CustcleanPrice;
                    }
                    if (outputFlag.ToUpper() == "COMMISSION")
                    {
                        // Only the spaced spelling LIMIT ORDER selects the limit path in this sell
                        // branch; LIMITORDER takes the market-order path.
                        if (orderType.ToUpper() != "LIMIT ORDER")
                        {
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                // Example: market 100 and commission 50 without Y give 100 × (1 −
                                // 0.005) = 99.5.
                                CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? MarketcleanPrice * (1 - Convert.ToDouble(solveUsing) * 0.01) : MarketcleanPrice * (1 - Convert.ToDouble(solveUsing) * 0.01 * 0.01));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToDouble(solveUsing) * 0.01 : Convert.ToDouble(solveUsing) * 0.01 * 0.01);
                            }
                            else
                            {
                                CustcleanPrice = MarketcleanPrice - (Convert.ToDouble(solveUsing) * 0.01);
                                marginSpread = (Convert.ToDouble(solveUsing) * 0.01) - (rebate * 0.01);  // rebate is set as 0.0
                            }
                        }
                        else
                        {
                            // For a sell limit order the client price is fixed and the interbank
                            // price is found by dividing out the mark-down: with Y and a
                            // commission of 0.5, 99.5 / 0.995 = 100.
                            CustcleanPrice = Convert.ToDouble(customerCleanPrice);
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                interBankLimitPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? (CustcleanPrice / (1 - Convert.ToDouble(solveUsing) * 0.01)) : (CustcleanPrice / (1 - Convert.ToDouble(solveUsing) * 0.01 * 0.01)));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToDouble(solveUsing) * 0.01 : Convert.ToDouble(solveUsing) * 0.01 * 0.01);
                            }
                            else
                            {
                                // With the absolute setting the scaled commission is added back to
                                // reach the interbank price.
                                interBankLimitPrice = CustcleanPrice + (Convert.ToDouble(solveUsing) * 0.01);
                            }
                            // This runs after either branch, so whatever marginSpread the branch
                            // set, the value kept is the commission times 0.01 less the rebate
                            // times 0.01.
                            marginSpread = (Convert.ToDouble(solveUsing) * 0.01) - (rebate * 0.01); // rebate is set as 0.0

                        }
                    }
                }
                // PRICE mode takes the client price from solveUsing, already converted above, and
                // derives the spread against the market price set earlier. For limit orders only
                // the client price is set and the spread is left as it stands.
                if (outputFlag.ToUpper() == "PRICE")
                {
                    CustcleanPrice = Convert.ToDouble(solveUsing);
                    if (orderType.ToUpper() != "LIMIT ORDER")
                    {
                        if (customerBuySell.ToUpper() == "BUY")
                        {
                            CustcleanPrice = Convert.ToDouble(solveUsing);
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                // Example: client 100.5 and market 100 give (0.5 / 100) × 100 ×
                                // 100 = 50 without Y.
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice) * 100 : ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice) * 100 * 100);
                            }
                            else
                                marginSpread = CustcleanPrice - MarketcleanPrice;
                        }
                        else
                        {
                            CustcleanPrice = Convert.ToDouble(solveUsing);
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                // Sell direction: market 100 and client 99.5 also give 50 without
                                // Y.
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice) * 100 : ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice) * 100 * 100);

                            }
                            else
                                marginSpread = MarketcleanPrice - CustcleanPrice;
                        }
                    }
                }

                // These snapshots fix the values the outputs below are formatted from.
                clientPrice = CustcleanPrice;
                MaxPrice = MarketcleanPrice;
                tmpIBLimitPrice = interBankLimitPrice;
                // Accrued interest amount = accInt per 100 × nominal / 100, rounded to the
                // currency's decimals. Example: 1.25 on 1,000,000 gives 12,500.
                accruedInterestDisplay = Math.Round(Convert.ToDouble(accInt) * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                // Customer cost = nominal × client clean price / 100 plus accrued interest:
                // 1,000,000 × 99.5 / 100 + 12,500 = 1,007,500. It is rounded only when formatted.
                customerCost = nominalAmount * clientPrice / 100 + accruedInterestDisplay;
                // Dirty prices are the clean prices plus the stored per-100 accrued interest.
                MarketDirtyPrice = MarketcleanPrice + Convert.ToDouble(accInt);
                clientDirtyPrice = CustcleanPrice + Convert.ToDouble(accInt);
                // Coupon rate from the record, 0 when empty.
                coupon = (dtBondData.Rows[0]["Coupon_Rate"].ToString() == "" ? 0.0 : Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString()));
                // Current yield = 100 × coupon / client price, so a coupon of 5 at 98 gives about
                // 5.102. A client price of 0 gives an infinite double rather than an exception; on
                // this path the result is not formatted into any output.
                currentYield = Math.Round(100 * coupon / clientPrice, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);

                // Only the spaced spelling LIMIT ORDER selects the limit margin price here.
                if (orderType.ToUpper() == "LIMIT ORDER")
                {
                    if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                    {
                        // Margin price per unit of face: the spread as a fraction of the interbank
                        // price, times face / 100. Example with Y: spread 0.5, interbank price 100
                        // and face 100 give 0.5 / 100 × 100 × 100 / 100 = 0.5.
                        marginPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round((Convert.ToDouble(marginSpread) / 100) * interBankLimitPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round((Convert.ToDouble(marginSpread) * 0.01 * 0.01) * interBankLimitPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        // With the absolute setting the spread itself is the margin price.
                        marginPrice = marginSpread;
                    }
                }
                else
                {
                    if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                    {
                        // For other orders the spread is divided by 100 whatever
                        // spreadPercentOfPriceConfig says, and the market price in MaxPrice is the
                        // base.
                        marginPrice = (Convert.ToDouble(marginSpread) / 100) * MaxPrice * Convert.ToDouble(faceValue) / 100;
                    }
                    else
                    {
                        marginPrice = marginSpread;
                    }
                }
                // Margin amount = margin price × nominal / 100, rounded to 2 decimals: 0.5 on
                // 1,000,000 gives 5,000.
                marginAmount = Math.Round((marginPrice * nominalAmount) / (Convert.ToDouble(100)), 2, MidpointRounding.AwayFromZero);
                // When no interbank limit price was derived, it is estimated from the client price
                // and the spread: client minus spread for a buy, client plus spread for a sell.
                if (orderType.ToUpper() == "LIMIT ORDER")
                {
                    if (tmpIBLimitPrice == 0)
                    {
                        if (customerBuySell.ToUpper() == "BUY")
                        {
                            tmpIBLimitPrice = Math.Round(Convert.ToDouble(CustcleanPrice) - Convert.ToDouble(marginSpread), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            tmpIBLimitPrice = Math.Round(Convert.ToDouble(CustcleanPrice) + Convert.ToDouble(marginSpread), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                    }
                    // Dirty-quoted bonds get accInt back so the target cover price is shown dirty.
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        tmpIBLimitPrice = tmpIBLimitPrice + Convert.ToDouble(accInt);
                    }
                }
                // Patterns such as {0:f4}, with the count of decimals taken from the settings; the
                // f format rounds the value to that many places as it formats.
                pPrice_Digits = ("{0:f" + displayPriceDecimalRounding.ToString() + "}");
                bidAskDigitsToDisplay = ("{0:f" + SpreadRounding_BondCalc.ToString() + "}");
                digitsToDisplay = ("{0:f" + displayDecimalRounding.ToString() + "}");

                //rounding is now added to the below price.
                if (isPctParQuoted != "N")
                {
                    // Percent-of-par bonds output the prices as computed.
                    outCustomerCleanPrice = string.Format(pPrice_Digits, CustcleanPrice).ToString();
                    outMarketCleanPrice = string.Format(pPrice_Digits, MarketcleanPrice).ToString();
                    outMarketDirtyPrice = string.Format(pPrice_Digits, MarketDirtyPrice).ToString();
                    outTargetCoverPrice = string.Format(pPrice_Digits, tmpIBLimitPrice).ToString();
                    outDirtyPrice = string.Format(pPrice_Digits, clientDirtyPrice).ToString();
                }
                else
                {
                    // Other bonds get their prices back in per-unit terms: 98 × 1000 / 100 = 980
                    // for face 1000.
                    outCustomerCleanPrice = string.Format(pPrice_Digits, (CustcleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outMarketCleanPrice = string.Format(pPrice_Digits, (MarketcleanPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outMarketDirtyPrice = string.Format(pPrice_Digits, (MarketDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outTargetCoverPrice = string.Format(pPrice_Digits, (tmpIBLimitPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                    outDirtyPrice = string.Format(pPrice_Digits, (clientDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                }

                // The spread is logged in calculation units, before the output scaling below.
                l_oLogger.LogDebugMessage("Spread : " + marginSpread.ToString());
                if ((orderType.ToUpper().Trim() == "LIMIT ORDER") || (orderType.ToUpper() == "LIMITORDER"))
                {
                    l_oLogger.LogDebugMessage("Target Interbank Price : " + outTargetCoverPrice);
                    l_oLogger.LogDebugMessage("Market Dirty Price : " + outMarketDirtyPrice + "| Client Dirty Price : " + outDirtyPrice);
                }
                else
                {
                    l_oLogger.LogDebugMessage("Ind. Client Price : " + outCustomerCleanPrice);
                    l_oLogger.LogDebugMessage("Market Dirty Price : " + outMarketDirtyPrice + "| Client Dirty Price : " + outDirtyPrice);
                }

                // With the absolute setting the spread is a price difference; it is multiplied by
                // 100 for output, so 0.25 is reported as 25.
                if (useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES")
                {
                    marginSpread = marginSpread * 100;
                }

                //convert spread back from percentage to bps for output.
                if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N")
                {
                    // Undoes the multiplication by 100 applied at the start when
                    // BidAskSpread_BPS_YesNoConfig is N.
                    marginSpread = marginSpread / 100;
                    if (outputFlag.ToUpper() == "COMMISSION")
                    {
                        solveUsing = (Convert.ToDouble(solveUsing) / 100).ToString();
                    }
                }

                // The AI factor output is the stored accrued-interest text as read, without
                // rounding.
                outAIFactor = accInt.ToString();

                // The short path computes no yields, duration or convexity, so each of these
                // outputs is set to NC.
                outYTWCallalbe = "NC";
                outYield = "NC";
                outMarginSpread = string.Format(bidAskDigitsToDisplay, marginSpread).ToString();
                outDaysAccrued = "NC";
                outYTN = "NC";
                outYTP = "NC";
                outStripYield = "NC";
                outYTM = "NC";
                outCurrentYield = "NC";
                outMarketYield = "NC";
                outModifiedDuration = "NC";
                outConvexity = "NC";
                // The rounding settings are returned so the caller can format its own figures in
                // the same way.
                outPriceRounding = displayPriceDecimalRounding.ToString();
                outYieldRounding = displayYieldDecimalRounding.ToString();
                //CreateCR603
                if (sinkable == "Y")
                {
                    // Sinkable bonds have each money amount scaled by the sinking-fund factor
                    // before rounding: a factor of 0.6 turns a cost of 1,007,500 into 604,500.
                    outCustomerCost = string.Format(digitsToDisplay, Math.Round(customerCost * sinkingFundFactor, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                    outMarginAmount = string.Format(digitsToDisplay, Math.Round(marginAmount * sinkingFundFactor, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                    outMarginPrice = string.Format(digitsToDisplay, Math.Round(marginPrice * sinkingFundFactor, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                    // This path does not assign bankCost, so the value formatted is whatever the
                    // field already holds. The extra MidpointRounding argument is not referenced
                    // by the pattern; rounding here comes from the f format alone.
                    outBankCost = string.Format(digitsToDisplay, Convert.ToDouble(bankCost * sinkingFundFactor), MidpointRounding.AwayFromZero).ToString();
                    outAccruedInterest = string.Format(digitsToDisplay, Math.Round(accruedInterestDisplay * sinkingFundFactor, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();

                }
                else
                {
                    outCustomerCost = string.Format(digitsToDisplay, Math.Round(customerCost, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                    outMarginAmount = string.Format(digitsToDisplay, Math.Round(marginAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                    outMarginPrice = string.Format(digitsToDisplay, Math.Round(marginPrice, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                    // As above, the f pattern alone rounds bank cost.
                    outBankCost = string.Format(digitsToDisplay, bankCost, MidpointRounding.AwayFromZero).ToString();
                    outAccruedInterest = string.Format(digitsToDisplay, Math.Round(accruedInterestDisplay, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                }
                l_oLogger.LogDebugMessage("CALCULATION COMPLETED\n");

                // The finally block still runs after this early return.
                return true;
            }

            // Main path: an empty base currency is taken from the bond record, and an empty bank
            // base currency then follows the base currency.
            if (baseCurrency == "")
            {
                baseCurrency = dtBondData.Rows[0]["Currency"].ToString();
            }
            if (bankBaseCurrency == "")
            {
                bankBaseCurrency = baseCurrency;
            }

            // Face value as text, defaulting to 100 below.
            faceValue = dtBondData.Rows[0]["Face_Value"].ToString();
            if (faceValue.ToString() == "")
            {
                faceValue = "100";
            }

            // DOFC keeps the face value text and is the divisor of the sell-side bank cost.
            DOFC = faceValue;
            // Coupon type defaults to FIXED; zero, floating, fixed-floating, flat-trading and
            // defaulted types change later steps.
            couponType = (dtBondData.Rows[0]["CouponType"].ToString() == "" ? "FIXED" : dtBondData.Rows[0]["CouponType"].ToString());
            // FFTYN is N on every call through this method, so a lookup status of N below always
            // ends the calculation with false.
            FFTYN = "N";

            // Maturity date as text; it feeds the settlement-at-maturity test, the perpetual
            // fallback and the schedule roll-forward check.
            bondMaturity = dtBondData.Rows[0]["Maturity_Date"].ToString();
            // An empty settlement date becomes the database server's current date, formatted by
            // Core_Date.
            if (settlementDate == "")
            {
                var dal = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                settlementDate = Core_Date.PelroRioDate(dal.GetServerDateTime());
                dal = null;
            }
            // An empty minimum investment is written back as 0 into the loaded row itself, so
            // later readers of dtBondData see 0.
            if (dtBondData.Rows[0]["Minimum_Investment_Amount"].ToString() == "")
            {
                dtBondData.Rows[0]["Minimum_Investment_Amount"] = "0";
            }

            if (dtBondData != null)
            {

                // "01-Jan-1900" is the sentinel for an absent date throughout this method.
                // Comparisons against it must use the same formatted text that
                // Core_Date.PelroRioDate produces.
                nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                lastCouponDate = (dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Last_Coupon_Date"].ToString());
                //if next coupon date is invalid of Settlement date is greater than the next coupon date then fetch the latest published schedule data
                if (Core_Date.PelroRioDate(Convert.ToDateTime(nextCouponDate)) == "01-Jan-1900" || Core_Date.PelroRioDate(Convert.ToDateTime(lastCouponDate)) == "01-Jan-1900" || (Convert.ToDateTime(settlementDate) > Convert.ToDateTime(nextCouponDate)))
                {
                    // The published schedule is fetched when either coupon date is absent or
                    // settlement falls after the stored next coupon date. GetNextAndLastCouponDate
                    // fills the coupon, call, put, par, workout, worst, record and ex-dividend
                    // values by reference, along with oStatus.
                    if (oDBFunctions.GetNextAndLastCouponDate(settlementDate, productID, ref nextCouponDate, ref lastCouponDate, ref nextCallDate, ref nextPutDate, ref nextParDate, ref nextCallPrice, ref nextPutPrice, ref oExDivDate, ref lastCallDate, ref lastCallPrice, ref lastPutDate, ref lastPutPrice, ref worstDate, ref worstPrice, ref recordDate, ref nextWorkoutDate, ref nextWorkoutPrice, ref oStatus))
                    {
                        // A status of N means no usable schedule; the method returns false without
                        // setting errorText.
                        if (oStatus.ToUpper() == "N")
                        {
                            if (FFTYN == "N") // if FFTYN == Y, it means this function is called by the Floating rate coupon function, where there might not be a Maturity run.
                            {
                                return false;
                            }
                        }
                        else if (nextCouponDate != "" || lastCouponDate != "")
                        {
                            // Refreshed dates are written back into the row so later reads of the
                            // row see the schedule's dates.
                            dtBondData.Rows[0]["Next_Coupon_Date"] = nextCouponDate;
                            dtBondData.Rows[0]["Last_Coupon_Date"] = lastCouponDate;
                            // For IRR bonds the row's Ex_Div goes into oExDivDateIRR unless it is
                            // empty or the sentinel, in which case the fetched ex-dividend date is
                            // used.
                            if (dtBondData.Rows[0]["Calc_typ_Des"].ToString().ToUpper() == "IRR")
                            {
                                oExDivDateIRR = (dtBondData.Rows[0]["Ex_Div"].ToString() == "" ? oExDivDate : (Core_Date.PelroRioDate(Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString())) == Core_Date.PelroRioDate("1900-01-01 00:00:00.000") ? oExDivDate : dtBondData.Rows[0]["Ex_Div"].ToString()));
                            }
                            // oExDivDate is then set to the next coupon date, which leaves the
                            // ex-dividend window test further down empty, since settlement cannot
                            // be both on or after that date and before it.
                            oExDivDate = nextCouponDate;
                        }
                    }
                    else
                    {
                        // When the lookup fails the row's coupon dates are blanked, while the
                        // locals keep the values read above.
                        dtBondData.Rows[0]["Next_Coupon_Date"] = "";
                        dtBondData.Rows[0]["Last_Coupon_Date"] = "";
                    }
                }
                else
                {
                    // With valid stored dates, IRR bonds still run the lookup to pick up the
                    // ex-dividend and other by-reference dates.
                    if (dtBondData.Rows[0]["Calc_typ_Des"].ToString().ToUpper() == "IRR")
                    {
                        if (oDBFunctions.GetNextAndLastCouponDate(settlementDate, productID, ref nextCouponDate, ref lastCouponDate, ref nextCallDate, ref nextPutDate, ref nextParDate, ref nextCallPrice, ref nextPutPrice, ref oExDivDate, ref lastCallDate, ref lastCallPrice, ref lastPutDate, ref lastPutPrice, ref worstDate, ref worstPrice, ref recordDate, ref nextWorkoutDate, ref nextWorkoutPrice, ref oStatus))
                            oExDivDateIRR = (dtBondData.Rows[0]["Ex_Div"].ToString() == "" ? oExDivDate : (Core_Date.PelroRioDate(Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString())) == Core_Date.PelroRioDate("1900-01-01 00:00:00.000") ? oExDivDate : dtBondData.Rows[0]["Ex_Div"].ToString()));
                    }

                    // Coupon dates are taken from the row again; an empty value stays empty and
                    // stops the calculation at the schedule check below.
                    nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                    lastCouponDate = (dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Last_Coupon_Date"].ToString());
                    // The ex-dividend date falls back to the next coupon date when Ex_Div is empty
                    // or the sentinel.
                    oExDivDate = (dtBondData.Rows[0]["Ex_Div"].ToString() == "" ? nextCouponDate : (Core_Date.PelroRioDate(Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString())) == Core_Date.PelroRioDate("1900-01-01 00:00:00.000") ? nextCouponDate : dtBondData.Rows[0]["Ex_Div"].ToString()));
                }
                // Call, put and workout dates are always re-read from the row, replacing any
                // values the schedule lookup returned; empty fields stay empty until they are
                // given the sentinel further down.
                nextCallDate = dtBondData.Rows[0]["Next_Call_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Call_Date"].ToString();
                nextPutDate = dtBondData.Rows[0]["Next_Put_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Put_Date"].ToString();
                nextWorkoutDate = dtBondData.Rows[0]["Workout_Date"].ToString() == "" ? "" : dtBondData.Rows[0]["Workout_Date"].ToString();

                // Quoting and product defaults as on the short path; the day-count basis defaults
                // to 30/360.
                isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString() == "" ? "Y" : dtBondData.Rows[0]["Par_Quoted"].ToString();
                redemptionValue = Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString() == "" ? "100" : dtBondData.Rows[0]["Redem_Val"].ToString());
                strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "" ? "CLEAN" : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();
                basis = (dtBondData.Rows[0]["Misc6"].ToString() == "" ? "30/360" : dtBondData.Rows[0]["Misc6"].ToString());
                calcTypDes = dtBondData.Rows[0]["Calc_typ_Des"].ToString();
                sinkable = dtBondData.Rows[0]["Sinkable"].ToString() == "" ? "N" : dtBondData.Rows[0]["Sinkable"].ToString();
                sinkingFundFactor = (dtBondData.Rows[0]["Sinking_Fund_Factor"].ToString() == "") ? 1.0 : Convert.ToDouble(dtBondData.Rows[0]["Sinking_Fund_Factor"]);
                // Issue and penultimate coupon dates use the absent-date sentinel when empty, so
                // the tests below can tell them apart from real dates.
                issueDate = (dtBondData.Rows[0]["Value_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Value_Date"].ToString());
                penultimateCpnDate = (dtBondData.Rows[0]["PENULTIMATE_CPN_DT"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["PENULTIMATE_CPN_DT"].ToString());
                // A TE_INT_ACC of 0 together with a DEFAULTED coupon type means no accrued
                // interest is charged on dirty-quoted bonds.
                TE_INT_ACC = (dtBondData.Rows[0]["INT_ACC"].ToString() == "" ? "0" : dtBondData.Rows[0]["INT_ACC"].ToString());
                Market_Sec_Des = (dtBondData.Rows[0]["MARKET_SECTOR_DES"].ToString() == "" ? "" : dtBondData.Rows[0]["MARKET_SECTOR_DES"].ToString());

                //84224 & 82965
                TimeSpan difflastCouponissueDates;
                // The first-period flag is set when the last coupon date lies within four days
                // either side of the issue date, such as two days apart; the Days property
                // truncates, so 5 days apart is excluded. When both dates are real but further
                // apart, the field keeps its previous value.
                if (issueDate != "01-Jan-1900" && lastCouponDate != "01-Jan-1900")
                {
                    difflastCouponissueDates = Convert.ToDateTime(lastCouponDate) - Convert.ToDateTime(issueDate);
                    if (difflastCouponissueDates.Days > -5 && difflastCouponissueDates.Days < 5)
                    {
                        blnIsFirstPeriod = true;
                    }
                }
                else
                {
                    blnIsFirstPeriod = false;
                }
                // Once settlement is on or after the penultimate coupon of an ACT/ACT bond, CAD
                // bonds switch to ACT/365, and CAD or the Australian and New Zealand ex-dividend
                // calc types set blnAusCanadaLastPeriodFlag. Changing basis here also changes
                // basisInt in the switch below and skips the steps that test for ACT/ACT.
                if (Core_Date.PelroRioDate(penultimateCpnDate) != "01-Jan-1900" && penultimateCpnDate != "" && Convert.ToDateTime(penultimateCpnDate) <= Convert.ToDateTime(settlementDate)
                    && basis.ToUpper() == "ACT/ACT")
                {
                    if (baseCurrency == "CAD" || calcTypDes == "AUSTRALIA:EX-DIV" || calcTypDes == "NEW ZEALAND:EX-DIV")
                    {
                        if (baseCurrency == "CAD")
                        {
                            basis = "ACT/365";
                        }
                        blnAusCanadaLastPeriodFlag = true;
                    }
                }

                // Both coupon dates are needed to measure accrual; without them the method sets
                // errorText and returns false.
                if (nextCouponDate == "" || lastCouponDate == "")
                {
                    errorText = "Please import schedule for selected bond";
                    return false;
                }
                // Market price fallback to the stored Ask for buys and Bid for sells, as on the
                // short path.
                if (customerBuySell.ToUpper() == "BUY")
                {
                    if (outputFlag.ToUpper() != "MANUALCOUNTERPARTY")
                    {
                        marketCleanPrice = string.IsNullOrEmpty(marketCleanPrice) ? (dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Ask_Price"].ToString()) : marketCleanPrice;
                    }
                }
                else
                {
                    if (outputFlag.ToUpper() != "MANUALCOUNTERPARTY")
                    {
                        marketCleanPrice = string.IsNullOrEmpty(marketCleanPrice) ? (dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Bid_Price"].ToString()) : marketCleanPrice;
                    }
                }
                if (orderType.ToUpper().Trim() == "PRIMARY")
                {
                    rebate = oDBFunctions.GetRebateForCounterparty(productID);
                    solveUsing = (Convert.ToDouble(solveUsing) + rebate).ToString();
                    MarketcleanPrice = Convert.ToDouble(marketCleanPrice);
                    outputFlag = "COMMISSION";
                }

                //Added for CR 314
                if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                {
                    // Yield rounding, default 8 places, sets the precision passed to the yield
                    // helpers and used for accrued interest per 100.
                    yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                }
                else
                {
                    yieldRounding = "8";
                }
                // assumedRateYN is stored from VariablePriceYN; the coupon rate and frequency keep
                // their defaults when the row's fields are empty.
                assumedRateYN = dtBondData.Rows[0]["VariablePriceYN"].ToString();
                if (dtBondData.Rows[0]["Coupon_Rate"] != null && dtBondData.Rows[0]["Coupon_Rate"].ToString() != "")
                {
                    coupon = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());
                }
                if (dtBondData.Rows[0]["Coupon_Frequency"].ToString() != null && dtBondData.Rows[0]["Coupon_Frequency"].ToString() != "")
                {
                    frequency = dtBondData.Rows[0]["Coupon_Frequency"].ToString();
                }
                // The rule master and schedule table is filtered later by Event and period dates
                // to build the cash flows.
                dtRuleSchedule = oDBFunctions.GetRuleMasterAndSchedule(productID);

                // Settling exactly on a coupon date that is not maturity rolls the period forward:
                // that date becomes the last coupon, and the next coupon is read from the fifth
                // column of the schedule row starting on it. With no such row the index throws.
                if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(nextCouponDate) && Convert.ToDateTime(settlementDate) != Convert.ToDateTime(bondMaturity))
                {
                    lastCouponDate = nextCouponDate;
                    nextCouponDate = dtRuleSchedule.Select("[Period Start Date] = '" + nextCouponDate + "'")[0].ItemArray[4].ToString();
                    oExDivDate = nextCouponDate;
                }
                // Zero-coupon bonds take their frequency from RS_Misc3 of the first schedule row.
                // The frequency switch only knows the names QUARTERLY, MONTHLY, SEMIANNUAL and
                // ANNUAL, so any other text there, digits included, counts as 2.
                if (couponType.Trim().ToUpper() == "ZERO COUPON" || couponType.Trim().ToUpper() == "ZERO")
                {
                    if (dtRuleSchedule.Rows.Count > 0)
                    {
                        frequency = dtRuleSchedule.Rows[0]["RS_Misc3"].ToString();
                    }
                }

                // Dates are logged after any schedule refresh, and the solve input before the
                // per-unit conversion below.
                l_oLogger.LogDebugMessage("Settlement Date : " + Core_Date.PelroRioDate(settlementDate));
                l_oLogger.LogDebugMessage("Last Coupon Date : " + Core_Date.PelroRioDate(lastCouponDate) + "| Next Coupon Date : " + Core_Date.PelroRioDate(nextCouponDate) +
                    "| Ex-dividend Date : " + Core_Date.PelroRioDate(oExDivDate) +
                    "| Maturity date : " + Core_Date.PelroRioDate(bondMaturity));
                l_oLogger.LogDebugMessage("Coupon type : " + couponType + "| Coupon percent : " + coupon.ToString() + "| Coupon frequency : " + dtBondData.Rows[0]["Coupon_Frequency"].ToString());
                l_oLogger.LogDebugMessage("Customer buy/sell : " + customerBuySell + "| Order type : " + orderType);
                l_oLogger.LogDebugMessage("Day Count Convention : " + basis + "| Output Flag : " + outputFlag);
                l_oLogger.LogDebugMessage("Percent of par : " + isPctParQuoted + "| Face value : " + faceValue + "| Redemption value : " + dtBondData.Rows[0]["Redem_Val"].ToString());

                if (outputFlag == "PRICE" || outputFlag == "TRADERPRICE" || outputFlag == "MANUALCOUNTERPARTY")
                {
                    l_oLogger.LogDebugMessage("Solve using : " + solveUsing.ToString());
                }
                else
                {
                    l_oLogger.LogDebugMessage("Ind. Interbank Price : " + marketCleanPrice);
                }

                if ((orderType.ToUpper().Trim() == "LIMIT ORDER") || (orderType.ToUpper() == "LIMITORDER"))
                {
                    l_oLogger.LogDebugMessage("Target Client Price : " + customerCleanPrice);
                }

                // quantoFXRate is only logged here.
                l_oLogger.LogDebugMessage("FX Rate : " + quantoFXRate.ToString());

                // Bonds not quoted as percent of par get the same per-unit to percent conversion
                // as on the short path, now also for workout, call and put prices, and nominal
                // becomes a money amount.
                if (isPctParQuoted == "N")
                {
                    customerCleanPrice = (Convert.ToDouble(customerCleanPrice) / Convert.ToDouble(faceValue) * 100).ToString();

                    if (!string.IsNullOrEmpty(marketCleanPrice))
                    {
                        marketCleanPrice = (Convert.ToDouble(marketCleanPrice) / Convert.ToDouble(faceValue) * 100).ToString();
                    }
                    if (outputFlag == "PRICE" || outputFlag == "TRADERPRICE" || outputFlag == "MANUALCOUNTERPARTY")
                    {
                        solveUsing = (Convert.ToDouble(solveUsing) / Convert.ToDouble(faceValue) * 100).ToString();
                    }

                    nextWorkoutPrice = (dtBondData.Rows[0]["Workout_Price"].ToString() == "") ? "" : (Convert.ToDouble(dtBondData.Rows[0]["Workout_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                    nextCallPrice = (dtBondData.Rows[0]["Next_Call_Price"].ToString() == "") ? "" : (Convert.ToDouble(dtBondData.Rows[0]["Next_Call_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                    nextPutPrice = (dtBondData.Rows[0]["Next_Put_Price"].ToString() == "") ? "" : (Convert.ToDouble(dtBondData.Rows[0]["Next_Put_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();


                    redemptionValue = Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString()) / Convert.ToDouble(faceValue) * 100;

                    nominalAmount = nominalAmount * Convert.ToDouble(faceValue);
                }
                else
                {
                    // Percent-of-par bonds keep the row's text as it is; an empty price stays
                    // empty, which later turns off the matching yield.
                    nextWorkoutPrice = (dtBondData.Rows[0]["Workout_Price"].ToString() == "") ? "" : (dtBondData.Rows[0]["Workout_Price"].ToString());
                    nextCallPrice = (dtBondData.Rows[0]["Next_Call_Price"].ToString() == "") ? "" : (dtBondData.Rows[0]["Next_Call_Price"].ToString());
                    nextPutPrice = (dtBondData.Rows[0]["Next_Put_Price"].ToString() == "") ? "" : (dtBondData.Rows[0]["Next_Put_Price"].ToString());
                }
                // The basis text selects the year length used by the accrual formulas. Matching
                // ignores case but not spacing or punctuation, and text matching no case keeps
                // 365.
                switch (basis.ToUpper())
                {
                    case "ACT/ACT":
                    case "ACT/ACT NON-EOM":
                    case "ACT/ACT NONEOM":
                    case "ICMA ACT/ACT":
                    case "ACT/ACT(ICMA)":
                        // 1 acts as a marker: the accrued interest formula then divides by the
                        // actual days in the coupon period instead of a year length.
                        basisInt = 1;
                        break;
                    case "ACT/365":
                    case "30/ACT":
                    case "ACT/ACT(ISDA)":
                    case "ISDA ACT/ACT":
                    case "30/365":
                    case "ACT/365 NON-EOM":
                    case "ACT/365 NONEOM":
                    case "NL/365":
                        basisInt = 365;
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
                        basisInt = 360;
                        break;
                    // The 1/1 basis uses 365.25 days.
                    case "1/1":
                        basisInt = 365.25;
                        break;
                    case "ACT/364":
                        basisInt = 364;
                        break;
                    case "BUS/252":
                    case "ACT/252":
                        basisInt = 252;
                        break;
                    // AFB ACT/ACT takes its year length from the DiY field.
                    case "ACT/ACT AFB":
                    case "AFB ACT/ACT":
                        basisInt = DiY;
                        break;
                    case "NOT DEFINED":
                        break;
                }

                // Coupons per year from the frequency text; unknown text counts as semiannual.
                switch (frequency.Trim().ToUpper())
                {
                    case "QUARTERLY":
                        intFrequency = 4;
                        break;
                    case "MONTHLY":
                        intFrequency = 12;
                        break;
                    case "SEMIANNUAL":
                        intFrequency = 2;
                        break;
                    case "ANNUAL":
                        intFrequency = 1;
                        break;
                    default:
                        intFrequency = 2;
                        break;
                }



                // maturityDate is reused as scratch: here it is one regular period after the
                // penultimate coupon, later the server date plus callDays.
                DateTime maturityDate = Convert.ToDateTime(bondMaturity);
                switch (intFrequency)
                {
                    case 4:
                        maturityDate = Convert.ToDateTime(penultimateCpnDate).AddMonths(3);
                        break;
                    case 12:
                        maturityDate = Convert.ToDateTime(penultimateCpnDate).AddMonths(1);
                        break;
                    case 2:
                        maturityDate = Convert.ToDateTime(penultimateCpnDate).AddMonths(6);
                        break;
                    case 1:
                        maturityDate = Convert.ToDateTime(penultimateCpnDate).AddMonths(12);
                        break;
                    default:
                        maturityDate = Convert.ToDateTime(penultimateCpnDate).AddMonths(6);
                        break;
                }

                // Adding a positive number of months always moves a date forward, so the first
                // test always holds and the partial-last-period flag depends only on a STREET CONV
                // FIXED calc type with basis ACT/ACT.
                if (!(maturityDate == Convert.ToDateTime(penultimateCpnDate)) && calcTypDes.ToUpper() == "STREET CONV FIXED" && basis.ToUpper() == "ACT/ACT") //CreateCR503
                {
                    blnPartialLastPeriodFlag = true;
                    // The starting value is replaced in every switch case, so dbLastPeriodDays
                    // ends up as the length of one regular period after the penultimate coupon,
                    // such as 181 days for six months from mid-January in a non-leap year.
                    TimeSpan dbPeriodLastDays = Convert.ToDateTime(bondMaturity) - Convert.ToDateTime(penultimateCpnDate);
                    switch (intFrequency)
                    {
                        case 4:
                            dbPeriodLastDays = Convert.ToDateTime(penultimateCpnDate).AddMonths(3) - Convert.ToDateTime(penultimateCpnDate);
                            break;
                        case 12:
                            dbPeriodLastDays = Convert.ToDateTime(penultimateCpnDate).AddMonths(1) - Convert.ToDateTime(penultimateCpnDate);
                            break;
                        case 2:
                            dbPeriodLastDays = Convert.ToDateTime(penultimateCpnDate).AddMonths(6) - Convert.ToDateTime(penultimateCpnDate);
                            break;
                        case 1:
                            dbPeriodLastDays = Convert.ToDateTime(penultimateCpnDate).AddMonths(12) - Convert.ToDateTime(penultimateCpnDate);
                            break;
                        default:
                            dbPeriodLastDays = Convert.ToDateTime(penultimateCpnDate).AddMonths(6) - Convert.ToDateTime(penultimateCpnDate);
                            break;
                    }
                    dbLastPeriodDays = Convert.ToInt32(dbPeriodLastDays.Days);
                }
                // For basis ACT/ACT, matched here in capitals only, a notional last coupon date is
                // set one period before the next coupon. If one period on from the real last
                // coupon lands exactly on the next coupon, the period is regular and the real date
                // is kept. Example: a nine-month first period on a semiannual bond measures its
                // accrual period as the six months before the next coupon.
                if (basis == "ACT/ACT")
                {
                    switch (intFrequency)
                    {
                        case 4:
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
                    tmpLastCouponDate = lastCouponDate;
                }
                // calculate24Flag is true only for a CAD bank base currency with basis ACT/ACT,
                // and is passed to every pricing helper.
                bool calculate24Flag = false;
                if (bankBaseCurrency == "CAD" && basis == "ACT/ACT")
                {
                    calculate24Flag = true;
                }

                double settlementDays = 0;
                double daysAccrued = 0.0;
                // Bonds with no maturity use a fixed far-future date as the end date for accrual.
                perpDate = (bondMaturity.ToString() == "" ? "29-Jan-2049" : bondMaturity);
                // The raw calendar difference to the next coupon is only a start value; every
                // branch below replaces it.
                TimeSpan diff = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(nextCouponDate);
                settlementDays = diff.Days;
                // At maturity nothing is left to accrue or discount.
                if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(bondMaturity))
                {
                    settlementDays = 0;
                    daysAccrued = 0;
                }
                else if ((Convert.ToDateTime(settlementDate) >= Convert.ToDateTime(oExDivDate) && Convert.ToDateTime(settlementDate) < Convert.ToDateTime(nextCouponDate)))
                {
                    // Inside the ex-dividend window accrual is negative: the buyer will not
                    // receive the next coupon, so daysAccrued is minus the days to it. If
                    // getAccrualDays counts 5 days to the coupon, daysAccrued is −5.
                    settlementDays = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                    daysAccrued = settlementDays * -1;

                }
                else
                {
                    // Normal case: daysAccrued runs from the last coupon to settlement.
                    daysAccrued = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));
                    // When the tempBasis field is 30/360 the days to the next coupon are the
                    // period length less the accrued days, so the two add up exactly: a 180-day
                    // period with 50 accrued leaves 130.
                    if (tempBasis == "30/360")
                    {
                        settlementDays = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate)) - daysAccrued;
                    }
                    else
                    {
                        settlementDays = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                    }
                }
                // Actual days in the coupon period, measured from the notional last coupon for
                // ACT/ACT.
                TimeSpan diff1 = Convert.ToDateTime(nextCouponDate) - Convert.ToDateTime(tmpLastCouponDate);
                dblACTACTPeriodDays = diff1.Days;
                // For dirty-quoted bonds the accrued interest per 100 is computed here from the
                // coupon and the day count and removed from the input prices, so the rest of the
                // method works on clean prices.
                if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                {
                    // Flat-trading bonds, and defaulted bonds with TE_INT_ACC of 0, accrue
                    // nothing.
                    if (couponType.Trim().ToUpper() == "FLAT TRADING" || (couponType.Trim().ToUpper() == "DEFAULTED" && TE_INT_ACC == "0")) // Added defaulted for CR 309
                    {
                        AI_Per_Bond = 0;
                    }
                    else
                    {
                        if (basisInt == 1)
                        {
                            // ACT/ACT: coupon per period × accrued share of the period. Coupon 5,
                            // semiannual, 91 of 182 days gives 2.5 × 0.5 = 1.25. The 100 × 0.01
                            // factor leaves the value unchanged.
                            AI_Per_Bond = ((coupon / intFrequency) * 100 * (0.01) * (daysAccrued / dblACTACTPeriodDays));
                        }
                        else
                        {
                            // Other bases: coupon × days / year length. Coupon 5 with 90 days on
                            // 360 gives 1.25.
                            AI_Per_Bond = (coupon * 100 * (0.01) * (daysAccrued / basisInt));
                        }
                    }
                    //if outputFlag is not price - substract the accrued interest from market price
                    MarketcleanPrice = Convert.ToDouble(MarketcleanPrice) - AI_Per_Bond;

                    //create CR(537) changed

                    if ((orderType.ToUpper().Trim() == "LIMIT ORDER") || (orderType.ToUpper() == "LIMITORDER"))
                    {
                        // As on the short path, this is the instance field, not the local.
                        this.interBankLimitPrice = Convert.ToDouble(this.interBankLimitPrice) - AI_Per_Bond;
                    }

                    //create CR(537) changed end

                    //for output flag price, subject accrued interest - if it is not subtracted
                    if (outputFlag.ToUpper() == "PRICE" || outputFlag.ToUpper() == "MANUALCOUNTERPARTY")
                    {
                        // solveUsing is made clean only in the modes where it holds a dirty price.
                        solveUsing = (Convert.ToDouble(solveUsing) - AI_Per_Bond).ToString();
                    }

                    marketCleanPrice = (Convert.ToDouble(marketCleanPrice) - AI_Per_Bond).ToString();


                    if (outputFlag.Trim().ToUpper() == "NOMINAL" || outputFlag.Trim().ToUpper() == "COMMISSION")
                    {
                        customerCleanPrice = (Convert.ToDouble(customerCleanPrice) - Convert.ToDouble(AI_Per_Bond)).ToString();
                    }
                }
                // From here the spread and price steps repeat the short path's branches and
                // formulas, now on prices made clean with the computed accrued interest.
                if (outputFlag.ToUpper() == "NOMINAL")
                {
                    CustcleanPrice = (string.IsNullOrEmpty(customerCleanPrice) ? 100.0 : Convert.ToDouble(customerCleanPrice));
                    MarketcleanPrice = (string.IsNullOrEmpty(marketCleanPrice) ? 100.0 : Convert.ToDouble(marketCleanPrice));
                    oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig
                                    , userGroupSpreadSetupConfig
                                    , ELNSpreadSetupConfig
                                    , bankBaseCurrency
                                    , ""
                                    , nominalAmount.ToString()
                                    , "CCY1"
                                    , 10.00
                                    , ""
                                    , ""
                                    , ""
                                    , ""
                                    , "BOND"
                                    , Convert.ToInt32(EntityID)
                                    , customerBuySell
                                    , useDefaultAsBankBaseCcy
                                    , ref userGroupID
                                    , ref spreadBaseCurrency
                                    , ref discountOffsetValue
                                    , ref outMaxSpread
                                    , ref outMinSpread
                                    , ""
                                    , ref bondSpreadType);
                }
                else if (customerBuySell.ToUpper() == "BUY")
                {
                    if (outputFlag.ToUpper() == "MANUALCOUNTERPARTY")
                    {
                        MarketcleanPrice = Convert.ToDouble(solveUsing);
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            marginSpread = oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig
                            , userGroupSpreadSetupConfig
                            , ELNSpreadSetupConfig
                            , bankBaseCurrency
                            , ""
                            , nominalAmount.ToString()
                            , "CCY1"
                            , 10.00
                            , ""
                            , ""
                            , ""
                            , ""
                            , "BOND"
                            , Convert.ToInt32(EntityID)
                            , customerBuySell
                            , useDefaultAsBankBaseCcy
                            , ref userGroupID
                            , ref spreadBaseCurrency
                            , ref discountOffsetValue
                            , ref outMaxSpread
                            , ref outMinSpread
                            , ""
                            , ref bondSpreadType);
                            customerCleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToString(MarketcleanPrice * (1 + marginSpread * 0.01)) : Convert.ToString(MarketcleanPrice * (1 + marginSpread * 0.01 * 0.01)));
                        }
                        else
                        {
                            customerCleanPrice = Convert.ToString(MarketcleanPrice + marginSpread);
                        }
                    }
                    // Run for its by-reference spread limits on every buy outside NOMINAL.
                    oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig
                                    , userGroupSpreadSetupConfig
                                    , ELNSpreadSetupConfig
                                    , bankBaseCurrency
                                    , ""
                                    , nominalAmount.ToString()
                                    , "CCY1"
                                    , 10.00
                                    , ""
                                    , ""
                                    , ""
                                    , ""
                                    , "BOND"
                                    , Convert.ToInt32(EntityID)
                                    , customerBuySell
                                    , useDefaultAsBankBaseCcy
                                    , ref userGroupID
                                    , ref spreadBaseCurrency
                                    , ref discountOffsetValue
                                    , ref outMaxSpread
                                    , ref outMinSpread
                                    , ""
                                    , ref bondSpreadType);
                    // Stored Ask fallback, then 0.
                    if (outputFlag.ToUpper() != "TRADERPRICE" && outputFlag.ToUpper() != "MANUALCOUNTERPARTY")
                    {
                        MarketcleanPrice = string.IsNullOrEmpty(marketCleanPrice) ? (dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString())) : Convert.ToDouble(marketCleanPrice);
                    }
                    else
                    {
                        CustcleanPrice = Convert.ToDouble(customerCleanPrice);
                        MarketcleanPrice = Convert.ToDouble(solveUsing);
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                marginSpread = ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice) * 100;
                            else
                                marginSpread = ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice) * 100 * 100;
                        }
                        else
                            marginSpread = CustcleanPrice - MarketcleanPrice;
                    }
                    // COMMISSION buy: limit orders solve the interbank price from the fixed client
                    // price; other orders mark the market price up by the commission.
                    if (outputFlag.ToUpper() == "COMMISSION")
                    {
                        if ((orderType.ToUpper() == "LIMIT ORDER") || (orderType.ToUpper() == "LIMITORDER"))
                        {
                            CustcleanPrice = Convert.ToDouble(customerCleanPrice);
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                interBankLimitPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? (CustcleanPrice / (1 + Convert.ToDouble(solveUsing) * 0.01)) : (CustcleanPrice / (1 + Convert.ToDouble(solveUsing) * 0.01 * 0.01)));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToDouble(solveUsing) * 0.01 : Convert.ToDouble(solveUsing) * 0.01 * 0.01);
                            }
                            else
                            {
                                interBankLimitPrice = CustcleanPrice - (Convert.ToDouble(solveUsing) * 0.01);
                                marginSpread = Convert.ToDouble(solveUsing) * 0.01;
                            }
                        }
                        else
                        {
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? MarketcleanPrice * (1 + Convert.ToDouble(solveUsing) * 0.01) : MarketcleanPrice * (1 + Convert.ToDouble(solveUsing) * 0.01 * 0.01));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToDouble(solveUsing) * 0.01 : Convert.ToDouble(solveUsing) * 0.01 * 0.01);
                            }
                            else
                            {
                                CustcleanPrice = MarketcleanPrice + (Convert.ToDouble(solveUsing) * 0.01);
                                marginSpread = Convert.ToDouble(solveUsing) * 0.01;
                            }
                        }
                    }

                }
                else
                {
                    // Sell side: prices move down by the spread or commission.
                    if (outputFlag.ToUpper() == "MANUALCOUNTERPARTY")
                    {
                        MarketcleanPrice = Convert.ToDouble(solveUsing);
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            marginSpread = oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig
                                            , userGroupSpreadSetupConfig
                                            , ELNSpreadSetupConfig
                                            , bankBaseCurrency
                                            , ""
                                            , nominalAmount.ToString()
                                            , "CCY1"
                                            , 10.00
                                            , ""
                                            , ""
                                            , ""
                                            , ""
                                            , "BOND"
                                            , Convert.ToInt32(EntityID)
                                            , customerBuySell
                                            , useDefaultAsBankBaseCcy
                                            , ref userGroupID
                                            , ref spreadBaseCurrency
                                            , ref discountOffsetValue
                                            , ref outMaxSpread
                                            , ref outMinSpread
                                            , ""
                                            , ref bondSpreadType);
                            // A caller-supplied customer price is kept on this path.
                            customerCleanPrice = (string.IsNullOrEmpty(customerCleanPrice) ? (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToString(MarketcleanPrice * (1 - (marginSpread * 0.01))) : Convert.ToString(MarketcleanPrice * (1 - (marginSpread * 0.01 * 0.01)))) : customerCleanPrice);
                        }
                        else
                        {
                            customerCleanPrice = Convert.ToString(MarketcleanPrice - marginSpread);
                        }
                    }
                    oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig
                                    , userGroupSpreadSetupConfig
                                    , ELNSpreadSetupConfig
                                    , bankBaseCurrency
                                    , ""
                                    , nominalAmount.ToString()
                                    , "CCY1"
                                    , 10.00
                                    , ""
                                    , ""
                                    , ""
                                    , ""
                                    , "BOND"
                                    , Convert.ToInt32(EntityID)
                                    , customerBuySell
                                    , useDefaultAsBankBaseCcy
                                    , ref userGroupID
                                    , ref spreadBaseCurrency
                                    , ref discountOffsetValue
                                    , ref outMaxSpread
                                    , ref outMinSpread
                                    , ""
                                    , ref bondSpreadType);
                    if (outputFlag.ToUpper() != "TRADERPRICE" && outputFlag.ToUpper() != "MANUALCOUNTERPARTY")
                    {
                        MarketcleanPrice = string.IsNullOrEmpty(marketCleanPrice) ? (dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString())) : Convert.ToDouble(marketCleanPrice);
                    }
                    else
                    {
                        MarketcleanPrice = Convert.ToDouble(solveUsing);
                        CustcleanPrice = Convert.ToDouble(customerCleanPrice);
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            if (spreadPercentOfPriceConfig.ToUpper() == "Y")
                                marginSpread = ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice) * 100;
                            else
                                marginSpread = ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice) * 100 * 100;
                        }
                        else
                            marginSpread = MarketcleanPrice - CustcleanPrice;
                    }
                    if (outputFlag.ToUpper() == "COMMISSION")
                    {
                        // Only the spaced spelling selects the sell limit path.
                        if (orderType.ToUpper() != "LIMIT ORDER")
                        {
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                CustcleanPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? MarketcleanPrice * (1 - Convert.ToDouble(solveUsing) * 0.01) : MarketcleanPrice * (1 - Convert.ToDouble(solveUsing) * 0.01 * 0.01));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToDouble(solveUsing) * 0.01 : Convert.ToDouble(solveUsing) * 0.01 * 0.01);
                            }
                            else
                            {
                                CustcleanPrice = MarketcleanPrice - (Convert.ToDouble(solveUsing) * 0.01);
                                marginSpread = (Convert.ToDouble(solveUsing) * 0.01) - (rebate * 0.01);  // rebate is set as 0.0
                            }
                        }
                        else
                        {
                            CustcleanPrice = Convert.ToDouble(customerCleanPrice);
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                interBankLimitPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? (CustcleanPrice / (1 - Convert.ToDouble(solveUsing) * 0.01)) : (CustcleanPrice / (1 - Convert.ToDouble(solveUsing) * 0.01 * 0.01)));
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Convert.ToDouble(solveUsing) * 0.01 : Convert.ToDouble(solveUsing) * 0.01 * 0.01);
                            }
                            else
                            {
                                interBankLimitPrice = CustcleanPrice + (Convert.ToDouble(solveUsing) * 0.01);
                            }
                            // Runs after either branch and sets the final spread from commission
                            // and rebate.
                            marginSpread = (Convert.ToDouble(solveUsing) * 0.01) - (rebate * 0.01);// rebate is set as 0.0
                        }
                    }
                }
                // PRICE mode: spread from the client price in solveUsing against the market price.
                if (outputFlag.ToUpper() == "PRICE")
                {
                    CustcleanPrice = Convert.ToDouble(solveUsing);
                    if (orderType.ToUpper() != "LIMIT ORDER")
                    {
                        if (customerBuySell.ToUpper() == "BUY")
                        {
                            CustcleanPrice = Convert.ToDouble(solveUsing);
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice) * 100 : ((CustcleanPrice - MarketcleanPrice) / MarketcleanPrice) * 100 * 100);
                            }
                            else
                                marginSpread = CustcleanPrice - MarketcleanPrice;
                        }
                        else
                        {
                            CustcleanPrice = Convert.ToDouble(solveUsing);
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice) * 100 : ((MarketcleanPrice - CustcleanPrice) / MarketcleanPrice) * 100 * 100);

                            }
                            else
                                marginSpread = MarketcleanPrice - CustcleanPrice;
                        }
                    }
                }

                // Cash-flow inputs for the pricing helpers start null and are sized by
                // Array.Resize, which allocates a new array when given null.
                double[] cashFlowArray = null;
                double[] keyRatesTenor = null;
                double[] keyRatesRate = null;
                double[] bondCashflowDays = null;
                double[] cashflowDays = null;
                // Replaced by a clone of the schedule when the schedule has rows; otherwise it
                // stays empty and no cash-flow days are filled from it.
                var cashFlowTable = new DataTable();
                cashFlowTable.TableName = "YTM";
                // Floating, floating-rate-note and fixed-floating bonds load the named yield curve
                // into two parallel arrays, tenor in days and mid rate, used to project coupons.
                if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING")
                {
                    var dtYC = new DataTable();
                    dtYC.TableName = "Tenor Rate";
                    // The table created above is replaced by the lookup result; a null result
                    // leaves both key-rate arrays null.
                    dtYC = oDBFunctions.GetYCTenorDaysandMidRate(dtBondData.Rows[0]["Curve_Name"].ToString());
                    if (dtYC != null)
                    {
                        Array.Resize(ref keyRatesTenor, dtYC.Rows.Count);
                        Array.Resize(ref keyRatesRate, dtYC.Rows.Count);
                        for (int i = 0; i < dtYC.Rows.Count; i++)
                        {
                            keyRatesTenor[i] = Convert.ToDouble(dtYC.Rows[i]["YCTenorDays"]);
                            keyRatesRate[i] = Convert.ToDouble(dtYC.Rows[i]["YCRateMid"]);
                        }
                    }
                }

                // multiplierArray holds the per-period frequency passed to every pricing helper.
                double[] multiplierArray = null;
                //CreateCR(CR566)
                var amortizingSchedule = new DataTable();
                amortizingSchedule.TableName = "Amortizing Schedule";
                //CreateCR(CR566) end
                string serverDate = string.Empty;
                // With a schedule, dtRuleMaster and cashFlowTable receive the same COUPON rows
                // from the last coupon date onward; AcceptChanges after each add leaves the rows
                // in the Unchanged state.
                if (dtRuleSchedule.Rows.Count > 0)
                {

                    dtRuleMaster = dtRuleSchedule.Clone();
                    cashFlowTable = dtRuleSchedule.Clone();
                    // The filter compares the period start with the last coupon date text inside
                    // quotes, so it relies on DataTable expression conversion of that text to the
                    // column's type.
                    DataRow[] dtCashFlow = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "'");
                    foreach (DataRow dtrule in dtCashFlow)
                    {
                        dtRuleMaster.Rows.Add(dtrule.ItemArray);
                        dtRuleMaster.AcceptChanges();
                        cashFlowTable.Rows.Add(dtrule.ItemArray);
                        cashFlowTable.AcceptChanges();
                    }
                       
                    // CASHFLOW rows from the last coupon date onward form the amortizing schedule,
                    // and arrAmortizingRate gets one slot per such row; otherwise it gets one slot
                    // per coupon row.
                    DataRow[] dtCashflow = dtRuleSchedule.Select("Event= 'CASHFLOW' AND [Period Start Date] >= '" + lastCouponDate + "'");
                    if (dtCashflow.Length > 0)
                    {
                        amortizingSchedule = dtRuleSchedule.Clone();
                        foreach (DataRow dtrule in dtCashflow)
                        {
                            amortizingSchedule.Rows.Add(dtrule.ItemArray);
                            amortizingSchedule.AcceptChanges();

                        }
                        Array.Resize(ref arrAmortizingRate, amortizingSchedule.Rows.Count);
                    }
                    else
                    {
                        Array.Resize(ref arrAmortizingRate, dtRuleMaster.Rows.Count);
                        Array.Resize(ref multiplierArray, dtRuleMaster.Rows.Count);
                    }

                    // Each coupon row's frequency comes from RS_Misc3 parsed as an integer, or
                    // from intFrequency when empty.
                    for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                    {
                        if (dtRuleMaster.Rows[j]["RS_Misc3"].ToString() == "")
                        {
                            multiplierArray[j] = intFrequency;
                        }
                        else
                        {
                            multiplierArray[j] = Convert.ToInt32(dtRuleMaster.Rows[j]["RS_Misc3"]);
                        }
                    }

                    // One accrual-day slot per cashFlowTable row, filled in the buy and sell
                    // branches.
                    Array.Resize(ref bondCashflowDays, cashFlowTable.Rows.Count);
                    // callDays defaults to 30 and sets how far past the server date the call
                    // horizon lies.
                    if (callDays == "")
                    {
                        callDays = "30";
                    }
                    // serverDate = the database server's current date plus callDays, such as 30
                    // days ahead; it is passed to the yield-to-call, put and convention helpers.
                    maturityDate = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime();
                    maturityDate = maturityDate.AddDays(Convert.ToDouble(callDays));
                    serverDate = maturityDate.ToString();
                    // With callableBondValueConfig N, a bond that has a last call date and whose
                    // next call date lies beyond the horizon is reduced to one cash flow ending at
                    // the horizon; otherwise the full schedule is used. Any other setting always
                    // uses the full schedule.
                    if (callableBondValueConfig == "N")
                    {
                        if (lastCallDate != "" && lastCallDate != "01-Jan-1900" && Convert.ToDateTime(serverDate) < Convert.ToDateTime(nextCallDate))
                        {
                            if (dtRuleMaster.Rows.Count > 0)
                            {
                                Array.Resize(ref cashFlowArray, 1);
                                Array.Resize(ref cashflowDays, 1);
                                // settlementDays becomes the accrual days from settlement to the
                                // horizon, and the single period runs from the last coupon to it.
                                settlementDays = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(serverDate), basis, Convert.ToDateTime(perpDate));
                                cashflowDays[0] = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(serverDate), basis, Convert.ToDateTime(perpDate));

                                if (dtRuleMaster.Rows[0]["CouponType"].ToString() == "FIXED")
                                {
                                    // Only a FIXED first coupon row gets an amount: RS_Misc2 of
                                    // the schedule's first row × face / 100, so 2.5 on face 100
                                    // gives 2.5.
                                    cashFlowArray[0] = Convert.ToDouble(dtRuleSchedule.Rows[0]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                }
                            }
                        }
                        else
                        {

                            // Full schedule: accrual days per coupon period and, when the first
                            // row is FIXED, RS_Misc2 × face / 100 as each period's amount.
                            if (dtRuleMaster.Rows.Count > 0)
                            {
                                Array.Resize(ref cashflowDays, dtRuleMaster.Rows.Count);
                                Array.Resize(ref cashFlowArray, dtRuleMaster.Rows.Count);
                                for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                {
                                    cashflowDays[j] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[j]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[j]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                    if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                    {
                                        cashFlowArray[j] = (Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100);
                                    }
                                }
                                // Amortization rates come from the CASHFLOW rows' RS_Misc2 when
                                // there are any, otherwise zero per coupon row; both loops only
                                // write when the first coupon row is FIXED.
                                if (amortizingSchedule != null && amortizingSchedule.Rows.Count > 0)
                                {
                                    for (int j = 0; j < amortizingSchedule.Rows.Count; j++)
                                    {
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            arrAmortizingRate[j] = Convert.ToDouble(amortizingSchedule.Rows[j]["RS_Misc2"]);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                    {
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            arrAmortizingRate[j] = 0;
                                        }
                                    }
                                }
                                double[] arrtmpCashflowDays = new double[cashflowDays.Length];
                                if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                                {
                                    // Assigning an array copies the reference, so
                                    // arrtmpCashflowDays and cashflowDays are the same array here.
                                    arrtmpCashflowDays = cashflowDays;
                                    calculateForwardCouponRates(keyRatesTenor, keyRatesRate, arrtmpCashflowDays, daysAccrued, coupon, Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref cashFlowArray, Convert.ToDouble(assumedRate));
                                    for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                    {
                                        cashFlowArray[j] = Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any setting other than N always builds the full schedule.
                        if (dtRuleMaster.Rows.Count > 0)
                        {
                            Array.Resize(ref cashflowDays, dtRuleMaster.Rows.Count);
                            Array.Resize(ref cashFlowArray, dtRuleMaster.Rows.Count);
                            for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                            {
                                cashflowDays[j] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[j]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[j]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                {
                                    // The inner loop fills every amount on each pass of the outer
                                    // loop; the final contents equal those of a single pass.
                                    for (int k = 0; k < dtRuleMaster.Rows.Count; k++)
                                    {
                                        cashFlowArray[k] = Convert.ToDouble(dtRuleMaster.Rows[k]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                    }
                                }

                            }
                            if (amortizingSchedule != null && amortizingSchedule.Rows.Count > 0)
                            {
                                for (int j = 0; j < amortizingSchedule.Rows.Count; j++)
                                {
                                    if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                    {
                                        arrAmortizingRate[j] = Convert.ToDouble(amortizingSchedule.Rows[j]["RS_Misc2"]);
                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                {
                                    if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                    {
                                        arrAmortizingRate[j] = 0;
                                    }
                                }
                            }
                            double[] arrtmpCashflowDays = new double[cashflowDays.Length];
                            // Floating coupons are projected from the curve; fixed-floating bonds
                            // take each period's amount from the schedule.
                            if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                            {
                                arrtmpCashflowDays = cashflowDays;
                                // The refix call receives the accrued days rounded to an integer
                                // by Convert.ToInt32 and updates repoRate and assumedRate by
                                // reference; the forward-rate call after it therefore sees the
                                // updated assumedRate.
                                calculateAssumedRefixCouponRates(keyRatesTenor, keyRatesRate, arrtmpCashflowDays, Convert.ToInt32(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);

                                calculateForwardCouponRates(keyRatesTenor, keyRatesRate, arrtmpCashflowDays, daysAccrued, coupon, Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref cashFlowArray, Convert.ToDouble(assumedRate));
                            }
                            else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING")
                            {
                                Array.Resize(ref arrtmpCashflowDays, cashflowDays.Length);
                                for (int j = 0; j < cashflowDays.Length; j++)
                                {
                                        arrtmpCashflowDays[j] = cashflowDays[j];
                                        cashFlowArray[j] = (Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100);
                                }
                            }
                        }
                    }
                }
                // Buy side: market yield, accrued interest, costs and margin, then the client
                // yield and the call, put, workout and par yields.
                if (customerBuySell.ToUpper() == "BUY")
                {
                    if (cashFlowTable.Rows.Count > 0)
                    {
                        // Accrual days per cashFlowTable period, rounded to whole days by
                        // Convert.ToInt32; this array is what the client yield is solved over.
                        for (int j = 0; j < cashFlowTable.Rows.Count; j++)
                        {
                            bondCashflowDays[j] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(cashFlowTable.Rows[j]["Period Start Date"]), Convert.ToDateTime(cashFlowTable.Rows[j]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                        }
                    }

                    // Outside YTM, limit orders with no interbank price yet derive it from the
                    // client price and the spread. Otherwise, in modes other than COMMISSION,
                    // PRICE and NOMINAL, the market price is marked up to a client price when none
                    // was supplied.
                    if (outputFlag.ToUpper() != "YTM")
                    {
                        if ((orderType.ToUpper().Trim() == "LIMIT ORDER") && interBankLimitPrice == 0)
                        {
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                // Example without Y: 100.25 / (1 + 25 × 0.0001) = 100.
                                interBankLimitPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + ((marginSpread) * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + ((marginSpread) * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                interBankLimitPrice = Math.Round(Convert.ToDouble(CustcleanPrice) - Convert.ToDouble(marginSpread), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else if (outputFlag.ToUpper() != "COMMISSION" && outputFlag.ToUpper() != "PRICE" && outputFlag.ToUpper() != "NOMINAL")
                        {
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                // A supplied customer price keeps CustcleanPrice as already set.
                                // Example without Y: market 100 and spread 25 give 100.25.
                                CustcleanPrice = string.IsNullOrEmpty(customerCleanPrice) ? (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (marginSpread * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (marginSpread * 0.01 * 0.01)), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero)) : CustcleanPrice;
                            }
                            else
                            {
                                CustcleanPrice = string.IsNullOrEmpty(customerCleanPrice) ? Math.Round(Convert.ToDouble(MarketcleanPrice) + marginSpread, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) : CustcleanPrice;
                            }
                        }
                    }

                    // MaxPrice snapshots the market clean price before MarketcleanPrice is
                    // replaced.
                    MaxPrice = MarketcleanPrice;
                    tmpIBLimitPrice = interBankLimitPrice;
                    // YTM mode: solveUsing is a yield. CustcleanPrice is zeroed and passed by
                    // reference to A360365Price with the flag Y, so the price it leaves there
                    // becomes the client price, and the spread is derived from it.
                    if (outputFlag.ToUpper() == "YTM")
                    {
                        CustcleanPrice = 0;
                        A360365Price(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), Convert.ToDouble(solveUsing), ref CustcleanPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag, "Y");

                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            // Relative spread = (client / market − 1) × 100, or × 10,000 without
                            // Y: 101 against 100 gives 1 or 100.
                            marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? ((CustcleanPrice / MarketcleanPrice) - 1) * 100 : ((CustcleanPrice / MarketcleanPrice) - 1) * 100 * 100);
                        }
                        else if ((orderType.ToUpper() == "LIMITORDER") || (orderType.ToUpper() == "LIMIT ORDER"))
                        {
                            // With the absolute setting a limit order moves the market price
                            // instead, keeping the input spread.
                            MarketcleanPrice = CustcleanPrice - marginSpread;
                        }
                        else
                        {
                            marginSpread = CustcleanPrice - MarketcleanPrice;
                        }

                        if ((orderType.ToUpper().Trim() == "LIMIT ORDER") && (interBankLimitPrice == 0))
                        {
                            // Example with Y: spread 0.01 and client 101 give 101 / 0.99 ≈ 102.02.
                            interBankLimitPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round(Convert.ToDouble(CustcleanPrice) / (1 - marginSpread), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round(Convert.ToDouble(CustcleanPrice) / (1 - marginSpread * 0.01), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero));
                        }
                    }
                    clientPrice = CustcleanPrice;
                    tmpIBLimitPrice = interBankLimitPrice;
                    // Market yield is solved from the interbank price for limit orders and from
                    // the market price otherwise. The helper also fills dirtyPrice by reference,
                    // and dirty minus the clean price copied before the call gives accrued
                    // interest per 100.
                    if ((orderType.ToUpper() == "LIMITORDER") || (orderType.ToUpper() == "LIMIT ORDER"))
                    {
                        marketYield = A360365Yield(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), ref interBankLimitPrice, ref dirtyPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag);
                        AI_Per_Bond = dirtyPrice - tmpIBLimitPrice;
                        // Dirty-quoted limit orders add that accrued interest back to the target
                        // price, and the dirty price is rebuilt on the market price.
                        if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                        {
                            tmpIBLimitPrice = tmpIBLimitPrice + AI_Per_Bond;
                            dirtyPrice = MaxPrice + AI_Per_Bond;
                        }//end create CR557
                    }
                    else
                    {
                        marketYield = A360365Yield(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag);
                        AI_Per_Bond = dirtyPrice - MaxPrice;
                    }

                    l_oLogger.LogDebugMessage("Days Accrued : " + daysAccrued.ToString() + "| AI per bond : " +  Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());

                    // The local accrual days are copied to the field that outDaysAccrued reads.
                    this.daysAccrued = daysAccrued;
                    dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                    MarketDirtyPrice = dirtyPrice;
                    // customerPrice = client clean price + accrued per 100, to 2 decimals.
                    customerPrice = Math.Round(CustcleanPrice + AI_Per_Bond, 2, MidpointRounding.AwayFromZero);
                    // Accrued per 100 is rounded to the yield precision, 8 places by default, and
                    // reported as the AI factor.
                    AI_Per_Bond = Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                    AI_Factor = AI_Per_Bond;
                    // Amount = accrued per 100 × nominal / 100: 1.25 on 2,000,000 gives 25,000.
                    accruedInterestAmount = Math.Round(AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    accruedInterestDisplay = Math.Round(AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);

                    // Canadian compounding calc types replace the helper's accrued interest with
                    // coupon × days / 365: coupon 4 over 73 days gives 0.8.
                    if (calcTypDes.ToUpper() == "CANADA:COMPND METH" || calcTypDes.ToUpper() == "BANK OF CANADA YLD") //added bank of canada. Same as Canada:COMPND
                    {
                        temp_AI_Per_Bond = (coupon * 100 * 0.01 * (daysAccrued / 365));
                        temp_AI_Per_Bond = Math.Round(temp_AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        AI_Factor = temp_AI_Per_Bond;
                        accruedInterestAmount = Math.Round(temp_AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        accruedInterestDisplay = Math.Round(temp_AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    }
                    // Margin price as on the short path.
                    if (orderType.ToUpper() == "LIMIT ORDER")
                    {
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            marginPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round((Convert.ToDouble(marginSpread) / 100) * interBankLimitPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round((Convert.ToDouble(marginSpread) * 0.01 * 0.01) * interBankLimitPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero));
                        }
                        else
                        {
                            marginPrice = marginSpread;
                        }
                    }
                    else
                    {
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            marginPrice = (Convert.ToDouble(marginSpread) / 100) * MaxPrice * Convert.ToDouble(faceValue) / 100;
                        }
                        else
                        {
                            marginPrice = marginSpread;
                        }
                    }
                    // PREFSHARE templates accrue from the record date: face × coupon × days /
                    // basis, with the basis text parsed as a number, so it must be numeric such as
                    // 360. The market price becomes client × 100 / face, and once the ex-dividend
                    // date has passed the first cash flow is zeroed.
                    if (templateName.ToUpper() == "PREFSHARE")
                    {
                        diff = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(recordDate);
                        AI_Per_Bond = Math.Round(Convert.ToDouble(faceValue) * coupon * (diff.Days / Convert.ToDouble(basis)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        accruedInterestAmount = Math.Round(AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        accruedInterestDisplay = Math.Round(accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        MarketcleanPrice = CustcleanPrice * 100 / Convert.ToDouble(faceValue);
                        if (Convert.ToDateTime(oExDivDate) < Convert.ToDateTime(settlementDate))
                        {
                            cashFlowArray[0] = 0;
                        }
                    }
                    else
                    {
                        // From here MarketcleanPrice holds the client clean price; MaxPrice still
                        // holds the market price.
                        MarketcleanPrice = CustcleanPrice;
                    }
                    // Bank cost = nominal × market price / 100 + accrued interest amount:
                    // 1,000,000 × 100 / 100 + 12,500 = 1,012,500.
                    bankCost = Math.Round((nominalAmount * MaxPrice) / (Convert.ToDouble(100)) + accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    if (outputFlag.ToUpper() != "YTM")
                    {
                        // The client yield is solved from the client price over the cashFlowTable
                        // period days and stored twice, both rounded for display.
                        bidYield = A360365Yield(bondCashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag);
                        customerYield = Math.Round(bidYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                        clientYield = Math.Round(customerYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // In YTM mode the yield is the input itself, and the dirty price is the
                        // rounded client price plus accrued per 100.
                        customerYield = Math.Round(Convert.ToDouble(solveUsing), Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                        clientYield = Math.Round(customerYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                        dirtyPrice = Math.Round(clientPrice, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) + AI_Per_Bond;
                    }
                    // Customer cost = nominal × client price / 100 + accrued interest amount.
                    customerCost = nominalAmount * clientPrice / 100 + accruedInterestAmount;
                    marginAmount = Math.Round((marginPrice * nominalAmount) / (Convert.ToDouble(100)), 2, MidpointRounding.AwayFromZero);

                    // Empty option dates become the sentinel so the Convert.ToDateTime checks
                    // below can parse them.
                    if (nextCallDate == "")
                    {
                        nextCallDate = "01-Jan-1900";
                    }
                    if (nextPutDate == "")
                    {
                        nextPutDate = "01-Jan-1900";
                    }
                    if (nextWorkoutDate == "")
                    {
                        nextWorkoutDate = "01-Jan-1900";
                    }
                    if (nextParDate == "")
                    {
                        nextParDate = "01-Jan-1900";
                    }
                    // On the buy side the discount margin is only rounded to 5 decimals, and only
                    // for floating coupons.
                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                    {
                        discountMargin = Math.Round(discountMargin, 5, MidpointRounding.AwayFromZero);
                    }

                    // Duration and convexity use the client yield and, for duration, the dirty
                    // price; both are rounded to the yield display decimals.
                    modifiedDuration = Math.Round(ModifiedDurationAdvanced(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), Convert.ToDouble(customerYield), Convert.ToInt32(daysAccrued), Convert.ToInt32(displayYieldDecimalRounding), 100, dirtyPrice, calculate24Flag), Convert.ToInt32(displayYieldDecimalRounding));
                    convexity = Math.Round(CalculateAdjustedConvexity(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), Convert.ToDouble(customerYield), 0, Convert.ToInt32(daysAccrued), Convert.ToInt32(displayYieldDecimalRounding), 100, calculate24Flag), Convert.ToInt32(displayYieldDecimalRounding));

                    clientDirtyPrice = dirtyPrice;

                    // Yield to call runs only with a real next call date, tested against the
                    // sentinel in both its four- and two-digit-year text, and a call price that is
                    // neither empty nor 0.
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-1900" &&
                        Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-00" &&
                        nextCallPrice != "0" && nextCallPrice != "")
                    {

                        l_oLogger.LogDebugMessage("Next Call date : " + Core_Date.PelroRioDate(nextCallDate) + "| Next Call price : " + dtBondData.Rows[0]["Next_Call_Price"].ToString());
                        
                        // If some coupon period ends by the call date, the current settlementDays
                        // is used; if one only starts by it, settlementDays is first reset to the
                        // days from settlement to the call date. That reset stays in effect for
                        // the put, workout and par yields below.
                        if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length != 0)
                        {
                            GetYieldToCall(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTC, ref yieldToCall, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

                        }
                        else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextCallDate + "'  ").Length != 0)
                        {
                            settlementDays = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCallDate), basis, Convert.ToDateTime(perpDate)));
                            GetYieldToCall(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTC, ref yieldToCall, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

                        }
                        else
                        {
                            // No coupon period before the call date: the yield-to-call values keep
                            // what they held and bidYield is cleared.
                            bidYield = 0;
                        }
                    }
                    else
                    {
                        // Makes outYield show NA.
                        YTCtext = "NA";
                    }
                    // Yield to put needs a real put date and a non-empty put price; unlike the
                    // call test, a price of 0 is accepted here.
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextPutDate)) != "01-Jan-1900"
                        && nextPutPrice != "")
                    {
                        l_oLogger.LogDebugMessage("Next Put Date : " + Core_Date.PelroRioDate(nextPutDate) + "| Next Put Price : " + dtBondData.Rows[0]["Next_Put_Price"].ToString());

                        if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextPutDate + "'  ").Length != 0)
                        {
                            GetYieldToPut(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTP, ref yieldToPut, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

                        }
                        else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextPutDate + "'  ").Length != 0)
                        {
                            settlementDays = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextPutDate), basis, Convert.ToDateTime(perpDate)));
                            GetYieldToPut(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTP, ref yieldToPut, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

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
                    // The workout date drives GetYieldToConvention, whose result is reported in
                    // the callable yield-to-worst output.
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextWorkoutDate)) != "01-Jan-1900"
                        && nextWorkoutPrice != "")
                    {
                        l_oLogger.LogDebugMessage("Next Workout Date : " + Core_Date.PelroRioDate(nextWorkoutDate) + "| Next Workout Price : " + dtBondData.Rows[0]["Workout_Price"].ToString());
                        if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextWorkoutDate + "'  ").Length != 0)
                        {
                            GetYieldToConvention(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTConvention, ref yieldToConvention, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

                        }
                        else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextWorkoutDate + "'  ").Length != 0)
                        {
                            settlementDays = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextWorkoutDate), basis, Convert.ToDateTime(perpDate)));
                            GetYieldToConvention(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTConvention, ref yieldToConvention, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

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
                    // With a next par date, dtRuleMaster and cashflowDays are rebuilt from the
                    // coupon periods ending by that date, floating coupons are projected again,
                    // and the client price gives yieldToNextPar.
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextParDate)) != "01-Jan-1900")
                    {
                        if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  ").Length != 0)
                        {
                            DataRow[] dtCallParValue = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  ");
                            dtRuleMaster = dtRuleSchedule.Clone();
                            foreach (DataRow dtrule in dtCallParValue)
                            {
                                dtRuleMaster.Rows.Add(dtrule.ItemArray);
                                dtRuleMaster.AcceptChanges();
                            }
                            // Array.Resize to a smaller count drops the later entries, keeping
                            // only periods up to the par date.
                            Array.Resize(ref cashflowDays, dtRuleMaster.Rows.Count);
                            if (bondMaturity.ToUpper() == "")
                            {
                                perpDate = "29-Jan-2049";
                            }
                            else
                            {
                                perpDate = bondMaturity;
                            }
                            if (dtRuleMaster.Rows.Count > 0)
                            {
                                for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                {
                                    cashflowDays[j] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[j]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[j]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                                }
                            }
                            double[] arrtmpCashflowDays = new double[cashflowDays.Length];
                            if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING" | dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE")
                            {
                                arrtmpCashflowDays = cashflowDays;
                                // In this branch the forward rates are computed with assumedRate
                                // as it stands, before calculateAssumedRefixCouponRates updates
                                // it.
                                calculateForwardCouponRates(keyRatesTenor, keyRatesRate, arrtmpCashflowDays, Convert.ToDouble(daysAccrued), Convert.ToDouble(coupon),Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"].ToString()), ref cashFlowArray, Convert.ToDouble(assumedRate));
                                calculateAssumedRefixCouponRates(keyRatesTenor, keyRatesRate, arrtmpCashflowDays, Convert.ToDouble(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                            }
                            else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED FLOATING")
                            {
                                Array.Resize(ref arrtmpCashflowDays, cashflowDays.Length);
                                for (int j = 0; j < cashflowDays.Length; j++)
                                {
                                    // Periods whose coupon_Type is FIXED get 0 days and floating
                                    // ones keep their days, before the fixed-floating projection
                                    // fills cashFlowArray.
                                    if (dtRuleMaster.Rows[j]["coupon_Type"].ToString().ToUpper() == "FIXED")
                                    {
                                        arrtmpCashflowDays[j] = 0;
                                    }
                                    else
                                    {
                                        arrtmpCashflowDays[j] = cashflowDays[j];

                                    }
                                }

                                calculateForwardCouponRatesForFixedFloatingCouponBond(keyRatesTenor, keyRatesRate, arrtmpCashflowDays, coupon, "FLOATING", Convert.ToDouble(assumedRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref cashFlowArray);
                            }
                            // Rounded to yieldRounding here and again when copied to
                            // yieldToNextPar.
                            bidYield = Math.Round(A360365Yield(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            yieldToNextPar = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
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
                    // Sell side. A customerBuySell other than BUY or SELL runs neither branch and
                    // leaves the yields and costs at their previous values.
                    if (cashFlowTable.Rows.Count > 0)
                    {
                        for (int j = 0; j < cashFlowTable.Rows.Count; j++)
                        {
                            bondCashflowDays[j] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(cashFlowTable.Rows[j]["Period Start Date"]), Convert.ToDateTime(cashFlowTable.Rows[j]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                        }
                    }


                    if (outputFlag.ToUpper() != "YTM")
                    {
                        if ((orderType.ToUpper().Trim() == "LIMIT ORDER") && interBankLimitPrice == 0)
                        {
                            // Sell limit fallback: with Y the client price is divided by 1 +
                            // spread, otherwise by 1 − spread × 0.01. Example without Y: 99.5 / (1
                            // − 0.5 × 0.01) = 100.
                            interBankLimitPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + marginSpread), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round(Convert.ToDouble(CustcleanPrice) / (1 - marginSpread * 0.01), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero));
                        }
                        else if (outputFlag.ToUpper() != "COMMISSION" && outputFlag.ToUpper() != "PRICE" && outputFlag.ToUpper() != "NOMINAL")
                        {
                            // A sell marks the market price down by a relative spread when no
                            // customer price was supplied.
                            if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                            {
                                CustcleanPrice = (string.IsNullOrEmpty(customerCleanPrice) ? (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - marginSpread * 0.01), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - marginSpread * 0.01 * 0.01), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero)) : CustcleanPrice);
                            }
                            else
                            {
                                CustcleanPrice = (string.IsNullOrEmpty(customerCleanPrice) ? Math.Round(Convert.ToDouble(MarketcleanPrice) + marginSpread, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) : CustcleanPrice);
                                
                            }
                        }
                    }
                    // MaxPrice snapshots the market clean price for bank cost, margin and output.
                    MaxPrice = MarketcleanPrice;


                    // YTM on the sell side: the client price comes from the yield as for buys, and
                    // the relative spread is (1 − client / market) × 100, so 99 against 100 gives
                    // 1, or 100 without Y.
                    if (outputFlag.ToUpper() == "YTM")
                    {
                        CustcleanPrice = 0;
                        A360365Price(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), Convert.ToDouble(solveUsing), ref CustcleanPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag, "Y");
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            marginSpread = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? (1 - (CustcleanPrice / MarketcleanPrice)) * 100 : (1 - (CustcleanPrice / MarketcleanPrice)) * 100 * 100);
                        }
                        else if ((orderType.ToUpper().Trim() == "LIMIT ORDER") && (interBankLimitPrice == 0))
                        {
                            MarketcleanPrice = CustcleanPrice + marginSpread;
                        }
                        else
                        {
                            marginSpread = MarketcleanPrice - CustcleanPrice;
                        }


                        // Example with Y: client 99 and spread 0.01 give 99 / 1.01 ≈ 98.02.
                        if ((orderType.ToUpper().Trim() == "LIMIT ORDER") && ((interBankLimitPrice == 0)))
                        {
                            interBankLimitPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + marginSpread), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + marginSpread * 0.01), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero));
                        }
                    }
                    // dirtyPrice is seeded from the market price and the current
                    // accruedInterestAmount before the yield helper receives it by reference.
                    dirtyPrice = Math.Round(MarketcleanPrice + accruedInterestAmount, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                    customerPrice = Math.Round(CustcleanPrice - accruedInterestAmount, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                    clientPrice = CustcleanPrice;
                    tmpIBLimitPrice = interBankLimitPrice;
                    if ((orderType.ToUpper() == "LIMITORDER") || (orderType.ToUpper() == "LIMIT ORDER"))
                    {
                        bidYield = A360365Yield(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), ref interBankLimitPrice, ref dirtyPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag);
                        AI_Per_Bond = dirtyPrice - tmpIBLimitPrice;
                    }
                    else
                    {
                        bidYield = A360365Yield(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag);
                        AI_Per_Bond = dirtyPrice - MaxPrice;    
                    }
                    // The market dirty price is taken before the rounding below.
                    MarketDirtyPrice = dirtyPrice;

                    l_oLogger.LogDebugMessage("Days Accrued : " + daysAccrued.ToString() + "| AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero).ToString());

                    this.daysAccrued = daysAccrued;
                    dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);

                    AI_Per_Bond = Math.Round(AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                    AI_Factor = AI_Per_Bond;
                    // Accrued amount = accrued per 100 × nominal / 100, to the currency's
                    // decimals.
                    accruedInterestAmount = Math.Round(AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    accruedInterestDisplay = Math.Round(accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    // AI_Per_Bond is then reused for nominal × amount / 100; AI_Factor already
                    // holds the per-100 figure reported as the AI factor.
                    AI_Per_Bond = Math.Round((nominalAmount * accruedInterestAmount) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    marketYield = Math.Round(bidYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);

                    if (calcTypDes.ToUpper() == "CANADA:COMPND METH" || calcTypDes.ToUpper() == "BANK OF CANADA YLD")
                    {
                        temp_AI_Per_Bond = (coupon * 100 * 0.01 * (daysAccrued / 365));
                        temp_AI_Per_Bond = Math.Round(temp_AI_Per_Bond, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        AI_Factor = temp_AI_Per_Bond;
                        accruedInterestAmount = Math.Round(temp_AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        accruedInterestDisplay = Math.Round(temp_AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    }

                    // Margin price on the sell side; only the spaced LIMIT ORDER spelling selects
                    // the limit formula.
                    if (orderType.ToString().ToUpper() == "LIMIT ORDER")
                    {
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            marginPrice = Math.Round((Convert.ToDouble(marginSpread) / 100) * interBankLimitPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            marginPrice = marginSpread;
                        }
                    }
                    else
                    {
                        if (!(useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES"))
                        {
                            marginPrice = (spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round((Convert.ToDouble(marginSpread) / 100) * MaxPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round((Convert.ToDouble(marginSpread) * 0.01 * 0.01) * MaxPrice * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero));
                        }
                        else
                            marginPrice = marginSpread;  
                    }
                    // The sell side turns the margin price into an amount: 0.5 on 1,000,000 gives
                    // 5,000. marginPrice and marginAmount then hold the same figure, so both
                    // outputs show the amount.
                    marginPrice = Math.Round((marginPrice * nominalAmount) / (Convert.ToDouble(100)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    marginAmount = marginPrice;
                    // Sell-side bank cost divides by the face value in DOFC rather than 100; with
                    // face 100 the two agree, while with face 1000 the market term is a tenth as
                    // large.
                    bankCost = Math.Round((nominalAmount * MaxPrice) / (Convert.ToDouble(DOFC)) + accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                    customerPrice = Math.Round(CustcleanPrice + accruedInterestAmount, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                    if (outputFlag.ToUpper() != "YTM")
                    {
                        // All three branches make the same call with the same arguments, so the
                        // result does not depend on the maturity tests.
                        if (bondMaturity == "")
                        {
                            if (Convert.ToDateTime(nextCouponDate) == Convert.ToDateTime(bondMaturity))
                            {
                                bidYield = A360365Yield(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag);
                                customerYield = Math.Round(bidYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                                clientYield = Math.Round(customerYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                bidYield = A360365Yield(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag);
                                customerYield = Math.Round(bidYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                                clientYield = Math.Round(customerYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            bidYield = A360365Yield(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), Convert.ToDouble(redemptionValue), calculate24Flag);
                            customerYield = Math.Round(bidYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                            clientYield = Math.Round(customerYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                    }
                    else
                    {
                        // Without a MidpointRounding argument Math.Round rounds midpoints to even.
                        customerYield = Math.Round(Convert.ToDouble(solveUsing), Convert.ToInt32(displayYieldDecimalRounding));
                        clientYield = Math.Round(customerYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                        // AI_Factor is the per-100 accrued interest, since AI_Per_Bond now holds
                        // an amount.
                        dirtyPrice = Math.Round(clientPrice, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) + AI_Factor;
                    }
                    customerCost = nominalAmount * clientPrice / 100 + accruedInterestAmount;

                    if (nextCallDate == "")
                    {
                        nextCallDate = "01-Jan-1900";
                    }
                    if (nextPutDate == "")
                    {
                        nextPutDate = "01-Jan-1900";
                    }
                    if (nextWorkoutDate == "")
                    {
                        nextWorkoutDate = "01-Jan-1900";
                    }
                    if (nextParDate == "")
                    {
                        nextParDate = "01-Jan-1900";
                    }
                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE")
                    {
                        // On the sell side floating discount margins are divided by 100 and
                        // rounded to 5 decimals, and other coupon types set it to 0.
                        discountMargin = Math.Round(discountMargin / 100, 5, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        discountMargin = 0;
                    }

                    // Sell-side duration is computed from customerPrice with yieldRounding passed
                    // as the helper's rounding; both results are then rounded to the display
                    // decimals.
                    modifiedDuration = Math.Round(ModifiedDurationAdvanced(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), Convert.ToDouble(customerYield), Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), 100, Convert.ToDouble(customerPrice), calculate24Flag), Convert.ToInt32(displayYieldDecimalRounding));
                    convexity = Math.Round(CalculateAdjustedConvexity(cashflowDays, Convert.ToInt32(settlementDays), cashFlowArray, multiplierArray, Convert.ToInt32(basisInt), Convert.ToDouble(customerYield), 0, Convert.ToInt32(daysAccrued), Convert.ToInt32(yieldRounding), 100, calculate24Flag), Convert.ToInt32(displayYieldDecimalRounding));

                    clientDirtyPrice = dirtyPrice;

                    // Yield to call, put and workout follow the same rules as on the buy side,
                    // including the lasting settlementDays reset.
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-1900" &&
                        Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-00" && nextCallPrice != "0"
                        && nextCallPrice != "")
                    {
                        l_oLogger.LogDebugMessage("Next Call date : " + Core_Date.PelroRioDate(nextCallDate) + "| Next Call price : " + dtBondData.Rows[0]["Next_Call_Price"].ToString());
                        if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length != 0)
                        {
                            GetYieldToCall(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTC, ref yieldToCall, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

                        }
                        else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextCallDate + "'  ").Length != 0)
                        {
                            settlementDays = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCallDate), basis, Convert.ToDateTime(perpDate)));
                            GetYieldToCall(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTC, ref yieldToCall, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

                        }
                        else
                        {
                            bidYield = 0;
                        }
                    }
                    else
                    {
                        YTCtext = "NA";
                    }
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextPutDate)) != "01-Jan-1900"
                        && nextPutPrice != "")
                    {
                        l_oLogger.LogDebugMessage("Next Put Date : " + Core_Date.PelroRioDate(nextPutDate) + "| Next Put Price : " + dtBondData.Rows[0]["Next_Put_Price"].ToString());

                        if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextPutDate + "'  ").Length != 0)
                        {
                            GetYieldToPut(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTP, ref yieldToPut, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

                        }
                        else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextPutDate + "'  ").Length != 0)
                        {
                            settlementDays = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextPutDate), basis, Convert.ToDateTime(perpDate)));
                            GetYieldToPut(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTP, ref yieldToPut, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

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
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextWorkoutDate)) != "01-Jan-1900"
                        && nextWorkoutPrice != "")
                    {
                        l_oLogger.LogDebugMessage("Next Workout Date : " + Core_Date.PelroRioDate(nextWorkoutDate) + "| Next Workout Price : " + dtBondData.Rows[0]["Workout_Price"].ToString());
                        if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextWorkoutDate + "'  ").Length != 0)
                        {
                            GetYieldToConvention(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTConvention, ref yieldToConvention, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

                        }
                        else if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period Start Date] <= '" + nextWorkoutDate + "'  ").Length != 0)
                        {
                            settlementDays = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextWorkoutDate), basis, Convert.ToDateTime(perpDate)));
                            GetYieldToConvention(ref cashflowDays, ref multiplierArray, perpDate, ref cashFlowArray, keyRatesTenor, keyRatesRate, coupon, ref YTConvention, ref yieldToConvention, settlementDays, daysAccrued, clientPrice, basisInt, Convert.ToDateTime(serverDate), calculate24Flag, Convert.ToDateTime(settlementDate));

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

                    // The par-date rebuild on the sell side is gated on the call date and only
                    // refreshes dtRuleMaster and cashflowDays; no par yield is computed, so
                    // yieldToNextPar keeps its value unless an else branch sets it to 0.
                    if (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-1900" &&
                        Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-00" && nextCallPrice != "0"
                        && nextCallPrice != "")
                    {
                        if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length != 0)
                        {
                            DataRow[] dtNextCallparValue = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  ");
                            dtRuleMaster = dtRuleSchedule.Clone();
                            foreach (DataRow dtrule in dtNextCallparValue)
                            {
                                dtRuleMaster.Rows.Add(dtrule.ItemArray);
                                dtRuleMaster.AcceptChanges();
                            }
                            Array.Resize(ref cashflowDays, dtRuleMaster.Rows.Count);
                            if (bondMaturity.ToString().ToUpper() == "")
                            {
                                perpDate = "29-Jan-2049";
                            }
                            else
                            {
                                perpDate = bondMaturity;
                            }
                            if (dtRuleMaster.Rows.Count > 0)
                            {
                                for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                {
                                    cashflowDays[j] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[j]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[j]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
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
                        YTNtext = "NA";
                    }
                }

                // Current yield = 100 × coupon / client price: a coupon of 5 at 98 gives about
                // 5.102, reported through divYield.
                currentYield = Math.Round(100 * coupon / clientPrice, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                divYield = Math.Round(currentYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero);
                // Strip price = client clean price less the accrued interest amount; only
                // PREFSHARE turns it into a strip yield.
                stripPrice = CustcleanPrice - accruedInterestAmount;
                stripYield = 0;
                if (templateName.ToUpper() == "PREFSHARE")
                {
                    // Example: face 100, coupon 5 and strip price 100 give 100 × 5 / 1 = 500.
                    stripYield = Math.Round(Convert.ToDouble(faceValue) * coupon * 1 / (stripPrice * 0.01), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                }
                else
                {
                    stripYield = 0;
                }
                // YTW takes three yields: YTC when non-zero, else the customer yield; the customer
                // yield; and yieldToNextPar when non-zero, else the customer yield. The result is
                // rounded to yieldRounding and stored in yieldToWorstPar and YTWCallable, neither
                // of which feeds an output here.
                if (YTC == 0)
                {
                    if (yieldToNextPar != 0)
                    {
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
            // As on the short path, an absolute spread is reported multiplied by 100.
            if (useBasisPointsConfig.ToUpper() == "Y" || useBasisPointsConfig.ToUpper() == "YES")
            {
                marginSpread = (marginSpread) * 100;
            }


            // pPrice_2D takes its decimals from the yield setting and formats every yield output.
            pPrice_2D = ("{0:f" + displayYieldDecimalRounding.ToString() + "}");
            pPrice_Digits = ("{0:f" + displayPriceDecimalRounding.ToString() + "}");
            bidAskDigitsToDisplay = ("{0:f" + SpreadRounding_BondCalc.ToString() + "}");
            digitsToDisplay = ("{0:f" + displayDecimalRounding.ToString() + "}");

            //rounding is now added to the below price.

            if (isPctParQuoted != "N")
            {
                // Client and market clean prices come from the clientPrice and MaxPrice snapshots,
                // not from the working variables.
                outCustomerCleanPrice = string.Format(pPrice_Digits, clientPrice).ToString();
                outMarketCleanPrice = string.Format(pPrice_Digits, MaxPrice).ToString();
                outMarketDirtyPrice = string.Format(pPrice_Digits, MarketDirtyPrice).ToString();
                outTargetCoverPrice = string.Format(pPrice_Digits, tmpIBLimitPrice).ToString();
                outDirtyPrice = string.Format(pPrice_Digits, clientDirtyPrice).ToString();
            }
            else
            {
                // Per-unit prices for bonds not quoted as percent of par.
                outCustomerCleanPrice = string.Format(pPrice_Digits, (clientPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                outMarketCleanPrice = string.Format(pPrice_Digits, (MaxPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                outMarketDirtyPrice = string.Format(pPrice_Digits, (MarketDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                outTargetCoverPrice = string.Format(pPrice_Digits, (tmpIBLimitPrice * Convert.ToDouble(faceValue) / 100)).ToString();
                outDirtyPrice = string.Format(pPrice_Digits, (clientDirtyPrice * Convert.ToDouble(faceValue) / 100)).ToString();
            }

            l_oLogger.LogDebugMessage("Spread : " + marginSpread.ToString());
            if ((orderType.ToUpper().Trim() == "LIMIT ORDER") || (orderType.ToUpper() == "LIMITORDER"))
            {
                l_oLogger.LogDebugMessage("Target Interbank Price : " + outTargetCoverPrice);
                l_oLogger.LogDebugMessage("Market Dirty Price : " + outMarketDirtyPrice + "| Client Dirty Price : " + outDirtyPrice);
            }
            else
            {
                l_oLogger.LogDebugMessage("Ind. Client Price : " + outCustomerCleanPrice);
                l_oLogger.LogDebugMessage("Market Dirty Price : " + outMarketDirtyPrice + "| Client Dirty Price : " + outDirtyPrice);
            }


            //convert spread back from percentage to bps for output.
            if (BidAskSpread_BPS_YesNoConfig.Trim().ToUpper() == "N")
            {
                // Reverses the scale-up applied at the start under the N setting.
                marginSpread = marginSpread / 100;
                if (outputFlag.ToUpper() == "COMMISSION")
                {
                    solveUsing = (Convert.ToDouble(solveUsing) / 100).ToString();
                }
            }

            // The AI factor output is the rounded accrued interest per 100.
            outAIFactor = AI_Factor.ToString();

            // outYTWCallalbe reports the yield to convention and outYield the yield to call; each
            // shows NA when its date or price was absent.
            outYTWCallalbe = (YTConventiontext == "NA") ? YTConventiontext : string.Format(pPrice_2D, yieldToConvention).ToString();
            outYield = (YTCtext == "NA") ? YTCtext : string.Format(pPrice_2D, yieldToCall).ToString();
            outMarginSpread = string.Format(bidAskDigitsToDisplay, marginSpread).ToString();
            // Reads the field set from the local accrual days in the buy or sell branch.
            outDaysAccrued = this.daysAccrued.ToString();
            // Yield to next par shows NA when YTNtext was set to NA or there is no next call date.
            outYTN = ((YTNtext == "NA") || (Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) == "01-Jan-1900")) ? "NA" : string.Format(pPrice_2D, Math.Round(yieldToNextPar, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
            // The value is turned into text before string.Format, and the f pattern does nothing
            // to a string argument, so yield to put shows the plain text of the rounded number,
            // such as 4.5 rather than 4.5000.
            outYTP = (YTPtext == "NA") ? YTPtext : string.Format(pPrice_2D, (Math.Round(yieldToPut, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero)).ToString());
            // Strip yield is reported only for PREFSHARE templates.
            outStripYield = (templateName.ToUpper() == "PREFSHARE") ? string.Format(pPrice_2D, stripYield).ToString() : "NA";
            // outYTM is the client yield, either solved from the client price or taken from the
            // YTM input.
            outYTM = string.Format(pPrice_2D, clientYield).ToString();
            outCurrentYield = string.Format(pPrice_2D, divYield).ToString();
            // Market yield is rounded again to the display decimals before formatting.
            outMarketYield = string.Format(pPrice_2D, Math.Round(marketYield, Convert.ToInt32(displayYieldDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
            outModifiedDuration = string.Format(pPrice_2D, modifiedDuration).ToString();
            outConvexity = string.Format(pPrice_2D, convexity).ToString();
            outPriceRounding = displayPriceDecimalRounding.ToString();
            outYieldRounding = displayYieldDecimalRounding.ToString();
            //CreateCR603
            if (sinkable == "Y")
            {
                // Sinkable bonds scale every money output by the sinking-fund factor.
                outCustomerCost = string.Format(digitsToDisplay, Math.Round(customerCost * sinkingFundFactor, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                outMarginAmount = string.Format(digitsToDisplay, Math.Round(marginAmount * sinkingFundFactor, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                outMarginPrice = string.Format(digitsToDisplay, Math.Round(marginPrice * sinkingFundFactor, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                // Bank cost is rounded only by the f pattern; the extra MidpointRounding argument
                // is not used by the pattern.
                outBankCost = string.Format(digitsToDisplay, Convert.ToDouble(bankCost * sinkingFundFactor), MidpointRounding.AwayFromZero).ToString();
                outAccruedInterest = string.Format(digitsToDisplay, Math.Round(accruedInterestDisplay * sinkingFundFactor, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();

            }
            else
            {
                outCustomerCost = string.Format(digitsToDisplay, Math.Round(customerCost, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                outMarginAmount = string.Format(digitsToDisplay, Math.Round(marginAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                outMarginPrice = string.Format(digitsToDisplay, Math.Round(marginPrice, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
                outBankCost = string.Format(digitsToDisplay, bankCost, MidpointRounding.AwayFromZero).ToString();
                outAccruedInterest = string.Format(digitsToDisplay, Math.Round(accruedInterestDisplay, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero)).ToString();
            }
            l_oLogger.LogDebugMessage("CALCULATION COMPLETED\n");              

            return true;
            }
            catch (Exception ex)//Added for CR 630
            {
                // The error log names the product so the instrument data behind the failure can be
                // traced; the exception then goes back to the caller.
                l_oLogger.LogErrorMessage("Error in GetQuoteForGivenInputs for Note_MasterID : " + _productID + ". Please verify instrument data. " +  ex.Message);
                throw ex;
            }
            finally
            {
                // Runs on every exit, including both early returns and exceptions: the config and
                // database helpers are set to null, so a later call on this instance needs them
                // assigned again first.
                oConfigs = null;
                oDBFunctions = null;
                l_oLogger = null;
            }
        }
        #endregion
    }
}
