/*
 * Request and response pair for a duplicate-deal check. The request names the login, entity,
 * product and RFQID as strings. The response reports whether a duplicate was found, gives a
 * message, and carries a separate ResponseStatus flag, and both booleans default to false when
 * they are absent.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    [DataContract()]
    public class CheckDuplicateDeal_Request
    {
        [DataMember()]
        public string LoginID { get; set; }

        [DataMember()]
        public string EntityID { get; set; }

        [DataMember()]
        public string ProductID { get; set; }

        [DataMember()]
        public string RFQID { get; set; }
    }

    [DataContract()]
    public class CheckDuplicateDeal_Response
    {
        [DataMember()]
        public Boolean isDuplicateDeal { get; set; }

        [DataMember()]
        public string DuplicateDealMessage { get; set; }

        [DataMember()]
        public Boolean ResponseStatus { get; set; }
    }

}
