/*
 * Describes one template as a flat record of sixty-eight string properties, each a data member, so
 * values that look like dates or Y/N flags, such as Created_At or Display_YN, travel as text. The
 * data contract serializer writes elements in ascending Order and reads them in that sequence, so
 * an element arriving out of sequence is not read into its property and the property stays null.
 * Elements absent from the input also leave their property null, since no member is marked
 * required. Null properties are still written, as nil elements, because EmitDefaultValue keeps its
 * default of true.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Order runs from 1 to 67 with 3 used twice: product_class and Template_Prefix share it, and
    /// such ties are sorted by ordinal name comparison, so Template_Prefix, starting with an
    /// uppercase letter, is written before product_class. Element names are the property names
    /// exactly, case included, so renaming a property such as product_class or layoutSequence
    /// changes the wire contract, and a peer still sending the old name has that value dropped. A
    /// new member given an Order above 67 lands after every existing element and leaves their
    /// positions unchanged.
    /// </summary>
    [DataContract]
    public class DC_GetTemplateDetails
    {
        // Template_Code
        [DataMember(Order = 1)]
        public string Template_Code { get; set; }

        // Template_Name
        [DataMember(Order = 2)]
        public string Template_Name { get; set; }
        
        //product_class
        [DataMember(Order = 3)]
        public string product_class { get; set; }

        //Template_Prefix
        [DataMember(Order = 3)]
        public string Template_Prefix { get; set; }

        //HedgingType
        [DataMember(Order = 4)]
        public string HedgingType { get; set; }

        //Beneficiary
        [DataMember(Order = 5)]
        public string Beneficiary { get; set; }

        //Misc1
        [DataMember(Order = 6)]
        public string Misc1 { get; set; }

        //Misc2
        [DataMember(Order = 7)]
        public string Misc2 { get; set; }

        //Misc4
        [DataMember(Order = 8)]
        public string Misc4 { get; set; }

        //Misc5
        [DataMember(Order = 9)]
        public string Misc5 { get; set; }

        //Created_By
        [DataMember(Order = 10)]
        public string Created_By { get; set; }

        //Created_At
        [DataMember(Order = 11)]
        public string Created_At { get; set; }

        //Acknowledge_By
        [DataMember(Order = 12)]
        public string Acknowledge_By { get; set; }

        //Acknowledge_At
        [DataMember(Order = 13)]
        public string Acknowledge_At { get; set; }

        //Display_YN
        [DataMember(Order = 14)]
        public string Display_YN { get; set; }

        //Template_Longname
        [DataMember(Order = 15)]
        public string Template_Longname { get; set; }

        //UCP_CollaterExposure
        [DataMember(Order = 16)]
        public string UCP_CollaterExposure { get; set; }

        //UCP_CollaterExposureType
        [DataMember(Order = 17)]
        public string UCP_CollaterExposureType { get; set; }

        //NP_Prefix
        [DataMember(Order = 18)]
        public string NP_Prefix { get; set; }

        //Visual
        [DataMember(Order = 19)]
        public string Visual { get; set; }

        //TM_Scheme_Code
        [DataMember(Order = 20)]
        public string TM_Scheme_Code { get; set; }

        //Template_Asset_Class
        [DataMember(Order = 21)]
        public string Template_Asset_Class { get; set; }

        //Product_Display_Name
        [DataMember(Order = 22)]
        public string Product_Display_Name { get; set; }

        //Payoff_SQL
        [DataMember(Order = 23)]
        public string Payoff_SQL { get; set; }

        //Payoff_SQL2
        [DataMember(Order = 24)]
        public string Payoff_SQL2 { get; set; }

        //Pricelist_YN
        [DataMember(Order = 25)]
        public string Pricelist_YN { get; set; }

        //Alternate_Remark
        [DataMember(Order = 26)]
        public string Alternate_Remark { get; set; }

        //Account_No
        [DataMember(Order = 27)]
        public string Account_No { get; set; }

        //Alternate_Remark1
        [DataMember(Order = 28)]
        public string Alternate_Remark1 { get; set; }

        //Alternate_Remark2
        [DataMember(Order = 29)]
        public string Alternate_Remark2 { get; set; }

        //Alternate_Remark3
        [DataMember(Order = 30)]
        public string Alternate_Remark3 { get; set; }

        //Alternate_Remark4
        [DataMember(Order = 31)]
        public string Alternate_Remark4 { get; set; }

        //Alternate_Remark5
        [DataMember(Order = 32)]
        public string Alternate_Remark5 { get; set; }

        //Alternate_Remark6
        [DataMember(Order = 33)]
        public string Alternate_Remark6 { get; set; }

        //Call_CoreBankYN
        [DataMember(Order = 34)]
        public string Call_CoreBankYN { get; set; }

        //Client_only
        [DataMember(Order = 35)]
        public string Client_only { get; set; }

        //ClientBuy
        [DataMember(Order = 36)]
        public string ClientBuy { get; set; }

        //ClientLeg
        [DataMember(Order = 37)]
        public string ClientLeg { get; set; }

        //ClientSell
        [DataMember(Order = 38)]
        public string ClientSell { get; set; }

        //CloseoutPriority
        [DataMember(Order = 39)]
        public string CloseoutPriority { get; set; }

        //Control_type
        [DataMember(Order = 40)]
        public string Control_type { get; set; }

        //FX_YN
        [DataMember(Order = 41)]
        public string FX_YN { get; set; }

        //Hold_Fund_Share
        [DataMember(Order = 42)]
        public string Hold_Fund_Share { get; set; }

        //Layout_Size
        [DataMember(Order = 43)]
        public string Layout_Size { get; set; }

        //Layout_Style
        [DataMember(Order = 44)]
        public string Layout_Style { get; set; }

        //layoutSequence
        [DataMember(Order = 45)]
        public string layoutSequence { get; set; }

        //Lot_Size_Display_String
        [DataMember(Order = 46)]
        public string Lot_Size_Display_String { get; set; }

        //MarketBuy
        [DataMember(Order = 47)]
        public string MarketBuy { get; set; }

        //MarketLeg
        [DataMember(Order = 48)]
        public string MarketLeg { get; set; }

        //MarketSell
        [DataMember(Order = 49)]
        public string MarketSell { get; set; }

        //Max_Client_Legs
        [DataMember(Order = 50)]
        public string Max_Client_Legs { get; set; }

        //Price_Yield_Calc_YN
        [DataMember(Order = 51)]
        public string Price_Yield_Calc_YN { get; set; }

        //Product_Catalogue_YN
        [DataMember(Order = 52)]
        public string Product_Catalogue_YN { get; set; }

        //Product_FinderYN
        [DataMember(Order = 53)]
        public string Product_FinderYN { get; set; }

        //RELN_YN
        [DataMember(Order = 54)]
        public string RELN_YN { get; set; }

        //SaveChild_YN
        [DataMember(Order = 55)]
        public string SaveChild_YN { get; set; }

        //Scheme_For_Docgen_Only
        [DataMember(Order = 56)]
        public string Scheme_For_Docgen_Only { get; set; }

        //Series_No_Prefix
        [DataMember(Order = 57)]
        public string Series_No_Prefix { get; set; }

        //Settlement_Bank
        [DataMember(Order = 58)]
        public string Settlement_Bank { get; set; }

        //ShowClientGrid
        [DataMember(Order = 59)]
        public string ShowClientGrid { get; set; }

        //TM_HedgingPointShift
        [DataMember(Order = 60)]
        public string TM_HedgingPointShift { get; set; }

        //UCP_DbName
        [DataMember(Order = 61)]
        public string UCP_DbName { get; set; }

        //UCP_Schema
        [DataMember(Order = 62)]
        public string UCP_Schema { get; set; }

        //UCP_TableName
        [DataMember(Order = 63)]
        public string UCP_TableName { get; set; }

        //UCP_To_Docgen_EXE
        [DataMember(Order = 64)]
        public string UCP_To_Docgen_EXE { get; set; }

        //Buying_denomination
        [DataMember(Order = 65)]
        public string Buying_denomination { get; set; }

        //Selling_denomination
        [DataMember(Order = 66)]
        public string Selling_denomination { get; set; }

        /// <summary>
        /// Holding the highest Order, 67, this member is written last; because of the contract's
        /// strict sequence, a sender must also place it after Selling_denomination at 66, or it is
        /// not read.
        /// </summary>
        [DataMember(Order = 67)]
        public string What_If_Prefix { get; set; }
    }
}
