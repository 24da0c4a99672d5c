/*
 * Models one XML element for SRSACNo: its name attribute always reads "SRSACNo" and its text
 * content is Value. Unlike CPFInvestmentACNo, Value is a string, so leading zeros survive.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductSRSACNo {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "SRSACNo";
            }
            // The setter ignores the incoming value and stores only the fixed literal.
            set {
                this.nameField = "SRSACNo";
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
