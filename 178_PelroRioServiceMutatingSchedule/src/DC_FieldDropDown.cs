/*
 * Carries one selectable field, its name and display name, as a serialized data contract returned
 * by FillFieldDddl.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.MutatingSchedule
{
    [DataContract]
    public class DC_FieldDropDown
    {
       #region Data Contract

        [DataMember(Order = 1)]
        public string fieldname { get; set; }

        [DataMember(Order = 2)]
        public string field_display_name { get; set; }


       #endregion Data Contract
    }
}
