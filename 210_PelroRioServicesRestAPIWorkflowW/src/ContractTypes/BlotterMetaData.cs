namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class BlotterMetaData {
        
        private string sizeField;
        
        private string wBM_Blotter_HeaderField;
        
        private string wBM_Column_Data_typeField;
        
        private string wBM_Misc1Field;
        
        private string wBM_Misc2Field;
        
        private string wBM_SequenceField;
        
        private string wBM_Target_ValueField;
        
        private string wBM_UseForFilterField;
        
        private string wSS_Active_YNField;
        
        private string wSS_Misc1Field;
        
        private string wSS_Misc2Field;
        
        private string wSS_Misc3Field;
        
        private string wSS_Misc4Field;
        
        private string wSS_Misc5Field;
        
        private string wSS_UseForFilterField;
        
        private string wSS_Visible_YNField;
        
        private string wSS_WBM_Blotter_HeaderField;
        
        private string wSS_WBM_Column_Data_typeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Blotter_Header {
            get {
                return this.wBM_Blotter_HeaderField;
            }
            set {
                this.wBM_Blotter_HeaderField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Column_Data_type {
            get {
                return this.wBM_Column_Data_typeField;
            }
            set {
                this.wBM_Column_Data_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Misc1 {
            get {
                return this.wBM_Misc1Field;
            }
            set {
                this.wBM_Misc1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Misc2 {
            get {
                return this.wBM_Misc2Field;
            }
            set {
                this.wBM_Misc2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Sequence {
            get {
                return this.wBM_SequenceField;
            }
            set {
                this.wBM_SequenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Target_Value {
            get {
                return this.wBM_Target_ValueField;
            }
            set {
                this.wBM_Target_ValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_UseForFilter {
            get {
                return this.wBM_UseForFilterField;
            }
            set {
                this.wBM_UseForFilterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_Active_YN {
            get {
                return this.wSS_Active_YNField;
            }
            set {
                this.wSS_Active_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_Misc1 {
            get {
                return this.wSS_Misc1Field;
            }
            set {
                this.wSS_Misc1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_Misc2 {
            get {
                return this.wSS_Misc2Field;
            }
            set {
                this.wSS_Misc2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_Misc3 {
            get {
                return this.wSS_Misc3Field;
            }
            set {
                this.wSS_Misc3Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_Misc4 {
            get {
                return this.wSS_Misc4Field;
            }
            set {
                this.wSS_Misc4Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_Misc5 {
            get {
                return this.wSS_Misc5Field;
            }
            set {
                this.wSS_Misc5Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_UseForFilter {
            get {
                return this.wSS_UseForFilterField;
            }
            set {
                this.wSS_UseForFilterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_Visible_YN {
            get {
                return this.wSS_Visible_YNField;
            }
            set {
                this.wSS_Visible_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_WBM_Blotter_Header {
            get {
                return this.wSS_WBM_Blotter_HeaderField;
            }
            set {
                this.wSS_WBM_Blotter_HeaderField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WSS_WBM_Column_Data_type {
            get {
                return this.wSS_WBM_Column_Data_typeField;
            }
            set {
                this.wSS_WBM_Column_Data_typeField = value;
            }
        }
    }
}
