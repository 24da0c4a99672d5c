/*
 * Data contract carrying one string ID as its only serialized member.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.WhatIfSimulator
{
    [DataContract]
    public class DCDelete
    {
        [DataMember]
        public string ID { get; set; }
    }

}
