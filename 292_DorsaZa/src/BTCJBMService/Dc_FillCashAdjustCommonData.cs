namespace DorsaZa.BTCJBMService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Dc_FillCashAdjustCommonData", Namespace="http://schemas.datacontract.org/2004/07/I_BTC_UI_JBM")]
    [System.SerializableAttribute()]
    public partial class Dc_FillCashAdjustCommonData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppMxLogFilePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppServiceNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BatchLocationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BatchNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ID_App_LogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Param_OrderField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AppDescription {
            get {
                return this.AppDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.AppDescriptionField, value) != true)) {
                    this.AppDescriptionField = value;
                    this.RaisePropertyChanged("AppDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AppMxLogFilePath {
            get {
                return this.AppMxLogFilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.AppMxLogFilePathField, value) != true)) {
                    this.AppMxLogFilePathField = value;
                    this.RaisePropertyChanged("AppMxLogFilePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AppServiceName {
            get {
                return this.AppServiceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AppServiceNameField, value) != true)) {
                    this.AppServiceNameField = value;
                    this.RaisePropertyChanged("AppServiceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string BatchLocation {
            get {
                return this.BatchLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.BatchLocationField, value) != true)) {
                    this.BatchLocationField = value;
                    this.RaisePropertyChanged("BatchLocation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string BatchName {
            get {
                return this.BatchNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BatchNameField, value) != true)) {
                    this.BatchNameField = value;
                    this.RaisePropertyChanged("BatchName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long ID_App_Log {
            get {
                return this.ID_App_LogField;
            }
            set {
                if ((this.ID_App_LogField.Equals(value) != true)) {
                    this.ID_App_LogField = value;
                    this.RaisePropertyChanged("ID_App_Log");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string LogType {
            get {
                return this.LogTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.LogTypeField, value) != true)) {
                    this.LogTypeField = value;
                    this.RaisePropertyChanged("LogType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Param_Order {
            get {
                return this.Param_OrderField;
            }
            set {
                if ((this.Param_OrderField.Equals(value) != true)) {
                    this.Param_OrderField = value;
                    this.RaisePropertyChanged("Param_Order");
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
