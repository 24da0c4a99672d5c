/*
 * Input with a scenario number, a note master ID and a share list, all strings, plus a boolean
 * flag that defaults to false when absent.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_PayoffSimulationBasket
{
    [DataContract]
    public class ipShareName
    {
        [DataMember(Order = 1)]
        public string strScenarionNo { get; set; }

        [DataMember(Order = 2)]
        public string strNoteMasterID { get; set; }

        [DataMember(Order = 3)]
        public string strShareList { get; set; }

        [DataMember(Order = 4)]
        public bool blflag { get; set; }
    }
}
