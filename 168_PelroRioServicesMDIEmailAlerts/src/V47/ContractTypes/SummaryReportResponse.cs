namespace PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class SummaryReportResponse {
        
        private bool summaryReportResultField;
        
        private bool summaryReportResultFieldSpecified;
        
        public bool SummaryReportResult {
            get {
                return this.summaryReportResultField;
            }
            set {
                this.summaryReportResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SummaryReportResultSpecified {
            get {
                return this.summaryReportResultFieldSpecified;
            }
            set {
                this.summaryReportResultFieldSpecified = value;
            }
        }
    }
}
