/*
 * Records who performed an audited action and when, in two string properties. AuditActionAt is
 * kept as a string, so the sender and receiver must agree on its date and time format.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract()]
    public class PelroRioCreatedDeatils
    {
        public PelroRioCreatedDeatils() { }

    #region Properties

        private string _AuditActionBy;
        [DataMember()]
        public string AuditActionBy
        {
            get { return _AuditActionBy; }
            set { _AuditActionBy = value; }
        }

        private string _AuditActionAt;
        [DataMember()]
        public string AuditActionAt
        {
            get { return _AuditActionAt; }
            set { _AuditActionAt = value; }
        }
        #endregion
    }

}
