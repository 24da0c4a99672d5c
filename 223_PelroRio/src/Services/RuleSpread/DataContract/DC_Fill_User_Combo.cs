/*
 * Carries one login-user row of four strings, serialized as LID, LStatus, LoginUID and UID; XML
 * names are case-sensitive, so clients must match these names exactly.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_Fill_User_Combo")]
    public class DC_Fill_User_Combo
    {
        [DataMember(Name = "LID", Order = 1)]
        public string LID { get; set; }
        [DataMember(Name = "LStatus", Order = 2)]
        public string LStatus { get; set; }
        [DataMember(Name = "LoginUID", Order = 3)]
        public string LoginUID { get; set; }
        [DataMember(Name = "UID", Order = 4)]
        public string UID { get; set; }
    }
}
