using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    /// <summary>
    /// Rate-set row; both ID and name travel as strings.
    /// </summary>
    [DataContract(Name = "DC_Get_RateSet_Details")]
    public class DC_Get_RateSet_Details
    {
        [DataMember(Name = "FXRateSet_Id", Order = 1)]
        public string FXRateSet_Id { get; set; }
        [DataMember(Name = "FXRateSet_Name", Order = 2)]
        public string FXRateSet_Name { get; set; }
    }
}
