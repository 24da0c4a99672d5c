/*
 * Carries one code and id pair, both strings.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_UDFValues
    {
        [DataMember(Order = 1)]
        public string Code { set; get; }

        [DataMember(Order = 2)]
        public string ID { set; get; }
    }
}
