/*
 * WCF data contract carrying one U_ID string; DB_GetApplicationUserGroups returns an array of
 * these.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DCIProductMaster.V47.DataContract
{
    [DataContract]
    public class DC_GetApplicationUserGroups
    {
        [DataMember]
        public string U_ID { get; set; }
    }
}
