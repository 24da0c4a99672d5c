/*
 * Bundles a template's identity, layout, pricing flags, market and client leg settings, schema,
 * table and database names and scheduling options into one XML contract record. Only Template_Id
 * is a value type; every other member is a string marked nil-able, so a null is written as an
 * element carrying xsi:nil and read back as null. XmlSerializer emits members in declaration order
 * and names each element after its property, so renaming or reordering properties changes the wire
 * format.
 */
using System;
using System.Xml.Serialization;

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes
{
    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable = true)]
    public class TemplateData
    {
        // Properties
        public int Template_Id { get; set; }

        [XmlElement(IsNullable = true)]
        public string Template_Code { get; set; }

        [XmlElement(IsNullable = true)]
        public string Template_Name { get; set; }

        [XmlElement(IsNullable = true)]
        public string Misc1 { get; set; }

        [XmlElement(IsNullable = true)]
        public string Template_Asset_Class { get; set; }

        /// <summary>
        /// Members ending in YN, such as this one, are held as raw text; the serializer does no
        /// boolean conversion, so any meaning given to their values falls to the code that reads
        /// them.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string Price_Yield_Calc_YN { get; set; }

        [XmlElement(IsNullable = true)]
        public string Pricelist_YN { get; set; }

        [XmlElement(IsNullable = true)]
        public string Beneficiary { get; set; }

        [XmlElement(IsNullable = true)]
        public string UCP_CollaterExposure { get; set; }

        [XmlElement(IsNullable = true)]
        public string Layout_Style { get; set; }

        [XmlElement(IsNullable = true)]
        public string Layout_Size { get; set; }

        [XmlElement(IsNullable = true)]
        public string Hedging_Type { get; set; }

        [XmlElement(IsNullable = true)]
        public string MarketBuy { get; set; }

        [XmlElement(IsNullable = true)]
        public string MarketSell { get; set; }

        [XmlElement(IsNullable = true)]
        public string ClientBuy { get; set; }

        [XmlElement(IsNullable = true)]
        public string ClientSell { get; set; }

        [XmlElement(IsNullable = true)]
        public string Product_FinderYN { get; set; }

        [XmlElement(IsNullable = true)]
        public string MarketLeg { get; set; }

        [XmlElement(IsNullable = true)]
        public string ClientLeg { get; set; }

        [XmlElement(IsNullable = true)]
        public string Client_Only { get; set; }

        /// <summary>
        /// Although named as a count, Max_Client_Legs is a string, so a non-numeric value
        /// deserializes without error and must be parsed by callers.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string Max_Client_Legs { get; set; }

        [XmlElement(IsNullable = true)]
        public string ShowClientGrid { get; set; }

        /// <summary>
        /// UCP_Schema, UCP_TableName and UCP_DbName are three separate strings with no validation
        /// here; each can be null independently.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string UCP_Schema { get; set; }

        [XmlElement(IsNullable = true)]
        public string UCP_TableName { get; set; }

        [XmlElement(IsNullable = true)]
        public string UCP_DbName { get; set; }

        [XmlElement(IsNullable = true)]
        public string Control_type { get; set; }

        [XmlElement(IsNullable = true)]
        public string LayoutSequence { get; set; }

        [XmlElement(IsNullable = true)]
        public string TM_HideMarketLeg { get; set; }

        [XmlElement(IsNullable = true)]
        public string DealEntryControlSequence { get; set; }

        [XmlElement(IsNullable = true)]
        public string DealEntryControlsVisibility { get; set; }

        [XmlElement(IsNullable = true)]
        public string Basket_Size { get; set; }

        [XmlElement(IsNullable = true)]
        public string BlankNotionalYN { get; set; }

        [XmlElement(IsNullable = true)]
        public string SaveChild_YN { get; set; }

        [XmlElement(IsNullable = true)]
        public string AllowScheduleFireAndForget { get; set; }

        [XmlElement(IsNullable = true)]
        public string FollowUserFacingSeqinSchedule { get; set; }

        [XmlElement(IsNullable = true)]
        public string UCPOpenWFLAfterDealSave { get; set; }

        [XmlElement(IsNullable = true)]
        public string TM_AppUserName { get; set; }

        [XmlElement(IsNullable = true)]
        public string ScheduleLogic { get; set; }
    }
}
