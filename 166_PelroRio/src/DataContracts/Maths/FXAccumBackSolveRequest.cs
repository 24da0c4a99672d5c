/*
 * Describes the inputs for solving an FX accumulator backwards as a WCF message contract.
 * OptionType alone is sent as a SOAP header, and the other properties form the body. Its fields
 * largely match FXAccumPriceRequest.
 */
using System.ServiceModel;

namespace PelroRio.DataContracts.Maths
{
    [MessageContract]
    public class FXAccumBackSolveRequest
    {

        [MessageHeader]
        public string OptionType { get; set; }

        [MessageBodyMember]
        public double Spot { get; set; }

        [MessageBodyMember]
        public double Strike { get; set; }

        [MessageBodyMember]
        public double IR1 { get; set; }

        [MessageBodyMember]
        public double IR2 { get; set; }

        [MessageBodyMember]
        public double Volatility { get; set; }

        [MessageBodyMember]
        public double ExpiryDay { get; set; }

        [MessageBodyMember]
        public double ForwardDay { get; set; }

        [MessageBodyMember]
        public double UpperBarrier { get; set; }

        [MessageBodyMember]
        public double LowerBarrier { get; set; }

        /// <summary>
        /// Notionalperfixing is a double here but an int in FXAccumPriceRequest. Copying a value
        /// from this request into that one needs a conversion, which drops any fractional part.
        /// </summary>
        [MessageBodyMember]
        public double Notionalperfixing { get; set; }

        [MessageBodyMember]
        public int Guarantee { get; set; }

        [MessageBodyMember]
        public double PremiumPercentage { get; set; }

        [MessageBodyMember]
        public double KOFrequency { get; set; }

        [MessageBodyMember]
        public string AP_User { get; set; }

        [MessageBodyMember]
        public double SettlementFrequency { get; set; }

        [MessageBodyMember]
        public double Leverage { get; set; }

        [MessageBodyMember]
        public bool KOFlag { get; set; }

        /// <summary>
        /// Barrier stands here where FXAccumPriceRequest has Intialbarrier.
        /// </summary>
        [MessageBodyMember]
        public double Barrier { get; set; }

        [MessageBodyMember]
        public string Product { get; set; }
    }
}
