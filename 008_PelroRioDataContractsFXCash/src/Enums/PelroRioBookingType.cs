/*
 * Serializable enumeration of booking types; members take implicit values 0 to 2 and serialize by
 * name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash.Enums
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/18/APR/2018/PelroRioBookingType")]
    public enum PelroRioBookingType
    {
        [EnumMember]
        CLIENT,

        [EnumMember]
        COUNTERPARTY,

        [EnumMember]
        BACK_TO_BACK
    }
}
