/*
 * Returns the full definition of a cross pair built from two assets as 55 members in explicit
 * Order 1 to 55. Besides the fields shared with DCAssetDef_Details and DCPairCrossDef, it carries
 * paired String members, Left_USD_Pair and Right_USD_Pair, bid and ask calculation methods, and
 * CurrentRate. ID is the only non-string member, an Int64, which is why System is imported.
 */
using System;

using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCGetCrossDefDetails
    {

        /// <summary>
        /// Order fixes the element sequence, and inserting a member between existing numbers shifts
        /// what a receiver expects, so additions belong after 55.
        /// </summary>
        [DataMember(Order = 1)]
        public string Code { get; set; } 
        [DataMember(Order = 2)]
        public string LongName { get; set; }
        /// <summary>
        /// Asset1 and Asset2 are sent alongside Asset1ID and Asset2ID at Order 25 and 26, and
        /// nothing enforces a link between a name and its ID.
        /// </summary>
        [DataMember(Order = 3)]
        public string Asset1{ get; set; }
        [DataMember(Order = 4)]
        public string Asset2{ get; set; }
        [DataMember(Order = 5)]
        public string DecimalAmount{ get; set; }
        [DataMember(Order = 6)]
        public string DecimalRate{ get; set; }
        [DataMember(Order = 7)]
        public string PointShift{ get; set; }
        [DataMember(Order = 8)]
        public string YearBasisShortTerm{ get; set; }
        [DataMember(Order = 9)]
        public string YearBasisShortTermString{ get; set; }
        [DataMember(Order = 10)]
        public string YearBasisLongTerm{ get; set; }
        [DataMember(Order = 11)]
        public string YearBasisLongTermString{ get; set; }
        [DataMember(Order = 12)]
        public string AssetCross{ get; set; }
        [DataMember(Order = 13)]
        public string AssetOrder{ get; set; }
        [DataMember(Order = 14)]
        public string TypeMarket{ get; set; }
        [DataMember(Order = 15)]
        public string TypeAsset{ get; set; }
        /// <summary>
        /// RateSave and RateSaveString are separate text members, so setting one does not change
        /// the other.
        /// </summary>
        [DataMember(Order = 16)]
        public string RateSave{ get; set; }
        [DataMember(Order = 17)]
        public string RateSaveString{ get; set; }
        [DataMember(Order = 18)]
        public string Misc1{ get; set; }
        [DataMember(Order = 19)]
        public string Misc2{ get; set; }
        [DataMember(Order = 20)]
        public string Misc3{ get; set; }
        /// <summary>
        /// Left_USD_Pair, Right_USD_Pair and the bid and ask calculation methods are free text, and
        /// the contract holds no rule tying them to Asset1 or Asset2.
        /// </summary>
        [DataMember(Order = 21)]
        public string Left_USD_Pair{ get; set; }
        [DataMember(Order = 22)]
        public string Right_USD_Pair{ get; set; }
        [DataMember(Order = 23)]
        public string Bid_Calculation_Method{ get; set; }
        [DataMember(Order = 24)]
        public string Ask_Calculation_Method{ get; set; }
        [DataMember(Order = 25)]
        public string Asset1ID{ get; set; }
        [DataMember(Order = 26)]
        public string Asset2ID{ get; set; }
        [DataMember(Order = 27)]
        public string GeoCity{ get; set; }
        [DataMember(Order = 28)]
        public string GeoCountry{ get; set; }
        [DataMember(Order = 29)]
        public string GeoRegion{ get; set; }
        [DataMember(Order = 30)]
        public string FixedHolidayFriday{ get; set; }
        [DataMember(Order = 31)]
        public string FixedHolidayFridayString{ get; set; }
        [DataMember(Order = 32)]
        public string FixedHolidaySaturday{ get; set; }
        [DataMember(Order = 33)]
        public string FixedHolidaySaturdayString{ get; set; }
        [DataMember(Order = 34)]
        public string FixedHolidaySunday{ get; set; }
        [DataMember(Order = 35)]
        public string FixedHolidaySundayString{ get; set; }
        [DataMember(Order = 36)]
        public string SettlementCutoff{ get; set; }
        [DataMember(Order = 37)]
        public string SettlementMode{ get; set; }
        [DataMember(Order = 38)]
          public string SettlementRealTime{ get; set; }
        [DataMember(Order = 39)]
        public string Remark{ get; set; }
        [DataMember(Order = 40)]
        public string AlternateIdentifierAlias{ get; set; }
        [DataMember(Order = 41)]
        public string AlternateIdentifierAmount{ get; set; }
        [DataMember(Order = 42)]
        public string AlternateIdentifierNumeric{ get; set; }
        [DataMember(Order = 43)]
        public string CategoryRisk{ get; set; }
        [DataMember(Order = 44)]
        public string CategoryGroup{ get; set; }
        [DataMember(Order = 45)]
        public string RiskIRVol{ get; set; }
        [DataMember(Order = 46)]
          public string RiskFXVol{ get; set; }
        [DataMember(Order = 47)]
        public string ActivationFlag{ get; set; }
        [DataMember(Order = 48)]
        public string LotSize{ get; set; }
        [DataMember(Order = 49)]
        public string Unit{ get; set; }
        [DataMember(Order = 50)]
        public string QuoteType{ get; set; }
        [DataMember(Order = 51)]
        public string Delta_Reference_Ccy{ get; set; }
        /// <summary>
        /// ID is an Int64, so a missing element leaves it 0, and non-numeric text in the payload
        /// makes deserialization fail rather than yield a value, unlike the string ID in
        /// DCAssetDef_Details.
        /// </summary>
        [DataMember(Order = 52)]
        public Int64 ID { get; set; }
        [DataMember(Order = 53)]
         public string DisplayPriority { get; set; }
        [DataMember(Order = 54)]
        public string DisplayColor { get; set; }
        /// <summary>
        /// DCPairCrossDef has RateCurrent instead of CurrentRate, so name-based mapping between the
        /// two contracts will not match these members.
        /// </summary>
        [DataMember(Order = 55)]
        public string CurrentRate { get; set; }


    }
}
