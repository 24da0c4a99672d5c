using System;
using System.Data;
using System.ServiceModel;
using PelroRio.DataContract.ScheduleGeneration;

namespace PelroRio.Services.ScheduleGeneration
{
    /// <summary>
    /// The contract of ScheduleGeneration_API: its operations, as the service implements them.
    /// </summary>
    [ServiceContract]
    public interface IScheduleGeneration_API
    {
        [OperationContract]
        string GetMaturityDateForTenor(string StartDate, string SoftTenorCode, string HolidayCurrencyCsv);

        [OperationContract]
        string GetMaturityDateUsingBusinessDays(string startDate, string SoftTenorCode, string holidayCurrencyCsv, ref string settlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM);

        [OperationContract]
        string GetFixingDateUsingSettlementDate(string startDate, string SoftTenorCode, DataTable offsetCurrencyDatabaleHoliday, DataTable offsetCurrencyDatabaleWeekend, DataTable fixingCurrencyDatatableHoliday, DataTable FixingCurrrencyDatableWeekend);

        [OperationContract]
        string GetMaturityDateForTenorBasedOnConventions(string StartDate, string SoftTenorCode, string HolidayCurrencyCsv, string dateCalculationConvention);

        [OperationContract]
        string GetDateFromOffset(string scheduleCSV, string fixingOrSettlement, string offset);

        [OperationContract]
        ScheduleText[] GenerateScheduleFromCSV(string scheduleCSV);

        [OperationContract]
        string GetFixingDaysOffsetCSV(string scheduleCSV);

        [OperationContract]
        string GetFixingDaysOffsetCSV_DB(string NotemasterID, string scheduleCode, string strTradeDate, string holidayCSV);

        [OperationContract]
        string GetFixingDaysOffsetCSV_XML(string XML, string scheduleCode, string strTradeDate, string holidayCSV);

        [OperationContract]
        string GetNoOfAccruals(string scheduleCSV, ref string settlementFrequency, ref string fixingFrequency, ref string datSettlement, ref string datendSettlement, ref string datenduSettlement, ref bool changedDateDueToEOM);

        [OperationContract]
        string GetNoOfSettlementsAndFixings(string scheduleCSVSettlementAndFixing, ref string settlementFrequency, ref string fixingFrequency, ref string datSettlement, ref string datendSettlement, ref string datenduSettlement, ref bool changedDateDueToEOM);

        [OperationContract]
        string GetNoOfFixing(string scheduleCSV, ref string settlementFrequency, ref string fixingFrequency, ref string datSettlement, ref string datendSettlement, ref string datenduSettlement, ref bool changedDateDueToEOM);

        [OperationContract]
        string GetNoOfSettlements(string scheduleCSV, ref string settlementFrequency, ref string fixingFrequency, ref string datSettlement, ref string datendSettlement, ref string datenduSettlement, ref bool changedDateDueToEOM);

        [OperationContract]
        string GetDayCountFraction(string scheduleCSV, string fixingPeriod);

        [OperationContract]
        string GetNumberOfBusinessDays(string startDate, string endDate, string holidayCurrencyCsv);

        [OperationContract]
        string GetNumberOfBusinessDaysV2(string startDate, string endDate, string holidayCurrencyCsv);

        [OperationContract]
        string getOffsetCSV(ScheduleText[] schedule, string holidayCurrencyCsv, DateTime startDate);

        [OperationContract]
        string GetSpotDateForGivenPair(string strDate, string settAddj);

        [OperationContract]
        string GetEffectiveDateForFloatFloatSwap(string strTradeDate, string floatingIndex1, string floatingIndex2);

        [OperationContract]
        string GetTPlus2Date(string StartDate, string HolCcy);

        [OperationContract]
        string GetTPlus3Date(string strDate, string HolCcy);

        [OperationContract]
        string GetAdjustedMaturity(string strInputDate, string holidayCcy);

        [OperationContract]
        string GetMaturityForGivenTenor(string strInputDate, string tenor, string holidayCcy);

        [OperationContract]
        string GetMaturityDateForNegativeTenor(string strInputDate, string strTenor, string holidayCcy);

        [OperationContract]
        string GetMaturityDateForNegativeTenorForScheduleGeneration(string strInputDate, string strTenor, string holidayCcy);

        [OperationContract]
        string GetMaturityDateForNegativeTenorForScheduleGenerationVersion2(string strInputDate, string strTenor, string holidayCcy);

        [OperationContract]
        string GetDCFForUCP(string strFromDate, string strToDate, string strConvention, string strFixingFreq, string strFixingFreqUserDef, string settlementDate, string strEndDate);

        [OperationContract]
        string GetAssumedDate(string startDay, string days, string addSub, string holidayCurrencyInvestment, string holidayCurrencySettlement, ref string settlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM);

        [OperationContract]
        bool resetStaticDictionaries(string ccy);

        [OperationContract]
        string GetSpotDateFromOffset(string startDate, string offset);

        [OperationContract]
        string GetActualDaysFromCSV(string scheduleCSV);

        [OperationContract]
        string GetActualFixingDaysFromTradeDateAndCSV(string scheduleCSV, string TradeDate);

        [OperationContract]
        string GetSettlementDateForFirstFixing(string startDate, string offset, string offsetccy, string settlementCcy);
    }
}
