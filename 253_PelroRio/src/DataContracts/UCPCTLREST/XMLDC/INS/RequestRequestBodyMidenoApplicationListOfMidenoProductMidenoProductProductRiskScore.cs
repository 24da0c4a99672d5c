/*
 * Models one XML element for ProductRiskScore: its name attribute always reads "ProductRiskScore"
 * and its text content is Value. Value is a string, so no score range is checked here.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductProductRiskScore {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "ProductRiskScore";
            }
            // The setter ignores the incoming value and stores only the fixed literal.
            set {
                this.nameField = "ProductRiskScore";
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
