namespace PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationProfile/")]
    [System.Xml.Serialization.XmlRootAttribute("ApplicationProfile", Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
    public class PelroRioApplicationProfile {
        
        private string applicationModeField;
        
        private string arg04_MiscField;
        
        private string arg05_MiscField;
        
        private string arg06_MiscField;
        
        private string arg07_MiscField;
        
        private string arg08_MiscField;
        
        private string arg09_MiscField;
        
        private string arg10_MiscField;
        
        private string arg11_MiscField;
        
        private string arg12_MiscField;
        
        private string arg13_MiscField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ApplicationMode {
            get {
                return this.applicationModeField;
            }
            set {
                this.applicationModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Arg04_Misc {
            get {
                return this.arg04_MiscField;
            }
            set {
                this.arg04_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Arg05_Misc {
            get {
                return this.arg05_MiscField;
            }
            set {
                this.arg05_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Arg06_Misc {
            get {
                return this.arg06_MiscField;
            }
            set {
                this.arg06_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Arg07_Misc {
            get {
                return this.arg07_MiscField;
            }
            set {
                this.arg07_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Arg08_Misc {
            get {
                return this.arg08_MiscField;
            }
            set {
                this.arg08_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Arg09_Misc {
            get {
                return this.arg09_MiscField;
            }
            set {
                this.arg09_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Arg10_Misc {
            get {
                return this.arg10_MiscField;
            }
            set {
                this.arg10_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Arg11_Misc {
            get {
                return this.arg11_MiscField;
            }
            set {
                this.arg11_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Arg12_Misc {
            get {
                return this.arg12_MiscField;
            }
            set {
                this.arg12_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Arg13_Misc {
            get {
                return this.arg13_MiscField;
            }
            set {
                this.arg13_MiscField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioEntityDTO/")]
    [System.Xml.Serialization.XmlRootAttribute("HomeEntity", Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
    public class PelroRioEntityDTO {
        
        private string entityCodeField;
        
        private long entityIDField;

        private bool entityIDFieldSpecified;

        private string entityNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EntityCode {
            get {
                return this.entityCodeField;
            }
            set {
                this.entityCodeField = value;
            }
        }
        
        /// <remarks/>
        public long EntityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntityIDSpecified {
            get {
                return this.entityIDFieldSpecified;
            }
            set {
                this.entityIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EntityName {
            get {
                return this.entityNameField;
            }
            set {
                this.entityNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/DataContracts/LSS/2015/09/15/ApplicationSessionRequest/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/LSS/2015/09/15/ApplicationSessionRequest/", IsNullable=false)]
    public class ApplicationSessionRequest {
        
        private string commandLineField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string CommandLine {
            get {
                return this.commandLineField;
            }
            set {
                this.commandLineField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioCreateApplicationSessionRespons" +
        "e/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioCreateApplicationSessionRespons" +
        "e/", IsNullable=false)]
    public class PelroRioCreateApplicationSessionResponse {
        
        private string applicationTokenField;
        
        private string failureReasonField;
        
        private bool successFlagField;

        private bool successFlagFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string ApplicationToken {
            get {
                return this.applicationTokenField;
            }
            set {
                this.applicationTokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string FailureReason {
            get {
                return this.failureReasonField;
            }
            set {
                this.failureReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
        public bool SuccessFlag {
            get {
                return this.successFlagField;
            }
            set {
                this.successFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SuccessFlagSpecified {
            get {
                return this.successFlagFieldSpecified;
            }
            set {
                this.successFlagFieldSpecified = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/ApplicationSessionResponse/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/ApplicationSessionResponse/", IsNullable=false)]
    public class ApplicationSessionResponse {
        
        private PelroRioApplicationProfile applicationProfileField;
        
        private string cSVMappedEntityIDsField;
        
        private string failureReasonField;
        
        private PelroRioEntityDTO homeEntityField;
        
        private string receivedApplicationTokenField;
        
        private string receivedUserTokenField;
        
        private string sessionUserGroupIDField;
        
        private string sessionUserIDField;
        
        private string sessionUserRoleField;
        
        private bool validSessionField;

        private bool validSessionFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public PelroRioApplicationProfile ApplicationProfile {
            get {
                return this.applicationProfileField;
            }
            set {
                this.applicationProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string CSVMappedEntityIDs {
            get {
                return this.cSVMappedEntityIDsField;
            }
            set {
                this.cSVMappedEntityIDsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string FailureReason {
            get {
                return this.failureReasonField;
            }
            set {
                this.failureReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public PelroRioEntityDTO HomeEntity {
            get {
                return this.homeEntityField;
            }
            set {
                this.homeEntityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string ReceivedApplicationToken {
            get {
                return this.receivedApplicationTokenField;
            }
            set {
                this.receivedApplicationTokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string ReceivedUserToken {
            get {
                return this.receivedUserTokenField;
            }
            set {
                this.receivedUserTokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string SessionUserGroupID {
            get {
                return this.sessionUserGroupIDField;
            }
            set {
                this.sessionUserGroupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string SessionUserID {
            get {
                return this.sessionUserIDField;
            }
            set {
                this.sessionUserIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string SessionUserRole {
            get {
                return this.sessionUserRoleField;
            }
            set {
                this.sessionUserRoleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
        public bool ValidSession {
            get {
                return this.validSessionField;
            }
            set {
                this.validSessionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidSessionSpecified {
            get {
                return this.validSessionFieldSpecified;
            }
            set {
                this.validSessionFieldSpecified = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioCreateApplicationSessionReque" +
        "st/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioCreateApplicationSessionReque" +
        "st/", IsNullable=false)]
    public class PelroRioCreateApplicationSessionRequest {
        
        private string applicationModeField;
        
        private string arg04_MiscField;
        
        private string arg05_MiscField;
        
        private string arg06_MiscField;
        
        private string arg07_MiscField;
        
        private string arg08_MiscField;
        
        private string arg09_MiscField;
        
        private string arg10_MiscField;
        
        private string arg11_MiscField;
        
        private string arg12_MiscField;
        
        private string arg13_MiscField;
        
        private string fullyQualifiedApplicationPathField;
        
        private string hostIPField;
        
        private string hostNameField;
        
        private System.DateTime launchedAtField;

        private bool launchedAtFieldSpecified;

        private string sessionUserIDField;
        
        private string userSessionTokenField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string ApplicationMode {
            get {
                return this.applicationModeField;
            }
            set {
                this.applicationModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string Arg04_Misc {
            get {
                return this.arg04_MiscField;
            }
            set {
                this.arg04_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string Arg05_Misc {
            get {
                return this.arg05_MiscField;
            }
            set {
                this.arg05_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string Arg06_Misc {
            get {
                return this.arg06_MiscField;
            }
            set {
                this.arg06_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string Arg07_Misc {
            get {
                return this.arg07_MiscField;
            }
            set {
                this.arg07_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string Arg08_Misc {
            get {
                return this.arg08_MiscField;
            }
            set {
                this.arg08_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string Arg09_Misc {
            get {
                return this.arg09_MiscField;
            }
            set {
                this.arg09_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string Arg10_Misc {
            get {
                return this.arg10_MiscField;
            }
            set {
                this.arg10_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string Arg11_Misc {
            get {
                return this.arg11_MiscField;
            }
            set {
                this.arg11_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string Arg12_Misc {
            get {
                return this.arg12_MiscField;
            }
            set {
                this.arg12_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string Arg13_Misc {
            get {
                return this.arg13_MiscField;
            }
            set {
                this.arg13_MiscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string FullyQualifiedApplicationPath {
            get {
                return this.fullyQualifiedApplicationPathField;
            }
            set {
                this.fullyQualifiedApplicationPathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string HostIP {
            get {
                return this.hostIPField;
            }
            set {
                this.hostIPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
        public System.DateTime LaunchedAt {
            get {
                return this.launchedAtField;
            }
            set {
                this.launchedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaunchedAtSpecified {
            get {
                return this.launchedAtFieldSpecified;
            }
            set {
                this.launchedAtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string SessionUserID {
            get {
                return this.sessionUserIDField;
            }
            set {
                this.sessionUserIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string UserSessionToken {
            get {
                return this.userSessionTokenField;
            }
            set {
                this.userSessionTokenField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute("DB_Availability", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class DB_Availability {
        
        private string nameField;
        
        private string state_descField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string state_desc {
            get {
                return this.state_descField;
            }
            set {
                this.state_descField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute("OrphanUsers", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class OrphanUsers {
        
        private string databaseNameField;
        
        private string typeDescField;
        
        private string userNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseName {
            get {
                return this.databaseNameField;
            }
            set {
                this.databaseNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TypeDesc {
            get {
                return this.typeDescField;
            }
            set {
                this.typeDescField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute("DBWiseCPU_Activity", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class DBWiseCPU_Activity {
        
        private float cPUTimeAsMSField;

        private bool cPUTimeAsMSFieldSpecified;

        private float cPU_Time_In_PercentageField;

        private bool cPU_Time_In_PercentageFieldSpecified;

        private string databaseField;
        
        /// <remarks/>
        public float CPUTimeAsMS {
            get {
                return this.cPUTimeAsMSField;
            }
            set {
                this.cPUTimeAsMSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CPUTimeAsMSSpecified {
            get {
                return this.cPUTimeAsMSFieldSpecified;
            }
            set {
                this.cPUTimeAsMSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float CPU_Time_In_Percentage {
            get {
                return this.cPU_Time_In_PercentageField;
            }
            set {
                this.cPU_Time_In_PercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CPU_Time_In_PercentageSpecified {
            get {
                return this.cPU_Time_In_PercentageFieldSpecified;
            }
            set {
                this.cPU_Time_In_PercentageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Database {
            get {
                return this.databaseField;
            }
            set {
                this.databaseField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Check_FragmentationResponse {
        
        private GetData_Fragmentation check_FragmentationResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GetData_Fragmentation Check_FragmentationResult {
            get {
                return this.check_FragmentationResultField;
            }
            set {
                this.check_FragmentationResultField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute("GetData_Fragmentation", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class GetData_Fragmentation {
        
        private DBWiseFragmentation[] oDBWiseFragmentationField;
        
        private Fragmentation[] oFragmentationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public DBWiseFragmentation[] oDBWiseFragmentation {
            get {
                return this.oDBWiseFragmentationField;
            }
            set {
                this.oDBWiseFragmentationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Fragmentation[] oFragmentation {
            get {
                return this.oFragmentationField;
            }
            set {
                this.oFragmentationField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract")]
    [System.Xml.Serialization.XmlRootAttribute("DBWiseFragmentation", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.MDI.DataContract", IsNullable=true)]
    public class DBWiseFragmentation {
        
        private string databaseNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseName {
            get {
                return this.databaseNameField;
            }
            set {
                this.databaseNameField = value;
            }
        }
    }
}
