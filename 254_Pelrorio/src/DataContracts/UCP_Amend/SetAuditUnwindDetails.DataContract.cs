/*
 * Links a template id to an audit id, a note deal id and a note master id for an unwind.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_Amend
{
    [DataContract]
    public class SetAuditUnwindDetails
    {
        [DataMember(Order = 1)]
        public string template_id { set; get; }
        /// <summary>
        /// Three members share Order 2, so the serializer places them by name.
        /// </summary>
        [DataMember(Order = 2)]
        public string NDL_AuditID { set; get; }
        [DataMember(Order = 2)]
        public string NDL_Note_Deal_Id { set; get; }
        [DataMember(Order = 2)]
        public string NDL_Note_Master_Id { set; get; }
    }
}
