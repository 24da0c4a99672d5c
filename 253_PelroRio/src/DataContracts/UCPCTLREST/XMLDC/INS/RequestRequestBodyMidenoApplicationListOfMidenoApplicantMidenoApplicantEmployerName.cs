/*
 * Models one XML element for EmployerName: its name attribute always reads "EmployerName" and its
 * text content is the Value string the caller sets.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantEmployerName {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "EmployerName";
            }
            // The setter ignores the incoming value, so parsed XML can never change the name the
            // getter returns.
            set {
                this.nameField = "EmployerName";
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
