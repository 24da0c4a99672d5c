/*
 * Carries one spread row entirely as text. It holds priority and key columns, customer, dealer and
 * book codes, band and bid or offer columns, dates and flags. It also carries LoginID, IpAdrees
 * and EntityID, and the same exchange-to-holiday members as DB_Get_SplSpread_Data. Several columns
 * come with _FormattedValue or _EditedFormattedValue variants beside the plain value, each a
 * separate string. No Order or Name is set, so the property names alone fix the wire names and
 * their sequence.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.RuleSpread.SpecialSpreadContract
{
    [DataContract]
    public class SpreadDetails
    {
        /// <summary>
        /// Every member is a string, so numbers such as ColBidSpread and dates such as ColStartDate
        /// cross the wire as text and are parsed only by whichever side reads them.
        /// </summary>
        [DataMember]
        public string ColSrNo { get; set; }

        [DataMember]
        public string ColSysPrty { get; set; }

        [DataMember]
        public string ColManPriority { get; set; }

        [DataMember]
        public string ColFix { get; set; }

        [DataMember]
        public string ColCurrency { get; set; }

        [DataMember]
        public string ColProduct { get; set; }

        /// <summary>
        /// The wire name is exactly ColProduct_EditedFormatedVal, spelled unlike the other
        /// _EditedFormattedValue members, and a client must use this same spelling.
        /// </summary>
        [DataMember]
        public string ColProduct_EditedFormatedVal { get; set; }

        [DataMember]
        public string ColRateSet { get; set; }

        [DataMember]
        public string ColBidSpread { get; set; }

        [DataMember]
        public string ColAskSpread { get; set; }

        [DataMember]
        public string ColCKey { get; set; }

        [DataMember]
        public string ColCustomerCode{ get; set; }

        [DataMember]
        public string ColCustomerCode_EditedFormattedValue { get; set; }

        [DataMember]
        public string ColDKey { get; set; }

        [DataMember]
        public string ColDealerCode { get; set; }

        [DataMember]
        public string ColBKey { get; set; }

        [DataMember]
        public string ColBookCode { get; set; }

        [DataMember]
        public string ColLocationName { get; set; }

        [DataMember]
        public string ColSpecialSpread { get; set; }

        [DataMember]
        public string ColBidType { get; set; }

        [DataMember]
        public string ColBidType_EditedFormattedValue { get; set; }

        [DataMember]
        public string ColBidValue { get; set; }

        [DataMember]
        public string ColOfferType { get; set; }

        [DataMember]
        public string ColOfferType_EditedFormattedValue { get; set; }

        [DataMember]
        public string ColOfferValue { get; set; }

        [DataMember]
        public string ColCurrencykey { get; set; }

        [DataMember]
        public string ColCurrencykey_EditedFormattedValue { get; set; }

        
        [DataMember]
        public string ColCurrencyPair { get; set; }

        [DataMember]
        public string ColNotionalBand { get; set; }

        /// <summary>
        /// ColNotionalBand, ColDeltaBand and ColMaturityBand each have three strings: the plain
        /// value, _FormattedValue and _EditedFormattedValue. Nothing in this class keeps the three
        /// in step.
        /// </summary>
        [DataMember]
        public string ColNotionalBand_FormattedValue { get; set; }

        [DataMember]
        public string ColNotionalBand_EditedFormattedValue { get; set; }

        [DataMember]
        public string ColDeltaBand_FormattedValue { get; set; }

        [DataMember]
        public string ColDeltaBand { get; set; }

        [DataMember]
        public string ColDeltaBand_EditedFormattedValue { get; set; }

        [DataMember]
        public string ColMaturityBand { get; set; }

        [DataMember]
        public string ColMaturityBand_FormattedValue { get; set; }

        [DataMember]
        public string ColMaturityBand_EditedFormattedValue { get; set; }

        [DataMember]
        public string ColTimeBand { get; set; }

        [DataMember]
        public string ColRuleMsg { get; set; }

        [DataMember]
        public string ColAccInvestYN { get; set; }

        [DataMember]
        public string ColCustomerType { get; set; }

        /// <summary>
        /// These are held as text, unlike the DateTime StartDate and EndDate of
        /// DB_Get_SplSpread_Data, so their format is set wherever the values are written.
        /// </summary>
        [DataMember]
        public string ColStartDate { get; set; }

        [DataMember]
        public string ColEndDate { get; set; }

        [DataMember]
        public string ColDisable { get; set; }

        [DataMember]
        public string ColDef { get; set; }

        [DataMember]
        public string ColIDType { get; set; }

        [DataMember]
        public string ColDealerGroup { get; set; }

        [DataMember]
        public string ColRelPC { get; set; }

        [DataMember]
        public string ColMinSP { get; set; }

        [DataMember]
        public string ColMaxSP { get; set; }

        [DataMember]
        public string ColMaxDN { get; set; }

        [DataMember]
        public string ColSpreadTyp { get; set; }

        /// <summary>
        /// Unordered members are sorted by ordinal name, so the lower-case col prefix puts colMinDN
        /// and its neighbours after every upper-case name, including Verification_status. Changing
        /// the casing would also change the wire name.
        /// </summary>
        [DataMember]
        public string colMinDN { get; set; }

        [DataMember]
        public string colMaxSA{ get; set; }

        [DataMember]
        public string colMinSA { get; set; }

        [DataMember]
        public string colBankStaffYN { get; set; }

        [DataMember]
        public string colBankStaffYN_EditedFormattedValue { get; set; }

        /// <summary>
        /// colsaleaspread_old and the other _old columns are strings here, while
        /// DB_Get_SplSpread_Data holds SalesSpread_Old and BidValue_OLD as float.
        /// </summary>
        [DataMember]
        public string colsaleaspread_old { get; set; }

        [DataMember]
        public string colBidtype_old { get; set; }

        [DataMember]
        public string colBidvalue_old { get; set; }

        [DataMember]
        public string colOfferType_old { get; set; }

        [DataMember]
        public string colOfferValue_old { get; set; }

        [DataMember]
        public string colBondSpreadType { get; set; }

        [DataMember]
        public string ColDirection { get; set; }

        [DataMember]
        public string ColDirection_EditedFormattedValue { get; set; }
        
        /// <summary>
        /// LoginID, IpAdrees and EntityID travel inside the row itself, so every row sent carries
        /// its own copy of them.
        /// </summary>
        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string IpAdrees { get; set; }

        /// <summary>
        /// EntityID is a string here, while structSave_VolSpread carries EntityID as a long.
        /// </summary>
        [DataMember]
        public string EntityID { get; set; }

        /// <summary>
        /// Exchange_Name through Holiday_YN match the names and string types of the same members in
        /// DB_Get_SplSpread_Data, so values copy across without conversion.
        /// </summary>
        [DataMember]
        public string Exchange_Name { get; set; }

        [DataMember]
        public string SpreadDefault { get; set; }

        [DataMember]
        public string Fundclass { get; set; }

        [DataMember]
        public string Blocktype { get; set; }

        [DataMember]
        public string Pricethreshold { get; set; }

        [DataMember]
        public string SpreadCcy { get; set; }

        [DataMember]
        public string PayOff { get; set; }

        [DataMember]
        public string Verification_status { get; set; }

        [DataMember]
        public string IUDType { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string Isin_List { get; set; }

        [DataMember]
        public string Channel_List { get; set; }

        [DataMember]
        public string Location_List { get; set; }

        [DataMember]
        public string Cut_Off_Time_YN { get; set; }

        [DataMember]
        public string Holiday_YN { get; set; }

    }
}
