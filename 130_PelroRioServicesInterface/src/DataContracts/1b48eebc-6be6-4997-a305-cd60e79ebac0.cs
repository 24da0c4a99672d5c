/*
 * Two XmlSerializer shapes for plain-text replies. BookingResponse carries a source system and ID,
 * a result, a trade ID, processing and operation types, a message and a date-time. ackNck carries
 * a return code, two deal references, a fixing date and an error code, type and message. Both have
 * XmlRoot with an empty namespace, so each can be a document root. The root element is named after
 * the class because no ElementName is given, and the children are unqualified elements named after
 * the public properties. Every value is a string, so dates, codes and results pass through as text
 * and any parsing is left to the caller.
 */
namespace PelroRio.Services.Interface.DataContracts {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using Newtonsoft.Json;
    using System.Dynamic;
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class BookingResponse {
        
        /// <summary>
        /// These are backing fields only. XmlSerializer works through the public properties, so the
        /// field names never reach the XML.
        /// </summary>
        private string sourceSystemField;
        
        private string sourceIDField;
        
        private string resultField;
        
        private string tradeIDField;
        
        private string processingTypeField;
        
        private string operationTypeField;
        
        private string processingMessageField;
        
        private string processingDateTimeField;

        public string SourceSystem {
            get {
                return this.sourceSystemField;
            }
            set {
                this.sourceSystemField = value;
            }
        }
        
        public string SourceID {
            get {
                return this.sourceIDField;
            }
            set {
                this.sourceIDField = value;
            }
        }
        
        public string Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public string TradeID {
            get {
                return this.tradeIDField;
            }
            set {
                this.tradeIDField = value;
            }
        }
        
        public string ProcessingType {
            get {
                return this.processingTypeField;
            }
            set {
                this.processingTypeField = value;
            }
        }
        
        public string OperationType {
            get {
                return this.operationTypeField;
            }
            set {
                this.operationTypeField = value;
            }
        }
        
        public string ProcessingMessage {
            get {
                return this.processingMessageField;
            }
            set {
                this.processingMessageField = value;
            }
        }
        
        /// <summary>
        /// Kept as text, so no date format is imposed here and the value round-trips exactly as
        /// received. An absent element leaves it null.
        /// </summary>
        public string ProcessingDateTime {
            get {
                return this.processingDateTimeField;
            }
            set {
                this.processingDateTimeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ackNck {
        
        private string returnCodeField;
        
        private string eDistDealRefField;
        
        private string gMPDealRefField;
        
        private string errorCodeField;
        
        private string errorMessageField;
        
        private string errorTypeField;
        
        /// <summary>
        /// An auto-property with no backing field. It serialises the same way as the field-backed
        /// properties, as an element named fixingDate.
        /// </summary>
        public string fixingDate {
            get;
            set;

        }
        
        /// <summary>
        /// XmlSerializer omits null strings, so a reply with no error simply lacks the errorType,
        /// errorCode and errorMessage elements.
        /// </summary>
        public string errorType {
            get {
                return this.errorTypeField;
            }
            set {
                this.errorTypeField = value;
            }
        }
        
        public string returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
        
        public string eDistDealRef {
            get {
                return this.eDistDealRefField;
            }
            set {
                this.eDistDealRefField = value;
            }
        }
        
        /// <summary>
        /// The element name follows the property, so this one is written as GMPDealRef with a
        /// capital G, unlike its camel-cased siblings. A reader that matches names exactly must use
        /// that casing.
        /// </summary>
        public string GMPDealRef {
            get {
                return this.gMPDealRefField;
            }
            set {
                this.gMPDealRefField = value;
            }
        }
        
        public string errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
}
