/*
 * Declares the data contracts a service exchanges for collateral and template mapping records.
 * There is a wide MappingData row of text columns, a narrower FieldsMappingColumn that mirrors its
 * first block but with two integer IDs, and small shapes for schemes, products, templates and a
 * collateral-exposure flag. None of the types holds logic: DataContractSerializer turns each
 * public property marked DataMember into an XML element named after the property and writes the
 * elements in ascending Order. Because element names, types and order make up the wire format,
 * renaming, retyping or renumbering a member changes what clients must send and receive.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Service.UCPCollateralService.DataContract
{
    /// <summary>
    /// Has no members and no DataContract attribute. Without the attribute, DataContractSerializer
    /// falls back to serializing all public read-write members in alphabetical order, so properties
    /// added here would get no explicit Order unless the attribute pair is added as in the classes
    /// below.
    /// </summary>
    public class DC_UCPCollateral
    {
    }

    /// <summary>
    /// One flat record in which every column, including amounts, rates, dates and IDs, is a string.
    /// The contract therefore does no parsing or range checking: a value such as "1,000.50" passes
    /// through exactly as the sender wrote it. A column absent from the message deserializes as
    /// null rather than failing, since no member sets IsRequired.
    /// </summary>
    [DataContract]
    public class MappingData
    {
        /// <summary>
        /// Orders run without gaps from 1 here to 146 at CHECK, and the serializer writes elements
        /// in that sequence. A receiver built against a different sequence skips out-of-place
        /// elements and leaves those properties null, so new members go at the end with Order 147
        /// and up.
        /// </summary>
        [DataMember(Order = 1)]
        public string UEM_ID { get; set; }
        /// <summary>
        /// Carried as text here but as Int32 in FieldsMappingColumn, so moving a value between the
        /// two needs parsing. For example "42" becomes 42, while null, empty or non-numeric text
        /// has no Int32 form.
        /// </summary>
        [DataMember(Order = 2)]
        public string UEM_Template_ID { get; set; }
        [DataMember(Order = 3)]
        public string UEM_Scheme { get; set; }
        [DataMember(Order = 4)]
        public string UEM_Template { get; set; }
        [DataMember(Order = 5)]
        public string UEM_Sub_Template_ID { get; set; }
        [DataMember(Order = 6)]
        public string UEM_Product { get; set; }
        [DataMember(Order = 7)]
        public string UEM_Link_No { get; set; }
        [DataMember(Order = 8)]
        public string UEM_Deal_ID { get; set; }
        [DataMember(Order = 9)]
        public string AccNo { get; set; }
        [DataMember(Order = 10)]
        public string Customer_ID { get; set; }
        [DataMember(Order = 11)]
        public string SysCode { get; set; }
        [DataMember(Order = 12)]
        public string Type { get; set; }
        [DataMember(Order = 13)]
        public string Master_id { get; set; }
        [DataMember(Order = 14)]
        public string Code { get; set; }
        [DataMember(Order = 15)]
        public string Reference { get; set; }
        [DataMember(Order = 16)]
        public string Currency { get; set; }
        /// <summary>
        /// Amount, ExchRate and HKDEqvAmt are independent strings. Nothing here derives one from
        /// the others, so whoever builds the record has to keep the three consistent.
        /// </summary>
        [DataMember(Order = 17)]
        public string Amount { get; set; }
        [DataMember(Order = 18)]
        public string Desc { get; set; }
        [DataMember(Order = 19)]
        public string ExchRate { get; set; }
        [DataMember(Order = 20)]
        public string HKDEqvAmt { get; set; }
        [DataMember(Order = 21)]
        public string Facility_Type { get; set; }
        [DataMember(Order = 22)]
        public string LiquidYN { get; set; }
        [DataMember(Order = 23)]
        public string Package_Number { get; set; }
        /// <summary>
        /// Date1 to Date4, Num1 to Num10 and Char1 to Char10 are generic slots whose meaning the
        /// contract does not fix. The Num values are still strings, so their formatting is
        /// preserved but not validated as numeric.
        /// </summary>
        [DataMember(Order = 24)]
        public string Date1 { get; set; }
        [DataMember(Order = 25)]
        public string Date2 { get; set; }
        [DataMember(Order = 26)]
        public string Date3 { get; set; }
        [DataMember(Order = 27)]
        public string Date4 { get; set; }
        [DataMember(Order = 28)]
        public string Num1 { get; set; }
        [DataMember(Order = 29)]
        public string Num2 { get; set; }
        [DataMember(Order = 30)]
        public string Num3 { get; set; }
        [DataMember(Order = 31)]
        public string Num4 { get; set; }
        [DataMember(Order = 32)]
        public string Num5 { get; set; }
        [DataMember(Order = 33)]
        public string Num6 { get; set; }
        [DataMember(Order = 34)]
        public string Num7 { get; set; }
        [DataMember(Order = 35)]
        public string Num8 { get; set; }
        [DataMember(Order = 36)]
        public string Num9 { get; set; }
        [DataMember(Order = 37)]
        public string Num10 { get; set; }
        [DataMember(Order = 38)]
        public string Char1 { get; set; }
        [DataMember(Order = 39)]
        public string Char2 { get; set; }
        [DataMember(Order = 40)]
        public string Char3 { get; set; }
        [DataMember(Order = 41)]
        public string Char4 { get; set; }
        [DataMember(Order = 42)]
        public string Char5 { get; set; }
        [DataMember(Order = 43)]
        public string Char6 { get; set; }
        [DataMember(Order = 44)]
        public string Char7 { get; set; }
        [DataMember(Order = 45)]
        public string Char8 { get; set; }
        [DataMember(Order = 46)]
        public string Char9 { get; set; }
        [DataMember(Order = 47)]
        public string Char10 { get; set; }
        /// <summary>
        /// The EXP members from Order 48 to 65 share names and Orders with FieldsMappingColumn, so
        /// both types write these elements identically and in the same sequence.
        /// </summary>
        [DataMember(Order = 48)]
        public string EXP_IM { get; set; }
        [DataMember(Order = 49)]
        public string EXP_MM { get; set; }
        [DataMember(Order = 50)]
        public string EXP_CM { get; set; }
        [DataMember(Order = 51)]
        public string EXP_Initial_FCY { get; set; }
        [DataMember(Order = 52)]
        public string EXP_Initial_HKD { get; set; }
        [DataMember(Order = 53)]
        public string EXP_Maintenance_FCY { get; set; }
        [DataMember(Order = 54)]
        public string EXP_Maintenance_HKD { get; set; }
        [DataMember(Order = 55)]
        public string EXP_Close_FCY { get; set; }
        [DataMember(Order = 56)]
        public string EXP_Close_HKD { get; set; }
        [DataMember(Order = 57)]
        public string EXP_RemainingTenor { get; set; }
        [DataMember(Order = 58)]
        public string EXP_RemainingNotional { get; set; }
        [DataMember(Order = 59)]
        public string EXP_MTMCurrency { get; set; }
        [DataMember(Order = 60)]
        public string EXP_MTMAmount { get; set; }
        [DataMember(Order = 61)]
        public string EXP_MTMRevaluationTime { get; set; }
        [DataMember(Order = 62)]
        public string EXP_ProductIdentifier { get; set; }
        /// <summary>
        /// Sits at Order 63 between EXP members. Its Order, not its prefix, decides where it
        /// appears in the XML.
        /// </summary>
        [DataMember(Order = 63)]
        public string COL_SSIAccountNo { get; set; }
        [DataMember(Order = 64)]
        public string EXP_ExternalRef1 { get; set; }
        [DataMember(Order = 65)]
        public string EXP_ExternalRef2 { get; set; }
        /// <summary>
        /// From Order 66 onward the members have no counterpart in FieldsMappingColumn, which ends
        /// at 65, so only MappingData carries them.
        /// </summary>
        [DataMember(Order = 66)]
        public string Template_Id { get; set; }
        [DataMember(Order = 67)]
        public string Template_Code { get; set; }
        [DataMember(Order = 68)]
        public string Template_Name { get; set; }
        [DataMember(Order = 69)]
        public string Template_Prefix { get; set; }
        [DataMember(Order = 70)]
        public string HedgingType { get; set; }
        [DataMember(Order = 71)]
        public string Beneficiary { get; set; }
        /// <summary>
        /// Orders 72 to 75 stay contiguous. Position follows the Order value and not the numeral in
        /// the member name.
        /// </summary>
        [DataMember(Order = 72)]
        public string Misc1 { get; set; }
        [DataMember(Order = 73)]
        public string Misc2 { get; set; }
        [DataMember(Order = 74)]
        public string Misc4 { get; set; }
        [DataMember(Order = 75)]
        public string Misc5 { get; set; }
        /// <summary>
        /// Created_At and Acknowledge_At are strings, so timestamps keep whatever format and offset
        /// the sender used. Comparing or sorting them needs parsing first.
        /// </summary>
        [DataMember(Order = 76)]
        public string Created_By { get; set; }
        [DataMember(Order = 77)]
        public string Created_At { get; set; }
        [DataMember(Order = 78)]
        public string Acknowledge_By { get; set; }
        [DataMember(Order = 79)]
        public string Acknowledge_At { get; set; }
        [DataMember(Order = 80)]
        public string Display_YN { get; set; }
        [DataMember(Order = 81)]
        public string Template_Longname { get; set; }
        [DataMember(Order = 82)]
        public string UCP_CollaterExposure { get; set; }
        [DataMember(Order = 83)]
        public string UCP_CollaterExposureType { get; set; }
        [DataMember(Order = 84)]
        public string NP_Prefix { get; set; }
        [DataMember(Order = 85)]
        public string Visual { get; set; }
        [DataMember(Order = 86)]
        public string TM_Scheme_Code { get; set; }
        [DataMember(Order = 87)]
        public string Template_Asset_Class { get; set; }
        [DataMember(Order = 88)]
        public string Product_Display_Name { get; set; }
        /// <summary>
        /// Treated as opaque text. The serializer escapes XML-special characters such as &lt; on
        /// writing and restores them on reading, but it neither checks nor alters the content
        /// otherwise.
        /// </summary>
        [DataMember(Order = 89)]
        public string Payoff_SQL { get; set; }
        [DataMember(Order = 90)]
        public string Payoff_SQL2 { get; set; }
        [DataMember(Order = 91)]
        public string Pricelist_YN { get; set; }
        [DataMember(Order = 92)]
        public string Alternate_Remark { get; set; }
        [DataMember(Order = 93)]
        public string Account_No { get; set; }
        [DataMember(Order = 94)]
        public string Alternate_Remark1 { get; set; }
        [DataMember(Order = 95)]
        public string Alternate_Remark2 { get; set; }
        [DataMember(Order = 96)]
        public string Alternate_Remark3 { get; set; }
        [DataMember(Order = 97)]
        public string Alternate_Remark4 { get; set; }
        [DataMember(Order = 98)]
        public string Alternate_Remark5 { get; set; }
        [DataMember(Order = 99)]
        public string Alternate_Remark6 { get; set; }
        [DataMember(Order = 100)]
        public string Call_CoreBankYN { get; set; }
        [DataMember(Order = 101)]
        public string Client_only { get; set; }
        [DataMember(Order = 102)]
        public string ClientBuy { get; set; }
        [DataMember(Order = 103)]
        public string ClientLeg { get; set; }
        [DataMember(Order = 104)]
        public string ClientSell { get; set; }
        [DataMember(Order = 105)]
        public string CloseoutPriority { get; set; }
        [DataMember(Order = 106)]
        public string Control_type { get; set; }
        [DataMember(Order = 107)]
        public string FX_YN { get; set; }
        [DataMember(Order = 108)]
        public string Hold_Fund_Share { get; set; }
        [DataMember(Order = 109)]
        public string Layout_Size { get; set; }
        [DataMember(Order = 110)]
        public string Layout_Style { get; set; }
        /// <summary>
        /// XML element names are case-sensitive, so incoming XML must spell this element exactly
        /// layoutSequence for it to bind; a different casing is skipped and the property stays
        /// null.
        /// </summary>
        [DataMember(Order = 111)]
        public string layoutSequence { get; set; }
        [DataMember(Order = 112)]
        public string Lot_Size_Display_String { get; set; }
        [DataMember(Order = 113)]
        public string MarketBuy { get; set; }
        [DataMember(Order = 114)]
        public string MarketLeg { get; set; }
        [DataMember(Order = 115)]
        public string MarketSell { get; set; }
        [DataMember(Order = 116)]
        public string Price_Yield_Calc_YN { get; set; }
        [DataMember(Order = 117)]
        public string Product_Catalogue_YN { get; set; }
        [DataMember(Order = 118)]
        public string Product_FinderYN { get; set; }
        [DataMember(Order = 119)]
        public string RELN_YN { get; set; }
        [DataMember(Order = 120)]
        public string SaveChild_YN { get; set; }
        [DataMember(Order = 121)]
        public string Scheme_For_Docgen_Only { get; set; }
        [DataMember(Order = 122)]
        public string Series_No_Prefix { get; set; }
        [DataMember(Order = 123)]
        public string Settlement_Bank { get; set; }
        [DataMember(Order = 124)]
        public string ShowClientGrid { get; set; }
        [DataMember(Order = 125)]
        public string TM_HedgingPointShift { get; set; }
        /// <summary>
        /// UCP_DbName, UCP_Schema and UCP_TableName are plain strings. The contract does no length
        /// or character checks on them.
        /// </summary>
        [DataMember(Order = 126)]
        public string UCP_DbName { get; set; }
        [DataMember(Order = 127)]
        public string UCP_Schema { get; set; }
        [DataMember(Order = 128)]
        public string UCP_TableName { get; set; }
        [DataMember(Order = 129)]
        public string UCP_To_Docgen_EXE { get; set; }
        [DataMember(Order = 130)]
        public string Buying_denomination { get; set; }
        [DataMember(Order = 131)]
        public string Selling_denomination { get; set; }
        [DataMember(Order = 132)]
        public string What_If_Prefix { get; set; }
        [DataMember(Order = 133)]
        public string IsDocGenConfoWithTermsheet { get; set; }
        [DataMember(Order = 134)]
        public string Template_Mapping { get; set; }
        [DataMember(Order = 135)]
        public string FixingCurrency { get; set; }
        [DataMember(Order = 136)]
        public string IntermediateCurrency { get; set; }
        [DataMember(Order = 137)]
        public string SettlementCurrency { get; set; }
        [DataMember(Order = 138)]
        public string Basket_Size { get; set; }
        /// <summary>
        /// WFLURL and PRDURL are strings rather than Uri, so the contract accepts any text,
        /// including malformed or relative addresses.
        /// </summary>
        [DataMember(Order = 139)]
        public string WFLURL { get; set; }
        [DataMember(Order = 140)]
        public string PRDURL { get; set; }
        [DataMember(Order = 141)]
        public string Rule_Engine_Indicator { get; set; }
        [DataMember(Order = 142)]
        public string TM_HideMarketLeg { get; set; }
        [DataMember(Order = 143)]
        public string DealEntryControlSequence { get; set; }
        [DataMember(Order = 144)]
        public string DealEntryControlsVisibility { get; set; }
        [DataMember(Order = 145)]
        public string Max_Client_Legs { get; set; }
        /// <summary>
        /// Closes the sequence at Order 146, which matches the 146 members of the class.
        /// </summary>
        [DataMember(Order = 146)]
        public string CHECK { get; set; }

    }
    /// <summary>
    /// Wraps a single text flag. The contract interprets no value, and a missing element leaves it
    /// null.
    /// </summary>
    [DataContract]
    public class CollateralExposure
    {
        [DataMember(Order = 1)]
        public String isCollateralExposure { get; set; }
    }
    /// <summary>
    /// Minimal product pair. The same two names appear in SchemeData at Orders 4 and 5. Order is
    /// relative within each type, so the differing numbers only affect position inside each
    /// element.
    /// </summary>
    [DataContract]
    public  class ProductClassData
    {
        [DataMember(Order = 1)]
        public String Product_Name { get; set; }
        [DataMember(Order = 2)]
        public String Product_Id { get; set; }
    }

    /// <summary>
    /// Scheme identity comes first at Orders 1 to 3, then the product pair, then PC_Misc1 last at
    /// Order 6.
    /// </summary>
    [DataContract]
    public class SchemeData
    {
        [DataMember(Order = 1)]
        public String Scheme_Code { get; set; }
        [DataMember(Order = 2)]
        public String Scheme_Alias { get; set; }
        [DataMember(Order = 3)]
        public String Scheme_Name { get; set; }
        [DataMember(Order = 4)]
        public String Product_Name { get; set; }
        [DataMember(Order = 5)]
        public String Product_Id { get; set; }
        [DataMember(Order = 6)]
        public String PC_Misc1 { get; set; }

    }
    /// <summary>
    /// Template_Id, Template_Code and Template_Name reuse MappingData names from Orders 66 to 68
    /// but occupy Orders 1 to 3 here, with AppUserName added. All four are text.
    /// </summary>
    [DataContract]
    public class TemplateData
    {
        [DataMember(Order = 1)]
        public String Template_Id { get; set; }
        [DataMember(Order = 2)]
        public String Template_Code { get; set; }
        [DataMember(Order = 3)]
        public String Template_Name { get; set; }
        [DataMember(Order = 4)]
        public String AppUserName { get; set; }
    }


    /// <summary>
    /// Mirrors MappingData Orders 2 to 65 under the same names but has no UEM_ID member, so it
    /// starts at Order 2. Because Order only ranks members, the absent 1 leaves the element
    /// sequence unchanged.
    /// </summary>
    [DataContract]
    public class FieldsMappingColumn
    {
        /// <summary>
        /// Int32 rather than string, so the element must hold an integer and non-numeric content
        /// makes deserialization throw. An absent element leaves 0, which cannot be told apart from
        /// a real ID of 0.
        /// </summary>
        [DataMember(Order = 2)]
        public Int32 UEM_Template_ID { get; set; }
        [DataMember(Order = 3)]
        public String UEM_Scheme { get; set; }
        [DataMember(Order = 4)]
        public String UEM_Template { get; set; }
        /// <summary>
        /// Also Int32, with the same behaviour: text such as "3" binds as 3, while empty content
        /// throws.
        /// </summary>
        [DataMember(Order = 5)]
        public Int32 UEM_Sub_Template_ID { get; set; }
        [DataMember(Order = 6)]
        public String UEM_Product { get; set; }
        [DataMember(Order = 7)]
        public String UEM_Link_No { get; set; }
        [DataMember(Order = 8)]
        public String UEM_Deal_ID { get; set; }
        [DataMember(Order = 9)]
        public String AccNo { get; set; }
        [DataMember(Order = 10)]
        public String Customer_ID { get; set; }
        [DataMember(Order = 11)]
        public String SysCode { get; set; }
        [DataMember(Order = 12)]
        public String Type { get; set; }
        [DataMember(Order = 13)]
        public String Master_id { get; set; }
        [DataMember(Order = 14)]
        public String Code { get; set; }
        [DataMember(Order = 15)]
        public String Reference { get; set; }
        [DataMember(Order = 16)]
        public String Currency { get; set; }
        /// <summary>
        /// Still text here. Only the two template ID members differ in type from MappingData.
        /// </summary>
        [DataMember(Order = 17)]
        public String Amount { get; set; }
        [DataMember(Order = 18)]
        public String Desc { get; set; }
        [DataMember(Order = 19)]
        public String ExchRate { get; set; }
        [DataMember(Order = 20)]
        public String HKDEqvAmt { get; set; }
        [DataMember(Order = 21)]
        public String Facility_Type { get; set; }
        [DataMember(Order = 22)]
        public String LiquidYN { get; set; }
        [DataMember(Order = 23)]
        public String Package_Number { get; set; }
        [DataMember(Order = 24)]
        public String Date1 { get; set; }
        [DataMember(Order = 25)]
        public String Date2 { get; set; }
        [DataMember(Order = 26)]
        public String Date3 { get; set; }
        [DataMember(Order = 27)]
        public String Date4 { get; set; }
        [DataMember(Order = 28)]
        public String Num1 { get; set; }
        [DataMember(Order = 29)]
        public String Num2 { get; set; }
        [DataMember(Order = 30)]
        public String Num3 { get; set; }
        [DataMember(Order = 31)]
        public String Num4 { get; set; }
        [DataMember(Order = 32)]
        public String Num5 { get; set; }
        [DataMember(Order = 33)]
        public String Num6 { get; set; }
        [DataMember(Order = 34)]
        public String Num7 { get; set; }
        [DataMember(Order = 35)]
        public String Num8 { get; set; }
        [DataMember(Order = 36)]
        public String Num9 { get; set; }
        [DataMember(Order = 37)]
        public String Num10 { get; set; }
        [DataMember(Order = 38)]
        public String Char1 { get; set; }
        [DataMember(Order = 39)]
        public String Char2 { get; set; }
        [DataMember(Order = 40)]
        public String Char3 { get; set; }
        [DataMember(Order = 41)]
        public String Char4 { get; set; }
        [DataMember(Order = 42)]
        public String Char5 { get; set; }
        [DataMember(Order = 43)]
        public String Char6 { get; set; }
        [DataMember(Order = 44)]
        public String Char7 { get; set; }
        [DataMember(Order = 45)]
        public String Char8 { get; set; }
        [DataMember(Order = 46)]
        public String Char9 { get; set; }
        [DataMember(Order = 47)]
        public String Char10 { get; set; }
        [DataMember(Order = 48)]
        public String EXP_IM { get; set; }
        [DataMember(Order = 49)]
        public String EXP_MM { get; set; }
        [DataMember(Order = 50)]
        public String EXP_CM { get; set; }
        [DataMember(Order = 51)]
        public String EXP_Initial_FCY { get; set; }
        [DataMember(Order = 52)]
        public String EXP_Initial_HKD { get; set; }
        [DataMember(Order = 53)]
        public String EXP_Maintenance_FCY { get; set; }
        [DataMember(Order = 54)]
        public String EXP_Maintenance_HKD { get; set; }
        [DataMember(Order = 55)]
        public String EXP_Close_FCY { get; set; }
        [DataMember(Order = 56)]
        public String EXP_Close_HKD { get; set; }
        [DataMember(Order = 57)]
        public String EXP_RemainingTenor { get; set; }
        [DataMember(Order = 58)]
        public String EXP_RemainingNotional { get; set; }
        [DataMember(Order = 59)]
        public String EXP_MTMCurrency { get; set; }
        [DataMember(Order = 60)]
        public String EXP_MTMAmount { get; set; }
        [DataMember(Order = 61)]
        public String EXP_MTMRevaluationTime { get; set; }
        [DataMember(Order = 62)]
        public String EXP_ProductIdentifier { get; set; }
        /// <summary>
        /// Same Order 63 slot as in MappingData, keeping the element between EXP_ProductIdentifier
        /// and EXP_ExternalRef1.
        /// </summary>
        [DataMember(Order = 63)]
        public String COL_SSIAccountNo { get; set; }
        [DataMember(Order = 64)]
        public String EXP_ExternalRef1 { get; set; }
        /// <summary>
        /// Order 65 is the last member. MappingData Orders 66 to 146 have no equivalent here, so
        /// that data is not represented in this type.
        /// </summary>
        [DataMember(Order = 65)]
        public String EXP_ExternalRef2 { get; set; }
    }
}
