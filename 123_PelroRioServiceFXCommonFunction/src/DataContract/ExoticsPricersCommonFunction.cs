/*
 * Declares four data contracts: option type names, per-currency settings, per-pair settings, and a
 * combined row that puts an entity's pair fields beside the fields of both of its assets.
 * DC_OptionTypes, DC_CurrencyInfo and DC_PairInfo fix their wire order with explicit Order values.
 * Pair_Tradable_Details gives none, so DataContractSerializer writes its members alphabetically
 * rather than in declaration order. Decimal, point-shift, lot-size and unit values are mostly
 * floats, which keep only about seven significant digits. The same setting often has a different
 * type in each class, so copying between them needs explicit conversion.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    /// <summary>
    /// Three name variants for one exotic type, all strings, serialized as short name, report code,
    /// then long name.
    /// </summary>
    [DataContract]
    public class DC_OptionTypes
    {
        [DataMember(Order = 1)]
        public string Exotic_ShortName { get; set; }
        [DataMember(Order = 2)]
        public string Exotic_ReportCode { get; set; }
        [DataMember(Order = 3)]
        public string Exotic_LongName { get; set; }
    }

    [DataContract]
    public class DC_CurrencyInfo
    {
        [DataMember(Order = 1)]
        public String Code { get; set; }
        /// <summary>
        /// DecimalAmount and DecimalRate are floats, so a value such as 1.23456789 cannot be held
        /// exactly and comes back rounded near its seventh significant digit.
        /// </summary>
        [DataMember(Order = 2)]
        public float DecimalAmount { get; set; }
        [DataMember(Order = 3)]
        public float DecimalRate { get; set; }
        [DataMember(Order = 4)]
        public String RateInterpolationBasis { get; set; }
        /// <summary>
        /// Year bases are ints here, but floats in DC_PairInfo and floats or strings in
        /// Pair_Tradable_Details, so moving them between these types needs a conversion.
        /// </summary>
        [DataMember(Order = 5)]
        public int YearBasisLongTerm { get; set; }
        [DataMember(Order = 6)]
        public int YearBasisShortTerm { get; set; }
        [DataMember(Order = 7)]
        public float Unit { get; set; }
        [DataMember(Order = 8)]
        public int Asset_Year_Basis { get; set; }
        [DataMember(Order = 9)]
        public int Entity_Asset_Year_Basis { get; set; }
        [DataMember(Order = 10)]
        public int Entity_Asset_LeapYear_Basis { get; set; }
        [DataMember(Order = 11)]
        public string Misc1 { get; set; }
        [DataMember(Order = 12)]
        public string ActivationFlag { get; set; }
        /// <summary>
        /// LotSize is a string here but a float in DC_PairInfo and Pair_Tradable_Details, so
        /// copying it across needs a parse or format step.
        /// </summary>
        [DataMember(Order = 13)]
        public string LotSize { get; set; }
        [DataMember(Order = 14)]
        public string AD_NDF_YN { get; set; }
    }

    [DataContract]
    public class DC_PairInfo
    {
        /// <summary>
        /// CODE is upper case here while DC_CurrencyInfo uses Code; member names become element
        /// names and are case-sensitive, so the two serialize under different names.
        /// </summary>
        [DataMember(Order = 1)]
        public String CODE { get; set; }
        [DataMember(Order = 2)]
        public String Pair_GoodorderYN { get; set; }
        [DataMember(Order = 3)]
        public float DecimalAmount { get; set; }
        [DataMember(Order = 4)]
        public float DecimalRate { get; set; }
        [DataMember(Order = 5)]
        public float PointShift { get; set; }
        [DataMember(Order = 6)]
        public String Cross_YN { get; set; }
        [DataMember(Order = 7)]
        public String TypeMarket { get; set; }
        [DataMember(Order = 8)]
        public String TypeAsset { get; set; }
        [DataMember(Order = 9)]
        public float LotSize { get; set; }
        [DataMember(Order = 10)]
        public float Unit { get; set; }
        /// <summary>
        /// Pair_Id is an int here and in Pair_Tradable_Details, so the two types can be matched on
        /// it without parsing.
        /// </summary>
        [DataMember(Order = 11)]
        public int Pair_Id { get; set; }
        [DataMember(Order = 12)]
        public String Left_USD_Pair { get; set; }
        [DataMember(Order = 13)]
        public String Right_USD_Pair { get; set; }
        [DataMember(Order = 14)]
        public float Spot_Factor { get; set; }
        [DataMember(Order = 15)]
        public float YearBasisShortTerm { get; set; }
        [DataMember(Order = 16)]
        public float YearBasisLongTerm { get; set; }
        [DataMember(Order = 17)]
        public String Delta_Hedge_Spot_Spread { get; set; }
        [DataMember(Order = 18)]
        public String OPPDS_STATICFIELD1 { get; set; }
        [DataMember(Order = 19)]
        public String CD_NDF_YN { get; set; }
        [DataMember(Order = 20)]
        public String AssetOrder { get; set; }
    }

    /// <summary>
    /// Because no member sets Order, the serializer emits members in ordinal name order, starting
    /// with Allowed_YN, then Asset1, then Asset1_DecimalAmount, and so on. Reordering the
    /// declarations below therefore changes nothing on the wire.
    /// </summary>
    [DataContract]
    public class Pair_Tradable_Details
    {
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Asset_Pair { get; set; }
        [DataMember]
        public string Pair_Asset1 { get; set; }
        [DataMember]
        public string Pair_Asset2 { get; set; }
        [DataMember]
        public string Pair_GoodorderYN { get; set; }
        [DataMember]
        public float Pair_DecimalAmount { get; set; }
        [DataMember]
        public float Pair_DecimalRate { get; set; }
        [DataMember]
        public float Pair_PointShift { get; set; }
        [DataMember]
        public string Pair_Cross_YN { get; set; }
        [DataMember]
        public string Pair_Market_Type { get; set; }
        [DataMember]
        public string Pair_Asset_Type { get; set; }
        /// <summary>
        /// Pair_Activation_Flag is an int, while DC_CurrencyInfo.ActivationFlag is a string, so the
        /// two activation fields cannot be assigned to each other directly.
        /// </summary>
        [DataMember]
        public int Pair_Activation_Flag { get; set; }
        [DataMember]
        public float Pair_LotSize { get; set; }
        [DataMember]
        public float Pair_Unit { get; set; }
        [DataMember]
        public string Pair_Quote_Type { get; set; }
        [DataMember]
        public int Entity_Priority { get; set; }
        [DataMember]
        public string Allowed_YN { get; set; }
        /// <summary>
        /// Each Asset1 member has an Asset2 twin with the same type, so changes to one asset's
        /// fields should be repeated for the other to keep the row symmetric.
        /// </summary>
        [DataMember]
        public float Asset1_DecimalAmount { get; set; }
        [DataMember]
        public float Asset1_DecimalRate { get; set; }
        [DataMember]
        public string Asset1 { get; set; }
        [DataMember]
        public float Asset1_Year_Basis { get; set; }
        [DataMember]
        public float Asset1_LeapYear_Basis { get; set; }
        [DataMember]
        public float Asset2_DecimalAmount { get; set; }
        [DataMember]
        public float Asset2_DecimalRate { get; set; }
        [DataMember]
        public string Asset2 { get; set; }
        [DataMember]
        public float Asset2_Year_Basis { get; set; }
        [DataMember]
        public float Asset2_LeapYear_Basis { get; set; }
        [DataMember]
        public int Pair_Id { get; set; }
        [DataMember]
        public string Left_USD_Pair { get; set; }
        [DataMember]
        public string Right_USD_Pair { get; set; }
        /// <summary>
        /// These entity basis members are ints, while Entity_Asset1_Year_Basis and the related
        /// LeapYear members below are strings. Both kinds are independent fields, and this class
        /// does not keep them in step.
        /// </summary>
        [DataMember]
        public int Entity_Asset1_Basis { get; set; }
        [DataMember]
        public int Entity_Asset2_Basis { get; set; }

        [DataMember]
        public string Delta_Hedge_Spot_Spread { get; set; }
        [DataMember]
        public string OPPOS_StaticField1 { get; set; }
        [DataMember]
        public string LCY_Type { get; set; }
        [DataMember]
        public string RCY_Type { get; set; }
        [DataMember]
        public string Entity_Asset1_Year_Basis { get; set; }
        [DataMember]
        public string Entity_Asset2_Year_Basis { get; set; }
        [DataMember]
        public string Entity_Asset1_LeapYear_Basis { get; set; }
        [DataMember]
        public string Entity_Asset2_LeapYear_Basis { get; set; }
        /// <summary>
        /// Interpolation bases are strings, the same type as
        /// DC_CurrencyInfo.RateInterpolationBasis, so those values copy across without conversion.
        /// </summary>
        [DataMember]
        public string Asset1_RateInterpolationBasis { get; set; }
        [DataMember]
        public string Asset2_RateInterpolationBasis { get; set; }
    }
}
