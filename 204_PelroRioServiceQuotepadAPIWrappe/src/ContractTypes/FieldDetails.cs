#pragma warning disable

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class FieldDetails {
        
        private string displayNameField;
        
        private string fieldNameField;
        
        private string dataTypeField;
        
        private string defaultValueField;
        
        private string mandatoryField;
        
        private string visibilityField;
        
        private string readOnlyField;
        
        private string sourcingLinkField;
        
        private string functionInputParamField;
        
        private string interScetionParamField;
        
        private string interFaceLInkField;
        
        private string toolTipField;
        
        private string colorField;
        
        private string currentValueField;
        
        private string controlTypeField;
        
        private string applicationTypeField;
        
        private string customTabReferenceField;
        
        private string uDF_Feature1Field;
        
        private string uDF_Feature2Field;
        
        private byte[] image_DataField;
        
        private string controlHeightField;
        
        private string fontSizeField;
        
        private long label_WidthField;
        
        private long column_WidthField;
        
        private string saveChild_YNField;
        
        private string uDF_FormatField;
        
        private string uDF_FontNameField;
        
        private string uDF_FontStyleField;
        
        private string boldField;
        
        private string italicField;
        
        private string underlineField;
        
        private string uDF_FontSizeField;
        
        private string scheduleChkField;
        
        private string backColorField;
        
        private string cssClassField;
        
        private string cssStyleField;
        
        private string tabIndexField;
        
        private string mutationField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mandatory {
            get {
                return this.mandatoryField;
            }
            set {
                this.mandatoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Visibility {
            get {
                return this.visibilityField;
            }
            set {
                this.visibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ReadOnly {
            get {
                return this.readOnlyField;
            }
            set {
                this.readOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SourcingLink {
            get {
                return this.sourcingLinkField;
            }
            set {
                this.sourcingLinkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FunctionInputParam {
            get {
                return this.functionInputParamField;
            }
            set {
                this.functionInputParamField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InterScetionParam {
            get {
                return this.interScetionParamField;
            }
            set {
                this.interScetionParamField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InterFaceLInk {
            get {
                return this.interFaceLInkField;
            }
            set {
                this.interFaceLInkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ToolTip {
            get {
                return this.toolTipField;
            }
            set {
                this.toolTipField = value;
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
        public string CurrentValue {
            get {
                return this.currentValueField;
            }
            set {
                this.currentValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ControlType {
            get {
                return this.controlTypeField;
            }
            set {
                this.controlTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ApplicationType {
            get {
                return this.applicationTypeField;
            }
            set {
                this.applicationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CustomTabReference {
            get {
                return this.customTabReferenceField;
            }
            set {
                this.customTabReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDF_Feature1 {
            get {
                return this.uDF_Feature1Field;
            }
            set {
                this.uDF_Feature1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDF_Feature2 {
            get {
                return this.uDF_Feature2Field;
            }
            set {
                this.uDF_Feature2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Image_Data {
            get {
                return this.image_DataField;
            }
            set {
                this.image_DataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ControlHeight {
            get {
                return this.controlHeightField;
            }
            set {
                this.controlHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FontSize {
            get {
                return this.fontSizeField;
            }
            set {
                this.fontSizeField = value;
            }
        }
        
        public long Label_Width {
            get {
                return this.label_WidthField;
            }
            set {
                this.label_WidthField = value;
            }
        }
        
        public long Column_Width {
            get {
                return this.column_WidthField;
            }
            set {
                this.column_WidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SaveChild_YN {
            get {
                return this.saveChild_YNField;
            }
            set {
                this.saveChild_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDF_Format {
            get {
                return this.uDF_FormatField;
            }
            set {
                this.uDF_FormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDF_FontName {
            get {
                return this.uDF_FontNameField;
            }
            set {
                this.uDF_FontNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDF_FontStyle {
            get {
                return this.uDF_FontStyleField;
            }
            set {
                this.uDF_FontStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Bold {
            get {
                return this.boldField;
            }
            set {
                this.boldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Italic {
            get {
                return this.italicField;
            }
            set {
                this.italicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underline {
            get {
                return this.underlineField;
            }
            set {
                this.underlineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UDF_FontSize {
            get {
                return this.uDF_FontSizeField;
            }
            set {
                this.uDF_FontSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ScheduleChk {
            get {
                return this.scheduleChkField;
            }
            set {
                this.scheduleChkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BackColor {
            get {
                return this.backColorField;
            }
            set {
                this.backColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CssClass {
            get {
                return this.cssClassField;
            }
            set {
                this.cssClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CssStyle {
            get {
                return this.cssStyleField;
            }
            set {
                this.cssStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TabIndex {
            get {
                return this.tabIndexField;
            }
            set {
                this.tabIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mutation {
            get {
                return this.mutationField;
            }
            set {
                this.mutationField = value;
            }
        }
    }
}
#pragma warning restore
