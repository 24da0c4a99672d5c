/*
 * Abstract base for job requests: every job carries the caller's audit context plus template,
 * product and event codes.
 */
using System.Runtime.Serialization;

using PelroRio.DataContracts.LSS;


namespace PelroRio.DataContracts.LSSJob
{

    /// <summary>
    /// KnownType lets the serializer accept a DormantCheckJobRequest wherever this abstract type is
    /// declared. A new subclass missing from this list fails to serialize through a member typed as
    /// LSSJobRequest.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSSJob/23/AUG/2016/LSSJobRequest/")]
    [KnownType(typeof(DormantCheckJobRequest))]
    public abstract class LSSJobRequest
    {
        #region Class Variables as Backing variables

        private PelroRioAuditRequest _AuditInfo;
        private string _TemplateCode;
        private string _ProductCode;
        private string _EventCode;

        #endregion Class Variables as Backing variables

        #region Constructor
        /// <summary>
        /// The constructor is protected because the class is abstract, so only subclasses such as
        /// DormantCheckJobRequest construct it.
        /// </summary>
        protected LSSJobRequest()
        {
            //* Default Constructor *//
        }
        #endregion Constructor

        #region Public Properties
        [DataMember()]
        public PelroRioAuditRequest AuditInfo
        {
            get { return _AuditInfo; }
            set { _AuditInfo = value; }
        }

        [DataMember()]
        public string TemplateCode
        {
            get { return _TemplateCode; }
            set { _TemplateCode = value; }
        }

        [DataMember()]
        public string ProductCode
        {
            get { return _ProductCode; }
            set { _ProductCode = value; }
        }

        [DataMember()]
        public string EventCode
        {
            get { return _EventCode; }
            set { _EventCode = value; }
        }
        #endregion Public Properties
    }
}
