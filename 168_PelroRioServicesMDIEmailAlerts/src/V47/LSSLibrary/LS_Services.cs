namespace PelroRio.Services.MDI_EmailAlerts.V47.LSSLibrary {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", ConfigurationName="LSSLibrary.ILibraryMethodsService")]
    public interface ILibraryMethodsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/GlobalServerDate", ReplyAction="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/GlobalServerDateResponse")]
        System.DateTime GlobalServerDate();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/GlobalServerDate", ReplyAction="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/GlobalServerDateResponse")]
        System.Threading.Tasks.Task<System.DateTime> GlobalServerDateAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/DoesClientAndServerDateMatch", ReplyAction="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/DoesClientAndServerDateMatchResponse")]
        bool DoesClientAndServerDateMatch(System.DateTime ClientDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/DoesClientAndServerDateMatch", ReplyAction="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/DoesClientAndServerDateMatchResponse")]
        System.Threading.Tasks.Task<bool> DoesClientAndServerDateMatchAsync(System.DateTime ClientDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/CreateApplicationSession", ReplyAction="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/CreateApplicationSessionResponse")]
        PelroRioCreateApplicationSessionResponse CreateApplicationSession(PelroRioCreateApplicationSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/CreateApplicationSession", ReplyAction="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/CreateApplicationSessionResponse")]
        System.Threading.Tasks.Task<PelroRioCreateApplicationSessionResponse> CreateApplicationSessionAsync(PelroRioCreateApplicationSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/ValidateApplicationSession", ReplyAction="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/ValidateApplicationSessionResponse")]
        ApplicationSessionResponse ValidateApplicationSession(ApplicationSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/ValidateApplicationSession", ReplyAction="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/ValidateApplicationSessionResponse")]
        System.Threading.Tasks.Task<ApplicationSessionResponse> ValidateApplicationSessionAsync(ApplicationSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/ValidateInterfaceApplicationSession", ReplyAction="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/ValidateInterfaceApplicationSessionResponse")]
        ApplicationSessionResponse ValidateInterfaceApplicationSession(InterfaceApplicationSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsService" +
            "/ValidateInterfaceApplicationSession", ReplyAction="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/ILibraryMethodsServi" +
            "ce/ValidateInterfaceApplicationSessionResponse")]
        System.Threading.Tasks.Task<ApplicationSessionResponse> ValidateInterfaceApplicationSessionAsync(InterfaceApplicationSessionRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LibraryMethodsServiceClient : System.ServiceModel.ClientBase<ILibraryMethodsService>, ILibraryMethodsService {
        
        public LibraryMethodsServiceClient() {
        }
        
        public LibraryMethodsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LibraryMethodsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LibraryMethodsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LibraryMethodsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.DateTime GlobalServerDate() {
            return base.Channel.GlobalServerDate();
        }
        
        public System.Threading.Tasks.Task<System.DateTime> GlobalServerDateAsync() {
            return base.Channel.GlobalServerDateAsync();
        }
        
        public bool DoesClientAndServerDateMatch(System.DateTime ClientDate) {
            return base.Channel.DoesClientAndServerDateMatch(ClientDate);
        }
        
        public System.Threading.Tasks.Task<bool> DoesClientAndServerDateMatchAsync(System.DateTime ClientDate) {
            return base.Channel.DoesClientAndServerDateMatchAsync(ClientDate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelroRioCreateApplicationSessionResponse ILibraryMethodsService.CreateApplicationSession(PelroRioCreateApplicationSessionRequest request) {
            return base.Channel.CreateApplicationSession(request);
        }
        
        public string CreateApplicationSession(string ApplicationMode, string Arg04_Misc, string Arg05_Misc, string Arg06_Misc, string Arg07_Misc, string Arg08_Misc, string Arg09_Misc, string Arg10_Misc, string Arg11_Misc, string Arg12_Misc, string Arg13_Misc, string FullyQualifiedApplicationPath, string HostIP, string HostName, System.DateTime LaunchedAt, string SessionUserID, string UserSessionToken, out string FailureReason, out bool SuccessFlag) {
            PelroRioCreateApplicationSessionRequest inValue = new PelroRioCreateApplicationSessionRequest();
            inValue.ApplicationMode = ApplicationMode;
            inValue.Arg04_Misc = Arg04_Misc;
            inValue.Arg05_Misc = Arg05_Misc;
            inValue.Arg06_Misc = Arg06_Misc;
            inValue.Arg07_Misc = Arg07_Misc;
            inValue.Arg08_Misc = Arg08_Misc;
            inValue.Arg09_Misc = Arg09_Misc;
            inValue.Arg10_Misc = Arg10_Misc;
            inValue.Arg11_Misc = Arg11_Misc;
            inValue.Arg12_Misc = Arg12_Misc;
            inValue.Arg13_Misc = Arg13_Misc;
            inValue.FullyQualifiedApplicationPath = FullyQualifiedApplicationPath;
            inValue.HostIP = HostIP;
            inValue.HostName = HostName;
            inValue.LaunchedAt = LaunchedAt;
            inValue.SessionUserID = SessionUserID;
            inValue.UserSessionToken = UserSessionToken;
            PelroRioCreateApplicationSessionResponse retVal = ((ILibraryMethodsService)(this)).CreateApplicationSession(inValue);
            FailureReason = retVal.FailureReason;
            SuccessFlag = retVal.SuccessFlag;
            return retVal.ApplicationToken;
        }
        
        public System.Threading.Tasks.Task<PelroRioCreateApplicationSessionResponse> CreateApplicationSessionAsync(PelroRioCreateApplicationSessionRequest request) {
            return base.Channel.CreateApplicationSessionAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ApplicationSessionResponse ILibraryMethodsService.ValidateApplicationSession(ApplicationSessionRequest request) {
            return base.Channel.ValidateApplicationSession(request);
        }
        
        public PelroRioApplicationProfile ValidateApplicationSession(string CommandLine, out string CSVMappedEntityIDs, out string FailureReason, out PelroRioEntityDTO HomeEntity, out string ReceivedApplicationToken, out string ReceivedUserToken, out string SessionUserGroupID, out string SessionUserID, out string SessionUserRole, out bool ValidSession) {
            ApplicationSessionRequest inValue = new ApplicationSessionRequest();
            inValue.CommandLine = CommandLine;
            ApplicationSessionResponse retVal = ((ILibraryMethodsService)(this)).ValidateApplicationSession(inValue);
            CSVMappedEntityIDs = retVal.CSVMappedEntityIDs;
            FailureReason = retVal.FailureReason;
            HomeEntity = retVal.HomeEntity;
            ReceivedApplicationToken = retVal.ReceivedApplicationToken;
            ReceivedUserToken = retVal.ReceivedUserToken;
            SessionUserGroupID = retVal.SessionUserGroupID;
            SessionUserID = retVal.SessionUserID;
            SessionUserRole = retVal.SessionUserRole;
            ValidSession = retVal.ValidSession;
            return retVal.ApplicationProfile;
        }
        
        public System.Threading.Tasks.Task<ApplicationSessionResponse> ValidateApplicationSessionAsync(ApplicationSessionRequest request) {
            return base.Channel.ValidateApplicationSessionAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ApplicationSessionResponse ILibraryMethodsService.ValidateInterfaceApplicationSession(InterfaceApplicationSessionRequest request) {
            return base.Channel.ValidateInterfaceApplicationSession(request);
        }
        
        public PelroRioApplicationProfile ValidateInterfaceApplicationSession(string ApplicationName, string CommandLine, out string CSVMappedEntityIDs, out string FailureReason, out PelroRioEntityDTO HomeEntity, out string ReceivedApplicationToken, out string ReceivedUserToken, out string SessionUserGroupID, out string SessionUserID, out string SessionUserRole, out bool ValidSession) {
            InterfaceApplicationSessionRequest inValue = new InterfaceApplicationSessionRequest();
            inValue.ApplicationName = ApplicationName;
            inValue.CommandLine = CommandLine;
            ApplicationSessionResponse retVal = ((ILibraryMethodsService)(this)).ValidateInterfaceApplicationSession(inValue);
            CSVMappedEntityIDs = retVal.CSVMappedEntityIDs;
            FailureReason = retVal.FailureReason;
            HomeEntity = retVal.HomeEntity;
            ReceivedApplicationToken = retVal.ReceivedApplicationToken;
            ReceivedUserToken = retVal.ReceivedUserToken;
            SessionUserGroupID = retVal.SessionUserGroupID;
            SessionUserID = retVal.SessionUserID;
            SessionUserRole = retVal.SessionUserRole;
            ValidSession = retVal.ValidSession;
            return retVal.ApplicationProfile;
        }
        
        public System.Threading.Tasks.Task<ApplicationSessionResponse> ValidateInterfaceApplicationSessionAsync(InterfaceApplicationSessionRequest request) {
            return base.Channel.ValidateInterfaceApplicationSessionAsync(request);
        }
    }
}
