/*
 * A serializable data contract pairing an account number and long ids with two double repayments,
 * currencies and string dates. It has no logic, and omitted members deserialize to 0 or null.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AttachAccounts.DataContract
{
    [DataContract]
    public class SI_OD_Details
    {
        [DataMember]
        public string OD_Account_Number { get; set; }
        [DataMember]
        public long OD_OCM_ID { get; set; }
        [DataMember]
        public long Deal_Entity_ID { get; set; }
        [DataMember]
        public double Deal_Repayment1 { get; set; }
        [DataMember]
        public double Deal_Repayment2 { get; set; }
        [DataMember]
        public string Depo_Ccy { get; set; }
        [DataMember]
        public string Alt_Ccy { get; set; }
        [DataMember]
        public string Trade_Date { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string Deal_Reference_No { get; set; }
    }
}
