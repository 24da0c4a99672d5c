namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class Workflow_Sequence_Master_MultiEdit {
        
        private string column_nameField;
        
        private int display_PriorityField;
        
        private bool display_PriorityFieldSpecified;
        
        private string selection_KeyField;
        
        private string selection_LevelField;
        
        private string use_as_filterField;
        
        private int wtm_IdField;
        
        private bool wtm_IdFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string column_name {
            get {
                return this.column_nameField;
            }
            set {
                this.column_nameField = value;
            }
        }
        
        public int display_Priority {
            get {
                return this.display_PriorityField;
            }
            set {
                this.display_PriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_PrioritySpecified {
            get {
                return this.display_PriorityFieldSpecified;
            }
            set {
                this.display_PriorityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string selection_Key {
            get {
                return this.selection_KeyField;
            }
            set {
                this.selection_KeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string selection_Level {
            get {
                return this.selection_LevelField;
            }
            set {
                this.selection_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string use_as_filter {
            get {
                return this.use_as_filterField;
            }
            set {
                this.use_as_filterField = value;
            }
        }
        
        public int wtm_Id {
            get {
                return this.wtm_IdField;
            }
            set {
                this.wtm_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wtm_IdSpecified {
            get {
                return this.wtm_IdFieldSpecified;
            }
            set {
                this.wtm_IdFieldSpecified = value;
            }
        }
    }
}
