/*
 * Computes yields to three kinds of early redemption date, and recomputes accrual days under a
 * named day-count basis. Each yield method copies coupon rows from dtRuleSchedule into the shared
 * dtRuleMaster table. It turns them into per-period arrays of accrual days, payment frequencies
 * and coupon amounts, and passes those to A360365Yield with the price due on that date as the
 * redemption amount. The put and convention methods each work toward one date (nextPutDate or
 * nextWorkoutDate), while the worst method repeats the whole build for each YTW event on or after
 * settlement. All three overwrite dtRuleMaster and bidYield and pass the dirtyPrice field by
 * reference, and all need dtRuleSchedule, lastCouponDate, basis and faceValue set beforehand.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;  
using System.Linq;

namespace PelroRio.Services.BondCalculation
{
    public partial class BondCalculationFunctions
    {
        /// <summary>
        /// Works out the yield to the next put date. It prices only the coupon periods up to that
        /// date and uses nextPutPrice as the redemption amount. The result goes into YTP, and a
        /// copy rounded to yieldDisplayDecimalRounding goes into YTPDisplay. Any failure is wrapped
        /// in PelroRioServiceException.
        /// </summary>
        private void GetYieldToPut(ref double[] arrInt1, ref double[] arrFreq, string perpDate, ref double[] arrCouponRate, double[] arrDays, double[] arrRate, double couponRate, ref double YTP, ref double YTPDisplay,
                                              double settlementToNextCoupon, double previousToSettlementCoupon, double cleanPrice, double yearBasis, DateTime settlementPlusDays, bool CADConv, DateTime settlementDate)
        {
            try
            {

                string nextPutDate1 = this.nextPutDate;

                // This filter keeps only coupon periods that lie wholly between the last coupon
                // date and the put date. Dates are compared as strings inside the DataTable
                // filter, so lastCouponDate and the PelroRioDate output must use a format that
                // sorts the same way as the dates do.
                DataRow[] drPeriodStartDates = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextPutDate1)) + "'  ");

                // Clone copies only the schema, so dtRuleMaster starts empty on every call and
                // holds just the rows picked for this put date; any rows a previous yield
                // calculation left there are discarded.
                dtRuleMaster = dtRuleSchedule.Clone();
                // Rows are found only when at least one coupon period ends on or before the put
                // date; otherwise the else branch looks for the period the put date falls inside.
                if (drPeriodStartDates.Length > 0)
                {

                    foreach (DataRow dr in drPeriodStartDates)
                    {
                        dtRuleMaster.Rows.Add(dr.ItemArray);
                        // AcceptChanges marks each copied row as unchanged, so the later reads of
                        // dtRuleMaster see committed rows rather than pending additions.
                        dtRuleMaster.AcceptChanges();
                    }

                    Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);

                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                    {
                        // Each whole period's length is measured by getAccrualDays under the
                        // bond's basis, so on a 30/360 basis a half-year period counts as 180
                        // rather than its calendar length.
                        arrInt1[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                    }

                    // When the last whole period doesn't end exactly on the put date, a stub entry
                    // is appended for the days from that period's end to the put date; for
                    // example, with the last period ending Dec 15 and a put on Feb 15, a 30/360
                    // basis adds a 60-day stub.
                    if (Convert.ToDateTime(dtRuleMaster.Rows[(dtRuleMaster.Rows.Count) - 1]["Period End Date"]) != Convert.ToDateTime(nextPutDate))
                    {
                        Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count + 1);
                        arrInt1[dtRuleMaster.Rows.Count] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"]), Convert.ToDateTime(nextPutDate), basis, Convert.ToDateTime(perpDate)));
                    }
                }
                else
                {
                    // Any row matched here ends after the put date, since a row ending on or
                    // before it would have passed the first filter. If this filter also finds
                    // nothing, reading row Count - 1 throws and the catch wraps it.
                    drPeriodStartDates = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period Start Date] <= '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextPutDate1)) + "'  ");
                    foreach (DataRow dr in drPeriodStartDates)
                    {
                        dtRuleMaster.Rows.Add(dr.ItemArray);
                        dtRuleMaster.AcceptChanges();
                    }

                    // In this branch arrInt1 is not extended with a stub: its last entry is
                    // replaced below, so the array stays one entry per matched row.
                    Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);

                    if (Convert.ToDateTime(dtRuleMaster.Rows[(dtRuleMaster.Rows.Count) - 1]["Period End Date"]) != Convert.ToDateTime(nextPutDate))
                    {
                        Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);
                        // The last entry becomes the days from lastCouponDate to the put date, so
                        // a put inside the current period is priced as one short period starting
                        // at the last coupon.
                        arrInt1[(dtRuleMaster.Rows.Count) - 1] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextPutDate), basis, Convert.ToDateTime(perpDate)));
                    }

                }

                double val = 0;
                bool blnRes = false;
                Array.Resize<double>(ref arrFreq, arrInt1.Length);
                // arrAmortizingRate is a field rather than a parameter, and it is resized to match
                // the number of periods priced here.
                Array.Resize<double>(ref arrAmortizingRate, arrInt1.Length);

                // RS_Misc3 on the first matched row sets the frequency for every period; a numeric
                // value such as 2 is used as is, and a name is mapped by the switch below.
                blnRes = Double.TryParse(dtRuleMaster.Rows[0]["RS_Misc3"].ToString(), out val);

                if (blnRes)
                {
                    arrFreq[arrInt1.Length - 1] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);

                }
                else
                {
                    // The name is upper-cased before matching, so "Quarterly" gives 4; any
                    // unrecognised name, including an empty one, falls back to 1 payment a year.
                    switch (dtRuleMaster.Rows[0]["RS_Misc3"].ToString().ToUpper())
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
                // perpDate is a by-value string parameter, so this reassignment changes only the
                // local copy and is not seen by the caller.
                if (bondMaturity == "")
                {
                    perpDate = Core_Date.PelroRioDate(perpDateConfig);
                }
                else
                {
                    perpDate = bondMaturity;
                }
               
                double[] dirtyPrice1 = null;
                Array.Resize<double>(ref dirtyPrice1, arrInt1.Length);
                Array.Resize<double>(ref arrCouponRate, arrInt1.Length);
                for (int i = 0; i < arrInt1.Length; i++)
                {
                    // arrInt1 is longer than the row list only when a stub was appended; then
                    // every period takes the first row's rate, otherwise each period takes its own
                    // row's rate.
                    if (arrInt1.Length > dtRuleMaster.Rows.Count)
                    {
                        // RS_Misc2 is read as a percentage of face value, so a rate of 5 on a
                        // faceValue of 1000 gives a coupon amount of 50.
                        arrCouponRate[i] = (Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc2"])) * Convert.ToDouble(faceValue) / 100;
                    }
                    else
                    {
                        arrCouponRate[i] = (Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"])) * Convert.ToDouble(faceValue) / 100;
                    }
                    if (blnRes)
                    {
                        // This loop fills every frequency entry, including the last one already
                        // set above, with the same value.
                        arrFreq[i] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);

                    }
                    else
                    {
                        switch (dtRuleMaster.Rows[0]["RS_Misc3"].ToString().ToUpper())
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

                // The day, coupon and frequency arrays line up index by index, one entry per
                // period. cleanPrice is a by-value parameter here, so any change A360365Yield
                // makes through ref stays inside this method, while dirtyPrice is a field and can
                // be written back through ref.
                bidYield = A360365Yield(arrInt1, Convert.ToInt32(settlementToNextCoupon), arrCouponRate, arrFreq, Convert.ToInt32(yearBasis),
                    ref cleanPrice, ref dirtyPrice, Convert.ToInt32(previousToSettlementCoupon), Convert.ToInt32(yieldRounding), Convert.ToDouble(nextPutPrice),CADConv);


                YTP = bidYield;
                // MidpointRounding.AwayFromZero rounds exact halves up in size, so 5.125 shown to
                // 2 decimals becomes 5.13 rather than 5.12. YTP keeps the unrounded value.
                YTPDisplay = Math.Round(bidYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Builds the same per-period arrays as GetYieldToPut once for each YTW event, using that
        /// event's payment date to choose the coupon rows, and redeems at worstPrice. YTW and
        /// YTWDisplay are overwritten on each pass, so they end holding the yield from the last YTW
        /// row processed, and they stay untouched when no row qualifies.
        /// </summary>
        private void GetYieldToWorst(ref double[] arrInt1, ref double[] arrFreq, string perpDate, ref double[] arrCouponRate, double[] arrDays, double[] arrRate, double couponRate, ref double YTW, ref double YTWDisplay,  double settlementToNextCoupon, double previousToSettlementCoupon, double cleanPrice, double yearBasis, DateTime settlementPlusDays, bool CADConv, DateTime settlementDate)
        {
            int intLength;
            try
            {
                intLength = dtRuleSchedule.Select("Event= 'YTW' AND [Payment Date] >= '" + lastCouponDate + "' ").Length;
                double[] newcouponRate = new double[intLength];

                DataTable dtCallDates = new DataTable();
                dtCallDates.TableName = "YTW Rule Schedule";                
                dtCallDates = dtRuleSchedule.Clone();
                PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               
                // YTW events are kept only if their payment date is on or after settlement.
                // PelroRioDate formats the date for the same string comparison the coupon filters
                // use.
                foreach (DataRow dr in dtRuleSchedule.Select("Event= 'YTW' AND [Payment Date] >= '" + Core_Date.PelroRioDate(settlementDate) + "'"))
                {
                    dtCallDates.Rows.Add(dr.ItemArray);
                    dtCallDates.AcceptChanges();
                }

                // Each pass rebuilds dtRuleMaster and the arrays from scratch for one candidate
                // date, so no period data carries over from the previous candidate, though
                // perpDate and the fields set below do.
                for (int i = 0; i < dtCallDates.Rows.Count; i++)
                {
                    // Only whole coupon periods from the last coupon up to this event's payment
                    // date are kept. If none match, reading row Count - 1 below throws and the
                    // catch wraps it.
                    DataRow[] drPeriodStartDates = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + Core_Date.PelroRioDate(Convert.ToDateTime(dtCallDates.Rows[i]["Payment Date"])) + "'  ");
                    dtRuleMaster = dtRuleSchedule.Clone();
                    foreach (DataRow dr in drPeriodStartDates)
                    {
                        dtRuleMaster.Rows.Add(dr.ItemArray);
                        dtRuleMaster.AcceptChanges();
                    }
                    
                    // nextCallDate is a field and is left holding the payment date of the last
                    // event processed.
                    nextCallDate = dtCallDates.Rows[i]["Payment Date"].ToString();
                    Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);

                    for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                    {
                        arrInt1[j] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[j]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[j]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                    }

                    // The test is against the worstDate field rather than this event's payment
                    // date. When the two differ, the last period's entry is replaced by the days
                    // from that period's end to worstDate, and the array is not extended.
                    if (Convert.ToDateTime(dtRuleMaster.Rows[(dtRuleMaster.Rows.Count) - 1]["Period End Date"]) != Convert.ToDateTime(worstDate))
                    {
                        Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);
                        arrInt1[(dtRuleMaster.Rows.Count) - 1] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"]), Convert.ToDateTime(worstDate), basis, Convert.ToDateTime(perpDate)));
                    }

                   
                    double val = 0;
                    bool blnRes = false;
                    Array.Resize<double>(ref arrFreq, arrInt1.Length);
                    
                    // Frequency comes from the first matched row's RS_Misc3, either as a number or
                    // through the name mapping below, where unknown names default to 1.
                    blnRes = Double.TryParse(dtRuleMaster.Rows[0]["RS_Misc3"].ToString(), out val);

                    if (blnRes)
                    {
                        arrFreq[arrInt1.Length - 1] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                    }
                    else
                    {
                        switch (dtRuleMaster.Rows[0]["RS_Misc3"].ToString().ToUpper())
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
                    // The last entry's frequency is copied to all earlier periods, so every period
                    // in this pass shares one frequency.
                    for (int j = 0; j < arrInt1.Length - 1; j++)
                    {
                        arrFreq[j] = arrFreq[arrInt1.Length - 1];
                    }
                    // From here on, including every later pass of the loop, perpDate holds
                    // bondMaturity or, when that is empty, perpDateConfig formatted by
                    // Core_Date.PelroRioDate; only the first pass measures periods with the value
                    // passed in.
                    if (bondMaturity == "")
                    {
                        perpDate = Core_Date.PelroRioDate(perpDateConfig);
                    }
                    else
                    {
                        perpDate = bondMaturity;
                    }

                    if (this.templateName == "PREFSHARE")
                    {
                        // For PREFSHARE the customer clean price is restated as a percentage of
                        // face value, so 24.5 on a face value of 25 gives 98.
                        this.MarketcleanPrice = (CustcleanPrice * 100) / Convert.ToDouble(faceValue);
                        double nextWorstPrice = Convert.ToDouble(worstPrice) * 100 / Convert.ToDouble(faceValue);
                        if (Convert.ToDateTime(oExDivDate) < settlementDate)
                        {
                            arrCouponRate[0] = 0;
                        }
                    }
                    else if (worstPrice != "")
                    {
                        Convert.ToDouble(worstPrice);
                    }

                    double[] dirtyPrice1 = null;
                    Array.Resize<double>(ref dirtyPrice1, arrInt1.Length);
                    // The non-short-circuit | evaluates both comparisons, which has no side effect
                    // here; either spelling selects the floating-rate path.
                    if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING" | dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FLOATING RATE NOTE")
                    {
                        // dirtyPrice1 now refers to the same array as arrInt1, so the rate helpers
                        // receive the period day counts under that name.
                        dirtyPrice1 = arrInt1;
                        // Forward coupon rates are built from the arrDays/arrRate curve plus the
                        // Spread_bps column, with the current assumedRate; this call comes before
                        // the refix call, which may update assumedRate and repoRate through ref.
                        calculateForwardCouponRates(arrDays, arrRate, dirtyPrice1, Convert.ToDouble(previousToSettlementCoupon), Convert.ToDouble(couponRate), Convert.ToDouble(dtBondData.Rows[0]["Spread_bps"].ToString()), ref arrCouponRate, Convert.ToDouble(this.assumedRate));
                        // The refix call is given the accrual days from the last coupon to
                        // settlement, measured under the same basis and perpDate as the period
                        // lengths.
                        calculateAssumedRefixCouponRates(arrDays, arrRate, dirtyPrice1, Convert.ToDouble(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(settlementDate), basis, Convert.ToDateTime(perpDate))), ref this.repoRate, ref this.assumedRate);

                    }
                    else if (dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXED FLOATING" | dtBondData.Rows[0]["CouponType"].ToString().ToUpper() == "FIXEDFLOATING")
                    {
                        Array.Resize<double>(ref dirtyPrice1, arrInt1.Length);
                        // For fixed-floating bonds there is one coupon entry per matched row, each
                        // taken straight from that row's RS_Misc2.
                        Array.Resize<double>(ref arrCouponRate, dtRuleMaster.Rows.Count);
                        for (int j = 0; j < dtRuleMaster.Rows.Count; j++)
                        {
                            arrCouponRate[j] = Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"]);
                        }

                        // When the last period doesn't end on worstDate, its entry becomes
                        // RS_Misc2 × faceValue / 100; with 6 and 100 that gives 6.
                        if (Convert.ToDateTime(dtRuleMaster.Rows[(dtRuleMaster.Rows.Count) - 1]["Period End Date"]) != Convert.ToDateTime(worstDate))
                        {
                            Array.Resize<double>(ref arrCouponRate, dtRuleMaster.Rows.Count);
                            arrCouponRate[(dtRuleMaster.Rows.Count) - 1] = Convert.ToDouble(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["RS_Misc2"]) * Convert.ToDouble(faceValue) / 100;
                        }

                    }
                    else
                    {
                        Array.Resize<double>(ref arrCouponRate, arrInt1.Length);
                        for (int j = 0; j < arrInt1.Length; j++)
                        {
                            // Same rule as in GetYieldToPut: the first row's rate is used for all
                            // periods only when arrInt1 has more entries than rows, which cannot
                            // happen in this method because the stub replaces an entry instead of
                            // adding one.
                            if (arrInt1.Length > dtRuleMaster.Rows.Count)
                            {
                                arrCouponRate[j] = (Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc2"])) * Convert.ToDouble(faceValue) / 100;
                            }
                            else
                            {
                                arrCouponRate[j] = (Convert.ToDouble(dtRuleMaster.Rows[j]["RS_Misc2"])) * Convert.ToDouble(faceValue) / 100;
                            }
                            if (blnRes)
                            {
                                arrFreq[j] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                            }
                            else
                            {
                                switch (dtRuleMaster.Rows[0]["RS_Misc3"].ToString().ToUpper())
                                {
                                    case "QUARTERLY":
                                        arrFreq[j] = 4;
                                        break;
                                    case "MONTHLY":
                                        arrFreq[j] = 12;
                                        break;
                                    case "SEMIANNUAL":
                                        arrFreq[j] = 2;
                                        break;
                                    case "ANNUAL":
                                        arrFreq[j] = 1;
                                        break;
                                    default:
                                        arrFreq[j] = 1;
                                        break;
                                }
                            }
                        }
                    }

                    // The PREFSHARE ex-dividend rule is applied again here because the coupon
                    // arrays built above can overwrite the first entry. When the ex-dividend date
                    // is before settlement, the next coupon is zeroed so the buyer is not credited
                    // with it.
                    if (this.templateName == "PREFSHARE" && Convert.ToDateTime(oExDivDate) < settlementDate)
                    {
                        arrCouponRate[0] = 0;
                    }

                    bidYield = A360365Yield(arrInt1, Convert.ToInt32(settlementToNextCoupon), arrCouponRate, arrFreq, Convert.ToInt32(yearBasis),
                           ref cleanPrice, ref dirtyPrice, Convert.ToInt32(previousToSettlementCoupon), Convert.ToInt32(yieldRounding), Convert.ToDouble(worstPrice), CADConv);

                    // YTW is replaced on every pass rather than compared, so the yield for the
                    // earlier events is lost once the next event is priced.
                    YTW = bidYield;

                    YTWDisplay = Math.Round(bidYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero);

                }
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Follows the same steps as GetYieldToPut, but with nextWorkoutDate and nextWorkoutPrice.
        /// When the workout date cuts a coupon period, it also sets blnPartialLastPeriodFlag and
        /// stores the full length of that period in dbLastPeriodDays for the yield calculation.
        /// </summary>
        private void GetYieldToConvention(ref double[] arrInt1, ref double[] arrFreq, string perpDate, ref double[] arrCouponRate, double[] arrDays, double[] arrRate, double couponRate, ref double YTConvention,ref double YTConventionDisplay,
                                             double settlementToNextCoupon, double previousToSettlementCoupon, double cleanPrice, double yearBasis, DateTime settlementPlusDays, bool CADConv, DateTime settlementDate)
        {
            try
            {

                // nextcallDate1 is used only in the two row filters; the stub checks below read
                // nextWorkoutDate directly.
                string nextcallDate1 = this.nextWorkoutDate;

                DataRow[] drPeriodStartDates = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period End Date] <= '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextcallDate1)) + "'  ");

                dtRuleMaster = dtRuleSchedule.Clone();
                if (drPeriodStartDates.Length != 0)
                {

                    foreach (DataRow dr in drPeriodStartDates)
                    {
                        dtRuleMaster.Rows.Add(dr.ItemArray);
                        dtRuleMaster.AcceptChanges();
                    }

                    Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);

                    for (int i = 0; i < dtRuleMaster.Rows.Count; i++)
                    {
                        arrInt1[i] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[i]["Period Start Date"]), Convert.ToDateTime(dtRuleMaster.Rows[i]["Period End Date"]), basis, Convert.ToDateTime(perpDate)));
                    }

                    // When the whole periods stop short of the workout date, a stub is appended
                    // for the days from the last period's end to that date, measured under the
                    // basis.
                    if (Convert.ToDateTime(dtRuleMaster.Rows[(dtRuleMaster.Rows.Count) - 1]["Period End Date"]) != Convert.ToDateTime(nextWorkoutDate))
                    {
                        Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count + 1);
                        arrInt1[dtRuleMaster.Rows.Count] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(dtRuleMaster.Rows[dtRuleMaster.Rows.Count - 1]["Period End Date"]), Convert.ToDateTime(nextWorkoutDate), basis, Convert.ToDateTime(perpDate)));
                        blnPartialLastPeriodFlag = true;

                        // This filter finds the coupon period in which the workout date falls,
                        // with start before the date and end on or after it. If no such period
                        // exists, drPeriod[0] throws and the catch wraps it.
                        DataRow[] drPeriod = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] < '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextWorkoutDate)) + "' and [Period End Date] >= '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextWorkoutDate)) + "'  ");
                        // Reading ItemArray at the index of each named column gives the same
                        // values as indexing the row by column name. The subtraction yields
                        // calendar days whatever the basis: for example, Jan 15 to Jul 15 in a
                        // non-leap year gives 181.
                        TimeSpan ts = Convert.ToDateTime(drPeriod[0].ItemArray.ElementAt(Convert.ToInt16(drPeriod[0].Table.Columns.IndexOf("Period End Date")))) - Convert.ToDateTime(drPeriod[0].ItemArray.ElementAt(Convert.ToInt16(drPeriod[0].Table.Columns.IndexOf("Period Start Date"))));
                        // dbLastPeriodDays holds the full length of the cut period, while the stub
                        // entry in arrInt1 holds only the part up to the workout date.
                        dbLastPeriodDays = ts.Days;
                    }
                }
                else
                {
                    drPeriodStartDates = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] >= '" + lastCouponDate + "' and [Period Start Date] <= '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextcallDate1)) + "'  ");
                    foreach (DataRow dr in drPeriodStartDates)
                    {
                        dtRuleMaster.Rows.Add(dr.ItemArray);
                        dtRuleMaster.AcceptChanges();
                    }

                    Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);

                    if (Convert.ToDateTime(dtRuleMaster.Rows[(dtRuleMaster.Rows.Count) - 1]["Period End Date"]) != Convert.ToDateTime(nextWorkoutDate))
                    {
                        Array.Resize<double>(ref arrInt1, dtRuleMaster.Rows.Count);
                        // The last entry becomes the days from lastCouponDate to the workout date,
                        // so a workout date inside the current period is priced as one short
                        // period.
                        arrInt1[(dtRuleMaster.Rows.Count) - 1] = Convert.ToInt32(getAccrualDays(Convert.ToDateTime(lastCouponDate), Convert.ToDateTime(nextWorkoutDate), basis, Convert.ToDateTime(perpDate)));
                    }
                    // In this branch the flag is set even when the matched period ends exactly on
                    // the workout date.
                    blnPartialLastPeriodFlag = true;

                    DataRow[] drPeriod = dtRuleSchedule.Select("Event= 'COUPON' AND [Period Start Date] < '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextWorkoutDate)) + "' and [Period End Date] >= '" + Core_Date.PelroRioDate(Convert.ToDateTime(nextWorkoutDate)) + "'  ");
                    TimeSpan ts = Convert.ToDateTime(drPeriod[0].ItemArray.ElementAt(Convert.ToInt16(drPeriod[0].Table.Columns.IndexOf("Period End Date")))) - Convert.ToDateTime(drPeriod[0].ItemArray.ElementAt(Convert.ToInt16(drPeriod[0].Table.Columns.IndexOf("Period Start Date"))));
                    dbLastPeriodDays = ts.Days;
                }

                double val = 0;
                bool blnRes = false;
                Array.Resize<double>(ref arrFreq, arrInt1.Length);
                Array.Resize<double>(ref arrAmortizingRate, arrInt1.Length);

                blnRes = Double.TryParse(dtRuleMaster.Rows[0]["RS_Misc3"].ToString(), out val);

                if (blnRes)
                {
                    arrFreq[arrInt1.Length - 1] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);
                }
                else
                {
                    switch (dtRuleMaster.Rows[0]["RS_Misc3"].ToString().ToUpper())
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

                double[] dirtyPrice1 = null;
                Array.Resize<double>(ref dirtyPrice1, arrInt1.Length);
                Array.Resize<double>(ref arrCouponRate, arrInt1.Length);
                for (int i = 0; i < arrInt1.Length; i++)
                {
                    // arrInt1 outgrows the row list only when a stub was appended; then every
                    // period takes the first row's rate, otherwise each period takes its own.
                    if (arrInt1.Length > dtRuleMaster.Rows.Count)
                    {
                        arrCouponRate[i] = (Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc2"])) * Convert.ToDouble(faceValue) / 100;
                    }
                    else
                    {
                        arrCouponRate[i] = (Convert.ToDouble(dtRuleMaster.Rows[i]["RS_Misc2"])) * Convert.ToDouble(faceValue) / 100;
                    }
                    if (blnRes)
                    {
                        arrFreq[i] = Convert.ToDouble(dtRuleMaster.Rows[0]["RS_Misc3"]);

                    }
                    else
                    {
                        switch (dtRuleMaster.Rows[0]["RS_Misc3"].ToString().ToUpper())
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

                // The yield is computed while blnPartialLastPeriodFlag and dbLastPeriodDays still
                // hold the values set above, and nextWorkoutPrice is the redemption amount.
                bidYield = A360365Yield(arrInt1, Convert.ToInt32(settlementToNextCoupon), arrCouponRate, arrFreq, Convert.ToInt32(yearBasis),
                    ref cleanPrice, ref dirtyPrice, Convert.ToInt32(previousToSettlementCoupon), Convert.ToInt32(yieldRounding), Convert.ToDouble(nextWorkoutPrice),CADConv);

                YTConvention = bidYield;

                YTConventionDisplay = Math.Round(bidYield, yieldDisplayDecimalRounding, MidpointRounding.AwayFromZero);

                // The flag is cleared only after a successful calculation; if anything above
                // throws, it stays true when the exception leaves this method.
                blnPartialLastPeriodFlag = false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Recomputes accrualDays from lastCouponDate to inputSettlementDate under the basis, but
        /// only when the input settlement differs from TESettlementDate; otherwise accrualDays
        /// keeps the value passed in. Every 30-day branch uses 360 × years + 30 × months + (d1 −
        /// d), and the branches differ only in how the start day d and end day d1 are adjusted.
        /// </summary>
        void checkAccruedDays(DateTime inputSettlementDate, DateTime TESettlementDate, ref string accrualDays, string perpDate)
        {
            DateTime tesd = System.DateTime.Now;
            try
            {
                if (inputSettlementDate != TESettlementDate)
                {
                    // accrualDays must parse as an integer here, or the conversion throws and is
                    // wrapped, even though its value is then replaced.
                    int accDays = Convert.ToInt32(accrualDays);
                    tesd = Convert.ToDateTime(lastCouponDate);
                    int d, d1;
                    // The basis is upper-cased and trimmed, so " 30e/360" matches the 30E/360
                    // case.
                    switch (basis.ToUpper().Trim())
                    {
                        case "GERMAN:30/360":
                            // German rule: day 31 and the last day of February both count as 30.
                            // For example, Feb 28 2023 to Mar 31 2023 gives d = 30, d1 = 30, so 30
                            // × 1 + 0 = 30 days.
                            d = (tesd.Day == 31 ? 30 : (tesd.Month == 2 ? (DateTime.IsLeapYear(tesd.Year) ? (tesd.Day == 29 ? 30 : tesd.Day) : (tesd.Day == 28 ? 30 : tesd.Day)) : tesd.Day));
                            d1 = (inputSettlementDate.Day == 31 ? 30 : (inputSettlementDate.Month == 2 ? (DateTime.IsLeapYear(inputSettlementDate.Year) ? (inputSettlementDate.Day == 29 ? 30 : inputSettlementDate.Day) : (inputSettlementDate.Day == 28 ? 30 : inputSettlementDate.Day)) : inputSettlementDate.Day));
                            accrualDays = ((360 * (inputSettlementDate.Year - tesd.Year) + 30 * (inputSettlementDate.Month - tesd.Month) + (d1 - d))).ToString();
                            break;
                        case "30E/360(ISDA)":
                            DateTime endOfMonth = new DateTime(tesd.Year, tesd.Month, DateTime.DaysInMonth(tesd.Year, tesd.Month));

                            // A start on the last day of its month counts as 30, which covers
                            // February and the 30-day months alike. For example, Apr 30 to Jul 31
                            // gives 30 × 3 + (30 − 30) = 90.
                            d = (tesd == endOfMonth ? 30 : tesd.Day);
                            d1 = (inputSettlementDate.Day == 31 ? 30 : inputSettlementDate.Day);
                            // The settlement counts as the end of February when it is the last day
                            // of that month, whatever month the last coupon fell in.
                            d1 = (inputSettlementDate.Day == DateTime.DaysInMonth(inputSettlementDate.Year, inputSettlementDate.Month) && inputSettlementDate.Month == 2 && inputSettlementDate != Convert.ToDateTime(perpDate)) ? 30 : d1;
                            accrualDays = ((360 * (inputSettlementDate.Year - tesd.Year) + 30 * (inputSettlementDate.Month - tesd.Month) + (d1 - d))).ToString();
                            break;
                        case "30E/360":
                        case "ISMA-30/360":
                        case "ISMA-30/360 NONEOM":
                        case "30E/360 NONEOM":
                        case "ISMA-30/360 NON-EOM":
                        case "30E/360 NON-EOM":
                            // Both 31sts become 30 regardless of the other date. For example, Jan
                            // 31 to Mar 1 gives 30 × 2 + (1 − 30) = 31 days.
                            d = (tesd.Day == 31 ? 30 : tesd.Day);
                            d1 = (inputSettlementDate.Day == 31 ? 30 : inputSettlementDate.Day);
                            accrualDays = ((360 * (inputSettlementDate.Year - tesd.Year) + 30 * (inputSettlementDate.Month - tesd.Month) + (d1 - d))).ToString();
                            break;
                        case "30/360":
                        case "30/360(ISDA)":
                        case "30U/360":
                        case "30U/360 NONEOM":
                        case "30/360 NONEOM":
                        case "30U/360 NON-EOM":
                        case "30/360 NON-EOM":
                        case "ISDA-30/360":
                            // The end day 31 drops to 30 only when the start day is 30 or 31. So
                            // Jan 15 to Mar 31 gives 60 + (31 − 15) = 76, while Jan 30 to Mar 31
                            // gives 60 + 0 = 60.
                            d1 = ((inputSettlementDate.Day == 31) && ((tesd.Day == 30) || (tesd.Day == 31))) ? 30 : inputSettlementDate.Day;
                            d = (tesd.Day == 31 ? 30 : tesd.Day);
                            accrualDays = ((360 * (inputSettlementDate.Year - tesd.Year) + 30 * (inputSettlementDate.Month - tesd.Month) + (d1 - d))).ToString();
                            break;
                        case "30/365":
                            // The numerator uses the same 30/360 day adjustments; only the year
                            // length differs, and that is not part of this count.
                            d1 = ((inputSettlementDate.Day == 31) && ((tesd.Day == 30) || (tesd.Day == 31))) ? 30 : inputSettlementDate.Day;
                            d = (tesd.Day == 31 ? 30 : tesd.Day);
                            accrualDays = ((360 * (inputSettlementDate.Year - tesd.Year) + 30 * (inputSettlementDate.Month - tesd.Month) + (d1 - d))).ToString();
                            break;
                        case "30U/360 EOM":
                        case "30/360 EOM":
                            // The February rules apply when either date is in February; otherwise
                            // the plain 30/360 adjustments in the else branch are used.
                            if (inputSettlementDate.Month == 2 | tesd.Month == 2)
                            {
                                bool startEndFeb = tesd.Month == 2 && tesd.Day == DateTime.DaysInMonth(tesd.Year, 2);
                                // A start on the last day of February makes both a month-end
                                // February settlement and a 31st settlement count as 30. For
                                // example, Feb 28 2023 to Aug 31 2023 gives d = 30, d1 = 30, so 30
                                // × 6 = 180.
                                d1 = ((startEndFeb && inputSettlementDate.Month == 2 && inputSettlementDate.Day == DateTime.DaysInMonth(inputSettlementDate.Year, 2)) || (inputSettlementDate.Day == 31 && (startEndFeb || tesd.Day == 30 || tesd.Day == 31))) ? 30 : inputSettlementDate.Day;
                                d = (startEndFeb || tesd.Day == 31) ? 30 : tesd.Day;
                            }
                            else
                            {
                                d1 = ((inputSettlementDate.Day == 31) && ((tesd.Day == 30) || (tesd.Day == 31))) ? 30 : inputSettlementDate.Day;
                                d = (tesd.Day == 31 ? 30 : tesd.Day);
                            }
                            accrualDays = ((360 * (inputSettlementDate.Year - tesd.Year) + 30 * (inputSettlementDate.Month - tesd.Month) + (d1 - d))).ToString();
                            break;
                        case "30/ACT":
                            // The days are counted the same way as 30/360; only the denominator,
                            // which is not handled here, differs.
                            d1 = ((inputSettlementDate.Day == 31) && ((tesd.Day == 30) || (tesd.Day == 31))) ? 30 : inputSettlementDate.Day;
                            d = (tesd.Day == 31 ? 30 : tesd.Day);
                            accrualDays = ((360 * (inputSettlementDate.Year - tesd.Year) + 30 * (inputSettlementDate.Month - tesd.Month) + (d1 - d))).ToString();
                            break;
                        case "BUS/252":
                        case "ACT/252":
                            // Business days between the two dates come from the schedule object
                            // for baseCurrency, so the count depends on that currency's holiday
                            // calendar.
                            accrualDays = (Convert.ToDouble(oSchedule.GetNumberOfBusinessDays(Core_Date.PelroRioDate(tesd), Core_Date.PelroRioDate(inputSettlementDate), this.baseCurrency))).ToString();
                            break;
                        default:
                            // Any other basis, such as an actual-day one, counts calendar days;
                            // for example, Jan 1 2024 to Mar 1 2024 gives 60 because 2024 is a
                            // leap year.
                            TimeSpan x = inputSettlementDate - tesd;
                            accrualDays = x.Days.ToString();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


    }
}
