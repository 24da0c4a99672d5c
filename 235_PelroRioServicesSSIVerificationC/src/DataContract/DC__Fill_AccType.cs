/*
 * Carries one account type, holding its code, its description and a Visibility_Map that only the
 * ACTypeDefinition branch of the query supplies.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.SSIVerification.Class.DataContract
{
    [DataContract]
    public class DC__Fill_AccType
    {
        [DataMember]
        public string AC_Type_Code { get; set; }
        [DataMember]
        public string AC_Type_Desc { get; set; }
        [DataMember]
        public string Visibility_Map { get; set; }
    }
}
