/*
 * Returns the calibration result: the calibrated parameters as one string in the SOAP header, and
 * both status fields in the body.
 */
using System.ServiceModel;

namespace PelroRio.DataContracts.Maths
{
    [MessageContract]
    public class DoubleHestonCalibrationResponse
    {
        [MessageHeader]
        public string DoubleHestonCalibratedParams { get; set; }
        [MessageBodyMember]
        public ProcessStatus ResponseFlag { get; set; }
        [MessageBodyMember]
        public bool RequestStatus { get; set; }
    }
}
