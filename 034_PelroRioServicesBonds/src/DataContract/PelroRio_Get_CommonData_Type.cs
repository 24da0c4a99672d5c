/*
 * Holds one lookup value plus an upper-case form that is set separately, not derived here.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
   [DataContract]
   public class PelroRio_Get_CommonData_Type
    {
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Data_Value_UpperCase { get; set; }



    }
}
