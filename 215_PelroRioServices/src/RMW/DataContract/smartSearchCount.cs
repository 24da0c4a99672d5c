using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>The number of products, ISINs, issuers and BBG ids that a smart search matches (DB_RMW.DB_SmartSearch_count).</summary>
    [DataContract]
    public class smartSearchCount
    {
        [DataMember]
        public int Product_name_count { get; set; }
        [DataMember]
        public int ISIN_count { get; set; }
        [DataMember]
        public int Issuer_name_count { get; set; }
        [DataMember]
        public int BBGID_count { get; set; }
    }
}
