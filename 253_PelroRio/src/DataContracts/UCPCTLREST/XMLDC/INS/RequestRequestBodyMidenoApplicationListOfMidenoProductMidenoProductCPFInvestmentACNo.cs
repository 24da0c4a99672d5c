/*
 * Models one XML element whose name attribute always reads "CPFInvestmentACNo" and whose text
 * content is a uint Value instead of a string.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RequestRequestBodyMidenoApplicationListOfMidenoProductMidenoProductCPFInvestmentACNo {
        
        private string nameField;
        
        private uint valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return "CPFInvestmentACNo";
            }
            set {
                this.nameField = "CPFInvestmentACNo";
            }
        }
        
        /// <summary>
        /// Because Value is a uint, the text "0012" reads back as 12 and is written out as "12". An
        /// unset Value writes 0, and non-numeric or negative text makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public uint Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
