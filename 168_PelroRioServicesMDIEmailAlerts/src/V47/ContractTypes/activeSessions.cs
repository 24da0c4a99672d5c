namespace PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class activeSessions {
        
        private string login_IdField;
        
        private string login_TimeField;
        
        private string user_NameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Login_Id {
            get {
                return this.login_IdField;
            }
            set {
                this.login_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Login_Time {
            get {
                return this.login_TimeField;
            }
            set {
                this.login_TimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_Name {
            get {
                return this.user_NameField;
            }
            set {
                this.user_NameField = value;
            }
        }
    }
}
