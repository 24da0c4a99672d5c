/*
 * Serializable enumeration naming two sticky-rate parameters, Spread as 0 and ClientRate as 1,
 * sent by name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash.Enums
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/03/AUG/2018/StickyRateParameter")]
    public enum StickyRateParameter
    {
        [EnumMember]
        Spread,

        [EnumMember]
        ClientRate
    }
}
