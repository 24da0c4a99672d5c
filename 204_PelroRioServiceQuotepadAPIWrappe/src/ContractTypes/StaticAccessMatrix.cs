namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public partial class StaticAccessMatrix {
        
        private string user_GroupField;
        
        private string application_groupField;
        
        private string uSAM_ButtonVisiblityField;
        
        private string uSAM_HedgingTypeVisiblityField;
        
        private string uSAM_DefaultHedgingTypeField;
        
        private string uSAM_DraftButtonColorField;
        
        private string uSAM_SaveButtonColorField;
        
        private string uSAM_RepriceButtonColorField;
        
        private string uSAM_SimulationButtonColorField;
        
        private string draftVisibilityField;
        
        private string saveVisibilityField;
        
        private string repriceVisibilityField;
        
        private string simulationVisibilityField;
        
        private string draftReadOnlyField;
        
        private string saveReadOnlyField;
        
        private string repriceReadOnlyField;
        
        private string simulationReadOnlyField;
        
        private string uSAM_ButtonDraftCaptionField;
        
        private string uSAM_ButtonSimulationCaptionField;
        
        private string uSAM_ButtonSaveCaptionField;
        
        private string uSAM_ButtonRepriceCaptionField;
        
        private string uSAM_LabelModuleTextField;
        
        private string uSAM_LabelAssetTextField;
        
        private string uSAM_LabelProductTextField;
        
        private string uSAM_DefaultModuleField;
        
        private string uSAM_DefaultSchemeField;
        
        private string uSAM_DefaultTemplateField;
        
        private string uSAM_LabelEntityTextField;
        
        private string uSAM_LabelHedgingTypeTextField;
        
        private string uSAM_LabelSubTemplateTextField;
        
        private string uSAM_ShowRemarkField;
        
        private string uSAM_ButtonSequenceField;
        
        private string uSAM_LabelVisibilityField;
        
        private string uSAM_LabelReadOnlyField;
        
        private string uSAM_ShowPayoffGraphField;
        
        private string uSAM_ShowTabsVisibilityField;
        
        private string uSAM_ButtonClearCaptionField;
        
        private string clearVisibilityField;
        
        private string clearReadOnlyField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_Group {
            get {
                return this.user_GroupField;
            }
            set {
                this.user_GroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Application_group {
            get {
                return this.application_groupField;
            }
            set {
                this.application_groupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_ButtonVisiblity {
            get {
                return this.uSAM_ButtonVisiblityField;
            }
            set {
                this.uSAM_ButtonVisiblityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_HedgingTypeVisiblity {
            get {
                return this.uSAM_HedgingTypeVisiblityField;
            }
            set {
                this.uSAM_HedgingTypeVisiblityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_DefaultHedgingType {
            get {
                return this.uSAM_DefaultHedgingTypeField;
            }
            set {
                this.uSAM_DefaultHedgingTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_DraftButtonColor {
            get {
                return this.uSAM_DraftButtonColorField;
            }
            set {
                this.uSAM_DraftButtonColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_SaveButtonColor {
            get {
                return this.uSAM_SaveButtonColorField;
            }
            set {
                this.uSAM_SaveButtonColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_RepriceButtonColor {
            get {
                return this.uSAM_RepriceButtonColorField;
            }
            set {
                this.uSAM_RepriceButtonColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_SimulationButtonColor {
            get {
                return this.uSAM_SimulationButtonColorField;
            }
            set {
                this.uSAM_SimulationButtonColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DraftVisibility {
            get {
                return this.draftVisibilityField;
            }
            set {
                this.draftVisibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SaveVisibility {
            get {
                return this.saveVisibilityField;
            }
            set {
                this.saveVisibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RepriceVisibility {
            get {
                return this.repriceVisibilityField;
            }
            set {
                this.repriceVisibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SimulationVisibility {
            get {
                return this.simulationVisibilityField;
            }
            set {
                this.simulationVisibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DraftReadOnly {
            get {
                return this.draftReadOnlyField;
            }
            set {
                this.draftReadOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SaveReadOnly {
            get {
                return this.saveReadOnlyField;
            }
            set {
                this.saveReadOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RepriceReadOnly {
            get {
                return this.repriceReadOnlyField;
            }
            set {
                this.repriceReadOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SimulationReadOnly {
            get {
                return this.simulationReadOnlyField;
            }
            set {
                this.simulationReadOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_ButtonDraftCaption {
            get {
                return this.uSAM_ButtonDraftCaptionField;
            }
            set {
                this.uSAM_ButtonDraftCaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_ButtonSimulationCaption {
            get {
                return this.uSAM_ButtonSimulationCaptionField;
            }
            set {
                this.uSAM_ButtonSimulationCaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_ButtonSaveCaption {
            get {
                return this.uSAM_ButtonSaveCaptionField;
            }
            set {
                this.uSAM_ButtonSaveCaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_ButtonRepriceCaption {
            get {
                return this.uSAM_ButtonRepriceCaptionField;
            }
            set {
                this.uSAM_ButtonRepriceCaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_LabelModuleText {
            get {
                return this.uSAM_LabelModuleTextField;
            }
            set {
                this.uSAM_LabelModuleTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_LabelAssetText {
            get {
                return this.uSAM_LabelAssetTextField;
            }
            set {
                this.uSAM_LabelAssetTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_LabelProductText {
            get {
                return this.uSAM_LabelProductTextField;
            }
            set {
                this.uSAM_LabelProductTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_DefaultModule {
            get {
                return this.uSAM_DefaultModuleField;
            }
            set {
                this.uSAM_DefaultModuleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_DefaultScheme {
            get {
                return this.uSAM_DefaultSchemeField;
            }
            set {
                this.uSAM_DefaultSchemeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_DefaultTemplate {
            get {
                return this.uSAM_DefaultTemplateField;
            }
            set {
                this.uSAM_DefaultTemplateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_LabelEntityText {
            get {
                return this.uSAM_LabelEntityTextField;
            }
            set {
                this.uSAM_LabelEntityTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_LabelHedgingTypeText {
            get {
                return this.uSAM_LabelHedgingTypeTextField;
            }
            set {
                this.uSAM_LabelHedgingTypeTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_LabelSubTemplateText {
            get {
                return this.uSAM_LabelSubTemplateTextField;
            }
            set {
                this.uSAM_LabelSubTemplateTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_ShowRemark {
            get {
                return this.uSAM_ShowRemarkField;
            }
            set {
                this.uSAM_ShowRemarkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_ButtonSequence {
            get {
                return this.uSAM_ButtonSequenceField;
            }
            set {
                this.uSAM_ButtonSequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_LabelVisibility {
            get {
                return this.uSAM_LabelVisibilityField;
            }
            set {
                this.uSAM_LabelVisibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_LabelReadOnly {
            get {
                return this.uSAM_LabelReadOnlyField;
            }
            set {
                this.uSAM_LabelReadOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_ShowPayoffGraph {
            get {
                return this.uSAM_ShowPayoffGraphField;
            }
            set {
                this.uSAM_ShowPayoffGraphField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_ShowTabsVisibility {
            get {
                return this.uSAM_ShowTabsVisibilityField;
            }
            set {
                this.uSAM_ShowTabsVisibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string USAM_ButtonClearCaption {
            get {
                return this.uSAM_ButtonClearCaptionField;
            }
            set {
                this.uSAM_ButtonClearCaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClearVisibility {
            get {
                return this.clearVisibilityField;
            }
            set {
                this.clearVisibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClearReadOnly {
            get {
                return this.clearReadOnlyField;
            }
            set {
                this.clearReadOnlyField = value;
            }
        }
    }
}
