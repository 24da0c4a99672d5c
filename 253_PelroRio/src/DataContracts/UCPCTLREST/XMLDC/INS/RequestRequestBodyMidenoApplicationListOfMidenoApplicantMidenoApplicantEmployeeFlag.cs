/*
 * Models one XML element for EmployeeFlag: its name attribute always reads "EmployeeFlag" and its
 * text content is Value. Value is a plain string, so no flag format is checked here.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoApplicantMidenoApplicantEmployeeFlag {
        
        private string nameField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "EmployeeFlag";
            }
            // The setter ignores the incoming value and stores only the fixed literal.
            set {
                this.nameField = "EmployeeFlag";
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
