namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class QueueDetails {
        
        private string display_NameField;
        
        private string qM_IDField;
        
        private string qM_NameField;
        
        private string qM_Screen_CaptionField;
        
        private string processBtnCaptionField;
        
        private string backBtnCaptionField;
        
        private string qM_Process_Button_Enabled_YNField;
        
        private string qM_Back_Button_Enabled_YNField;
        
        private long qM_Back_Success_QueueField;
        
        private bool qM_Back_Success_QueueFieldSpecified;
        
        private string qM_Select_Multiple_TokensField;
        
        private string qM_Accept_Document_ChangesField;
        
        private long qM_PriorityField;
        
        private bool qM_PriorityFieldSpecified;

        private long tokenCountField;
        
        private bool tokenCountFieldSpecified;
        
        private long queue_ColourField;
        
        private bool queue_ColourFieldSpecified;
        
        private long queue_ForecolorField;
        
        private bool queue_ForecolorFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Display_Name {
            get {
                return this.display_NameField;
            }
            set {
                this.display_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_ID {
            get {
                return this.qM_IDField;
            }
            set {
                this.qM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Name {
            get {
                return this.qM_NameField;
            }
            set {
                this.qM_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Screen_Caption {
            get {
                return this.qM_Screen_CaptionField;
            }
            set {
                this.qM_Screen_CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProcessBtnCaption {
            get {
                return this.processBtnCaptionField;
            }
            set {
                this.processBtnCaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BackBtnCaption {
            get {
                return this.backBtnCaptionField;
            }
            set {
                this.backBtnCaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Process_Button_Enabled_YN {
            get {
                return this.qM_Process_Button_Enabled_YNField;
            }
            set {
                this.qM_Process_Button_Enabled_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Back_Button_Enabled_YN {
            get {
                return this.qM_Back_Button_Enabled_YNField;
            }
            set {
                this.qM_Back_Button_Enabled_YNField = value;
            }
        }
        
        public long QM_Back_Success_Queue {
            get {
                return this.qM_Back_Success_QueueField;
            }
            set {
                this.qM_Back_Success_QueueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_Back_Success_QueueSpecified {
            get {
                return this.qM_Back_Success_QueueFieldSpecified;
            }
            set {
                this.qM_Back_Success_QueueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Select_Multiple_Tokens {
            get {
                return this.qM_Select_Multiple_TokensField;
            }
            set {
                this.qM_Select_Multiple_TokensField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Accept_Document_Changes {
            get {
                return this.qM_Accept_Document_ChangesField;
            }
            set {
                this.qM_Accept_Document_ChangesField = value;
            }
        }
        
        public long QM_Priority {
            get {
                return this.qM_PriorityField;
            }
            set {
                this.qM_PriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_PrioritySpecified {
            get {
                return this.qM_PriorityFieldSpecified;
            }
            set {
                this.qM_PriorityFieldSpecified = value;
            }
        }
        
        public long TokenCount {
            get {
                return this.tokenCountField;
            }
            set {
                this.tokenCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TokenCountSpecified {
            get {
                return this.tokenCountFieldSpecified;
            }
            set {
                this.tokenCountFieldSpecified = value;
            }
        }
        
        public long Queue_Colour {
            get {
                return this.queue_ColourField;
            }
            set {
                this.queue_ColourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Queue_ColourSpecified {
            get {
                return this.queue_ColourFieldSpecified;
            }
            set {
                this.queue_ColourFieldSpecified = value;
            }
        }
        
        public long Queue_Forecolor {
            get {
                return this.queue_ForecolorField;
            }
            set {
                this.queue_ForecolorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Queue_ForecolorSpecified {
            get {
                return this.queue_ForecolorFieldSpecified;
            }
            set {
                this.queue_ForecolorFieldSpecified = value;
            }
        }
    }
}
