namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    /// <summary>
    /// Holds the application's products. XmlElement on the array writes each entry as a sibling
    /// MidenoProduct element with no extra wrapper. A null or empty array writes none.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoProduct {
        
        private RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProduct[] midenoProductField;
        
        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute("MidenoProduct")]
        public RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProduct[] MidenoProduct {
            get {
                return this.midenoProductField;
            }
            set {
                this.midenoProductField = value;
            }
        }
        
        /// <summary>
        /// The name attribute is always written with empty content. Assigned values are discarded.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "";
            }
            set {
                this.nameField = "";
            }
        }
    }
}
