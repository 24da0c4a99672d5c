/*
 * Carries one login identifier as a serializable data contract member named LoginId.
 */
#region using

using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class DC_Logins
    {
        [DataMember(Order = 1, Name = "LoginId")]
        public string LoginId { get; set; }
    }
}
