/*
 * Marks a process outcome as succeeded, failed or none, for serialized contracts.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    public enum PelroRioProcessStatus
    {
        [EnumMember()]
        Succeed=1,
        [EnumMember()]
        Failed=2,
        [EnumMember()]
        None=4,
    }
}
