/*
 * Carries a single security method name.
 */
using PelroRio.NDLib.Core;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_SecurityMethod
    {
        [DataMember(Order = 1)]
        public string SecurityMethod { set; get; }
    }
}
