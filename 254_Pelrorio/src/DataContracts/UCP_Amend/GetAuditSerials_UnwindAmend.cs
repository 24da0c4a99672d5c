/*
 * Pairs an audit id with a note deal id, both kept as strings.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_Amend
{
    [DataContract]
    public class GetAuditSerials_UnwindAmend
    {
        [DataMember(Order = 1)]
        public string NDL_AuditID { set; get; }

        [DataMember(Order = 2)]
        public string NDL_Note_Deal_Id { set; get; }
    }
}
