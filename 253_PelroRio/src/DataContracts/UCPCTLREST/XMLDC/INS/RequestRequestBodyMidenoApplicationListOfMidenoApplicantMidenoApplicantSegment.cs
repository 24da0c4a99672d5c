/*
 * Models one XML element for Segment: the name attribute is always "Segment" and the element text
 * is the caller's Value string.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantSegment {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "Segment";
            }
            // The setter ignores the incoming value, so parsed XML can never change the name the
            // getter returns.
            set {
                this.nameField = "Segment";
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
