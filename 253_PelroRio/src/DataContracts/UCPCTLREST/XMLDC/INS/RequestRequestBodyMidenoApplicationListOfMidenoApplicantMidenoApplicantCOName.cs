/*
 * Models one XML element whose name attribute is always the upper-case "CONAME" and whose text
 * content is the caller's Value string.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCOName {
        
        private string nameField;
        
        private string valueField;

        /// <summary>
        /// The attribute text differs in case from the class suffix COName, and the getter is the
        /// only source of it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "CONAME";
            }
            set {
                this.nameField = "CONAME";
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
