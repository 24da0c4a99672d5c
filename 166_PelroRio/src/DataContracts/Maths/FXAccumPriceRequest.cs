/*
 * Holds the inputs for pricing an FX accumulator as a WCF message contract. OptionType goes in the
 * SOAP header and every other property in the body. Body parts are serialized in alphabetical
 * order because none sets Order.
 */
using System.ServiceModel;


namespace PelroRio.DataContracts.Maths
{
    [MessageContract]
    public class FXAccumPriceRequest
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
        /// Declared int, so a notional with a fractional part cannot be sent.
        /// FXAccumBackSolveRequest declares the same field as double.
        /// </summary>
        [MessageBodyMember]
        public int Notionalperfixing { get; set; }

        [MessageBodyMember]
        public int Guarantee { get; set; }

        [MessageBodyMember]
        public double PremiumPercentage { get; set; }

        /// <summary>
        /// The property name Intialbarrier is also the body element name on the wire, so renaming
        /// the property changes the contract unless a Name is given on the attribute.
        /// </summary>
        [MessageBodyMember]
        public double Intialbarrier { get; set; }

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

        [MessageBodyMember]
        public string Product { get; set; }
    }
}
