/*
 * Selection modes for dealer setup. Each member serializes by its name, so renaming one breaks
 * existing callers.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    [DataContract]
    public enum DealerSetUpMode
    {
        [EnumMember]
        selall,
        [EnumMember]
        selGroup,
        [EnumMember]
        selDealer,
    }
}
