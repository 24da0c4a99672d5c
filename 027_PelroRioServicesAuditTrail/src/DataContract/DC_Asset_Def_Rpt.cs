/*
 * Describes one asset-definition audit row for data contract serialization. Its sixteen members,
 * in orders 0 to 15, hold the audit and record numbers and the asset's id and code. They also hold
 * its decimal and year-basis settings, market and asset types, lot size and quote type, then who
 * acted, when, the action and the image.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]

    public class DC_Asset_Def_Rpt
    {

        [DataMember(Order = 0, Name = "Audit_No")]
        public long Audit_No { get; set; }
        [DataMember(Order = 1, Name = "Record_Id")]
        public long Record_Id { get; set; }       
        [DataMember(Order = 2, Name = "ID")]
        public long ID { get; set; }

        [DataMember(Order = 3, Name = "Code")]
        public string Code { get; set; }

        /// <summary>
        /// Amounts, rates, year bases and lot size are doubles, so they carry binary floating-point
        /// values.
        /// </summary>
        [DataMember(Order = 4, Name = "DecimalAmount")]
        public double DecimalAmount { get; set; }
        
        [DataMember(Order = 5, Name = "DecimalRate")]
        public double DecimalRate { get; set; }

        [DataMember(Order = 6, Name = "YearBasisShortTerm")]
        public double YearBasisShortTerm { get; set; }

        [DataMember(Order = 7, Name = "YearBasisLongTerm")]
        public double YearBasisLongTerm { get; set; }


        [DataMember(Order = 8, Name = "TypeMarket")]
        public string TypeMarket { get; set; }

        [DataMember(Order = 9, Name = "TypeAsset")]
        public string TypeAsset { get; set; }

        [DataMember(Order = 10, Name = "LotSize")]
        public double LotSize { get; set; }

        [DataMember(Order = 11, Name = "QuoteType")]
        public string QuoteType { get; set; }


        [DataMember(Order = 12, Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }

        /// <summary>
        /// A DateTime here, unlike the text timestamp of the application-access row.
        /// </summary>
        [DataMember(Order = 13, Name = "AuditActionAt")]
        public DateTime AuditActionAt { get; set; }

        [DataMember(Order = 14, Name = "Action")]
        public string Action { get; set; }

        [DataMember(Order = 15, Name = "Image")]
        public string Image { get; set; }

    }


}
