using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UDFDOCTPL
{
    /// <summary>
    /// Class FieldForTemplateData
    /// </summary>

    [DataContract]
    public class FieldForTemplateData
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the template_ identifier.
        /// </summary>
        /// <value>The template_ identifier.</value>
        [DataMember]
        public long Template_Id { get; set; }

        /// <summary>
        /// Gets or sets the ST_ scheme_ code.
        /// </summary>
        /// <value>The ST_ scheme_ code.</value>
        [DataMember]
        public string ST_Scheme_Code { get; set; }

        /// <summary>
        /// Gets or sets the asset_ class.
        /// </summary>
        /// <value>The asset_ class.</value>
        [DataMember]
        public string Asset_Class { get; set; }

        /// <summary>
        /// Gets or sets the template_ prefix.
        /// </summary>
        /// <value>The template_ prefix.</value>
        [DataMember]
        public string Template_Prefix { get; set; }

        /// <summary>
        /// Gets or sets the pricelist_ yn.
        /// </summary>
        /// <value>The pricelist_ yn.</value>
        [DataMember]
        public string Pricelist_YN { get; set; }

        /// <summary>
        /// Gets or sets the price_ yield_ calc_ yn.
        /// </summary>
        /// <value>The price_ yield_ calc_ yn.</value>
        [DataMember]
        public string Price_Yield_Calc_YN { get; set; }

        /// <summary>
        /// Gets or sets the reln_ yn.
        /// </summary>
        /// <value>The reln_ yn.</value>
        [DataMember]
        public string RELN_YN { get; set; }

        /// <summary>
        /// Gets or sets the misc1.
        /// </summary>
        /// <value>The misc1.</value>
        [DataMember]
        public string Misc1 { get; set; }

        /// <summary>
        /// Gets or sets the misc2.
        /// </summary>
        /// <value>The misc2.</value>
        [DataMember]
        public string Misc2 { get; set; }

        /// <summary>
        /// Gets or sets the series_ no_ prefix.
        /// </summary>
        /// <value>The series_ no_ prefix.</value>
        [DataMember]
        public string Series_No_Prefix { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark.
        /// </summary>
        /// <value>The alternate_ remark.</value>
        [DataMember]
        public string Alternate_Remark { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark1.
        /// </summary>
        /// <value>The alternate_ remark1.</value>
        [DataMember]
        public string Alternate_Remark1 { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark2.
        /// </summary>
        /// <value>The alternate_ remark2.</value>
        [DataMember]
        public string Alternate_Remark2 { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark3.
        /// </summary>
        /// <value>The alternate_ remark3.</value>
        [DataMember]
        public string Alternate_Remark3 { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark4.
        /// </summary>
        /// <value>The alternate_ remark4.</value>
        [DataMember]
        public string Alternate_Remark4 { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark5.
        /// </summary>
        /// <value>The alternate_ remark5.</value>
        [DataMember]
        public string Alternate_Remark5 { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark6.
        /// </summary>
        /// <value>The alternate_ remark6.</value>
        [DataMember]
        public string Alternate_Remark6 { get; set; }

        /// <summary>
        /// Gets or sets the lot_ size_ display_ string.
        /// </summary>
        /// <value>The lot_ size_ display_ string.</value>
        [DataMember]
        public string Lot_Size_Display_String { get; set; }

        /// <summary>
        /// Gets or sets the product_ display_ name.
        /// </summary>
        /// <value>The product_ display_ name.</value>
        [DataMember]
        public string Product_Display_Name { get; set; }

        /// <summary>
        /// Gets or sets the settlement_ bank.
        /// </summary>
        /// <value>The settlement_ bank.</value>
        [DataMember]
        public string Settlement_Bank { get; set; }

        /// <summary>
        /// Gets or sets the account_ no.
        /// </summary>
        /// <value>The account_ no.</value>
        [DataMember]
        public string Account_No { get; set; }

        /// <summary>
        /// Gets or sets the beneficiary.
        /// </summary>
        /// <value>The beneficiary.</value>
        [DataMember]
        public string Beneficiary { get; set; }

        /// <summary>
        /// Gets or sets the misc4.
        /// </summary>
        /// <value>The misc4.</value>
        [DataMember]
        public string Misc4 { get; set; }

        /// <summary>
        /// Gets or sets the misc5.
        /// </summary>
        /// <value>The misc5.</value>
        [DataMember]
        public string Misc5 { get; set; }

        /// <summary>
        /// Gets or sets the UCP_ to_ docgen_ exe.
        /// </summary>
        /// <value>The UCP_ to_ docgen_ exe.</value>
        [DataMember]
        public string UCP_To_DOCGEN_EXE { get; set; }

        /// <summary>
        /// Gets or sets the UCP_collater exposure.
        /// </summary>
        /// <value>The UCP_collater exposure.</value>
        [DataMember]
        public string ucp_collaterExposure { get; set; }

        /// <summary>
        /// Gets or sets the type of the UCP_collater exposure.
        /// </summary>
        /// <value>The type of the UCP_collater exposure.</value>
        [DataMember]
        public string UCP_collaterExposureType { get; set; }

        /// <summary>
        /// Gets or sets the payoff_ SQL.
        /// </summary>
        /// <value>The payoff_ SQL.</value>
        [DataMember]
        public string Payoff_SQL { get; set; }

        /// <summary>
        /// Gets or sets the payoff_ SQL2.
        /// </summary>
        /// <value>The payoff_ SQL2.</value>
        [DataMember]
        public string Payoff_SQL2 { get; set; }

        /// <summary>
        /// Gets or sets the market buy.
        /// </summary>
        /// <value>The market buy.</value>
        [DataMember]
        public string MarketBuy { get; set; }

        /// <summary>
        /// Gets or sets the market sell.
        /// </summary>
        /// <value>The market sell.</value>
        [DataMember]
        public string MarketSell { get; set; }

        /// <summary>
        /// Gets or sets the client buy.
        /// </summary>
        /// <value>The client buy.</value>
        [DataMember]
        public string ClientBuy { get; set; }

        /// <summary>
        /// Gets or sets the client sell.
        /// </summary>
        /// <value>The client sell.</value>
        [DataMember]
        public string ClientSell { get; set; }

        /// <summary>
        /// Gets or sets the type of the hedging.
        /// </summary>
        /// <value>The type of the hedging.</value>
        [DataMember]
        public string HedgingType { get; set; }

        /// <summary>
        /// Gets or sets the product_ finder yn.
        /// </summary>
        /// <value>The product_ finder yn.</value>
        [DataMember]
        public string Product_FinderYN { get; set; }

        /// <summary>
        /// Gets or sets the closeout priority.
        /// </summary>
        /// <value>The closeout priority.</value>
        [DataMember]
        public string CloseoutPriority { get; set; }

        /// <summary>
        /// Gets or sets the market leg.
        /// </summary>
        /// <value>The market leg.</value>
        [DataMember]
        public string MarketLeg { get; set; }

        /// <summary>
        /// Gets or sets the client leg.
        /// </summary>
        /// <value>The client leg.</value>
        [DataMember]
        public string ClientLeg { get; set; }

        /// <summary>
        /// Gets or sets the client_ only.
        /// </summary>
        /// <value>The client_ only.</value>
        [DataMember]
        public string Client_Only { get; set; }

        /// <summary>
        /// Gets or sets the maximum client_ legs.
        /// </summary>
        /// <value>The maximum client_ legs.</value>
        [DataMember]
        public string Max_Client_Legs { get; set; }

        /// <summary>
        /// Gets or sets the show client grid.
        /// </summary>
        /// <value>The show client grid.</value>
        [DataMember]
        public string ShowClientGrid { get; set; }

        /// <summary>
        /// Gets or sets the UCP_ schema.
        /// </summary>
        /// <value>The UCP_ schema.</value>
        [DataMember]
        public string UCP_Schema { get; set; }

        /// <summary>
        /// Gets or sets the name of the UCP_ db.
        /// </summary>
        /// <value>The name of the UCP_ db.</value>
        [DataMember]
        public string UCP_DbName { get; set; }

        /// <summary>
        /// Gets or sets the name of the UCP_ table.
        /// </summary>
        /// <value>The name of the UCP_ table.</value>
        [DataMember]
        public string UCP_TableName { get; set; }

        /// <summary>
        /// Gets or sets the save child_ yn.
        /// </summary>
        /// <value>The save child_ yn.</value>
        [DataMember]
        public string SaveChild_YN { get; set; }

        /// <summary>
        /// Gets or sets the type of the control.
        /// </summary>
        /// <value>The type of the control.</value>
        [DataMember]
        public string Control_type { get; set; }

        /// <summary>
        /// Gets or sets the fx_ yn.
        /// </summary>
        /// <value>The fx_ yn.</value>
        [DataMember]
        public string FX_YN { get; set; }

        /// <summary>
        /// Gets or sets the is document gen confo with termsheet.
        /// </summary>
        /// <value>The is document gen confo with termsheet.</value>
        [DataMember]
        public string IsDocGenConfoWithTermsheet { get; set; }

        /// <summary>
        /// Gets or sets the what_ if_ prefix.
        /// </summary>
        /// <value>The what_ if_ prefix.</value>
        [DataMember]
        public string What_If_Prefix { get; set; }

        /// <summary>
        /// Gets or sets the fixing currency.
        /// </summary>
        /// <value>The fixing currency.</value>
        [DataMember]
        public string FixingCurrency { get; set; }

        /// <summary>
        /// Gets or sets the settlement currency.
        /// </summary>
        /// <value>The settlement currency.</value>
        [DataMember]
        public string SettlementCurrency { get; set; }

        /// <summary>
        /// Gets or sets the intermediate currency.
        /// </summary>
        /// <value>The intermediate currency.</value>
        [DataMember]
        public string IntermediateCurrency { get; set; }

        /// <summary>
        /// Gets or sets the template_ mapping.
        /// </summary>
        /// <value>The template_ mapping.</value>
        [DataMember]
        public string Template_Mapping { get; set; }

        /// <summary>
        /// Gets or sets the buying_denomination.
        /// </summary>
        /// <value>The buying_denomination.</value>
        [DataMember]
        public string Buying_denomination { get; set; }

        /// <summary>
        /// Gets or sets the selling_denomination.
        /// </summary>
        /// <value>The selling_denomination.</value>
        [DataMember]
        public string Selling_denomination { get; set; }

        /// <summary>
        /// Gets or sets the wflurl.
        /// </summary>
        /// <value>The wflurl.</value>
        [DataMember]
        public string WFLURL { get; set; }

        /// <summary>
        /// Gets or sets the PRDURL.
        /// </summary>
        /// <value>The PRDURL.</value>
        [DataMember]
        public string PRDURL { get; set; }

        /// <summary>
        /// Gets or sets the rule_ engine_ indicator.
        /// </summary>
        /// <value>The rule_ engine_ indicator.</value>
        [DataMember]
        public string Rule_Engine_Indicator { get; set; }

        /// <summary>
        /// Gets or sets the basket_size.
        /// </summary>
        /// <value>The basket_size.</value>
        [DataMember]
        public string Basket_size { get; set; }
        /// <summary>
        /// Gets or sets the deal entry control sequence.
        /// </summary>
        /// <value>The deal entry control sequence.</value>
        [DataMember]
        public string DealEntryControlSequence { get; set; }

        /// <summary>
        /// Gets or sets the tm_ hide market leg.
        /// </summary>
        /// <value>The tm_ hide market leg.</value>
        [DataMember]
        public string TM_HideMarketLeg { get; set; }

        /// <summary>
        /// Gets or sets the deal entry controls visibility.
        /// </summary>
        /// <value>The deal entry controls visibility.</value>
        [DataMember]
        public string DealEntryControlsVisibility { get; set; }

        /// <summary>
        /// Gets or sets the name of the tm_ application user.
        /// </summary>
        /// <value>The name of the tm_ application user.</value>
        [DataMember]
        public string TM_AppUserName { get; set; }

        /// <summary>
        /// Gets or sets the blank notional yn.
        /// </summary>
        /// <value>The blank notional yn.</value>
        [DataMember]
        public string BlankNotionalYN { get; set; }

        /// <summary>
        /// Gets or sets the rule engine_ prefix.
        /// </summary>
        /// <value>The rule engine_ prefix.</value>
        [DataMember]
        public string RuleEngine_Prefix { get; set; }

        /// <summary>
        /// Gets or sets the allow schedule fire and forget.
        /// </summary>
        /// <value>The allow schedule fire and forget.</value>
        [DataMember]
        public string AllowScheduleFireAndForget { get; set; }

        /// <summary>
        /// Gets or sets the follow user facing seqin schedule.
        /// </summary>
        /// <value>The follow user facing seqin schedule.</value>
        [DataMember]
        public string FollowUserFacingSeqinSchedule { get; set; }

        /// <summary>
        /// Gets or sets the UCP open WFL after deal save.
        /// </summary>
        /// <value>The UCP open WFL after deal save.</value>
        [DataMember]
        public string UCPOpenWFLAfterDealSave { get; set; }

        /// <summary>
        /// Gets or sets the active yn_ flag.
        /// </summary>
        /// <value>The active yn_ flag.</value>
        [DataMember]
        public string ActiveYN_Flag { get; set; }

        /// <summary>
        /// Gets or sets the tradable_ product.
        /// </summary>
        /// <value>The tradable_ product.</value>
        [DataMember]
        public string Tradable_Product { get; set; }

        /// <summary>
        /// Gets or sets the schedule logic.
        /// </summary>
        /// <value>The schedule logic.</value>
        [DataMember]
        public string ScheduleLogic { get; set; }

        /// <summary>
        /// Gets or sets the include saving tables.
        /// </summary>
        /// <value>The include saving tables.</value>
        [DataMember]
        public string IncludeSavingTables { get; set; }
    }

    /// <summary>
    /// Class FieldForGetTablename
    /// </summary>
    [DataContract]
    public class FieldForGetTablename
    {
        /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        [DataMember]
        public string Table_Name { get; set; }
    }

    /// <summary>
    /// Class FieldForExposureCode
    /// </summary>
    [DataContract]
    public class FieldForExposureCode
    {
        /// <summary>
        /// Gets or sets the exposure code.
        /// </summary>
        /// <value>The exposure code.</value>
        [DataMember]
        public string Exposure_Code { get; set; }
    }

    /// <summary>
    /// Class FieldBothColExpo
    /// </summary>
    [DataContract]
    public class FieldBothColExpo
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        [DataMember]
        public string Code { get; set; }


        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [DataMember]
        public string ID { get; set; }
    }

    /// <summary>
    /// Class FieldForCollateralCode
    /// </summary>
    [DataContract]
    public class FieldForCollateralCode
    {
        /// <summary>
        /// Gets or sets the collateral code.
        /// </summary>
        /// <value>The collateral code.</value>
        [DataMember]
        public string Collateral_Code { get; set; }
    }

    /// <summary>
    /// Class FieldForSchemCode
    /// </summary>
    [DataContract]
    public class FieldForSchemCode
    {
        /// <summary>
        /// Gets or sets the scheme_ alias.
        /// </summary>
        /// <value>The scheme_ alias.</value>
        [DataMember]
        public string Scheme_Alias { get; set; }

        /// <summary>
        /// Gets or sets the scheme_ code.
        /// </summary>
        /// <value>The scheme_ code.</value>
        [DataMember]
        public string Scheme_Code { get; set; }
    }

    /// <summary>
    /// Class TemplateDetails
    /// </summary>
    [DataContract]
    public class TemplateDetails
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the asset_ class.
        /// </summary>
        /// <value>The asset_ class.</value>
        [DataMember]
        public string Asset_Class { get; set; }

        /// <summary>
        /// Gets or sets the template_ prefix.
        /// </summary>
        /// <value>The template_ prefix.</value>
        [DataMember]
        public string Template_Prefix { get; set; }

        /// <summary>
        /// Gets or sets the pricelist_ yn.
        /// </summary>
        /// <value>The pricelist_ yn.</value>
        [DataMember]
        public string Pricelist_YN { get; set; }

        /// <summary>
        /// Gets or sets the template_ identifier.
        /// </summary>
        /// <value>The template_ identifier.</value>
        [DataMember]
        public string Template_Id { get; set; }

        /// <summary>
        /// Gets or sets the created_ at.
        /// </summary>
        /// <value>The created_ at.</value>
        [DataMember]
        public string Created_At { get; set; }

        /// <summary>
        /// Gets or sets the created_ by.
        /// </summary>
        /// <value>The created_ by.</value>
        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// Gets or sets the updated_ at.
        /// </summary>
        /// <value>The updated_ at.</value>
        [DataMember]
        public string Updated_At { get; set; }

        /// <summary>
        /// Gets or sets the updated_ by.
        /// </summary>
        /// <value>The updated_ by.</value>
        [DataMember]
        public string Updated_By { get; set; }

        /// <summary>
        /// Gets or sets the price_ yield_ calc_ yn.
        /// </summary>
        /// <value>The price_ yield_ calc_ yn.</value>
        [DataMember]
        public string Price_Yield_Calc_YN { get; set; }

        /// <summary>
        /// Gets or sets the reln_ yn.
        /// </summary>
        /// <value>The reln_ yn.</value>
        [DataMember]
        public string RELN_YN { get; set; }

        /// <summary>
        /// Gets or sets the udf_ insert_ yn.
        /// </summary>
        /// <value>The udf_ insert_ yn.</value>
        [DataMember]
        public string UDF_Insert_YN { get; set; }

        /// <summary>
        /// Gets or sets the quanto_ yn.
        /// </summary>
        /// <value>The quanto_ yn.</value>
        [DataMember]
        public string Quanto_YN { get; set; }

        /// <summary>
        /// Gets or sets the series_ no_ prefix.
        /// </summary>
        /// <value>The series_ no_ prefix.</value>
        [DataMember]
        public string Series_No_Prefix { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark.
        /// </summary>
        /// <value>The alternate_ remark.</value>
        [DataMember]
        public string Alternate_Remark { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark1.
        /// </summary>
        /// <value>The alternate_ remark1.</value>
        [DataMember]
        public string Alternate_Remark1 { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark2.
        /// </summary>
        /// <value>The alternate_ remark2.</value>
        [DataMember]
        public string Alternate_Remark2 { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark3.
        /// </summary>
        /// <value>The alternate_ remark3.</value>
        [DataMember]
        public string Alternate_Remark3 { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark4.
        /// </summary>
        /// <value>The alternate_ remark4.</value>
        [DataMember]
        public string Alternate_Remark4 { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark5.
        /// </summary>
        /// <value>The alternate_ remark5.</value>
        [DataMember]
        public string Alternate_Remark5 { get; set; }

        /// <summary>
        /// Gets or sets the alternate_ remark6.
        /// </summary>
        /// <value>The alternate_ remark6.</value>
        [DataMember]
        public string Alternate_Remark6 { get; set; }

        /// <summary>
        /// Gets or sets the lot_ size_ display_ string.
        /// </summary>
        /// <value>The lot_ size_ display_ string.</value>
        [DataMember]
        public string Lot_Size_Display_String { get; set; }

        /// <summary>
        /// Gets or sets the product_ display_ name.
        /// </summary>
        /// <value>The product_ display_ name.</value>
        [DataMember]
        public string Product_Display_Name { get; set; }

        /// <summary>
        /// Gets or sets the settlement_ bank.
        /// </summary>
        /// <value>The settlement_ bank.</value>
        [DataMember]
        public string Settlement_Bank { get; set; }

        /// <summary>
        /// Gets or sets the account_ no.
        /// </summary>
        /// <value>The account_ no.</value>
        [DataMember]
        public string Account_No { get; set; }

        /// <summary>
        /// Gets or sets the beneficiary.
        /// </summary>
        /// <value>The beneficiary.</value>
        [DataMember]
        public string Beneficiary { get; set; }

        /// <summary>
        /// Gets or sets the open_entity yn.
        /// </summary>
        /// <value>The open_entity yn.</value>
        [DataMember]
        public string Open_entity_YN { get; set; }

        /// <summary>
        /// Gets or sets the scheme code.
        /// </summary>
        /// <value>The scheme code.</value>
        [DataMember]
        public string SchemeCode { get; set; }

        /// <summary>
        /// Gets or sets the underlying count.
        /// </summary>
        /// <value>The underlying count.</value>
        [DataMember]
        public string UnderlyingCount { get; set; }

        /// <summary>
        /// Carried as a string, so the serializer does not check its value. The member name is the
        /// element name on the wire, so renaming it breaks existing clients unless the DataMember
        /// attribute is given an explicit Name. With no Order set, it is written in alphabetical
        /// order among the other unordered members, not in source order. If a peer leaves it out,
        /// it arrives as null, because DataMember is not required by default.
        /// </summary>
        [DataMember]
        public string UCP_Setup_YN { get; set; }

        /// <summary>
        /// Gets or sets the collateral exposure.
        /// </summary>
        /// <value>The collateral exposure.</value>
        [DataMember]
        public string sCollateralExposure { get; set; }

        /// <summary>
        /// Gets or sets the type of the collateral exposure.
        /// </summary>
        /// <value>The type of the collateral exposure.</value>
        [DataMember]
        public string sCollateralExposureType { get; set; }

        /// <summary>
        /// Gets or sets the payoff SQL.
        /// </summary>
        /// <value>The payoff SQL.</value>
        [DataMember]
        public string sPayoffSQL { get; set; }

        /// <summary>
        /// Gets or sets the payoff SQL2.
        /// </summary>
        /// <value>The payoff SQL2.</value>
        [DataMember]
        public string sPayoffSQL2 { get; set; }

        /// <summary>
        /// Gets or sets the market buy.
        /// </summary>
        /// <value>The market buy.</value>
        [DataMember]
        public string sMarketBuy { get; set; }

        /// <summary>
        /// Gets or sets the market sell.
        /// </summary>
        /// <value>The market sell.</value>
        [DataMember]
        public string sMarketSell { get; set; }

        /// <summary>
        /// Gets or sets the client buy.
        /// </summary>
        /// <value>The client buy.</value>
        [DataMember]
        public string sClientBuy { get; set; }

        /// <summary>
        /// Gets or sets the client sell.
        /// </summary>
        /// <value>The client sell.</value>
        [DataMember]
        public string sClientSell { get; set; }

        /// <summary>
        /// Gets or sets the type of the SHedging.
        /// </summary>
        /// <value>The type of the SHedging.</value>
        [DataMember]
        public string sHedgingType { get; set; }

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>The priority.</value>
        [DataMember]
        public string sPriority { get; set; }

        /// <summary>
        /// Gets or sets the s product_ finder yn.
        /// </summary>
        /// <value>The s product_ finder yn.</value>
        [DataMember]
        public string sProduct_FinderYN { get; set; }

        /// <summary>
        /// Gets or sets the market leg.
        /// </summary>
        /// <value>The market leg.</value>
        [DataMember]
        public string sMarketLeg { get; set; }

        /// <summary>
        /// Gets or sets the client leg.
        /// </summary>
        /// <value>The client leg.</value>
        [DataMember]
        public string sClientLeg { get; set; }

        /// <summary>
        /// Gets or sets the client legs only.
        /// </summary>
        /// <value>The client legs only.</value>
        [DataMember]
        public string sClientLegsOnly { get; set; }

        /// <summary>
        /// Gets or sets the maximum client legs.
        /// </summary>
        /// <value>The maximum client legs.</value>
        [DataMember]
        public string sMaxClientLegs { get; set; }

        /// <summary>
        /// Gets or sets the show client grid.
        /// </summary>
        /// <value>The show client grid.</value>
        [DataMember]
        public string sShowClientGrid { get; set; }

        /// <summary>
        /// Gets or sets the s save child.
        /// </summary>
        /// <value>The s save child.</value>
        [DataMember]
        public string sSaveChild { get; set; }

        /// <summary>
        /// Gets or sets the s schema.
        /// </summary>
        /// <value>The s schema.</value>
        [DataMember]
        public string sSchema { get; set; }

        /// <summary>
        /// Gets or sets the database name.
        /// </summary>
        /// <value>The database name.</value>
        [DataMember]
        public string sDBName { get; set; }

        /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        [DataMember]
        public string sTableName { get; set; }

        /// <summary>
        /// Gets or sets the type of the control.
        /// </summary>
        /// <value>The type of the control.</value>
        [DataMember]
        public string sControlType { get; set; }

        /// <summary>
        /// Gets or sets the start end with.
        /// </summary>
        /// <value>The start end with.</value>
        [DataMember]
        public string sStartEndWith { get; set; }

        /// <summary>
        /// Gets or sets the fx_ yn.
        /// </summary>
        /// <value>The fx_ yn.</value>
        [DataMember]
        public string FX_YN { get; set; }

        /// <summary>
        /// Gets or sets the visual.
        /// </summary>
        /// <value>The visual.</value>
        [DataMember]
        public byte[] visual { get; set; }

        /// <summary>
        /// Gets or sets the is document gen confo with termsheet.
        /// </summary>
        /// <value>The is document gen confo with termsheet.</value>
        [DataMember]
        public string IsDocGenConfoWithTermsheet { get; set; }

        /// <summary>
        /// Gets or sets the what_ if_ prefix.
        /// </summary>
        /// <value>The what_ if_ prefix.</value>
        [DataMember]
        public string What_If_Prefix { get; set; }

        /// <summary>
        /// Gets or sets the fixing currency.
        /// </summary>
        /// <value>The fixing currency.</value>
        [DataMember]
        public string FixingCurrency { get; set; }

        /// <summary>
        /// Gets or sets the settlement currency.
        /// </summary>
        /// <value>The settlement currency.</value>
        [DataMember]
        public string SettlementCurrency { get; set; }

        /// <summary>
        /// Gets or sets the intermediate currency.
        /// </summary>
        /// <value>The intermediate currency.</value>
        [DataMember]
        public string IntermediateCurrency { get; set; }

        /// <summary>
        /// Gets or sets the template_ mapping.
        /// </summary>
        /// <value>The template_ mapping.</value>
        [DataMember]
        public string Template_Mapping { get; set; }

        /// <summary>
        /// Gets or sets the buying_denomination.
        /// </summary>
        /// <value>The buying_denomination.</value>
        [DataMember]
        public string Buying_denomination { get; set; }

        /// <summary>
        /// Gets or sets the selling_denomination.
        /// </summary>
        /// <value>The selling_denomination.</value>
        [DataMember]
        public string Selling_denomination { get; set; }

        /// <summary>
        /// Gets or sets the wflurl.
        /// </summary>
        /// <value>The wflurl.</value>
        [DataMember]
        public string WFLURL { get; set; }

        /// <summary>
        /// Gets or sets the PRDURL.
        /// </summary>
        /// <value>The PRDURL.</value>
        [DataMember]
        public string PRDURL { get; set; }

        /// <summary>
        /// Gets or sets the rule_ engine_ indicator.
        /// </summary>
        /// <value>The rule_ engine_ indicator.</value>
        [DataMember]
        public string Rule_Engine_Indicator { get; set; }

        /// <summary>
        /// Gets or sets the basket_size.
        /// </summary>
        /// <value>The basket_size.</value>
        [DataMember]
        public string Basket_size { get; set; }

        /// <summary>
        /// Same wire name and string type as DealEntryControlSequence on FieldForTemplateData, so
        /// code that copies one record into the other can match the two by name. Changing the name
        /// or type on only one side stops that match. If the element is missing from a message, the
        /// value is null, not an empty string.
        /// </summary>
        [DataMember]
        public string DealEntryControlSequence { get; set; }

        /// <summary>
        /// Gets or sets the tm_ hide market leg.
        /// </summary>
        /// <value>The tm_ hide market leg.</value>
        [DataMember]
        public string TM_HideMarketLeg { get; set; }

        /// <summary>
        /// Gets or sets the deal entry controls visibility.
        /// </summary>
        /// <value>The deal entry controls visibility.</value>
        [DataMember]
        public string DealEntryControlsVisibility { get; set; }

        /// <summary>
        /// Gets or sets the name of the tm_ application user.
        /// </summary>
        /// <value>The name of the tm_ application user.</value>
        [DataMember]
        public string TM_AppUserName { get; set; }

        /// <summary>
        /// Gets or sets the blank notional yn.
        /// </summary>
        /// <value>The blank notional yn.</value>
        [DataMember]
        public string BlankNotionalYN { get; set; }

        /// <summary>
        /// Gets or sets the rule engine_ prefix.
        /// </summary>
        /// <value>The rule engine_ prefix.</value>
        [DataMember]
        public string RuleEngine_Prefix { get; set; }

        /// <summary>
        /// Gets or sets the allow schedule fire and forget.
        /// </summary>
        /// <value>The allow schedule fire and forget.</value>
        [DataMember]
        public string AllowScheduleFireAndForget { get; set; }

        /// <summary>
        /// Gets or sets the follow user facing seqin schedule.
        /// </summary>
        /// <value>The follow user facing seqin schedule.</value>
        [DataMember]
        public string FollowUserFacingSeqinSchedule { get; set; }

        /// <summary>
        /// Gets or sets the UCP open WFL after deal save.
        /// </summary>
        /// <value>The UCP open WFL after deal save.</value>
        [DataMember]
        public string UCPOpenWFLAfterDealSave { get; set; }

        /// <summary>
        /// Gets or sets the active yn_ flag.
        /// </summary>
        /// <value>The active yn_ flag.</value>
        [DataMember]
        public string ActiveYN_Flag { get; set; }

        /// <summary>
        /// Gets or sets the schedule logic.
        /// </summary>
        /// <value>The schedule logic.</value>
        [DataMember]
        public string ScheduleLogic { get; set; }

        /// <summary>
        /// Gets or sets the include saving tables.
        /// </summary>
        /// <value>The include saving tables.</value>
        [DataMember]
        public string IncludeSavingTables { get; set; }

        /// <summary>
        /// This member exists only on TemplateDetails and has no counterpart on
        /// FieldForTemplateData, so a copy between the two types leaves it unset. A peer whose
        /// contract lacks this member sends nothing for it, and it deserializes as null. Because
        /// DataMember is not required by default, that is not an error. Readers should treat null
        /// as "not supplied", separate from any flag value.
        /// </summary>
        [DataMember]
        public string ShowUCPTemplates { get; set; }
    }

    /// <summary>
    /// Class FieldForCommondata
    /// </summary>
    [DataContract]
    public class FieldForCommondata
    {
        /// <summary>
        /// Gets or sets the type of the data.
        /// </summary>
        /// <value>The type of the data.</value>
        [DataMember]
        public string Data_Type { get; set; }

        /// <summary>
        /// Gets or sets the template_ asset_ class.
        /// </summary>
        /// <value>The template_ asset_ class.</value>
        [DataMember]
        public string Template_Asset_Class { get; set; }
    }

    /// <summary>
    /// Class metadatafields
    /// </summary>
    [DataContract]
    public class metadatafields
    {
        /// <summary>
        /// Gets or sets the sr_ no.
        /// </summary>
        /// <value>The sr_ no.</value>
        [DataMember]
        public Nullable<long> Sr_No { get; set; }

        /// <summary>
        /// Gets or sets the name of the field_ display.
        /// </summary>
        /// <value>The name of the field_ display.</value>
        [DataMember]
        public string Field_Display_Name { get; set; }

        /// <summary>
        /// Gets or sets the name of the field_.
        /// </summary>
        /// <value>The name of the field_.</value>
        [DataMember]
        public string Field_Name { get; set; }

        /// <summary>
        /// Gets or sets the field_ visible yn.
        /// </summary>
        /// <value>The field_ visible yn.</value>
        [DataMember]
        public string Field_Visible_YN { get; set; }

        /// <summary>
        /// Gets or sets the field_ type.
        /// </summary>
        /// <value>The field_ type.</value>
        [DataMember]
        public string Field_PelroRio_Type { get; set; }
    }

}
