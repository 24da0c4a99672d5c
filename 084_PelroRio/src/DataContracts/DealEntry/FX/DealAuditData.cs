/*
 * Data contract for one deal audit record: deal, login, product, rate type, customer, pair, two
 * amounts and an RFQ_ID.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class DealAuditData
    {
        [System.Runtime.Serialization.DataMember]
        public string Deal_No { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Login_ID { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Deal_Product { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Transaction_Type { set; get; }
        /// <summary>
        /// The rate and both amounts are single-precision float, with about seven significant
        /// digits, so an amount of 12345678.9 comes back as 12345679, unlike the double rates in
        /// AuditTrailData.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public float Cust_Rate { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Rate_Type { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Cust_Name { set; get; }
        /// <summary>
        /// Cust_PAN is a long, while CustomerDetails carries CustomerPan as a string, so a value
        /// with leading zeros or letters cannot be held here.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long Cust_PAN { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Deal_Pair { set; get; }
        [System.Runtime.Serialization.DataMember]
        public float CCY1_Amt { set; get; }
        [System.Runtime.Serialization.DataMember]
        public float CCY2_Amt { set; get; }
        [System.Runtime.Serialization.DataMember]
        public long RFQ_ID { set; get; }
    }
}
