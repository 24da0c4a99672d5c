/*
 * Key/value pair in data-contract form; TestAPIReflection reads an array of these from XML.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.APIResponseProcess
{
    [DataContract]
    public class DC_GenericAPIResponse
    {
        [DataMember(Order = 1)]
        public string Key { get; set; }

        [DataMember(Order = 2)]

        public Object Value { get; set; }
    }
}
