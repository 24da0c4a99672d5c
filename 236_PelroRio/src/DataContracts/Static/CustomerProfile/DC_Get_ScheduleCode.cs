/*
 * Pairs SCM_Schedule_Code with a lowercase code member; wire names keep that exact casing, so code
 * and Code are different elements.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_Get_ScheduleCode
    {
        [DataMember()]
        public string SCM_Schedule_Code { get; set; }
        [DataMember()]
        public string code { get; set; }
    }
}
