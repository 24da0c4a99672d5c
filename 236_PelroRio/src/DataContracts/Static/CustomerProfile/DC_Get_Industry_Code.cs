/*
 * Pairs an industry code with its English description for a lookup list; both strings default to
 * null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_Get_Industry_Code
    {
        [DataMember()]
        public string Code { get; set; }
        [DataMember()]
        public string Description_Eng { get; set; }
    }
}
