using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService
{
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="GL_Account_MasterDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
  [Serializable()]
  public class GL_Account_MasterDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
      [System.NonSerialized()]
      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string AM_Account_NoField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private long AM_IDField;
      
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
      public string AM_Account_No {
          get {
              return this.AM_Account_NoField;
          }
          set {
              if ((object.ReferenceEquals(this.AM_Account_NoField, value) != true)) {
                  this.AM_Account_NoField = value;
                  this.RaisePropertyChanged("AM_Account_No");
              }
          }
      }
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public long AM_ID {
          get {
              return this.AM_IDField;
          }
          set {
              if ((this.AM_IDField.Equals(value) != true)) {
                  this.AM_IDField = value;
                  this.RaisePropertyChanged("AM_ID");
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
