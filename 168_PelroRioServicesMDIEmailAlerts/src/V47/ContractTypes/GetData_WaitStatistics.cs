namespace PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class GetData_WaitStatistics {
        
        private int durationField;
        
        private bool durationFieldSpecified;
        
        private string queryField;
        
        private int sessionIDField;
        
        private bool sessionIDFieldSpecified;
        
        private int signalDurationField;
        
        private bool signalDurationFieldSpecified;
        
        private string timeField;
        
        private string waitResourceField;
        
        private string waitTypeField;
        
        public int Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurationSpecified {
            get {
                return this.durationFieldSpecified;
            }
            set {
                this.durationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        public int SessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SessionIDSpecified {
            get {
                return this.sessionIDFieldSpecified;
            }
            set {
                this.sessionIDFieldSpecified = value;
            }
        }
        
        public int SignalDuration {
            get {
                return this.signalDurationField;
            }
            set {
                this.signalDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SignalDurationSpecified {
            get {
                return this.signalDurationFieldSpecified;
            }
            set {
                this.signalDurationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WaitResource {
            get {
                return this.waitResourceField;
            }
            set {
                this.waitResourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WaitType {
            get {
                return this.waitTypeField;
            }
            set {
                this.waitTypeField = value;
            }
        }
    }
}
