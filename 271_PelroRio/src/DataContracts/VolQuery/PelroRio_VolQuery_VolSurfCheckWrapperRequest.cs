/*
 * Defines the WCF message contract for the vol surface check wrapper call. One string travels as a
 * SOAP header and every other property as a body element. The class holds no logic; IVolQuery's
 * PelroRio_VolQuery_VolSurfCheckWrapper operation takes it as its request.
 */
using System.ServiceModel;

namespace PelroRio.DataContracts.VolQuery
{
    [MessageContract]
    public class PelroRio_VolQuery_VolSurfCheckWrapperRequest
    {
        /// <summary>
        /// Because this is a MessageHeader, the value is carried in the SOAP envelope header rather
        /// than the body, so clients must set it as a header element.
        /// </summary>
        [MessageHeader]
        public string inputTSDFlag { get; set; }

        /// <summary>
        /// These body members set no Order, so WCF writes them alphabetically by name rather than
        /// in declaration order.
        /// </summary>
        [MessageBodyMember]
        public string inputCcyPair { get; set; }

        [MessageBodyMember]
        public string inputCPFlag { get; set; }

        [MessageBodyMember]
        public string bankBuySellFlag { get; set; }

        /// <summary>
        /// Unlike inputStartExpiryDays, this is an array, sent as a repeated element sequence.
        /// </summary>
        [MessageBodyMember]
        public double[] inputExpiryDays { get; set; }

        [MessageBodyMember]
        public double inputSpot { get; set; }

        [MessageBodyMember]
        public double inputCcy1Basis { get; set; }

        [MessageBodyMember]
        public double inputCcy2Basis { get; set; }

        [MessageBodyMember]
        public string inputInterpolationMethod { get; set; }

        [MessageBodyMember]
        public string inputIR_Interpolation_Method { get; set; }

        [MessageBodyMember]
        public string inputActivateFlag { get; set; }

        /// <summary>
        /// Typed as double, so callers send this count as a floating-point value.
        /// </summary>
        [MessageBodyMember]
        public double StrikeCount { get; set; }

        [MessageBodyMember]
        public string inputBidAsk_ATMVol_Spread { get; set; }

        [MessageBodyMember]
        public string AP_User { get; set; }

        [MessageBodyMember]
        public string ID_2 { get; set; }

        [MessageBodyMember]
        public string ID_3 { get; set; }

        [MessageBodyMember]
        public double inputMisc1 { get; set; }

        /// <summary>
        /// This is an array, while inputMisc1 is a single value.
        /// </summary>
        [MessageBodyMember]
        public double[] inputMisc2 { get; set; }

        [MessageBodyMember]
        public string LogFile { get; set; }

        [MessageBodyMember]
        public string VolqueryMethodType { get; set; }

        [MessageBodyMember]
        public double inputStartExpiryDays { get; set; }

        /// <summary>
        /// This is the contract's only boolean member.
        /// </summary>
        [MessageBodyMember]
        public bool CheckVolSurface { get; set; }
    }
}
