namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
  using System.Diagnostics;
  using System.Xml.Serialization;
  using System;
  using System.ComponentModel;


  [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
  public class SaveGenericUCPFromRFQ {
    
    private int iRFQidField;
    
    private bool iRFQidFieldSpecified;
    
    private string loginIdField;
    
    public int iRFQid {
      get {
        return this.iRFQidField;
      }
      set {
        this.iRFQidField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool iRFQidSpecified {
      get {
        return this.iRFQidFieldSpecified;
      }
      set {
        this.iRFQidFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string loginId {
      get {
        return this.loginIdField;
      }
      set {
        this.loginIdField = value;
      }
    }
  }
}
