/*
 * Holds a product code, an exotic long name and an RFQ id, each as text, in Order 1 to 3.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.FXCommonFunction
{
    public class DC_DealDetailsfromDealno
    {
        [DataMember(Order = 1)]
        public string Product_Code { get; set; }
        [DataMember(Order = 2)]
        public string Exotic_LongName { get; set; }
        [DataMember(Order = 3)]
        public string RFQ_Id { get; set; }
    }
}
