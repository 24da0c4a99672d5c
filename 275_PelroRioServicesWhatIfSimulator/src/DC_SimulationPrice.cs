/*
 * Record for one simulated price entry with ten DataMember-ordered auto-properties. Only Price is
 * numeric, while the timestamps, active flag, unitPrice and PS_ID are carried as plain strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.WhatIfSimulator
{
    public class DC_SimulationPrice
    {
        [DataMember(Order = 1)]
        public string ExchangeName { get; set; }
        [DataMember(Order = 2)]
        public string Stock_Code { get; set; }
        /// <summary>
        /// Price is a float and unitPrice a string, and nothing in this class keeps the two in
        /// step.
        /// </summary>
        [DataMember(Order = 3)]
        public float Price { get; set; }
        [DataMember(Order = 4)]
        public string Active_YN { get; set; }
        [DataMember(Order = 5)]
        public string Created_At { get; set; }
        [DataMember(Order = 6)]
        public string Created_By { get; set; }
        [DataMember(Order = 7)]
        public string Updated_At { get; set; }
        [DataMember(Order = 8)]
        public string Updated_By { get; set; }
        [DataMember(Order = 9)]
        public string unitPrice { get; set; }
        [DataMember(Order = 10)]
        public string PS_ID { get; set; }

    }
}
