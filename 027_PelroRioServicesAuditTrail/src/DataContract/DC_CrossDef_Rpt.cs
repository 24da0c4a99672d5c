/*
 * Describes one cross-definition audit row for data contract serialization, with twenty-three
 * members all typed as string, numeric settings included.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]

    public class DC_CrossDef_Rpt
    {
        /// <summary>
        /// No Order or Name is set, so each member is serialized under its property name. The
        /// serializer writes them in alphabetical order, not in the order declared here.
        /// </summary>
        [DataMember]
        public string AuditId { get; set; }

        [DataMember]
        public string Record_Id { get; set; }

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Amounts and rates are strings, so any formatting or parsing is left to the code that
        /// fills and reads them.
        /// </summary>
        [DataMember]
        public string DecimalAmount { get; set; }

        [DataMember]
        public string DecimalRate { get; set; }

        [DataMember]
        public string PointShift { get; set; }

        [DataMember]
        public string YearBasisShortTerm { get; set; }

        [DataMember]
        public string YearBasisLongTerm { get; set; }

        [DataMember]
        public string AssetCross { get; set; }

        [DataMember]
        public string AssetOrder { get; set; }

        [DataMember]
        public string TypeAsset { get; set; }

        [DataMember]
        public string TypeMarket { get; set; }

        [DataMember]
        public string LotSize { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        [DataMember]
        public string AuditActionAt { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string Image { get; set; }

        /// <summary>
        /// The spot and swap rates and factors follow the audit fields in source but not on the
        /// wire, where ordering is alphabetical.
        /// </summary>
        [DataMember]
        public string FX_Spot_DecimalRate { get; set; }

        [DataMember]
        public string FX_Swap_DecimalRate { get; set; }

        [DataMember]
        public string FX_Spot_Factor { get; set; }

        [DataMember]
        public string FX_Swap_Factor { get; set; }
    }


}
