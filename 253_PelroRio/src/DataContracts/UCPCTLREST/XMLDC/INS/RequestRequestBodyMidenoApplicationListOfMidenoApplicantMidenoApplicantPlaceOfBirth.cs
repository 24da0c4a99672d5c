/*
 * Models one XML element for PlaceOfBirth: its name attribute always reads "PlaceOfBirth" and its
 * text content is the Value string the caller sets.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantPlaceOfBirth {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "PlaceOfBirth";
            }
            // The setter ignores the incoming value, so parsed XML can never change the name the
            // getter returns.
            set {
                this.nameField = "PlaceOfBirth";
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
