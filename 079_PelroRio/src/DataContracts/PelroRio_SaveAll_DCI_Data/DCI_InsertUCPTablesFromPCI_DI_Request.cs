/*
 * Request and response pair keyed by RFQID and NoteMasterID. Unlike the DealNo variant, this
 * request also carries RM and dealer remarks, and the response returns a NoteMasterID together
 * with a ResponseStatus flag.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    [DataContract()]
    public class DCI_InsertUCPTablesFromPCI_DI_Request
    {
        [DataMember()]
        public string RFQID { get; set; }

        [DataMember()]
        public string NoteMasterID { get; set; }

        [DataMember()]
        public string RM_Remark { get; set; }

        [DataMember()]
        public string Dealer_Remark { get; set; }
    }

    [DataContract()]
    public class DCI_InsertUCPTablesFromPCI_DI_Response
    {
        [DataMember()]
        public string NoteMasterID { get; set; }

        [DataMember()]
        public Boolean ResponseStatus { get; set; }
    }

}
