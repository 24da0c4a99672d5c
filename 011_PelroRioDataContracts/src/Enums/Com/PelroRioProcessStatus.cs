using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Enums.Com
{
    /// <summary>
    /// Outcome of a request's processing, carried in PelroRioCommonResponse.Status.
    /// </summary>
    [DataContract]
    public enum PelroRioProcessStatus
    {
        [EnumMember]
        NONE = 0,
        [EnumMember]
        Completed = 1,
        [EnumMember]
        Success = 2,
        [EnumMember]
        Failed = 3,
        [EnumMember]
        CONTINUE = 4,
    }
}
