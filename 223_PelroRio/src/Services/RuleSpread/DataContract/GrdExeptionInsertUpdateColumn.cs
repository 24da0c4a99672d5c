/*
 * Holds one exception-grid row for insert or update, mostly as strings, plus two DateTime dates
 * and login, IP and entity fields. Every [DataMember] omits Name and Order, so each wire name is
 * the property name exactly as spelled and cased. DataContractSerializer then orders the members
 * by ordinal name comparison rather than by declaration order. Renaming or recasing a property
 * therefore changes the contract.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "GrdExeptionInsertUpdateColumn")]
    public class GrdExeptionInsertUpdateColumn
    {
        /// <summary>
        /// Ordinal ordering puts the uppercase "Col" members first, then EntityID, IpAdrees and
        /// LoginID, then the lowercase "col" members; colSRNO therefore serializes late even though
        /// it is declared first.
        /// </summary>
        [DataMember]
        public string colSRNO { get; set; }
        [DataMember]
        public string ColSysPrty { get; set; }
        [DataMember]
        public string ColManPriority { get; set; }
        /// <summary>
        /// Unset string members are null and, under the default EmitDefaultValue, are still written
        /// as nil elements.
        /// </summary>
        [DataMember]
        public string ColFix { get; set; }
        [DataMember]
        public string ColProduct { get; set; }
        [DataMember]
        public string ColRateSet { get; set; }
        [DataMember]
        public string ColCKey { get; set; }
        [DataMember]
        public string ColCustomerCode { get; set; }
        [DataMember]
        public string ColUKey { get; set; }
        [DataMember]
        public string ColUserCode { get; set; }
        [DataMember]
        public string ColDKey { get; set; }
        [DataMember]
        public string ColDealerCode { get; set; }
        [DataMember]
        public string ColBKey { get; set; }
        [DataMember]
        public string ColBookCode { get; set; }
        [DataMember]
        public string ColLoginKey { get; set; }
        [DataMember]
        public string ColLoginCode { get; set; }

        [DataMember]
        public string ColLocationName { get; set; }
        [DataMember]
        public string ColCurrency { get; set; }
        /// <summary>
        /// ColCurrencykey has a lowercase k, unlike CurrencyKey in DC_Select_Exception; because
        /// names come from the properties, clients must match this casing.
        /// </summary>
        [DataMember]
        public string ColCurrencykey { get; set; }
        [DataMember]
        public string ColCurrencyPair { get; set; }
        [DataMember]
        public string ColMaturityBand { get; set; }
        [DataMember]
        public string ColNotionalBand { get; set; }
        [DataMember]
        public string ColDeltaBand { get; set; }
        /// <summary>
        /// colTimeband starts lowercase, so it sorts after every "Col" member and after LoginID.
        /// </summary>
        [DataMember]
        public string colTimeband { get; set; }
        [DataMember]
        public string ColExceptionType { get; set; }
        [DataMember]
        public string ColRuleMsg { get; set; }

        [DataMember]
        public string ColAccInvestYN { get; set; }
        [DataMember]
        public string ColRootToDealer { get; set; }
        [DataMember]
        public string ColCustDormancyPeriod { get; set; }
        /// <summary>
        /// colpassword is lowercase throughout and serializes under exactly that name.
        /// </summary>
        [DataMember]
        public string colpassword { get; set; }
        [DataMember]
        public string ColCustomerType { get; set; }

        /// <summary>
        /// ColStartDate and ColEndDate are non-nullable DateTime, so a row that never sets them
        /// sends DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public System.DateTime ColStartDate { get; set; }
        [DataMember]
        public System.DateTime ColEndDate { get; set; }
        [DataMember]
        public string colYieldBand { get; set; }
        [DataMember]
        public string coldepositCcy { get; set; }
        [DataMember]
        public string colDenomination { get; set; }

        /// <summary>
        /// The audit fields for entered and checked by and at are strings here, unlike the DateTime
        /// start and end dates.
        /// </summary>
        [DataMember]
        public string colEnteredBy { get; set; }
        [DataMember]
        public string colEnteredAt { get; set; }
        [DataMember]
        public string colCheckedBy { get; set; }
        [DataMember]
        public string colCheckedAt { get; set; }
        [DataMember]
        public string ColDisableEntity { get; set; }

        [DataMember]
        public string colExceptionDefault { get; set; }
        [DataMember]
        public string colPermissionMask { get; set; }
        [DataMember]
        public string ColMaxSP { get; set; }
        [DataMember]
        public string colTimeDefault { get; set; }
        [DataMember]
        public string colSpreadDefault { get; set; }

        [DataMember]
        public string ColMaxDN { get; set; }
        [DataMember]
        public string colValidityTime { get; set; }
        [DataMember]
        public string colVolSpread { get; set; }
        [DataMember]
        public string colCounterparty_Id { get; set; }
        [DataMember]
        public string colMidSpread { get; set; }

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
        public string colValidFrom { get; set; }
        [DataMember]
        public string colValidTo { get; set; }
        [DataMember]
        public string ColAskSpread { get; set; }

        /// <summary>
        /// These three hold a login id, an IP address and an entity id as strings; their wire names
        /// are LoginID, IpAdrees and EntityID exactly as written.
        /// </summary>
        [DataMember]
        public string LoginID { get; set; }
        [DataMember]
        public string IpAdrees { get; set; }
        [DataMember]
        public string EntityID { get; set; }
    }
}
