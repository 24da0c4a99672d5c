/*
 * Lists four business-date modes as a data contract enum; every member has EnumMember, so each one
 * serializes by name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.BusinessDate
{
    [DataContract]
    public enum BusinessDateMode
    {
        [EnumMember]
        BusinessDateMaster,
        [EnumMember]
        BusinessDateEntry,
        [EnumMember]
        BusinessDateVerification,
        [EnumMember]
        BusinessDateView,
    }
}
