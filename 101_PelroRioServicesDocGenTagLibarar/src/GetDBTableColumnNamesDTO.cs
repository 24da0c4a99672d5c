/*
 * Carries one table column name as a single required WCF data contract member.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DocGenTagLibarary
{
    [DataContract]
    public class GetDBTableColumnNamesDTO
    {
        [DataMember(IsRequired = true)]
        public string COLUMN_NAME { get; set; }
    }
}
