/*
 * Two-way insert or update choice for metadata setup, serialized by member name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public enum InsertUpdate
    {
        [EnumMember]
        Insert,
        [EnumMember]
        Update
    }
}
