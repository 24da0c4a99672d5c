namespace PelroRio.Services.InterfaceCaller.PelroRioInterfaceService {
    using System;
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InterfaceParams", Namespace="http://PelroRio.com/DataContracts/InterfaceParams")]
    [System.SerializableAttribute()]
    public class InterfaceParams : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string App_IDField;

        private string Template_CodeField;

        private string Product_CodeField;

        private int Home_Entity_IDField;

        private string CSVMappedEntityIDsField;

        private string InterfaceTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] Deal_NoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Pending_FlagField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Event_CodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Documnet_Generation_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IntervalField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Interface_MethodField;

        private string BusinessDateField;

        private string IsAllEntityFlagField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CutOffTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UseCutOffTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCPTemplateRefField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AutoSTPFlagField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EventBasedInterfaceYNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CCSIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCPButtonIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCPTokenIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InterfaceDealTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SCTRSCModeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SCTRSCRetryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SCTRSCRetryExceededField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResponseEventCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseDbToExtractDealDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InterfaceBoundTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InterfaceSubBoundTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsChildMsgGenerationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceApplicationModeField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string App_ID {
            get {
                return this.App_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.App_IDField, value) != true)) {
                    this.App_IDField = value;
                    this.RaisePropertyChanged("App_ID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Template_Code {
            get {
                return this.Template_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_CodeField, value) != true)) {
                    this.Template_CodeField = value;
                    this.RaisePropertyChanged("Template_Code");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public int Home_Entity_ID {
            get {
                return this.Home_Entity_IDField;
            }
            set {
                if ((this.Home_Entity_IDField.Equals(value) != true)) {
                    this.Home_Entity_IDField = value;
                    this.RaisePropertyChanged("Home_Entity_ID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string CSVMappedEntityIDs {
            get {
                return this.CSVMappedEntityIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.CSVMappedEntityIDsField, value) != true)) {
                    this.CSVMappedEntityIDsField = value;
                    this.RaisePropertyChanged("CSVMappedEntityIDs");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string InterfaceType {
            get {
                return this.InterfaceTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.InterfaceTypeField, value) != true)) {
                    this.InterfaceTypeField = value;
                    this.RaisePropertyChanged("InterfaceType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string[] Deal_No {
            get {
                return this.Deal_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.Deal_NoField, value) != true)) {
                    this.Deal_NoField = value;
                    this.RaisePropertyChanged("Deal_No");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string Export_Pending_Flag {
            get {
                return this.Export_Pending_FlagField;
            }
            set {
                if ((object.ReferenceEquals(this.Export_Pending_FlagField, value) != true)) {
                    this.Export_Pending_FlagField = value;
                    this.RaisePropertyChanged("Export_Pending_Flag");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string Event_Code {
            get {
                return this.Event_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Event_CodeField, value) != true)) {
                    this.Event_CodeField = value;
                    this.RaisePropertyChanged("Event_Code");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string Documnet_Generation_Type {
            get {
                return this.Documnet_Generation_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Documnet_Generation_TypeField, value) != true)) {
                    this.Documnet_Generation_TypeField = value;
                    this.RaisePropertyChanged("Documnet_Generation_Type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string Interval {
            get {
                return this.IntervalField;
            }
            set {
                if ((object.ReferenceEquals(this.IntervalField, value) != true)) {
                    this.IntervalField = value;
                    this.RaisePropertyChanged("Interval");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string Interface_Method {
            get {
                return this.Interface_MethodField;
            }
            set {
                if ((object.ReferenceEquals(this.Interface_MethodField, value) != true)) {
                    this.Interface_MethodField = value;
                    this.RaisePropertyChanged("Interface_Method");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string BusinessDate {
            get {
                return this.BusinessDateField;
            }
            set {
                if ((object.ReferenceEquals(this.BusinessDateField, value) != true)) {
                    this.BusinessDateField = value;
                    this.RaisePropertyChanged("BusinessDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string IsAllEntityFlag {
            get {
                return this.IsAllEntityFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.IsAllEntityFlagField, value) != true)) {
                    this.IsAllEntityFlagField = value;
                    this.RaisePropertyChanged("IsAllEntityFlag");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string CutOffTime {
            get {
                return this.CutOffTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CutOffTimeField, value) != true)) {
                    this.CutOffTimeField = value;
                    this.RaisePropertyChanged("CutOffTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string UseCutOffTime {
            get {
                return this.UseCutOffTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.UseCutOffTimeField, value) != true)) {
                    this.UseCutOffTimeField = value;
                    this.RaisePropertyChanged("UseCutOffTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string UCPTemplateRef {
            get {
                return this.UCPTemplateRefField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPTemplateRefField, value) != true)) {
                    this.UCPTemplateRefField = value;
                    this.RaisePropertyChanged("UCPTemplateRef");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string AutoSTPFlag {
            get {
                return this.AutoSTPFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoSTPFlagField, value) != true)) {
                    this.AutoSTPFlagField = value;
                    this.RaisePropertyChanged("AutoSTPFlag");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string EventBasedInterfaceYN {
            get {
                return this.EventBasedInterfaceYNField;
            }
            set {
                if ((object.ReferenceEquals(this.EventBasedInterfaceYNField, value) != true)) {
                    this.EventBasedInterfaceYNField = value;
                    this.RaisePropertyChanged("EventBasedInterfaceYN");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string MessageType {
            get {
                return this.MessageTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageTypeField, value) != true)) {
                    this.MessageTypeField = value;
                    this.RaisePropertyChanged("MessageType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string CCSID {
            get {
                return this.CCSIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CCSIDField, value) != true)) {
                    this.CCSIDField = value;
                    this.RaisePropertyChanged("CCSID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string Product_Type {
            get {
                return this.Product_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_TypeField, value) != true)) {
                    this.Product_TypeField = value;
                    this.RaisePropertyChanged("Product_Type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string UCPButtonId {
            get {
                return this.UCPButtonIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPButtonIdField, value) != true)) {
                    this.UCPButtonIdField = value;
                    this.RaisePropertyChanged("UCPButtonId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string UCPTokenId {
            get {
                return this.UCPTokenIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPTokenIdField, value) != true)) {
                    this.UCPTokenIdField = value;
                    this.RaisePropertyChanged("UCPTokenId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string InterfaceDealType {
            get {
                return this.InterfaceDealTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.InterfaceDealTypeField, value) != true)) {
                    this.InterfaceDealTypeField = value;
                    this.RaisePropertyChanged("InterfaceDealType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string SCTRSCMode {
            get {
                return this.SCTRSCModeField;
            }
            set {
                if ((object.ReferenceEquals(this.SCTRSCModeField, value) != true)) {
                    this.SCTRSCModeField = value;
                    this.RaisePropertyChanged("SCTRSCMode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public int SCTRSCRetry {
            get {
                return this.SCTRSCRetryField;
            }
            set {
                if ((this.SCTRSCRetryField.Equals(value) != true)) {
                    this.SCTRSCRetryField = value;
                    this.RaisePropertyChanged("SCTRSCRetry");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public string SCTRSCRetryExceeded {
            get {
                return this.SCTRSCRetryExceededField;
            }
            set {
                if ((object.ReferenceEquals(this.SCTRSCRetryExceededField, value) != true)) {
                    this.SCTRSCRetryExceededField = value;
                    this.RaisePropertyChanged("SCTRSCRetryExceeded");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string ResponseEventCode {
            get {
                return this.ResponseEventCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponseEventCodeField, value) != true)) {
                    this.ResponseEventCodeField = value;
                    this.RaisePropertyChanged("ResponseEventCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public bool UseDbToExtractDealData {
            get {
                return this.UseDbToExtractDealDataField;
            }
            set {
                if ((this.UseDbToExtractDealDataField.Equals(value) != true)) {
                    this.UseDbToExtractDealDataField = value;
                    this.RaisePropertyChanged("UseDbToExtractDealData");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public int InterfaceBoundType {
            get {
                return this.InterfaceBoundTypeField;
            }
            set {
                if ((this.InterfaceBoundTypeField.Equals(value) != true)) {
                    this.InterfaceBoundTypeField = value;
                    this.RaisePropertyChanged("InterfaceBoundType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public int InterfaceSubBoundType {
            get {
                return this.InterfaceSubBoundTypeField;
            }
            set {
                if ((this.InterfaceSubBoundTypeField.Equals(value) != true)) {
                    this.InterfaceSubBoundTypeField = value;
                    this.RaisePropertyChanged("InterfaceSubBoundType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public bool IsChildMsgGeneration {
            get {
                return this.IsChildMsgGenerationField;
            }
            set {
                if ((this.IsChildMsgGenerationField.Equals(value) != true)) {
                    this.IsChildMsgGenerationField = value;
                    this.RaisePropertyChanged("IsChildMsgGeneration");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public string SourceApplicationMode {
            get {
                return this.SourceApplicationModeField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceApplicationModeField, value) != true)) {
                    this.SourceApplicationModeField = value;
                    this.RaisePropertyChanged("SourceApplicationMode");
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
