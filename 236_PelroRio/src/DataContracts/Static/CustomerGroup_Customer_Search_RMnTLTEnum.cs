/*
 * Six search fields, from optName to optAIOAcNo, exposed under the contract name
 * CustomerGroup_Customer_Search_RMnTLT and serialized by member name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static
{
    [DataContract(Name = "CustomerGroup_Customer_Search_RMnTLT")]
    public enum CustomerGroup_Customer_Search_RMnTLTEnum
    {
        [EnumMember]
        optName,
        [EnumMember]
        optBCFXId,
        [EnumMember]
        optRMId,
        [EnumMember]
        optTLTId,
        [EnumMember]
        optAllocId,
        [EnumMember]
        optAIOAcNo
    }
}
