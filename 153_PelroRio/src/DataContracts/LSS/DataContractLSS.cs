/*
 * Plain data contracts for DataContractSerializer. Each property reads and writes its own private
 * field with no checks, and only members marked [DataMember] go on the wire. Three classes take
 * the default contract namespace; the rest set an explicit Namespace URI, which together with the
 * class name and member names fixes the XML a peer must send. The two status-change requests mark
 * most members IsRequired, so a message lacking them is rejected during deserialization. The
 * classes share no state, and their only references to other contract types are
 * PelroRioAuditRequest and enums declared elsewhere.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{ 
	/// <summary>
	/// With no Order set, DataContractSerializer writes members in ordinal name order, whatever
	/// order they are declared in: here I_NewPwd, Login_Entity_Id, O_ErrMsg, U_ID. Renaming a
	/// property renames its element and breaks existing peers.
	/// </summary>
	[DataContract]
    public class PelroRioPasswordOverrideDTO
    {
        /// <summary>
        /// The private backing fields carry no attribute, so the serializer ignores them and moves
        /// data only through the marked properties.
        /// </summary>
        private string _I_NewPwd;
        [DataMember]
        public string I_NewPwd
        {
            get { return _I_NewPwd; }
            set { _I_NewPwd = value; }
        }

        private string _O_ErrMsg;
        [DataMember]
        public string O_ErrMsg
        {
            get { return _O_ErrMsg; }
            set { _O_ErrMsg = value; }
        }

        private string _U_ID;
        /// <summary>
        /// The element is named U_ID with a capital D. XML names are case-sensitive, so it does not
        /// match the U_Id members of the other contracts here.
        /// </summary>
        [DataMember]
        public string U_ID
        {
            get { return _U_ID; }
            set { _U_ID = value; }
        }

        private string _Login_Entity_Id;
        [DataMember]
        public string Login_Entity_Id
        {
            get { return _Login_Entity_Id; }
            set { _Login_Entity_Id = value; }
        }
    }

    /// <summary>
    /// Like the class above, this contract takes its namespace from the CLR namespace. Its member
    /// set is the same as PelroRioReActiveLoginsDTO plus Maker_ActionBy, so the two are not
    /// interchangeable on the wire.
    /// </summary>
    [DataContract]
public class LockedUsersDTO
{
    private string _L_Id;
    [DataMember]
    public string L_Id
    {
        get { return _L_Id; }
        set { _L_Id = value; }
    }

    private string _U_Id;
    [DataMember]
    public string U_Id
    {
        get { return _U_Id; }
        set { _U_Id = value; }
    }

    private string _L_Status;
    [DataMember]
    public string L_Status
    {
        get { return _L_Status; }
        set { _L_Status = value; }
    }

    private string _Maker_ActionBy;
    [DataMember]
    public string Maker_ActionBy
    {
        get { return _Maker_ActionBy; }
        set { _Maker_ActionBy = value; }
    }
    /// <summary>
    /// Ordinal ordering puts DeptName first on the wire: DeptName, L_Id, L_Status, Maker_ActionBy,
    /// U_Id.
    /// </summary>
    private string _DeptName;
    [DataMember]
    public string DeptName
    {
        get { return _DeptName; }
        set { _DeptName = value; }
    }
}

/// <summary>
/// All four members are optional strings. DataContractSerializer does not run constructors or field
/// initializers when it creates the object, so an element absent from the message leaves its
/// property null.
/// </summary>
[DataContract]
    public class  PelroRioReActiveLoginsDTO
    {
        private string _L_Id;
        [DataMember]
        public string L_Id
        {
            get { return _L_Id; }
            set { _L_Id = value; }
        }

        private string _U_Id;
        [DataMember]
        public string U_Id
        {
            get { return _U_Id; }
            set { _U_Id = value; }
        }

        private string _L_Status;
        [DataMember]
        public string L_Status
        {
            get { return _L_Status; }
            set { _L_Status = value; }
        }

        private string _DeptName;
        [DataMember]
        public string DeptName
        {
            get { return _DeptName; }
            set { _DeptName = value; }
        }
    }
    
	/// <summary>
	/// The Namespace URI is only an identifier and is never fetched. Both ends must use exactly the
	/// same string, so editing it breaks every peer built against the current value.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/LSS/20/NOV/2018/PelroRioTwoStepAuthResponse/")]
    public class PelroRioTwoStepAuth
    {
        private string _ErrMsg;
        [DataMember]
        public string ErrMsg
        {
            get { return _ErrMsg; }
            set { _ErrMsg = value; }
        }
        private string _OneTimePassword;
        [DataMember]
        public string OneTimePassword
        {
            get { return _OneTimePassword; }
            set { _OneTimePassword = value; }
        }
        /// <summary>
        /// A non-nullable DateTime. If the element is absent it stays default(DateTime), which
        /// reads the same as a real DateTime.MinValue. The serialized form records whether the
        /// value is UTC, local or unspecified.
        /// </summary>
        private System.DateTime _OTPGeneratedAt;
        [DataMember]
        public System.DateTime OTPGeneratedAt
        {
            get { return _OTPGeneratedAt; }
            set { _OTPGeneratedAt = value; }
        }
    }
    
	/// <summary>
	/// Members appear on the wire in ordinal order: ApplicationType, GroupID, MakerGroupID,
	/// MakerReason, MakerRequestIP, MakerUserID, ProposedActiveStatus. The serializer reads
	/// elements in that order, so a sender that writes them differently can trip the IsRequired
	/// checks.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/LSS/20/JUN/2018/GroupAuthorisationStatusChangeRequest/")]
    public class GroupAuthorisationStatusChangeRequest
    {
        private string _GroupID;
            
        /// <summary>
        /// IsRequired only checks that the element is present. A missing GroupID throws a
        /// SerializationException during deserialization, while an empty string still passes.
        /// </summary>
        [DataMember(IsRequired=true)]
        public string GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }
            
        private bool _ProposedActiveStatus;
            
        /// <summary>
        /// A bool always has a value, so IsRequired is what separates a sender that chose false
        /// from one that left the member out. Without it, an absent element would silently read as
        /// false.
        /// </summary>
        [DataMember(IsRequired=true)]
        public bool ProposedActiveStatus
        {
            get { return _ProposedActiveStatus; }
            set { _ProposedActiveStatus = value; }
        }
            
        private string _MakerUserID;
            
        [DataMember(IsRequired=true)]
        public string MakerUserID
        {
            get { return _MakerUserID; }
            set { _MakerUserID = value; }
        }
            
        private string _MakerGroupID;
            
        [DataMember(IsRequired=true)]
        public string MakerGroupID
        {
            get { return _MakerGroupID; }
            set { _MakerGroupID = value; }
        }
            
        private string _MakerRequestIP;
            
        [DataMember(IsRequired=true)]
        public string MakerRequestIP
        {
            get { return _MakerRequestIP; }
            set { _MakerRequestIP = value; }
        }
            
        private string _MakerReason;
            
        /// <summary>
        /// Unlike the maker fields above, MakerReason is optional and stays null when not sent.
        /// </summary>
        [DataMember]
        public string MakerReason
        {
            get { return _MakerReason; }
            set { _MakerReason = value; }
        }
            
        /// <summary>
        /// An enum value the receiver does not define fails deserialization. Add new
        /// PelroRioApplicationType members on the service side before clients start sending them.
        /// </summary>
        private PelroRio.DataContracts.Enums.Com.PelroRioApplicationType _ApplicationType;
            
        /// <summary>
        /// Not required, so an absent element leaves the underlying value 0, whether or not 0 is a
        /// defined PelroRioApplicationType member.
        /// </summary>
        [DataMember]
        public PelroRio.DataContracts.Enums.Com.PelroRioApplicationType ApplicationType
        {
            get { return _ApplicationType; }
            set { _ApplicationType = value; }
        }
    }
    /// <summary>
    /// No member is required. Any of them may be missing, leaving the strings null and SearchIn at
    /// 0.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/14/JUN/2018/MakerProposalRetrievalRequest/")]
    public class MakerProposalRetrievalRequest
    {
        private string _SessionUserID;
            
        [DataMember]
        public string SessionUserID
        {
            get { return _SessionUserID; }
            set { _SessionUserID = value; }
        }
            
        private string _SessionUserRole;
            
        [DataMember]
        public string SessionUserRole
        {
            get { return _SessionUserRole; }
            set { _SessionUserRole = value; }
        }
            
        /// <summary>
        /// A public field marked [DataMember] is serialized just like the properties around it. It
        /// has no accessor, so any code can assign it directly.
        /// </summary>
        [DataMember]
        public string SearchFor;
            
        private PelroRio.DataContracts.Enums.LSS.FilterOn _SearchIn;
            
        [DataMember]
        public PelroRio.DataContracts.Enums.LSS.FilterOn SearchIn
        {
            get { return _SearchIn; }
            set { _SearchIn = value; }
        }
    }
    /// <summary>
    /// Every member is optional. Missing booleans read as false and a missing ProposalID reads as
    /// 0, so a caller cannot tell absent values from real ones.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/15/JUN/2018/UserAuthorisationStatusChangeMakerProposals/")]
    public class UserAuthorisationStatusChangeMakerProposals
    {
        private long _ProposalID;
            
        [DataMember]
        public long ProposalID
        {
            get { return _ProposalID; }
            set { _ProposalID = value; }
        }
            
        private string _UserID;
            
        [DataMember]
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
            
        private string _UserGroupID;
            
        [DataMember]
        public string UserGroupID
        {
            get { return _UserGroupID; }
            set { _UserGroupID = value; }
        }
            
        private string _ProposedAction;
            
        [DataMember]
        public string ProposedAction
        {
            get { return _ProposedAction; }
            set { _ProposedAction = value; }
        }
            
        private string _StatusReason;
            
        [DataMember]
        public string StatusReason
        {
            get { return _StatusReason; }
            set { _StatusReason = value; }
        }
            
        private string _ProposedBy;
            
        [DataMember]
        public string ProposedBy
        {
            get { return _ProposedBy; }
            set { _ProposedBy = value; }
        }
            
        private string _ProposedOn;
            
        /// <summary>
        /// Kept as a string, so the contract enforces no date format and parsing is left to the
        /// receiver.
        /// </summary>
        [DataMember]
        public string ProposedOn
        {
            get { return _ProposedOn; }
            set { _ProposedOn = value; }
        }
            
        private bool _CurrentAuthorisationStatus;
            
        [DataMember]
        public bool CurrentAuthorisationStatus
        {
            get { return _CurrentAuthorisationStatus; }
            set { _CurrentAuthorisationStatus = value; }
        }
            
        private bool _ProposedAuthorisationStatus;
            
        [DataMember]
        public bool ProposedAuthorisationStatus
        {
            get { return _ProposedAuthorisationStatus; }
            set { _ProposedAuthorisationStatus = value; }
        }
            
        private byte[] _ProposalTimeStamp;
            
        /// <summary>
        /// Travels as base64 text. The getter and setter hand out and store the same array
        /// reference, so changes made to the array after assignment show up in the object.
        /// </summary>
        [DataMember]
        public byte[] ProposalTimeStamp
        {
            get { return _ProposalTimeStamp; }
            set { _ProposalTimeStamp = value; }
        }
    }
    /// <summary>
    /// Same members as GroupAuthorisationStatusChangeRequest plus a required UserID, which sorts
    /// last on the wire. The different Namespace keeps the two from being read as each other.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/20/JUN/2018/UserAuthorisationStatusChangeRequest/")]
    public class UserAuthorisationStatusChangeRequest
    {
        private string _UserID;
            
        [DataMember(IsRequired=true)]
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
            
        private string _GroupID;
            
        [DataMember(IsRequired=true)]
        public string GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }
            
        private bool _ProposedActiveStatus;
            
        [DataMember(IsRequired=true)]
        public bool ProposedActiveStatus
        {
            get { return _ProposedActiveStatus; }
            set { _ProposedActiveStatus = value; }
        }
            
        private string _MakerUserID;
            
        [DataMember(IsRequired=true)]
        public string MakerUserID
        {
            get { return _MakerUserID; }
            set { _MakerUserID = value; }
        }
            
        private string _MakerGroupID;
            
        [DataMember(IsRequired=true)]
        public string MakerGroupID
        {
            get { return _MakerGroupID; }
            set { _MakerGroupID = value; }
        }
            
        private string _MakerRequestIP;
            
        [DataMember(IsRequired=true)]
        public string MakerRequestIP
        {
            get { return _MakerRequestIP; }
            set { _MakerRequestIP = value; }
        }
            
        private string _MakerReason;
            
        [DataMember]
        public string MakerReason
        {
            get { return _MakerReason; }
            set { _MakerReason = value; }
        }
            
        private PelroRio.DataContracts.Enums.Com.PelroRioApplicationType _ApplicationType;
            
        /// <summary>
        /// Optional here as well; an absent element leaves the value 0.
        /// </summary>
        [DataMember]
        public PelroRio.DataContracts.Enums.Com.PelroRioApplicationType ApplicationType
        {
            get { return _ApplicationType; }
            set { _ApplicationType = value; }
        }
    }
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/01/OCT/2018/PelroRioLicenseUsageQuery/")]
    public class PelroRioLicenseUsageQuery
    {
        /// <summary>
        /// An int rather than a string, so a missing element reads as 0 and a non-numeric value
        /// fails deserialization.
        /// </summary>
        private int _LicensedEntityID;
        [DataMember]
        public int LicensedEntityID
        {
            get { return _LicensedEntityID; }
            set { _LicensedEntityID = value; }
        }
        private PelroRio.DataContracts.Enums.Com.PelroRioApplicationType _LSSApplicationType;
        [DataMember]
        public PelroRio.DataContracts.Enums.Com.PelroRioApplicationType LSSApplicationType
        {
            get { return _LSSApplicationType; }
            set { _LSSApplicationType = value; }
        }
        private string _LoggedInUserID;
        [DataMember]
        public string LoggedInUserID
        {
            get { return _LoggedInUserID; }
            set { _LoggedInUserID = value; }
        }
    }
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/01/OCT/2018/PelroRioLicenseUsageResponse/")]
    public class PelroRioLicenseUsageResponse
    {
        private string _Licensee;
            
        [DataMember]
        public string Licensee
        {
            get { return _Licensee; }
            set { _Licensee = value; }
        }
            
        private string _LicenseType;
            
        [DataMember]
        public string LicenseType
        {
            get { return _LicenseType; }
            set { _LicenseType = value; }
        }
            
        private string _EntityName;
            
        [DataMember]
        public string EntityName
        {
            get { return _EntityName; }
            set { _EntityName = value; }
        }
            
        private string _PurchasedLicense;
            
        /// <summary>
        /// PurchasedLicense is a string while CurrentlyUsedLicense is a long. Comparing the two
        /// needs a parse, and the contract guarantees nothing about the string's format.
        /// </summary>
        [DataMember]
        public string PurchasedLicense
        {
            get { return _PurchasedLicense; }
            set { _PurchasedLicense = value; }
        }
            
        private long _CurrentlyUsedLicense;
            
        [DataMember]
        public long CurrentlyUsedLicense
        {
            get { return _CurrentlyUsedLicense; }
            set { _CurrentlyUsedLicense = value; }
        }
    }
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/23/FEB/2018/PelroRioNewUserRejectionRequest/")]
    public class PelroRioNewUserRejectionRequest
    {
        private string _NewUserIDToBeRejected;

        [DataMember]
        public string NewUserIDToBeRejected
        {
            get { return _NewUserIDToBeRejected; }
            set { _NewUserIDToBeRejected = value; }
        }

        private PelroRioAuditRequest _AuditInfo;

        /// <summary>
        /// Serialized as a nested element under PelroRioAuditRequest's own contract. It is not
        /// required, so it may arrive null.
        /// </summary>
        [DataMember]
        public PelroRioAuditRequest AuditInfo
        {
            get { return _AuditInfo; }
            set { _AuditInfo = value; }
        }
    }
   
}
