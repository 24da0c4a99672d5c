/*
 * A serializable data contract that carries one flat row of deal, account, amount, bank, date and
 * audit fields, with no behaviour of its own. Each property is marked DataMember without a Name,
 * so its serialized element name is exactly the property name, mixed styles such as ROWNO and
 * AccBranchCode included. Numeric fields use long, int and double, while dates and most
 * identifiers are strings whose format the class never checks.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AttachAccounts.DataContract
{
    [DataContract]
    public class SI_Capture
    {
        [DataMember]
        public long Deal_No { get; set; }
        [DataMember]
        public string Product_Type { get; set; }
        [DataMember]
        public string Data_Type { get; set; }
        [DataMember]
        public int Action_No { get; set; }
        [DataMember]
        public string Action_Code { get; set; }
        [DataMember]
        public string AC_Type { get; set; }
        [DataMember]
        public string AC_No { get; set; }
        [DataMember]
        public string FD_No { get; set; }
        [DataMember]
        public string Entry_Ccy { get; set; }
        /// <summary>
        /// Entry_Amount is a binary double, so a decimal amount such as 0.1 is stored only
        /// approximately, and code that sums or compares amounts sees that rounding.
        /// </summary>
        [DataMember]
        public double Entry_Amount { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string Checked_By { get; set; }
        [DataMember]
        public string Checked_At { get; set; }
        [DataMember]
        public string Earmarked_By { get; set; }
        [DataMember]
        public string Earmarked_At { get; set; }
        [DataMember]
        public string Released_By { get; set; }
        [DataMember]
        public string Released_At { get; set; }
        [DataMember]
        public string Remark1 { get; set; }
        [DataMember]
        public string Remark2 { get; set; }
        [DataMember]
        public string External_Key { get; set; }
        [DataMember]
        public string Entry_Key { get; set; }
        [DataMember]
        public string DB_Entry_Key { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Flag { get; set; }
        [DataMember]
        public string External_AC_Type { get; set; }
        [DataMember]
        public string AC_Tenor { get; set; }
        [DataMember]
        public string Bank_Name { get; set; }
        [DataMember]
        public string Swift_Code { get; set; }
        [DataMember]
        public string Bank_City { get; set; }
        /// <summary>
        /// Entity_ID is a string, unlike the long entity ids in Overdraft_Collateral_Master and
        /// SI_OD_Details, so copying between them requires parsing.
        /// </summary>
        [DataMember]
        public string Entity_ID { get; set; }
        [DataMember]
        public string Trade_Date { get; set; }
        [DataMember]
        public string Value_Date { get; set; }
        [DataMember]
        public string Fixing_Date { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string Depo_Ccy { get; set; }
        [DataMember]
        public string Alt_Ccy { get; set; }
        /// <summary>
        /// Depo_Repayment and Alt_Repayment are doubles that stay 0 when omitted from a received
        /// message. That cannot be told apart from a zero that was actually sent.
        /// </summary>
        [DataMember]
        public double Depo_Repayment { get; set; }
        [DataMember]
        public double Alt_Repayment { get; set; }
        [DataMember]
        public long Customer_ID { get; set; }
        [DataMember]
        public string Deal_Reference_No { get; set; }
        [DataMember]
        public string Manual_Link_Deal_No { get; set; }
        [DataMember]
        public string Host_PIN { get; set; }
        [DataMember]
        public string Host_Response { get; set; }
        [DataMember]
        public string AccBranchCode { get; set; }
        [DataMember]
        public string PD_Prod_Type { get; set; }
        [DataMember]
        public string Bank_Id { get; set; }
        [DataMember]
        public string Branch_Id { get; set; }
        /// <summary>
        /// The row number is carried as a string, so any text comparison orders "10" before "9".
        /// </summary>
        [DataMember]
        public string ROWNO { get; set; }
    }
}
