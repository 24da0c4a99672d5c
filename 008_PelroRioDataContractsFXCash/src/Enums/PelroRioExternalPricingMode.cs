/*
 * Serializable enumeration of external pricing modes with implicit values 0 to 2, each sent as its
 * member name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash.Enums
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/28/JUN/2018/PelroRioExternalPricingMode")]
    public enum PelroRioExternalPricingMode
    {
        [EnumMember]
        RFQ,

        [EnumMember]
        RFS,

        [EnumMember]
        RFSQ
    }
}
