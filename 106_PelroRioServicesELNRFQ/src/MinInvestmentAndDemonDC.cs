/*
 * Carries one limit row keyed by product, sub-product, currency and entity as a data contract
 * whose properties are all strings, so MIN_LIMIT, DENOMINATION and FXSPREAD must be parsed before
 * any arithmetic.
 */
namespace PelroRio.Services.ELNRFQ
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class MinInvestmentAndDemonDC
    {
        [DataMember]
        public string PRODUCT_CODE { get; set; }

        [DataMember]
        public string SUB_PRODUCT_CODE { get; set; }

        [DataMember]
        public string L_ID { get; set; }

        [DataMember]
        public string CURRENCY { get; set; }

        [DataMember]
        public string MIN_LIMIT { get; set; }

        [DataMember]
        public string DENOMINATION { get; set; }

        [DataMember]
        public string FXSPREAD { get; set; }

        [DataMember]
        public string entity_id { get; set; }
    }
}
