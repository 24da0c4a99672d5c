namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class QueueActionRC {
        
        private long qA_Display_SequenceField;

        private bool qA_Display_SequenceFieldSpecified;

        private long qA_IDField;

        private bool qA_IDFieldSpecified;

        private long qA_QM_IDField;

        private bool qA_QM_IDFieldSpecified;

        private long qA_RCA_IDField;

        private bool qA_RCA_IDFieldSpecified;

        private string queueNameField;

        private long rCA_IDField;

        private bool rCA_IDFieldSpecified;

        private string rCA_LabelField;

        private string workflowTypeTitleField;

        public long QA_Display_Sequence {
            get {
                return this.qA_Display_SequenceField;
            }
            set {
                this.qA_Display_SequenceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QA_Display_SequenceSpecified {
            get {
                return this.qA_Display_SequenceFieldSpecified;
            }
            set {
                this.qA_Display_SequenceFieldSpecified = value;
            }
        }

        public long QA_ID {
            get {
                return this.qA_IDField;
            }
            set {
                this.qA_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QA_IDSpecified {
            get {
                return this.qA_IDFieldSpecified;
            }
            set {
                this.qA_IDFieldSpecified = value;
            }
        }

        public long QA_QM_ID {
            get {
                return this.qA_QM_IDField;
            }
            set {
                this.qA_QM_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QA_QM_IDSpecified {
            get {
                return this.qA_QM_IDFieldSpecified;
            }
            set {
                this.qA_QM_IDFieldSpecified = value;
            }
        }

        public long QA_RCA_ID {
            get {
                return this.qA_RCA_IDField;
            }
            set {
                this.qA_RCA_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QA_RCA_IDSpecified {
            get {
                return this.qA_RCA_IDFieldSpecified;
            }
            set {
                this.qA_RCA_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QueueName {
            get {
                return this.queueNameField;
            }
            set {
                this.queueNameField = value;
            }
        }

        public long RCA_ID {
            get {
                return this.rCA_IDField;
            }
            set {
                this.rCA_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RCA_IDSpecified {
            get {
                return this.rCA_IDFieldSpecified;
            }
            set {
                this.rCA_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RCA_Label {
            get {
                return this.rCA_LabelField;
            }
            set {
                this.rCA_LabelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WorkflowTypeTitle {
            get {
                return this.workflowTypeTitleField;
            }
            set {
                this.workflowTypeTitleField = value;
            }
        }
    }
    #pragma warning restore 1591
}
