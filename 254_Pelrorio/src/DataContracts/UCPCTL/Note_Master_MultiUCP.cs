/*
 * Two small contracts: Note_Master_MultiUCP carries a single Note_Master_Id string, and
 * Note_Master_MultiUCP_Response holds display_msg and err_msg as two independent strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    
    public class Note_Master_MultiUCP
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Note_Master_Id { get; set; }
    }

    [DataContract]

    public class Note_Master_MultiUCP_Response
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string display_msg { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string err_msg { get; set; }


    }
}
