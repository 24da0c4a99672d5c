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
  public class GetTemplateapplicationLayoutMapping {
    
    private long iTemplateIDField;
    
    private bool iTemplateIDFieldSpecified;
    
    private string sApplicationTypeField;
    
    private string loginIdField;
    
    private string sUserGroupField;
    
    private long entityIDField;
    
    private bool entityIDFieldSpecified;
    
    private string uCPMODEField;
    
    public long iTemplateID {
      get {
        return this.iTemplateIDField;
      }
      set {
        this.iTemplateIDField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool iTemplateIDSpecified {
      get {
        return this.iTemplateIDFieldSpecified;
      }
      set {
        this.iTemplateIDFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string sApplicationType {
      get {
        return this.sApplicationTypeField;
      }
      set {
        this.sApplicationTypeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string LoginId {
      get {
        return this.loginIdField;
      }
      set {
        this.loginIdField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string sUserGroup {
      get {
        return this.sUserGroupField;
      }
      set {
        this.sUserGroupField = value;
      }
    }
    
    public long EntityID {
      get {
        return this.entityIDField;
      }
      set {
        this.entityIDField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EntityIDSpecified {
      get {
        return this.entityIDFieldSpecified;
      }
      set {
        this.entityIDFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string UCPMODE {
      get {
        return this.uCPMODEField;
      }
      set {
        this.uCPMODEField = value;
      }
    }
  }
}
