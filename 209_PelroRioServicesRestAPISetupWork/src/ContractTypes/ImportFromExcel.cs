namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ImportFromExcel {
        
        private string accept_Document_ChangesField;
        
        private string auto_DocgenField;
        
        private string auto_ProcessField;
        
        private string back_Button_EnableField;
        
        private string back_Button_TitleField;
        
        private string back_SP_NameField;
        
        private string failure_Link_LabelField;
        
        private string idField;
        
        private string initial_Queue_EventField;
        
        private string process_Button_EnableField;
        
        private string process_Button_TitleField;
        
        private string process_Condition_SP_NameField;
        
        private string queue_NameField;
        
        private string queue_TypeField;
        
        private string read_Only_AccessField;
        
        private string right_Click_ActionsField;
        
        private string screen_CaptionField;
        
        private string select_Multiple_TokensField;
        
        private string success_Link_LabelField;
        
        private string updated_AtField;
        
        private string updated_ByField;
        
        private string workflow_TypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Accept_Document_Changes {
            get {
                return this.accept_Document_ChangesField;
            }
            set {
                this.accept_Document_ChangesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Auto_Docgen {
            get {
                return this.auto_DocgenField;
            }
            set {
                this.auto_DocgenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Auto_Process {
            get {
                return this.auto_ProcessField;
            }
            set {
                this.auto_ProcessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Back_Button_Enable {
            get {
                return this.back_Button_EnableField;
            }
            set {
                this.back_Button_EnableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Back_Button_Title {
            get {
                return this.back_Button_TitleField;
            }
            set {
                this.back_Button_TitleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Back_SP_Name {
            get {
                return this.back_SP_NameField;
            }
            set {
                this.back_SP_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Failure_Link_Label {
            get {
                return this.failure_Link_LabelField;
            }
            set {
                this.failure_Link_LabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Initial_Queue_Event {
            get {
                return this.initial_Queue_EventField;
            }
            set {
                this.initial_Queue_EventField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Process_Button_Enable {
            get {
                return this.process_Button_EnableField;
            }
            set {
                this.process_Button_EnableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Process_Button_Title {
            get {
                return this.process_Button_TitleField;
            }
            set {
                this.process_Button_TitleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Process_Condition_SP_Name {
            get {
                return this.process_Condition_SP_NameField;
            }
            set {
                this.process_Condition_SP_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Queue_Name {
            get {
                return this.queue_NameField;
            }
            set {
                this.queue_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Queue_Type {
            get {
                return this.queue_TypeField;
            }
            set {
                this.queue_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Read_Only_Access {
            get {
                return this.read_Only_AccessField;
            }
            set {
                this.read_Only_AccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Right_Click_Actions {
            get {
                return this.right_Click_ActionsField;
            }
            set {
                this.right_Click_ActionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Screen_Caption {
            get {
                return this.screen_CaptionField;
            }
            set {
                this.screen_CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Select_Multiple_Tokens {
            get {
                return this.select_Multiple_TokensField;
            }
            set {
                this.select_Multiple_TokensField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Success_Link_Label {
            get {
                return this.success_Link_LabelField;
            }
            set {
                this.success_Link_LabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Updated_At {
            get {
                return this.updated_AtField;
            }
            set {
                this.updated_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Updated_By {
            get {
                return this.updated_ByField;
            }
            set {
                this.updated_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Workflow_Type {
            get {
                return this.workflow_TypeField;
            }
            set {
                this.workflow_TypeField = value;
            }
        }
    }
    #pragma warning restore 1591
}
