/*
 * Carries the inputs of a back-solve for a digital FX price as a data contract rather than a
 * message contract, so the whole object is serialized as one element and has no header parts.
 * DataContractSerializer writes its members in alphabetical order because none sets Order. Any
 * member missing from incoming data keeps its default value, such as 0 or null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Maths
{
    [DataContract]
    public class FXBackSolveForDigitalPriceRequest
    {
        [DataMember]
        public double Premium { get; set; }

        [DataMember]
        public string Optiontype { get; set; }

        [DataMember]
        public double Rebate { get; set; }

        [DataMember]
        public string RebateCcy { get; set; }

        [DataMember]
        public double Spot { get; set; }

        [DataMember]
        public double LowerBarrier { get; set; }

        [DataMember]
        public double Forwarddays { get; set; }

        [DataMember]
        public double FixingDays { get; set; }

        [DataMember]
        public double IR1 { get; set; }

        [DataMember]
        public double IR2 { get; set; }

        [DataMember]
        public double Volatility { get; set; }

        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string RebatePaidAt { get; set; }
        [DataMember]
        public double UpperBarrier { get; set; }
        [DataMember]
        public string AP_User { get; set; }
        [DataMember]
        public string CPFlag { get; set; }
        [DataMember]
        public double Ccy1Basis { get; set; }
        [DataMember]
        public double Ccy2Basis { get; set; }
        [DataMember]
        public double Notional { get; set; }

        [DataMember]
        public double MinCouponPerc { get; set; }
        [DataMember]
        public double MaxCouponPerc { get; set; }
        [DataMember]
        public double Strike { get; set; }
        [DataMember]
        public double Barrier { get; set; }

        /// <summary>
        /// SolveFor is a free string; this contract does not fix which values are accepted.
        /// </summary>
        [DataMember]
        public string SolveFor { get; set; }
       
    }
}
