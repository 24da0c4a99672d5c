/*
 * Holds the fallback entity code used when a callback omits one.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.APICallBack
{
    public class Config_Data
    {
        [DataMember]
        public string CONFIG_SetupEntityCode { get; set; }
    }
}
