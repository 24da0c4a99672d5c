/*
 * Carries a scheme code and a link-id string as a two-member data contract. Both are plain text
 * that is never parsed here.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class KYCLinkRuleInput
    {
        [DataMember]
        public string Scheme_Code { get; set; }
        [DataMember]
        public string PKL_Link_Ids { get; set; }
    }
}
