/*
 * Carries value, fixing and maturity dates as strings, so callers must parse them in whatever
 * format the producer wrote.
 */
namespace PelroRio.Services.ELNRFQ
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class USDBasedDatesDC
    {
        [DataMember]
        public string Value_Date { get; set; }

        [DataMember]
        public string Fixing_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }
    }
}
