#pragma warning disable

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ReadDataRequest {
        
        private string templateCodeField;
        
        private int templateIDField;
        
        private int templateSrNoField;
        
        private int subTemplateIdField;
        
        private string editModeMappedTOWFBMSTField;
        
        private string userGroupField;
        
        private int queueIdField;
        
        private string uCPMODEField;
        
        private string loginIdField;
        
        private int entityIDField;
        
        private string sEntity_IDField;
        
        private string sTemplate_IDField;
        
        private string applicationField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TemplateCode {
            get {
                return this.templateCodeField;
            }
            set {
                this.templateCodeField = value;
            }
        }
        
        public int TemplateID {
            get {
                return this.templateIDField;
            }
            set {
                this.templateIDField = value;
            }
        }
        
        public int TemplateSrNo {
            get {
                return this.templateSrNoField;
            }
            set {
                this.templateSrNoField = value;
            }
        }
        
        public int SubTemplateId {
            get {
                return this.subTemplateIdField;
            }
            set {
                this.subTemplateIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EditModeMappedTOWFBMST {
            get {
                return this.editModeMappedTOWFBMSTField;
            }
            set {
                this.editModeMappedTOWFBMSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserGroup {
            get {
                return this.userGroupField;
            }
            set {
                this.userGroupField = value;
            }
        }
        
        public int QueueId {
            get {
                return this.queueIdField;
            }
            set {
                this.queueIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPMODE {
            get {
                return this.uCPMODEField;
            }
            set {
                this.uCPMODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginId {
            get {
                return this.loginIdField;
            }
            set {
                this.loginIdField = value;
            }
        }
        
        public int EntityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sEntity_ID {
            get {
                return this.sEntity_IDField;
            }
            set {
                this.sEntity_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sTemplate_ID {
            get {
                return this.sTemplate_IDField;
            }
            set {
                this.sTemplate_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Application {
            get {
                return this.applicationField;
            }
            set {
                this.applicationField = value;
            }
        }
    }
}
#pragma warning restore
