/*
 * Holds a dashboard scenario definition as twenty-three string data members: the same scenario,
 * filter, procedure and panel-size fields as the other master contracts, plus CreatedBy. Without
 * Order values, DataContractSerializer emits the members alphabetically by property name, so
 * CreatedBy is not written last even though it is declared last.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_Get_Dashboard_Master
    {
        [DataMember]
        public string LinkName { get; set; }

        [DataMember]
        public string UserType { get; set; }

        [DataMember]
        public string ScenarioHeader { get; set; }

        [DataMember]
        public string ControlType { get; set; }

        /// <summary>
        /// Like every member here, ActiveYN is a string, so nothing restricts it to particular
        /// values.
        /// </summary>
        [DataMember]
        public string ActiveYN { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string ChartFilterLabel { get; set; }

        [DataMember]
        public string ChartTypeFilter { get; set; }

        [DataMember]
        public string FromAndToDateFilter { get; set; }

        [DataMember]
        public string CreateFilterPara4 { get; set; }

        [DataMember]
        public string MethodName { get; set; }

        [DataMember]
        public string Entity { get; set; }

        [DataMember]
        public string StoreProcName { get; set; }

        [DataMember]
        public string CreateFilterPara6 { get; set; }

        [DataMember]
        public string CreateFilterPara7 { get; set; }

        [DataMember]
        public string YearFilter { get; set; }

        [DataMember]
        public string CreateFilterPara9 { get; set; }

        [DataMember]
        public string DateFilter { get; set; }

        [DataMember]
        public string TimePeriodFilterLbl { get; set; }

        [DataMember]
        public string TimePeriodFilter { get; set; }

        /// <summary>
        /// Panel sizes are strings; any arithmetic on them needs parsing first.
        /// </summary>
        [DataMember]
        public string PanelWidth { get; set; }

        [DataMember]
        public string PanelHeight { get; set; }

        /// <summary>
        /// The one member absent from DC_Get_DashBoardMasterTable and
        /// DC_Get_Dashboard_ScenarioHeader.
        /// </summary>
        [DataMember]
        public string CreatedBy { get; set; }
    }
}
