#pragma warning disable

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ProductScheduleDetails_for_Wiki {
        
        private System.DateTime pS_Fixing_DateField;
        
        private int pS_NM_IdField;
        
        private string pS_TSM_CodeField;
        
        private string pS_StatusField;

        public System.DateTime PS_Fixing_Date {
            get {
                return this.pS_Fixing_DateField;
            }
            set {
                this.pS_Fixing_DateField = value;
            }
        }
        
        public int PS_NM_Id {
            get {
                return this.pS_NM_IdField;
            }
            set {
                this.pS_NM_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_TSM_Code {
            get {
                return this.pS_TSM_CodeField;
            }
            set {
                this.pS_TSM_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PS_Status {
            get {
                return this.pS_StatusField;
            }
            set {
                this.pS_StatusField = value;
            }
        }
    }
}
#pragma warning restore
