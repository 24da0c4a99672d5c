using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Enums.LSS
{
    /// <summary>
    /// Defines the reasons for authentication status
    /// </summary>
    /// <remarks></remarks>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Enums/LSS/09/SEP/2015/PelroRioAuthenticationStatus/")]
    public enum PelroRioAuthenticationStatus
    {
        /// <summary>
        /// Login is successful
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        LoginSucceeded,

        /// <summary>
        /// When there is no session available / Unable to acquire session
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        SessionUnavailable,

        /// <summary>
        /// Login attempts exceeded. Refer <seealso cref="LSSAuthResponseAttemptStatus"></seealso>
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        LoginAttemptsExceeded,

        /// <summary>
        /// Login is disabled.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        LoginDisabled,

        /// <summary>
        /// Runtime error.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        ExceptionOccurred,

        /// <summary>
        /// The login is inactive and cannot sign in.
        /// </summary>
        [EnumMember()]
        InactiveUser,

        /// <summary>
        /// The login was disabled because the dormancy period was exceeded, which is what the
        /// dormancy check job sets.
        /// </summary>
        [EnumMember()]
        LoginDormantPeriodExceeded,

        /// <summary>
        /// Same user already log in.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        AlreadyLoggedIn,

        /// <summary>
        /// Invalid Group ID.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        InvalidGroupID,

        /// <summary>
        /// Invalid Login ID.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        InvalidLoginID,

        /// <summary>
        /// Invalid Password.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        InvalidPassword,

        /// <summary>
        /// Unauthorized Login for restricted users.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        UnAuthorisedLogin,

        /// <summary>
        /// All unknown error are defined under this status.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        UnknownError,

        /// <summary>
        /// Login Denied due to Hour Restriction
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        LogonHourDenied,

        /// <summary>
        /// Login Denied due to Password expired
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        PasswordExpired
    }
    
    /// <summary>
    /// Defines the reasons for session file state like stale file, termination request, etc (to be extended).
    /// </summary>
    /// <remarks></remarks>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Enums/LSS/09/SEP/2015/PelroRioLoginSessionState/")]
    public enum PelroRioLoginSessionState
    {
        /// <summary>
        /// The session is current and usable.
        /// </summary>
        [EnumMember()]
        Valid,

        /// <summary>
        /// The session was ended by a termination request.
        /// </summary>
        [EnumMember()]
        Terminated,

        /// <summary>
        /// The session lapsed because of its time limit.
        /// </summary>
        [EnumMember()]
        Expired,

        /// <summary>
        /// The user ended the session by logging out.
        /// </summary>
        [EnumMember()]
        Loggedout,

        /// <summary>
        /// Indicates if there is any possible suspicions behavior on this session.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        Suspicious,

        /// <summary>
        /// Used to represent any session state. Should not be used a regular session state (ON\OFF).
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        Any = 1001
    }

    /// <summary>
    /// Defines the status of password change functions
    /// </summary>
    /// <remarks></remarks>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Enums/LSS/09/SEP/2015/PelroRioPasswordChangeStatus/")]
    public enum PelroRioPasswordChangeStatus
    {
        /// <summary>
        /// Password modified successfully
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        PasswordModified = 1,

        /// <summary>
        /// Invalid Old password
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        InvalidOldPassword = 2,

        /// <summary>
        /// Invalid New password
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        InvalidNewPassword = 3,

        /// <summary>
        /// Invalid Group Name
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        InvalidGroupName = 4,

        /// <summary>
        ///  Invalid User Name
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        InvalidUserName = 5,

        /// <summary>
        /// Password Spelling mistake.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        PasswordMismatch = 6,

        /// <summary>
        /// Password change failed
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        PasswordChangeFailed = 7,

        /// <summary>
        /// Runtime error.
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        ExceptionOccurred = 8,
        /// <summary>
        /// The password passed validation.
        /// </summary>
        [EnumMember()]
        ValidPassword = 9,

        /// <summary>
        /// The outcome could not be determined.
        /// </summary>
        [EnumMember()]
        Unknown = 10,

        /// <summary>
        /// The password policy itself is invalid, as opposed to the password.
        /// </summary>
        [EnumMember()]
        InvalidPasswordPolicy = 11
    }

        
    /// <summary>
    /// Defines the various users categories
    /// </summary>
    /// <remarks></remarks>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Enums/LSS/09/SEP/2015/LoginUsersCategory/")]
    public enum LoginUsersCategory
    {
        /// <summary>
        /// All Users
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        All,

        /// <summary>
        /// Authorised Users
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        Authorised,

        /// <summary>
        /// Users yet to be authorised
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        Unauthorised
    }

    /// <summary>
    /// Defines the options for password validation policy used while changing local group user passwords
    /// </summary>
    /// <remarks></remarks>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Enums/LSS/09/SEP/2015/LSSPasswordValidationPolicy/")]
    public enum LSSPasswordValidationPolicy
    {
        /// <summary>
        /// Use the Password validation policy specified in PelroRio_Entity_DefaultConfig table for local group users
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        PELRORIO,

        /// <summary>
        /// Use Application specific password validation policy for local group users
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        DYNAMIC,

        /// <summary>
        /// Do not validate password policies while changing local group user passwords
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        STATIC
    }

    /// <summary>
    /// Defines the various Application granted access to logged in user
    /// </summary>
    /// <remarks></remarks>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Enums/LSS/09/SEP/2015/ApplicationAccessFilter/")]
    public enum ApplicationAccessFilter
    {
        /// <summary>
        /// Filter new application access
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        NewApplicationAccess,

        /// <summary>
        /// Filter Access granted Application
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        AccessGranted,

        /// <summary>
        /// Filter Application Grant Pending
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        AccessGrantPending,

        /// <summary>
        /// Filter Access revoke Pending
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        RevokePending
    }

    /// <summary>
    /// Defines the Apllication access based on
    /// </summary>
    /// <remarks></remarks>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Enums/LSS/09/SEP/2015/ApplicationAccessBasedOn/")]
    public enum ApplicationAccessBasedOn
    {
        /// <summary>
        /// User based
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        USER,

        /// <summary>
        /// By Groups
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        GROUP,

        /// <summary>
        ///By Entity Level Organization 
        /// </summary>
        /// <remarks></remarks>
        [EnumMember()]
        DIVISION
    }

    /// <summary>
    /// Fields a lookup may filter on. The explicit values are part of the data contract and must
    /// stay stable.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Enums/LSS/09/SEP/2015/FilterOn/")]
    public enum FilterOn
    {
        [EnumMember()]
        NoFilter = 0,
        [EnumMember()]
        GroupID = 1,
        [EnumMember()]
        UserID = 2,
        [EnumMember()]
        AppID = 3,
        [EnumMember()]
        AppName = 4,
        [EnumMember()]
        AppPath = 5,
        [EnumMember()]
        Misc = 6,
        [EnumMember()]
        GroupName = 7,
        [EnumMember()]
        UserName = 8
    }
}
