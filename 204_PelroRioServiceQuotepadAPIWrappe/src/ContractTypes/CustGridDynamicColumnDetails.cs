namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public partial class CustGridDynamicColumnDetails {
        
        private string displayNameField;
        
        private string columnNameField;
        
        private string uCP_Clone_FieldField;
        
        private string typeField;
        
        private string noteDealsColumnField;
        
        private string noteMasterColumnField;
        
        private string sourcingLinkField;
        
        private string visibleField;
        
        private string readOnlyField;
        
        private string mandatoryField;
        
        private string uCGM_Column_WidthField;
        
        private string defaultValueField;
        
        private string noteAccount_ClmnField;
        
        private string noteOrders_ClmnField;
        
        private string noteDealsMisc_ClmnField;
        
        private string uCGM_FLAG_CSVField;
        
        private string uCGM_Feature1Field;
        
        private string uCGM_Feature2Field;
        
        private string dDVisibilityField;
        
        private string dDMandatoryField;
        
        private string dDReadOnlyField;
        
        private string uCGM_formatField;
        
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
        public string ColumnName {
            get {
                return this.columnNameField;
            }
            set {
                this.columnNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCP_Clone_Field {
            get {
                return this.uCP_Clone_FieldField;
            }
            set {
                this.uCP_Clone_FieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoteDealsColumn {
            get {
                return this.noteDealsColumnField;
            }
            set {
                this.noteDealsColumnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoteMasterColumn {
            get {
                return this.noteMasterColumnField;
            }
            set {
                this.noteMasterColumnField = value;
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
        public string Visible {
            get {
                return this.visibleField;
            }
            set {
                this.visibleField = value;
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
        public string Mandatory {
            get {
                return this.mandatoryField;
            }
            set {
                this.mandatoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCGM_Column_Width {
            get {
                return this.uCGM_Column_WidthField;
            }
            set {
                this.uCGM_Column_WidthField = value;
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
        public string NoteAccount_Clmn {
            get {
                return this.noteAccount_ClmnField;
            }
            set {
                this.noteAccount_ClmnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoteOrders_Clmn {
            get {
                return this.noteOrders_ClmnField;
            }
            set {
                this.noteOrders_ClmnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoteDealsMisc_Clmn {
            get {
                return this.noteDealsMisc_ClmnField;
            }
            set {
                this.noteDealsMisc_ClmnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCGM_FLAG_CSV {
            get {
                return this.uCGM_FLAG_CSVField;
            }
            set {
                this.uCGM_FLAG_CSVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCGM_Feature1 {
            get {
                return this.uCGM_Feature1Field;
            }
            set {
                this.uCGM_Feature1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCGM_Feature2 {
            get {
                return this.uCGM_Feature2Field;
            }
            set {
                this.uCGM_Feature2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DDVisibility {
            get {
                return this.dDVisibilityField;
            }
            set {
                this.dDVisibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DDMandatory {
            get {
                return this.dDMandatoryField;
            }
            set {
                this.dDMandatoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DDReadOnly {
            get {
                return this.dDReadOnlyField;
            }
            set {
                this.dDReadOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCGM_format {
            get {
                return this.uCGM_formatField;
            }
            set {
                this.uCGM_formatField = value;
            }
        }
    }
}
