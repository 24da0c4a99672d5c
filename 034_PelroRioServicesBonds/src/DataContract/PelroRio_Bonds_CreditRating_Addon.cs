/*
 * Serializes three credit rating strings as a data contract; member names match case-sensitively,
 * so Credit_Rating and credit_Rating1 keep their differing capitals on the wire.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract()]
    public class PelroRio_Bonds_CreditRating_Addon
    {
        [DataMember]
        public string Credit_Rating
        {
            get;
            set;
        }

        [DataMember]
        public string credit_Rating1
        {
            get;
            set;
        }

        [DataMember]
        public string credit_Rating2
        {
            get;
            set;
        }
    }
}
