/*
 * Pairs two string identifiers, L_Id then U_ID; because both are strings, numeric ids travel as
 * text.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillLoginUser")]
    public class DC_FillLoginUser
    {
        [DataMember(Name = "L_Id", Order = 1)]
        public string L_Id { get; set; }

        [DataMember(Name = "U_ID", Order = 2)]
        public string U_ID { get; set; }
    }
}
