/*
 * Declares the WCF/JSON data contracts that the adaptor exchanges for quote requests, quote
 * results and order requests. Each class is a plain bag of string properties. Every property
 * carries [DataMember], so DataContractSerializer includes all of them by name. The classes hold
 * no logic and no links to one another.
 */
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel.Activation;
using System.Runtime.Serialization;
using System.ServiceModel.Web;
using Newtonsoft.Json;

namespace PelroRio.Services.REST_to_UCP_Adaptor
{
    /// <summary>
    /// Several fields hold comma-separated lists in one string, as the csv prefixes show. Callers
    /// split and join them.
    /// </summary>
    [DataContract]
    public class RFQResponse
    {
        [DataMember]
        public string strRfqXml { get; set; }
        [DataMember]
        public string csvRfqIds { get; set; }
        [DataMember]
        public string csvPpCodes { get; set; }
        [DataMember]
        public string csvPPIDs { get; set; }

        [DataMember]
        public string csvPpCodes1 { get; set; }
        [DataMember]
        public string strProduct { get; set; }
        [DataMember]
        public string csvParentRfqIds { get; set; }
         [DataMember]
        public string emailSubject { get; set; }
         [DataMember]
         public string emailTo { get; set; }
         [DataMember]
         public string emailCc { get; set; }
         [DataMember]
         public string emailBcc { get; set; }
    }

    /// <summary>
    /// Carries one quote request: the product and template codes, the request XML and the
    /// requesting login and entity. repricereqYN is a string, not a bool.
    /// </summary>
    [DataContract]
    public class RFQdata
    {
        [DataMember]
        public string productCode { get; set; }

        [DataMember]
        public string subTemplateCode { get; set; }

        [DataMember]
        public string LP { get; set; }

        [DataMember]
        public string requestXML { get; set; }

        [DataMember]
        public string solveFor { get; set; }

        [DataMember]
        public string loginID { get; set; }

        [DataMember]
        public string buyerEntityID { get; set; }

        [DataMember]
        public string noteMasterID { get; set; }

        [DataMember]
        public string repricereqYN { get; set; }


        
    }

    /// <summary>
    /// Returned per quote attempt. errorMessage shares the contract with the ID fields, so one
    /// object carries either outcome.
    /// </summary>
    [DataContract]
    public class QuoteResponse
    {

        [DataMember]
        public string noteMasterID { get; set; }

       [DataMember]
        public string rfqid { get; set; }

        [DataMember]
        public string errorMessage { get; set; }
        [DataMember]
        public string rfqPPid { get; set; }
    }

    /// <summary>
    /// Order request keyed by QuoteId. Amounts, prices and percentages are all strings, so any
    /// parsing and validation is left to the code that reads them.
    /// </summary>
    [DataContract]
    public class DC_OrderRequest
    {
        [DataMember]
        public string QuoteId { get; set; }

        [DataMember]
        public string ClientTicketId { get; set; }

        [DataMember]
        public string TradeType { get; set; }

        [DataMember]
        public string Notional { get; set; }

        [DataMember]
        public string OrderType { get; set; }

        [DataMember]
        public string LimitUnderlying { get; set; }

        [DataMember]
        public string LimitPrice { get; set; }

        [DataMember]
        public string Currency { get; set; }

        /// <summary>
        /// An error field inside the request contract lets the same object carry an error back with
        /// the order values.
        /// </summary>
        [DataMember]
        public string ErrorResponse { get; set; }


        [DataMember]
        public string TemplateCode { get; set; }


        [DataMember]
        public string NoOfSharesPerDay { get; set; }
        [DataMember]
        public string NoOfOptions { get; set; }


        [DataMember]
        public string BookingCenter { get; set; }


        [DataMember]
        public string TicketPlatformFee { get; set; }


        [DataMember]
        public string QuotePlatformFee { get; set; }


        [DataMember]
        public string TicketIssuePrice { get; set; }

        [DataMember]
        public string SettlementType2 { get; set; }


        [DataMember]
        public string TypeOfAgreement { get; set; }

        [DataMember]
        public string Retail { get; set; }

        [DataMember]
        public string TicketReofferOrUpfronPercentage { get; set; }

        [DataMember]
        public string TicketInvoicePerc { get; set; }

        [DataMember]
        public string NoteType { get; set; }
    }

}
