/*
 * Flat contract of 47 members describing a product, scheme and template, along with layout, leg,
 * deal entry and schedule settings. Every member is a string, and the Order values 1 to 47 fix the
 * sequence of elements in the serialized message. No member is parsed or checked here, so each
 * value passes through exactly as the sender wrote it.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    /// <summary>
    /// Because of [DataContract], only members marked DataMember are part of the message. Since
    /// every member sets IsRequired, DataContractSerializer throws a SerializationException when an
    /// incoming message lacks any one of them.
    /// </summary>
    [DataContract]
    public class Mod_Schem_Template_StaticData
    {
        /// <summary>
        /// Product_Id is a string, as Template_Id is at Order 10, so identifiers pass through
        /// without any numeric conversion or range check.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string Product_Id { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string Product_Name { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string Product_Code { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string PC_Misc1 { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string Scheme_Alias { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string Scheme_Code { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string Scheme_Name { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string Strategy_Prefix { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string Misc5 { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string Template_Id { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string Template_Code { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string Template_Name { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string Misc1 { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string Template_Asset_Class { get; set; }
        /// <summary>
        /// Members ending in _YN are plain strings, so no fixed set of values is enforced here. Any
        /// text is accepted, and comparisons depend on the code that reads them.
        /// </summary>
        [DataMember(Order = 15, IsRequired = true)]
        public string Price_Yield_Calc_YN { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string Pricelist_YN { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string Beneficiary { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string UCP_CollaterExposure { get; set; }
        [DataMember(Order = 19, IsRequired = true)]
        public string Layout_Style { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string Layout_Size { get; set; }
        [DataMember(Order = 21, IsRequired = true)]
        public string Hedging_Type { get; set; }
        /// <summary>
        /// MarketBuy, MarketSell, ClientBuy and ClientSell are four independent strings, and
        /// nothing here keeps them consistent with each other or with MarketLeg and ClientLeg.
        /// </summary>
        [DataMember(Order = 22, IsRequired = true)]
        public string MarketBuy { get; set; }
        [DataMember(Order = 23, IsRequired = true)]
        public string MarketSell { get; set; }
        [DataMember(Order = 24, IsRequired = true)]
        public string ClientBuy { get; set; }
        [DataMember(Order = 25, IsRequired = true)]
        public string ClientSell { get; set; }
        [DataMember(Order = 26, IsRequired = true)]
        public string Product_FinderYN { get; set; }
        [DataMember(Order = 27, IsRequired = true)]
        public string MarketLeg { get; set; }
        [DataMember(Order = 28, IsRequired = true)]
        public string ClientLeg { get; set; }
        [DataMember(Order = 29, IsRequired = true)]
        public string Client_Only { get; set; }
        /// <summary>
        /// Max_Client_Legs is held as a string, so it must be parsed before it is used as a count.
        /// An empty or non-numeric value is not rejected here.
        /// </summary>
        [DataMember(Order = 30, IsRequired = true)]
        public string Max_Client_Legs { get; set; }
        [DataMember(Order = 31, IsRequired = true)]
        public string ShowClientGrid { get; set; }
        /// <summary>
        /// UCP_Schema, UCP_TableName and UCP_DbName are three independent strings that this
        /// contract neither validates nor combines.
        /// </summary>
        [DataMember(Order = 32, IsRequired = true)]
        public string UCP_Schema { get; set; }
        [DataMember(Order = 33, IsRequired = true)]
        public string UCP_TableName { get; set; }
        [DataMember(Order = 34, IsRequired = true)]
        public string UCP_DbName { get; set; }
        [DataMember(Order = 35, IsRequired = true)]
        public string Control_type { get; set; }
        /// <summary>
        /// LayoutSequence, DealEntryControlSequence and DealEntryControlsVisibility are each a
        /// single string. Any internal format they use is left to the code that reads them.
        /// </summary>
        [DataMember(Order = 36, IsRequired = true)]
        public string LayoutSequence { get; set; }
        [DataMember(Order = 37, IsRequired = true)]
        public string TM_HideMarketLeg { get; set; }
        [DataMember(Order = 38, IsRequired = true)]
        public string DealEntryControlSequence { get; set; }
        [DataMember(Order = 39, IsRequired = true)]
        public string DealEntryControlsVisibility { get; set; }
        /// <summary>
        /// Basket_Size is text rather than a number, so a reader must convert it and handle an
        /// empty or non-numeric value itself.
        /// </summary>
        [DataMember(Order = 40, IsRequired = true)]
        public string Basket_Size { get; set; }
        [DataMember(Order = 41, IsRequired = true)]
        public string BlankNotionalYN { get; set; }
        [DataMember(Order = 42, IsRequired = true)]
        public string SaveChild_YN { get; set; }
        [DataMember(Order = 43, IsRequired = true)]
        public string AllowScheduleFireAndForget { get; set; }
        [DataMember(Order = 44, IsRequired = true)]
        public string FollowUserFacingSeqinSchedule { get; set; }
        [DataMember(Order = 45, IsRequired = true)]
        public string UCPOpenWFLAfterDealSave { get; set; }
        [DataMember(Order = 46, IsRequired = true)]
        public string TM_AppUserName { get; set; }
        /// <summary>
        /// ScheduleLogic is the last member, at Order 47. Giving a new member a higher Order leaves
        /// the element sequence of the existing 47 unchanged.
        /// </summary>
        [DataMember(Order = 47, IsRequired = true)]
        public string ScheduleLogic { get; set; }
    }
}
