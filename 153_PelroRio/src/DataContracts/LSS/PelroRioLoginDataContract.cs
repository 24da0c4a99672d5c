/*
 * Declares the wire types that the login and security service exchanges with its clients: a
 * mapping of external logins to groups, requests to change or override a user's security text and
 * the change result, a user deletion request, a full user record, a per-user licence usage row,
 * and the logout result. None of these types has behaviour; each is a bag of values that WCF
 * serializes. The data contracts go through DataContractSerializer. The message contracts shape
 * the SOAP body directly and demand signed and encrypted messages. Only PelroRioUserInfoDTO's
 * constructor assigns values; every other type starts with its fields at their defaults.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using PelroRio.DataContracts.Enums.LSS;
using System.Collections.Generic;

namespace PelroRio.DataContracts.LSS
{
	/// <summary>
	/// Element names come from the property names and are qualified by this Namespace, so changing
	/// either string breaks clients generated against the current contract. No DataMember sets
	/// Order, so members are written in alphabetical order of their names.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioMappedLoginGroupInfo/")]
	public class PelroRioMappedLoginGroupInfo
	{
		/// <summary>
		/// Null until assigned. The getter returns this same array instance, so a caller that edits
		/// its elements changes this object's contents.
		/// </summary>
		private ExternalLoginToPelroRioGroupMap[] _PelroRioUserGroups;

		/// <summary>
		/// Plain string with no checks, null until set; nothing in this class ties it to the
		/// contents of the group array.
		/// </summary>
		private string _UserGroupsDisplayName;

		private string _UserGroupsValueMember;

		/// <summary>
		/// Leaves every field at its default. DataContractSerializer does not run constructors when
		/// it deserializes, so any setup added here would only affect objects built in code.
		/// </summary>
		public PelroRioMappedLoginGroupInfo()
		{

		}

		/// <summary>
		/// Serialized under the name PelroRioUserGroups. Renaming the property changes the element
		/// name unless a Name is given to the DataMember.
		/// </summary>
		[DataMember]
		public ExternalLoginToPelroRioGroupMap[] PelroRioUserGroups
		{
			get { return this._PelroRioUserGroups; }
			set { this._PelroRioUserGroups = value; }
		}

		[DataMember]
		public string UserGroupsDisplayName
		{
			get { return this._UserGroupsDisplayName; }
			set { this._UserGroupsDisplayName = value; }
		}

		[DataMember]
		public string UserGroupsValueMember
		{
			get { return this._UserGroupsValueMember; }
			set { this._UserGroupsValueMember = value; }
		}
	}

	/// <summary>
	/// Each MessageBodyMember becomes a child of a wrapper element named after the class in this
	/// WrapperNamespace. EncryptAndSign makes WCF require a binding that both signs and encrypts
	/// these messages; an endpoint whose binding cannot do that fails when it opens rather than
	/// sending the message unprotected.
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserSecurityTextChangeRequest/",
						ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign)]
	public class PelroRioUserSecurityTextChangeRequest
	{
		/// <summary>
		/// The old value, new value and confirmation are carried exactly as given. Nothing here
		/// compares NewSecurity with ConfirmNewSecurity, so any match check belongs to the code
		/// that receives the request.
		/// </summary>
		private
			string _OldSecurity;

		private string _NewSecurity;

		private string _ConfirmNewSecurity;

		private string _SessionSecurityToken;

		/// <summary>
		/// A bool, so it is false unless the sender sets it.
		/// </summary>
		private bool _VoluntaryChange;

		/// <summary>
		/// Both this reference and AuditRequest are passed along as they are and are null until
		/// assigned.
		/// </summary>
		private PelroRioUserProfile _SessionUserProfile;

		private PelroRioAuditRequest _AuditRequest;

		public PelroRioUserSecurityTextChangeRequest()
		{

		}

		[MessageBodyMember]
		public string OldSecurity
		{
			get { return this._OldSecurity; }
			set { this._OldSecurity = value; }
		}

		[MessageBodyMember]
		public string NewSecurity
		{
			get { return this._NewSecurity; }
			set { this._NewSecurity = value; }
		}


		[MessageBodyMember]
		public string ConfirmNewSecurity
		{
			get { return this._ConfirmNewSecurity; }
			set { this._ConfirmNewSecurity = value; }
		}

		[MessageBodyMember]
		public string SessionSecurityToken
		{
			get { return this._SessionSecurityToken; }
			set { this._SessionSecurityToken = value; }
		}

		[MessageBodyMember]
		public bool VoluntaryChange
		{
			get { return this._VoluntaryChange; }
			set { this._VoluntaryChange = value; }
		}

		[MessageBodyMember]
		public PelroRioUserProfile SessionUserProfile
		{
			get { return this._SessionUserProfile; }
			set { this._SessionUserProfile = value; }
		}

		[MessageBodyMember]
		public PelroRioAuditRequest AuditRequest
		{
			get { return this._AuditRequest; }
			set { this._AuditRequest = value; }
		}
	}


	/// <summary>
	/// Uses public fields rather than properties. MessageBodyMember works on fields in the same
	/// way, so renaming Status or Message renames its element on the wire.
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserSecurityTextChangeResponse/",
						ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign)]
	public class PelroRioUserSecurityTextChangeResponse
	{
		[MessageBodyMember]
		public PelroRioPasswordChangeStatus Status;

		[MessageBodyMember]
		public string Message;

		public PelroRioUserSecurityTextChangeResponse()
		{

		}
	}

	/// <summary>
	/// Unlike the change request, this carries no old value. It names the target user and group
	/// explicitly, together with the new value and its confirmation. It uses the same wrapper and
	/// protection pattern as the change request.
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserSecurityTextOverrideRequest/",
						ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign)]
	public class PelroRioUserSecurityTextOverrideRequest
	{
		private
			string _UserID;

		private string _GroupID;

		private string _NewSecurity;

		private string _ConfirmNewSecurity;

		private string _SessionSecurityToken;

		/// <summary>
		/// Same type as the change request's audit member, but the element here is named AuditInfo,
		/// not AuditRequest, so client code filling both must use each name.
		/// </summary>
		private PelroRioAuditRequest _AuditInfo;

		public PelroRioUserSecurityTextOverrideRequest()
		{

		}

		[MessageBodyMember]
		public string UserID
		{
			get { return this._UserID; }
			set { this._UserID = value; }
		}

		[MessageBodyMember]
		public string GroupID
		{
			get { return this._GroupID; }
			set { this._GroupID = value; }
		}

		[MessageBodyMember]
		public string NewSecurity
		{
			get { return this._NewSecurity; }
			set { this._NewSecurity = value; }
		}


		[MessageBodyMember]
		public string ConfirmNewSecurity
		{
			get { return this._ConfirmNewSecurity; }
			set { this._ConfirmNewSecurity = value; }
		}

		[MessageBodyMember]
		public string SessionSecurityToken
		{
			get { return this._SessionSecurityToken; }
			set { this._SessionSecurityToken = value; }
		}

		[MessageBodyMember]
		public PelroRioAuditRequest AuditInfo
		{
			get { return this._AuditInfo; }
			set { this._AuditInfo = value; }
		}
	}

	/// <summary>
	/// A data contract, not a message contract, so it carries no ProtectionLevel of its own; the
	/// request's protection depends on how the enclosing operation or binding is configured.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserDeletionRequest/")]
	public class PelroRioUserDeletionRequest
	{
		private string _UserIDToDelete;
		private PelroRioAuditRequest _AuditInfo;

		public PelroRioUserDeletionRequest()
		{

		}

		[DataMember]
		public string UserIDToDelete
		{
			get { return this._UserIDToDelete; }
			set { this._UserIDToDelete = value; }
		}

		[DataMember]
		public PelroRioAuditRequest AuditInfo
		{
			get { return this._AuditInfo; }
			set { this._AuditInfo = value; }
		}
	}

	/// <summary>
	/// A flat user record with identity, access flags, contact details, password state and status
	/// fields. Each member is serialized with no checks, so every value arrives exactly as the
	/// sender wrote it.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserInfoDTO/")]
	public class PelroRioUserInfoDTO
    {
        private string _UserID;

        private string _UserStatus;

        private string _GroupID;

        private string _UserPassword;

        /// <summary>
        /// The four access flags and PrinterAccess are independent bools, each false until set;
        /// nothing here forces any combination of them.
        /// </summary>
        private bool _SelectAccess;

        private bool _InsertAccess;

        private bool _UpdateAccess;

        private bool _DeleteAccess;

        private string _IPAddress;

        private string _UserHostName;

        private bool _PrinterAccess;

        private bool _UserActive;

        /// <summary>
        /// The change and expiry dates are strings, not DateTime, so their format is whatever the
        /// producer writes. Nothing in this class parses or compares them.
        /// </summary>
        private string _UserPasswordChangeDate;

        private string _UserPasswordExpiryDate;

        /// <summary>
        /// A long that is 0 until set. The type itself does not separate 0 from a real entity
        /// number.
        /// </summary>
        private long _UserEntityID;

        /// <summary>
        /// The three history slots and NextPasswordHistoryField are independent strings; nothing
        /// here rotates the slots or keeps NextPasswordHistoryField pointing at one of them.
        /// </summary>
        private string _PasswordHistory1;

        private string _PasswordHistory2;

        private string _PasswordHistory3;

        private string _NextPasswordHistoryField;

        private string _ExternalUserID;

        private string _PrimaryEmailAddress;

        private string _SecondaryEmailAddress;

        private string _PrimaryPhoneNumber;

        private string _SecondaryPhoneNumber;

        /// <summary>
        /// Held as an opaque string; no length or format is enforced here.
        /// </summary>
        private string _LogonHourBitmap;

        private string _UserStatusReason;

        private string _UserDomainName;

        private string _UserRole;

        private string _StoredPassword;

        /// <summary>
        /// TableFlag and MarkedForDeletion are strings rather than bools, and their allowed values
        /// are not constrained by this class.
        /// </summary>
        private string _TableFlag;

        private string _MarkedForDeletion;

        /// <summary>
        /// These three state flags are independent bools; the class does not stop, say,
        /// IsFirstTimeLogin and IsPasswordExpired from both being true.
        /// </summary>
        private bool _IsFirstTimeLogin;

        private bool _IsLoginDisabled;

        private bool _IsPasswordExpired;

        private bool _AutoCreateRM;

        private string _DepartmentName;

        private string _Region;

        private bool _MFARequired;

		/// <summary>
		/// These defaults only hold for objects created with new. When DataContractSerializer
		/// deserializes an instance it skips the constructor, so a received record that lacks
		/// DepartmentName or Region has null rather than an empty string. Readers should handle
		/// both.
		/// </summary>
		public PelroRioUserInfoDTO()
		{
			AutoCreateRM = false;
            // Starting from empty rather than null means a record built in code writes an empty
            // element instead of one marked nil.
            DepartmentName = string.Empty;
            Region = string.Empty;
			MFARequired = false;
        }

		[DataMember]
        public string UserID
        {
            get { return this._UserID; }
            set { this._UserID = value; }
        }

        [DataMember]
        public string UserStatus
        {
            get { return this._UserStatus; }
            set { this._UserStatus = value; }
        }

        [DataMember]
        public string GroupID
        {
            get { return this._GroupID; }
            set { this._GroupID = value; }
        }

        [DataMember]
        public string UserPassword
        {
            get { return this._UserPassword; }
            set { this._UserPassword = value; }
        }

        [DataMember]
        public bool SelectAccess
        {
            get { return this._SelectAccess; }
            set { this._SelectAccess = value; }
        }

        [DataMember]
        public bool InsertAccess
        {
            get { return this._InsertAccess; }
            set { this._InsertAccess = value; }
        }

        [DataMember]
        public bool UpdateAccess
        {
            get { return this._UpdateAccess; }
            set { this._UpdateAccess = value; }
        }

        [DataMember]
        public bool DeleteAccess
        {
            get { return this._DeleteAccess; }
            set { this._DeleteAccess = value; }
        }

        [DataMember]
        public string IPAddress
        {
            get { return this._IPAddress; }
            set { this._IPAddress = value; }
        }

        [DataMember]
        public string UserHostName
        {
            get { return this._UserHostName; }
            set { this._UserHostName = value; }
        }

        [DataMember]
        public bool PrinterAccess
        {
            get { return this._PrinterAccess; }
            set { this._PrinterAccess = value; }
        }


        [DataMember]
        public bool UserActive
        {
            get { return this._UserActive; }
            set { this._UserActive = value; }
        }


        [DataMember]
        public string UserPasswordChangeDate
        {
            get { return this._UserPasswordChangeDate; }
            set { this._UserPasswordChangeDate = value; }
        }

        [DataMember]
        public string UserPasswordExpiryDate
        {
            get { return this._UserPasswordExpiryDate; }
            set { this._UserPasswordExpiryDate = value; }
        }

        [DataMember]
        public long UserEntityID
        {
            get { return this._UserEntityID; }
            set { this._UserEntityID = value; }
        }

        [DataMember]
        public string PasswordHistory1
        {
            get { return this._PasswordHistory1; }
            set { this._PasswordHistory1 = value; }
        }

        [DataMember]
        public string PasswordHistory2
        {
            get { return this._PasswordHistory2; }
            set { this._PasswordHistory2 = value; }
        }

        [DataMember]
        public string PasswordHistory3
        {
            get { return this._PasswordHistory3; }
            set { this._PasswordHistory3 = value; }
        }

        [DataMember]
        public string NextPasswordHistoryField
        {
            get { return this._NextPasswordHistoryField; }
            set { this._NextPasswordHistoryField = value; }
        }

        [DataMember]
        public string ExternalUserID
        {
            get { return this._ExternalUserID; }
            set { this._ExternalUserID = value; }
        }

        [DataMember]
        public string PrimaryEmailAddress
        {
            get { return this._PrimaryEmailAddress; }
            set { this._PrimaryEmailAddress = value; }
        }

        [DataMember]
        public string SecondaryEmailAddress
        {
            get { return this._SecondaryEmailAddress; }
            set { this._SecondaryEmailAddress = value; }
        }

        [DataMember]
        public string PrimaryPhoneNumber
        {
            get { return this._PrimaryPhoneNumber; }
            set { this._PrimaryPhoneNumber = value; }
        }

        [DataMember]
        public string SecondaryPhoneNumber
        {
            get { return this._SecondaryPhoneNumber; }
            set { this._SecondaryPhoneNumber = value; }
        }

        [DataMember]
        public string LogonHourBitmap
        {
            get { return this._LogonHourBitmap; }
            set { this._LogonHourBitmap = value; }
        }

        [DataMember]
        public string UserStatusReason
        {
            get { return this._UserStatusReason; }
            set { this._UserStatusReason = value; }
        }

        [DataMember]
        public string UserDomainName
        {
            get { return this._UserDomainName; }
            set { this._UserDomainName = value; }
        }

        [DataMember]
        public string UserRole
        {
            get { return this._UserRole; }
            set { this._UserRole = value; }
        }

        [DataMember]
        public string StoredPassword
        {
            get { return this._StoredPassword; }
            set { this._StoredPassword = value; }
        }

        [DataMember]
        public string TableFlag
        {
            get { return this._TableFlag; }
            set { this._TableFlag = value; }
        }

        [DataMember]
        public string MarkedForDeletion
        {
            get { return this._MarkedForDeletion; }
            set { this._MarkedForDeletion = value; }
        }


        [DataMember]
        public bool IsFirstTimeLogin
        {
            get { return this._IsFirstTimeLogin; }
            set { this._IsFirstTimeLogin = value; }
        }

        [DataMember]
        public bool IsLoginDisabled
        {
            get { return this._IsLoginDisabled; }
            set { this._IsLoginDisabled = value; }
        }

        [DataMember]
        public bool IsPasswordExpired
        {
            get { return this._IsPasswordExpired; }
            set { this._IsPasswordExpired = value; }
        }

        [DataMember]
        public bool AutoCreateRM
        {
            get { return this._AutoCreateRM; }
            set { this._AutoCreateRM = value; }
        }

        [DataMember]
        public string DepartmentName
        {
            get { return this._DepartmentName; }
            set { this._DepartmentName = value; }
        }

        [DataMember]
        public string Region
        {
            get { return this._Region; }
            set { this._Region = value; }
        }

		[DataMember]
		public bool MFARequired
		{
			get { return this._MFARequired; }
			set { this._MFARequired = value; }
		}
	}

    /// <summary>
    /// One row per user for licence usage reporting. It sits in its own namespace, so it versions
    /// separately from the user record. It repeats several user fields from PelroRioUserInfoDTO but
    /// is a separate type, and nothing converts between the two.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/12/JUN/2020/UserWiseLicenseUsageData/")]
    public class UserWiseLicenseUsageData
    {
        private string _UserID;

        private string _GroupID;

        private string _UserName;

        private string _ExternalUserID;

        private string _UserDomainName;

        private string _UserLoginStatus;

        /// <summary>
        /// False unless the sender sets it, so an omitted value reads the same as an explicit
        /// false.
        /// </summary>
        private bool _LicenseUsed;

        /// <summary>
        /// A long that is 0 until set, in the same way as UserEntityID on the user record.
        /// </summary>
        private long _UserHomeEntityID;

        private string _UserRole;

        public UserWiseLicenseUsageData()
        {

        }

        [DataMember]
        public string UserID
        {
            get { return this._UserID; }
            set { this._UserID = value; }
        }

        [DataMember]
        public string GroupID
        {
            get { return this._GroupID; }
            set { this._GroupID = value; }
        }

        [DataMember]
        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; }
        }

        [DataMember]
        public string ExternalUserID
        {
            get { return this._ExternalUserID; }
            set { this._ExternalUserID = value; }
        }

        [DataMember]
        public string UserDomainName
        {
            get { return this._UserDomainName; }
            set { this._UserDomainName = value; }
        }

        [DataMember]
        public string UserLoginStatus
        {
            get { return this._UserLoginStatus; }
            set { this._UserLoginStatus = value; }
        }


        [DataMember]
        public bool LicenseUsed
        {
            get { return this._LicenseUsed; }
            set { this._LicenseUsed = value; }
        }

        [DataMember]
        public long UserHomeEntityID
        {
            get { return this._UserHomeEntityID; }
            set { this._UserHomeEntityID = value; }
        }

        [DataMember]
        public string UserRole
        {
            get { return this._UserRole; }
            set { this._UserRole = value; }
        }
    }


	/// <summary>
	/// Uses the same wrapped, EncryptAndSign message pattern as the security requests, so logout
	/// replies also need a binding that can sign and encrypt.
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLogoutResponse/",
						ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign)]
	public class PelroRioLogoutResponse
	{
		private bool _LoggedOut;

		/// <summary>
		/// The constructor does not create this list, so it stays null until assigned; code that
		/// adds messages must first assign a list, and code that reads it must allow for null.
		/// </summary>
		private List<string> _MessageCollection;

		public PelroRioLogoutResponse()
		{

		}

		[MessageBodyMember]
		public bool LoggedOut
		{
			get { return this._LoggedOut; }
			set { this._LoggedOut = value; }
		}

		[MessageBodyMember]
		public List<string> MessageCollection
		{
			get { return this._MessageCollection; }
			set { this._MessageCollection = value; }
		}
	}
}
