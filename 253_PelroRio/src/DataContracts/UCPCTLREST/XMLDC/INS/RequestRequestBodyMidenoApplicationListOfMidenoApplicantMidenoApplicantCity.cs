/*
 * Models one XML element for City: the name attribute is always "City" and the element text is the
 * caller's Value string.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantCity {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "City";
            }
            // The setter ignores the incoming value, so parsed XML can never change the name the
            // getter returns.
            set {
                this.nameField = "City";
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
