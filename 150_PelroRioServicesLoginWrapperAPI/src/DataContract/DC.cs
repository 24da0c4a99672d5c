/*
 * Defines the WCF data contracts that the login wrapper service exchanges as JSON: request
 * wrappers, the payloads inside them, the responses and the status enums. Several request types
 * are outer wrappers, so a client body is an object whose named properties hold the real payload.
 * Several of those payloads embed the shared WPelroRioAuditRequest. The DataContract and
 * DataMember attributes alone drive serialization: property names become JSON keys, Order fixes
 * the output order, and EmitDefaultValue=false drops DateTime members left at their default. No
 * type here holds logic or validation.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Runtime.Serialization;
using PelroRio.DataContracts.LSS;

namespace PelroRio.Services.LoginWrapperAPI.DataContract
{
    class DC
    {
    }

    //pelroRioCommonResponse
    [DataContract]
    public class pelroRioCommonResponse
    {
            /// <summary>
            /// The JSON serializer writes Status as its number. The default 0 matches no
            /// PelroRioProcessStatus member, so a response whose Status is never assigned carries
            /// 0, not None.
            /// </summary>
            [DataMember(Order = 1)]
            public PelroRioProcessStatus Status { get; set; }

            [DataMember(Order = 2)]
            public string ResponseMessage { get; set; }

    }


    #region Login Request DTO
    /// <summary>
    /// Body for creating a login ID: the user record plus audit details of the caller. No
    /// DataMember sets a Name, so the property names, with their lower-case first letter, are the
    /// exact JSON keys clients must send.
    /// </summary>
    [DataContract]
    public class Request
    {
        [DataMember(Order = 1)]
        public WPelroRioUserInfoDTO pelroRioUserInfoDTO { get; set; }

        [DataMember(Order = 2)]
        public WPelroRioAuditRequest pelroRioAuditRequest { get; set; }

    

    }
    #endregion

    #region WLSSUSERINFO DTO Class 

    /// <summary>
    /// Flat user record with 36 ordered members. Dates such as the password change and expiry dates
    /// travel as plain strings, so this layer enforces no date format. Booleans missing from the
    /// JSON deserialize as false.
    /// </summary>
    [DataContract]
    public class WPelroRioUserInfoDTO
    {
        [DataMember(Order = 1)]
        public string UserID { get; set; }

        [DataMember(Order = 2)]
        public string UserStatus { get; set; }

        [DataMember(Order = 3)]
        public string GroupID { get; set; }

        [DataMember(Order = 4)]
        public string UserPassword { get; set; }

        [DataMember(Order = 5)]
        public bool SelectAccess { get; set; }

        [DataMember(Order = 6)]
        public bool InsertAccess { get; set; }

        [DataMember(Order = 7)]
        public bool UpdateAccess { get; set; }

        [DataMember(Order = 8)]
        public bool DeleteAccess { get; set; }

        [DataMember(Order = 9)]
        public string IPAddress { get; set; }

        [DataMember(Order = 10)]
        public string UserHostName { get; set; }

        [DataMember(Order = 11)]
        public bool PrinterAccess { get; set; }

        [DataMember(Order = 12)]
        public bool UserActive { get; set; }

        [DataMember(Order = 13)]
        public string UserPasswordChangeDate { get; set; }

        [DataMember(Order = 14)]
        public string UserPasswordExpiryDate { get; set; }

        /// <summary>
        /// Declared long, while the home entity IDs in the authorise, logout, audit and profile
        /// types are int. A value above 2,147,483,647 fits here but not there.
        /// </summary>
        [DataMember(Order = 15)]
        public long UserEntityID { get; set; }

        /// <summary>
        /// The history slots and NextPasswordHistoryField are plain strings that this type neither
        /// fills nor rotates.
        /// </summary>
        [DataMember(Order = 16)]
        public string PasswordHistory1 { get; set; }

        [DataMember(Order = 17)]
        public string PasswordHistory2 { get; set; }

        [DataMember(Order = 18)]
        public string PasswordHistory3 { get; set; }

        [DataMember(Order = 19)]
        public string NextPasswordHistoryField { get; set; }

        [DataMember(Order = 20)]
        public string ExternalUserID { get; set; }

        [DataMember(Order = 21)]
        public string PrimaryEmailAddress { get; set; }

        [DataMember(Order = 22)]
        public string SecondaryEmailAddress { get; set; }

        [DataMember(Order = 23)]
        public string PrimaryPhoneNumber { get; set; }

        [DataMember(Order = 24)]
        public string SecondaryPhoneNumber { get; set; }

        [DataMember(Order = 25)]
        public string LogonHourBitmap { get; set; }

        [DataMember(Order = 26)]
        public string UserStatusReason { get; set; }

        [DataMember(Order = 27)]
        public string UserDomainName { get; set; }

        [DataMember(Order = 28)]
        public string UserRole { get; set; }

        [DataMember(Order = 29)]
        public string StoredPassword { get; set; }

        [DataMember(Order = 30)]
        public string TableFlag { get; set; }

        [DataMember(Order = 31)]
        public string MarkedForDeletion { get; set; }

        [DataMember(Order = 32)]
        public bool IsFirstTimeLogin { get; set; }


        [DataMember(Order = 33)]
        public bool IsLoginDisabled { get; set; }

        [DataMember(Order = 34)]
        public bool IsPasswordExpired { get; set; }

        [DataMember(Order = 35)]
        public bool AutoCreateRM { get; set; }

        [DataMember(Order = 36)]
        public string DepartmentName { get; set; }
    }

    #endregion

    #region Authorise Login Id Request DTO

    /// <summary>
    /// Body for authorising a login ID: the authorisation details plus the same audit block that
    /// Request carries.
    /// </summary>
    [DataContract]
    public class AuthRequest
    {
        [DataMember(Order = 1)]
        public WAuthorisePelroRioUserRequest authorisePelroRioUserRequest { get; set; }

        [DataMember(Order = 2)]
        public WPelroRioAuditRequest pelroRioAuditRequest { get; set; }

    }

    #endregion

    #region UserAuthorisation - Authoriseuser - DTO Class
    [DataContract]
    public class WAuthorisePelroRioUserRequest
    {
        [DataMember(Order = 1)]
        public string UserID { get; set; }

        [DataMember(Order = 2)]
        public string GroupID { get; set; }

        [DataMember(Order = 3)]
        public int UserHomeEntityID { get; set; }

        [DataMember(Order = 4)]
        public string GroupTableFlag { get; set; }

        [DataMember(Order = 5)]
        public string UserTableFlag { get; set; }

        [DataMember(Order = 6)]
        public bool AuthoriseFlag { get; set; }
    }

    /// <summary>
    /// Returned as is by the authorise operation. RequestProcessed reads false whenever the service
    /// leaves it unset.
    /// </summary>
    [DataContract]
    public class WAuthorisePelroRioUserResponse
    {
        [DataMember(Order = 1)]
        public string UserID { get; set; }

        [DataMember(Order = 2)]
        public bool RequestProcessed { get; set; }

        [DataMember(Order = 3)]
        public string ProcessResponseMessage { get; set; }
    }
    #endregion

    #region LogonRequest
    /// <summary>
    /// This DataMember has no Order, but with a single member that does not change the output.
    /// </summary>
    [DataContract]
    public class LogonRequest
    {
        [DataMember]
        public WPelroRioLogonRequest pelroRioLogonRequest { get; set; }
    }
    #endregion

    #region WPelroRioLogonRequest
    [DataContract]
    public class WPelroRioLogonRequest
    {
        [DataMember(Order = 1)]
        public string InputUserID { get; set; }

        [DataMember(Order = 2)]
        public string InputPassword { get; set; }


        //Client Environment
        [DataMember(Order = 3)]
        public string LSSClientMachineIP { get; set; }

        /// <summary>
        /// Declared int, so a client that omits it yields port 0.
        /// </summary>
        [DataMember(Order = 4)]
        public int LSSClientPortNumber { get; set; }

        [DataMember(Order = 5)]
        public string LSSClientMachineName { get; set; }

        [DataMember(Order = 6)]
        public string ClientMachineOSName { get; set; }

        [DataMember(Order = 7)]
        public string LSSApplicationStartupPath { get; set; }

    }
    #endregion

    #region WPelroRioLogonResponse
    /// <summary>
    /// Response to a login. It bundles the outcome, the user profile, UI flags and a session token.
    /// </summary>
    [DataContract]
    public class WPelroRioLogonResponse
    {
        /// <summary>
        /// With EmitDefaultValue=false, a ResponseDateTime left at DateTime.MinValue is left out of
        /// the JSON rather than sent as that date. A missing key deserializes back to that default.
        /// </summary>
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public DateTime ResponseDateTime { get; set; }

        [DataMember(Order = 2)]
        public String RequestedClientMachineIP { get; set; }

        [DataMember(Order = 3)]
        public String RequestedClientMachineName { get; set; }

        /// <summary>
        /// LoginStatus starts at 0 with LoginSucceeded, so a response whose Status is never
        /// assigned carries 0, which clients decode as LoginSucceeded.
        /// </summary>
        [DataMember(Order = 4)]
        public LoginStatus Status { get; set; }

        [DataMember(Order = 5)]
        public String StatusMessage { get; set; }

        /// <summary>
        /// Nested objects left null are still emitted, as JSON null, because EmitDefaultValue keeps
        /// its default of true here.
        /// </summary>
        [DataMember(Order = 6)]
        public WPelroRioUserProfile WLoginUserInfo { get; set; }

        [DataMember(Order = 7)]
        public WPelroRioLoginUIResponse UIResponse { get; set; }

        [DataMember(Order = 8)]
        public string SessionToken { get; set; }

        [DataMember(Order = 9)]
        public String Primary_Email_Address { get; set; }
    }
    #endregion

    #region WPelroRioUserProfile
    [DataContract]
    public class WPelroRioUserProfile
    {
        /// <summary>
        /// This and PreviousLogoutTime are omitted from output when left at DateTime.MinValue, so
        /// clients must treat a missing key as no value.
        /// </summary>
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public DateTime PreviousLoginTime { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public DateTime PreviousLogoutTime { get; set; }

        [DataMember(Order = 3)]
        public string PelroRioUserRole { get; set; }

        [DataMember(Order = 4)]
        public string PelroRioUserID { get; set; }

        [DataMember(Order = 5)]
        public string PelroRioGroupID { get; set; }

        [DataMember(Order = 6)]
        public string HomeEntityName { get; set; }

        [DataMember(Order = 7)]
        public int HomeEntityID { get; set; }

        /// <summary>
        /// Carried as one string, not a list, so splitting it is up to the consumer.
        /// </summary>
        [DataMember(Order = 8)]
        public String CSVOfMappedEntityIDs { get; set; }

        [DataMember(Order = 9)]
        public string ExternalUserID { get; set; }

        [DataMember(Order = 10)]
        public string PelroRioUserName { get; set; }
    }
    #endregion

    #region WPelroRioLoginUIResponse
    /// <summary>
    /// Every flag reads false and CurrentActiveSessionCount reads 0 unless the service sets them.
    /// </summary>
    [DataContract]
    public class WPelroRioLoginUIResponse
    {
        [DataMember(Order = 1)]
        public Boolean ShowPasswordChangeScreen { get; set; }

        [DataMember(Order = 2)]
        public Boolean AppAccessByGroupID { get; set; }

        [DataMember(Order = 3)]
        public Boolean DisplaySessionCount { get; set; }

        [DataMember(Order = 4)]
        public Boolean DisplayLoginDetails { get; set; }

        [DataMember(Order = 5)]
        public int CurrentActiveSessionCount { get; set; }

        [DataMember(Order = 6)]
        public Boolean NotifyPasswordExpirationToUser { get; set; }

        [DataMember(Order = 7)]
        public String PasswordExpiryNotficationMessage { get; set; }

        [DataMember(Order = 8)]
        public Boolean IDManagementUsingExternalID { get; set; }
    }
    #endregion


    #region LogoutRequest
    [DataContract]
    public class LogoutRequest
    {
        /// <summary>
        /// The single member has no Order, which has no effect with one member. The JSON body must
        /// hold a pelroRioLogoutRequest property.
        /// </summary>
        [DataMember]
        public WPelroRioLogoutRequest pelroRioLogoutRequest { get; set; }

    }
    #endregion

    #region WPelroRioLogoutRequest
    [DataContract]
    public class WPelroRioLogoutRequest
    {
        [DataMember(Order = 1)]
        public String UserID { get; set; }

        [DataMember(Order = 2)]
        public String UserGroupID { get; set; }

        [DataMember(Order = 3)]
        public int UserHomeEntityID { get; set; }

        [DataMember(Order = 4)]
        public String UserSessionToken { get; set; }

        /// <summary>
        /// Kept as a string, so deserialization parses no date and accepts any text.
        /// </summary>
        [DataMember(Order = 5)]
        public String LoginSessionStartedDateTime { get; set; }

        [DataMember(Order = 6)]
        public WPelroRioAuditRequest AuditInfo { get; set; }
    }
    #endregion

    #region WPelroRioAuditRequest

    /// <summary>
    /// Shared audit block embedded in Request, AuthRequest, WPelroRioLogoutRequest and
    /// PasswordOverrideRequest. Adding, renaming or reordering a member therefore changes all four
    /// payloads.
    /// </summary>
    [DataContract]
    public class WPelroRioAuditRequest
    {
        [DataMember(Order = 1)]
        public string ClientIP { get; set; }

        [DataMember(Order = 2)]
        public string ClientMachineName { get; set; }

        [DataMember(Order = 3)]
        public string ClientOperatingSystem { get; set; }

        [DataMember(Order = 4)]
        public string ApplicationStartupPath { get; set; }

        [DataMember(Order = 5)]
        public string ApplicationMode { get; set; }

        [DataMember(Order = 6)]
        public string AuditActionBy { get; set; }

        [DataMember(Order = 7)]
        public int AuditUserHomeEntityID { get; set; }

        [DataMember(Order = 8)]
        public string AuditUserRole { get; set; }

        /// <summary>
        /// Omitted from output when left at DateTime.MinValue, and a missing key deserializes back
        /// to that value.
        /// </summary>
        [DataMember(Order = 9, EmitDefaultValue = false)]
        public DateTime AuditUserSessionStartedAt { get; set; }
    }

    #endregion

    #region WPelroRioLogoutResponse
    [DataContract]
    public class WPelroRioLogoutResponse
    {
        [DataMember(Order = 1)]
        public Boolean LoggedOut { get; set; }

        /// <summary>
        /// The class does not initialize this list, so it stays null unless the service assigns
        /// one, and null is emitted as JSON null.
        /// </summary>
        [DataMember(Order = 2)]
        public List<String> MessageCollection { get; set; }
    }
    #endregion

    #region Enum
    /// <summary>
    /// Clients receive these explicit numbers 1, 2 and 4. Values 0 and 3 are unnamed, and changing
    /// a number changes the wire format for existing clients.
    /// </summary>
    public enum PelroRioProcessStatus
    {
        Succeed = 1,
        Failed = 2,
        None = 4
    }

    /// <summary>
    /// Each member has an explicit number, and that number is what travels in the JSON. Changing or
    /// reusing a number changes the meaning for clients already decoding it.
    /// </summary>
    public enum LoginStatus
    {
        LoginSucceeded = 0,
        SessionUnavailable = 1,
        LoginAttemptsExceeded = 2,
        LoginDisabled = 3,
        ExceptionOccurred = 4,
        InactiveUser = 5,
        LoginDormantPeriodExceeded = 6,
        AlreadyLoggedIn = 7,
        InvalidGroupID = 8,
        InvalidLoginID = 9,
        InvalidPassword = 10,
        UnAuthorisedLogin = 11,
        UnknownError = 12,
        LogonHourDenied = 13,
        PasswordExpired = 14
    }

    /// <summary>
    /// Starts at 1, so the default 0 is not a named member.
    /// </summary>
    public enum WPelroRioApplicationType
    {
        DNET_THICK = 1,
        DNET_THIN = 2
    }

    #endregion


    #region VerifyUser DTO
    /// <summary>
    /// Outer body for user verification. The JSON must contain a verifyUserRequest property that
    /// holds UserID and EmailID.
    /// </summary>
    [DataContract]
    public class PelroRioVerifyUserRequest
    {
        [DataMember(Order = 1)]
        public VerifyUserRequest verifyUserRequest { get; set; }
    }
    #endregion

    #region VerifyUserRequest DTO
    [DataContract]
    public class VerifyUserRequest
    {
        [DataMember(Order = 1)]
        public String UserID { set; get; }

        [DataMember(Order = 2)]
        public String EmailID { set; get; }
    }

    #endregion

    #region VerifyUserResponse DTO
    /// <summary>
    /// Status is a plain Boolean here, unlike the enum statuses the other responses use.
    /// </summary>
    [DataContract]
    public class VerifyUserResponse
    {
        [DataMember(Order = 1)]
        public Boolean Status { get; set; }

        [DataMember(Order = 2)]
        public String StatusMessage { get; set; }

    }
    #endregion

    #region PasswordOverride DTO
    /// <summary>
    /// Outer body for a password override. The JSON must hold a passwordOverrideRequest property.
    /// </summary>
    [DataContract]
    public class PelroRioPasswordOverrideRequest
    {
        [DataMember(Order = 1)]
        public PasswordOverrideRequest passwordOverrideRequest { get; set; }
    }
    #endregion

    #region PasswordOverrideRequest DTO
    /// <summary>
    /// Both NewPassword and ConfirmPassword are carried, but nothing in this type compares them.
    /// </summary>
    [DataContract]
    public class PasswordOverrideRequest
    {
        [DataMember(Order = 1)]
        public String UserID { set; get; }

        [DataMember(Order = 2)]
        public String GroupID { set; get; }

        [DataMember(Order = 3)]
        public String NewPassword { set; get; }

        [DataMember(Order = 4)]
        public String ConfirmPassword { set; get; }

        [DataMember(Order = 5)]
        public String SessionSecurityToken { set; get; }

        [DataMember(Order = 6)]
        public WPelroRioAuditRequest AuditInfo { set; get; }
    }

    #endregion

    #region PasswordOverrideResponse DTO
    [DataContract]
    public class PasswordOverrideResponse
    {
        [DataMember(Order = 1)]
        public PasswordChangeStatus Status { get; set; }

        [DataMember(Order = 2)]
        public String StatusMessage { get; set; }

    }
    #endregion

    #region PasswordChangeStatus Enum
    /// <summary>
    /// Starts at 1 and shares member names with LoginStatus at different numbers: ExceptionOccurred
    /// is 8 here and 4 there. A client must decode the number against the enum of the operation it
    /// called.
    /// </summary>
    public enum PasswordChangeStatus
    {
        PasswordModified = 1,
        InvalidOldPassword = 2,
        InvalidNewPassword = 3,
        InvalidGroupName = 4,
        InvalidUserName = 5,
        PasswordMismatch = 6,
        PasswordChangeFailed = 7,
        ExceptionOccurred = 8,
        ValidPassword = 9,
        Unknown = 10,
        InvalidPasswordPolicy = 11
    }
    #endregion

    #region Two Step Authentication

    #region WSend_OTP DTO Class 
    /// <summary>
    /// Body for generating an OTP. EntityID is a string here, while other types carry entity IDs as
    /// int or long.
    /// </summary>
    [DataContract]
    public class WAuthorise_TwoStp
    {
        [DataMember(Order = 1)]
        public String GroupID { get; set; }

        [DataMember(Order = 2)]
        public String EntityID { get; set; }

        [DataMember(Order = 3)]
        public String UserID { get; set; }

        [DataMember(Order = 4)]
        public String IPAddress { get; set; }

        [DataMember(Order = 5)]
        public String AuthMethod { get; set; }
    }
    #endregion

    #region WCheckOTP DTO Class 
    /// <summary>
    /// Keeps the same first five members and orders as WAuthorise_TwoStp, with the OTP appended at
    /// order 6, so both serialize their shared fields in the same order.
    /// </summary>
    [DataContract]
    public class WAuthorise_TwoStp_Check
    {
        [DataMember(Order = 1)]
        public String GroupID { get; set; }

        [DataMember(Order = 2)]
        public String EntityID { get; set; }

        [DataMember(Order = 3)]
        public String UserID { get; set; }

        [DataMember(Order = 4)]
        public String IPAddress { get; set; }

        [DataMember(Order = 5)]
        public String AuthMethod { get; set; }

        [DataMember(Order = 6)]
        public String OTP { get; set; }
    }
    #endregion

    #endregion
}
