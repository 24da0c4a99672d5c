/*
 * Defines the serializable request and response shapes exchanged for login-related reports. Each
 * request type (DormantUsersRequest, SignOnReportRequest, ActiveLoginRequest, LoginIDAuditRequest)
 * nests a shared LoginReportReq, which carries the caller's identity, entity scope and date range,
 * and adds its own filters. Every response type except MappedEntitiesResponse pairs an array of
 * row objects in ListData with a CommonReportResp. Every property is a plain get/set over a
 * private field with no validation, so values pass through unchanged and no call order is
 * required.
 */
namespace PelroRio.DataContract.LSS.Reports {
    using System.Runtime.Serialization;
    /// <summary>
    /// DataContractSerializer writes only members marked DataMember. Here every DataMember sits on
    /// a property and sets no Name, so each property name is its wire name, and renaming a property
    /// changes the contract seen by the other side. No Namespace is set either, so the XML
    /// namespace comes from the CLR namespace, and moving these classes changes the contract too.
    /// No Order is set, so members are written alphabetically and the order of declarations here
    /// has no effect on the wire.
    /// </summary>
    [DataContract]
    public class DormantUsersRequest {
        
        /// <summary>
        /// A newly constructed DormantUsersRequest holds null here until a caller assigns it. When
        /// deserializing, the serializer runs no constructors, so a member missing from the message
        /// also stays null.
        /// </summary>
        private PelroRio.DataContract.LSS.Reports.LoginReportReq _LoginRPTRequest;
        
        /// <summary>
        /// Plain int with no range check, so zero and negative counts are accepted and sent as they
        /// are. A message that omits the member reads as 0, which cannot be told apart from an
        /// explicit 0.
        /// </summary>
        private int _InActiveDays;
        
        /// <summary>
        /// Independent of LoginRPTRequest.LoggedInUserID; nothing in this type keeps the two equal.
        /// </summary>
        private string _UserId;
        
        /// <summary>
        /// Held as one string rather than a collection. The contract neither splits it nor checks
        /// it, so its format rests entirely on the code that builds it and the code that reads it.
        /// </summary>
        private string _CSVSelectedEntities;
        
        /// <summary>
        /// This FromDate/ToDate pair is independent of the pair inside LoginRPTRequest, and setting
        /// one pair leaves the other untouched. DateTime is a struct, so an unset or omitted value
        /// is DateTime.MinValue, never null. Nothing checks that FromDate comes before ToDate.
        /// </summary>
        private System.DateTime _FromDate;
        
        private System.DateTime _ToDate;
        
        /// <summary>
        /// Also a single unchecked string, independent of
        /// LoginRPTRequest.LoggedInUserMappedEntitiesCSV.
        /// </summary>
        private string _MappedEntityCSVList;
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.LoginReportReq LoginRPTRequest {
            get {
                return this._LoginRPTRequest;
            }
            set {
                this._LoginRPTRequest = value;
            }
        }
        
        [DataMember]
        public int InActiveDays {
            get {
                return this._InActiveDays;
            }
            set {
                this._InActiveDays = value;
            }
        }
        
        [DataMember]
        public string UserId {
            get {
                return this._UserId;
            }
            set {
                this._UserId = value;
            }
        }
        
        [DataMember]
        public string CSVSelectedEntities {
            get {
                return this._CSVSelectedEntities;
            }
            set {
                this._CSVSelectedEntities = value;
            }
        }
        
        [DataMember]
        public System.DateTime FromDate {
            get {
                return this._FromDate;
            }
            set {
                this._FromDate = value;
            }
        }
        
        [DataMember]
        public System.DateTime ToDate {
            get {
                return this._ToDate;
            }
            set {
                this._ToDate = value;
            }
        }
        
        [DataMember]
        public string MappedEntityCSVList {
            get {
                return this._MappedEntityCSVList;
            }
            set {
                this._MappedEntityCSVList = value;
            }
        }
    }
    
