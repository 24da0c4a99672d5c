/*
 * Request and response pair that takes an RFQID and a DealNo and returns a NoteMasterID with a
 * ResponseStatus flag. The identifiers travel as strings, so no numeric format is enforced here.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    [DataContract()]
    public class DCI_InsertUCPTablesFromPCI_Request
    {
        [DataMember()]
        public string RFQID { get; set; }

        [DataMember()]
        public string DealNo { get; set; }
    }

    [DataContract()]
    public class DCI_InsertUCPTablesFromPCI_Response
    {
        [DataMember()]
        public string NoteMasterID { get; set; }

        [DataMember()]
        public Boolean ResponseStatus { get; set; }
    }

}
