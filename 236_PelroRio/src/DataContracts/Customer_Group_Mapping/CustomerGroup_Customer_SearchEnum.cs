/*
 * Lists the fields a customer-group customer search can filter on, published to service callers
 * under the contract name CustomerGroup_Customer_Search.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Customer_Group_Mapping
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
        optCIFNo,
        [EnumMember]
        optAIOAcNo
    }
}
