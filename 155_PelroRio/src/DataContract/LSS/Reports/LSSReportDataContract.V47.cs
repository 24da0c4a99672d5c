/*
 * Defines the serializable request and response shapes for a set of user, status and entity
 * reports exchanged through data contract serialization. Each response type pairs an array of row
 * objects with a CommonReportResponse, so a reader takes the rows from the array member and the
 * shared report outcome from the second member. The request types LSSReportReq, AuditReportRequest
 * and ApplicationProfileRequest carry the caller's login, role, group and entity selection, and
 * the first two also carry a ReportMode and a date range. Every property simply reads or writes
 * its backing field with no checks, conversion or computed values. Any validation, defaulting or
 * derivation therefore belongs to the code that fills or reads these objects.
 */
namespace PelroRio.DataContract.LSS.Reports
{
    using System;
    using Microsoft.VisualBasic;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response wrapper for UserIDByTimeAndLogin rows. Under DataContractAttribute only members
    /// marked DataMemberAttribute are serialized, and with no Name given each travels under its
    /// property name, so renaming ListData or CommonReportResp changes the wire contract for every
    /// peer built against the old names.
    /// </summary>
    [DataContractAttribute()]
    public class UserIDByTimeAndLoginResponse
    {
        /// <summary>
        /// The setter stores the array reference it receives, so changes a caller makes to that
        /// array after assigning it are what later gets serialized. On a received message the array
        /// is null when the element is absent, and empty when the element is present with no rows;
        /// readers must handle both.
        /// </summary>
        private UserIDByTimeAndLogin[] _ListData;
        
        private CommonReportResponse _CommonReportResp;
        
        /// <summary>
        /// DataContractSerializer does not run constructors when it deserializes, so any setup
        /// placed in this or the other empty constructors would apply only to objects built in
        /// code, never to objects received over the wire.
        /// </summary>
        public UserIDByTimeAndLoginResponse()
        {
        }
        
        [DataMemberAttribute()]
        public UserIDByTimeAndLogin[] ListData
        {
            get
            {
                return this._ListData;
            }
            set
            {
                this._ListData = value;
            }
        }
        
        [DataMemberAttribute()]
        public CommonReportResponse CommonReportResp
        {
            get
            {
                return this._CommonReportResp;
            }
            set
            {
                this._CommonReportResp = value;
            }
        }
    }
    
    /// <summary>
    /// One row of the time-and-login report: an update timestamp with the user who made the update,
    /// an ACTION value, the login's ID, name and group, its creation time and a CurrPeriod text.
    /// </summary>
    [DataContractAttribute()]
    public class UserIDByTimeAndLogin
    {
        /// <summary>
        /// DateTime is a value type, so when this element is missing from a message the property
        /// comes back as DateTime.MinValue rather than null, and the contract cannot tell a missing
        /// timestamp from a real MinValue.
        /// </summary>
        private System.DateTime _UpdateDateTime;

        private string _UpdatedBy;

        /// <summary>
        /// Serialized under the element name ACTION exactly as spelled, since the contract name is
        /// taken from the property name; its allowed values are not restricted here.
        /// </summary>
        private string _ACTION;

        private string _LoginID;

        private string _LoginName;

        private string _Group;

        private System.DateTime _CreatedAt;

        /// <summary>
        /// Kept as plain text; nothing in this class parses or checks the period format.
        /// </summary>
        private string _CurrPeriod;
        /// <summary>
        /// Backs UpdatedDateTime, a separate value from UpdateDateTime above; neither setter
        /// touches the other field, so the two can hold different times.
        /// </summary>
        private System.DateTime _UpdatedDateTime;

        public UserIDByTimeAndLogin()
        {
        }

        [DataMemberAttribute()]
        public System.DateTime UpdateDateTime
        {
            get
            {
                return this._UpdateDateTime;
            }
            set
            {
                this._UpdateDateTime = value;
            }
        }