    /// <summary>
    /// Shared criteria block nested by all four request types in this namespace, so adding,
    /// removing or renaming a member here changes each of their contracts at once.
    /// </summary>
    [DataContract]
    public class LoginReportReq {
        
        private string _LoggedInUserID;
        
        /// <summary>
        /// Group and role are free strings. No set of allowed values is enforced, and null arrives
        /// when the member is omitted.
        /// </summary>
        private string _LoggedInUserGroup;
        
        private string _LoggedInUserRole;
        
        /// <summary>
        /// Both entity IDs default to 0 when unset or missing from the message, so a received 0 can
        /// mean either "not sent" or an explicit zero.
        /// </summary>
        private int _LoggedInUserHomeEntityID;
        
        private int _SelectedEntityID;
        
        /// <summary>
        /// Mapped entities travel as one string whose format the contract does not enforce.
        /// </summary>
        private string _LoggedInUserMappedEntitiesCSV;
        
        /// <summary>
        /// Report date range. Nothing orders FromDate against ToDate, and an unset value arrives as
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime _FromDate;
        
        private System.DateTime _ToDate;
        
        [DataMember]
        public string LoggedInUserID {
            get {
                return this._LoggedInUserID;
            }
            set {
                this._LoggedInUserID = value;
            }
        }
        
        [DataMember]
        public string LoggedInUserGroup {
            get {
                return this._LoggedInUserGroup;
            }
            set {
                this._LoggedInUserGroup = value;
            }
        }
        
        [DataMember]
        public string LoggedInUserRole {
            get {
                return this._LoggedInUserRole;
            }
            set {
                this._LoggedInUserRole = value;
            }
        }
        
        [DataMember]
        public int LoggedInUserHomeEntityID {
            get {
                return this._LoggedInUserHomeEntityID;
            }
            set {
                this._LoggedInUserHomeEntityID = value;
            }
        }
        
        [DataMember]
        public int SelectedEntityID {
            get {
                return this._SelectedEntityID;
            }
            set {
                this._SelectedEntityID = value;
            }
        }
        
        [DataMember]
        public string LoggedInUserMappedEntitiesCSV {
            get {
                return this._LoggedInUserMappedEntitiesCSV;
            }
            set {
                this._LoggedInUserMappedEntitiesCSV = value;
            }
        }
        
        [DataMember]
        public System.DateTime FromDate {
            get {
                return this._FromDate;
            }
            set {
                this._FromDate = value;
            }
        }
        
        [DataMember]
        public System.DateTime ToDate {
            get {
                return this._ToDate;
            }
            set {
                this._ToDate = value;
            }
        }
    }
    
    /// <summary>
    /// Adds one boolean filter to the shared criteria. A bool cannot be null, so an omitted
    /// IsSigonOnSuccessful is read as false; there is no third state for "unset".
    /// </summary>
    [DataContract]
    public class SignOnReportRequest {
        
        private PelroRio.DataContract.LSS.Reports.LoginReportReq _LoginRPTRequest;
        
        private bool _IsSigonOnSuccessful;
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.LoginReportReq LoginRPTRequest {
            get {
                return this._LoginRPTRequest;
            }
            set {
                this._LoginRPTRequest = value;
            }
        }
        
        /// <summary>
        /// The wire name is spelled exactly like this property, so any change to its spelling
        /// breaks compatibility with peers that use the current name.
        /// </summary>
        [DataMember]
        public bool IsSigonOnSuccessful {
            get {
                return this._IsSigonOnSuccessful;
            }
            set {
                this._IsSigonOnSuccessful = value;
            }
        }
    }
    
    /// <summary>
    /// Same shape as SignOnReportRequest: the shared criteria plus a bool that reads as false when
    /// omitted.
    /// </summary>
    [DataContract]
    public class ActiveLoginRequest {
        
        private PelroRio.DataContract.LSS.Reports.LoginReportReq _LoginRPTRequest;
        
