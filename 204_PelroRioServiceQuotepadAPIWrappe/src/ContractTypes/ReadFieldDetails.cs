#pragma warning disable

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ReadFieldDetails {
        
        private FieldDetails[] uDFFieldsField;
        
        private FieldDetails[] customTabField;
        
        private CustGridDynamicColumnDetails[][] custGridField;
        
        private Dropdowns[] dropdownsField;
        
        private BasketEntryUIColumns[] oBaksetArrayField;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public FieldDetails[] UDFFields {
            get {
                return this.uDFFieldsField;
            }
            set {
                this.uDFFieldsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public FieldDetails[] CustomTab {
            get {
                return this.customTabField;
            }
            set {
                this.customTabField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfCustGridDynamicColumnDetails")]
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public CustGridDynamicColumnDetails[][] CustGrid {
            get {
                return this.custGridField;
            }
            set {
                this.custGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Dropdowns[] Dropdowns {
            get {
                return this.dropdownsField;
            }
            set {
                this.dropdownsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Service.BasketEntry.DataContracts")]
        public BasketEntryUIColumns[] oBaksetArray {
            get {
                return this.oBaksetArrayField;
            }
            set {
                this.oBaksetArrayField = value;
            }
        }
    }
}
#pragma warning restore
