/*
 * Carries the inputs of a Double Heston calibration call as a WCF message contract: CcyPair is
 * sent as a SOAP header and every other property in the body, serialized in alphabetical member
 * order because no Order is set.
 */
using System.ServiceModel;
namespace PelroRio.DataContracts.Maths
{
    [MessageContract]
    public class DoubleHestonCalibrationRequest
    {
        [MessageHeader]
        public string CcyPair { get; set; }
        [MessageBodyMember]
        public string AP_User { get; set; }
        /// <summary>
        /// StartValues is one string; this contract fixes no structure inside it.
        /// </summary>
        [MessageBodyMember]
        public string StartValues { get; set; }
        [MessageBodyMember]
        public double Spot { get; set; }
        [MessageBodyMember]
        public int Abscissa2use { get; set; }
        [MessageBodyMember]
        public int TenorInDays { get; set; }
        [MessageBodyMember]
        public int DayBasis { get; set; }
        [MessageBodyMember]
        public bool ConnectionTest { get; set; }
        [MessageBodyMember]
        public int NumbersOfGeneration { get; set; }
        [MessageBodyMember]
        public int NumbersOfPopulation { get; set; }

    }
}
