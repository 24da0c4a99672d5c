namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/FixedLengthFieldMapping")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfFixedLengthFieldMapping", Namespace="http://PelroRio.com/DataContracts/FixedLengthFieldMapping", IsNullable=true)]
    public class ArrayOfFixedLengthFieldMapping {
        
        private FixedLengthFieldMapping[] fixedLengthFieldMappingField;

        [System.Xml.Serialization.XmlElementAttribute("FixedLengthFieldMapping", IsNullable=true)]
        public FixedLengthFieldMapping[] FixedLengthFieldMapping {
            get {
                return this.fixedLengthFieldMappingField;
            }
            set {
                this.fixedLengthFieldMappingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/FixedLengthFieldMapping")]
    [System.Xml.Serialization.XmlRootAttribute("FixedLengthFieldMapping", Namespace="http://PelroRio.com/DataContracts/FixedLengthFieldMapping", IsNullable=true)]
    public class FixedLengthFieldMapping {
        
        private string tagHeaderNameField;
        
        private string tagNameField;
        
        private string dataTypeField;
        
        private string totalLengthField;
        
        private string dataFormatField;
        
        private string intergralLengthField;
        
        private string fractionalLengthField;
        
        private string paddingDirectionField;
        
        private string paddingCharacterField;
        
        private string defaultValueField;
        
        private string sequenceField;
        
        private string valueField;
        
        private string fillerField;
        
        private string mandatoryFieldField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tagHeaderName {
            get {
                return this.tagHeaderNameField;
            }
            set {
                this.tagHeaderNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tagName {
            get {
                return this.tagNameField;
            }
            set {
                this.tagNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string dataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string totalLength {
            get {
                return this.totalLengthField;
            }
            set {
                this.totalLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string dataFormat {
            get {
                return this.dataFormatField;
            }
            set {
                this.dataFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string intergralLength {
            get {
                return this.intergralLengthField;
            }
            set {
                this.intergralLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fractionalLength {
            get {
                return this.fractionalLengthField;
            }
            set {
                this.fractionalLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string paddingDirection {
            get {
                return this.paddingDirectionField;
            }
            set {
                this.paddingDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string paddingCharacter {
            get {
                return this.paddingCharacterField;
            }
            set {
                this.paddingCharacterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string defaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string filler {
            get {
                return this.fillerField;
            }
            set {
                this.fillerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string mandatoryField {
            get {
                return this.mandatoryFieldField;
            }
            set {
                this.mandatoryFieldField = value;
            }
        }
    }
}
