/*
 * Carries one security code from the active EQ asset lookup in service replies.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.SSIVerification.Class.DataContract
{
    [DataContract]
    public class DC__FillSecurities
    {
        [DataMember]
        public string Code { get; set; }
    }
}
