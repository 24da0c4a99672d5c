/*
 * Data contract holding one RO_Id value, typed as a string rather than a number.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_IPO_Order_Of_Note_ID
    {
        [DataMember]
        public string RO_Id
        {
            get;
            set;
        }
    }
}
