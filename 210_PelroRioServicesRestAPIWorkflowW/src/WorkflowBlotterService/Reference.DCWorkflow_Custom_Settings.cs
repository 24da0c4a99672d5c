namespace PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService {
    [System.Runtime.Serialization.DataContractAttribute(Name="DCButtonPopupMessage", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    public partial class DCButtonPopupMessage : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Display_PopUpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PopUp_MessageField;
        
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
        public string Display_PopUp {
            get {
                return this.Display_PopUpField;
            }
            set {
                if ((object.ReferenceEquals(this.Display_PopUpField, value) != true)) {
                    this.Display_PopUpField = value;
                    this.RaisePropertyChanged("Display_PopUp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PopUp_Message {
            get {
                return this.PopUp_MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.PopUp_MessageField, value) != true)) {
                    this.PopUp_MessageField = value;
                    this.RaisePropertyChanged("PopUp_Message");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DCWorkflow_Custom_Settings", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    public partial class DCWorkflow_Custom_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Action_ColumnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Date_FilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Default_SchemeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WCS_Default_TemplateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime WCS_From_DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Login_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WCS_Page_SizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WCS_QM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Queue_ViewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime WCS_To_DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WCS_WTM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Misc3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Misc4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WCS_GP_ZoomScaleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_GP_ConnectorColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_GP_TraveledColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc9Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc10Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc11Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc12Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc13Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc14Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WCS_Misc15Field;
        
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
        public string WCS_Action_Column {
            get {
                return this.WCS_Action_ColumnField;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Action_ColumnField, value) != true)) {
                    this.WCS_Action_ColumnField = value;
                    this.RaisePropertyChanged("WCS_Action_Column");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WCS_Date_Filter {
            get {
                return this.WCS_Date_FilterField;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Date_FilterField, value) != true)) {
                    this.WCS_Date_FilterField = value;
                    this.RaisePropertyChanged("WCS_Date_Filter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WCS_Default_Scheme {
            get {
                return this.WCS_Default_SchemeField;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Default_SchemeField, value) != true)) {
                    this.WCS_Default_SchemeField = value;
                    this.RaisePropertyChanged("WCS_Default_Scheme");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WCS_Default_Template {
            get {
                return this.WCS_Default_TemplateField;
            }
            set {
                if ((this.WCS_Default_TemplateField.Equals(value) != true)) {
                    this.WCS_Default_TemplateField = value;
                    this.RaisePropertyChanged("WCS_Default_Template");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime WCS_From_Date {
            get {
                return this.WCS_From_DateField;
            }
            set {
                if ((this.WCS_From_DateField.Equals(value) != true)) {
                    this.WCS_From_DateField = value;
                    this.RaisePropertyChanged("WCS_From_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WCS_Login_Id {
            get {
                return this.WCS_Login_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Login_IdField, value) != true)) {
                    this.WCS_Login_IdField = value;
                    this.RaisePropertyChanged("WCS_Login_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WCS_Page_Size {
            get {
                return this.WCS_Page_SizeField;
            }
            set {
                if ((this.WCS_Page_SizeField.Equals(value) != true)) {
                    this.WCS_Page_SizeField = value;
                    this.RaisePropertyChanged("WCS_Page_Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WCS_QM_ID {
            get {
                return this.WCS_QM_IDField;
            }
            set {
                if ((this.WCS_QM_IDField.Equals(value) != true)) {
                    this.WCS_QM_IDField = value;
                    this.RaisePropertyChanged("WCS_QM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WCS_Queue_View {
            get {
                return this.WCS_Queue_ViewField;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Queue_ViewField, value) != true)) {
                    this.WCS_Queue_ViewField = value;
                    this.RaisePropertyChanged("WCS_Queue_View");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime WCS_To_Date {
            get {
                return this.WCS_To_DateField;
            }
            set {
                if ((this.WCS_To_DateField.Equals(value) != true)) {
                    this.WCS_To_DateField = value;
                    this.RaisePropertyChanged("WCS_To_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WCS_WTM_ID {
            get {
                return this.WCS_WTM_IDField;
            }
            set {
                if ((this.WCS_WTM_IDField.Equals(value) != true)) {
                    this.WCS_WTM_IDField = value;
                    this.RaisePropertyChanged("WCS_WTM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int WCS_GP_ZoomScale {
            get {
                return this.WCS_GP_ZoomScaleField;
            }
            set {
                if ((this.WCS_GP_ZoomScaleField.Equals(value) != true)) {
                    this.WCS_GP_ZoomScaleField = value;
                    this.RaisePropertyChanged("WCS_GP_ZoomScale");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string WCS_GP_ConnectorColor {
            get {
                return this.WCS_GP_ConnectorColorField;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_GP_ConnectorColorField, value) != true)) {
                    this.WCS_GP_ConnectorColorField = value;
                    this.RaisePropertyChanged("WCS_GP_ConnectorColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string WCS_GP_TraveledColor {
            get {
                return this.WCS_GP_TraveledColorField;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_GP_TraveledColorField, value) != true)) {
                    this.WCS_GP_TraveledColorField = value;
                    this.RaisePropertyChanged("WCS_GP_TraveledColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string WCS_Misc5 {
            get {
                return this.WCS_Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc5Field, value) != true)) {
                    this.WCS_Misc5Field = value;
                    this.RaisePropertyChanged("WCS_Misc5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string WCS_Misc6 {
            get {
                return this.WCS_Misc6Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc6Field, value) != true)) {
                    this.WCS_Misc6Field = value;
                    this.RaisePropertyChanged("WCS_Misc6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string WCS_Misc7 {
            get {
                return this.WCS_Misc7Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc7Field, value) != true)) {
                    this.WCS_Misc7Field = value;
                    this.RaisePropertyChanged("WCS_Misc7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string WCS_Misc8 {
            get {
                return this.WCS_Misc8Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc8Field, value) != true)) {
                    this.WCS_Misc8Field = value;
                    this.RaisePropertyChanged("WCS_Misc8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string WCS_Misc9 {
            get {
                return this.WCS_Misc9Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc9Field, value) != true)) {
                    this.WCS_Misc9Field = value;
                    this.RaisePropertyChanged("WCS_Misc9");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string WCS_Misc10 {
            get {
                return this.WCS_Misc10Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc10Field, value) != true)) {
                    this.WCS_Misc10Field = value;
                    this.RaisePropertyChanged("WCS_Misc10");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string WCS_Misc11 {
            get {
                return this.WCS_Misc11Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc11Field, value) != true)) {
                    this.WCS_Misc11Field = value;
                    this.RaisePropertyChanged("WCS_Misc11");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string WCS_Misc12 {
            get {
                return this.WCS_Misc12Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc12Field, value) != true)) {
                    this.WCS_Misc12Field = value;
                    this.RaisePropertyChanged("WCS_Misc12");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string WCS_Misc13 {
            get {
                return this.WCS_Misc13Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc13Field, value) != true)) {
                    this.WCS_Misc13Field = value;
                    this.RaisePropertyChanged("WCS_Misc13");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public string WCS_Misc14 {
            get {
                return this.WCS_Misc14Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc14Field, value) != true)) {
                    this.WCS_Misc14Field = value;
                    this.RaisePropertyChanged("WCS_Misc14");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string WCS_Misc15 {
            get {
                return this.WCS_Misc15Field;
            }
            set {
                if ((object.ReferenceEquals(this.WCS_Misc15Field, value) != true)) {
                    this.WCS_Misc15Field = value;
                    this.RaisePropertyChanged("WCS_Misc15");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DC_WCS_Default_Queue", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    public partial class DC_WCS_Default_Queue : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QUG_Queue_IDField;
        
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
        public string QM_Name {
            get {
                return this.QM_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_NameField, value) != true)) {
                    this.QM_NameField = value;
                    this.RaisePropertyChanged("QM_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QUG_Queue_ID {
            get {
                return this.QUG_Queue_IDField;
            }
            set {
                if ((this.QUG_Queue_IDField.Equals(value) != true)) {
                    this.QUG_Queue_IDField = value;
                    this.RaisePropertyChanged("QUG_Queue_ID");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Workflow_Sequence_Master", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    public partial class Workflow_Sequence_Master : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSM_Display_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WSM_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSM_Selection_keyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSM_Selection_levelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WSM_Selection_rankField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WSM_WTM_IDField;
        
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
        public string WSM_Display_Priority {
            get {
                return this.WSM_Display_PriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.WSM_Display_PriorityField, value) != true)) {
                    this.WSM_Display_PriorityField = value;
                    this.RaisePropertyChanged("WSM_Display_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WSM_Id {
            get {
                return this.WSM_IdField;
            }
            set {
                if ((this.WSM_IdField.Equals(value) != true)) {
                    this.WSM_IdField = value;
                    this.RaisePropertyChanged("WSM_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSM_Selection_key {
            get {
                return this.WSM_Selection_keyField;
            }
            set {
                if ((object.ReferenceEquals(this.WSM_Selection_keyField, value) != true)) {
                    this.WSM_Selection_keyField = value;
                    this.RaisePropertyChanged("WSM_Selection_key");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSM_Selection_level {
            get {
                return this.WSM_Selection_levelField;
            }
            set {
                if ((object.ReferenceEquals(this.WSM_Selection_levelField, value) != true)) {
                    this.WSM_Selection_levelField = value;
                    this.RaisePropertyChanged("WSM_Selection_level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WSM_Selection_rank {
            get {
                return this.WSM_Selection_rankField;
            }
            set {
                if ((this.WSM_Selection_rankField.Equals(value) != true)) {
                    this.WSM_Selection_rankField = value;
                    this.RaisePropertyChanged("WSM_Selection_rank");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WSM_WTM_ID {
            get {
                return this.WSM_WTM_IDField;
            }
            set {
                if ((this.WSM_WTM_IDField.Equals(value) != true)) {
                    this.WSM_WTM_IDField = value;
                    this.RaisePropertyChanged("WSM_WTM_ID");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Workflow_ID_Name_Combo", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    public partial class Workflow_ID_Name_Combo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WTM_IDField;
        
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
        public string WTM_Code {
            get {
                return this.WTM_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_CodeField, value) != true)) {
                    this.WTM_CodeField = value;
                    this.RaisePropertyChanged("WTM_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WTM_ID {
            get {
                return this.WTM_IDField;
            }
            set {
                if ((this.WTM_IDField.Equals(value) != true)) {
                    this.WTM_IDField = value;
                    this.RaisePropertyChanged("WTM_ID");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Usergrp1", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    public partial class Usergrp1 : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogingrpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SystemNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UsergrpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string entity_nameField;
        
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
        public string Logingrp {
            get {
                return this.LogingrpField;
            }
            set {
                if ((object.ReferenceEquals(this.LogingrpField, value) != true)) {
                    this.LogingrpField = value;
                    this.RaisePropertyChanged("Logingrp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SystemName {
            get {
                return this.SystemNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemNameField, value) != true)) {
                    this.SystemNameField = value;
                    this.RaisePropertyChanged("SystemName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Usergrp {
            get {
                return this.UsergrpField;
            }
            set {
                if ((object.ReferenceEquals(this.UsergrpField, value) != true)) {
                    this.UsergrpField = value;
                    this.RaisePropertyChanged("Usergrp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string entity_name {
            get {
                return this.entity_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.entity_nameField, value) != true)) {
                    this.entity_nameField = value;
                    this.RaisePropertyChanged("entity_name");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="WSS_LoadWorkflow", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    public partial class WSS_LoadWorkflow : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WSM_WTM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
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
        public int WSM_WTM_ID {
            get {
                return this.WSM_WTM_IDField;
            }
            set {
                if ((this.WSM_WTM_IDField.Equals(value) != true)) {
                    this.WSM_WTM_IDField = value;
                    this.RaisePropertyChanged("WSM_WTM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Title {
            get {
                return this.WTM_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_TitleField, value) != true)) {
                    this.WTM_TitleField = value;
                    this.RaisePropertyChanged("WTM_Title");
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