        private bool _activeFlag;
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.LoginReportReq LoginRPTRequest {
            get {
                return this._LoginRPTRequest;
            }
            set {
                this._LoginRPTRequest = value;
            }
        }
        
        /// <summary>
        /// The lowercase property name is the wire name. XML element names are case-sensitive, so
        /// changing its case to match the other properties changes the contract.
        /// </summary>
        [DataMember]
        public bool activeFlag {
            get {
                return this._activeFlag;
            }
            set {
                this._activeFlag = value;
            }
        }
    }
    
    /// <summary>
    /// Shared criteria plus one free-text selector string.
    /// </summary>
    [DataContract]
    public class LoginIDAuditRequest {
        
        private PelroRio.DataContract.LSS.Reports.LoginReportReq _LoginRPTRequest;
        
        private string _BytimeORlogin;
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.LoginReportReq LoginRPTRequest {
            get {
                return this._LoginRPTRequest;
            }
            set {
                this._LoginRPTRequest = value;
            }
        }
        
        /// <summary>
        /// Unconstrained string: the contract defines no allowed values, so any comparison against
        /// it happens in consuming code. If the member is omitted, it arrives as null.
        /// </summary>
        [DataMember]
        public string BytimeORlogin {
            get {
                return this._BytimeORlogin;
            }
            set {
                this._BytimeORlogin = value;
            }
        }
    }
    
    /// <summary>
    /// A flat code/value pair with no ListData array or CommonReportResp, unlike the other response
    /// types here.
    /// </summary>
    [DataContract]
    public class MappedEntitiesResponse {
        
        /// <summary>
        /// Code and Value are both free strings that may be null. Nothing here requires Code to be
        /// unique across a set of these pairs.
        /// </summary>
        private string _Code;
        
        private string _Value;
        
        [DataMember]
        public string Code {
            get {
                return this._Code;
            }
            set {
                this._Code = value;
            }
        }
        
        [DataMember]
        public string Value {
            get {
                return this._Value;
            }
            set {
                this._Value = value;
            }
        }
    }
    
    /// <summary>
    /// Rows go in ListData beside a CommonReportResp, the same layout the other array-based
    /// responses use. The serializer keeps a null array distinct from a zero-length one, so a
    /// reader has to handle both as "no rows".
    /// </summary>
    [DataContract]
    public class ActiveInActiveUserIDResponse {
        
        private PelroRio.DataContract.LSS.Reports.ActiveInActiveUserID[] _ListData;
        
        /// <summary>
        /// Stays null unless the producer assigns it; the serializer does not create an instance
        /// when one is absent.
        /// </summary>
        private PelroRio.DataContract.LSS.Reports.CommonReportResponse _CommonReportResp;
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.ActiveInActiveUserID[] ListData {
            get {
                return this._ListData;
            }
            set {
                this._ListData = value;
            }
        }
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.CommonReportResponse CommonReportResp {
            get {
                return this._CommonReportResp;
            }
            set {
                this._CommonReportResp = value;
            }
        }
    }
    
    /// <summary>
    /// One row of user ID data. Any string may be null when left unset, and both dates fall back to
    /// DateTime.MinValue.
    /// </summary>
    [DataContract]
    public class ActiveInActiveUserID {
        
        private string _LoginID;
        
        private string _LoginName;
        
        private string _LoginGroup;
        
        private string _LoginGroupDesc;
        
        /// <summary>
        /// DataContractSerializer records each DateTime's Kind. Utc values carry a Z marker, Local
        /// values carry the sender's offset and are read back as local time on the receiver, and
        /// Unspecified values carry neither, so the same instant can display differently on the two
        /// sides.
        /// </summary>
        private System.DateTime _CreatedAt;
        
        /// <summary>
        /// A non-nullable DateTime, so a row without a real value still holds some date,
        /// DateTime.MinValue by default. Code that formats this column has to decide how to show
        /// that value.
        /// </summary>
        private System.DateTime _LastLoginDate;
        
