namespace PelroRio.NDLib.CPDLIB.SVCCustomerSearch {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerSearchFieldRequest", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.CustomerPicker")]
    [System.SerializableAttribute()]
    public class CustomerSearchFieldRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio.DataContracts.Enums.CustomerPicker.EN_Account_Type AccountTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Or_Account_Filter C_Or_A_FilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EntityIDField;
        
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
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_Account_Type AccountType {
            get {
                return this.AccountTypeField;
            }
            set {
                if ((this.AccountTypeField.Equals(value) != true)) {
                    this.AccountTypeField = value;
                    this.RaisePropertyChanged("AccountType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Or_Account_Filter C_Or_A_Filter {
            get {
                return this.C_Or_A_FilterField;
            }
            set {
                if ((this.C_Or_A_FilterField.Equals(value) != true)) {
                    this.C_Or_A_FilterField = value;
                    this.RaisePropertyChanged("C_Or_A_Filter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EntityID {
            get {
                return this.EntityIDField;
            }
            set {
                if ((this.EntityIDField.Equals(value) != true)) {
                    this.EntityIDField = value;
                    this.RaisePropertyChanged("EntityID");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerSearchFieldResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.CustomerPicker")]
    [System.SerializableAttribute()]
    public class CustomerSearchFieldResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DefaultSearchFieldIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] SearchFieldsField;
        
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
        public int DefaultSearchFieldIndex {
            get {
                return this.DefaultSearchFieldIndexField;
            }
            set {
                if ((this.DefaultSearchFieldIndexField.Equals(value) != true)) {
                    this.DefaultSearchFieldIndexField = value;
                    this.RaisePropertyChanged("DefaultSearchFieldIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] SearchFields {
            get {
                return this.SearchFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchFieldsField, value) != true)) {
                    this.SearchFieldsField = value;
                    this.RaisePropertyChanged("SearchFields");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchResultFieldNamesRequest", Namespace="http://PelroRio/DataContracts/CustomerPicker/12/JUL/2016/SearchResultFieldNamesRequest/")]
    [System.SerializableAttribute()]
    public class SearchResultFieldNamesRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio.DataContracts.Enums.CustomerPicker.EN_Account_Type AccountTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Or_Account_Filter C_Or_A_FilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EntityIDField;
        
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
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_Account_Type AccountType {
            get {
                return this.AccountTypeField;
            }
            set {
                if ((this.AccountTypeField.Equals(value) != true)) {
                    this.AccountTypeField = value;
                    this.RaisePropertyChanged("AccountType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Or_Account_Filter C_Or_A_Filter {
            get {
                return this.C_Or_A_FilterField;
            }
            set {
                if ((this.C_Or_A_FilterField.Equals(value) != true)) {
                    this.C_Or_A_FilterField = value;
                    this.RaisePropertyChanged("C_Or_A_Filter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EntityID {
            get {
                return this.EntityIDField;
            }
            set {
                if ((this.EntityIDField.Equals(value) != true)) {
                    this.EntityIDField = value;
                    this.RaisePropertyChanged("EntityID");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchResultFieldNamesResponse", Namespace="http://PelroRio/DataContracts/CustomerPicker/12/JUL/2016/SearchResultFieldNamesResponse/")]
    [System.SerializableAttribute()]
    public class SearchResultFieldNamesResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CVPair[] KeyValuePairField;
        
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
        public PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CVPair[] KeyValuePair {
            get {
                return this.KeyValuePairField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyValuePairField, value) != true)) {
                    this.KeyValuePairField = value;
                    this.RaisePropertyChanged("KeyValuePair");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CVPair", Namespace="http://PelroRio/DataContracts/CVP/09/SEP/2015/CVPair/")]
    [System.SerializableAttribute()]
    public class CVPair : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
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
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace PelroRio.NDLib.CPDLIB.SVCCustomerSearch {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CustomerSearchRequest", WrapperNamespace="http://PelroRio/DataContracts/CustomerPicker/15/SEP/2015/CustomerSearchRequest/")]
    public class CustomerSearchRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/", Order=0)]
        public PelroRio.DataContracts.CustomerPicker.CustomerPickerParams PickerParameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/", Order=1)]
        public PelroRio.DataContracts.CustomerPicker.CustomerSearchQuery SearchQuery;
        
        public CustomerSearchRequest() {
        }
        
        public CustomerSearchRequest(PelroRio.DataContracts.CustomerPicker.CustomerPickerParams PickerParameters, PelroRio.DataContracts.CustomerPicker.CustomerSearchQuery SearchQuery) {
            this.PickerParameters = PickerParameters;
            this.SearchQuery = SearchQuery;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CustomerSearchQueryReponse", WrapperNamespace="http://PelroRio/DataContracts/CustomerPicker/15/SEP/2015/CustomerSearchQueryReponse/")]
    public class CustomerSearchQueryReponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/", Order=0)]
        public string FailureMessage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/", Order=1)]
        public int PageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/", Order=2)]
        public PelroRio.DataContracts.CustomerPicker.CustomerSearchResultDTO[] Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/", Order=3)]
        public bool Success;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/", Order=4)]
        public int TotalMatches;
        
        public CustomerSearchQueryReponse() {
        }
        
        public CustomerSearchQueryReponse(string FailureMessage, int PageSize, PelroRio.DataContracts.CustomerPicker.CustomerSearchResultDTO[] Result, bool Success, int TotalMatches) {
            this.FailureMessage = FailureMessage;
            this.PageSize = PageSize;
            this.Result = Result;
            this.Success = Success;
            this.TotalMatches = TotalMatches;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerSearchServiceClient : System.ServiceModel.ClientBase<PelroRio.NDLib.CPDLIB.SVCCustomerSearch.ICustomerSearchService>, PelroRio.NDLib.CPDLIB.SVCCustomerSearch.ICustomerSearchService {
        
        public CustomerSearchServiceClient() {
        }
        
        public CustomerSearchServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CustomerSearchServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CustomerSearchServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CustomerSearchServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchQueryReponse PelroRio.NDLib.CPDLIB.SVCCustomerSearch.ICustomerSearchService.GetSearchResult(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchRequest request) {
            return base.Channel.GetSearchResult(request);
        }
        
        public string GetSearchResult(PelroRio.DataContracts.CustomerPicker.CustomerPickerParams PickerParameters, PelroRio.DataContracts.CustomerPicker.CustomerSearchQuery SearchQuery, out int PageSize, out PelroRio.DataContracts.CustomerPicker.CustomerSearchResultDTO[] Result, out bool Success, out int TotalMatches) {
            PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchRequest inValue = new PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchRequest();
            inValue.PickerParameters = PickerParameters;
            inValue.SearchQuery = SearchQuery;
            PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchQueryReponse retVal = ((PelroRio.NDLib.CPDLIB.SVCCustomerSearch.ICustomerSearchService)(this)).GetSearchResult(inValue);
            PageSize = retVal.PageSize;
            Result = retVal.Result;
            Success = retVal.Success;
            TotalMatches = retVal.TotalMatches;
            return retVal.FailureMessage;
        }
        
        public System.Threading.Tasks.Task<PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchQueryReponse> GetSearchResultAsync(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchRequest request) {
            return base.Channel.GetSearchResultAsync(request);
        }
        
        public bool CaptureAdditionalCustomerDetails(int EntityID) {
            return base.Channel.CaptureAdditionalCustomerDetails(EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> CaptureAdditionalCustomerDetailsAsync(int EntityID) {
            return base.Channel.CaptureAdditionalCustomerDetailsAsync(EntityID);
        }
        
        public PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchFieldResponse SearchFieldList(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchFieldRequest Request) {
            return base.Channel.SearchFieldList(Request);
        }
        
        public System.Threading.Tasks.Task<PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchFieldResponse> SearchFieldListAsync(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchFieldRequest Request) {
            return base.Channel.SearchFieldListAsync(Request);
        }
        
        public PelroRio.NDLib.CPDLIB.SVCCustomerSearch.SearchResultFieldNamesResponse CustomColumnNameList(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.SearchResultFieldNamesRequest Request) {
            return base.Channel.CustomColumnNameList(Request);
        }
        
        public System.Threading.Tasks.Task<PelroRio.NDLib.CPDLIB.SVCCustomerSearch.SearchResultFieldNamesResponse> CustomColumnNameListAsync(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.SearchResultFieldNamesRequest Request) {
            return base.Channel.CustomColumnNameListAsync(Request);
        }
    }
}
namespace PelroRio.NDLib.CPDLIB.SVCConfiguration {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroRioConfigurationProviderServiceClient : System.ServiceModel.ClientBase<PelroRio.NDLib.CPDLIB.SVCConfiguration.IPelroRioConfigurationProviderService>, PelroRio.NDLib.CPDLIB.SVCConfiguration.IPelroRioConfigurationProviderService {
        
        public PelroRioConfigurationProviderServiceClient() {
        }
        
        public PelroRioConfigurationProviderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PelroRioConfigurationProviderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroRioConfigurationProviderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroRioConfigurationProviderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetTextValue(string ConfigurationName, int EntityID) {
            return base.Channel.GetTextValue(ConfigurationName, EntityID);
        }
        
        public System.Threading.Tasks.Task<string> GetTextValueAsync(string ConfigurationName, int EntityID) {
            return base.Channel.GetTextValueAsync(ConfigurationName, EntityID);
        }
        
        public bool GetBoolValue(string ConfigurationName, int EntityID) {
            return base.Channel.GetBoolValue(ConfigurationName, EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> GetBoolValueAsync(string ConfigurationName, int EntityID) {
            return base.Channel.GetBoolValueAsync(ConfigurationName, EntityID);
        }
    }
}
