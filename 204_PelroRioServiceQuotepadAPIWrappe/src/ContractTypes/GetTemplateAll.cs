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
  public class GetTemplateAll {
    
    private string getLogInFvtsTemplateField;
    
    private string strModeField;
    
    private string strUserIDField;
    
    private string sUserGroupField;
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string getLogInFvtsTemplate {
      get {
        return this.getLogInFvtsTemplateField;
      }
      set {
        this.getLogInFvtsTemplateField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string StrMode {
      get {
        return this.strModeField;
      }
      set {
        this.strModeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string StrUserID {
      get {
        return this.strUserIDField;
      }
      set {
        this.strUserIDField = value;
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
  }
}
