namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class checkNewReqestPopupViewExitsResponse {
        
        private bool checkNewReqestPopupViewExitsResultField;
        
        private bool checkNewReqestPopupViewExitsResultFieldSpecified;
        
        public bool checkNewReqestPopupViewExitsResult {
            get {
                return this.checkNewReqestPopupViewExitsResultField;
            }
            set {
                this.checkNewReqestPopupViewExitsResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkNewReqestPopupViewExitsResultSpecified {
            get {
                return this.checkNewReqestPopupViewExitsResultFieldSpecified;
            }
            set {
                this.checkNewReqestPopupViewExitsResultFieldSpecified = value;
            }
        }
    }
}
