/*
 * Carries settings that switch order-entry behaviour, mostly on or off. They cover direct deals,
 * cutoff times for local and foreign currency, time zones, holiday checks, default PSID values for
 * several retail segments, visibility of account and reference fields, and limits on amendments
 * and order types. Every value is a string, flags included, and nothing here parses or checks that
 * text.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract()]
    public class PelroRioConfig
    {
        #region Properties

        [DataMember(Order = 1)]
        public string EnableDirectDeal { get; set; }

        [DataMember(Order = 2)]
        public string CutoffTime { get; set; }

        [DataMember(Order = 3)]
        public string EnableTimeZone { get; set; }

        [DataMember(Order = 4)]
        public string ShowSourcingClosingRM { get; set; }

        [DataMember(Order = 5)]
        public string RelID_ISAccntNo_Cash_SettlAC_Show { get; set; }

        [DataMember(Order = 6)]
        public string FundType { get; set; }

        [DataMember(Order = 7)]
        public string BankLocalCCY { get; set; }

        [DataMember(Order = 8)]
        public string AllowMultiOrderdayCheckYN { get; set; }

        [DataMember(Order = 9)]
        public string AllowChangeCIFHeaderToRelIDYN { get; set; }

        [DataMember(Order = 10)]
        public string AllowHolidayCheckForFCYandLCYRetail { get; set; }

        /// <summary>
        /// Cutoff times are free text, not TimeSpan or DateTime, so their format is whatever the
        /// sender supplies.
        /// </summary>
        [DataMember(Order = 11)]
        public string FCY_CutoffTime { get; set; }

        /// <summary>
        /// This shares Order 11 with FCY_CutoffTime. The serializer breaks such ties
        /// alphabetically, so FCY_CutoffTime is written first and this member second.
        /// </summary>
        [DataMember(Order = 11)]
        public string LCY_CutoffTime { get; set; }

        [DataMember(Order = 12)]
        public string AllowToCheck_Bond_CutoffTimeForLCYAndFCY_YN { get; set; }

        [DataMember(Order = 13)]
        public string AllowToDefaultSelectLimitOrderType{ get; set; }

        [DataMember(Order = 14)]
        public string AllowRemarkMandatoryForAuctionCategoryOrdersYN { get; set; }

        [DataMember(Order = 15)]
        public string Bond_CutoffTimeForLCYORFCY { get; set; }

        /// <summary>
        /// Orders 16 and 17 are unused, and the sequence jumps from 15 to 18. This changes nothing,
        /// since only relative order counts.
        /// </summary>
        [DataMember(Order = 18)]
        public string AllowplaceAnOrderForSpecificCouponDateYN { get; set; }

        [DataMember(Order = 19)]
        public string AllowToRestrictAmendment { get; set; }

        [DataMember(Order = 20)]
        public string AllowOnlyLimitOrderForBuy { get; set; }
        
        [DataMember(Order = 21)]
        public string CompareBBGvsSetupMinNominal { get; set; }

        [DataMember(Order = 22)]
        public string UseSetupMinNominal { get; set; }

        [DataMember(Order = 23)]
        public string BlockCoCoBuyOrdersForRetail { get; set; }

        [DataMember(Order = 24)]
        public string Show_RelID_IsAccountNo { get; set; }

        [DataMember(Order = 25)]
        public string Show_ref_ID_NameYN { get; set; }

        [DataMember(Order = 26)]
        public string AllowToHide_INDO_Retail_Fields { get; set; }

        [DataMember(Order = 27)]
        public string AllowToSet_Default_PSID_To_INDO_retail { get; set; }

        [DataMember(Order = 28)]
        public string AllowToSet_Default_PSID_To_SG_retail { get; set; }

        [DataMember(Order = 29)]
        public string AllowToSet_Default_PSID_To_HK_retail { get; set; }

        [DataMember(Order = 30)]
        public string AllowToShow_OrderCategoryYN { get; set; }

        [DataMember(Order = 31)]
        public string AllowToDisableBackdatedFieldsForBonds_YN { get; set; }

        [DataMember(Order = 32)]
        public string AllowToDisableSettlementDate_YN { get; set; }

        [DataMember(Order = 33)]
        public string AllowToDisableTimeInforceforBonds_YN { get; set; }

        [DataMember(Order = 34)]
        public string AllowToSkipLCYHoliday_YN { get; set; }

        /// <summary>
        /// This is a string like the rest, so a reader that needs a number must parse it.
        /// </summary>
        [DataMember(Order = 35)]
        public string Get_Max_SettlementType_Count { get; set; }

        [DataMember(Order = 36)]
        public string AllowToSet_ExecutionModeYN { get; set; }

        #endregion Properties
    }
}
