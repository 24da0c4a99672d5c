/*
 * Declares the WCF service contract for the market data viewer. Every operation takes the caller's
 * user string as its last argument and returns an array of data contract objects. The other string
 * arguments select currencies, pairs, entities or modes and are passed on unchanged by the
 * implementing class.
 */
using System;
using System.ServiceModel;

namespace PelroRio.Services.MarketDataViewer
{
    [ServiceContract]
    public interface IMarketDataViewer
    {
        [OperationContract]
        DC_CurrencyCode[] getcurrencyCode(string user);

        [OperationContract]
        DC_CurrencyPairCode[] getcurrencyPairCode(string Code, string user);

        /// <summary>
        /// The implementation turns the first row of its query result into name and value rows, one
        /// for each result column.
        /// </summary>
        [OperationContract]
        DC_MDCurrencyHeader[] getMDCurrencyHeader(string Code, string Entity, string strUseEntityCurrencyBasis, string getfromTodayOrlastMonth, string user);

        [OperationContract]
        DC_HolidayDetails[] getHolidayDetails(string Code, string getfromTodayOrlastMonth, string user);

        [OperationContract]
        DC_TenorGridDetails[] getCurrencyMMRate(string Code, string user);

        [OperationContract]
        DC_TenorSpreadDetails[] getCurrencyBoardRate(string Code, string EntityName, string user);

        [OperationContract]
        DC_crossGridDetails[] getCurrencyPairHeader(string CcyPairCode, string user);

        [OperationContract]
        DC_volGridDetails[] getPairVolatilityDetails(string ccy, string strMethod, string strGetVolSourceMode, string user);

        [OperationContract]
        DC_SalesDetails[] getSalesSpreadDetails(string ccy, string strEntityId, string user);

        [OperationContract]
        DC_OptionDetails[] getOptionSpreadDetails(string ccy, string strEntityId, string user);

        /// <summary>
        /// The date is passed on as a DateTime value, not as text, even though the parameter name
        /// suggests a string.
        /// </summary>
        [OperationContract]
        DC_HolidayCalendarCurrency[] getCurrencyListHolidayCalendarDate(DateTime strDate, string user);
    }
}
