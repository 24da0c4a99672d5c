/*
 * Carries a single precision value as a string.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class clientResChoice
    {
        [DataMember(Order = 1)]
        public string Precisioncol { get; set; }
    }
}
