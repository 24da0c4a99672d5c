using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService
{
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="SchemeDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
  [Serializable()]
  public class SchemeDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
      [System.NonSerialized()]
      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private long Scheme_CodeField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string Scheme_NameField;
      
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
      public long Scheme_Code {
          get {
              return this.Scheme_CodeField;
          }
          set {
              if ((this.Scheme_CodeField.Equals(value) != true)) {
                  this.Scheme_CodeField = value;
                  this.RaisePropertyChanged("Scheme_Code");
              }
          }
      }
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public string Scheme_Name {
          get {
              return this.Scheme_NameField;
          }
          set {
              if ((object.ReferenceEquals(this.Scheme_NameField, value) != true)) {
                  this.Scheme_NameField = value;
                  this.RaisePropertyChanged("Scheme_Name");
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
