namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
  using System.Diagnostics;
  using System.Xml.Serialization;
  using System;
  using System.ComponentModel;


  [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
  public class ArrayOfArrayOfCustGridDynamicColumnDetails {
    
    private CustGridDynamicColumnDetails[][] arrayOfCustGridDynamicColumnDetailsField;
    
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
    [System.Xml.Serialization.XmlArrayItemAttribute(typeof(CustGridDynamicColumnDetails), NestingLevel=1)]
    public CustGridDynamicColumnDetails[][] ArrayOfCustGridDynamicColumnDetails {
      get {
        return this.arrayOfCustGridDynamicColumnDetailsField;
      }
      set {
        this.arrayOfCustGridDynamicColumnDetailsField = value;
      }
    }
  }
}
