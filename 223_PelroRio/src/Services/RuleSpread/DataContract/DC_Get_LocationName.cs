/*
 * Pairs a location name with an id; with no Order set, the members serialize alphabetically, so
 * LocationID precedes LocationName.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_Get_LocationName")]
    public class DC_Get_LocationName
    {
        [DataMember]
        public string LocationName { get; set; }
        [DataMember]
        public string LocationID { get; set; }
    }
}
