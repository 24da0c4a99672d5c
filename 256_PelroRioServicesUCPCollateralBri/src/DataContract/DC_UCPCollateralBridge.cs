/*
 * Declares an internal data contract type that has no members.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.UCPCollateralBridge.DataContract
{
    [DataContract]
    class DC_UCPCollateralBridge
    {
    }
}
