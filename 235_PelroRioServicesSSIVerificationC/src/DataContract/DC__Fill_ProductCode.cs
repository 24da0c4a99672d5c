/*
 * Carries one product row with the code, name and id returned by the Product_Class lookup, each
 * held as a string.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.SSIVerification.Class.DataContract
{
    [DataContract]
    public class DC__Fill_ProductCode
    {
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Product_ID { get; set; }
    }
}
