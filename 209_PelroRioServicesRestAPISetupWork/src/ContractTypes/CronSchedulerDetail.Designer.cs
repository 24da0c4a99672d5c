namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class CronSchedulerDetail {
        
        private long cS_IDField;
        
        private bool cS_IDFieldSpecified;
        
        private string cS_Target_STP_codeField;
        
        private long cS_Workflow_IDField;
        
        private bool cS_Workflow_IDFieldSpecified;
        
        private long cS_FromQueueIDField;
        
        private bool cS_FromQueueIDFieldSpecified;
        
        private string cS_StartTimeField;
        
        private string cS_RepeatTimeField;
        
        private string cS_EndTimeField;
        
        private string cS_FloodGateEffect_YNField;
        
        private string cS_PostEOD_YNField;
        
        private string cS_Weekend_YNField;
        
        private string cS_LocalHoliday_YNField;
        
        private long cS_ToQueueIDField;
        
        private bool cS_ToQueueIDFieldSpecified;
        
        private string cS_UpUntillField;
        
        private string cS_Created_ByField;
        
        private string cS_Created_AtField;
        
        private string cS_Updated_ByField;
        
        private string cS_Updated_AtField;
        
        private string cS_SPNameField;
        
        private long cS_ExceptionIDField;
        
        private bool cS_ExceptionIDFieldSpecified;
        
        private string cS_DealLevelUpdateProcField;
        
        public long CS_ID {
            get {
                return this.cS_IDField;
            }
            set {
                this.cS_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CS_IDSpecified {
            get {
                return this.cS_IDFieldSpecified;
            }
            set {
                this.cS_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_Target_STP_code {
            get {
                return this.cS_Target_STP_codeField;
            }
            set {
                this.cS_Target_STP_codeField = value;
            }
        }
        
        public long CS_Workflow_ID {
            get {
                return this.cS_Workflow_IDField;
            }
            set {
                this.cS_Workflow_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CS_Workflow_IDSpecified {
            get {
                return this.cS_Workflow_IDFieldSpecified;
            }
            set {
                this.cS_Workflow_IDFieldSpecified = value;
            }
        }
        
        public long CS_FromQueueID {
            get {
                return this.cS_FromQueueIDField;
            }
            set {
                this.cS_FromQueueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CS_FromQueueIDSpecified {
            get {
                return this.cS_FromQueueIDFieldSpecified;
            }
            set {
                this.cS_FromQueueIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_StartTime {
            get {
                return this.cS_StartTimeField;
            }
            set {
                this.cS_StartTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_RepeatTime {
            get {
                return this.cS_RepeatTimeField;
            }
            set {
                this.cS_RepeatTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_EndTime {
            get {
                return this.cS_EndTimeField;
            }
            set {
                this.cS_EndTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_FloodGateEffect_YN {
            get {
                return this.cS_FloodGateEffect_YNField;
            }
            set {
                this.cS_FloodGateEffect_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_PostEOD_YN {
            get {
                return this.cS_PostEOD_YNField;
            }
            set {
                this.cS_PostEOD_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_Weekend_YN {
            get {
                return this.cS_Weekend_YNField;
            }
            set {
                this.cS_Weekend_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_LocalHoliday_YN {
            get {
                return this.cS_LocalHoliday_YNField;
            }
            set {
                this.cS_LocalHoliday_YNField = value;
            }
        }
        
        public long CS_ToQueueID {
            get {
                return this.cS_ToQueueIDField;
            }
            set {
                this.cS_ToQueueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CS_ToQueueIDSpecified {
            get {
                return this.cS_ToQueueIDFieldSpecified;
            }
            set {
                this.cS_ToQueueIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_UpUntill {
            get {
                return this.cS_UpUntillField;
            }
            set {
                this.cS_UpUntillField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_Created_By {
            get {
                return this.cS_Created_ByField;
            }
            set {
                this.cS_Created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_Created_At {
            get {
                return this.cS_Created_AtField;
            }
            set {
                this.cS_Created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_Updated_By {
            get {
                return this.cS_Updated_ByField;
            }
            set {
                this.cS_Updated_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_Updated_At {
            get {
                return this.cS_Updated_AtField;
            }
            set {
                this.cS_Updated_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_SPName {
            get {
                return this.cS_SPNameField;
            }
            set {
                this.cS_SPNameField = value;
            }
        }
        
        public long CS_ExceptionID {
            get {
                return this.cS_ExceptionIDField;
            }
            set {
                this.cS_ExceptionIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CS_ExceptionIDSpecified {
            get {
                return this.cS_ExceptionIDFieldSpecified;
            }
            set {
                this.cS_ExceptionIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_DealLevelUpdateProc {
            get {
                return this.cS_DealLevelUpdateProcField;
            }
            set {
                this.cS_DealLevelUpdateProcField = value;
            }
        }
    }
}
