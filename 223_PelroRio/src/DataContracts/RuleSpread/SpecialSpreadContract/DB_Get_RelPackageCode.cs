/*
 * Pairs two text values, CRM_Customer_Code and CRM_Customer_Type, in one serializable contract
 * with no Order or Name set.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.RuleSpread.SpecialSpreadContract
{
    [DataContract]
    public class DB_Get_RelPackageCode
    {
        [DataMember]
        public string CRM_Customer_Code { get; set;}

        [DataMember]
        public string CRM_Customer_Type { get; set; }
    }
}