        [DataMemberAttribute()]
        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this._UpdatedBy = value;
            }
        }

        [DataMemberAttribute()]
        public string ACTION
        {
            get
            {
                return this._ACTION;
            }
            set
            {
                this._ACTION = value;
            }
        }

        [DataMemberAttribute()]
        public string LoginID
        {
            get
            {
                return this._LoginID;
            }
            set
            {
                this._LoginID = value;
            }
        }

        [DataMemberAttribute()]
        public string LoginName
        {
            get
            {
                return this._LoginName;
            }
            set
            {
                this._LoginName = value;
            }
        }

        [DataMemberAttribute()]
        public string Group
        {
            get
            {
                return this._Group;
            }
            set
            {
                this._Group = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime CreatedAt
        {
            get
            {
                return this._CreatedAt;
            }
            set
            {
                this._CreatedAt = value;
            }
        }

        [DataMemberAttribute()]
        public string CurrPeriod
        {
            get
            {
                return this._CurrPeriod;
            }
            set
            {
                this._CurrPeriod = value;
            }
        }

        /// <summary>
        /// This property has no DataMemberAttribute, so under the class's DataContractAttribute it
        /// is not serialized: a value set by the sender is not transmitted and the receiver sees
        /// DateTime.MinValue. Adding the attribute would add a new element to the wire format that
        /// every peer would then see.
        /// </summary>
        public System.DateTime UpdatedDateTime
        {
            get
            {
                return this._UpdatedDateTime;
            }
            set
            {
                this._UpdatedDateTime = value;
            }
        }
    }
    
    /// <summary>
    /// Response wrapper for UserIDGroupByBranch rows, with the same ListData plus CommonReportResp
    /// layout and null-versus-empty rules as the other ListData responses here.
    /// </summary>
    [DataContractAttribute()]
    public class UserIDGroupByBranchResponse
    {
        private UserIDGroupByBranch[] _ListData;
        
        private CommonReportResponse _CommonReportResp;
        
        public UserIDGroupByBranchResponse()
        {
        }
        
        [DataMemberAttribute()]
        public UserIDGroupByBranch[] ListData
        {
            get
            {
                return this._ListData;
            }
            set
            {
                this._ListData = value;
            }
        }
        
        [DataMemberAttribute()]
        public CommonReportResponse CommonReportResp
        {
            get
            {
                return this._CommonReportResp;
            }
            set
            {
                this._CommonReportResp = value;
            }
        }
    }
    
    /// <summary>
    /// One row of the login-by-group report: login ID and name, the group code with its
    /// description, creation time, last login time and a BookName text.
    /// </summary>
    [DataContractAttribute()]
    public class UserIDGroupByBranch
    {
        private string _LoginID;
        
        private string _LoginName;
        
        /// <summary>
        /// LoginGroup and LoginGroupDesc travel independently; nothing here keeps the description
        /// consistent with the group code.
        /// </summary>
        private string _LoginGroup;
        
        private string _LoginGroupDesc;
        
        private System.DateTime _CreatedAt;
        
        /// <summary>
        /// Missing from a message, this deserializes to DateTime.MinValue, so a login that has
        /// never signed in and a sender that omitted the value look the same to the receiver.
        /// </summary>
        private System.DateTime _LastLoginDate;
        
        private string _BookName;
        
        public UserIDGroupByBranch()
        {
        }
        
        [DataMemberAttribute()]
        public string LoginID
        {
            get
            {
                return this._LoginID;
            }
            set
            {
                this._LoginID = value;
            }
        }
        
        [DataMemberAttribute()]
        public string LoginName
        {
            get
            {
                return this._LoginName;
            }
            set
            {
                this._LoginName = value;
            }
        }
        
        [DataMemberAttribute()]
        public string LoginGroup
        {
            get
            {
                return this._LoginGroup;
            }
            set
            {
                this._LoginGroup = value;
            }
        }
        
        [DataMemberAttribute()]
        public string LoginGroupDesc
        {
            get
            {
                return this._LoginGroupDesc;
            }
            set
            {
                this._LoginGroupDesc = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.DateTime CreatedAt
        {
            get
            {
                return this._CreatedAt;
            }
            set
            {
                this._CreatedAt = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.DateTime LastLoginDate
        {
            get
            {
                return this._LastLoginDate;
            }
            set
            {
                this._LastLoginDate = value;
            }
        }
        
        [DataMemberAttribute()]
        public string BookName
        {
            get
            {
                return this._BookName;
            }
            set
            {
                this._BookName = value;
            }
        }
    }
    
    /// <summary>
    /// Response wrapper for UserStatus rows.
    /// </summary>
    [DataContractAttribute()]
    public class UserStatusResponse
    {
        private UserStatus[] _ListData;
        
        private CommonReportResponse _CommonReportResp;
        
        public UserStatusResponse()
        {
        }
        
        [DataMemberAttribute()]
        public UserStatus[] ListData
        {
            get
            {
                return this._ListData;
            }
            set
            {
                this._ListData = value;
            }
        }
        
        [DataMemberAttribute()]
        public CommonReportResponse CommonReportResp
        {
            get
            {
                return this._CommonReportResp;
            }
            set
            {
                this._CommonReportResp = value;
            }
        }
    }
    
    /// <summary>
    /// One row of the user status report. Its property names use underscores, such as Login_ID and
    /// Login_Name, and these are the element names on the wire, so they differ from the LoginID and
    /// LoginName spellings used by other row types in this namespace; any mapping between those
    /// types must match each spelling exactly.
    /// </summary>
    [DataContractAttribute()]
    public class UserStatus
    {
        private string _Login_ID;
        
        private string _Login_Name;
        
        private string _LoginGroup;
        
        /// <summary>
        /// Login_Status and Activated are both free strings; no set of allowed values is enforced,
        /// so case and wording are whatever the sender supplies.
        /// </summary>
        private string _Login_Status;
        
        private string _Activated;
        
        public UserStatus()
        {
        }
        
        [DataMemberAttribute()]
        public string Login_ID
        {
            get
            {
                return this._Login_ID;
            }
            set
            {
                this._Login_ID = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Login_Name
        {
            get
            {
                return this._Login_Name;
            }
            set
            {
                this._Login_Name = value;
            }
        }
        
        [DataMemberAttribute()]
        public string LoginGroup
        {
            get
            {
                return this._LoginGroup;
            }
            set
            {
                this._LoginGroup = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Login_Status
        {
            get
            {
                return this._Login_Status;
            }
            set
            {
                this._Login_Status = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Activated
        {
            get
            {
                return this._Activated;
            }
            set
            {
                this._Activated = value;
            }
        }
    }
    
    /// <summary>
    /// Response wrapper for StatusMaster rows, which pair each status code with its description.
    /// </summary>
    [DataContractAttribute()]
    public class StatusMasterResponse
    {
        private StatusMaster[] _ListData;
        
        private CommonReportResponse _CommonReportResp;
        
        public StatusMasterResponse()
        {
        }
        
        [DataMemberAttribute()]
        public StatusMaster[] ListData
        {
            get
            {
                return this._ListData;
            }
            set
            {
                this._ListData = value;
            }
        }
        
        [DataMemberAttribute()]
        public CommonReportResponse CommonReportResp
        {
            get
            {
                return this._CommonReportResp;
            }
            set
            {
                this._CommonReportResp = value;
            }
        }
    }
    
    /// <summary>
    /// A code-and-description pair. Nothing here enforces that Status_Code values are unique or
    /// non-empty, so duplicates in the array are passed through as received and a lookup by code
    /// must decide which entry wins.
    /// </summary>
    [DataContractAttribute()]
    public class StatusMaster
    {
        private string _Status_Code;
        
        private string _Status_Description;
        
        public StatusMaster()
        {
        }
        
        [DataMemberAttribute()]
        public string Status_Code
        {
            get
            {
                return this._Status_Code;
            }
            set
            {
                this._Status_Code = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Status_Description
        {
            get
            {
                return this._Status_Description;
            }
            set
            {
                this._Status_Description = value;
            }
        }
    }
    
    /// <summary>
    /// Response wrapper for DormantUsers rows. Unlike most responses here, the rows sit under
    /// DormantListData rather than ListData, so client code that looks for a ListData member by
    /// name will not find them.
    /// </summary>
    [DataContractAttribute()]
    public class DormantUsersResponse
    {
        private DormantUsers[] _DormantListData;
        
        private CommonReportResponse _CommonReportResp;
        
        public DormantUsersResponse()
        {
        }
        
        [DataMemberAttribute()]
        public DormantUsers[] DormantListData
        {
            get
            {
                return this._DormantListData;
            }
            set
            {
                this._DormantListData = value;
            }
        }
        
        [DataMemberAttribute()]
        public CommonReportResponse CommonReportResp
        {
            get
            {
                return this._CommonReportResp;
            }
            set
            {
                this._CommonReportResp = value;
            }
        }
    }
    
    /// <summary>
    /// One row of the dormant users report: login identity, group ID and group name, role, last
    /// login time, a count of inactive days and the creation time.
    /// </summary>
    [DataContractAttribute()]
    public class DormantUsers
    {
        private string _LoginID;

        private string _LoginName;

        /// <summary>
        /// GroupID and Group are separate strings with no link enforced between them.
        /// </summary>
        private string _GroupID;

        private string _Group;

        private string _UserRole;

        private System.DateTime _LastLoginDate;

        /// <summary>
        /// Stored exactly as supplied, not computed from LastLoginDate here, so a sender can send a
        /// count that disagrees with the dates. Being an int, it deserializes to 0 when absent,
        /// which a reader cannot tell from a true count of zero.
        /// </summary>
        private int _InactiveDays;

        /// <summary>
        /// Missing from a message, this deserializes to DateTime.MinValue.
        /// </summary>
        private System.DateTime _CreatedAt;
        public DormantUsers()
        {
        }

        [DataMemberAttribute()]
        public string LoginID
        {
            get
            {
                return this._LoginID;
            }
            set
            {
                this._LoginID = value;
            }
        }

        [DataMemberAttribute()]
        public string LoginName
        {
            get
            {
                return this._LoginName;
            }
            set
            {
                this._LoginName = value;
            }
        }

        [DataMemberAttribute()]
        public string GroupID
        {
            get
            {
                return this._GroupID;
            }
            set
            {
                this._GroupID = value;
            }
        }

        [DataMemberAttribute()]
        public string Group
        {
            get
            {
                return this._Group;
            }
            set
            {
                this._Group = value;
            }
        }

        [DataMemberAttribute()]
        public string UserRole
        {
            get
            {
                return this._UserRole;
            }
            set
            {
                this._UserRole = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime LastLoginDate
        {
            get
            {
                return this._LastLoginDate;
            }
            set
            {
                this._LastLoginDate = value;
            }
        }

        [DataMemberAttribute()]
        public int InactiveDays
        {
            get
            {
                return this._InactiveDays;
            }
            set
            {
                this._InactiveDays = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime CreatedAt
        {
            get
            {
                return this._CreatedAt;
            }
            set
            {
                this._CreatedAt = value;
            }
        }
    }
    
    /// <summary>
    /// Response wrapper for EntityDDL rows. The rows are carried under EntityListData, again not
    /// ListData, which matters for any code that reads responses by member name.
    /// </summary>
    [DataContractAttribute()]
    public class EntityDDLResponse
    {
        private EntityDDL[] _EntityListData;
        
        private CommonReportResponse _CommonReportResp;
        
        public EntityDDLResponse()
        {
        }
        
        [DataMemberAttribute()]
        public EntityDDL[] EntityListData
        {
            get
            {
                return this._EntityListData;
            }
            set
            {
                this._EntityListData = value;
            }
        }
        
        [DataMemberAttribute()]
        public CommonReportResponse CommonReportResp
        {
            get
            {
                return this._CommonReportResp;
            }
            set
            {
                this._CommonReportResp = value;
            }
        }
    }
    
    /// <summary>
    /// An ID and display name pair, one per entity. Entity_ID is an int, so an omitted ID arrives
    /// as 0; nothing here checks that IDs are unique or that names are present.
    /// </summary>
    [DataContractAttribute()]
    public class EntityDDL
    {
        private int _Entity_ID;

        private string _Entity_Name;
        public EntityDDL()
        {
        }

        [DataMemberAttribute()]
        public int Entity_ID
        {
            get
            {
                return this._Entity_ID;
            }
            set
            {
                this._Entity_ID = value;
            }
        }

        [DataMemberAttribute()]
        public string Entity_Name
        {
            get
            {
                return this._Entity_Name;
            }
            set
            {
                this._Entity_Name = value;
            }
        }
    }
    
    /// <summary>
    /// Request describing the caller and the entities a profile query should cover. The integer
    /// EntityId arrives as 0 when omitted, and the string members arrive as null.
    /// </summary>
    [DataContractAttribute()]
    public class ApplicationProfileRequest
    {
        /// <summary>
        /// The wire name is EntityId with a lowercase d, while AuditReportRequest spells its member
        /// EntityID. Data contract names are case-sensitive, so the two are distinct elements and
        /// cannot be swapped between the types without mapping.
        /// </summary>
        private int _EntityId;

        private string _LoginID;

        private string _Role;

        /// <summary>
        /// MappedEntityCSVList and CSVSelectedEntities each hold a whole list as one string.
        /// Nothing here splits, trims or validates them, so the delimiter and format are whatever
        /// sender and receiver agree on, and null, empty or duplicate entries pass through
        /// unchanged.
        /// </summary>
        private string _MappedEntityCSVList;

        private string _LoginGroupID;
        private string _CSVSelectedEntities;

        public ApplicationProfileRequest()
        {
        }

        [DataMemberAttribute()]
        public int EntityId
        {
            get
            {
                return this._EntityId;
            }
            set
            {
                this._EntityId = value;
            }
        }

        [DataMemberAttribute()]
        public string LoginID
        {
            get
            {
                return this._LoginID;
            }
            set
            {
                this._LoginID = value;
            }
        }

        [DataMemberAttribute()]
        public string Role
        {
            get
            {
                return this._Role;
            }
            set
            {
                this._Role = value;
            }
        }

        [DataMemberAttribute()]
        public string MappedEntityCSVList
        {
            get
            {
                return this._MappedEntityCSVList;
            }
            set
            {
                this._MappedEntityCSVList = value;
            }
        }

        [DataMemberAttribute()]
        public string LoginGroupID
        {
            get
            {
                return this._LoginGroupID;
            }
            set
            {
                this._LoginGroupID = value;
            }
        }

        [DataMemberAttribute()]
        public string CSVSelectedEntities
        {
            get
            {
                return this._CSVSelectedEntities;
            }
            set
            {
                this._CSVSelectedEntities = value;
            }
        }
    }
    
    /// <summary>
    /// Request for an LSS report: which ReportMode to run, who is asking, with their group, role,
    /// home entity and mapped entities, which entity is selected and the date range.
    /// </summary>
    [DataContractAttribute()]
    public class LSSReportReq
    {
        /// <summary>
        /// Held without checks; the receiver decides what each ReportMode means and which of the
        /// other members it needs.
        /// </summary>
        private ReportMode _ReportMode;

        private string _LoggedInUserID;

        private string _LoggedInUserGroup;

        private string _LoggedInUserRole;

        /// <summary>
        /// Both entity IDs are ints and arrive as 0 when omitted. Nothing here checks that
        /// SelectedEntityID is the home entity or appears in LoggedInUserMappedEntitiesCSV, so any
        /// such access check must happen where the request is handled.
        /// </summary>
        private int _LoggedInUserHomeEntityID;

        private int _SelectedEntityID;

        /// <summary>
        /// A list packed into one string, with no splitting or validation in this class, the same
        /// as the CSV members of the other request types.
        /// </summary>
        private string _LoggedInUserMappedEntitiesCSV;

        /// <summary>
        /// FromDate and ToDate are DateTime values with no ordering check, so a request whose
        /// FromDate is later than its ToDate is carried as is. Each one arrives as
        /// DateTime.MinValue when omitted.
        /// </summary>
        private System.DateTime _FromDate;
        private System.DateTime _ToDate;

        public LSSReportReq()
        {
        }

        [DataMemberAttribute()]
        public ReportMode ReportMode
        {
            get
            {
                return this._ReportMode;
            }
            set
            {
                this._ReportMode = value;
            }
        }

        [DataMemberAttribute()]
        public string LoggedInUserID
        {
            get
            {
                return this._LoggedInUserID;
            }
            set
            {
                this._LoggedInUserID = value;
            }
        }

        [DataMemberAttribute()]
        public string LoggedInUserGroup
        {
            get
            {
                return this._LoggedInUserGroup;
            }
            set
            {
                this._LoggedInUserGroup = value;
            }
        }

        [DataMemberAttribute()]
        public string LoggedInUserRole
        {
            get
            {
                return this._LoggedInUserRole;
            }
            set
            {
                this._LoggedInUserRole = value;
            }
        }

        [DataMemberAttribute()]
        public int LoggedInUserHomeEntityID
        {
            get
            {
                return this._LoggedInUserHomeEntityID;
            }
            set
            {
                this._LoggedInUserHomeEntityID = value;
            }
        }

        [DataMemberAttribute()]
        public int SelectedEntityID
        {
            get
            {
                return this._SelectedEntityID;
            }
            set
            {
                this._SelectedEntityID = value;
            }
        }

        [DataMemberAttribute()]
        public string LoggedInUserMappedEntitiesCSV
        {
            get
            {
                return this._LoggedInUserMappedEntitiesCSV;
            }
            set
            {
                this._LoggedInUserMappedEntitiesCSV = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime FromDate
        {
            get
            {
                return this._FromDate;
            }
            set
            {
                this._FromDate = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime ToDate
        {
            get
            {
                return this._ToDate;
            }
            set
            {
                this._ToDate = value;
            }
        }
    }
    
    /// <summary>
    /// Audit report request. It carries the same identity and entity members as
    /// ApplicationProfileRequest, with the ID spelled EntityID, plus a ReportMode and a date range.
    /// </summary>
    [DataContractAttribute()]
    public class AuditReportRequest
    {
        private ReportMode _ReportMode;

        /// <summary>
        /// FromDate and ToDate are strings here, unlike the DateTime members of LSSReportReq, so
        /// deserialization performs no date parsing. Malformed or empty date text reaches the
        /// receiver intact, and parsing, format and ordering checks must all happen there.
        /// </summary>
        private string _FromDate;

        private string _ToDate;

        /// <summary>
        /// Serialized as EntityID, which is a different element from ApplicationProfileRequest's
        /// EntityId. An omitted value arrives as 0.
        /// </summary>
        private int _EntityID;

        private string _LoginID;

        private string _Role;

        /// <summary>
        /// MappedEntityCSVList and CSVSelectedEntities are single strings holding lists, passed
        /// through without any splitting or validation in this class.
        /// </summary>
        private string _MappedEntityCSVList;

        private string _LoginGroupID;
        private string _CSVSelectedEntities;

        public AuditReportRequest()
        {
        }

        [DataMemberAttribute()]
        public ReportMode ReportMode
        {
            get
            {
                return this._ReportMode;
            }
            set
            {
                this._ReportMode = value;
            }
        }

        [DataMemberAttribute()]
        public string FromDate
        {
            get
            {
                return this._FromDate;
            }
            set
            {
                this._FromDate = value;
            }
        }

        [DataMemberAttribute()]
        public string ToDate
        {
            get
            {
                return this._ToDate;
            }
            set
            {
                this._ToDate = value;
            }
        }

        [DataMemberAttribute()]
        public int EntityID
        {
            get
            {
                return this._EntityID;
            }
            set
            {
                this._EntityID = value;
            }
        }

        [DataMemberAttribute()]
        public string LoginID
        {
            get
            {
                return this._LoginID;
            }
            set
            {
                this._LoginID = value;
            }
        }

        [DataMemberAttribute()]
        public string Role
        {
            get
            {
                return this._Role;
            }
            set
            {
                this._Role = value;
            }
        }

        [DataMemberAttribute()]
        public string MappedEntityCSVList
        {
            get
            {
                return this._MappedEntityCSVList;
            }
            set
            {
                this._MappedEntityCSVList = value;
            }
        }

        [DataMemberAttribute()]
        public string LoginGroupID
        {
            get
            {
                return this._LoginGroupID;
            }
            set
            {
                this._LoginGroupID = value;
            }
        }

        [DataMemberAttribute()]
        public string CSVSelectedEntities
        {
            get
            {
                return this._CSVSelectedEntities;
            }
            set
            {
                this._CSVSelectedEntities = value;
            }
        }
    }
    
    /// <summary>
    /// Response wrapper for LoginProfile rows, with the same ListData and CommonReportResp layout
    /// as the other ListData responses.
    /// </summary>
    [DataContractAttribute()]
    public class LoginProfileResponse
    {
        /// <summary>
        /// As in the other wrappers, the setter keeps the caller's array reference, and on receipt
        /// the array is null when the element is absent and empty when it is present with no rows.
        /// </summary>
        private LoginProfile[] _ListData;
        
        private CommonReportResponse _CommonReportResp;
        
        public LoginProfileResponse()
        {
        }
        
        [DataMemberAttribute()]
        public LoginProfile[] ListData
        {
            get
            {
                return this._ListData;
            }
            set
            {
                this._ListData = value;
            }
        }
        
        [DataMemberAttribute()]
        public CommonReportResponse CommonReportResp
        {
            get
            {
                return this._CommonReportResp;
            }
            set
            {
                this._CommonReportResp = value;
            }
        }
    }
}
