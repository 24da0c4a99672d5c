/*
 * Data contract with one currency string, AYCCurrency, sent as its single serialized member.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Curve_Code
    {
        [DataMember]
        public string AYCCurrency
        {
            get;
            set;
        }
    }
}
