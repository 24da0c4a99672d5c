/*
 * A data contract carrying one scheme's numeric code, name and alias, with all three serialized as
 * data members.
 */
using System.Runtime.Serialization;
using PelroRio.NDLib.Core.ExtendedMethods;
namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class SchemeCode_Details
    {
        [DataMember]
        public long Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
        [DataMember]
        public string Scheme_Alias { get; set; }

    }
}
