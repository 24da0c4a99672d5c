/*
 * Holds one user status change as a data contract. It carries the current status and its
 * description, the proposed status and its description, a maker's proposed status, a reason, and
 * the user and group the change applies to.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.LSS
{
    [DataContractAttribute(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioStatusMaintenanceDTO/")]
    public class PelroRioStatusMaintenanceDTO
    {
        #region " Private Data Members "
        private string _UserID;
        private string _CurrentStatus;
        private string _CurrentStatusDescription;
        private string _ProposedStatus;
        private string _Reason;
        /// <summary>
        /// This is held apart from ProposedStatus, so both values can be carried in the same
        /// message.
        /// </summary>
        private string _MakerProposedStatus;
        private string _ProposedStatusDescription;
        private string _GroupID;
        #endregion

        #region " Public Properties "
        /// <summary>
        /// Explicit Order values fix the wire sequence from UserID at 1 to GroupID at 8, and the
        /// serialiser reads elements in that sequence. A new member therefore needs a new Order
        /// number, because renumbering existing members changes the order older peers expect.
        /// </summary>
        [DataMemberAttribute(Order = 1)]
        public string UserID { get => _UserID; set => _UserID = value; }
        [DataMemberAttribute(Order = 2)]
        public string CurrentStatus { get => _CurrentStatus; set => _CurrentStatus = value; }
        [DataMemberAttribute(Order = 3)]
        public string CurrentStatusDescription { get => _CurrentStatusDescription; set => _CurrentStatusDescription = value; }
        [DataMemberAttribute(Order = 4)]
        public string ProposedStatus { get => _ProposedStatus; set => _ProposedStatus = value; }
        [DataMemberAttribute(Order = 5)]
        public string Reason { get => _Reason; set => _Reason = value; }
        [DataMemberAttribute(Order = 6)]
        public string MakerProposedStatus { get => _MakerProposedStatus; set => _MakerProposedStatus = value; }
        [DataMemberAttribute(Order = 7)]
        public string ProposedStatusDescription { get => _ProposedStatusDescription; set => _ProposedStatusDescription = value; }
        [DataMemberAttribute(Order = 8)]
        public string GroupID { get => _GroupID; set => _GroupID = value; }
        #endregion
    }
}
