/*
 * XmlSerializer shapes for an acknowledgement envelope that mixes three namespaces. RALVAREN-1
 * covers the sender details and payload, the messageacknack namespace covers the acknowledgement
 * and negative acknowledgement, and FpML 5 reporting covers the header and reason. A property's
 * XmlElement namespace sets the namespace of that element itself, while a class's XmlType
 * namespace sets the namespace of that class's children, so a reader must match both levels. The
 * payload can carry an acknowledgement holding confirmation information, a negative
 * acknowledgement holding a reason, both or neither, and nothing here enforces a choice. The
 * classes hold no logic, only get/set pairs over private fields.
 */
namespace PelroRio.Services.Interface.PelroRioInternal {
    using System.Xml.Serialization;
    
    /// <summary>
    /// Anonymous XML type in the RALVAREN-1 namespace, so its element name comes from the property
    /// that holds it, not from this class name. Renaming the class does not change the wire format,
    /// but renaming a property does.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bank.example/RALVAREN-1")]
    public class RALVARENHeaderOriginationDetailsMessageSender {
        
        /// <summary>
        /// Child types are anonymous nested types of this element. Each one serialises in the same
        /// RALVAREN-1 namespace unless its own attribute says otherwise.
        /// </summary>
        private RALVARENHeaderOriginationDetailsMessageSenderMessageSender messageSenderField;
        
        /// <summary>
        /// Both child objects are reference types, so a null value simply drops its element from
        /// the output.
        /// </summary>
        private RALVARENHeaderOriginationDetailsMessageSenderSenderDomain senderDomainField;

        /// <summary>
        /// A plain string element in RALVAREN-1. Unlike its two siblings, it has no nested
        /// structure.
        /// </summary>
        private string countryCodeField;
        
        public RALVARENHeaderOriginationDetailsMessageSenderMessageSender messageSender {
            get {
                return this.messageSenderField;
            }
            set {
                this.messageSenderField = value;
            }
        }
        
        public RALVARENHeaderOriginationDetailsMessageSenderSenderDomain senderDomain {
            get {
                return this.senderDomainField;
            }
            set {
                this.senderDomainField = value;
            }
        }

        public string countryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
    }

    /// <summary>
    /// There is no XmlRoot here, so this type is only written as a child of another element. Its
    /// payloadFormat, payloadType and payloadVersion children stay in RALVAREN-1. Serializable and
    /// DesignerCategory do not affect the XML shape, because XmlSerializer reads only the Xml
    /// attributes.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bank.example/RALVAREN-1")]
    public class RALVARENPayload {
        
        private string payloadFormatField;
        
        private string payloadTypeField;
        
        private string payloadVersionField;
        
        private messageAcknowledgement messageAcknowledgementField;
        
        private messageNegativeAcknowledgement messageNegativeAcknowledgementField;
        
        public string payloadFormat {
            get {
                return this.payloadFormatField;
            }
            set {
                this.payloadFormatField = value;
            }
        }
        
        public string payloadType {
            get {
                return this.payloadTypeField;
            }
            set {
                this.payloadTypeField = value;
            }
        }
        
        public string payloadVersion {
            get {
                return this.payloadVersionField;
            }
            set {
                this.payloadVersionField = value;
            }
        }
        
        /// <summary>
        /// The element is written in the messageacknack namespace rather than RALVAREN-1. Without
        /// this attribute the child would inherit the parent namespace and a namespace-aware reader
        /// would not find it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bank.example/ralvaren/messageacknack-1-0")]
        public messageAcknowledgement messageAcknowledgement {
            get {
                return this.messageAcknowledgementField;
            }
            set {
                this.messageAcknowledgementField = value;
            }
        }
        
        /// <summary>
        /// Uses the same namespace override as messageAcknowledgement. If both properties are set,
        /// both elements are written. On reading, whichever element arrives fills its property and
        /// the other stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bank.example/ralvaren/messageacknack-1-0")]
        public messageNegativeAcknowledgement messageNegativeAcknowledgement {
            get {
                return this.messageNegativeAcknowledgementField;
            }
            set {
                this.messageNegativeAcknowledgementField = value;
            }
        }
    }
    
