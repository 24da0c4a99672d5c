/*
 * Defines the WCF data contracts for login and entity reports: one response type carrying a
 * success flag and failure message, and several request types. LoginReportRequest holds the
 * caller's identity, role, entity scope and date range. FilteredRequest, SignOnRequest and
 * UserStatusRequest each embed it through an LGNRPT property and add their own filters. Only
 * properties marked DataMember are serialized. The private backing fields carry no attribute and
 * are reached only through those properties.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LSS.Reports
{

    /// <summary>
    /// Generic outcome returned by report operations. It has only a two-argument constructor, which
    /// DataContractSerializer does not need because it does not run constructors when
    /// deserializing.
    /// </summary>
    [DataContract()]
    public class CommonReportResponse
    {
        private bool _StatusFlag;
        private string _FailureMessage;
        /// <summary>
        /// The parameters shadow the fields of the same name, but the assignments go through the
        /// properties via this, so the fields are set.
        /// </summary>
        public CommonReportResponse(bool _StatusFlag, string _FailureMessage)
        {
            this.StatusFlag = _StatusFlag;
            this.FailureMessage = _FailureMessage;
        }

        [DataMember()]
        public bool StatusFlag
        {
            get { return _StatusFlag; }
            set { _StatusFlag = value; }
        }

        [DataMember()]
        public string FailureMessage
        {
            get { return _FailureMessage; }
            set { _FailureMessage = value; }
        }

    }


    /// <summary>
    /// Carries a user's identity, role and home entity together with their mapped entity list. It
    /// has the same shapes as the user, role, entity and mapped-list parameters of
    /// CommonModule.EntityFilterString.
    /// </summary>
    [DataContract()]
    public class MappedEntitiesRequest
    {
        private string _LoginUserID, _Role;
        private int _EntityID;
        private string _MappedCSVEntityList;

        public MappedEntitiesRequest()
        {
        }

        [DataMember()]
        public string LoginUserID
        {
            get { return _LoginUserID; }
            set { _LoginUserID = value; }
        }
        [DataMember()]
        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }
        [DataMember()]
        public int EntityID
        {
            get { return _EntityID; }
            set { _EntityID = value; }
        }
        [DataMember()]
        public string MappedCSVEntityList
        {
            get { return _MappedCSVEntityList; }
            set { _MappedCSVEntityList = value; }
        }
    }



    /// <summary>
    /// Base criteria shared by the login reports: who is asking, in which role and home entity,
    /// which entities are mapped or selected, and the date range.
    /// </summary>
    [DataContract()]
    public class LoginReportRequest
    {
        private string _LoginUserID, _Role;
        private int _EntityID;
        private string _MappedEntityCSVList, _LoginGroupID;
        /// <summary>
        /// A comma-separated selection. It may be left empty, which EntityFilterString treats as
        /// the home entity alone.
        /// </summary>
        private string _CSVSelectedEntities;
        /// <summary>
        /// DateTime fields that the client does not send stay at DateTime.MinValue.
        /// </summary>
        private DateTime _FromDate, _ToDate;


        public LoginReportRequest()
        {
        }

        [DataMember()]
        public string LoginUserID
        {
            get { return _LoginUserID; }
            set { _LoginUserID = value; }
        }

        [DataMember()]
        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }

        [DataMember()]
        public int EntityID
        {
            get { return _EntityID; }
            set { _EntityID = value; }
        }

        [DataMember()]
        public string MappedEntityCSVList
        {
            get { return _MappedEntityCSVList; }
            set { _MappedEntityCSVList = value; }
        }

        [DataMember()]
        public string LoginGroupID
        {
            get { return _LoginGroupID; }
            set { _LoginGroupID = value; }
        }

        [DataMember()]
        public string CSVSelectedEntities
        {
            get { return _CSVSelectedEntities; }
            set { _CSVSelectedEntities = value; }
        }

        [DataMember()]
        public DateTime FromDate
        {
            get { return _FromDate; }
            set { _FromDate = value; }
        }

        [DataMember()]
        public DateTime ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }

    }


    /// <summary>
    /// Wraps a LoginReportRequest and adds its own dates, AllFlags and LoginGroupID. These outer
    /// values are separate from the ones inside LGNRPT, and nothing here keeps the two copies in
    /// step.
    /// </summary>
    [DataContract()]
    public class FilteredRequest
    {
        private LoginReportRequest _LGNRPT;
        /// <summary>
        /// Independent of LGNRPT.FromDate and LGNRPT.ToDate.
        /// </summary>
        private DateTime _FromDate, _ToDate;
        private bool _AllFlags;
        private string _LoginGroupID;

        public FilteredRequest()
        {
        }

        [DataMember()]
        public LoginReportRequest LGNRPT
        {
            get { return _LGNRPT; }
            set { _LGNRPT = value; }
        }

        [DataMember()]
        public DateTime FromDate
        {
            get { return _FromDate; }
            set { _FromDate = value; }
        }

        [DataMember()]
        public DateTime ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }

        [DataMember()]
        public bool AllFlags
        {
            get { return _AllFlags; }
            set { _AllFlags = value; }
        }

        [DataMember()]
        public string LoginGroupID
        {
            get { return _LoginGroupID; }
            set { _LoginGroupID = value; }
        }


    }


    /// <summary>
    /// Sign-on report criteria: the embedded LoginReportRequest plus filters on success, login
    /// group, system, external ID, entity name, user group and login status.
    /// </summary>
    [DataContract()]
    public class SignOnRequest
    {

        private LoginReportRequest _LGNRPT;
        private DateTime _FromDate, _ToDate;
        /// <summary>
        /// A plain bool, so an omitted value deserializes as false and cannot mean "no filter" on
        /// its own.
        /// </summary>
        private bool _IsSignOnSuccessful;
        private string _LoginGroupID, _SystemName, _ExternalID, _EntityName, _UserGroupName, _LoginStatus;

        public SignOnRequest()
        {
        }

        [DataMember()]
        public LoginReportRequest LGNRPT
        {
            get { return _LGNRPT; }
            set { _LGNRPT = value; }
        }

        [DataMember()]
        public DateTime FromDate
        {
            get { return _FromDate; }
            set { _FromDate = value; }
        }

        [DataMember()]
        public DateTime ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }

        [DataMember()]
        public bool IsSignOnSuccessful
        {
            get { return _IsSignOnSuccessful; }
            set { _IsSignOnSuccessful = value; }
        }

        [DataMember()]
        public string LoginGroupID
        {
            get { return _LoginGroupID; }
            set { _LoginGroupID = value; }
        }

        [DataMember()]
        public string SystemName
        {
            get { return _SystemName; }
            set { _SystemName = value; }
        }

        [DataMember()]
        public string ExternalID
        {
            get { return _ExternalID; }
            set { _ExternalID = value; }
        }

        [DataMember()]
        public string EntityName
        {
            get { return _EntityName; }
            set { _EntityName = value; }
        }

        [DataMember()]
        public string UserGroupName
        {
            get { return _UserGroupName; }
            set { _UserGroupName = value; }
        }

        [DataMember()]
        public string LoginStatus
        {
            get { return _LoginStatus; }
            set { _LoginStatus = value; }
        }

    }



    /// <summary>
    /// Pairs the shared login criteria with a string of selected statuses for a user-status report.
    /// </summary>
    [DataContract()]
    public class UserStatusRequest
    {
        private LoginReportRequest _LGNRPT;
        private string _SelectedStatusList;

        public UserStatusRequest()
        {
        }

        [DataMember()]
        public LoginReportRequest LGNRPT
        {
            get { return _LGNRPT; }
            set { _LGNRPT = value; }
        }

        [DataMember()]
        public string SelectedStatusList
        {
            get { return _SelectedStatusList; }
            set { _SelectedStatusList = value; }
        }

    }
    /// <summary>
    /// Input for building an entity drop-down list. It carries only the logged-in user's home
    /// entity, ID and role, which are the role and home-entity inputs that EntityFilterString also
    /// takes.
    /// </summary>
    [DataContract()]
    public class EntityDDLRequest
    {
        private int _LoggedInUserHomeEntityID;
        private string _LoggedInUserID, _LoggedInUserRole;

        public EntityDDLRequest()
        {
        }


        [DataMember()]
        public int LoggedInUserHomeEntityID
        {
            get { return _LoggedInUserHomeEntityID; }
            set { _LoggedInUserHomeEntityID = value; }
        }

        [DataMember()]
        public string LoggedInUserID
        {
            get { return _LoggedInUserID; }
            set { _LoggedInUserID = value; }
        }

        [DataMember()]
        public string LoggedInUserRole
        {
            get { return _LoggedInUserRole; }
            set { _LoggedInUserRole = value; }
        }
    }
}
