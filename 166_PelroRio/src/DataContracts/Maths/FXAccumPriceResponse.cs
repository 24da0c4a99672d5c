/*
 * Returns the pricing result: Price, Delta and Vega each travel as a separate SOAP header, while
 * ResponseFlag and RequestStatus form the message body.
 */
using System.ServiceModel;


namespace PelroRio.DataContracts.Maths
{
    [MessageContract]
    public class FXAccumPriceResponse
    {
        [MessageHeader]
        public double Price { get; set; }
        [MessageHeader]
        public double Delta { get; set; }
        [MessageHeader]
        public double Vega { get; set; }
        [MessageBodyMember]
        public ProcessStatus ResponseFlag { get; set; }
        [MessageBodyMember]
        public bool RequestStatus { get; set; }
    }
}
