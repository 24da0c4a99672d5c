/*
 * Holds one row of the grid returned by FillGridMutationSchedule; UpdateMutatingScheduleTable
 * takes its uml_id, and uml_mutution_date is kept as text.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.MutatingSchedule
{
    public class DC_MutatingSchedule
    {
        #region Data Contract Information

        [DataMember(Order = 1)]
        public int uml_id { get; set; }

        [DataMember(Order = 2)]
        public int uml_nm_id { get; set; }

        [DataMember(Order = 3)]
        public string uml_mutution_date { get; set; }

        [DataMember(Order = 4)]
        public double uml_new_value { get; set; }

        [DataMember(Order = 5)]
        public string uml_udf_field { get; set; }

        #endregion Data Contract Information
    }
}
