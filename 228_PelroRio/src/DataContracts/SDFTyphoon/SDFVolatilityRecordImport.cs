/*
 * Carries one imported volatility row of as-of date, underlying, strike, bucket fields and vol;
 * every value stays an unparsed string and members serialize under their own names.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SDFTyphoon
{
    [DataContract]
    public class SDFVolatilityRecordImport
    {
        [DataMember]
        public string ASOFDATE { get; set; }
        [DataMember]
        public string UNDERLYING { get; set; }
        [DataMember]
        public string STRIKE { get; set; }
        [DataMember]
        public string BUCKET_DATE { get; set; }
        [DataMember]
        public string BUCKET_EXCEL { get; set; }
        [DataMember]
        public string VOL { get; set; }

        public SDFVolatilityRecordImport() { }
    }
}
