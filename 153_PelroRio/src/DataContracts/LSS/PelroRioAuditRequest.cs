/*
 * Bundles the client-side audit context for the serializer: the caller's address, machine,
 * operating system, startup path and mode, plus who acted, their home entity, role and session
 * start. LSSJobRequest embeds one as AuditInfo. Every member is a plain get/set pair, so whatever
 * the sender fills in travels unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// The namespace URI is part of the contract, so both ends must use the same string for the
    /// element to be recognised.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioAuditRequest/")]
    public class PelroRioAuditRequest
    {
        #region Class Variables as Backing variables

        private string _ClientIP;
        private string _ClientMachineName;
        private string _ClientOperatingSystem;
        private string _ApplicationStartupPath;
        private string _ApplicationMode;
        private string _AuditActionBy;
        /// <summary>
        /// Left unset this is 0, which looks the same on the wire as an explicit entity id of 0.
        /// </summary>
        private int _AuditUserHomeEntityID;
        private string _AuditUserRole;
        /// <summary>
        /// Left unset this is DateTime.MinValue, not null, because DateTime is a value type.
        /// </summary>
        private DateTime _AuditUserSessionStartedAt;
        #endregion Class Variables as Backing variables
        #region Constructor

        public PelroRioAuditRequest()
        {
            //* Default Constructor *//
        }
        #endregion Constructor

        #region Public Properties
        /// <summary>
        /// Without Order the members are written alphabetically, so the two Application members
        /// come first and ClientIP follows the Audit members.
        /// </summary>
        [DataMember]
        public string ClientIP
        {
            get { return _ClientIP; }
            set { _ClientIP = value; }
        }

        [DataMember]
        public string ClientMachineName
        {
            get { return _ClientMachineName; }
            set { _ClientMachineName = value; }
        }

        [DataMember]
        public string ClientOperatingSystem
        {
            get { return _ClientOperatingSystem; }
            set { _ClientOperatingSystem = value; }
        }

        [DataMember]
        public string ApplicationStartupPath
        {
            get { return _ApplicationStartupPath; }
            set { _ApplicationStartupPath = value; }
        }

        [DataMember]
        public string ApplicationMode
        {
            get { return _ApplicationMode; }
            set { _ApplicationMode = value; }
        }

        [DataMember]
        public string AuditActionBy
        {
            get { return _AuditActionBy; }
            set { _AuditActionBy = value; }
        }

        [DataMember]
        public int AuditUserHomeEntityID
        {
            get { return _AuditUserHomeEntityID; }
            set { _AuditUserHomeEntityID = value; }
        }

        [DataMember]
        public string AuditUserRole
        {
            get { return _AuditUserRole; }
            set { _AuditUserRole = value; }
        }

        [DataMember]
        public DateTime AuditUserSessionStartedAt
        {
            get { return _AuditUserSessionStartedAt; }
            set { _AuditUserSessionStartedAt = value; }
        }
        #endregion Public Properties

    }

}
