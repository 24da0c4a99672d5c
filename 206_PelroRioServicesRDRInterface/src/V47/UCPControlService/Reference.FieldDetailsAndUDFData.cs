namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FieldDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class FieldDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string DisplayNameField;
        
        private string FieldNameField;
        
        private string DataTypeField;
        
        private string DefaultValueField;
        
        private string MandatoryField;
        
        private string VisibilityField;
        
        private string ReadOnlyField;
        
        private string SourcingLinkField;
        
        private string FunctionInputParamField;
        
        private string InterScetionParamField;
        
        private string InterFaceLInkField;
        
        private string ToolTipField;
        
        private string ColorField;
        
        private string CurrentValueField;
        
        private string ControlTypeField;

        private string ApplicationTypeField;

        private string CustomTabReferenceField;

        private string UDF_Feature1Field;

        private string UDF_Feature2Field;

        private byte[] Image_DataField;

        private string ControlHeightField;

        private string FontSizeField;

        private long Label_WidthField;

        private long Column_WidthField;

        private string SaveChild_YNField;

        private string UDF_FormatField;

        private string UDF_FontNameField;

        private string UDF_FontStyleField;

        private string BoldField;

        private string ItalicField;

        private string UnderlineField;

        private string UDF_FontSizeField;

        private string ScheduleChkField;

        private string BackColorField;

        private string CssClassField;

        private string CssStyleField;

        private string TabIndexField;

        private string MutationField;

        private string Misc3Field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FieldName {
            get {
                return this.FieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldNameField, value) != true)) {
                    this.FieldNameField = value;
                    this.RaisePropertyChanged("FieldName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string DataType {
            get {
                return this.DataTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DataTypeField, value) != true)) {
                    this.DataTypeField = value;
                    this.RaisePropertyChanged("DataType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultValueField, value) != true)) {
                    this.DefaultValueField = value;
                    this.RaisePropertyChanged("DefaultValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Mandatory {
            get {
                return this.MandatoryField;
            }
            set {
                if ((object.ReferenceEquals(this.MandatoryField, value) != true)) {
                    this.MandatoryField = value;
                    this.RaisePropertyChanged("Mandatory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Visibility {
            get {
                return this.VisibilityField;
            }
            set {
                if ((object.ReferenceEquals(this.VisibilityField, value) != true)) {
                    this.VisibilityField = value;
                    this.RaisePropertyChanged("Visibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string ReadOnly {
            get {
                return this.ReadOnlyField;
            }
            set {
                if ((object.ReferenceEquals(this.ReadOnlyField, value) != true)) {
                    this.ReadOnlyField = value;
                    this.RaisePropertyChanged("ReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string SourcingLink {
            get {
                return this.SourcingLinkField;
            }
            set {
                if ((object.ReferenceEquals(this.SourcingLinkField, value) != true)) {
                    this.SourcingLinkField = value;
                    this.RaisePropertyChanged("SourcingLink");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string FunctionInputParam {
            get {
                return this.FunctionInputParamField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionInputParamField, value) != true)) {
                    this.FunctionInputParamField = value;
                    this.RaisePropertyChanged("FunctionInputParam");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string InterScetionParam {
            get {
                return this.InterScetionParamField;
            }
            set {
                if ((object.ReferenceEquals(this.InterScetionParamField, value) != true)) {
                    this.InterScetionParamField = value;
                    this.RaisePropertyChanged("InterScetionParam");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string InterFaceLInk {
            get {
                return this.InterFaceLInkField;
            }
            set {
                if ((object.ReferenceEquals(this.InterFaceLInkField, value) != true)) {
                    this.InterFaceLInkField = value;
                    this.RaisePropertyChanged("InterFaceLInk");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string ToolTip {
            get {
                return this.ToolTipField;
            }
            set {
                if ((object.ReferenceEquals(this.ToolTipField, value) != true)) {
                    this.ToolTipField = value;
                    this.RaisePropertyChanged("ToolTip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string Color {
            get {
                return this.ColorField;
            }
            set {
                if ((object.ReferenceEquals(this.ColorField, value) != true)) {
                    this.ColorField = value;
                    this.RaisePropertyChanged("Color");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string CurrentValue {
            get {
                return this.CurrentValueField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentValueField, value) != true)) {
                    this.CurrentValueField = value;
                    this.RaisePropertyChanged("CurrentValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string ControlType {
            get {
                return this.ControlTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ControlTypeField, value) != true)) {
                    this.ControlTypeField = value;
                    this.RaisePropertyChanged("ControlType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string ApplicationType {
            get {
                return this.ApplicationTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplicationTypeField, value) != true)) {
                    this.ApplicationTypeField = value;
                    this.RaisePropertyChanged("ApplicationType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string CustomTabReference {
            get {
                return this.CustomTabReferenceField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomTabReferenceField, value) != true)) {
                    this.CustomTabReferenceField = value;
                    this.RaisePropertyChanged("CustomTabReference");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string UDF_Feature1 {
            get {
                return this.UDF_Feature1Field;
            }
            set {
                if ((object.ReferenceEquals(this.UDF_Feature1Field, value) != true)) {
                    this.UDF_Feature1Field = value;
                    this.RaisePropertyChanged("UDF_Feature1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string UDF_Feature2 {
            get {
                return this.UDF_Feature2Field;
            }
            set {
                if ((object.ReferenceEquals(this.UDF_Feature2Field, value) != true)) {
                    this.UDF_Feature2Field = value;
                    this.RaisePropertyChanged("UDF_Feature2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public byte[] Image_Data {
            get {
                return this.Image_DataField;
            }
            set {
                if ((object.ReferenceEquals(this.Image_DataField, value) != true)) {
                    this.Image_DataField = value;
                    this.RaisePropertyChanged("Image_Data");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public string ControlHeight {
            get {
                return this.ControlHeightField;
            }
            set {
                if ((object.ReferenceEquals(this.ControlHeightField, value) != true)) {
                    this.ControlHeightField = value;
                    this.RaisePropertyChanged("ControlHeight");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string FontSize {
            get {
                return this.FontSizeField;
            }
            set {
                if ((object.ReferenceEquals(this.FontSizeField, value) != true)) {
                    this.FontSizeField = value;
                    this.RaisePropertyChanged("FontSize");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public long Label_Width {
            get {
                return this.Label_WidthField;
            }
            set {
                if ((this.Label_WidthField.Equals(value) != true)) {
                    this.Label_WidthField = value;
                    this.RaisePropertyChanged("Label_Width");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public long Column_Width {
            get {
                return this.Column_WidthField;
            }
            set {
                if ((this.Column_WidthField.Equals(value) != true)) {
                    this.Column_WidthField = value;
                    this.RaisePropertyChanged("Column_Width");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public string SaveChild_YN {
            get {
                return this.SaveChild_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.SaveChild_YNField, value) != true)) {
                    this.SaveChild_YNField = value;
                    this.RaisePropertyChanged("SaveChild_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public string UDF_Format {
            get {
                return this.UDF_FormatField;
            }
            set {
                if ((object.ReferenceEquals(this.UDF_FormatField, value) != true)) {
                    this.UDF_FormatField = value;
                    this.RaisePropertyChanged("UDF_Format");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public string UDF_FontName {
            get {
                return this.UDF_FontNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UDF_FontNameField, value) != true)) {
                    this.UDF_FontNameField = value;
                    this.RaisePropertyChanged("UDF_FontName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public string UDF_FontStyle {
            get {
                return this.UDF_FontStyleField;
            }
            set {
                if ((object.ReferenceEquals(this.UDF_FontStyleField, value) != true)) {
                    this.UDF_FontStyleField = value;
                    this.RaisePropertyChanged("UDF_FontStyle");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public string Bold {
            get {
                return this.BoldField;
            }
            set {
                if ((object.ReferenceEquals(this.BoldField, value) != true)) {
                    this.BoldField = value;
                    this.RaisePropertyChanged("Bold");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public string Italic {
            get {
                return this.ItalicField;
            }
            set {
                if ((object.ReferenceEquals(this.ItalicField, value) != true)) {
                    this.ItalicField = value;
                    this.RaisePropertyChanged("Italic");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public string Underline {
            get {
                return this.UnderlineField;
            }
            set {
                if ((object.ReferenceEquals(this.UnderlineField, value) != true)) {
                    this.UnderlineField = value;
                    this.RaisePropertyChanged("Underline");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public string UDF_FontSize {
            get {
                return this.UDF_FontSizeField;
            }
            set {
                if ((object.ReferenceEquals(this.UDF_FontSizeField, value) != true)) {
                    this.UDF_FontSizeField = value;
                    this.RaisePropertyChanged("UDF_FontSize");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public string ScheduleChk {
            get {
                return this.ScheduleChkField;
            }
            set {
                if ((object.ReferenceEquals(this.ScheduleChkField, value) != true)) {
                    this.ScheduleChkField = value;
                    this.RaisePropertyChanged("ScheduleChk");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public string BackColor {
            get {
                return this.BackColorField;
            }
            set {
                if ((object.ReferenceEquals(this.BackColorField, value) != true)) {
                    this.BackColorField = value;
                    this.RaisePropertyChanged("BackColor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
        public string CssClass {
            get {
                return this.CssClassField;
            }
            set {
                if ((object.ReferenceEquals(this.CssClassField, value) != true)) {
                    this.CssClassField = value;
                    this.RaisePropertyChanged("CssClass");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
        public string CssStyle {
            get {
                return this.CssStyleField;
            }
            set {
                if ((object.ReferenceEquals(this.CssStyleField, value) != true)) {
                    this.CssStyleField = value;
                    this.RaisePropertyChanged("CssStyle");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
        public string TabIndex {
            get {
                return this.TabIndexField;
            }
            set {
                if ((object.ReferenceEquals(this.TabIndexField, value) != true)) {
                    this.TabIndexField = value;
                    this.RaisePropertyChanged("TabIndex");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
        public string Mutation {
            get {
                return this.MutationField;
            }
            set {
                if ((object.ReferenceEquals(this.MutationField, value) != true)) {
                    this.MutationField = value;
                    this.RaisePropertyChanged("Mutation");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
        public string Misc3 {
            get {
                return this.Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc3Field, value) != true)) {
                    this.Misc3Field = value;
                    this.RaisePropertyChanged("Misc3");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UDFData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class UDFData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int IDField;
        
        private string CodeField;
        
        private string TypeField;
        
        private string Misc1Field;
        
        private string DecimalAmountField;
        
        private string DecimalRateField;

        private string CustomSortField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Misc1 {
            get {
                return this.Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc1Field, value) != true)) {
                    this.Misc1Field = value;
                    this.RaisePropertyChanged("Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string DecimalAmount {
            get {
                return this.DecimalAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.DecimalAmountField, value) != true)) {
                    this.DecimalAmountField = value;
                    this.RaisePropertyChanged("DecimalAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string DecimalRate {
            get {
                return this.DecimalRateField;
            }
            set {
                if ((object.ReferenceEquals(this.DecimalRateField, value) != true)) {
                    this.DecimalRateField = value;
                    this.RaisePropertyChanged("DecimalRate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string CustomSort {
            get {
                return this.CustomSortField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomSortField, value) != true)) {
                    this.CustomSortField = value;
                    this.RaisePropertyChanged("CustomSort");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UDFDataForUNWIND", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class UDFDataForUNWIND : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int IDField;
        
        private string CodeField;
        
        private string TypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RuleScheduleDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class RuleScheduleDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int RS_IdField;
        
        private int RS_RM_IDField;
        
        private System.DateTime RS_Schedule_DateField;
        
        private System.DateTime RS_Schedule_PreDateField;
        
        private string RM_DescriptionField;
        
        private string RS_Active_YNField;
        
        private string Sr_NoField;
        
        private string RM_FrequencyField;
        
        private string RM_Misc2Field;
        
        private string RS_Message_FormatField;
        
        private string RS_Exclude_YNField;
        
        private string RS_StatusField;
        
        private System.DateTime RS_Schedule_start_dateField;
        
        private System.DateTime RS_Accrual_StartDateField;
        
        private System.DateTime RS_Accrual_EndDateField;
        
        private string RM_Action_ClassField;
        
        private int RM_Seq_NoField;
        
        private int RM_RMDSRC_IDField;
        
        private string User_Facing_eventField;
        
        private string AccrualDaysField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int RS_Id {
            get {
                return this.RS_IdField;
            }
            set {
                if ((this.RS_IdField.Equals(value) != true)) {
                    this.RS_IdField = value;
                    this.RaisePropertyChanged("RS_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int RS_RM_ID {
            get {
                return this.RS_RM_IDField;
            }
            set {
                if ((this.RS_RM_IDField.Equals(value) != true)) {
                    this.RS_RM_IDField = value;
                    this.RaisePropertyChanged("RS_RM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime RS_Schedule_Date {
            get {
                return this.RS_Schedule_DateField;
            }
            set {
                if ((this.RS_Schedule_DateField.Equals(value) != true)) {
                    this.RS_Schedule_DateField = value;
                    this.RaisePropertyChanged("RS_Schedule_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime RS_Schedule_PreDate {
            get {
                return this.RS_Schedule_PreDateField;
            }
            set {
                if ((this.RS_Schedule_PreDateField.Equals(value) != true)) {
                    this.RS_Schedule_PreDateField = value;
                    this.RaisePropertyChanged("RS_Schedule_PreDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string RM_Description {
            get {
                return this.RM_DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_DescriptionField, value) != true)) {
                    this.RM_DescriptionField = value;
                    this.RaisePropertyChanged("RM_Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string RS_Active_YN {
            get {
                return this.RS_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.RS_Active_YNField, value) != true)) {
                    this.RS_Active_YNField = value;
                    this.RaisePropertyChanged("RS_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string Sr_No {
            get {
                return this.Sr_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.Sr_NoField, value) != true)) {
                    this.Sr_NoField = value;
                    this.RaisePropertyChanged("Sr_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string RM_Frequency {
            get {
                return this.RM_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_FrequencyField, value) != true)) {
                    this.RM_FrequencyField = value;
                    this.RaisePropertyChanged("RM_Frequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string RM_Misc2 {
            get {
                return this.RM_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.RM_Misc2Field, value) != true)) {
                    this.RM_Misc2Field = value;
                    this.RaisePropertyChanged("RM_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string RS_Message_Format {
            get {
                return this.RS_Message_FormatField;
            }
            set {
                if ((object.ReferenceEquals(this.RS_Message_FormatField, value) != true)) {
                    this.RS_Message_FormatField = value;
                    this.RaisePropertyChanged("RS_Message_Format");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string RS_Exclude_YN {
            get {
                return this.RS_Exclude_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.RS_Exclude_YNField, value) != true)) {
                    this.RS_Exclude_YNField = value;
                    this.RaisePropertyChanged("RS_Exclude_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string RS_Status {
            get {
                return this.RS_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.RS_StatusField, value) != true)) {
                    this.RS_StatusField = value;
                    this.RaisePropertyChanged("RS_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.DateTime RS_Schedule_start_date {
            get {
                return this.RS_Schedule_start_dateField;
            }
            set {
                if ((this.RS_Schedule_start_dateField.Equals(value) != true)) {
                    this.RS_Schedule_start_dateField = value;
                    this.RaisePropertyChanged("RS_Schedule_start_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public System.DateTime RS_Accrual_StartDate {
            get {
                return this.RS_Accrual_StartDateField;
            }
            set {
                if ((this.RS_Accrual_StartDateField.Equals(value) != true)) {
                    this.RS_Accrual_StartDateField = value;
                    this.RaisePropertyChanged("RS_Accrual_StartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public System.DateTime RS_Accrual_EndDate {
            get {
                return this.RS_Accrual_EndDateField;
            }
            set {
                if ((this.RS_Accrual_EndDateField.Equals(value) != true)) {
                    this.RS_Accrual_EndDateField = value;
                    this.RaisePropertyChanged("RS_Accrual_EndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string RM_Action_Class {
            get {
                return this.RM_Action_ClassField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_Action_ClassField, value) != true)) {
                    this.RM_Action_ClassField = value;
                    this.RaisePropertyChanged("RM_Action_Class");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public int RM_Seq_No {
            get {
                return this.RM_Seq_NoField;
            }
            set {
                if ((this.RM_Seq_NoField.Equals(value) != true)) {
                    this.RM_Seq_NoField = value;
                    this.RaisePropertyChanged("RM_Seq_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public int RM_RMDSRC_ID {
            get {
                return this.RM_RMDSRC_IDField;
            }
            set {
                if ((this.RM_RMDSRC_IDField.Equals(value) != true)) {
                    this.RM_RMDSRC_IDField = value;
                    this.RaisePropertyChanged("RM_RMDSRC_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string User_Facing_event {
            get {
                return this.User_Facing_eventField;
            }
            set {
                if ((object.ReferenceEquals(this.User_Facing_eventField, value) != true)) {
                    this.User_Facing_eventField = value;
                    this.RaisePropertyChanged("User_Facing_event");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string AccrualDays {
            get {
                return this.AccrualDaysField;
            }
            set {
                if ((object.ReferenceEquals(this.AccrualDaysField, value) != true)) {
                    this.AccrualDaysField = value;
                    this.RaisePropertyChanged("AccrualDays");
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
