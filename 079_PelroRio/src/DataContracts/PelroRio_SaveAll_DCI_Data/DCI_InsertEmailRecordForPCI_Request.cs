/*
 * Request and response pair. It sends a Note_Master_id and a LoginID and gets back only a boolean
 * ResponseStatus, which deserializes as false when the member is missing.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    [DataContract()]
    public class DCI_InsertEmailRecordForPCI_Request
    {
        [DataMember()]
        public string Note_Master_id { get; set; }

        [DataMember()]
        public string LoginID { get; set; }
    }

    [DataContract()]
    public class DCI_InsertEmailRecordForPCI_Response
    {
        [DataMember()]
        public Boolean ResponseStatus { get; set; }
    }

}
