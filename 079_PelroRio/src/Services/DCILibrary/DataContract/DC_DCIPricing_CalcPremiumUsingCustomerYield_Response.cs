/*
 * Returns Premium and PremiumAmount, each in rounded and unrounded form, plus the
 * isSolvedSuccessfully flag and an ErrorMessage string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DCILibrary.DataContract
{
    [DataContract]
    public class DC_DCIPricing_CalcPremiumUsingCustomerYield_Response
    {
        [DataMember]
        public double Premium { get; set; }

        [DataMember]
        public double PremiumUnrounded { get; set; }

        [DataMember]
        public double PremiumAmount { get; set; }

        [DataMember]
        public double PremiumAmountUnrounded { get; set; }

        /// <summary>
        /// Check isSolvedSuccessfully before reading the figures. On failure they keep whatever
        /// value the producer left, which is 0 if it was never set.
        /// </summary>
        [DataMember]
        public bool isSolvedSuccessfully { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
