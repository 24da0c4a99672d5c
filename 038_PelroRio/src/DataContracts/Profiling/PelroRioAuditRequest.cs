using System;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace PelroRio.DataContracts.Profiling
{
    /// <summary>
    /// Represents the DC for PelroRio Audit Request.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/Profiling/09/MAR/2022/PelroRioAuditRequest/")]
    public class PelroRioAuditRequest
    {
        /// <summary>
        /// Gets or sets the client IP
        /// </summary>
        [DataMember]
        public string ClientIP { set; get; }

        /// <summary>
        /// Gets or sets the client machine name
        /// </summary>
        [DataMember]
        public string ClientMachineName { set; get; }

        /// <summary>
        /// Gets or sets the client operating system
        /// </summary>
        [DataMember]
        public string ClientOperatingSystem { set; get; }

        /// <summary>
        /// Gets or sets the application startup path
        /// </summary>
        [DataMember]
        public string ApplicationStartupPath { set; get; }

        /// <summary>
        /// Gets or sets the application mode
        /// </summary>
        [DataMember]
        public string ApplicationMode { set; get; }

        /// <summary>
        /// Gets or sets the audit action by
        /// </summary>
        [DataMember]
        public string AuditActionBy { set; get; }

        /// <summary>
        /// Gets or sets the audit user home entity ID
        /// </summary>
        [DataMember]
        public int AuditUserHomeEntityID { set; get; }

        /// <summary>
        /// Gets or sets the audit user role
        /// </summary>
        [DataMember]
        public string AuditUserRole { set; get; }

        /// <summary>
        /// Gets or sets the audit user session started at
        /// </summary>
        [DataMember]
        public DateTime AuditUserSessionStartedAt { set; get; }
    }
}
