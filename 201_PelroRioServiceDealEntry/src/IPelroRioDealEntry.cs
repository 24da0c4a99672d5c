/*
 * Declares the WCF service contract implemented by PelroRioDealEntry. The product, FC-code and
 * customer lookups return raw DataTables, while portfolios and scheme products come back as
 * data-contract arrays.
 */
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using System;
using PelroRio.Service.DealEntry;



namespace PelroRio.Service.DealEntry
{
    [ServiceContract]
    public interface IPelroRioDealEntry
    {

		[OperationContract]
		DataTable GetProductname();

		[OperationContract]
		string GetProductCode(string Product_Description);

		[OperationContract]
		string GetCurrency(string Product_Description);

        [OperationContract]
        DataTable Get_FCCode();

        [OperationContract]
        DataTable Get_custdata(string customer_id);

        /// <summary>
        /// This operation alone is also exposed as a web POST at DB_GetPortfolios, taking a wrapped
        /// JSON body with CustId and Ccy and replying in JSON.
        /// </summary>
        [OperationContract]
		[WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "DB_GetPortfolios")]
		DC_GetPortfolios[] DB_GetPortfolios(string CustId, string Ccy);

		[OperationContract]
		string DB_GetLatestDealNumber();

		[OperationContract]
		DC_SchemeProduct[] DB_GetSchemeProductId(string sProductDescription);
	}
}
