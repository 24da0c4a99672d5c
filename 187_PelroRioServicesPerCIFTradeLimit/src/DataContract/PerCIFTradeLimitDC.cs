/*
 * Defines the one WCF data contract that every operation of this service returns or accepts. Every
 * property is a string, so all column values cross the wire as text. Each query fills only the
 * properties that correspond to its own columns or aliases.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.PerCIFTradeLimitV45.DataContract
{
    [DataContract]
    public class PerCIFTradeLimitDC
    {
       
        /// <summary>
        /// Data_Type, Data_Value and Misc1 correspond to the Common_Data columns returned by the
        /// product and sub-product lookups.
        /// </summary>
        [DataMember]
        public string Data_Type { get; set; }
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        /// <summary>
        /// ID through UPDATE_BY correspond to the PERCIFLOGINLIMIT columns selected by the main
        /// grid query.
        /// </summary>
        [DataMember]
        public string ID { get; set; }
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
        public string CREATED_AT { get; set; }
        [DataMember]
        public string CREATED_BY { get; set; }
        [DataMember]
        public string UPDATE_AT { get; set; }
        [DataMember]
        public string UPDATE_BY { get; set; }
        /// <summary>
        /// CODE matches the currency query's column. U_ID matches the user-list query's column,
        /// which DB_SaveTradeLimit reads back when saving for "ALL" users.
        /// </summary>
        [DataMember]
        public string CODE { get; set; }
        [DataMember]
        public string U_ID { get; set; }
        /// <summary>
        /// User, Ccy, MinimumLimit and Denomination match the aliases in the popup grid query.
        /// Entity matches the alias used by the grid and entity queries.
        /// </summary>
        [DataMember]
        public string User { get; set; }
        [DataMember]
        public string Ccy { get; set; }
        [DataMember]
        public string MinimumLimit { get; set; }
        [DataMember]
        public string Denomination { get; set; }
        [DataMember]
        public string Entity { get; set; }

    }
}
