/*
 * Three RM update options, optParentKey, optGroupName and optNone, published under the contract
 * name RMUpdateOption.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static
{
    [DataContract(Name = "RMUpdateOption")]
    public enum RMUpdateOptionEnum
    {
        [EnumMember]
        optParentKey,
        [EnumMember]
        optGroupName,
        [EnumMember]
        optNone,
    }
}
