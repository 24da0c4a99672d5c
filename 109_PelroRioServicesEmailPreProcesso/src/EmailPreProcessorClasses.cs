/*
 * Defines the WCF data contracts passed across the email pre-processor service boundary. Only
 * members marked DataMember are serialized. The contracts carry the incoming email RFQ request,
 * the result of converting it to UCP XML, response and pricer email rows, and mappings from UCP
 * fields to header codes.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;
using System.Dynamic;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    /// <summary>
    /// Input to GenearteNoteMasterAndInsertRFQsForEmail. ExternalQuoteID also names that call's log
    /// file. The remaining identifiers are copied unchanged into the product-creation request.
    /// </summary>
    [DataContract]
    public class EmailRFQReqestData
    {
        [DataMember]
        public string XMLString { get; set; }
        [DataMember]
        public string HedgingType { get; set; }
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public string PriceProviders { get; set; }
        [DataMember]
        public string buyerEntityID { get; set; }
        [DataMember]
        public string buySideQuoteRequestID { get; set; }
        [DataMember]
        public string ExternalQuoteID { get; set; }
    }

    /// <summary>
    /// Result of ConvertIntoUCPXML. Product creation runs only when errorFlag is false, and
    /// SolveFor is returned to the caller as csvPpCodes1.
    /// </summary>
    [DataContract]
    public class UCPXMLConvertData
    {
        [DataMember]
        public string UCPXML { get; set; }
        [DataMember]
        public string TemplateCode { get; set; }
        [DataMember]
        public string SubTempalateCode { get; set; }
        [DataMember]
        public string SolveFor { get; set; }
        [DataMember]
        public bool errorFlag { get; set; }
        [DataMember]
        public string errorMessage { get; set; }


    }

    /// <summary>
    /// Element type of the arrays returned by ResponseXMLConvertor and PricerXMLConvertor.
    /// </summary>
    [DataContract]
    public class ResponseEmailData
    {
        [DataMember]
        public string QuoteXML { get; set; }
        [DataMember]
        public string EmailXML { get; set; }
        [DataMember]
        public string RowSequence { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string EmailData { get; set; }
        [DataMember]
        public string SolveFor { get; set; }
        [DataMember]
        public string Email_CC { get; set; }
        [DataMember]
        public string DefaultMapping { get; set; }
        [DataMember]
        public string TableOrientation { get; set; }

    }

    [DataContract]
    public class PricerEmailData
    {
        [DataMember]
        public string QuoteXML { get; set; }
        [DataMember]
        public string RowSequence { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string PP_ID { get; set; }
        [DataMember]
        public string EmailData { get; set; }
        [DataMember]
        public string SolveFor { get; set; }
        [DataMember]
        public string OBO { get; set; }
        [DataMember]
        public string RFQ { get; set; }

    }

    /// <summary>
    /// Links one UCP field to a header code, with flags for whether the field is mandatory and
    /// whether EH_Function names a function.
    /// </summary>
    [DataContract]
    public class UCPMapping
    {

        [DataMember]
        public string UCPFieldName { get; set; }
        [DataMember]
        public string HeaderCode { get; set; }
        [DataMember]
        public string MandatoryYN { get; set; }
        [DataMember]
        public string EH_Function { get; set; }
        /// <summary>
        /// The "N" default applies only when the object is created with new. DataContractSerializer
        /// runs no constructors or initializers, so a deserialized instance that lacks this member
        /// holds null.
        /// </summary>
        [DataMember]
        public string isFunctionYN { get; set; } = "N";

    }
}
