namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaticAccessMatrix", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public class StaticAccessMatrix : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string user_GroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string application_groupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ButtonVisiblityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_HedgingTypeVisiblityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_DefaultHedgingTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_DraftButtonColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_SaveButtonColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_RepriceButtonColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_SimulationButtonColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string draftVisibilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string saveVisibilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string repriceVisibilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string simulationVisibilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string draftReadOnlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string saveReadOnlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string repriceReadOnlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string simulationReadOnlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ButtonDraftCaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ButtonSimulationCaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ButtonSaveCaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ButtonRepriceCaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_LabelModuleTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_LabelAssetTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_LabelProductTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_DefaultModuleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_DefaultSchemeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_DefaultTemplateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_LabelEntityTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_LabelHedgingTypeTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_LabelSubTemplateTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ShowRemarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ButtonSequenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_LabelVisibilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_LabelReadOnlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ShowPayoffGraphField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ShowTabsVisibilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ButtonClearCaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string clearVisibilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string clearReadOnlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uSAM_ShowPelroRioLogoField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User_Group {
            get {
                return this.user_GroupField;
            }
            set {
                if ((object.ReferenceEquals(this.user_GroupField, value) != true)) {
                    this.user_GroupField = value;
                    this.RaisePropertyChanged("User_Group");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Application_group {
            get {
                return this.application_groupField;
            }
            set {
                if ((object.ReferenceEquals(this.application_groupField, value) != true)) {
                    this.application_groupField = value;
                    this.RaisePropertyChanged("Application_group");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string USAM_ButtonVisiblity {
            get {
                return this.uSAM_ButtonVisiblityField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ButtonVisiblityField, value) != true)) {
                    this.uSAM_ButtonVisiblityField = value;
                    this.RaisePropertyChanged("USAM_ButtonVisiblity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string USAM_HedgingTypeVisiblity {
            get {
                return this.uSAM_HedgingTypeVisiblityField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_HedgingTypeVisiblityField, value) != true)) {
                    this.uSAM_HedgingTypeVisiblityField = value;
                    this.RaisePropertyChanged("USAM_HedgingTypeVisiblity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string USAM_DefaultHedgingType {
            get {
                return this.uSAM_DefaultHedgingTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_DefaultHedgingTypeField, value) != true)) {
                    this.uSAM_DefaultHedgingTypeField = value;
                    this.RaisePropertyChanged("USAM_DefaultHedgingType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string USAM_DraftButtonColor {
            get {
                return this.uSAM_DraftButtonColorField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_DraftButtonColorField, value) != true)) {
                    this.uSAM_DraftButtonColorField = value;
                    this.RaisePropertyChanged("USAM_DraftButtonColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string USAM_SaveButtonColor {
            get {
                return this.uSAM_SaveButtonColorField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_SaveButtonColorField, value) != true)) {
                    this.uSAM_SaveButtonColorField = value;
                    this.RaisePropertyChanged("USAM_SaveButtonColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string USAM_RepriceButtonColor {
            get {
                return this.uSAM_RepriceButtonColorField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_RepriceButtonColorField, value) != true)) {
                    this.uSAM_RepriceButtonColorField = value;
                    this.RaisePropertyChanged("USAM_RepriceButtonColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string USAM_SimulationButtonColor {
            get {
                return this.uSAM_SimulationButtonColorField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_SimulationButtonColorField, value) != true)) {
                    this.uSAM_SimulationButtonColorField = value;
                    this.RaisePropertyChanged("USAM_SimulationButtonColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string DraftVisibility {
            get {
                return this.draftVisibilityField;
            }
            set {
                if ((object.ReferenceEquals(this.draftVisibilityField, value) != true)) {
                    this.draftVisibilityField = value;
                    this.RaisePropertyChanged("DraftVisibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string SaveVisibility {
            get {
                return this.saveVisibilityField;
            }
            set {
                if ((object.ReferenceEquals(this.saveVisibilityField, value) != true)) {
                    this.saveVisibilityField = value;
                    this.RaisePropertyChanged("SaveVisibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string RepriceVisibility {
            get {
                return this.repriceVisibilityField;
            }
            set {
                if ((object.ReferenceEquals(this.repriceVisibilityField, value) != true)) {
                    this.repriceVisibilityField = value;
                    this.RaisePropertyChanged("RepriceVisibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string SimulationVisibility {
            get {
                return this.simulationVisibilityField;
            }
            set {
                if ((object.ReferenceEquals(this.simulationVisibilityField, value) != true)) {
                    this.simulationVisibilityField = value;
                    this.RaisePropertyChanged("SimulationVisibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string DraftReadOnly {
            get {
                return this.draftReadOnlyField;
            }
            set {
                if ((object.ReferenceEquals(this.draftReadOnlyField, value) != true)) {
                    this.draftReadOnlyField = value;
                    this.RaisePropertyChanged("DraftReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string SaveReadOnly {
            get {
                return this.saveReadOnlyField;
            }
            set {
                if ((object.ReferenceEquals(this.saveReadOnlyField, value) != true)) {
                    this.saveReadOnlyField = value;
                    this.RaisePropertyChanged("SaveReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string RepriceReadOnly {
            get {
                return this.repriceReadOnlyField;
            }
            set {
                if ((object.ReferenceEquals(this.repriceReadOnlyField, value) != true)) {
                    this.repriceReadOnlyField = value;
                    this.RaisePropertyChanged("RepriceReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string SimulationReadOnly {
            get {
                return this.simulationReadOnlyField;
            }
            set {
                if ((object.ReferenceEquals(this.simulationReadOnlyField, value) != true)) {
                    this.simulationReadOnlyField = value;
                    this.RaisePropertyChanged("SimulationReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string USAM_ButtonDraftCaption {
            get {
                return this.uSAM_ButtonDraftCaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ButtonDraftCaptionField, value) != true)) {
                    this.uSAM_ButtonDraftCaptionField = value;
                    this.RaisePropertyChanged("USAM_ButtonDraftCaption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string USAM_ButtonSimulationCaption {
            get {
                return this.uSAM_ButtonSimulationCaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ButtonSimulationCaptionField, value) != true)) {
                    this.uSAM_ButtonSimulationCaptionField = value;
                    this.RaisePropertyChanged("USAM_ButtonSimulationCaption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string USAM_ButtonSaveCaption {
            get {
                return this.uSAM_ButtonSaveCaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ButtonSaveCaptionField, value) != true)) {
                    this.uSAM_ButtonSaveCaptionField = value;
                    this.RaisePropertyChanged("USAM_ButtonSaveCaption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string USAM_ButtonRepriceCaption {
            get {
                return this.uSAM_ButtonRepriceCaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ButtonRepriceCaptionField, value) != true)) {
                    this.uSAM_ButtonRepriceCaptionField = value;
                    this.RaisePropertyChanged("USAM_ButtonRepriceCaption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string USAM_LabelModuleText {
            get {
                return this.uSAM_LabelModuleTextField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_LabelModuleTextField, value) != true)) {
                    this.uSAM_LabelModuleTextField = value;
                    this.RaisePropertyChanged("USAM_LabelModuleText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string USAM_LabelAssetText {
            get {
                return this.uSAM_LabelAssetTextField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_LabelAssetTextField, value) != true)) {
                    this.uSAM_LabelAssetTextField = value;
                    this.RaisePropertyChanged("USAM_LabelAssetText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string USAM_LabelProductText {
            get {
                return this.uSAM_LabelProductTextField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_LabelProductTextField, value) != true)) {
                    this.uSAM_LabelProductTextField = value;
                    this.RaisePropertyChanged("USAM_LabelProductText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string USAM_DefaultModule {
            get {
                return this.uSAM_DefaultModuleField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_DefaultModuleField, value) != true)) {
                    this.uSAM_DefaultModuleField = value;
                    this.RaisePropertyChanged("USAM_DefaultModule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string USAM_DefaultScheme {
            get {
                return this.uSAM_DefaultSchemeField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_DefaultSchemeField, value) != true)) {
                    this.uSAM_DefaultSchemeField = value;
                    this.RaisePropertyChanged("USAM_DefaultScheme");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string USAM_DefaultTemplate {
            get {
                return this.uSAM_DefaultTemplateField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_DefaultTemplateField, value) != true)) {
                    this.uSAM_DefaultTemplateField = value;
                    this.RaisePropertyChanged("USAM_DefaultTemplate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public string USAM_LabelEntityText {
            get {
                return this.uSAM_LabelEntityTextField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_LabelEntityTextField, value) != true)) {
                    this.uSAM_LabelEntityTextField = value;
                    this.RaisePropertyChanged("USAM_LabelEntityText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string USAM_LabelHedgingTypeText {
            get {
                return this.uSAM_LabelHedgingTypeTextField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_LabelHedgingTypeTextField, value) != true)) {
                    this.uSAM_LabelHedgingTypeTextField = value;
                    this.RaisePropertyChanged("USAM_LabelHedgingTypeText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string USAM_LabelSubTemplateText {
            get {
                return this.uSAM_LabelSubTemplateTextField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_LabelSubTemplateTextField, value) != true)) {
                    this.uSAM_LabelSubTemplateTextField = value;
                    this.RaisePropertyChanged("USAM_LabelSubTemplateText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public string USAM_ShowRemark {
            get {
                return this.uSAM_ShowRemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ShowRemarkField, value) != true)) {
                    this.uSAM_ShowRemarkField = value;
                    this.RaisePropertyChanged("USAM_ShowRemark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public string USAM_ButtonSequence {
            get {
                return this.uSAM_ButtonSequenceField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ButtonSequenceField, value) != true)) {
                    this.uSAM_ButtonSequenceField = value;
                    this.RaisePropertyChanged("USAM_ButtonSequence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public string USAM_LabelVisibility {
            get {
                return this.uSAM_LabelVisibilityField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_LabelVisibilityField, value) != true)) {
                    this.uSAM_LabelVisibilityField = value;
                    this.RaisePropertyChanged("USAM_LabelVisibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public string USAM_LabelReadOnly {
            get {
                return this.uSAM_LabelReadOnlyField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_LabelReadOnlyField, value) != true)) {
                    this.uSAM_LabelReadOnlyField = value;
                    this.RaisePropertyChanged("USAM_LabelReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public string USAM_ShowPayoffGraph {
            get {
                return this.uSAM_ShowPayoffGraphField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ShowPayoffGraphField, value) != true)) {
                    this.uSAM_ShowPayoffGraphField = value;
                    this.RaisePropertyChanged("USAM_ShowPayoffGraph");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public string USAM_ShowTabsVisibility {
            get {
                return this.uSAM_ShowTabsVisibilityField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ShowTabsVisibilityField, value) != true)) {
                    this.uSAM_ShowTabsVisibilityField = value;
                    this.RaisePropertyChanged("USAM_ShowTabsVisibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public string USAM_ButtonClearCaption {
            get {
                return this.uSAM_ButtonClearCaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ButtonClearCaptionField, value) != true)) {
                    this.uSAM_ButtonClearCaptionField = value;
                    this.RaisePropertyChanged("USAM_ButtonClearCaption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public string ClearVisibility {
            get {
                return this.clearVisibilityField;
            }
            set {
                if ((object.ReferenceEquals(this.clearVisibilityField, value) != true)) {
                    this.clearVisibilityField = value;
                    this.RaisePropertyChanged("ClearVisibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public string ClearReadOnly {
            get {
                return this.clearReadOnlyField;
            }
            set {
                if ((object.ReferenceEquals(this.clearReadOnlyField, value) != true)) {
                    this.clearReadOnlyField = value;
                    this.RaisePropertyChanged("ClearReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public string USAM_ShowPelroRioLogo {
            get {
                return this.uSAM_ShowPelroRioLogoField;
            }
            set {
                if ((object.ReferenceEquals(this.uSAM_ShowPelroRioLogoField, value) != true)) {
                    this.uSAM_ShowPelroRioLogoField = value;
                    this.RaisePropertyChanged("USAM_ShowPelroRioLogo");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
