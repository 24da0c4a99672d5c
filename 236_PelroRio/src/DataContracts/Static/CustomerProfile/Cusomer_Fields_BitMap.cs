/*
 * Carries one field's settings as plain serializable data: a ScreenLabel string, Visibility,
 * Mandatory and Misc flags, and a Length held as a string rather than a number.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract]
    public class Cusomer_Fields_BitMap
    {
        [DataMember]
        public String ScreenLabel { get; set; }
        [DataMember]
        public bool Visibility { get; set; }
        [DataMember]
        public bool Mandatory { get; set; }
        [DataMember]
        public String Length { get; set; }
        [DataMember]
        public bool Misc { get; set; }
    }
}
