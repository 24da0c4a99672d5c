/*
 * Four serializable option enums for customer accounts: a dynamic or default source,
 * insert-update-delete, insert-or-update, and an RM update choice.
 */
using System.Security.Policy;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public enum UdtACTyeSource
    {
        [EnumMember]
        optDynamic,
        [EnumMember]
        optDefault
    }
    [DataContract]
    public enum InsertUpdateOptions
    {
        [EnumMember]
        INSERT,
        [EnumMember]
        UPDATE,
        [EnumMember]
        DELETE
    }
    /// <summary>
    /// The contract name InsertUpdateOptions differs from the CLR name, so callers see this
    /// two-member enum under that name.
    /// </summary>
    [DataContract(Name = "InsertUpdateOptions")]
    public enum InsertUpdateOptionsEnum
    {
        [EnumMember]
        optInsert,
        [EnumMember]
        optUpdate,
    }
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
