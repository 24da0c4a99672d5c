/*
 * Two request types for changing an RFQ status. One is keyed by a single DCDRFQID with a deal
 * number and NoteMasterId. The other takes old and new DCDRFQID values plus a login.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using PelroRio.DataContracts.PelroRio_GetAll_Market_Data;

namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    [DataContract()]
    public class Request_DCI_UpdateRFQStatus
    {
        [DataMember()]
        public string NewRFQStatus { get; set; }

        [DataMember()]
        public string DCDRFQID { get; set; }

        [DataMember()]
        public string DCDDealNumber { get; set; }

        [DataMember()]
        public string NoteMasterId { get; set; }

    }

    /// <summary>
    /// This class has no [DataContract] attribute, so DataContractSerializer handles it as a plain
    /// type and serializes all of its public read/write properties. The [DataMember] marks do not
    /// drive that.
    /// </summary>
    public class Request_DCI_UpdateRouteToDealerRFQStatus
    {
        [DataMember()]
        public string NewRFQStatus { get; set; }

        [DataMember()]
        public string OLD_DCDRFQID { get; set; }

        [DataMember()]
        public string NEW_DCDRFQID { get; set; }


        [DataMember()]
        public string DCDDealNumber { get; set; }

        [DataMember()]
        public string LoginID { get; set; }

    }
}
