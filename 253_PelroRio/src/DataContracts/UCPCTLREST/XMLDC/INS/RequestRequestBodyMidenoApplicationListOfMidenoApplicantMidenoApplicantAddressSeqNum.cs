/*
 * Models one XML element for AddressSeqNum: its name attribute always reads "AddressSeqNum" and
 * its text content is Value. Value is kept as a string, so no number format is checked here.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantAddressSeqNum {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "AddressSeqNum";
            }
            // The setter ignores the incoming value and stores only the fixed literal.
            set {
                this.nameField = "AddressSeqNum";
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
