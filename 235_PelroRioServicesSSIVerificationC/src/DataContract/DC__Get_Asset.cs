/*
 * Carries one active FX asset code from the AssetDef lookup in service replies.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.SSIVerification.Class.DataContract
{
    [DataContract]
    public class DC__Get_Asset
    {
        [DataMember]
        public string Code { get; set; }
    }
}