        /// <summary>
        /// Free-text status; no enumeration constrains its values.
        /// </summary>
        private string _Status;
        
        private string _UserId;
        
        private string _ExternalId;
        
        /// <summary>
        /// Phone numbers and e-mail addresses are stored as plain text with no format checks.
        /// </summary>
        private string _PrimaryPhoneNo;
        
        private string _SecondaryPhoneNo;
        
        private string _PrimaryEmail;
        
        private string _SecondaryEmail;
        
        private string _LoginADDomain;
        
        [DataMember]
        public string LoginID {
            get {
                return this._LoginID;
            }
            set {
                this._LoginID = value;
            }
        }
        
        [DataMember]
        public string LoginName {
            get {
                return this._LoginName;
            }
            set {
                this._LoginName = value;
            }
        }
        
        [DataMember]
        public string LoginGroup {
            get {
                return this._LoginGroup;
            }
            set {
                this._LoginGroup = value;
            }
        }
        
        [DataMember]
        public string LoginGroupDesc {
            get {
                return this._LoginGroupDesc;
            }
            set {
                this._LoginGroupDesc = value;
            }
        }
        
        [DataMember]
        public System.DateTime CreatedAt {
            get {
                return this._CreatedAt;
            }
            set {
                this._CreatedAt = value;
            }
        }
        
        [DataMember]
        public System.DateTime LastLoginDate {
            get {
                return this._LastLoginDate;
            }
            set {
                this._LastLoginDate = value;
            }
        }
        
        [DataMember]
        public string Status {
            get {
                return this._Status;
            }
            set {
                this._Status = value;
            }
        }
        
        [DataMember]
        public string UserId {
            get {
                return this._UserId;
            }
            set {
                this._UserId = value;
            }
        }
        
        [DataMember]
        public string ExternalId {
            get {
                return this._ExternalId;
            }
            set {
                this._ExternalId = value;
            }
        }
        
        [DataMember]
        public string PrimaryPhoneNo {
            get {
                return this._PrimaryPhoneNo;
            }
            set {
                this._PrimaryPhoneNo = value;
            }
        }
        
        [DataMember]
        public string SecondaryPhoneNo {
            get {
                return this._SecondaryPhoneNo;
            }
            set {
                this._SecondaryPhoneNo = value;
            }
        }
        
        [DataMember]
        public string PrimaryEmail {
            get {
                return this._PrimaryEmail;
            }
            set {
                this._PrimaryEmail = value;
            }
        }
        
        [DataMember]
        public string SecondaryEmail {
            get {
                return this._SecondaryEmail;
            }
            set {
                this._SecondaryEmail = value;
            }
        }
        
        [DataMember]
        public string LoginADDomain {
            get {
                return this._LoginADDomain;
            }
            set {
                this._LoginADDomain = value;
            }
        }
    }
    
    /// <summary>
    /// Same pairing as the other responses: PasswordAuditTrail rows in ListData beside a
    /// CommonReportResp.
    /// </summary>
    [DataContract]
    public class PasswordAuditTrailResponse {
        
        private PelroRio.DataContract.LSS.Reports.PasswordAuditTrail[] _ListData;
        
        private PelroRio.DataContract.LSS.Reports.CommonReportResponse _CommonReportResp;
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.PasswordAuditTrail[] ListData {
            get {
                return this._ListData;
            }
            set {
                this._ListData = value;
            }
        }
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.CommonReportResponse CommonReportResp {
            get {
                return this._CommonReportResp;
            }
            set {
                this._CommonReportResp = value;
            }
        }
    }
    
    /// <summary>
    /// One audit row. The three int fields are plain numbers, and nothing here links them to one
    /// another or to other rows.
    /// </summary>
    [DataContract]
    public class PasswordAuditTrail {
        
        private string _LoginGroup;
        
        private string _LoginID;
        
        private System.DateTime _AuditActionAt;
        
