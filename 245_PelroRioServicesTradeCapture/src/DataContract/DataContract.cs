/*
 * Declares the WCF data contracts that the trade capture service exchanges. They are small lookup
 * records for dealers and books, a product record, a customer-type and product pair, and a wide
 * order record that the Set_Order_XML operations accept. Only members marked DataMember are
 * serialized, and they go out under their property names exactly as spelled. Renaming or recasing
 * a property therefore changes the contract that callers see. Most dates and many amounts travel
 * as strings, so these classes impose no format, and any parsing is left to the code that fills or
 * reads them.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.TradeCapture.DataContract
{
    /// <summary>
    /// One dealer entry, returned in arrays by GetDealerDetails; the lower-case member names are
    /// the serialized names, so changing their case changes the names on the wire.
    /// </summary>
    [DataContract]
    public class DealerDetails
    {
        [DataMember]
        public string dealername { get; set; }

        /// <summary>
        /// As a non-nullable long, an unset id is serialized as 0 rather than left absent, so 0
        /// cannot be told apart from an id that was never filled in.
        /// </summary>
        [DataMember]
        public long dealerid { get; set; }
    }

    /// <summary>
    /// Returned in arrays by Get_Branch_Name; whatever the class name suggests, its members carry a
    /// book name and a long book id.
    /// </summary>
    [DataContract]
    public class BranchDetails
    {
        [DataMember]
        public string BookName { get; set; }

        [DataMember]
        public long BookId { get; set; }
    }

    /// <summary>
    /// Product record returned in arrays by Get_ProductInfo, whose long argument has the same type
    /// as Template_Id here; nullable members may arrive null, so readers must check HasValue before
    /// using the amounts, prices and yields.
    /// </summary>
    [DataContract]
    public class ProductInfo
    {
        [DataMember]
        public string Scheme_Alias { get; set; }

        [DataMember]
        public string Scheme_Name { get; set; }

        [DataMember]
        public string Template_Code { get; set; }

        [DataMember]
        public long Template_Id { get; set; }

        /// <summary>
        /// Nullable long here but a string in OrderXMLParameters, so copying it into an order needs
        /// a conversion that also decides what a null becomes.
        /// </summary>
        [DataMember]
        public Nullable<long> Template_Sr_No { get; set; }

        [DataMember]
        public string Investment_Code { get; set; }

        /// <summary>
        /// Dates in this class are plain strings, so the contract enforces neither a format nor any
        /// order between start, maturity, offer and trade dates.
        /// </summary>
        [DataMember]
        public string start_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Offer_Start_Date { get; set; }

        [DataMember]
        public string Offer_End_Date { get; set; }

        [DataMember]
        public string denomination_Ccy { get; set; }

        [DataMember]
        public string CutOff_Time { get; set; }

        [DataMember]
        public string Note_Issuer_Date_Offset { get; set; }

        [DataMember]
        public string Secret_Key1 { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        /// <summary>
        /// Unlike the launch, investment and tolerance amounts below, this amount is a string, so
        /// arithmetic on it needs parsing first.
        /// </summary>
        [DataMember]
        public string Denomination_Amt { get; set; }

        /// <summary>
        /// A null here means no value was set, which is distinct from 0; code that treats null as 0
        /// would make a missing minimum look like a real one.
        /// </summary>
        [DataMember]
        public Nullable<double> Minimum_Launch_Amt { get; set; }

        [DataMember]
        public Nullable<double> Maximum_Launch_Amt { get; set; }

        [DataMember]
        public Nullable<double> Minimum_Investment_Amount { get; set; }

        /// <summary>
        /// It is named as a count but typed as a nullable double, so whole-number checks must
        /// convert it, for example 3.0 to 3.
        /// </summary>
        [DataMember]
        public Nullable<double> Max_Orders_Per_Product { get; set; }

        [DataMember]
        public Nullable<double> Minimum_Tolerence_Amount { get; set; }

        [DataMember]
        public Nullable<double> Maximum_Tolerence_Amount { get; set; }

        [DataMember]
        public Nullable<double> Trigger_Amount_Warning { get; set; }

        [DataMember]
        public string Soft_Tenor { get; set; }

        [DataMember]
        public string Redemption_Basis { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Strategy_Code { get; set; }

        [DataMember]
        public string GFM_Distributors { get; set; }

        [DataMember]
        public Nullable<double> Customer_Price { get; set; }

        [DataMember]
        public Nullable<double> Customer_Yield { get; set; }
    }

    /// <summary>
    /// Pairs a customer type with a product id for GET_CUSTOMERTYPE_PRODUCT_ID; Product_Id is
    /// nullable, so an entry may carry a type with no product.
    /// </summary>
    [DataContract]
    public class GetCustomerType_ProductID
    {
        [DataMember]
        public string CustomerType { get; set; }

        [DataMember]
        public Nullable<long> Product_Id { get; set; }
    }

    /// <summary>
    /// Input to both order-setting operations; every member is a string except Beneficiary_Book_Id
    /// (int) and RM_Employee_ID (nullable int), so callers convert numbers, dates and flags to text
    /// before sending.
    /// </summary>
    [DataContract]
    public class OrderXMLParameters
    {
        [DataMember]
        public string Note_Master_Id { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Template_Sr_No { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string Nominal_Amount { get; set; }

        [DataMember]
        public string Customer_Price { get; set; }

        [DataMember]
        public string Issuer { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string Customer_Yield { get; set; }

        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Customer_ID { get; set; }

        [DataMember]
        public string Book_Name { get; set; }

        [DataMember]
        public string Note_Type { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// Flags such as this one and Tranche_YN_Flag are strings, so the accepted values are set
        /// by the code that reads them, not by this contract.
        /// </summary>
        [DataMember]
        public string Active_YNFlag { get; set; }

        [DataMember]
        public string RM_Id { get; set; }

        [DataMember]
        public string Branch_Id { get; set; }

        [DataMember]
        public string InputBy { get; set; }

        [DataMember]
        public string InputBy_Id { get; set; }

        [DataMember]
        public string Entity_ID { get; set; }

        [DataMember]
        public string Min_Launch_Amount { get; set; }

        [DataMember]
        public string Max_Launch_Amount { get; set; }

        [DataMember]
        public string Min_Invest_Launch { get; set; }

        [DataMember]
        public string Trigger_Amount { get; set; }

        [DataMember]
        public string Min_Tolerance_Amount { get; set; }

        [DataMember]
        public string PerUnit_Equivalent_Amount { get; set; }

        /// <summary>
        /// Account details come in parallel sets for primary, secondary, principal and payout
        /// accounts, each with a number, a type and an amount, plus a remark further down; the
        /// members are independent, so keeping each set consistent is up to the caller.
        /// </summary>
        [DataMember]
        public string ACNumPrimaryVal { get; set; }

        [DataMember]
        public string PrimAcTypeVal { get; set; }

        [DataMember]
        public string Customer_Type { get; set; }

        [DataMember]
        public string ACNumPrincipal { get; set; }

        [DataMember]
        public string SecondaryAcTypeVal { get; set; }

        [DataMember]
        public string ACNumSecondaryVal { get; set; }

        [DataMember]
        public string SecondaryAmountVal { get; set; }

        [DataMember]
        public string PrincipalAcTypeVal { get; set; }

        [DataMember]
        public string PrincipalAmountVal { get; set; }

        [DataMember]
        public string PayoutAcTypeVal { get; set; }

        [DataMember]
        public string ACNumPayoutVal { get; set; }

        [DataMember]
        public string PrimaryAmountVal { get; set; }

        [DataMember]
        public string PayoutAmountVal { get; set; }

        [DataMember]
        public string Product_Catagory { get; set; }

        [DataMember]
        public string BS_Direction { get; set; }

        [DataMember]
        public string Note_Issuer_Type { get; set; }

        [DataMember]
        public string Note_Product_Rating { get; set; }

        [DataMember]
        public string Soft_Tenor { get; set; }

        [DataMember]
        public string Sutability_Override { get; set; }

        [DataMember]
        public string strUserMode { get; set; }

        [DataMember]
        public string Note_Asset_Class { get; set; }

        [DataMember]
        public string Template_Id { get; set; }

        /// <summary>
        /// This is an int while BranchDetails.BookId is a long, so a book id above 2,147,483,647
        /// does not fit here; when unset it is sent as 0.
        /// </summary>
        [DataMember]
        public int Beneficiary_Book_Id { get; set; }

        [DataMember]
        public string PrimaryAccountRemark { get; set; }

        [DataMember]
        public string SecondaryAccountRemark { get; set; }

        [DataMember]
        public string PayoutAccountRemark { get; set; }

        [DataMember]
        public string PrincipleAccountRemark { get; set; }

        [DataMember]
        public string CustodianAccountNo { get; set; }

        [DataMember]
        public string PrimarySourceOfFund { get; set; }

        [DataMember]
        public string SecondarySourceOfFund { get; set; }

        /// <summary>
        /// Null when no employee id is set; RM_Id separately carries an id as a string.
        /// </summary>
        [DataMember]
        public Nullable<int> RM_Employee_ID { get; set; }

        [DataMember]
        public string StartDate { get; set; }

        [DataMember]
        public string FixingDate { get; set; }

        [DataMember]
        public string Beneficiary_Party { get; set; }

        [DataMember]
        public string Tranche_YN_Flag { get; set; }

        [DataMember]
        public string Deal_Closed_By { get; set; }

        [DataMember]
        public string Order_Source { get; set; }

        [DataMember]
        public string Internal_Counterparty { get; set; }

        [DataMember]
        public string Gurrantor { get; set; }

        [DataMember]
        public string RefferalRM { get; set; }

        [DataMember]
        public string RefferalRMId { get; set; }

        [DataMember]
        public string Cert_Amt { get; set; }

        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string Asset { get; set; }

        [DataMember]
        public string SolveCertificateBy { get; set; }

        [DataMember]
        public string NoOfCertificates { get; set; }

        [DataMember]
        public string NA_Payout_SourceOfFund { get; set; }

        [DataMember]
        public string NA_Principal_SourceOfFund { get; set; }

        [DataMember]
        public string Misc6 { get; set; }

        [DataMember]
        public string Current_Notional { get; set; }

        [DataMember]
        public string Lead_Generator_Branch_Id { get; set; }
    }
}
