/*
 * Declares the data shapes exchanged by a bonds order API. They are a flat new-order record,
 * request envelopes, response envelopes and a process-status enum. Each request envelope pairs a
 * shared request header with a search, account, portfolio, fill or assign payload. Each response
 * envelope pairs a response header with a list of items and response details. Apart from one
 * constructor there is no logic: callers fill the objects and a serializer writes them. With
 * DataContractSerializer, a DataContract class is ordered by DataMember Order and then by name,
 * while a class without it is written as all public properties ordered by name, ignoring
 * DataMember.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    /// <summary>
    /// Flat order record whose 69 Order values are all distinct, so the wire order follows the
    /// declaration order exactly. Every value, including prices, yields, dates and yes/no flags, is
    /// a string, so nothing here checks or parses formats. Whatever fills the record decides the
    /// text. Inserting a member means choosing an Order value relative to the existing ones;
    /// reusing a number falls back to name order within that number.
    /// </summary>
    [DataContract]
    public class PelroRio_Bonds_New_Order
    {
        [DataMember(Order = 1)]
        public string ExternalOrderID { get; set; }
        [DataMember(Order = 2)]
        public string NoteMasterID { get; set; }
        [DataMember(Order = 3)]
        public string TradeDate { get; set; }
        [DataMember(Order = 4)]
        public string SettlementType { get; set; }
        [DataMember(Order = 5)]
        public string SettlementDate { get; set; }
        [DataMember(Order = 6)]
        public string ISIN { get; set; }
        [DataMember(Order = 7)]
        public string BBGID { get; set; }
        [DataMember(Order = 8)]
        public string CustomerBS { get; set; }
        [DataMember(Order = 9)]
        public string Nominal { get; set; }
        [DataMember(Order = 10)]
        public string Units { get; set; }
        [DataMember(Order = 11)]
        public string QuantityType { get; set; }
        [DataMember(Order = 12)]
        public string OrderType { get; set; }
        [DataMember(Order = 13)]
        public string PriceType { get; set; }
        [DataMember(Order = 14)]
        public string CustomerLimitPrice { get; set; }
        [DataMember(Order = 15)]
        public string Currency { get; set; }
        [DataMember(Order = 16)]
        public string TimeInForce { get; set; }
        [DataMember(Order = 17)]
        public string ExpireDate { get; set; }
        [DataMember(Order = 18)]
        public string OrderSpread { get; set; }
        [DataMember(Order = 19)]
        public string ClientDirtyPrice { get; set; }
        [DataMember(Order = 20)]
        public string ClientCleanPrice { get; set; }
        [DataMember(Order = 21)]
        public string MarketCleanPrice { get; set; }
        [DataMember(Order = 22)]
        public string AccruedInterest { get; set; }
        [DataMember(Order = 23)]
        public string SpreadOutOfRange { get; set; }
        [DataMember(Order = 24)]
        public string YTC { get; set; }
        [DataMember(Order = 25)]
        public string YTP { get; set; }
        [DataMember(Order = 26)]
        public string YTConv { get; set; }
        [DataMember(Order = 27)]
        public string YTM { get; set; }
        [DataMember(Order = 28)]
        public string IndicativeYieldType { get; set; }
        [DataMember(Order = 29)]
        public string Benchmark { get; set; }
        [DataMember(Order = 30)]
        public string BankYieldLimit { get; set; }
        [DataMember(Order = 31)]
        public string ReofferPrice { get; set; }
        [DataMember(Order = 32)]
        public string MinIssueSize { get; set; }
        [DataMember(Order = 33)]
        public string UHNW { get; set; }
        [DataMember(Order = 34)]
        public string PrimaryBondOrderYN { get; set; }
        [DataMember(Order = 35)]
        public string BankPnL { get; set; }
        [DataMember(Order = 36)]
        public string Remark { get; set; }
        [DataMember(Order = 37)]
        public string MarketDirtyPrice { get; set; }
        [DataMember(Order = 38)]
        public string DaysAccrued { get; set; }
        [DataMember(Order = 39)]
        public string CreatedAt { get; set; }
        [DataMember(Order = 40)]
        public string PlaceBackdatedYN { get; set; }
        [DataMember(Order = 41)]
        public string RM_Name { get; set; }
        [DataMember(Order = 42)]
        public string CIF { get; set; }
        [DataMember(Order = 43)]
        public string Portfolio { get; set; }
        [DataMember(Order = 44)]
        public string CashSettlAccNo { get; set; }
        [DataMember(Order = 45)]
        public string RM_Referral_Id { get; set; }
        [DataMember(Order = 46)]
        public string RM_Referral_Name { get; set; }
        [DataMember(Order = 47)]
        public string SourcingID { get; set; }
        [DataMember(Order = 48)]
        public string SourcingName { get; set; }
        [DataMember(Order = 49)]
        public string ClosingName { get; set; }
        [DataMember(Order = 50)]
        public string ClosingID { get; set; }
        [DataMember(Order = 51)]
        public string RelID { get; set; }
        [DataMember(Order = 52)]
        public string DebtSecAccount { get; set; }
        [DataMember(Order = 53)]
        public string ISAccountNo { get; set; }
        [DataMember(Order = 54)]
        public string FX_Rate { get; set; }
        [DataMember(Order = 55)]
        public string Settlement_Amt { get; set; }
        [DataMember(Order = 56)]
        public string Total_Proceeds { get; set; }
        [DataMember(Order = 57)]
        public string Fund_Type { get; set; }
        [DataMember(Order = 58)]
        public string Order_Category { get; set; }
        [DataMember(Order = 59)]
        public string ExternalInstrumentID { get; set; }
        [DataMember(Order = 60)]
        public string CustPrice { get; set; }
        [DataMember(Order = 61)]
        public string LimitMarketPrice { get; set; }
        [DataMember(Order = 62)]
        public string MarketPrice { get; set; }
        [DataMember(Order = 63)]
        public string Channel { get; set; }
        [DataMember(Order = 64)]
        public string Location { get; set; }
        [DataMember(Order = 65)]
        public string Holiday_YN { get; set; }
        [DataMember(Order = 66)]
        public string Cut_Off_Time_YN { get; set; }
        [DataMember(Order = 67)]
        public string convexity { get; set; }
        [DataMember(Order = 68)]
        public string modifiedDuration { get; set; }
        [DataMember(Order = 69)]
        public string Cust_Tax_Amt { get; set; }
    }

    /// <summary>
    /// Response wrapper holding a single details object, which is serialized as member
    /// objResponseDetails.
    /// </summary>
    [DataContract]
    public class Order_Save_Res_DTO
    {
        /// <summary>
        /// Gives code that builds a response with new a details object to fill in straight away.
        /// DataContractSerializer does not run constructors when it deserializes. A received
        /// instance therefore gets objResponseDetails only from the incoming data, and it is null
        /// when the element is absent.
        /// </summary>
        public Order_Save_Res_DTO()
        {
            objResponseDetails = new Order_Save_Response_Details();
        }

        [DataMember(Order = 1)]
        public Order_Save_Response_Details objResponseDetails { get; set; }
    }


    /// <summary>
    /// CustomerId is a long here, while the other request types carry customer IDs as strings.
    /// Callers that copy between them must convert.
    /// </summary>
    [DataContract]
    public class SSIRequestDTO
    {
        [DataMember(Order = 1)]
        public long CustomerId { get; set; }
        [DataMember(Order = 2)]
        public string DebitCurrency { get; set; }
        [DataMember(Order = 3)]
        public string CreditCurrency { get; set; }
        [DataMember(Order = 4)]
        public string ProductCode { get; set; }
    }
    /// <summary>
    /// Request envelope: the header goes first (Order 1) and the RM search payload second. The
    /// customer, CSS account, portfolio and fill envelopes below follow the same two-part pattern.
    /// </summary>
    [DataContract]
    public class FinIQRMSearchRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public RMRequestDTO RMSearchRequest { get; set; }
    }
    [DataContract]
    public class RMRequestDTO
    {
        [DataMember(Order = 1)]
        public string LoginID { get; set; }
        [DataMember(Order = 2)]
        public string RM_name { get; set; }
    }
    [DataContract]
    public class PelroRioCustSearchRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public CustRequestDTO CustSearchRequest { get; set; }
    }
    [DataContract]
    public class CustRequestDTO
    {
        [DataMember(Order = 1)]
        public string LoginID { get; set; }
        [DataMember(Order = 2)]
        public string Customer_name { get; set; }
    }
    [DataContract]
    public class FinIQCSSAccountRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public CSSAccRequestDTO CSSAccRequest { get; set; }
    }
    [DataContract]
    public class CSSAccRequestDTO
    {
        [DataMember(Order = 1)]
        public string Portfolio { get; set; }
        [DataMember(Order = 2)]
        public string CustomerID { get; set; }
        [DataMember(Order = 3)]
        public string Currency { get; set; }
    }
    [DataContract]
    public class PelroRioPortfolioRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public PortfolioRequestDTO PortfolioRequest { get; set; }
    }

    [DataContract]
    public class PortfolioRequestDTO
    {
        [DataMember(Order = 1)]
        public string CustomerID { get; set; }
        [DataMember(Order = 2)]
        public string Currency { get; set; }
    }
    [DataContract]
    public class FillAtSamePriceDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public FillAtSamePriceRequestDTO FillRequest { get; set; }
    }

    /// <summary>
    /// BrokerCode and SettlementDate share Order 4, and ties are broken by name. The wire order is
    /// therefore OrderID, Nominal, Price, BrokerCode, SettlementDate.
    /// </summary>
    [DataContract]
    public class FillAtSamePriceRequestDTO
    {
        [DataMember(Order = 1)]
        public string OrderID { get; set; }
        [DataMember(Order = 2)]
        public string Nominal { get; set; }
        [DataMember(Order = 3)]
        public string Price { get; set; }
        [DataMember(Order = 4)]
        public string SettlementDate { get; set; }
        [DataMember(Order = 4)]
        public string BrokerCode { get; set; }
    }

    /// <summary>
    /// No DataContract here, so both properties are written in name order: AssignRequestDetails
    /// before PelroRioRequestHeader. The Order values play no part.
    /// </summary>
    public class PelroRioAssignRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public AssignRequest AssignRequestDetails { get; set; }
    }

    /// <summary>
    /// Plain class whose only property, OrderID, is always written whether or not DataMember is
    /// present.
    /// </summary>
    public class AssignRequest
    {

        [DataMember(Order = 1)]
        public string OrderID { get; set; }
    }




    /// <summary>
    /// Four members share Order 4 and are sorted by name within it. The full sequence is
    /// SICurrency, AccountNo, AccountName, AccountType, Product, SIDefault, TransactionType.
    /// </summary>
    [DataContract]
    public class SSIResponseDTO
    {
        [DataMember(Order = 1)]
        public string SICurrency { get; set; }
        [DataMember(Order = 2)]
        public string AccountNo { get; set; }
        [DataMember(Order = 3)]
        public string AccountName { get; set; }
        [DataMember(Order = 4)]
        public string AccountType { get; set; }
        [DataMember(Order = 4)]
        public string SIDefault { get; set; }
        [DataMember(Order = 4)]
        public string Product { get; set; }
        [DataMember(Order = 4)]
        public string TransactionType { get; set; }
    }

    /// <summary>
    /// This class has no DataContract, so the Order values on its members are ignored. The members
    /// are written by name: RMSearchResponse, then PelroRioResponseHeader.
    /// </summary>
    public class FinIQRMSearchResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public ListRMSearch RMSearchResponse { get; set; }
    }
    /// <summary>
    /// Without DataContract, items is serialized even though it has no DataMember, and both
    /// properties are ordered by name. A null items array is written as a null element, not as an
    /// empty list. ListCustSearch, ListCSSAcc and ListPortfolioSearch follow the same pattern.
    /// </summary>
    public class ListRMSearch
    {
        public FindRM[] items { get; set; }
        [DataMember(Order = 1)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
    }
    /// <summary>
    /// Plain class, so both properties are written by name: RM_ID, then RM_Name.
    /// </summary>
    public class FindRM
    {
        [DataMember(Order = 1)]
        public string RM_ID { get; set; }
        [DataMember(Order = 2)]
        public string RM_Name { get; set; }
    }

    /// <summary>
    /// Here too there is no DataContract, so alphabetical order puts CustSearchResponse before
    /// PelroRioResponseHeader.
    /// </summary>
    public class PelroRioCustSearchResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public ListCustSearch CustSearchResponse { get; set; }
    }
    public class ListCustSearch
    {
        public FindCustomer[] items { get; set; }
        [DataMember(Order = 1)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
    }
    /// <summary>
    /// Name order puts AH_CIF_No first, ahead of CustomerID and CustomerName, whatever the Order
    /// values say.
    /// </summary>
    public class FindCustomer
    {
        [DataMember(Order = 1)]
        public string CustomerID { get; set; }
        [DataMember(Order = 2)]
        public string CustomerName { get; set; }
        [DataMember(Order = 3)]
        public string AH_CIF_No { get; set; }
    }

    /// <summary>
    /// Like the other response envelopes without DataContract, CSSAccResponse is written before
    /// PelroRioResponseHeader by name order.
    /// </summary>
    public class FinIQCSSAccountResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public ListCSSAcc CSSAccResponse { get; set; }
    }
    public class ListCSSAcc
    {
        public CSSAccDetails[] items { get; set; }
        [DataMember(Order = 1)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
    }
    /// <summary>
    /// Name order here happens to match the declared Order values: AccountNo, SICurrency,
    /// SIDefault.
    /// </summary>
    public class CSSAccDetails
    {
        [DataMember(Order =1)]
        public string AccountNo { get; set; }
        [DataMember(Order = 2)]
        public string SICurrency { get; set; }
        [DataMember(Order = 3)]
        public string SIDefault { get; set; }
    }

    /// <summary>
    /// PortfolioSearchResponse is written before PelroRioResponseHeader, because plain types are
    /// ordered by name.
    /// </summary>
    public class PelroRioPortfolioResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public ListPortfolioSearch PortfolioSearchResponse { get; set; }
    }

    public class ListPortfolioSearch
    {
        public PelroRio_Cust_Portfolio[] items { get; set; }
        [DataMember(Order = 1)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
    }
    /// <summary>
    /// No DataContract, so the bare DataMember attributes have no effect. Name order gives
    /// InstructionID, Portfolio, portfolioname.
    /// </summary>
    public class PelroRio_Cust_Portfolio
    {
        [DataMember]
        public string Portfolio { get; set; }
        [DataMember]
        public string InstructionID { get; set; }
        [DataMember]
        public string portfolioname { get; set; }
    }

    /// <summary>
    /// A DataContract class, so the Order values apply: the response header is written before
    /// FillOrder.
    /// </summary>
    [DataContract]
    public class FillAtSamePriceResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public FillAtSamePriceResDTO FillOrder { get; set; }
    }

    /// <summary>
    /// Neither member sets an Order, so both sort by name: RemarkInfo, then ResponseDetails.
    /// </summary>
    [DataContract]
    public class FillAtSamePriceResDTO
    {
        [DataMember]
        public ResponseDetailsDTO ResponseDetails { get; set; }
        [DataMember]
        public FillDetails RemarkInfo { get; set; }
    }

    /// <summary>
    /// Carries one free-text message inside a fill response, reached through
    /// FillAtSamePriceResDTO.RemarkInfo.
    /// </summary>
    [DataContract]
    public class FillDetails
    {
        [DataMember]
        public string Message { get; set; }
    }

    /// <summary>
    /// AssignResponseDetails is written before PelroRioResponseHeader, because this class has no
    /// DataContract.
    /// </summary>
    public class PelroRioAssignResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public AssignResponse AssignResponseDetails { get; set; }
    }

    /// <summary>
    /// Plain class with a single ResponseDetails property, which is always written.
    /// </summary>
    public class AssignResponse
    {
        [DataMember(Order = 1)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
    }


    /// <summary>
    /// Values are 1, 2 and 4, so default(PelroRioProcessStatus), which is 0, matches no member.
    /// DataContractSerializer writes enum members by name and rejects a value that is not a listed
    /// member, so a field of this type must be set before serialization. No Flags attribute is
    /// present, so combined values such as 3 are not listed members either.
    /// </summary>
    [DataContract]
    public enum PelroRioProcessStatus
    {
        [EnumMember]
        Succeed = 1,
        [EnumMember]
        Failed = 2,
        [EnumMember]
        None = 4
    }
}
