namespace DorsaZa.SVCGLME {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GLAccountInfo", Namespace="http://PelroRio/DataContracts/GLME/GLAccountInfo/")]
    public partial class GLAccountInfo : GLCodeAndValue {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IntraGroupCodeExistsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IntraGroupCodeExists {
            get {
                return this.IntraGroupCodeExistsField;
            }
            set {
                if ((this.IntraGroupCodeExistsField.Equals(value) != true)) {
                    this.IntraGroupCodeExistsField = value;
                    this.RaisePropertyChanged("IntraGroupCodeExists");
                }
            }
        }
    }
}
