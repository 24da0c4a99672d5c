/*
 * WCF data contract carrying one group id per row, matching the UId column alias used by
 * DB_GetGroup.
 */
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.Services.UserStatusReport.DataContract
{
    [DataContract]
    class DCGetGroup
    {
        [DataMember]
        public string UId
        {
            get;
            set;
        }
    }
}
