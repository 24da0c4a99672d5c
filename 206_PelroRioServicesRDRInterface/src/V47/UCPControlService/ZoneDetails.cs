namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    using System.Runtime.Serialization;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ZoneDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class ZoneDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int ULZM_IDField;
        
        private string ULZM_Layout_Mapping_IDField;
        
        private string ULZM_Template_IdField;
        
        private string ULZM_Zone_CodeField;
        
        private string ULZM_Zone_TitleField;
        
        private string ULZM_Start_IndexField;
        
        private string ULZM_End_IndexField;
        
        private string ULZM_ExpandedStateField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ULZM_ID {
            get {
                return this.ULZM_IDField;
            }
            set {
                if ((this.ULZM_IDField.Equals(value) != true)) {
                    this.ULZM_IDField = value;
                    this.RaisePropertyChanged("ULZM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ULZM_Layout_Mapping_ID {
            get {
                return this.ULZM_Layout_Mapping_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.ULZM_Layout_Mapping_IDField, value) != true)) {
                    this.ULZM_Layout_Mapping_IDField = value;
                    this.RaisePropertyChanged("ULZM_Layout_Mapping_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ULZM_Template_Id {
            get {
                return this.ULZM_Template_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.ULZM_Template_IdField, value) != true)) {
                    this.ULZM_Template_IdField = value;
                    this.RaisePropertyChanged("ULZM_Template_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ULZM_Zone_Code {
            get {
                return this.ULZM_Zone_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ULZM_Zone_CodeField, value) != true)) {
                    this.ULZM_Zone_CodeField = value;
                    this.RaisePropertyChanged("ULZM_Zone_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ULZM_Zone_Title {
            get {
                return this.ULZM_Zone_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.ULZM_Zone_TitleField, value) != true)) {
                    this.ULZM_Zone_TitleField = value;
                    this.RaisePropertyChanged("ULZM_Zone_Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string ULZM_Start_Index {
            get {
                return this.ULZM_Start_IndexField;
            }
            set {
                if ((object.ReferenceEquals(this.ULZM_Start_IndexField, value) != true)) {
                    this.ULZM_Start_IndexField = value;
                    this.RaisePropertyChanged("ULZM_Start_Index");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string ULZM_End_Index {
            get {
                return this.ULZM_End_IndexField;
            }
            set {
                if ((object.ReferenceEquals(this.ULZM_End_IndexField, value) != true)) {
                    this.ULZM_End_IndexField = value;
                    this.RaisePropertyChanged("ULZM_End_Index");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string ULZM_ExpandedState {
            get {
                return this.ULZM_ExpandedStateField;
            }
            set {
                if ((object.ReferenceEquals(this.ULZM_ExpandedStateField, value) != true)) {
                    this.ULZM_ExpandedStateField = value;
                    this.RaisePropertyChanged("ULZM_ExpandedState");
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
