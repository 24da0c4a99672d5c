using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService
{
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="Queue_Change_Status", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
  [Serializable()]
  public class Queue_Change_Status : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
      [System.NonSerialized()]
      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string Q_AllowedQIDField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string Q_IDField;
      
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
      public string Q_AllowedQID {
          get {
              return this.Q_AllowedQIDField;
          }
          set {
              if ((object.ReferenceEquals(this.Q_AllowedQIDField, value) != true)) {
                  this.Q_AllowedQIDField = value;
                  this.RaisePropertyChanged("Q_AllowedQID");
              }
          }
      }
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public string Q_ID {
          get {
              return this.Q_IDField;
          }
          set {
              if ((object.ReferenceEquals(this.Q_IDField, value) != true)) {
                  this.Q_IDField = value;
                  this.RaisePropertyChanged("Q_ID");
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
