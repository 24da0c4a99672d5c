/*
 * Wraps one required ISIN string. Order 0 is accepted because only relative order matters.
 */
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXISINCodes/")]
    public class PelroRioGetTSOXISINCodes
    {   
        [DataMember(Name = "ISIN", IsRequired = true, Order = 0)]
        public string ISIN { get; set; }  
    }
}
