namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductRecipeInstance", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public class ProductRecipeInstance : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uBB_Child_Template_CountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uBB_Scheme_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uBB_BB_Template_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uBB_Action_ClassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uBB_Rule_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uBB_Recipe_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uBB_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string template_codeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uBB_ROH_ModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uBB_UCPModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uBB_ManualMode_YNField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Child_Template_Count {
            get {
                return this.uBB_Child_Template_CountField;
            }
            set {
                if ((object.ReferenceEquals(this.uBB_Child_Template_CountField, value) != true)) {
                    this.uBB_Child_Template_CountField = value;
                    this.RaisePropertyChanged("UBB_Child_Template_Count");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Scheme_Id {
            get {
                return this.uBB_Scheme_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.uBB_Scheme_IdField, value) != true)) {
                    this.uBB_Scheme_IdField = value;
                    this.RaisePropertyChanged("UBB_Scheme_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string UBB_BB_Template_Id {
            get {
                return this.uBB_BB_Template_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.uBB_BB_Template_IdField, value) != true)) {
                    this.uBB_BB_Template_IdField = value;
                    this.RaisePropertyChanged("UBB_BB_Template_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string UBB_Action_Class {
            get {
                return this.uBB_Action_ClassField;
            }
            set {
                if ((object.ReferenceEquals(this.uBB_Action_ClassField, value) != true)) {
                    this.uBB_Action_ClassField = value;
                    this.RaisePropertyChanged("UBB_Action_Class");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string UBB_Rule_Level {
            get {
                return this.uBB_Rule_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.uBB_Rule_LevelField, value) != true)) {
                    this.uBB_Rule_LevelField = value;
                    this.RaisePropertyChanged("UBB_Rule_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string UBB_Recipe_Type {
            get {
                return this.uBB_Recipe_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.uBB_Recipe_TypeField, value) != true)) {
                    this.uBB_Recipe_TypeField = value;
                    this.RaisePropertyChanged("UBB_Recipe_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string UBB_ID {
            get {
                return this.uBB_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.uBB_IDField, value) != true)) {
                    this.uBB_IDField = value;
                    this.RaisePropertyChanged("UBB_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string Template_code {
            get {
                return this.template_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.template_codeField, value) != true)) {
                    this.template_codeField = value;
                    this.RaisePropertyChanged("Template_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string UBB_ROH_Mode {
            get {
                return this.uBB_ROH_ModeField;
            }
            set {
                if ((object.ReferenceEquals(this.uBB_ROH_ModeField, value) != true)) {
                    this.uBB_ROH_ModeField = value;
                    this.RaisePropertyChanged("UBB_ROH_Mode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string UBB_UCPMode {
            get {
                return this.uBB_UCPModeField;
            }
            set {
                if ((object.ReferenceEquals(this.uBB_UCPModeField, value) != true)) {
                    this.uBB_UCPModeField = value;
                    this.RaisePropertyChanged("UBB_UCPMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string UBB_ManualMode_YN {
            get {
                return this.uBB_ManualMode_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.uBB_ManualMode_YNField, value) != true)) {
                    this.uBB_ManualMode_YNField = value;
                    this.RaisePropertyChanged("UBB_ManualMode_YN");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
