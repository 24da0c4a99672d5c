/*
 * Customer search filter choices. Every member is an EnumMember and travels by its name, so
 * renaming one changes its wire value.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    [DataContract]
    public enum CustomerSearchFilter
    {
        [EnumMember]
        CustomerName,
        [EnumMember]
        CustomerPan,
        [EnumMember]
        DocId,
        [EnumMember]
        CIFNo,
        [EnumMember]
        AIOAccountNo
    }
}
