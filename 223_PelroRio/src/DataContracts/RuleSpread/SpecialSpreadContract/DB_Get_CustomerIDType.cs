/*
 * Wraps one text value, Member_Id, as a serializable contract with a single member.
 */
using System.Web;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.RuleSpread.SpecialSpreadContract
{
    [DataContract]
    public class DB_Get_CustomerIDType
    {
        [DataMember]
        public string Member_Id { get; set; }

        
    }
}
