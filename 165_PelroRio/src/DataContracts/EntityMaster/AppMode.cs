/*
 * Edit-mode enum with Insert 0, Update 1, Delete 2 and Defaulte 4; no member holds 3.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.EntityMaster
{
    [DataContract]
    public enum AppMode
    {
        [EnumMember]
        Insert,
        [EnumMember]
        Update,
        [EnumMember]
        Delete,
        [EnumMember]
        Defaulte = 4
    }
}
