/*
 * Search fields for lookups by name or by the listed identifiers, exposed under the contract name
 * CustomerGroup_Customer_Search_RMnTLT. Every member is an EnumMember and is serialized by its
 * name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Customer_Group_Mapping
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
