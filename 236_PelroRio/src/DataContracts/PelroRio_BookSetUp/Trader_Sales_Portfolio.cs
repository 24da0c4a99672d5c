/*
 * Wraps one portfolio code string, serialized as the element PM_Code, with nothing else attached.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "Trader_Sales_Portfolio")]
    public class Trader_Sales_Portfolio
    {
        [DataMember(Order = 1, Name = "PM_Code")]
        public string PM_Code { get; set; }
    }
}
