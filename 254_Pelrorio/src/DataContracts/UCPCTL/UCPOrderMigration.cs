/*
 * Contract of 16 required members for one order migration record, mixing string identifiers and
 * accounts, int package and contract IDs, float amounts and a DateTime InputDate.
 */
using System;
 
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class UCPOrderMigration
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string ProductType { get; set; }
        /// <summary>
        /// PackageID and ContractID are ints, while TrancheID is a string. UCPScheduleMigration
        /// holds PACKAGEID as a string, so matching records between the two needs a conversion.
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public int PackageID { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public int ContractID { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string TrancheID { get; set; }
        /// <summary>
        /// InvestmentNotional is a single-precision float with about seven significant digits. For
        /// example, an amount of 12345678.91 is stored as 12345679.
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public float InvestmentNotional { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string FINIQPANID { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string CashDrAccount { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string CashCrAccount { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string ShareAccountMyr { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string ShareAccountfcy { get; set; }
        /// <summary>
        /// SI_total_paid_in_amount is also a float, so it has the same seven-digit precision as
        /// InvestmentNotional.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public float SI_total_paid_in_amount { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string TransactionChannel { get; set; }
       



        /// <summary>
        /// InputDate is a DateTime value type and is never null, so an unset value serializes as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 13, IsRequired = true)]
        public DateTime InputDate { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string Murex_Cust_ID { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string Status { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string Acknowledged_By { get; set; }
        
    }
}
