/*
 * Passes yield-curve, day-count spread, holiday-calendar and lookup requests from the Market
 * service through to data-layer objects, each fetched through GetInstance inside the method that
 * uses it. A read gets a DataTable from the data layer, turns its rows into data-contract objects
 * with the ToList extension, and returns them as an array. Depending on the method, a table with
 * no rows comes back as null or as an empty array, so callers have to expect both. A write returns
 * the data layer's bool or result object without looking at it. None of the methods shown reads or
 * writes a field, so they can be called in any order, and each catch block rethrows what it caught
 * inside a new PelroRioServiceException.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.CVP;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.MarketServices;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.Services.MarketServices.DB;


namespace PelroRio.Services.MarketServices

{
   public partial class Market:IMarket
    {

       #region "Methods for Day Count Currency Pair Spreads"

       /// <summary>
       /// Methodname: GetUpdateDayCountCcyPairSpreadsDetails_SwapPoint
       /// Date      : 20-APR-2012
       /// </summary>
       /// <returns></returns>
       public DCGETUpdateDayCountCcyPairSpreadsDetails[] GetUpdateDayCountCcyPairSpreadsDetails_SwapPoint(bool blnSoft_Maturity_MODE)
       {
            {
                // Every failure here, including one raised by the data layer, reaches the caller
                // wrapped in PelroRioServiceException and never as the raw exception.
                try
                {
                    DataTable l_dt = null;
                    // The table comes from the swap-point data object. blnSoft_Maturity_MODE is
                    // passed on as it is, and this method gives it no meaning of its own and adds
                    // no filter.
                    l_dt = DB_SwapPointSetup.GetInstance().DB_GETUpdateDayCountCcyPairSpreadsDetails(blnSoft_Maturity_MODE);

                    // Only a table with at least one row is converted. With zero rows the method
                    // returns null instead of an empty array, so callers of this read must test
                    // for null before they index the result. For example, a table of 3 rows gives
                    // the converted array, and a table of 0 rows gives null.
                    if (l_dt.Rows.Count > 0)
                    {                     
                        DCGETUpdateDayCountCcyPairSpreadsDetails[] dturensaCookieDataInfoarray;
                        // ToList, from the extended-methods namespace, builds
                        // DCGETUpdateDayCountCcyPairSpreadsDetails objects from the table's rows.
                        // ToArray turns that list into the array type the service contract
                        // declares.
                        dturensaCookieDataInfoarray = l_dt.ToList<DCGETUpdateDayCountCcyPairSpreadsDetails>().ToArray();
                        return dturensaCookieDataInfoarray;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }

            } 

       }
        /******************************************End*******************************************/


        /// <summary>
        /// Methodname: DB_UpdateDayCountNewDetails
        /// Purpose   : To Update Day Counts of Day Count Currency - Pair Spreads Screen Grid to Day Count Currency Pair Spreads
        /// Date      : 20-APR-2012
        /// </summary>
        /// <param name="strUserID"></param>
        /// <returns></returns>
       public bool DB_UpdateDayCountNewDetails(string strUserID)
       {
           // The user id goes to the swap-point data object, and its bool comes back unchanged.
           // This layer does not check strUserID and does not act on the result, so a false from
           // the data layer reaches the caller as false, not as an exception.
           try
           {
               bool l_bool = false;
               // To Update Day Counts from the grid to Day Count Currency - Pair Spreads Screen
               l_bool = DB_SwapPointSetup.GetInstance().DB_UpdateDayCountNewDetails(strUserID);
               return l_bool;
           }
           catch (Exception ex)
           {
               // The caught exception is handed to the PelroRioServiceException constructor, so
               // callers of this write see the same exception type as callers of the reads around
               // it.
               throw new PelroRioServiceException(ex);
           }
       }
        /******************************************End*******************************************/


        /// <summary>
        /// Methodname: DB_InsertTenureINRatesSwapPointDetails
        /// Purpose   : Insert Tenure IN Rates
        /// Date      : 20-APR-2012
        /// </summary>
        /// <param name="I_RatesSwapPoint"></param>
        /// <returns></returns>
       public bool DB_InsertTenureINRatesSwapPointDetails(RatesSwapPoint[] I_RatesSwapPoint)
       {
           try
           {
               //Insert Tenure IN Rates
               bool blnMode = false;
               // The whole RatesSwapPoint array is passed in one call. Nothing here loops over it
               // or checks it for null or emptiness first, so such an array reaches the data layer
               // as given, and the data layer's bool decides the outcome.
               blnMode = DB_SwapPointSetup.GetInstance().DB_InsertTenureINRatesSwapPointDetails(I_RatesSwapPoint);
               return blnMode;
           }
           catch (Exception ex)
           {
               throw new PelroRioServiceException(ex);
           }
       }
        /******************************************End*******************************************/
       #endregion End of Methods for Day Count Currency Pair Spreads


       #region "Methods for Yield Curve"

        /// <summary>
        /// Methodname: GetRatesetRatesMoneyCcyDetails_YieldCurve
        /// Purpose   : To Get Details from Rates table
        /// Date      : 10-dec-2012
        /// </summary>
        /// <returns></returns>
        public CVPair[] GetRatesetRatesMoneyCcyDetails_YieldCurve()
        {

            {
                try
                {
                    DataTable l_dt = null;
                    // Yield-curve reads use the DB_YieldCurve data object instead of the
                    // swap-point one. This call takes no arguments, so which rows come back
                    // depends only on the data layer.
                    l_dt = DB_YieldCurve.GetInstance().DB_RatesetRatesMoneyCcyDetails();

                    // Same zero-row rule as the day-count read: a table of 4 rows gives a CVPair
                    // array, and a table of 0 rows gives null.
                    if (l_dt.Rows.Count > 0)
                    {
                        CVPair[] dturensaCookieDataInfoarray;
                        // Rows are mapped to CVPair, the element type that many lookups in this
                        // class return.
                        dturensaCookieDataInfoarray = l_dt.ToList<CVPair>().ToArray();
                        return dturensaCookieDataInfoarray;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    // Because this catch sits around the row conversion as well as the database
                    // call, anything thrown while ToList builds the CVPair objects reaches the
                    // caller in the same wrapped type.
                    throw new PelroRioServiceException(ex);
                }

            } 

        }
        /******************************************End*******************************************/


        /// <summary>
        /// Methodname: GetCheckForCommomDataDetails_YieldCurve
        /// Date      : 10-dec-2012
        /// </summary>
        /// <returns></returns>
        public CVPair[] GetCheckForCommomDataDetails_YieldCurve(bool I_blnCloseDbCon, bool blnSoft_Maturity_MODE)
        {

            {
                try
                {
                    DataTable l_dt = null;
                    // Both flags go straight to DB_CheckForCommomDataDetails. Only the data layer
                    // interprets I_blnCloseDbCon; this method opens and closes nothing itself.
                    l_dt = DB_YieldCurve.GetInstance().DB_CheckForCommomDataDetails(I_blnCloseDbCon, blnSoft_Maturity_MODE);

                    // Zero rows give null; otherwise the CVPair array built from the rows is
                    // returned.
                    if (l_dt.Rows.Count > 0)
                    {
                        CVPair[] dturensaCookieDataInfoarray;
                        dturensaCookieDataInfoarray = l_dt.ToList<CVPair>().ToArray();
                        return dturensaCookieDataInfoarray;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }

            } 

        }
        /******************************************End*******************************************/


        /// <summary>
        /// Methodname: GetQuotedDaysDetails_YieldCurve
        /// Date      : 10-dec-2012
        /// </summary>
        /// <returns></returns>
        public CVPair[] GetQuotedDaysDetails_YieldCurve(bool blnSoft_Maturity_MODE)
        {

            {
                try
                {
                    DataTable l_dt = null;
                    // blnSoft_Maturity_MODE is passed on as it is, as in the day-count read. No
                    // filtering of the quoted-days rows happens at this layer.
                    l_dt =DB_YieldCurve.GetInstance().DB_GetQuotedDaysDetails(blnSoft_Maturity_MODE);

                    if (l_dt.Rows.Count > 0)
                    {
                        CVPair[] dturensaCookieDataInfoarray;
                        dturensaCookieDataInfoarray = l_dt.ToList<CVPair>().ToArray();
                        return dturensaCookieDataInfoarray;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }

            } 

        }
        /******************************************End*******************************************/


        /// <summary>
        /// Methodname: GetCcyPairSpreadsDetails_YieldCurve
        /// Purpose   : To Get data in Grid Yield Curve CCY Pair Spreads screen
        /// Date      : 10-dec-2012
        /// </summary>
        /// <param name="strYcType"></param>
        /// <param name="strViewData"></param>
        /// <param name="isMakerModeON"></param>
        /// <returns></returns>
        public DCGetYieldCurveCcyPairSpreadsDetails2[] GetCcyPairSpreadsDetails_YieldCurve(string strYcType, string strViewData, bool isMakerModeON)
        {
            {
                try
                {
                    DataTable l_dt = null;
                    // The three values go unchanged to the three-argument
                    // DB_GetYieldCurveCcyPairSpreadsDetails overload, and the rows become
                    // DCGetYieldCurveCcyPairSpreadsDetails2 objects. The public
                    // DB_GetYieldCurveCcyPairSpreadsDetails method further down makes the same
                    // call with the same mapping, so a change to the steps of one has to be copied
                    // to the other to keep them alike.
                    l_dt = DB_YieldCurve.GetInstance().DB_GetYieldCurveCcyPairSpreadsDetails(strYcType, strViewData, isMakerModeON);

                    // A grid with no rows comes back as null, not as an empty array.
                    if (l_dt.Rows.Count > 0)
                    {
                        DCGetYieldCurveCcyPairSpreadsDetails2[] dturensaCookieDataInfoarray;
                        dturensaCookieDataInfoarray = l_dt.ToList<DCGetYieldCurveCcyPairSpreadsDetails2>().ToArray();
                        return dturensaCookieDataInfoarray;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }

            } 

        }
        /******************************************End*******************************************/


        /// <summary>
        /// Methodname: InsertRatesNDFRate_YieldCurve
        /// Purpose   : To Insert NDF rate in Yield Curve CCY Pair Spreads screen
        /// Date      : 10-dec-2012
        /// </summary>
        /// <param name="strCCy"></param>
        /// <param name="strMaturity"></param>
        /// <param name="strRate"></param>
        /// <param name="strMid"></param>
        /// <param name="strBidSpot"></param>
        /// <param name="strAskSpot"></param>
        /// <param name="strBidAskFwd"></param>
        /// <param name="I_Id"></param>
        /// <param name="I_Pair"></param>
        /// <param name="StrTenorCode"></param>
        /// <param name="strYieldCurveCode"></param>
        /// <param name="strTenorDays"></param>
        /// <param name="isMakerModeON"></param>
        /// <param name="strYCchecker_YN"></param>
        /// <param name="StrUserID"></param>
        /// <param name="strCurrentHostIPAddress"></param>
        /// <returns></returns>
        public bool InsertRatesNDFRate_YieldCurve(string strCCy, string strMaturity, string strRate, string strMid,
        string strBidSpot, string strAskSpot, string strBidAskFwd, 
        string I_Id, string I_Pair, string StrTenorCode, string strYieldCurveCode, string strTenorDays, bool isMakerModeON,
        string strYCchecker_YN, string StrUserID, string strCurrentHostIPAddress)
    {
        try
        {
            bool l_bool = false;                
            // Fifteen of the sixteen arguments are strings, and the other is the isMakerModeON
            // flag. They are passed in this exact order, and nothing here parses, trims or
            // range-checks the rate fields, so a badly formed rate reaches the data layer as text.
            // Because most neighbouring parameters are strings, swapping two of them would still
            // compile, so the order must be kept in step with the data-layer signature by hand.
            l_bool  = DB_YieldCurve.GetInstance().DB_InsertRatesNDFRateYieldCurveDetails(
                    strCCy, strMaturity, strRate, strMid,strBidSpot, strAskSpot,
                    strBidAskFwd, I_Id, I_Pair, StrTenorCode, strYieldCurveCode,
                    strTenorDays, isMakerModeON, strYCchecker_YN, StrUserID, strCurrentHostIPAddress);
            // The data layer's bool is the only outcome reported; this method adds no check of its
            // own.
            return l_bool;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/


        /// <summary>
        /// Methodname: GetCcyPairSpreadsDetailsViewData_YieldCurve
        /// Purpose   : To Get Details from Yield Curve Screen grid
        /// Date      : 10-dec-2012
        /// </summary>
        /// <param name="strviewdata"></param>
        /// <param name="blnMultiEntityFlag"></param>
        /// <param name="isMakerModeON"></param>
        /// <returns></returns>
        public DCGetYieldCurveCcyPairSpreadsDetails[] GetCcyPairSpreadsDetailsViewData_YieldCurve(string strviewdata, bool blnMultiEntityFlag, bool isMakerModeON, bool blnSoft_Maturity_MODE)
        {

            {
                try
                {
                    DataTable l_dt = null;
                    // This view read uses the four-argument overload, which adds
                    // blnMultiEntityFlag and blnSoft_Maturity_MODE. Its rows map to
                    // DCGetYieldCurveCcyPairSpreadsDetails, not to the Details2 type that the
                    // three-argument read returns, so the two grid reads give different contract
                    // types and cannot stand in for each other.
                    l_dt = DB_YieldCurve.GetInstance().DB_GetYieldCurveCcyPairSpreadsDetails(strviewdata, blnMultiEntityFlag, isMakerModeON, blnSoft_Maturity_MODE);

                    // As in the other yield-curve reads, zero rows give null.
                    if (l_dt.Rows.Count > 0)
                    {
                        DCGetYieldCurveCcyPairSpreadsDetails[] dturensaCookieDataInfoarray;
                        dturensaCookieDataInfoarray = l_dt.ToList<DCGetYieldCurveCcyPairSpreadsDetails>().ToArray();
                        return dturensaCookieDataInfoarray;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }

            } 
        
           
        }
        /******************************************End*******************************************/


        /// <summary>
        /// Methodname: DB_GetYieldCurveCcyPairSpreadsDetails
        /// Purpose   : To Get data in Grid Yield Curve CCY Pair Spreads screen
        /// Date      : 10-dec-2012
        /// </summary>
        /// <param name="strYcType"></param>
        /// <param name="strViewData"></param>
        /// <param name="isMakerModeON"></param>
        /// <returns></returns>
        public DCGetYieldCurveCcyPairSpreadsDetails2[] DB_GetYieldCurveCcyPairSpreadsDetails(string strYcType, string strViewData, bool isMakerModeON)
        {
            {
                try
                {
                    DataTable l_dt = null;
                    // Same data-layer call, same arguments and same row type as
                    // GetCcyPairSpreadsDetails_YieldCurve above. The two public methods run
                    // identical steps, so callers get the same shape from either.
                    l_dt = DB_YieldCurve.GetInstance().DB_GetYieldCurveCcyPairSpreadsDetails(strYcType, strViewData, isMakerModeON);

                    if (l_dt.Rows.Count > 0)
                    {
                        DCGetYieldCurveCcyPairSpreadsDetails2[] dturensaCookieDataInfoarray;
                        dturensaCookieDataInfoarray = l_dt.ToList<DCGetYieldCurveCcyPairSpreadsDetails2>().ToArray();
                        return dturensaCookieDataInfoarray;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }
            } 
        }
        /******************************************End*******************************************/

        /// <summary>
        /// Methodname: InsertTenureINRates_YieldCurve
        /// Purpose   : Insert Tenure IN Rates
        /// Date      : 10-dec-2012
        /// </summary>
        /// <param name="strCCy"></param>
        /// <param name="strMaturity"></param>
        /// <param name="strTenureDays"></param>
        /// <param name="isMakerModeON"></param>
        /// <returns></returns>
        public bool InsertTenureINRates_YieldCurve(string strCCy, string strMaturity, string strTenureDays, bool isMakerModeON)
    {
        try
        {
            //Insert Tenure IN Rates
            bool l_bool = false;
            // The tenure days stay a string and are passed with the currency, maturity and
            // maker-mode flag. Nothing is converted or validated at this layer, and the data
            // layer's bool is returned unchanged.
            l_bool = DB_YieldCurve.GetInstance().DB_InsertTenureINRatesYieldCurveDetails(strCCy, strMaturity, strTenureDays, isMakerModeON);
            return l_bool;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/
        #endregion "Methods for Yield Curve"


        #region "METHODS FOR CALENDAR FUNCTIONS"


        /// <summary>
        /// Method    : ReadHolidayCalendar_CalenderFunctions
        /// Date      : 10-jan-2013
        /// </summary>
        /// <param name="strFromdate"></param>
        /// <param name="strTodate"></param>
        /// <param name="strweekend"></param>
        /// <param name="blnchkstate"></param>
        /// <param name="strcurrency"></param>
        /// <returns></returns>
        public DCReadHolidayCalendar[] ReadHolidayCalendar_CalenderFunctions(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency)
    {
        try

        {
            DataTable l_dt = null;
            // The calendar methods use DB_PelroRioCalenderFunction. Here the from date, to date
            // and weekend arrive as strings and are passed on without parsing, together with
            // blnchkstate and strcurrency, so the accepted date format is whatever the data layer
            // applies.
            l_dt = DB_PelroRioCalenderFunction.GetInstance().DB_ReadHolidayCalendar(strFromdate, strTodate, strweekend, blnchkstate, strcurrency);
            // This read tests only for a null table, which gives null. A table with zero rows is
            // still converted, so an empty result becomes an empty array, not null, unlike the
            // yield-curve reads.
            if (l_dt == null)
            {
                return null;
            }
            int ImaxRows = l_dt.Rows.Count;
            DCReadHolidayCalendar[] dturensaCookieDataInfoarray;
            dturensaCookieDataInfoarray = l_dt.ToList<DCReadHolidayCalendar>().ToArray();
            return dturensaCookieDataInfoarray;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : ReadHolidayCalendar_CalenderFunctionsPeging
        /// Date      : 10-jan-2013
        /// </summary>
        /// <param name="strFromdate"></param>
        /// <param name="strTodate"></param>
        /// <param name="strweekend"></param>
        /// <param name="blnchkstate"></param>
        /// <param name="strcurrency"></param>
        /// <returns></returns>
        public DCReadHolidayCalendarPageing[] ReadHolidayCalendar_CalenderFunctionsPeging(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency,int RowsPerPage, int PageNumber)
        {
            try

            {
                DataTable l_dt = null;
                // The paging read adds RowsPerPage and PageNumber and passes them on without a
                // range check. Zero, negative or too-large values reach the data layer unchanged,
                // and the data layer alone decides how a page is cut from the date range.
                l_dt = DB_PelroRioCalenderFunction.GetInstance().DB_ReadHolidayCalendarPeging(strFromdate, strTodate, strweekend, blnchkstate, strcurrency,RowsPerPage,PageNumber);
                if (l_dt == null)
                {
                    return l_dt.ToList<DCReadHolidayCalendarPageing>().ToArray();
                }

                // A table that is not null is converted to DCReadHolidayCalendarPageing objects
                // whether or not it has rows, so this method has no zero-rows-to-null rule.
                int ImaxRows = l_dt.Rows.Count;
                    DCReadHolidayCalendarPageing[] dturensaCookieDataInfoarray;
                    dturensaCookieDataInfoarray = l_dt.ToList<DCReadHolidayCalendarPageing>().ToArray();
                    return dturensaCookieDataInfoarray;            
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /******************************************End*******************************************/

        /// <summary>
        /// Methodname: DB_DeleteHolidayCalendar
        /// </summary>
        /// <param name="Global_Server_Date"></param>
        /// <param name="userID"></param>
        /// <param name="CurrentHostIPAddress"></param>
        /// <param name="calendarIDs"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        public bool DB_DeleteHolidayCalendar(string Global_Server_Date, string userID, string CurrentHostIPAddress, string calendarIDs, int EntityID)
    {
        try
        {
            bool l_bool = false;
            // calendarIDs arrives as one string, not an array, and is passed on whole with the
            // server date, user, host address and int entity id. Any splitting of the ids happens
            // in the data layer, and its bool is returned unchanged.
            l_bool = DB_PelroRioCalenderFunction.GetInstance().DB_DeleteHolidayCalendar(Global_Server_Date, userID, CurrentHostIPAddress, calendarIDs, EntityID);
            return l_bool;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : LoadPairHolidayVolatility_CalenderFunctions
        /// Date      : 10-jan-2013
        /// </summary>
        /// <param name="strHolidayType"></param>
        /// <param name="strHoliday"></param>
        /// <param name="blnHolidayDate"></param>
        /// <param name="chkLoadActive"></param>
        /// <param name="strHolidayTo"></param>
        /// <returns></returns>
        public DCLoadPairHolidayVolatility[] LoadPairHolidayVolatility_CalenderFunctions(string strHolidayType, string strHoliday, bool blnHolidayDate, bool chkLoadActive, string strHolidayTo)
    {
        try
            {
                DataTable L_dt = null;
                // The holiday type, the holiday, both flags and strHolidayTo are passed on as
                // given.
                L_dt = DB_PelroRioCalenderFunction.GetInstance().DB_LoadPairHolidayVolatility(strHolidayType, strHoliday, blnHolidayDate, chkLoadActive, strHolidayTo);
                // There is no null or row-count test: the table goes straight into ToList, so zero
                // rows become an empty array rather than the null that the CVPair lookups below
                // return.
                return L_dt.ToList<DCLoadPairHolidayVolatility>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Methodname: LoadPairHolidayVolatility_CalenderFunctionsPaging
        /// Date      : 10-jan-2013
        /// </summary>
        /// <param name="strHolidayType"></param>
        /// <param name="strHoliday"></param>
        /// <param name="blnHolidayDate"></param>
        /// <param name="chkLoadActive"></param>
        /// <param name="RowsPerPage"></param>
        /// <param name="PageNumber"></param>
        /// <returns></returns>
        public DCLoadPairHolidayVolatilityPaging[] LoadPairHolidayVolatility_CalenderFunctionsPaging(string strHolidayType, string strHoliday, bool blnHolidayDate, bool chkLoadActive, int RowsPerPage, int PageNumber)
        {
            try
            {
                DataTable L_dt = null;
                // The paging volatility load adds RowsPerPage and PageNumber but has no
                // strHolidayTo parameter, so the paged and unpaged loads do not take the same
                // filter set. Neither page value is checked here.
                L_dt = DB_PelroRioCalenderFunction.GetInstance().DB_LoadPairHolidayVolatilityPaging(strHolidayType, strHoliday, blnHolidayDate, chkLoadActive, RowsPerPage, PageNumber);
                // As in the unpaged load, the table is converted without a test, so an empty page
                // becomes an empty array.
                return L_dt.ToList<DCLoadPairHolidayVolatilityPaging>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /******************************************End*******************************************/

        /// <summary>
        /// Methodname: GetAllDateLookupDetails_CalenderFunctions
        /// </summary>
        /// <param name="int_EntityID"></param>
        /// <param name="chkTrasactionDate"></param>
        /// <param name="I_TransFrom_Date"></param>
        /// <param name="I_TransTo_Date"></param>
        /// <param name="I_strPubDates"></param>
        /// <param name="I_strSort"></param>
        /// <returns></returns>
        public DCGetAllDateLookupDetails[] GetAllDateLookupDetails_CalenderFunctions(int int_EntityID, bool chkTrasactionDate, string I_TransFrom_Date, string I_TransTo_Date, string I_strPubDates, string I_strSort)
    {
        try
        {
            DataTable l_dt = null;
            // int_EntityID, the transaction-date flag, both transaction dates as strings,
            // I_strPubDates and I_strSort are all passed on untouched. This method does not
            // reorder or filter anything itself.
            l_dt = DB_PelroRioCalenderFunction.GetInstance().DB_GetAllDateLookupDetails(int_EntityID, chkTrasactionDate, I_TransFrom_Date, I_TransTo_Date, I_strPubDates, I_strSort);
            // The table is converted without a row-count test, so zero rows give an empty array,
            // not null.
            return l_dt.ToList<DCGetAllDateLookupDetails>().ToArray();            
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Methodname: GetEntity_CalenderFunctions
        /// </summary>
        /// <returns></returns>
        public CVPair[] GetEntity_CalenderFunctions()
    {
        try
        {
            DataTable l_dt = null;
            // The entity list comes from the calendar data object, not from DB_AssetDef.
            l_dt = DB_PelroRioCalenderFunction.GetInstance().DB_GetEntity();
            // This lookup covers both cases: a null table and a table with zero rows each return
            // null, so a result other than null comes only from a table with at least one row.
            if (l_dt == null)
            {
                return null;
            }
            if (l_dt.Rows.Count > 0)
            {
                return l_dt.ToList<CVPair>().ToArray();                
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Methodname: ReadAllCurrencyHoliday_CalenderFunctions
        /// </summary>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public DCReadAllCurrencyHoliday[] ReadAllCurrencyHoliday_CalenderFunctions(int month, int year)
    {
        try
        {
            DataTable l_dt = null;
            // Month and year are plain ints with no range check. For example, month 13 or year 0
            // goes to DB_ReadAllCurrencyHoliday as it is, and only the data layer decides what
            // such values give back.
            l_dt = DB_PelroRioCalenderFunction.GetInstance().DB_ReadAllCurrencyHoliday(month, year);
            // A null table and a table with no rows both return null here.
            if (l_dt == null)
            {
                return null;
            }

            if (l_dt.Rows.Count > 0)
            {
                DCReadAllCurrencyHoliday[] dturensaCookieDataInfoarray;
                dturensaCookieDataInfoarray = l_dt.ToList<DCReadAllCurrencyHoliday>().ToArray();
                return dturensaCookieDataInfoarray;
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Methodname: ReadAllPairCurrency_CalenderFunctions
        /// </summary>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public DCReadAllPairCurrency[] ReadAllPairCurrency_CalenderFunctions(int month, int year)
    {
        try
        {
            DataTable l_dt = null;
            l_dt = DB_PelroRioCalenderFunction.GetInstance().DB_ReadAllPairCurrency(month, year);
            // Takes the same month and year as the currency-holiday read, but the table is
            // converted directly with no test, so zero rows give an empty array where the
            // currency-holiday read gives null.
            return l_dt.ToList<DCReadAllPairCurrency>().ToArray();
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : UpdateInsertHolidayDef_CalenderFunctions
        /// </summary>
        /// <param name="EntityID"></param>
        /// <param name="UserID"></param>
        /// <param name="CurrentHostIPAddress"></param>
        /// <param name="globalServerDate"></param>
        /// <param name="grdHolidayDef"></param>
        /// <param name="dtCheckBox"></param>
        /// <returns></returns>
        public DCHolidayReturnValue UpdateInsertHolidayDef_CalenderFunctions(int EntityID, string UserID, string CurrentHostIPAddress, string globalServerDate, DCHoliday[] grdHolidayDef, DCCheckBox[] dtCheckBox)
    {

        try
        {
            DCHolidayReturnValue l_DCHolidayReturnValue = null;
            // The whole DCHoliday grid and the DCCheckBox array go to the data layer in one call,
            // together with the entity, user, host address and server date. The
            // DCHolidayReturnValue that comes back is returned without being read or replaced.
            l_DCHolidayReturnValue = DB_PelroRioCalenderFunction.GetInstance().DB_UpdateInsertHolidayDef(EntityID, UserID, CurrentHostIPAddress, globalServerDate, grdHolidayDef, dtCheckBox);
            return l_DCHolidayReturnValue;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : FillHolidayCalendarAuditTrailGrid_CalenderFunctions
        /// </summary>
        /// <param name="I_strFromDate"></param>
        /// <param name="I_strToDate"></param>
        /// <param name="I_strCurrency"></param>
        /// <returns></returns>
        public DCFillHolidayCalendarAuditTrailGrid[] FillHolidayCalendarAuditTrailGrid_CalenderFunctions(string I_strFromDate, string I_strToDate, string I_strCurrency)
    {
        try
        {
            DataTable dt = null;
            // The audit-trail read passes its date range as strings, along with the currency.
            dt = DB_PelroRioCalenderFunction.GetInstance().DB_FillHolidayCalendarAuditTrailGrid(I_strFromDate, I_strToDate, I_strCurrency);
            // A null table and a table with zero rows both return null, so only a table with rows
            // produces an array.
            if (dt == null)
            {
                return null;
            }

            if (dt.Rows.Count > 0)
            {                
                return dt.ToList<DCFillHolidayCalendarAuditTrailGrid>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : GetDateLookUpAuditTrail_CalenderFunctions
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <returns></returns>
        public DCGetDateLookUpAuditTrail[] GetDateLookUpAuditTrail_CalenderFunctions(string strEntityID)
    {
        try
        {
            DataTable l_dt = null;
            // strEntityID is a string here, while DB_DeleteHolidayCalendar takes the entity id as
            // an int and GetInsertUpdateHolidayCalander_CalenderFunctions takes it as a long. It
            // is passed on without conversion.
            l_dt = DB_PelroRioCalenderFunction.GetInstance().DB_GetDateLookUpAuditTrail(strEntityID);
            // Only the row count is tested: zero rows return null, otherwise the rows are
            // converted to DCGetDateLookUpAuditTrail.
            if (l_dt.Rows.Count > 0)
            {
                return l_dt.ToList<DCGetDateLookUpAuditTrail>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : FillCurrency_CalenderFunctions
        /// </summary>
        /// <returns></returns>
        public CVPair[] FillCurrency_CalenderFunctions()
    {
        try
        {
            DataTable l_dt = null;
            l_dt = DB_PelroRioCalenderFunction.GetInstance().DB_FillCurrency();
            // Zero rows return null; with rows, the CVPair array is returned.
            if (l_dt.Rows.Count > 0)
            {
                return l_dt.ToList<CVPair>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : FillDaysHoliday_CalenderFunctions
        /// </summary>
        /// <param name="strStartDate"></param>
        /// <param name="strEndDate"></param>
        /// <param name="strccy"></param>
        /// <param name="strHolidayType"></param>
        /// <returns></returns>
        public DCFillDaysHoliday[] FillDaysHoliday_CalenderFunctions(DateTime strStartDate, DateTime strEndDate, string strccy, string strHolidayType)
    {
        try
        {
            DataTable l_dt = null;
            // Here the date range arrives as DateTime values, so no string parsing happens at this
            // layer. The currency and holiday type stay strings.
            l_dt = DB_PelroRioCalenderFunction.GetInstance().DB_FillDaysHoliday(strStartDate, strEndDate, strccy, strHolidayType);
            // The table is converted without checks, so zero rows produce an empty
            // DCFillDaysHoliday array.
            return l_dt.ToList<DCFillDaysHoliday>().ToArray();
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : GetInsertUpdateHolidayCalander_CalenderFunctions
        /// </summary>
        /// <param name="array"></param>
        /// <param name="strStartDate"></param>
        /// <param name="strEndDate"></param>
        /// <param name="strCCy"></param>
        /// <param name="strHolidayType"></param>
        /// <param name="strUserID"></param>
        /// <param name="strCurrentHostIPAddress"></param>
        /// <param name="lngEntityID"></param>
        /// <returns></returns>
        public bool GetInsertUpdateHolidayCalander_CalenderFunctions(DCHolidayCalendar[] array, DateTime strStartDate, DateTime strEndDate, string strCCy, string strHolidayType, string strUserID, string strCurrentHostIPAddress, long lngEntityID)
    {
        try
        {
            bool isvalue = false;
            // The DCHolidayCalendar array is sent to DB_InsertUpdateHolidayCalander with its date
            // range, currency, holiday type, user, host address and long entity id. The data
            // layer's bool is the only result.
            isvalue = DB_PelroRioCalenderFunction.GetInstance().DB_InsertUpdateHolidayCalander(array, strStartDate, strEndDate, strCCy, strHolidayType, strUserID, strCurrentHostIPAddress, lngEntityID);
            return isvalue;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : FillPairDaysHoliday_CalenderFunctions
        /// </summary>
        /// <param name="strStartDate"></param>
        /// <param name="strEndDate"></param>
        /// <param name="strccy"></param>
        /// <param name="strHolidayType"></param>
        /// <returns></returns>
        public DCFillPairDaysHoliday[] FillPairDaysHoliday_CalenderFunctions(string strStartDate, string strEndDate, string strccy, string strHolidayType)
    {
        // The date range arrives as strings and is passed on as dates.
        try
        {
            DataTable l_dt = null;
            // Convert.ToDateTime parses each string using the current culture. A null string
            // becomes DateTime.MinValue, and text that does not parse throws FormatException,
            // which the catch below wraps just like a database failure. Both conversions run,
            // start date first, before the data-layer call, so a bad date stops the request before
            // anything is sent.
            l_dt = DB_PelroRioCalenderFunction.GetInstance().DB_FillPairDaysHoliday(Convert.ToDateTime(strStartDate), Convert.ToDateTime(strEndDate), strccy, strHolidayType);
            // There is no row test, so zero rows become an empty array.
            return l_dt.ToList<DCFillPairDaysHoliday>().ToArray();
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : IsValueExistPairHolidayDBName
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool IsValueExistPairHolidayDBName(DCHolidaySetup[] dt)
        {
            try
            {
                bool isvalue = false;
                // The DCHolidaySetup array is passed whole to IsValueExistPairHolidayDBName on the
                // calendar data object, and its bool is returned unchanged. This method never
                // reads the array, so a null or empty array is left to the data layer to handle.
                isvalue = DB_PelroRioCalenderFunction.GetInstance().IsValueExistPairHolidayDBName(dt);
                return isvalue;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : GetReadCurrencyDefinition_CalenderFunctions
        /// </summary>
        /// <param name="I_strFromDate"></param>
        /// <param name="I_strToDate"></param>
        /// <param name="Ccy_Pair"></param>
        /// <returns></returns>
        public DCReadCurrencyDefinition[] GetReadCurrencyDefinition_CalenderFunctions(string I_strFromDate, string I_strToDate, string Ccy_Pair)
    {
        try
        {
            DataTable dt = null;
            // Reads through DB_ReadCurrencyDefinition and maps the rows to
            // DCReadCurrencyDefinition. The public DB_ReadCurrencyDefinition method further down
            // sends the same three arguments to the same data-layer call but maps to
            // DCReadHolidayDefinitionDetailsCcyPair, so one data-layer read feeds two contract
            // shapes.
            dt = DB_PelroRioCalenderFunction.GetInstance().DB_ReadCurrencyDefinition(I_strFromDate, I_strToDate, Ccy_Pair);
            // There is no row test, so an empty result is an empty array.
            return dt.ToList<DCReadCurrencyDefinition>().ToArray();
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : GetInsertOrUpdateRecordCcyPair
        /// </summary>
        /// <param name="array"></param>
        /// <param name="strStartDate"></param>
        /// <param name="strEndDate"></param>
        /// <param name="UserID"></param>
        /// <param name="CurrentHostIPAddress"></param>
        /// <param name="EntityID"></param>
        /// <param name="strHolidayType"></param>
        /// <param name="StrCurrencyPair"></param>
        /// <param name="StrNowDate"></param>
        /// <returns></returns>
        public bool GetInsertOrUpdateRecordCcyPair(DC_InsertOrUpdateRecordCcyPair[] array, string strStartDate, string strEndDate, string UserID, string CurrentHostIPAddress, int EntityID, string strHolidayType, string StrCurrencyPair, string StrNowDate = "")
    {
        try
        {
            bool isvalue = false;
            // Every argument, including the optional StrNowDate, is passed in order to
            // DB_InsertOrUpdateRecordCcyPair. When a caller leaves out StrNowDate, its default is
            // passed on unchanged, and this method gives it no meaning. The _sales variant below
            // differs only in which data-layer method it calls.
            isvalue = DB_PelroRioCalenderFunction.GetInstance().DB_InsertOrUpdateRecordCcyPair(array, strStartDate, strEndDate, UserID, CurrentHostIPAddress, EntityID, strHolidayType, StrCurrencyPair, StrNowDate);

            return isvalue;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }

    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : GetInsertOrUpdateRecordCcyPair_sales
        /// </summary>
        /// <param name="array"></param>
        /// <param name="strStartDate"></param>
        /// <param name="strEndDate"></param>
        /// <param name="UserID"></param>
        /// <param name="CurrentHostIPAddress"></param>
        /// <param name="EntityID"></param>
        /// <param name="strHolidayType"></param>
        /// <param name="StrCurrencyPair"></param>
        /// <param name="StrNowDate"></param>
        /// <returns></returns>
        public bool GetInsertOrUpdateRecordCcyPair_sales(DC_InsertOrUpdateRecordCcyPair[] array, string strStartDate, string strEndDate, string UserID, string CurrentHostIPAddress, int EntityID, string strHolidayType, string StrCurrencyPair, string StrNowDate = "")
    {
        try
        {
            bool isvalue = false;
            // Same signature and same steps as GetInsertOrUpdateRecordCcyPair; only the target,
            // DB_InsertOrUpdateRecordCcyPair_sales, differs. Editing the parameters of one without
            // the other would make the pair diverge.
            isvalue = DB_PelroRioCalenderFunction.GetInstance().DB_InsertOrUpdateRecordCcyPair_sales(array, strStartDate, strEndDate, UserID, CurrentHostIPAddress, EntityID, strHolidayType, StrCurrencyPair, StrNowDate);

            return isvalue;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }

    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : GetHolidayDefAuditTrailInfo_CalenderFunctions
        /// </summary>
        /// <param name="I_strFromDate"></param>
        /// <param name="I_strToDate"></param>
        /// <param name="Ccy_Pair"></param>
        /// <returns></returns>
        public DCGetHolidayDefAuditTrailInfo[] GetHolidayDefAuditTrailInfo_CalenderFunctions(string I_strFromDate, string I_strToDate, string Ccy_Pair)
    {
        try
        {
            DataTable dt = null;
            // The date range stays as strings and is passed with Ccy_Pair.
            dt = DB_PelroRioCalenderFunction.GetInstance().DB_GetHolidayDefAuditTrailInfo(I_strFromDate, I_strToDate, Ccy_Pair);           

            // The rows are converted with no row-count test, so an empty audit result comes back
            // as an empty array.
            return dt.ToList<DCGetHolidayDefAuditTrailInfo>().ToArray();
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }

    }
        /******************************************End*******************************************/

        /// <summary>
        /// Methodname: DB_ReadCurrencyDefinition 
        /// </summary>
        /// <param name="I_strFromDate"></param>
        /// <param name="I_strToDate"></param>
        /// <param name="Ccy_Pair"></param>
        /// <returns></returns>
        public DCReadHolidayDefinitionDetailsCcyPair[] DB_ReadCurrencyDefinition(string I_strFromDate, string I_strToDate, string Ccy_Pair)
    {
        try
        {
            DataTable dt = null;
            // Same data-layer read and arguments as GetReadCurrencyDefinition_CalenderFunctions,
            // but the rows map to DCReadHolidayDefinitionDetailsCcyPair. Callers pick between the
            // two methods by the contract type they need.
            dt = DB_PelroRioCalenderFunction.GetInstance().DB_ReadCurrencyDefinition(I_strFromDate, I_strToDate, Ccy_Pair);

            return dt.ToList<DCReadHolidayDefinitionDetailsCcyPair>().ToArray();
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : FillCurrencyCombo_CalenderFunctions
        /// </summary>
        /// <returns></returns>
        public DCFillCurrencyCbo[] FillCurrencyCombo_CalenderFunctions()
        {
            try
            {
                DataTable l_dt = null;
                l_dt = DB_PelroRioCalenderFunction.GetInstance().FillCurrencyCombo();
                // FillCurrencyCombo rows are typed as DCFillCurrencyCbo rather than CVPair. Zero
                // rows return null.
                if (l_dt.Rows.Count > 0)
                {
                    return l_dt.ToList<DCFillCurrencyCbo>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : FillCurrencyCombo_HolidayDef
        /// </summary>
        /// <returns></returns>
        public CVPair[] FillCurrencyCombo_HolidayDef()
        {
            try
            {
                DataTable l_dt = null;
                l_dt = DB_PelroRioCalenderFunction.GetInstance().FillCurrencyCombo_HolidayDef();
                // A null table or zero rows give null; otherwise a CVPair array is returned.
                if (l_dt == null)
                {
                    return null;
                }

                if (l_dt.Rows.Count > 0)
                {
                    return l_dt.ToList<CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : FillCurrency_HolidayDef
        /// </summary>
        /// <returns></returns>
        public CVPair[] FillCurrency_HolidayDef()
    {
        try
        {
            DataTable l_dt = null;
            l_dt = DB_PelroRioCalenderFunction.GetInstance().FillCurrency_HolidayDef();
            // Same null and zero-row handling as the combo read above, but through
            // FillCurrency_HolidayDef on the calendar data object.
            if (l_dt == null)
            {
                return null;
            }
            if (l_dt.Rows.Count > 0)
            {
                return l_dt.ToList<CVPair>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : FillExchange_HolidayDef
        /// </summary>
        /// <returns></returns>
        public CVPair[] FillExchange_HolidayDef()
    {

        try
        {
            DataTable l_dt = null;
            l_dt = DB_PelroRioCalenderFunction.GetInstance().FillExchange_HolidayDef();
            // Exchange rows follow the same rule: null for a missing or empty table, a CVPair
            // array otherwise.
            if (l_dt == null)
            {
                return null;
            }
            if (l_dt.Rows.Count > 0)
            {
                return l_dt.ToList<CVPair>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Methodname: getMarketType
        /// </summary>
        /// <returns></returns> 
        public CVPair[] getMarketType()
        {

        try
        {
            DataTable l_dt = null;
            // Market types come from DB_AssetDef, not from the calendar data object, although this
            // method sits in the calendar region. It follows the same null and zero-row rule as
            // the other CVPair lookups.
            l_dt = DB_AssetDef.GetInstance().DB_getMarketType();
            if (l_dt == null)
            {
                return null;
            }
            if (l_dt.Rows.Count > 0)
            {
                return l_dt.ToList<CVPair>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/
        /// <summary>
        /// Methodname: getAssetType
        /// </summary>
        /// <returns></returns>
        public CVPair[] getAssetType()
    {
        try
        {
            DataTable l_dt = null;
            // Asset types are also read from DB_AssetDef. A null table or a table with zero rows
            // returns null.
            l_dt = DB_AssetDef.GetInstance().DB_getAssetType();
            if (l_dt == null)
            {
                return null;
            }
            if (l_dt.Rows.Count > 0)
            {
                return l_dt.ToList<CVPair>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Methodname: GetSector
        /// </summary>
        /// <returns></returns>
        public CVPair[] GetSector()
        {
        try
        {
            DataTable l_dt = null;
            // Sectors come from DB_AssetDef.DB_getSector, with the same rule: no table or no rows
            // gives null.
            l_dt = DB_AssetDef.GetInstance().DB_getSector();
            if (l_dt == null)
            {
                return null;
            }
            if (l_dt.Rows.Count > 0)
            {
                return l_dt.ToList<CVPair>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/
        /// <summary>
        /// Methodname: GetBNMPurposeCode
        /// </summary>
        /// <returns></returns>
        public CVPair[] GetBNMPurposeCode()
    {        
        try
        {
            DataTable l_dt = null;
            // Read from DB_AssetDef. As with the other lookups from it, a caller gets null for a
            // missing or empty table and a CVPair array otherwise.
            l_dt = DB_AssetDef.GetInstance().DB_getBNMPurposeCode();
            if (l_dt == null)
            {
                return null;
            }
            if (l_dt.Rows.Count > 0)
            {
                return l_dt.ToList<CVPair>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : FillHolidayCombo_PairHoliday
        /// </summary>
        /// <returns></returns>
        public CVPair[] FillHolidayCombo_PairHoliday()
    {
        try
        {
            DataTable l_dt = null;
            // Reads the pair-holiday combo rows from the calendar data object. Null or zero rows
            // return null.
            l_dt = DB_PelroRioCalenderFunction.GetInstance().FillHolidayCombo_PairHoliday();
            if (l_dt == null)
            {
                return null;
            }
            if (l_dt.Rows.Count > 0)
            {
                return l_dt.ToList<CVPair>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : DB_UpdateInsertHolSetup
        /// </summary>
        /// <param name="GlobalServerDate"></param>
        /// <param name="EntityID"></param>
        /// <param name="strUserID"></param>
        /// <param name="strCurrentHostIPAddress"></param>
        /// <param name="blnCheck_IU"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool DB_UpdateInsertHolSetup(string GlobalServerDate, int EntityID, string strUserID, string strCurrentHostIPAddress, bool blnCheck_IU, DCHolidaySetup[] dt)
    {
        try
        {
            bool isvalue = false;
            // blnCheck_IU is passed to the data layer, which alone interprets it. The
            // DCHolidaySetup array goes along with the server date, entity, user and host address,
            // and the resulting bool is returned unchanged.
            isvalue = DB_PelroRioCalenderFunction.GetInstance().DB_UpdateInsertHolSetup(GlobalServerDate, EntityID, strUserID, strCurrentHostIPAddress, blnCheck_IU, dt);
            return isvalue;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/

        /// <summary>
        /// Method    : DB_DeletePairHolidaySetup
        /// </summary>
        /// <param name="strCurrentHostIPAddress"></param>
        /// <param name="strUserID"></param>
        /// <param name="EntityID"></param>
        /// <param name="PairHolId"></param>
        /// <returns></returns>
        public bool DB_DeletePairHolidaySetup(string strCurrentHostIPAddress, string strUserID, int EntityID, string PairHolId)
    {

        try
        {
            bool isvalue = false;
            // The argument order here puts the host address before the user id, the reverse of
            // DB_DeleteHolidayCalendar. Both are strings, so a swapped call would still compile.
            // PairHolId is a string passed on without conversion.
            isvalue = DB_PelroRioCalenderFunction.GetInstance().DB_DeletePairHolidaySetup(strCurrentHostIPAddress, strUserID, EntityID, PairHolId);
            return isvalue;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
        /******************************************End*******************************************/
        #endregion

    }
}
