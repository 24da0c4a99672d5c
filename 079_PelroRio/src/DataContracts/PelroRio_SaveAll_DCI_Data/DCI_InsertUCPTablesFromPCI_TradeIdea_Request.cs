/*
 * The smallest of the three InsertUCPTablesFromPCI request types. It carries only an RFQID, and
 * its response returns a NoteMasterID and a ResponseStatus flag.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    [DataContract()]
    public class DCI_InsertUCPTablesFromPCI_TradeIdea_Request
    {
        [DataMember()]
        public string RFQID { get; set; }
    }

    [DataContract()]
    public class DCI_InsertUCPTablesFromPCI_TradeIdea_Response
    {
        [DataMember()]
        public string NoteMasterID { get; set; }

        [DataMember()]
        public Boolean ResponseStatus { get; set; }
    }

}
