/*
 * Declares the REST contract of the customer statement service: six JSON POST operations that
 * return the data contracts above, and one GET operation that returns a stream addressed by URL
 * segments. With the Wrapped body style, each request body is a JSON object with one member per
 * parameter, named exactly as the parameter.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization.Json;

using System.IO;


using PelroRio.Services.CustomerStatement.DataContract;




using Microsoft.Reporting.WebForms;


namespace PelroRio.Services.CustomerStatement
{
    [ServiceContract]
    public interface ICustomerStatement
    {
        /// <summary>
        /// A request body looks like {"I_CustomerID":"…","strDateFromm":"…","strDateToo":"…"},
        /// spelling included, and the array comes back wrapped under "Cust_DetailsResult".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
               UriTemplate = "/Get_Cust_Details",
               ResponseFormat = WebMessageFormat.Json,
               BodyStyle = WebMessageBodyStyle.Wrapped)]
        DC_Cust_Details[] Cust_Details(String I_CustomerID,String strDateFromm,String strDateToo);



        /// <summary>
        /// SMFACCNoTable has the type that Cust_Details returns.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
               UriTemplate = "/Get_Tran_Details",
               ResponseFormat = WebMessageFormat.Json,
               BodyStyle = WebMessageBodyStyle.Wrapped)]
        DC_Tran_Details_Acc_details Tran_Details(string _CustID, string dateFrom, string dateTO,DC_Cust_Details[] SMFACCNoTable);


        [OperationContract]
        [WebInvoke(Method = "POST",
               UriTemplate = "/Get_Holding_Details",
               ResponseFormat = WebMessageFormat.Json,
               BodyStyle = WebMessageBodyStyle.Wrapped)]
        DC_Holding_Details[] Holding_Details(string _CustID);

        [OperationContract]
         [WebInvoke(Method = "POST",
                UriTemplate = "/Get_BalDetails",
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        DC_BalDetails[] BalDetails(string dateFrom, string dateTo, string _facilitycode,string _CustID,string AccNo, DCAccounts[] AccNOTable);

        /// <summary>
        /// Takes the same parameters as BalDetails without the account array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
               UriTemplate = "/Get_ZeroBalDetails",
               ResponseFormat = WebMessageFormat.Json,
               BodyStyle = WebMessageBodyStyle.Wrapped)]
        DC_BalDetails[] ZeroBalDetails(string dateFrom, string dateTo, string _facilitycode, string _CustID, string AccNo);


        [OperationContract]
        [WebInvoke(Method = "POST",
               UriTemplate = "/Get_Transaction_Details",
               ResponseFormat = WebMessageFormat.Json,
               BodyStyle = WebMessageBodyStyle.Wrapped)]
        DC_TranctionDetails[] TransactiondDetails(string _CustID, string FromDate, string ToDate);

         /// <summary>
         /// Each {name} segment binds by name to the matching string parameter, and all six must be
         /// present; a date written as "01/02/2024" adds segments and the template no longer
         /// matches.
         /// </summary>
         [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GenerateStatementReport/{sCustomerId}/{FromDate}/{ToDate}/{sEntityId}/{sUserId}/{Format}",
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        Stream GenerateCustomerStatement(string sCustomerId, string FromDate, string ToDate, string sEntityId, string sUserId, string Format);
               
    }



}
