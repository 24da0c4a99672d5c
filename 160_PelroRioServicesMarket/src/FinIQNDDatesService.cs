/*
 * Exposes business-date calculations as a service. Every public method creates a fresh
 * CoreMarket.NDDates and passes it the caller's arguments unchanged. It then returns either the
 * core method's value or the same FinIQNDDatesInfo object the caller passed in, which the core
 * call fills. No method reads state left by an earlier call, because each one replaces _oDBClass
 * before using it. Any exception from the core layer becomes a FaultException that carries only
 * the innermost exception's message, so its type and stack trace stay on the server.
 */
using System;
using System.ServiceModel;
using Microsoft.VisualBasic;
using CoreMarket = PelroRio.Services.Market.Core.Market;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// Implements IFinIQNDDatesService as a thin pass-through: the date work is done in
    /// CoreMarket.NDDates, and this class adds only per-call construction of that object and fault
    /// translation.
    /// </summary>
    public class FinIQNDDatesService : IFinIQNDDatesService
    {
        #region - Declarations -

        /// <summary>
        /// Holds the NDDates instance created by the most recent call; every method overwrites it
        /// before use, so its value between calls has no effect on any result.
        /// </summary>
        private CoreMarket.NDDates _oDBClass;

        #endregion

        #region - Constructor -
        /// <summary>
        /// Nothing is set up here because every method builds its own NDDates.
        /// </summary>
        public FinIQNDDatesService()
        {

        }
        #endregion


        #region - Methods -
        /// <summary>
        /// Returns, as a string, whatever NDDates.AddWorkingDay computes from the input date, the
        /// holiday-currency list and the day count; no parsing or formatting of the result happens
        /// at this layer.
        /// </summary>
        public string AddWorkingDay(System.DateTime strInputDate, string strHolidayCcysCSV, int lngDaysToAdd)
        {
            try
            {
                // A new core object on each call keeps calls independent of one another at this
                // layer.
                _oDBClass = new CoreMarket.NDDates();

                return _oDBClass.AddWorkingDay(strInputDate, strHolidayCcysCSV, lngDaysToAdd);
            }
            catch (Exception oEx)
            {
                // GetBaseException follows the InnerException chain to the innermost exception, so
                // a wrapped error reaches the client with its own message rather than the
                // wrapper's text; the non-generic FaultException sends that message as the fault
                // reason without the exception type.
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Same as the three-argument overload, except that it also forwards blnCheckSatSun; the
        /// core method decides how that flag changes the count.
        /// </summary>
        public string AddWorkingDay(System.DateTime strInputDate, string strHolidayCcysCSV, int lngDaysToAdd, bool blnCheckSatSun)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();

                return _oDBClass.AddWorkingDay(strInputDate, strHolidayCcysCSV, lngDaysToAdd, blnCheckSatSun);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// The core call works on o_FinIQNDDatesInfo in place, and any value it returns is not
        /// used. A null info object is passed on as it is, and the core layer decides what then
        /// happens.
        /// </summary>
        public FinIQNDDatesInfo CalcAllBusinessDates(System.DateTime TradeDate, string DealPair, string Tenor, int ValueDays,
                                                 FinIQNDDatesInfo o_FinIQNDDatesInfo, string CSVCcysFixingHoliday,
                                                     string CSVCcysSettlementHoliday, int FixingDays)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();

                _oDBClass.CalcAllBusinessDates(TradeDate, DealPair, Tenor, ValueDays, o_FinIQNDDatesInfo, CSVCcysFixingHoliday,
                                               CSVCcysSettlementHoliday, FixingDays);
                // The caller's own object is returned rather than a new one; over WCF the client
                // receives a serialized copy of the filled object, not its original instance.
                return o_FinIQNDDatesInfo;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Forwards the maturity date, pair, fixing-holiday currencies and fixing-day count; the
        /// computed dates come back in o_FinIQNDDatesInfo.
        /// </summary>
        public FinIQNDDatesInfo CalcFixingFromMaturity(System.DateTime MaturityDate, string DealPair,
                                                   FinIQNDDatesInfo o_FinIQNDDatesInfo, string CSVCcysFixingHoliday, int fixingDays)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();

                _oDBClass.CalcFixingFromMaturity(MaturityDate, DealPair, o_FinIQNDDatesInfo, CSVCcysFixingHoliday, fixingDays);
                return o_FinIQNDDatesInfo;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Unlike CalcAllBusinessDates, this takes no fixing-day count; the core overload receives
        /// only the trade date, pair, tenor, value days and both holiday lists.
        /// </summary>
        public FinIQNDDatesInfo CalcFixingFromTrade(System.DateTime TradeDate,
                                                    string DealPair, string Tenor, int ValueDays,
                                                    FinIQNDDatesInfo o_FinIQNDDatesInfo,
                                                    string CSVCcysFixingHoliday, string CSVCcysSettlementHoliday)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();
                _oDBClass.CalcFixingFromTrade(TradeDate, DealPair, Tenor, ValueDays,
                                      o_FinIQNDDatesInfo, CSVCcysFixingHoliday, CSVCcysSettlementHoliday);
                return o_FinIQNDDatesInfo;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }


        }

        /// <summary>
        /// TradeDate and FixingDate are both forwarded together with matDays, so the core method
        /// gets the trade context as well as the fixing date.
        /// </summary>
        public FinIQNDDatesInfo CalcMaturityFromFixing(System.DateTime TradeDate,
                                                           string DealPair, string Tenor, System.DateTime FixingDate,
                                                           FinIQNDDatesInfo o_FinIQNDDatesInfo,
                                                           string CSVCcysFixingHoliday, string CSVCcysSettlementHoliday, int matDays)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();

                _oDBClass.CalcMaturityFromFixing(TradeDate, DealPair, Tenor, FixingDate,
                                         o_FinIQNDDatesInfo, CSVCcysFixingHoliday, CSVCcysSettlementHoliday, matDays);
                return o_FinIQNDDatesInfo;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Only the settlement-holiday list is forwarded here; no fixing-holiday list is passed.
        /// </summary>
        public FinIQNDDatesInfo CalcMaturityFromSpot(System.DateTime SpotDate,
                                                    string DealPair, string Tenor,
                                                    FinIQNDDatesInfo o_FinIQNDDatesInfo,
                                                    string CSVCcysSettlementHoliday)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();

                _oDBClass.CalcMaturityFromSpot(SpotDate, DealPair, Tenor, o_FinIQNDDatesInfo, CSVCcysSettlementHoliday);

                return o_FinIQNDDatesInfo;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// A single holiday-currency list, CSVCcysForHolidayCheck, is used here in place of
        /// separate fixing and settlement lists.
        /// </summary>
        public FinIQNDDatesInfo CalcSpotFromTrade(System.DateTime TradeDate,
                                               string DealPair, string Tenor, int ValueDays,
                                               FinIQNDDatesInfo o_FinIQNDDatesInfo,
                                               string CSVCcysForHolidayCheck)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();

                _oDBClass.CalcSpotFromTrade(TradeDate, DealPair, Tenor, ValueDays, o_FinIQNDDatesInfo, CSVCcysForHolidayCheck);

                return o_FinIQNDDatesInfo;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// The info object comes first in this signature; the date and the two currency strings
        /// follow and are forwarded in that same order.
        /// </summary>
        public FinIQNDDatesInfo CheckDateForHoliday(FinIQNDDatesInfo o_FinIQNDDatesInfo, DateTime strAdjInputDate,
       string strCheckCcyHolidays, string strHolidayCcys)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();

                _oDBClass.CheckDateForHoliday(o_FinIQNDDatesInfo, strAdjInputDate, strCheckCcyHolidays, strHolidayCcys);
                return o_FinIQNDDatesInfo;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// No date argument is taken here; the core call receives only the info object, the
        /// convention, the holiday list and UseBizMonthEnd.
        /// </summary>
        public FinIQNDDatesInfo CheckDateForHolidayUsingBizConvention(FinIQNDDatesInfo o_FinIQNDDatesInfo, IFinIQNDDatesService.BusinessDayConvention strAdjBizDayConvention, string CSVHolidayCcys, bool UseBizMonthEnd)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();

                // The service enum is cast to CoreMarket.BusinessDayConvention by numeric value,
                // not by name, so both enums must keep the same number for each member; a value
                // with no match in the core enum still casts without error.
                _oDBClass.CheckDateForHolidayUsingBizConvention(o_FinIQNDDatesInfo, (CoreMarket.BusinessDayConvention)strAdjBizDayConvention, CSVHolidayCcys,
                    UseBizMonthEnd);
                return o_FinIQNDDatesInfo;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// The start date and holiday-currency string go to the core layer, which writes its answer
        /// into o_FinIQNDDatesInfo; that object is then returned.
        /// </summary>
        public FinIQNDDatesInfo FindNextWorkingDay(DateTime strInputDate, string strHolidayCcys,
       FinIQNDDatesInfo o_FinIQNDDatesInfo)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();

                _oDBClass.FindNextWorkingDay(strInputDate, strHolidayCcys, o_FinIQNDDatesInfo);
                return o_FinIQNDDatesInfo;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Mirrors FindNextWorkingDay but calls the core FindPreviousWorkingDay.
        /// </summary>
        public FinIQNDDatesInfo FindPreviousWorkingDay(DateTime strInputDate, string strHolidayCcys,
       FinIQNDDatesInfo o_FinIQNDDatesInfo)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();
                _oDBClass.FindPreviousWorkingDay(strInputDate, strHolidayCcys, o_FinIQNDDatesInfo);
                return o_FinIQNDDatesInfo;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Takes no input and returns the core result as a short, unchanged.
        /// </summary>
        public short PelroRioGetMonthDays()
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();
                return _oDBClass.PelroRioGetMonthDays();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// The soft-maturity string and transaction date are passed to the core layer, and the int
        /// it returns is passed back unchanged.
        /// </summary>
        public int GetHardMaturityDays(string I_strSoftMaturity, DateTime I_strTransactionDate)
        {
            try
            {
                _oDBClass = new CoreMarket.NDDates();
                return _oDBClass.GetHardMaturityDays(I_strSoftMaturity, I_strTransactionDate);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        #endregion


    }
}
