/*
 * Serializable pair of a string code and its string value; both members travel across the service
 * boundary as data members.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.AttachAccounts.DataContract
{
    [DataContract()]
    public class CVPair
    {    
        [DataMember()]
        public String Code { get; set; }

        [DataMember()]
        public String Value { get; set; }      
    }
}
