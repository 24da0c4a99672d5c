/*
 * Carries a disclaimer text together with who created and last updated it and when, as a WCF data
 * contract. Its five [DataMember] properties pass values straight to and from private fields.
 * Nothing ties UpdatedAt to CreatedAt or fills any audit field automatically, so the caller must
 * set all five.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioDisclaimerDTO/")]
    public class PelroRioDisclaimerDTO
    {
        private string _Disclaimer;
        /// <summary>
        /// DateTime values keep the Kind the sender gave them. If omitted, they arrive as
        /// DateTime.MinValue, so a missing time looks the same here as one that was never recorded.
        /// </summary>
        private DateTime _UpdatedAt;
        private string _UpdatedBy;
        private DateTime _CreatedAt;
        private string _CreatedBy;

        public PelroRioDisclaimerDTO()
        {

        }

        [DataMember]
        public string Disclaimer
        {
            get
            {
                return _Disclaimer;
            }
            set
            {
                _Disclaimer = value;
            }
        }

        [DataMember]
        public DateTime UpdatedAt
        {
            get
            {
                return _UpdatedAt;
            }
            set
            {
                _UpdatedAt = value;
            }
        }

        [DataMember]
        public string UpdatedBy
        {
            get
            {
                return _UpdatedBy;
            }
            set
            {
                _UpdatedBy = value;
            }
        }

        [DataMember]
        public DateTime CreatedAt
        {
            get
            {
                return _CreatedAt;
            }
            set
            {
                _CreatedAt = value;
            }
        }

        [DataMember]
        public string CreatedBy
        {
            get
            {
                return _CreatedBy;
            }
            set
            {
                _CreatedBy = value;
            }
        }
    }
}
