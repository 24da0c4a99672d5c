namespace PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class WaitStatistics {
        
        private Duration_WaitStatistics[] oDuration_WaitStatisticsField;
        
        private GetData_WaitStatistics[] oGetData_WaitStatisticsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Duration_WaitStatistics[] oDuration_WaitStatistics {
            get {
                return this.oDuration_WaitStatisticsField;
            }
            set {
                this.oDuration_WaitStatisticsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public GetData_WaitStatistics[] oGetData_WaitStatistics {
            get {
                return this.oGetData_WaitStatisticsField;
            }
            set {
                this.oGetData_WaitStatisticsField = value;
            }
        }
    }
}
