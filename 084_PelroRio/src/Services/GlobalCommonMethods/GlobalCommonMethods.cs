/*
 * Works out the trade, TOM, spot and maturity dates of an FX deal by stepping day by day past
 * holidays of the deal's currencies. GetCalculatedDate fetches O/N and T/N day counts through the
 * DB provider, adds the bank global currency to the currency list when configured, then calls
 * Check_Holiday for each candidate date. Check_Holiday cuts each comma list into groups of five
 * and hands each group to Check_Currency_Holiday_From_Cache, which filters a holiday DataTable
 * kept in a field. All three share one HolidayInfo passed by ref, and its isHoliday flag is how
 * each step learns the outcome of the previous call.
 */
using System;
using System.Data;
using System.Linq;

namespace PelroRio.Services.GlobalCommonMethods
{
    internal class GlobalCommonMethods
    {
        /// <summary>
        /// Holiday rows loaded by oDB.GetHolidayCcyPairs and queried in memory with
        /// DataTable.Select; the filters expect HolidayCcy, HolidayDate and HolidayName columns.
        /// </summary>
        System.Data.DataTable _dtHolidayCcyPairsDetails;
        /// <summary>
        /// While this is false, the table is fetched again on each lookup.
        /// </summary>
        bool _blnHolidayLoadedIntoCache;
        private DB_Provider.DB_FXCommonMethods oDB = new DB_Provider.DB_FXCommonMethods();

        #region Holiday Checking
        /// <summary>
        /// Returns 1 both when a holiday is found and when none is, and 0 only when an exception is
        /// caught, so callers must read H_Info.isHoliday rather than the return value. The date
        /// arrives as text: Check_Holiday passes DateTime.ToString(), and Convert.ToDateTime parses
        /// it back under the current culture.
        /// </summary>
        internal Int64 Check_Currency_Holiday_From_Cache(string Ccy1, string I_strCurDate, ref PelroRio.Services.DealEntry.FX.HolidayInfo H_Info, string Ccy2 = "", string Ccy3 = "", string Ccy4 = "", string Ccy5 = "", string MsgPromptYN = "N")
        {
            try
            {
                // In memory look up for DB , it is faster then DB .. So cache the holiday tables
                System.Data.DataRow[] result = null;

                // Reset first so that a hit left over from an earlier call cannot carry into this
                // one.
                H_Info.isHoliday = false;

                if (!_blnHolidayLoadedIntoCache)
                {
                    oDB.GetHolidayCcyPairs(ref _dtHolidayCcyPairsDetails);
                }

                // With no rows, every date counts as a working day and 1 is returned.
                if ((_dtHolidayCcyPairsDetails != null) && (_dtHolidayCcyPairsDetails.Rows.Count > 0))
                {
                    try
                    {
                        // A null currency makes Trim throw, and the inner catch then returns 0
                        // with isHoliday still false. Empty or blank names are skipped.
                        if (!string.IsNullOrEmpty(Ccy1.Trim()))
                        {
                            // Matches one currency on the given date; only the first matching row
                            // supplies HolidayName.
                            result = _dtHolidayCcyPairsDetails.Select(" HolidayCcy = '" + Ccy1.Trim() + "' AND HolidayDate = '" + NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(I_strCurDate)) + "'");
                            if (result.Length > 0)
                            {
                                H_Info.HolidayName = SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(result[0], "HolidayName");
                                H_Info.isHoliday = true;
                                return 1;
                            }
                            else
                            {
                                H_Info.isHoliday = false;
                            }
                        }

                        // Ccy2 to Ccy5 repeat the same test in order, and the first currency found
                        // on holiday ends the search.
                        if (!string.IsNullOrEmpty(Ccy2.Trim()))
                        {
                            result = _dtHolidayCcyPairsDetails.Select(" HolidayCcy = '" + Ccy2.Trim() + "' AND HolidayDate = '" + NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(I_strCurDate)) + "'");
                            if (result.Length > 0)
                            {
                                H_Info.HolidayName = SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(result[0], "HolidayName");
                                H_Info.isHoliday = true;
                                return 1;
                            }
                            else
                            {
                                H_Info.isHoliday = false;
                            }
                        }

                        if (!string.IsNullOrEmpty(Ccy3.Trim()))
                        {
                            result = _dtHolidayCcyPairsDetails.Select(" HolidayCcy = '" + Ccy3.Trim() + "' AND HolidayDate = '" + NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(I_strCurDate)) + "'");
                            if (result.Length > 0)
                            {
                                H_Info.HolidayName = SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(result[0], "HolidayName");
                                H_Info.isHoliday = true;
                                return 1;
                            }
                            else
                            {
                                H_Info.isHoliday = false;
                            }
                        }

                        if (!string.IsNullOrEmpty(Ccy4.Trim()))
                        {
                            result = _dtHolidayCcyPairsDetails.Select(" HolidayCcy = '" + Ccy4.Trim() + "' AND HolidayDate = '" + NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(I_strCurDate)) + "'");
                            if (result.Length > 0)
                            {
                                H_Info.HolidayName = SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(result[0], "HolidayName");
                                H_Info.isHoliday = true;
                                return 1;
                            }
                            else
                            {
                                H_Info.isHoliday = false;
                            }
                        }

