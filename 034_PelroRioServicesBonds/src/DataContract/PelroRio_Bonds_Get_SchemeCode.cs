/*
 * Data contract with a single Scheme_Alias string, null when the message omits it.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_SchemeCode
    {
        [DataMember]
        public string Scheme_Alias
        {
            get;
            set;
        }

        
    }
}
