/*
 * Insert, update or delete choice for login default settings, with values 0 to 2, serialized by
 * member name.
 */
using System.Security.Policy;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.LoginDefaultSettings
{
    [DataContract]
    public enum InsertUpdateOptions
    {
        [EnumMember]
        optInsert,
        [EnumMember]
        optUpdate,
        [EnumMember]
        optDelete
    }
}
