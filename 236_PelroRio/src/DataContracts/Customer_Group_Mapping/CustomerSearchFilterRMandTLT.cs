/*
 * Search filter choices for Name, BCFXId, RMId, TLTId, AllocCode or AIOAccountNo. Members
 * serialize by name, so renaming one breaks callers.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    [DataContract]
    public enum CustomerSearchFilterRMandTLT
    {
        [EnumMember]
        Name,
        [EnumMember]
        BCFXId,
        [EnumMember]
        RMId,
        [EnumMember]
        TLTId,
        [EnumMember]
        AllocCode,
        [EnumMember]
        AIOAccountNo
    }
}
