/*
 * Models one XML element for InsurancePremium: its name attribute always reads "InsurancePremium"
 * and its text content is Value. Value is a string, so no amount format is checked here.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductInsurancePremium {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "InsurancePremium";
            }
            // The setter ignores the incoming value and stores only the fixed literal.
            set {
                this.nameField = "InsurancePremium";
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
