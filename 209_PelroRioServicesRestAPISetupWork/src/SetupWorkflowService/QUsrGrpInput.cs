using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService
{
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="QUsrGrpInput", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
  [Serializable()]
  public class QUsrGrpInput : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
      [System.NonSerialized()]
      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string IdField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string QUserGrpField;
      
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
      public string Id {
          get {
              return this.IdField;
          }
          set {
              if ((object.ReferenceEquals(this.IdField, value) != true)) {
                  this.IdField = value;
                  this.RaisePropertyChanged("Id");
              }
          }
      }
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public string QUserGrp {
          get {
              return this.QUserGrpField;
          }
          set {
              if ((object.ReferenceEquals(this.QUserGrpField, value) != true)) {
                  this.QUserGrpField = value;
                  this.RaisePropertyChanged("QUserGrp");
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
