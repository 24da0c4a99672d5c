namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DynamicCustGridData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public partial class DynamicCustGridData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int customerIDField;
        
        private string LegCountField;
        
        private string Note_deal_IdField;
        
        private string Field_NameField;
        
        private string Field_ValueField;
        
        private string NoteOrders_ClmnField;
        
        private string NoteAccount_ClmnField;
        
        private string NoteDealsMisc_ClmnField;
        
        private string NoteMaster_ClmnField;
        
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
        public int customerID {
            get {
                return this.customerIDField;
            }
            set {
                if ((this.customerIDField.Equals(value) != true)) {
                    this.customerIDField = value;
                    this.RaisePropertyChanged("customerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string LegCount {
            get {
                return this.LegCountField;
            }
            set {
                if ((object.ReferenceEquals(this.LegCountField, value) != true)) {
                    this.LegCountField = value;
                    this.RaisePropertyChanged("LegCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Note_deal_Id {
            get {
                return this.Note_deal_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_deal_IdField, value) != true)) {
                    this.Note_deal_IdField = value;
                    this.RaisePropertyChanged("Note_deal_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Field_Name {
            get {
                return this.Field_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Field_NameField, value) != true)) {
                    this.Field_NameField = value;
                    this.RaisePropertyChanged("Field_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Field_Value {
            get {
                return this.Field_ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.Field_ValueField, value) != true)) {
                    this.Field_ValueField = value;
                    this.RaisePropertyChanged("Field_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string NoteOrders_Clmn {
            get {
                return this.NoteOrders_ClmnField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteOrders_ClmnField, value) != true)) {
                    this.NoteOrders_ClmnField = value;
                    this.RaisePropertyChanged("NoteOrders_Clmn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string NoteAccount_Clmn {
            get {
                return this.NoteAccount_ClmnField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteAccount_ClmnField, value) != true)) {
                    this.NoteAccount_ClmnField = value;
                    this.RaisePropertyChanged("NoteAccount_Clmn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string NoteDealsMisc_Clmn {
            get {
                return this.NoteDealsMisc_ClmnField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteDealsMisc_ClmnField, value) != true)) {
                    this.NoteDealsMisc_ClmnField = value;
                    this.RaisePropertyChanged("NoteDealsMisc_Clmn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string NoteMaster_Clmn {
            get {
                return this.NoteMaster_ClmnField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteMaster_ClmnField, value) != true)) {
                    this.NoteMaster_ClmnField = value;
                    this.RaisePropertyChanged("NoteMaster_Clmn");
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
