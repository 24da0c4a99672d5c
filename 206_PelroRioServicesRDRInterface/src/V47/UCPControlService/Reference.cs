namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InterSectionMapping", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class InterSectionMapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ValueField;
        
        private string TriggerYNField;
        
        private int Inter_IDField;
        
        private string Intersection_FieldField;
        
        private string UCP_Clone_FieldField;
        
        private int Template_IDField;
        
        private string UCP_Clone_SumField;
        
        private int UCP_Clone_CountField;
        
        private string UCP_Field_DirField;
        
        private string UCP_Sum_DirField;
        
        private string UCP_Count_DirField;
        
        private string DealDirectionField;
        
        private string Field_Visible_YNField;
        
        private string Misc1Field;
        
        private string Misc2Field;
        
        private string Misc3Field;
        
        private string Misc4Field;
        
        private string Misc5Field;
        
        private string Active_YNField;
        
        private string ApplicationField;
        
        private string Cascade_YNField;
        
        private string UCPModeField;
        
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
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string TriggerYN {
            get {
                return this.TriggerYNField;
            }
            set {
                if ((object.ReferenceEquals(this.TriggerYNField, value) != true)) {
                    this.TriggerYNField = value;
                    this.RaisePropertyChanged("TriggerYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int Inter_ID {
            get {
                return this.Inter_IDField;
            }
            set {
                if ((this.Inter_IDField.Equals(value) != true)) {
                    this.Inter_IDField = value;
                    this.RaisePropertyChanged("Inter_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Intersection_Field {
            get {
                return this.Intersection_FieldField;
            }
            set {
                if ((object.ReferenceEquals(this.Intersection_FieldField, value) != true)) {
                    this.Intersection_FieldField = value;
                    this.RaisePropertyChanged("Intersection_Field");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string UCP_Clone_Field {
            get {
                return this.UCP_Clone_FieldField;
            }
            set {
                if ((object.ReferenceEquals(this.UCP_Clone_FieldField, value) != true)) {
                    this.UCP_Clone_FieldField = value;
                    this.RaisePropertyChanged("UCP_Clone_Field");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int Template_ID {
            get {
                return this.Template_IDField;
            }
            set {
                if ((this.Template_IDField.Equals(value) != true)) {
                    this.Template_IDField = value;
                    this.RaisePropertyChanged("Template_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string UCP_Clone_Sum {
            get {
                return this.UCP_Clone_SumField;
            }
            set {
                if ((object.ReferenceEquals(this.UCP_Clone_SumField, value) != true)) {
                    this.UCP_Clone_SumField = value;
                    this.RaisePropertyChanged("UCP_Clone_Sum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public int UCP_Clone_Count {
            get {
                return this.UCP_Clone_CountField;
            }
            set {
                if ((this.UCP_Clone_CountField.Equals(value) != true)) {
                    this.UCP_Clone_CountField = value;
                    this.RaisePropertyChanged("UCP_Clone_Count");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string UCP_Field_Dir {
            get {
                return this.UCP_Field_DirField;
            }
            set {
                if ((object.ReferenceEquals(this.UCP_Field_DirField, value) != true)) {
                    this.UCP_Field_DirField = value;
                    this.RaisePropertyChanged("UCP_Field_Dir");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string UCP_Sum_Dir {
            get {
                return this.UCP_Sum_DirField;
            }
            set {
                if ((object.ReferenceEquals(this.UCP_Sum_DirField, value) != true)) {
                    this.UCP_Sum_DirField = value;
                    this.RaisePropertyChanged("UCP_Sum_Dir");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string UCP_Count_Dir {
            get {
                return this.UCP_Count_DirField;
            }
            set {
                if ((object.ReferenceEquals(this.UCP_Count_DirField, value) != true)) {
                    this.UCP_Count_DirField = value;
                    this.RaisePropertyChanged("UCP_Count_Dir");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string DealDirection {
            get {
                return this.DealDirectionField;
            }
            set {
                if ((object.ReferenceEquals(this.DealDirectionField, value) != true)) {
                    this.DealDirectionField = value;
                    this.RaisePropertyChanged("DealDirection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string Field_Visible_YN {
            get {
                return this.Field_Visible_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Field_Visible_YNField, value) != true)) {
                    this.Field_Visible_YNField = value;
                    this.RaisePropertyChanged("Field_Visible_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string Misc2 {
            get {
                return this.Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc2Field, value) != true)) {
                    this.Misc2Field = value;
                    this.RaisePropertyChanged("Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string Misc4 {
            get {
                return this.Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc4Field, value) != true)) {
                    this.Misc4Field = value;
                    this.RaisePropertyChanged("Misc4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string Misc5 {
            get {
                return this.Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc5Field, value) != true)) {
                    this.Misc5Field = value;
                    this.RaisePropertyChanged("Misc5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string Active_YN {
            get {
                return this.Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Active_YNField, value) != true)) {
                    this.Active_YNField = value;
                    this.RaisePropertyChanged("Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string Application {
            get {
                return this.ApplicationField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplicationField, value) != true)) {
                    this.ApplicationField = value;
                    this.RaisePropertyChanged("Application");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public string Cascade_YN {
            get {
                return this.Cascade_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Cascade_YNField, value) != true)) {
                    this.Cascade_YNField = value;
                    this.RaisePropertyChanged("Cascade_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string UCPMode {
            get {
                return this.UCPModeField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPModeField, value) != true)) {
                    this.UCPModeField = value;
                    this.RaisePropertyChanged("UCPMode");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScheduleCSV", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class ScheduleCSV : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string RM_Frequency_SourceField;
        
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
        public string RM_Frequency_Source {
            get {
                return this.RM_Frequency_SourceField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_Frequency_SourceField, value) != true)) {
                    this.RM_Frequency_SourceField = value;
                    this.RaisePropertyChanged("RM_Frequency_Source");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateApplicationLayoutMapping", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class TemplateApplicationLayoutMapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int ColSizeField;
        
        private int RowSizeField;
        
        private int UDF_ColSizeField;
        
        private int UDF_RowSizeField;
        
        private string LayoutStyleField;
        
        private string ColumnWidthField;
        
        private string OrientationField;
        
        private string ShowRiderTabField;
        
        private string LabelWidthField;
        
        private string BorderVisibilityField;
        
        private string ShowPricingGridField;
        
        private string HideEmptyFieldsField;
        
        private string PricingModeField;
        
        private string TabSeqModeField;
        
        private string FreshInputStyleField;
        
        private string Tab_OrientationField;
        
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
        public int ColSize {
            get {
                return this.ColSizeField;
            }
            set {
                if ((this.ColSizeField.Equals(value) != true)) {
                    this.ColSizeField = value;
                    this.RaisePropertyChanged("ColSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int RowSize {
            get {
                return this.RowSizeField;
            }
            set {
                if ((this.RowSizeField.Equals(value) != true)) {
                    this.RowSizeField = value;
                    this.RaisePropertyChanged("RowSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int UDF_ColSize {
            get {
                return this.UDF_ColSizeField;
            }
            set {
                if ((this.UDF_ColSizeField.Equals(value) != true)) {
                    this.UDF_ColSizeField = value;
                    this.RaisePropertyChanged("UDF_ColSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int UDF_RowSize {
            get {
                return this.UDF_RowSizeField;
            }
            set {
                if ((this.UDF_RowSizeField.Equals(value) != true)) {
                    this.UDF_RowSizeField = value;
                    this.RaisePropertyChanged("UDF_RowSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string LayoutStyle {
            get {
                return this.LayoutStyleField;
            }
            set {
                if ((object.ReferenceEquals(this.LayoutStyleField, value) != true)) {
                    this.LayoutStyleField = value;
                    this.RaisePropertyChanged("LayoutStyle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string ColumnWidth {
            get {
                return this.ColumnWidthField;
            }
            set {
                if ((object.ReferenceEquals(this.ColumnWidthField, value) != true)) {
                    this.ColumnWidthField = value;
                    this.RaisePropertyChanged("ColumnWidth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string Orientation {
            get {
                return this.OrientationField;
            }
            set {
                if ((object.ReferenceEquals(this.OrientationField, value) != true)) {
                    this.OrientationField = value;
                    this.RaisePropertyChanged("Orientation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string ShowRiderTab {
            get {
                return this.ShowRiderTabField;
            }
            set {
                if ((object.ReferenceEquals(this.ShowRiderTabField, value) != true)) {
                    this.ShowRiderTabField = value;
                    this.RaisePropertyChanged("ShowRiderTab");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string LabelWidth {
            get {
                return this.LabelWidthField;
            }
            set {
                if ((object.ReferenceEquals(this.LabelWidthField, value) != true)) {
                    this.LabelWidthField = value;
                    this.RaisePropertyChanged("LabelWidth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string BorderVisibility {
            get {
                return this.BorderVisibilityField;
            }
            set {
                if ((object.ReferenceEquals(this.BorderVisibilityField, value) != true)) {
                    this.BorderVisibilityField = value;
                    this.RaisePropertyChanged("BorderVisibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string ShowPricingGrid {
            get {
                return this.ShowPricingGridField;
            }
            set {
                if ((object.ReferenceEquals(this.ShowPricingGridField, value) != true)) {
                    this.ShowPricingGridField = value;
                    this.RaisePropertyChanged("ShowPricingGrid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string HideEmptyFields {
            get {
                return this.HideEmptyFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.HideEmptyFieldsField, value) != true)) {
                    this.HideEmptyFieldsField = value;
                    this.RaisePropertyChanged("HideEmptyFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string PricingMode {
            get {
                return this.PricingModeField;
            }
            set {
                if ((object.ReferenceEquals(this.PricingModeField, value) != true)) {
                    this.PricingModeField = value;
                    this.RaisePropertyChanged("PricingMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string TabSeqMode {
            get {
                return this.TabSeqModeField;
            }
            set {
                if ((object.ReferenceEquals(this.TabSeqModeField, value) != true)) {
                    this.TabSeqModeField = value;
                    this.RaisePropertyChanged("TabSeqMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string FreshInputStyle {
            get {
                return this.FreshInputStyleField;
            }
            set {
                if ((object.ReferenceEquals(this.FreshInputStyleField, value) != true)) {
                    this.FreshInputStyleField = value;
                    this.RaisePropertyChanged("FreshInputStyle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string Tab_Orientation {
            get {
                return this.Tab_OrientationField;
            }
            set {
                if ((object.ReferenceEquals(this.Tab_OrientationField, value) != true)) {
                    this.Tab_OrientationField = value;
                    this.RaisePropertyChanged("Tab_Orientation");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class EntityData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int Entity_IDField;
        
        private string Entity_NameField;
        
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
        public int Entity_ID {
            get {
                return this.Entity_IDField;
            }
            set {
                if ((this.Entity_IDField.Equals(value) != true)) {
                    this.Entity_IDField = value;
                    this.RaisePropertyChanged("Entity_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Entity_Name {
            get {
                return this.Entity_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Entity_NameField, value) != true)) {
                    this.Entity_NameField = value;
                    this.RaisePropertyChanged("Entity_Name");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductClassData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class ProductClassData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string Product_NameField;
        
        private string Product_IdField;
        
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
        public string Product_Name {
            get {
                return this.Product_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_NameField, value) != true)) {
                    this.Product_NameField = value;
                    this.RaisePropertyChanged("Product_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Product_Id {
            get {
                return this.Product_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_IdField, value) != true)) {
                    this.Product_IdField = value;
                    this.RaisePropertyChanged("Product_Id");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SchemeData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class SchemeData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string Scheme_AliasField;
        
        private int Scheme_CodeField;
        
        private string Scheme_NameField;
        
        private string Product_NameField;
        
        private int Product_IdField;
        
        private string Product_CodeField;
        
        private string PC_Misc1Field;
        
        private string Strategy_PrefixField;
        
        private string Misc5Field;
        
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
        public string Scheme_Alias {
            get {
                return this.Scheme_AliasField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheme_AliasField, value) != true)) {
                    this.Scheme_AliasField = value;
                    this.RaisePropertyChanged("Scheme_Alias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Scheme_Code {
            get {
                return this.Scheme_CodeField;
            }
            set {
                if ((this.Scheme_CodeField.Equals(value) != true)) {
                    this.Scheme_CodeField = value;
                    this.RaisePropertyChanged("Scheme_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Scheme_Name {
            get {
                return this.Scheme_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheme_NameField, value) != true)) {
                    this.Scheme_NameField = value;
                    this.RaisePropertyChanged("Scheme_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Product_Name {
            get {
                return this.Product_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_NameField, value) != true)) {
                    this.Product_NameField = value;
                    this.RaisePropertyChanged("Product_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int Product_Id {
            get {
                return this.Product_IdField;
            }
            set {
                if ((this.Product_IdField.Equals(value) != true)) {
                    this.Product_IdField = value;
                    this.RaisePropertyChanged("Product_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Product_Code {
            get {
                return this.Product_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_CodeField, value) != true)) {
                    this.Product_CodeField = value;
                    this.RaisePropertyChanged("Product_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string PC_Misc1 {
            get {
                return this.PC_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.PC_Misc1Field, value) != true)) {
                    this.PC_Misc1Field = value;
                    this.RaisePropertyChanged("PC_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Strategy_Prefix {
            get {
                return this.Strategy_PrefixField;
            }
            set {
                if ((object.ReferenceEquals(this.Strategy_PrefixField, value) != true)) {
                    this.Strategy_PrefixField = value;
                    this.RaisePropertyChanged("Strategy_Prefix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string Misc5 {
            get {
                return this.Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc5Field, value) != true)) {
                    this.Misc5Field = value;
                    this.RaisePropertyChanged("Misc5");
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
