namespace PelroRio.Services.MDI_EmailAlerts.V47.MDIService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
#pragma warning disable
    public class MDIClient : System.ServiceModel.ClientBase<IMDI>, IMDI {
        
        public MDIClient() {
        }
        
        public MDIClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MDIClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MDIClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MDIClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public DB_Availability[] Check_DBAvailability() {
            return base.Channel.Check_DBAvailability();
        }
        
        public System.Threading.Tasks.Task<DB_Availability[]> Check_DBAvailabilityAsync() {
            return base.Channel.Check_DBAvailabilityAsync();
        }
        
        public OrphanUsers[] Check_OrphanUsers() {
            return base.Channel.Check_OrphanUsers();
        }
        
        public System.Threading.Tasks.Task<OrphanUsers[]> Check_OrphanUsersAsync() {
            return base.Channel.Check_OrphanUsersAsync();
        }
        
        public DBWiseCPU_Activity[] Check_DBWiseCPUActivity() {
            return base.Channel.Check_DBWiseCPUActivity();
        }
        
        public System.Threading.Tasks.Task<DBWiseCPU_Activity[]> Check_DBWiseCPUActivityAsync() {
            return base.Channel.Check_DBWiseCPUActivityAsync();
        }
        
        public GetData_Fragmentation Check_Fragmentation() {
            return base.Channel.Check_Fragmentation();
        }
        
        public System.Threading.Tasks.Task<GetData_Fragmentation> Check_FragmentationAsync() {
            return base.Channel.Check_FragmentationAsync();
        }
        
        public GetData_DL[] GetData_Deadlock() {
            return base.Channel.GetData_Deadlock();
        }
        
        public System.Threading.Tasks.Task<GetData_DL[]> GetData_DeadlockAsync() {
            return base.Channel.GetData_DeadlockAsync();
        }
        
        public getData_SQ[] GetData_SlowQueries() {
            return base.Channel.GetData_SlowQueries();
        }
        
        public System.Threading.Tasks.Task<getData_SQ[]> GetData_SlowQueriesAsync() {
            return base.Channel.GetData_SlowQueriesAsync();
        }
        
        public activeSessions[] Check_activeSessions() {
            return base.Channel.Check_activeSessions();
        }
        
        public System.Threading.Tasks.Task<activeSessions[]> Check_activeSessionsAsync() {
            return base.Channel.Check_activeSessionsAsync();
        }
        
        public WaitStatistics GetData_WaitStatistics() {
            return base.Channel.GetData_WaitStatistics();
        }
        
        public System.Threading.Tasks.Task<WaitStatistics> GetData_WaitStatisticsAsync() {
            return base.Channel.GetData_WaitStatisticsAsync();
        }
        
        public bool SummaryReport(string from, string to, string recipients) {
            return base.Channel.SummaryReport(from, to, recipients);
        }
        
        public System.Threading.Tasks.Task<bool> SummaryReportAsync(string from, string to, string recipients) {
            return base.Channel.SummaryReportAsync(from, to, recipients);
        }
        
        public MissingIndexes[] Check_missingIndexes() {
            return base.Channel.Check_missingIndexes();
        }
        
        public System.Threading.Tasks.Task<MissingIndexes[]> Check_missingIndexesAsync() {
            return base.Channel.Check_missingIndexesAsync();
        }
        
        public GetData_DL[] GetFilteredData_Deadlock(string from, string to) {
            return base.Channel.GetFilteredData_Deadlock(from, to);
        }
        
        public System.Threading.Tasks.Task<GetData_DL[]> GetFilteredData_DeadlockAsync(string from, string to) {
            return base.Channel.GetFilteredData_DeadlockAsync(from, to);
        }
        
        public getData_SQ[] GetFilteredData_SlowQueries(string from, string to, string duration) {
            return base.Channel.GetFilteredData_SlowQueries(from, to, duration);
        }
        
        public System.Threading.Tasks.Task<getData_SQ[]> GetFilteredData_SlowQueriesAsync(string from, string to, string duration) {
            return base.Channel.GetFilteredData_SlowQueriesAsync(from, to, duration);
        }
        
        public GetData_WaitStatistics[] GetFilteredData_WaitStatistics(string from, string to, string duration) {
            return base.Channel.GetFilteredData_WaitStatistics(from, to, duration);
        }
        
        public System.Threading.Tasks.Task<GetData_WaitStatistics[]> GetFilteredData_WaitStatisticsAsync(string from, string to, string duration) {
            return base.Channel.GetFilteredData_WaitStatisticsAsync(from, to, duration);
        }
        
        public RFQ_Trend[] Get_RFQ_Trend(string ProductType, string TimeInterval, string RFQDate) {
            return base.Channel.Get_RFQ_Trend(ProductType, TimeInterval, RFQDate);
        }
        
        public System.Threading.Tasks.Task<RFQ_Trend[]> Get_RFQ_TrendAsync(string ProductType, string TimeInterval, string RFQDate) {
            return base.Channel.Get_RFQ_TrendAsync(ProductType, TimeInterval, RFQDate);
        }
        
        public LiveWaits[] LiveWaits() {
            return base.Channel.LiveWaits();
        }
        
        public System.Threading.Tasks.Task<LiveWaits[]> LiveWaitsAsync() {
            return base.Channel.LiveWaitsAsync();
        }
        
        public DBWiseCPUUtilisation_Granularity[] DBWiseCPUUtilisation_Granularity() {
            return base.Channel.DBWiseCPUUtilisation_Granularity();
        }
        
        public System.Threading.Tasks.Task<DBWiseCPUUtilisation_Granularity[]> DBWiseCPUUtilisation_GranularityAsync() {
            return base.Channel.DBWiseCPUUtilisation_GranularityAsync();
        }
    }
}

