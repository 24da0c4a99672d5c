namespace PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class Fragmentation {
        
        private int avg_Fragmentation_in_PercentageField;
        
        private bool avg_Fragmentation_in_PercentageFieldSpecified;
        
        private string databaseNameField;
        
        private string index_Type_DescField;
        
        private string nameField;
        
        private string tableNameField;
        
        public int Avg_Fragmentation_in_Percentage {
            get {
                return this.avg_Fragmentation_in_PercentageField;
            }
            set {
                this.avg_Fragmentation_in_PercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Avg_Fragmentation_in_PercentageSpecified {
            get {
                return this.avg_Fragmentation_in_PercentageFieldSpecified;
            }
            set {
                this.avg_Fragmentation_in_PercentageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseName {
            get {
                return this.databaseNameField;
            }
            set {
                this.databaseNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Index_Type_Desc {
            get {
                return this.index_Type_DescField;
            }
            set {
                this.index_Type_DescField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TableName {
            get {
                return this.tableNameField;
            }
            set {
                this.tableNameField = value;
            }
        }
    }
}
