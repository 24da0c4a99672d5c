/*
 * Carries a code, id, type and document id, all strings, for one mapping row.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_LoginRMMap
    {
        [DataMember(Order = 1)]
        public string Code { set; get; }

        [DataMember(Order = 2)]
        public string ID { set; get; }

        [DataMember(Order = 3)]
        public string Type { set; get; }

        [DataMember(Order = 4)]
        public string DocId { set; get; }
    }
}
