/*
 * Serializable RFQ mode enumeration whose members are sent by name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash.Enums
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/16/MAY/2018/RFQMode")]
    public enum RFQMode
    {
        [EnumMember]
        NEWRFQ,

        [EnumMember]
        UPDATERFQ,

        /// <summary>
        /// The explicit 3 and 4 follow NEWRFQ at 0 and UPDATERFQ at 1, so no member has the value
        /// 2.
        /// </summary>
        [EnumMember]
        DEALSAVEDRFQ = 3,

        [EnumMember]
        DEALER_INTERVENTION_RFQ = 4
    }
}
