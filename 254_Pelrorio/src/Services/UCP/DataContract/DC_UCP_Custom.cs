/*
 * Declares an empty internal class that has no members.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.Services.UCP.DataContract
{
    internal class DC_UCP_Custom
    {
    }
}
