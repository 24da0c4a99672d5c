/*
 * Declares the WCF service contract for generating schedules and calculating dates, tenors,
 * offsets, business-day counts and day count fractions. Apart from the two schedule-generation
 * calls, which return arrays of data-contract objects, and the Boolean reset call, every operation
 * takes and returns plain strings. Callers therefore pass dates, CSV lists and flags as text, and
 * parsing and validation belong to the implementing service. The contract keeps no state and
 * imposes no call order.
 */
using System;
using PelroRio.DataContract.ScheduleGeneration;
using System.ServiceModel;
using System.Data.OleDb;
using PelroRio;
namespace PelroRio.Services.ScheduleGeneration
{
    /// <summary>
    /// ServiceContract makes the interface a WCF contract. It has no access modifier, so it is
    /// internal to its assembly.
    /// </summary>
    [ServiceContract]    
    interface IScheduleGeneration
    {
        /// <summary>
        /// Each OperationContract member is a separate service operation. WCF derives the message
        /// action names from method names, so renaming one breaks existing clients.
        /// </summary>
        [OperationContract]
        ScheduleText[] GenerateScheduleFromCSV(string scheduleCSV);
        [OperationContract]
        MultipleScheduleText[] GenerateScheduleFromMultipleCSV(string scheduleCSV);
        /// <summary>
        /// This is the only operation returning a Boolean rather than a string or array.
        /// </summary>
        [OperationContract]
        Boolean resetStaticDictionaries(string ccy);
        [OperationContract]
        string GetMaturityDateForTenor(string StartDate, string SoftTenorCode, string HolidayCurrencyCsv);
        [OperationContract]
        string GetNoOfAccruals(string scheduleCSV);
        [OperationContract]
        string GetNoOfFixing(string scheduleCSV);
        [OperationContract]
        string GetNoOfSettlementsAndFixings(string scheduleCSVSettlementAndFixing);
        [OperationContract]
        string GetDateFromOffset(string scheduleCSV, string fixingOrSettlement, string offset);
        [OperationContract]
        string GetAssumedDate(string startDay, string days,string addSub, string holidayCurrencyInvestment, string holidayCurrencySettlement);
        [OperationContract]
        string GetNumberOfBusinessDays(string startDate, string endDate, string holidayCurrencyCsv);
        [OperationContract]
        string GetAdjustedMaturity(string strInputDate, string holidayCcy);
        [OperationContract]
        string GetNoOfSettlements(string scheduleCSV);
        /// <summary>
        /// It takes thirteen string parameters. WCF serializes parameters as named message
        /// elements, so renaming or reordering them changes the wire contract for callers.
        /// </summary>
        [OperationContract]
        string GetFinancialDates(string StrikeDate, string IssueDate, string Tenor, string Paymentshifter, string CalculationMethod, string ExpiryDate, string MaturityDate, string CalculatedExpiryDate, string CalculatedMaturityDate, string FixingHolidays, string PaymentHolidays, string Convention, string IntersectionHolidayFlag);
        [OperationContract]
        string GetSpotDateForGivenPair(string strDate, string settAddj);
        [OperationContract]
        string GetEffectiveDateForFloatFloatSwap(string strTradeDate, string floatingIndex1, string floatingIndex2);
        [OperationContract]
        string GetTPlus2Date(string strDate, string HolCcy);
        [OperationContract]
        string GetTPlus3Date(string strDate, string HolCcy);
        /// <summary>
        /// It has the same signature as GetNumberOfBusinessDays. A separate operation name is
        /// needed because WCF contracts cannot overload by name.
        /// </summary>
        [OperationContract]
        string GetNumberOfBusinessDaysV2(string startDate, string endDate, string holidayCurrencyCsv);
        [OperationContract]
        string GetMaturityForGivenTenor(string strInputDate, string tenor, string holidayCcy);
        [OperationContract]
        string GetMaturityDateForNegativeTenor(string strInputDate, string strTenor, string holidayCcy);
        [OperationContract]
        string GetDCFForUCP(string strFromDate, string strToDate, string strConvention, string strFixingFreq, string strFixingFreqUserDef, string settlementDate, string strEndDate);
        [OperationContract]
        string GetMaturityDateForTenorBasedOnConventions(string StartDate, string SoftTenorCode, string HolidayCurrencyCsv, string dateCalculationConvention);
        [OperationContract]
        string GetMaturityDateForTenorBasedOnConventionsNew(string StartDate, string SoftTenorCode, string FixingHolidayCurrencyCsv, string SettHolidayCurrencyCSV, string dateCalculationConvention, string IntersectionHolidayYN);
        [OperationContract]
        string GetMaturityDateUsingBusinessDays(string StartDate, string SoftTenorCode, string HolidayCurrencyCsv);
        [OperationContract]
        string GetMaturityDateUsingBusinessDaysNew(string startDate, string SoftTenorCode, string holidayCurrencyCsv,string IntersectionHolidayYN);
        [OperationContract]
        string GetDayCountFraction(string scheduleCSV, string fixingPeriod);
        [OperationContract]
        string GetFixingDaysOffsetCSV(string scheduleCSV);
        /// <summary>
        /// This variant and the XML one below share scheduleCode, strTradeDate and holidayCSV. They
        /// differ only in the first argument, an identifier here and an XML string there.
        /// </summary>
        [OperationContract]
        string GetFixingDaysOffsetCSV_DB(string NotemasterID, string scheduleCode, string strTradeDate, string holidayCSV);

        [OperationContract]
        string GetFixingDaysOffsetCSV_XML(string XML, string scheduleCode, string strTradeDate, string holidayCSV);

        [OperationContract]
        string GetSpotDateFromOffset(string startDate, string offset);
        [OperationContract]
        string GetActualDaysFromCSV(string scheduleCSV);
        [OperationContract]
        string GetActualFixingDaysFromTradeDateAndCSV(string scheduleCSV, string TradeDate);
        /// <summary>
        /// The blank line does not detach this attribute, which still applies to the method below
        /// it.
        /// </summary>
        [OperationContract]

        string GetSettlementDateForFirstFixing(string startDate, string offset, string offsetccy, string settlementCcy);
    }
}
