/*
 * Wraps one text value, RM_Group_Name, as a serializable contract with a single member.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.RuleSpread.SpecialSpreadContract
{
    [DataContract]
    public class DB_Get_DealerGroup
    {
        [DataMember]
        public string RM_Group_Name { get; set; }
    }
}
