namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class ButtonDetails {
        
        private string acceptDocChangesField;
        
        private string colorField;
        
        private string formNameField;
        
        private string mODEField;
        
        private int qBM_Enabled_YNField;
        
        private bool qBM_Enabled_YNFieldSpecified;
        
        private long qBM_WB_IDField;
        
        private bool qBM_WB_IDFieldSpecified;
        
        private int visibleYNField;
        
        private bool visibleYNFieldSpecified;
        
        private string wB_CaptionField;
        
        private long wB_Display_PriorityField;
        
        private bool wB_Display_PriorityFieldSpecified;

        private long wB_IDField;
        
        private bool wB_IDFieldSpecified;
        
        private string wB_Process_SP_NameField;
        
        private string wB_SubTypeField;
        
        private string wB_execution_object_subtypeField;
        
        private string wB_execution_object_type_secField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AcceptDocChanges {
            get {
                return this.acceptDocChangesField;
            }
            set {
                this.acceptDocChangesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FormName {
            get {
                return this.formNameField;
            }
            set {
                this.formNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MODE {
            get {
                return this.mODEField;
            }
            set {
                this.mODEField = value;
            }
        }
        
        public int QBM_Enabled_YN {
            get {
                return this.qBM_Enabled_YNField;
            }
            set {
                this.qBM_Enabled_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_Enabled_YNSpecified {
            get {
                return this.qBM_Enabled_YNFieldSpecified;
            }
            set {
                this.qBM_Enabled_YNFieldSpecified = value;
            }
        }
        
        public long QBM_WB_ID {
            get {
                return this.qBM_WB_IDField;
            }
            set {
                this.qBM_WB_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBM_WB_IDSpecified {
            get {
                return this.qBM_WB_IDFieldSpecified;
            }
            set {
                this.qBM_WB_IDFieldSpecified = value;
            }
        }
        
        public int VisibleYN {
            get {
                return this.visibleYNField;
            }
            set {
                this.visibleYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VisibleYNSpecified {
            get {
                return this.visibleYNFieldSpecified;
            }
            set {
                this.visibleYNFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Caption {
            get {
                return this.wB_CaptionField;
            }
            set {
                this.wB_CaptionField = value;
            }
        }
        
        public long WB_Display_Priority {
            get {
                return this.wB_Display_PriorityField;
            }
            set {
                this.wB_Display_PriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WB_Display_PrioritySpecified {
            get {
                return this.wB_Display_PriorityFieldSpecified;
            }
            set {
                this.wB_Display_PriorityFieldSpecified = value;
            }
        }
        
        public long WB_ID {
            get {
                return this.wB_IDField;
            }
            set {
                this.wB_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WB_IDSpecified {
            get {
                return this.wB_IDFieldSpecified;
            }
            set {
                this.wB_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Process_SP_Name {
            get {
                return this.wB_Process_SP_NameField;
            }
            set {
                this.wB_Process_SP_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_SubType {
            get {
                return this.wB_SubTypeField;
            }
            set {
                this.wB_SubTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_execution_object_subtype {
            get {
                return this.wB_execution_object_subtypeField;
            }
            set {
                this.wB_execution_object_subtypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_execution_object_type_sec {
            get {
                return this.wB_execution_object_type_secField;
            }
            set {
                this.wB_execution_object_type_secField = value;
            }
        }
    }
}
