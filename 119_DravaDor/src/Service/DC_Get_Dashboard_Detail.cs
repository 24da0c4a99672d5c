/*
 * Carries one dashboard scenario with its filter settings, panel size and current selections as
 * thirty-one string data members. Beyond the fields it shares with the master contracts, it adds
 * SequenceNo, ScenarioID, LayoutID, the FromDate, ToDate and DayRange range, and the selected
 * date, year and month. With no Order set, DataContractSerializer writes the members
 * alphabetically by property name.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_Get_Dashboard_Detail
    {
        [DataMember]
        public string SequenceNo { get; set; }

        [DataMember]
        public string ScenarioID { get; set; }

        [DataMember]
        public string ScenarioHeader { get; set; }

        /// <summary>
        /// Spelled Linkname, so its serialized name differs from LinkName in the other dashboard
        /// contracts and does not match it by name.
        /// </summary>
        [DataMember]
        public string Linkname { get; set; }

        [DataMember]
        public string UserType { get; set; }

        [DataMember]
        public string ControlType { get; set; }

        [DataMember]
        public string ActiveYN { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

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

        [DataMember]
        public string PanelWidth { get; set; }

        [DataMember]
        public string PanelHeight { get; set; }

        /// <summary>
        /// Dates, ranges and selections are plain strings; no format or range is enforced here, so
        /// parsing and validation fall to the code that reads them.
        /// </summary>
        [DataMember]
        public string FromDate { get; set; }

        [DataMember]
        public string ToDate { get; set; }

        [DataMember]
        public string DayRange { get; set; }

        [DataMember]
        public string SelectedDate { get; set; }

        [DataMember]
        public string SelectedYear { get; set; }

        [DataMember]
        public string SelectedMonth { get; set; }

        [DataMember]
        public string ChartFilterLabel { get; set; }

        [DataMember]
        public string ChartTypeFilter { get; set; }

        [DataMember]
        public string LayoutID { get; set; }
    }
}
