/*
 * Serializable wrapper for a single data type name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.Common_Data
{
    [DataContract]
    public class DatatypeDetails
    {
        [DataMember]
        public String DataType { get; set; }
    }
}
