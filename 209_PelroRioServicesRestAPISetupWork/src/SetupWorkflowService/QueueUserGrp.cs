using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService
{
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContractAttribute(Name="QueueUserGrp", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
  [Serializable()]
  public class QueueUserGrp : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
      [System.NonSerialized()]
      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string NAMEField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string Product_NameField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private long QM_NameField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string QUG_Group_IDField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private long QUG_IDField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private long QUG_Queue_IDField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string Scheme_NameField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string U_IdField;
      
      [System.Runtime.Serialization.OptionalFieldAttribute()]
      private string WTM_CodeField;
      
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
      public string NAME {
          get {
              return this.NAMEField;
          }
          set {
              if ((object.ReferenceEquals(this.NAMEField, value) != true)) {
                  this.NAMEField = value;
                  this.RaisePropertyChanged("NAME");
              }
          }
      }
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public string Product_Name {
          get {
              return this.Product_NameField;
          }
          set {
              if ((object.ReferenceEquals(this.Product_NameField, value) != true)) {
                  this.Product_NameField = value;
                  this.RaisePropertyChanged("Product_Name");
              }
          }
      }
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public long QM_Name {
          get {
              return this.QM_NameField;
          }
          set {
              if ((this.QM_NameField.Equals(value) != true)) {
                  this.QM_NameField = value;
                  this.RaisePropertyChanged("QM_Name");
              }
          }
      }
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public string QUG_Group_ID {
          get {
              return this.QUG_Group_IDField;
          }
          set {
              if ((object.ReferenceEquals(this.QUG_Group_IDField, value) != true)) {
                  this.QUG_Group_IDField = value;
                  this.RaisePropertyChanged("QUG_Group_ID");
              }
          }
      }
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public long QUG_ID {
          get {
              return this.QUG_IDField;
          }
          set {
              if ((this.QUG_IDField.Equals(value) != true)) {
                  this.QUG_IDField = value;
                  this.RaisePropertyChanged("QUG_ID");
              }
          }
      }
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public long QUG_Queue_ID {
          get {
              return this.QUG_Queue_IDField;
          }
          set {
              if ((this.QUG_Queue_IDField.Equals(value) != true)) {
                  this.QUG_Queue_IDField = value;
                  this.RaisePropertyChanged("QUG_Queue_ID");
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
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public string U_Id {
          get {
              return this.U_IdField;
          }
          set {
              if ((object.ReferenceEquals(this.U_IdField, value) != true)) {
                  this.U_IdField = value;
                  this.RaisePropertyChanged("U_Id");
              }
          }
      }
      
      [System.Runtime.Serialization.DataMemberAttribute()]
      public string WTM_Code {
          get {
              return this.WTM_CodeField;
          }
          set {
              if ((object.ReferenceEquals(this.WTM_CodeField, value) != true)) {
                  this.WTM_CodeField = value;
                  this.RaisePropertyChanged("WTM_Code");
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
