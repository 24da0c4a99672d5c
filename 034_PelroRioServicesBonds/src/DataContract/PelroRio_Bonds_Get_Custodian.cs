/*
 * Data contract for a custodian: a long CM_ID, which is 0 when omitted, and a name string.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Custodian
    {
        [DataMember]
        public long CM_ID
        {
            get;
            set;
        }

        [DataMember]
        public string CM_custodian_Name
        {
            get;
            set;
        }
    }
}