                        if (!string.IsNullOrEmpty(Ccy5.Trim()))
                        {
                            result = _dtHolidayCcyPairsDetails.Select(" HolidayCcy = '" + Ccy5.Trim() + "' AND HolidayDate = '" + NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(I_strCurDate)) + "'");
                            if (result.Length > 0)
                            {
                                H_Info.HolidayName = SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(result[0], "HolidayName");
                                H_Info.isHoliday = true;
                                return 1;
                            }
                            else
                            {
                                H_Info.isHoliday = false;
                            }
                        }
                        // No listed currency has a holiday on this date.
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        return 0;
                    }
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return 0;
            }
        }


        /// <summary>
        /// Returns true and fills H_info as soon as any currency in CcyPair, and then any in
        /// IntermediateCcys_CSV, is on holiday at StartDate; otherwise it returns false with
        /// isHoliday false. HolidayName and HolidayCcy are cleared first so that text from an
        /// earlier date does not remain.
        /// </summary>
        internal bool Check_Holiday(PelroRio.Services.DealEntry.FX.HolidayReq H_Inputs, System.DateTime StartDate, ref PelroRio.Services.DealEntry.FX.HolidayInfo H_info)
        {
            string[] SplittedCCys = null;
            Int64 i = 0;
            string Ccy1;
            string Ccy2;
            string Ccy3;
            string Ccy4;
            string Ccy5;
            H_info.HolidayName = string.Empty;
            H_info.HolidayCcy = string.Empty;

            //Checking the date is a holiday for entered CCyPair
            if (!string.IsNullOrEmpty(H_Inputs.CcyPair))
            {
                // Entries are not trimmed here; Check_Currency_Holiday_From_Cache trims each one,
                // so 'EUR , USD' works.
                SplittedCCys = H_Inputs.CcyPair.Split(',');
                i = 0;

                // Takes five entries per pass and pads missing ones with empty strings, which the
                // lookup skips. Example: 'EUR,USD,THB,JPY,GBP,SGD' gives one call with EUR to GBP,
                // then i becomes 5 and a second call checks SGD alone.
                while (i <= SplittedCCys.Length - 1)
                {
                    Ccy1 = SplittedCCys[i];

                    if (SplittedCCys.Length - 1 >= (i + 1))
                    {
                        Ccy2 = SplittedCCys[(int)i + 1];
                    }
                    else
                    {
                        Ccy2 = string.Empty;
                    }

                    if (SplittedCCys.Length - 1 >= (i + 2))
                    {
                        Ccy3 = SplittedCCys[(int)i + 2];
                    }
                    else
                    {
                        Ccy3 = string.Empty;
                    }

                    if (SplittedCCys.Length - 1 >= (i + 3))
                    {
                        Ccy4 = SplittedCCys[(int)i + 3];
                    }
                    else
                    {
                        Ccy4 = string.Empty;
                    }

                    if (SplittedCCys.Length - 1 >= (i + 4))
                    {
                        Ccy5 = SplittedCCys[(int)i + 4];
                    }
                    else
                    {
                        Ccy5 = string.Empty;
                    }

                    // The return code is ignored; only isHoliday decides.
                    Check_Currency_Holiday_From_Cache(Ccy1, StartDate.ToString(), ref H_info, Ccy2, Ccy3, Ccy4, Ccy5);
                    if (H_info.isHoliday == true)
                    {
                        return true;
                    }

                    i = i + 5;
                }
            }
            else
            {
                H_info.isHoliday = false;
            }

            //Checking the date is a holiday for 'Intermediate CCy list'
            if (!string.IsNullOrEmpty(H_Inputs.IntermediateCcys_CSV))
            {
                // Intermediate currencies are checked the same way, and only after the pair itself
                // had no holiday.
                SplittedCCys = H_Inputs.IntermediateCcys_CSV.Split(',');
                i = 0;

                while (i <= SplittedCCys.Length - 1)
                {
                    Ccy1 = SplittedCCys[i];

                    if (SplittedCCys.Length - 1 >= (i + 1))
                    {
                        Ccy2 = SplittedCCys[(int)i + 1];
                    }
                    else
                    {
                        Ccy2 = string.Empty;
                    }

                    if (SplittedCCys.Length - 1 >= (i + 2))
                    {
                        Ccy3 = SplittedCCys[(int)i + 2];
                    }
                    else
                    {
                        Ccy3 = string.Empty;
                    }

                    if (SplittedCCys.Length - 1 >= (i + 3))
                    {
                        Ccy4 = SplittedCCys[(int)i + 3];
                    }
                    else
                    {
                        Ccy4 = string.Empty;
                    }

                    if (SplittedCCys.Length - 1 >= (i + 4))
                    {
                        Ccy5 = SplittedCCys[(int)i + 4];
                    }
                    else
                    {
                        Ccy5 = string.Empty;
                    }

                    Check_Currency_Holiday_From_Cache(Ccy1, StartDate.ToString(), ref H_info, Ccy2, Ccy3, Ccy4, Ccy5);
                    if (H_info.isHoliday == true)
                    {
                        return true;
                    }

                    i = i + 5;
                }
            }
            else
            {
                H_info.isHoliday = false;
            }

            // Reached only when neither list had a holiday on this date.
            return false;

            #endregion
        }

        //*********************************************************************************************//
        //Function to calculate the trade, TOM, spot and maturity dates for a currency pair
        //*********************************************************************************************//
        internal PelroRio.Services.DealEntry.FX.HolidayInfo GetCalculatedDate(PelroRio.Services.DealEntry.FX.HolidayReq HolidayDetails)
        {
            String EntType;
            // The tenor lookups below are keyed by this entity-level setting; an empty value falls
            // back to 'CoverPlain'.
            EntType = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Market_CoverPlainSwapPointCode", HolidayDetails.EntityID);
            if (string.IsNullOrEmpty(EntType))
            {
                EntType = "CoverPlain";
            }


            PelroRio.Services.DealEntry.FX.HolidayInfo H_Info = new PelroRio.Services.DealEntry.FX.HolidayInfo();
            int ONTNDays; // To cache T/N days for the deal pair
            int OnTnPairs; // To decide number of pairs have T/N or O/N as tenor, which will be used for ON TN days calculation
            int ONTNDaysUSD;
            int ONondays;

            // Pair of the bank global and base currencies, written with ' - ' between them, used
            // for the global tenor counts below.
            string StandardGlobalPair = HolidayDetails.BankGlobalCurrency + " - " + HolidayDetails.BankBaseCurrency;
            // If the deal pair does not contain the base currency as upper-case text, each leg is
            // paired with the base currency and its standard pair is looked up for the entity.
            // Otherwise the deal pair itself is used.
            if (!(HolidayDetails.CcyPair).Contains(HolidayDetails.BankBaseCurrency.ToUpper()))
            {
                // Get_LeftCcy and Get_RightCcy split at the last '-', so CcyPair must contain a
                // dash here.
                string StandardPair1 = oDB.GetStandardPair(Get_LeftCcy(HolidayDetails.CcyPair) + " - " + HolidayDetails.BankBaseCurrency.ToUpper(), HolidayDetails.EntityID.ToString());
                string StandardPair2 = oDB.GetStandardPair(Get_RightCcy(HolidayDetails.CcyPair) + " - " + HolidayDetails.BankBaseCurrency.ToUpper(), HolidayDetails.EntityID.ToString());

                // The three counts that drive the dates come from both standard pairs at once,
                // passed as one 'pair1 , pair2' string. The per-pair counts below are only stored
                // in H_Info.
                ONTNDays = oDB.GetTenorDays(StandardPair1 + " , " + StandardPair2, "T/N",EntType);
                OnTnPairs = oDB.GetTenorDays(StandardPair1 + " , " + StandardPair2, "T/N,O/N", EntType);
                ONondays = oDB.GetTenorDays(StandardPair1 + " , " + StandardPair2, "O/N",EntType);
                int ONNDaysPair1 = oDB.GetTenorDays(StandardPair1, "T/N",  EntType);
                int OnTnDaysPair1 = oDB.GetTenorDays(StandardPair1, "T/N,O/N",  EntType);
                int ONondaysPair1 = oDB.GetTenorDays(StandardPair1, "O/N",  EntType);
                int ONNDaysPair2 = oDB.GetTenorDays(StandardPair2, "T/N", EntType);
                int OnTnDaysPair2 = oDB.GetTenorDays(StandardPair2, "T/N,O/N", EntType);
                int ONondaysPair2 = oDB.GetTenorDays(StandardPair2, "O/N", EntType);
                H_Info.ONDays_Pair1 = ONondaysPair1;
                H_Info.TNDays_Pair1 = ONNDaysPair1;
                H_Info.ONDays_Pair2 = ONondaysPair2;
                H_Info.TNDays_Pair2 = ONNDaysPair2;


            }
            else
            {
                // The pair is already quoted against the base currency, so its own O/N, T/N and
                // combined counts drive the dates.
                ONTNDays = oDB.GetTenorDays(HolidayDetails.CcyPair, "T/N", EntType);
                OnTnPairs = oDB.GetTenorDays(HolidayDetails.CcyPair, "T/N,O/N", EntType);
                ONondays = oDB.GetTenorDays(HolidayDetails.CcyPair, "O/N", EntType);
            }


            // The global pair's counts are only stored in H_Info and do not move any date here.
            ONTNDaysUSD = oDB.GetTenorDays(StandardGlobalPair, "T/N", EntType);
            int OnTnDaysUSD = oDB.GetTenorDays(StandardGlobalPair, "T/N,O/N", EntType);
            int ONondaysUSD = oDB.GetTenorDays(StandardGlobalPair, "O/N", EntType);
            H_Info.USDTHB_ONDays = ONondaysUSD;
            H_Info.USDTHB_TNDays = ONTNDaysUSD;
            // TOMdays is the combined 'T/N,O/N' count minus the O/N count, and SPOTdays is the
            // combined count. If the lookups return 2 and 1, TOMdays is 1 and SPOTdays is 2.
            H_Info.TOMdays = OnTnPairs - ONondays;
            H_Info.SPOTdays = OnTnPairs;
            H_Info.ONDays = ONondays;


            //Checking pair also contains the Currency pair of Bank Global Currency.
            //all holidays must be checked.

            HolidayDetails.CcyPair = HolidayDetails.CcyPair.Replace("-", ",");
            // The pair now reads as a comma list, with 'EUR - USD' becoming 'EUR , USD', so
            // Check_Holiday can split it. A missing CheckBankGlobalCcyHoliday throws, and so does
            // a missing BankGlobalCurrency when the setting starts with Y. Any other setting value
            // leaves the list as it is.
            if (HolidayDetails.CheckBankGlobalCcyHoliday != null && !string.IsNullOrEmpty(HolidayDetails.CheckBankGlobalCcyHoliday))
            {
                if (HolidayDetails.CheckBankGlobalCcyHoliday.ToUpper().StartsWith("Y"))
                {
                    if (HolidayDetails.BankGlobalCurrency != null && !string.IsNullOrEmpty(HolidayDetails.BankGlobalCurrency))
                    {
                        // The Contains test is on text, so the global currency is appended only if
                        // it does not already appear anywhere in the list.
                        if (!HolidayDetails.CcyPair.Contains(HolidayDetails.BankGlobalCurrency))
                        {
                            HolidayDetails.CcyPair = HolidayDetails.CcyPair + "," + HolidayDetails.BankGlobalCurrency;
                        }
                    }
                    else
                    {
                        throw new Exception("config setting 'BankGlobalCurrency' value not set");
                    }
                }
            }
            else
            {
                throw new Exception("config setting 'CheckBankGlobalCcyHoliday' value not set");
            }

            if (string.IsNullOrEmpty(HolidayDetails.UseONTNLogic)) HolidayDetails.UseONTNLogic = "N";
            // When UseONTNLogic starts with Y (empty counts as N), the dates are plain calendar
            // offsets from StartDate. TOM adds the O/N count, spot adds the combined count, and
            // maturity adds the tenor days after spot. Only the maturity date is checked, and a
            // holiday there is reported in isHoliday and HolidayName but not rolled. ValueDate is
            // not set on this path.
            if (HolidayDetails.UseONTNLogic.ToUpper().StartsWith("Y"))
            {
                H_Info.TradeDate = HolidayDetails.StartDate;
                H_Info.TOMDate = H_Info.TradeDate.AddDays(ONondays);
                H_Info.SpotDate = H_Info.TradeDate.AddDays(OnTnPairs);
                H_Info.MaturityDate = H_Info.SpotDate.AddDays(HolidayDetails.TenorDays);
                Check_Holiday(HolidayDetails, H_Info.MaturityDate, ref H_Info);
                H_Info.ForwardDays = HolidayDetails.TenorDays;
                return H_Info;
            }

            System.DateTime StartDate = HolidayDetails.StartDate;

            int DaysCount = 0;

            //Move the Spot date until a non 'holiday' is found
            Check_Holiday(HolidayDetails, StartDate, ref H_Info);
            // Rolls StartDate forward one day at a time until no listed currency is on holiday,
            // and that day becomes the trade date. A currency missing from the holiday table never
            // blocks a date.
            while (H_Info.isHoliday == true)
            {
                StartDate = StartDate.Date.AddDays(1);
                Check_Holiday(HolidayDetails, StartDate, ref H_Info);
            }

            // And this will be the trade date
            H_Info.TradeDate = StartDate;

            //=================================================On Rule Starts================================================
            // Find the TOM date using the T/N days
            try
            {
                //Move the date to TOM date untill a non holiday is found
                DaysCount = 0;
                // Counts ONTNDays (the T/N count) working days after the trade date, stepping over
                // holidays without counting them. The loop stops only on a non-holiday day where
                // the count equals the target, so the target must be zero or more. Example: with
                // target 1, a holiday after the trade date and then a working day, TOM falls two
                // days after trade. A target of 0 leaves TOM on the trade date, since isHoliday is
                // already false.
                while (!(H_Info.isHoliday == false & DaysCount == ONTNDays))
                {
                    StartDate = StartDate.Date.AddDays(1);
                    Check_Holiday(HolidayDetails, StartDate, ref H_Info);
                    if (H_Info.isHoliday == false)
                    {
                        DaysCount = DaysCount + 1;
                    }
                }

                H_Info.TOMDate = StartDate;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            //============================================On Rule Ends=================================================
            //============================================Spot Rule Starts=================================================
            try
            {
                // Spot is counted again from the trade date, not from TOM, using the combined
                // OnTnPairs count in the same way. With a count of 2 and no holidays, it lands two
                // days after trade.
                StartDate = H_Info.TradeDate;

                //Move the date to Spot date untill a non holiday is found
                DaysCount = 0;
                while (!(H_Info.isHoliday == false & DaysCount == OnTnPairs))
                {
                    StartDate = StartDate.Date.AddDays(1);
                    Check_Holiday(HolidayDetails, StartDate, ref H_Info);
                    if (H_Info.isHoliday == false)
                    {
                        DaysCount = DaysCount + 1;
                    }
                }

                H_Info.SpotDate = StartDate;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            //============================================Spot Rule Ends=================================================

            //============================================Maturity Rule Starts===========================================

            try
            {
                // Maturity starts from spot. With CheckWorkingDays, TenorDays working days are
                // counted the same way and ValueDate is set to the same date as MaturityDate. A
                // TenorDays of 0 or less leaves both on the spot date.
                StartDate = H_Info.SpotDate;
                DaysCount = 0;

                //Move the date to Maturity date untill a non holiday is found
                if (HolidayDetails.CheckWorkingDays == true)
                {
                    if (HolidayDetails.TenorDays > 0)
                    {
                        while (!(H_Info.isHoliday == false & DaysCount == HolidayDetails.TenorDays))
                        {
                            StartDate = StartDate.Date.AddDays(1);
                            Check_Holiday(HolidayDetails, StartDate, ref H_Info);
                            if (H_Info.isHoliday == false)
                            {
                                DaysCount = DaysCount + 1;
                            }
                        }
                    }

                    H_Info.ValueDate = StartDate;
                }
                else //// else just find the Maturity date with out checking working days i.e. Move the Maturity date by number of calendar days from the spot date.
                {
                    // Without working-day checks, maturity is spot plus TenorDays calendar days.
                    // Check_Holiday only flags a holiday on that date, the date is kept, and
                    // ValueDate is left unset.
                    StartDate = H_Info.SpotDate.AddDays(HolidayDetails.TenorDays);
                    Check_Holiday(HolidayDetails, StartDate, ref H_Info);
                }


                H_Info.MaturityDate = StartDate;
                // ForwardDays echoes the requested tenor, not the number of days actually stepped.
                H_Info.ForwardDays = HolidayDetails.TenorDays;

                return H_Info;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            //===========================================Maturity Rule Ends===============================================
        }

        #region Function Get_LeftCcy 

        // Find the Left Currency from a currency pair
        public string Get_LeftCcy(string CurrencyPair)
        {
            // Returns the text before the last '-', trimmed and upper-cased, so 'eur - usd' gives
            // 'EUR'. With no dash, LastIndexOf returns -1 and Substring throws.
            return CurrencyPair.Substring(0, CurrencyPair.LastIndexOf("-")).Trim().ToUpper();
        }
        #endregion

        #region Function Get_RightCcy

        // Find the Right Currency from a currency pair
        public string Get_RightCcy(string CurrencyPair)
        {
            // Takes the text after the last '-'. For 'EUR - USD' (length 9, dash at index 4), it
            // takes 4 characters from index 5, which is ' USD', then trims it to 'USD'.
            return CurrencyPair.Substring(CurrencyPair.LastIndexOf("-") + 1, CurrencyPair.Length - 1 - CurrencyPair.LastIndexOf("-")).Trim().ToUpper();
        }
        #endregion
    }
}
