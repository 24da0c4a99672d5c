/*
 * Defines two shapes for quote data: a plain struct of public string fields filled in one by one,
 * and a data contract whose members are all DataMember properties. Every value is typed as string,
 * including those whose names suggest numbers or dates, so parsing and validation fall to the code
 * that reads them. ER_Mode and EP_Lookup_Type appear in both types, and in the struct they are the
 * only members declared as properties.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    /// <summary>
    /// This is a value type, so assigning or passing it copies all fields, and a change made to a
    /// copy is not seen in the original.
    /// </summary>
    public struct ELIQuoteRequest
    {
        public string SPP_ID;
        public string strExchange;
        public string strEntityName;
        public string strTemplateName;
        public string lngTemplateId;
        public string strTradeDate;
        public string strValueDate;
        public string strFxingdate;
        public string strMaturityDate;
        public string strCurrency;
        public string strAsset;
        public string strELNType;
        public string strTenorType;
        /// <summary>
        /// These are named like doubles but held as text, and the struct accepts an empty or null
        /// string just as readily as a number.
        /// </summary>
        public string dblStrike1;
        public string dblStrike2;
        public string strPrice;
        public string strPrice1;
        public string dblBarrier;
        public string strRemark;
        public string dblNominalAmount;
        public string inttenor;
        public string strIssuer_Date_Offset;
        public string strBranchName;
        public string strSecurityDesc;
        public string strOrderQty;
        public string strSolveFor;
        public string strAssetclass;
        public string strRFQRMName;
        public string strEmailId;
        public string strBranch;
        public string strELITenorType;
        public string strUnderlyingCode;
        
        public string strKIType;
        public string strKILevel;
        public string strKIObsFreq;
        public string strCoupon;
        public string strCoupon1;
        public string strKOType;
        public string strKOLevel;
        public string strOTCYN;
        /// <summary>
        /// dblStrikePrice is separate from dblStrike1 and dblStrike2, and nothing here keeps the
        /// three consistent.
        /// </summary>
        public string dblStrikePrice;
        public string strAccumTenorType;
        public string strExchangeAccum;
        public string strKoPerc;
        public string strUpfront;
        public string strUpfront1;
        public string inttenorAccum;
        public string strLeverageratio;
        public string strFrequency;

        public string strAQDQCcy;
        public string dblRMMargin;

        public string sPDD;

        public string strHighCoupon;
        public string strLowCopon;
        public string strGuaranteePeriods;

        /// <summary>
        /// Unlike the fields above, these are auto-properties carrying DataMember, while the struct
        /// itself has no DataContract attribute.
        /// </summary>
        [DataMember()]
        public string ER_Mode { get; set; }

        [DataMember()]
        public string EP_Lookup_Type { get; set; }
    }

    /// <summary>
    /// Every member carries DataMember with no Order or Name, so each is serialized under its
    /// property name and written alphabetically. Members missing from incoming data deserialize as
    /// null.
    /// </summary>
    [DataContract()]
    public class ExternalPriceProvider_Response_DetailsForAllELIFlexi_DTO
    {
        [DataMember()]
        public string UserID { get; set; }

        [DataMember()]
        public string Entity_Id { get; set; }

        [DataMember()]
        public string Type { get; set; }

        /// <summary>
        /// Up to three exchange and underlying-code pairs, numbered 1 to 3; the contract does not
        /// require any of them to be set.
        /// </summary>
        [DataMember()]
        public string Exchange1 { get; set; }

        [DataMember()]
        public string UnderlyingCode1 { get; set; }

        [DataMember()]
        public string Exchange2 { get; set; }

        [DataMember()]
        public string UnderlyingCode2 { get; set; }

        [DataMember()]
        public string Exchange3 { get; set; }

        [DataMember()]
        public string UnderlyingCode3 { get; set; }

        [DataMember()]
        public string Ccy { get; set; }

        [DataMember()]
        public string SolveFor { get; set; }

        [DataMember()]
        public string BarrierPerc { get; set; }

        [DataMember()]
        public string Tenor { get; set; }

        [DataMember()]
        public string strikePerc { get; set; }

        [DataMember()]
        public string Upfront { get; set; }

        [DataMember()]
        public string PPDetails { get; set; }

        [DataMember()]
        public string Variation { get; set; }

        [DataMember()]
        public string CouponFrq { get; set; }

        [DataMember()]
        public string KIPerc { get; set; }

        [DataMember()]
        public string KIType { get; set; }

        [DataMember()]
        public string PricePerc { get; set; }

        [DataMember()]
        public string CouponPerc { get; set; }

        [DataMember()]
        public string MiscVar1 { get; set; }

        [DataMember()]
        public string MiscVar2 { get; set; }

        [DataMember()]
        public string MiscVar3 { get; set; }

        [DataMember()]
        public string KO_Type { get; set; }

        /// <summary>
        /// [DataMember] without parentheses is the same attribute as [DataMember()].
        /// </summary>
        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string Single_Worst_of { get; set; }
        [DataMember]
        public string Quanto { get; set; }
        [DataMember]
        public string TradeDate { get; set; }

        [DataMember()]
        public string HighCouponPer { get; set; }

        [DataMember()]
        public string LowCouponPer { get; set; }

        [DataMember()]
        public string GuaranteedPeriods { get; set; }
            
        /// <summary>
        /// These carry the same names as the struct's ER_Mode and EP_Lookup_Type, so values can be
        /// copied across by name.
        /// </summary>
        [DataMember()]
        public string ER_Mode { get; set; }

        [DataMember()]
        public string EP_Lookup_Type { get; set; }

        [DataMember()]
        public string CouponBarrier { get; set; }
    }

}
