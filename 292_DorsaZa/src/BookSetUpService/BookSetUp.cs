namespace DorsaZa.BookSetUpService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Currency_Pair", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class Currency_Pair : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Base_CCYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Contra_CCYField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Base_CCY {
            get {
                return this.Base_CCYField;
            }
            set {
                if ((object.ReferenceEquals(this.Base_CCYField, value) != true)) {
                    this.Base_CCYField = value;
                    this.RaisePropertyChanged("Base_CCY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Contra_CCY {
            get {
                return this.Contra_CCYField;
            }
            set {
                if ((this.Contra_CCYField.Equals(value) != true)) {
                    this.Contra_CCYField = value;
                    this.RaisePropertyChanged("Contra_CCY");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CounterParty_Master_Table", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class CounterParty_Master_Table : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CounterPartyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_CPTYField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CounterParty {
            get {
                return this.CounterPartyField;
            }
            set {
                if ((object.ReferenceEquals(this.CounterPartyField, value) != true)) {
                    this.CounterPartyField = value;
                    this.RaisePropertyChanged("CounterParty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ID_CPTY {
            get {
                return this.ID_CPTYField;
            }
            set {
                if ((this.ID_CPTYField.Equals(value) != true)) {
                    this.ID_CPTYField = value;
                    this.RaisePropertyChanged("ID_CPTY");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BookDetail_Table", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class BookDetail_Table : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BND_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> Book_SL_NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CounterPartyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CPTY_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_CPTYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProfitCenterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Row_PointerField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Account {
            get {
                return this.AccountField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountField, value) != true)) {
                    this.AccountField = value;
                    this.RaisePropertyChanged("Account");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int BND_ID {
            get {
                return this.BND_IDField;
            }
            set {
                if ((this.BND_IDField.Equals(value) != true)) {
                    this.BND_IDField = value;
                    this.RaisePropertyChanged("BND_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<long> Book_SL_No {
            get {
                return this.Book_SL_NoField;
            }
            set {
                if ((this.Book_SL_NoField.Equals(value) != true)) {
                    this.Book_SL_NoField = value;
                    this.RaisePropertyChanged("Book_SL_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CounterParty {
            get {
                return this.CounterPartyField;
            }
            set {
                if ((object.ReferenceEquals(this.CounterPartyField, value) != true)) {
                    this.CounterPartyField = value;
                    this.RaisePropertyChanged("CounterParty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CPTY_Code {
            get {
                return this.CPTY_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CPTY_CodeField, value) != true)) {
                    this.CPTY_CodeField = value;
                    this.RaisePropertyChanged("CPTY_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> ID_CPTY {
            get {
                return this.ID_CPTYField;
            }
            set {
                if ((this.ID_CPTYField.Equals(value) != true)) {
                    this.ID_CPTYField = value;
                    this.RaisePropertyChanged("ID_CPTY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ProfitCenter {
            get {
                return this.ProfitCenterField;
            }
            set {
                if ((object.ReferenceEquals(this.ProfitCenterField, value) != true)) {
                    this.ProfitCenterField = value;
                    this.RaisePropertyChanged("ProfitCenter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long Row_Pointer {
            get {
                return this.Row_PointerField;
            }
            set {
                if ((this.Row_PointerField.Equals(value) != true)) {
                    this.Row_PointerField = value;
                    this.RaisePropertyChanged("Row_Pointer");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Active_book_Detail", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class Active_book_Detail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BookField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> BND_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int E_BookID_KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_BookField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Book {
            get {
                return this.BookField;
            }
            set {
                if ((object.ReferenceEquals(this.BookField, value) != true)) {
                    this.BookField = value;
                    this.RaisePropertyChanged("Book");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> BND_ID {
            get {
                return this.BND_IDField;
            }
            set {
                if ((this.BND_IDField.Equals(value) != true)) {
                    this.BND_IDField = value;
                    this.RaisePropertyChanged("BND_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int E_BookID_Key {
            get {
                return this.E_BookID_KeyField;
            }
            set {
                if ((this.E_BookID_KeyField.Equals(value) != true)) {
                    this.E_BookID_KeyField = value;
                    this.RaisePropertyChanged("E_BookID_Key");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ID_Book {
            get {
                return this.ID_BookField;
            }
            set {
                if ((this.ID_BookField.Equals(value) != true)) {
                    this.ID_BookField = value;
                    this.RaisePropertyChanged("ID_Book");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Trader_Sales_Portfolio", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class Trader_Sales_Portfolio : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExtIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExtShortNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_EmployeeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ExtID {
            get {
                return this.ExtIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtIDField, value) != true)) {
                    this.ExtIDField = value;
                    this.RaisePropertyChanged("ExtID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ExtShortName {
            get {
                return this.ExtShortNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtShortNameField, value) != true)) {
                    this.ExtShortNameField = value;
                    this.RaisePropertyChanged("ExtShortName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true)) {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ID_Employee {
            get {
                return this.ID_EmployeeField;
            }
            set {
                if ((this.ID_EmployeeField.Equals(value) != true)) {
                    this.ID_EmployeeField = value;
                    this.RaisePropertyChanged("ID_Employee");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LastNameField, value) != true)) {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Get_Location_Name", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class Get_Location_Name : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fieldNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int fieldValueField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string fieldName {
            get {
                return this.fieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.fieldNameField, value) != true)) {
                    this.fieldNameField = value;
                    this.RaisePropertyChanged("fieldName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int fieldValue {
            get {
                return this.fieldValueField;
            }
            set {
                if ((this.fieldValueField.Equals(value) != true)) {
                    this.fieldValueField = value;
                    this.RaisePropertyChanged("fieldValue");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CounterParty_Master", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class CounterParty_Master : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ApprovedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Approved_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CPTy_group2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CPTy_ID_GroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CPty_lnameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CPty_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CPty_sname2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CPty_snameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CPty_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> Deal_MICCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Deal_MICLasteditDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> EntityID_MICField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> Fixed_MICCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Fixed_MICLasteditDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Id_CptyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_UserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Last_EditDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Operation_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> OrgCreated_DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PfolioCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Self_OLEDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strLogInIDField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Active {
            get {
                return this.ActiveField;
            }
            set {
                if ((object.ReferenceEquals(this.ActiveField, value) != true)) {
                    this.ActiveField = value;
                    this.RaisePropertyChanged("Active");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> ApprovedDate {
            get {
                return this.ApprovedDateField;
            }
            set {
                if ((this.ApprovedDateField.Equals(value) != true)) {
                    this.ApprovedDateField = value;
                    this.RaisePropertyChanged("ApprovedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Approved_By {
            get {
                return this.Approved_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Approved_ByField, value) != true)) {
                    this.Approved_ByField = value;
                    this.RaisePropertyChanged("Approved_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int CPTy_group2 {
            get {
                return this.CPTy_group2Field;
            }
            set {
                if ((this.CPTy_group2Field.Equals(value) != true)) {
                    this.CPTy_group2Field = value;
                    this.RaisePropertyChanged("CPTy_group2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int CPTy_ID_Group {
            get {
                return this.CPTy_ID_GroupField;
            }
            set {
                if ((this.CPTy_ID_GroupField.Equals(value) != true)) {
                    this.CPTy_ID_GroupField = value;
                    this.RaisePropertyChanged("CPTy_ID_Group");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CPty_lname {
            get {
                return this.CPty_lnameField;
            }
            set {
                if ((object.ReferenceEquals(this.CPty_lnameField, value) != true)) {
                    this.CPty_lnameField = value;
                    this.RaisePropertyChanged("CPty_lname");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CPty_name {
            get {
                return this.CPty_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.CPty_nameField, value) != true)) {
                    this.CPty_nameField = value;
                    this.RaisePropertyChanged("CPty_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CPty_sname2 {
            get {
                return this.CPty_sname2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CPty_sname2Field, value) != true)) {
                    this.CPty_sname2Field = value;
                    this.RaisePropertyChanged("CPty_sname2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CPty_sname {
            get {
                return this.CPty_snameField;
            }
            set {
                if ((object.ReferenceEquals(this.CPty_snameField, value) != true)) {
                    this.CPty_snameField = value;
                    this.RaisePropertyChanged("CPty_sname");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CPty_type {
            get {
                return this.CPty_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.CPty_typeField, value) != true)) {
                    this.CPty_typeField = value;
                    this.RaisePropertyChanged("CPty_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> Deal_MICCode {
            get {
                return this.Deal_MICCodeField;
            }
            set {
                if ((this.Deal_MICCodeField.Equals(value) != true)) {
                    this.Deal_MICCodeField = value;
                    this.RaisePropertyChanged("Deal_MICCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> Deal_MICLasteditDate {
            get {
                return this.Deal_MICLasteditDateField;
            }
            set {
                if ((this.Deal_MICLasteditDateField.Equals(value) != true)) {
                    this.Deal_MICLasteditDateField = value;
                    this.RaisePropertyChanged("Deal_MICLasteditDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> EntityID_MIC {
            get {
                return this.EntityID_MICField;
            }
            set {
                if ((this.EntityID_MICField.Equals(value) != true)) {
                    this.EntityID_MICField = value;
                    this.RaisePropertyChanged("EntityID_MIC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> Fixed_MICCode {
            get {
                return this.Fixed_MICCodeField;
            }
            set {
                if ((this.Fixed_MICCodeField.Equals(value) != true)) {
                    this.Fixed_MICCodeField = value;
                    this.RaisePropertyChanged("Fixed_MICCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> Fixed_MICLasteditDate {
            get {
                return this.Fixed_MICLasteditDateField;
            }
            set {
                if ((this.Fixed_MICLasteditDateField.Equals(value) != true)) {
                    this.Fixed_MICLasteditDateField = value;
                    this.RaisePropertyChanged("Fixed_MICLasteditDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Id_Cpty {
            get {
                return this.Id_CptyField;
            }
            set {
                if ((this.Id_CptyField.Equals(value) != true)) {
                    this.Id_CptyField = value;
                    this.RaisePropertyChanged("Id_Cpty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ID_User {
            get {
                return this.ID_UserField;
            }
            set {
                if ((this.ID_UserField.Equals(value) != true)) {
                    this.ID_UserField = value;
                    this.RaisePropertyChanged("ID_User");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> Last_EditDate {
            get {
                return this.Last_EditDateField;
            }
            set {
                if ((this.Last_EditDateField.Equals(value) != true)) {
                    this.Last_EditDateField = value;
                    this.RaisePropertyChanged("Last_EditDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Operation_Code {
            get {
                return this.Operation_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Operation_CodeField, value) != true)) {
                    this.Operation_CodeField = value;
                    this.RaisePropertyChanged("Operation_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> OrgCreated_Date {
            get {
                return this.OrgCreated_DateField;
            }
            set {
                if ((this.OrgCreated_DateField.Equals(value) != true)) {
                    this.OrgCreated_DateField = value;
                    this.RaisePropertyChanged("OrgCreated_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PfolioCode {
            get {
                return this.PfolioCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PfolioCodeField, value) != true)) {
                    this.PfolioCodeField = value;
                    this.RaisePropertyChanged("PfolioCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ProductID {
            get {
                return this.ProductIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductIDField, value) != true)) {
                    this.ProductIDField = value;
                    this.RaisePropertyChanged("ProductID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> Self_OLEDate {
            get {
                return this.Self_OLEDateField;
            }
            set {
                if ((this.Self_OLEDateField.Equals(value) != true)) {
                    this.Self_OLEDateField = value;
                    this.RaisePropertyChanged("Self_OLEDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string strLogInID {
            get {
                return this.strLogInIDField;
            }
            set {
                if ((object.ReferenceEquals(this.strLogInIDField, value) != true)) {
                    this.strLogInIDField = value;
                    this.RaisePropertyChanged("strLogInID");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRio_IdentifierObjectIdentifier", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DorsaZa.BookSetUpService.EntityObjectIdentifier))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DorsaZa.BookSetUpService.BookObjectIdentifier))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DorsaZa.BookSetUpService.CounterpartyObjectIdentifier))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DorsaZa.BookSetUpService.SecurityObjectIdentifier))]
    public partial class PelroRio_IdentifierObjectIdentifier : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObjectInfo", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class ObjectInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string attributeNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> intValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strValueField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string attributeName {
            get {
                return this.attributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.attributeNameField, value) != true)) {
                    this.attributeNameField = value;
                    this.RaisePropertyChanged("attributeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> intValue {
            get {
                return this.intValueField;
            }
            set {
                if ((this.intValueField.Equals(value) != true)) {
                    this.intValueField = value;
                    this.RaisePropertyChanged("intValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string strValue {
            get {
                return this.strValueField;
            }
            set {
                if ((object.ReferenceEquals(this.strValueField, value) != true)) {
                    this.strValueField = value;
                    this.RaisePropertyChanged("strValue");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObjectIdentifier", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class EntityObjectIdentifier : DorsaZa.BookSetUpService.PelroRio_IdentifierObjectIdentifier {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalEntityShortNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PelroRioEntityIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ExternalEntityShortName {
            get {
                return this.ExternalEntityShortNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ExternalEntityShortNameField, value) != true)) {
                    this.ExternalEntityShortNameField = value;
                    this.RaisePropertyChanged("ExternalEntityShortName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PelroRioEntityId {
            get {
                return this.PelroRioEntityIdField;
            }
            set {
                if ((this.PelroRioEntityIdField.Equals(value) != true)) {
                    this.PelroRioEntityIdField = value;
                    this.RaisePropertyChanged("PelroRioEntityId");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BookObjectIdentifier", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class BookObjectIdentifier : DorsaZa.BookSetUpService.PelroRio_IdentifierObjectIdentifier {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalBookCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PelroRioBookIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ExternalBookCode {
            get {
                return this.ExternalBookCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ExternalBookCodeField, value) != true)) {
                    this.ExternalBookCodeField = value;
                    this.RaisePropertyChanged("ExternalBookCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PelroRioBookId {
            get {
                return this.PelroRioBookIdField;
            }
            set {
                if ((this.PelroRioBookIdField.Equals(value) != true)) {
                    this.PelroRioBookIdField = value;
                    this.RaisePropertyChanged("PelroRioBookId");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CounterpartyObjectIdentifier", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class CounterpartyObjectIdentifier : DorsaZa.BookSetUpService.PelroRio_IdentifierObjectIdentifier {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalCounterpartyCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PelroRioCounterpartyIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ExternalCounterpartyCode {
            get {
                return this.ExternalCounterpartyCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ExternalCounterpartyCodeField, value) != true)) {
                    this.ExternalCounterpartyCodeField = value;
                    this.RaisePropertyChanged("ExternalCounterpartyCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PelroRioCounterpartyId {
            get {
                return this.PelroRioCounterpartyIdField;
            }
            set {
                if ((this.PelroRioCounterpartyIdField.Equals(value) != true)) {
                    this.PelroRioCounterpartyIdField = value;
                    this.RaisePropertyChanged("PelroRioCounterpartyId");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SecurityObjectIdentifier", Namespace="http://schemas.datacontract.org/2004/07/BookSetUp")]
    [System.SerializableAttribute()]
    public partial class SecurityObjectIdentifier : DorsaZa.BookSetUpService.PelroRio_IdentifierObjectIdentifier {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PelroRioAssetClassIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PelroRioSecurityIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InterimSecurityTypeCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PelroRioAssetClassId {
            get {
                return this.PelroRioAssetClassIdField;
            }
            set {
                if ((this.PelroRioAssetClassIdField.Equals(value) != true)) {
                    this.PelroRioAssetClassIdField = value;
                    this.RaisePropertyChanged("PelroRioAssetClassId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PelroRioSecurityId {
            get {
                return this.PelroRioSecurityIdField;
            }
            set {
                if ((this.PelroRioSecurityIdField.Equals(value) != true)) {
                    this.PelroRioSecurityIdField = value;
                    this.RaisePropertyChanged("PelroRioSecurityId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string InterimSecurityTypeCode {
            get {
                return this.InterimSecurityTypeCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.InterimSecurityTypeCodeField, value) != true)) {
                    this.InterimSecurityTypeCodeField = value;
                    this.RaisePropertyChanged("InterimSecurityTypeCode");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class BookSetUpClient : System.ServiceModel.ClientBase<DorsaZa.BookSetUpService.IBookSetUp>, DorsaZa.BookSetUpService.IBookSetUp {
        
        public Currency_Pair[] Get_Currency_Pair() {
            return base.Channel.Get_Currency_Pair();
        }
        
        public System.Threading.Tasks.Task<Currency_Pair[]> Get_Currency_PairAsync() {
            return base.Channel.Get_Currency_PairAsync();
        }
        
        public CounterParty_Master_Table[] Get_All_Names_From_CounterParty(string Column_Name, string TableName, string I_blnWhere) {
            return base.Channel.Get_All_Names_From_CounterParty(Column_Name, TableName, I_blnWhere);
        }
        
        public System.Threading.Tasks.Task<CounterParty_Master_Table[]> Get_All_Names_From_CounterPartyAsync(string Column_Name, string TableName, string I_blnWhere) {
            return base.Channel.Get_All_Names_From_CounterPartyAsync(Column_Name, TableName, I_blnWhere);
        }
        
        public BookDetail_Table[] Get_Book_Details(bool blnTargetFqVal, long EntityId, bool blnMICRCode) {
            return base.Channel.Get_Book_Details(blnTargetFqVal, EntityId, blnMICRCode);
        }
        
        public System.Threading.Tasks.Task<BookDetail_Table[]> Get_Book_DetailsAsync(bool blnTargetFqVal, long EntityId, bool blnMICRCode) {
            return base.Channel.Get_Book_DetailsAsync(blnTargetFqVal, EntityId, blnMICRCode);
        }
        
        public Active_book_Detail[] Check_Duplicate_Book_Name(string Column_Name, string TableName, string I_blnWhere) {
            return base.Channel.Check_Duplicate_Book_Name(Column_Name, TableName, I_blnWhere);
        }
        
        public System.Threading.Tasks.Task<Active_book_Detail[]> Check_Duplicate_Book_NameAsync(string Column_Name, string TableName, string I_blnWhere) {
            return base.Channel.Check_Duplicate_Book_NameAsync(Column_Name, TableName, I_blnWhere);
        }
        
        public Active_book_Detail[] Check_Duplicate_Book(string BookName, string EntityID) {
            return base.Channel.Check_Duplicate_Book(BookName, EntityID);
        }
        
        public System.Threading.Tasks.Task<Active_book_Detail[]> Check_Duplicate_BookAsync(string BookName, string EntityID) {
            return base.Channel.Check_Duplicate_BookAsync(BookName, EntityID);
        }
        
        public bool Check_Duplicate_BookCode(string BookCode, string BookName, string EntityID) {
            return base.Channel.Check_Duplicate_BookCode(BookCode, BookName, EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> Check_Duplicate_BookCodeAsync(string BookCode, string BookName, string EntityID) {
            return base.Channel.Check_Duplicate_BookCodeAsync(BookCode, BookName, EntityID);
        }
        
        public bool Insert_Update_BookDetails(BookDetailSetUp IUDType, BookDetail I_udtBookDetails, bool blnTragetFreqVal, bool blnMICRCode, string ip_address, string UserID) {
            return base.Channel.Insert_Update_BookDetails(IUDType, I_udtBookDetails, blnTragetFreqVal, blnMICRCode, ip_address, UserID);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_Update_BookDetailsAsync(BookDetailSetUp IUDType, BookDetail I_udtBookDetails, bool blnTragetFreqVal, bool blnMICRCode, string ip_address, string UserID) {
            return base.Channel.Insert_Update_BookDetailsAsync(IUDType, I_udtBookDetails, blnTragetFreqVal, blnMICRCode, ip_address, UserID);
        }
        
        public Customer_Detail[] Get_All_ActiveCustomers(long EntityID) {
            return base.Channel.Get_All_ActiveCustomers(EntityID);
        }
        
        public System.Threading.Tasks.Task<Customer_Detail[]> Get_All_ActiveCustomersAsync(long EntityID) {
            return base.Channel.Get_All_ActiveCustomersAsync(EntityID);
        }
        
        public Dealer_Detail[] Get_All_ActiveDealers(long EntityId) {
            return base.Channel.Get_All_ActiveDealers(EntityId);
        }
        
        public System.Threading.Tasks.Task<Dealer_Detail[]> Get_All_ActiveDealersAsync(long EntityId) {
            return base.Channel.Get_All_ActiveDealersAsync(EntityId);
        }
        
        public Active_book_Detail[] Get_All_ActiveBooks(long EntityID) {
            return base.Channel.Get_All_ActiveBooks(EntityID);
        }
        
        public System.Threading.Tasks.Task<Active_book_Detail[]> Get_All_ActiveBooksAsync(long EntityID) {
            return base.Channel.Get_All_ActiveBooksAsync(EntityID);
        }
        
        public Active_book_Detail[] Get_All_Mapped_ActiveBooks(string LoginID, string BookID, long EntityID) {
            return base.Channel.Get_All_Mapped_ActiveBooks(LoginID, BookID, EntityID);
        }
        
        public System.Threading.Tasks.Task<Active_book_Detail[]> Get_All_Mapped_ActiveBooksAsync(string LoginID, string BookID, long EntityID) {
            return base.Channel.Get_All_Mapped_ActiveBooksAsync(LoginID, BookID, EntityID);
        }
        
        public Active_book_Detail[] Get_All_UnMapped_ActiveBooks(string LoginID, string BookID, long EntityId) {
            return base.Channel.Get_All_UnMapped_ActiveBooks(LoginID, BookID, EntityId);
        }
        
        public System.Threading.Tasks.Task<Active_book_Detail[]> Get_All_UnMapped_ActiveBooksAsync(string LoginID, string BookID, long EntityId) {
            return base.Channel.Get_All_UnMapped_ActiveBooksAsync(LoginID, BookID, EntityId);
        }
        
        public Login_Detail[] Get_All_Active_MappedLogins(string BookID, long EntityId) {
            return base.Channel.Get_All_Active_MappedLogins(BookID, EntityId);
        }
        
        public System.Threading.Tasks.Task<Login_Detail[]> Get_All_Active_MappedLoginsAsync(string BookID, long EntityId) {
            return base.Channel.Get_All_Active_MappedLoginsAsync(BookID, EntityId);
        }
        
        public Login_Detail[] Get_All_Active_UnMappedLogins(string BookID, long EntityId) {
            return base.Channel.Get_All_Active_UnMappedLogins(BookID, EntityId);
        }
        
        public System.Threading.Tasks.Task<Login_Detail[]> Get_All_Active_UnMappedLoginsAsync(string BookID, long EntityId) {
            return base.Channel.Get_All_Active_UnMappedLoginsAsync(BookID, EntityId);
        }
        
        public Login_Detail[] GetAllActiveUserGroupSpecificLogins_UnMapped(string BookID, long EntityId, string UserGroup) {
            return base.Channel.GetAllActiveUserGroupSpecificLogins_UnMapped(BookID, EntityId, UserGroup);
        }
        
        public System.Threading.Tasks.Task<Login_Detail[]> GetAllActiveUserGroupSpecificLogins_UnMappedAsync(string BookID, long EntityId, string UserGroup) {
            return base.Channel.GetAllActiveUserGroupSpecificLogins_UnMappedAsync(BookID, EntityId, UserGroup);
        }
        
        public Customer_Detail[] Get_CustomerName_By_BookName(string BookName) {
            return base.Channel.Get_CustomerName_By_BookName(BookName);
        }
        
        public System.Threading.Tasks.Task<Customer_Detail[]> Get_CustomerName_By_BookNameAsync(string BookName) {
            return base.Channel.Get_CustomerName_By_BookNameAsync(BookName);
        }
        
        public Dealer_Detail[] Get_Dealer_Name_By_BookName(string BookName) {
            return base.Channel.Get_Dealer_Name_By_BookName(BookName);
        }
        
        public System.Threading.Tasks.Task<Dealer_Detail[]> Get_Dealer_Name_By_BookNameAsync(string BookName) {
            return base.Channel.Get_Dealer_Name_By_BookNameAsync(BookName);
        }
        
        public Active_book_Detail[] Get_BookId(string I_strCompare, string Key) {
            return base.Channel.Get_BookId(I_strCompare, Key);
        }
        
        public System.Threading.Tasks.Task<Active_book_Detail[]> Get_BookIdAsync(string I_strCompare, string Key) {
            return base.Channel.Get_BookIdAsync(I_strCompare, Key);
        }
        
        public bool Update_Book_Assignment(ObjectInfo[] IA_UdtDealerInfo, PelroRio_IdentifierObjectIdentifier I_UdeIdentifer, long I_EntityId) {
            return base.Channel.Update_Book_Assignment(IA_UdtDealerInfo, I_UdeIdentifer, I_EntityId);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Book_AssignmentAsync(ObjectInfo[] IA_UdtDealerInfo, PelroRio_IdentifierObjectIdentifier I_UdeIdentifer, long I_EntityId) {
            return base.Channel.Update_Book_AssignmentAsync(IA_UdtDealerInfo, I_UdeIdentifer, I_EntityId);
        }
        
        public Login_Detail[] Get_All_Logins(long EntityId) {
            return base.Channel.Get_All_Logins(EntityId);
        }
        
        public System.Threading.Tasks.Task<Login_Detail[]> Get_All_LoginsAsync(long EntityId) {
            return base.Channel.Get_All_LoginsAsync(EntityId);
        }
        
        public Login_Detail[] GetMappedEntityLogins(long EntityId) {
            return base.Channel.GetMappedEntityLogins(EntityId);
        }
        
        public System.Threading.Tasks.Task<Login_Detail[]> GetMappedEntityLoginsAsync(long EntityId) {
            return base.Channel.GetMappedEntityLoginsAsync(EntityId);
        }
        
        public Login_Detail[] GetUserGroupSpecificLogins(string UserGroup, long EntityId) {
            return base.Channel.GetUserGroupSpecificLogins(UserGroup, EntityId);
        }
        
        public System.Threading.Tasks.Task<Login_Detail[]> GetUserGroupSpecificLoginsAsync(string UserGroup, long EntityId) {
            return base.Channel.GetUserGroupSpecificLoginsAsync(UserGroup, EntityId);
        }
        
        public Active_book_Detail[] Get_BookName_By_LoginID(string LoginId, long EntityId) {
            return base.Channel.Get_BookName_By_LoginID(LoginId, EntityId);
        }
        
        public System.Threading.Tasks.Task<Active_book_Detail[]> Get_BookName_By_LoginIDAsync(string LoginId, long EntityId) {
            return base.Channel.Get_BookName_By_LoginIDAsync(LoginId, EntityId);
        }
        
        public Login_Book_detail[] Get_LoginID_BookName_ByBookID(string BookID, long EntityId) {
            return base.Channel.Get_LoginID_BookName_ByBookID(BookID, EntityId);
        }
        
        public System.Threading.Tasks.Task<Login_Book_detail[]> Get_LoginID_BookName_ByBookIDAsync(string BookID, long EntityId) {
            return base.Channel.Get_LoginID_BookName_ByBookIDAsync(BookID, EntityId);
        }
        
        public bool Is_BD_Target_Profit_Frequency_And_BD_Target_Profit_Frequency_Column_Exist() {
            return base.Channel.Is_BD_Target_Profit_Frequency_And_BD_Target_Profit_Frequency_Column_Exist();
        }
        
        public System.Threading.Tasks.Task<bool> Is_BD_Target_Profit_Frequency_And_BD_Target_Profit_Frequency_Column_ExistAsync() {
            return base.Channel.Is_BD_Target_Profit_Frequency_And_BD_Target_Profit_Frequency_Column_ExistAsync();
        }
        
        public bool DB_UpdateLoginBookAssignment(MapAction I_udtMapAction, ObjectInfo[] IA_UdtDealerInfo, int I_EntityId, string ip_address, string UserID) {
            return base.Channel.DB_UpdateLoginBookAssignment(I_udtMapAction, IA_UdtDealerInfo, I_EntityId, ip_address, UserID);
        }
        
        public System.Threading.Tasks.Task<bool> DB_UpdateLoginBookAssignmentAsync(MapAction I_udtMapAction, ObjectInfo[] IA_UdtDealerInfo, int I_EntityId, string ip_address, string UserID) {
            return base.Channel.DB_UpdateLoginBookAssignmentAsync(I_udtMapAction, IA_UdtDealerInfo, I_EntityId, ip_address, UserID);
        }
        
        public Active_book_Detail[] Get_Books_For_BookGroup_Mapping(long I_Entity_ID) {
            return base.Channel.Get_Books_For_BookGroup_Mapping(I_Entity_ID);
        }
        
        public System.Threading.Tasks.Task<Active_book_Detail[]> Get_Books_For_BookGroup_MappingAsync(long I_Entity_ID) {
            return base.Channel.Get_Books_For_BookGroup_MappingAsync(I_Entity_ID);
        }
        
        public Active_book_Detail[] Get_Find_Book_List(long I_Entity_ID, string BookName) {
            return base.Channel.Get_Find_Book_List(I_Entity_ID, BookName);
        }
        
        public System.Threading.Tasks.Task<Active_book_Detail[]> Get_Find_Book_ListAsync(long I_Entity_ID, string BookName) {
            return base.Channel.Get_Find_Book_ListAsync(I_Entity_ID, BookName);
        }
        
        public Book_Group[] Get_Book_Group_Details(long I_Entity_ID) {
            return base.Channel.Get_Book_Group_Details(I_Entity_ID);
        }
        
        public System.Threading.Tasks.Task<Book_Group[]> Get_Book_Group_DetailsAsync(long I_Entity_ID) {
            return base.Channel.Get_Book_Group_DetailsAsync(I_Entity_ID);
        }
        
        public Book_Group[] Get_All_Mapped_Books_Of_Book_Group(long I_Entity_ID) {
            return base.Channel.Get_All_Mapped_Books_Of_Book_Group(I_Entity_ID);
        }
        
        public System.Threading.Tasks.Task<Book_Group[]> Get_All_Mapped_Books_Of_Book_GroupAsync(long I_Entity_ID) {
            return base.Channel.Get_All_Mapped_Books_Of_Book_GroupAsync(I_Entity_ID);
        }
        
        public Book_Group[] Get_All_Mapped_Sub_Book_Groups(long I_Entity_ID) {
            return base.Channel.Get_All_Mapped_Sub_Book_Groups(I_Entity_ID);
        }
        
        public System.Threading.Tasks.Task<Book_Group[]> Get_All_Mapped_Sub_Book_GroupsAsync(long I_Entity_ID) {
            return base.Channel.Get_All_Mapped_Sub_Book_GroupsAsync(I_Entity_ID);
        }
        
        public Book_Group[] Get_FindBookGroup(long I_Entity_ID, string BookGrpName) {
            return base.Channel.Get_FindBookGroup(I_Entity_ID, BookGrpName);
        }
        
        public System.Threading.Tasks.Task<Book_Group[]> Get_FindBookGroupAsync(long I_Entity_ID, string BookGrpName) {
            return base.Channel.Get_FindBookGroupAsync(I_Entity_ID, BookGrpName);
        }
        
        public bool IsBookOrGroupExists(string I_BookGroup, string I_BookName, string I_Parameter, long I_Entity_Id) {
            return base.Channel.IsBookOrGroupExists(I_BookGroup, I_BookName, I_Parameter, I_Entity_Id);
        }
        
        public System.Threading.Tasks.Task<bool> IsBookOrGroupExistsAsync(string I_BookGroup, string I_BookName, string I_Parameter, long I_Entity_Id) {
            return base.Channel.IsBookOrGroupExistsAsync(I_BookGroup, I_BookName, I_Parameter, I_Entity_Id);
        }
        
        public bool Insert_Update_Book_Group_Master(Book_Group I_IudPreImage, BookDetailSetUp I_Option, Book_Group I_udtBookGroup, string ip_address, string sUser) {
            return base.Channel.Insert_Update_Book_Group_Master(I_IudPreImage, I_Option, I_udtBookGroup, ip_address, sUser);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_Update_Book_Group_MasterAsync(Book_Group I_IudPreImage, BookDetailSetUp I_Option, Book_Group I_udtBookGroup, string ip_address, string sUser) {
            return base.Channel.Insert_Update_Book_Group_MasterAsync(I_IudPreImage, I_Option, I_udtBookGroup, ip_address, sUser);
        }
        
        public bool Insert_Update_Book_Group_Details(string I_Book_Group_Key, int I_Book_Key, int I_BookId, string I_BookName, int I_Entity_Id, string I_App_User, string ip_address) {
            return base.Channel.Insert_Update_Book_Group_Details(I_Book_Group_Key, I_Book_Key, I_BookId, I_BookName, I_Entity_Id, I_App_User, ip_address);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_Update_Book_Group_DetailsAsync(string I_Book_Group_Key, int I_Book_Key, int I_BookId, string I_BookName, int I_Entity_Id, string I_App_User, string ip_address) {
            return base.Channel.Insert_Update_Book_Group_DetailsAsync(I_Book_Group_Key, I_Book_Key, I_BookId, I_BookName, I_Entity_Id, I_App_User, ip_address);
        }
        
        public bool Delete_Book_Group(string I_Book_Group_Key, long I_Entity_ID, string ip_address, string sUser) {
            return base.Channel.Delete_Book_Group(I_Book_Group_Key, I_Entity_ID, ip_address, sUser);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_Book_GroupAsync(string I_Book_Group_Key, long I_Entity_ID, string ip_address, string sUser) {
            return base.Channel.Delete_Book_GroupAsync(I_Book_Group_Key, I_Entity_ID, ip_address, sUser);
        }
        
        public bool Delete_Book(string I_Book_Key, long I_Entity_ID, string ip_address, string sUser) {
            return base.Channel.Delete_Book(I_Book_Key, I_Entity_ID, ip_address, sUser);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_BookAsync(string I_Book_Key, long I_Entity_ID, string ip_address, string sUser) {
            return base.Channel.Delete_BookAsync(I_Book_Key, I_Entity_ID, ip_address, sUser);
        }
        
        public CounterParty_Master[] Read_CounterParty_Info(int I_EntityId) {
            return base.Channel.Read_CounterParty_Info(I_EntityId);
        }
        
        public System.Threading.Tasks.Task<CounterParty_Master[]> Read_CounterParty_InfoAsync(int I_EntityId) {
            return base.Channel.Read_CounterParty_InfoAsync(I_EntityId);
        }
        
        public CounterParty_Master[] Read_CounterParty_Info_ProductBased(int I_EntityId, string product) {
            return base.Channel.Read_CounterParty_Info_ProductBased(I_EntityId, product);
        }
        
        public System.Threading.Tasks.Task<CounterParty_Master[]> Read_CounterParty_Info_ProductBasedAsync(int I_EntityId, string product) {
            return base.Channel.Read_CounterParty_Info_ProductBasedAsync(I_EntityId, product);
        }
        
        public bool Insert_CounterParty_Info(CounterParty_Master I_udtCPTY, string sUser) {
            return base.Channel.Insert_CounterParty_Info(I_udtCPTY, sUser);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_CounterParty_InfoAsync(CounterParty_Master I_udtCPTY, string sUser) {
            return base.Channel.Insert_CounterParty_InfoAsync(I_udtCPTY, sUser);
        }
        
        public bool Delete_CounterParty_Info(string I_strExistingActiveYN, int intSelCP, int I_EntityId, string sUser) {
            return base.Channel.Delete_CounterParty_Info(I_strExistingActiveYN, intSelCP, I_EntityId, sUser);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_CounterParty_InfoAsync(string I_strExistingActiveYN, int intSelCP, int I_EntityId, string sUser) {
            return base.Channel.Delete_CounterParty_InfoAsync(I_strExistingActiveYN, intSelCP, I_EntityId, sUser);
        }
        
        public Trader_Sales_Portfolio[] Get_Trader_Portfolio() {
            return base.Channel.Get_Trader_Portfolio();
        }
        
        public System.Threading.Tasks.Task<Trader_Sales_Portfolio[]> Get_Trader_PortfolioAsync() {
            return base.Channel.Get_Trader_PortfolioAsync();
        }
        
        public Trader_Sales_Portfolio[] Get_Sales_Portfolio() {
            return base.Channel.Get_Sales_Portfolio();
        }
        
        public System.Threading.Tasks.Task<Trader_Sales_Portfolio[]> Get_Sales_PortfolioAsync() {
            return base.Channel.Get_Sales_PortfolioAsync();
        }
        
        public Get_Location_Name[] Get_LocationName(string EntityId) {
            return base.Channel.Get_LocationName(EntityId);
        }
        
        public System.Threading.Tasks.Task<Get_Location_Name[]> Get_LocationNameAsync(string EntityId) {
            return base.Channel.Get_LocationNameAsync(EntityId);
        }
        
        public bool ISExistLoginBookAssignment(int I_BookId) {
            return base.Channel.ISExistLoginBookAssignment(I_BookId);
        }
        
        public System.Threading.Tasks.Task<bool> ISExistLoginBookAssignmentAsync(int I_BookId) {
            return base.Channel.ISExistLoginBookAssignmentAsync(I_BookId);
        }
        
        public bool update_status(CounterParty_Master[] objupdate) {
            return base.Channel.update_status(objupdate);
        }
        
        public System.Threading.Tasks.Task<bool> update_statusAsync(CounterParty_Master[] objupdate) {
            return base.Channel.update_statusAsync(objupdate);
        }
        
        public CounterParty_Master[] DB_Get_CounterParty_Audit_Details(int I_EntityId) {
            return base.Channel.DB_Get_CounterParty_Audit_Details(I_EntityId);
        }
        
        public System.Threading.Tasks.Task<CounterParty_Master[]> DB_Get_CounterParty_Audit_DetailsAsync(int I_EntityId) {
            return base.Channel.DB_Get_CounterParty_Audit_DetailsAsync(I_EntityId);
        }
        
        public CounterParty_Master[] DB_Get_CounterParty_Audit_Details_ProductBased(int I_EntityId, string product) {
            return base.Channel.DB_Get_CounterParty_Audit_Details_ProductBased(I_EntityId, product);
        }
        
        public System.Threading.Tasks.Task<CounterParty_Master[]> DB_Get_CounterParty_Audit_Details_ProductBasedAsync(int I_EntityId, string product) {
            return base.Channel.DB_Get_CounterParty_Audit_Details_ProductBasedAsync(I_EntityId, product);
        }
        
        public bool Delete_CounterPartyDetails(CounterParty_Master I_CounterPatyDetails) {
            return base.Channel.Delete_CounterPartyDetails(I_CounterPatyDetails);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_CounterPartyDetailsAsync(CounterParty_Master I_CounterPatyDetails) {
            return base.Channel.Delete_CounterPartyDetailsAsync(I_CounterPatyDetails);
        }
    }
}
