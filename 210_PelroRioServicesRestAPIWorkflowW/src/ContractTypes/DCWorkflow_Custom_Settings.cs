namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class DCWorkflow_Custom_Settings {
        
        private string wCS_Action_ColumnField;
        
        private string wCS_Date_FilterField;
        
        private string wCS_Default_SchemeField;
        
        private int wCS_Default_TemplateField;
        
        private bool wCS_Default_TemplateFieldSpecified;
        
        private System.DateTime wCS_From_DateField;
        
        private bool wCS_From_DateFieldSpecified;
        
        private string wCS_Login_IdField;
        
        private int wCS_Page_SizeField;
        
        private bool wCS_Page_SizeFieldSpecified;
        
        private int wCS_QM_IDField;
        
        private bool wCS_QM_IDFieldSpecified;
        
        private string wCS_Queue_ViewField;
        
        private System.DateTime wCS_To_DateField;
        
        private bool wCS_To_DateFieldSpecified;
        
        private int wCS_WTM_IDField;
        
        private bool wCS_WTM_IDFieldSpecified;
        
        private string misc1Field;
        
        private string misc2Field;
        
        private string misc3Field;
        
        private string misc4Field;
        
        private int wCS_GP_ZoomScaleField;
        
        private bool wCS_GP_ZoomScaleFieldSpecified;
        
        private string wCS_GP_ConnectorColorField;
        
        private string wCS_GP_TraveledColorField;
        
        private string wCS_Misc5Field;
        
        private string wCS_Misc6Field;
        
        private string wCS_Misc7Field;
        
        private string wCS_Misc8Field;
        
        private string wCS_Misc9Field;
        
        private string wCS_Misc10Field;
        
        private string wCS_Misc11Field;
        
        private string wCS_Misc12Field;
        
        private string wCS_Misc13Field;
        
        private string wCS_Misc14Field;
        
        private string wCS_Misc15Field;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Action_Column {
            get {
                return this.wCS_Action_ColumnField;
            }
            set {
                this.wCS_Action_ColumnField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Date_Filter {
            get {
                return this.wCS_Date_FilterField;
            }
            set {
                this.wCS_Date_FilterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Default_Scheme {
            get {
                return this.wCS_Default_SchemeField;
            }
            set {
                this.wCS_Default_SchemeField = value;
            }
        }

        public int WCS_Default_Template {
            get {
                return this.wCS_Default_TemplateField;
            }
            set {
                this.wCS_Default_TemplateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WCS_Default_TemplateSpecified {
            get {
                return this.wCS_Default_TemplateFieldSpecified;
            }
            set {
                this.wCS_Default_TemplateFieldSpecified = value;
            }
        }

        public System.DateTime WCS_From_Date {
            get {
                return this.wCS_From_DateField;
            }
            set {
                this.wCS_From_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WCS_From_DateSpecified {
            get {
                return this.wCS_From_DateFieldSpecified;
            }
            set {
                this.wCS_From_DateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Login_Id {
            get {
                return this.wCS_Login_IdField;
            }
            set {
                this.wCS_Login_IdField = value;
            }
        }

        public int WCS_Page_Size {
            get {
                return this.wCS_Page_SizeField;
            }
            set {
                this.wCS_Page_SizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WCS_Page_SizeSpecified {
            get {
                return this.wCS_Page_SizeFieldSpecified;
            }
            set {
                this.wCS_Page_SizeFieldSpecified = value;
            }
        }

        public int WCS_QM_ID {
            get {
                return this.wCS_QM_IDField;
            }
            set {
                this.wCS_QM_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WCS_QM_IDSpecified {
            get {
                return this.wCS_QM_IDFieldSpecified;
            }
            set {
                this.wCS_QM_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Queue_View {
            get {
                return this.wCS_Queue_ViewField;
            }
            set {
                this.wCS_Queue_ViewField = value;
            }
        }

        public System.DateTime WCS_To_Date {
            get {
                return this.wCS_To_DateField;
            }
            set {
                this.wCS_To_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WCS_To_DateSpecified {
            get {
                return this.wCS_To_DateFieldSpecified;
            }
            set {
                this.wCS_To_DateFieldSpecified = value;
            }
        }

        public int WCS_WTM_ID {
            get {
                return this.wCS_WTM_IDField;
            }
            set {
                this.wCS_WTM_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WCS_WTM_IDSpecified {
            get {
                return this.wCS_WTM_IDFieldSpecified;
            }
            set {
                this.wCS_WTM_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc1 {
            get {
                return this.misc1Field;
            }
            set {
                this.misc1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc2 {
            get {
                return this.misc2Field;
            }
            set {
                this.misc2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc3 {
            get {
                return this.misc3Field;
            }
            set {
                this.misc3Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc4 {
            get {
                return this.misc4Field;
            }
            set {
                this.misc4Field = value;
            }
        }

        public int WCS_GP_ZoomScale {
            get {
                return this.wCS_GP_ZoomScaleField;
            }
            set {
                this.wCS_GP_ZoomScaleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WCS_GP_ZoomScaleSpecified {
            get {
                return this.wCS_GP_ZoomScaleFieldSpecified;
            }
            set {
                this.wCS_GP_ZoomScaleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_GP_ConnectorColor {
            get {
                return this.wCS_GP_ConnectorColorField;
            }
            set {
                this.wCS_GP_ConnectorColorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_GP_TraveledColor {
            get {
                return this.wCS_GP_TraveledColorField;
            }
            set {
                this.wCS_GP_TraveledColorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc5 {
            get {
                return this.wCS_Misc5Field;
            }
            set {
                this.wCS_Misc5Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc6 {
            get {
                return this.wCS_Misc6Field;
            }
            set {
                this.wCS_Misc6Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc7 {
            get {
                return this.wCS_Misc7Field;
            }
            set {
                this.wCS_Misc7Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc8 {
            get {
                return this.wCS_Misc8Field;
            }
            set {
                this.wCS_Misc8Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc9 {
            get {
                return this.wCS_Misc9Field;
            }
            set {
                this.wCS_Misc9Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc10 {
            get {
                return this.wCS_Misc10Field;
            }
            set {
                this.wCS_Misc10Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc11 {
            get {
                return this.wCS_Misc11Field;
            }
            set {
                this.wCS_Misc11Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc12 {
            get {
                return this.wCS_Misc12Field;
            }
            set {
                this.wCS_Misc12Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc13 {
            get {
                return this.wCS_Misc13Field;
            }
            set {
                this.wCS_Misc13Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc14 {
            get {
                return this.wCS_Misc14Field;
            }
            set {
                this.wCS_Misc14Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WCS_Misc15 {
            get {
                return this.wCS_Misc15Field;
            }
            set {
                this.wCS_Misc15Field = value;
            }
        }
    }
}
