/*
 * Carries one transfer order as flat string members: the security and its prices, charges and VAT,
 * the source customer, portfolio, account and balances, broker, clearing-agent and custodian
 * identities, settlement and external-party details, a second set of members suffixed To or TO,
 * and ten Misc slots. All values, prices, percentages and dates included, are text, so nothing
 * here computes or checks them, and absent members arrive as null.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_TransferOrderDetails
    {
        /// <summary>
        /// TransactionName is plain text; this type enforces no set of transaction kinds.
        /// </summary>
        [DataMember]
        public string TransactionName { get; set; }
        [DataMember]
        public string SecurityName { get; set; }
        [DataMember]
        public string MarketPrice { get; set; }
        [DataMember]
        public string Price { get; set; }
        [DataMember]
        public string ISIN { get; set; }
        [DataMember]
        public string OrderQuantity { get; set; }
        [DataMember]
        public string SecurityCode { get; set; }
        /// <summary>
        /// TransferCharges and TransferChargesPerc, like VATAmount and VATPerc, are independent
        /// strings; nothing here keeps an amount consistent with its percentage.
        /// </summary>
        [DataMember]
        public string TransferCharges { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string TransferChargesPerc { get; set; }
        [DataMember]
        public string VATPerc { get; set; }
        [DataMember]
        public string VATAmount { get; set; }
        /// <summary>
        /// TradeDate and CustomerExpirydateTO are strings, so their date format is whatever the
        /// sender used.
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }
        [DataMember]
        public string Custodian { get; set; }
        [DataMember]
        public string CIF { get; set; }
        [DataMember]
        public string Customer { get; set; }
        [DataMember]
        public string CustomerID { get; set; }
        [DataMember]
        public string Segment { get; set; }
        /// <summary>
        /// With ordinal ordering, the lowercase-initial members currencyTO, externalAddress,
        /// portfolio and safekeepingplace are emitted after all capitalised ones, in that order.
        /// </summary>
        [DataMember]
        public string portfolio { get; set; }
        [DataMember]
        public string Facdesc { get; set; }
        [DataMember]
        public string SettlementCurrency { get; set; }
        [DataMember]
        public string AccountNumber { get; set; }
        [DataMember]
        public string Accounttype { get; set; }
        [DataMember]
        public string Availablecash { get; set; }
        [DataMember]
        public string CurrentHoldings { get; set; }
        [DataMember]
        public string FreezeAmount { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        [DataMember]
        public string ProductID { get; set; }
        [DataMember]
        public string ProductCode { get; set; }
        [DataMember]
        public string TemplateCode { get; set; }
        /// <summary>
        /// The broker, clearing-agent and custodian parties each get type, ID, name and account
        /// members, declared as parallel groups of three.
        /// </summary>
        [DataMember]
        public string BrokerType { get; set; }
        [DataMember]
        public string ClearingAgenetType { get; set; }
        [DataMember]
        public string CustodianType { get; set; }
        [DataMember]
        public string BrokerID { get; set; }
        [DataMember]
        public string ClearingAgentID { get; set; }
        [DataMember]
        public string CustodianID { get; set; }
        [DataMember]
        public string BrokerName { get; set; }
        [DataMember]
        public string ClearingAgentName { get; set; }
        [DataMember]
        public string CustodianName { get; set; }
        [DataMember]
        public string BrokerAccount { get; set; }
        [DataMember]
        public string ClearingAgentAccount { get; set; }
        [DataMember]
        public string CustodianAccount { get; set; }
        [DataMember]
        public string SettlementMethod { get; set; }
        [DataMember]
        public string PlaceOfSettlement { get; set; }
        [DataMember]
        public string InternalTransferRemark { get; set; }
        [DataMember]
        public string PlatformAccount { get; set; }
        [DataMember]
        public string externalAddress { get; set; }
        [DataMember]
        public string ExternalcurrentAccount { get; set; }
        [DataMember]
        public string Externaldocument { get; set; }
        [DataMember]
        public string ExternalAccount { get; set; }
        [DataMember]
        public string ExternalAccountCode { get; set; }
        [DataMember]
        public string ExternalName { get; set; }
        [DataMember]
        public string ExternalAccountName { get; set; }
        /// <summary>
        /// Misc1 to Misc10 carry no fixed meaning here; wire names are case-sensitive, so a sender
        /// must spell MIsc4 exactly as declared.
        /// </summary>
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string MIsc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string Misc6 { get; set; }
        /// <summary>
        /// PortfolioTo through CustomerTo mirror the source-side portfolio, currency, account,
        /// cash, holdings and customer members; their casing, as in currencyTO and PortfolioTo, is
        /// kept exactly in the wire names.
        /// </summary>
        [DataMember]
        public string PortfolioTo { get; set; }
        [DataMember]
        public string currencyTO { get; set; }
        [DataMember]
        public string AccountNumberTO { get; set; }
        [DataMember]
        public string AvailableCashTO { get; set; }
        [DataMember]
        public string HoldingsTO { get; set; }
        [DataMember]
        public string CustomerExpirydateTO { get; set; }
        [DataMember]
        public string CustomerTo { get; set; }
        [DataMember]
        public string safekeepingplace { get; set; }
        [DataMember]
        public string Misc7 { get; set; }
        [DataMember]
        public string Misc8 { get; set; }
        [DataMember]
        public string Misc9 { get; set; }
        [DataMember]
        public string Misc10 { get; set; }

    }
}