    /// <summary>
    /// Root-capable type, so it can be serialised on its own or nested inside RALVARENPayload.
    /// IsNullable=false means a null instance is omitted rather than written with xsi:nil.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bank.example/ralvaren/messageacknack-1-0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.bank.example/ralvaren/messageacknack-1-0", IsNullable=false)]
    public class messageAcknowledgement {
        
        private header headerField;
        
        private messageAcknowledgementConfirmationInformation confirmationInformationField;
        
        private string fpmlVersionField;
        
        /// <summary>
        /// The header is written in FpML 5 reporting rather than messageacknack. The header class
        /// uses the same namespace in its XmlType, so its own children land there too.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.fpml.org/FpML-5/reporting")]
        public header header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
        
        /// <summary>
        /// No override, so confirmationInformation takes the messageacknack namespace from this
        /// class's XmlType.
        /// </summary>
        public messageAcknowledgementConfirmationInformation confirmationInformation {
            get {
                return this.confirmationInformationField;
            }
            set {
                this.confirmationInformationField = value;
            }
        }
        
        /// <summary>
        /// Written as an XML attribute on the element rather than as a child. With no namespace
        /// given it is unqualified, and a null value omits the attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fpmlVersion {
            get {
                return this.fpmlVersionField;
            }
            set {
                this.fpmlVersionField = value;
            }
        }
    }
    
    /// <summary>
    /// Shared by both acknowledgement types, so any change to header alters both messages.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.fpml.org/FpML-5/reporting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.fpml.org/FpML-5/reporting", IsNullable=false)]
    public class header {
        
        /// <summary>
        /// inReplyTo and creationTimestamp are children in the FpML namespace taken from this
        /// class's XmlType.
        /// </summary>
        private headerInReplyTo inReplyToField;
        
        /// <summary>
        /// Kept as a string, so the timestamp text is neither parsed nor reformatted. Whatever
        /// format the sender used round-trips unchanged.
        /// </summary>
        private string creationTimestampField;
        
        public headerInReplyTo inReplyTo {
            get {
                return this.inReplyToField;
            }
            set {
                this.inReplyToField = value;
            }
        }
        
        public string creationTimestamp {
            get {
                return this.creationTimestampField;
            }
            set {
                this.creationTimestampField = value;
            }
        }
    }
    /// <summary>
    /// Mirrors messageAcknowledgement in namespaces and attributes, but carries a reason where the
    /// acknowledgement carries confirmation information.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bank.example/ralvaren/messageacknack-1-0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.bank.example/ralvaren/messageacknack-1-0", IsNullable=false)]
    public class messageNegativeAcknowledgement {
        
        private header headerField;
        
        private reason reasonField;
        
        private string fpmlVersionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.fpml.org/FpML-5/reporting")]
        public header header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
        
        /// <summary>
        /// Both header and reason are pushed into FpML 5 reporting, matching the XmlType of each
        /// referenced class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.fpml.org/FpML-5/reporting")]
        public reason reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
        
        /// <summary>
        /// The same unqualified attribute as on messageAcknowledgement. A null value leaves it out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fpmlVersion {
            get {
                return this.fpmlVersionField;
            }
            set {
                this.fpmlVersionField = value;
            }
        }
    }
    
    /// <summary>
    /// Root-capable in FpML 5 reporting like header, so a reason can also be read as a standalone
    /// document.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.fpml.org/FpML-5/reporting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.fpml.org/FpML-5/reporting", IsNullable=false)]
    public class reason {
        
        private string reasonCodeField;
        
        private string descriptionField;
        
        /// <summary>
        /// reasonCode and description are string elements in the FpML namespace. Neither is
        /// validated here, so an empty or missing code passes through as empty or null.
        /// </summary>
        public string reasonCode {
            get {
                return this.reasonCodeField;
            }
            set {
                this.reasonCodeField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
}
