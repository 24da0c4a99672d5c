/*
 * Five small data contracts, each a flat set of string members that DataContractSerializer writes
 * under the exact property names. The classes share no state, never reference one another and need
 * no call order.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
   public class PelroRio_Bonds_Get_GuarantorRating
    {
        [DataMember]
        public string Credit_Rating { get; set; }
        /// <summary>
        /// Credit_Rating1 and Credit_Rating2 are separate members with their own serialized names;
        /// nothing in the class relates them to Credit_Rating or orders them.
        /// </summary>
        [DataMember]
        public string Credit_Rating1 { get; set; }
        [DataMember]
        public string Credit_Rating2 { get; set; }
    }
    [DataContract]
    public class PelroRio_Bonds_Get_Underlying_Asset
    {
        [DataMember]
        public string LongName { get; set; }
        [DataMember]
        public string Code { get; set; }
    }
    [DataContract]
   public class PelroRio_Bonds_Get_Curve_Name
    {
        [DataMember]
       public string Curve_Name { get; set; }
    }
    [DataContract]
   public class PelroRio_Bonds_fillFloatingRateIndex
    {
        [DataMember]
        public string Index_Name { get; set; }
    }
    [DataContract]
    public class PelroRio_Bonds_Get_Frequency
    {
        [DataMember]
        public string FM_Id { get; set; }
        [DataMember]
        public string FM_Code { get; set; }
    }
}
