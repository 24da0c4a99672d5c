/*
 * XML-serializable message model: a root element with a version attribute, a header and a payload.
 * The header nests message details (a decimal version and a type name), origination details
 * (sender, start timestamp as text and tracking id), a capture system value and a process. Every
 * class shares one XML namespace and is marked anonymous, so below the root only property names,
 * not class names, appear as element names.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PelroRio.Services.Interface.PelroRioInternal
{
    /// <summary>
    /// XML root element in the RALVAREN-1 namespace; property names are serialized as element names as
    /// written, so renaming one changes the XML.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bank.example/RALVAREN-1")]
    [XmlRoot(Namespace = "http://www.bank.example/RALVAREN-1", IsNullable = false)]
    public class RALVAREN
    {
        /// <summary>
        /// A null header or payload is left out of the XML on output.
        /// </summary>
        private RALVARENHeader headerField;

        private RALVARENPayload payloadField;

        private string ralvarenVersionField;

        public RALVARENHeader header
        {
            get { return headerField; }
            set { headerField = value; }
        }

        public RALVARENPayload payload
        {
            get { return payloadField; }
            set { payloadField = value; }
        }

        /// <summary>
        /// Serialized as an attribute of the root element, not as a child element.
        /// </summary>
        [XmlAttribute]
        public string ralvarenVersion
        {
            get { return ralvarenVersionField; }
            set { ralvarenVersionField = value; }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bank.example/RALVAREN-1")]
    public class RALVARENHeader
    {
        private RALVARENHeaderMessageDetails messageDetailsField;

        private RALVARENHeaderOriginationDetails originationDetailsField;

        /// <summary>
        /// Typed as object, so a concrete value is written with an xsi:type, and content of no
        /// known type is read back as an array of XML nodes.
        /// </summary>
        private object captureSystemField;

        private RALVARENHeaderProcess processField;

        public RALVARENHeaderMessageDetails messageDetails
        {
            get { return messageDetailsField; }
            set { messageDetailsField = value; }
        }

        public RALVARENHeaderOriginationDetails originationDetails
        {
            get { return originationDetailsField; }
            set { originationDetailsField = value; }
        }

        public object captureSystem
        {
            get { return captureSystemField; }
            set { captureSystemField = value; }
        }

        public RALVARENHeaderProcess process
        {
            get { return processField; }
            set { processField = value; }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bank.example/RALVAREN-1")]
    public class RALVARENHeaderMessageDetails
    {
        /// <summary>
        /// Read and written as xs:decimal, so text such as 1.0 becomes 1.0m and non-numeric text
        /// makes deserialization fail. Being a value type, it is always written, as 0 when unset.
        /// </summary>
        private decimal messageVersionField;

        private RALVARENHeaderMessageDetailsMessageType messageTypeField;

        public decimal messageVersion
        {
            get { return messageVersionField; }
            set { messageVersionField = value; }
        }

        public RALVARENHeaderMessageDetailsMessageType messageType
        {
            get { return messageTypeField; }
            set { messageTypeField = value; }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bank.example/RALVAREN-1")]
    public class RALVARENHeaderMessageDetailsMessageType
    {
        private string typeNameField;

        public string typeName
        {
            get { return typeNameField; }
            set { typeNameField = value; }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bank.example/RALVAREN-1")]
    public class RALVARENHeaderOriginationDetails
    {
        private RALVARENHeaderOriginationDetailsMessageSender messageSenderField;

        /// <summary>
        /// Kept as plain text; no date parsing or formatting is applied.
        /// </summary>
        private string initiatedTimestampField;

        private string trackingIdField;

        public RALVARENHeaderOriginationDetailsMessageSender messageSender
        {
            get { return messageSenderField; }
            set { messageSenderField = value; }
        }

        public string initiatedTimestamp
        {
            get { return initiatedTimestampField; }
            set { initiatedTimestampField = value; }
        }

        public string trackingId
        {
            get { return trackingIdField; }
            set { trackingIdField = value; }
        }
    }
}
