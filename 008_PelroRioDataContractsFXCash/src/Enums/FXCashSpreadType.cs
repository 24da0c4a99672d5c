/*
 * Serializable enumeration with two spread types; each member crosses the wire by its exact name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash.Enums
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/16/MAY/2018/FXCashSpreadType")]
    public enum FXCashSpreadType
    {
        [EnumMember]
        BANK,

        [EnumMember]
        RM
    }
}
