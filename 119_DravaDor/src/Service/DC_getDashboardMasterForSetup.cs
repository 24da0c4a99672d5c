/*
 * Dashboard setup row of eighteen string members, each with a distinct Order from 1 to 18, so
 * DataContractSerializer writes them in declaration order instead of alphabetically. Besides the
 * scenario and filter fields, it carries entity_name and CreatedBy.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_getDashboardMasterForSetup
    {
        /// <summary>
        /// Order decides each member's position on the wire, and members sharing an Order value
        /// fall back to alphabetical order among themselves. A member meant to follow CreatedBy
        /// therefore needs Order 19 or higher.
        /// </summary>
        [DataMember(Order = 1)]
        public string LinkName { get; set; }
        [DataMember(Order = 2)]
        public string ScenarioHeader { get; set; }
        [DataMember(Order = 3)]
        public string PanelWidth { get; set; }
        [DataMember(Order = 4)]
        public string PanelHeight { get; set; }
        [DataMember(Order = 5)]
        public string UserType { get; set; }
        [DataMember(Order = 6)]
        public string ActiveYN { get; set; }
        [DataMember(Order = 7)]
        public string ControlType { get; set; }
        [DataMember(Order = 8)]
        public string FromAndToDateFilter { get; set; }
        [DataMember(Order = 9)]
        public string Entity { get; set; }
        [DataMember(Order = 10)]
        public string StoreProcName { get; set; }
        [DataMember(Order = 11)]
        public string YearFilter { get; set; }
        [DataMember(Order = 12)]
        public string DateFilter { get; set; }
        [DataMember(Order = 13)]
        public string TimePeriodFilterLbl { get; set; }
        [DataMember(Order = 14)]
        public string TimePeriodFilter { get; set; }
        /// <summary>
        /// Lower-case entity_name, the same spelling as in DC_getEntityMaster.
        /// </summary>
        [DataMember(Order = 15)]
        public string entity_name { get; set; }
        [DataMember(Order = 16)]
        public string MethodName { get; set; }
        [DataMember(Order = 17)]
        public string Misc1 { get; set; }
        [DataMember(Order = 18)]
        public string CreatedBy { get; set; }

    }
}
