using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.CustomerGroupPermission.DataContract
{
    /// <summary>
    /// One audit row as returned by the log report, holding both the audit trail fields and a
    /// snapshot of the permission record. Most members are strings even for numbers and flags, so
    /// callers must parse them.
    /// </summary>
    [DataContract]
    public class DC_CustomerGroupPermission_Log
    {
        // S.No
        [DataMember(IsRequired = true)]
        public string AuditID { get; set; }
        // Action
        [DataMember(IsRequired = true)]
        public string Action { get; set; }
        // UID
        [DataMember(IsRequired = true)]
        public string SequenceId { get; set; }
        // IUD Type
        [DataMember(IsRequired = true)]
        public string IUDType { get; set; }
        // B/A
        [DataMember(IsRequired = true)]
        public string Old_New_Flag { get; set; }
        // ID
        [DataMember(IsRequired = true)]
        public string Holiday_ID { get; set; }
        // Description
        [DataMember(IsRequired = true)]
        public string Holiday { get; set; }
        // Priority
        [DataMember(IsRequired = true)]
        public string Holiday_Priority { get; set; }
        // Nop start date
        [DataMember(IsRequired = true)]
        public string NOP_Start_Date { get; set; }
        // Nop start date local
        [DataMember(IsRequired = true)]
        public string NOP_Start_Date_Local { get; set; }
        // Nop start time
        [DataMember(IsRequired = true)]
        public string NOP_Start_Time { get; set; }
        // Nop start time local
        [DataMember(IsRequired = true)]
        public string NOP_Start_Time_Local { get; set; }
        // Min Tenor Days
        [DataMember(Order = 9)]
        public int Min_Tenor_Days { get; set; }
        // Max Tenor Days
        [DataMember(Order = 10)]
        public int Max_Tenor_Days { get; set; }
        // Nop start timezone
        [DataMember(IsRequired = true)]
        public string NOP_Start_TimeZone { get; set; }
        // Nop end date
        [DataMember(IsRequired = true)]
        public string NOP_End_Date { get; set; }
        // Nop end day
        [DataMember(IsRequired = true)]
        public string NOP_End_Day { get; set; }
        // Nop end date local
        [DataMember(IsRequired = true)]
        public string NOP_End_Date_Local { get; set; }
        // Nop end time
        [DataMember(IsRequired = true)]
        public string NOP_End_Time { get; set; }
        // Nop end time local
        [DataMember(IsRequired = true)]
        public string NOP_End_Time_Local { get; set; }
        // Nop end timezone
        [DataMember(IsRequired = true)]
        public string NOP_End_TimeZone { get; set; }
        // Type
        [DataMember(IsRequired = true)]
        public string Type { get; set; }
        // Active
        [DataMember(IsRequired = true)]
        public string Active { get; set; }
        // Updated At
        [DataMember(IsRequired = true)]
        public DateTime? Updated_At { get; set; }
        // Updated By
        [DataMember(IsRequired = true)]
        public string Updated_By { get; set; }
        // Id
        [DataMember(IsRequired = true)]
        public string ID { get; set; }
        // Entity Id
        [DataMember(IsRequired = true)]
        public string Entity_ID { get; set; }
        // Customer Group
        [DataMember(IsRequired = true)]
        public string Customer_Group { get; set; }
        // Pricing Rules
        [DataMember(IsRequired = true)]
        public string PricingRules { get; set; }
        // Booking Rules
        [DataMember(IsRequired = true)]
        public string BookingRules { get; set; }
        // Currency Pair Group
        [DataMember(IsRequired = true)]
        public string CurrencyPairGroup { get; set; }
        // Min Tenor
        [DataMember(IsRequired = true)]
        public string Min_Tenor { get; set; }
        // Max Tenor
        [DataMember(IsRequired = true)]
        public string Max_Tenor { get; set; }
        // Limits CCY
        [DataMember(IsRequired = true)]
        public string LimitsCcy { get; set; }
        // Auto Quote Limit
        [DataMember(IsRequired = true)]
        public string Auto_quote_Limit { get; set; }
        // Trade Size Limit
        [DataMember(IsRequired = true)]
        public string Trade_Size_Limit { get; set; }
        // Verify YN
        [DataMember(IsRequired = true)]
        public string Verify_YN { get; set; }
        // Verified At
        [DataMember(IsRequired = true)]
        public DateTime? Verified_At { get; set; }
        // Verified By
        [DataMember(IsRequired = true)]
        public string Verified_By { get; set; }
        // IP Address
        [DataMember(IsRequired = true)]
        public string AuditIp { get; set; }
        // Audit Action By
        [DataMember(IsRequired = true)]
        public string AuditActionBy { get; set; }
        // Audit Action At
        [DataMember(IsRequired = true)]
        public DateTime? AuditActionAt { get; set; }
        // Created By
        [DataMember(IsRequired = true)]
        public string Created_By { get; set; }
        // Created At
        [DataMember(IsRequired = true)]
        public DateTime? Created_At { get; set; }
        // Rejected YN
        [DataMember(IsRequired = true)]
        public string Rejected_YN { get; set; }
        // Rejected At
        [DataMember(IsRequired = true)]
        public DateTime? Rejected_At { get; set; }
        // Rejected By
        [DataMember(IsRequired = true)]
        public string Rejected_By { get; set; }
        // Delete YN
        [DataMember(IsRequired = true)]
        public string DeletePendingYN { get; set; }
        // Customer
        [DataMember(IsRequired = true)]
        public string Customer { get; set; }
        // Gross Notional
        [DataMember(IsRequired = true)]
        public string Gross_Notional { get; set; }
        // Max Daily Notional
        [DataMember(IsRequired = true)]
        public string Max_Daily_Notional { get; set; }
        //FX Limit
        [DataMember(IsRequired = true)]
        public string FX_Limit { get; set; }
        //Fx Limit Currency
        [DataMember(IsRequired = true)]
        public string Fx_Limit_Curr { get; set; }
    }
}
