/*
 * Returns a note's issuer date offset and currency as strings, together with a typed maturity
 * date.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class NoteIssuerOffset_Details
    {

        [DataMember]
        public string Note_Issuer_Date_Offset { get; set; }

        [DataMember]
        public DateTime Maturity_Date { get; set; }

        [DataMember]
        public string Currency { get; set; }
    }
}
