namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Service.BasketEntry.DataContracts")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Service.BasketEntry.DataContracts", IsNullable=true)]
    public partial class BasketEntryUIColumns {
        
        private long idField;
        
        private bool idFieldSpecified;
        
        private string columnNameField;
        
        private string columnHeaderField;
        
        private string dataTypeField;
        
        private string sourcingLinkField;
        
        private string defaultValueField;
        
        private bool visibleYNField;
        
        private bool visibleYNFieldSpecified;
        
        private bool readOnlyYNField;
        
        private bool readOnlyYNFieldSpecified;
        
        private bool mandatoryField;
        
        private bool mandatoryFieldSpecified;
        
        private string formulaeField;
        
        private long sequenceNoField;
        
        private bool sequenceNoFieldSpecified;
        
        private string isVectorField;
        
        private long templateIDField;
        
        private bool templateIDFieldSpecified;
        
        private string tildaSepFormulaColumnsField;
        
        public long ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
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
        public string ColumnHeader {
            get {
                return this.columnHeaderField;
            }
            set {
                this.columnHeaderField = value;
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
        public string SourcingLink {
            get {
                return this.sourcingLinkField;
            }
            set {
                this.sourcingLinkField = value;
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
        
        public bool VisibleYN {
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
        
        public bool ReadOnlyYN {
            get {
                return this.readOnlyYNField;
            }
            set {
                this.readOnlyYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReadOnlyYNSpecified {
            get {
                return this.readOnlyYNFieldSpecified;
            }
            set {
                this.readOnlyYNFieldSpecified = value;
            }
        }
        
        public bool Mandatory {
            get {
                return this.mandatoryField;
            }
            set {
                this.mandatoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MandatorySpecified {
            get {
                return this.mandatoryFieldSpecified;
            }
            set {
                this.mandatoryFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Formulae {
            get {
                return this.formulaeField;
            }
            set {
                this.formulaeField = value;
            }
        }
        
        public long SequenceNo {
            get {
                return this.sequenceNoField;
            }
            set {
                this.sequenceNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SequenceNoSpecified {
            get {
                return this.sequenceNoFieldSpecified;
            }
            set {
                this.sequenceNoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsVector {
            get {
                return this.isVectorField;
            }
            set {
                this.isVectorField = value;
            }
        }
        
        public long TemplateID {
            get {
                return this.templateIDField;
            }
            set {
                this.templateIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemplateIDSpecified {
            get {
                return this.templateIDFieldSpecified;
            }
            set {
                this.templateIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tildaSepFormulaColumns {
            get {
                return this.tildaSepFormulaColumnsField;
            }
            set {
                this.tildaSepFormulaColumnsField = value;
            }
        }
    }
}
