/*
 * Insert-or-update choice, published under the contract name InsertUpdateOptions rather than the
 * CLR name UpdateInsert.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    [DataContract(Name = "InsertUpdateOptions")]
    public enum UpdateInsert
    {
        [EnumMember]
        Insert,
        [EnumMember]
        Update,
    }
}
