namespace PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetData_WaitStatisticsResponse {
        
        private WaitStatistics getData_WaitStatisticsResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public WaitStatistics GetData_WaitStatisticsResult {
            get {
                return this.getData_WaitStatisticsResultField;
            }
            set {
                this.getData_WaitStatisticsResultField = value;
            }
        }
    }
}
