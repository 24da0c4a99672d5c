#pragma warning disable 1591

namespace PelroRio.Services.ContractTypes {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
	public partial class getTRDSDocGenEmailDetails {
        
		private string rfqIDField;
        
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public string rfqID {
            get {
                return this.rfqIDField;
            }
            set {
                this.rfqIDField = value;
            }
        }
    }
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
	public partial class getTRDSDocGenEmailDetailsResponse {
        
		private TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetailsResultField;
        
		[System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetailsResult {
            get {
                return this.getTRDSDocGenEmailDetailsResultField;
            }
            set {
                this.getTRDSDocGenEmailDetailsResultField = value;
            }
        }
    }
}
#pragma warning restore 1591
