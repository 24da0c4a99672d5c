/*
 * Models one XML element for PostalCode: its name attribute always reads "PostalCode" and its text
 * content is Value. Value is a string, so leading zeros such as those in "018956" are kept as
 * written.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPostalCode {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "PostalCode";
            }
            // The setter ignores the incoming value and stores only the fixed literal.
            set {
                this.nameField = "PostalCode";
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
