/*
 * Data contract wrapping a single ISIN string; the type itself applies no format check.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_ISIN_Validation
    {
        [DataMember]
        public string ISIN
        {
            get;
            set;
        }

        
    }
}
