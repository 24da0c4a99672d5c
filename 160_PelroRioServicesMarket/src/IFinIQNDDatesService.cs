using System;
using System.Data.SqlClient;
using System.ServiceModel;

namespace PelroRio.Services.Market
{
    #region "Service Contract"
    /// <summary>
    /// Interface : IFinIQNDDatesService
    /// DateTime Implemented:FSL 3.0 
    /// DateTime Updated:FC 400, DB 300
    /// IMP Point : Mention the Service Namespace and Operationcontract name  to keep it different from OOK Services.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio.com/NDDates/FinIQNDDatesService")]
    public interface IFinIQNDDatesService
    {
        #region "Public Methods"

        #region "CalcAllBusinessDates"
        /// <summary>
        /// OperationContract- CalcAllBusinessDates
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "CalculateAllBusinessDates")]
        FinIQNDDatesInfo CalcAllBusinessDates(DateTime TradeDate, string DealPair, string Tenor, int ValueDays, FinIQNDDatesInfo o_FinIQNDDatesInfo, string CSVCcysFixingHoliday, string CSVCcysSettlementHoliday, int FixingDays);
        #endregion

        #region "CalcSpotFromTrade"
        /// <summary>
        /// OperationContract- CalcSpotFromTrade
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "CalcSpotFromTrade")]
        FinIQNDDatesInfo CalcSpotFromTrade(DateTime TradeDate, string DealPair, string Tenor, int ValueDays, FinIQNDDatesInfo SpotDate, string CSVCcysForHolidayCheck);
        #endregion

        #region "CalcFixingFromTrade"
        /// <summary>
        /// OperationContract- CalcFixingFromTrade
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "CalculateFixingDateFromTradeDate")]
        FinIQNDDatesInfo CalcFixingFromTrade(DateTime TradeDate, string DealPair, string Tenor, int ValueDays, FinIQNDDatesInfo FixingDate, string CSVCcysFixingHoliday, string CSVCcysSettlementHoliday);
        #endregion

        #region "CalcFixingFromMaturity"
        /// <summary>
        /// OperationContract- CalcFixingFromMaturity
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "CalculateFixingDateFromMaturityDate")]
        FinIQNDDatesInfo CalcFixingFromMaturity(DateTime MaturityDate, string DealPair, FinIQNDDatesInfo FixingDate, string CSVCcysFixingHoliday, int fixingDays);
        #endregion

        #region "CalcMaturityFromFixing"
        /// <summary>
        /// OperationContract- CalcMaturityFromFixing
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "CalculateMaturityDateFromFixingDate")]
        FinIQNDDatesInfo CalcMaturityFromFixing(DateTime TradeDate, string DealPair, string Tenor, DateTime FixingDate, FinIQNDDatesInfo MaturityDate, string CSVCcysFixingHoliday, string CSVCcysSettlementHoliday, int matDays);
        #endregion

        #region "CalcMaturityFromSpot"
        /// <summary>
        /// OperationContract- CalcMaturityFromSpot
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "CalculateMaturityDateFromSpotDate")]
        FinIQNDDatesInfo CalcMaturityFromSpot(DateTime SpotDate, string DealPair, string Tenor, FinIQNDDatesInfo MaturityDate, string CSVCcysSettlementHoliday);
        #endregion

        #region "GetHardMaturityDays"
        /// <summary>
        /// OperationContract- GetHardMaturityDays
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "GetHardMaturityDays")]
        int GetHardMaturityDays(string SoftMaturity, DateTime TransactionDate);
        #endregion

        #region "AddWorkingDay"
        /// <summary>
        /// Both AddWorkingDay overloads reuse the names of the same operations in
        /// IPelroRioDatesService, but the two contracts sit in different namespaces, so the names
        /// do not clash on the wire.
        /// </summary>
        [OperationContract(Name = "AddWorkingDay")]
        string AddWorkingDay(DateTime InputDate, string HolidayCcysCSV, int DaysToAdd);
        /// <summary>
        /// The extra bool selects whether Saturday and Sunday are checked, and the overload is
        /// exposed under its own name because WCF rejects duplicate operation names.
        /// </summary>
        [OperationContract(Name = "AddWorkingDaysWithSatSundayCheck")]
        string AddWorkingDay(DateTime InputDate, string HolidayCcysCSV, int DaysToAdd, bool blnCheckSatSun);
        #endregion
        #region "PelroRioGetMonthDays"
        /// <summary>
        /// OperationContract-PelroRioGetMonthDays
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "PelroRioGetMonthDays")]
        Int16 PelroRioGetMonthDays();
        #endregion
        #region "FindNextWorkingDay"
        /// <summary>
        /// OperationContract-FindNextWorkingDay
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "FindNextWorkingDay")]
        FinIQNDDatesInfo FindNextWorkingDay(DateTime InputDate, string HolidayCcys, FinIQNDDatesInfo OutputDate);
        #endregion
        #region "FindPreviousWorkingDay"
        /// <summary>
        /// OperationContract-FindPreviousWorkingDay
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "FindPreviousWorkingDay")]
        FinIQNDDatesInfo FindPreviousWorkingDay(DateTime InputDate, string HolidayCcys, FinIQNDDatesInfo OutputDate);
        #endregion
        #region "CheckDateForHoliday"
        /// <summary>
        /// OperationContract-CheckDateForHoliday
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "CheckDateForHoliday")]
        FinIQNDDatesInfo CheckDateForHoliday(FinIQNDDatesInfo o_FinIQNDDatesInfo, DateTime AdjInputDate, string CheckCcyHolidays, string HolidayCcys);
        #endregion
        #region "CheckDateForHolidayUsingBizDateConvention"
        /// <summary>
        /// OperationContract-CheckDateForHolidayUsingBizDateConvention
        /// DateTime Implemented:FSL 3.0 
        /// DateTime Updated:FC 400, DB 300
        /// </summary>
        [OperationContract(Name = "CheckDateForHolidayUsingBizDateConvention")]
        FinIQNDDatesInfo CheckDateForHolidayUsingBizConvention(FinIQNDDatesInfo InputDate, BusinessDayConvention AdjBizDayConvention, string CSVHolidayCcys,bool UseBizMonthEnd);
        #endregion
        #endregion

        #region "Types"
        /// <summary>
        /// This enum is nested in the service interface and used as a contract parameter, so its
        /// numeric values go over the wire; reordering or renumbering them changes what existing
        /// clients mean by each convention.
        /// </summary>
        public enum BusinessDayConvention
        {
            /// <summary>
            /// Following moves a holiday forward to the next working day.
            /// </summary>
            Following = 0,
            /// <summary>
            /// ModifiedFollowing moves forward like Following, except where the UseBizMonthEnd
            /// argument of CheckDateForHolidayUsingBizConvention applies a month-end rule.
            /// </summary>
            ModifiedFollowing = 1,
            /// <summary>
            /// Preceding moves a holiday back to the previous working day.
            /// </summary>
            Preceding = 2
        }
        #endregion
    }
    #endregion
}
