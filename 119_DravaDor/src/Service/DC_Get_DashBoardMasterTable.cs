/*
 * Holds one dashboard scenario row as a data contract of twenty-two string properties for
 * DataContractSerializer. No DataMember sets Order, so the serializer writes the members
 * alphabetically by property name whatever their declaration order; for example, ActiveYN is
 * written before ChartFilterLabel, which is written before LinkName.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_Get_DashBoardMasterTable
    {
        /// <summary>
        /// Renaming any property here changes its serialized element name, because no DataMember
        /// supplies a Name.
        /// </summary>
        [DataMember]
        public string LinkName { get; set; }
        [DataMember]
        public string UserType { get; set; }
        [DataMember]
        public string ScenarioHeader { get; set; }
        [DataMember]
        public string ControlType { get; set; }
        /// <summary>
        /// Kept as free text; nothing here limits it to particular values.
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
        /// Width and height travel as strings, so any numeric use needs parsing by whoever reads
        /// them.
        /// </summary>
        [DataMember]
        public string PanelWidth { get; set; }
        [DataMember]
        public string PanelHeight { get; set; }
    }
}
