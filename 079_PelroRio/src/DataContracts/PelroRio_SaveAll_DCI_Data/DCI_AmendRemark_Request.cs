/*
 * Request and response pair for amending the remarks on a record identified by RFQID and
 * NoteMasterID. The request carries the RM and dealer remark text, and the response returns only a
 * success flag.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    [DataContract()]
    public class DCI_AmendRemark_Request
    {
        [DataMember()]
        public string LoginID { get; set; }

        [DataMember()]
        public string RFQID { get; set; }

        [DataMember()]
        public string NoteMasterID { get; set; }

        /// <summary>
        /// Mode is a free string, and no allowed values are fixed here.
        /// </summary>
        [DataMember()]
        public string Mode { get; set; }

        [DataMember()]
        public string RMRemark { get; set; }

        [DataMember()]
        public string DealerRemark { get; set; }
    }

    [DataContract()]
    public class DCI_AmendRemark_Response
    {
        [DataMember()]
        public Boolean ResponseStatus { get; set; }
    }

}
