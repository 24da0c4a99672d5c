/*
 * Declares two single-string WCF data contracts, one for a database user and one for a database
 * name, both required.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DocGenTagLibarary
{
    [DataContract]
    public class GetDatabase_UserDTO
    {
        [DataMember(IsRequired = true)]
        public string DB_User { get; set; }
    }

    [DataContract]
    public class GetDatabaseNameFrom_INIDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string DBName { get; set; }
    }
}