        private string _AuditActionBy;
        
        /// <summary>
        /// AuditSequenceNo, OldAuditID and NewAuditID default to 0 when missing. Nothing requires
        /// sequence numbers to be unique or sorted within ListData.
        /// </summary>
        private int _AuditSequenceNo;
        
        private int _OldAuditID;
        
        private int _NewAuditID;
        
        [DataMember]
        public string LoginGroup {
            get {
                return this._LoginGroup;
            }
            set {
                this._LoginGroup = value;
            }
        }
        
        [DataMember]
        public string LoginID {
            get {
                return this._LoginID;
            }
            set {
                this._LoginID = value;
            }
        }
        
        [DataMember]
        public System.DateTime AuditActionAt {
            get {
                return this._AuditActionAt;
            }
            set {
                this._AuditActionAt = value;
            }
        }
        
        [DataMember]
        public string AuditActionBy {
            get {
                return this._AuditActionBy;
            }
            set {
                this._AuditActionBy = value;
            }
        }
        
        [DataMember]
        public int AuditSequenceNo {
            get {
                return this._AuditSequenceNo;
            }
            set {
                this._AuditSequenceNo = value;
            }
        }
        
        [DataMember]
        public int OldAuditID {
            get {
                return this._OldAuditID;
            }
            set {
                this._OldAuditID = value;
            }
        }
        
        [DataMember]
        public int NewAuditID {
            get {
                return this._NewAuditID;
            }
            set {
                this._NewAuditID = value;
            }
        }
    }
    
    /// <summary>
    /// Carries SignOnOff rows in ListData beside a CommonReportResp.
    /// </summary>
    [DataContract]
    public class SignOnOffResponse {
        
        private PelroRio.DataContract.LSS.Reports.SignOnOff[] _ListData;
        
        private PelroRio.DataContract.LSS.Reports.CommonReportResponse _CommonReportResp;
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.SignOnOff[] ListData {
            get {
                return this._ListData;
            }
            set {
                this._ListData = value;
            }
        }
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.CommonReportResponse CommonReportResp {
            get {
                return this._CommonReportResp;
            }
            set {
                this._CommonReportResp = value;
            }
        }
    }
    
    /// <summary>
    /// One sign-on or sign-off event row. Action, LoginStatus and GroupID are free-text strings
    /// rather than enumerations or numbers.
    /// </summary>
    [DataContract]
    public class SignOnOff {
        
        private string _LoginID;
        
        private string _LoginName;
        
        private string _SystemName;
        
        private string _ExternalID;
        
        private string _EntityName;
        
        private string _GroupID;
        
        private string _UserGroupName;
        
        private string _LoginStatus;
        
        /// <summary>
        /// The event time follows the same DateTime Kind rules as the other dates here; an unset
        /// value reads as DateTime.MinValue.
        /// </summary>
        private System.DateTime _ActionDateTime;
        
        private string _Action;
        
        /// <summary>
        /// Plain int that is 0 when absent; no range is enforced.
        /// </summary>
        private int _Attempt;
        
        /// <summary>
        /// Kept as text rather than a parsed address type, so IPv4 text, IPv6 text or any other
        /// string passes through unparsed.
        /// </summary>
        private string _IPAddress;
        
        [DataMember]
        public string LoginID {
            get {
                return this._LoginID;
            }
            set {
                this._LoginID = value;
            }
        }
        
        [DataMember]
        public string LoginName {
            get {
                return this._LoginName;
            }
            set {
                this._LoginName = value;
            }
        }
        
        [DataMember]
        public string SystemName {
            get {
                return this._SystemName;
            }
            set {
                this._SystemName = value;
            }
        }
        
        [DataMember]
        public string ExternalID {
            get {
                return this._ExternalID;
            }
            set {
                this._ExternalID = value;
            }
        }
        
        [DataMember]
        public string EntityName {
            get {
                return this._EntityName;
            }
            set {
                this._EntityName = value;
            }
        }
        
