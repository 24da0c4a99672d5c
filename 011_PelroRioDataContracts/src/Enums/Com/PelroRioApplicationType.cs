using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Enums.Com
{
    /// <summary>
    /// The kind of client application a login request comes from (LSS logon requests'
    /// LSSApplicationType); the LSS authentication method is configured per kind.
    /// </summary>
    [DataContract]
    public enum PelroRioApplicationType
    {
        [EnumMember]
        Windows = 1,
        [EnumMember]
        Web = 2,
        [EnumMember]
        SOLAR = 3,
        [EnumMember]
        PelroRioWork = 4,
    }
}
