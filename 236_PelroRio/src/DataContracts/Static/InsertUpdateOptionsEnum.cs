/*
 * Insert or update choice, with no delete option, published under the contract name
 * InsertUpdateOptions.
 */
using System.Security.Policy;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static
{
    [DataContract(Name = "InsertUpdateOptions")]
    public enum InsertUpdateOptionsEnum
    {
        [EnumMember]
        optInsert,
        [EnumMember]
        optUpdate,
    }
}
