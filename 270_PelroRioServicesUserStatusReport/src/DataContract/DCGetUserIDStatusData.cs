/*
 * WCF data contract for one status row; its property names match the StatusCode and
 * StatusDescription aliases in the status query.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace PelroRio.Services.UserStatusReport.DataContract
{
    [DataContract]
    class DCGetUserIDStatusData
    {
        [DataMember]
        public string StatusCode
        {
            get;
            set;
        }
        [DataMember]
        public string StatusDescription
        {
            get;
            set;
        }
    }
}
