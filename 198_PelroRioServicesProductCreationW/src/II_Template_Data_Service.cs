/*
 * Declares the string-only data contracts the service exchanges: request data for creating RFQs,
 * the RFQ results filled in by the database layer, and order input and output. Only members marked
 * DataMember are serialized. With no Name given, each wire name is the property name as spelled,
 * so renaming a property, or changing its case, changes the contract clients see.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System.Xml.Serialization;
using PelroRio.NDLib.Core.Com;
using PelroRio;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.Services.ProductCreationWrapper
{
    /// <summary>
    /// Every value is a string, including ids such as NoteMasterID, so any numeric check is left to
    /// the code that reads them.
    /// </summary>
    [DataContract]
    public class RFQdata
    {
        [DataMember]
        public string NoteMasterID { get; set; }
        [DataMember]
        public string solveFor { get; set; }
        [DataMember]
        public string subTemplateCode { get; set; }
        [DataMember]
        public string loginID { get; set; }
        [DataMember]
        public string PriceProviders { get; set; }
        [DataMember]
        public string buyerEntityID { get; set; }
        [DataMember]
        public string buySideQuoteRequestID { get; set; }
        [DataMember]
        public string FIXSessionID { get; set; }
        [DataMember]
        public string ExternalQuoteID { get; set; }
    }

    /// <summary>
    /// Like RFQdata, but carries the product as an XML string with template codes, a hedging type
    /// and a QuoteID instead of a note master id.
    /// </summary>
    [DataContract]
    public class NMRFQdata
    {
        [DataMember]
        public string XMLString { get; set; }
        [DataMember]
        public string TemplateCode { get; set; }
        /// <summary>
        /// The serialized name keeps this exact spelling, so clients must send SubTempalateCode.
        /// </summary>
        [DataMember]
        public string SubTempalateCode { get; set; }
        [DataMember]
        public string HedgingType { get; set; }
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public string solveFor { get; set; }
        [DataMember]
        public string PriceProviders { get; set; }
        [DataMember]
        public string buyerEntityID { get; set; }
        [DataMember]
        public string buySideQuoteRequestID { get; set; }
        [DataMember]
        public string FIXSessionID { get; set; }
        [DataMember]
        public string ExternalQuoteID { get; set; }
        [DataMember]
        public string QuoteID { get; set; }
    }

    /// <summary>
    /// DB_InsertRFQsForMappedPP fills strRfqXml, csvRfqIds, csvPpCodes, csvPpCodes1, csvPPIDs and
    /// ErrorMessage from procedure outputs. The remaining members are not set there and stay null
    /// unless other code fills them.
    /// </summary>
    [DataContract]
    public class RFQDetails
    {
        [DataMember]
        public string strRfqXml { get; set; }
        [DataMember]
        public string csvRfqIds { get; set; }
        [DataMember]
        public string NoteMasterID { get; set; }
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

        /// <summary>
        /// Taken from the procedure's remark output and set even on a successful call.
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }
    }
    /// <summary>
    /// OrderXML, QuoteID and SessionID line up with the three inputs of DB_UpdateEPOrderDetails.
    /// </summary>
    [DataContract]
    public class OrderDetails
    {
        [DataMember]
        public string OrderXML { get; set; }
        [DataMember]
        public string QuoteID { get; set; }
        [DataMember]
        public string SessionID { get; set; }
        [DataMember]
        public string Notional { get; set; }
        [DataMember]
        public string OrderType { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string TradeType { get; set; }

    }
     /// <summary>
     /// RFQID and NoteDealID are strings, matching the string results of DB_UpdateEPOrderDetails
     /// and DB_InsertNoteOrderNoteDeals.
     /// </summary>
     [DataContract]
    public class OrderDetailsOutput
    {
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string NoteDealID { get; set; }
        [DataMember]
        public string WarningMessage { get; set; }

    }
}
