namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public class ProductDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Created_AtField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Created_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private char Customer_Include_ExcludeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Internal_Product_ClassField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_CodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Product_IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Product_NameField;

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
        public string Created_At {
            get {
                return this.Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Created_AtField, value) != true)) {
                    this.Created_AtField = value;
                    this.RaisePropertyChanged("Created_At");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_By {
            get {
                return this.Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Created_ByField, value) != true)) {
                    this.Created_ByField = value;
                    this.RaisePropertyChanged("Created_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public char Customer_Include_Exclude {
            get {
                return this.Customer_Include_ExcludeField;
            }
            set {
                if ((this.Customer_Include_ExcludeField.Equals(value) != true)) {
                    this.Customer_Include_ExcludeField = value;
                    this.RaisePropertyChanged("Customer_Include_Exclude");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Internal_Product_Class {
            get {
                return this.Internal_Product_ClassField;
            }
            set {
                if ((this.Internal_Product_ClassField.Equals(value) != true)) {
                    this.Internal_Product_ClassField = value;
                    this.RaisePropertyChanged("Internal_Product_Class");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Code {
            get {
                return this.Product_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_CodeField, value) != true)) {
                    this.Product_CodeField = value;
                    this.RaisePropertyChanged("Product_Code");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Product_Id {
            get {
                return this.Product_IdField;
            }
            set {
                if ((this.Product_IdField.Equals(value) != true)) {
                    this.Product_IdField = value;
                    this.RaisePropertyChanged("Product_Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Product_Name {
            get {
                return this.Product_NameField;
            }
            set {
                if ((this.Product_NameField.Equals(value) != true)) {
                    this.Product_NameField = value;
                    this.RaisePropertyChanged("Product_Name");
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
