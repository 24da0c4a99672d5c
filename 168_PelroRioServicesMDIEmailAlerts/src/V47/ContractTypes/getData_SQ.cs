namespace PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class getData_SQ {
        
        private long cPU_TimeField;
        
        private bool cPU_TimeFieldSpecified;
        
        private string databaseNameField;
        
        private long durationField;
        
        private bool durationFieldSpecified;
        
        private long logical_ReadsField;
        
        private bool logical_ReadsFieldSpecified;
        
        private long physical_ReadsField;
        
        private bool physical_ReadsFieldSpecified;
        
        private string sQL_StatementField;
        
        private string timeField;
        
        private string uSERNAMEField;
        
        private long writesField;
        
        private bool writesFieldSpecified;
        
        public long CPU_Time {
            get {
                return this.cPU_TimeField;
            }
            set {
                this.cPU_TimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CPU_TimeSpecified {
            get {
                return this.cPU_TimeFieldSpecified;
            }
            set {
                this.cPU_TimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseName {
            get {
                return this.databaseNameField;
            }
            set {
                this.databaseNameField = value;
            }
        }
        
        public long Duration {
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
        
        public long Logical_Reads {
            get {
                return this.logical_ReadsField;
            }
            set {
                this.logical_ReadsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Logical_ReadsSpecified {
            get {
                return this.logical_ReadsFieldSpecified;
            }
            set {
                this.logical_ReadsFieldSpecified = value;
            }
        }
        
        public long Physical_Reads {
            get {
                return this.physical_ReadsField;
            }
            set {
                this.physical_ReadsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Physical_ReadsSpecified {
            get {
                return this.physical_ReadsFieldSpecified;
            }
            set {
                this.physical_ReadsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SQL_Statement {
            get {
                return this.sQL_StatementField;
            }
            set {
                this.sQL_StatementField = value;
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
        public string USERNAME {
            get {
                return this.uSERNAMEField;
            }
            set {
                this.uSERNAMEField = value;
            }
        }
        
        public long Writes {
            get {
                return this.writesField;
            }
            set {
                this.writesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WritesSpecified {
            get {
                return this.writesFieldSpecified;
            }
            set {
                this.writesFieldSpecified = value;
            }
        }
    }
}
