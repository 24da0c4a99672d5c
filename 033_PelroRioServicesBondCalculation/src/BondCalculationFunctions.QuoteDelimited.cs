/*
 * Builds a one-line, semicolon-separated quote for a customer buying or selling a nominal amount
 * of a bond. GetQuoteDelimited first loads per-entity configuration and the bond's database row,
 * then settles the coupon dates, the day-count basis and the coupon frequency. It turns the bond's
 * rule schedule into per-period arrays of accrual days and coupon amounts. Those arrays feed the
 * class's price and yield routines, first for market and customer clean prices, then for yields to
 * call, to next par date and to worst. Intermediate results pass between steps through class
 * fields as well as locals, so the steps must run in this order, and the fields keep the last
 * quote's values after the call returns. Any exception is rethrown wrapped in
 * PelroRioServiceException.
 */
using System;
using System.Data;
using System.Linq;
using System.Security;

using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;

using PelroRio.Services.ScheduleGeneration;


namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {

        /// <summary>
        /// [SGD Case 4.4]    To display quote for the bonds in delimited format.
        /// </summary>
        /// <param name="productID">product ID of the bond.</param>
        /// <param name="baseCurrency">bond base currency.</param>
        /// <param name="templateID">Template id for the selected bond.</param>
        /// <param name="settlementDate">settlement date for which quote is to be displayed.</param>
        /// <param name="nominalAmount">nominal amount that the customer wishes to buy</param>
        /// <param name="bankBaseCurrency">base currency of the bank</param>
        /// <param name="callDays">no. of days before call by which the calculations are to be done.</param>
        /// <param name="refixIndex">refix index of the coupon rate of a bond</param>
        /// <param name="customerBuySell">indicate whether customer wants to buy/sell the bond.</param>
        /// <param name="orderType">indicate the order type placed by the customer i.e. market/limit.</param>
        /// <param name="perpCheck">falg to indicate if the bond is of government type</param>
        /// <param name="discountMargin">discount margin of a floating bond</param>
        /// <param name="spreadBPS">customer margin</param>
        /// <param name="yield">yield of any bond</param>
        /// <param name="EntityID"></param>
        /// <returns>string containing the following values separated by ";"
        /// <para>CustCleanPrice   - price at which the customer will buy the bonds. Price defined here will depend upon Customer Buy/Sell.
        /// MarketCleanPrice       - Market Clean Price for a security based upon Buy/Sell.
        /// MarketDirtyPrice       - Market dirty price of a security, inclusive of accrued interest.
        /// YTWPar                 - Yield to Worst in Par value.
        /// YTCPar                 - Yield to Call in Par value, or NA.
        /// CustomerCost           - Sum of money(Nominal Amt) that the Customer will pay for the security and the attached Accrued Interest amount.
        /// CustomerMargin         - Customer Margin. e.g. 0.001% .
        /// CustomerMarginAmount   - Customer Margin amount in Money.
        /// AccruedInterestAmount  - Sum of money to account for Accrued Interest in the Security.
        /// YTNPar                 - Yield to Next Par in Par Value, or NA.
        /// StripYield             - Strip yield for preferred shares, or NA.
        /// CustomerYield          - Customer yield.
        /// CurrentYieldPar        - Current Yield in Par Value.
        /// MarketYield            - Market yield.
        /// ModifiedDuration       - Modified Duration.
        /// Convexity              - Convexity.
        /// MarginAmount           - Margin amount.
        /// </para></returns>

        public string GetQuoteDelimited(string productID, string baseCurrency, string templateID, string settlementDate, string nominalAmount, string bankBaseCurrency, string callDays, string assumedRate, string refixIndex, string customerBuySell, string orderType, string perpCheck, string discountMargin, string spreadBPS, string yield, string EntityID)
        {
            // yieldRounding starts empty and is filled from Misc5, or set to "10" when Misc5 is
            // empty. Every rounding call below parses it with Convert.ToInt32, so it must end up
            // as a whole number from 0 to 15, the range Math.Round accepts.
            string yieldRounding = string.Empty;
            // dummyYield holds the yield the caller supplied. An empty string gives 0, and any
            // other text must parse as a double or Convert throws, which the catch at the end
            // wraps. A non-empty yield switches both sides into price-from-yield mode further
            // down.
            double dummyYield = (yield == "") ? 0 : Convert.ToDouble(yield);
            // Default of six decimals for yields. The entity configuration read below replaces it
            // before any rounding happens.
            Int32 YieldDecimalRounding = 6;
            // These locals feed the output string. Each starts at 0, so a branch that is skipped
            // for this bond still leaves a printable number in its slot.
            double couponRate = 0, marketRate = 0, spreadAmount = 0, daysInYear = 365, clientYield = 0, CYtext = 0, YCtext = 0, yieldToCall = 0, YTWtext = 0, quotedCustomerCleanPrice = 0, quotedMarketCleanPrice = 0;
            // couponNumber is the count of coupons per year. It stays 1 only when the bond row's
            // Coupon_Frequency is empty, because the switch below maps any unrecognised non-empty
            // text to 2.
            int couponNumber = 1;

            // Every failure inside this block ends in the catch at the bottom and is rethrown as
            // PelroRioServiceException with the original exception inside. This includes an empty
            // bond table and unparsable numeric text.
            try
            {
                //Check for Product_ID
                if (productID != "")
                {
                    // templateName is a class field. When productID is empty, it keeps whatever
                    // value it already had, and that value is then passed to GetBondData and later
                    // compared with "PREFSHARE".
                    templateName = oDBFunctions.GetTemplateCodeFromTemplateID(templateID);
                }

                //Get EntityID Configurations
                callableBondValueConfig = oConfigs.GetCallableBondConfig(Convert.ToInt32(EntityID));
                // Each lookup converts EntityID again. A non-numeric EntityID throws
                // FormatException at the first lookup, so nothing below runs. The results go into
                // class fields that the spread lookup and the callable-bond branches read later.
                firstCouponDiscountConfig = oConfigs.GetFirstCouponDiscountConfig(Convert.ToInt32(EntityID));
                firstCouponTypeConfig = oConfigs.GetFirstCouponTypeConfig(Convert.ToInt32(EntityID));
                restCouponDiscountConfig = oConfigs.GetRestCouponDiscountConfig(Convert.ToInt32(EntityID));
                nextCouponDiscountConfig = oConfigs.GetNextCouponDiscountConfig(Convert.ToInt32(EntityID));
                SGDCaseConfig = oConfigs.GetSGDCaseConfig(Convert.ToInt32(EntityID));
                advancedSpreadRulesConfig = oConfigs.GetAdvacnedSpreadRulesConfig(Convert.ToInt32(EntityID));
                userGroupSpreadSetupConfig = oConfigs.GetUserGroupSpreadSetupConfig(Convert.ToInt32(EntityID));
                ELNSpreadSetupConfig = oConfigs.GetELNSpreadSetupConfig(Convert.ToInt32(EntityID));
                // displayDecimalRounding gives the number of decimals for prices and money amounts
                // in the output. YieldDecimalRounding gives the decimals for yields. Both become
                // "f" format specifiers when the string is built at the end.
                displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                YieldDecimalRounding = oConfigs.GetDisplayYieldDecimalRoundingConfig(Convert.ToInt32(EntityID));
                // perpDateConfig supplies the end date that replaces a maturity when the bond's
                // Maturity_Date is empty.
                perpDateConfig = oConfigs.GetPerpetualSettlementDateConfig(Convert.ToInt32(EntityID));
                // useDefaultAsBankBaseCcy is only passed on to GetSpecialSpreadELN, and only when
                // the caller supplies no spread.
                useDefaultAsBankBaseCcy = oConfigs.GetBankBaseCcyConfig(Convert.ToInt32(EntityID));

                // Only the first row of the bond table is read. If the lookup returns no rows, the
                // first Rows[0] access throws and the call ends in the wrapped exception.
                dtBondData = oDBFunctions.GetBondData(productID, "", "", "", "", templateName);
                // An empty baseCurrency falls back to the bond's own currency. An empty
                // bankBaseCurrency then falls back to that value, so a call with both empty uses
                // the bond currency for both.
                if (baseCurrency == "")
                {
                    baseCurrency = dtBondData.Rows[0]["Currency"].ToString();
                }

                if (bankBaseCurrency == "")
                {
                    bankBaseCurrency = baseCurrency;
                }
                faceValue = dtBondData.Rows[0]["Face_Value"].ToString();
                if (faceValue.ToString() == "")
                {
                    faceValue = "100";
                }
                // DOFC starts as the face value and is the divisor for bankCost on the buy side.
                // The sell side sets it to "0" when no yield to call is computed.
                DOFC = faceValue;
                couponType = dtBondData.Rows[0]["CouponType"].ToString();
                // FFTYN is set to "N" here, so a schedule status of "N" just below always causes
                // the early return.
                FFTYN = "N";
                // bondMaturity may be empty. In that case perpDate is taken from perpDateConfig
                // each time it is computed.
                bondMaturity = dtBondData.Rows[0]["Maturity_Date"].ToString();

                if (settlementDate == "")
                {
                    // With no settlement date given, the common database's server date and time,
                    // formatted by Core_Date.PelroRioDate, is used instead. The new DBN instance
                    // is replaced by DBN.CommonDBName straight away.
                    PelroRio.SVCLib.Core.DB.DBN oDB = new DBN();
                    oDB = DBN.CommonDBName;
                    settlementDate = NDLib.Core.Com.Core_Date.PelroRioDate(PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(oDB).GetServerDateTime());
                }
                // The yield, price and day-count helpers read the settlement date, currency and side from the fields.
                this.settlementDate = settlementDate; this.baseCurrency = baseCurrency; this.customerBuySell = customerBuySell;
                // GetNextAndLastCouponDate fills the coupon, call, put, par, ex-dividend, record
                // and workout fields by ref for the settlement date, and also sets oStatus. Its
                // boolean result decides whether those dates are copied into the bond row or the
                // row's coupon dates are blanked.
                if (oDBFunctions.GetNextAndLastCouponDate(settlementDate, productID, ref nextCouponDate, ref lastCouponDate, ref nextCallDate, ref nextPutDate, ref nextParDate, ref nextCallPrice, ref nextPutPrice, ref oExDivDate, ref lastCallDate, ref lastCallPrice, ref lastPutDate, ref lastPutPrice, ref worstDate, ref worstPrice, ref recordDate, ref nextWorkoutDate, ref nextWorkoutPrice, ref oStatus))
                {
                    // A status of "N", in any case, makes the method return the text "GENERATE
                    // SCHEDULE" instead of the semicolon list. Callers must check for that value
                    // before splitting the result on ";".
                    if (oStatus.ToUpper() == "N")
                    {
                        if (FFTYN == "N")
                        {
                            return "GENERATE SCHEDULE";
                        }
                    }
                    else
                    {
                        // Schedule dates override the row's stored coupon dates only when at least
                        // one of them is non-empty. Otherwise the row keeps the dates it was
                        // loaded with.
                        if (nextCouponDate != "" || lastCouponDate != "")
                        {
                            dtBondData.Rows[0]["Next_Coupon_Date"] = nextCouponDate;
                            dtBondData.Rows[0]["Last_Coupon_Date"] = lastCouponDate;
                        }
                    }
                }
                else
                {
                    // When the lookup fails, both coupon dates are blanked and errorText is set
                    // below. The empty next coupon date then makes a later Convert.ToDateTime
                    // throw FormatException, so the call ends in the wrapped exception.
                    dtBondData.Rows[0]["Next_Coupon_Date"] = "";
                    dtBondData.Rows[0]["Last_Coupon_Date"] = "";
                }
                if (dtBondData.Rows[0]["Minimum_Investment_Amount"].ToString() == "")
                {
                    dtBondData.Rows[0]["Minimum_Investment_Amount"] = "0";
                }

                if (dtBondData != null)
                {
                    // The coupon dates are reread from the row, so the values written above, or
                    // the loaded ones, are what the calculation uses. basis defaults to "30/360"
                    // when Misc6 is empty.
                    lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString();
                    nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                    basis = (dtBondData.Rows[0]["Misc6"].ToString() == "") ? "30/360" : dtBondData.Rows[0]["Misc6"].ToString();
                    // Missing coupon dates only set errorText. Execution continues, and errorText
                    // is not part of the returned string.
                    if (nextCouponDate == "" || lastCouponDate == "")
                    {
                        errorText = "Please import schedule for selected bond";
                    }
                    // Misc5 sets the number of decimals used when rounding prices and yields
                    // inside the calculation. The display decimals are applied separately when the
                    // output is formatted.
                    if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                    {
                        yieldRounding = dtBondData.Rows[0]["Misc5"].ToString();
                    }
                    else
                    { yieldRounding = "10"; }
                    assumedRateYN = dtBondData.Rows[0]["VariablePriceYN"].ToString();
                    if (dtBondData.Rows[0]["Coupon_Rate"] != null)
                    {
                        // The coupon rate is parsed from the row's text. It feeds the forward
                        // coupon helpers, the current yield and the strip yield.
                        couponRate = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());
                    }
                    #region CLP Quote Calculations

                    double totalDays = 0;
                    if (lastCouponDate != "")
                    {
                        TimeSpan tsCoupon = Convert.ToDateTime(NDLib.Core.Com.Core_Date.PelroRioDate(settlementDate)) - Convert.ToDateTime(NDLib.Core.Com.Core_Date.PelroRioDate(lastCouponDate));
                        double d31 = tsCoupon.Days;
                        if (d31 > 0)
                            totalDays = d31;
                    }

                    // The upper-cased basis is mapped to a year length, which the price and yield
                    // calls receive as an integer. For example, "30E/360" gives 360 and "ACT/365"
                    // gives 365. "1/1" gives 365.25, which Convert.ToInt32 later rounds to 365.
                    switch (basis.ToUpper())
                    {
                        case "ACT/ACT":
                        case "ACT/ACT NON-EOM":
                        case "ACT/ACT NONEOM":
                        case "ICMA ACT/ACT":
                        case "ACT/ACT(ICMA)":
                            {
                                // The whole ACT/ACT group sets 1 here rather than a day count.
                                daysInYear = 1;
                                break;
                            }
                        case "ACT/365":
                        case "30/ACT":
                        case "ACT/ACT(ISDA)":
                        case "ISDA ACT/ACT":
                        case "30/365":
                        case "ACT/365 NON-EOM":
                        case "ACT/365 NONEOM":
                        case "NL/365":
                            {
                                daysInYear = 365;
                                break;
                            }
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
                            {
                                daysInYear = 360;
                                break;
                            }

                        case "1/1":
                            {
                                daysInYear = 365.25;
                                break;
                            }
                        case "ACT/364":
                            {
                                daysInYear = 364;
                                break;
                            }
                        case "BUS/252":
                        case "ACT/252":
                            {
                                daysInYear = 252;
                                break;
                            }

                        case "ACT/ACT AFB":
                        case "AFB ACT/ACT":
                            // The AFB variants take DiY as it stands at this point.
                            daysInYear = DiY;
                            break;
                        // "NOT DEFINED" and any basis not listed leave daysInYear at its initial
                        // 365.
                        case "NOT DEFINED":
                            break;
                        default:
                            {
                                break;
                            }
                    }
                    // Frequency words become coupons per year: "QUARTERLY" gives 4, "MONTHLY" 12,
                    // "SEMIANNUAL" 2 and "ANNUAL" 1. Any other non-empty text gives 2. The result
                    // fills repoVarieties for schedule rows whose RS_Misc3 is empty.
                    if (dtBondData.Rows[0]["Coupon_Frequency"].ToString() != "")
                    {
                        switch (dtBondData.Rows[0]["Coupon_Frequency"].ToString().ToUpper())
                        {
                            case "QUARTERLY":
                                {
                                    couponNumber = 4;
                                    break;
                                }
                            case "MONTHLY":
                                {
                                    couponNumber = 12;
                                    break;
                                }
                            case "SEMIANNUAL":
                                {
                                    couponNumber = 2;
                                    break;
                                }
                            case "ANNUAL":
                                {
                                    couponNumber = 1;
                                    break;
                                }
                            default:
                                couponNumber = 2;
                                break;
                        }
                    }
                    bool leaperYear = false;
                    // leaperYear is passed to every price and yield call. It is true only for a
                    // CAD bank base currency with the basis stored exactly as "ACT/ACT". This
                    // comparison is case-sensitive, unlike the upper-cased switch above.
                    if (bankBaseCurrency == "CAD" && basis == "ACT/ACT")
                    {
                        leaperYear = true;
                    }
                    #region Bid/Ask Price assignment

                    //While calculating for the first time and saving it into the Quote table, "Bid" is considered as default. 
                    double defaultBidPrice = (dtBondData.Rows[0]["Bid_Price"].ToString() != "") ? Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()) : 0.00;

                    // The side picks the starting market price: a customer BUY uses Ask_Price, and
                    // any other side uses Bid_Price. An empty price becomes 0. A360365Price may
                    // later overwrite this value when a yield is supplied.
                    if (customerBuySell.ToString().ToUpper() == "BUY")
                    {
                        MarketcleanPrice = (dtBondData.Rows[0]["Ask_Price"].ToString() != "") ? Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString()) : 0;
                    }
                    else
                    {
                        MarketcleanPrice = (dtBondData.Rows[0]["Bid_Price"].ToString() != "") ? Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()) : 0;
                    }
                    double settlementDateDiff = 0;
                    string _reason = string.Empty;
                    double spotRateMid = 0, spotRateAsk = 0, spotRateBid = 0;
                    string revServiceID = string.Empty;

                    // marginSpread is a percentage. A supplied spreadBPS is multiplied by 0.01, so
                    // "25" gives 0.25. When spreadBPS is empty, the return value of
                    // GetSpecialSpreadELN is used. That call gets the three spread configurations,
                    // currency, amount, side and entity, and also writes the spot-rate, reason and
                    // bondSpreadType outputs by ref.
                    marginSpread = (spreadBPS == "") ? oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig, userGroupSpreadSetupConfig, ELNSpreadSetupConfig, bankBaseCurrency, "", nominalAmount.ToString(), "CCY1", 10, "", "", "", "", "BOND", Convert.ToInt32(EntityID), customerBuySell, useDefaultAsBankBaseCcy, ref settlementDateDiff, ref _reason, ref spotRateMid, ref spotRateBid, ref spotRateAsk, revServiceID, ref bondSpreadType) : Convert.ToDouble(spreadBPS) * 0.01;
                    #endregion
                    // These are the per-period arrays for the price and yield calls. vPayAI gets
                    // accrual days per period and vPM1 gets coupon amounts. vD1 gets the accrual
                    // days of dtCalc's periods, and vY1 and vC1 get curve tenors and mid rates.
                    // Each stays null until a branch below sizes it.
                    double[] vPM1 = null, vY1 = null, vC1 = null, vD1 = null, vPayAI = null;
                    // dtCalc is replaced by a copy of the schedule's columns only when the
                    // schedule has rows. With an empty schedule it stays empty, so the buy and
                    // sell loops never fill vD1.
                    DataTable dtCalc = new DataTable();
                    dtCalc.TableName = "YTM";
                    double y_PriceValue = 0, AI_And_DM = 0;
                    // perpDate is the last argument to getAccrualDays. For a bond without a
                    // maturity it comes from the configuration, formatted through
                    // Core_Date.PelroRioDate.
                    perpDate = (bondMaturity.ToString() == "") ? NDLib.Core.Com.Core_Date.PelroRioDate(perpDateConfig) : bondMaturity;

                    TimeSpan ts = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(nextCouponDate);
                    y_PriceValue = ts.Days;

                    // Inside the ex-dividend window, y_PriceValue holds the days accrued since the
                    // last coupon and AI_And_DM holds the negative of that. The window runs from
                    // oExDivDate up to, but not including, the next coupon date. Outside it,
                    // AI_And_DM holds the days accrued and y_PriceValue the days to the next
                    // coupon. With 60 days accrued and 120 to run, the normal case gives 60 and
                    // 120, and the ex-dividend case gives 60 and −60.
                    if ((Convert.ToDateTime(settlementDate) >= Convert.ToDateTime(oExDivDate)) && Convert.ToDateTime(settlementDate) < Convert.ToDateTime(nextCouponDate))
                    {
                        y_PriceValue = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));
                        AI_And_DM = y_PriceValue * -1;
                    }
                    else
                    {
                        AI_And_DM = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));
                        y_PriceValue = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                    }
                    // For floating coupon types, the curve named in Curve_Name is loaded. vY1 gets
                    // each row's YCTenorDays and vC1 its YCRateMid, in row order. A null table
                    // leaves both arrays null, and fixed bonds never load a curve.
                    if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                    {
                        DataTable Cl = new DataTable();
                        Cl.TableName = "Tenor Rate";
                        Cl = oDBFunctions.GetYCTenorDaysandMidRate(dtBondData.Rows[0]["Curve_Name"].ToString());
                        if (Cl != null)
                        {
                            Array.Resize(ref vY1, Cl.Rows.Count);
                            Array.Resize(ref vC1, Cl.Rows.Count);
                            for (int i = 0; i < Cl.Rows.Count; i++)
                            {
                                vY1[i] = Convert.ToDouble(Cl.Rows[i]["YCTenorDays"]);
                                vC1[i] = Convert.ToDouble(Cl.Rows[i]["YCRateMid"]);
                            }
                        }
                    }
                    double[] repoVarieties = null;
                    DataTable dtExtra = new DataTable();
                    dtExtra.TableName = "Call Back";
                    DataTable dtAmortizing = new DataTable();
                    dtAmortizing.TableName = "Amortizing Schedule";
                    string callScheduleDate = string.Empty;
                    double[] vAmortizingCouponRate = null;

                    // GetRuleMasterAndSchedule returns the product's schedule events. Everything
                    // below filters them with DataTable.Select by Event name and by period dates
                    // relative to the last coupon date.
                    dtRuleSchedule = oDBFunctions.GetRuleMasterAndSchedule(productID);
                    // When the schedule is empty, this whole block is skipped, so vPayAI, vPM1,
                    // vD1 and repoVarieties reach the price and yield calls as null.
                    if (dtRuleSchedule.Rows.Count > 0)
                    {
                        // Coupon rows starting on or after the last coupon date are copied into
                        // two tables. dtRuleMaster drives the per-period arrays and is rebuilt
                        // later for the call and par windows. dtCalc keeps the full remaining
                        // schedule for vD1.
                        DataRow[] dr1 = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "'");

                        dtRuleMaster = dtRuleSchedule.Clone();
                        dtCalc = dtRuleSchedule.Clone();

                        foreach (DataRow _tmpdr in dr1)
                        {
                            // Rows are added through ItemArray because a DataRow can belong to
                            // only one DataTable. Copying the values gives each table its own
                            // rows.
                            dtRuleMaster.Rows.Add(_tmpdr.ItemArray);
                            dtRuleMaster.AcceptChanges();

                            dtCalc.Rows.Add(_tmpdr.ItemArray);
                            dtCalc.AcceptChanges();
                        }

                        // When there are CASHFLOW events, they go into dtAmortizing and
                        // arrAmortizingRate is sized to match. Without them, arrAmortizingRate,
                        // vAmortizingCouponRate and repoVarieties are all sized to the coupon
                        // rows.
                        if (dtRuleSchedule.Select("Event= 'CASHFLOW' AND [Period Start Date] >= '" + lastCouponDate + "'").Length > 0)
                        {
                            DataRow[] dr2 = dtRuleSchedule.Select("Event= 'CASHFLOW' AND [Period Start Date] >= '" + lastCouponDate + "'");
                            dtAmortizing = dtRuleSchedule.Clone();
                            foreach (DataRow _tmpdr in dr2)
                            {
                                dtAmortizing.Rows.Add(_tmpdr.ItemArray);
                                dtAmortizing.AcceptChanges();
                            }
                            Array.Resize(ref arrAmortizingRate, dtAmortizing.Rows.Count);
                        }
                        else
                        {
                            Array.Resize(ref arrAmortizingRate, dtRuleMaster.Rows.Count);
                            Array.Resize(ref vAmortizingCouponRate, dtRuleMaster.Rows.Count);
                            Array.Resize(ref repoVarieties, dtRuleMaster.Rows.Count);
                        }
                        // repoVarieties gets one entry per coupon row: the row's RS_Misc3 as an
                        // integer, or couponNumber when RS_Misc3 is empty. For example, an empty
                        // RS_Misc3 on a semiannual bond gives 2.
                        for (int COUPON_COUNTER = 0; COUPON_COUNTER < dtRuleMaster.Rows.Count; COUPON_COUNTER++)
                        {
                            if (dtRuleMaster.Rows[COUPON_COUNTER]["RS_Misc3"].ToString() == "")
                            {
                                repoVarieties[COUPON_COUNTER] = couponNumber;
                            }
                            else { repoVarieties[COUPON_COUNTER] = Convert.ToInt32(dtRuleMaster.Rows[COUPON_COUNTER]["RS_Misc3"]); }
                        }

                        // vD1 is sized to the full remaining schedule now, but it is filled only
                        // in the buy and sell branches.
                        Array.Resize(ref vD1, dtCalc.Rows.Count);
                        // callScheduleDate is the common database's server date plus callDays,
                        // which defaults to 30 when empty. For example, callDays "45" puts it 45
                        // days after the server date. It is compared with the next call date to
                        // decide how far the cash flows are projected.
                        callDays = (callDays == "") ? "30" : callDays;
                        DateTime dtSettlementDate = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime();
                        dtSettlementDate = dtSettlementDate.AddDays(Convert.ToDouble(callDays));
                        callScheduleDate = dtSettlementDate.ToString();
                        if (callableBondValueConfig == "N")
                        {
                            // With callableBondValueConfig "N", a real last call date and
                            // callScheduleDate before the next call, the cash flows collapse to
                            // one period ending at callScheduleDate. vPayAI[0] counts days from
                            // the last coupon to that date, and y_PriceValue counts from
                            // settlement to it.
                            if (lastCallDate != "" && lastCallDate != "01-Jan-1900" && Convert.ToDateTime(callScheduleDate) < Convert.ToDateTime(nextCallDate))
                            {
                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    Array.Resize(ref vPM1, 1);
                                    Array.Resize(ref vPayAI, 1);
                                    y_PriceValue = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(callScheduleDate), basis, Convert.ToDateTime(perpDate));
                                    vPayAI[0] = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(callScheduleDate), basis, Convert.ToDateTime(perpDate));
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED")
                                    {
                                        // The single coupon amount is RS_Misc2 from the first row
                                        // of the unfiltered schedule, scaled by face value over
                                        // 100. For example, 2.5 on a face of 1000 gives 25. Only
                                        // FIXED bonds set it.
                                        vPM1[0] = Convert.ToDouble(dtRuleSchedule.Rows[0]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                    }
                                }
                            }
                            else if (dtRuleMaster.Rows.Count > 0)
                            {
                                // Otherwise each remaining coupon row becomes one period. vPayAI
                                // gets that period's accrual days, and for FIXED bonds vPM1 gets
                                // RS_Misc2 × face value / 100.
                                Array.Resize(ref vPayAI, dtRuleMaster.Rows.Count);
                                Array.Resize(ref vPM1, dtRuleMaster.Rows.Count);
                                for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                {
                                    vPayAI[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        vPM1[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                }
                                // For FIXED bonds, arrAmortizingRate takes each CASHFLOW row's
                                // RS_Misc2 when such rows exist, and zeros, one per coupon row,
                                // when they do not.
                                if (dtAmortizing != null && dtAmortizing.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dtAmortizing.Rows.Count; i++)
                                    {
                                        if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                            arrAmortizingRate[i] = Convert.ToDouble(dtAmortizing.Rows[i]["RS_Misc2"]);
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                            arrAmortizingRate[i] = 0;
                                    }
                                }
                                double[] vP1 = new double[vPayAI.Length];
                                if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                                {
                                    // For floating bonds, the period day counts become vP1.
                                    // calculateForwardCouponRates receives the curve, the accrued
                                    // days, the coupon rate, Spread_bps and assumedRate, and
                                    // writes into vPM1 by ref. The loop that follows then assigns
                                    // RS_Misc2 × face value / 100 to each period.
                                    vP1 = vPayAI;

                                    calculateForwardCouponRates(vY1, vC1, vP1, AI_And_DM, couponRate, Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref vPM1, Convert.ToDouble(assumedRate));

                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        vPM1[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                    }
                                }
                            }
                        }
                        else if (dtRuleMaster.Rows.Count > 0)
                        {
                            // With any callableBondValueConfig other than "N", the full remaining
                            // coupon schedule is used without a call cut-off.
                            Array.Resize(ref vPayAI, dtRuleMaster.Rows.Count);
                            Array.Resize(ref vPM1, dtRuleMaster.Rows.Count);
                            for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                            {
                                if (basis == "ACT/ACT")
                                {
                                    vPayAI[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                }
                                else
                                {
                                    vPayAI[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                }
                                if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                {
                                    for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                        vPM1[j] = Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                }
                            }
                            if (dtAmortizing != null && dtAmortizing.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtAmortizing.Rows.Count; i++)
                                {
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        arrAmortizingRate[i] = Convert.ToDouble(dtAmortizing.Rows[i]["RS_Misc2"]);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                {
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        arrAmortizingRate[i] = 0;
                                }
                            }
                            double[] vP1 = new double[vPayAI.Length];
                            if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                            {
                                vP1 = vPayAI;
                                // calculateAssumedRefixCouponRates runs first with the whole days
                                // accrued since the last coupon and may update repoRate and
                                // assumedRate by ref. calculateForwardCouponRates then parses that
                                // assumedRate, so the two calls must stay in this order.
                                calculateAssumedRefixCouponRates(vY1, vC1, vP1, Convert.ToInt32(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                calculateForwardCouponRates(vY1, vC1, vP1, AI_And_DM, couponRate, Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref vPM1, Convert.ToDouble(assumedRate));
                            }
                            else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING")
                            {
                                //For Fixed Floating
                                Array.Resize(ref vP1, vPayAI.Length);
                                // Fixed-floating bonds copy the day counts into vP1 and take each
                                // period's coupon amount straight from RS_Misc2 × face value /
                                // 100.
                                for (int i = 0; i < vPayAI.Length; i++)
                                {
                                    vP1[i] = vPayAI[i];
                                    vPM1[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                }
                            }
                        }
                    }
                    // Buy side. vD1 is filled from dtCalc, so it keeps every remaining period even
                    // after dtRuleMaster is later cut down to call or par windows.
                    if (customerBuySell.ToString().ToUpper() == "BUY")
                    {
                        if (dtCalc.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtCalc.Rows.Count; i++)
                            {
                                vD1[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtCalc.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtCalc.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                            }
                        }
                        if (!string.IsNullOrEmpty(yield))
                        {
                            // With a yield supplied, A360365Price receives it together with
                            // MarketcleanPrice by ref, so the market clean price becomes the value
                            // the call writes back. customerYield is then the supplied figure.
                            A360365Price(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), dummyYield, ref MarketcleanPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear, "N");
                            customerYield = dummyYield;
                        }
                        // A limit order keeps the customer price already held in CustcleanPrice
                        // and removes the margin to get marketRate. For example, 99.0 with a 0.25
                        // spread gives 99.0 / 1.0025 ≈ 98.7531. The result is rounded to
                        // yieldRounding decimals, with halves rounded away from zero.
                        if (orderType.ToString().ToUpper().Trim() == "LIMIT ORDER")
                        {
                            marketRate = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + (marginSpread) * 0.01), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // A market order marks the market price up by the margin: 98.5 × (1 +
                            // 0.25 × 0.01) = 98.74625. The result is rounded to yieldRounding
                            // decimals, with halves away from zero, so 0.125 at two decimals
                            // becomes 0.13.
                            CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + (marginSpread * 0.01)), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        }

                        // The quoted prices are captured before MarketcleanPrice is rescaled and
                        // overwritten below. The first two output fields and customerCost use
                        // these captured values.
                        quotedCustomerCleanPrice = CustcleanPrice;
                        quotedMarketCleanPrice = MarketcleanPrice;

                        // Rescales to a price per 100 of face value. For example, 985 on a face of
                        // 1000 becomes 98.5, and with a face of 100 the value is unchanged.
                        MarketcleanPrice = (Convert.ToDouble(MarketcleanPrice) / Convert.ToDouble(faceValue)) * 100;
                        // A360365Yield returns the market yield and writes the dirty price into
                        // dirtyPrice by ref. Accrued interest per bond is then that dirty price
                        // less the quoted market clean price, for example 99.75 − 98.5 = 1.25.
                        marketYield = A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear);
                        AI_Per_Bond = dirtyPrice - quotedMarketCleanPrice;
                        // The dirty price is rounded for display only after AI_Per_Bond has been
                        // taken from the unrounded figure.
                        dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        MarketDirtyPrice = dirtyPrice;
                        // customerPrice is always rounded to two decimals, whatever the configured
                        // display rounding.
                        customerPrice = Math.Round(CustcleanPrice + AI_Per_Bond, 2);
                        // Accrued interest is scaled to the nominal: 1.25 × 100000 / 100 = 1250.
                        // The amount is rounded to the yield decimals and the display copy to the
                        // price decimals.
                        accruedInterestAmount = Math.Round(((AI_Per_Bond) * Convert.ToDouble(nominalAmount)) / Convert.ToDouble(faceValue), Convert.ToInt32(YieldDecimalRounding), MidpointRounding.AwayFromZero);
                        accruedInterestDisplay = Math.Round(((AI_Per_Bond) * Convert.ToDouble(nominalAmount)) / Convert.ToDouble(faceValue), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);

                        // spreadAmount is the margin per face value. For a market order it is
                        // (0.25 / 100) × 98.5 × 100 / 100 = 0.24625. A limit order uses marketRate
                        // in place of the quoted market price and rounds to the display decimals.
                        if (orderType.ToUpper() == "LIMIT ORDER")
                        {
                            spreadAmount = Math.Round((Convert.ToDouble(marginSpread) / 100) * marketRate * Convert.ToDouble(faceValue) / 100, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            spreadAmount = (Convert.ToDouble(marginSpread) / 100) * quotedMarketCleanPrice * Convert.ToDouble(faceValue) / 100;
                        }

                        // For the PREFSHARE template, accrued interest is recomputed from the days
                        // since recordDate. MarketcleanPrice becomes the customer price per 100 of
                        // face value, and the first coupon amount is zeroed once settlement is
                        // past the ex-dividend date. Other templates simply take CustcleanPrice as
                        // MarketcleanPrice for the call and par yields that follow.
                        if (templateName.ToUpper() == "PREFSHARE")  //PREFERRED SHARE
                        {
                            ts = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(recordDate);
                            AI_Per_Bond = Math.Round(Convert.ToDouble(faceValue) * couponRate * (ts.Days / Convert.ToDouble(basis)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            accruedInterestAmount = Math.Round((AI_Per_Bond * Convert.ToDouble(nominalAmount) / Convert.ToDouble(faceValue)), Convert.ToInt32(YieldDecimalRounding), MidpointRounding.AwayFromZero);
                            accruedInterestDisplay = Math.Round((accruedInterestAmount), displayDecimalRounding, MidpointRounding.AwayFromZero);
                            MarketcleanPrice = CustcleanPrice * 100 / Convert.ToDouble(faceValue);
                            if (Convert.ToDateTime(oExDivDate) < Convert.ToDateTime(settlementDate))
                            {
                                vPM1[0] = 0;
                            }
                        }
                        else
                        {
                            MarketcleanPrice = CustcleanPrice;

                        }
                        // bankCost is the nominal times the dirty price over DOFC. DOFC still
                        // equals the face value at this point.
                        bankCost = (Convert.ToDouble(nominalAmount) * dirtyPrice) / Convert.ToDouble(DOFC);
                        if (string.IsNullOrEmpty(yield))
                        {
                            // With no yield supplied, the customer yield is solved from
                            // CustcleanPrice over vD1, the full remaining schedule, rather than
                            // over vPayAI.
                            bidYield = A360365Yield(vD1, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear);
                            customerYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        }
                        // clientYield is rounded to yieldRounding decimals here. The output rounds
                        // it again to the display yield decimals.
                        clientYield = Math.Round(customerYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        // customerCost is the nominal × quoted customer clean price / 100, plus
                        // the accrued interest amount: 100000 × 98.74625 / 100 + 1250 = 99996.25.
                        customerCost = Convert.ToDouble(nominalAmount) * quotedCustomerCleanPrice / 100 + accruedInterestAmount;
                        // With a face value of 100, marginAmount is 0.24625 × 100000 / 100 =
                        // 246.25. This Math.Round has no midpoint argument, so halves go to the
                        // even digit.
                        marginAmount = Math.Round((spreadAmount * Convert.ToDouble(nominalAmount)) / Convert.ToDouble(faceValue), displayDecimalRounding);
                        accruedInterestDisplay = Math.Round((accruedInterestAmount), displayDecimalRounding, MidpointRounding.AwayFromZero);
                        // An empty next call date is replaced by "01-Jan-1900", the value the
                        // later date tests compare against.
                        if (nextCallDate == "")
                        {
                            nextCallDate = "01-Jan-1900";
                        }
                        if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                        {
                            discountMargin = Math.Round(Convert.ToDouble(discountMargin), 5).ToString();
                        }
                        // Yield to call is attempted only when the formatted next call date is
                        // neither "01-Jan-1900" nor "01-Jan-00". If that test fails, YTCtext
                        // becomes "NA" and the call slot prints NA. If no coupon rows fall before
                        // the call date, bidYield is only reset to 0.
                        if ((NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate))) != "01-Jan-1900" && (NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate))) != "01-Jan-00")
                        {
                            if (nextCallPrice != "0" || nextCallPrice != "")
                            {
                                if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length > 0)
                                {
                                    string nextCallPutScheduleDate = nextCallDate;
                                    // ytCallSchedule collects one yield per call date, and its
                                    // smallest value, rounded to the yield decimals, goes into
                                    // YTWCallable. The call dates come from CALLBACK rows whose
                                    // Payment Date is on or after the common database's server
                                    // date.
                                    double[] ytCallSchedule = new double[dtRuleSchedule.Select("Event= 'CALLBACK' AND [Payment Date] >= '" + lastCouponDate + "' ").Length];
                                    DataTable dtRuleScheduleCall = new DataTable();
                                    dtRuleScheduleCall.TableName = "Callable Rule Schedule";
                                    dtRuleScheduleCall = dtRuleSchedule.Clone();
                                    IFINIQDBAccess oIAcsCallable = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                                    foreach (DataRow _tmpdr in dtRuleSchedule.Select("Event= 'CALLBACK' AND [Payment Date] >= '" + oIAcsCallable.GetServerDateTime() + "'"))
                                    {
                                        dtRuleScheduleCall.Rows.Add(_tmpdr.ItemArray);
                                        dtRuleScheduleCall.AcceptChanges();
                                    }
                                    for (int i = 0; i < dtRuleScheduleCall.Rows.Count; i++)
                                    {
                                        // For each call date, dtRuleMaster is rebuilt from the
                                        // coupon rows between the last coupon and that call's
                                        // payment date.
                                        DataRow[] dr1 = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(dtRuleScheduleCall.Rows[i]["Payment Date"])) + "'  ");
                                        dtRuleMaster = dtRuleSchedule.Clone();
                                        foreach (DataRow _tmpdr in dr1)
                                        {
                                            dtRuleMaster.Rows.Add(_tmpdr.ItemArray);
                                            dtRuleMaster.AcceptChanges();
                                        }
                                        // nextCallDate moves to this call's payment date. The
                                        // end-period adjustment below and the later output tests
                                        // therefore see the last call handled.
                                        nextCallDate = dtRuleScheduleCall.Rows[i]["Payment Date"].ToString();
                                        Array.Resize(ref vPayAI, dtRuleMaster.Rows.Count);

                                        for (int k = 0; k < dtRuleMaster.Rows.Count; k++)
                                        {
                                            vPayAI[k] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                                        }

                                        // When the last kept coupon period does not end exactly on
                                        // the call date, the final period's day count is replaced
                                        // by the days from that period's end to the call date.
                                        if (Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"]) != Convert.ToDateTime(nextCallDate))
                                        {
                                            Array.Resize(ref vPayAI, dtRuleMaster.Rows.Count);
                                            vPayAI[dtRuleMaster.Rows.Count - 1] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"]), Convert.ToDateTime(nextCallDate), basis, Convert.ToDateTime(perpDate)));
                                        }
                                        double result = 0;
                                        // repoVarieties is resized to the period count, and its
                                        // last entry comes from the first kept row's RS_Misc3. A
                                        // numeric value is used as is. Otherwise QUARTERLY gives
                                        // 4, MONTHLY 12, SEMIANNUAL 2 and ANNUAL 1, and anything
                                        // else gives 1, unlike the coupon-frequency switch, whose
                                        // default is 2.
                                        Array.Resize(ref repoVarieties, vPayAI.Length);
                                        if (Double.TryParse((dtRuleMaster.Rows[0]["RS_Misc3"].ToString()), out result))
                                        {
                                            //result is a number!

                                            repoVarieties[vPayAI.Length - 1] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                                        }
                                        else
                                        {
                                            switch (dtRuleMaster.Rows[0]["RS_Misc3"].ToString())
                                            {
                                                case "QUARTERLY":
                                                    {
                                                        repoVarieties[vPayAI.Length - 1] = 4;
                                                        break;
                                                    }
                                                case "MONTHLY":
                                                    {
                                                        repoVarieties[vPayAI.Length - 1] = 12;
                                                        break;
                                                    }
                                                case "SEMIANNUAL":
                                                    {
                                                        repoVarieties[vPayAI.Length - 1] = 2;
                                                        break;
                                                    }
                                                case "ANNUAL":
                                                    {
                                                        repoVarieties[vPayAI.Length - 1] = 1;
                                                        break;
                                                    }
                                                default:
                                                    repoVarieties[vPayAI.Length - 1] = 1;
                                                    break;
                                            }
                                        }
                                        // perpDate is recomputed for every call date from
                                        // bondMaturity or perpDateConfig, in the same way as
                                        // before the loop.
                                        if (bondMaturity == "")
                                        {
                                            perpDate = NDLib.Core.Com.Core_Date.PelroRioDate(perpDateConfig);
                                        }
                                        else
                                        {
                                            perpDate = bondMaturity;
                                        }
                                        double callPrice = 0;
                                        if (templateName == "PREFSHARE")  //PREFERRED SHARE
                                        {
                                            MarketcleanPrice = CustcleanPrice * 100 / Convert.ToDouble(faceValue);
                                            callPrice = (Convert.ToDouble(nextCallPrice)) * 100 / Convert.ToDouble(faceValue);
                                            if (callableBondValueConfig == "N")
                                            {
                                                callPrice = (Convert.ToDouble(lastCallPrice)) * 100 / Convert.ToDouble(faceValue);
                                            }
                                            if (callableBondValueConfig.ToUpper() == "N")
                                            {
                                                callPrice = callPrice * 100 / Convert.ToDouble(faceValue);
                                            }
                                            if (Convert.ToDateTime(oExDivDate) < Convert.ToDateTime(settlementDate))
                                            {
                                                vPM1[0] = 0;
                                            }
                                        }
                                        else
                                        {
                                            callPrice = (lastCallPrice == "") ? 0 : Convert.ToDouble(lastCallPrice);
                                            callPrice = (nextCallPrice == "") ? 0 : Convert.ToDouble(nextCallPrice);
                                        }
                                        double[] vP1_HAHA = null;
                                        Array.Resize(ref vP1_HAHA, vPayAI.Length);
                                        if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE"))
                                        {
                                            vP1_HAHA = vPayAI;
                                            calculateForwardCouponRates(vY1, vC1, vP1_HAHA, Convert.ToDouble(AI_And_DM), Convert.ToDouble(couponRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"].ToString()), ref vPM1, Convert.ToDouble(assumedRate));
                                            calculateAssumedRefixCouponRates(vY1, vC1, vP1_HAHA, Convert.ToDouble(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                        }
                                        else if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED FLOATING"))
                                        {
                                            Array.Resize(ref vP1_HAHA, vPayAI.Length);
                                            Array.Resize(ref vPM1, dtRuleMaster.Rows.Count);

                                            for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                                            {
                                                vPM1[i] = Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]);
                                            }

                                            if ((Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count]["Period End Date"])) != Convert.ToDateTime(nextCallDate))
                                            {
                                                Array.Resize(ref vPM1, dtRuleMaster.Rows.Count);
                                                vPM1[i] = Convert.ToDouble(dtRuleMaster.Rows[dtRuleMaster.Rows.Count]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                            }
                                        }
                                        else
                                        {
                                            // For fixed bonds, vPM1 is sized to the period count.
                                            // Each period uses its own row's RS_Misc2 × face value
                                            // / 100, unless there are more periods than rows, in
                                            // which case every period uses the first row's value.
                                            // repoVarieties is then overwritten with the first
                                            // row's RS_Misc3 for each period.
                                            Array.Resize(ref vPM1, vPayAI.Length);
                                            for (int j = 0; j < vPayAI.Length; j++)
                                            {
                                                if (vPayAI.Length > dtRuleMaster.Rows.Count)
                                                {
                                                    vPM1[j] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                                }
                                                else
                                                {
                                                    vPM1[j] = Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                                }
                                                repoVarieties[j] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                                            }
                                        }
                                        // Every branch solves A360365Yield from MarketcleanPrice
                                        // over the call-window arrays. With configuration "N", the
                                        // yield is rounded to yieldRounding before it becomes YTC,
                                        // and yieldToCall is rounded again to the display yield
                                        // decimals.
                                        if (callableBondValueConfig.ToUpper() == "N")
                                        {
                                            if (lastCallDate != "" && (NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(lastCallDate))) != "01-Jan-1900" && Convert.ToDateTime(callScheduleDate) != Convert.ToDateTime(nextCallDate))
                                            {
                                                bidYield = Math.Round(A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                                YTC = bidYield;
                                                yieldToCall = Math.Round(YTC, YieldDecimalRounding, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                bidYield = Math.Round(A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                                YTC = bidYield;
                                                yieldToCall = Math.Round(YTC, YieldDecimalRounding, MidpointRounding.AwayFromZero);
                                            }
                                        }
                                        else
                                        {
                                            // Other configurations keep YTC unrounded. bidYield,
                                            // which is stored in ytCallSchedule, is rounded only
                                            // when this call date equals the next call date read
                                            // from the schedule.
                                            bidYield = A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear);
                                            YTC = bidYield;
                                            yieldToCall = Math.Round(YTC, YieldDecimalRounding, MidpointRounding.AwayFromZero);
                                            if (Convert.ToDateTime(nextCallPutScheduleDate) == Convert.ToDateTime(nextCallDate))
                                            {
                                                bidYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                            }
                                        }
                                        ytCallSchedule[i] = bidYield;
                                    }
                                    YTWCallable = Math.Round(ytCallSchedule.Min(), Convert.ToInt32(YieldDecimalRounding), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    bidYield = 0;
                                }
                            }
                            else
                            { YTCtext = "NA"; }
                        }
                        else
                        { YTCtext = "NA"; }
                        // Yield to next par runs when nextParDate does not format to "01-Jan-1900"
                        // and coupon rows fall between the last coupon and that date. dtRuleMaster
                        // and vPayAI are then rebuilt for that window, and the yield is solved
                        // from CustcleanPrice. An unset par date sets YTNtext to "NA".
                        if ((NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextParDate))) != "01-Jan-1900")
                        {
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  ").Length > 0)
                            {
                                DataRow[] dr1 = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  ");
                                dtRuleMaster = dtRuleSchedule.Clone();
                                foreach (DataRow _tmpdr in dr1)
                                {
                                    dtRuleMaster.Rows.Add(_tmpdr.ItemArray);
                                    dtRuleMaster.AcceptChanges();
                                }
                                Array.Resize(ref vPayAI, dtRuleMaster.Rows.Count);
                                // perpDate is recomputed for the par window from bondMaturity or
                                // perpDateConfig, as in the call loop.
                                if (bondMaturity.ToUpper() == "")
                                {
                                    perpDate = NDLib.Core.Com.Core_Date.PelroRioDate(perpDateConfig);
                                }
                                else
                                {
                                    perpDate = bondMaturity;
                                }
                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        vPayAI[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                                    }
                                }
                                double[] vP1 = new double[vPayAI.Length];
                                if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE"))
                                {
                                    vP1 = vPayAI;
                                    calculateForwardCouponRates(vY1, vC1, vP1, Convert.ToDouble(AI_And_DM), Convert.ToDouble(couponRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"].ToString()), ref vPM1, Convert.ToDouble(assumedRate));
                                    calculateAssumedRefixCouponRates(vY1, vC1, vP1, Convert.ToDouble(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                }
                                else if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED FLOATING"))
                                {
                                    Array.Resize(ref vP1, vPayAI.Length);
                                    // For fixed-floating bonds, periods whose row has coupon_Type
                                    // FIXED get 0 in vP1, and floating periods keep their day
                                    // counts.
                                    // calculateForwardCouponRatesForFixedFloatingCouponBond then
                                    // fills vPM1 by ref.
                                    for (int i = 0; i < vPayAI.Length; i++)
                                    {
                                        if (dtRuleMaster.Rows[i]["coupon_Type"].ToString().ToUpper() == "FIXED")
                                        {
                                            vP1[i] = 0;
                                        }
                                        else
                                        {
                                            vP1[i] = vPayAI[i];
                                        }
                                    }
                                    calculateForwardCouponRatesForFixedFloatingCouponBond(vY1, vC1, vP1, couponRate, ("FLOATING"), Convert.ToDouble(assumedRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref vPM1);
                                }
                                bidYield = Math.Round(A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                // yieldToNextPar is rounded twice: first to yieldRounding inside
                                // bidYield, then to the display yield decimals.
                                yieldToNextPar = Math.Round(bidYield, Convert.ToInt32(YieldDecimalRounding), MidpointRounding.AwayFromZero);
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
                    else if (customerBuySell.ToString().ToUpper() == "SELL")
                    {
                        // Sell side. It mirrors the buy steps, but the margin is subtracted from
                        // the market price instead of added.
                        if (dtCalc.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtCalc.Rows.Count; i++)
                            {
                                vD1[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtCalc.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtCalc.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                            }
                        }
                        if (!string.IsNullOrEmpty(yield))
                        {
                            // With a yield supplied, the sell side also prices MarketcleanPrice
                            // from that yield and reports the supplied figure as customerYield.
                            A360365Price(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), dummyYield, ref MarketcleanPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear, "N");
                            customerYield = dummyYield;
                        }
                        if (orderType.ToString().ToUpper().Trim() == "LIMIT ORDER")
                        {
                            if (customerBuySell.ToString().ToUpper() == "BUY")
                            {
                                marketRate = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + (marginSpread) * 0.01), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // For a limit order, the held customer price is divided by one
                                // minus the margin: 98.25 / (1 − 0.0025) ≈ 98.4962.
                                marketRate = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 - (marginSpread) * 0.01), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            // A market order marks the price down: 98.5 × (1 − 0.0025) = 98.25375.
                            // This rounding has no midpoint argument, so halves go to the even
                            // digit, and 0.125 at two decimals becomes 0.12.
                            CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - (marginSpread * 0.01)), Convert.ToInt32(yieldRounding));
                        }
                        // The sell dirty price starts as the market clean price plus the current
                        // value of the accruedInterestAmount field. When no yield is supplied,
                        // A360365Yield overwrites dirtyPrice by ref before AI_Per_Bond is taken
                        // from it.
                        dirtyPrice = Math.Round(MarketcleanPrice + accruedInterestAmount, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        customerPrice = Math.Round(CustcleanPrice - accruedInterestAmount, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        quotedCustomerCleanPrice = CustcleanPrice;
                        quotedMarketCleanPrice = MarketcleanPrice;
                        if (string.IsNullOrEmpty(yield))
                        {
                            bidYield = A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear);
                        }
                        dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        // AI_Per_Bond is the rounded dirty price less the quoted market clean
                        // price. On this side the accrued amount is rounded to the display
                        // decimals, while the buy side uses the yield decimals.
                        AI_Per_Bond = dirtyPrice - quotedMarketCleanPrice;
                        accruedInterestAmount = Math.Round(Convert.ToDouble((Convert.ToDouble(nominalAmount) * AI_Per_Bond) / Convert.ToDouble(faceValue)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        marketYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        accruedInterestDisplay = Math.Round((accruedInterestAmount), displayDecimalRounding, MidpointRounding.AwayFromZero);
                        if (orderType.ToString().ToUpper() == "LIMIT ORDER")
                        {
                            spreadAmount = Math.Round((Convert.ToDouble(marginSpread) / 100 * marketRate * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            spreadAmount = Math.Round((Convert.ToDouble(marginSpread) / 100 * quotedMarketCleanPrice * Convert.ToDouble(faceValue) / 100), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        }
                        // The per-face spread is converted to money by nominal / face value, so
                        // 0.24625 becomes 246.25 on 100000 with a face of 100. Unlike the buy
                        // side, the last output field therefore equals marginAmount here.
                        spreadAmount = Math.Round((spreadAmount * Convert.ToDouble(nominalAmount)) / Convert.ToDouble(faceValue), displayDecimalRounding);
                        marginAmount = spreadAmount;
                        // On this side, bankCost divides by faceValue rather than DOFC and is
                        // rounded to the display decimals.
                        bankCost = Math.Round((Convert.ToDouble(nominalAmount) * dirtyPrice) / Convert.ToDouble(faceValue), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        customerPrice = Math.Round(CustcleanPrice + accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        if (bondMaturity == "")
                        {
                            if (Convert.ToDateTime(nextCouponDate) == Convert.ToDateTime(bondMaturity))
                            {
                                if (string.IsNullOrEmpty(yield))
                                {
                                    bidYield = A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear);
                                    customerYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding));
                                }
                                clientYield = Math.Round(customerYield, Convert.ToInt32(YieldDecimalRounding));
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(yield))
                                {
                                    bidYield = A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear);
                                    customerYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding));
                                }
                                clientYield = Math.Round(customerYield, Convert.ToInt32(YieldDecimalRounding));
                            }
                        }
                        else
                        {
                            // Without a supplied yield, the customer yield is solved from
                            // CustcleanPrice over vPayAI. customerYield is rounded to
                            // yieldRounding and clientYield to the display yield decimals, both
                            // with halves going to the even digit.
                            if (string.IsNullOrEmpty(yield))
                            {
                                bidYield = A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(faceValue), leaperYear);
                                customerYield = Math.Round(bidYield, Convert.ToInt32(yieldRounding));
                            }
                            clientYield = Math.Round(customerYield, Convert.ToInt32(YieldDecimalRounding));
                        }
                        // The sell customerCost adds AI_Per_Bond, the per-face figure, to the
                        // nominal × quoted customer clean price / 100.
                        customerCost = Convert.ToDouble((nominalAmount)) * quotedCustomerCleanPrice / 100 + AI_Per_Bond;
                        if (nextCallDate == "")
                        {
                            nextCallDate = "01-Jan-1900";
                        }
                        if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE"))
                        {
                            discountMargin = Math.Round((Convert.ToDouble(discountMargin) / 100), 5).ToString();
                        }
                        else
                        {
                            discountMargin = "0";
                        }
                        // Sell-side yield to call also needs a next call price that is neither "0"
                        // nor empty. Without one, DOFC becomes "0" and YTCtext becomes "NA".
                        if (((NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate))) != "01-Jan-1900") && (NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-00")
                        && (nextCallPrice != "0" && nextCallPrice != ""))
                        {
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length > 0)
                            {
                                DataRow[] dr1 = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextCallDate + "'  ");
                                dtRuleMaster = dtRuleSchedule.Clone();
                                foreach (DataRow _tmpdr in dr1)
                                {
                                    dtRuleMaster.Rows.Add(_tmpdr.ItemArray);
                                    dtRuleMaster.AcceptChanges();
                                }
                                Array.Resize(ref vPayAI, dtRuleMaster.Rows.Count);
                                for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                {
                                    vPayAI[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                                }
                                // When the kept periods stop short of the call date, the last
                                // period's day count is recounted from that period's start date to
                                // the call date.
                                if (Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"]) != Convert.ToDateTime(nextCallDate))
                                {
                                    Array.Resize(ref vPayAI, dtRuleMaster.Rows.Count);
                                    vPayAI[dtRuleMaster.Rows.Count - 1] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period Start Date"]), Convert.ToDateTime(nextCallDate), basis, Convert.ToDateTime(perpDate)));
                                }
                                Array.Resize(ref repoVarieties, vPayAI.Length);
                                // The last repoVarieties entry is parsed directly from the first
                                // kept row's RS_Misc3 as a double. Non-numeric text throws at this
                                // point.
                                repoVarieties[vPayAI.Length - 1] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                                if (bondMaturity.ToString().ToUpper() == "")
                                {
                                    perpDate = NDLib.Core.Com.Core_Date.PelroRioDate(perpDateConfig);
                                }
                                else
                                {
                                    perpDate = bondMaturity;
                                }
                                double callPrice = 0;
                                double lastCallPriceValue = 0;
                                // Preference shares scale call prices to per 100 of face value: a
                                // next call price of 25.5 on a face of 25 gives 102. Other
                                // templates take the call prices as given, using 0 when empty.
                                if ((templateName.ToString().ToUpper() == "PREFSHARE"))
                                {
                                    MarketcleanPrice = (CustcleanPrice * 100 / Convert.ToDouble(faceValue));
                                    callPrice = (Convert.ToDouble(nextCallPrice)) * 100 / Convert.ToDouble(faceValue);
                                    if (callableBondValueConfig.ToUpper() == "N")
                                    {
                                        lastCallPriceValue = (Convert.ToDouble(lastCallPrice)) * 100 / Convert.ToDouble(faceValue);
                                    }
                                    if (Convert.ToDateTime(oExDivDate) < Convert.ToDateTime(settlementDate))
                                    {
                                        vPM1[0] = 0;
                                    }
                                }
                                else
                                {
                                    lastCallPriceValue = lastCallPrice == "" ? 0 : Convert.ToDouble(lastCallPrice);
                                    callPrice = (nextCallPrice == "") ? 0 : Convert.ToDouble(nextCallPrice);
                                }

                                double[] vP1 = new double[vPayAI.Length];
                                if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE"))
                                {
                                    vP1 = vPayAI;
                                    calculateForwardCouponRates(vY1, vC1, vP1, Convert.ToDouble(AI_And_DM), Convert.ToDouble(couponRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"].ToString()), ref vPM1, Convert.ToDouble(assumedRate));
                                    calculateAssumedRefixCouponRates(vY1, vC1, vP1, Convert.ToDouble(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                }
                                else if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED FLOATING"))
                                {

                                    Array.Resize(ref vP1, vPayAI.Length);//Resize the array vP1 to the new vPayAI length
                                    Array.Resize(ref vPM1, dtRuleMaster.Rows.Count); //Resize the array vPM1 to the rule master count rows
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        vPM1[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]);
                                    }
                                    if ((Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count]["Period End Date"])) != Convert.ToDateTime(nextCallDate))
                                    {
                                        Array.Resize(ref vPM1, dtRuleMaster.Rows.Count);
                                        vPM1[dtRuleMaster.Rows.Count] = Convert.ToDouble(dtRuleMaster.Rows[dtRuleMaster.Rows.Count]["RS_Misc2"]);
                                    }
                                }
                                // The call yield passes the call price in the argument slot where
                                // other calls pass the face value, with CustcleanPrice as the
                                // price. lastCallPriceValue is used when the configuration is "N",
                                // a real last call date exists and callScheduleDate precedes the
                                // next call. callPrice is used in every other case.
                                if (callableBondValueConfig.ToUpper() == "N")
                                {
                                    if (lastCallDate != "" && (NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(lastCallDate))) != "01-Jan-1900"
                                        && Convert.ToDateTime(callScheduleDate) < Convert.ToDateTime(nextCallDate))
                                    {
                                        bidYield = Math.Round(A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(lastCallPriceValue), leaperYear), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                        YTC = bidYield;
                                        yieldToCall = Math.Round(YTC, YieldDecimalRounding, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        bidYield = Math.Round(A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(callPrice), leaperYear), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                        YTC = bidYield;
                                        yieldToCall = Math.Round(YTC, YieldDecimalRounding, MidpointRounding.AwayFromZero);
                                    }
                                }
                                else
                                {
                                    bidYield = Math.Round(A360365Yield(vPayAI, Convert.ToInt32(y_PriceValue), vPM1, repoVarieties, Convert.ToInt32(daysInYear), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(AI_And_DM), Convert.ToInt32(yieldRounding), Convert.ToDouble(callPrice), leaperYear), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                                    YTC = bidYield;
                                    yieldToCall = Math.Round(YTC, YieldDecimalRounding, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                DOFC = "0";
                            }
                        }
                        else
                        {
                            DOFC = "0";
                            YTCtext = "NA";
                        }
                        // When a call date and a call price exist and coupon rows lie before the
                        // call, dtRuleMaster and vPayAI are rebuilt for the coupon rows up to
                        // nextParDate. Otherwise yieldToNextPar is set to 0, and YTNtext becomes
                        // "NA" when the call test fails.
                        if ((NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-1900") && (NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) != "01-Jan-00")
                        && (nextCallPrice != "0" && nextCallPrice != ""))
                        {
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextCallDate + "'  ").Length > 0)
                            {
                                DataRow[] dr1 = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextParDate + "'  ");
                                dtRuleMaster = dtRuleSchedule.Clone();
                                foreach (DataRow _tmpdr in dr1)
                                {
                                    dtRuleMaster.Rows.Add(_tmpdr.ItemArray);
                                    dtRuleMaster.AcceptChanges();
                                }
                                Array.Resize(ref vPayAI, dtRuleMaster.Rows.Count);
                                if (bondMaturity.ToString().ToUpper() == "")
                                {
                                    perpDate = NDLib.Core.Com.Core_Date.PelroRioDate(perpDateConfig);
                                }
                                else
                                {
                                    perpDate = bondMaturity;
                                }
                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        vPayAI[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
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
                    // currentYield is face value × coupon rate / quoted customer clean price, so
                    // 100 × 5 / 98.74625 ≈ 5.0635. For a side other than BUY or SELL, neither
                    // branch runs, the quoted price stays 0 and the divisor is zero.
                    currentYield = Math.Round(Convert.ToDouble(faceValue) * couponRate / quotedCustomerCleanPrice, Convert.ToInt32(YieldDecimalRounding), MidpointRounding.AwayFromZero);
                    CYtext = Math.Round(currentYield, YieldDecimalRounding, MidpointRounding.AwayFromZero);
                    // stripPrice is the customer clean price less the accrued interest amount.
                    // Only PREFSHARE gets a strip yield, face value × rate / (stripPrice × 0.01);
                    // for example, 100 × 0.05 / (98 × 0.01) ≈ 5.102. Other templates get 0.
                    stripPrice = CustcleanPrice - accruedInterestAmount;
                    stripYield = 0;
                    if (templateName.ToUpper() == "PREFSHARE")
                    {
                        stripYield = Math.Round(Convert.ToDouble(faceValue) * couponRate / (stripPrice * 0.01), Convert.ToInt32(yieldRounding), MidpointRounding.AwayFromZero);
                        YCtext = Math.Round(stripYield, YieldDecimalRounding, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        stripYield = 0;
                        YCtext = 0;
                    }
                    // YTW receives YTC, customerYield and yieldToNextPar, with customerYield
                    // standing in for YTC or yieldToNextPar when either is 0. The result is
                    // rounded to yieldRounding, with halves going to the even digit, into
                    // yieldToWorstPar and YTWCallable. This step always assigns YTWCallable,
                    // replacing any value set in the call loop.
                    if (YTC == 0)
                    {
                        if (yieldToNextPar != 0)
                        {
                            yieldToWorstPar = Math.Round(YTW(customerYield, customerYield, yieldToNextPar), Convert.ToInt32(yieldRounding));
                            YTWCallable = yieldToWorstPar;
                        }
                        else
                        {
                            yieldToWorstPar = Math.Round(YTW(customerYield, customerYield, customerYield), Convert.ToInt32(yieldRounding));
                            YTWCallable = yieldToWorstPar;
                        }
                    }
                    else
                    {
                        if (yieldToNextPar != 0)
                        {
                            yieldToWorstPar = Math.Round(YTW(YTC, customerYield, yieldToNextPar), Convert.ToInt32(yieldRounding));
                            YTWCallable = yieldToWorstPar;
                        }
                        else
                        {
                            yieldToWorstPar = Math.Round(YTW(YTC, customerYield, customerYield), Convert.ToInt32(yieldRounding));
                            YTWCallable = yieldToWorstPar;
                        }
                    }
                    // YTWtext is the value printed in the yield-to-worst slot, rounded to the
                    // display yield decimals.
                    YTWtext = Math.Round(YTWCallable, YieldDecimalRounding, MidpointRounding.AwayFromZero);
                    #endregion
                }

                #region ConvertToDelimitedString

                // The format strings come from the decimal settings: a YieldDecimalRounding of 6
                // gives "{0:f6}", so 5.0634852 prints as "5.063485". The "f" specifier uses the
                // current culture's decimal separator, which may be a comma but is never ";".
                string displayDecimalString = "{0:f" + YieldDecimalRounding.ToString() + "}";
                string displayCurrencyString = "{0:f" + displayDecimalRounding.ToString() + "}";

                // The result has seventeen fields in a fixed order, joined by ";" with no trailing
                // separator. The call and next-par slots print "NA" instead of a number. The
                // strip-yield slot prints YCtext through ToString without a format.
                // modifiedDuration and convexity are printed from the class fields as they stand,
                // since this method never assigns them.
                return
                    string.Format(displayCurrencyString, (quotedCustomerCleanPrice)).ToString() + ";" //Customer Clean Price
                    + string.Format(displayCurrencyString, (quotedMarketCleanPrice)).ToString() + ";" //Market Clean Price
                    + string.Format(displayCurrencyString, (MarketDirtyPrice)).ToString() + ";" //Dirty Price
                    + string.Format(displayDecimalString, Math.Round(YTWtext, YieldDecimalRounding, MidpointRounding.AwayFromZero)) + ";"    //yieldToWorst
                    + (YTCtext == "NA" ? YTCtext : string.Format(displayDecimalString, Math.Round(yieldToCall, YieldDecimalRounding, MidpointRounding.AwayFromZero).ToString())) + ";"   //yieldToCall
                    + string.Format(displayCurrencyString, Math.Round(customerCost, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString() + ";"  //customerCost
                    + string.Format(displayCurrencyString, Math.Round(marginSpread, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString() + ";"  //marginSpread
                    + string.Format(displayCurrencyString, Math.Round(marginAmount, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString() + ";"   //marginAmount
                    + string.Format(displayCurrencyString, Math.Round(accruedInterestDisplay, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString() + ";"   //accInterest
                    + (YTNtext == "NA" || NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextCallDate)) == "01-Jan-1900" ? "NA" : string.Format(displayDecimalString, Math.Round(yieldToNextPar, YieldDecimalRounding, MidpointRounding.AwayFromZero).ToString())) + ";" //yield2Par
                    + (templateName.ToUpper() == "PREFSHARE" ? YCtext.ToString() : "NA") + ";" //stripYield
                    + string.Format(displayDecimalString, Math.Round(clientYield, YieldDecimalRounding, MidpointRounding.AwayFromZero)) + ";"  //clientYield
                    + string.Format(displayDecimalString, Math.Round(CYtext, YieldDecimalRounding, MidpointRounding.AwayFromZero)) + ";"  //currentYield
                    + string.Format(displayDecimalString, Math.Round(marketYield, YieldDecimalRounding, MidpointRounding.AwayFromZero)) + ";" //marketYield
                    + string.Format(displayDecimalString, (modifiedDuration)) + ";" //modifiedDuration
                    + string.Format(displayDecimalString, (convexity)) + ";"  //convexity
                    + string.Format(displayCurrencyString, (Math.Round(spreadAmount, displayDecimalRounding, MidpointRounding.AwayFromZero)));  //marginBPS
                #endregion

            }

            catch (Exception ex) { throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex); }
        }

    }
}
