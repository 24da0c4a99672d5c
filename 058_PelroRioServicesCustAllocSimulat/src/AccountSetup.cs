/*
 * Defines the data contracts a service layer serializes for customer allocation, holdings,
 * pricing, trade and reference lookups. Every type only holds string or nested contract properties
 * and has no logic. Requests and responses form trees: ClientwisePortfolioHoldingsResponse holds a
 * body with a status and a DC_ClientWiseHoldings, which holds portfolio rows, which hold
 * per-category asset rows. All amounts, prices and dates travel as strings, so parsing and
 * formatting are left to whoever fills or reads them. DataContractSerializer names elements after
 * classes and properties, so renaming any of them changes the wire shape.
 */
using System.Net.Mail;

namespace PelroRio.Services.CustAllocSimulation {
    // NC-114916 START
    [System.Runtime.Serialization.DataContractAttribute]
    public class ExpandAllExchange_EMSX {
        /// <summary>
        /// Orders 1 through 24 follow the declaration sequence, so elements are written in the same
        /// order as the properties. A new member needs its own Order value. If two members share an
        /// Order, the serializer falls back to ordinal name sorting within that value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string SettlementMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string IM_Index_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string FeedCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string spotbidquote { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string spotaskquote { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string Sector { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string LongName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string AssetLongName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public string Available { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public string Receivable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public string Payable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public string PledgedOut { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public string Earmarked { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public string AverageCost { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public string MarketPrice { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public string MarketValue { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        public string ExchangeRate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        public string MarketValueLCYE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
        public string Industry { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
        public string PreviousClose { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 22)]
        public string Open { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 23)]
        public string High { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 24)]
        public string Low { get; set; }

        /// <summary>
        /// DataContractSerializer creates instances without calling constructors, so any setup
        /// placed in this parameterless constructor would not apply to deserialized objects.
        /// </summary>
        public ExpandAllExchange_EMSX() { }
    }
    // NC-114916 END

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_TradeOrderDetails {
        /// <summary>
        /// With no Order set, DataContractSerializer writes these members in ordinal name order,
        /// not declaration order: Direction, NominalAmount, OrderType, Price, Ref,
        /// SettlementAmount, SettlementDate, TradeDate, Units.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Ref { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Direction { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string NominalAmount { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Price { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Units { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string SettlementAmount { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string OrderType { get; set; }
        /// <summary>
        /// TradeDate and SettlementDate are plain strings, so no date format is enforced here and
        /// the text passes through as given.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string TradeDate { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string SettlementDate { get; set; }

        public DC_TradeOrderDetails() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_PriceHistory {
        /// <summary>
        /// A row pairs one fixing date with one fixing value, and both are held as text.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string IH_Fixing_Date { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string IH_Fixing_Value { get; set; }

        public DC_PriceHistory() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DCFileNames {
        /// <summary>
        /// Each member holds one file name string. With no Order, they serialize alphabetically, so
        /// AccountStatement is written first and UpcomingEvents last, whatever the declaration
        /// order.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string InvestedHoldings { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string AccountStatement { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string ProfitLoss { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string CreditSummary { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FXVolume { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string DocumentHistory { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string PaymentHistory { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string RiskAssessment { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string UpcomingEvents { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string MergedReport { get; set; }

        public DCFileNames() { }
    }

    // NC-108833 START
    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_TargetAllocationAllCustomers {
        /// <summary>
        /// Scheme_Name alone has Order 0, so it is written first. Every later member shares Order
        /// 1, so those members are sorted by ordinal name comparison within that group.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 0)]
        public string Scheme_Name { get; set; }

        /// <summary>
        /// Ordinal comparison puts uppercase before lowercase, so the Order 1 group is written as
        /// AllocationGap, BA_Allocation, Balance, CustomerId, FacDesc, Payable, Receivable,
        /// TargetAmount, Template_Name, pct. As a result, Template_Name lands after TargetAmount
        /// even though it is declared before it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string Template_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string BA_Allocation { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string TargetAmount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string Balance { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string Receivable { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string Payable { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string CustomerId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string FacDesc { get; set; }

        /// <summary>
        /// pct keeps its lowercase element name. Under ordinal sorting it is written last of all
        /// members, because lowercase p sorts after every uppercase initial.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string pct { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string AllocationGap { get; set; }

        public DC_TargetAllocationAllCustomers() { }
    }
    // NC-108833 END

    // NC-110333 START
    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_RMName {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Dealing_RM { get; set; }
        public DC_RMName() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_RMwiseClientHoldings {
        /// <summary>
        /// These are three independent arrays, each with its own row type. Nothing links rows
        /// across them except the CustomerId field that all three row types carry. Without Order
        /// they are written as ClientAssetwisePnL, ClientPortfoliowiseAuM, ClientwiseAUMPnL, and
        /// any array left unassigned is null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public DC_ClientwiseAUMPnL[] ClientwiseAUMPnL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public DC_ClientPortfoliowiseAuM[] ClientPortfoliowiseAuM { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public DC_ClientAssetwisePnL[] ClientAssetwisePnL { get; set; }
        public DC_RMwiseClientHoldings() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_ClientwiseAUMPnL {
        /// <summary>
        /// CustomerCount is a per-row field here, not a field of the DC_RMwiseClientHoldings
        /// container. Ordinal sorting writes CRR before CustomerCount because uppercase R sorts
        /// below lowercase u.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string CustomerCount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string BaseCurrency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CustomerId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CustomerName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string TotalAUM { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UnRealizedPnL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CRR { get; set; }
        public DC_ClientwiseAUMPnL() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_ClientPortfoliowiseAuM {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string CustomerId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CustomerName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string FacilityCode { get; set; }

        /// <summary>
        /// The element is portfolioName with a lowercase p. DC_ClientwisePortfolioDetails uses
        /// PortfolioName, so the two types do not share an element name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string portfolioName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string TotalAUM { get; set; }
        public DC_ClientPortfoliowiseAuM() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_ClientAssetwisePnL {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string CustomerId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CustomerName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string LongName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UnRealizedPnL { get; set; }
        public DC_ClientAssetwisePnL() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_RMWiseCurrentAllocation {
        /// <summary>
        /// Unlike the other row types in this group, this one carries CustomerName but no
        /// CustomerId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string CEHD_Stock_Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Holdings { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CustomerName { get; set; }

        public DC_RMWiseCurrentAllocation() { }
    }
    // NC-110333 END

    // NC-108977 START
    [System.Runtime.Serialization.DataContractAttribute]
    public class ClientwisePortfolioHoldingsRequest {
        /// <summary>
        /// PelroRioRequestHeader is written to the wire under this property name. Renaming it
        /// breaks existing clients unless a Name is set on the attribute.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public PelroRio.Services.Authentication.Header PelroRioRequestHeader { get; set; }

        /// <summary>
        /// Under ordinal sorting, the header element PelroRioRequestHeader is written before
        /// RequestBody.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public ClientwisePortfolioHoldingsRequestBody RequestBody { get; set; }

        public ClientwisePortfolioHoldingsRequest() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class ClientwisePortfolioHoldingsRequestBody {
        /// <summary>
        /// Both criteria are free strings, and this type defines no fixed set of allowed Category
        /// values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string CIFNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Category { get; set; }

        public ClientwisePortfolioHoldingsRequestBody() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class ClientwisePortfolioHoldingsResponse {
        /// <summary>
        /// This response header is a plain class, while the request side uses
        /// PelroRio.Services.Authentication.Header. Changes to one are not reflected in the other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public ClientwisePortfolioHoldingsResponseBody ResponseBody { get; set; }

        public ClientwisePortfolioHoldingsResponse() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class ClientwisePortfolioHoldingsResponseBody {
        /// <summary>
        /// Orders 1 and 2 place the status element before the holdings element in the body.
        /// DataMember and DataMemberAttribute name the same attribute, so the mixed spelling has no
        /// effect.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public OrdResponseStatus OrdResponseDetails { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public DC_ClientWiseHoldings ClientWiseHoldings { get; set; }

        public ClientwisePortfolioHoldingsResponseBody() { }
    }

    /// <summary>
    /// This type has no DataContract attribute, so DataContractSerializer treats it as a plain type
    /// and serializes each public read-write property: Code, Description and Remark.
    /// </summary>
    public class OrdResponseStatus {
        public string Code { get; set; }

        public string Description { get; set; }

        public string Remark { get; set; }

        public OrdResponseStatus() { }
    }

    /// <summary>
    /// This type is also unattributed, so all seven public properties are serialized. ResponseAt is
    /// text, so the timestamp appears in whatever format the producer writes.
    /// </summary>
    public class PelroRioResponseHeaderDTO {
        public string EntityCode { get; set; }

        public string LoginID { get; set; }

        public string SourceSystem { get; set; }

        public string MachineIP { get; set; }

        public string RequestID { get; set; }

        public string ResponseAt { get; set; }

        public string Status { get; set; }

        public PelroRioResponseHeaderDTO() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_ClientWiseHoldings {
        /// <summary>
        /// Client-level totals sit beside the per-portfolio array. Nothing here derives TotalAUM or
        /// TotalPnL from the portfolio rows, so any agreement between the totals and the rows is up
        /// to the producer.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string BaseCurrency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string TotalAUM { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string TotalPnL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CRR { get; set; }

        /// <summary>
        /// Each portfolio entry nests its own AssetDetails array, which gives a three-level tree:
        /// client totals, then portfolios, then asset rows.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public DC_ClientwisePortfolioDetails[] ClientwisePortfolioDetails { get; set; }
        public DC_ClientWiseHoldings() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_ClientwisePortfolioDetails {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string PortfolioName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string FacilityCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string TotalAUM { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string TotalPnL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string InvestmentObjective { get; set; }

        /// <summary>
        /// This array can be null when the producer assigns nothing. The serializer treats an
        /// unassigned array differently from an assigned empty one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public DC_AssetDetailsCategoryWise[] AssetDetails { get; set; }
        public DC_ClientwisePortfolioDetails() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_AssetDetailsCategoryWise {
        /// <summary>
        /// XAxisMember is a plain label string, and no set of allowed values is defined for it
        /// here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string XAxisMember { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Holdings { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UnRealizedPnL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string AssetCode { get; set; }
        public DC_AssetDetailsCategoryWise() { }
    }
    // NC-108977 END

    // NC-137472: START
    [System.Runtime.Serialization.DataContractAttribute]
    public class ClientwisePortfolioHoldingsRequest_LCYE {
        /// <summary>
        /// This type parallels ClientwisePortfolioHoldingsRequest rather than deriving from it.
        /// Changes to one request shape, or to its body, do not carry over to the other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public PelroRio.Services.Authentication.Header PelroRioRequestHeader { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public ClientwisePortfolioHoldingsRequestBody_LCYE RequestBody { get; set; }

        public ClientwisePortfolioHoldingsRequest_LCYE() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class ClientwisePortfolioHoldingsRequestBody_LCYE {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string CIFNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Category { get; set; }

        /// <summary>
        /// Currency and Portfolio are the two criteria this body adds beyond CIFNumber and
        /// Category.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Currency { get; set; }

        /// <summary>
        /// The "%%" default comes from the property initializer, which runs only when the object is
        /// built with new. DataContractSerializer skips constructors, so a deserialized body whose
        /// message omits Portfolio holds null, not "%%".
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Portfolio { get; set; } = "%%";

        public ClientwisePortfolioHoldingsRequestBody_LCYE() { }
    }
    // NC-137472: END

    // NC-108977 START
    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_CashBalances{
        /// <summary>
        /// The same three names, Available, Receivable and Payable, also appear on
        /// ExpandAllExchange_EMSX, but these are separate types with no link between them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Available { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Receivable { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Payable { get; set; }

        public DC_CashBalances() { }
    }
    // NC-108977 END

    // NC-109939_ST START
    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_UDFDefaultValues {
        /// <summary>
        /// All seven default values are held as strings, with no unit or format attached. Without
        /// Order they are written alphabetically, from DayCountConvention to Withholdingtax.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Haircut { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string MarketRevRepoRate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UpfrontSpread { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string DepositTenor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Withholdingtax { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string DayCountConvention { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string SettlementType { get; set; }

        public DC_UDFDefaultValues() { }
    }
    // NC-109939_ST END

    // NC-113344: START
    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_NMDependantFieldsRepo {
        /// <summary>
        /// Under ordinal sorting, these three values are written as BondDayCountConv,
        /// CleanMarketPrice, CouponRate, not in declared order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string BondDayCountConv { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CouponRate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CleanMarketPrice { get; set; }

        public DC_NMDependantFieldsRepo() { }
    }
    // NC-113344: END

    // NC-134114: START
    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_SchemeProduct {
        /// <summary>
        /// This type pairs an alias with a product id, both as strings, and they are written as
        /// ProductId then SchemeAlias.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string SchemeAlias { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string ProductId { get; set; }

        public DC_SchemeProduct() { }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class DC_BondNames {
        /// <summary>
        /// Ordinal sorting writes these members as Currency, Note_Master_ID, Product_Name, so
        /// Product_Name moves from first declared to last written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Product_Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Currency { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Note_Master_ID { get; set; }

        public DC_BondNames() { }
    }
    // NC-134114: END
}
