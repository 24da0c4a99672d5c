#pragma warning disable CS1591

namespace PelroRio.Services.RFQLOG_EQC
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AllocationDC
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RM_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Account_Number { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Portfolio { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CashSettl { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ccy { get; set; }

        /// <summary>
        /// AlloNotional is text rather than a number, so a value such as "1,000.50" passes through
        /// unchanged and nothing here rejects a malformed amount.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlloNotional { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Cust_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EPOF_OrderId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RM_Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RM_Name_For_CIF { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RM_Location { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustBookBranch { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RM_ID { get; set; }
    }
}
#pragma warning restore CS1591
