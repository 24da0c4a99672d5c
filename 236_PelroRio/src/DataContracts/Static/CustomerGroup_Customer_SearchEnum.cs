/*
 * Four search fields for customer-group customer lookup, published under the contract name
 * CustomerGroup_Customer_Search and serialized by member name.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static
{
    [DataContract(Name = "CustomerGroup_Customer_Search")]
    public enum CustomerGroup_Customer_SearchEnum
    {
        [EnumMember]
        optCustomerName,
        [EnumMember]
        optCustomerPAN,
        [EnumMember]
        optDocId,
        [EnumMember]
        optAIOAcNo
    }
}
