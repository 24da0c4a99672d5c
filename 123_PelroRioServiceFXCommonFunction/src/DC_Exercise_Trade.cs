/*
 * Pairs a deal number with a boolean Response that stays false unless set.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction
{
    public class DC_Exercise_Trade
    {
        [DataMember]
        public string dealno { get; set; }
        [DataMember]
        public bool Response { get; set; }
    }
}
