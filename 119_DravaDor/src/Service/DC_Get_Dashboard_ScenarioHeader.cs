/*
 * Describes a dashboard scenario as twenty-two string data members with the same property names as
 * DC_Get_DashBoardMasterTable. The member elements therefore match, while the contract name, which
 * defaults to the class name, differs. No Order is set, so the members serialize alphabetically by
 * property name.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_Get_Dashboard_ScenarioHeader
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
        /// The blank line below does not matter; the DataMember attribute still applies to
        /// ActiveYN.
        /// </summary>
        [DataMember]

        public string ActiveYN { get; set; }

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
        public string Misc1 { get; set; }

        [DataMember]
        public string TimePeriodFilterLbl { get; set; }

        [DataMember]
        public string TimePeriodFilter { get; set; }

        /// <summary>
        /// Width and height are strings with no numeric check, so readers must parse them.
        /// </summary>
        [DataMember]
        public string PanelWidth { get; set; }

        [DataMember]
        public string PanelHeight { get; set; }
    }
}
