/*
 * Holds up to five date and spot pairs as strings, Date1 going with Spot1 through Date5 with
 * Spot5.
 */
#region NAME SPACES
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
#endregion
namespace PelroRio.DataContract.PremiumCalculations
{
    public class DC_SpotsForNMID
    {
        /// <summary>
        /// There is no sixth slot; unused slots stay null since string properties default to null,
        /// and because each pair is two separate properties nothing keeps a date and its spot
        /// filled together.
        /// </summary>
        [DataMember(Order = 1)]
        public string Date1 { get; set; }
        [DataMember(Order = 2)]
        public string Spot1 { get; set; }
        [DataMember(Order = 3)]
        public string Date2 { get; set; }
        [DataMember(Order = 4)]
        public string Spot2 { get; set; }
        [DataMember(Order = 5)]
        public string Date3 { get; set; }
        [DataMember(Order = 6)]
        public string Spot3 { get; set; }
        [DataMember(Order = 7)]
        public string Date4 { get; set; }
        [DataMember(Order = 8)]
        public string Spot4 { get; set; }
        [DataMember(Order = 9)]
        public string Date5 { get; set; }
        [DataMember(Order = 10)]
        public string Spot5 { get; set; }
    }
}
