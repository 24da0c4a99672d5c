/*
 * Reports the outcome of an exception-rule check: exception type, reason text, status and whether
 * a dealer may intervene. It carries both DataContract and Serializable attributes, so it can be
 * handled by either serializer.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/27/APR/2018/FXExceptionRulesResponseDTO")]
    [Serializable()]
    public class FXExceptionRulesResponseDTO
    {
        #region Constructor

        /// <summary>
        /// Strings start empty rather than null, so a reply with nothing set still serializes empty
        /// values.
        /// </summary>
        public FXExceptionRulesResponseDTO()
        {
            ExceptionType = string.Empty;
            ReturnMessageReason = string.Empty;
            Status = string.Empty;
            IsDealerInterventionAllowed = false;
        }
        #endregion
        [DataMember(Order = 1)]
        public string ExceptionType { set; get; }

        [DataMember(Order = 2)]
        public string ReturnMessageReason { set; get; }

        [DataMember(Order = 3)]
        public string Status { set; get; }

        [DataMember(Order = 4)]
        public bool IsDealerInterventionAllowed { set; get; }
    }
}
