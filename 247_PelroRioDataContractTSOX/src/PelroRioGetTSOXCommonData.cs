/*
 * A generic lookup row of three required strings, a field type, an id and a description, written
 * in that order under its own namespace.
 */
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXCommonData/")]
    public class PelroRioGetTSOXCommonData
    {
        [DataMember(Name = "FBOFIELD_TYPE", IsRequired = true, Order = 1)]
        public string FBOFIELD_TYPE { get; set; }

        [DataMember(Name = "FBOFIELD_ID", IsRequired = true, Order = 2)]
        public string FBOFIELD_ID { get; set; }

        [DataMember(Name = "FBOFIELD_DISCRIPTION", IsRequired = true, Order = 3)]
        public string FBOFIELD_DISCRIPTION { get; set; }
    }

}
