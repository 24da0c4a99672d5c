namespace PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class MissingIndexes {
        
        private double avg_Total_User_costField;
        
        private bool avg_Total_User_costFieldSpecified;
        
        private double avg_User_ImpactField;
        
        private bool avg_User_ImpactFieldSpecified;
        
        private double calculated_Impact_ValueField;
        
        private bool calculated_Impact_ValueFieldSpecified;
        
        private string create_TSQLField;
        
        private string database_NameField;
        
        private string equality_ColumnsField;
        
        private string included_ColumnsField;
        
        private string inequality_ColumnsField;
        
        private string last_User_SeekField;
        
        private string schema_NameField;
        
        private string table_NameField;
        
        private int unique_CompilesField;
        
        private bool unique_CompilesFieldSpecified;
        
        private int user_ScansField;
        
        private bool user_ScansFieldSpecified;
        
        private int user_SeeksField;
        
        private bool user_SeeksFieldSpecified;
        
        public double Avg_Total_User_cost {
            get {
                return this.avg_Total_User_costField;
            }
            set {
                this.avg_Total_User_costField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Avg_Total_User_costSpecified {
            get {
                return this.avg_Total_User_costFieldSpecified;
            }
            set {
                this.avg_Total_User_costFieldSpecified = value;
            }
        }
        
        public double Avg_User_Impact {
            get {
                return this.avg_User_ImpactField;
            }
            set {
                this.avg_User_ImpactField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Avg_User_ImpactSpecified {
            get {
                return this.avg_User_ImpactFieldSpecified;
            }
            set {
                this.avg_User_ImpactFieldSpecified = value;
            }
        }
        
        public double Calculated_Impact_Value {
            get {
                return this.calculated_Impact_ValueField;
            }
            set {
                this.calculated_Impact_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Calculated_Impact_ValueSpecified {
            get {
                return this.calculated_Impact_ValueFieldSpecified;
            }
            set {
                this.calculated_Impact_ValueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Create_TSQL {
            get {
                return this.create_TSQLField;
            }
            set {
                this.create_TSQLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Database_Name {
            get {
                return this.database_NameField;
            }
            set {
                this.database_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Equality_Columns {
            get {
                return this.equality_ColumnsField;
            }
            set {
                this.equality_ColumnsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Included_Columns {
            get {
                return this.included_ColumnsField;
            }
            set {
                this.included_ColumnsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Inequality_Columns {
            get {
                return this.inequality_ColumnsField;
            }
            set {
                this.inequality_ColumnsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Last_User_Seek {
            get {
                return this.last_User_SeekField;
            }
            set {
                this.last_User_SeekField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Schema_Name {
            get {
                return this.schema_NameField;
            }
            set {
                this.schema_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Table_Name {
            get {
                return this.table_NameField;
            }
            set {
                this.table_NameField = value;
            }
        }
        
        public int Unique_Compiles {
            get {
                return this.unique_CompilesField;
            }
            set {
                this.unique_CompilesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Unique_CompilesSpecified {
            get {
                return this.unique_CompilesFieldSpecified;
            }
            set {
                this.unique_CompilesFieldSpecified = value;
            }
        }
        
        public int User_Scans {
            get {
                return this.user_ScansField;
            }
            set {
                this.user_ScansField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool User_ScansSpecified {
            get {
                return this.user_ScansFieldSpecified;
            }
            set {
                this.user_ScansFieldSpecified = value;
            }
        }
        
        public int User_Seeks {
            get {
                return this.user_SeeksField;
            }
            set {
                this.user_SeeksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool User_SeeksSpecified {
            get {
                return this.user_SeeksFieldSpecified;
            }
            set {
                this.user_SeeksFieldSpecified = value;
            }
        }
    }
}
