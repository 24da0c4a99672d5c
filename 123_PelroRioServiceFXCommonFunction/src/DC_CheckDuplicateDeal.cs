/*
 * Returns a message text and a boolean that is false unless set. With no Order given, the members
 * serialize alphabetically.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.FXCommonFunction
{
    [DataContract]
    public class DC_CheckDuplicateDeal
    {
        [DataMember]
        public string ReturnMessage { get; set; }

        [DataMember]
        public bool isDuplicateDeal { get; set; }
    }
}
