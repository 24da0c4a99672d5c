/*
 * Returns a pricing result: the price as a string rather than a number, an AProcessStatus flag and
 * a boolean request status.
 */
#region NAME SPACES
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

#endregion

namespace PelroRio.DataContract.PremiumCalculations
{
    public class ADoubleHestonPricingResponse 
    {

        [DataMember(Order = 1)]
        public string DoubleHestonPrice { get; set; }

        [DataMember(Order = 2)]
        public AProcessStatus ResponseFlag { get; set; }

        [DataMember(Order = 3)]
        public bool RequestStatus { get; set; }
    }
}
