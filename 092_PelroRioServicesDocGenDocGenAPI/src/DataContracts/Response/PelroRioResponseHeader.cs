/*
 * Response stamp: local time as dd-MMM-yyyy HH:mm:ss ffff text, plus a fixed source system name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocGenAPI.DataContracts.Response
{
    [DataContract(Name="Header")]
    public class PelroRioResponseHeader
    {
        [DataMember(Order=1, IsRequired=true)]
        public string ResponseAt { get; set; }
        
        [DataMember(Order=2, IsRequired=true)]
        public string ResponseSourceSystem { get; set; }


    }
}
