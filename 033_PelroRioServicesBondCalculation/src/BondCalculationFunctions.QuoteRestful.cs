/*
 * Prices a bond quote for one product and returns it as an XML string: a one-row table of prices,
 * yields, costs and margins. GetQuoteRestful copies its string parameters into instance fields,
 * then loads entity configuration, the bond's data row, its coupon dates and its rule schedule.
 * From these it derives day counts and per-period coupon amounts, and hands them to A360365Yield
 * together with clean and dirty prices passed by reference. The customer side picks one of two
 * branches: BUY adds the margin spread to the ask price and SELL takes it off the bid price, and
 * each branch then works out accrued interest, costs and yield to call. Results pass through many
 * shared fields of the partial class rather than locals, so the order of the steps matters, and
 * the finally block sets the helper references and output objects to null whether the method
 * returns or throws.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Data;
using System.IO;
using System.Linq;
namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {
        /// <summary>
        /// Every input arrives as a string, and numeric ones are parsed with Convert under the
        /// current culture. The return value is the table XML, or an empty string on the early exit
        /// for bonds whose coupon flag is N.
        /// </summary>
        public string GetQuoteRestful(string _productID, string _baseCurrency, string _templateID, string _settlementDate, string _nominalAmount,
            string _bankBaseCurrency, string _callDays, string _assumedRate, string _repoRate, string _customerBuySell, string orderType, string _perpCheck, string _discountMargin, string EntityID)
        {
            // Inputs are kept in instance fields of the partial class rather than locals, and
            // later steps of this method read them back from there. A call therefore overwrites
            // whatever an earlier call left on the same instance.
            baseCurrency = _baseCurrency;
            settlementDate = _settlementDate;
            nominalAmount = Convert.ToDouble(_nominalAmount);
            productID = _productID;
            templateID = _templateID;
            bankBaseCurrency = _bankBaseCurrency;
            callDays = _callDays;
            assumedRate = _assumedRate;
            repoRate = _repoRate;
            perpCheck = _perpCheck;
            customerBuySell = _customerBuySell;
            // The discount margin is only rounded or rescaled later, in the floating-rate
            // branches. It is not written to the output table.
            discountMargin = Convert.ToDouble(_discountMargin);
            string rounding = string.Empty;
            string callType = string.Empty;
            string prevcallType = string.Empty;
            string nextPutCallDate = string.Empty;
            string nextPutorCallText = string.Empty;
            string nextPutorCallPrice = string.Empty;
            string lastPutorCallDate = string.Empty;
            string worstPriceDate = string.Empty;
            string couponFlagYN = string.Empty;
            string displayDecimalRounding_Qty = string.Empty;
            double totalCouponRate = 0;
            double limitMarketPrice = 0;
            double marginValue = 0;
            // The default of 365 stays in place when the bond's basis matches none of the cases in
            // the basis switch below.
            double fTotalDays = 365;
            // The single result row goes into this named table, and WriteXml at the end serialises
            // it through strWriter.
            DataTable dtOut = new DataTable("Output Table");
            StringWriter strWriter = new StringWriter();
            double customerCleanPrice = 0;
            double marketPrice = 0;
            // Starts at 1 and stays 1 when the bond has no Coupon_Frequency value. A non-empty but
            // unrecognised frequency becomes 2 instead.
            int couponDaysinAYear = 1;
            try
            {
                // Each lookup parses EntityID again, so a non-numeric id throws here, before any
                // bond data is read. callableBondValueConfig and the three spread setups are read
                // again further down in this method.
                callableBondValueConfig = oConfigs.GetCallableBondConfig(Convert.ToInt32(EntityID));
                firstCouponDiscountConfig = oConfigs.GetFirstCouponDiscountConfig(Convert.ToInt32(  EntityID));
                firstCouponTypeConfig = oConfigs.GetFirstCouponTypeConfig(Convert.ToInt32(EntityID ));
                restCouponDiscountConfig = oConfigs.GetRestCouponDiscountConfig(Convert.ToInt32(EntityID ));
                nextCouponDiscountConfig = oConfigs.GetNextCouponDiscountConfig(Convert.ToInt32(EntityID ));
                SGDCaseConfig = oConfigs.GetSGDCaseConfig(Convert.ToInt32(EntityID ));
                advancedSpreadRulesConfig = oConfigs.GetAdvacnedSpreadRulesConfig( Convert.ToInt32(EntityID ));
                userGroupSpreadSetupConfig = oConfigs.GetUserGroupSpreadSetupConfig(Convert.ToInt32(EntityID));
                ELNSpreadSetupConfig = oConfigs.GetELNSpreadSetupConfig(Convert.ToInt32(EntityID));
                // This flag is passed on to the spread lookup together with the bank base
                // currency.
                useDefaultAsBankBaseCcy= oConfigs.GetBankBaseCcyConfig( Convert.ToInt32(EntityID));
                // Rounding digits and the template name are refreshed only when a product id is
                // given. With an empty id both keep what the fields already held, and GetBondData
                // below still runs with that template name.
                if (productID != "")
                {
                    // The currency-specific display rounding is used when the lookup succeeds, and
                    // the entity-wide setting replaces it when the lookup reports failure. The
                    // value is later parsed with Convert.ToInt32 as a digit count for Math.Round,
                    // which accepts 0 to 15.
                    if (!oDBFunctions.GetDecimalRoundingBasedOnCurrency(baseCurrency, ref displayDecimalRounding))
                    {
                        displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                    }
                    // templateName is passed to the bond data query, and a value of PREFSHARE
                    // later changes how accrued interest, clean price and strip yield are worked
                    // out.
                    templateName = oDBFunctions.GetTemplateCodeFromTemplateID(templateID);
                }
                // Everything below reads row 0 of this table. An empty result makes Rows[0] throw
                // IndexOutOfRangeException.
                dtBondData = oDBFunctions.GetBondData(productID, "", "", "", "", templateName);
                if (baseCurrency == "") //if currency not passed ,get the currency from the bond's data record
                {
                    baseCurrency = dtBondData.Rows[0]["Currency"].ToString();
                }
                // The bank base currency falls back to the bond currency, which may itself have
                // just come from the bond record. It feeds the spread lookup and the CAD check
                // further down.
                if (bankBaseCurrency == "")
                {
                    bankBaseCurrency = baseCurrency;
                }
                // faceValue stays a string and is parsed at each use. DOFC starts as the same
                // value and is the divisor for bankCost in the BUY branch, while the SELL branch
                // sets it to "0" when no call yield is computed.
                faceValue = dtBondData.Rows[0]["Face_Value"].ToString();
                DOFC = faceValue;
                couponType = dtBondData.Rows[0]["CouponType"].ToString();
                // Because FFTYN is set to N here, the early return below is taken whenever the
                // coupon-date lookup succeeds with a coupon flag of N, unless that lookup itself
                // changes FFTYN.
                FFTYN = "N";
                bondMaturity = dtBondData.Rows[0]["Maturity_Date"].ToString();
                // With no settlement date, the server clock of the common database supplies one,
                // formatted by PelroRioDate to match the string dates used elsewhere.
                if (settlementDate == "")
                {
                    settlementDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory()
                        .GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName).GetServerDateTime());
                }
                // One lookup fills many values by reference: the next and last coupon dates, the
                // put and call dates and prices, the call type strings, the worst and workout
                // values and the coupon flag. These drive the call-yield and accrual branches
                // below.
                if (oDBFunctions.GetNextAndLastCouponDate(settlementDate, productID, ref nextCouponDate, ref lastCouponDate, ref nextPutCallDate,
                    ref nextPutDate, ref nextPutorCallText, ref nextPutorCallPrice, ref nextPutPrice, ref lastPutorCallDate, ref callType,
                    ref prevcallType, ref lastPutDate, ref lastPutPrice, ref worstDate, ref worstPrice, ref worstPriceDate, ref nextWorkoutDate,
                    ref nextWorkoutPrice, ref couponFlagYN))
                {
                    // A flag of N ends the quote with an empty string before any output is built.
                    // The finally block still runs and clears the helper fields.
                    if (couponFlagYN.ToUpper() == "N")
                    {
                        if (FFTYN == "N")
                        {
                            return "";
                        }
                    }
                    else
                    {
                        // The row is updated when at least one of the two dates came back. Both
                        // columns are overwritten, so a missing date becomes empty in the row.
                        if (nextCouponDate != "" || lastCouponDate != "")
                        {
                            dtBondData.Rows[0]["Next_Coupon_Date"] = nextCouponDate;
                            dtBondData.Rows[0]["Last_Coupon_Date"] = lastCouponDate;
                        }
                    }
                }
                else
                {
                    // A failed lookup blanks both dates, which sets errorText below. Those empty
                    // dates then reach Convert.ToDateTime at the day-count step, which throws
                    // FormatException on an empty string.
                    dtBondData.Rows[0]["Next_Coupon_Date"] = "";
                    dtBondData.Rows[0]["Last_Coupon_Date"] = "";
                }
                // An empty minimum investment amount is normalised to "0" in the row.
                if (dtBondData.Rows[0]["Minimum_Investment_Amount"].ToString() == "")
                {
                    dtBondData.Rows[0]["Minimum_Investment_Amount"] = "0";
                }
                if (dtBondData != null)
                {
                    // The coupon dates are read back from the row, so whichever branch above ran
                    // decides their values from here on.
                    lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString();
                    nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                    // Misc6 holds the day-count basis, and an empty value means 30/360. The exact
                    // spelling matters: the switch below upper-cases it, but the CAD check
                    // compares it case-sensitively.
                    basis = dtBondData.Rows[0]["Misc6"].ToString() == "" ? "30/360" : dtBondData.Rows[0]["Misc6"].ToString();
                    // errorText is only recorded here. The calculation carries on with the empty
                    // dates.
                    if (nextCouponDate == "" || lastCouponDate == "")
                    {
                        errorText = "Please import schedule for selected bond";
                    }
                    // Misc5 supplies the number of digits used to round yields, and an empty value
                    // means 10. It is parsed with Convert.ToInt32 at every use.
                    if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                    {
                        rounding = dtBondData.Rows[0]["Misc5"].ToString();
                    }
                    else
                    {
                        rounding = "10";
                    }
                    // assumedRateYN is taken from VariablePriceYN, and nothing further down in
                    // this method reads it.
                    assumedRateYN = dtBondData.Rows[0]["VariablePriceYN"].ToString();
                    // totalCouponRate feeds the forward-rate helpers, and the current and strip
                    // yields at the end.
                    if (dtBondData.Rows[0]["Coupon_Rate"] != null)
                    {
                        totalCouponRate = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());
                    }
                    if (lastCouponDate != "")
                    {
                        TimeSpan tSpan = Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(settlementDate)) -
                        Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(lastCouponDate));
                    }
                    // fTotalDays is the year length handed to A360365Yield: 1 for plain ACT/ACT,
                    // 365 for the actual and 30/365 families, and 360 for the 30/360 family and
                    // ACT/360. The match is on the upper-cased basis, so lower-case spellings in
                    // Misc6 select the same case.
                    switch (basis.ToUpper())
                    {
                        case "ACT/ACT":
                            fTotalDays = 1;
                            break;
                        case "ACT/365":
                        case "30/ACT":
                        case "ACT/ACT(ISDA)": //ISDA ACT/ACT
                        case "ISDA ACT/ACT": //ISDA ACT/ACT
                        case "ACT/ACT(ICMA)":
                        case "30/365":
                        case "NL/365":
                            fTotalDays = 365;
                            break;
                        case "30/360":
                        case "30E/360":
                        case "30E/360(ISDA)":
                        case "ACT/360":
                            fTotalDays = 360;
                            break;
                        default:
                            break;
                    }
                    // couponDaysinAYear is the number of coupons per year: 4, 12, 2 or 1 for the
                    // named frequencies, and 2 for any other non-empty text. It becomes the
                    // default per-period entry of timeSpansGCM.
                    if (dtBondData.Rows[0]["Coupon_Frequency"].ToString() != "")
                    {
                        switch (dtBondData.Rows[0]["Coupon_Frequency"].ToString().ToUpper())
                        {
                            case "QUARTERLY":
                                couponDaysinAYear = 4;
                                break;
                            case "MONTHLY":
                                couponDaysinAYear = 12;
                                break;
                            case "SEMIANNUAL":
                                couponDaysinAYear = 2;
                                break;
                            case "ANNUAL":
                                couponDaysinAYear = 1;
                                break;
                            default:
                                couponDaysinAYear = 2;
                                break;
                        }
                    }
                    // ISCORPCUSTBONDS is passed to every A360365Yield call. It is true only when
                    // the bank base currency is CAD and the basis is spelled exactly ACT/ACT.
                    bool ISCORPCUSTBONDS = false;
                    if (bankBaseCurrency == "CAD" && basis == "ACT/ACT")
                        ISCORPCUSTBONDS = true;
                    if (dtBondData.Rows[0]["Bid_Price"].ToString() != "")
                    {
                        double bidPrice = Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString());
                    }
                    // A customer buy is priced off the ask price and any other side off the bid
                    // price, with an empty price becoming 0. MarketcleanPrice is an instance field
                    // that later steps rescale and overwrite.
                    if (customerBuySell.ToUpper() == "BUY")
                    {
                        MarketcleanPrice = dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString());
                    }
                    else
                    {
                        MarketcleanPrice = dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString());
                    }
                    double outVal = 0;
                    string outType = string.Empty;
                    double outCeilingRate = 0.0;
                    double outfloorRate = 0.0;
                    double outhikingPercent = 0.0;
                    string outErrorText = string.Empty;
                    // marginSpread is looked up from the three spread setups, the bank base
                    // currency, the nominal amount, the entity and the side, and is applied later
                    // as a percentage (spread * 0.01). Of the values returned by reference, only
                    // bondSpreadType is kept; the other out values are not read again in this
                    // method.
                    marginSpread = oDBFunctions.GetSpecialSpreadELN(advancedSpreadRulesConfig, userGroupSpreadSetupConfig, ELNSpreadSetupConfig, bankBaseCurrency, "", nominalAmount.ToString(),
                    "CCY1", 10, "", "", "", "", "BOND", Convert.ToInt32(EntityID), customerBuySell, useDefaultAsBankBaseCcy, ref outVal, ref outType, ref outCeilingRate, ref outfloorRate,
                    ref outhikingPercent, outErrorText, ref bondSpreadType);
                    double[] tempRateArr = null;
                    double[] tenorRateArr = null;
                    double[] tempDayArr = null;
                    double[] timeArr = null;
                    double[] timeSpans0 = null;
                    // This table has no rows unless a rule schedule exists, and with no rows the
                    // timeArr loops in the BUY and SELL branches do nothing.
                    DataTable dtFilteredDaysRates = new DataTable();
                    dtFilteredDaysRates.TableName = "YTM";
                    double qtyRoundingDigits = 0;
                    double nextCouponDays = 0;
                    double totalDays = 0; ;
                    DateTime tempDate;
                    // Bonds without a maturity date use a fixed far-off date as the horizon passed
                    // to every getAccrualDays call.
                    perpDate = (bondMaturity.ToString() == "" ? "29-Jan-2049" : bondMaturity);
                    // This first value of nextCouponDays is replaced in both branches below.
                    TimeSpan span = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(nextCouponDate);
                    nextCouponDays = span.Days;
                    // When settlement lies between the last put or call date and the next coupon
                    // date, nextCouponDays takes the span from the last coupon to settlement and
                    // totalDays takes its negative. Otherwise totalDays is that span, and
                    // nextCouponDays runs from settlement to the next coupon. Both values reach
                    // A360365Yield through Convert.ToInt32, which rounds halves to even.
                    if (Convert.ToDateTime(settlementDate) >= Convert.ToDateTime(lastPutorCallDate)
                        && Convert.ToDateTime(settlementDate) < Convert.ToDateTime(nextCouponDate))
                    {
                        nextCouponDays = getAccrualDays(Convert.ToDateTime(lastCouponDate),
                                                         Convert.ToDateTime(settlementDate),
                                                         basis,
                                                         Convert.ToDateTime(perpDate
                            ));
                        totalDays = nextCouponDays * -1;
                    }
                    else
                    {
                        totalDays = getAccrualDays(Convert.ToDateTime(lastCouponDate),
                                                         Convert.ToDateTime(settlementDate),
                                                         basis,
                                                         Convert.ToDateTime(perpDate));
                        nextCouponDays = getAccrualDays(Convert.ToDateTime(settlementDate),
                                Convert.ToDateTime(nextCouponDate),
                                 basis,
                                Convert.ToDateTime(perpDate));
                    }
                    // Only floating, fixed floating and floating rate note bonds load the yield
                    // curve named in Curve_Name. For other coupon types, tenorRateArr and
                    // tempDayArr stay null when they are passed on.
                    if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                    {
                        DataTable dtTenorYCRate = new DataTable();
                        dtTenorYCRate.TableName = "Tenor Rate";
                        dtTenorYCRate = oDBFunctions.GetYCTenorDaysandMidRate(dtBondData.Rows[0]["Curve_Name"].ToString());
                        if (dtTenorYCRate != null)
                        {
                            // tenorRateArr receives each curve point's YCTenorDays, and tempDayArr
                            // receives its YCRateMid. Both arrays are sized by the number of bond
                            // data rows, and the loop reads that many curve rows.
                            Array.Resize(ref tenorRateArr, dtBondData.Rows.Count);
                            Array.Resize(ref tempDayArr, dtBondData.Rows.Count);
                            for (int i = 0; i < dtBondData.Rows.Count; i++)
                            {
                                tenorRateArr[i] = Convert.ToDouble(dtTenorYCRate.Rows[i]["YCTenorDays"]);
                                tempDayArr[i] = Convert.ToDouble(dtTenorYCRate.Rows[i]["YCRateMid"]);
                            }
                        }
                    }
                    int i0;
                    double[] timeSpans1;
                    double[] timeSpansGCM = null;
                    DataTable dtRuleMasterEvent = new DataTable();
                    dtRuleMasterEvent.TableName = "Call Back";
                    DataTable dtRuleMasterAmortizing = new DataTable();
                    dtRuleMasterAmortizing.TableName = "Amortizing Schedule";
                    string nextPayDate = string.Empty;
                    double[] tempAmmortizingRate = null;
                    // When the product has no schedule rows, none of the per-period arrays are
                    // built. timeSpans0, tempRateArr, timeSpansGCM and timeArr then stay null when
                    // they are passed to the yield calls.
                    dtRuleSchedule = oDBFunctions.GetRuleMasterAndSchedule(productID);
                    if (dtRuleSchedule.Rows.Count > 0)
                    {
                        // Coupon periods that start on or after the last coupon date are copied
                        // into dtRuleMaster and dtFilteredDaysRates. Clone copies only the schema,
                        // so both tables start empty and receive identical rows. The date is
                        // spliced into the filter text, so its format must be one that the column
                        // comparison in DataTable.Select accepts.
                        DataRow[] drSchedule = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "'");
                        dtRuleMaster = dtRuleSchedule.Clone();
                        dtFilteredDaysRates = dtRuleSchedule.Clone();
                        foreach (DataRow drHeader in drSchedule)
                        {
                            dtRuleMaster.Rows.Add(drHeader.ItemArray);
                            dtRuleMaster.AcceptChanges();
                            dtFilteredDaysRates.Rows.Add(drHeader.ItemArray);
                            dtFilteredDaysRates.AcceptChanges();
                        }
                        // Pay Cash Flow rows on or after the last coupon date form the amortizing
                        // schedule, and arrAmortizingRate is sized to match it. Without such rows,
                        // arrAmortizingRate, tempAmmortizingRate and timeSpansGCM are sized to the
                        // coupon rows instead.
                        if (dtRuleSchedule.Select("Event= 'Pay Cash Flow' AND [Period Start Date] >= '" + lastCouponDate + "'").Length != 0)
                        {
                            DataRow[] drSchedule1 = dtRuleSchedule.Select("Event= 'Pay Cash Flow' AND [Period Start Date] >= '" + lastCouponDate + "'");
                            dtRuleMasterAmortizing = dtRuleSchedule.Clone();
                            foreach (DataRow drHeader in drSchedule1)
                            {
                                dtRuleMasterAmortizing.Rows.Add(drHeader.ItemArray);
                                dtRuleMasterAmortizing.AcceptChanges();
                            }
                            Array.Resize(ref arrAmortizingRate, dtRuleMasterAmortizing.Rows.Count);
                        }
                        else
                        {
                            Array.Resize(ref arrAmortizingRate, dtRuleMaster.Rows.Count);
                            Array.Resize(ref tempAmmortizingRate, dtRuleMaster.Rows.Count);
                            Array.Resize(ref timeSpansGCM, dtRuleMaster.Rows.Count);
                        }
                        // timeSpansGCM gets one entry per coupon period, indexed like the
                        // dtRuleMaster rows.
                        for (i0 = 0; i0 < dtRuleMaster.Rows.Count; i0++)
                        {
                            // An empty RS_Misc3 takes the bond's coupons per year; otherwise it holds
                            // the number itself.
                            if (dtRuleMaster.Rows[i0]["RS_Misc3"].ToString() == "")
                            {
                                timeSpansGCM[i0] = couponDaysinAYear;
                            }
                            else
                            {
                                // Convert.ToInt32 on the cell throws when RS_Misc3 holds text that
                                // is not a whole number.
                                timeSpansGCM[i0] = Convert.ToInt32(dtRuleMaster.Rows[i0]["RS_Misc3"]);
                            }
                        }
                        // timeArr gets one slot per filtered coupon period and is filled in the
                        // BUY or SELL branch.
                        Array.Resize(ref timeArr, dtFilteredDaysRates.Rows.Count);
                        // callDays defaults to 30. nextPayDate is the server date plus that many
                        // days, kept as a string and parsed again wherever it is compared; a
                        // callDays of "45" puts it 45 days past the server date.
                        callDays = callDays == "" ? "30" : callDays;
                        tempDate =
                            PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName).GetServerDateTime();
                        tempDate = tempDate.AddDays(Convert.ToDouble(callDays));
                        nextPayDate = tempDate.ToString();
                        // With callableBondValueConfig N, the schedule is cut at nextPayDate when
                        // a call type is set and nextPayDate falls before nextPutCallDate. The
                        // result is a single period from the last coupon to nextPayDate, with
                        // nextCouponDays measured from settlement to nextPayDate.
                        if (callableBondValueConfig == "N")
                        {
                            // An empty callType or the sentinel date means no call. Short-circuit
                            // evaluation then skips the date comparison, so nextPutCallDate is
                            // parsed only when a call type is present.
                            if (callType != "" && callType != "01-Jan-1900" && Convert.ToDateTime(nextPayDate) < Convert.ToDateTime(nextPutCallDate))
                            {
                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    Array.Resize(ref tempRateArr, 1);
                                    Array.Resize(ref timeSpans0, 1);
                                    nextCouponDays = getAccrualDays(Convert.ToDateTime(settlementDate),
                                                                    Convert.ToDateTime(nextPayDate),
                                                                    basis,
                                                                    Convert.ToDateTime(perpDate)
                                                                    );
                                    timeSpans0[0] = getAccrualDays(Convert.ToDateTime(lastCouponDate),
                                                                Convert.ToDateTime(nextPayDate),
                                                                basis,
                                                                Convert.ToDateTime(perpDate)
                                                                );
                                    //set the current coupon rate to the rate at Call
                                    if (dtBondData.Rows[0]["CouponType"].ToString() == "FIXED")
                                    {
                                        // The single coupon amount is the first schedule row's
                                        // RS_Misc2 rate applied to face value: 5 on a face of 1000
                                        // gives 50. This comparison is case-sensitive, unlike the
                                        // upper-cased checks elsewhere, and other coupon types
                                        // leave tempRateArr[0] at 0.
                                        tempRateArr[0] = Convert.ToDouble(dtRuleSchedule.Rows[0]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                    }
                                }
                            }
                            else
                            {
                                // Without the call cut-off, every remaining coupon period gets its
                                // own span from period start to period end, and fixed bonds get a
                                // coupon amount for each period.
                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    Array.Resize(ref timeSpans0, dtRuleMaster.Rows.Count);
                                    Array.Resize(ref tempRateArr, dtRuleMaster.Rows.Count);
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        timeSpans0[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]),
                                                                Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]),
                                                                basis,
                                                                Convert.ToDateTime(perpDate)
                                                                );
                                        if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {

                                            tempRateArr[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                        }
                                    }
                                    // When a Pay Cash Flow schedule exists, amortizing rates are
                                    // taken from RS_Misc2 unscaled, as a percentage rather than a
                                    // cash amount. Otherwise each coupon row's rate is set to 0.
                                    // Both cases apply only to fixed bonds.
                                    if (dtRuleMasterAmortizing != null && dtRuleMasterAmortizing.Rows.Count > 0)
                                    {
                                        for (int i = 0; i < dtRuleMasterAmortizing.Rows.Count; i++)
                                        {
                                            if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                            {
                                                arrAmortizingRate[i] = Convert.ToDouble(dtRuleMasterAmortizing.Rows[i]["RS_Misc2"]);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                        {
                                            if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                            {
                                                arrAmortizingRate[i] = 0;
                                            }
                                        }
                                    }
                                    timeSpans1 = new double[timeSpans0.Length];
                                    if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                                    {
                                        timeSpans1 = timeSpans0;
                                        calculateForwardCouponRates(tenorRateArr, tempDayArr, timeSpans1, totalDays, totalCouponRate,
                                            Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref tempRateArr, Convert.ToDouble(assumedRate));
                                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                        {
                                            tempRateArr[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                        }
                                    }
                                }
                            }
                        }
                        else if (dtRuleMaster.Rows.Count > 0)
                        {
                            // When callableBondValueConfig is not N, spans and fixed coupon
                            // amounts are built for every coupon row, with no cut-off at a call.
                            for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                            {
                                timeSpans0[i] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]),
                                                            Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]),
                                                            basis,
                                                            Convert.ToDateTime(perpDate
                                                            ));
                                if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                {
                                    for (int i00 = 0; i00 < dtRuleMaster.Rows.Count; i00++)
                                    {
                                        tempRateArr[i00] = Convert.ToDouble(dtRuleMaster.Rows[i00]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                    }
                                }
                            }
                            // This applies the same amortizing rule as the callable branch above.
                            if (dtRuleMasterAmortizing != null && dtRuleMasterAmortizing.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtRuleMasterAmortizing.Rows.Count; i++)
                                {
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                    {
                                        arrAmortizingRate[i] = Convert.ToDouble(dtRuleMasterAmortizing.Rows[i]["RS_Misc2"]);
                                    }
                                }
                            }
                            else
                            {
                                for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                {
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                    {
                                        arrAmortizingRate[i] = 0;
                                    }
                                }
                            }
                            timeSpans1 = new double[timeSpans0.Length];
                            // Floating bonds first run calculateAssumedRefixCouponRates with the
                            // whole-number days from the last coupon to settlement. repoRate and
                            // assumedRate are passed by reference, so the forward-rate call that
                            // follows reads any assumedRate that the refix step writes.
                            if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                            {
                                timeSpans1 = timeSpans0;
                                calculateAssumedRefixCouponRates(tenorRateArr, tempDayArr, timeSpans1,
                                    Convert
                                    .ToInt32(getAccrualDays(Convert.ToDateTime(lastCouponDate),
                                    Convert.ToDateTime(settlementDate),
                                    basis,
                                    Convert.ToDateTime(perpDate)
                                    )),
                                    ref repoRate,
                                    ref assumedRate);
                                calculateForwardCouponRates(tenorRateArr, tempDayArr, timeSpans1, totalDays,
                                    totalCouponRate,
                                    Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]),
                                    ref tempRateArr,
                                    Convert.ToDouble(assumedRate)
                                    );
                            }
                            else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING")
                            {
                                // Fixed floating bonds copy the spans into timeSpans1 and use each
                                // row's RS_Misc2, scaled to face value, as the coupon amount.
                                System.Array.Resize(ref timeSpans1, timeSpans0.Length);
                                for (int n2 = 0; n2 < timeSpans0.Length; n2++)
                                {
                                    timeSpans1[n2] = timeSpans0[n2];
                                    tempRateArr[n2] = Convert.ToDouble(dtRuleMaster.Rows[n2]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                }
                            }
                        }
                    }
                    // In a customer buy, the price is the market ask plus the margin; from it come
                    // the market yield, dirty price, accrued interest, costs, yield to call and a
                    // second schedule-based yield. Any side other than BUY or SELL skips both
                    // branches and goes straight to the yield summary, using the fields as they
                    // stand.
                    if (customerBuySell.ToUpper() == "BUY")
                    {
                        if (dtFilteredDaysRates.Rows.Count > 0)
                        {
                            // timeArr holds the span of each filtered coupon period.
                            // Convert.ToInt32 rounds a fractional result to the nearest whole
                            // number, with halves going to even.
                            for (int n2 = 0; n2 < dtFilteredDaysRates.Rows.Count; n2++)
                            {
                                timeArr[n2] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtFilteredDaysRates.Rows[n2]["Period Start Date"]),
                                    Convert.ToDateTime(dtFilteredDaysRates.Rows[n2]["Period End Date"]),
                                    basis, Convert.ToDateTime(perpDate)));
                            }
                        }
                        // CustcleanPrice is read as it stands in the field, since nothing earlier
                        // in this method sets it. A limit order backs the market price out of it:
                        // 101 with a 1 percent spread gives 101 / 1.01 = 100. A market order marks
                        // the market price up instead: 100 with a 0.5 spread gives 100.5, rounded
                        // by Math.Round's default to-even rule.
                        if (orderType.ToUpper().Trim() == "LIMIT ORDER")
                        {
                            limitMarketPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + ((marginSpread) * 0.01)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 + ((marginSpread) * 0.01)), Convert.ToInt32(displayDecimalRounding));
                        }
                        // The unscaled prices are saved for the output before MarketcleanPrice is
                        // turned into a percentage of face value; 980 on a face of 1000 becomes
                        // 98.
                        customerCleanPrice = CustcleanPrice;
                        marketPrice = MarketcleanPrice;
                        MarketcleanPrice = Convert.ToDouble(MarketcleanPrice) / Convert.ToDouble(faceValue) * 100;
                        // marketYield comes from A360365Yield over the coupon spans and amounts.
                        // dirtyPrice is passed by reference, and whatever value it holds after the
                        // call is rounded, stored as MarketDirtyPrice and used for accrued
                        // interest.
                        marketYield = A360365Yield(timeSpans0, Convert.ToInt32(nextCouponDays), tempRateArr, timeSpansGCM, Convert.ToInt32(fTotalDays), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(faceValue), ISCORPCUSTBONDS);
                        dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        MarketDirtyPrice = dirtyPrice;
                        // Accrued interest per bond is the difference between that dirty price and
                        // the unscaled market price. customerPrice adds it to the customer clean
                        // price and rounds to 2 places.
                        AI_Per_Bond = (dirtyPrice - marketPrice);
                        customerPrice = Math.Round(CustcleanPrice + AI_Per_Bond, 2);
                        // This scales per-bond accrued interest to the nominal: 0.5 per face of
                        // 100 on a nominal of 1,000,000 gives 5,000 before rounding.
                        accruedInterestAmount = Math.Round((AI_Per_Bond * nominalAmount) / Convert.ToDouble(faceValue), Convert.ToInt32(displayDecimalRounding_Qty), MidpointRounding.AwayFromZero);
                        if (orderType.ToUpper() == "LIMIT ORDER")
                        {
                            // The per-bond margin is the spread percent of the price, times face
                            // over 100: spread 1, price 100 and face 100 give 0.01 * 100 * 1 = 1.
                            // The limit variant rounds away from zero, and the market variant is
                            // left unrounded.
                            marginValue = Math.Round((Convert.ToDouble(marginSpread) / 100) * limitMarketPrice * (Convert.ToDouble(faceValue) / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            marginValue = ((Convert.ToDouble(marginSpread) / 100) * marketPrice) * (Convert.ToDouble(faceValue) / 100);
                        }
                        // Preference shares recompute accrued interest from face value, coupon
                        // rate and the days from worstPriceDate to settlement. They also take the
                        // market clean price from the customer clean price, as a percentage of
                        // face value.
                        if (templateName.ToUpper() == "PREFSHARE")
                        {
                            span = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(worstPriceDate);
                            AI_Per_Bond = Math.Round(
                               (Convert.ToDouble(faceValue) * totalCouponRate) * (span.Days / Convert.ToDouble(basis)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            accruedInterestAmount = Math.Round((AI_Per_Bond * nominalAmount) / Convert.ToDouble(faceValue), Convert.ToInt32(qtyRoundingDigits), MidpointRounding.AwayFromZero);
                            MarketcleanPrice = (CustcleanPrice) * 100 / Convert.ToDouble(faceValue);
                            // Once the last put or call date is before settlement, the first
                            // coupon amount is set to 0 for the yield calls that follow.
                            if (Convert.ToDateTime(lastPutorCallDate) < Convert.ToDateTime(settlementDate))
                            {
                                tempRateArr[0] = 0;
                            }
                        }
                        else
                        {
                            // For other templates, MarketcleanPrice simply takes the customer
                            // clean price, so from here on the field no longer holds the market
                            // price.
                            MarketcleanPrice = CustcleanPrice;
                        }
                        // bankCost is the nominal times the dirty price, divided by DOFC, which
                        // still holds the face value string set earlier.
                        bankCost = nominalAmount * dirtyPrice / Convert.ToDouble(DOFC);
                        // This yield uses timeArr, the filtered coupon spans, rather than
                        // timeSpans0, and prices off the customer clean price. Rounded, it becomes
                        // customerYield, which fills the YTM column.
                        bidYield = A360365Yield(timeArr, Convert
                        .ToInt32(nextCouponDays), tempRateArr, timeSpansGCM, Convert.ToInt32(fTotalDays), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(faceValue), ISCORPCUSTBONDS);
                        customerYield = Math.Round(bidYield, Convert.ToInt32(rounding), MidpointRounding.AwayFromZero);
                        // Nominal 10,000 at a customer clean price of 101 gives 10,100, plus the
                        // accrued amount.
                        customerCost = (nominalAmount * customerCleanPrice) / 100 + accruedInterestAmount;
                        // marginAmount scales the per-bond margin to the nominal and rounds it to
                        // 2 places.
                        marginAmount = Math.Round((marginValue * nominalAmount) / Convert.ToDouble(faceValue), 2);
                        // An empty next put or call date becomes the sentinel date, so the date
                        // checks below can parse it and treat it as no call.
                        if (nextPutCallDate == "")
                        {
                            nextPutCallDate = "01-Jan-1900";
                        }
                        if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE"))
                        {
                            discountMargin = Math.Round(discountMargin, 5);
                        }
                        // Yield to call runs only for a real call. The formatted date must differ
                        // from the sentinel in both its four-digit and two-digit year forms, and
                        // the call price must be non-empty and not "0".
                        if (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextPutCallDate)) != "01-Jan-1900" && PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextPutCallDate)) != "01-Jan-00" && nextPutorCallPrice != "0" && nextPutorCallPrice != "")
                        {
                            //Call Yield
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextPutCallDate + "'  ").Length != 0)
                            {
                                // tempNextPutDate keeps the first call date, because
                                // nextPutCallDate is overwritten with each boundary's payment date
                                // inside the loop.
                                string tempNextPutDate = nextPutCallDate;
                                // One yield slot is made for each CALLBACK row paid on or after
                                // the last coupon date.
                                double[] yfCallable = new double[dtRuleSchedule.Select("Event= 'CALLBACK' AND [Payment Date] >= '" + lastCouponDate + "' ").Length];
                                DataTable dtCallBoundary = new DataTable();
                                dtCallBoundary.TableName = "Callable Rule Schedule";
                                dtCallBoundary = dtRuleSchedule.Clone();
                                // Call boundaries are the CALLBACK rows whose payment date is on
                                // or after the current server date, written as text into the
                                // filter.
                                foreach (DataRow drHeader1 in dtRuleSchedule.Select("Event= 'CALLBACK' AND [Payment Date] >= '" + PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName).GetServerDateTime().ToString() + "'"))
                                {
                                    dtCallBoundary.Rows.Add(drHeader1.ItemArray);
                                    dtCallBoundary.AcceptChanges();
                                }
                                // For each call boundary, the coupon periods up to its payment
                                // date replace dtRuleMaster, and a yield is computed as if the
                                // bond were redeemed on that date. After the loop, nextPutCallDate
                                // holds the last boundary's payment date, which the YTN output
                                // check reads.
                                for (int i = 0; i < dtCallBoundary.Rows.Count; i++)
                                {
                                    DataRow[] drSchedule1 = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(dtCallBoundary.Rows[i]["Payment Date"])) + "'  ");
                                    dtRuleMaster = dtRuleSchedule.Clone();
                                    foreach (DataRow drHeader in drSchedule1)
                                    {
                                        dtRuleMaster.Rows.Add(drHeader.ItemArray);
                                        dtRuleMaster.AcceptChanges();
                                    }
                                    nextPutCallDate = dtCallBoundary.Rows[i]["Payment Date"].ToString();
                                    Array.Resize(ref timeSpans0, dtRuleMaster.Rows.Count);
                                    // Spans are computed for each period and rounded to whole
                                    // numbers. When the last period does not end on the call date,
                                    // its entry is replaced by the span from that period's end to
                                    // the call date.
                                    for (int n2 = 0; n2 < dtRuleMaster.Rows.Count; n2++)
                                    {
                                        timeSpans0[n2] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[n2]["Period Start Date"]),
                                                        Convert.ToDateTime(dtRuleMaster.Rows[n2]["Period End Date"]),
                                                        basis, Convert.ToDateTime(perpDate)));
                                    }
                                    if (Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"])
                                        != Convert.ToDateTime(nextPutCallDate))
                                    {
                                        Array.Resize(ref timeSpans0, dtRuleMaster.Rows.Count);
                                        timeSpans0[dtRuleMaster.Rows.Count - 1] = Convert.ToInt32(getAccrualDays(
                                            Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"]),
                                            Convert.ToDateTime(nextPutCallDate), basis, Convert.ToDateTime(perpDate)));
                                    }
                                    // timeSpansGCM is resized to match the spans, and its last
                                    // entry takes the first row's RS_Misc3. Array.Resize keeps the
                                    // earlier entries and zero-fills any new ones.
                                    Array.Resize(ref timeSpansGCM, timeSpans0.Length);
                                    timeSpansGCM[timeSpans0.Length - 1] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                                    perpDate = (bondMaturity == "" ? "29-Jan-2049" : perpDate = bondMaturity);
                                    double callablePriceFIxed000 = 0;
                                    // Preference shares price off the customer clean price as a
                                    // percentage of face value. Once the last put or call date is
                                    // before settlement, they also drop the first coupon amount.
                                    if (templateName == "PREFSHARE")
                                    {
                                        MarketcleanPrice = CustcleanPrice * 100 / Convert.ToDouble(faceValue);
                                        if (callableBondValueConfig == "N")
                                        {
                                            callablePriceFIxed000 = Convert.ToDouble(prevcallType) * 100 / Convert.ToDouble(faceValue);
                                        }
                                        if (callableBondValueConfig.ToUpper() == "N")
                                        {
                                            callablePriceFIxed000 = callablePriceFIxed000 * 100 / Convert.ToDouble(faceValue);
                                        }
                                        if (Convert.ToDateTime(lastPutorCallDate) < Convert.ToDateTime(settlementDate))
                                        {
                                            tempRateArr[0] = 0;
                                        }
                                    }
                                    else
                                    {
                                        callablePriceFIxed000 = prevcallType == "" ? 0 : Convert.ToDouble(prevcallType);
                                    }
                                    // timeSpans1 is rebuilt for each boundary. Floating bonds then
                                    // point it at timeSpans0, so both helpers work on the same
                                    // array.
                                    timeSpans1 = null;
                                    Array.Resize(ref timeSpans1, timeSpans0.Length);
                                    // In this loop, forward rates are computed before
                                    // calculateAssumedRefixCouponRates, so they use the
                                    // assumedRate as it stands. Any value the refix step writes to
                                    // assumedRate or repoRate is seen by the next boundary and by
                                    // later calls.
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING"
                                        | dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE")
                                    {
                                        timeSpans1 = timeSpans0;
                                        calculateForwardCouponRates(tenorRateArr, tempDayArr, timeSpans1, Convert.ToDouble(totalDays),
                                            Convert.ToDouble(totalCouponRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"].ToString()),
                                            ref tempRateArr, Convert.ToDouble(assumedRate));
                                        calculateAssumedRefixCouponRates(tenorRateArr, tempDayArr, timeSpans1,
                                            Convert.ToDouble(getAccrualDays(Convert.ToDateTime(lastCouponDate),
                                            Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                    }
                                    else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED FLOATING")
                                    {
                                        // Fixed floating bonds take RS_Misc2 as it stands for each
                                        // period. When the last period ends away from the call
                                        // date, the last entry is replaced by RS_Misc2 scaled to
                                        // face value.
                                        Array.Resize(ref timeSpans1, timeSpans0.Length);
                                        Array.Resize(ref tempRateArr, dtRuleMaster.Rows.Count);
                                        for (int n2 = 0; n2 < dtRuleMaster.Rows.Count; n2++)
                                        {
                                            tempRateArr[n2] = Convert.ToDouble(dtRuleMaster.Rows[n2]["RS_Misc2"]);
                                        }
                                        if (Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"])
                                            != Convert.ToDateTime(nextPutCallDate))
                                        {
                                            Array.Resize(ref tempRateArr, dtRuleMaster.Rows.Count);
                                            tempRateArr[dtRuleMaster.Rows.Count - 1] = Convert.ToDouble(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                        }
                                    }
                                    else
                                    {
                                        // Other coupon types get RS_Misc2 scaled to face value for
                                        // each period, falling back to the first row when there
                                        // are more spans than rows. Every timeSpansGCM entry is
                                        // set from the first row's RS_Misc3.
                                        Array.Resize(ref tempRateArr, timeSpans0.Length);
                                        for (int n2 = 0; n2 < timeSpans0.Length; n2++)
                                        {
                                            if (timeSpans0.Length > dtRuleMaster.Rows.Count)
                                            {
                                                tempRateArr[n2] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                            }
                                            else
                                            {
                                                tempRateArr[n2] = Convert.ToDouble(dtRuleMaster.Rows[n2]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                            }
                                            timeSpansGCM[n2] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                                        }
                                    }
                                    // With callableBondValueConfig N, the yield is rounded to the
                                    // rounding digits. Otherwise it is rounded only for the
                                    // boundary that matches the first call date.
                                    if (callableBondValueConfig.ToUpper() == "N")
                                    {
                                        if (callType != "" && PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(callType)) != "01-Jan-1900" &&
                                            Convert.ToDateTime(nextPayDate) != Convert.ToDateTime(nextPutCallDate))
                                        {
                                            bidYield = Math.Round(A360365Yield(timeSpans0, Convert.ToInt32(nextCouponDays), tempRateArr,
                                                            timeSpansGCM,
                                                            Convert.ToInt32(fTotalDays), ref MarketcleanPrice, ref dirtyPrice,
                                                            Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(faceValue), ISCORPCUSTBONDS),
                                                            Convert.ToInt32(rounding), MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            bidYield = Math.Round(A360365Yield(timeSpans0, Convert.ToInt32(nextCouponDays), tempRateArr, timeSpansGCM,
                                                Convert.ToInt32(fTotalDays), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(faceValue), ISCORPCUSTBONDS),
                                                Convert.ToInt32(rounding), MidpointRounding.AwayFromZero);
                                        }
                                    }
                                    else
                                    {
                                        bidYield = A360365Yield(timeSpans0, Convert.ToInt32(nextCouponDays), tempRateArr, timeSpansGCM, Convert.ToInt32(fTotalDays), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(faceValue), ISCORPCUSTBONDS);
                                        if (Convert.ToDateTime(tempNextPutDate) == Convert.ToDateTime(nextPutCallDate))
                                        {
                                            bidYield = Math.Round(bidYield, Convert.ToInt32(rounding), MidpointRounding.AwayFromZero);
                                        }
                                    }
                                    // yfCallable[i] is the yield for boundary i, and the smallest
                                    // one, rounded, becomes YTWCallable: yields of 4.2 and 3.9
                                    // give 3.9.
                                    yfCallable[i] = bidYield;
                                }
                                YTWCallable = Math.Round(yfCallable.Min(), Convert.ToInt32(rounding), MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                bidYield = 0;
                            }
                        }
                        else
                        {
                            // With no usable call, YTCtext becomes NA, which makes the Yield
                            // column show NA.
                            YTCtext = "NA";
                        }
                        {
                            // This is a second schedule-based yield, cut at the date held in
                            // nextPutorCallText. Coupon periods from the last coupon up to that
                            // date give the spans, and the result lands in bidYield.
                            if (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextPutorCallText)) != "01-Jan-1900")
                            {
                                if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextPutorCallText + "'  ").Length != 0)
                                {
                                    DataRow[] drSchedule = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextPutorCallText + "'  ");
                                    dtRuleMaster = dtRuleSchedule.Clone();
                                    foreach (DataRow drHeader in drSchedule)
                                    {
                                        dtRuleMaster.Rows.Add(drHeader.ItemArray);
                                        dtRuleMaster.AcceptChanges();
                                    }
                                    Array.Resize(ref timeSpans0, dtRuleMaster.Rows.Count);
                                    if (bondMaturity == "")
                                    {
                                        perpDate = "29-Jan-2049";
                                    }
                                    else
                                    {
                                        perpDate = bondMaturity;
                                    }
                                    if (dtRuleMaster.Rows.Count > 0)
                                    {
                                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                        {
                                            timeSpans0[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]),
                                                                    Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]),
                                                                    basis, Convert.ToDateTime(perpDate)));
                                        }
                                    }
                                    {
                                        timeSpans1 = new double[timeSpans0.Length];
                                        if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING"
                                        | dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE")
                                        {
                                            timeSpans1 = timeSpans0;
                                            calculateForwardCouponRates(tenorRateArr, tempDayArr, timeSpans1,
                                                Convert.ToDouble(totalDays),
                                                Convert.ToDouble(totalCouponRate),
                                                Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"].ToString()),
                                                ref tempRateArr, Convert.ToDouble(assumedRate));
                                            calculateAssumedRefixCouponRates(tenorRateArr, tempDayArr, timeSpans1,
                                               Convert.ToDouble(getAccrualDays(Convert.ToDateTime(lastCouponDate),
                                               Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                        }
                                        else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED FLOATING")
                                        {
                                            // For fixed floating bonds, the spans of periods whose
                                            // coupon_Type is FIXED are zeroed in timeSpans1.
                                            // calculateForwardCouponRatesForFixedFloatingCouponBond
                                            // therefore gets non-zero spans only for floating
                                            // periods.
                                            Array.Resize(ref timeSpans1, timeSpans0.Length);
                                            for (int i = 0; i < timeSpans0.Length; i++)
                                            {
                                                if (dtRuleMaster.Rows[i]["coupon_Type"].ToString().ToUpper() == "FIXED")
                                                {
                                                    timeSpans1[i] = 0;
                                                }
                                                else
                                                {
                                                    timeSpans1[i] = timeSpans0[i];
                                                }
                                            }
                                            calculateForwardCouponRatesForFixedFloatingCouponBond(
                                                tenorRateArr,
                                                tempDayArr,
                                                timeSpans1,
                                                totalCouponRate,
                                                "FLOATING",
                                                Convert.ToDouble(assumedRate),
                                                Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]),
                                                ref tempRateArr);
                                        }
                                        // This yield prices off the customer clean price and is
                                        // rounded away from zero to the rounding digits.
                                        bidYield = Math.Round(A360365Yield(timeSpans0,
                                                                                                     Convert.ToInt32(nextCouponDays),
                                                                                                     tempRateArr,
                                                                                                     timeSpansGCM,
                                                                                                     Convert.ToInt32(fTotalDays),
                                                                                                     ref CustcleanPrice,
                                                                                                     ref dirtyPrice,
                                                                                                     Convert.ToInt32(totalDays
                                                                                                     ),
                                                                                                     Convert.ToInt32(rounding),
                                                                                                     Convert.ToDouble(faceValue),
                                                                                                     ISCORPCUSTBONDS
                                                                                                     ),
                                                    Convert.ToInt32(rounding),
                                                    MidpointRounding.AwayFromZero
                                                    );
                                    }
                                }
                                else
                                {
                                    // With no coupon periods before the cut-off date, or with a
                                    // sentinel date, bidYield is 0.
                                    bidYield = 0;
                                }
                            }
                            else
                            {
                                bidYield = 0;
                            }
                        }
                    }
                    else if (customerBuySell.ToUpper() == "SELL")
                    {
                        // In a customer sell, the price is the market bid less the margin. The
                        // limit and market order rules mirror the BUY branch, with a minus sign in
                        // place of the plus.
                        if (dtFilteredDaysRates.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtFilteredDaysRates.Rows.Count; i++)
                            {
                                timeArr[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtFilteredDaysRates.Rows[i]["Period Start Date"]),
                                    Convert.ToDateTime(dtFilteredDaysRates.Rows[i]["Period End Date"]),
                                    basis, Convert.ToDateTime(perpDate)));
                            }
                        }
                        if (orderType.ToUpper().Trim() == "LIMIT ORDER")
                        {
                            // Inside the SELL branch the BUY test cannot pass, so the divisor is 1
                            // minus the spread: 99 with a 1 percent spread gives 99 / 0.99 = 100.
                            if (customerBuySell.ToString().ToUpper() == "BUY")
                            {
                                limitMarketPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 + ((marginSpread) * 0.01)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                limitMarketPrice = Math.Round(Convert.ToDouble(CustcleanPrice) / (1 - ((marginSpread) * 0.01)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            // A market order of 100 with a 1 percent spread gives 99, rounded by
                            // Math.Round's default to-even rule.
                            CustcleanPrice = Math.Round(Convert.ToDouble(MarketcleanPrice) * (1 - ((marginSpread) * 0.01)), Convert.ToInt32(displayDecimalRounding));
                        }
                        dirtyPrice = Math.Round(MarketcleanPrice + accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        customerPrice = Math.Round(CustcleanPrice - accruedInterestAmount, 2, MidpointRounding.AwayFromZero);
                        // The unscaled prices are saved for the output. Unlike in BUY,
                        // MarketcleanPrice is not converted to a percentage of face value before
                        // the yield call.
                        customerCleanPrice = CustcleanPrice;
                        marketPrice = MarketcleanPrice;
                        bidYield = A360365Yield(timeSpans0, Convert.ToInt32(nextCouponDays), tempRateArr, timeSpansGCM, Convert.ToInt32(fTotalDays), ref MarketcleanPrice, ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(faceValue), ISCORPCUSTBONDS);
                        dirtyPrice = Math.Round(bidYield, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        // In this branch the names swap roles compared with BUY.
                        // accruedInterestAmount is the per-bond difference between dirty and
                        // market price, and AI_Per_Bond is that amount scaled to the nominal.
                        accruedInterestAmount = dirtyPrice - marketPrice;
                        AI_Per_Bond = Math.Round((nominalAmount * accruedInterestAmount) / Convert.ToDouble(faceValue), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        // marketYield is the market-side yield, rounded away from zero to the
                        // rounding digits.
                        marketYield = Math.Round(bidYield, Convert.ToInt32(rounding), MidpointRounding.AwayFromZero);
                        if (orderType.ToString().ToUpper() == "LIMIT ORDER")
                        {
                            marginValue = Math.Round((Convert.ToDouble(marginSpread) / 100) * limitMarketPrice * (Convert.ToDouble(faceValue) / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            marginValue = Math.Round(
                               (Convert.ToDouble(marginSpread) / 100) * marketPrice * (Convert.ToDouble(faceValue) / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        }
                        // Unlike in BUY, marginValue itself is scaled to the nominal and rounded
                        // to 2 places, so for sells the MarginPrice column holds a nominal amount.
                        marginValue = Math.Round(marginValue * nominalAmount / Convert.ToDouble(faceValue), 2);
                        marginAmount = marginValue;
                        // Here bankCost divides by faceValue rather than DOFC and is rounded to
                        // the display digits.
                        bankCost = Math.Round(nominalAmount * dirtyPrice / Convert.ToDouble(faceValue), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        customerPrice = Math.Round(CustcleanPrice + accruedInterestAmount, Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        if (bondMaturity == "")
                        {
                            if (Convert.ToDateTime(nextCouponDate) == Convert.ToDateTime(bondMaturity))
                            {
                                bidYield = A360365Yield(timeSpans0,
                                    Convert.ToInt32(nextCouponDays), tempRateArr, timeSpansGCM,
                                Convert.ToInt32(fTotalDays), ref CustcleanPrice,
                                ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(faceValue), ISCORPCUSTBONDS);
                                customerYield = Math.Round(bidYield, Convert.ToInt32(rounding));
                            }
                            else
                            {
                                bidYield = A360365Yield(timeSpans0,
                                    Convert.ToInt32(nextCouponDays), tempRateArr, timeSpansGCM,
                                Convert.ToInt32(fTotalDays), ref CustcleanPrice,
                                ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(faceValue), ISCORPCUSTBONDS);
                                customerYield = Math.Round(bidYield, Convert.ToInt32(rounding));
                            }
                        }
                        else
                        {
                            // customerYield is rounded with Math.Round's default to-even rule,
                            // unlike the away-from-zero rounding used for most other yields.
                            bidYield = A360365Yield(timeSpans0,
                                    Convert.ToInt32(nextCouponDays), tempRateArr, timeSpansGCM,
                                Convert.ToInt32(fTotalDays), ref CustcleanPrice,
                                ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(faceValue), ISCORPCUSTBONDS);
                            customerYield = Math.Round(bidYield, Convert.ToInt32(rounding));
                        }
                        // For sells, the cost adds AI_Per_Bond, which in this branch is the
                        // accrued interest scaled to the nominal.
                        customerCost = (nominalAmount * customerCleanPrice) / 100 + AI_Per_Bond;
                        if (nextPutCallDate == "")
                        {
                            nextPutCallDate = "01-Jan-1900";
                        }
                        // Floating sells divide the discount margin by 100, so 25 becomes 0.25;
                        // other coupon types set it to 0.
                        if ((dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING") || (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE"))
                        {
                            discountMargin = Math.Round(discountMargin / 100, 5);
                        }
                        else
                        {
                            discountMargin = 0;
                        }
                        // Yield to call for sells uses the same gate as BUY but computes a single
                        // yield to nextPutCallDate and stores it in YTC. In the argument where the
                        // other yield calls pass face value, it passes the put or call price
                        // instead.
                        if (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextPutCallDate)) != "01-Jan-1900" && PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextPutCallDate)) != "01-Jan-00" && nextPutorCallPrice != "0" && nextPutorCallPrice != "")
                        {
                            //Call Yield
                            if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextPutCallDate + "'  ").Length != 0)
                            {
                                DataRow[] drSchedule = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextPutCallDate + "'  ");
                                dtRuleMaster = dtRuleSchedule.Clone();
                                foreach (DataRow drHeader in drSchedule)
                                {
                                    dtRuleMaster.Rows.Add(drHeader.ItemArray);
                                    dtRuleMaster.AcceptChanges();
                                }
                                Array.Resize(ref timeSpans0, dtRuleMaster.Rows.Count);
                                for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                {
                                    timeSpans0[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]),
                                                    Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]),
                                                    basis, Convert.ToDateTime(perpDate)));
                                }
                                // When the last period does not end on the call date, its entry
                                // becomes the span from that period's start to the call date.
                                if (Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"])
                                        != Convert.ToDateTime(nextPutCallDate))
                                {
                                    Array.Resize(ref timeSpans0, dtRuleMaster.Rows.Count);
                                    timeSpans0[dtRuleMaster.Rows.Count - 1] = Convert.ToInt32(getAccrualDays(
                                        Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period Start Date"]),
                                        Convert.ToDateTime(nextPutCallDate), basis, Convert.ToDateTime(perpDate)));
                                }
                                Array.Resize(ref timeSpansGCM, timeSpans0.Length);
                                timeSpansGCM[timeSpans0.Length - 1] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                                perpDate = (bondMaturity == "" ? "29-Jan-2049" : bondMaturity);
                                // callablePriceFIxed000 comes from nextPutorCallPrice and
                                // nputPriceFIxed000 from prevcallType. For preference shares, both
                                // are turned into a percentage of face value, the put price only
                                // under callableBondValueConfig N.
                                double callablePriceFIxed000 = 0.00;
                                double nputPriceFIxed000 = 0.00;
                                if (templateName.ToUpper() == "PREFSHARE")
                                {
                                    MarketcleanPrice = CustcleanPrice * 100 / Convert.ToDouble(faceValue); callablePriceFIxed000 = nextPutorCallPrice == "" ? 0 : Convert.ToDouble(nextPutorCallPrice) * 100 / Convert.ToDouble(faceValue);
                                    if (callableBondValueConfig.ToUpper() == "N")
                                    {
                                        nputPriceFIxed000 = Convert.ToDouble(prevcallType) * 100 / Convert.ToDouble(faceValue);
                                    }
                                    if (Convert.ToDateTime(lastPutorCallDate) < Convert.ToDateTime(settlementDate))
                                    {
                                        tempRateArr[0] = 0;
                                    }
                                }
                                else
                                {
                                    nputPriceFIxed000 = prevcallType == "" ? 0 : Convert.ToDouble(prevcallType);
                                    callablePriceFIxed000 = nextPutorCallPrice == "" ? 0 : Convert.ToDouble(nextPutorCallPrice);
                                }
                                timeSpans1 = new double[timeSpans0.Length];
                                if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING"
                                        | dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE")
                                {
                                    timeSpans1 = timeSpans0;
                                    calculateForwardCouponRates(tenorRateArr,
                                        tempDayArr, timeSpans1,
                                        Convert.ToDouble(totalDays),
                                        Convert.ToDouble(totalCouponRate),
                                        Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"].ToString()
                                        ), ref tempRateArr, Convert.ToDouble(assumedRate));
                                    calculateAssumedRefixCouponRates(tenorRateArr, tempDayArr, timeSpans1,
                                        Convert.ToDouble(getAccrualDays(Convert.ToDateTime(lastCouponDate),
                                        Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                }
                                else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED FLOATING")
                                {
                                    // Fixed floating sells use RS_Misc2 unscaled for every period,
                                    // including the last.
                                    Array.Resize(ref timeSpans1, timeSpans0.Length);
                                    Array.Resize(ref tempRateArr, dtRuleMaster.Rows.Count);
                                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                    {
                                        tempRateArr[i] = Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"]);
                                    }
                                    if (Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"])
                                        != Convert.ToDateTime(nextPutCallDate))
                                    {
                                        Array.Resize(ref tempRateArr, dtRuleMaster.Rows.Count);
                                        tempRateArr[dtRuleMaster.Rows.Count - 1] = Convert.ToDouble(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["RS_Misc2"]);
                                    }
                                }
                                // With config N, the put price from prevcallType is used when a
                                // call type is set and nextPayDate is before the call date.
                                // Otherwise, and always when the config is not N, the call price
                                // is used.
                                if (callableBondValueConfig.ToUpper() == "N")
                                {
                                    if (callType != "" && PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(callType)) != "01-Jan-1900" &&
                                        Convert.ToDateTime(nextPayDate) < Convert.ToDateTime(nextPutCallDate))
                                    {
                                        bidYield = Math.Round(A360365Yield(timeSpans0, Convert.ToInt32(nextCouponDays), tempRateArr, timeSpansGCM,
                                            Convert.ToInt32(fTotalDays), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(nputPriceFIxed000), ISCORPCUSTBONDS),
                                            Convert.ToInt32(rounding),
                                            MidpointRounding.AwayFromZero);
                                        YTC = bidYield;
                                    }
                                    else
                                    {
                                        bidYield = Math.Round(A360365Yield(timeSpans0, Convert.ToInt32(nextCouponDays), tempRateArr, timeSpansGCM,
                                            Convert.ToInt32(fTotalDays), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(callablePriceFIxed000), ISCORPCUSTBONDS),
                                            Convert.ToInt32(rounding),
                                            MidpointRounding.AwayFromZero);
                                        YTC = bidYield;
                                    }
                                }
                                else
                                {
                                    bidYield = Math.Round(A360365Yield(timeSpans0, Convert.ToInt32(nextCouponDays), tempRateArr, timeSpansGCM,
                                            Convert.ToInt32(fTotalDays), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(totalDays), Convert.ToInt32(rounding), Convert.ToDouble(callablePriceFIxed000), ISCORPCUSTBONDS),
                                            Convert.ToInt32(rounding),
                                            MidpointRounding.AwayFromZero);
                                    YTC = bidYield;
                                }
                            }
                            else
                            { DOFC = "0"; }
                        }
                        else
                        {
                            // With no real call date or price, DOFC is set to "0" and YTCtext to
                            // NA, so the Yield column shows NA.
                            DOFC = "0";
                            YTCtext = "NA";
                        }

                        {
                            // When coupon periods exist up to the call, this block rebuilds
                            // dtRuleMaster and the spans up to nextPutorCallText. If the gate
                            // fails or no periods fall before the call, yieldToNextPar is 0, and a
                            // failed gate also marks YTN as NA.
                            if (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextPutCallDate)) != "01-Jan-1900" && PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextPutCallDate)) != "01-Jan-00" && nextPutorCallPrice != "0" && nextPutorCallPrice != "")
                            {
                                if (dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' AND [Period End Date] <= '" + nextPutCallDate + "'  ").Length != 0)
                                {
                                    DataRow[] drSchedule = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + nextPutorCallText + "'  ");
                                    dtRuleMaster = dtRuleSchedule.Clone();
                                    foreach (DataRow drHeader in drSchedule)
                                    {
                                        dtRuleMaster.Rows.Add(drHeader.ItemArray);
                                        dtRuleMaster.AcceptChanges();
                                    }
                                    Array.Resize(ref timeSpans0, dtRuleMaster.Rows.Count);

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
                                        for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                                        {
                                            timeSpans0[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]),
                                                                    Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]),
                                                                    basis, Convert.ToDateTime(perpDate)));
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
                    }
                    // currentYield is face value times coupon rate over the customer clean price:
                    // 100 * 5 / 100 = 5. A zero clean price gives an infinite or NaN double, which
                    // Math.Round passes through unchanged.
                    currentYield = Math.Round(Convert.ToDouble(faceValue) * totalCouponRate / customerCleanPrice, Convert.ToInt32(rounding), MidpointRounding.AwayFromZero);
                    // stripPrice removes accrued interest from the customer clean price. That
                    // accrued figure is scaled to the nominal after a BUY and is per bond after a
                    // SELL.
                    stripPrice = CustcleanPrice - accruedInterestAmount;
                    stripYield = 0;
                    if (templateName.ToUpper() == "PREFSHARE")
                    {
                        // Only preference shares get a strip yield: face times coupon rate over
                        // one percent of stripPrice, so face 100, rate 5 and strip price 100 give
                        // 500 / 1 = 500.
                        stripYield = Math.Round(Convert.ToDouble(faceValue) * totalCouponRate / (stripPrice * 0.01), Convert.ToInt32(rounding), MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        stripYield = 0;
                    }
                    {
                        // YTW receives YTC when it is non-zero, otherwise the customer yield; then
                        // the customer yield; then yieldToNextPar when it is non-zero, otherwise
                        // the customer yield. A zero here stands for a missing yield. The result
                        // is rounded with the default to-even rule and replaces any YTWCallable
                        // set during the call loop.
                        if (YTC != 0)
                        {
                            if (yieldToNextPar != 0)
                            {
                                yieldToWorstPar = Math.Round(YTW(YTC, customerYield, yieldToNextPar), Convert.ToInt32(rounding));
                                YTWCallable = yieldToWorstPar;
                            }
                            else
                            {
                                yieldToWorstPar = Math.Round(YTW(YTC, customerYield, customerYield), Convert.ToInt32(rounding));
                                YTWCallable = yieldToWorstPar;
                            }
                        }
                        else
                        {
                            if (yieldToNextPar != 0)
                            {
                                yieldToWorstPar = Math.Round(YTW(customerYield, customerYield, yieldToNextPar), Convert.ToInt32(rounding));
                                YTWCallable = yieldToWorstPar;
                            }
                            else
                            {
                                yieldToWorstPar = Math.Round(YTW(customerYield, customerYield, customerYield), Convert.ToInt32(rounding));
                                YTWCallable = yieldToWorstPar;
                            }
                        }
                    }
                }
                // The output table has 17 columns, all of the default string type, filled from the
                // fields and locals computed above.
                dtOut.Columns.Add("CustomerCleanPrice");
                dtOut.Columns.Add("MarketCleanPrice");
                dtOut.Columns.Add("MarketDirtyPrice");
                dtOut.Columns.Add("CurrentYield");
                dtOut.Columns.Add("YTW");
                dtOut.Columns.Add("Yield");
                dtOut.Columns.Add("CustomerCost");
                dtOut.Columns.Add("MarginSpread");
                dtOut.Columns.Add("MarginAmount");
                dtOut.Columns.Add("AccruedInterest");
                dtOut.Columns.Add("YTN");
                dtOut.Columns.Add("StripYield");
                dtOut.Columns.Add("YTM");
                dtOut.Columns.Add("MarketYield");
                dtOut.Columns.Add("ModifiedDuration");
                dtOut.Columns.Add("Convexity");
                dtOut.Columns.Add("MarginPrice");
                // Exactly one row is added, so the loop below runs once.
                dtOut.Rows.Add();
                dtOut.AcceptChanges();
                foreach (DataRow dr in dtOut.Rows)
                {
                    dr["CustomerCleanPrice"] = customerCleanPrice.ToString();//Customer price
                    dr["MarketCleanPrice"] = marketPrice.ToString(); // Market price
                    dr["MarketDirtyPrice"] = MarketDirtyPrice.ToString(); // Market dirty price
                    dr["CurrentYield"] = currentYield.ToString();
                    dr["YTW"] = YTWCallable.ToString();
                    // The Yield column shows YTC, or NA when YTCtext is NA.
                    dr["Yield"] = YTCtext == "NA" ? YTCtext : YTC.ToString();
                    dr["CustomerCost"] = customerCost.ToString();
                    dr["MarginSpread"] = marginSpread.ToString();
                    dr["MarginAmount"] = marginAmount.ToString();
                    dr["AccruedInterest"] = accruedInterestAmount.ToString();
                    // YTN shows NA when YTNtext is NA or when nextPutCallDate, once formatted, is
                    // the sentinel date. After a BUY with callable boundaries, the date tested
                    // here is the last boundary's payment date.
                    dr["YTN"] = (YTNtext == "NA") ||
                                (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(nextPutCallDate)) == "01-Jan-1900") ?
                                "NA" : yieldToNextPar.ToString();
                    // StripYield is NA for every template except PREFSHARE.
                    dr["StripYield"] = templateName.ToUpper() == "PREFSHARE" ? stripYield.ToString() : "NA";
                    dr["YTM"] = customerYield.ToString();
                    dr["CurrentYield"] = currentYield.ToString();
                    dr["MarketYield"] = marketYield.ToString();
                    // modifiedDuration and convexity are not computed in this method, so the
                    // output carries whatever values those fields hold.
                    dr["ModifiedDuration"] = modifiedDuration.ToString();
                    dr["Convexity"] = convexity.ToString();
                    dr["MarginPrice"] = marginValue.ToString();
                    dtOut.AcceptChanges();
                }
                // WriteXml writes the table into the StringWriter without an inline schema, and
                // that text is the return value.
                dtOut.WriteXml(strWriter);
                return strWriter.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block runs on the early empty return, on the normal return and on
                // exceptions alike, leaving oConfigs and oDBFunctions null on this instance.
                oConfigs = null;
                oDBFunctions = null;
                dtOut = null;
                strWriter = null;
            }
        }
    }
}
