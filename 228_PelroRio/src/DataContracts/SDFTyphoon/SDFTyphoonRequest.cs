/*
 * Defines the SDF Typhoon request contract, which names product, template and event codes plus an
 * audit block about the caller, and a response contract pairing a message with a process status.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SDFTyphoon
{
    [DataContract]
    public class SDFTyphoonRequest
    {
        /// <summary>
        /// Codes start empty rather than null and the audit block is created, so a new request
        /// serializes without null fields at this level.
        /// </summary>
        public SDFTyphoonRequest()
        {
            AuditInfo = new PelroRioAuditRequest();
            TemplateCode = string.Empty;
            EventCode = string.Empty;
            ProductCode = string.Empty;
        }

        [DataMember]
        public string ProductCode { get; set; }
        [DataMember]
        public string TemplateCode { get; set; }
        [DataMember]
        public string EventCode { get; set; }
        [DataMember]
        public PelroRioAuditRequest AuditInfo { get; set; }
    }

    [DataContract]
    public class PelroRioActionResponse
    {
        /// <summary>
        /// A new response reports PS_Unsuccessful with an empty message until Status is set
        /// explicitly.
        /// </summary>
        internal PelroRioActionResponse()
        {
            ResponseMessage = string.Empty;
            Status = PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful;
        }

        [DataMember]
        public string ResponseMessage { get; set; }
        [DataMember]
        public PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus Status { get; set; }
    }

    /// <summary>
    /// Nothing here is initialised, so strings start null and AuditUserSessionStartedAt starts at
    /// DateTime.MinValue.
    /// </summary>
    [DataContract]
    public class PelroRioAuditRequest
    {
        [DataMember]
        public string ClientIP { get; set; }
        [DataMember]
        public string ClientMachineName { get; set; }
        [DataMember]
        public string ClientOperatingSystem { get; set; }
        [DataMember]
        public string ApplicationStartupPath { get; set; }
        [DataMember]
        public string ApplicationMode { get; set; }
        [DataMember]
        public string AuditActionBy { get; set; }
        [DataMember]
        public int AuditUserHomeEntityID { get; set; }
        [DataMember]
        public string AuditUserRole { get; set; }
        [DataMember]
        public DateTime AuditUserSessionStartedAt { get; set; }
    }
}
