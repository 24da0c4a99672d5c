/*
 * Defines two serializable contracts for tax setup: EntityTaxMasterDetails, one tax rule for an
 * entity with rate, free-slab amount and currency, threshold, underlying type, residency and audit
 * fields, and TaxUnderlyingTypeDetails, a small id, code and underlying-type lookup row.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class EntityTaxMasterDetails
    {
        [DataMember]
        public long TaxID { get; set; }
        [DataMember]
        public long Entity_ID { get; set; }
        [DataMember]
        public string Entity_Code{ get; set; }
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Tax_Type { get; set; }
        [DataMember]
        public string Fixed_Rate_YN { get; set; }
        /// <summary>
        /// Tax_Rate, Tax_FreeSlab_Amt and Tax_Threshold are doubles, so an absent element reads as
        /// 0 rather than null.
        /// </summary>
        [DataMember]
        public double Tax_Rate { get; set; }
        [DataMember]
        public string Tax_Pointer { get; set; }
        [DataMember]
        public double Tax_FreeSlab_Amt { get; set; }
        [DataMember]
        public string Tax_FreeSlab_Ccy { get; set; }
        [DataMember]
        public string Tax_Underlined_Type { get; set; }
        [DataMember]
        public string Customer_Tax_Residency { get; set; }
        /// <summary>
        /// CreatedAt and UpdatedAt are DateTime values, unlike the string timestamps in sibling
        /// contracts; when omitted they come back as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime CreatedAt { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        [DataMember]
        public DateTime UpdatedAt { get; set; }
        [DataMember]
        public string UpdatedBy { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Misc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public double Tax_Threshold { get; set; }
    }
    [DataContract]
    public class TaxUnderlyingTypeDetails
    {
        /// <summary>
        /// ID is a long like TaxID, so this lookup row keys numerically rather than by string.
        /// </summary>
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string UnderlineType { get; set; }
    }
}
