/*
 * Pairs a Data_Value string with a Misc1 string, and neither DataMember sets an Order.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UCP_ViewSchedule
{
    public class DC_CommonData
    {
        [DataMember(IsRequired = true)]
        public string Data_Value { get; set; }
        [DataMember(IsRequired = true)]
        public string Misc1 { get; set; }
    }
}
