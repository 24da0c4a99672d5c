/*
 * Declares the WCF service contract for currency-pair date work. It covers rolling today to
 * tomorrow, yesterday or spot, and tomorrow to spot. It also covers spot to forward, maturity and
 * fixing dates in both directions, holiday and month-end checks, day counts between two dates, and
 * finding or adding working days. Most date operations take a PelroRioDatesInfo parameter and
 * return a PelroRioDatesInfo, so a client passes one in and reads results from the returned
 * object. Overloads carry distinct OperationContract names because WCF refuses a contract in which
 * two operations share a name.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.ServiceModel;
namespace PelroRio.Services.Market
{
    #region "Service Contract"
    /// <summary>
    /// Interface : IPelroRioDatesService
    /// DateTime Implemented:FSL 3.0 
    /// DateTime Updated:FC 400, DB 300
    /// IMP Point : Mention the Service Namespace and Operationcontract name  to keep it different from OOK Services.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio.com/Dates/PelroRioDatesService")]
    public interface IPelroRioDatesService
    {
        #region "Public Methods"
        #region "CalcTodToTom"
        /// <summary>
        /// OperationContract-CalcTodToTom
        /// DateTime Implemented:FSL 3.0 
        /// </summary>
        [OperationContract(Name = "CalculateTodayToTomorrowDateWithHolidayAndDirectionCheck")]
        PelroRioDatesInfo CalcTodToTom(string Ccy1, string Ccy2, DateTime TodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo, string CheckHolidayYN, string MonthEndDirection);
        /// <summary>
        /// Short overload of CalcTodToTom with no holiday flag or month-end direction. Its result
        /// parameter is named TomorrowDate but has the same PelroRioDatesInfo type as
        /// o_PelroRioDatesInfo above. Its wire name is the sibling's name without the
        /// WithHolidayAndDirectionCheck suffix, so the two names must stay distinct whenever either
        /// is renamed.
        /// </summary>
        [OperationContract(Name = "CalculateTodayToTomorrowDate")]
        PelroRioDatesInfo CalcTodToTom(string Ccy1, string Ccy2, DateTime TodaysDate, PelroRioDatesInfo TomorrowDate);
        #endregion
        #region "CalcTodToYesterday"
        /// <summary>
        /// OperationContract-CalcTodToYesterday
        /// </summary>
        [OperationContract(Name = "CalculateTodayToYesterdayDateWithHolidayAndDirectionCheck")]
        PelroRioDatesInfo CalcTodToYesterday(string Ccy1, string Ccy2, DateTime TodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo, string CheckHolidayYN, string MonthEndDirection);
        /// <summary>
        /// Four-argument overload published as CalculateTodayToYesterdayDate; a client calling it
        /// sends no CheckHolidayYN or MonthEndDirection, which the long overload types as free
        /// strings rather than a bool or an enum.
        /// </summary>
        [OperationContract(Name = "CalculateTodayToYesterdayDate")]
        PelroRioDatesInfo CalcTodToYesterday(string Ccy1, string Ccy2, DateTime TodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo);
        #endregion
        #region "CalcTodToSpot"
        /// <summary>
        /// OperationContract-CalcTodToSpot
        /// </summary>
        [OperationContract(Name = "CalculateTodayToSpotDateWithHolidayandDirectionCheck")]
        PelroRioDatesInfo CalcTodToSpot(string Ccy1, string Ccy2, DateTime TodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo, string CheckHolidayYN, string MonthEndDirection);
        /// <summary>
        /// Spot overload without the holiday and direction strings. Its wire name drops the
        /// WithHolidayandDirectionCheck suffix, whose lower-case "and" differs from the
        /// CalcTodToTom suffix, and clients must match each published string exactly.
        /// </summary>
        [OperationContract(Name = "CalculateTodayToSpotDate")]
        PelroRioDatesInfo CalcTodToSpot(string Ccy1, string Ccy2, DateTime TodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo);
        #endregion
        #region "CalcTomToSpot"
        /// <summary>
        /// OperationContract-CalcTomToSpot
        /// </summary>
        [OperationContract(Name = "CalculateTomorrowToSpotDateWithHolidayandDirectionCheck")]
        PelroRioDatesInfo CalcTomToSpot(string Ccy1, string Ccy2, DateTime TomorrowsDate, PelroRioDatesInfo o_PelroRioDatesInfo, string CheckHolidayYN, string MonthEndDirection);
        /// <summary>
        /// Keep this overload's name different from the sibling's when editing either one.
        /// </summary>
        [OperationContract(Name = "CalculateTomorrowToSpotDate")]
        PelroRioDatesInfo CalcTomToSpot(string Ccy1, string Ccy2, DateTime TomorrowsDate, PelroRioDatesInfo o_PelroRioDatesInfo);
        #endregion
        #region "CheckHoliday"
        /// <summary>
        /// OperationContract-CheckHoliday
        /// </summary>
        [OperationContract(Name = "CheckHolidayForFixingCcy")]
        bool CheckHoliday(string Ccy1, string Ccy2, DateTime CurrentDate, string CheckHolidayYN, DateTime Fixingdate);
        /// <summary>
        /// Overload with no holiday flag or fixing date, returning a plain bool and published as
        /// CheckHoliday. IPelroRioHolidayService also exposes an operation named CheckHoliday with
        /// a different signature. The two do not clash because that contract uses the default
        /// namespace while this one sets its own.
        /// </summary>
        [OperationContract(Name = "CheckHoliday")]
        bool CheckHoliday(string Ccy1, string Ccy2, DateTime CurrentDate);
        #endregion
        #region "CheckMaturityDate"
        /// <summary>
        /// OperationContract-CheckMaturityDate
        /// </summary>
        [OperationContract(Name = "CheckMaturityDateForMonthEnd")]
        PelroRioDatesInfo CheckMaturityDate(string Ccy1, string Ccy2, PelroRioDatesInfo o_PelroRioDatesInfo, string MonthEndDirection, string CheckHolidayYN);

        /// <summary>
        /// Three-argument overload published as CheckMaturityDate. The long overload above takes
        /// MonthEndDirection before CheckHolidayYN, the reverse of the order used by every other
        /// overload pair here that has both parameters, so callers must not carry argument order
        /// across from the other pairs.
        /// </summary>
        [OperationContract(Name = "CheckMaturityDate")]
        PelroRioDatesInfo CheckMaturityDate(string Ccy1, string Ccy2, PelroRioDatesInfo o_PelroRioDatesInfo);
        #endregion

        #region "CalcTodToTomUSDCAD"
        /// <summary>
        /// OperationContract-CalcTodToTomUSDCAD
        /// </summary>
        [OperationContract]
        PelroRioDatesInfo CalcTodToTomUSDCAD(string Ccy1, string Ccy2, DateTime TodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo);

        #endregion
        #region "CalcMatToFixing"
        /// <summary>
        /// OperationContract-CalcMatToFixing
        /// </summary>
        [OperationContract(Name = "CalculateMaturitytoFixingDateWithHolidayandDirectionCheck")]
        PelroRioDatesInfo CalcMatToFixing(string Ccy1, string Ccy2, DateTime MaturityDate, PelroRioDatesInfo o_PelroRioDatesInfo, string CheckHolidayYN, string MonthEndDirection);
        /// <summary>
        /// Short overload published as CalculateMaturitytoFixingDate, with a lower-case "to" in the
        /// wire name; since clients bind to this string, changing its spelling changes the
        /// published contract.
        /// </summary>
        [OperationContract(Name = "CalculateMaturitytoFixingDate")]
        PelroRioDatesInfo CalcMatToFixing(string Ccy1, string Ccy2, DateTime MaturityDate, PelroRioDatesInfo o_PelroRioDatesInfo);

        #endregion
        #region "CalcYesterdayToFixingDate"
        /// <summary>
        /// OperationContract-CalcYesterdayToFixingDate
        /// </summary>
        [OperationContract(Name = "CalculateDayBeforeYesterdayDateWithHolidayandDirectionCheck")]
        PelroRioDatesInfo CalcYesterdayToFixingDate(string Ccy1, string Ccy2, DateTime YesterdayDate, PelroRioDatesInfo o_PelroRioDatesInfo, string CheckHolidayYN, string MonthEndDirection);
        /// <summary>
        /// The wire names of both CalcYesterdayToFixingDate overloads speak of the day before
        /// yesterday rather than a fixing date. Clients therefore find these operations under
        /// CalculateDayBeforeYesterdayDate and its WithHolidayandDirectionCheck variant.
        /// </summary>
        [OperationContract(Name = "CalculateDayBeforeYesterdayDate")]
        PelroRioDatesInfo CalcYesterdayToFixingDate(string Ccy1, string Ccy2, DateTime YesterdayDate, PelroRioDatesInfo o_PelroRioDatesInfo);
        #endregion
        #region "CalcTodToFixing"
        /// <summary>
        /// OperationContract-CalcTodToFixing
        /// </summary>
        [OperationContract(Name = "CalcTodToFixing")]
        PelroRioDatesInfo CalcTodToFixing(string Ccy1, string Ccy2, DateTime TodaysDate, Int16 OptDays, PelroRioDatesInfo o_PelroRioDatesInfo);

        /// <summary>
        /// A separately named method rather than an overload of CalcTodToFixing: it adds a
        /// CSVHolidayCcys string after the result object. OptDays here and in CalcTodToFixing is
        /// Int16, so callers cannot send a day count outside -32768 to 32767.
        /// </summary>
        [OperationContract(Name = "CalcTodToFixingUsingCSVHolidayCcys")]
        PelroRioDatesInfo CalcTodToFixingUsingCSVHolidayCcys(string Ccy1, string Ccy2, DateTime TodaysDate, Int16 OptDays, PelroRioDatesInfo o_PelroRioDatesInfo, string CSVHolidayCcys);

        #endregion
        #region "CalcFixingToMaturity"
        /// <summary>
        /// OperationContract-CalcFixingToMaturity
        /// </summary>
        [OperationContract(Name = "CalcFixingToMaturity")]
        PelroRioDatesInfo CalcFixingToMaturity(string Ccy1, string Ccy2, DateTime FixingDate, PelroRioDatesInfo o_PelroRioDatesInfo);
        #endregion
        #region "PelroRioGetFixingDays"
        /// <summary>
        /// OperationContract-PelroRioGetFixingDays
        /// </summary>
        [OperationContract(Name = "PelroRioGetFixingDays")]
        Int16 PelroRioGetFixingDays(DateTime TransactionDate, DateTime FixingDate);
        #endregion
        #region "PelroRioGetFwdDays"
        /// <summary>
        /// OperationContract-PelroRioGetFwdDays
        /// </summary>
        [OperationContract(Name = "PelroRioGetFwdDays")]
        Int16 PelroRioGetFwdDays(DateTime ValueDate, DateTime MaturityDate);
        #endregion
        #region "PelroRioGetFixingMatDays"
        /// <summary>
        /// OperationContract-PelroRioGetFixingMatDays
        /// </summary>
        [OperationContract(Name = "PelroRioGetFixingMatDays")]
        Int16 PelroRioGetFixingMatDays(DateTime FixingDate, DateTime MaturityDate);
        #endregion
        #region "PelroRioGetMatDays"
        /// <summary>
        /// OperationContract-PelroRioGetMatDays
        /// </summary>
        [OperationContract(Name = "PelroRioGetMatDays")]
        Int16 PelroRioGetMatDays(DateTime SpotDate, DateTime MaturityDate);
        #endregion
        #region "PelroRioGetMonthDays"
        /// <summary>
        /// OperationContract-PelroRioGetMonthDays
        /// </summary>
        [OperationContract(Name = "PelroRioGetMonthDays")]
        Int16 PelroRioGetMonthDays();
        #endregion
        #region "PelroRioSetFromDate"
        /// <summary>
        /// OperationContract-PelroRioSetFromDate
        /// </summary>
        [OperationContract(Name = "PelroRioSetFromDate")]
        string PelroRioSetFromDate();
        #endregion
        #region "PelroRioSetToDate"
        /// <summary>
        /// OperationContract-PelroRioSetToDate
        /// </summary>
        [OperationContract(Name = "PelroRioSetToDate")]
        string PelroRioSetToDate();
        #endregion

        #region "FindNextWorkingDay"
        /// <summary>
        /// OperationContract-FindNextWorkingDay
        /// </summary>
        [OperationContract(Name = "FindNextWorkingDay")]
        PelroRioDatesInfo FindNextWorkingDay(DateTime InputDate, string HolidayCcys, PelroRioDatesInfo o_PelroRioDatesInfo);
        #endregion
        #region "FindPreviousWorkingDay"
        /// <summary>
        /// OperationContract-FindPreviousWorkingDay
        /// </summary>
        [OperationContract(Name = "FindPreviousWorkingDay")]
        PelroRioDatesInfo FindPreviousWorkingDay(DateTime InputDate, string HolidayCcys, PelroRioDatesInfo o_PelroRioDatesInfo);
        #endregion

        #region "AddWorkingDay"
        /// <summary>
        /// OperationContract-AddWorkingDay
        /// </summary>
        [OperationContract(Name = "AddWorkingDay")]
        string AddWorkingDay(DateTime InputDate, string HolidayCcysCSV, int DaysToAdd);
        /// <summary>
        /// OperationContract-AddWorkingDay
        /// </summary>
        [OperationContract(Name = "AddWorkingDaysWithSatSundayCheck")]
        string AddWorkingDay(DateTime InputDate, string HolidayCcysCSV, int DaysToAdd, bool CheckSatSun);
        #endregion
        #region "CheckDateForHoliday"
        /// <summary>
        /// OperationContract-CheckDateForHoliday
        /// </summary>
        [OperationContract(Name = "CheckDateForHoliday")]
        PelroRioDatesInfo CheckDateForHoliday(PelroRioDatesInfo InputDate, DateTime AdjInputDate, string CheckCcyHolidays, string HolidayCcys);
        #endregion
        #region "CalcSpotToFwd"
        /// <summary>
        /// OperationContract-CalcSpotToFwd
        /// </summary>
        [OperationContract(Name = "CalcSpotToFwd")]
        PelroRioDatesInfo CalcSpotToFwd(string Ccy1, string Ccy2, DateTime SpotDate, Int16 ForwardDays, PelroRioDatesInfo ForwardDate);
        #endregion
        #endregion

    }
    #endregion

}
