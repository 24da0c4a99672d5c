/*
 * Holds one spread record as a serializable type: priorities, product, rate set, customer, dealer
 * and book keys, currency and band fields, bid and offer types and values, spread limits, validity
 * dates, flags and audit fields. It only stores values, and nothing here checks them or links them
 * to each other. Under the DataContractSerializer, Order numbers rather than source position set
 * the element sequence. Members with no Order are written ahead of all ordered ones, sorted by
 * name.
 */
using System;
using System.Web;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.RuleSpread.SpecialSpreadContract
{
    [DataContract]
    public class DB_Get_SplSpread_Data
    {

        /// <summary>
        /// Order 1 makes chkAll the first ordered element. SysPrty (2), ManualPriority (3), SSEId
        /// (4), Currency (5) and Product (6) follow it, so the written sequence differs from the
        /// order of declaration.
        /// </summary>
        [DataMember(Order = 1)]
        public int chkAll { get; set; }

        /// <summary>
        /// SSEId is declared second but has Order 4, so it is written after ManualPriority. Moving
        /// the declaration changes nothing; changing Order changes the contract.
        /// </summary>
        [DataMember(Order = 4)]
        public int SSEId { get; set; }

        [DataMember(Order = 2)]
        public int SysPrty { get; set; }

        [DataMember(Order = 3)]
        public int ManualPriority { get; set; }

        [DataMember(Order = 6)]
        public string Product { get; set; }

        [DataMember(Order = 7)]
        public string RateSet { get; set; }

        [DataMember(Order = 10)]
        public string CKey { get; set; }

        [DataMember(Order = 11)]
        public string CustomerCode { get; set; }

        [DataMember(Order = 12)]
        public string DKey { get; set; }

        [DataMember(Order = 13)]
        public string DealerCode { get; set; }

        [DataMember(Order = 14)]
        public string BKey { get; set; }

        [DataMember(Order = 15)]
        public string BookCode { get; set; }

        /// <summary>
        /// Currency has Order 5 although it is declared among the band fields. An XML sender using
        /// the DataContractSerializer must place it between SSEId and Product, or it is not read
        /// into this property.
        /// </summary>
        [DataMember(Order = 5)]
        public string Currency { get; set; }

        [DataMember(Order = 22)]
        public string CurrencyPair { get; set; }

        [DataMember(Order = 25)]
        public string Maturity_Band { get; set; }

        [DataMember(Order = 23)]
        public string Notional_Band { get; set; }

        [DataMember(Order = 24)]
        public string Delta_Band { get; set; }

        [DataMember(Order = 21)]
        public string CurrencyKey { get; set; }

        [DataMember(Order = 26)]
        public string TimeBand { get; set; }

        /// <summary>
        /// BidSpread and the other spread, value and amount members are float, which keeps about
        /// seven significant digits, so 0.123456789 is stored as roughly 0.1234568.
        /// </summary>
        [DataMember(Order = 8)]
        public float BidSpread { get; set; }

        [DataMember(Order = 9)]
        public float AskSpread { get; set; }

        [DataMember(Order = 17)]
        public string BidType { get; set; }

        [DataMember(Order = 18)]
        public float BidValue { get; set; }

        [DataMember(Order = 19)]
        public string OfferType { get; set; }

        [DataMember(Order = 20)]
        public float OfferValue { get; set; }

        /// <summary>
        /// The _OLD and _Old members take Orders 45 to 49, with SalesSpread_Old at 45. They
        /// therefore come after all the current bid, offer and sales spread members, which use
        /// Orders 8 to 20.
        /// </summary>
        [DataMember(Order = 46)]
        public string BidType_OLD { get; set; }

        [DataMember(Order = 47)]
        public float BidValue_OLD { get; set; }

        [DataMember(Order = 48)]
        public string OfferType_Old { get; set; }

        [DataMember(Order = 49)]
        public float OfferValue_Old { get; set; }

        [DataMember(Order = 45)]
        public float SalesSpread_Old { get; set; }

        [DataMember(Order = 16)]
        public float SalesSpread { get; set; }

        [DataMember(Order = 53)]
        public string Remarks { get; set; }

        [DataMember(Order = 28)]
        public string AccreditedInvestorYN { get; set; }

        [DataMember(Order = 29)]
        public string CustomerType { get; set; }

        /// <summary>
        /// StartDate and EndDate are non-nullable DateTime, so a record built without them holds
        /// DateTime.MinValue rather than an empty value.
        /// </summary>
        [DataMember(Order = 30)]
        public DateTime StartDate { get; set; }

        [DataMember(Order = 31)]
        public DateTime EndDate { get; set; }

        [DataMember(Order = 41)]
        public float MinDealNotional { get; set; }

        [DataMember(Order = 42)]
        public float MinimumSpreadAmount { get; set; }

        [DataMember(Order = 43)]
        public float MaximumSpreadAmount { get; set; }

        [DataMember(Order = 33)]
        public string Def { get; set; }

        [DataMember(Order = 32)]
        public string Disable { get; set; }

        [DataMember(Order = 34)]
        public string CustomerIDType { get; set; }

        [DataMember(Order = 35)]
        public string DealerGroup { get; set; }

        [DataMember(Order = 36)]
        public string RelationshipPackageCode { get; set; }

        [DataMember(Order = 37)]
        public float MinimumSpreadPercentage { get; set; }

        [DataMember(Order = 38)]
        public float MaximumSpreadPercentage { get; set; }

        [DataMember(Order = 39)]
        public float MaximumDealNotional { get; set; }

        [DataMember(Order = 50)]
        public string SpreadType { get; set; }

        [DataMember(Order = 40)]
        public string SpecialSpread { get; set; }

        [DataMember(Order = 27)]
        public string RuleMessage { get; set; }

        [DataMember(Order = 44)]
        public string BankStaffYN { get; set; }

        [DataMember(Order = 51)]
        public string LocationName { get; set; }

        [DataMember(Order = 52)]
        public string Direction { get; set; }

        [DataMember(Order = 53)]
        public DateTime CreatedAt { get; set; }

        [DataMember(Order = 54)]
        public string CreatedBy { get; set; }

        [DataMember(Order = 55)]
        public DateTime UpdatedAt { get; set; }

        [DataMember(Order = 56)]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// Exchange_Name through Holiday_YN have no Order, so they are written before chkAll,
        /// sorted by name. All of them are strings, including the _YN flags and the _List members.
        /// </summary>
        [DataMember]
        public string Exchange_Name { get; set; }

        [DataMember]
        public string SpreadDefault { get; set; }

        [DataMember]
        public  string Fundclass { get; set; }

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

        /// <summary>
        /// Each _List member holds its whole list in one string; any splitting or joining happens
        /// outside this class.
        /// </summary>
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
