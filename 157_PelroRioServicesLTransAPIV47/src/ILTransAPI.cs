/*
 * Defines the web service contract: one JSON POST operation at /GetCustomerLatestTransactions that
 * takes a customer ID and portfolio and returns an array of transaction records. The Order values
 * on the data members fix the order in which the fields are serialized.
 */
namespace PelroRio.Services.LTransAPI.V47 {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;

    #region service contract
    [ServiceContract]
    public interface ILTransAPI
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetCustomerLatestTransactions", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DC_CustomerLatestTransactions[] GetCustomerLatestTransactions(Request request);
    }
    #endregion

    #region request/response contracts
    [DataContract]
    public class DC_CustomerLatestTransactions
    {
        [DataMember(Order = 1)]
        public Nullable<DateTime> Created_At { get; set; }
        [DataMember(Order = 2)]
        public string Note_Product_Name { get; set; }
        [DataMember(Order = 3)]
        public string Note_Ccy { get; set; }
        [DataMember(Order = 4)]
        public string Nominal_Amt { get; set; }
        [DataMember(Order = 5)]
        public string Customer_Id { get; set; }
        [DataMember(Order = 6)]
        public string Misc1 { get; set; }
        [DataMember(Order = 7)]
        public string Misc2 { get; set; }
        [DataMember(Order = 8)]
        public string Misc3 { get; set; }
        [DataMember(Order = 9)]
        public string Misc4 { get; set; }
        [DataMember(Order = 10)]
        public string Misc5 { get; set; }
    }
    [DataContract]
    public class Request
    {
        [DataMember(Order = 1)]
        public string CustomerID { get; set; }
        [DataMember(Order = 2)]
        public string Portfolio { get; set; }
    }
    #endregion
}
