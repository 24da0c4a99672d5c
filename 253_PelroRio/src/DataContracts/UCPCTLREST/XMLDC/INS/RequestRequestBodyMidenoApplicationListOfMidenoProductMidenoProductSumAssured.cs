/*
 * Models one XML element whose name attribute is always the upper-case "SUMASSURED" and whose text
 * content is Value. Value is a string, so no amount format is checked here.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductSumAssured {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "SUMASSURED";
            }
            // The setter ignores the incoming value and stores only the fixed literal.
            set {
                this.nameField = "SUMASSURED";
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
