/*
 * Holds one backtesting row for an asset, with ten scenario results plus date, template name and
 * summary fields. Unlike Records, every member is a string, the scenario values included.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_PayoffSimulationBasket
{
    [DataContract]
    public class RecordsBackTesting
    {
        [DataMember(Order = 1)]
        public string OutputSummary { get; set; }
        /// <summary>
        /// Date and dateString are separate members at Orders 2 and 19, and nothing here keeps them
        /// consistent.
        /// </summary>
        [DataMember(Order = 2)]
        public string Date { get; set; }
        [DataMember(Order = 3)]
        public string Id { get; set; }
        [DataMember(Order = 4)]
        public string Asset { get; set; }

        [DataMember(Order = 5)]
        public string SimulationDay { get; set; }

        /// <summary>
        /// Scenario values are strings, so an absent one deserializes as null rather than 0, and
        /// numeric use requires parsing.
        /// </summary>
        [DataMember(Order = 6)]
        public string Scenario1 { get; set; }

        [DataMember(Order = 7)]
        public string Scenario2 { get; set; }

        [DataMember(Order = 8)]
        public string Scenario3 { get; set; }

        [DataMember(Order = 9)]
        public string Scenario4 { get; set; }

        [DataMember(Order = 10)]
        public string Scenario5 { get; set; }

        [DataMember(Order = 11)]
        public string Scenario6 { get; set; }

        [DataMember(Order = 12)]
        public string Scenario7 { get; set; }

        [DataMember(Order = 13)]
        public string Scenario8 { get; set; }

        /// <summary>
        /// Scenario9 and Scenario10 exist only in this type; Records stops at Scenario8.
        /// </summary>
        [DataMember(Order = 14)]
        public string Scenario9 { get; set; }

        [DataMember(Order = 15)]
        public string Scenario10 { get; set; }

        [DataMember(Order = 16)]
        public string Updated_At { get; set; }

        [DataMember(Order = 17)]
        public string Scenario_Summary { get; set; }

        [DataMember(Order = 18)]
        public string TemplateName { get; set; }

        [DataMember(Order = 19)]
        public string dateString { get; set; }
    }
}
