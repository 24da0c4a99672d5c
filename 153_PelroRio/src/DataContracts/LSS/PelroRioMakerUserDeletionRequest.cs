/*
 * Describes a request from one user to delete another. It carries the requesting user's IP, user
 * ID and group ID, plus the ID of the user to remove, all as strings in a WCF data contract. No
 * property relates or checks them; UserIDToDelete may equal MakerUserID, and nothing here stops
 * that.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioMakerUserDeletionRequest/")]
    public class PelroRioMakerUserDeletionRequest
    {
        /// <summary>
        /// The IP is a plain string, and no address format is enforced.
        /// </summary>
        private string _MakerIP;
        private string _MakerUserID;
        private string _MakerGroupID;
        private string _UserIDToDelete;

        public PelroRioMakerUserDeletionRequest()
        {

        }

        [DataMember]
        public string MakerIP
        {
            get
            {
                return _MakerIP;
            }
            set
            {
                _MakerIP = value;
            }
        }

        [DataMember]
        public string MakerUserID
        {
            get
            {
                return _MakerUserID;
            }
            set
            {
                _MakerUserID = value;
            }
        }

        [DataMember]
        public string MakerGroupID
        {
            get
            {
                return _MakerGroupID;
            }
            set
            {
                _MakerGroupID = value;
            }
        }

        [DataMember]
        public string UserIDToDelete
        {
            get
            {
                return _UserIDToDelete;
            }
            set
            {
                _UserIDToDelete = value;
            }
        }
    }
}
