namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public partial class ProductRecipeDetails {
        
        private string uBB_Field_TypeField;
        
        private string uBB_TypeField;
        
        private string uBB_UDF_ParentField;
        
        private string uBB_UDF_PointerField;
        
        private string uBB_UniqueKey_YNField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_Field_Type {
            get {
                return this.uBB_Field_TypeField;
            }
            set {
                this.uBB_Field_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_Type {
            get {
                return this.uBB_TypeField;
            }
            set {
                this.uBB_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_UDF_Parent {
            get {
                return this.uBB_UDF_ParentField;
            }
            set {
                this.uBB_UDF_ParentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_UDF_Pointer {
            get {
                return this.uBB_UDF_PointerField;
            }
            set {
                this.uBB_UDF_PointerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_UniqueKey_YN {
            get {
                return this.uBB_UniqueKey_YNField;
            }
            set {
                this.uBB_UniqueKey_YNField = value;
            }
        }
    }
}
