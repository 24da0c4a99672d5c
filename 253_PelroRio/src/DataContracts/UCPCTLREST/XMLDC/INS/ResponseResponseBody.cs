/*
 * Holds one response body record as plain data for XmlSerializer, which maps each public
 * read/write property below to a child element of the same name and keeps its value in a private
 * backing field. The two counters are ints, so they stay 0 when their elements are missing, while
 * the strings, the warning array and the ErrorDetails object stay null. The class has no logic of
 * its own: callers read or set the properties after deserializing.
 */
using System.Xml.Serialization;


namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS
{
    /// <summary>
    /// AnonymousType means no named schema type is produced for this class, so its content is
    /// described inline under the element that encloses it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ResponseResponseBody
    {
        private int noteMasterIDField;

        private int rowNumberField;

        private string orderNoField;

        private string dealNoField;

        private string statusField;

        private string warningMessageField;

        private FunctionExecutionResults[] warningMessageArrayField;

        private ErrorDetails errorDetailsField;

        private string productNameField;

        public int NoteMasterID
        {
            get
            {
                return this.noteMasterIDField;
            }
            set
            {
                this.noteMasterIDField = value;
            }
        }

        public int RowNumber
        {
            get
            {
                return this.rowNumberField;
            }
            set
            {
                this.rowNumberField = value;
            }
        }

        public string OrderNo
        {
            get
            {
                return this.orderNoField;
            }
            set
            {
                this.orderNoField = value;
            }
        }

        public string DealNo
        {
            get
            {
                return this.dealNoField;
            }
            set
            {
                this.dealNoField = value;
            }
        }

        public string Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public string WarningMessage
        {
            get
            {
                return this.warningMessageField;
            }
            set
            {
                this.warningMessageField = value;
            }
        }

        /// <summary>
        /// Serialized as one wrapper element holding a child element for each
        /// FunctionExecutionResults entry, and left null when the wrapper is absent, so readers
        /// should check it before iterating.
        /// </summary>
        public FunctionExecutionResults[] WarningMessageArray
        {
            get
            {
                return this.warningMessageArrayField;
            }
            set
            {
                this.warningMessageArrayField = value;
            }
        }

        /// <summary>
        /// A nested object serialized as its own element, which stays null when the response
        /// carries no such element.
        /// </summary>
        public ErrorDetails ErrorDetails
        {
            get
            {
                return this.errorDetailsField;
            }
            set
            {
                this.errorDetailsField = value;
            }
        }

        public string ProductName
        {
            get
            {
                return this.productNameField;
            }
            set
            {
                this.productNameField = value;
            }
        }
    }
}
