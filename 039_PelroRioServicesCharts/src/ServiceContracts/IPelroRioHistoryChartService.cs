/*
 * Declares the WCF operations of the chart history service. They return a chart as a path or an
 * image stream and price-history rows for an underlying code, run lookups keyed by entity or RFQ
 * id, and accept bulk writes of the market data contracts. Only one operation is also bound to an
 * HTTP GET route.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.Web;
using System.Runtime.Serialization.Json;
using PelroRio.Services.Charts.DataContracts;
using PelroRio.Services.Charts.ServiceContracts;

namespace PelroRio.Services.Charts.ServiceContracts
{
    /// <summary>
    /// With no access modifier, the interface is internal to its assembly.
    /// </summary>
    [ServiceContract]
    interface IPelroRioHistoryChartService
    {
        [OperationContract]
        string GetHistoryChart_Path(string Underlyingcode, string RFQID, string EntityID);

        [OperationContract]
        System.IO.Stream GetHistoryChart_Image(string Underlyingcode, string RFQID, string EntityID);

        [OperationContract]
        adjustedHistoryPrice_Simple[] GetPriceHistory_Data(string Underlyingcode);

        /// <summary>
        /// The {Underlyingcode} path segment binds by name to the parameter, and the rows come back
        /// as a bare JSON array with no wrapping object.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "History/Price/{Underlyingcode}")]
        adjustedHistoryPrice_Simple[] GetPriceHistory_Data_JSON(string Underlyingcode);

        [OperationContract]
        List<ActiveStocks> getActiveStocks(string EntityID);

        [OperationContract]
        List<RFQDetails> getRFQDetails(string RFQID);

        /// <summary>
        /// Each write takes one of the wrapper contracts and reports its outcome only as a boolean.
        /// </summary>
        [OperationContract]
        bool InsertUpdateMarketAdjustmentFactorHistory(NoteRespsponseDetails_MarketAdjustmentFactorHistory objMarketAdjustmentFactorHistory);

        [OperationContract]
        bool InsertUpdateMarketPriceHistory(NoteRespsponseDetails_MarketPriceHistory objMarketPriceHistory);

        [OperationContract]
        bool ClearTablesForNewMarketData();

        [OperationContract]
        List<XigniteResSchema> getUDTReponseSchema();

        /// <summary>
        /// Takes a list of flat quote rows instead of a Contents wrapper, the same list shape that
        /// getUDTReponseSchema returns.
        /// </summary>
        [OperationContract]
        bool InsertUpdateMarketPriceHistory_Xignite(List<XigniteResSchema> objMarketPriceHistory);

    }
}
