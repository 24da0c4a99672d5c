/*
 * Bundles the inputs for processing application access as a data contract. It holds two lists of
 * application IDs, a maker-checker switch, and the group, user and entity the access applies to.
 * Two enum values steer the filter and the basis of access.
 */
using PelroRio.DataContracts.Enums.LSS;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContractAttribute(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationAccessProcessingRequest/")]
    public class PelroRioApplicationAccessProcessingRequest
    {
        #region "Private Data Members"
        /// <summary>
        /// An absent element deserialises as null rather than as an empty array, and the same holds
        /// for RefusedApplicationIDs. Code that reads either list has to treat null and zero-length
        /// alike.
        /// </summary>
        private string[] _SelectedApplicationIDs;
        private string[] _RefusedApplicationIDs;
        private bool _MakerCheckerEnabled;
        private string _ApplicationAccessGroupId;
        private string _ApplicationAccessUserID;
        private int _ApplicationAccessEntityID;
        /// <summary>
        /// Enum members without their own contract are serialised by member name. Renaming a value
        /// in ApplicationAccessFilter or ApplicationAccessBasedOn therefore breaks senders that
        /// still use the old name.
        /// </summary>
        private ApplicationAccessFilter _AppAccessFilter;
        private ApplicationAccessBasedOn _ApplicationAccessBy;
        #endregion

        #region "Public Properties"
        [DataMemberAttribute]
        public string[] SelectedApplicationIDs { get => _SelectedApplicationIDs; set => _SelectedApplicationIDs = value; }
        [DataMemberAttribute]
        public string[] RefusedApplicationIDs { get => _RefusedApplicationIDs; set => _RefusedApplicationIDs = value; }
        [DataMemberAttribute]
        public bool MakerCheckerEnabled { get => _MakerCheckerEnabled; set => _MakerCheckerEnabled = value; }
        [DataMemberAttribute]
        public string ApplicationAccessGroupId { get => _ApplicationAccessGroupId; set => _ApplicationAccessGroupId = value; }
        [DataMemberAttribute]
        public string ApplicationAccessUserID { get => _ApplicationAccessUserID; set => _ApplicationAccessUserID = value; }
        [DataMemberAttribute]
        public int ApplicationAccessEntityID { get => _ApplicationAccessEntityID; set => _ApplicationAccessEntityID = value; }
        [DataMemberAttribute]
        public ApplicationAccessFilter AppAccessFilter { get => _AppAccessFilter; set => _AppAccessFilter = value; }
        [DataMemberAttribute]
        public ApplicationAccessBasedOn ApplicationAccessBy { get => _ApplicationAccessBy; set => _ApplicationAccessBy = value; }

        #endregion
    }
}
