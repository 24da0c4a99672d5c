/*
 * Returns the back-solved value with Delta, Vega and both status fields as a data contract
 * serialized as one element, with members in alphabetical order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Maths
{
    [DataContract]
    public class FXBackSolveForDigitalPriceResponse
    {
        [DataMember]
        public double BacksolveValue { get; set; }
        [DataMember]
        public double Delta { get; set; }
        [DataMember]
        public double Vega { get; set; }
        [DataMember]
        public ProcessStatus ResponseFlag { get; set; }
        [DataMember]
        public bool RequestStatus { get; set; }
    }
}
