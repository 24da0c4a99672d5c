/*
 * Prices or yields a comma-separated list of bonds for one entity. By default it solves for yield
 * from the input ask and bid prices; when solveFor is "PRICE" it solves for prices from the input
 * yields instead. For each ID it loads entity configuration and the bond's static row into shared
 * fields of the partial class, and checks the required bond fields, returning false with a warning
 * as soon as one is missing. It then resolves coupon dates from the stored row or the rule
 * schedule, maps day count and frequency to numbers, and builds cash-flow and accrual-day arrays
 * from the schedule. Ask figures are computed before bid figures. Prices are turned into
 * per-100-of-face values inside the loop and back into quote units at its end, and any exception
 * is logged and rethrown.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

using System;
using System.Data;


namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {

  
        /// <summary>
        /// Returns true once every ID has been processed, or false with outWarningMsg set at the
        /// first failed check. askPrice and bidPrice are read and written in the bond's quote
        /// units. askYield and bidYield are inputs when solving for price and outputs when solving
        /// for yield. The ref arguments are updated in place inside the loop, so a later ID starts
        /// from the values the previous one left, and the caller receives the last bond's results.
        /// </summary>
        private bool GetYieldForMultipleBonds(string strNoteMasterID, int EntityID, string _settlementDate, ref double askPrice, ref double bidPrice, ref double askYield, ref double bidYield, ref bool updateStatus, string solveFor, ref string outWarningMsg)
        {
          
            #region Decleration


            // The debug lines written through this logger record, for each bond in the loop, the
            // dates, conventions and inputs used, followed by the resulting yields or prices.
            Logger logger = InitializeLogger("BOND_CALCULATION", "Auto");
            logger.LogDebugMessage("CALCULATION STARTED");

            string[] _arrNoteMasterID = null;

            string strCashFlowInOut = string.Empty;
            string outDecimalRounding = string.Empty;
            double couponRate = 0;
            // This default is always replaced from the bond row before use, because a bond with no
            // Coupon_Frequency stops with a warning first.
            string couponFrequency = "SEMIANNUAL";
            double maginSpread = 0;

            // daysInYear keeps its current value when the basis matches no case in the day-count
            // switch. It is declared outside the loop, so a later bond with an unmatched basis
            // inherits the previous bond's value rather than 365.
            double daysInYear = 365;
            double daysInPeriod = 0;
            double marketPrice = 0;
            double askCleanPrice = 0;
            double bidCleanPrice = 0;

            int displayYieldDecimalRounding = 6;
            // decimalPlace holds the number of coupons per year (12, 4, 2 or 1), taken from the
            // coupon frequency. It divides the annual coupon in ACT/ACT accrual and fills every
            // slot of spotRateArr.
            int decimalPlace = 1;

            bool calcYield = true;
            #endregion

            try
            {
                // The single & operators evaluate every comparison, but the outcome matches &&
                // here. A call is rejected only when ask price, ask yield, bid price and bid yield
                // are all zero, so a call with one non-zero value passes.
                if ((askPrice == 0 & askYield == 0) & (bidPrice == 0 & bidYield == 0))
                {
                    outWarningMsg = "Please input correct price.";
                    return false;
                }

                // Only "PRICE", in any letter case, switches to solving for price. For example,
                // "price" gives calcYield false, while "YIELD" or an empty string gives true.
                calcYield = solveFor.ToString().ToUpper() == "PRICE" ? false : true;



                // Split keeps empty entries, such as those from "A,,B" or a trailing comma. For
                // such an entry templateName keeps its previous value and GetBondData is still
                // called with the empty ID.
                _arrNoteMasterID = strNoteMasterID.Split(',');


                for (int movenext = 0; movenext < _arrNoteMasterID.Length; movenext++)
                {
                    if (_arrNoteMasterID[movenext] != "") {
                        templateName = oDBFunctions.GetTemplateCodeFromNotemasterID(_arrNoteMasterID[movenext]);

                    }
                   
                    // The entity configuration is reloaded into class fields on every pass.
                    // EntityID does not change inside the loop, so every bond in the list is
                    // priced under the same settings.
                    callableBondValueConfig = oConfigs.GetCallableBondConfig(Convert.ToInt32(EntityID));
                    firstCouponDiscountConfig = oConfigs.GetFirstCouponDiscountConfig(Convert.ToInt32(EntityID));
                    firstCouponTypeConfig = oConfigs.GetFirstCouponTypeConfig(Convert.ToInt32(EntityID));
                    restCouponDiscountConfig = oConfigs.GetRestCouponDiscountConfig(Convert.ToInt32(EntityID));
                    nextCouponDiscountConfig = oConfigs.GetNextCouponDiscountConfig(Convert.ToInt32(EntityID));
                    SGDCaseConfig = oConfigs.GetSGDCaseConfig(Convert.ToInt32(EntityID));

                    advancedSpreadRulesConfig = oConfigs.GetAdvacnedSpreadRulesConfig(Convert.ToInt32(EntityID));
                    userGroupSpreadSetupConfig = oConfigs.GetUserGroupSpreadSetupConfig(Convert.ToInt32(EntityID));
                    ELNSpreadSetupConfig = oConfigs.GetELNSpreadSetupConfig(Convert.ToInt32(EntityID));

                    displayYieldDecimalRounding = oConfigs.GetDisplayYieldDecimalRoundingConfig(Convert.ToInt32(EntityID));
                    spreadPercentOfPriceConfig = oConfigs.UseSpreadFromInputConfig(Convert.ToInt32(EntityID));
                    useDefaultAsBankBaseCcy = oConfigs.GetBankBaseCcyConfig(Convert.ToInt32(EntityID));

                 
                   // Row 0 of this table supplies all the static bond data used below. An empty
                   // result makes Rows[0] throw, and the catch block logs and rethrows that
                   // exception.
                   dtBondData = oDBFunctions.GetBondData(_arrNoteMasterID[movenext],"","","","",templateName);
      


                    // productID is the key that GetNextAndLastCouponDate uses to read the bond's
                    // schedule when the stored coupon dates have to be refreshed.
                    productID = _arrNoteMasterID[movenext];

                    logger.LogDebugMessage("ISIN : " + dtBondData.Rows[0]["ISIN"].ToString());

                    

                    // baseCurrency and bankBaseCurrency are class fields. Once the first bond
                    // fills them from its Currency column, later bonds in the same call keep that
                    // currency instead of using their own.
                    if (baseCurrency.ToString() == "" || baseCurrency == null)
                    {
                        baseCurrency = dtBondData.Rows[0]["Currency"].ToString();
                       
                    }

                    if (bankBaseCurrency.ToString() == "")
                    {
                        bankBaseCurrency = baseCurrency;
                        
                    }
                  
                   
              
                    // Face value must be present and not the literal "0". It is the divisor that
                    // turns quotes not given as percent of par into per-100 terms. DOFC holds the
                    // same value and later divides the bank cost.
                    if (dtBondData.Rows[0]["Face_Value"].ToString() == "" || dtBondData.Rows[0]["Face_Value"].ToString() == "0")
                    {
                        outWarningMsg = "Please save face value for the selected bond.";
                        return false;
                    }
                   
                        faceValue = dtBondData.Rows[0]["Face_Value"].ToString();
                        DOFC = faceValue;
                  

                   
                    if (dtBondData.Rows[0]["CouponType"].ToString() == "")
                    {
                        outWarningMsg = "Please save coupon type for the selected bond.";
                        return false;
                    }
                    couponType = dtBondData.Rows[0]["CouponType"].ToString();

                    FFTYN = "N";

              
                    // A blank maturity is allowed. perpDate below then falls back to a fixed far
                    // date for every accrual-day count.
                    bondMaturity = dtBondData.Rows[0]["Maturity_Date"].ToString();

                    if (_arrNoteMasterID[movenext] != "")
                    {

                        // displayDecimalRounding comes from the currency table, and from entity
                        // configuration when that lookup fails. It rounds duration, margin and
                        // bank cost. displayPriceDecimalRounding always comes from configuration
                        // and rounds prices.
                        if (!oDBFunctions.GetDecimalRoundingBasedOnCurrency(baseCurrency, ref displayDecimalRounding))
                        {
                            displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                        }

                        displayPriceDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
                    }

                    settlementDate = _settlementDate;

                    // An empty settlement date is replaced by the database server's current date,
                    // formatted through Core_Date.PelroRioDate. All date arithmetic below then
                    // runs against the server's day.
                    if (settlementDate == "")
                    {
                        IFINIQDBAccess Accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        settlementDate = Core_Date.PelroRioDate(Accessor.GetServerDateTime());
                        Accessor = null;
                    }
                   

                    // A blank minimum investment amount is set to "0", but only in the in-memory
                    // row.
                    if (dtBondData.Rows[0]["Minimum_Investment_Amount"].ToString() == "")
                    {
                        dtBondData.Rows[0]["Minimum_Investment_Amount"] = "0";
                    }

                    if (dtBondData != null)
                    {
                        // "01-Jan-1900" marks a missing date throughout. The stored dates are
                        // refreshed from the schedule when either coupon date is missing, or when
                        // the settlement date already lies past the stored next coupon.
                        // GetNextAndLastCouponDate fills the call, put, workout, record and status
                        // fields by ref.
                        nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                        lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Last_Coupon_Date"].ToString();

                      //if last and next coupon date or default to last and next coupon date
                        if (Core_Date.PelroRioDate(Convert.ToDateTime(nextCouponDate)) == "01-Jan-1900" || Core_Date.PelroRioDate(Convert.ToDateTime(lastCouponDate)) == "01-Jan-1900" || Convert.ToDateTime(settlementDate) > Convert.ToDateTime(nextCouponDate))
                        {
                            if (oDBFunctions.GetNextAndLastCouponDate(settlementDate, productID, ref nextCouponDate, ref lastCouponDate, ref nextCallDate, ref nextPutDate, ref nextParDate, ref nextCallPrice, ref nextPutPrice, ref oExDivDate, ref lastCallDate, ref lastCallPrice, ref lastPutDate, ref lastPutPrice, ref worstDate, ref worstPrice, ref recordDate, ref nextWorkoutDate, ref nextWorkoutPrice, ref oStatus))
                            {
                                // A status of "N" from the schedule lookup is treated as having no
                                // usable schedule, even though the call itself succeeded.
                                if (oStatus.ToUpper() == "N")
                                {
                                    outWarningMsg = "Error retrieving schedule. Please check/generate schedule or save next and last coupon dates.";
                                    return false;

                                }

                                // The lookup result is accepted when either date is non-empty, and
                                // both are written back into the row so later reads see the
                                // schedule values. On this path the ex-dividend date is set to the
                                // next coupon date, which leaves no ex-dividend window.
                                if (nextCouponDate != "" || lastCouponDate != "")
                                {
                                    dtBondData.Rows[0]["Next_Coupon_Date"] = nextCouponDate;
                                    dtBondData.Rows[0]["Last_Coupon_Date"] = lastCouponDate;

                                    oExDivDate = nextCouponDate;

                                }

                                else
                                {
                                    outWarningMsg = "Error retrieving schedule. Please check/generate schedule or save next and last coupon dates.";
                                    return false;
                                }


                            }
                            else
                            {
                                // When the lookup fails, the row's coupon dates are cleared before
                                // the warning is returned.
                                dtBondData.Rows[0]["Next_Coupon_Date"] = "";
                                dtBondData.Rows[0]["Last_Coupon_Date"] = "";
                                outWarningMsg = "Error retrieving schedule. Please check/generate schedule or save next and last coupon dates.";
                                return false;
                            }

                        }
                        else
                        {
                            // When the stored dates are usable, the ex-dividend date comes from
                            // Ex_Div. A blank value, or one equal to the 1900 marker, falls back
                            // to the next coupon date, so no ex-dividend window applies.
                            nextCouponDate = dtBondData.Rows[0]["Next_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Coupon_Date"].ToString();
                            lastCouponDate = dtBondData.Rows[0]["Last_Coupon_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Last_Coupon_Date"].ToString();
                            oExDivDate = dtBondData.Rows[0]["Ex_Div"].ToString() == "" ? nextCouponDate : Core_Date.PelroRioDate(Convert.ToDateTime(dtBondData.Rows[0]["Ex_Div"].ToString())) == Core_Date.PelroRioDate("1900-01-01 00:00:00.000") ? nextCouponDate : dtBondData.Rows[0]["Ex_Div"].ToString();
                           

                        }
                        // These values from the row replace any call, put and workout dates the
                        // schedule lookup returned. Blank dates become the 1900 marker; blank
                        // prices stay empty strings.
                        nextCallDate = dtBondData.Rows[0]["Next_Call_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Call_Date"].ToString();
                        nextPutDate = dtBondData.Rows[0]["Next_Put_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Next_Put_Date"].ToString();
                        nextWorkoutDate = dtBondData.Rows[0]["Workout_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Workout_Date"].ToString();

                        nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Call_Price"].ToString();
                        nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Put_Price"].ToString();
                        nextWorkoutPrice = dtBondData.Rows[0]["Workout_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Workout_Price"].ToString();


                
                        // Par_Quoted decides how prices are scaled. Any value other than "N" is
                        // read as percent of par below, and exactly "Y" keeps output prices in
                        // per-100 form at the end.
                        if (dtBondData.Rows[0]["Par_Quoted"].ToString() == "")
                        {
                            outWarningMsg = "Please save percent of par Y/N for the selected bond.";
                            return false;
                        }
                        isPctParQuoted = dtBondData.Rows[0]["Par_Quoted"].ToString();

                        if (dtBondData.Rows[0]["Redem_Val"].ToString()== "")
                        {
                            outWarningMsg = "Please save redemption value for the selected bond.";
                            return false;
                        }
                        redemptionValue = Convert.ToDouble(dtBondData.Rows[0]["Redem_Val"].ToString());

                        if (dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString()   == "")
                        {
                            outWarningMsg = "Please save price type for the selected bond.";
                            return false;
                        }
                        // When PX_DIRTY_CLEAN is "DIRTY" (trimmed, any case), the quotes include
                        // accrued interest. That interest is removed before pricing and added back
                        // to the output prices at the end.
                        strDirtyClean = dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();

                        if (dtBondData.Rows[0]["Misc6"].ToString() == "")
                        {
                            outWarningMsg = "Please save Day Count Conv. for the selected bond.";
                            return false;
                        }
                        // Misc6 holds the day-count convention. It selects daysInYear below and is
                        // passed to every getAccrualDays call.
                        basis = dtBondData.Rows[0]["Misc6"].ToString();
                        

                        calcTypDes = dtBondData.Rows[0]["Calc_typ_Des"].ToString();
                        // The penultimate coupon date decides below whether the bond is in its
                        // final coupon period.
                        penultimateCpnDate = dtBondData.Rows[0]["PENULTIMATE_CPN_DT"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["PENULTIMATE_CPN_DT"].ToString();

                        issueDate = dtBondData.Rows[0]["Value_Date"].ToString() == "" ? "01-Jan-1900" : dtBondData.Rows[0]["Value_Date"].ToString();

                        // TE_INT_ACC defaults to "0" and only matters together with a DEFAULTED
                        // coupon type, where "0" suppresses accrued interest.
                        TE_INT_ACC = dtBondData.Rows[0]["INT_ACC"].ToString() == "" ? "0" : dtBondData.Rows[0]["INT_ACC"].ToString();
                        // blnIsFirstPeriod is set true when the last coupon date lies within four
                        // days either side of the issue date. For example, a gap of 3 or -4 days
                        // qualifies, and 5 does not. It is set false when either date is the 1900
                        // marker.
                        if (issueDate != "01-Jan-1900" && lastCouponDate != "01-Jan-1900")
                        {
                            DateTime dt = Convert.ToDateTime(lastCouponDate);
                            TimeSpan issueGap = dt.Subtract(Convert.ToDateTime(issueDate));

                            if (issueGap.Days > -5 && issueGap.Days < 5)
                            {
                                blnIsFirstPeriod = true;
                            }
                        }
                        else
                        {
                            blnIsFirstPeriod = false;
                        }

                        //ACT/ACT basis for CAD,AU &NZ
                        if (Core_Date.PelroRioDate(penultimateCpnDate) != "01-Jan-1900" && penultimateCpnDate != "" && Convert.ToDateTime(penultimateCpnDate) <= Convert.ToDateTime(settlementDate) && basis.ToUpper() == "ACT/ACT")
                        {
                            // This applies when the bond is in its final period (penultimate
                            // coupon on or before settlement) with ACT/ACT basis. CAD bonds switch
                            // to ACT/365 and, like the Australian and New Zealand ex-dividend
                            // calculation types, set blnAusCanadaLastPeriodFlag. Because basis
                            // changes before the switch below, such a CAD bond gets daysInYear 365
                            // instead of 1.
                            if (baseCurrency == "CAD" || calcTypDes == "AUSTRALIA:EX-DIV" || calcTypDes == "NEW ZEALAND:EX-DIV")
                            {
                                if (baseCurrency == "CAD")
                                {
                                    basis = "ACT/365";

                                }
                                blnAusCanadaLastPeriodFlag = true;

                            }
                        }

                        // Only the schedule path can leave one of these empty, because it accepts
                        // the lookup when just one date is non-empty. The stored-date path always
                        // substitutes the 1900 marker.
                        if (nextCouponDate == "" || lastCouponDate == "")
                        {
                            outWarningMsg = "Please save next and last coupon dates for selected bond";
                            return false;

                        }
                        //yield decimal rounding config
                        if (dtBondData.Rows[0]["Misc5"].ToString() != "")
                        {
                            // Misc5 gives the yield and price rounding digits, with 8 as the
                            // default. It goes through Convert.ToInt32 later, so it must be
                            // integer text.
                            outDecimalRounding = dtBondData.Rows[0]["Misc5"].ToString();
                        }
                        else
                        {
                            outDecimalRounding = "8";
                        }

                        assumedRateYN = dtBondData.Rows[0]["VariablePriceYN"].ToString();


                        // Coupon_Rate is the annual coupon in percent. A value of 5, for example,
                        // gives 2.5 per period on a semiannual bond in the ACT/ACT accrual below.
                        if (dtBondData.Rows[0]["Coupon_Rate"] == null || dtBondData.Rows[0]["Coupon_Rate"].ToString() == "")
                        {
                            outWarningMsg = "Please save coupon percent for the selected bond.";
                            return false;

                        }
                        else {
                            couponRate = Convert.ToDouble(dtBondData.Rows[0]["Coupon_Rate"].ToString());

                        }

                        if (dtBondData.Rows[0]["Coupon_Frequency"].ToString() == null || dtBondData.Rows[0]["Coupon_Frequency"].ToString() == "")
                        {
                            outWarningMsg = "Please save coupon frequency for the selected bond.";
                            return false;

                        }
                        else
                        {
                            couponFrequency = dtBondData.Rows[0]["Coupon_Frequency"].ToString();
                        }
                                               
                        // The rule schedule's rows carry Event, Period Start Date, Period End
                        // Date, CouponType and RS_Misc2. They drive the cash-flow and accrual
                        // arrays built below.
                        dtRuleSchedule = oDBFunctions.GetRuleMasterAndSchedule(_arrNoteMasterID[movenext]);
                        ////last and next coupon date should be set to Period End date and subsequent coupon
                        ////date on computation date holiday when bond is issued.

                        if (Convert.ToDateTime(settlementDate) == Convert.ToDateTime(nextCouponDate))
                        {
                            // When settlement falls exactly on the next coupon date, that coupon
                            // is treated as already paid. Its schedule row is dropped and the
                            // dates move forward one period. A later coupon row must exist in the
                            // schedule.
                            DataRow[] drPaid = dtRuleSchedule.Select("Event= 'COUPON' AND [Period End Date] = '" + nextCouponDate + "'");
                            // The paid row is removed only if it exists. The lookup below then
                            // takes the earliest COUPON row ending after the old next coupon date
                            // and indexes [0], so an empty match throws.
                            if (drPaid.Length > 0)
                            {
                                DataRow dr = drPaid[0];
                                dtRuleSchedule.Rows.Remove(dr);
                            }

                            lastCouponDate = nextCouponDate;
                            nextCouponDate = dtRuleSchedule.Select("Event= 'COUPON' AND [Period End Date] > '" + lastCouponDate + "'", "[Period End Date] ASC")[0]["Period End Date"].ToString();
                            oExDivDate = nextCouponDate;
                        }


                        // daysInYear is the denominator of the accrued-interest fraction. The
                        // ACT/ACT variants set 1 as a marker, which makes the accrual step divide
                        // by the coupon period's actual days and the frequency instead. The
                        // pricing routines receive Convert.ToInt32(daysInYear), so the 365.25 for
                        // "1/1" is passed as 365.
                        switch (basis.ToUpper())
                        {
                            case "ACT/ACT":
                            case "ACT/ACT NON-EOM":
                            case "ACT/ACT NONEOM":
                            case "ICMA ACT/ACT":
                            case "ACT/ACT(ICMA)":
                                {
                                    daysInYear = 1;
                                    break;
                                }
                            case "ACT/365 NON-EOM":
                            case "ACT/365 NONEOM":
                            case "NL/365":
                                {
                                    daysInYear = 365;
                                    break;
                                }
                            case "ACT/365":
                            case "30/ACT":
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
                                {
                                    daysInYear = 360;
                                    break;
                                }

                            case "ACT/360 NON-EOM":
                            case "ACT/360 NONEOM":
                            case "ACT/360":
                                {
                                    daysInYear = 360;
                                    break;
                                }
                            case "GERMAN:30/360":
                                {
                                    daysInYear = 360;
                                    break;
                                }
                            case "ACT/ACT(ISDA)":
                            case "ISDA ACT/ACT":

                                {
                                    daysInYear = 365;
                                    break;
                                }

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
                            case "30/365":
                                {
                                    daysInYear = 365;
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
                                {
                                    // DiY is a class field whose value is not set in this method.
                                    // It becomes the year length for both AFB names.
                                    daysInYear = DiY;
                                    break;
                                }
                            // "NOT DEFINED", and any name not listed, leaves daysInYear at its
                            // current value.
                            case "NOT DEFINED":
                                {
                                    break;
                                }
                        }

                        // Unlike basis, the frequency is trimmed before matching. An unrecognised
                        // frequency is treated as semiannual, giving 2 coupons per year.
                        switch (couponFrequency.Trim().ToUpper())
                        {

                            case "QUARTERLY":
                                { decimalPlace = 4; break; }
                            case "MONTHLY":
                                { decimalPlace = 12; break; }
                            case "SEMIANNUAL":
                                { decimalPlace = 2; break; }

                            case "ANNUAL":
                                { decimalPlace = 1; break; }

                            default:
                                {
                                    decimalPlace = 2; break;

                                }

                        }


                        logger.LogDebugMessage("Settlement Date : " + Core_Date.PelroRioDate(settlementDate));
                        logger.LogDebugMessage("Last Coupon Date : " + Core_Date.PelroRioDate(lastCouponDate) + "| Next Coupon Date : " + Core_Date.PelroRioDate(nextCouponDate) + "| Ex-dividend Date : " + Core_Date.PelroRioDate(oExDivDate) + "| Maturity date : " + Core_Date.PelroRioDate(bondMaturity));
                        logger.LogDebugMessage("Coupon type : " + couponType + "| Coupon percent : " + couponRate.ToString() + "| Coupon frequency : " + dtBondData.Rows[0]["Coupon_Frequency"].ToString());
                        logger.LogDebugMessage("Day Count Convention : " + basis);
                        // customerBuySell is a class field set outside this method. "BUY" makes
                        // MarketcleanPrice take the row's ask price, and anything else takes the
                        // bid price.
                        logger.LogDebugMessage("Customer buy/sell : " + customerBuySell);
                        logger.LogDebugMessage("Percent of par : " + isPctParQuoted + "| Face value : " + faceValue + "| Redemption value : " + dtBondData.Rows[0]["Redem_Val"].ToString());

                        if (calcYield)
                        {
                            logger.LogDebugMessage("Solve for yield");
                            logger.LogDebugMessage("Ask Price : " + dtBondData.Rows[0]["Ask_Price"].ToString());
                            logger.LogDebugMessage("Bid Price : " + dtBondData.Rows[0]["Bid_Price"].ToString());

                        }
                        else
                        {
                            logger.LogDebugMessage("Solve for price");
                            logger.LogDebugMessage("Ask Yield : " + askYield.ToString());
                            logger.LogDebugMessage("Bid Yield : " + bidYield.ToString());

                        }

                        bool SemiAnnual365Flag = false;

                        // The flag is set only when the bank base currency is CAD and basis is
                        // exactly "ACT/ACT", after any rewrite above. A CAD bond whose basis
                        // became ACT/365 in its final period therefore does not get it. The flag
                        // is passed to the price, yield and duration routines.
                        if (bankBaseCurrency == "CAD" && basis == "ACT/ACT")
                        {
                            SemiAnnual365Flag = true;
                        }
                        
                        // Percent-of-par bonds use the row prices as they are. Every other
                        // price-like value below is divided by face value and multiplied by 100.
                        if (isPctParQuoted != "N")
                        {
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                MarketcleanPrice = (dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString()));

                            }
                            else
                            {

                                MarketcleanPrice = (dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString()));
                            }
                            nextWorkoutPrice = dtBondData.Rows[0]["Workout_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Workout_Price"].ToString();
                            nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Call_Price"].ToString();
                            nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" : dtBondData.Rows[0]["Next_Put_Price"].ToString();
                            redemptionValue = Convert.ToDouble(redemptionValue);
                        }
                        else
                        {
                            if (customerBuySell.ToUpper() == "BUY")
                            {
                                // For a bond quoted in currency units, an Ask_Price of 980 with
                                // face value 1000 becomes 98. The call, put and workout prices,
                                // the redemption value and the input ask and bid are scaled the
                                // same way, so everything is per 100 of face from here on.
                                MarketcleanPrice = (dtBondData.Rows[0]["Ask_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Ask_Price"].ToString())) / Convert.ToDouble(faceValue) * 100;

                            }
                            else
                            {

                                MarketcleanPrice = (dtBondData.Rows[0]["Bid_Price"].ToString() == "" ? 0 : Convert.ToDouble(dtBondData.Rows[0]["Bid_Price"].ToString())) / Convert.ToDouble(faceValue) * 100;
                            }
                            nextWorkoutPrice = dtBondData.Rows[0]["Workout_Price"].ToString() == "" ? "" : (Convert.ToDouble(dtBondData.Rows[0]["Workout_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                            nextCallPrice = dtBondData.Rows[0]["Next_Call_Price"].ToString() == "" ? "" : (Convert.ToDouble(dtBondData.Rows[0]["Next_Call_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                            nextPutPrice = dtBondData.Rows[0]["Next_Put_Price"].ToString() == "" ? "" : (Convert.ToDouble(dtBondData.Rows[0]["Next_Put_Price"].ToString()) / Convert.ToDouble(faceValue) * 100).ToString();
                            redemptionValue = Convert.ToDouble(redemptionValue) / Convert.ToDouble(faceValue) * 100;
                            askPrice = (askPrice.ToString() == "" ? 0 : askPrice) / Convert.ToDouble(faceValue) * 100;
                            bidPrice = (bidPrice.ToString() == "" ? 0 : (Convert.ToDouble(bidPrice))) / Convert.ToDouble(faceValue) * 100;
                        }


                        // When solving for yield, the clean prices start from the input quotes.
                        // When solving for price they start at zero and are replaced later by the
                        // output of the price routine.
                        if (calcYield)
                        {
                            askCleanPrice = askPrice;
                            bidCleanPrice = bidPrice;
                        }
                        else
                        {
                            askCleanPrice = 0;
                            bidCleanPrice = 0;
                        }

                        // marginSpread is the spread applied to the clean price: added on the ask
                        // side and subtracted on the bid side. spreadPercentOfPriceConfig decides
                        // whether it is read as percent or as basis points.
                        marginSpread = 0;
                        double[] Cashflow = null;
                        double[] RateArray = null;
                        double[] spotRateArr = null;
                        double[] arrYearFraction = null;
                        double[] arrCallFlowArray = null;
                        double[] accrualDays1 = null;
                        DataTable dtTenorRate = new DataTable();
                        dtTenorRate.TableName = "YTM";
                        double YTMTargetCur = 0;
                        double daysToPerpCouponDate = 0;
                        double accrual = 0;
                        // perpDate is passed as the last argument to every getAccrualDays call. A
                        // bond with no maturity uses the fixed far date instead.
                        perpDate = (bondMaturity.ToString() == "" ? "29-Jan-2049" : bondMaturity);


                        // daysInPeriod is the count of calendar days from the last to the next
                        // coupon, for example 181 for that length of half year. Only the ACT/ACT
                        // accrual formula reads it.
                        TimeSpan ts = Convert.ToDateTime(nextCouponDate) - Convert.ToDateTime(lastCouponDate);
                        daysInPeriod = ts.Days;

                        // The negative difference computed here is always replaced in one of the
                        // two branches below.
                        ts = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(nextCouponDate);
                        daysToPerpCouponDate = ts.Days;

                        // Between the ex-dividend date and the next coupon, the buyer does not
                        // receive the coming coupon. Accrual is therefore made negative, using the
                        // days to the next coupon.
                        if (Convert.ToDateTime(settlementDate) >= Convert.ToDateTime(oExDivDate) && Convert.ToDateTime(settlementDate) < Convert.ToDateTime(nextCouponDate))
                        {
                            // Suppose settlement falls 7 days before the next coupon, inside the
                            // ex-dividend window. Then daysToPerpCouponDate is 7 and accrual is
                            // -7, so accrued interest is negative and the clean price comes out
                            // above a dirty quote.
                            daysToPerpCouponDate = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                            accrual = daysToPerpCouponDate * (-1);
                        }
                        else
                        {
                            // Outside the window, accrual counts the days from the last coupon to
                            // settlement under the bond's basis. tempBasis is a class field. When
                            // it is "30/360", the remaining days are the period length minus
                            // accrual, so the two add up to the period (180 - 75 = 105); otherwise
                            // they are counted directly from settlement to the next coupon.
                            accrual = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate));

                            if (tempBasis == "30/360")
                            {
                                daysToPerpCouponDate = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate)) - accrual;
                            }
                            else
                            {
                                daysToPerpCouponDate = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(nextCouponDate), basis, Convert.ToDateTime(perpDate));
                            }
                        }

                        // Only dirty quotes are adjusted. Because && binds tighter than ||, a FLAT
                        // TRADING bond gets zero accrued interest whatever INT_ACC holds, while a
                        // DEFAULTED bond gets zero only when INT_ACC is "0".
                        if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                        {
                            if (couponType.Trim().ToUpper() == "FLAT TRADING" || couponType.Trim().ToUpper() == "DEFAULTED" && TE_INT_ACC == "0")
                            {
                                AI_Per_Bond = 0;
                            }
                            else
                            {
                                // For ACT/ACT, the accrued interest is the coupon per period times
                                // the fraction of the period accrued: 5% semiannual with 90 of 181
                                // days gives 2.5 × 90/181 ≈ 1.2431 per 100. Other bases use the
                                // annual coupon times accrual/daysInYear, for example 5 × 90/360 =
                                // 1.25. The × 100 × 0.01 factor equals 1.
                                if (daysInYear == 1 && couponType != "FLAT TRADING")
                                {
                                    AI_Per_Bond = ((couponRate / decimalPlace) * 100 * 0.01) * (accrual / daysInPeriod);
                                }
                                else
                                {
                                    AI_Per_Bond = ((couponRate) * 100 * 0.01) * (accrual / daysInYear);
                                }
                            }
                            // Subtracting the accrued interest turns a dirty quote into the clean
                            // price that the yield routines expect. For example, 99.25 with
                            // interest of 1.25 gives 98.
                            askCleanPrice = askCleanPrice - AI_Per_Bond;
                            bidCleanPrice = bidCleanPrice - AI_Per_Bond;
                        }

                        // Only the floating coupon types load the yield curve. Fixed bonds leave
                        // RateArray and arrYearFraction null.
                        if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                        {
                            DataTable dtTabRates = new DataTable();
                            dtTabRates.TableName = "Tenor Rate";
                            dtTabRates = oDBFunctions.GetYCTenorDaysandMidRate(dtBondData.Rows[0]["Curve_Name"].ToString());

                            if (dtTabRates != null)
                            {
                                // Both arrays are sized by the number of curve rows.
                                Array.Resize(ref RateArray, dtTabRates.Rows.Count);
                                Array.Resize(ref arrYearFraction, dtTabRates.Rows.Count);
                                for (int i = 0; i < dtTabRates.Rows.Count; i++)
                                {
                                    // RateArray takes the tenor days and arrYearFraction takes the
                                    // mid rates, in the curve's row order. Both feed
                                    // calculateAssumedRefixCouponRates and
                                    // calculateForwardCouponRates. If GetYCTenorDaysandMidRate
                                    // returns null, both arrays stay null.
                                    RateArray[i] = Convert.ToDouble(dtTabRates.Rows[i]["YCTenorDays"]);
                                    arrYearFraction[i] = Convert.ToDouble(dtTabRates.Rows[i]["YCRateMid"]);
                                }
                            }
                        }

                        DataTable dtCallBack = new DataTable();
                        dtCallBack.TableName = "Call Back";
                        DataTable cashflow = new DataTable();
                        cashflow.TableName = "Amortizing Schedule";
                        string calldate = string.Empty;
                        // Only COUPON rows whose period starts on or after the last coupon date
                        // are kept: the current period and all later ones. Each row is copied into
                        // dtRuleMaster, which drives cash flows, and into dtCallBack, which drives
                        // per-period day counts.
                        if (dtRuleSchedule.Rows.Count > 0)
                        {
                            DataRow[] dcs = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "'");
                            dtRuleMaster = dtRuleSchedule.Clone();
                            dtCallBack = dtRuleSchedule.Clone();
                            foreach (DataRow row in dcs) {
                                dtRuleMaster.Rows.Add(row.ItemArray);
                                dtRuleMaster.AcceptChanges();
                                dtCallBack.Rows.Add(row.ItemArray);
                                dtCallBack.AcceptChanges();
                            }


                            // CASHFLOW rows supply amortizing rates. arrAmortizingRate is a class
                            // field sized to their count, or to the coupon count when there are
                            // none.
                            if (dtRuleSchedule.Select("Event= 'CASHFLOW' AND [Period Start Date] >= '" + lastCouponDate + "'").Length > 0)
                            {
                               DataRow[] dcss = dtRuleSchedule.Select("Event= 'CASHFLOW' AND [Period Start Date] >= '" + lastCouponDate + "'");

                                cashflow = dtRuleSchedule.Clone();
                                foreach(DataRow row in dcss)
                                {
                                    cashflow.Rows.Add(row.ItemArray);
                                    cashflow.AcceptChanges();
                                }

                                Array.Resize(ref arrAmortizingRate,cashflow.Rows.Count);
                                spotRateArr = new double[dtRuleMaster.Rows.Count];
                            }
                            else
                            {
                                Array.Resize(ref arrAmortizingRate,dtRuleMaster.Rows.Count);
                                spotRateArr = new double[dtRuleMaster.Rows.Count];

                            }


                            // spotRateArr gets the coupon frequency in every slot, for example [2,
                            // 2, 2, …] for a semiannual bond. It is passed to the price, yield and
                            // duration routines.
                            for (int intCountDG = 0; intCountDG < dtRuleMaster.Rows.Count; intCountDG++)
                            {
                               
                                spotRateArr[intCountDG] = decimalPlace;
                            }
                            Array.Resize(ref arrCallFlowArray, dtCallBack.Rows.Count);

                            // callDays is a class field that defaults to 30. The call cut-off is
                            // the server's current time plus that many days, held as text in
                            // calldate.
                            callDays = callDays == "" ? "30" : callDays;
                            DateTime cutOff = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime();
                            cutOff = cutOff.AddDays(Convert.ToDouble(callDays));
                            calldate = cutOff.ToString();
                            // With callableBondValueConfig set to "N", there is a special case
                            // when a last call date exists and the cut-off falls before the next
                            // call date. The bond is then priced to calldate as one flow, with
                            // accrual days counted from the last coupon and remaining days from
                            // settlement. That flow is filled only when the first row's CouponType
                            // is exactly "FIXED", a case-sensitive test.
                            if (callableBondValueConfig == "N")
                            {
                                if (lastCallDate != "" && lastCallDate != "01-Jan-1900" && Convert.ToDateTime(calldate) < Convert.ToDateTime(nextCallDate))
                                {
                                    if (dtRuleMaster.Rows.Count > 0)
                                    {
                                        Array.Resize(ref Cashflow, 1);
                                        Array.Resize(ref accrualDays1, 1);
                                        
                                        daysToPerpCouponDate = getAccrualDays(Convert.ToDateTime(settlementDate), Convert.ToDateTime(calldate), basis, Convert.ToDateTime(perpDate));
                                        accrualDays1[0] = getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(calldate), basis, Convert.ToDateTime(perpDate));

                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString() == "FIXED")
                                        {
                                            // RS_Misc2 is the coupon percent for the row, so the
                                            // amount per bond is 2.5 × 1000 / 100 = 25 for face
                                            // value 1000.
                                            Cashflow[0] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                        }
                                    }
                                }
                                else
                                {
                                    // Otherwise every remaining coupon period gets its own
                                    // accrual-day count and, for fixed bonds, its own cash-flow
                                    // amount.
                                    if (dtRuleMaster.Rows.Count > 0)
                                    {
                                        Array.Resize(ref accrualDays1, dtRuleMaster.Rows.Count);
                                        Array.Resize(ref Cashflow, dtRuleMaster.Rows.Count);
                                        for (int intCountDG = 0; intCountDG < dtRuleMaster.Rows.Count; intCountDG++)
                                        {
                                            accrualDays1[intCountDG] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[intCountDG]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[intCountDG]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                            if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                            {
                                                Cashflow[intCountDG] = Convert.ToDouble(dtRuleMaster.Rows[intCountDG]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                            }
                                        }

                                        // The amortizing rates are indexed by the CASHFLOW rows,
                                        // which arrAmortizingRate was sized to match above. When
                                        // there are no such rows they are zero for each coupon
                                        // row.
                                        if (cashflow != null && cashflow.Rows.Count > 0)
                                        {
                                            for (int intCountDG = 0; intCountDG < cashflow.Rows.Count; intCountDG++)
                                            {
                                                if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                                {
                                                    arrAmortizingRate[intCountDG] = (Convert.ToDouble(cashflow.Rows[intCountDG]["RS_Misc2"]));
                                                }
                                            }
                                        }
                                        else
                                        {
                                                for (int intCountDG = 0; intCountDG < dtRuleMaster.Rows.Count; intCountDG++)
                                                {
                                                    if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                                    {
                                                        arrAmortizingRate[intCountDG] = 0;
                                                    }
                                                }
                                        }

                                        double[] accrualDaysA = new double[accrualDays1.Length];
                                        // For floating bonds, the cash flows start from RS_Misc2
                                        // and are then handed by ref to
                                        // calculateForwardCouponRates. That call also receives the
                                        // curve, the per-period accrual days, the current accrual,
                                        // the coupon, Spread_bps and assumedRate. accrualDaysA
                                        // refers to the same array as accrualDays1.
                                        if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                                        {
                                            accrualDaysA = accrualDays1;

                                            for (int intCountDG = 0; intCountDG < dtRuleMaster.Rows.Count; intCountDG++)
                                            {
                                                Cashflow[intCountDG] = (Convert.ToDouble(dtRuleMaster.Rows[intCountDG]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100);
                                            }

                                            calculateForwardCouponRates(RateArray, arrYearFraction, accrualDaysA, accrual, (couponRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref Cashflow, Convert.ToDouble(assumedRate));

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Outside the "N" setting, the full schedule is always used, with
                                // no single call-date flow.
                                Array.Resize(ref accrualDays1, dtRuleMaster.Rows.Count);
                                Array.Resize(ref Cashflow, dtRuleMaster.Rows.Count);
                                if (dtRuleMaster.Rows.Count > 0)
                                {
                                    for (int intCountDG = 0; intCountDG < dtRuleMaster.Rows.Count; intCountDG++)
                                    {
                                        accrualDays1[intCountDG] = getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[intCountDG]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[intCountDG]["Period End Date"]), basis, Convert.ToDateTime(perpDate));
                                        if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                        {
                                            // Each outer pass rewrites every fixed cash flow from
                                            // RS_Misc2, so the array ends with one amount per
                                            // coupon row.
                                            for (int k = 0; k < dtRuleMaster.Rows.Count; k++)
                                            {
                                                Cashflow[k] = Convert.ToDouble(dtRuleMaster.Rows[k]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                            }
                                        }

                                    }

                                    if (cashflow != null && cashflow.Rows.Count > 0)
                                    {
                                        for (int intCountDG = 0; intCountDG < cashflow.Rows.Count; intCountDG++)
                                        {
                                            if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                            {
                                                arrAmortizingRate[intCountDG] = (Convert.ToDouble(cashflow.Rows[intCountDG]["RS_Misc2"]));
                                            }
                                        }
                                    }
                                    else
                                    {
                                            for (int intCountDG = 0; intCountDG < dtRuleMaster.Rows.Count; intCountDG++)
                                            {
                                                if (dtRuleMaster.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED")
                                                {
                                                    arrAmortizingRate[intCountDG] = 0;
                                                }
                                            }
                                    }

                                    double[] accrualDays = new double[accrualDays1.Length];
                                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                                    {
                                        accrualDays = accrualDays1;

                                        // The refix step runs first and fills repoRate and
                                        // assumedRate by ref. The forward-rate step that follows
                                        // reads assumedRate, so the two calls must stay in this
                                        // order. The current accrual is passed to the refix step
                                        // as whole days.
                                        calculateAssumedRefixCouponRates(RateArray, arrYearFraction, accrualDays, Convert.ToInt32(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref repoRate, ref assumedRate);
                                        calculateForwardCouponRates(RateArray, arrYearFraction, accrualDays, accrual, (couponRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"]), ref Cashflow, Convert.ToDouble(assumedRate));
                                    }
                                    else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FIXED FLOATING")
                                    {
                                        Array.Resize(ref accrualDays, accrualDays1.Length);

                                        for (int k = 0; k < accrualDays1.Length; k++)
                                        {
                                            accrualDays[k] = accrualDays1[k];
                                            Cashflow[k] = Convert.ToDouble(dtRuleMaster.Rows[k]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                                        }
                                    }
                                }

                            }

                           

                        }

                        // arrCallFlowArray holds each coupon period's accrual length, rounded to
                        // whole days by Convert.ToInt32.
                        if (dtCallBack.Rows.Count > 0)
                        {
                            for (int intCountDG = 0; intCountDG < dtCallBack.Rows.Count; intCountDG++)
                            {
                                arrCallFlowArray[intCountDG] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtCallBack.Rows[intCountDG]["Period Start Date"]), Convert.ToDateTime(dtCallBack.Rows[intCountDG]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                            }
                        } 

                        // Ask side: a spread of 0.5 read as percent, or 50 read as basis points,
                        // both give 98 × 1.005 = 98.49. The result is rounded away from zero to
                        // the display price decimals.
                        if (calcYield)
                        {

                            CustcleanPrice = spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round(Convert.ToDouble(askCleanPrice) * (1 + (marginSpread) * 0.01), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round(Convert.ToDouble(askCleanPrice) * (1 + (marginSpread) * 0.01 * 0.01), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);

                        }
                        else
                        {

                            CustcleanPrice = 0;
                            // When solving for price, A360365Price takes the ask yield and returns
                            // the customer clean price through CustcleanPrice. Dividing out the
                            // spread gives the market clean price, which becomes the returned
                            // askPrice.
                            marketPrice = A360365Price(accrualDays1, Convert.ToInt32(daysToPerpCouponDate), Cashflow, spotRateArr, Convert.ToInt32(daysInYear), askYield, ref CustcleanPrice, Convert.ToInt32(accrual), Convert.ToInt32(outDecimalRounding), Convert.ToDouble(redemptionValue), SemiAnnual365Flag, "Y");
                            askCleanPrice = spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round(CustcleanPrice / (1 + (marginSpread) * 0.01), Convert.ToInt32(outDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round(CustcleanPrice / (1 + (marginSpread) * 0.01 * 0.01), Convert.ToInt32(outDecimalRounding), MidpointRounding.AwayFromZero);

                            askPrice = askCleanPrice;

                        }

                        // YTMTargetCur keeps the ask customer clean price so customerCost can be
                        // computed after CustcleanPrice has been passed to the yield routine.
                        YTMTargetCur = CustcleanPrice;
                        marketPrice = askCleanPrice;

                        askCleanPrice = Convert.ToDouble(askCleanPrice) / Convert.ToDouble(faceValue) * 100;
                        // The accrued interest is recomputed as rounded dirty minus market price,
                        // so the two always add up exactly. For example, market 98.1234 plus
                        // 1.2431 rounded to 2 places gives 99.37, and the interest becomes 1.2466.
                        dirtyPrice = Math.Round(Convert.ToDouble(marketPrice) + AI_Per_Bond, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                        MarketDirtyPrice = dirtyPrice;
                        AI_Per_Bond = dirtyPrice - marketPrice;
                        logger.LogDebugMessage("Days Accrued : " + accrual.ToString() + "| AI per bond : " + Math.Round(AI_Per_Bond, Convert.ToInt32(outDecimalRounding), MidpointRounding.AwayFromZero).ToString());

                        customerPrice = Math.Round(CustcleanPrice + AI_Per_Bond, 2, MidpointRounding.AwayFromZero);
                        // strCashFlowInOut holds the number of decimals for amounts in the bank
                        // base currency, defaulting to 2. It passes through Convert.ToInt32, so it
                        // must be integer text.
                        oDBFunctions.getCurrencyDecimal(bankBaseCurrency, ref strCashFlowInOut);
                        
                        if(string.IsNullOrEmpty(strCashFlowInOut))
                        {
                            strCashFlowInOut = "2";
                        }

                        AI_Per_Bond = Math.Round(AI_Per_Bond, Convert.ToInt32(outDecimalRounding), MidpointRounding.AwayFromZero);
                        // The per-100 accrued interest is scaled to the nominal amount: 1.25 on a
                        // nominal of 1,000,000 gives 12,500. nominalAmount is a class field set
                        // outside this method.
                        accruedInterestAmount = Math.Round(AI_Per_Bond * nominalAmount / 100, Convert.ToInt32(strCashFlowInOut), MidpointRounding.AwayFromZero);

                        #region Preferred Share

                        // For preferred shares, the accrued interest runs from the record date to
                        // settlement and basis is read as a number, so it must be numeric text for
                        // this template. For example, face 1000, couponRate 5, 30 days and basis
                        // "360" give 1000 × 5 × 30/360 ≈ 416.67. When the ex-dividend date is
                        // already past, the first cash flow is zeroed.
                        if (templateName.ToUpper() == "PREFSHARE")
                        {
                            TimeSpan ts1 = Convert.ToDateTime(settlementDate) - Convert.ToDateTime(recordDate);
                            AI_Per_Bond = Math.Round(Convert.ToDouble(faceValue) * couponRate * (ts1.Days / Convert.ToDouble(basis)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);

                            accruedInterestAmount = Math.Round(Convert.ToDouble((AI_Per_Bond * nominalAmount / 100)), Convert.ToInt32(strCashFlowInOut), MidpointRounding.AwayFromZero);
                            MarketcleanPrice = CustcleanPrice * 100 / Convert.ToDouble(faceValue);

                            if (Convert.ToDateTime(oExDivDate) < Convert.ToDateTime(settlementDate))
                            {
                                Cashflow[0] = 0;
                            }
                        }
                        else
                        {
                            // Other templates take MarketcleanPrice as the ask customer clean
                            // price, which is already per 100.
                            MarketcleanPrice = CustcleanPrice;
                        }

                        #endregion

                        // This bank cost divides by face value; it is later replaced by the
                        // bid-side figure that divides by 100.
                        bankCost = nominalAmount * dirtyPrice / Convert.ToDouble(DOFC);

                        if (calcYield)
                        {
                            // The ask yield, like the bid yield further down, discounts over the
                            // coupon-period day counts.
                            askYield = A360365Yield(accrualDays1, Convert.ToInt32(daysToPerpCouponDate), Cashflow, spotRateArr, Convert.ToInt32(daysInYear), ref CustcleanPrice, ref dirtyPrice, Convert.ToInt32(accrual), Convert.ToInt32(outDecimalRounding), Convert.ToDouble(redemptionValue), SemiAnnual365Flag);
                          
                        }

                        // customerYield is the rounded ask yield. The modified duration below is
                        // computed from it.
                        customerYield = Math.Round(askYield, Convert.ToInt32(outDecimalRounding), MidpointRounding.AwayFromZero);
                        // For example, a nominal of 1,000,000 at 98.49 plus 12,500 of accrued
                        // interest gives 984,900 + 12,500 = 997,400.
                        customerCost = (nominalAmount * YTMTargetCur / 100) + (accruedInterestAmount);

                        // maginSpread is the local variable, not the marginSpread field.
                        // marginAmount set here is replaced by the bid-side margin amount further
                        // down.
                        marginAmount = Math.Round(((maginSpread * nominalAmount / 100)), 2, MidpointRounding.AwayFromZero);
                        // Consumers outside this method receive the 1900 marker instead of an
                        // empty call date.
                        if (nextCallDate == "")
                        {
                            nextCallDate = "01-Jan-1900";
                        }


                        if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING" || dtBondData.Rows[0]["CouponType"].ToString().ToUpper().Trim() == "FLOATING RATE NOTE")
                        {

                            // discountMargin is a class field not computed in this method; for
                            // floating bonds it is only rounded here, to 5 places.
                            discountMargin = Math.Round(discountMargin, 5, MidpointRounding.AwayFromZero);

                        }
                        // The duration uses the ask-side yield and dirty price with redemption
                        // fixed at 100. It must run before the bid block overwrites dirtyPrice.
                        modifiedDuration = Math.Round(ModifiedDurationAdvanced(accrualDays1, Convert.ToInt32(daysToPerpCouponDate), Cashflow, spotRateArr, Convert.ToInt32(daysInYear), customerYield, Convert.ToInt32(accrual), Convert.ToInt32(displayDecimalRounding), 100, dirtyPrice, SemiAnnual365Flag), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);

                        // The bid side subtracts the spread: 98 × (1 - 0.005) = 97.51 for 50 basis
                        // points.
                        if (calcYield)
                        {

                            CustcleanPrice = spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round(Convert.ToDouble(bidCleanPrice) * (1 - (marginSpread) * 0.01), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round(Convert.ToDouble(bidCleanPrice) * (1 - (marginSpread) * 0.01 * 0.01), Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);

                        }
                        else
                        {

                            CustcleanPrice = 0;
                            // When solving for price, the bid clean price is derived from the bid
                            // yield by the same routine. The spread is divided out as (1 +
                            // spread), exactly as on the ask side.
                            marketPrice = A360365Price(accrualDays1, Convert.ToInt32(daysToPerpCouponDate), Cashflow, spotRateArr, Convert.ToInt32(daysInYear), bidYield, ref CustcleanPrice, Convert.ToInt32(accrual), Convert.ToInt32(outDecimalRounding), Convert.ToDouble(redemptionValue), SemiAnnual365Flag, "Y");
                            bidCleanPrice = spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round(CustcleanPrice / (1 + (marginSpread) * 0.01), Convert.ToInt32(outDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round(CustcleanPrice / (1 + (marginSpread) * 0.01 * 0.01), Convert.ToInt32(outDecimalRounding), MidpointRounding.AwayFromZero);

                            bidPrice = bidCleanPrice;

                        }

                        // From here the shared fields hold bid-side values, replacing the ask-side
                        // ones set above.
                        YTMTargetCur = CustcleanPrice;
                        marketPrice = bidCleanPrice;

                        // The bid dirty price is the clean price plus the per-100 accrued
                        // interest.
                        dirtyPrice = Math.Round(Convert.ToDouble(marketPrice) + AI_Per_Bond, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);

                      
                        // This interim customerPrice subtracts the nominal-scale accrued amount
                        // and is replaced at the end of the block.
                        customerPrice = Math.Round(CustcleanPrice - accruedInterestAmount, displayPriceDecimalRounding, MidpointRounding.AwayFromZero);

                        if (calcYield)
                        {
                            // bidCleanPrice and dirtyPrice go in by ref, so the yield routine can
                            // update them before the rounding below.
                            bidYield = A360365Yield(accrualDays1, Convert.ToInt32(daysToPerpCouponDate), Cashflow, spotRateArr, Convert.ToInt32(daysInYear), ref bidCleanPrice, ref dirtyPrice, Convert.ToInt32(accrual), Convert.ToInt32(outDecimalRounding), Convert.ToDouble(redemptionValue), SemiAnnual365Flag);
                           

                        }

                      
                        // dirtyPrice is rounded again after the yield routine.
                        // accruedInterestAmount now becomes the per-100 difference, replacing the
                        // nominal-scale amount computed earlier.
                        dirtyPrice = Math.Round(dirtyPrice, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                        accruedInterestAmount = dirtyPrice - marketPrice;

                        // marketYield is the bid yield rounded to the yield decimals from Misc5.
                        marketYield = Math.Round(bidYield, Convert.ToInt32(outDecimalRounding), MidpointRounding.AwayFromZero);
                        // Margin in money terms, read as percent or as basis points. For example,
                        // 50 basis points at market price 98 with face value 1000 gives 50 ×
                        // 0.0001 × 98 × 10 = 4.9 per bond, and a nominal of 1,000,000 then gives
                        // 4.9 × 10,000 = 49,000.
                        maginSpread = spreadPercentOfPriceConfig.ToUpper() == "Y" ? Math.Round((Convert.ToDouble(marginSpread) / 100 * marketPrice) * (Convert.ToDouble(faceValue) / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero) : Math.Round((Convert.ToDouble(marginSpread) * 0.01 * 0.01 * marketPrice) * (Convert.ToDouble(faceValue) / 100), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);
                        maginSpread = Math.Round((maginSpread * nominalAmount / Convert.ToDouble(100)), 2, MidpointRounding.AwayFromZero);
                        marginAmount = maginSpread;
                        // The final bank cost is the nominal times the bid dirty price per 100,
                        // rounded to the display decimals.
                        bankCost = Math.Round((nominalAmount * dirtyPrice / Convert.ToDouble(100)), Convert.ToInt32(displayDecimalRounding), MidpointRounding.AwayFromZero);

                        // The final customer price is the bid customer clean price plus the
                        // per-100 accrued interest.
                        customerPrice = Math.Round(CustcleanPrice + accruedInterestAmount, Convert.ToInt32(displayPriceDecimalRounding), MidpointRounding.AwayFromZero);
                    }

                    // Dirty quote types get the rounded accrued interest added back, so the
                    // returned prices follow the same convention as the inputs.
                    if (strDirtyClean.Trim().ToUpper() == "DIRTY")
                    {
                        askPrice = askPrice + AI_Per_Bond;
                        bidPrice = bidPrice + AI_Per_Bond;
                    }

                    // Exactly "Y" keeps per-100 prices and only rounds them. Any other value
                    // converts back to currency units: 98 × 1000 / 100 = 980.
                    if (isPctParQuoted.Equals("Y"))
                    {
                        askPrice = Math.Round(askPrice, displayPriceDecimalRounding, MidpointRounding.AwayFromZero);
                        bidPrice = Math.Round(bidPrice, displayPriceDecimalRounding, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        askPrice = Math.Round((askPrice * Convert.ToDouble(faceValue) / 100), displayPriceDecimalRounding, MidpointRounding.AwayFromZero);
                        bidPrice = Math.Round((bidPrice * Convert.ToDouble(faceValue) / 100), displayPriceDecimalRounding, MidpointRounding.AwayFromZero);
                    }

                    // Both yields are rounded to the entity's display decimals, replacing the
                    // finer rounding from Misc5 used inside the calculation.
                    askYield = Math.Round(askYield, displayYieldDecimalRounding, MidpointRounding.AwayFromZero);
                    bidYield = Math.Round(bidYield, displayYieldDecimalRounding, MidpointRounding.AwayFromZero);

                    if (calcYield)
                    {
                        logger.LogDebugMessage("Ask Yield : " + askYield.ToString() );
                        logger.LogDebugMessage("Bid Yield : " + bidYield.ToString());


                    }
                    else
                    {
                        logger.LogDebugMessage("Ask Price : " + askPrice.ToString());
                        logger.LogDebugMessage("Bid Price : " + bidPrice.ToString());


                    }

                }

                // Reached only after every ID in the list has been processed without an early
                // return.
                logger.LogDebugMessage("CALCULATION COMPLETED\n");
                return true;
            }
            catch (Exception ex)
            {
                // Only the message text is logged. The exception is then rethrown, so a failure
                // reaches the caller as an exception rather than a false return.
                logger.LogErrorMessage("Error in GetQuoteForMultipleBonds : " + ex.Message);
                throw ex;
            }
        }
    }
}