        [DataMember]
        public string GroupID {
            get {
                return this._GroupID;
            }
            set {
                this._GroupID = value;
            }
        }
        
        [DataMember]
        public string UserGroupName {
            get {
                return this._UserGroupName;
            }
            set {
                this._UserGroupName = value;
            }
        }
        
        [DataMember]
        public string LoginStatus {
            get {
                return this._LoginStatus;
            }
            set {
                this._LoginStatus = value;
            }
        }
        
        [DataMember]
        public System.DateTime ActionDateTime {
            get {
                return this._ActionDateTime;
            }
            set {
                this._ActionDateTime = value;
            }
        }
        
        [DataMember]
        public string Action {
            get {
                return this._Action;
            }
            set {
                this._Action = value;
            }
        }
        
        [DataMember]
        public int Attempt {
            get {
                return this._Attempt;
            }
            set {
                this._Attempt = value;
            }
        }
        
        [DataMember]
        public string IPAddress {
            get {
                return this._IPAddress;
            }
            set {
                this._IPAddress = value;
            }
        }
    }
    
    /// <summary>
    /// Pairs UserDorminantIds rows with a CommonReportResp. The type name is also the data contract
    /// name, so its exact spelling is part of the wire format.
    /// </summary>
    [DataContract]
    public class UserDorminantIdsResponse {
        
        private PelroRio.DataContract.LSS.Reports.UserDorminantIds[] _ListData;
        
        private PelroRio.DataContract.LSS.Reports.CommonReportResponse _CommonReportResp;
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.UserDorminantIds[] ListData {
            get {
                return this._ListData;
            }
            set {
                this._ListData = value;
            }
        }
        
        [DataMember]
        public PelroRio.DataContract.LSS.Reports.CommonReportResponse CommonReportResp {
            get {
                return this._CommonReportResp;
            }
            set {
                this._CommonReportResp = value;
            }
        }
    }
    
    /// <summary>
    /// Row type with fewer contact fields than ActiveInActiveUserID, plus CurrLoginName and
    /// CurrPeriod.
    /// </summary>
    [DataContract]
    public class UserDorminantIds {
        
        private string _LoginID;
        
        private string _LoginName;
        
        private string _Group;
        
        private string _UserRole;
        
        /// <summary>
        /// Both dates are non-nullable and follow the same Kind rules. An unset date reads as
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime _CreatedAt;
        
        private System.DateTime _LastLoginDate;
        
        private string _CurrLoginName;
        
        /// <summary>
        /// A string rather than a date or number, so the format of the period is set by whatever
        /// code fills it in.
        /// </summary>
        private string _CurrPeriod;
        
        [DataMember]
        public string LoginID {
            get {
                return this._LoginID;
            }
            set {
                this._LoginID = value;
            }
        }
        
        [DataMember]
        public string LoginName {
            get {
                return this._LoginName;
            }
            set {
                this._LoginName = value;
            }
        }
        
        [DataMember]
        public string Group {
            get {
                return this._Group;
            }
            set {
                this._Group = value;
            }
        }
        
        [DataMember]
        public string UserRole {
            get {
                return this._UserRole;
            }
            set {
                this._UserRole = value;
            }
        }
        
        [DataMember]
        public System.DateTime CreatedAt {
            get {
                return this._CreatedAt;
            }
            set {
                this._CreatedAt = value;
            }
        }
        
        [DataMember]
        public System.DateTime LastLoginDate {
            get {
                return this._LastLoginDate;
            }
            set {
                this._LastLoginDate = value;
            }
        }
        
        [DataMember]
        public string CurrLoginName {
            get {
                return this._CurrLoginName;
            }
            set {
                this._CurrLoginName = value;
            }
        }
        
        [DataMember]
        public string CurrPeriod {
            get {
                return this._CurrPeriod;
            }
            set {
                this._CurrPeriod = value;
            }
        }
    }
}
