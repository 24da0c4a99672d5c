/*
 * Describes an application-access query as a data contract in two parts. The session user, role
 * and home entity make the request, and the group, user and group entity are the ones queried. A
 * maker-checker switch and two enums complete the query.
 */
using PelroRio.DataContracts.Enums.LSS;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContractAttribute(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationQueryRequest/")]
    public class PelroRioApplicationQueryRequest
    {
        #region " PRIVATE DATA MEMBERS "
        private string _SessionUserID;
        private string _SessionUserRole;
        private int _SessionUserHomeEntityID;
        private bool _MakerCheckerEnabled;
        private ApplicationAccessFilter _ApplicationAccessFilter;
        private string _QueryingGroupID;
        private string _QueryingUserID;
        /// <summary>
        /// This uses the same enum type as ApplicationAccessBy on the processing request, but it is
        /// serialised under the element name AppAccessQueryBasedOn. The two contracts are therefore
        /// not interchangeable on the wire.
        /// </summary>
        private ApplicationAccessBasedOn _AppAccessQueryBasedOn;
        /// <summary>
        /// An int defaults to 0 when its element is missing, so a sender that leaves this out
        /// cannot be told apart from one that sends entity 0. SessionUserHomeEntityID behaves the
        /// same way.
        /// </summary>
        private int _QueryingGroupEntityID;

        #endregion
        #region " PUBLIC PROPERTIES "

        [DataMemberAttribute]
        public string SessionUserID { get => _SessionUserID; set => _SessionUserID = value; }

        [DataMemberAttribute]
        public string SessionUserRole { get => _SessionUserRole; set => _SessionUserRole = value; }
        [DataMemberAttribute]
        public int SessionUserHomeEntityID { get => _SessionUserHomeEntityID; set => _SessionUserHomeEntityID = value; }
        [DataMemberAttribute]
        public bool MakerCheckerEnabled { get => _MakerCheckerEnabled; set => _MakerCheckerEnabled = value; }
        [DataMemberAttribute]
        public ApplicationAccessFilter ApplicationAccessFilter { get => _ApplicationAccessFilter; set => _ApplicationAccessFilter = value; }
        [DataMemberAttribute]
        public string QueryingGroupID { get => _QueryingGroupID; set => _QueryingGroupID = value; }
        [DataMemberAttribute]
        public string QueryingUserID { get => _QueryingUserID; set => _QueryingUserID = value; }
        [DataMemberAttribute]
        public ApplicationAccessBasedOn AppAccessQueryBasedOn { get => _AppAccessQueryBasedOn; set => _AppAccessQueryBasedOn = value; }
        [DataMemberAttribute]
        public int QueryingGroupEntityID { get => _QueryingGroupEntityID; set => _QueryingGroupEntityID = value; }

        #endregion
    }
}