namespace PelroRio.Services.MDI_EmailAlerts.V47.LSSLibrary {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRioApplicationProfile", Namespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationProfile/")]
    [System.SerializableAttribute()]
    public class PelroRioApplicationProfile : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Arg04_MiscField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Arg05_MiscField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Arg06_MiscField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Arg07_MiscField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Arg08_MiscField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Arg09_MiscField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Arg10_MiscField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Arg11_MiscField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Arg12_MiscField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Arg13_MiscField;
        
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
        public string ApplicationMode {
            get {
                return this.ApplicationModeField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplicationModeField, value) != true)) {
                    this.ApplicationModeField = value;
                    this.RaisePropertyChanged("ApplicationMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arg04_Misc {
            get {
                return this.Arg04_MiscField;
            }
            set {
                if ((object.ReferenceEquals(this.Arg04_MiscField, value) != true)) {
                    this.Arg04_MiscField = value;
                    this.RaisePropertyChanged("Arg04_Misc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arg05_Misc {
            get {
                return this.Arg05_MiscField;
            }
            set {
                if ((object.ReferenceEquals(this.Arg05_MiscField, value) != true)) {
                    this.Arg05_MiscField = value;
                    this.RaisePropertyChanged("Arg05_Misc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arg06_Misc {
            get {
                return this.Arg06_MiscField;
            }
            set {
                if ((object.ReferenceEquals(this.Arg06_MiscField, value) != true)) {
                    this.Arg06_MiscField = value;
                    this.RaisePropertyChanged("Arg06_Misc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arg07_Misc {
            get {
                return this.Arg07_MiscField;
            }
            set {
                if ((object.ReferenceEquals(this.Arg07_MiscField, value) != true)) {
                    this.Arg07_MiscField = value;
                    this.RaisePropertyChanged("Arg07_Misc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arg08_Misc {
            get {
                return this.Arg08_MiscField;
            }
            set {
                if ((object.ReferenceEquals(this.Arg08_MiscField, value) != true)) {
                    this.Arg08_MiscField = value;
                    this.RaisePropertyChanged("Arg08_Misc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arg09_Misc {
            get {
                return this.Arg09_MiscField;
            }
            set {
                if ((object.ReferenceEquals(this.Arg09_MiscField, value) != true)) {
                    this.Arg09_MiscField = value;
                    this.RaisePropertyChanged("Arg09_Misc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arg10_Misc {
            get {
                return this.Arg10_MiscField;
            }
            set {
                if ((object.ReferenceEquals(this.Arg10_MiscField, value) != true)) {
                    this.Arg10_MiscField = value;
                    this.RaisePropertyChanged("Arg10_Misc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arg11_Misc {
            get {
                return this.Arg11_MiscField;
            }
            set {
                if ((object.ReferenceEquals(this.Arg11_MiscField, value) != true)) {
                    this.Arg11_MiscField = value;
                    this.RaisePropertyChanged("Arg11_Misc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arg12_Misc {
            get {
                return this.Arg12_MiscField;
            }
            set {
                if ((object.ReferenceEquals(this.Arg12_MiscField, value) != true)) {
                    this.Arg12_MiscField = value;
                    this.RaisePropertyChanged("Arg12_Misc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arg13_Misc {
            get {
                return this.Arg13_MiscField;
            }
            set {
                if ((object.ReferenceEquals(this.Arg13_MiscField, value) != true)) {
                    this.Arg13_MiscField = value;
                    this.RaisePropertyChanged("Arg13_Misc");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRioEntityDTO", Namespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioEntityDTO/")]
    [System.SerializableAttribute()]
    public class PelroRioEntityDTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EntityCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long EntityIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EntityNameField;
        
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
        public string EntityCode {
            get {
                return this.EntityCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityCodeField, value) != true)) {
                    this.EntityCodeField = value;
                    this.RaisePropertyChanged("EntityCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long EntityID {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityName {
            get {
                return this.EntityNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityNameField, value) != true)) {
                    this.EntityNameField = value;
                    this.RaisePropertyChanged("EntityName");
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
    [System.ServiceModel.MessageContractAttribute(WrapperName="PelroRioCreateApplicationSessionRequest", WrapperNamespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioCreateApplicationSessionRequest/", IsWrapped=true)]
    public class PelroRioCreateApplicationSessionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=0)]
        public string ApplicationMode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=1)]
        public string Arg04_Misc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=2)]
        public string Arg05_Misc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=3)]
        public string Arg06_Misc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=4)]
        public string Arg07_Misc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=5)]
        public string Arg08_Misc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=6)]
        public string Arg09_Misc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=7)]
        public string Arg10_Misc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=8)]
        public string Arg11_Misc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=9)]
        public string Arg12_Misc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=10)]
        public string Arg13_Misc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=11)]
        public string FullyQualifiedApplicationPath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=12)]
        public string HostIP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=13)]
        public string HostName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=14)]
        public System.DateTime LaunchedAt;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=15)]
        public string SessionUserID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=16)]
        public string UserSessionToken;
        
        public PelroRioCreateApplicationSessionRequest() {
        }
        
        public PelroRioCreateApplicationSessionRequest(string ApplicationMode, string Arg04_Misc, string Arg05_Misc, string Arg06_Misc, string Arg07_Misc, string Arg08_Misc, string Arg09_Misc, string Arg10_Misc, string Arg11_Misc, string Arg12_Misc, string Arg13_Misc, string FullyQualifiedApplicationPath, string HostIP, string HostName, System.DateTime LaunchedAt, string SessionUserID, string UserSessionToken) {
            this.ApplicationMode = ApplicationMode;
            this.Arg04_Misc = Arg04_Misc;
            this.Arg05_Misc = Arg05_Misc;
            this.Arg06_Misc = Arg06_Misc;
            this.Arg07_Misc = Arg07_Misc;
            this.Arg08_Misc = Arg08_Misc;
            this.Arg09_Misc = Arg09_Misc;
            this.Arg10_Misc = Arg10_Misc;
            this.Arg11_Misc = Arg11_Misc;
            this.Arg12_Misc = Arg12_Misc;
            this.Arg13_Misc = Arg13_Misc;
            this.FullyQualifiedApplicationPath = FullyQualifiedApplicationPath;
            this.HostIP = HostIP;
            this.HostName = HostName;
            this.LaunchedAt = LaunchedAt;
            this.SessionUserID = SessionUserID;
            this.UserSessionToken = UserSessionToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PelroRioCreateApplicationSessionResponse", WrapperNamespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioCreateApplicationSessionResponse/", IsWrapped=true)]
    public class PelroRioCreateApplicationSessionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=0)]
        public string ApplicationToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=1)]
        public string FailureReason;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=2)]
        public bool SuccessFlag;
        
        public PelroRioCreateApplicationSessionResponse() {
        }
        
        public PelroRioCreateApplicationSessionResponse(string ApplicationToken, string FailureReason, bool SuccessFlag) {
            this.ApplicationToken = ApplicationToken;
            this.FailureReason = FailureReason;
            this.SuccessFlag = SuccessFlag;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ApplicationSessionRequest", WrapperNamespace="http://PelroRio/DataContracts/LSS/2015/09/15/ApplicationSessionRequest/", IsWrapped=true)]
    public class ApplicationSessionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=0)]
        public string CommandLine;
        
        public ApplicationSessionRequest() {
        }
        
        public ApplicationSessionRequest(string CommandLine) {
            this.CommandLine = CommandLine;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ApplicationSessionResponse", WrapperNamespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/ApplicationSessionResponse/", IsWrapped=true)]
    public class ApplicationSessionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=0)]
        public PelroRioApplicationProfile ApplicationProfile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=1)]
        public string CSVMappedEntityIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=2)]
        public string FailureReason;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=3)]
        public PelroRioEntityDTO HomeEntity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=4)]
        public string ReceivedApplicationToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=5)]
        public string ReceivedUserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=6)]
        public string SessionUserGroupID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=7)]
        public string SessionUserID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=8)]
        public string SessionUserRole;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=9)]
        public bool ValidSession;
        
        public ApplicationSessionResponse() {
        }
        
        public ApplicationSessionResponse(PelroRioApplicationProfile ApplicationProfile, string CSVMappedEntityIDs, string FailureReason, PelroRioEntityDTO HomeEntity, string ReceivedApplicationToken, string ReceivedUserToken, string SessionUserGroupID, string SessionUserID, string SessionUserRole, bool ValidSession) {
            this.ApplicationProfile = ApplicationProfile;
            this.CSVMappedEntityIDs = CSVMappedEntityIDs;
            this.FailureReason = FailureReason;
            this.HomeEntity = HomeEntity;
            this.ReceivedApplicationToken = ReceivedApplicationToken;
            this.ReceivedUserToken = ReceivedUserToken;
            this.SessionUserGroupID = SessionUserGroupID;
            this.SessionUserID = SessionUserID;
            this.SessionUserRole = SessionUserRole;
            this.ValidSession = ValidSession;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InterfaceApplicationSessionRequest", WrapperNamespace="http://PelroRio/DataContracts/LSS/2015/12/09/InterfaceApplicationSessionRequest/", IsWrapped=true)]
    public class InterfaceApplicationSessionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=0)]
        public string ApplicationName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", Order=1)]
        public string CommandLine;
        
        public InterfaceApplicationSessionRequest() {
        }
        
        public InterfaceApplicationSessionRequest(string ApplicationName, string CommandLine) {
            this.ApplicationName = ApplicationName;
            this.CommandLine = CommandLine;
        }
    }
}
#pragma warning restore
